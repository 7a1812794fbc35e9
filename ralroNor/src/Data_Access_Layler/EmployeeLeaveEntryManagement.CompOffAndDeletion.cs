/*
 * Records compensatory-off requests, deletes leave entries and refunds their days to the leave
 * balance, and answers many leave count and balance queries. Each method builds a SQL string with
 * Access-style #...# date literals and runs it through the eTime_ExecuteScalar,
 * eTime_ExecuteReader or eTime_ExecuteNonQuery helpers. Methods that change leave first have
 * AttendanceLogManagement recalculate attendance for the affected dates. Day totals come from
 * CommonFunction.GetLeaveDays, applied to each row's LeaveDate, ToDate and LeaveStatus. Balances
 * live in EmployeesLeavesBalance, keyed by employee, leave type and a calendar LeaveYear, and
 * several methods create that row on demand before adjusting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Collections;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Upserts one comp-off request, keyed by employee and WOP_HPDate, and keeps the balance in
        /// step. Any earlier approved request is reversed and the new amount is credited only if
        /// the new request is approved. For example, an approved request of 1 that is resubmitted
        /// as approved gives -1 then +1, so the net change is zero. Resubmitting it as not approved
        /// leaves the balance one lower. The method always returns an empty string.
        /// </summary>
        public string AssignEmployeeCompOffRequest(Hashtable objHashtable, string FilterExpression)
        {
            string sql = "";
            // The balance year is the calendar year of WOP_HPDate, so a request dated in month 12
            // of some year books against that year.
            string FinyearId = Convert.ToDateTime(objHashtable["WOP_HPDate"]).Year.ToString();
             double ApprovedCompOffHours = 0;
            // LeaveStatus supplies the amount added to or subtracted from LeaveBalance. It is read
            // here because the key is removed from the hashtable before the insert.
            ApprovedCompOffHours = Convert.ToDouble( objHashtable["LeaveStatus"]);
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryByDate(objHashtable["EmployeeId"].ToString(), objHashtable["WOP_HPDate"].ToString());

            //Insert into EmployeesLeavesBalance when not exist
            int count = Convert.ToInt16(eTime_ExecuteScalar("select count(*) from EmployeesLeavesBalance where EmployeeId = " + objHashtable["EmployeeId"].ToString() + " and LeaveTypeId = " + objHashtable["LeaveTypeId"].ToString() + " and LeaveYear=" + FinyearId));
            // Without a balance row, the later update statements would match nothing. The row is
            // therefore seeded with the leave type's YearlyLimit, and the credit or debit below
            // then adjusts that starting value.
            if(count ==0)
            {
                string YearlyLimit = "";
                sql = "select YearlyLimit from LeaveTypes where LeaveTypeId=" + objHashtable["LeaveTypeId"].ToString();
                YearlyLimit = Convert.ToString(eTime_ExecuteScalar(sql));
                sql = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear)values('" + objHashtable["EmployeeId"].ToString() + "','" + objHashtable["LeaveTypeId"].ToString() + "','" + YearlyLimit + "'," + FinyearId +")";
                eTime_ExecuteNonQuery(sql);
            }
            
            sql = "Select IsApproved from EmployeeCompOffRequest where WOP_HPDate=#" + objHashtable["WOP_HPDate"].ToString() + "# and EmployeeId=" + objHashtable["EmployeeId"].ToString() ;
           // This reads the approval flag of the request that is about to be replaced. When no
           // earlier request exists and the scalar comes back null, Convert.ToBoolean yields false
           // and nothing is deducted.
           bool IsAlreadyApproved = Convert.ToBoolean(eTime_ExecuteScalar(sql));
           // The reversal must run before the credit below, so the balance reflects only the
           // latest request for this date.
           if (IsAlreadyApproved)
           {
               // Deduct from Employee Leave Balnace.
               sql = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + ApprovedCompOffHours + " where LeaveTypeId=" + objHashtable["LeaveTypeId"].ToString() + " and EmployeeId=" + objHashtable["EmployeeId"].ToString() + " and LeaveYear=" + FinyearId;
              eTime_ExecuteNonQuery(sql);
           }

           if (Convert.ToBoolean(objHashtable["IsApproved"]))
           {    // Credit to   Employee Leave Balnace
               sql = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + ApprovedCompOffHours + " where LeaveTypeId=" + objHashtable["LeaveTypeId"].ToString() + " and EmployeeId=" + objHashtable["EmployeeId"].ToString() + " and LeaveYear=" + FinyearId;
               eTime_ExecuteNonQuery(sql);
            }
            // The old row is deleted before the insert, so each employee has at most one request
            // per WOP_HPDate through this path.
            sql = "Delete from EmployeeCompOffRequest where WOP_HPDate=#" + objHashtable["WOP_HPDate"].ToString() + "# and EmployeeId=" + objHashtable["EmployeeId"].ToString() ;
            eTime_ExecuteNonQuery(sql);
            // These three keys are dropped so that generateInsertCommand emits columns only for
            // the entries that remain in the hashtable. The caller's hashtable is changed as a
            // side effect.
            objHashtable.Remove("LeaveStatus");
            objHashtable.Remove("LeaveDuration");
            objHashtable.Remove("LeaveTypeId");
            sql = generateInsertCommand("EmployeeCompOffRequest", objHashtable);
            eTime_ExecuteNonQuery(sql);
            return "";
        }

        /// <summary>
        /// Refreshes attendance for the date, then replaces any existing broker row for the same
        /// employee and CompOffDate. Calling it twice therefore still leaves a single row.
        /// </summary>
        public void InsertEmployeeCompOffBroker(string EmployeeId ,string CompOffDate)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryByDate(EmployeeId, CompOffDate);
            string sql = "";
            sql = "Delete from EmployeeCompOffBroker where EmployeeId=" + EmployeeId +"" +
            " and CompOffDate=#"+CompOffDate+"#";
            eTime_ExecuteNonQuery(sql);
            sql = "Insert Into EmployeeCompOffBroker(EmployeeId,CompOffDate) values(" + EmployeeId + "" +
            ",#" + CompOffDate + "#)";
            eTime_ExecuteNonQuery(sql);
        }


        /// <summary>
        /// Returns the Remarks text, or an empty string when anything fails. That includes a
        /// missing row, where calling ToString on a null scalar throws and the exception is
        /// swallowed.
        /// </summary>
        public string getEmployeeRemarksByEmployeeLeaveEntryId(string EmployeeLeaveEntryId)
        {
            string str = "";
            try
            {
                string sql = "SELECT Remarks FROM EmployeeLeaveEntries where EmployeeLeaveEntryId=" + EmployeeLeaveEntryId;
                str = eTime_ExecuteScalar(sql).ToString();
            }
            catch (Exception)
            {
            }
            return str;
        }

        /// <summary>
        /// Deletes a leave entry by id. If the entry was approved, its day count goes back to the
        /// balance for the calendar year of LeaveDate, and a balance row is created when none
        /// exists. Attendance is recalculated over the entry's whole range whether or not it was
        /// approved. Returns an empty string.
        /// </summary>
        public string DeleteEmployeeLeaveEntry(long LeaveEntryId)
        {
            string sql = "";
            sql = "select * from EmployeeLeaveEntries where EmployeeLeaveEntryId=" + LeaveEntryId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            if (objReader.Read())
            {
                bool IsApproved = Convert.ToBoolean(objReader["IsApproved"]);
                double LeaveStatus = Convert.ToDouble(objReader["LeaveStatus"]);
                string LeaveTypeId = objReader["LeaveTypeId"].ToString();
                string LeaveDate = objReader["LeaveDate"].ToString();
                string ToDate = objReader["ToDate"].ToString();

                // The days to refund are derived from the stored range and its LeaveStatus
                // fraction.
                double Count = CommonFunction.GetLeaveDays(LeaveDate, ToDate, LeaveStatus.ToString());

                AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                objAttendanceLogManagement.UpdateAttendanceEntryDateRange(objReader["EmployeeId"].ToString(), LeaveDate, ToDate);

                if (IsApproved)
                {
                    sql = "select count(*) from  EmployeesLeavesBalance  where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + objReader["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(objReader["LeaveDate"]).Year;
                    object count1 = eTime_ExecuteScalar(sql);
                    // A null scalar is treated as zero rows, so the insert branch is taken.
                    if (count1 == null)
                        count1 = 0;
                    if (Convert.ToInt16(count1) == 0)
                    {
                        // With no balance row, the refunded count becomes the whole starting
                        // balance.
                        sql = "Insert into EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear) values('" + objReader["EmployeeId"].ToString() + "','" + LeaveTypeId + "','" + Count + "','" + Convert.ToDateTime(objReader["LeaveDate"]).Year + "')"; ;
                    }
                    else
                    {
                        sql = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + Count + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + objReader["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(objReader["LeaveDate"]).Year;
                       
                    }
                    eTime_ExecuteNonQuery(sql);
                }

            }
            sql = "Delete from EmployeeLeaveEntries where EmployeeLeaveEntryId=" + LeaveEntryId.ToString();

            // The log line reads EmployeeId from the reader, which is why the reader is still open
            // here and is closed only after the delete has run.
            objLoggingManagement.InserLog("EmployeeLeaveEntries deleted for " + objReader["EmployeeId"].ToString());
            eTime_ExecuteNonQuery(sql);
            objReader.Close();
            return "";
        }

        /// <summary>
        /// Removes the auto-deducted entry that starts on LeaveDate for one employee. Attendance is
        /// recalculated whenever such an entry exists. The entry is deleted and its days refunded
        /// only when it is approved, and unapproved auto-deducted entries stay in place.
        /// </summary>
        public void DeleteEmployeeLeaveEntryofAutoDeduction(string EmployeeId, string LeaveDate)
        {
            string sql = "";
            sql = "select * from EmployeeLeaveEntries where EmployeeId=" + EmployeeId + " and LeaveDate=#" + LeaveDate + "# and IsAutoDeduct=1";
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            try
            {
                if (objReader.Read())
                {
                    bool IsApproved = Convert.ToBoolean(objReader["IsApproved"]);
                    double LeaveStatus = Convert.ToDouble(objReader["LeaveStatus"]);
                    string ToDate = objReader["ToDate"].ToString();
                    string LeaveTypeId = objReader["LeaveTypeId"].ToString();

                    double Count = CommonFunction.GetLeaveDays(LeaveDate, ToDate, LeaveStatus.ToString());
                    AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                    objAttendanceLogManagement.UpdateAttendanceEntryDateRange(EmployeeId, LeaveDate, ToDate);
                
                    if (IsApproved)
                    {
                        // The delete matches on employee and LeaveDate only, without IsAutoDeduct,
                        // so it removes every entry for that employee starting on that date.
                        sql = "Delete from EmployeeLeaveEntries where EmployeeId=" + EmployeeId + " and LeaveDate=#" + LeaveDate + "#";

                        objLoggingManagement.InserLog("EmployeeLeaveEntries deleted for " + EmployeeId);
                        eTime_ExecuteNonQuery(sql);
                      
                        // The refund goes to the calendar year of LeaveDate, matching how the
                        // balance rows are keyed.
                        sql = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + Count + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Convert.ToDateTime(LeaveDate).Year;

                        eTime_ExecuteNonQuery(sql);
                    }

                }
            }
            finally
            {
                // The finally block closes the reader even when a conversion or command throws
                // partway through.
                objReader.Close();
            }
        }
        /// <summary>
        /// Does the same as the single-date version, but for a list of employees and every
        /// auto-deducted entry that overlaps the period. EmployeeIds is placed directly inside
        /// IN(...), so it must be a comma-separated list of ids.
        /// </summary>
        public void DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates(string EmployeeIds, string LeaveDate2, string ToDate2)
        {
            string sql = "";
            string FinancialWise = DatewiseFilterExpressionwithFromDateAndTodate("LeaveDate", LeaveDate2, ToDate2);
            sql = "select * from EmployeeLeaveEntries where EmployeeId IN(" + EmployeeIds + " ) and " + FinancialWise + "";
            sql += " and IsAutoDeduct=1";
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            try
            {
                while (objReader.Read())
                {
                    bool IsApproved = Convert.ToBoolean(objReader["IsApproved"]);
                    double LeaveStatus = Convert.ToDouble(objReader["LeaveStatus"]);
                    // The dates are reformatted as yyyy-MM-dd before they go back into #...#
                    // literals for the delete, the refund and the attendance recalculation.
                    string LeaveDate = Convert.ToDateTime(objReader["LeaveDate"]).ToString("yyyy-MM-dd");
                    string ToDate = Convert.ToDateTime(objReader["ToDate"]).ToString("yyyy-MM-dd");
                    string LeaveTypeId = objReader["LeaveTypeId"].ToString();
                    string EmployeeId = objReader["EmployeeId"].ToString();
                    double Count = CommonFunction.GetLeaveDays(LeaveDate, ToDate, LeaveStatus.ToString());
                    AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                    objAttendanceLogManagement.UpdateAttendanceEntryDateRange(EmployeeId, LeaveDate, ToDate);
                    if (IsApproved)
                    {
                        // Each row triggers its own delete and balance update while the reader is
                        // still open over the same table.
                        sql = "Delete from EmployeeLeaveEntries where EmployeeId=" + EmployeeId + " and LeaveDate=#" + LeaveDate + "#";

                        objLoggingManagement.InserLog("EmployeeLeaveEntries deleted for " + EmployeeId);
                        eTime_ExecuteNonQuery(sql);

                        sql = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + Count + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Convert.ToDateTime(LeaveDate).Year;

                        eTime_ExecuteNonQuery(sql);
                    }

                }
            }
            finally
            {
                objReader.Close();
            }
        }

        /// <summary>
        /// Builds an overlap test between a leave range and a period. It matches when the start
        /// column falls in the period, when ToDate falls in it, or when the entry covers the whole
        /// period. For a period of days 10 to 20, an entry of 15 to 30 passes the first test, 5 to
        /// 12 the second, and 5 to 25 the third. The end column is always named ToDate, and only
        /// the start column name is a parameter.
        /// </summary>
        public string DatewiseFilterExpressionwithFromDateAndTodate(string FromDateName, string FromDate, string ToDate)
        {
            string sql = "";

            sql = "  ((" + FromDateName + " >= #" + FromDate + "# and ";
            sql += "" + FromDateName + " <= #" + ToDate + "#) or ";

            sql += " (ToDate >= #" + FromDate + "# and ";
            sql += " ToDate <= #" + ToDate + "# ) or ";
            sql += " (" + FromDateName + " <= #" + FromDate + "# and ";
            sql += " ToDate >= #" + ToDate + "# ))";

            return sql;
        }

        /// <summary>
        /// Sums the days of approved entries that start or end inside the calendar year. Each entry
        /// is passed with its full dates, so the range is not clipped to the year.
        /// </summary>
        public double GetEmployeeLeaveEntryCountByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sql = "";
            double Count = 0;
            sql = "SELECT LeaveDate,ToDate,LeaveStatus FROM EmployeeLeaveEntries WHERE ((LeaveDate between #" + year + "-01-01# and #" + (year) + "-12-31#) or (ToDate between #" + year + "-01-01# and #" + (year) + "-12-31#) ) and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and IsApproved=true";
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            while (objReader.Read())
            {
                Count += CommonFunction.GetLeaveDays(objReader["LeaveDate"].ToString(), objReader["ToDate"].ToString(), objReader["LeaveStatus"].ToString());
            }
            objReader.Close();
            return Count;
        }
        /// <summary>
        /// Counts entries of every approval state, selecting only on LeaveDate falling inside the
        /// calendar year.
        /// </summary>
        public double GetEmployeeAppliedLeaveCountByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sql = "";
            double Count = 0;
            sql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + year + "-01-01# and #" + (year) + "-12-31# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            while (objReader.Read())
            {
                Count += CommonFunction.GetLeaveDays(objReader["LeaveDate"].ToString(), objReader["ToDate"].ToString(), objReader["LeaveStatus"].ToString());
            }
            objReader.Close();
            return Count;
        }
        /// <summary>
        /// Counts approved entries from the start of the given year up to today's month and day in
        /// that year. The upper bound is built without zero padding, for example year-3-7.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sql = "";
            double Count = 0;
            sql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + year + "-01-01# and #" + (year) + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and IsApproved=true";
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            while (objReader.Read())
            {
                Count += CommonFunction.GetLeaveDays(objReader["LeaveDate"].ToString(), objReader["ToDate"].ToString(), objReader["LeaveStatus"].ToString());
            }
            objReader.Close();
            return Count;
        }
        /// <summary>
        /// Only rows whose LeaveApplicationStatus is Approved, Applied or empty are counted.
        /// Entries with any other status are left out.
        /// </summary>
        public double GetEmployeeLeaveCountByDate(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate)
        {
            string sql = "";
            double Count = 0;
            sql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + FromDate + "# and #" + ToDate + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveApplicationStatus in('Approved','Applied','')";
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            while (objReader.Read())
            {
                Count += CommonFunction.GetLeaveDays(objReader["LeaveDate"].ToString(), objReader["ToDate"].ToString(), objReader["LeaveStatus"].ToString());
            }
            objReader.Close();
            return Count;
        }
        /// <summary>
        /// Sums approved entries starting on or after LeaveDate, with no upper bound.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountFromDate(string EmployeeId, string LeaveTypeId, string LeaveDate)
        {
            string sql = "";
            double Count = 0;
            sql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate >=#" + LeaveDate + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and IsApproved=true";
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            while (objReader.Read())
            {
                Count += CommonFunction.GetLeaveDays(objReader["LeaveDate"].ToString(), objReader["ToDate"].ToString(), objReader["LeaveStatus"].ToString());
            }
            objReader.Close();
            return Count;
        }
        /// <summary>
        /// Adds credited totals from the automatic credit history and the manual entry table within
        /// the CreditedCycle range.
        /// </summary>
        public double GetEmployeeYearlyCredited(string EmployeeId, string LeaveTypeId, string FromDate,string ToDate)
        {
            double Count = 0;
            string sql = "";

            sql = "SELECT  sum(Credited) from EmployeeLeaveCreditHistory where  EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle between #" + FromDate + "# and #" + ToDate + "#";
            object value1 = eTime_ExecuteScalar(sql);
            // SUM over no matching rows yields DBNull. Skipping it keeps the running total at 0
            // instead of throwing.
            if (value1 != DBNull.Value)
                Count = Convert.ToDouble(value1);
            // Manual
            sql = "SELECT  sum(Credited) from EmployeeLeaveManualEntry where  EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle between #" + FromDate + "# and #" + ToDate + "#";

            object value = eTime_ExecuteScalar(sql);
            if(value !=DBNull.Value)
             Count += Convert.ToDouble(value);
            return Count;
        }
        /// <summary>
        /// Sums approved entries overlapping the current attendance year, which starts on the month
        /// of the AttendanceYearStartOn setting. The window runs from day 1 of that month for one
        /// year. With a start month of 4 and a current month of 2, the window begins in month 4 of
        /// the previous year. With a current month of 4 or later, it begins in month 4 of this
        /// year.
        /// </summary>
        public double GetEmployeeLeaveEntryCountByFinancialYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sql = "";
            double Count = 0;

            SettingsManagement ObjSettingsManagement = new SettingsManagement();

            DateTime FinancialStartDate = Convert.ToDateTime(ObjSettingsManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn"));
            
            string Fromdate = "";
            string Todate = "";
            if (DateTime.Now.Month < FinancialStartDate.Month)  
            {
                Fromdate = (DateTime.Now.Year - 1) + "-" + FinancialStartDate.ToString("MM") + "-1";    
                // The end is exactly one year after the start, and BETWEEN includes both ends.
                Todate = Convert.ToDateTime(Fromdate).AddYears(1).ToString("yyyy-MM-dd");

            }
            else
            {
                Fromdate = (DateTime.Now.Year) + "-" + FinancialStartDate.ToString("MM") + "-1";    
                Todate = Convert.ToDateTime(Fromdate).AddYears(1).ToString("yyyy-MM-dd");
            }
            sql = "SELECT LeaveDate,ToDate,LeaveStatus FROM EmployeeLeaveEntries WHERE ((LeaveDate between #" + Fromdate + "# and #" + (Todate) + "#) or (ToDate between #" + Fromdate + "# and #" + (Todate) + "#)) and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and IsApproved=true";
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            while (objReader.Read())
            {
                Count += CommonFunction.GetLeaveDays(objReader["LeaveDate"].ToString(), objReader["ToDate"].ToString(), objReader["LeaveStatus"].ToString());
            }
            objReader.Close();
            return Count;
        }

        /// <summary>
        /// Returns the stored balance for the calendar year of FromDate, or 0 if the query or
        /// conversion fails.
        /// </summary>
        public double GetEmployeeYearlyCreditedForCurrent(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate)
        {
            double Count = 0;
            string sql = "";

            sql = "SELECT  LeaveBalance from EmployeesLeavesBalance where  EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Convert.ToDateTime(FromDate).Year;
            try
            {
                Count = Convert.ToDouble(eTime_ExecuteScalar(sql));
            }
            catch (Exception)
            {
            }
            return Count;
        }

        /// <summary>
        /// Uses the same attendance-year window as the method above, but counts entries of every
        /// approval state, selecting only by LeaveDate.
        /// </summary>
        public double GetEmployeeAppliedLeaveCountByFinancialYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sql = "";
            double Count = 0;

            SettingsManagement ObjSettingsManagement = new SettingsManagement();

            DateTime FinancialStartDate = Convert.ToDateTime(ObjSettingsManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn"));
            
            string Fromdate = "";
            string Todate = "";
            if (DateTime.Now.Month < FinancialStartDate.Month)
            {
                Fromdate = (DateTime.Now.Year - 1) + "-" + FinancialStartDate.Month + "-1";    
                Todate = Convert.ToDateTime(Fromdate).AddYears(1).ToString("yyyy-MM-dd");

            }
            else
            {
                Fromdate = (DateTime.Now.Year) + "-" + FinancialStartDate.Month + "-1";    
                Todate = Convert.ToDateTime(Fromdate).AddYears(1).ToString("yyyy-MM-dd");
            }
            sql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + Fromdate + "# and #" + (Todate) + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            while (objReader.Read())
            {
                Count += CommonFunction.GetLeaveDays(objReader["LeaveDate"].ToString(), objReader["ToDate"].ToString(), objReader["LeaveStatus"].ToString());
            }
            objReader.Close();
            return Count;
        }
        /// <summary>
        /// Uses the same attendance-year window, selecting on LeaveDate alone and limited to
        /// approved entries.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountByFinancialYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sql = "";
            double Count = 0;
            SettingsManagement ObjSettingsManagement = new SettingsManagement();

            DateTime FinancialStartDate = Convert.ToDateTime(ObjSettingsManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn"));

            string Fromdate = "";
            string Todate = "";
            if (DateTime.Now.Month < FinancialStartDate.Month)
            {
                Fromdate = (DateTime.Now.Year - 1) + "-" + FinancialStartDate.Month + "-1";    
                Todate = Convert.ToDateTime(Fromdate).AddYears(1).ToString("yyyy-MM-dd");

            }
            else
            {
                Fromdate = (DateTime.Now.Year) + "-" + FinancialStartDate.Month + "-1";    
                Todate = Convert.ToDateTime(Fromdate).AddYears(1).ToString("yyyy-MM-dd");
            }
            sql = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + Fromdate + "# and #" + (Todate) + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and IsApproved=true";
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            while (objReader.Read())
            {
                Count += CommonFunction.GetLeaveDays(objReader["LeaveDate"].ToString(), objReader["ToDate"].ToString(), objReader["LeaveStatus"].ToString());
            }
            objReader.Close();
            return Count;
        }
        /// <summary>
        /// Sums credit history whose CreditedDate lies between the start of the given year and
        /// today's month and day in that year.
        /// </summary>
        public double GetEmployeeLeaveCreditedByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sql = "";
            double Count = 0;
            sql = "SELECT Credited FROM EmployeeLeaveCreditHistory WHERE CreditedDate between #" + year + "-01-01# and #" + (year) + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            while (objReader.Read())
            {
                Count += Convert.ToDouble(objReader["Credited"]);
            }

            objReader.Close();

            return Count;
        }

        /// <summary>
        /// Loads one entry together with the employee's name and code through an inner join, so an
        /// entry whose employee row is missing returns no row. The reader is closed before
        /// LeaveStatus is normalised.
        /// </summary>
        public EmployeeLeaveEntry GetEmployeeLeaveEntryDetails(long EmployeeLeaveEntryId)
        {
            EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();
            string sql = "select EmployeeLeaveEntries.*,EmployeeName, EmployeeCode from EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId where EmployeeLeaveEntryId=" + EmployeeLeaveEntryId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(sql);

            objReader.Read();
            objEmployeeLeaveEntry.ApprovedBy = objReader["ApprovedBy"].ToString();
            objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(objReader["EmployeeId"].ToString());
            objEmployeeLeaveEntry.LeaveTypeId = Convert.ToInt16(objReader["LeaveTypeId"].ToString());
            objEmployeeLeaveEntry.IsApproved = Convert.ToInt16(objReader["IsApproved"]);
            objEmployeeLeaveEntry.LastModifiedBy = objReader["LastModifiedBy"].ToString();
            objEmployeeLeaveEntry.LeaveDate = objReader["LeaveDate"].ToString();
            objEmployeeLeaveEntry.ToDate = objReader["ToDate"].ToString();
            objEmployeeLeaveEntry.LeaveStatus = objReader["LeaveStatus"].ToString();
            objEmployeeLeaveEntry.LeaveTypeId = Convert.ToInt16(objReader["LeaveTypeId"].ToString());
            objEmployeeLeaveEntry.Remarks = objReader["Remarks"].ToString();
            objEmployeeLeaveEntry.Reason = objReader["Reason"] == DBNull.Value ? "" : objReader["Reason"].ToString();
            objEmployeeLeaveEntry.ContactNumber = objReader["ContactNumber"] == DBNull.Value ? "" : objReader["ContactNumber"].ToString();
            objEmployeeLeaveEntry.EmployeeCode = objReader["EmployeeCode"].ToString();
            objEmployeeLeaveEntry.EmployeeName = objReader["EmployeeName"].ToString();
            objEmployeeLeaveEntry.ApplicableSession = objReader["ApplicableSession"].ToString();
            objEmployeeLeaveEntry.ManagerRemarks = objReader["ManagerRemarks"] == DBNull.Value ? "" : objReader["ManagerRemarks"].ToString();
            // When IsAutoDeduct is null, it defaults to 0.
            objEmployeeLeaveEntry.IsAutoDeduct = objReader["IsAutoDeduct"] != DBNull.Value ? Convert.ToInt16(objReader["IsAutoDeduct"]) : 0;
            objReader.Close();
            // Rewrites the four standard fractions as fixed text, so a stored 0.5 becomes ".50".
            // Any other value keeps its database text.
            if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == 1.00)
            {
                objEmployeeLeaveEntry.LeaveStatus = "1.00";
            }
            else if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == .75)
            {
                objEmployeeLeaveEntry.LeaveStatus = ".75";
            }
            else if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == .50)
            {
                objEmployeeLeaveEntry.LeaveStatus = ".50";
            }
            else if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == .25)
            {
                objEmployeeLeaveEntry.LeaveStatus = ".25";
            }
            return objEmployeeLeaveEntry;
        }

        /// <summary>
        /// Looks up the balance by employee code rather than id. Single quotes are doubled so the
        /// code fits inside the quoted literal. The result is the text "0" when no row matches.
        /// </summary>
        public string getemployeeLeaveBalanceByLeaveTypeId(string EmployeeCode, string LeaveTypeId,string Year)
        {
            string balance = "0";
            string sql = "SELECT LeaveTypeId, LeaveBalance, EmployeeLeaveBalanceId, Employees.EmployeeId, EmployeeCode, EmployeeName FROM EmployeesLeavesBalance INNER JOIN Employees ON EmployeesLeavesBalance.EmployeeId = Employees.EmployeeId where LeaveTypeId=" + LeaveTypeId + " and EmployeeCode='" + (EmployeeCode ?? "").Replace("'", "''") + "' and LeaveYear=" + Year + " and RecordStatus=1 ";
            OleDbDataReader objReader = eTime_ExecuteReader(sql);
            if (objReader.Read())
                balance = Convert.ToString(objReader["LeaveBalance"]);
            objReader.Close();
            return balance;
        }
        public double getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(string EmployeeId, string LeaveTypeId, string Year)
        {
            string sql = "SELECT LeaveBalance FROM EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
            object balance = eTime_ExecuteScalar(sql);
            // Treats both a missing row and a null balance as 0.
            if (balance == null || balance == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToDouble(balance);
            }
        }
        /// <summary>
        /// Returns the number of balance rows for the employee, type and year as a double.
        /// </summary>
        public double getemployeeLeaveCountByLeaveTypeIdEmployeeId(string EmployeeId, string LeaveTypeId, string Year)
        {
            string sql = "SELECT count(*) FROM EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
            object balance = eTime_ExecuteScalar(sql);
            if (balance == null || balance == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToDouble(balance);
            }
        }

        /// <summary>
        /// Counts entries still marked Applied with LeaveDate up to today for the listed employees.
        /// A non-empty FilterExpression is appended as an extra AND condition, and an empty string
        /// adds nothing.
        /// </summary>
        public Int64 GetReportingEmployeesAppliedLeaveCount(string EmployeeIds, string FilterExpression)
        {
            string sql = "SELECT count(*) from EmployeeLeaveEntries where EmployeeId in(" + EmployeeIds + ") and LeaveDate<=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# and LeaveApplicationStatus='Applied'";
            if(FilterExpression!="")
            {
                sql += " and " + FilterExpression;
            }
            Object objOb = 0;
            objOb = eTime_ExecuteScalar(sql);
            if (objOb == null || objOb == DBNull.Value) return 0; else return Convert.ToInt64(objOb);
        }

        /// <summary>
        /// Applies the same pending count to EmployeeSpecialEntries, using SpecialEntryDate and
        /// ODApplicationStatus.
        /// </summary>
        public Int64 GetReportingEmployeesAppliedODCount(string EmployeeIds)
        {
            string sql = "SELECT count(*) from EmployeeSpecialEntries where EmployeeId in(" + EmployeeIds + ") and SpecialEntryDate<=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# and ODApplicationStatus='Applied'";
            Object objOb = 0;
            objOb = eTime_ExecuteScalar(sql);
            if (objOb == null || objOb == DBNull.Value) return 0; else return Convert.ToInt64(objOb);
        }
    }
}
