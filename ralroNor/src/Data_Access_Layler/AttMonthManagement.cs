/*
 * Stores, deletes and reads payroll month rows in PRoll_Month, and answers whether any day in a
 * date range falls inside a month marked attendance-locked. Add and edit share one entry point
 * that picks UPDATE or INSERT from the PayrollMonthId entry of a column hashtable, with the SQL
 * built by inherited generators. The two readers map one row onto an AttMonth with identical
 * formatting, and fill missing begin and end dates from the month itself. Each reader closes its
 * data reader before returning.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Data;
using System.Collections;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class AttMonthManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Validation runs first, and any non-empty message is returned without saving. A missing
        /// or null PayrollMonthId converts to 0 and takes the insert path; FilterExpression is used
        /// only by updates. The id key is removed from the caller's hashtable in both branches, so
        /// it is never among the columns written, and the caller's table is changed afterwards.
        /// </summary>
        public string AddorEditAttMonth(Hashtable objHashtable,String FilterExpression)
        {
            string res = validateAttMonth(objHashtable);
            string strSQL = "";
            if (res == "")
            {
                if (Convert.ToInt32(objHashtable["PayrollMonthId"]) > 0)
                {
                    objHashtable.Remove("PayrollMonthId");
                    strSQL = generateUpdateCommand("PRoll_Month", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                    return "Month Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("PayrollMonthId");
                    strSQL = generateInsertCommand("PRoll_Month", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    return "Month Added Successfully.";
                }
            }
            else
                return res;
        }

        public string validateAttMonth(Hashtable objHashtable)
        {
                return "";
        }

        public String DeleteAttMonth(int PayrollMonthId)
        {
            // The success message is returned whatever the delete affected.
            string strSQL = "Delete from PRoll_Month where PayrollMonthId=" + PayrollMonthId.ToString();
            eTime_ExecuteNonQuery(strSQL);
            return "Month Deleted Successfully.";
        }
        
        /// <summary>
        /// Both arguments go through Convert.ToDateTime, so they must be date strings the current
        /// culture accepts. The walk goes day by day from FromDate to ToDate inclusive and returns
        /// true at the first day whose month row is locked, so a three-day range makes at most
        /// three lookups. An empty range (FromDate after ToDate) gives false, and so do days that
        /// no month row covers.
        /// </summary>
        public bool IsAttendanceLocked(string FromDate,string ToDate)
        {
            bool isAttendanceLocked = false;
            DateTime startDate=Convert.ToDateTime (FromDate);
            DateTime endDate =Convert.ToDateTime (ToDate );
            DataGridManagement objDataGridManagement = new DataGridManagement();
            // The month table is fetched once, before the loop, so each day is then matched in
            // memory.
            DataTable dtMonths = objDataGridManagement.getDataGridRecordsWithMaxRecords("PRoll_Month", "", 0, "", "");
            for (; startDate <= endDate; startDate = startDate.AddDays(1))
            {
                string str = "'" + startDate.ToString("yyyy-MM-dd") + "'";
                // The day is placed into a DataTable row filter as a quoted yyyy-MM-dd literal.
                // Only the first row whose begin-to-end span contains the day is checked, so
                // overlapping months after the first are not consulted.
                DataRow dr = dtMonths.Select(str+">=PayrollBeginDate and " + str + "<=PayrollEndDate").FirstOrDefault();
                if (dr != null)
                {
                    bool IsAttendanceLocked = Convert.ToBoolean (dr["IsAttendanceLocked"]);
                    if (IsAttendanceLocked)
                        return true;
                }
             }
            return isAttendanceLocked;
        }

        /// <summary>
        /// If no row has this id, the AttMonth keeps its default values. A null begin date becomes
        /// day 01 of the PayrollMonth's month and a null end date becomes day 28. A March month
        /// with both dates null therefore yields begin yyyy-03-01 and end yyyy-03-28. PayrollMonth
        /// itself comes back as an abbreviated month name, a hyphen and the four-digit year.
        /// </summary>
        public AttMonth GetAttMonthDetails(int PayrollMonthId)
        {
            AttMonth objAttMonth = new AttMonth();
            string strSQL = "select * from PRoll_Month where PayrollMonthId=" + PayrollMonthId.ToString();
            OleDbDataReader dr = 
                        eTime_ExecuteReader(strSQL);
            if (dr.Read())
            {
                objAttMonth.PayrollMonth = Convert.ToDateTime(dr["PayrollMonth"]).ToString("MMM-yyyy");
                objAttMonth.PayrollBeginDate = dr["PayrollBeginDate"] == DBNull.Value ? Convert.ToDateTime(dr["PayrollMonth"]).ToString("yyyy-MM") + "-01" : Convert.ToDateTime(dr["PayrollBeginDate"]).ToString("yyyy-MM-dd");
                objAttMonth.PayrollEndDate = dr["PayrollEndDate"] == DBNull.Value ? Convert.ToDateTime(dr["PayrollMonth"]).ToString("yyyy-MM") +"-28" : Convert.ToDateTime(dr["PayrollEndDate"]).ToString("yyyy-MM-dd");
                objAttMonth.SalaryCalendayDays = Convert.ToDouble(dr["SalaryCalendayDays"]);
                // IsAttendanceLocked reads this same column as a boolean; here it is converted to
                // Int16, where true becomes 1.
                objAttMonth.IsAttendanceLocked = Convert.ToInt16(dr["IsAttendanceLocked"]);
            }
            dr.Close();
            return objAttMonth;
        }

        public AttMonth GetAttMonthDetailsByMonth(string PayrollMonth)
        {
            AttMonth objAttMonth = new AttMonth();
            // The month string is parsed and re-rendered as yyyy-MM-dd between # delimiters, the
            // date-literal form of this OLE DB SQL dialect. The match is plain equality against
            // that date.
            string strSQL = "select * from PRoll_Month where PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") +"#";
            OleDbDataReader dr =
                        eTime_ExecuteReader(strSQL);
            // Only the first matching row is read; the defaults and formatting are those of
            // GetAttMonthDetails.
            if (dr.Read())
            {
                objAttMonth.PayrollMonth = Convert.ToDateTime(dr["PayrollMonth"]).ToString("MMM-yyyy");
                objAttMonth.PayrollBeginDate = dr["PayrollBeginDate"] == DBNull.Value ? Convert.ToDateTime(dr["PayrollMonth"]).ToString("yyyy-MM") + "-01" : Convert.ToDateTime(dr["PayrollBeginDate"]).ToString("yyyy-MM-dd");
                objAttMonth.PayrollEndDate = dr["PayrollEndDate"] == DBNull.Value ? Convert.ToDateTime(dr["PayrollMonth"]).ToString("yyyy-MM") + "-28" : Convert.ToDateTime(dr["PayrollEndDate"]).ToString("yyyy-MM-dd");
                objAttMonth.SalaryCalendayDays = Convert.ToDouble(dr["SalaryCalendayDays"]);
                objAttMonth.IsAttendanceLocked = Convert.ToInt16(dr["IsAttendanceLocked"]);
            }
            dr.Close();
            return objAttMonth;
        }
    }
}
