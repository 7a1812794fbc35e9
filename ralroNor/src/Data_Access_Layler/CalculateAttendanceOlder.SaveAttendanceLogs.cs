/*
 * Saves one employee's computed attendance for one date to the AttendanceLogs table and keeps two
 * in-memory DataTables in step with it. AddEditEmployeeAttendanceLogs first looks the date up in
 * Local_AttendanceLogsDetails. A cached row with a positive AttendanceLogId leads to an UPDATE,
 * which runs only when IsRowEqual reports a difference, and the cached row is then overwritten.
 * Otherwise the employee's stored rows for that date are deleted, and a new row is inserted and
 * cached. Local_AttendanceLogsDetailsForContinuousLate receives the same values keyed by date and
 * employee, and is not written to the database here. SQL is built by concatenation, with text
 * fields passed through SqlText.
 */
using ralroNor;
using ralroNor.ClassObj;
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Writes the attendance record for one date and refreshes both caches. It returns nothing,
        /// and it sets objAttendanceLogs.AttendanceLogId as a side effect. The main cache decides
        /// whether this is an update or a delete-then-insert, and the database call always comes
        /// before the matching change to that cache. The continuous-late cache is handled
        /// afterwards, in every call, whichever path the main cache took and whether or not a
        /// database write happened.
        /// </summary>
        public void AddEditEmployeeAttendanceLogs(AttendanceLogs objAttendanceLogs)
        {
            string Query_ = "";
            // The main cache is matched on AttendanceDate alone, not on employee. FirstOrDefault
            // gives null when no row matches, and that null sends the method to the insert path
            // below. The date's default string form is what lands inside the quotes of the filter
            // expression.
            DataRow foundRows = Local_AttendanceLogsDetails.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "'").FirstOrDefault();
            
            // The continuous-late cache is matched on both date and EmployeeId, so it can hold
            // rows for several employees on the same date. It is looked up before any write, so
            // its own add-or-update choice at the end of the method depends only on what it held
            // when the call began.
            DataRow foundRowsContinuous = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();
            
            // The id starts at 0, which means no cached record, and it stays 0 when the date is
            // not cached.
            Int64 AttendanceLogId = 0;
            if (foundRows != null)
            {
                // A DBNull in the cached AttendanceLogId column makes Convert.ToInt64 throw
                // InvalidCastException, and this happens before any database work.
                AttendanceLogId = Convert.ToInt64(foundRows["AttendanceLogId"]);
            }
            
            // Any id the caller set is replaced here. The UPDATE's WHERE clause therefore always
            // targets the id taken from the cache, or the id is 0 when nothing was cached.
            objAttendanceLogs.AttendanceLogId = AttendanceLogId;

            // Only a positive id takes the update path. A cached row whose id is 0 or negative is
            // treated like no row at all: the else branch deletes and inserts, and it adds a
            // second cached row for the same date.
            if (objAttendanceLogs.AttendanceLogId > 0)
            {
                // A non-empty Remarks selects the statement that also writes the Remarks column. A
                // null Remarks is not equal to "", so it takes this branch too, and SqlText turns
                // it into an empty string.
                if (objAttendanceLogs.Remarks != "")
                {
                    // Every text field goes through SqlText, so a value such as O'Neil becomes
                    // O''Neil inside its quotes. Numeric and flag fields are written through their
                    // default ToString inside quotes. The three adjustment values are written
                    // unquoted, and the date sits between # signs.
                    Query_ = "Update AttendanceLogs Set OutDeviceId='" + objAttendanceLogs.OutDeviceId + "',LeaveTypeId='" + objAttendanceLogs.LeaveTypeId + "',LeaveDuration='" + objAttendanceLogs.LeaveDuration + "',Duration='" + objAttendanceLogs.Duration + "',ShiftId='" + objAttendanceLogs.ShiftId + "',OutTime='" + objAttendanceLogs.OutTime + "',AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "#,P3Status='" + SqlText(objAttendanceLogs.P3Status) + "',P2Status='" + SqlText(objAttendanceLogs.P2Status) + "',InDeviceId='" + objAttendanceLogs.InDeviceId + "',OverTimeE='" + objAttendanceLogs.OverTimeE + "',PunchRecords='" + SqlText(objAttendanceLogs.PunchRecords) + "',SpecialOffType='" + SqlText(objAttendanceLogs.OutDoorType) + "',P1Status='" + SqlText(objAttendanceLogs.P1Status) + "',Holiday='" + objAttendanceLogs.Holiday + "',LeaveType='" + SqlText(objAttendanceLogs.LeaveType) + "',Present='" + objAttendanceLogs.Present + "',IsonSpecialOff='" + objAttendanceLogs.IsonSpecialOff + "',IsOnRestrictedHoliday='" + objAttendanceLogs.IsOnRestrictedHoliday + "',IsPartialDay='" + objAttendanceLogs.IsPartialDay + "',IsOnCompOff='" + objAttendanceLogs.IsOnCompOff + "',Remarks='" + SqlText(objAttendanceLogs.Remarks) + "',Status='" + SqlText(objAttendanceLogs.Status) + "',Absent='" + objAttendanceLogs.Absent + "',MissedInPunch='" + objAttendanceLogs.MissedInPunch + "',MissedOutPunch='" + objAttendanceLogs.MissedOutPunch + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff + "',PunchDirections='" + SqlText(objAttendanceLogs.PunchDirections) + "',PunchDevicesName='" + SqlText(objAttendanceLogs.PunchDevicesName) + "',LeaveRemarks='" + SqlText(objAttendanceLogs.LeaveRemarks) + "',IsOnLeave='" + objAttendanceLogs.IsOnLeave + "',EarlyBy='" + objAttendanceLogs.EarlyBy + "',OverTime='" + objAttendanceLogs.OverTime + "',DetailedStatus='" + SqlText(objAttendanceLogs.DetailedStatus) + "',DetailedStatusCode='" + SqlText(objAttendanceLogs.DetailedStatusCode) + "',StatusCode='" + SqlText(objAttendanceLogs.StatusCode) + "',EmployeeId='" + objAttendanceLogs.EmployeeId + "',InTime='" + objAttendanceLogs.InTime + "',SpecialOffRemark='" + SqlText(objAttendanceLogs.SpecialOffRemark) + "',SpecialOffDuration='" + objAttendanceLogs.SpecialOffDuration + "',LateBy='" + objAttendanceLogs.LateBy + "',ReportPunchRecords='" + SqlText(objAttendanceLogs.ReportPunchRecords) + "',LeaveStatus='" + SqlText(objAttendanceLogs.LeaveStatus) + "',CompOff='" + objAttendanceLogs.CompOff.ToString() + "',LateByAdjustment=" + objAttendanceLogs.LateByAdjustment + ",EarlyByAdjustment=" + objAttendanceLogs.EarlyByAdjustment + ",LateComEarlygoingAdjustment=" + objAttendanceLogs.LateComEarlygoingAdjustment + " Where  AttendanceLogId=" + objAttendanceLogs.AttendanceLogId + "";
                }
                else
                {
                    // The same UPDATE without the Remarks column. Because the column is left out
                    // of the SET list, an empty Remarks leaves the stored remark unchanged instead
                    // of clearing it.
                    Query_ = "Update AttendanceLogs Set OutDeviceId='" + objAttendanceLogs.OutDeviceId + "',LeaveTypeId='" + objAttendanceLogs.LeaveTypeId + "',LeaveDuration='" + objAttendanceLogs.LeaveDuration + "',Duration='" + objAttendanceLogs.Duration + "',ShiftId='" + objAttendanceLogs.ShiftId + "',OutTime='" + objAttendanceLogs.OutTime + "',AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "#,P3Status='" + SqlText(objAttendanceLogs.P3Status) + "',P2Status='" + SqlText(objAttendanceLogs.P2Status) + "',InDeviceId='" + objAttendanceLogs.InDeviceId + "',OverTimeE='" + objAttendanceLogs.OverTimeE + "',PunchRecords='" + SqlText(objAttendanceLogs.PunchRecords) + "',SpecialOffType='" + SqlText(objAttendanceLogs.OutDoorType) + "',P1Status='" + SqlText(objAttendanceLogs.P1Status) + "',Holiday='" + objAttendanceLogs.Holiday + "',LeaveType='" + SqlText(objAttendanceLogs.LeaveType) + "',Present='" + objAttendanceLogs.Present + "',IsonSpecialOff='" + objAttendanceLogs.IsonSpecialOff + "',IsOnRestrictedHoliday='" + objAttendanceLogs.IsOnRestrictedHoliday + "',IsPartialDay='" + objAttendanceLogs.IsPartialDay + "',IsOnCompOff='" + objAttendanceLogs.IsOnCompOff + "',Status='" + SqlText(objAttendanceLogs.Status) + "',Absent='" + objAttendanceLogs.Absent + "',MissedInPunch='" + objAttendanceLogs.MissedInPunch + "',MissedOutPunch='" + objAttendanceLogs.MissedOutPunch + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff + "',PunchDirections='" + SqlText(objAttendanceLogs.PunchDirections) + "',PunchDevicesName='" + SqlText(objAttendanceLogs.PunchDevicesName) + "',LeaveRemarks='" + SqlText(objAttendanceLogs.LeaveRemarks) + "',IsOnLeave='" + objAttendanceLogs.IsOnLeave + "',EarlyBy='" + objAttendanceLogs.EarlyBy + "',OverTime='" + objAttendanceLogs.OverTime + "',DetailedStatus='" + SqlText(objAttendanceLogs.DetailedStatus) + "',DetailedStatusCode='" + SqlText(objAttendanceLogs.DetailedStatusCode) + "',StatusCode='" + SqlText(objAttendanceLogs.StatusCode) + "',EmployeeId='" + objAttendanceLogs.EmployeeId + "',InTime='" + objAttendanceLogs.InTime + "',SpecialOffRemark='" + SqlText(objAttendanceLogs.SpecialOffRemark) + "',SpecialOffDuration='" + objAttendanceLogs.SpecialOffDuration + "',LateBy='" + objAttendanceLogs.LateBy + "',ReportPunchRecords='" + SqlText(objAttendanceLogs.ReportPunchRecords) + "',LeaveStatus='" + SqlText(objAttendanceLogs.LeaveStatus) + "',CompOff='" + objAttendanceLogs.CompOff.ToString() + "',LateByAdjustment=" + objAttendanceLogs.LateByAdjustment + ",EarlyByAdjustment=" + objAttendanceLogs.EarlyByAdjustment + ",LateComEarlygoingAdjustment=" + objAttendanceLogs.LateComEarlygoingAdjustment + " Where  AttendanceLogId=" + objAttendanceLogs.AttendanceLogId + "";
                }

                // foundRows is non-null here, because a positive id can only come from a cached
                // row. When IsRowEqual finds no difference, the prepared statement is dropped, and
                // neither the database nor the cache is touched.
                if (!IsRowEqual(foundRows, objAttendanceLogs))
                {
                    // The database is written first. The cached row is then made to match it, so
                    // that the next IsRowEqual comparison for this date sees the values that are
                    // now stored.
                    eTime_ExecuteNonQuery(Query_);
                    // The column assignments between BeginEdit and EndEdit are applied to the row
                    // as one edit.
                    foundRows.BeginEdit();
                    foundRows["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                    foundRows["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    foundRows["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                    foundRows["Duration"] = objAttendanceLogs.Duration;
                    foundRows["ShiftId"] = objAttendanceLogs.ShiftId;
                    foundRows["OutTime"] = objAttendanceLogs.OutTime;
                    foundRows["P3Status"] = objAttendanceLogs.P3Status;
                    foundRows["P2Status"] = objAttendanceLogs.P2Status;
                    foundRows["P1Status"] = objAttendanceLogs.P1Status;
                    foundRows["InDeviceId"] = objAttendanceLogs.InDeviceId;
                    foundRows["OverTimeE"] = objAttendanceLogs.OverTimeE;
                    foundRows["PunchRecords"] = objAttendanceLogs.PunchRecords;
                    // The OutDoorType property is stored under the SpecialOffType column, both in
                    // SQL and in every cache write in this method.
                    foundRows["SpecialOffType"] = objAttendanceLogs.OutDoorType;
                    foundRows["Holiday"] = objAttendanceLogs.Holiday;
                    foundRows["LeaveType"] = objAttendanceLogs.LeaveType;
                    foundRows["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    foundRows["Present"] = objAttendanceLogs.Present;
                    foundRows["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    foundRows["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    foundRows["Status"] = objAttendanceLogs.Status;
                    foundRows["Absent"] = objAttendanceLogs.Absent;
                    foundRows["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                    foundRows["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                    foundRows["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    foundRows["PunchDirections"] = objAttendanceLogs.PunchDirections;
                    foundRows["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                    foundRows["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                    foundRows["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    foundRows["EarlyBy"] = objAttendanceLogs.EarlyBy;
                    foundRows["OverTime"] = objAttendanceLogs.OverTime;
                    foundRows["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    foundRows["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    foundRows["StatusCode"] = objAttendanceLogs.StatusCode;
                    foundRows["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    foundRows["InTime"] = objAttendanceLogs.InTime;
                    foundRows["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                    foundRows["LateBy"] = objAttendanceLogs.LateBy;
                    foundRows["CompOff"] = objAttendanceLogs.CompOff;
                    foundRows["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                    foundRows["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    foundRows["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    foundRows["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    foundRows["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                    // Remarks, IsOnRestrictedHoliday, IsOnCompOff and SpecialOffDuration are
                    // written by the UPDATE but are not copied into the cached row here.
                    foundRows.EndEdit();
                }
            }
            else
            {


                // Before inserting, the method removes every stored row for this employee and
                // date. A row that exists in the database but was missing from the cache is
                // therefore replaced rather than duplicated. For example, an employee with 2
                // stored rows for the date ends up with exactly 1.
                Query_ = "Delete from AttendanceLogs where AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "# and EmployeeId=" + objAttendanceLogs.EmployeeId + "";
                eTime_ExecuteNonQuery(Query_);
                // The column list and the VALUES list run in the same order, 47 entries each, so
                // any change to one needs the same change at the same position in the other.
                // Unlike the update path, Remarks is always written here, even when it is empty.
                Query_ = "Insert into AttendanceLogs(OutDeviceId,LeaveTypeId,LeaveDuration,Duration,ShiftId,OutTime,AttendanceDate,P3Status,P2Status,InDeviceId,OverTimeE,PunchRecords,SpecialOffType,P1Status,Holiday,LeaveType,Present,IsonSpecialOff,Remarks,Status,Absent,MissedInPunch,MissedOutPunch,WeeklyOff,PunchDirections,PunchDevicesName,LeaveRemarks,IsOnLeave,EarlyBy,OverTime,StatusCode,EmployeeId,InTime,SpecialOffRemark,SpecialOffDuration,LateBy,DetailedStatus,DetailedStatusCode,IsOnRestrictedHoliday,IsOnCompOff,IsPartialDay,ReportPunchRecords,LeaveStatus,CompOff,LateByAdjustment,EarlyByAdjustment,LateComEarlygoingAdjustment) Values('" + objAttendanceLogs.OutDeviceId + "','" + objAttendanceLogs.LeaveTypeId + "','" + objAttendanceLogs.LeaveDuration + "','" + objAttendanceLogs.Duration + "','" + objAttendanceLogs.ShiftId + "','" + objAttendanceLogs.OutTime + "',#" + objAttendanceLogs.AttendanceDate + "#,'" + SqlText(objAttendanceLogs.P3Status) + "','" + SqlText(objAttendanceLogs.P2Status) + "','" + objAttendanceLogs.InDeviceId + "','" + objAttendanceLogs.OverTimeE + "','" + SqlText(objAttendanceLogs.PunchRecords) + "','" + SqlText(objAttendanceLogs.OutDoorType) + "','" + SqlText(objAttendanceLogs.P1Status) + "','" + objAttendanceLogs.Holiday + "','" + SqlText(objAttendanceLogs.LeaveType) + "','" + objAttendanceLogs.Present + "','" + objAttendanceLogs.IsonSpecialOff + "','" + SqlText(objAttendanceLogs.Remarks) + "','" + SqlText(objAttendanceLogs.Status) + "','" + objAttendanceLogs.Absent + "','" + objAttendanceLogs.MissedInPunch + "','" + objAttendanceLogs.MissedOutPunch + "','" + objAttendanceLogs.WeeklyOff + "','" + SqlText(objAttendanceLogs.PunchDirections) + "','" + SqlText(objAttendanceLogs.PunchDevicesName) + "','" + SqlText(objAttendanceLogs.LeaveRemarks) + "','" + objAttendanceLogs.IsOnLeave + "','" + objAttendanceLogs.EarlyBy + "','" + objAttendanceLogs.OverTime + "','" + SqlText(objAttendanceLogs.StatusCode) + "','" + objAttendanceLogs.EmployeeId + "','" + objAttendanceLogs.InTime + "','" + SqlText(objAttendanceLogs.SpecialOffRemark) + "','" + objAttendanceLogs.SpecialOffDuration + "','" + objAttendanceLogs.LateBy + "','" + SqlText(objAttendanceLogs.DetailedStatus) + "','" + SqlText(objAttendanceLogs.DetailedStatusCode) + "','" + objAttendanceLogs.IsOnRestrictedHoliday + "','" + objAttendanceLogs.IsOnCompOff + "','" + objAttendanceLogs.IsPartialDay + "','" + SqlText(objAttendanceLogs.ReportPunchRecords) + "','" + SqlText(objAttendanceLogs.LeaveStatus) + "','" + objAttendanceLogs.CompOff.ToString() + "'," + objAttendanceLogs.LateByAdjustment + "," + objAttendanceLogs.EarlyByAdjustment + "," + objAttendanceLogs.LateComEarlygoingAdjustment + ")";
                eTime_ExecuteNonQuery(Query_);
                // A new cached row is filled with the values just inserted and added to
                // Local_AttendanceLogsDetails. The next call for this date then finds it and takes
                // the update path. No AttendanceLogId is assigned to this row.
                DataRow Local_AttendanceLogs = Local_AttendanceLogsDetails.NewRow();
                Local_AttendanceLogs["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                Local_AttendanceLogs["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                Local_AttendanceLogs["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                Local_AttendanceLogs["Duration"] = objAttendanceLogs.Duration;
                Local_AttendanceLogs["ShiftId"] = objAttendanceLogs.ShiftId;
                Local_AttendanceLogs["OutTime"] = objAttendanceLogs.OutTime;
                Local_AttendanceLogs["P3Status"] = objAttendanceLogs.P3Status;
                Local_AttendanceLogs["P2Status"] = objAttendanceLogs.P2Status;
                Local_AttendanceLogs["P1Status"] = objAttendanceLogs.P1Status;
                Local_AttendanceLogs["InDeviceId"] = objAttendanceLogs.InDeviceId;
                Local_AttendanceLogs["OverTimeE"] = objAttendanceLogs.OverTimeE;
                Local_AttendanceLogs["PunchRecords"] = objAttendanceLogs.PunchRecords;
                
                Local_AttendanceLogs["SpecialOffType"] = objAttendanceLogs.OutDoorType;
                Local_AttendanceLogs["Holiday"] = objAttendanceLogs.Holiday;
                Local_AttendanceLogs["LeaveType"] = objAttendanceLogs.LeaveType;
                Local_AttendanceLogs["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                Local_AttendanceLogs["Present"] = objAttendanceLogs.Present;
                Local_AttendanceLogs["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                Local_AttendanceLogs["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                Local_AttendanceLogs["Status"] = objAttendanceLogs.Status;
                Local_AttendanceLogs["Absent"] = objAttendanceLogs.Absent;
                Local_AttendanceLogs["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                Local_AttendanceLogs["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                Local_AttendanceLogs["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                Local_AttendanceLogs["PunchDirections"] = objAttendanceLogs.PunchDirections;
                Local_AttendanceLogs["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                Local_AttendanceLogs["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                Local_AttendanceLogs["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                Local_AttendanceLogs["EarlyBy"] = objAttendanceLogs.EarlyBy;
                Local_AttendanceLogs["OverTime"] = objAttendanceLogs.OverTime;
                Local_AttendanceLogs["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                Local_AttendanceLogs["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                Local_AttendanceLogs["StatusCode"] = objAttendanceLogs.StatusCode;
                Local_AttendanceLogs["EmployeeId"] = objAttendanceLogs.EmployeeId;
                Local_AttendanceLogs["InTime"] = objAttendanceLogs.InTime;
                Local_AttendanceLogs["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                Local_AttendanceLogs["LateBy"] = objAttendanceLogs.LateBy;
                Local_AttendanceLogs["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                // As in the update path, a LeaveStatus that is not numeric throws FormatException
                // here, and the throw comes after the INSERT has already run.
                Local_AttendanceLogs["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                // AttendanceDate has to be set on the new row, because the Select filter at the
                // top of the method matches on this column.
                Local_AttendanceLogs["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
                Local_AttendanceLogs["CompOff"] = objAttendanceLogs.CompOff;
                Local_AttendanceLogs["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                Local_AttendanceLogs["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                Local_AttendanceLogs["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                // Once added, the row is visible to the date filter in later calls.
                Local_AttendanceLogsDetails.Rows.Add(Local_AttendanceLogs);
            }
            //Continues Late Calculation
            if (foundRowsContinuous == null)
            {
                // No continuous-late row exists for this employee and date, so one is created with
                // the same values as the main cache, including AttendanceDate and EmployeeId. Both
                // are needed for the two-part filter above to match it next time.
                DataRow Local_AttendanceLogs = Local_AttendanceLogsDetailsForContinuousLate.NewRow();
                Local_AttendanceLogs["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                Local_AttendanceLogs["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                Local_AttendanceLogs["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                Local_AttendanceLogs["Duration"] = objAttendanceLogs.Duration;
                Local_AttendanceLogs["ShiftId"] = objAttendanceLogs.ShiftId;
                Local_AttendanceLogs["OutTime"] = objAttendanceLogs.OutTime;
                Local_AttendanceLogs["P3Status"] = objAttendanceLogs.P3Status;
                Local_AttendanceLogs["P2Status"] = objAttendanceLogs.P2Status;
                Local_AttendanceLogs["P1Status"] = objAttendanceLogs.P1Status;
                Local_AttendanceLogs["InDeviceId"] = objAttendanceLogs.InDeviceId;
                Local_AttendanceLogs["OverTimeE"] = objAttendanceLogs.OverTimeE;
                Local_AttendanceLogs["PunchRecords"] = objAttendanceLogs.PunchRecords;
                Local_AttendanceLogs["SpecialOffType"] = objAttendanceLogs.OutDoorType;
                Local_AttendanceLogs["Holiday"] = objAttendanceLogs.Holiday;
                Local_AttendanceLogs["LeaveType"] = objAttendanceLogs.LeaveType;
                Local_AttendanceLogs["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                Local_AttendanceLogs["Present"] = objAttendanceLogs.Present;
                Local_AttendanceLogs["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                Local_AttendanceLogs["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                Local_AttendanceLogs["Status"] = objAttendanceLogs.Status;
                Local_AttendanceLogs["Absent"] = objAttendanceLogs.Absent;
                Local_AttendanceLogs["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                Local_AttendanceLogs["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                Local_AttendanceLogs["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                Local_AttendanceLogs["PunchDirections"] = objAttendanceLogs.PunchDirections;
                Local_AttendanceLogs["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                Local_AttendanceLogs["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                Local_AttendanceLogs["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                Local_AttendanceLogs["EarlyBy"] = objAttendanceLogs.EarlyBy;
                Local_AttendanceLogs["OverTime"] = objAttendanceLogs.OverTime;
                Local_AttendanceLogs["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                Local_AttendanceLogs["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                Local_AttendanceLogs["StatusCode"] = objAttendanceLogs.StatusCode;
                Local_AttendanceLogs["EmployeeId"] = objAttendanceLogs.EmployeeId;
                Local_AttendanceLogs["InTime"] = objAttendanceLogs.InTime;
                Local_AttendanceLogs["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                Local_AttendanceLogs["LateBy"] = objAttendanceLogs.LateBy;
                Local_AttendanceLogs["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                // Uses the same numeric conversion as the main cache, so a LeaveStatus that is not
                // numeric throws here after the database write.
                Local_AttendanceLogs["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                Local_AttendanceLogs["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
                Local_AttendanceLogs["CompOff"] = objAttendanceLogs.CompOff;
                Local_AttendanceLogs["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                Local_AttendanceLogs["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                Local_AttendanceLogs["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                // Adding the row makes it visible to the date-and-employee filter in later calls,
                // which then take the overwrite branch below.
                Local_AttendanceLogsDetailsForContinuousLate.Rows.Add(Local_AttendanceLogs);
            }
            else
            {
                // The existing continuous-late row is overwritten unconditionally with the same
                // columns the main cache receives. There is no IsRowEqual check and no database
                // write on this path.
                foundRowsContinuous["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                foundRowsContinuous["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                foundRowsContinuous["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                foundRowsContinuous["Duration"] = objAttendanceLogs.Duration;
                foundRowsContinuous["ShiftId"] = objAttendanceLogs.ShiftId;
                foundRowsContinuous["OutTime"] = objAttendanceLogs.OutTime;
                foundRowsContinuous["P3Status"] = objAttendanceLogs.P3Status;
                foundRowsContinuous["P2Status"] = objAttendanceLogs.P2Status;
                foundRowsContinuous["P1Status"] = objAttendanceLogs.P1Status;
                foundRowsContinuous["InDeviceId"] = objAttendanceLogs.InDeviceId;
                foundRowsContinuous["OverTimeE"] = objAttendanceLogs.OverTimeE;
                foundRowsContinuous["PunchRecords"] = objAttendanceLogs.PunchRecords;
                foundRowsContinuous["SpecialOffType"] = objAttendanceLogs.OutDoorType;
                foundRowsContinuous["Holiday"] = objAttendanceLogs.Holiday;
                foundRowsContinuous["LeaveType"] = objAttendanceLogs.LeaveType;
                foundRowsContinuous["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                foundRowsContinuous["Present"] = objAttendanceLogs.Present;
                foundRowsContinuous["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                foundRowsContinuous["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                foundRowsContinuous["Status"] = objAttendanceLogs.Status;
                foundRowsContinuous["Absent"] = objAttendanceLogs.Absent;
                foundRowsContinuous["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                foundRowsContinuous["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                foundRowsContinuous["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                foundRowsContinuous["PunchDirections"] = objAttendanceLogs.PunchDirections;
                foundRowsContinuous["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                foundRowsContinuous["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                foundRowsContinuous["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                foundRowsContinuous["EarlyBy"] = objAttendanceLogs.EarlyBy;
                foundRowsContinuous["OverTime"] = objAttendanceLogs.OverTime;
                foundRowsContinuous["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                foundRowsContinuous["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                foundRowsContinuous["StatusCode"] = objAttendanceLogs.StatusCode;
                foundRowsContinuous["EmployeeId"] = objAttendanceLogs.EmployeeId;
                foundRowsContinuous["InTime"] = objAttendanceLogs.InTime;
                foundRowsContinuous["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                foundRowsContinuous["LateBy"] = objAttendanceLogs.LateBy;
                foundRowsContinuous["CompOff"] = objAttendanceLogs.CompOff;
                foundRowsContinuous["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                foundRowsContinuous["LeaveStatus"] = Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                foundRowsContinuous["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                foundRowsContinuous["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                foundRowsContinuous["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                foundRowsContinuous.EndEdit();
            }
        }

        /// <summary>
        /// Turns any value into text that can sit between single quotes in the concatenated SQL.
        /// Convert.ToString gives an empty string for null, so a missing value is stored as ''.
        /// </summary>
        private static string SqlText(object value)
        {
            // Each single quote is doubled, so It's becomes It''s, which the SQL parser reads back
            // as the original It's.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
