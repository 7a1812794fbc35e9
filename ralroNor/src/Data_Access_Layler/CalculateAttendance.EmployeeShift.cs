/*
 * Works out which shift applies to one employee on one attendance date, copies that shift's times,
 * breaks, grace and half-day rules into the class's App_Shift_* fields, and writes the chosen id
 * onto the attendance record. Sources are tried in a fixed order: the fixed-shift setting, a dated
 * employee assignment, the employee's rotation, the department schedule, detection from punches,
 * and last the previous day's shift. Punch rows are shared through objAttCalculationPunchDataView,
 * which is read as input, may be narrowed or replaced on the way, and stays replaced after return.
 * After that, overnight ends are rolled forward and weekly-off or holiday days get their special
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Security.Cryptography;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        #region GetEmployeeShiftId

        /// <summary>
        /// Fills the App_Shift_* fields for objAttendanceLogs.AttendanceDate and sets
        /// objAttendanceLogs.ShiftId. AttendanceDate must be a string Convert.ToDateTime can parse
        /// both alone and with a time appended, because every time is built by joining it, a space
        /// and a stored time of day. No field is cleared first. A branch that assigns nothing, or
        /// only some fields, leaves the rest holding values from the previous call, and that
        /// includes App_Shift_ShiftId.
        /// </summary>
        public void GetEmployeeShiftId(AttendanceLogs objAttendanceLogs)
        {
            // All three lookups run before any branch is chosen, even when the fixed-shift setting
            // makes them unused. Shift ids of 4 and below are filtered out. Further down, this
            // method writes 1 for a weekly off, 4 for a holiday and 2 for the fixed shift. An
            // employee assignment matches when the date lies between ShiftDate and ToDate, both
            // ends included.
            DataRow[] drArr = Employee_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4");
            // Department and rotation rows must match the attendance date exactly, unlike the date
            // range used for employee assignments.
            DataRow[] drArrDSD = Employee_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4");
            // Rotation rows are limited to the employee's rotation id, which is concatenated into
            // the filter. The branch that uses them also requires that id to be above 0.
            DataRow[] drArrRotationMaster = Master_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4  and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId);
            // Fixed-shift mode overrides every per-employee source and always uses shift id 2 with
            // begin and end times from master settings. This branch sets only the id, the times
            // and the duration. Breaks, grace and half-day fields keep their earlier values.
            if (App_MasterSettings_IsFixedShift == true)
            {
                App_Shift_ShiftId = 2;
                // Stored times are times of day, so joining them to the attendance date puts begin
                // and end on the same calendar day. Overnight ends are corrected near the end of
                // this method.
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftBeginTime);
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftEndTime);

                // The duration is the number of minutes from begin to end. For 09:00 to 18:00
                // that is 540. For a begin time later than the end, the end is taken on the next day.
                App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, (App_Shift_BeginTime > App_Shift_EndTime ? App_Shift_EndTime.AddDays(1) : App_Shift_EndTime)));
            }
            else if (drArr.Length > 0)
            {
                // An exception while reading this row is caught and discarded. Fields assigned
                // before the failing conversion keep their new values and the remaining ones keep
                // what they held, and the method then goes on to the common steps after the
                // branches.
                try
                {
                    WriteLog("Got from EmployeeShift - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId);
                    // When several assignment ranges cover the date, only the first row Select
                    // returns is used.
                    App_Shift_ShiftId = Convert.ToInt16(drArr[0]["ShiftId"]);
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["BeginTime"].ToString());
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["EndTime"].ToString());
                    // Convert.ToBoolean throws on DBNull, so a null break flag stops the copy at
                    // this point, inside the try block.
                    App_Shift_Break1 = Convert.ToBoolean(drArr[0]["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(drArr[0]["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["Break2EndTime"].ToString());
                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(drArr[0]["IsGraceTimeApplicable"]);
                    // DBNull.ToString() is the empty string, so a null grace time and a blank one
                    // both give 0 minutes.
                    App_Shift_GraceTime = ((drArr[0]["GraceTime"].ToString().Trim() == "") ? 0 : Convert.ToInt16(drArr[0]["GraceTime"]));
                    // Duration-style columns default to 0 when null. The stored ShiftDuration is
                    // used as is; nothing in this method recomputes it from begin and end for this
                    // source.
                    App_Shift_ShiftDuration = (drArr[0]["ShiftDuration"] != DBNull.Value ? Convert.ToInt16(drArr[0]["ShiftDuration"]) : 0);
                    App_Shift_Break1Duration = (drArr[0]["Break1Duration"] != DBNull.Value ? Convert.ToInt16(drArr[0]["Break1Duration"]) : 0);
                    App_Shift_Break2Duration = (drArr[0]["Break2Duration"] != DBNull.Value ? Convert.ToInt16(drArr[0]["Break2Duration"]) : 0);
                    App_Shift_PunchBeginDuration = (drArr[0]["PunchBeginDuration"] != DBNull.Value ? Convert.ToInt16(drArr[0]["PunchBeginDuration"]) : 0);
                    App_Shift_PunchEndDuration = (drArr[0]["PunchEndDuration"] != DBNull.Value ? Convert.ToInt16(drArr[0]["PunchEndDuration"]) : 0);
                    App_Shift_IsPunchBeginDuration = (drArr[0]["IsPunchBeginDuration"] != DBNull.Value ? Convert.ToBoolean(drArr[0]["IsPunchBeginDuration"]) : false);
                    App_Shift_IsPunchEndDuration = (drArr[0]["IsPunchEndDuration"] != DBNull.Value ? Convert.ToBoolean(drArr[0]["IsPunchEndDuration"]) : false);
                    App_Shift_IsPartialDayApplicable = (drArr[0]["IsPartialDayApplicable"] != DBNull.Value ? Convert.ToBoolean(drArr[0]["IsPartialDayApplicable"]) : false);
                    // Convert.ToString turns DBNull into an empty string, so an unset partial-day
                    // value and unset day lists become "".
                    App_Shift_PartialDay = Convert.ToString(drArr[0]["PartialDay"]);
                    App_Shift_HalfDayDays = Convert.ToString(drArr[0]["HalfDayDays"]);
                    App_Shift_IsPartialDay2Applicable = (drArr[0]["IsPartialDay2Applicable"] != DBNull.Value ? Convert.ToBoolean(drArr[0]["IsPartialDay2Applicable"]) : false);
                    App_Shift_PartialDay2 = Convert.ToString(drArr[0]["PartialDay2"]);
                    App_Shift_HalfDay2Days = Convert.ToString(drArr[0]["HalfDay2Days"]);

                    // The cell object is concatenated directly. A DBNull cell adds nothing,
                    // leaving the date and a trailing space, which parses to midnight of the
                    // attendance date.
                    App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["PartialDayBeginTime"]);
                    App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["PartialDayEndTime"]);
                    App_Shift_IsMarkHalfDayTime = (drArr[0]["IsMarkHalfDayTime"] != DBNull.Value ? Convert.ToBoolean(drArr[0]["IsMarkHalfDayTime"]) : false);
                    App_Shift_IsMarkHalfEarlyBy = (drArr[0]["IsMarkHalfEarlyBy"] != DBNull.Value ? Convert.ToBoolean(drArr[0]["IsMarkHalfEarlyBy"]) : false);
                    // A null half-day mark time defaults to 23:59 on the attendance date. The
                    // rotation and department branches do the same, while the auto-shift branch
                    // uses 11:00.
                    App_Shift_MarkHalfDayTime = (drArr[0]["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["MarkHalfDayTime"].ToString()));
                    App_Shift_MarkHalfEarlyTime = (drArr[0]["MarkHalfEarlyTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["MarkHalfEarlyTime"].ToString()));
                    // HalfDayStartFrom has no null check. A DBNull cell becomes an empty string
                    // and gives midnight of the attendance date.
                    App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["HalfDayStartFrom"].ToString());
                    App_Shift_HalfDayGraceTime = (drArr[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(drArr[0]["HalfDayGraceTime"]) : 0);
                    // A missing schedule type counts as Static, which is the only type the
                    // auto-shift search takes as a candidate.
                    App_Shift_ShiftScheduleType = (drArr[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(drArr[0]["ShiftScheduleType"]));
                    App_Shift_IsFlexiShiftEndNextDay = (drArr[0]["IsFlexiShiftEndNextDay"] != DBNull.Value ? Convert.ToBoolean(drArr[0]["IsFlexiShiftEndNextDay"]) : false);
                    // The flexi end time is placed on the attendance date itself. Nothing in this
                    // method moves it to the next day, whatever IsFlexiShiftEndNextDay holds.
                    App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArr[0]["FlexiShiftNextDayEndTime"].ToString());
                    // The break-1 punch window and minimum break length are in minutes and fall
                    // back to 0 when null.
                    App_Shift_Break1PunchBeginBefore = (drArr[0]["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(drArr[0]["Break1PunchBeginBefore"]) : 0);
                    App_Shift_Break1PunchEndAfter = (drArr[0]["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(drArr[0]["Break1PunchEndAfter"]) : 0);
                    App_Shift_MinBreak1Duration = (drArr[0]["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(drArr[0]["MinBreak1Duration"]) : 0);
                }
                catch (Exception) { }
            }
            else if (App_Employee_ShiftRotationMasterId > 0 && drArrRotationMaster.Length > 0)
            {
                // Reached only when no dated assignment matched. A rotation row needs both a
                // positive rotation id on the employee and an exact ShiftDate match.
                WriteLog("Got from ShiftRotationMaster - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId);
                App_Shift_ShiftId = Convert.ToInt16(drArrRotationMaster[0]["ShiftId"]);
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(drArrRotationMaster[0]["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(drArrRotationMaster[0]["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["Break2EndTime"].ToString());
                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(drArrRotationMaster[0]["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = ((drArrRotationMaster[0]["GraceTime"].ToString().Trim() == "") ? 0 : Convert.ToInt16(drArrRotationMaster[0]["GraceTime"]));
                // This branch has no try block and reads ShiftDuration, both break durations and
                // both punch durations with no null check. Each must be filled in the rotation
                // rows, or Convert.ToInt16 throws InvalidCastException out of the method.
                App_Shift_ShiftDuration = Convert.ToInt16(drArrRotationMaster[0]["ShiftDuration"]);
                App_Shift_Break1Duration = Convert.ToInt16(drArrRotationMaster[0]["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt16(drArrRotationMaster[0]["Break2Duration"]);
                App_Shift_PunchBeginDuration = Convert.ToInt16(drArrRotationMaster[0]["PunchBeginDuration"]);
                App_Shift_PunchEndDuration = Convert.ToInt16(drArrRotationMaster[0]["PunchEndDuration"]);
                App_Shift_IsPunchBeginDuration = (drArrRotationMaster[0]["IsPunchBeginDuration"] != DBNull.Value ? Convert.ToBoolean(drArrRotationMaster[0]["IsPunchBeginDuration"]) : false);
                App_Shift_IsPunchEndDuration = (drArrRotationMaster[0]["IsPunchEndDuration"] != DBNull.Value ? Convert.ToBoolean(drArrRotationMaster[0]["IsPunchEndDuration"]) : false);
                // IsPartialDayApplicable is also read without a null check here. A null value
                // throws instead of defaulting to false.
                App_Shift_IsPartialDayApplicable = Convert.ToBoolean(drArrRotationMaster[0]["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(drArrRotationMaster[0]["PartialDay"]);
                App_Shift_HalfDayDays = Convert.ToString(drArrRotationMaster[0]["HalfDayDays"]);
                App_Shift_IsPartialDay2Applicable = (drArrRotationMaster[0]["IsPartialDay2Applicable"] != DBNull.Value ? Convert.ToBoolean(drArrRotationMaster[0]["IsPartialDay2Applicable"]) : false);
                App_Shift_PartialDay2 = Convert.ToString(drArrRotationMaster[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(drArrRotationMaster[0]["HalfDay2Days"]);

                // As in the assignment branch, a null partial-day time concatenates as empty and
                // parses to midnight of the attendance date.
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["PartialDayEndTime"]);
                App_Shift_IsPartialDay2Applicable = (drArrRotationMaster[0]["IsPartialDay2Applicable"] != DBNull.Value ? Convert.ToBoolean(drArrRotationMaster[0]["IsPartialDay2Applicable"]) : false);
                App_Shift_PartialDay2 = Convert.ToString(drArrRotationMaster[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(drArrRotationMaster[0]["HalfDay2Days"]);
                App_Shift_IsMarkHalfDayTime = (drArrRotationMaster[0]["IsMarkHalfDayTime"] != DBNull.Value ? Convert.ToBoolean(drArrRotationMaster[0]["IsMarkHalfDayTime"]) : false);
                App_Shift_IsMarkHalfEarlyBy = (drArrRotationMaster[0]["IsMarkHalfEarlyBy"] != DBNull.Value ? Convert.ToBoolean(drArrRotationMaster[0]["IsMarkHalfEarlyBy"]) : false);
                App_Shift_MarkHalfDayTime = (drArrRotationMaster[0]["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["MarkHalfDayTime"].ToString()));
                App_Shift_MarkHalfEarlyTime = (drArrRotationMaster[0]["MarkHalfEarlyTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["MarkHalfEarlyTime"].ToString()));
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["HalfDayStartFrom"].ToString());
                App_Shift_HalfDayGraceTime = (drArrRotationMaster[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(drArrRotationMaster[0]["HalfDayGraceTime"]) : 0);
                App_Shift_Break1PunchBeginBefore = (drArrRotationMaster[0]["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(drArrRotationMaster[0]["Break1PunchBeginBefore"]) : 0);
                App_Shift_Break1PunchEndAfter = (drArrRotationMaster[0]["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(drArrRotationMaster[0]["Break1PunchEndAfter"]) : 0);
                App_Shift_MinBreak1Duration = (drArrRotationMaster[0]["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(drArrRotationMaster[0]["MinBreak1Duration"]) : 0);

                // As above, a null schedule type is stored as Static.
                App_Shift_ShiftScheduleType = (drArrRotationMaster[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(drArrRotationMaster[0]["ShiftScheduleType"]));
                App_Shift_IsFlexiShiftEndNextDay = (drArrRotationMaster[0]["IsFlexiShiftEndNextDay"] != DBNull.Value ? Convert.ToBoolean(drArrRotationMaster[0]["IsFlexiShiftEndNextDay"]) : false);
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRotationMaster[0]["FlexiShiftNextDayEndTime"].ToString());
            }
            else if (drArrDSD.Length > 0)
            {
                // Department schedule is the last per-date source. It is used only when neither a
                // dated assignment nor a rotation row matched.
                WriteLog("Got from DepartmentShift - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId);
                App_Shift_ShiftId = Convert.ToInt16(drArrDSD[0]["ShiftId"]);
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(drArrDSD[0]["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(drArrDSD[0]["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["Break2EndTime"].ToString());
                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(drArrDSD[0]["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = ((drArrDSD[0]["GraceTime"].ToString().Trim() == "") ? 0 : Convert.ToInt16(drArrDSD[0]["GraceTime"]));
                // ShiftDuration and both break durations must be non-null in department rows. The
                // punch durations and most other fields fall back to 0, false or "".
                App_Shift_ShiftDuration = Convert.ToInt16(drArrDSD[0]["ShiftDuration"]);
                App_Shift_Break1Duration = Convert.ToInt16(drArrDSD[0]["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt16(drArrDSD[0]["Break2Duration"]);
                App_Shift_PunchBeginDuration = (drArrDSD[0]["PunchBeginDuration"] != DBNull.Value ? Convert.ToInt16(drArrDSD[0]["PunchBeginDuration"]) : 0);
                App_Shift_PunchEndDuration = (drArrDSD[0]["PunchEndDuration"] != DBNull.Value ? Convert.ToInt16(drArrDSD[0]["PunchEndDuration"]) : 0);
                App_Shift_IsPunchBeginDuration = (drArrDSD[0]["IsPunchBeginDuration"] != DBNull.Value ? Convert.ToBoolean(drArrDSD[0]["IsPunchBeginDuration"]) : false);
                App_Shift_IsPunchEndDuration = (drArrDSD[0]["IsPunchEndDuration"] != DBNull.Value ? Convert.ToBoolean(drArrDSD[0]["IsPunchEndDuration"]) : false);
                App_Shift_IsPartialDayApplicable = (drArrDSD[0]["IsPartialDayApplicable"] != DBNull.Value ? Convert.ToBoolean(drArrDSD[0]["IsPartialDayApplicable"]) : false);
                App_Shift_PartialDay = Convert.ToString(drArrDSD[0]["PartialDay"]);
                App_Shift_HalfDayDays = Convert.ToString(drArrDSD[0]["HalfDayDays"]);
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["PartialDayEndTime"]);
                App_Shift_IsPartialDay2Applicable = (drArrDSD[0]["IsPartialDay2Applicable"] != DBNull.Value ? Convert.ToBoolean(drArrDSD[0]["IsPartialDay2Applicable"]) : false);
                App_Shift_PartialDay2 = Convert.ToString(drArrDSD[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(drArrDSD[0]["HalfDay2Days"]);
                App_Shift_IsMarkHalfDayTime = (drArrDSD[0]["IsMarkHalfDayTime"] != DBNull.Value ? Convert.ToBoolean(drArrDSD[0]["IsMarkHalfDayTime"]) : false);
                App_Shift_IsMarkHalfEarlyBy = (drArrDSD[0]["IsMarkHalfEarlyBy"] != DBNull.Value ? Convert.ToBoolean(drArrDSD[0]["IsMarkHalfEarlyBy"]) : false);
                App_Shift_MarkHalfDayTime = (drArrDSD[0]["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["MarkHalfDayTime"].ToString()));
                App_Shift_MarkHalfEarlyTime = (drArrDSD[0]["MarkHalfEarlyTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["MarkHalfEarlyTime"].ToString()));
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["HalfDayStartFrom"].ToString());
                App_Shift_HalfDayGraceTime = (drArrDSD[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(drArrDSD[0]["HalfDayGraceTime"]) : 0);
                App_Shift_Break1PunchBeginBefore = (drArrDSD[0]["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(drArrDSD[0]["Break1PunchBeginBefore"]) : 0);
                App_Shift_Break1PunchEndAfter = (drArrDSD[0]["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(drArrDSD[0]["Break1PunchEndAfter"]) : 0);
                App_Shift_MinBreak1Duration = (drArrDSD[0]["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(drArrDSD[0]["MinBreak1Duration"]) : 0);

                App_Shift_ShiftScheduleType = (drArrDSD[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(drArrDSD[0]["ShiftScheduleType"]));
                App_Shift_IsFlexiShiftEndNextDay = (drArrDSD[0]["IsFlexiShiftEndNextDay"] != DBNull.Value ? Convert.ToBoolean(drArrDSD[0]["IsFlexiShiftEndNextDay"]) : false);
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrDSD[0]["FlexiShiftNextDayEndTime"].ToString());
            }
            else if (App_MasterSettings_IsAutoShift == true)
            {
                WriteLog("Got from AutoShift - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId);
                // This flag is set as soon as auto-shift mode is entered, even if no shift ends up
                // chosen. IsShiftCalculatedFromAutoShift is set only when scoring actually runs.
                App_Shift_IsFoundFromAutoShift = true;
                // Fetches the employee's attendance row for the day before, with the date written
                // as yyyy-MM-dd. A null result skips every later step that depends on yesterday's
                // shift.
                DataRow drAL = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();
                // With check-till-last-out, yesterday's last recorded out time decides where
                // today's punches start. Yesterday's shift definition is not used.
                if (App_Category_IsCheckTillLastOut)
                {
                    if (drAL != null && drAL["BeginTime"] != DBNull.Value && drAL["EndTime"] != DBNull.Value)
                    {
                        string PunchRecords = Convert.ToString(drAL["PunchRecords"]);
                        // A null out time becomes the 1900-01-01 sentinel, which the next test
                        // uses to skip filtering.
                        string AttOutTimeDateTime = (drAL["OutTimeDateTime"] != DBNull.Value ? Convert.ToDateTime(drAL["OutTimeDateTime"]).ToString("yyyy-MM-dd HH:mm:ss") : "1900-01-01 00:00");

                        if (objAttCalculationPunchDataView.Count > 0 && !AttOutTimeDateTime.Contains("1900-01-01"))
                        {
                            // Keeps only punches strictly after yesterday's out time, sorted
                            // ascending. A punch at exactly that second is excluded.
                            objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate > '" + AttOutTimeDateTime + "'", "LogDate asc", DataViewRowState.CurrentRows);
                        }
                    }
                }
                else if (drAL != null && drAL["BeginTime"] != DBNull.Value && drAL["EndTime"] != DBNull.Value)
                {
                    // Without check-till-last-out, yesterday's shift definition is used instead.
                    // Its end plus its punch-end allowance gives the latest time a punch can still
                    // count for yesterday.
                    int Previousshiftid = Convert.ToInt32(drAL["ShiftId"]);
                    string Previousshiftbegintime = Convert.ToString(drAL["Begintime"]);
                    ShiftManagement ObjShiftManagement = new ShiftManagement();
                    int PunchEndDurationByShiftId = ObjShiftManagement.GetPunchEndDurationByShiftId(Previousshiftid);
                    int BeginBeforedDurationByShiftId = ObjShiftManagement.GetBeginBeforedDurationByShiftId(Previousshiftid);
                    // For a previous shift ending 06:00 with a 120-minute punch-end allowance,
                    // this gives 08:00. Only the time of day is kept, so an end pushed past
                    // midnight wraps around to a small time.
                    string Previousshiftactualendtime = Convert.ToDateTime(drAL["EndTime"]).AddMinutes(PunchEndDurationByShiftId).ToString("HH:mm");
                    // Previousshiftactualendtime is a bare HH:mm string, so Convert.ToDateTime
                    // places it on the current system date. A begin later than that extended end
                    // marks yesterday's shift as one that ran past midnight.
                    if (Convert.ToDateTime(Previousshiftbegintime) > Convert.ToDateTime(Previousshiftactualendtime))
                    {
                        // Rebuilds the view from all device logs rather than narrowing the
                        // existing one. Punches start MinDiffBetweenTwoPunch minutes after
                        // yesterday's extended end on the attendance date and run to 23:59 of the
                        // following day. With an extended end of 08:00 and a 30-minute gap, the
                        // first usable punch is after 08:30.
                        objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate > '" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Previousshiftactualendtime).AddMinutes(App_MasterSettings_MinDiffBetweenTwoPunch).ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);
                    }
                    else
                    {
                        // For a previous shift that did not cross midnight, the same window is
                        // applied only when the different-day begin setting is on and yesterday's
                        // begin, moved back by its begin-before allowance, lands on a different
                        // date from the extended end. For example, a 00:30 begin with a 60-minute
                        // allowance moves back to 23:30 of the previous date.
                        if ((Convert.ToDateTime(Previousshiftbegintime).AddMinutes(-BeginBeforedDurationByShiftId)).Date != Convert.ToDateTime(Previousshiftactualendtime).Date && App_MasterSettings_CDiffDaySBeginInTime)
                        {
                            objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate > '" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Previousshiftactualendtime).AddMinutes(App_MasterSettings_MinDiffBetweenTwoPunch).ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);
                        }
                    }
                    
                }
                // Looks for at least one punch on the attendance date itself, after 00:00:00 and
                // up to 23:59:59. A punch at exactly midnight does not count. If none is found the
                // view is emptied, so next-day punches alone cannot drive the choice unless the
                // different-day setting forces scoring anyway.
                DataRow dRow = objAttCalculationPunchDataView.ToTable().Select("LogDate > '" + objAttendanceLogs.AttendanceDate + " 00:00:00' and LogDate<='" + objAttendanceLogs.AttendanceDate + " 23:59:59'").FirstOrDefault();
                if (dRow == null)
                {
                    // A DataView with no table replaces the view. Every later test of punches uses
                    // Count on this field.
                    objAttCalculationPunchDataView = new DataView();
                }
                bool CalulateShift = false;
                // Scoring always runs under the different-day setting, because that path can fetch
                // punches for each candidate shift by itself. Otherwise it needs punches on the
                // attendance date.
                if (!App_MasterSettings_CDiffDaySBeginInTime && objAttCalculationPunchDataView.Count > 0)
                    CalulateShift = true;
                else if (App_MasterSettings_CDiffDaySBeginInTime)
                    CalulateShift = true;
                if (CalulateShift)
                {
                    
                    // Set before any candidate is scored, so it stays true even when the
                    // 180-minute cutoff below leaves no shift chosen.
                    IsShiftCalculatedFromAutoShift = true;
                    // Both score lists get exactly one entry per row of Shiftdr, in the same
                    // order, so the index of the lowest score is the index of the shift to use.
                    // Every path through the loop must add to both lists.
                    List<double> ItemScoreBegin = new List<double>();
                    List<double> ItemScoreEnd = new List<double>();
                    double AbsShiftScore = 0;
                    string SortedMinInTime = "";
                    // Under the different-day setting, the in-punch reference starts as the
                    // 1900-01-01 sentinel. Otherwise it starts as the first row's time, so a day
                    // with only out punches still has a begin reference.
                    if (App_MasterSettings_CDiffDaySBeginInTime)
                        SortedMinInTime = "1900-01-01";
                    else
                        SortedMinInTime = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                    string SortedMaxOutTime = "";

                    // The first punch marked in, or with no direction, becomes the begin
                    // reference. Because the loop stops there, this is the earliest such punch
                    // only when the view is sorted ascending, as the views built in this method
                    // are.
                    foreach (DataRowView drv in objAttCalculationPunchDataView)
                    {
                        if (drv["AttDirection"].ToString() == "in" || drv["AttDirection"].ToString().Trim() == "")
                        {
                            SortedMinInTime = drv["LogDate"].ToString();
                            break;
                        }
                    }
                    // The out reference is the last punch marked out or with no direction, because
                    // this loop does not stop early. A punch with no direction can serve as both
                    // the begin and the end reference.
                    foreach (DataRowView drv in objAttCalculationPunchDataView)
                    {
                        if (drv["AttDirection"].ToString() == "out" || drv["AttDirection"].ToString().Trim() == "")
                        {
                            SortedMaxOutTime = drv["LogDate"].ToString();
                        }
                    }

                    // In end-time mode with no out punch, the first device log from the next
                    // midnight onward is taken as the out time. This lets a shift whose out punch
                    // falls after midnight still be matched. If no such log exists,
                    // SortedMaxOutTime stays empty.
                    if (App_MasterSettings_CalcAutoShiftAsPer == "ShiftEndTime" && SortedMaxOutTime.Trim() == "")
                    {
                        // This searches all device logs, not just the current view, sorted by
                        // LogDate, and takes the earliest.
                        DataRow row = Employee_DeviceLogsDetails.Select("LogDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00'", "LogDate").FirstOrDefault();
                        if(row != null)
                        SortedMaxOutTime = row["LogDate"].ToString();
                    }
                    // Only Static shifts are candidates. Their order in Shiftdr decides ties,
                    // because the first index of the lowest score wins.
                    DataRow[] Shiftdr = Master_ShiftDetails.Select("ShiftScheduleType='Static'");
                    // Becomes true once any candidate is scored while no punches were loaded. It
                    // turns on the 180-minute cutoff after the loop.
                    bool OncurrentADCheck = false;
                    foreach (System.Data.DataRow dr in Shiftdr)
                    {
                        // When the employee has a shift group with a matching row, shifts outside
                        // the group are given placeholder scores instead of being scored. The
                        // group row is looked up and logged again for every candidate.
                        if(App_Employee_ShiftGroupId > 0 && Master_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId).Count() > 0)
                        {
                            // The leading comma stops a test for ",7," from matching inside
                            // ",17,". The test also needs a comma after each id, so the last id in
                            // the stored list matches only if the list ends with a comma. For
                            // example, "5,7," becomes ",5,7," and matches both 5 and 7.
                            string ShiftGroupShiftIds = ","+Master_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId)[0]["ShiftIds"].ToString();
                            WriteLog("ShiftGroup ShiftIds are for - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId+" and ShiftIds - "+ShiftGroupShiftIds);
                            if(!(ShiftGroupShiftIds.Contains("," + dr["ShiftId"]+",")))
                            {
                                // 50000 minutes is about 35 days, so an excluded shift loses to
                                // any candidate scored against times near the attendance date. If
                                // every shift is excluded, all scores tie and the first Static
                                // shift is chosen.
                                ItemScoreBegin.Add(50000);
                                // The end score gets the same placeholder, so ItemScoreEnd also
                                // stays aligned with Shiftdr when a shift group is set.
                                ItemScoreEnd.Add(50000);
                                // Excluded shifts skip scoring entirely, so they neither fetch
                                // punches nor set OncurrentADCheck.
                                continue;
                            }
                        }
                        // Candidate begin and end are placed on the attendance date as strings.
                        // The end moves to the next day only in end-time mode, the only mode in
                        // which end scores choose the shift.
                        string ShiftCalcBeginTime = objAttendanceLogs.AttendanceDate + " " + dr["BeginTime"];
                        string ShiftCalcEndTime = objAttendanceLogs.AttendanceDate + " " + dr["EndTime"];
                        if (App_MasterSettings_CalcAutoShiftAsPer == "ShiftEndTime")
                        {
                            // For example, a 22:00–06:00 shift gets its end at 06:00 of the next
                            // day.
                            if (Convert.ToDateTime(ShiftCalcBeginTime) > Convert.ToDateTime(ShiftCalcEndTime))
                            {
                                ShiftCalcEndTime = Convert.ToDateTime(ShiftCalcEndTime).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                        }
                        double PunchBeginShiftScore = 0;
                        double PunchEndShiftScore = 0;
                        // The different-day path scores the begin side as an absolute number of
                        // minutes and may fetch punches for each candidate by itself.
                        if (App_MasterSettings_CDiffDaySBeginInTime)
                        {
                            // PunchBeginDuration and PunchEndDuration are read with no null check,
                            // so every Static shift must have both set when this setting is on.
                            int PunchBeginDuration = Convert.ToInt16(dr["PunchBeginDuration"]);
                            string PunchBeginShiftCalcBeginTime = ShiftCalcBeginTime;
                            DateTime SBeginTime = Convert.ToDateTime(ShiftCalcBeginTime);
                            DateTime SEndTime = Convert.ToDateTime(ShiftCalcEndTime);
                            DateTime SortedMinInDateTime = Convert.ToDateTime(SortedMinInTime);
                            int PunchEndDuration = Convert.ToInt16(dr["PunchEndDuration"]);
                            bool NeedAddDate = false;
                            // NeedAddDate marks a candidate whose punch window opens on the
                            // previous date while the in-punch reference is not on the attendance
                            // date. For example, a 00:30 begin with a 60-minute window opens at
                            // 23:30 the day before. The 1900-01-01 sentinel always satisfies the
                            // second condition.
                            if (Convert.ToDateTime(PunchBeginShiftCalcBeginTime).Date != Convert.ToDateTime(PunchBeginShiftCalcBeginTime).AddMinutes(-PunchBeginDuration).Date && Convert.ToDateTime(SortedMinInTime).Date != Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Date)
                                NeedAddDate = true;
                            // With no punches loaded, each candidate builds its own punch set from
                            // its own window. The view is emptied again afterwards, so every later
                            // candidate also takes this path.
                            if (objAttCalculationPunchDataView.Count == 0)
                            {
                                OncurrentADCheck = true;
                                // A window is fetched when it wraps past midnight, meaning begin
                                // minus the punch-begin allowance is later than end plus the
                                // punch-end allowance, or when NeedAddDate holds. Otherwise the
                                // candidate's begin score is 5000. For example, 22:00–06:00 with
                                // 60 and 60 compares 21:00 with 07:00, so a window is fetched.
                                if (SBeginTime.AddMinutes(-PunchBeginDuration) > SEndTime.AddMinutes(PunchEndDuration) || NeedAddDate)
                                {
                                    // The end moves to the next day. When NeedAddDate holds, the
                                    // reference begin used for scoring also moves a day, but
                                    // SBeginTime does not, so the window still opens on the
                                    // attendance date.
                                    SEndTime = SEndTime.AddDays(1);
                                    if (NeedAddDate)
                                        PunchBeginShiftCalcBeginTime = Convert.ToDateTime(PunchBeginShiftCalcBeginTime).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
                                    // The window runs from begin minus the punch-begin allowance
                                    // to 23:59 of the date on which end plus the punch-end
                                    // allowance falls.
                                    objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + SBeginTime.AddMinutes(-PunchBeginDuration).ToString("yyyy-MM-dd HH:mm:ss") + "'" + " and LogDate <='" + SEndTime.AddMinutes(PunchEndDuration).ToString("yyyy-MM-dd") + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);

                                    // If yesterday's shift ran past midnight, the view is rebuilt
                                    // again from every device log after yesterday's extended end
                                    // plus the minimum gap, with no upper bound. It is then cut
                                    // back to the candidate's window.
                                    if (drAL != null && drAL["BeginTime"] != DBNull.Value && drAL["EndTime"] != DBNull.Value)
                                    {
                                        int Previousshiftid = Convert.ToInt32(drAL["ShiftId"]);
                                        string Previousshiftbegintime = Convert.ToString(drAL["Begintime"]);
                                        ShiftManagement ObjShiftManagement = new ShiftManagement();
                                        int PunchEndDurationByShiftId = ObjShiftManagement.GetPunchEndDurationByShiftId(Previousshiftid);
                                        int BeginBeforedDurationByShiftId = ObjShiftManagement.GetBeginBeforedDurationByShiftId(Previousshiftid);
                                        string Previousshiftactualendtime = Convert.ToDateTime(drAL["EndTime"]).AddMinutes(PunchEndDurationByShiftId).ToString("HH:mm");
                                        if (Convert.ToDateTime(Previousshiftbegintime) > Convert.ToDateTime(Previousshiftactualendtime))
                                        {
                                            objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate > '" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Previousshiftactualendtime).AddMinutes(App_MasterSettings_MinDiffBetweenTwoPunch).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                                        }
                                        if (objAttCalculationPunchDataView.Count > 0)
                                        {
                                            // The cut replaces the view only when at least one
                                            // punch falls in the window. If none does, the
                                            // open-ended view from the step before is kept and
                                            // scanned as is.
                                            DataRow[] AttCalcDR = objAttCalculationPunchDataView.ToTable().Select("LogDate >= '" + SBeginTime.AddMinutes(-PunchBeginDuration).ToString("yyyy-MM-dd HH:mm:ss") + "'" + " and LogDate <='" + SEndTime.AddMinutes(PunchEndDuration).ToString("yyyy-MM-dd") + " 23:59'");
                                            if(AttCalcDR.Length > 0)
                                            objAttCalculationPunchDataView = AttCalcDR.CopyToDataTable().DefaultView;
                                        }
                                    }

                                        // The first in punch or punch with no direction overwrites
                                        // SortedMinInTime. That value carries into the next
                                        // candidates, both into their NeedAddDate test and into
                                        // their scores when they find no in punch of their own.
                                        foreach (DataRowView drv in objAttCalculationPunchDataView)
                                        {
                                            if (drv["AttDirection"].ToString() == "in" || drv["AttDirection"].ToString().Trim() == "")
                                            {
                                                SortedMinInTime = drv["LogDate"].ToString();
                                                break;
                                            }
                                        }
                                    // The begin score is the absolute distance in minutes from
                                    // that punch to the candidate's begin. For example, a 21:40
                                    // punch against a 22:00 begin gives 20. If SortedMinInTime is
                                    // still the 1900 sentinel, the score is far above the
                                    // 180-minute cutoff.
                                    PunchBeginShiftScore =Math.Abs( CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(SortedMinInTime).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(PunchBeginShiftCalcBeginTime).ToString("yyyy-MM-dd HH:mm:ss")));
                                    // Emptying the view makes the next candidate build its own
                                    // window. It also leaves the view empty after the loop, so the
                                    // weekly-off and holiday checks at the end see no punches.
                                    objAttCalculationPunchDataView = new DataView();
                                }
                                else
                                    PunchBeginShiftScore = 5000;
                            }
                            else
                            {
                                 // With punches already loaded, the shared in-punch reference is
                                 // compared with the candidate's begin on the attendance date. No
                                 // date adjustment applies here.
                                 PunchBeginShiftScore = Math.Abs( CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(SortedMinInTime).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(PunchBeginShiftCalcBeginTime).ToString("yyyy-MM-dd HH:mm:ss")));
                            }
                        }
                        else
                        PunchBeginShiftScore = CommonFunction.DateDiff(DateInterval.Minute, SortedMinInTime, ShiftCalcBeginTime);
                        // The end score is computed in every mode from the last out reference, but
                        // it chooses the shift only when the mode is not ShiftBeginTime.
                        PunchEndShiftScore = CommonFunction.DateDiff(DateInterval.Minute, SortedMaxOutTime, ShiftCalcEndTime);
                        // Absolute values count early and late punches alike: 08:45 and 09:15 are
                        // both 15 minutes from 09:00.
                        ItemScoreBegin.Add(Math.Abs( PunchBeginShiftScore));
                        ItemScoreEnd.Add(Math.Abs( PunchEndShiftScore));
                    }

                    // Under the different-day setting, if any candidate had to fetch its own
                    // punches and even the best begin score is over 180 minutes, the list is
                    // cleared. No shift is then chosen and the App_Shift_* fields keep their
                    // earlier values.
                    if (ItemScoreBegin.Count > 0 && App_MasterSettings_CDiffDaySBeginInTime)
                    {
                        AbsShiftScore = ItemScoreBegin.Min();
                        if (OncurrentADCheck && AbsShiftScore > 180)
                            ItemScoreBegin = new List<double>();
                    }
                        

                    // Picks the candidate with the lowest score for the configured mode; IndexOf
                    // returns the first index on ties. Any mode value other than ShiftBeginTime
                    // uses the end scores. For example, an 08:50 in punch scored against 09:00 and
                    // 14:00 shifts gives 10 and 310, so the 09:00 shift is chosen.
                    if (ItemScoreBegin.Count > 0)
                    {
                        int ShiftDTRIndex = 0;
                        if (App_MasterSettings_CalcAutoShiftAsPer == "ShiftBeginTime")
                        {
                            AbsShiftScore = ItemScoreBegin.Min();
                            ShiftDTRIndex = ItemScoreBegin.IndexOf(AbsShiftScore);
                        }
                        else
                        {
                            AbsShiftScore = ItemScoreEnd.Min();
                            ShiftDTRIndex = ItemScoreEnd.IndexOf(AbsShiftScore);
                        }

                        // The index is valid for Shiftdr because both lists received one entry per
                        // row.
                        DataRow dr = Shiftdr[ShiftDTRIndex];

                        // Only the fields assigned below change. HalfDayStartFrom,
                        // HalfDayGraceTime, ShiftScheduleType and the flexi end fields keep
                        // whatever an earlier call left.
                        App_Shift_ShiftId = Convert.ToInt16(dr["ShiftId"]);
                        App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["BeginTime"].ToString());
                        App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["EndTime"].ToString());
                        WriteLog("Auto Shift  for - " + objAttendanceLogs.AttendanceDate + " and EmployeeId - " + objAttendanceLogs.EmployeeId + " and App_Shift_ShiftId - " + App_Shift_ShiftId + " and App_Shift_BeginTime-" + App_Shift_BeginTime + " and App_Shift_EndTime-" + App_Shift_EndTime);

                        App_Shift_Break1 = Convert.ToBoolean(dr["Break1"]);
                        App_Shift_Break2 = Convert.ToBoolean(dr["Break2"]);
                        App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1BeginTime"].ToString());
                        App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1EndTime"].ToString());
                        App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2BeginTime"].ToString());
                        App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2EndTime"].ToString());
                        App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                        // Only an exactly empty value, DBNull included, maps to 0 here. The value
                        // is not trimmed first.
                        App_Shift_GraceTime = ((dr["GraceTime"].ToString() == "") ? 0 : Convert.ToInt16(dr["GraceTime"]));
                        App_Shift_ShiftDuration = Convert.ToInt16(dr["ShiftDuration"]);
                        App_Shift_Break1Duration = Convert.ToInt16(dr["Break1Duration"]);
                        App_Shift_Break2Duration = Convert.ToInt16(dr["Break2Duration"]);
                        App_Shift_PunchBeginDuration = (dr["PunchBeginDuration"] != DBNull.Value ? Convert.ToInt16(dr["PunchBeginDuration"]) : 0);
                        App_Shift_PunchEndDuration = (dr["PunchEndDuration"] != DBNull.Value ? Convert.ToInt16(dr["PunchEndDuration"]) : 0);
                        App_Shift_IsPunchBeginDuration = (dr["IsPunchBeginDuration"] != DBNull.Value ? Convert.ToBoolean(dr["IsPunchBeginDuration"]) : false);
                        App_Shift_IsPunchEndDuration = (dr["IsPunchEndDuration"] != DBNull.Value ? Convert.ToBoolean(dr["IsPunchEndDuration"]) : false);
                        App_Shift_IsPartialDayApplicable = (dr["IsPartialDayApplicable"] != DBNull.Value ? Convert.ToBoolean(dr["IsPartialDayApplicable"]) : false);
                        App_Shift_PartialDay = (dr["PartialDay"] == DBNull.Value ? "" : Convert.ToString(dr["PartialDay"]));
                        App_Shift_HalfDayDays = (dr["HalfDayDays"] == DBNull.Value ? "" : Convert.ToString(dr["HalfDayDays"]));
                        // A null partial-day time parses the bare string 00:00, which
                        // Convert.ToDateTime places on the current system date rather than the
                        // attendance date. A stored "0" becomes midnight of the attendance date.
                        App_Shift_PartialDayBeginTime = (dr["PartialDayBeginTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + (dr["PartialDayBeginTime"].ToString() == "0" ? "00:00" : dr["PartialDayBeginTime"].ToString())));
                        App_Shift_PartialDayEndTime = (dr["PartialDayEndTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + (dr["PartialDayEndTime"].ToString() == "0" ? "00:00" : dr["PartialDayEndTime"].ToString())));
                        App_Shift_IsMarkHalfDayTime = (dr["IsMarkHalfDayTime"] != DBNull.Value ? Convert.ToBoolean(dr["IsMarkHalfDayTime"]) : false);
                        App_Shift_IsMarkHalfEarlyBy = (dr["IsMarkHalfEarlyBy"] != DBNull.Value ? Convert.ToBoolean(dr["IsMarkHalfEarlyBy"]) : false);
                        // In this branch, a null half-day mark defaults to 11:00 on the attendance
                        // date.
                        App_Shift_MarkHalfDayTime = (dr["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 11:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["MarkHalfDayTime"].ToString()));
                        App_Shift_MarkHalfEarlyTime = (dr["MarkHalfEarlyTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 11:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["MarkHalfEarlyTime"].ToString()));
                        App_Shift_IsPartialDay2Applicable = (dr["IsPartialDay2Applicable"] != DBNull.Value ? Convert.ToBoolean(dr["IsPartialDay2Applicable"]) : false);
                        App_Shift_PartialDay2 = (dr["PartialDay2"] == DBNull.Value ? "" : Convert.ToString(dr["PartialDay2"]));
                        App_Shift_HalfDay2Days = (dr["HalfDay2Days"] == DBNull.Value ? "" : Convert.ToString(dr["HalfDay2Days"]));
                        App_Shift_Break1PunchBeginBefore = (dr["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(dr["Break1PunchBeginBefore"]) : 0);
                        App_Shift_Break1PunchEndAfter = (dr["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(dr["Break1PunchEndAfter"]) : 0);
                        App_Shift_MinBreak1Duration = (dr["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(dr["MinBreak1Duration"]) : 0);
                    }
                }
                else if (App_MasterSettings_ChpredayshiftForNS)
                {
                    // Reached when auto-shift scoring was skipped: the different-day setting is
                    // off and no punch fell on the attendance date. The employee's most recent
                    // earlier shift above id 4 is then reused if punches fit it.
                    string strTableName = "AttendanceLogs";

                    DateTime dtAttDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
                    // Without a single attendance table, rows are split into tables named
                    // AttendanceLogs_ followed by the month (no leading zero), an underscore and
                    // the year. Only the attendance month's table is searched, so a shift from an
                    // earlier month is not found.
                    if (!App_MasterSettings_IsSingleAttTable)
                        strTableName = "AttendanceLogs_" + dtAttDate.Month.ToString() + "_" + dtAttDate.Year.ToString();


                    // The date is wrapped in # delimiters, so the query expects a back end that
                    // reads #-delimited date literals. top 1 with descending order returns the
                    // latest earlier day that had a shift above id 4.
                    string objDSql1 = "select top 1 ShiftId,BeginTime,EndTime from " + strTableName + " where EmployeeId=" + objAttendanceLogs.EmployeeId + " and  ShiftId>" + 4 + " and AttendanceDate<#" + objAttendanceLogs.AttendanceDate + "# order by AttendanceDate desc";
                    DataTable tblShift = new DataTable();
                    DataGridManagement objDataGridManagement1 = new DataGridManagement();
                    // An empty result leaves every App_Shift_* field as it was.
                    tblShift = objDataGridManagement1.getDataGridRecordsWithSQL(objDSql1);
                    if (tblShift.Rows.Count > 0)
                    {
                        string ShiftId = tblShift.Rows[0]["ShiftId"].ToString();
                        string BeginTime = tblShift.Rows[0]["BeginTime"].ToString();
                        string EndTime = tblShift.Rows[0]["EndTime"].ToString();
                        ShiftManagement ObjShiftManagement = new ShiftManagement();
                        int PunchEndDurationByShiftId = ObjShiftManagement.GetPunchEndDurationByShiftId(Convert.ToInt16(ShiftId));
                        // BeginTime1 is the previous shift's end plus its punch-end allowance, as
                        // HH:mm. For example, 06:00 with 120 minutes gives 08:00, used on the next
                        // day as the window's upper bound.
                        string BeginTime1 = Convert.ToDateTime(tblShift.Rows[0]["EndTime"]).AddMinutes(PunchEndDurationByShiftId).ToString("HH:mm");

                        // The window starts at the previous shift's begin time on the attendance
                        // date and ends at BeginTime1 on the day after, covering one run of an
                        // overnight shift. This view is sorted descending, unlike the others.
                        string strfilter = "LogDate > '" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + BeginTime).ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " " + BeginTime1 + "'";
                        objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, strfilter, "LogDate desc", DataViewRowState.CurrentRows);
                        if (objAttCalculationPunchDataView.Count > 0)
                        {
                            // The shift id must still exist in Master_ShiftDetails. Otherwise
                            // FirstOrDefault returns null and the next line throws.
                            DataRow dr = Master_ShiftDetails.Select("ShiftId=" + ShiftId).FirstOrDefault();
                            App_Shift_ShiftId = Convert.ToInt16(dr["ShiftId"]);
                            App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["BeginTime"].ToString());
                            App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["EndTime"].ToString());
                            App_Shift_Break1 = Convert.ToBoolean(dr["Break1"]);
                            App_Shift_Break2 = Convert.ToBoolean(dr["Break2"]);
                            App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1BeginTime"].ToString());
                            App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1EndTime"].ToString());
                            App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2BeginTime"].ToString());
                            App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2EndTime"].ToString());
                            App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                            App_Shift_GraceTime = ((dr["GraceTime"].ToString() == "") ? 0 : Convert.ToInt16(dr["GraceTime"]));
                            App_Shift_ShiftDuration = Convert.ToInt16(dr["ShiftDuration"]);
                            App_Shift_Break1Duration = Convert.ToInt16(dr["Break1Duration"]);
                            App_Shift_Break2Duration = Convert.ToInt16(dr["Break2Duration"]);
                            App_Shift_PunchBeginDuration = Convert.ToInt16(dr["PunchBeginDuration"]);
                            App_Shift_PunchEndDuration = Convert.ToInt16(dr["PunchEndDuration"]);
                            App_Shift_IsPunchBeginDuration = (dr["IsPunchBeginDuration"] != DBNull.Value ? Convert.ToBoolean(dr["IsPunchBeginDuration"]) : false);
                            App_Shift_IsPunchEndDuration = (dr["IsPunchEndDuration"] != DBNull.Value ? Convert.ToBoolean(dr["IsPunchEndDuration"]) : false);
                            App_Shift_IsPartialDayApplicable = (dr["IsPartialDayApplicable"] != DBNull.Value ? Convert.ToBoolean(dr["IsPartialDayApplicable"]) : false);
                            App_Shift_PartialDay = (dr["PartialDay"] == DBNull.Value ? "" : Convert.ToString(dr["PartialDay"]));
                            App_Shift_HalfDayDays = (dr["HalfDayDays"] == DBNull.Value ? "" : Convert.ToString(dr["HalfDayDays"]));
                            App_Shift_PartialDayBeginTime = (dr["PartialDayBeginTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["PartialDayBeginTime"]));
                            App_Shift_PartialDayEndTime = (dr["PartialDayEndTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["PartialDayEndTime"]));
                            App_Shift_IsMarkHalfDayTime = (dr["IsMarkHalfDayTime"] != DBNull.Value ? Convert.ToBoolean(dr["IsMarkHalfDayTime"]) : false);
                            App_Shift_IsMarkHalfEarlyBy = (dr["IsMarkHalfEarlyBy"] != DBNull.Value ? Convert.ToBoolean(dr["IsMarkHalfEarlyBy"]) : false);
                            // With no null check, a DBNull mark time concatenates as empty and
                            // gives midnight of the attendance date, unlike the 11:00 default on
                            // the next line.
                            App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["MarkHalfDayTime"].ToString());
                            App_Shift_MarkHalfEarlyTime = (dr["MarkHalfEarlyTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 11:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["MarkHalfEarlyTime"].ToString()));
                            App_Shift_IsPartialDay2Applicable = (dr["IsPartialDay2Applicable"] != DBNull.Value ? Convert.ToBoolean(dr["IsPartialDay2Applicable"]) : false);
                            App_Shift_PartialDay2 = (dr["PartialDay2"] == DBNull.Value ? "" : Convert.ToString(dr["PartialDay2"]));
                            App_Shift_HalfDay2Days = (dr["HalfDay2Days"] == DBNull.Value ? "" : Convert.ToString(dr["HalfDay2Days"]));
                            App_Shift_Break1PunchBeginBefore = (dr["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(dr["Break1PunchBeginBefore"]) : 0);
                            App_Shift_Break1PunchEndAfter = (dr["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(dr["Break1PunchEndAfter"]) : 0);
                            App_Shift_MinBreak1Duration = (dr["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(dr["MinBreak1Duration"]) : 0);
                        }
                    }
                }
            }
            else
            {
                // Without auto shift, the previous day's shift is reused. An id of 4 or below
                // changes only App_Shift_ShiftId and leaves every time field as earlier calls left
                // it.
                App_Shift_ShiftId = GetEmployeePreviousDayShift(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);
                if (App_Shift_ShiftId > 4)
                {
                    // The id must exist in Master_ShiftDetails, because drArrRoat[0] is read
                    // without checking the array length.
                    DataRow[] drArrRoat = Master_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId);
                    string BeginTime = drArrRoat[0]["BeginTime"].ToString();
                    string EndTime = drArrRoat[0]["EndTime"].ToString();
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + BeginTime);
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EndTime);
                    App_Shift_Break1 = Convert.ToBoolean(drArrRoat[0]["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(drArrRoat[0]["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRoat[0]["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRoat[0]["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRoat[0]["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRoat[0]["Break2EndTime"].ToString());
                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(drArrRoat[0]["IsGraceTimeApplicable"]);
                    // GraceTime, IsPartialDayApplicable and IsPartialDay2Applicable are converted
                    // without null checks here, so null values throw.
                    App_Shift_GraceTime = Convert.ToInt16(drArrRoat[0]["GraceTime"]);
                    App_Shift_ShiftDuration = Convert.ToInt16(drArrRoat[0]["ShiftDuration"]);
                    App_Shift_Break1Duration = Convert.ToInt16(drArrRoat[0]["Break1Duration"]);
                    App_Shift_Break2Duration = Convert.ToInt16(drArrRoat[0]["Break2Duration"]);
                    App_Shift_PunchBeginDuration = Convert.ToInt16(drArrRoat[0]["PunchBeginDuration"]);
                    App_Shift_PunchEndDuration = Convert.ToInt16(drArrRoat[0]["PunchEndDuration"]);
                    App_Shift_IsPunchBeginDuration = drArrRoat[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(drArrRoat[0]["IsPunchBeginDuration"]);
                    App_Shift_IsPunchEndDuration = drArrRoat[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(drArrRoat[0]["IsPunchEndDuration"]);
                    App_Shift_IsPartialDayApplicable = Convert.ToBoolean(drArrRoat[0]["IsPartialDayApplicable"]);
                    App_Shift_PartialDay = Convert.ToString(drArrRoat[0]["PartialDay"]);
                    App_Shift_HalfDayDays = Convert.ToString(drArrRoat[0]["HalfDayDays"]);
                    App_Shift_IsPartialDay2Applicable = Convert.ToBoolean(drArrRoat[0]["IsPartialDay2Applicable"]);
                    App_Shift_PartialDay2 = Convert.ToString(drArrRoat[0]["PartialDay2"]);
                    App_Shift_HalfDay2Days = Convert.ToString(drArrRoat[0]["HalfDay2Days"]);
                    App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRoat[0]["PartialDayBeginTime"]);
                    App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRoat[0]["PartialDayEndTime"]);
                    App_Shift_IsMarkHalfDayTime = (drArrRoat[0]["IsMarkHalfDayTime"] != DBNull.Value ? Convert.ToBoolean(drArrRoat[0]["IsMarkHalfDayTime"]) : false);
                    App_Shift_IsMarkHalfEarlyBy = (drArrRoat[0]["IsMarkHalfEarlyBy"] != DBNull.Value ? Convert.ToBoolean(drArrRoat[0]["IsMarkHalfEarlyBy"]) : false);
                    // Neither mark time is null-checked in this branch. A DBNull value gives
                    // midnight of the attendance date.
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRoat[0]["MarkHalfDayTime"].ToString());
                    App_Shift_MarkHalfEarlyTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRoat[0]["MarkHalfEarlyTime"].ToString());
                    App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drArrRoat[0]["HalfDayStartFrom"].ToString());
                    App_Shift_HalfDayGraceTime = (drArrRoat[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(drArrRoat[0]["HalfDayGraceTime"]) : 0);
                    App_Shift_Break1PunchBeginBefore = (drArrRoat[0]["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(drArrRoat[0]["Break1PunchBeginBefore"]) : 0);
                    App_Shift_Break1PunchEndAfter = (drArrRoat[0]["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(drArrRoat[0]["Break1PunchEndAfter"]) : 0);
                    App_Shift_MinBreak1Duration = (drArrRoat[0]["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(drArrRoat[0]["MinBreak1Duration"]) : 0);
                }
            }
            // A flexi category overrides only the break settings and flexi end fields, using its
            // own flexi shift. Begin, end, grace and duration stay those of the shift chosen
            // above. If the flexi shift row is missing, nothing changes.
            if (App_Category_FlexiShiftId > 0)
            {
                DataRow dr = Master_ShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                if (dr != null)
                {
                    App_Shift_IsFlexiShiftEndNextDay = (dr["IsFlexiShiftEndNextDay"] != DBNull.Value ? Convert.ToBoolean(dr["IsFlexiShiftEndNextDay"]) : false);
                    App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["FlexiShiftNextDayEndTime"].ToString());
                    App_Shift_Break1PunchBeginBefore = (dr["Break1PunchBeginBefore"] != DBNull.Value ? Convert.ToInt16(dr["Break1PunchBeginBefore"]) : 0);
                    App_Shift_Break1PunchEndAfter = (dr["Break1PunchEndAfter"] != DBNull.Value ? Convert.ToInt16(dr["Break1PunchEndAfter"]) : 0);
                    App_Shift_MinBreak1Duration = (dr["MinBreak1Duration"] != DBNull.Value ? Convert.ToInt16(dr["MinBreak1Duration"]) : 0);
                    // Breaks come from the flexi shift here. Their overnight roll-over happens
                    // further down, after this override.
                    App_Shift_Break1 = Convert.ToBoolean(dr["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(dr["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2EndTime"].ToString());
                }
            }

            // The record gets the resolved id, which may be left over from a previous call if no
            // branch assigned one. A flexi category id then replaces it.
            objAttendanceLogs.ShiftId = App_Shift_ShiftId;
            if (App_Category_FlexiShiftId > 0) {
                objAttendanceLogs.ShiftId =App_Category_FlexiShiftId;
            }

            // For overnight shifts, a begin of 22:00 and an end of 06:00 on the same date moves
            // the end to 06:00 the next day and sets the end-on-next-day flag. This method only
            // ever sets that flag to true, never back to false.
            if (App_Shift_BeginTime > App_Shift_EndTime)
            {
                App_Shift_IsEndOnNextDay = true;
                App_Shift_EndTime = App_Shift_EndTime.AddDays(1);
            }
            // Under the different-day setting, a shift whose punch-begin window opens on the
            // previous date has both begin and end moved forward one day. For example, a 00:30
            // begin with a 60-minute window moves to 00:30 of the next date. The punch-end and
            // punch-begin checks in the else arm are skipped in that case.
            if (App_MasterSettings_CDiffDaySBeginInTime && Convert.ToDateTime(App_Shift_BeginTime).Date != Convert.ToDateTime(App_Shift_BeginTime).AddMinutes(-App_Shift_PunchBeginDuration).Date)
            {
                App_Shift_BeginTime = Convert.ToDateTime(App_Shift_BeginTime).AddDays(1);
                App_Shift_EndTime = Convert.ToDateTime(App_Shift_EndTime).AddDays(1);
            }
            else
            {

                // If end plus the punch-end allowance crosses midnight, the end-on-next-day flag
                // is set. For example, a 23:00 end with 120 minutes reaches 01:00 on the next
                // date.
                if (App_Shift_IsPunchEndDuration == true)
                {
                    DateTime punchBeginTime = App_Shift_BeginTime;
                    DateTime punchEndTime = App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration);
                    if (punchEndTime.Date > punchBeginTime.Date)
                    {
                        App_Shift_IsEndOnNextDay = true;
                    }
                }
                // Drops punches earlier than begin minus the punch-begin allowance; for a 09:00
                // begin with 60 minutes, that means punches before 08:00. The filtered view is
                // sorted ascending.
                if (App_Shift_IsPunchBeginDuration == true)
                {
                    if (objAttCalculationPunchDataView.Count > 0)
                        objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate>='" + App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);


                }
            }
            // A break end earlier than its begin is rolled to the next day, like the shift end.
            // Breaks are not moved when the different-day adjustment above shifts begin and end.
            if (App_Shift_Break1BeginTime > App_Shift_Break1EndTime) App_Shift_Break1EndTime = App_Shift_Break1EndTime.AddDays(1);
            if (App_Shift_Break2BeginTime > App_Shift_Break2EndTime) App_Shift_Break2EndTime = App_Shift_Break2EndTime.AddDays(1);

            // Takes the time of day of end plus the punch-end allowance and puts it on the
            // attendance date, so an end already rolled to the next day is compared by time only.
            // With begin 16:00, end 00:00 and 60 minutes, this gives 01:00, which is earlier than
            // 16:00, so the flag is set. A begin moved forward by the different-day adjustment is
            // always later than this value.
            DateTime punchBeginTimea = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("HH:mm"));
            if (App_Shift_BeginTime > punchBeginTimea)
            {
                App_Shift_IsEndOnNextDay = true;
            }


            // Punch presence here means the view after all the filtering above, so a view emptied
            // by the auto-shift steps counts as no punches. The arms are exclusive: a weekly off
            // with no punches gets id 1 even if it is also a holiday.
            if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttCalculationPunchDataView.Count == 0)
            {
                objAttendanceLogs.ShiftId = 1;
            }
            else if (objAttendanceLogs.ShiftId == 1 && objAttCalculationPunchDataView.Count > 0)
            {
                // The id equals 1 here only if the resolved or flexi id was 1, because the
                // weekly-off assignment is in an earlier arm.
                GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);
            }
            else if ((Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)) && objAttCalculationPunchDataView.Count == 0)
                objAttendanceLogs.ShiftId = 4;

            else if (objAttendanceLogs.ShiftId == 4 && objAttCalculationPunchDataView.Count > 0)
            {
                // A holiday or restricted holiday with no punches got id 4 in the arm above. A
                // record whose id is already 4 and has punches goes through the same weekly-off
                // and holiday routine.
                GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);
            }
        }


        #endregion
    }
}
