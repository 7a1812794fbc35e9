/*
 * Works out how one employee's attendance day is classified, filling an AttendanceLogs record from
 * in-memory DataTables and App_* settings held by the shared CalculateAttendance state. IsHoliday,
 * IsWeeklyOff, IsOnLeave and IsOnSpecialOff each check one source and set flags, ShiftId and
 * cleared P1/P2/P3 statuses on the record. IsWeeklyOff does nothing once Holiday is set, so it has
 * to run after IsHoliday for a holiday to win over a weekly off. SetP1P2P3Status reads the flags
 * the other checks set, so it runs after them. IsOnLeave also writes the shared half-day shift
 * window fields, and IsOnSpecialOff can insert in and out punches into DeviceLogs.
 */
using eTimeMate;
using ralroNor.ClassObj;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        private void Message(string message)
        {
        }

        private void WriteLog(String Message)
        {
        }

        private void WriteLog2(String message)
        {
        }

        private void WriteLog3(String Error)
        {
        }
        /// <summary>
        /// Replaces only the first match and returns the text unchanged when search is absent, e.g.
        /// ReplaceFirst("a-b-c", "-", "+") finds pos 1 and returns "a+b-c". An empty search is
        /// found at 0, so replace is simply put in front of the text.
        /// </summary>
        public string ReplaceFirst(string text, string search, string replace)
        {
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        /// <summary>
        /// Sets the per-session statuses: P1 covers punches up to the first break, P2 covers
        /// punches after it, and P3 is used only when two breaks are set. The whole-day checks at
        /// the end run after the per-half results and overwrite them.
        /// </summary>
        public void SetP1P2P3Status(AttendanceLogs objAttendanceLogs)
        {
            List<DateTime> PunchList;
            try
            {
                PunchList = new List<DateTime>();
                if (App_Shift_Break1 == true)
                {
                    PunchList = new List<DateTime>();
                    // The first-half window opens PunchBeginDuration minutes before the shift
                    // begins and closes at Break1BeginTime inclusive, e.g. begin 09:00 and
                    // duration 30 accept punches from 08:30 up to the break start.
                    PunchList = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => PunchDate >= App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration)
                           && (PunchDate <= App_Shift_Break1BeginTime));
                    // A Session1 leave outranks any punches. With no leave and no punch, only a
                    // weekly off gives "WO". Otherwise P1Status keeps whatever value it already
                    // had.
                    if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.ApplicableSession == "Session1")
                        objAttendanceLogs.P1Status = objAttendanceLogs.LeaveType;
                    else if (PunchList.Count > 0)
                        objAttendanceLogs.P1Status = "P";
                    else if (objAttendanceLogs.WeeklyOff == 1 && PunchList.Count == 0)
                        objAttendanceLogs.P1Status = "WO";
                    PunchList = new List<DateTime>();
                    // The two end-time tests together accept every punch after Break1BeginTime, so
                    // this half has no upper bound. A punch exactly at the break start counts only
                    // for the first half.
                    PunchList = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => PunchDate > App_Shift_Break1BeginTime
                            && (PunchDate <= App_Shift_EndTime|| PunchDate > App_Shift_EndTime));
                    // Same precedence as the first half, but for leave that applies to Session2.
                    if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.ApplicableSession == "Session2")
                        objAttendanceLogs.P2Status = objAttendanceLogs.LeaveType;
                    else if (PunchList.Count > 0)
                        objAttendanceLogs.P2Status = "P";
                    else if (objAttendanceLogs.WeeklyOff == 1 && PunchList.Count == 0)
                        objAttendanceLogs.P2Status = "WO";



                }

                // P3 becomes "P" when the day's StatusCode is "P". An approved Out of Station
                // special off then replaces it with "P(OD)".
                if (App_Shift_Break1 == true && App_Shift_Break2 == true)
                {
                    if (objAttendanceLogs.StatusCode == "P")
                        objAttendanceLogs.P3Status = "P";


                    if (Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff))
                    {
                        if (objAttendanceLogs.OutDoorType == "Out of Station")
                        {
                            objAttendanceLogs.P3Status = "P(OD)";
                        }
                    }

                }

                // An if/else chain in which the first matching case wins for all three sessions.
                // Out of Station comes before Absent, which comes before weekly off, holiday and
                // leave. For example, a day with Absent = 1 and WeeklyOff = 1 ends up "A" in every
                // session.
                if (Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) && objAttendanceLogs.OutDoorType == "Out of Station")
                {
                    objAttendanceLogs.P1Status = "P(OD)";
                    objAttendanceLogs.P2Status = "P(OD)";
                    objAttendanceLogs.P3Status = "P(OD)";
                }
                else if (objAttendanceLogs.Absent == 1)
                {
                    objAttendanceLogs.P1Status = "A";
                    objAttendanceLogs.P2Status = "A";
                    objAttendanceLogs.P3Status = "A";

                }
                else if (objAttendanceLogs.WeeklyOff == 1 && objAttendanceLogs.Present == 0)
                {
                    objAttendanceLogs.P1Status = "WO";
                    objAttendanceLogs.P2Status = "WO";
                    objAttendanceLogs.P3Status = "WO";

                }
                else if (objAttendanceLogs.Holiday == 1 && objAttendanceLogs.Present == 0)
                {
                    objAttendanceLogs.P1Status = "HO";
                    objAttendanceLogs.P2Status = "HO";
                    objAttendanceLogs.P3Status = "HO";

                }
                else if (objAttendanceLogs.IsOnLeave == 1 && objAttendanceLogs.Present == 0)
                {
                    objAttendanceLogs.P1Status = objAttendanceLogs.LeaveType;
                    objAttendanceLogs.P2Status = objAttendanceLogs.LeaveType;
                    objAttendanceLogs.P3Status = objAttendanceLogs.LeaveType;

                }



            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks for a mandatory holiday in two passes. It first looks for a row that applies to
        /// no holiday group, then, if groups are enabled, for the employee's own group. Rows with
        /// CompanyId 0 match every company.
        /// </summary>
        public void IsHoliday(AttendanceLogs objAttendanceLogs)
        {
            DataTable dtHoliday = Master_HolidayDetails;
            DataRow[] drHoliday;
            // HolidayDate is compared against the DateTime's default current-culture string here,
            // while the group query formats the date as yyyy-MM-dd. The stored column text must
            // match the format each query uses.
            drHoliday = dtHoliday.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId.ToString() + ") and HolidayGroupId=0");
            if (drHoliday.Length > 0)
            {
                // Marks the day as a holiday and blanks the session statuses so that
                // SetP1P2P3Status can assign "HO" later.
                objAttendanceLogs.Holiday = 1;
                objAttendanceLogs.ShiftId = 4;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";


            }
            else
            {
                // The group lookup runs only when the first pass found nothing and the
                // optional-holiday setting is "HolidayGroup".
                if (App_MasterSettings_OptionalHolidayType == "HolidayGroup")
                {
                    DataTable dtHolidayGroup = Master_HolidayDetails;
                    DataRow[] drHolidayGroup;
                    drHolidayGroup = dtHolidayGroup.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + "' and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId.ToString() + ") and HolidayGroupId=" + App_Employee_HolidayGroup);
                    if (drHolidayGroup.Length > 0)
                    {
                        objAttendanceLogs.Holiday = 1;
                        objAttendanceLogs.ShiftId = 4;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }
                }


            }
        }

        /// <summary>
        /// Tries each weekly-off source in turn and stops at the first match: category day 1,
        /// category day 2 limited to certain weeks of the month, the employee's shift assignments,
        /// the department's shift for the date, then the shift rotation. All of this is skipped
        /// when the day is already a holiday.
        /// </summary>
        public void IsWeeklyOff(AttendanceLogs objAttendanceLogs)
        {
            if (objAttendanceLogs.Holiday == 0)
            {
                if (App_Category_IsWeeklyOff1)
                {
                    // DayOfWeek.ToString() gives the English day name such as "Saturday", so the
                    // category setting must hold names in that form.
                    if (Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Category_WeeklyOff1Day)
                    {
                        objAttendanceLogs.WeeklyOff = 1;
                        objAttendanceLogs.ShiftId = 1;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                        return;
                    }
                }
                if (App_Category_IsWeeklyOff2)
                {
                    if (Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Category_WeeklyOff2Day)
                    {
                        // The week-of-month number from GetDateForWeekDay must appear in
                        // App_Category_WeeklyOff2days. For example, Saturday the 10th gives "2",
                        // so it is an off only if the setting includes "2".
                        if (App_Category_WeeklyOff2days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                        {
                            objAttendanceLogs.WeeklyOff = 1;
                            objAttendanceLogs.ShiftId = 1;
                            objAttendanceLogs.P1Status = "";
                            objAttendanceLogs.P2Status = "";
                            objAttendanceLogs.P3Status = "";
                            return;
                        }

                    }
                }

                DataRow[] drEmployeeShift;
                // Employee shift rows match when the date falls between ShiftDate and ToDate,
                // while department rows must match the exact date. In both cases only ShiftId 1
                // rows count.
                drEmployeeShift = Employee_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");
                DataRow[] drDepartmentShift;
                drDepartmentShift = Employee_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");

                if (drEmployeeShift.Length > 0)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";

                }
                else if (drDepartmentShift.Length > 0)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
                else if (App_Employee_ShiftRotationMasterId > 0)
                {

                    DataTable dtShiftRotationMasterShift = Master_ShiftRotationMasterShiftDetails;
                    DataRow[] drShiftRotationMasterShift;
                    drShiftRotationMasterShift = dtShiftRotationMasterShift.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1 and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId.ToString());

                    if (drShiftRotationMasterShift.Length > 0)
                    {
                        objAttendanceLogs.WeeklyOff = 1;
                        objAttendanceLogs.ShiftId = 1;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }
                }

            }


        }
        /// <summary>
        /// Returns which 7-day block of the month the date falls in. This equals the occurrence
        /// number of its weekday, because the nth Saturday always falls in days 7n-6 to 7n. For
        /// example, the 15th gives "3", and the 29th to 31st give "5".
        /// </summary>
        private string GetDateForWeekDay(DateTime dtSat)
        {
            if (dtSat.Day >= 1 && dtSat.Day <= 7)
                return "1";
            else if (dtSat.Day >= 8 && dtSat.Day <= 14)
                return "2";
            else if (dtSat.Day >= 15 && dtSat.Day <= 21)
                return "3";
            else if (dtSat.Day >= 22 && dtSat.Day <= 28)
                return "4";
            else
                return "5";
        }

        /// <summary>
        /// Looks up a leave that covers the date, skipping rows whose remarks contain "Auto Deduct
        /// Leave". It fills the record from the first such row, but only if that row's leave type
        /// exists in the leave-type master; otherwise the record is left untouched.
        /// </summary>
        public void IsOnLeave(AttendanceLogs objAttendanceLogs)
        {


            DataRow[] drLeaveDetails;
            // The date is placed into the filter as a current-culture DateTime string, so
            // LeaveDate and ToDate must compare correctly against that text.
            drLeaveDetails = Employee_EmployeeLeaveDetails.Select("LeaveDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and Remarks Not LIKE '%Auto Deduct Leave%'");

            if (drLeaveDetails.Length > 0)
            {
                DataRow[] dr = Master_LeaveTypeDetails.Select("LeaveTypeId=" + Convert.ToInt32(drLeaveDetails[0]["LeaveTypeId"]));
                if (dr.Length > 0)
                {
                    objAttendanceLogs.IsOnLeave = 1;
                    objAttendanceLogs.LeaveTypeId = Convert.ToInt32(drLeaveDetails[0]["LeaveTypeId"]);
                    string LeaveTypeCode;
                    LeaveTypeCode = Convert.ToString(dr[0]["LeaveTypeCode"]);
                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                    // LeaveDuration must hold integer text. Convert.ToInt32 throws on anything
                    // else, and nothing in this method catches the exception.
                    objAttendanceLogs.LeaveDuration = Convert.ToInt32(drLeaveDetails[0]["LeaveDuration"].ToString());
                    objAttendanceLogs.LeaveStatus = drLeaveDetails[0]["LeaveStatus"].ToString();
                    objAttendanceLogs.ApplicableSession = drLeaveDetails[0]["ApplicableSession"].ToString();
                    objAttendanceLogs.LeaveRemarks = drLeaveDetails[0]["Remarks"].ToString();
                    objAttendanceLogs.Remarks = objAttendanceLogs.LeaveRemarks;
                    objAttendanceLogs.InDeviceId = 1;
                    objAttendanceLogs.OutDeviceId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";

                    // When several leave rows cover the date, LeaveStatus becomes their summed
                    // fraction, capped at 1. For example, two rows of 0.5 each give "1". Any
                    // loss-of-pay row overrides LeaveTypeId, and when there are several the last
                    // one wins.
                    if (drLeaveDetails.Length > 1)
                    {
                        double TotalLeaveCount = 0;

                        foreach (DataRow row in drLeaveDetails)
                        {

                            var LeaveTypeId = row["LeaveTypeId"].ToString();
                            LeaveTypeManagement objLeaveType = new LeaveTypeManagement();
                            bool IsLossOfPayLeave = objLeaveType.IsLossOfPayLeave(LeaveTypeId);
                            if (IsLossOfPayLeave == true)
                            {
                                objAttendanceLogs.LeaveStatus = row["LeaveStatus"].ToString();
                                objAttendanceLogs.LeaveTypeId = Convert.ToInt32(row["LeaveTypeId"]);
                            }
                            TotalLeaveCount = TotalLeaveCount + Convert.ToDouble(row["LeaveStatus"]);
                        }
                        if (TotalLeaveCount > 1)
                            TotalLeaveCount = 1;
                        objAttendanceLogs.LeaveStatus = TotalLeaveCount.ToString();


                    }

                    // The half-day window is set only when LeaveStatus is exactly the text ".50".
                    // A value produced by the sum above is written by double.ToString, which gives
                    // forms such as "0.5" instead.
                    if (objAttendanceLogs.LeaveStatus == ".50")
                    {
                        var drShift = Master_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId).FirstOrDefault();
                        if (drShift != null)
                        {
                            var HalfDayStartFrom = drShift["HalfDayStartFrom"].ToString();

                            // A HalfDayStartFrom of "00:00" means the shift has no split point, so
                            // the full shift times are used.
                            if (HalfDayStartFrom == "00:00")
                            {
                                App_Shift_BeginTimeHalfDayLeave = App_Shift_BeginTime;
                                App_Shift_EndTimeHalfDayLeave = App_Shift_EndTime;
                            }
                            else
                            {
                                // A Session1 leave moves the working window to start at
                                // HalfDayStartFrom, and a Session2 leave ends it there. For
                                // example, with a split at 13:30 and Session1 leave, the window
                                // runs from 13:30 to the shift end.
                                if (objAttendanceLogs.ApplicableSession == "Session1")
                                {
                                    App_Shift_BeginTimeHalfDayLeave = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["HalfDayStartFrom"].ToString());
                                    App_Shift_EndTimeHalfDayLeave = App_Shift_EndTime;

                                }
                                else if (objAttendanceLogs.ApplicableSession == "Session2")
                                {
                                    App_Shift_BeginTimeHalfDayLeave = App_Shift_BeginTime;
                                    App_Shift_EndTimeHalfDayLeave = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift["HalfDayStartFrom"].ToString());
                                }
                                else
                                {
                                    App_Shift_BeginTimeHalfDayLeave = App_Shift_BeginTime;
                                    App_Shift_EndTimeHalfDayLeave = App_Shift_EndTime;
                                }
                            }
                        }
                        else
                        {
                            App_Shift_BeginTimeHalfDayLeave = App_Shift_BeginTime;
                            App_Shift_EndTimeHalfDayLeave = App_Shift_EndTime;
                        }
                    }

                    // Leave type 1 is recorded as a restricted holiday: IsOnLeave is cleared and
                    // Holiday is set, so the later checks treat the day as a holiday. This test
                    // uses LeaveTypeId after any loss-of-pay override.
                    if (objAttendanceLogs.LeaveTypeId == 1)
                    {

                        objAttendanceLogs.IsOnRestrictedHoliday = 1;
                        objAttendanceLogs.IsOnLeave = 0;

                        objAttendanceLogs.Holiday = 1;
                        objAttendanceLogs.ShiftId = 4;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";

                    }

                    // Leave type 2 is recorded as a comp off: IsOnLeave is cleared and the shift
                    // is switched to ShiftId 3.
                    if (objAttendanceLogs.LeaveTypeId == 2)
                    {


                        objAttendanceLogs.IsOnCompOff = 1;
                        objAttendanceLogs.IsOnLeave = 0;

                        objAttendanceLogs.ShiftId = 3;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }


                }

            }
        }

        /// <summary>
        /// Applies an outdoor or special entry that covers the date. For approved entries that are
        /// not Out of Station, it also records synthetic in and out punches, which the punch-based
        /// calculation then reads like device logs.
        /// </summary>
        public void IsOnSpecialOff(AttendanceLogs objAttendanceLogs)
        {

            DataRow[] dr;
            // The date bounds are tested by comparing the quoted AttendanceDate text against the
            // column values inside the DataTable expression.
            dr = Employee_EmployeeSpecialDetails.Select("EmployeeId=" + objAttendanceLogs.EmployeeId + " and '" + objAttendanceLogs.AttendanceDate + "'>=SpecialEntryDate and '" + objAttendanceLogs.AttendanceDate + "'<=ToDate");
            if (dr.Length > 0)
            {
                objAttendanceLogs.IsonSpecialOff = 1;
                // Duration is optional. When it is blank, SpecialOffDuration keeps its previous
                // value.
                if (dr[0]["Duration"] != null && dr[0]["Duration"].ToString() != "")
                {
                    objAttendanceLogs.SpecialOffDuration = Convert.ToInt32(dr[0]["Duration"].ToString());
                }
                objAttendanceLogs.SpecialOffRemark = dr[0]["Remarks"].ToString();
                objAttendanceLogs.OutDoorType = dr[0]["OutDoorType"].ToString();

                objAttendanceLogs.Remarks = objAttendanceLogs.SpecialOffRemark;

                // A blank OutDoorType defaults to "Official", which means approved entries without
                // a type get punches inserted.
                if (string.IsNullOrWhiteSpace(objAttendanceLogs.OutDoorType))
                    objAttendanceLogs.OutDoorType = "Official";
                DataRow specialOffDetails = dr[0];
                if (Convert.ToBoolean(specialOffDetails["IsApproved"]) == true)
                {
                    // Out of Station entries get no punches, because SetP1P2P3Status marks them
                    // "P(OD)" directly.
                    if (objAttendanceLogs.OutDoorType != "Out of Station")
                    {
                        string beginTime;
                        // Begin and end times are joined onto the attendance date and reformatted
                        // as invariant yyyy-MM-dd HH:mm:ss, to be used between # delimiters as
                        // date literals in the queries below.
                        beginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + specialOffDetails["BeginTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        string EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + specialOffDetails["EndTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        // Single quotes are doubled so that the values sit inside the quoted SQL
                        // string literals.
                        string employeeCode = (App_Employee_EmployeeCodeInDevice ?? "").Replace("'", "''");
                        string duration = specialOffDetails["Duration"].ToString().Replace("'", "''");
                        string remarks = specialOffDetails["Remarks"].ToString().Replace("'", "''");
                        int DataExists;
                        // Each punch is inserted only when no DeviceId 2 row exists yet for the
                        // same user and exact time. This means repeated calculations for the same
                        // day do not create duplicate punches.
                        String strSelect = "select count(*) from DeviceLogs where userId='" + employeeCode + "'  and LogDate=#" + beginTime + "# and DeviceId=2";
                        DataExists = eTime_ExecuteScalarInt(strSelect);
                        string strInsert = string.Empty;
                        if (DataExists == 0)
                        {
                            // The begin time is stored as an "in" punch, with today's date as the
                            // download date.
                            strInsert = "insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,AttDirection,Direction,Duration,Remarks) values(#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,'2','" + employeeCode + "',#" + beginTime + "#,'in','in','" + duration + "','" + remarks + "')";
                            eTime_ExecuteNonQuery(strInsert);
                        }
                        strSelect = "select count(*) from DeviceLogs where userId='" + employeeCode + "'  and LogDate=#" + EndTime + "# and DeviceId=2";
                        DataExists = eTime_ExecuteScalarInt(strSelect);
                        if (DataExists == 0)
                        {
                            // The end time is stored as the matching "out" punch, checked for
                            // duplicates separately from the in punch.
                            strInsert = "insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,AttDirection,Direction,Duration,Remarks) values(#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,'2','" + employeeCode + "',#" + EndTime + "#,'out','out','" + duration + "','" + remarks + "')";
                            eTime_ExecuteNonQuery(strInsert);
                        }
                    }
                }
            }
        }

    }
}
