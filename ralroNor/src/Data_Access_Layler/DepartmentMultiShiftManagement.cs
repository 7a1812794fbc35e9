/*
 * Stores per-department, per-date multi-shift assignments in MultiShiftDepartmentShift. Assigning
 * replaces the department's rows for a date, deleting removes one row by id, and reading maps one
 * row into a MultiShiftDepartmentShift object with nine shift slots. Writes are logged through
 * LoggingManagement.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using ralroNor.ClassObj;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public class DepartmentMultiShiftManagement : eTimeMate.DatabaseGlobal
    {
        LoggingManagement objLoggingManagement = new LoggingManagement();
        //Added / Update / Delete
        public void AssignDepartmentMultiShift(Hashtable objHashtable, string FilterExpression)
        {
            //Data Saving Operation
            string strSQLCmd = "";
            // The delete-then-insert order makes the call a replace: rows for this Shiftdate and
            // DepartmentId are removed before the new row goes in. The date is written as an
            // Access-style #yyyy-MM-dd HH:mm:ss# literal.
            strSQLCmd = "Delete from MultiShiftDepartmentShift where Shiftdate=#" + Convert.ToDateTime(objHashtable["Shiftdate"]).ToString("yyyy-MM-dd HH:mm:ss") + "# and DepartmentId=" + Convert.ToInt32(objHashtable["DepartmentId"]).ToString();
            eTime_ExecuteNonQuery(strSQLCmd);
            objLoggingManagement.InserLog(" Delete MultiShiftDepartmentShift -" + objHashtable["Shiftdate"].ToString() + " DepartmentId=" + objHashtable["DepartmentId"].ToString());

            // The hashtable is passed on unchanged, Shiftdate and DepartmentId included, to build
            // the insert.
            strSQLCmd = generateInsertCommand("MultiShiftDepartmentShift", objHashtable);
            eTime_ExecuteNonQuery(strSQLCmd);
            objLoggingManagement.InserLog(" Added MultiShiftDepartmentShift -" + objHashtable["Shiftdate"].ToString() + " DepartmentId=" + objHashtable["DepartmentId"].ToString());
        }

        public void DeleteDepartmentMultiShift(int MultiShiftDepartmentShiftId)
        {
            string strSQLCmd = "";
            strSQLCmd = "Delete from MultiShiftDepartmentShift where MultiShiftDepartmentShiftId=" + MultiShiftDepartmentShiftId.ToString();
            eTime_ExecuteNonQuery(strSQLCmd);
            objLoggingManagement.InserLog(" Deleted MultiShiftDepartmentShift -" + MultiShiftDepartmentShiftId);

        }

        public MultiShiftDepartmentShift GetDepartmentMultiShiftDetails(int MultiShiftDepartmentShiftId)
        {
            MultiShiftDepartmentShift multishiftDepartment = new MultiShiftDepartmentShift(); 
            string strSQLCmd = "select * from MultiShiftDepartmentShift where MultiShiftDepartmentShiftId=" + MultiShiftDepartmentShiftId.ToString();
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQLCmd);

            // An unknown id throws here; an empty MultiShiftId column is read as 0.
            objOleDbDataReader.Read();
            multishiftDepartment.MultiShiftId1 = ToShiftId(objOleDbDataReader["MultiShiftId1"]);
            multishiftDepartment.MultiShiftId2 = ToShiftId(objOleDbDataReader["MultiShiftId2"]);
            multishiftDepartment.MultiShiftId3 = ToShiftId(objOleDbDataReader["MultiShiftId3"]);
            multishiftDepartment.MultiShiftId4 = ToShiftId(objOleDbDataReader["MultiShiftId4"]);
            multishiftDepartment.MultiShiftId5 = ToShiftId(objOleDbDataReader["MultiShiftId5"]);
            multishiftDepartment.MultiShiftId6 = ToShiftId(objOleDbDataReader["MultiShiftId6"]);
            multishiftDepartment.MultiShiftId7 = ToShiftId(objOleDbDataReader["MultiShiftId7"]);
            multishiftDepartment.MultiShiftId8 = ToShiftId(objOleDbDataReader["MultiShiftId8"]);
            multishiftDepartment.MultiShiftId9 = ToShiftId(objOleDbDataReader["MultiShiftId9"]);
            // Unlike the shift slots, DepartmentId goes through ToString first, so a null column
            // becomes an empty string and the conversion throws.
            multishiftDepartment.DepartmentId = Convert.ToInt32(objOleDbDataReader["DepartmentId"].ToString());
            // Shiftdate is kept as the provider value's ToString, so its text format follows the
            // current culture.
            multishiftDepartment.Shiftdate = objOleDbDataReader["Shiftdate"].ToString(); 
            objOleDbDataReader.Close();

            return multishiftDepartment;
        }

        /// <summary>
        /// Maps null or DBNull to 0 and otherwise parses the value's text, e.g. a stored 7 gives
        /// "7" and then 7.
        /// </summary>
        private static int ToShiftId(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value.ToString());
        }
    }
}
