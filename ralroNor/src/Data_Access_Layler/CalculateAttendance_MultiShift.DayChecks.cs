/*
 * Builds the attendance record for one employee and date. It resets a MultiShiftAttendanceLogs
 * object to defaults, then checks the date against in-memory DataTables and category settings for
 * mandatory holidays, weekly offs, leaves and special offs. Each method changes the passed object
 * in place instead of returning a value. The later check wins: holidays and restricted-holiday
 * leaves set every MultiShiftIdN to 3, weekly offs set 2, and comp-off leaves set 1. The tables
 * and settings read here (Global_HolidayDetails, Local_EmployeeLeaveDetails,
 * Global_EmployeeSpecialDetails, App_Category_*) are class-level state and must be loaded before
 * any check runs.
 */
using eTimeMate;
using ralroNor.ClassObj;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.Odbc;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        #region Common Tasks
        /// <summary>
        /// Puts the record into a known starting state before the day checks run, because those
        /// checks only write fields when they find a match and never clear them. Flags become 0 or
        /// false, text fields become empty, times become "00:00", every in/out device id becomes 3,
        /// and each MultiShiftIdN starts equal to its own slot number N. WeeklyOff,
        /// SpecialOffDuration, SpecialOffRemark and Remarks are not assigned here, so they keep
        /// whatever values the object already holds.
        /// </summary>
        public void IntializeAttendancelogs(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            objMultiShiftAttendanceLogs.Absent = 0;
            objMultiShiftAttendanceLogs.Holiday = 0;
            objMultiShiftAttendanceLogs.IsOnCompOff = 0;
            objMultiShiftAttendanceLogs.IsOnLeave = 0;
            objMultiShiftAttendanceLogs.IsOnRestrictedHoliday = false;
            objMultiShiftAttendanceLogs.IsonSpecialOff = 0;
            objMultiShiftAttendanceLogs.LeaveDuration = 0;
            objMultiShiftAttendanceLogs.LeaveRemarks = "";
            objMultiShiftAttendanceLogs.LeaveStatus = "";
            objMultiShiftAttendanceLogs.LeaveType = "";
            objMultiShiftAttendanceLogs.LeaveTypeId = 0;
            objMultiShiftAttendanceLogs.MissedInPunch = false;
            objMultiShiftAttendanceLogs.MissedOutPunch = false;
            objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift1PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift1Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift1Status = "";
            objMultiShiftAttendanceLogs.MultiShift1StatusCode = "";
            // Each slot's id starts as its own slot number, 1 through 9. IsHoliday, IsWeeklyOff
            // and IsOnLeave can later overwrite all nine slots with one shared value.
            objMultiShiftAttendanceLogs.MultiShiftId1 = 1;
            objMultiShiftAttendanceLogs.MultiShiftId1Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy = 0;
            // Device id 3 is the default for every slot's in and out side. IsOnLeave replaces it
            // with 1 for all eighteen device fields when a leave row matches.
            objMultiShiftAttendanceLogs.MultiShiftId1InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId1InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId1LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId1OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift2PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift2Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift2Status = "";
            objMultiShiftAttendanceLogs.MultiShift2StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId2 = 2;
            objMultiShiftAttendanceLogs.MultiShiftId2Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId2InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId2InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId2LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId2OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift3PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift3Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift3Status = "";
            objMultiShiftAttendanceLogs.MultiShift3StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId3 = 3;
            objMultiShiftAttendanceLogs.MultiShiftId3Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId3InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId3InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId3LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId3OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift4PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift4Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift4Status = "";
            objMultiShiftAttendanceLogs.MultiShift4StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId4 = 4;
            objMultiShiftAttendanceLogs.MultiShiftId4Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId4InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId4InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId4LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId4OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift5PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift5Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift5Status = "";
            objMultiShiftAttendanceLogs.MultiShift5StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId5 = 5;
            objMultiShiftAttendanceLogs.MultiShiftId5Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId5InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId5InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId5LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId5OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift6PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift6Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift6Status = "";
            objMultiShiftAttendanceLogs.MultiShift6StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId6 = 6;
            objMultiShiftAttendanceLogs.MultiShiftId6Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId6InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId6InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId6LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId6OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift7PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift7Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift7Status = "";
            objMultiShiftAttendanceLogs.MultiShift7StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId7 = 7;
            objMultiShiftAttendanceLogs.MultiShiftId7Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId7InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId7InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId7LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId7OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift8PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift8Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift8Status = "";
            objMultiShiftAttendanceLogs.MultiShift8StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId8 = 8;
            objMultiShiftAttendanceLogs.MultiShiftId8Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId8InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId8InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId8LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId8OutTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "";
            objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "";
            objMultiShiftAttendanceLogs.MultiShift9PunchRecords = "";
            objMultiShiftAttendanceLogs.MultiShift9Remarks = "";
            objMultiShiftAttendanceLogs.MultiShift9Status = "";
            objMultiShiftAttendanceLogs.MultiShift9StatusCode = "";
            objMultiShiftAttendanceLogs.MultiShiftId9 = 9;
            objMultiShiftAttendanceLogs.MultiShiftId9Duration = 0;
            objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId9InDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId9InTime = "00:00";
            objMultiShiftAttendanceLogs.MultiShiftId9LateBy = 0;
            objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = 3;
            objMultiShiftAttendanceLogs.MultiShiftId9OutTime = "00:00";
        }
        #endregion

        #region Holiday Related Tasks
        /// <summary>
        /// Marks the day as a holiday when a mandatory holiday row exists for the date. Rows with
        /// CompanyId 0 match every employee, and other rows match only when CompanyId equals
        /// App_Employee_CompanyId. If nothing matches, the record is left exactly as it was.
        /// </summary>
        public void IsHoliday(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // AttendanceDate goes through Convert.ToDateTime before it is joined into the filter
            // text, so a value that cannot be parsed throws a FormatException here instead of
            // returning no rows.
            DataRow[] HolidayMandatory = Global_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "' and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId.ToString() + ")");
            // One matching row is enough, and duplicate holiday rows for the same date give the
            // same result. Holiday becomes 1 and all nine shift ids become 3, which replaces the
            // slot-number defaults.
            if (HolidayMandatory.Length > 0)
            {
                objMultiShiftAttendanceLogs.Holiday = 1;
                objMultiShiftAttendanceLogs.MultiShiftId1 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId2 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId3 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId4 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId5 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId6 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId7 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId8 = 3;
                objMultiShiftAttendanceLogs.MultiShiftId9 = 3;
            }
        }
        /// <summary>
        /// Applies two weekly-off rules in order. Rule one marks the day off every week on
        /// App_Category_WeeklyOff1Day. Rule two marks it off only on chosen weeks of the month, on
        /// App_Category_WeeklyOff2Day. Either rule sets WeeklyOff to 1 and all nine shift ids to 2.
        /// When neither rule matches, WeeklyOff is not written at all.
        /// </summary>
        public void IsWeeklyOff(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            if (App_Category_IsWeeklyOff1)
            {
                   // DayOfWeek.ToString() always returns the English enum name, such as "Sunday",
                   // whatever the current culture is. The configured day must therefore hold
                   // exactly that spelling and case, or this comparison never matches.
                   if(Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Category_WeeklyOff1Day)
                   {
                        objMultiShiftAttendanceLogs.WeeklyOff = 1;
                        objMultiShiftAttendanceLogs.MultiShiftId1 = 2;
                        objMultiShiftAttendanceLogs.MultiShiftId2 = 2;
                        objMultiShiftAttendanceLogs.MultiShiftId3 = 2;
                        objMultiShiftAttendanceLogs.MultiShiftId4 = 2;
                        objMultiShiftAttendanceLogs.MultiShiftId5 = 2;
                        objMultiShiftAttendanceLogs.MultiShiftId6 = 2;
                        objMultiShiftAttendanceLogs.MultiShiftId7 = 2;
                        objMultiShiftAttendanceLogs.MultiShiftId8 = 2;
                        objMultiShiftAttendanceLogs.MultiShiftId9 = 2;
                        // The early return stops rule two from running again on a day that rule
                        // one has already marked as off.
                        return;
                   }
            }
            if (App_Category_IsWeeklyOff2)
            {
                // Both conditions must hold: the weekday name must match, and the week number
                // returned by GetDateForWeekDay must be contained in App_Category_WeeklyOff2days.
                // For example, on day 16 of a month that falls on the configured weekday, the
                // helper returns "3", so the day is off only if "3" is in the configured set.
                if (Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Category_WeeklyOff2Day && App_Category_WeeklyOff2days.Contains(GetDateForWeekDay(Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate))))
                {
                    objMultiShiftAttendanceLogs.WeeklyOff = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId1 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId2 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId3 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId4 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId5 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId6 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId7 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId8 = 2;
                    objMultiShiftAttendanceLogs.MultiShiftId9 = 2;
                }
            }
        }
        /// <summary>
        /// Turns the day of the month into the 7-day block it falls in: days 1–7 give "1", 8–14
        /// give "2", 15–21 give "3", 22–28 give "4", and 29–31 give "5". A given weekday occurs
        /// exactly once in each block, so the result is that weekday's occurrence number in the
        /// month. Day 23, for instance, gives "4", the fourth such weekday. Only Day is read, so
        /// this works for any weekday and not just Saturday.
        /// </summary>
        private string GetDateForWeekDay(DateTime dtSat)
        {
            if (dtSat.Day >= 1 && dtSat.Day <= 7) return "1";
            if (dtSat.Day >= 8 && dtSat.Day <= 14) return "2";
            if (dtSat.Day >= 15 && dtSat.Day <= 21) return "3";
            if (dtSat.Day >= 22 && dtSat.Day <= 28) return "4";
            return "5";
        }
        #endregion

        #region IsOnLeave
        /// <summary>
        /// Looks for a leave row whose date range covers the attendance date. Rows whose Remarks
        /// contain "Auto Deduct Leave" are skipped, so leaves recorded that way never mark the day.
        /// When several rows overlap the date, only the first row returned by Select is used. Leave
        /// type ids 1 and 2 are then changed into a restricted holiday or a comp-off instead of an
        /// ordinary leave.
        /// </summary>
        public void IsOnLeave(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            DataRow[] Leaves = Local_EmployeeLeaveDetails.Select("LeaveDate<='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "' and Remarks Not LIKE '%Auto Deduct Leave%'");
            if (Leaves.Length > 0)
            {
                objMultiShiftAttendanceLogs.IsOnLeave = 1;
                // LeaveTypeId is copied before the branches below, because those branches test it.
                objMultiShiftAttendanceLogs.LeaveTypeId = Convert.ToInt32(Leaves[0]["LeaveTypeId"]);
                // The code for the type is looked up in Global_LeaveTypeDetails. If that table has
                // no row for this LeaveTypeId, indexing [0] throws IndexOutOfRangeException.
                string LeaveCode = Convert.ToString(Global_LeaveTypeDetails.Select("LeaveTypeId=" + objMultiShiftAttendanceLogs.LeaveTypeId)[0]["LeaveTypeCode"]);
                objMultiShiftAttendanceLogs.LeaveType = LeaveCode;
                // LeaveDuration is read as text and converted. An empty or DBNull value becomes
                // "", and Convert.ToInt32 then throws FormatException.
                objMultiShiftAttendanceLogs.LeaveDuration = Convert.ToInt32(Leaves[0]["LeaveDuration"].ToString());
                objMultiShiftAttendanceLogs.LeaveStatus = Leaves[0]["LeaveStatus"].ToString();
                objMultiShiftAttendanceLogs.LeaveRemarks = Leaves[0]["Remarks"].ToString();
                // These device ids are set for every matched leave, including types 1 and 2 below.
                // They are set before the branches, so those branches keep them.
                objMultiShiftAttendanceLogs.MultiShiftId1InDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId2InDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId3InDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId4InDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId5InDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId6InDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId7InDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId8InDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId9InDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = 1;
                objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = 1;

                // Type 1 turns the leave into a restricted holiday. IsOnLeave goes back to 0,
                // Holiday becomes 1 and every shift id becomes 3, the same result IsHoliday gives.
                // LeaveType, LeaveDuration, LeaveStatus and LeaveRemarks stay filled from the
                // leave row.
                if (objMultiShiftAttendanceLogs.LeaveTypeId == 1)
                {
                    objMultiShiftAttendanceLogs.IsOnRestrictedHoliday = true;
                    objMultiShiftAttendanceLogs.IsOnLeave = 0;
                    objMultiShiftAttendanceLogs.Holiday = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId1 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId2 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId3 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId4 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId5 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId6 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId7 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId8 = 3;
                    objMultiShiftAttendanceLogs.MultiShiftId9 = 3;
                }
                // Type 2 turns the leave into a comp-off: IsOnCompOff becomes 1, IsOnLeave goes
                // back to 0 and every shift id becomes 1. Any other type id keeps IsOnLeave at 1
                // and leaves the shift ids as earlier steps set them.
                if (objMultiShiftAttendanceLogs.LeaveTypeId == 2)
                {
                    objMultiShiftAttendanceLogs.IsOnCompOff = 1;
                    objMultiShiftAttendanceLogs.IsOnLeave = 0;
                    objMultiShiftAttendanceLogs.MultiShiftId1 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId2 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId3 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId4 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId5 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId6 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId7 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId8 = 1;
                    objMultiShiftAttendanceLogs.MultiShiftId9 = 1;
                }
            }
        }
        #endregion

        #region IsonSpecialOff
        /// <summary>
        /// Marks the record when a special-entry row for this employee covers the attendance date.
        /// Unlike the other checks, AttendanceDate is placed into the filter as it stands, without
        /// Convert.ToDateTime. This method does not change any shift ids or device ids.
        /// </summary>
        public void IsOnSpecialOff(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            DataRow[] SpecialOff = Global_EmployeeSpecialDetails.Select("EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId + " and '" + objMultiShiftAttendanceLogs.AttendanceDate + "'>=SpecialEntryDate and '" + objMultiShiftAttendanceLogs.AttendanceDate + "'<=ToDate");
            // As in IsOnLeave, only the first matching row is read when several ranges overlap the
            // date.
            if (SpecialOff.Length > 0)
            {
                objMultiShiftAttendanceLogs.IsonSpecialOff = 1;
                // A database null comes back as DBNull.Value, not null, and its ToString() is "",
                // so the empty-string test is what skips it. When it is skipped,
                // SpecialOffDuration keeps its earlier value, because IntializeAttendancelogs does
                // not reset it.
                if (SpecialOff[0]["Duration"] != null && SpecialOff[0]["Duration"].ToString() != "")
                {
                    objMultiShiftAttendanceLogs.SpecialOffDuration = Convert.ToInt32(SpecialOff[0]["Duration"].ToString());
                }
                objMultiShiftAttendanceLogs.SpecialOffRemark = SpecialOff[0]["Remarks"].ToString();
                // The special-off remark is copied over the record's general Remarks, which
                // replaces any text already stored there.
                objMultiShiftAttendanceLogs.Remarks = objMultiShiftAttendanceLogs.SpecialOffRemark;
            }
        }
        #endregion
    }
}
