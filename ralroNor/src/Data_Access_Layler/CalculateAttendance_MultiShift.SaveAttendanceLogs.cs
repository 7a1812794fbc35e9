/*
 * Saves one employee's calculated multi-shift day into the MultiShiftAttendanceLogs table over the
 * inherited OLE DB connection objOleDbConnection. MultiAttendanceLogsColumns lists 23 day-level
 * columns and then 14 columns for each of shifts 1 to 9, 149 in all. That single list drives both
 * the values read from the object and the SQL text, so the two always stay in the same order. The
 * save first looks for an existing row by EmployeeId and AttendanceDate. It then either updates
 * every column of that row by its id or inserts a row with every column.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// The MultiShiftAttendanceLogs columns that the calculation fills, each taken from the
        /// member of MultiShiftAttendanceLogs with the same name.
        /// </summary>
        static readonly string[] MultiAttendanceLogsColumns = new[] { "AttendanceDate", "EmployeeId", "IsOnLeave", "LeaveTypeId", "LeaveType", "LeaveDuration", "LeaveStatus", "LeaveRemarks", "IsonSpecialOff", "SpecialOffRemark", "SpecialOffDuration", "WeeklyOff", "Holiday", "PunchRecords", "PunchDirections", "PunchDevicesName", "Absent", "MissedOutPunch", "MissedInPunch", "Remarks", "IsOnRestrictedHoliday", "IsOnCompOff", "ReportPunchRecords" }
            .Concat(Enumerable.Range(1, 9).SelectMany(n => new[] { "MultiShiftId" + n, "MultiShift" + n + "PunchRecords", "MultiShiftId" + n + "InTime", "MultiShiftId" + n + "InDeviceId", "MultiShiftId" + n + "OutTime", "MultiShiftId" + n + "OutDeviceId", "MultiShiftId" + n + "Duration", "MultiShiftId" + n + "LateBy", "MultiShiftId" + n + "EarlyBy", "MultiShift" + n + "Remarks", "MultiShift" + n + "StatusCode", "MultiShift" + n + "DetailedStatusCode", "MultiShift" + n + "Status", "MultiShift" + n + "DetailedStatus" }))
            .ToArray();

        /// <summary>
        /// Saves one employee's day: the row of MultiShiftAttendanceLogs for the employee and
        /// AttendanceDate is updated when it exists and inserted otherwise, as
        /// CalculateAttendance.AddEditEmployeeAttendanceLogs does for single shifts.
        /// </summary>
        public void AddEditEmployeeMultiAttendanceLogs(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // ReportPunchRecords is cut to its first 3800 characters: Remove(3800) keeps indices 0
            // to 3799, so a 4000-character string loses its last 200. Null stays null and is saved
            // as "" below.
            if (objMultiShiftAttendanceLogs.ReportPunchRecords != null && objMultiShiftAttendanceLogs.ReportPunchRecords.Length > 3800)
                objMultiShiftAttendanceLogs.ReportPunchRecords = objMultiShiftAttendanceLogs.ReportPunchRecords.Remove(3800);

            // A new connection is made only when there is none or it is Closed or Broken; in any
            // other state the existing connection is used as it stands.
            if (objOleDbConnection == null || objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // The date is converted once, so the lookup and the saved column use the same
            // DateTime. values[0] replaces the raw property value because AttendanceDate is first
            // in the column list.
            DateTime attendanceDate = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate);
            // Each column's value is read from the property of the same name, in column order; a
            // null value becomes "".
            List<object> values = MultiAttendanceLogsColumns.Select(c => typeof(MultiShiftAttendanceLogs).GetProperty(c).GetValue(objMultiShiftAttendanceLogs, null) ?? "").ToList();
            values[0] = attendanceDate;

            object existingId;
            // OLE DB binds parameters by position, not by name: each ? takes the value added in
            // the same order.
            using (OleDbCommand objSelectCommand = new OleDbCommand("select MultiShiftAttendanceLogsId from MultiShiftAttendanceLogs where EmployeeId=? and AttendanceDate=?", objOleDbConnection))
            {
                objSelectCommand.Parameters.AddWithValue("@EmployeeId", objMultiShiftAttendanceLogs.EmployeeId);
                objSelectCommand.Parameters.AddWithValue("@AttendanceDate", attendanceDate);
                existingId = objSelectCommand.ExecuteScalar();
            }

            string strSQL;
            // ExecuteScalar gives null when no row matches; that case, and a DBNull id, lead to an
            // insert.
            if (existingId != null && existingId != DBNull.Value)
            {
                strSQL = "update MultiShiftAttendanceLogs set " + string.Join(",", MultiAttendanceLogsColumns.Select(c => c + "=?")) + " where MultiShiftAttendanceLogsId=?";
                // The id is added last so it binds to the where clause's ?, after the 149 set
                // values, giving 150 parameters.
                values.Add(existingId);
            }
            else
            {
                // Here there is one ? per column, matching the 149 values.
                strSQL = "insert into MultiShiftAttendanceLogs(" + string.Join(",", MultiAttendanceLogsColumns) + ") values(" + string.Join(",", MultiAttendanceLogsColumns.Select(c => "?")) + ")";
            }
            using (OleDbCommand objOleDbCommand = new OleDbCommand(strSQL, objOleDbConnection))
            {
                for (int i = 0; i < values.Count; i++)
                    objOleDbCommand.Parameters.AddWithValue("@p" + i, values[i]);
                objOleDbCommand.ExecuteNonQuery();
            }
        }
    }
}
