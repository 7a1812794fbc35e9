/*
 * Works out a day's shift and its in and out times from the punches in
 * objAttCalculationPunchDataView, writing results to the shared App_Shift_* fields and to the
 * given attendance log. GetEmployeeAutoShiftOnWeeklyOff_Holiday picks the row of
 * Global_ShiftDetails whose begin time lies nearest the first punch and loads all its settings.
 * isAttPartialDay reads those fields and, on a matching weekday, replaces the begin time, end time
 * and duration with the partial-day ones. GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId sets in
 * and out times and devices, and for a lone in punch applies the category's single-punch rule,
 * which may add a system-entry out row to the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using eTimeMate;
using ralroNor;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : DatabaseGlobal
    {
        /// <summary>
        /// Loads the shift nearest the first punch into the App_Shift_* fields and writes its
        /// ShiftId to the log.
        /// </summary>
        private void GetEmployeeAutoShiftOnWeeklyOff_Holiday(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // With no punches nothing is set, so the App_Shift_* fields keep their earlier values.
            if (objAttCalculationPunchDataView.Count > 0)
            {
                List<double> lstAbsMinute = new List<double>();
                double absoluteMintue = 0; 

                // The first row in the view's order is taken as the arrival, whatever its
                // direction.
                string inTime = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                foreach (DataRow drShift in Global_ShiftDetails.Rows)
                {
                    string shiftTime = objAttendanceLogs.AttendanceDate + " " + drShift["BeginTime"];
                    // Example: first punch 08:50 with shifts beginning 09:00 and 21:00 gives
                    // distances 10 and 730, so the 09:00 shift wins; Math.Abs makes early and late
                    // punches count alike.
                    double interval = CommonFunction.DateDiff(DateInterval.Minute, inTime, shiftTime);
                    lstAbsMinute.Add(Math.Abs(interval));
                }

                // Min throws if Global_ShiftDetails has no rows, and IndexOf returns the first
                // match, so on a tie the earlier shift row is chosen.
                absoluteMintue = lstAbsMinute.Min();
                int minuteIndex = lstAbsMinute.IndexOf(absoluteMintue);
                DataRow dr = Global_ShiftDetails.Rows[minuteIndex];

                App_Shift_ShiftId = Convert.ToInt16(dr["ShiftId"]);
                // Every time is joined to the attendance date, so an end time earlier than the
                // begin time stays on that same date.
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(dr["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(dr["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2EndTime"].ToString());
                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt16(dr["GraceTime"]);
                App_Shift_ShiftDuration = Convert.ToInt16(dr["ShiftDuration"]);
                App_Shift_Break1Duration = Convert.ToInt16(dr["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt16(dr["Break2Duration"]);
                App_Shift_PunchBeginDuration = Convert.ToInt16(dr["PunchBeginDuration"]);
                App_Shift_PunchEndDuration = Convert.ToInt16(dr["PunchEndDuration"]);
                App_Shift_IsPunchBeginDuration = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                App_Shift_IsPartialDayApplicable = Convert.ToBoolean(dr["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(dr["PartialDay"]);
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["PartialDayEndTime"]);
                // ShiftId is the only shift value copied onto the log; the rest stay in the class
                // fields for later steps.
                objAttendanceLogs.ShiftId = App_Shift_ShiftId;
                App_Shift_HalfDayDays = Convert.ToString(dr["HalfDayDays"]);
                App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(dr["IsMarkHalfDayTime"]);
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["MarkHalfDayTime"].ToString());
            }
        }
                

        /// <summary>
        /// Applies a partial day when the attendance date's weekday name equals the configured day
        /// and GetDateForWeekDay's result for that date is not found in the half-day days text.
        /// </summary>
        public void isAttPartialDay(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            if (App_Shift_IsPartialDayApplicable && Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Shift_PartialDay && !App_Shift_HalfDayDays.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
            {
                App_Shift_IsPartialDay = true;
                App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                App_Shift_EndTime = App_Shift_PartialDayEndTime;
                // Duration is recomputed in minutes from the new bounds, e.g. 09:00 to 13:00 gives
                // 240.
                App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                objAttendanceLogs.IsPartialDay = 1;
            }
            else if (App_Shift_IsPartialDay2Applicable && Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek.ToString() == App_Shift_PartialDay2 && !App_Shift_HalfDay2Days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
            {
                // The second rule checks its own day and half-day fields but loads the same
                // partial-day begin and end fields as the first.
                App_Shift_IsPartialDay = true;
                App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                App_Shift_EndTime = App_Shift_PartialDayEndTime;
                App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                objAttendanceLogs.IsPartialDay = 1;
            }
        }
            
        /// <summary>
        /// Fills InTime, OutTime and their device ids from the punch view, falling back on the
        /// single-punch rule when only one in punch exists.
        /// </summary>
        public void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            if (objAttCalculationPunchDataView.Count > 0)
            {
                // In Punch
                foreach (DataRowView dr in objAttCalculationPunchDataView)
                {
                    // Takes the first row marked "in" or left blank; "in" is matched exactly,
                    // while a blank direction is trimmed first. A lone "out" punch therefore
                    // leaves InTime unset.
                    if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                    {
                        objAttendanceLogs.InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss");
                        objAttendanceLogs.InDeviceId = Convert.ToInt16(dr["DeviceId"]);
                        break;
                    }
                }
            }
            // Out  Punch
            if (objAttCalculationPunchDataView.Count > 1)
            {
                // Consider first and last punch
                int cnt = objAttCalculationPunchDataView.Count;
                // By default the out punch is the last row in view order, even if it is marked
                // "in".
                objAttendanceLogs.OutTime = Convert.ToDateTime(objAttCalculationPunchDataView[cnt - 1]["LogDate"]).ToString("HH:mm:ss");
                objAttendanceLogs.OutDeviceId = Convert.ToInt16(objAttCalculationPunchDataView[cnt - 1]["DeviceId"]);
                // When first-and-last is off, the last row marked "out" is used instead; with no
                // such row OutTime stays empty while OutDeviceId keeps the last punch's device.
                if (!App_Category_IsConsiderFirstAndLastPunch)
                {
                    objAttendanceLogs.OutTime = "";
                    foreach (DataRowView dr in objAttCalculationPunchDataView)
                    {
                        if (dr["AttDirection"].ToString() == "out")
                        {
                            objAttendanceLogs.OutTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutDeviceId = Convert.ToInt16(dr["DeviceId"]);
                        }
                    }

                }
            }
            // Only a single punch that is "in" or blank reaches the single-punch rules; its
            // meaning comes from App_Category_ForSinglePunch.
            if (objAttCalculationPunchDataView.Count == 1 && (objAttCalculationPunchDataView[0]["AttDirection"].ToString() == "in" || objAttCalculationPunchDataView[0]["AttDirection"].ToString().Trim() == ""))
            {
                DateTime outtime = new DateTime();
                if (App_Category_ForSinglePunch == "In punch + 1 mins")
                {
                    // Column 1 is the log date, so a 09:12 punch gives an out time of 09:13.
                    outtime = Convert.ToDateTime(objAttCalculationPunchDataView[0][1]).AddMinutes(1);

                    // EndEdit commits the row to the view's table, so later reads of the view see
                    // two punches; AttCalculationPunch and PunchRecords are updated below to
                    // match.
                    DataRowView newRow2 = objAttCalculationPunchDataView.AddNew();
                    newRow2.BeginEdit();
                    newRow2[0] = objAttendanceLogs.EmployeeId;  // Employee Id
                    newRow2[1] = outtime; // Log Date
                    newRow2[2] = 4; // Device ID
                    newRow2[3] = 0; // Device Log Id
                    newRow2[4] = "System Entry"; // Msg
                    newRow2[5] = "out"; //Att Direction
                    newRow2[6] = "0";
                    newRow2[7] = "0";  // Att Category Value
                    newRow2[8] = "SE"; //Manual Entry Source
                    newRow2.EndEdit();
                    objAttendanceLogs.AttCalculationPunch.Add(outtime);
                    // The "(SE)" suffix marks the out time as a system entry rather than a device
                    // punch.
                    objAttendanceLogs.OutTime = outtime.ToString("HH:mm:ss") + "(SE)";
                    objAttendanceLogs.OutDeviceId = 4;
                    objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + outtime.ToString("HH:mm") + "(out)";
                }
                else if (App_Category_ForSinglePunch == "Shift End Time")
                {
                    // The out time is the shift end, which is already date-joined and may have
                    // been changed by partial-day rules.
                    outtime = App_Shift_EndTime;

                    DataRowView newRow2 = objAttCalculationPunchDataView.AddNew();
                    newRow2.BeginEdit();
                    newRow2[0] = objAttendanceLogs.EmployeeId;  // Employee Id
                    newRow2[1] = outtime; // Log Date
                    newRow2[2] = 4; // Device ID
                    newRow2[3] = 0; // Device Log Id
                    newRow2[4] = "System Entry"; // Msg
                    newRow2[5] = "out"; //Att Direction
                    newRow2[6] = "0";
                    newRow2[7] = "0";  // Att Category Value
                    newRow2[8] = "SE"; //Manual Entry Source
                    newRow2.EndEdit();
                    objAttendanceLogs.AttCalculationPunch.Add(outtime);
                    objAttendanceLogs.OutTime = outtime.ToString("HH:mm:ss") + "(SE)";
                    objAttendanceLogs.OutDeviceId = 4;
                    objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + outtime.ToString("HH:mm") + "(out)";
                }
                else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                {
                    // No row is added, and "00:00" stands in as the out time.
                    objAttendanceLogs.OutTime = "00:00";
                }
                else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // Lateness is counted only on a plain working day and only when the punch
                    // falls after the shift begin; AttCalculationPunch[0] is taken as that single
                    // punch.
                    if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
                    {
                        double IntervalLate = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
                        // Example: begin 09:00 with grace 15; a punch at 09:10 gives 10, which
                        // falls under grace and becomes 0, while 09:20 gives LateBy 20.
                        if (IntervalLate < App_Category_GraceTimeForLateComing)
                        {
                            IntervalLate = 0;
                        }
                        objAttendanceLogs.LateBy = Convert.ToInt16(IntervalLate);
                    }
                    // As in the absent case, no out row is added, so only the in punch counts for
                    // the day.
                    objAttendanceLogs.OutTime = "00:00";
                }

            }
        }

    }

}
