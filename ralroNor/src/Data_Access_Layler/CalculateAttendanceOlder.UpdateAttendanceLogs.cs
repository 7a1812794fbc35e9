/*
 * Writes new attendance status values into the AttendanceLogs table for one employee on one date,
 * and compares a loaded AttendanceLogs object against a DataRow field by field.
 * UpdateAttendanceLogs builds the UPDATE text in place: it runs the employee id through a numeric
 * parse, escapes the text values and strips delimiters from the date, then runs the statement
 * through eTime_ExecuteNonQuery. ExecuteNonQueryAsync hands a statement to a background task for
 * the same call. IsRowEqual converts each pair of values to strings or booleans before comparing,
 * so the result depends on both sides formatting the same way.
 */
using eTimeMate;
using ralroNor.ClassObj;
using System;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : DatabaseGlobal
    {
        ////Below contains those Methods which are Executed in the Parallel either by the Task or Async methods
        #region ParallelMethods
        private void ExecuteNonQueryAsync(string sqlQuery)
        {
            // The task is started and not awaited, so this returns at once and the caller cannot
            // tell when, or whether, the statement finished.
            Task.Factory.StartNew(() => ExecuteQuery(sqlQuery));
        }

        private void ExecuteQuery(string sqlQuery)
        {

            // Runs the statement on whatever thread calls this method, which is a pool thread when
            // reached through ExecuteNonQueryAsync.
            eTime_ExecuteNonQuery(sqlQuery);
        }
        #endregion

        //Updates the Attendance Status of Any Given Employee
        public void UpdateAttendanceLogs(string AttendanceDate, string EmployeeId, string DetailedStatus, string Status, string DetailedStatusCode, string StatusCode, string Absent)
        {
            long employeeIdValue;
            // The parsed number is written into the SQL in place of the raw string, so only digits
            // and a sign can reach the WHERE clause; for example "0042" becomes 42.
            if (!long.TryParse(EmployeeId, out employeeIdValue))
            {
                // A non-numeric or empty id ends the call silently, with no update and no error.
                return;
            }
            // Text values are wrapped in single quotes after quote doubling, so a status such as
            // O'Brien becomes O''Brien. The date sits between # marks as a date literal, and
            // EscapeSqlDate removes any # or ' in it so that the literal stays closed.
            string sqlQuery = "Update AttendanceLogs Set DetailedStatus='" + EscapeSqlText(DetailedStatus) + "',Status='" + EscapeSqlText(Status) + "',DetailedStatusCode='" + EscapeSqlText(DetailedStatusCode) + "',StatusCode='" + EscapeSqlText(StatusCode) + "',Absent='" + EscapeSqlText(Absent) + "'  where AttendanceDate=#" + EscapeSqlDate(AttendanceDate) + "# and EmployeeId=" + employeeIdValue;
            // Runs synchronously, unlike ExecuteNonQueryAsync, so the row is updated by the time
            // this method returns.
            eTime_ExecuteNonQuery(sqlQuery);
        }

        private static string EscapeSqlText(string value)
        {
            // Doubling each single quote keeps it inside the quoted SQL string; null passes
            // through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string EscapeSqlDate(string value)
        {
            // Removes rather than escapes the delimiters, so a value containing them is changed,
            // not preserved.
            return value == null ? null : value.Replace("#", string.Empty).Replace("'", string.Empty);
        }

        private bool IsRowEqual(DataRow objNewDataRow, AttendanceLogs objAttendanceLogs)
        {
            // Every listed pair must match for true; the first mismatch short-circuits to false.
            // Booleans go through Convert.ToBoolean so that, for example, 1 and true compare
            // equal. SpecialOffType in the row is checked against OutDoorType on the object.
            // LeaveStatus is converted to a double before formatting, so "0.50" on the object
            // becomes "0.5" and matches a row value of 0.5. The row's date is formatted as
            // year-month-day with dashes, so the object's AttendanceDate string must use that
            // exact form to match.
            if (objNewDataRow["OutDeviceId"].ToString() == objAttendanceLogs.OutDeviceId.ToString() &&
                objNewDataRow["LeaveTypeId"].ToString() == objAttendanceLogs.LeaveTypeId.ToString() &&
                objNewDataRow["LeaveDuration"].ToString() == objAttendanceLogs.LeaveDuration.ToString() &&
                objNewDataRow["Duration"].ToString() == objAttendanceLogs.Duration.ToString() &&
                objNewDataRow["ShiftId"].ToString() == objAttendanceLogs.ShiftId.ToString() &&
                objNewDataRow["OutTime"].ToString() == objAttendanceLogs.OutTime.ToString() &&
                objNewDataRow["P3Status"].ToString() == objAttendanceLogs.P3Status.ToString() &&
                objNewDataRow["P2Status"].ToString() == objAttendanceLogs.P2Status.ToString() &&
                objNewDataRow["P1Status"].ToString() == objAttendanceLogs.P1Status.ToString() &&
                objNewDataRow["InDeviceId"].ToString() == objAttendanceLogs.InDeviceId.ToString() &&
                objNewDataRow["OverTimeE"].ToString() == objAttendanceLogs.OverTimeE.ToString() &&
                objNewDataRow["PunchRecords"].ToString() == objAttendanceLogs.PunchRecords.ToString() &&
                objNewDataRow["SpecialOffType"].ToString() == objAttendanceLogs.OutDoorType.ToString() &&
                objNewDataRow["Holiday"].ToString() == objAttendanceLogs.Holiday.ToString() &&
                objNewDataRow["LeaveType"].ToString() == objAttendanceLogs.LeaveType.ToString() &&
                objNewDataRow["LeaveTypeId"].ToString() == objAttendanceLogs.LeaveTypeId.ToString() &&
                objNewDataRow["Present"].ToString() == objAttendanceLogs.Present.ToString() &&
                Convert.ToBoolean(objNewDataRow["IsonSpecialOff"]) == Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) &&
                Convert.ToBoolean(objNewDataRow["IsPartialDay"]) == Convert.ToBoolean(objAttendanceLogs.IsPartialDay) &&
                objNewDataRow["Status"].ToString() == objAttendanceLogs.Status.ToString() &&
                objNewDataRow["Absent"].ToString() == objAttendanceLogs.Absent.ToString() &&
                Convert.ToBoolean(objNewDataRow["MissedInPunch"]) == Convert.ToBoolean(objAttendanceLogs.MissedInPunch) &&
                Convert.ToBoolean(objNewDataRow["MissedOutPunch"]) == Convert.ToBoolean(objAttendanceLogs.MissedOutPunch) &&
                objNewDataRow["WeeklyOff"].ToString() == objAttendanceLogs.WeeklyOff.ToString() &&
                objNewDataRow["PunchDirections"].ToString() == objAttendanceLogs.PunchDirections.ToString() &&
                objNewDataRow["PunchDevicesName"].ToString() == objAttendanceLogs.PunchDevicesName.ToString() &&
                objNewDataRow["LeaveRemarks"].ToString() == objAttendanceLogs.LeaveRemarks.ToString() &&
                Convert.ToBoolean(objNewDataRow["IsOnLeave"]) == Convert.ToBoolean(objAttendanceLogs.IsOnLeave) &&
                objNewDataRow["EarlyBy"].ToString() == objAttendanceLogs.EarlyBy.ToString() &&
                objNewDataRow["OverTime"].ToString() == objAttendanceLogs.OverTime.ToString() &&
                objNewDataRow["DetailedStatus"].ToString() == objAttendanceLogs.DetailedStatus.ToString() &&
                objNewDataRow["DetailedStatusCode"].ToString() == objAttendanceLogs.DetailedStatusCode.ToString() &&
                objNewDataRow["StatusCode"].ToString() == objAttendanceLogs.StatusCode.ToString() &&
                objNewDataRow["EmployeeId"].ToString() == objAttendanceLogs.EmployeeId.ToString() &&
                objNewDataRow["InTime"].ToString() == objAttendanceLogs.InTime.ToString() &&
                objNewDataRow["SpecialOffRemark"].ToString() == objAttendanceLogs.SpecialOffRemark.ToString() &&
                 objNewDataRow["LateBy"].ToString() == objAttendanceLogs.LateBy.ToString() &&
                 objNewDataRow["ReportPunchRecords"].ToString() == objAttendanceLogs.ReportPunchRecords.ToString() &&
                 objNewDataRow["LeaveStatus"].ToString() == Convert.ToDouble(objAttendanceLogs.LeaveStatus).ToString() &&
                 Convert.ToDateTime(objNewDataRow["AttendanceDate"]).ToString("yyyy-MM-dd") == objAttendanceLogs.AttendanceDate.ToString() &&
                 objNewDataRow["CompOff"].ToString() == objAttendanceLogs.CompOff.ToString() &&
                 objNewDataRow["LateByAdjustment"].ToString() == objAttendanceLogs.LateByAdjustment.ToString() &&
                 objNewDataRow["EarlyByAdjustment"].ToString() == objAttendanceLogs.EarlyByAdjustment.ToString() &&
                 objNewDataRow["LateComEarlygoingAdjustment"].ToString() == objAttendanceLogs.LateComEarlygoingAdjustment.ToString())
            {
                return (true);
            }
            return (false);
        }
    }
}
