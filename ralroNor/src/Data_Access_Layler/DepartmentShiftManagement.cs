/*
 * Keeps per-date shift assignments for departments in the DepartmentShifts table.
 * AssignDepartmentShift first asks AttendanceLogManagement to update attendance entries for the
 * shift date. It then deletes any existing row for that department and date before inserting the
 * new one. Deletion by id removes rows outright, and a single row can be read back into a
 * ClassObj.DepartmentShift.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;
using System.Globalization;

namespace ralroNor.Data_Access_Layler
{
    public class DepartmentShiftManagement : eTimeMate.DatabaseGlobal
    {
        private LoggingManagement objLoggingManagement = new LoggingManagement();
        public void AssignDepartmentShift(Hashtable objHashtable, string FilterExpression)
        {
            /////First update the entrydata
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            // Start and end are both the shift date, so the update covers that one day. It runs
            // before the delete and insert below.
            objAttendanceLogManagement.UpdateAttendanceEntryDateRange("", objHashtable["Shiftdate"].ToString(), objHashtable["Shiftdate"].ToString());


            string strQry = "";



            // The date is written with the invariant culture inside # delimiters as year-month-day
            // plus a 24-hour time. A row only matches when its stored time part is equal too.
            // Deleting before inserting makes repeated assignments for the same department and
            // date replace rather than pile up.
            strQry = "Delete from DepartmentShifts where Shiftdate=#" + Convert.ToDateTime(objHashtable["Shiftdate"]).ToString("yyyy'-'MM'-'dd HH':'mm':'ss", CultureInfo.InvariantCulture) + "# and DepartmentId=" + Convert.ToInt32(objHashtable["DepartmentId"]).ToString();


            eTime_ExecuteNonQuery(strQry);
            objLoggingManagement.InserLog("Delete from DepartmentShifts for " + objHashtable["DepartmentId"].ToString() + " from Shiftdate" + objHashtable["Shiftdate"].ToString());


            // The whole Hashtable, DepartmentId and Shiftdate included, becomes the insert's
            // columns. Unlike the department edit, no key is removed first.
            strQry = generateInsertCommand("DepartmentShifts", objHashtable);
            eTime_ExecuteNonQuery(strQry);
            objLoggingManagement.InserLog(" Added New Record in  DepartmentShifts for ShiftDate" + objHashtable["Shiftdate"].ToString());

        }

        /// <summary>
        /// A hard delete, unlike departments, which are only marked with RecordStatus 0 and
        /// renamed.
        /// </summary>
        public void DeleteDepartmentShift(int DepartmentShiftId)
        {

            string strQry = "";

         

            strQry = "Delete from DepartmentShifts where DepartmentShiftId=" + DepartmentShiftId.ToString();


            eTime_ExecuteNonQuery(strQry);
            objLoggingManagement.InserLog(" Delete DepartmentShifts -" +DepartmentShiftId.ToString());

        }


        /// <summary>
        /// Copies the first row read, with no RecordStatus filter. ShiftId and DepartmentId are
        /// parsed back from text, while ShiftDate and LastModifiedDate are kept as the text
        /// ToString produces.
        /// </summary>
        public ClassObj.DepartmentShift GetDepartmentShiftDetails(int DepartmentShiftId)
        {
            ClassObj.DepartmentShift objDepartmentShift = new ClassObj.DepartmentShift();
            string strQry = "select * from DepartmentShifts where DepartmentShiftId=" + DepartmentShiftId.ToString();

            OleDbDataReader objSDR = (eTime_ExecuteReader(strQry));

            objSDR.Read();

            objDepartmentShift.ShiftId = Convert.ToInt32(objSDR["ShiftId"].ToString());
            objDepartmentShift.DepartmentId = Convert.ToInt32(objSDR["DepartmentId"].ToString());
            objDepartmentShift.ShiftDate = objSDR["Shiftdate"].ToString();
            objDepartmentShift.ShiftType = objSDR["ShiftType"].ToString();
            objDepartmentShift.LastModifiedDate = objSDR["LastModifiedDate"].ToString();
          
            objSDR.Close();

            return objDepartmentShift;
        }




    }
}
