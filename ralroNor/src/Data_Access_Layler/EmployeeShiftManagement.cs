/*
 * Stores shift assignments for employees over date ranges in the EmployeeShift table and reshapes
 * older rows so a new range does not overlap them. For each employee id in the request,
 * AssignEmployeeShift asks AttendanceLogManagement to refresh attendance for the range, then
 * CheckEmployeeShift deletes, trims or splits that employee's overlapping rows, and only then is
 * the new row inserted and logged. Deletion refreshes attendance for master changes before
 * removing the row. The two readers each build an EmployeeShift from a single row. SqlText doubles
 * single quotes and DateText strips '#' before values are spliced into SQL text.
 */
using System;
using System.Windows.Forms;
using eTimeMate;
using ralroNor.ClassObj;
using System.Data.OleDb;

namespace ralroNor.Data_Access_Layler
{
    public class EmployeeShiftManagement : DatabaseGlobal
    {
        /// <summary>
        /// One logger per instance, shared by every insert and delete that writes an audit line.
        /// </summary>
        LoggingManagement objLoggingManagement = new LoggingManagement();

        /// <summary>
        /// The same EmployeeShift object is reused for every id in EmployeeIds, with its EmployeeId
        /// overwritten on each pass, so the remaining fields apply to all employees alike.
        /// </summary>
        public void AssignEmployeeShift(EmployeeShift objEmployeeShift, string FilterExpression)
        {
            AttendanceLogManagement objAttendanceLogManagement;
            string InsertCommand;

            foreach (string EmployeeId in objEmployeeShift.EmployeeIds)
            {
                objAttendanceLogManagement = new AttendanceLogManagement();
                objAttendanceLogManagement.UpdateAttendanceEntryDateRange(EmployeeId, objEmployeeShift.Shiftdate, objEmployeeShift.ToDate);

                // EmployeeId must be set before CheckEmployeeShift, because every overlap query
                // filters on objEmployeeShift.EmployeeId. A non-numeric id throws here, after the
                // attendance refresh for it has already run.
                objEmployeeShift.EmployeeId = Convert.ToInt32(EmployeeId);

                CheckEmployeeShift(objEmployeeShift);

                // The insert comes after the overlap cleanup, so the new range is the only row
                // covering those days. ShiftId is spliced unquoted, while the other values are
                // quoted.
                InsertCommand = "Insert into EmployeeShift(ShiftId,EmployeeId,Shiftdate,ToDate,ShiftType,LastModifiedBy) values(" + objEmployeeShift.ShiftId + ",'" + objEmployeeShift.EmployeeId + "','" + SqlText(objEmployeeShift.Shiftdate) + "','" + SqlText(objEmployeeShift.ToDate) + "','" + SqlText(objEmployeeShift.ShiftType) + "','" + SqlText(objEmployeeShift.LastModifiedBy) + "')";
                eTime_ExecuteNonQuery(InsertCommand);
                objLoggingManagement.InserLog("Added  New EmployeeShift  for EmployeeId-" + EmployeeId + "ShiftId" + objEmployeeShift.ShiftId + " From-" + objEmployeeShift.Shiftdate + " To-" + objEmployeeShift.ToDate);
            }
        }

        /// <summary>
        /// Runs four passes over the employee's other rows, skipping the row whose id is
        /// objEmployeeShift.EmployeeShiftId. The order matters: each pass changes dates that the
        /// later passes test, so rows handled earlier are no longer matched later.
        /// </summary>
        public void CheckEmployeeShift(EmployeeShift objEmployeeShift)
        {
            string str;
            OleDbDataReader objReader;

            string InsertCommand;
            string Todate;
            string FromDate = DateText(objEmployeeShift.Shiftdate);
            string EndDate = DateText(objEmployeeShift.ToDate);
            // Pass 1 deletes rows that lie wholly inside the new range. For example, with a new
            // range of days 10 to 20, an old row for days 12 to 18 is deleted, and so is an old
            // row for days 10 to 20.
            str = "select EmployeeShiftId from EmployeeShift where Shiftdate>=#" + FromDate + "# and ToDate<=#" + EndDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            objReader = eTime_ExecuteReader(str);
            while (objReader.Read())
            {
                str = "Delete From EmployeeShift Where EmployeeShiftId=" + objReader["EmployeeShiftId"];
                eTime_ExecuteNonQuery(str);
            }
            objReader.Close();

            // Pass 2 matches rows that start on or before the new start and end inside the range,
            // and cuts them to end the day before. An old row for days 5 to 15 becomes days 5 to 9
            // when the new range is days 10 to 20.
            str = "select EmployeeShiftId from EmployeeShift where ToDate>=#" + FromDate + "# and Shiftdate<=#" + FromDate + "# and ToDate<=#" + EndDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            objReader = eTime_ExecuteReader(str);
            while (objReader.Read())
            {
                // Shiftdate is parsed with the current culture, and the result is written back as
                // quoted yyyy-MM-dd text.
                str = "Update EmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' Where EmployeeShiftId=" + objReader["EmployeeShiftId"];
                eTime_ExecuteNonQuery(str);
            }
            objReader.Close();

            // Pass 3 matches rows that start inside the range and moves their start to the day
            // after ToDate. An old row for days 15 to 25 becomes days 21 to 25. Rows that pass 2
            // trimmed now start before the range, so they are not matched here.
            str = "select EmployeeShiftId from EmployeeShift where Shiftdate>=#" + FromDate + "# and Shiftdate<=#" + EndDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            objReader = eTime_ExecuteReader(str);
            while (objReader.Read())
            {
                str = "Update EmployeeShift set Shiftdate='" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(+1).ToString("yyyy-MM-dd") + "' Where EmployeeShiftId=" + objReader["EmployeeShiftId"];
                eTime_ExecuteNonQuery(str);
            }
            objReader.Close();

            // Pass 4 splits rows that enclose the range. An old row for days 1 to 31, against a
            // new range of days 10 to 20, gains a copy for days 21 to 31 and is then cut to days 1
            // to 9. Rows that end exactly on ToDate were already trimmed by pass 2.
            str = "select EmployeeShiftId,ToDate,ShiftId,ShiftType from EmployeeShift where Shiftdate<=#" + FromDate + "# and ToDate>=#" + EndDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and EmployeeShiftId<>" + objEmployeeShift.EmployeeShiftId;
            objReader = eTime_ExecuteReader(str);
            while (objReader.Read())
            {
                Todate = Convert.ToDateTime(objReader["ToDate"]).ToString("yyyy-MM-dd");

                InsertCommand = "Insert into EmployeeShift(ShiftId,EmployeeId,Shiftdate,ToDate,ShiftType,LastModifiedBy) values('" + SqlText(objReader["ShiftId"].ToString()) + "','" + objEmployeeShift.EmployeeId + "','" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "','" + Todate + "','" + SqlText(objReader["ShiftType"].ToString()) + "','" + SqlText(objEmployeeShift.LastModifiedBy) + "')";
                eTime_ExecuteNonQuery(InsertCommand);

                InsertCommand = "Update EmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' where EmployeeShiftId=" + objReader["EmployeeShiftId"];
                eTime_ExecuteNonQuery(InsertCommand);
            }
            objReader.Close();

        }

        /// <summary>
        /// Attendance is refreshed before the row is removed. The log line does not record which id
        /// was deleted.
        /// </summary>
        public void DeleteEmployeeShift(long EmployeeShiftId)
        {
            AttendanceLogManagement objAAttendanceLogManagement = new AttendanceLogManagement();
            objAAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string str = "";

            str = "Delete from EmployeeShift where EmployeeShiftId=" + EmployeeShiftId;

            eTime_ExecuteNonQuery(str);

            objLoggingManagement.InserLog("EmployeeShift Deleted ");

        }

        /// <summary>
        /// The inner join also returns the employee's name and code. Read's result is not checked,
        /// so when no joined row exists, the column access throws.
        /// </summary>
        public EmployeeShift GetEmployeeShiftDetails(long EmployeeShiftId)
        {
            EmployeeShift objEmployeeShift = new EmployeeShift();

            string str = "SELECT EmployeeShiftId, ShiftId, Shiftdate,ToDate, EmployeeShift.EmployeeId,EmployeeName, EmployeeCode FROM EmployeeShift INNER JOIN Employees ON EmployeeShift.EmployeeId = Employees.EmployeeId where EmployeeShiftId=" + EmployeeShiftId;
            OleDbDataReader objReader = eTime_ExecuteReader(str);
            objReader.Read();

            objEmployeeShift.ShiftId = Convert.ToInt32(objReader["ShiftId"].ToString());
            objEmployeeShift.EmployeeId = Convert.ToInt32(objReader["EmployeeId"].ToString());
            objEmployeeShift.Shiftdate = objReader["Shiftdate"].ToString();
            objEmployeeShift.ToDate = objReader["ToDate"].ToString();
            objEmployeeShift.EmployeeCode = objReader["EmployeeCode"].ToString();
            objEmployeeShift.EmployeeName = objReader["EmployeeName"].ToString();
            
            objReader.Close();
            return objEmployeeShift;
        }

        /// <summary>
        /// Returns the employee's row with the latest ShiftDate. When the employee has no rows, a
        /// default EmployeeShift is returned.
        /// </summary>
        public EmployeeShift GetEmployeeShiftDetailsByEmployeeId(long EmployeeId)
        {
            EmployeeShift objEmployeeShift = new EmployeeShift();

            string str = "SELECT top 1 * FROM EmployeeShift where EmployeeId=" + EmployeeId + " order by ShiftDate desc";
            OleDbDataReader objReader = eTime_ExecuteReader(str);
            if (objReader.Read())
            {
                objEmployeeShift.ShiftId = Convert.ToInt32(objReader["ShiftId"].ToString());
                objEmployeeShift.EmployeeId = Convert.ToInt32(objReader["EmployeeId"].ToString());
                objEmployeeShift.Shiftdate = objReader["Shiftdate"].ToString();
                objEmployeeShift.ToDate = objReader["ToDate"].ToString();
            }
            objReader.Close();

            return objEmployeeShift;
        }

        /// <summary>
        /// A null value stays null, and concatenation then inserts nothing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Removing '#' keeps a value from closing the #...# date literal it is placed inside.
        /// </summary>
        private static string DateText(string value)
        {
            return value == null ? null : value.Replace("#", "");
        }

    }
}
