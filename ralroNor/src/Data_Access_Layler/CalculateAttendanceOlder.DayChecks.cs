/*
 * Decides what kind of day an attendance record describes and fills in its per-session presence
 * flags, changing the AttendanceLogs object in place. The holiday, weekly off, leave and special
 * off checks each query in-memory DataTables with DataTable.Select filters built from the
 * attendance date and employee settings. On a match they set flags and a ShiftId and blank the P1,
 * P2 and P3 statuses. A half day leave also rewrites the shared App_Shift_* begin, end and grace
 * fields, so any later step that reads them, such as SetP1P2P3Status, sees the shortened shift.
 * SetP1P2P3Status marks each session present or absent from the calculation punches that fall
 * between the shift's break boundaries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// This Class Provide the Facility to Calculate AttendanceLog From shift 
    /// It Provide the Punches and Calculate the overtime and worktime for employee
    /// </summary>
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        //--------------------------------------------------------------------------
        #region  /// This Procedure Sets the P1,P2,P3 Status of Work
        /// <summary>
        /// This Procedure is used to get the P1,P2,P3 statuses of the work Hours 
        /// </summary>
        public void SetP1P2P3Status(AttendanceLogs objAttendanceLogs)
        {
            List<DateTime> lstP1P2P3Punches = new List<DateTime>();

            #region  Shift Break1
            // Session 1 runs up to the first break. When BeginTime is not later than
            // Break1BeginTime, the two-part filter reduces to every punch at or before
            // Break1BeginTime, so an early punch still counts.
            if (App_Shift_Break1)
            {
                lstP1P2P3Punches = new List<DateTime>();
                lstP1P2P3Punches = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => PunchDate <= App_Shift_BeginTime || (PunchDate >= App_Shift_BeginTime && PunchDate <= App_Shift_Break1BeginTime));
                if (lstP1P2P3Punches.Count > 0)
                {
                    objAttendanceLogs.P1Status = "P";
                }
                else
                {
                    objAttendanceLogs.P1Status = "A";
                }
            }
            else
            {
                // Without a first break there are no session bounds, so P1 follows the day status.
                // Only P, HP and WOP mark it present; any other code leaves P1 as it was rather
                // than setting it to A.
                if (objAttendanceLogs.StatusCode == "P" || objAttendanceLogs.StatusCode == "HP" || objAttendanceLogs.StatusCode == "WOP")
                {
                    objAttendanceLogs.P1Status = "P";
                }
            }
            #endregion

            #region  Shift Break2
            // Session 2 lies between the two breaks, so it is checked against punches only when
            // both breaks exist. For example, with Break1 ending at 13:30 and Break2 starting at
            // 16:00, a 14:10 punch makes P2 present.
            if (App_Shift_Break1 && App_Shift_Break2)
            {
                lstP1P2P3Punches = new List<DateTime>();
                lstP1P2P3Punches = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => PunchDate >= App_Shift_Break1EndTime && PunchDate <= App_Shift_Break2BeginTime);
                if (lstP1P2P3Punches.Count > 0)
                {
                    objAttendanceLogs.P2Status = "P";
                }
                else
                {
                    objAttendanceLogs.P2Status = "A";
                }
            }
            else
            {
                if (objAttendanceLogs.StatusCode == "P" || objAttendanceLogs.StatusCode == "HP" || objAttendanceLogs.StatusCode == "WOP")
                {
                    objAttendanceLogs.P2Status = "P";
                }
            }
            #endregion

            #region  Shift Break3
            // Session 3 depends only on the second break. When Break2EndTime is not after EndTime,
            // its filter reduces to punches at or after Break2EndTime, including those past
            // EndTime, so a late out punch still counts.
            if (App_Shift_Break2)
            {
                lstP1P2P3Punches = new List<DateTime>();
                lstP1P2P3Punches = objAttendanceLogs.AttCalculationPunch.FindAll(PunchDate => PunchDate >= App_Shift_EndTime || (PunchDate >= App_Shift_Break2EndTime && PunchDate <= App_Shift_EndTime));
                if (lstP1P2P3Punches.Count > 0)
                {
                    objAttendanceLogs.P3Status = "P";
                }
                else
                {
                    objAttendanceLogs.P3Status = "A";
                }
            }
            else
            {
                if (objAttendanceLogs.StatusCode == "P" || objAttendanceLogs.StatusCode == "HP" || objAttendanceLogs.StatusCode == "WOP")
                {
                    objAttendanceLogs.P3Status = "P";
                }
            }
            #endregion

        }

        #endregion

        //--------------------------------------------------------------------------------

        #region  /// This Procedure Checks Current day is Holiday

        public void IsHoliday(AttendanceLogs objAttendanceLogs)
        {                        
            // Company-wide mandatory holidays are looked up first: HolidayGroupId 0, for either
            // company 0 or the employee's company.
            DataRow[] dr1 = Global_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId + ") and HolidayGroupId=0");

            // A match makes the day a holiday with ShiftId 4 and blanks the session statuses, so
            // no P or A value set earlier remains.
            if (dr1.Length > 0)
            {
                objAttendanceLogs.Holiday = 1;
                objAttendanceLogs.ShiftId = 4;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";
            }
            else
            {
                // Group-specific holidays are looked up only when the master setting selects
                // HolidayGroup; here the date is formatted as yyyy-MM-dd and the employee's
                // HolidayGroup replaces group 0. If neither lookup matches, the record is left
                // untouched.
                if (App_MasterSettings_OptionalHolidayType == "HolidayGroup")
                {
                    DataRow[] dr2 = Global_HolidayDetails.Select("HolidayDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + "' and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + App_Employee_CompanyId + ") and HolidayGroupId=" + App_Employee_HolidayGroup);

                    if (dr2.Length > 0)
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

        #endregion

        #region  /// This Procedure Checks Current day is weekly off

        /// <summary>
        /// 	if Weekly Off 1 Or Weekly Off 2 Is Applicable
        ///     Then if Day Is WeekOff 1 or Weekly Off 2 Day  Mark Day As Weekly Off
        /// </summary>
        /// <param name="objAttendanceLogs"></param>
        public void IsWeeklyOff(AttendanceLogs objAttendanceLogs)
        {            
            // The checks run in a fixed order and the first match returns, so a configured weekly
            // off day takes precedence over the shift tables checked below.
            if (App_Category_IsWeeklyOff1)
            {
                // DayOfWeek.ToString() gives the English day name, e.g. "Sunday", so WeeklyOff1Day
                // must hold exactly that spelling to match.
                if ((Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek).ToString() == App_Category_WeeklyOff1Day)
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
                // The second weekly off needs both the day name and the week-of-month number from
                // GetDateForWeekDay to match. For example, Saturday the 10th gives "2", so that
                // day is off only if WeeklyOff2days contains "2".
                if ((Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek).ToString() == App_Category_WeeklyOff2Day && App_Category_WeeklyOff2days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                    return;
                }
            }

            // Failing the category checks, ShiftId 1 in a shift table also marks the day off. An
            // employee shift range covering the date is checked first, then a department shift on
            // that exact date.
            DataRow[] dr5 = Local_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");
            DataRow[] dr6 = Local_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1");
            if (dr5.Length > 0)
            {
                objAttendanceLogs.WeeklyOff = 1;
                objAttendanceLogs.ShiftId = 1;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";
            }
            else if (dr6.Length > 0)
            {
                objAttendanceLogs.WeeklyOff = 1;
                objAttendanceLogs.ShiftId = 1;
                objAttendanceLogs.P1Status = "";
                objAttendanceLogs.P2Status = "";
                objAttendanceLogs.P3Status = "";
            }
            else if (App_Employee_ShiftRotationMasterId > 0)
            {
                // The rotation table is queried only when the employee has a rotation master, and
                // only rows of that master with ShiftId 1 on this date count.
                DataRow[] dr9 = Global_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId=1 and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId);

                if (dr9.Length > 0)
                {
                    objAttendanceLogs.WeeklyOff = 1;
                    objAttendanceLogs.ShiftId = 1;
                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";
                }
            }
        }

        #endregion

        #region ///Calculate The number of week off for the given Date

        /// <summary>
        /// Provides weekoff day number For Date
        /// </summary>
        /// <param name="dtSat"></param>
        /// <returns></returns>
        private string GetDateForWeekDay(DateTime dtSat)
        {
            // Groups the day of the month into seven-day blocks counted from the 1st, not into
            // calendar weeks: days 1–7 give "1", 8–14 "2", 15–21 "3" and 22–28 "4", while 29–31
            // fall through to "5". For example, the 23rd returns "4". The result is a string so it
            // can be matched against WeeklyOff2days.
            if (dtSat.Day >= 1 && dtSat.Day <= 7)
            {
                return "1";
            }
            else if (dtSat.Day >= 8 && dtSat.Day <= 14)
            {
                return "2";
            }
            else if (dtSat.Day >= 15 && dtSat.Day <= 21)
            {
                return "3";
            }
            else if (dtSat.Day >= 22 && dtSat.Day <= 28)
            {
                return "4";
            }
            else
            {
                return "5";
            }
        }
        #endregion

        #region  /// This Procedure Checks Current day is Leave
        /// <summary>
        /// Marks the day as leave, restricted holiday or comp off and,
        /// for a half day leave, adjusts the shift timings to the remaining session.
        /// </summary>
        /// <param name="objAttendanceLogs"></param>
        public void IsOnLeave(AttendanceLogs objAttendanceLogs)
        {                                                  
            DataRow[] dr2 = null;

            // Takes leave rows whose range covers the date, skipping any whose Remarks contain
            // Auto Deduct Leave; only the first matching row is used below.
            dr2 = Local_EmployeeLeaveDetails.Select("LeaveDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and Remarks Not LIKE '%Auto Deduct Leave%'");

            if (dr2.Length > 0)
            {
                // The leave type must exist in Global_LeaveTypeDetails; if it does not, nothing on
                // the record is changed.
                DataRow dr1 = Global_LeaveTypeDetails.Select("LeaveTypeId=" + Convert.ToInt32(dr2[0]["LeaveTypeId"])).FirstOrDefault();

                // Title: change Value of Restricted Holiday
                // Purpose: to Stop Cut of Leave from Balance If the Code Is Restricted Holiday

                if (dr1 != null)
                {
                    objAttendanceLogs.IsOnLeave = 1;
                    objAttendanceLogs.LeaveTypeId = Convert.ToInt32(dr2[0]["LeaveTypeId"]);
                    String LeaveTypeCode = Convert.ToString(dr1["LeaveTypeCode"]);
                    objAttendanceLogs.LeaveType = LeaveTypeCode;
                    objAttendanceLogs.LeaveDuration = Convert.ToInt32(dr2[0]["LeaveDuration"].ToString());
                    objAttendanceLogs.LeaveStatus = dr2[0]["LeaveStatus"].ToString();
                    objAttendanceLogs.ApplicableSession = dr2[0]["ApplicableSession"].ToString();
                    objAttendanceLogs.LeaveRemarks = dr2[0]["Remarks"].ToString();
                    objAttendanceLogs.Remarks = objAttendanceLogs.LeaveRemarks;

                    objAttendanceLogs.InDeviceId = 1;
                    objAttendanceLogs.OutDeviceId = 1;

                    objAttendanceLogs.P1Status = "";
                    objAttendanceLogs.P2Status = "";
                    objAttendanceLogs.P3Status = "";

                    // A LeaveStatus of ".50" marks a half day, and the shift bounds are then cut
                    // down to the session the employee still works.
                    if (objAttendanceLogs.LeaveStatus == ".50")
                    {
                        // With auto shift on and at least one punch, the shift is chosen from all
                        // rows of Global_ShiftDetails rather than taken as assigned.
                        if (App_MasterSettings_IsAutoShift && objAttCalculationPunchDataView.Count > 0)
                        {
                            List<double> lstMinuteMinimum = new List<double>();
                            double Min = 0;
                            // Only the first row's LogDate serves as the reference punch for
                            // choosing the nearest shift.
                            string Punchdate = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                            foreach (DataRow drShift in Global_ShiftDetails.Rows)
                            {
                                string ShiftDate = "";
                                // With a Session1 leave the employee works the second half, so
                                // each shift is compared by its HalfDayStartFrom; with Session2 it
                                // is compared by its BeginTime.
                                if (objAttendanceLogs.ApplicableSession == "Session1")
                                {
                                    ShiftDate = objAttendanceLogs.AttendanceDate + " " + drShift["HalfDayStartFrom"];
                                }
                                else if (objAttendanceLogs.ApplicableSession == "Session2")
                                {
                                    ShiftDate = objAttendanceLogs.AttendanceDate + " " + drShift["BeginTime"];
                                }
                                double MinuteDiffrence = CommonFunction.DateDiff(DateInterval.Minute, Punchdate, ShiftDate);
                                lstMinuteMinimum.Add(Math.Abs(MinuteDiffrence));
                            }
                            Min = lstMinuteMinimum.Min();
                            // IndexOf returns the first of equal minima, so on a tie the earlier
                            // shift row wins. For example, differences of 30, 10 and 10 select row
                            // index 1.
                            int nextMinutDiff = lstMinuteMinimum.IndexOf(Min);
                            DataRow drShift1 = Global_ShiftDetails.Rows[nextMinutDiff];
                            // These writes replace the shared shift fields, so later steps that
                            // read App_Shift_* use the chosen shift.
                            App_Shift_ShiftId = Convert.ToInt16(drShift1["ShiftId"]);
                            if (objAttendanceLogs.ApplicableSession == "Session1")
                            {
                                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift1["HalfDayStartFrom"].ToString());
                                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift1["EndTime"].ToString());
                                // Here the half day grace replaces the normal grace whether or not
                                // IsGraceTimeApplicable is set.
                                App_Shift_GraceTime = Convert.ToInt16(drShift1["HalfDayGraceTime"]);
                            }
                            else if (objAttendanceLogs.ApplicableSession == "Session2")
                            {
                                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift1["BeginTime"].ToString());
                                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift1["HalfDayStartFrom"].ToString());
                                App_Shift_GraceTime = Convert.ToInt16(drShift1["HalfDayGraceTime"]);
                            }
                        }
                        else if (objAttendanceLogs.ApplicableSession == "Session1" && App_Shift_HalfDayStartFrom > Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 00:00"))
                        {
                            // Without auto shift, the assigned shift is trimmed only when
                            // HalfDayStartFrom falls after midnight of the attendance date;
                            // otherwise the bounds stay as they are. A Session1 leave moves the
                            // start to the half day boundary.
                            App_Shift_BeginTime = App_Shift_HalfDayStartFrom;
                            // Half day grace is used only when grace applies to the shift;
                            // otherwise the existing grace time is kept.
                            if (App_Shift_IsGraceTimeApplicable)
                            {
                                App_Shift_GraceTime = App_Shift_HalfDayGraceTime;
                            }
                        }
                        else if (objAttendanceLogs.ApplicableSession == "Session2" && App_Shift_HalfDayStartFrom > Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 00:00"))
                        {
                            // With a Session2 leave the shift now ends at the boundary.
                            App_Shift_EndTime = App_Shift_HalfDayStartFrom;
                            if (App_Shift_IsGraceTimeApplicable)
                            {
                                App_Shift_GraceTime = App_Shift_HalfDayGraceTime;
                            }
                        }
                    }

                    //Leave =1 "Restricted Holiday"
                    if (objAttendanceLogs.LeaveTypeId == 1)
                    {
                        objAttendanceLogs.IsOnRestrictedHoliday = 1;
                        //Stop Cut of Leave from Balance If the Code Is Restricted Holiday
                        objAttendanceLogs.IsOnLeave = 0;
                        // The day now looks like a holiday to later steps, with the same Holiday
                        // flag and ShiftId 4 that IsHoliday sets; the half day shift changes above
                        // have already been applied.
                        objAttendanceLogs.Holiday = 1;

                        objAttendanceLogs.ShiftId = 4;
                        objAttendanceLogs.P1Status = "";
                        objAttendanceLogs.P2Status = "";
                        objAttendanceLogs.P3Status = "";
                    }

                    //Leave =Comp OFF
                    if (objAttendanceLogs.LeaveTypeId == 2)
                    {
                        // LeaveTypeId 2 becomes a comp off: IsOnLeave is reset so the day is not
                        // counted as leave, and ShiftId 3 is set. Both special types keep the
                        // leave type, duration and remark fields filled above.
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
        #endregion

        #region  /// This Procedure Checks Current day is SpecialOff
        /// <summary>
        /// Marks the day as special off and reads its duration and remarks
        /// </summary>
        /// <param name="objAttendanceLogs"></param>
        public void IsOnSpecialOff(AttendanceLogs objAttendanceLogs)
        {
            DataRow[] dr3 = null;
            // Filters by employee and checks that the date falls between SpecialEntryDate and
            // ToDate, comparing the date text against those columns inside the Select expression;
            // only the first row is read.
            dr3 = Global_EmployeeSpecialDetails.Select("EmployeeId=" + objAttendanceLogs.EmployeeId + " and '" + objAttendanceLogs.AttendanceDate + "'>=SpecialEntryDate and '" + objAttendanceLogs.AttendanceDate + "'<=ToDate");
            
            if (dr3.Length > 0)
            {
                objAttendanceLogs.IsonSpecialOff = 1;

                // An empty or missing Duration leaves SpecialOffDuration as it was, instead of
                // failing in Convert.ToInt32.
                if (dr3[0]["Duration"] != null && dr3[0]["Duration"].ToString() != "")
                {
                    objAttendanceLogs.SpecialOffDuration = Convert.ToInt32(dr3[0]["Duration"].ToString());
                }

                objAttendanceLogs.SpecialOffRemark = dr3[0]["Remarks"].ToString();
                objAttendanceLogs.OutDoorType = dr3[0]["OutDoorType"].ToString();
                // Remarks is overwritten with the special off remark, replacing any leave remark
                // that IsOnLeave copied there.
                objAttendanceLogs.Remarks = objAttendanceLogs.SpecialOffRemark;
            }
        }

        #endregion
    }
}
