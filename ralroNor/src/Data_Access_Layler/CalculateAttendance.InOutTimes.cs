using eTimeMate;
using ralroNor.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// Call in EmployeeFormat
        /// Get Employee Auto Shift On WeeklyOff & Holiday
        /// </summary>
        /// <param name="objAttendanceLogs"></param>
        private void GetEmployeeAutoShiftOnWeeklyOff_Holiday(AttendanceLogs objAttendanceLogs)
        {
            // With no punches the method returns at once and every App_Shift_* field keeps
            // whatever value it already held.
            if (objAttCalculationPunchDataView.Count > 0)
            {
                List<double> TimeDiffList = new List<double>();
                double MinTimeDiff = 0;

                // The first punch is row 0 of the view, so the view's sort order decides which
                // punch the shift is matched against.
                string FirstPunch = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                // Each shift's begin time is placed on the attendance date and its absolute minute
                // gap to the first punch is stored, in the same order as the table rows, so each
                // list index maps back to a row.
                foreach (DataRow row in Master_ShiftDetails.Rows)
                {
                    string beginTime = objAttendanceLogs.AttendanceDate + " " + row["BeginTime"];
                    double b = CommonFunction.DateDiff(DateInterval.Minute, FirstPunch, beginTime);
                    TimeDiffList.Add(Math.Abs(b));
                }
                // Min throws if Master_ShiftDetails has no rows. IndexOf returns the first match,
                // so on a tie the earlier table row wins. Example: first punch 08:50, shifts
                // beginning 09:00 and 08:00 give gaps of 10 and 50, so the 09:00 shift is chosen.
                MinTimeDiff = TimeDiffList.Min();
                int shiftIndex = TimeDiffList.IndexOf(MinTimeDiff);

                DataRow drShiftDetails = Master_ShiftDetails.Rows[shiftIndex];

                App_Shift_ShiftId = Convert.ToInt32(drShiftDetails["ShiftId"]);
                // Every time column is joined to the attendance date, so an end time past midnight
                // lands earlier on the same date rather than on the next day.
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftDetails["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftDetails["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(drShiftDetails["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(drShiftDetails["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftDetails["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftDetails["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftDetails["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftDetails["Break2EndTime"].ToString());
                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(drShiftDetails["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt32(drShiftDetails["GraceTime"]);
                App_Shift_ShiftDuration = Convert.ToInt32(drShiftDetails["ShiftDuration"]);
                App_Shift_Break1Duration = Convert.ToInt32(drShiftDetails["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt32(drShiftDetails["Break2Duration"]);
                App_Shift_PunchBeginDuration = Convert.ToInt32(drShiftDetails["PunchBeginDuration"]);
                App_Shift_PunchEndDuration = Convert.ToInt32(drShiftDetails["PunchEndDuration"]);
                App_Shift_IsPunchBeginDuration = Convert.ToBoolean(drShiftDetails["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = Convert.ToBoolean(drShiftDetails["IsPunchEndDuration"]);

                //Calc Partial Day
                App_Shift_IsPartialDayApplicable = Convert.ToBoolean(drShiftDetails["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(drShiftDetails["PartialDay"]);
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftDetails["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftDetails["PartialDayEndTime"]);

                objAttendanceLogs.ShiftId = App_Shift_ShiftId;
                App_Shift_HalfDayDays = Convert.ToString(drShiftDetails["HalfDayDays"]);
                // A DBNull here reads as false. The other columns, including MarkHalfDayTime just
                // below, are converted without a null check, so a DBNull in any of them makes
                // Convert throw.
                App_Shift_IsMarkHalfDayTime = drShiftDetails["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(drShiftDetails["IsMarkHalfDayTime"]);
                App_Shift_IsMarkHalfEarlyBy = drShiftDetails["IsMarkHalfEarlyBy"] != DBNull.Value && Convert.ToBoolean(drShiftDetails["IsMarkHalfEarlyBy"]);
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShiftDetails["MarkHalfDayTime"].ToString());


            }
        }


        /// <summary>
        /// Expects the App_Shift_* fields to be loaded first. On a match it overwrites the shift's
        /// begin time, end time and duration in place, so later calculations use the partial-day
        /// window.
        /// </summary>
        public void isAttPartialDay(AttendanceLogs objAttendanceLogs)
        {
            // Adding "" to DayOfWeek turns the enum into its name, for example "Saturday", which
            // must equal App_Shift_PartialDay exactly. GetDateForWeekDay's result must also appear
            // within the HalfDayDays string.
            if ((App_Shift_IsPartialDayApplicable && Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek + "" == App_Shift_PartialDay)
                && (App_Shift_HalfDayDays.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate)))))
            {
                App_Shift_IsPartialDay = true;
                App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                App_Shift_EndTime = App_Shift_PartialDayEndTime;
                // The duration is recomputed from the new window. Example: 09:00 to 13:00 gives
                // 240 minutes.
                App_Shift_ShiftDuration = Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                objAttendanceLogs.IsPartialDay = 1;
            }
            else
            {
                // The second partial-day setting is checked only when the first does not match, so
                // when both could apply the first one wins.
                if ((App_Shift_IsPartialDay2Applicable && Convert.ToDateTime(objAttendanceLogs.AttendanceDate).DayOfWeek + "" == App_Shift_PartialDay2)
                        && (App_Shift_HalfDay2Days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                    )
                {
                    App_Shift_IsPartialDay = true;
                    App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                    App_Shift_EndTime = App_Shift_PartialDayEndTime;
                    App_Shift_ShiftDuration = Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                    objAttendanceLogs.IsPartialDay = 1;
                }
            }
        }

        /// <summary>
        /// Call in EmployeeFormat
        /// Get Employee In time fingerprint DeviceId
        /// </summary>
        /// <param name="objAttendanceLogs"></param>
        public void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(AttendanceLogs objAttendanceLogs)
        {
            //Get Employee In time
            objAttendanceLogs.InTimeDateTime = "1900-01-01 00:00:00";
            // These sentinel dates stand when no punch qualifies as an in or out.
            objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00:00";
            if (objAttCalculationPunchDataView.Count > 0)
            {
                // Scans in view order. The first punch marked "in" or with a blank direction
                // becomes the in time and stops the scan. The "in" test is exact, while the blank
                // test trims first.
                foreach (DataRowView row in objAttCalculationPunchDataView)
                {
                    if (row["AttDirection"].ToString() == "in" || row["AttDirection"].ToString().Trim() == "")
                    {
                        objAttendanceLogs.InTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                        objAttendanceLogs.InTimeDateTime = Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                        objAttendanceLogs.InDeviceId = Convert.ToInt32(row["DeviceId"]);
                        break;
                    }
                    else if (App_Category_SetMissedPunchStatus)
                    {
                        // Only when SetMissedPunchStatus is on, an "out" punch met before any in
                        // punch is taken as the out time and also stops the scan, leaving the in
                        // time at its sentinel.
                        if (row["AttDirection"].ToString() == "out")
                        {
                            objAttendanceLogs.OutTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            objAttendanceLogs.OutDeviceId = Convert.ToInt32(row["DeviceId"]);
                            break;
                        }
                    }
                }
            }
            //Get Employee Out time
            if (objAttCalculationPunchDataView.Count > 1)
            {
                // With two or more punches, the last punch in the view becomes the out time,
                // whatever its direction.
                int cnt = objAttCalculationPunchDataView.Count;
                objAttendanceLogs.OutTime = Convert.ToDateTime(objAttCalculationPunchDataView[cnt - 1]["LogDate"]).ToString("HH:mm:ss");
                objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(objAttCalculationPunchDataView[cnt - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                objAttendanceLogs.OutDeviceId = Convert.ToInt32(objAttCalculationPunchDataView[cnt - 1]["DeviceId"]);

                //if consider first and last punch is check then no need to update the last out
                if (!App_Category_IsConsiderFirstAndLastPunch)
                {
                    // When first and last punch are not used, the out time is cleared and every
                    // "out" row overwrites it in turn, so the last "out" row wins. If there is
                    // none, OutTime stays empty.
                    objAttendanceLogs.OutTime = "";
                    objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00";
                    foreach (DataRowView row in objAttCalculationPunchDataView)
                    {
                        if (row["AttDirection"].ToString() == "out")
                        {
                            objAttendanceLogs.OutTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            objAttendanceLogs.OutDeviceId = Convert.ToInt32(row["DeviceId"]);
                        }
                    }
                }
            }

            // if there is any missed o/c entry then based on setting we will calculate
            // need to check direction as some devices wont have "in" "out" direction
            if (objAttCalculationPunchDataView.Count == 1 && (objAttCalculationPunchDataView[0]["AttDirection"].ToString() == "in" || objAttCalculationPunchDataView[0]["AttDirection"].ToString().Trim() == ""))
            {
                // Only a single punch that is "in" or blank reaches this branch. The mode text
                // must match one of these strings exactly, otherwise nothing is changed.
                DateTime dtCutPunch = new DateTime();
                if (App_Category_ForSinglePunch == "In punch + 1 mins")
                {
                    // Example: a lone punch at 09:05 yields an out at 09:06, shown as
                    // "09:06:00(SE)".
                    dtCutPunch = Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]).AddMinutes(1);
                    // The new row is written by column position, so the view's table must keep
                    // this twelve-column layout. After EndEdit the view holds two punches.
                    DataRowView row1 = objAttCalculationPunchDataView.AddNew();
                    row1.BeginEdit();
                    row1[0] = 1;
                    row1[1] = DateTime.Now;
                    row1[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                    row1[3] = dtCutPunch;
                    row1[4] = "out";
                    row1[5] = "out";
                    row1[6] = "out";
                    row1[7] = "0";
                    row1[8] = "0";
                    row1[9] = "System Entry";
                    row1[10] = 4;
                    row1[11] = "";
                    row1.EndEdit();

                    // The out is also added to AttCalculationPunch and PunchRecords, so these stay
                    // in step with the view.
                    objAttendanceLogs.AttCalculationPunch.Add(dtCutPunch);
                    objAttendanceLogs.OutTime = dtCutPunch.ToString("HH:mm:ss") + "(SE)";
                    objAttendanceLogs.OutTimeDateTime = dtCutPunch.ToString("yyyy-MM-dd HH:mm:ss");
                    objAttendanceLogs.OutDeviceId = 4;
                    objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + dtCutPunch.ToString("HH:mm:ss") + "(out)";
                }
                else if (App_Category_ForSinglePunch == "Shift End Time")
                {
                    // Relies on App_Shift_EndTime having been set for this day, possibly already
                    // adjusted by isAttPartialDay.
                    dtCutPunch = App_Shift_EndTime;
                    DataRowView row1 = objAttCalculationPunchDataView.AddNew();
                    row1.BeginEdit();
                    row1[0] = 1;
                    row1[1] = DateTime.Now;
                    row1[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                    row1[3] = dtCutPunch;
                    row1[4] = "out";
                    row1[5] = "out";
                    row1[6] = "out";
                    row1[7] = "0";
                    row1[8] = "0";
                    row1[9] = "System Entry";
                    row1[10] = 4;
                    row1[11] = "";
                    row1.EndEdit();

                    objAttendanceLogs.AttCalculationPunch.Add(dtCutPunch);
                    objAttendanceLogs.OutTime = dtCutPunch.ToString("HH:mm:ss") + "(SE)";
                    objAttendanceLogs.OutTimeDateTime = dtCutPunch.ToString("yyyy-MM-dd HH:mm:ss");
                    objAttendanceLogs.OutDeviceId = 4;
                    objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + dtCutPunch.ToString("HH:mm:ss") + "(out)";
                }
                else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                {
                    // No row is added. Only the out time is set, and OutTimeDateTime keeps its
                    // earlier value.
                    objAttendanceLogs.OutTime = "00:00";
                }
                else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    //for late coming calc
                    if ((!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday))
                        && (objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime))
                    {
                        // AttCalculationPunch[0] is taken to be the lone punch. Example: shift
                        // begins 09:00 and the punch is at 09:12. With 15 grace minutes, 12 < 15
                        // gives LateBy 0. With 10 grace minutes, LateBy is 12.
                        double dblLateMin = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
                        if (dblLateMin < App_Category_GraceTimeForLateComing) { dblLateMin = 0; }
                        objAttendanceLogs.LateBy = Convert.ToInt32(dblLateMin);
                    }
                    // The date-only sentinel differs from the ones used elsewhere in this method.
                    objAttendanceLogs.OutTime = "00:00";
                    objAttendanceLogs.OutTimeDateTime = "1900-01-01";
                }
                else if (App_Category_ForSinglePunch == "No Shift +Absent")
                {
                    // Only on an ordinary working day, with no leave, weekly off, comp off,
                    // restricted holiday or holiday, are the in and out values reset.
                    if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday))
                    {
                        objAttendanceLogs.OutTime = "00:00";
                        objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00";
                        objAttendanceLogs.InTime = "00:00";
                        objAttendanceLogs.InTimeDateTime = "1900-01-01 00:00";
                        objAttendanceLogs.ShiftId = 3;
                        objAttendanceLogs.InDeviceId = 3;
                        objAttendanceLogs.OutDeviceId = 3;

                        // A new empty list replaces the punch list, so later steps see no punches
                        // for this day, while the view still holds the original row.
                        objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                    }
                }
            }
        }
    }
}
