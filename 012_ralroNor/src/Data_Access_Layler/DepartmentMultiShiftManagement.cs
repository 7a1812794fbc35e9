using System;
using System.Collections;
using System.Data.OleDb;
using ralroNor.ClassObj;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Sets the multi-shift plan for each department and date.
    /// </summary>
    public class DepartmentMultiShiftManagement : eTimeMate.DatabaseGlobal
    {
        LoggingManagement objLoggingManagement = new LoggingManagement();
        //Added / Update / Delete
        public void AssignDepartmentMultiShift(Hashtable objHashtable, string FilterExpression)
        {
            //Data Saving Operation
            string strSQLCmd = "";
            // Deleting that department and date first keeps only one plan row for them; the insert
            // that follows replaces it.
            strSQLCmd = "Delete from MultiShiftDepartmentShift where Shiftdate=#" + Convert.ToDateTime(objHashtable["Shiftdate"]).ToString("yyyy-MM-dd HH:mm:ss") + "# and DepartmentId=" + Convert.ToInt32(objHashtable["DepartmentId"]).ToString();
            eTime_ExecuteNonQuery(strSQLCmd);
            objLoggingManagement.InserLog(" Delete MultiShiftDepartmentShift -" + objHashtable["Shiftdate"].ToString() + " DepartmentId=" + objHashtable["DepartmentId"].ToString());

            // Unlike the other saves, the hashtable is inserted whole, so it must hold only column
            // names of this table.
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

            // An unknown id throws here, and so does any empty MultiShiftId column, because an
            // empty string does not convert to int.
            objOleDbDataReader.Read();
            multishiftDepartment.MultiShiftId1 = Convert.ToInt32(objOleDbDataReader["MultiShiftId1"].ToString());
            multishiftDepartment.MultiShiftId2 = Convert.ToInt32(objOleDbDataReader["MultiShiftId2"].ToString());
            multishiftDepartment.MultiShiftId3 = Convert.ToInt32(objOleDbDataReader["MultiShiftId3"].ToString());
            multishiftDepartment.MultiShiftId4 = Convert.ToInt32(objOleDbDataReader["MultiShiftId4"].ToString());
            multishiftDepartment.MultiShiftId5 = Convert.ToInt32(objOleDbDataReader["MultiShiftId5"].ToString());
            multishiftDepartment.MultiShiftId6 = Convert.ToInt32(objOleDbDataReader["MultiShiftId6"].ToString());
            multishiftDepartment.MultiShiftId7 = Convert.ToInt32(objOleDbDataReader["MultiShiftId7"].ToString());
            multishiftDepartment.MultiShiftId8 = Convert.ToInt32(objOleDbDataReader["MultiShiftId8"].ToString());
            multishiftDepartment.MultiShiftId9 = Convert.ToInt32(objOleDbDataReader["MultiShiftId9"].ToString());
            multishiftDepartment.DepartmentId = Convert.ToInt32(objOleDbDataReader["DepartmentId"].ToString());
            multishiftDepartment.Shiftdate = objOleDbDataReader["Shiftdate"].ToString(); 
            objOleDbDataReader.Close();

            return multishiftDepartment;
        }
    }
}
