/*
 * Saves one employee's calculated attendance for one day to the database and keeps the class's
 * in-memory attendance DataTables in step with it. AddEditEmployeeAttendanceLogs first adjusts the
 * record: it trims the report text, applies the absence and off-day rules, fills the daily LOP
 * values and calls SetValues. It then chooses the monthly or the single attendance table and looks
 * up the cached row in Employee_AttendanceLogsDetails to decide between an UPDATE and a
 * delete-then-INSERT. The SQL is built by string concatenation, with many text fields passed
 * through EscapeSqlText, and any execution error is handed to CheckExistenceOfTable. Afterwards
 * the cache row is refreshed or added, and when certain category flags are on, the record is also
 * copied into Employee_AttendanceLogsDetailsForContinuousLate.
 */
namespace ralroNor.Data_Access_Layler
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using eTimeMate;
    using ralroNor.ClassObj;

    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// Mutates objAttendanceLogs in place before saving it, so the caller sees the adjusted
        /// values afterwards (zeroed late/early/overtime, trimmed ReportPunchRecords, the LOP
        /// fields and AttendanceLogId). The cached Employee_AttendanceLogsDetails table must
        /// already be loaded, because the insert-or-update choice comes only from that cache. The
        /// choice never comes from any incoming AttendanceLogId or from a database read.
        /// </summary>
        public void AddEditEmployeeAttendanceLogs(AttendanceLogs objAttendanceLogs)
        {
            string myQuery = "";
            string tableName;

            // Caps ReportPunchRecords at 3800 characters, so a 4000-character value keeps its
            // first 3800. The cap is applied before quote-doubling, so the SQL literal can be
            // longer when the text holds apostrophes. A null ReportPunchRecords throws here,
            // before anything is written.
            if (objAttendanceLogs.ReportPunchRecords.Length > 3800)
                objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Remove(3800);

            //**************If Is Absent and there is No Calculation of Late and early mark Absent as complete.***********//
            if (objAttendanceLogs.Absent == 1.0 && !App_Category_IsCalLateEarlyForAbsent)
            {
                // Taken only for a full-day absence (Absent exactly 1.0, so 0.5 does not match)
                // and only when the category does not ask for late/early on absent days. It wipes
                // the late, early and both overtime figures so none of them is stored for that
                // day.
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
                objAttendanceLogs.OverTime = 0;
                objAttendanceLogs.OverTimeE = 0;
            }
            else if ((objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)) 
                && objAttendanceLogs.Present > 0 && !App_Category_IsMarkWOPHOP)
            {
                // Reached when the day is a weekly off, a holiday or a restricted holiday, some
                // presence was computed, and App_Category_IsMarkWOPHOP is off. The presence and
                // its late, early and overtime figures are then discarded.
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
                objAttendanceLogs.OverTime = 0;
                objAttendanceLogs.OverTimeE = 0;

                // Removes every occurrence of "Present" from the status text; for example,
                // "WOPresent" would become "WO". A null Status would throw here.
                objAttendanceLogs.Status = objAttendanceLogs.Status.Replace("Present","");
                // Removes every 'P' character anywhere in the code, not only a trailing one; for
                // example, "WOP" becomes "WO". A null StatusCode would throw here.
                objAttendanceLogs.StatusCode = objAttendanceLogs.StatusCode.Replace("P", "");
                objAttendanceLogs.Present = 0;
            }

            // Computed after the overrides above, so both LOP calls see the record with any zeroed
            // late/early values.
            objAttendanceLogs.DailyLateLOP = GetDailyLOPSettings_LateBy(objAttendanceLogs);
            objAttendanceLogs.DailyEarlyLOP = GetDailyLOPSettings_EarlyBy(objAttendanceLogs);

            // Runs before the SQL is built, so any field it changes is what gets written and
            // cached.
            SetValues(objAttendanceLogs);

            // The table is split per month, and the month is not zero-padded: a date in month 3
            // yields AttendanceLogs_3_ followed by the four-digit year. If AttendanceDate is text,
            // Convert.ToDateTime parses it with the current culture, and an unparseable value
            // throws before any write.
            tableName = "AttendanceLogs_" + System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month + "_" + System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year;
            // A master setting replaces the monthly table name with one shared table for all
            // dates.
            if (App_MasterSettings_IsSingleAttTable)
                tableName = "AttendanceLogs";

            //Create an hashtable for key parameters.
            Hashtable htKeyParameters = new Hashtable();
            // Looks up the cached row for this employee and day. AttendanceDate is compared as
            // quoted text in the DataTable filter expression, while EmployeeId is embedded
            // unquoted, so it must form a valid numeric literal. Only the first match is used, and
            // no match leads to the insert path.
            DataRow dr = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).AsEnumerable().FirstOrDefault();

            // Stays 0 when there is no cached row or its AttendanceLogId is DBNull, and 0 is what
            // sends the method down the delete-and-insert path below.
            long attenLogID = 0;
            // overtime1 holds the IsOverTimeOverride flag read from the cache, not an overtime
            // amount.
            int overtimeE = 0, overtime1 = 0, permissionTime = 0;
            DataRow newRow;
            if (dr != null)
            {
                // A DBNull id counts as "no stored row", the same as a missing cache row.
                if (dr["AttendanceLogId"] == DBNull.Value)
                    attenLogID = 0;
                else
                    attenLogID = System.Convert.ToInt64(dr["AttendanceLogId"]);
                // Convert.ToInt16 throws OverflowException if the stored OverTimeE is outside the
                // Int16 range (-32768 to 32767).
                if (dr["OverTimeE"] != DBNull.Value)
                    overtimeE = System.Convert.ToInt16(dr["OverTimeE"]);
                if (dr["IsOverTimeOverride"] != DBNull.Value)
                    overtime1 = System.Convert.ToInt16(dr["IsOverTimeOverride"]);

                // Any non-zero override flag makes the stored OverTimeE win over the value just
                // computed, including a zero set above. For example, a computed 0 with a stored 45
                // and a flag of 1 saves 45.
                if (Convert.ToBoolean(overtime1))
                    objAttendanceLogs.OverTimeE = overtimeE;
            }
            // Overwrites whatever id the caller passed, so the cache alone decides between the
            // update path and the insert path.
            objAttendanceLogs.AttendanceLogId = attenLogID;
            // A positive id is only possible when dr was found above, so dr is non-null inside
            // this branch.
            if (objAttendanceLogs.AttendanceLogId > 0)
            {
                // Only this variant writes the Remarks column. With an empty Remarks the other
                // statement omits the column, so the stored remark is kept rather than blanked. A
                // null Remarks also lands here and is written as an empty string by EscapeSqlText.
                if (objAttendanceLogs.Remarks != "")
                {
                    // AttendanceDate is wrapped in # delimiters, the date-literal syntax of the
                    // SQL dialect these queries are written for. Numeric fields from
                    // LateByAdjustment to OverTime2 are embedded unquoted, so their ToString
                    // output must be a valid number literal in the current culture.
                    myQuery = "Update " + tableName + " Set OutDeviceId='" + objAttendanceLogs.OutDeviceId + "',LeaveTypeId='" + objAttendanceLogs.LeaveTypeId + "',LeaveDuration='" + objAttendanceLogs.LeaveDuration + "',Duration='" + objAttendanceLogs.Duration + "',ShiftId='" + objAttendanceLogs.ShiftId + "',OutTime='" + objAttendanceLogs.OutTime + "',AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "#,P3Status='" + EscapeSqlText(objAttendanceLogs.P3Status) + "',P2Status='" + EscapeSqlText(objAttendanceLogs.P2Status) + "',InDeviceId='" + objAttendanceLogs.InDeviceId + "',OverTimeE='" + objAttendanceLogs.OverTimeE + "',PunchRecords='" + EscapeSqlText(objAttendanceLogs.PunchRecords) + "',SpecialOffType='" + EscapeSqlText(objAttendanceLogs.SpecialOffType) + "',P1Status='" + EscapeSqlText(objAttendanceLogs.P1Status) + "',Holiday='" + objAttendanceLogs.Holiday + "',LeaveType='" + EscapeSqlText(objAttendanceLogs.LeaveType) + "',Present='" + objAttendanceLogs.Present + "',IsonSpecialOff='" + objAttendanceLogs.IsonSpecialOff + "',IsOnRestrictedHoliday='" + objAttendanceLogs.IsOnRestrictedHoliday + "',IsPartialDay='" + objAttendanceLogs.IsPartialDay + "',IsOnCompOff='" + objAttendanceLogs.IsOnCompOff + "',Remarks='" + EscapeSqlText(objAttendanceLogs.Remarks) + "',Status='" + EscapeSqlText(objAttendanceLogs.Status) + "',Absent='" + objAttendanceLogs.Absent + "',MissedInPunch='" + objAttendanceLogs.MissedInPunch + "',MissedOutPunch='" + objAttendanceLogs.MissedOutPunch + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff + "',PunchDirections='" + EscapeSqlText(objAttendanceLogs.PunchDirections) + "',PunchDevicesName='" + EscapeSqlText(objAttendanceLogs.PunchDevicesName) + "',LeaveRemarks='" + EscapeSqlText(objAttendanceLogs.LeaveRemarks) + "',IsOnLeave='" + objAttendanceLogs.IsOnLeave + "',EarlyBy='" + objAttendanceLogs.EarlyBy + "',OverTime='" + objAttendanceLogs.OverTime + "',DetailedStatus='" + EscapeSqlText(objAttendanceLogs.DetailedStatus) + "',DetailedStatusCode='" + EscapeSqlText(objAttendanceLogs.DetailedStatusCode) + "',StatusCode='" + EscapeSqlText(objAttendanceLogs.StatusCode) + "',EmployeeId='" + objAttendanceLogs.EmployeeId + "',InTime='" + objAttendanceLogs.InTime + "',SpecialOffRemark='" + EscapeSqlText(objAttendanceLogs.SpecialOffRemark) + "',SpecialOffDuration='" + objAttendanceLogs.SpecialOffDuration + "',LateBy='" + objAttendanceLogs.LateBy + "',ReportPunchRecords='" + EscapeSqlText(objAttendanceLogs.ReportPunchRecords)+"',LeaveStatus='"+EscapeSqlText(objAttendanceLogs.LeaveStatus)+"',CompOff='"+objAttendanceLogs.CompOff.ToString()
                        + "',LateByAdjustment=" + objAttendanceLogs.LateByAdjustment + ",EarlyByAdjustment=" + objAttendanceLogs.EarlyByAdjustment + ",LateComEarlygoingAdjustment=" + objAttendanceLogs.LateComEarlygoingAdjustment + ",DailyLateLOP=" + objAttendanceLogs.DailyLateLOP + ",DailyEarlyLOP=" + objAttendanceLogs.DailyEarlyLOP + ",TotalDuration=" + objAttendanceLogs.TotalDuration + ",OverTime1=" + objAttendanceLogs.OverTime1 + ",OverTime2=" + objAttendanceLogs.OverTime2 +
                        ",BeginTime='" + objAttendanceLogs.BeginTime + "',EndTime='" + objAttendanceLogs.EndTime + "',TotalDurationInHHMM='" + objAttendanceLogs.TotalDurationInHHMM + "',DeductedBreakDuration='" + objAttendanceLogs.DeductedBreakDuration + "',LateGoingInHHMM='" + objAttendanceLogs.LateGoingInHHMM + "',EarlyComingInHHMM='" + objAttendanceLogs.EarlyComingInHHMM + "',ShiftDuration='" + objAttendanceLogs.ShiftDuration + "',InTimeDateTime='" + objAttendanceLogs.InTimeDateTime + "',OutTimeDateTime='" + objAttendanceLogs.OutTimeDateTime +
                        "' Where  AttendanceLogId=" + objAttendanceLogs.AttendanceLogId;
                }
                else
                {
                    // Same column list and values as the statement above, minus Remarks.
                    myQuery = "Update " + tableName + " Set OutDeviceId='" + objAttendanceLogs.OutDeviceId + "',LeaveTypeId='" + objAttendanceLogs.LeaveTypeId + "',LeaveDuration='" + objAttendanceLogs.LeaveDuration + "',Duration='" + objAttendanceLogs.Duration + "',ShiftId='" + objAttendanceLogs.ShiftId + "',OutTime='" + objAttendanceLogs.OutTime + "',AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "#,P3Status='" + EscapeSqlText(objAttendanceLogs.P3Status) + "',P2Status='" + EscapeSqlText(objAttendanceLogs.P2Status) + "',InDeviceId='" + objAttendanceLogs.InDeviceId + "',OverTimeE='" + objAttendanceLogs.OverTimeE + "',PunchRecords='" + EscapeSqlText(objAttendanceLogs.PunchRecords) + "',SpecialOffType='" + EscapeSqlText(objAttendanceLogs.SpecialOffType) + "',P1Status='" + EscapeSqlText(objAttendanceLogs.P1Status) + "',Holiday='" + objAttendanceLogs.Holiday + "',LeaveType='" + EscapeSqlText(objAttendanceLogs.LeaveType) + "',Present='" + objAttendanceLogs.Present + "',IsonSpecialOff='" + objAttendanceLogs.IsonSpecialOff + "',IsOnRestrictedHoliday='" + objAttendanceLogs.IsOnRestrictedHoliday + "',IsPartialDay='" + objAttendanceLogs.IsPartialDay + "',IsOnCompOff='" + objAttendanceLogs.IsOnCompOff + "',Status='" + EscapeSqlText(objAttendanceLogs.Status) + "',Absent='" + objAttendanceLogs.Absent + "',MissedInPunch='" + objAttendanceLogs.MissedInPunch + "',MissedOutPunch='" + objAttendanceLogs.MissedOutPunch + "',WeeklyOff='" + objAttendanceLogs.WeeklyOff + "',PunchDirections='" + EscapeSqlText(objAttendanceLogs.PunchDirections) + "',PunchDevicesName='" + EscapeSqlText(objAttendanceLogs.PunchDevicesName) + "',LeaveRemarks='" + EscapeSqlText(objAttendanceLogs.LeaveRemarks) + "',IsOnLeave='" + objAttendanceLogs.IsOnLeave + "',EarlyBy='" + objAttendanceLogs.EarlyBy + "',OverTime='" + objAttendanceLogs.OverTime + "',DetailedStatus='" + EscapeSqlText(objAttendanceLogs.DetailedStatus) + "',DetailedStatusCode='" + EscapeSqlText(objAttendanceLogs.DetailedStatusCode) + "',StatusCode='" + EscapeSqlText(objAttendanceLogs.StatusCode) + "',EmployeeId='" + objAttendanceLogs.EmployeeId + "',InTime='" + objAttendanceLogs.InTime + "',SpecialOffRemark='" + EscapeSqlText(objAttendanceLogs.SpecialOffRemark) + "',SpecialOffDuration='" + objAttendanceLogs.SpecialOffDuration + "',LateBy='" + objAttendanceLogs.LateBy + "',ReportPunchRecords='" + EscapeSqlText(objAttendanceLogs.ReportPunchRecords) + "',LeaveStatus='" + EscapeSqlText(objAttendanceLogs.LeaveStatus) + "',CompOff='" + objAttendanceLogs.CompOff.ToString()
                        + "',LateByAdjustment=" + objAttendanceLogs.LateByAdjustment + ",EarlyByAdjustment=" + objAttendanceLogs.EarlyByAdjustment + ",LateComEarlygoingAdjustment=" + objAttendanceLogs.LateComEarlygoingAdjustment + ",DailyLateLOP=" + objAttendanceLogs.DailyLateLOP + ",DailyEarlyLOP=" + objAttendanceLogs.DailyEarlyLOP + ",TotalDuration=" + objAttendanceLogs.TotalDuration + ",OverTime1=" + objAttendanceLogs.OverTime1 + ",OverTime2=" + objAttendanceLogs.OverTime2 +
                        ",BeginTime='" + objAttendanceLogs.BeginTime + "',EndTime='" + objAttendanceLogs.EndTime + "',TotalDurationInHHMM='" + objAttendanceLogs.TotalDurationInHHMM + "',DeductedBreakDuration='" + objAttendanceLogs.DeductedBreakDuration + "',LateGoingInHHMM='" + objAttendanceLogs.LateGoingInHHMM + "',EarlyComingInHHMM='" + objAttendanceLogs.EarlyComingInHHMM + "',ShiftDuration='" + objAttendanceLogs.ShiftDuration + "',InTimeDateTime='" + objAttendanceLogs.InTimeDateTime + "',OutTimeDateTime='" + objAttendanceLogs.OutTimeDateTime +
                        "' Where  AttendanceLogId=" + objAttendanceLogs.AttendanceLogId;
                }
                // When IsRowEqual reports that the cached row already matches, both the database
                // write and the cache refresh are skipped.
                if (!IsRowEqual(dr, objAttendanceLogs))
                {
                    try
                    {
                        // A failure here does not stop the method: the exception, the table name
                        // and the failed query go to CheckExistenceOfTable, and the cache is
                        // refreshed afterwards either way unless that call throws.
                        this.eTime_ExecuteNonQuery(myQuery);
                    }
                    catch (Exception ex)
                    {
                        CheckExistenceOfTable(tableName, myQuery, ex);
                    }

                    // Brings the cached row in line with what was just sent, so a later IsRowEqual
                    // check for the same day compares against the new values. AttendanceDate and
                    // EmployeeId matched the lookup filter, and Remarks is not copied into the
                    // cache here.
                    dr.BeginEdit();
                    dr["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                    dr["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    dr["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                    dr["Duration"] = objAttendanceLogs.Duration;
                    dr["ShiftId"] = objAttendanceLogs.ShiftId;
                    dr["OutTime"] = objAttendanceLogs.OutTime;
                    dr["P3Status"] = objAttendanceLogs.P3Status;
                    dr["P2Status"] = objAttendanceLogs.P2Status;
                    dr["P1Status"] = objAttendanceLogs.P1Status;
                    dr["InDeviceId"] = objAttendanceLogs.InDeviceId;
                    dr["OverTimeE"] = objAttendanceLogs.OverTimeE;
                    dr["PunchRecords"] = objAttendanceLogs.PunchRecords;
                    dr["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                    dr["Holiday"] = objAttendanceLogs.Holiday;
                    dr["LeaveType"] = objAttendanceLogs.LeaveType;
                    dr["TotalDuration"] = objAttendanceLogs.TotalDuration;
                    dr["Present"] = objAttendanceLogs.Present;
                    dr["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    dr["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    dr["Status"] = objAttendanceLogs.Status;
                    dr["Absent"] = objAttendanceLogs.Absent;
                    dr["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                    dr["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                    dr["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    dr["PunchDirections"] = objAttendanceLogs.PunchDirections;
                    dr["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                    dr["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                    dr["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    dr["EarlyBy"] = objAttendanceLogs.EarlyBy;
                    dr["OverTime"] = objAttendanceLogs.OverTime;
                    dr["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    dr["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    dr["StatusCode"] = objAttendanceLogs.StatusCode;
                    dr["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    dr["InTime"] = objAttendanceLogs.InTime;
                    dr["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                    dr["LateBy"] = objAttendanceLogs.LateBy;
                    dr["CompOff"] = objAttendanceLogs.CompOff;
                    dr["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                    dr["LeaveStatus"] = System.Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    dr["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    dr["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    dr["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;

                    // The LOP values computed at the start of the method are cached alongside the
                    // duration and time fields.
                    dr["DailyLateLOP"] = objAttendanceLogs.DailyLateLOP;
                    dr["DailyEarlyLOP"] = objAttendanceLogs.DailyEarlyLOP;
                    dr["OverTime1"] = objAttendanceLogs.OverTime1;
                    dr["OverTime2"] = objAttendanceLogs.OverTime2;
                    dr["BeginTime"] = objAttendanceLogs.BeginTime;
                    dr["EndTime"] = objAttendanceLogs.EndTime;
                    dr["InTimeDateTime"] = objAttendanceLogs.InTimeDateTime;
                    dr["OutTimeDateTime"] = objAttendanceLogs.OutTimeDateTime;

                    // Commits the edits begun by BeginEdit, as one change to the row.
                    dr.EndEdit();
                }
            }
            else
            {
                // Insert a new row.
                myQuery = "Delete from " + tableName + "  where  EmployeeId=" + objAttendanceLogs.EmployeeId + " and AttendanceDate=#" + objAttendanceLogs.AttendanceDate + "# ";

                // The delete clears any existing rows for this employee and date, so the INSERT
                // below leaves a single row even if the database held one that the cache did not
                // know about. A failure, such as a missing monthly table, is handed to
                // CheckExistenceOfTable and the insert is still attempted.
                try
                {
                    this.eTime_ExecuteNonQuery(myQuery);
                }
                catch (Exception ex)
                {
                    CheckExistenceOfTable(tableName, myQuery, ex);
                }

                // Values are listed in the same order as the column list, so adding or moving a
                // column means editing both lists together. AttendanceDate is passed as a
                // #-delimited date literal, and DeductedBreakDuration goes in unquoted here.
                myQuery = "Insert into " + tableName + "(OutDeviceId,LeaveTypeId,LeaveDuration,Duration,ShiftId,OutTime,AttendanceDate,P3Status,P2Status,InDeviceId,OverTimeE,PunchRecords,SpecialOffType,P1Status,Holiday,LeaveType,Present,IsonSpecialOff,Remarks,Status,Absent,MissedInPunch,MissedOutPunch,WeeklyOff,PunchDirections,PunchDevicesName,LeaveRemarks,IsOnLeave,EarlyBy,OverTime,StatusCode,EmployeeId,InTime,SpecialOffRemark,SpecialOffDuration,LateBy,DetailedStatus,DetailedStatusCode,IsOnRestrictedHoliday,IsOnCompOff,IsPartialDay,ReportPunchRecords,LeaveStatus,CompOff,LateByAdjustment,EarlyByAdjustment,LateComEarlygoingAdjustment,DailyLateLOP,DailyEarlyLOP,TotalDuration,OverTime1,OverTime2,BeginTime,EndTime,TotalDurationInHHMM,DeductedBreakDuration,LateGoingInHHMM,EarlyComingInHHMM,ShiftDuration,InTimeDateTime,OutTimeDateTime) Values('" + objAttendanceLogs.OutDeviceId + "','" + objAttendanceLogs.LeaveTypeId + "','" + objAttendanceLogs.LeaveDuration + "','" + objAttendanceLogs.Duration + "','" + objAttendanceLogs.ShiftId + "','" + objAttendanceLogs.OutTime + "',#" + objAttendanceLogs.AttendanceDate + "#,'" + EscapeSqlText(objAttendanceLogs.P3Status) + "','" + EscapeSqlText(objAttendanceLogs.P2Status) + "','" + objAttendanceLogs.InDeviceId + "','" + objAttendanceLogs.OverTimeE + "','" + EscapeSqlText(objAttendanceLogs.PunchRecords) + "','" + EscapeSqlText(objAttendanceLogs.SpecialOffType) + "','" + EscapeSqlText(objAttendanceLogs.P1Status) + "','" + objAttendanceLogs.Holiday + "','" + EscapeSqlText(objAttendanceLogs.LeaveType) + "','" + objAttendanceLogs.Present + "','" + objAttendanceLogs.IsonSpecialOff + "','" + EscapeSqlText(objAttendanceLogs.Remarks) + "','" + EscapeSqlText(objAttendanceLogs.Status) + "','" + objAttendanceLogs.Absent + "','" + objAttendanceLogs.MissedInPunch + "','" + objAttendanceLogs.MissedOutPunch + "','" + objAttendanceLogs.WeeklyOff + "','" + EscapeSqlText(objAttendanceLogs.PunchDirections) + "','" + EscapeSqlText(objAttendanceLogs.PunchDevicesName) + "','" + EscapeSqlText(objAttendanceLogs.LeaveRemarks) + "','" + objAttendanceLogs.IsOnLeave + "','" + objAttendanceLogs.EarlyBy + "','" + objAttendanceLogs.OverTime + "','" + EscapeSqlText(objAttendanceLogs.StatusCode) + "','" + objAttendanceLogs.EmployeeId + "','" + objAttendanceLogs.InTime + "','" + EscapeSqlText(objAttendanceLogs.SpecialOffRemark) + "','" + objAttendanceLogs.SpecialOffDuration + "','" + objAttendanceLogs.LateBy + "','" + EscapeSqlText(objAttendanceLogs.DetailedStatus) + "','" + EscapeSqlText(objAttendanceLogs.DetailedStatusCode) + "','" + objAttendanceLogs.IsOnRestrictedHoliday + "','" + objAttendanceLogs.IsOnCompOff + "','" + objAttendanceLogs.IsPartialDay + "','" + EscapeSqlText(objAttendanceLogs.ReportPunchRecords) + "','" + EscapeSqlText(objAttendanceLogs.LeaveStatus) + "','" + objAttendanceLogs.CompOff.ToString() + "'," + objAttendanceLogs.LateByAdjustment + "," + objAttendanceLogs.EarlyByAdjustment + "," + objAttendanceLogs.LateComEarlygoingAdjustment + "," + objAttendanceLogs.DailyLateLOP + "," + objAttendanceLogs.DailyEarlyLOP + "," + objAttendanceLogs.TotalDuration + "," + objAttendanceLogs.OverTime1 + "," + objAttendanceLogs.OverTime2 +
                    ",'" + objAttendanceLogs.BeginTime + "','" + objAttendanceLogs.EndTime + "','" + objAttendanceLogs.TotalDurationInHHMM + "'," + objAttendanceLogs.DeductedBreakDuration + ",'" + objAttendanceLogs.LateGoingInHHMM + "','" + objAttendanceLogs.EarlyComingInHHMM + "','" + objAttendanceLogs.ShiftDuration + "','" + objAttendanceLogs.InTimeDateTime + "','" + objAttendanceLogs.OutTimeDateTime + "')";

                // Errors from the insert go to CheckExistenceOfTable with the insert text, and the
                // cache row is added afterwards regardless.
                try
                {
                    this.eTime_ExecuteNonQuery(myQuery);
                }
                catch (Exception ex)
                {
                    CheckExistenceOfTable(tableName, myQuery, ex);
                }

                // Create a new DataRow.
                newRow = Employee_AttendanceLogsDetails.NewRow();
                // The new cache row is given no AttendanceLogId value here, so its id comes only
                // from any default the DataTable column defines. If that is DBNull, a repeat call
                // for the same day finds this row with attenLogID 0 and takes the
                // delete-and-insert path again.
                newRow["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                newRow["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                newRow["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                newRow["Duration"] = objAttendanceLogs.Duration;
                newRow["ShiftId"] = objAttendanceLogs.ShiftId;
                newRow["OutTime"] = objAttendanceLogs.OutTime;
                newRow["P3Status"] = objAttendanceLogs.P3Status;
                newRow["P2Status"] = objAttendanceLogs.P2Status;
                newRow["P1Status"] = objAttendanceLogs.P1Status;
                newRow["InDeviceId"] = objAttendanceLogs.InDeviceId;
                newRow["OverTimeE"] = objAttendanceLogs.OverTimeE;
                newRow["PunchRecords"] = objAttendanceLogs.PunchRecords;
                newRow["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                newRow["Holiday"] = objAttendanceLogs.Holiday;
                newRow["LeaveType"] = objAttendanceLogs.LeaveType;
                newRow["Present"] = objAttendanceLogs.Present;
                newRow["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                newRow["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                newRow["Status"] = objAttendanceLogs.Status;
                newRow["Absent"] = objAttendanceLogs.Absent;
                newRow["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                newRow["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                newRow["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                newRow["PunchDirections"] = objAttendanceLogs.PunchDirections;
                newRow["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                newRow["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;

                newRow["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                newRow["EarlyBy"] = objAttendanceLogs.EarlyBy;
                newRow["OverTime"] = objAttendanceLogs.OverTime;
                newRow["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                newRow["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                newRow["StatusCode"] = objAttendanceLogs.StatusCode;
                newRow["EmployeeId"] = objAttendanceLogs.EmployeeId;
                newRow["InTime"] = objAttendanceLogs.InTime;
                newRow["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                newRow["LateBy"] = objAttendanceLogs.LateBy;
                newRow["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                // As on the update path, a LeaveStatus that is not numeric throws here, after the
                // INSERT has run and before the row is added to the cache.
                newRow["LeaveStatus"] = System.Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                // AttendanceDate is set on this row so that the lookup filter above can find it on
                // a later call for the same employee and day.
                newRow["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
                newRow["CompOff"] = objAttendanceLogs.CompOff;
                newRow["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                newRow["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                newRow["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                newRow["TotalDuration"] = objAttendanceLogs.TotalDuration;
                newRow["OverTime1"] = objAttendanceLogs.OverTime1;
                newRow["OverTime2"] = objAttendanceLogs.OverTime2;
                newRow["BeginTime"] = objAttendanceLogs.BeginTime;
                newRow["EndTime"] = objAttendanceLogs.EndTime;
                newRow["TotalDurationInHHMM"] = objAttendanceLogs.TotalDurationInHHMM;
                newRow["DeductedBreakDuration"] = objAttendanceLogs.DeductedBreakDuration;
                newRow["LateGoingInHHMM"] = objAttendanceLogs.LateGoingInHHMM;
                newRow["EarlyComingInHHMM"] = objAttendanceLogs.EarlyComingInHHMM;
                newRow["ShiftDuration"] = objAttendanceLogs.ShiftDuration;
                newRow["OutTimeDateTime"] = objAttendanceLogs.OutTimeDateTime;
                newRow["InTimeDateTime"] = objAttendanceLogs.InTimeDateTime;

                // Adding the row makes it visible to the next Select on
                // Employee_AttendanceLogsDetails within this run.
                Employee_AttendanceLogsDetails.Rows.Add(newRow);
            }

            // The second cache is maintained only when at least one of these four category flags
            // is set. It is updated in memory only, never written to the database in this method,
            // and it is refreshed even when IsRowEqual skipped the main write.
            if (App_Category_IsDeductContiLateLeave || App_Category_IsMark || App_Category_IsDeductContiEarlyLeave || App_Category_IsMarkHalfDay_EarlyGoing)
            {
                // Refers to the same DataTable as Employee_AttendanceLogsDetailsForContinuousLate;
                // it is not a copy, so changes through either name land in one table.
                DataTable dtContinuousLate = Employee_AttendanceLogsDetailsForContinuousLate;
                // Uses the same employee and day filter text as the main cache lookup, so both
                // tables are keyed the same way.
                string filter = "AttendanceDate='" + objAttendanceLogs.AttendanceDate + "' and EmployeeId=" + objAttendanceLogs.EmployeeId;
                DataRow drWithPattern = dtContinuousLate.Select(filter).AsEnumerable().FirstOrDefault();

                #region Update AttendanceLogs Of Continuous Late Table
                // With no row yet for this employee and day, a full row is built from the record,
                // including AttendanceDate and EmployeeId, so the filter can find it next time.
                if (drWithPattern == null)
                {
                    // Create a new DataRow.
                    newRow = Employee_AttendanceLogsDetailsForContinuousLate.NewRow();
                    newRow["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                    newRow["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    newRow["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                    newRow["Duration"] = objAttendanceLogs.Duration;
                    newRow["ShiftId"] = objAttendanceLogs.ShiftId;
                    newRow["OutTime"] = objAttendanceLogs.OutTime;
                    newRow["P3Status"] = objAttendanceLogs.P3Status;
                    newRow["P2Status"] = objAttendanceLogs.P2Status;
                    newRow["P1Status"] = objAttendanceLogs.P1Status;
                    newRow["InDeviceId"] = objAttendanceLogs.InDeviceId;
                    newRow["OverTimeE"] = objAttendanceLogs.OverTimeE;
                    newRow["PunchRecords"] = objAttendanceLogs.PunchRecords;
                    newRow["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                    newRow["Holiday"] = objAttendanceLogs.Holiday;
                    newRow["LeaveType"] = objAttendanceLogs.LeaveType;
                    newRow["Present"] = objAttendanceLogs.Present;
                    newRow["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    newRow["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    newRow["Status"] = objAttendanceLogs.Status;
                    newRow["Absent"] = objAttendanceLogs.Absent;
                    newRow["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                    newRow["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                    newRow["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    newRow["PunchDirections"] = objAttendanceLogs.PunchDirections;
                    newRow["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                    newRow["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;

                    newRow["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    newRow["EarlyBy"] = objAttendanceLogs.EarlyBy;
                    newRow["OverTime"] = objAttendanceLogs.OverTime;
                    newRow["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    newRow["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    newRow["StatusCode"] = objAttendanceLogs.StatusCode;
                    newRow["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    newRow["InTime"] = objAttendanceLogs.InTime;
                    newRow["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                    newRow["LateBy"] = objAttendanceLogs.LateBy;
                    newRow["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                    // Throws for a non-numeric LeaveStatus, leaving the second cache without a row
                    // for this day.
                    newRow["LeaveStatus"] = System.Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    newRow["AttendanceDate"] = objAttendanceLogs.AttendanceDate;
                    newRow["CompOff"] = objAttendanceLogs.CompOff;
                    newRow["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    newRow["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    newRow["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;
                    newRow["TotalDuration"] = objAttendanceLogs.TotalDuration;
                    newRow["OverTime1"] = objAttendanceLogs.OverTime1;
                    newRow["OverTime2"] = objAttendanceLogs.OverTime2;
                    newRow["BeginTime"] = objAttendanceLogs.BeginTime;
                    newRow["EndTime"] = objAttendanceLogs.EndTime;
                    newRow["TotalDurationInHHMM"] = objAttendanceLogs.TotalDurationInHHMM;
                    newRow["DeductedBreakDuration"] = objAttendanceLogs.DeductedBreakDuration;
                    newRow["LateGoingInHHMM"] = objAttendanceLogs.LateGoingInHHMM;
                    newRow["EarlyComingInHHMM"] = objAttendanceLogs.EarlyComingInHHMM;
                    newRow["ShiftDuration"] = objAttendanceLogs.ShiftDuration;
                    newRow["InTimeDateTime"] = objAttendanceLogs.InTimeDateTime;
                    newRow["OutTimeDateTime"] = objAttendanceLogs.OutTimeDateTime;

                    // Once added, the row is found by the filter above on the next call for this
                    // day and takes the update branch instead.
                    Employee_AttendanceLogsDetailsForContinuousLate.Rows.Add(newRow);
                }
                else
                {
                    // Overwrites every field the record carries except AttendanceDate, which
                    // already matches the filter. The row therefore always reflects the latest
                    // save, whether or not the database write ran.
                    drWithPattern["OutDeviceId"] = objAttendanceLogs.OutDeviceId;
                    drWithPattern["LeaveTypeId"] = objAttendanceLogs.LeaveTypeId;
                    drWithPattern["LeaveDuration"] = objAttendanceLogs.LeaveDuration;
                    drWithPattern["Duration"] = objAttendanceLogs.Duration;
                    drWithPattern["ShiftId"] = objAttendanceLogs.ShiftId;
                    drWithPattern["OutTime"] = objAttendanceLogs.OutTime;
                    drWithPattern["P3Status"] = objAttendanceLogs.P3Status;
                    drWithPattern["P2Status"] = objAttendanceLogs.P2Status;
                    drWithPattern["P1Status"] = objAttendanceLogs.P1Status;
                    drWithPattern["InDeviceId"] = objAttendanceLogs.InDeviceId;
                    drWithPattern["OverTimeE"] = objAttendanceLogs.OverTimeE;
                    drWithPattern["PunchRecords"] = objAttendanceLogs.PunchRecords;
                    drWithPattern["SpecialOffType"] = objAttendanceLogs.SpecialOffType;
                    drWithPattern["Holiday"] = objAttendanceLogs.Holiday;
                    drWithPattern["LeaveType"] = objAttendanceLogs.LeaveType;
                    drWithPattern["Present"] = objAttendanceLogs.Present;
                    drWithPattern["IsonSpecialOff"] = objAttendanceLogs.IsonSpecialOff;
                    drWithPattern["IsPartialDay"] = objAttendanceLogs.IsPartialDay;
                    drWithPattern["Status"] = objAttendanceLogs.Status;
                    drWithPattern["Absent"] = objAttendanceLogs.Absent;
                    drWithPattern["MissedInPunch"] = objAttendanceLogs.MissedInPunch;
                    drWithPattern["MissedOutPunch"] = objAttendanceLogs.MissedOutPunch;
                    drWithPattern["WeeklyOff"] = objAttendanceLogs.WeeklyOff;
                    drWithPattern["PunchDirections"] = objAttendanceLogs.PunchDirections;
                    drWithPattern["PunchDevicesName"] = objAttendanceLogs.PunchDevicesName;
                    drWithPattern["LeaveRemarks"] = objAttendanceLogs.LeaveRemarks;
                    drWithPattern["IsOnLeave"] = objAttendanceLogs.IsOnLeave;
                    drWithPattern["EarlyBy"] = objAttendanceLogs.EarlyBy;
                    drWithPattern["OverTime"] = objAttendanceLogs.OverTime;
                    drWithPattern["DetailedStatus"] = objAttendanceLogs.DetailedStatus;
                    drWithPattern["DetailedStatusCode"] = objAttendanceLogs.DetailedStatusCode;
                    drWithPattern["StatusCode"] = objAttendanceLogs.StatusCode;
                    drWithPattern["EmployeeId"] = objAttendanceLogs.EmployeeId;
                    drWithPattern["InTime"] = objAttendanceLogs.InTime;
                    drWithPattern["SpecialOffRemark"] = objAttendanceLogs.SpecialOffRemark;
                    drWithPattern["LateBy"] = objAttendanceLogs.LateBy;
                    drWithPattern["CompOff"] = objAttendanceLogs.CompOff;
                    drWithPattern["ReportPunchRecords"] = objAttendanceLogs.ReportPunchRecords;
                    drWithPattern["LeaveStatus"] = System.Convert.ToDouble(objAttendanceLogs.LeaveStatus);
                    drWithPattern["LateByAdjustment"] = objAttendanceLogs.LateByAdjustment;
                    drWithPattern["EarlyByAdjustment"] = objAttendanceLogs.EarlyByAdjustment;
                    drWithPattern["LateComEarlygoingAdjustment"] = objAttendanceLogs.LateComEarlygoingAdjustment;

                    drWithPattern["TotalDuration"] = objAttendanceLogs.TotalDuration;
                    drWithPattern["OverTime1"] = objAttendanceLogs.OverTime1;
                    drWithPattern["OverTime2"] = objAttendanceLogs.OverTime2;
                    drWithPattern["BeginTime"] = objAttendanceLogs.BeginTime;
                    drWithPattern["EndTime"] = objAttendanceLogs.EndTime;
                    drWithPattern["TotalDurationInHHMM"] = objAttendanceLogs.TotalDurationInHHMM;
                    drWithPattern["DeductedBreakDuration"] = objAttendanceLogs.DeductedBreakDuration;
                    drWithPattern["LateGoingInHHMM"] = objAttendanceLogs.LateGoingInHHMM;
                    drWithPattern["EarlyComingInHHMM"] = objAttendanceLogs.EarlyComingInHHMM;
                    drWithPattern["ShiftDuration"] = objAttendanceLogs.ShiftDuration;
                    drWithPattern["InTimeDateTime"] = objAttendanceLogs.InTimeDateTime;
                    drWithPattern["OutTimeDateTime"] = objAttendanceLogs.OutTimeDateTime;

                    drWithPattern.EndEdit();
                }
                #endregion
            }
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL string literal by doubling each apostrophe, so
        /// "it's" becomes "it''s". A null value becomes an empty string, which is why null text
        /// fields are saved as '' rather than causing an exception.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            // ToString runs first, so non-string values such as numbers are escaped in their
            // current-culture text form.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
