/*
 * Works out one employee's attendance day from its punches and writes the results back onto the
 * passed AttendanceLogs: work duration, total duration, late and early minutes, missed-punch
 * flags, overtime, comp-off and the overtime split. Shift times and category and master settings
 * come from App_Shift_*, App_Category_* and App_MasterSettings_* members of the class, along with
 * the class's punch data view and its table of earlier late days. The steps run in a fixed order
 * because later ones read earlier results: first spans and breaks, then late and early, then
 * pair-by-pair durations, then grace, overtime and comp-off. PunchRecords is read as a
 * comma-separated list of clock times tagged "(in)" or "(out)".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using eTimeMate;
using System.Web;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
       
       

        /// <summary>
        /// AttCalculationPunch must hold at least one entry, because index 0 and Count - 1 are read
        /// without checks. Its first and last entries are treated as the day's first and last
        /// punches.
        /// </summary>
        public void GetEmployeeWorkDuration(AttendanceLogs objAttendanceLogs)
        {
            // Duration becomes the span clamped to the shift, and TotalDuration the raw span; both
            // are in minutes and can be replaced later by the pair-by-pair sums.
            double Duration = 0, TotalDuration = 0;

            // These strings are passed to CommonFunction.DateDiff only by the overtime formulas,
            // which compare them with LogDate values that are also strings.
            string WorkSchBeginTime = App_Shift_BeginTime.ToString("yyyy-MM-dd HH:mm");
            string WorkSchEndTime = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");

            // Raw minutes from the first punch to the last, before any clamping. Example: punches
            // 08:40 and 18:25 give 585.
            TotalDuration = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[0], objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);

            // Anonymous types are immutable, so the clamps below build a new instance each time.
            // Because the property names and types are the same, each new instance has the same
            // type and can be assigned back to ins.
            var ins = new
            {
                FirstPunchForWorkDuration = objAttendanceLogs.AttCalculationPunch[0],
                LastPunchForWorkDuration = objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]
            };

            // An arrival before shift start counts from shift start. Example: for a 09:00-18:00
            // shift, 08:40 becomes 09:00.
            if (objAttendanceLogs.AttCalculationPunch[0] < App_Shift_BeginTime)
            {
                ins = new
                {
                    FirstPunchForWorkDuration = App_Shift_BeginTime,
                   LastPunchForWorkDuration = ins.LastPunchForWorkDuration
                };
            }
            // A departure after shift end counts only up to shift end. Example: 18:25 becomes
            // 18:00, so the clamped span is 540 minutes against a raw 585.
            if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_EndTime)
            {
                ins = new
                {
                    FirstPunchForWorkDuration = ins.FirstPunchForWorkDuration,
                    LastPunchForWorkDuration = App_Shift_EndTime
                };
            }

            Duration = CommonFunction.DateDiff(DateInterval.Minute, ins.FirstPunchForWorkDuration, ins.LastPunchForWorkDuration);

            // deductBreadkMinutes is the amount later taken off Duration and the shift length.
            // deductBreadkMinutes1 keeps the break-1 figure before the minimum-break floor and
            // before break 2, and only TotalDuration uses it.
            int deductBreadkMinutes = 0;
            int deductBreadkMinutes1 = 0;
            
            // Break 1 starts at its fixed configured length; punch-based measurement below may
            // replace that value.
            if (App_Shift_Break1)
            {
                deductBreadkMinutes += App_Shift_Break1Duration;
                
                // When both window margins are set, the break window is widened by them. If two or
                // more punches fall inside that window, the span from the first to the last
                // replaces the fixed length. Example: break 13:00-13:30 with margins of 15 gives
                // the window 12:45-13:45; punches at 12:58 and 13:40 give 42 instead of 30.
                if (App_Shift_Break1PunchBeginBefore > 0 && App_Shift_Break1PunchEndAfter > 0)
                {
                    var ins1 = new
                    {
                        FirstPunchForWorkDuration = ins.FirstPunchForWorkDuration,
                        LastPunchForWorkDuration = ins.LastPunchForWorkDuration,
                        ActualBreakBeginTime = App_Shift_Break1BeginTime.AddMinutes(-App_Shift_Break1PunchBeginBefore),
                        ActualBreakEndTime = App_Shift_Break1EndTime.AddMinutes(App_Shift_Break1PunchEndAfter)
                    };

                    List<DateTime> LstBreaks;
                    LstBreaks = objAttendanceLogs.AttCalculationPunch.Where(x => x >= ins1.ActualBreakBeginTime && x <= ins1.ActualBreakEndTime).ToList();
                    if (LstBreaks.Count > 1)
                    {
                        DateTime firstpunch = LstBreaks[0];
                        DateTime lastpunch = LstBreaks[LstBreaks.Count - 1];
                        deductBreadkMinutes = CommonFunction.DateDiff_int(DateInterval.Minute, firstpunch.ToString("yyyy-MM-dd HH:mm:ss"), lastpunch.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                }
                // In interrupted-punch mode the fixed length is thrown away and rebuilt from
                // PunchRecords. Window punches are taken in consecutive pairs (1st-2nd, 3rd-4th)
                // and each gap is added. Example: 12:50, 13:10, 13:20 and 13:35 give 20 + 15 = 35.
                if (App_Category_IsConIntrPunchInBreak)
                {
                    deductBreadkMinutes = 0;
                    List<DateTime> punchTime = new List<DateTime>();
                    foreach (string item in objAttendanceLogs.PunchRecords.Split(','))
                    {
                        string punchRecord = item;
                        string punchClockTime = punchRecord.Replace("(in)", "").Replace("(out)", "");
                        // Each clock time is joined to the attendance date. No next-day rollover
                        // is applied here, so a break time after midnight is dated on the
                        // attendance day.
                        DateTime punchDateTime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + punchClockTime);
                        punchTime.Add(punchDateTime);
                    }
                    var ins1 = new
                    {
                        FirstPunchForWorkDuration = ins.FirstPunchForWorkDuration,
                        LastPunchForWorkDuration = ins.LastPunchForWorkDuration,
                        ActualBreakBeginTime = App_Shift_Break1BeginTime.AddMinutes(-App_Shift_Break1PunchBeginBefore),
                        ActualBreakEndTime = App_Shift_Break1EndTime.AddMinutes(App_Shift_Break1PunchEndAfter)
                    };
                    List<DateTime> LstBreaks;
                    LstBreaks = punchTime.Where(x => (x >= ins1.ActualBreakBeginTime && x <= ins1.ActualBreakEndTime)).ToList();
                    // With an odd count, the last punch has no partner; reading index i + 1
                    // throws, and the empty catch lets that punch add nothing.
                    for (int i = 0; i < LstBreaks.Count; )
                    {
                        try
                        {
                            int DeductBreadkMinutes = CommonFunction.DateDiff_int(DateInterval.Minute, Convert.ToDateTime(LstBreaks[i]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(LstBreaks[i + 1]).ToString("yyyy-MM-dd HH:mm:ss"));
                            deductBreadkMinutes += DeductBreadkMinutes;
                        }
                        catch (Exception)
                        { }
                        i = i + 2;
                    }
                }
                    deductBreadkMinutes1 = deductBreadkMinutes;
                    // The minimum break works as a floor, applied also when the measured value
                    // equals it. Example: with a minimum of 30, a measured 22 becomes 30 and a
                    // measured 45 stays 45.
                    if (App_Shift_MinBreak1Duration > 0 && deductBreadkMinutes <= App_Shift_MinBreak1Duration) deductBreadkMinutes = App_Shift_MinBreak1Duration;
                }
            // Break 2 always adds its fixed configured length; no punch measurement applies to it.
            if (App_Shift_Break2)
            {
                    deductBreadkMinutes += App_Shift_Break2Duration;
            }

            int NowWeekWorkMins = 0;
            // Starts as the full shift length. Breaks may be subtracted from it later, and it is
            // the baseline that ExtraMinutes and the "Shift Duration" cap are measured against.
            NowWeekWorkMins = App_Shift_ShiftDuration;
            double LateComingMins = 0;
            double EarlyGoingMins = 0;
            double AttOTMins = 0;

            // Late minutes are measured only when the day carries no leave, comp-off or restricted
            // holiday and the first punch is after shift start. Example: 09:00 start and an 09:12
            // punch give 12.
            if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff)
                 && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)
                && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
            {
                LateComingMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
            }
            // A quarter-day status (the exact string ".25") still measures lateness on a leave,
            // comp-off or restricted-holiday day. Other leave days leave LateComingMins at 0
            // unless the half-day rule below applies.
            if (objAttendanceLogs.LeaveStatus == ".25" && (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
                && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
            {
                LateComingMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
            }
            // && binds tighter than ||, so this reads as (half-day status and left before shift
            // end) or (no leave, comp-off or restricted holiday, and left before shift end).
            if (objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime
                || !Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff)
                 && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)
                && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime)
            {
                // A last punch after shift start counts from that punch to shift end. Example:
                // leaving at 16:30 on a shift ending 18:00 gives 90. A last punch at or before
                // shift start counts the whole shift as early going.
                if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_BeginTime)
                {
                    EarlyGoingMins = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTime);
                }
                else
                {
                    EarlyGoingMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime);
                }
            }
            // On a half-day leave, lateness is measured again against the half-day begin time,
            // replacing any figure set above.
            if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTimeHalfDayLeave)
            {
                LateComingMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTimeHalfDayLeave, objAttendanceLogs.AttCalculationPunch[0]);
            }
            // On a half-day leave, early going is measured against the half-day window and
            // replaces earlier figures; the same rule applies to a last punch at or before the
            // window start.
            if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTimeHalfDayLeave)
            {
                if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_BeginTimeHalfDayLeave)
                {
                    EarlyGoingMins = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTimeHalfDayLeave);
                }
                else
                {
                    EarlyGoingMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTimeHalfDayLeave, App_Shift_EndTimeHalfDayLeave);
                }
            }
            // When first and last punch are not used, both durations are rebuilt from in/out pairs
            // in PunchRecords. Each out entry is paired with the nearest in entry at or before it.
            // "(out)" does not contain "in", so the backward scan stops only at in entries.
            if (!App_Category_IsConsiderFirstAndLastPunch)
            {
                Duration = 0;
                List<DateTime> WorkMins = new List<DateTime>();
                string sz = objAttendanceLogs.PunchRecords;
                DateTime punchLogDatePrev = new DateTime();
                DateTime punchLogDatePrevCopy = new DateTime();

                // Split is recomputed on every pass because sz is trimmed after each pair and the
                // scan restarts.
                for (int i = 0; i < sz.Split(',').Length; i++)
                {
                    if (sz.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (sz.Split(',')[j].ToString().Contains("in"))
                            {
                                string punchLogTimeIn = sz.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string punchLogTimeOut = sz.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime punchLogDateIn = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + punchLogTimeIn);
                                DateTime punchLogDateOut = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + punchLogTimeOut);
                                // Both previous values start at DateTime's default, so the first
                                // pair is never rolled. A later time earlier than the previous
                                // pair's is moved to the next day, which handles shifts crossing
                                // midnight. Example: an in at 01:00 after an earlier in at 22:00
                                // becomes 01:00 on the following day.
                                if (punchLogDatePrev > punchLogDateIn) punchLogDateIn = punchLogDateIn.AddDays(1);
                                if (punchLogDatePrevCopy > punchLogDateOut) punchLogDateOut = punchLogDateOut.AddDays(1);

                                // An out that is earlier than its in is taken to be after midnight
                                // and is moved forward a day.
                                if (punchLogDateIn > punchLogDateOut)
                                {
                                    punchLogDateOut = punchLogDateOut.AddDays(1);
                                }

                                // A pair that spans shift start is cut to begin at shift start,
                                // and a pair that spans shift end is cut to stop at shift end.
                                // Pairs that lie wholly outside the shift keep their times and are
                                // dropped below.
                                if (punchLogDateIn < App_Shift_BeginTime && punchLogDateOut > App_Shift_BeginTime)
                                {
                                    punchLogDateIn = App_Shift_BeginTime;
                                }
                                if (punchLogDateIn < App_Shift_EndTime && punchLogDateOut > App_Shift_EndTime)
                                {
                                    punchLogDateOut = App_Shift_EndTime;
                                }
                                // The clamping above can again leave the out before the in, so the
                                // next-day adjustment is applied again.
                                if (punchLogDateIn > punchLogDateOut)
                                {
                                    punchLogDateOut = punchLogDateOut.AddDays(1);
                                }
                                if (punchLogDateIn > punchLogDateOut)
                                {
                                    punchLogDateOut = punchLogDateOut.AddDays(1);
                                }
                                
                                // The consumed pair is cut off the front of sz. Example:
                                // "09:00(in),13:00(out),14:00(in),18:00(out)" becomes
                                // ",14:00(in),18:00(out)". Setting i to 0 and then the loop
                                // increment restart the scan at index 1, right after the leading
                                // empty entry.
                                sz = sz.Remove(0, sz.IndexOf(punchLogTimeIn + "(in)") + (punchLogTimeIn + "(in)").Length);
                                sz = sz.Remove(0, sz.IndexOf(punchLogTimeOut + "(out)") + (punchLogTimeOut + "(out)").Length);

                                // An in time still outside the shift means the whole pair lies
                                // before or after it. The pair is already cut from sz, so it is
                                // skipped and the scan restarts without adding it.
                                if (punchLogDateIn > App_Shift_EndTime || punchLogDateIn < App_Shift_BeginTime)
                                { i = 0; break;}

                                if (punchLogDateOut > App_Shift_EndTime)
                                {
                                    punchLogDateOut = App_Shift_EndTime;
                                }
                                // Remember this pair's times for the midnight comparison of the
                                // next pair.
                                punchLogDatePrev = punchLogDateIn;
                                punchLogDatePrevCopy = punchLogDateOut;

                                WorkMins.Add(punchLogDateIn);
                                WorkMins.Add(punchLogDateOut);
                                i = 0;
                                break;
                            }
                        }
                    }
                }

                // WorkMins holds in,out,in,out…, so each odd index closes a pair. Example: pairs
                // 09:00-13:00 and 14:00-18:00 sum to 240 + 240 = 480.
                for (int i = 1; i < WorkMins.Count; i += 2)
                {
                    Duration += CommonFunction.DateDiff(DateInterval.Minute, WorkMins[i - 1], WorkMins[i]);
                }
                // TotalDuration is rebuilt from the same pairs, but without clamping to the shift,
                // without dropping pairs and without the previous-pair rollover. Only an out
                // earlier than its in is moved to the next day.
                TotalDuration = 0;
                WorkMins = new List<DateTime>();
                sz = objAttendanceLogs.PunchRecords;
                for (int i = 0; i < sz.Split(',').Length; i++)
                {
                    if (sz.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (sz.Split(',')[j].ToString().Contains("in"))
                            {
                                string punchLogTimeIn = sz.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string punchLogTimeOut = sz.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                 // The trim runs before parsing here, with the same
                                 // restart-at-index-1 effect as in the first pass.
                                 sz = sz.Remove(0, sz.IndexOf(punchLogTimeIn + "(in)") + (punchLogTimeIn + "(in)").Length);
                                sz = sz.Remove(0, sz.IndexOf(punchLogTimeOut + "(out)") + (punchLogTimeOut + "(out)").Length);

                                DateTime punchLogDateIn = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + punchLogTimeIn);
                                DateTime punchLogDateOut = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + punchLogTimeOut);
                                if (punchLogDateIn > punchLogDateOut)
                                {
                                    punchLogDateOut = punchLogDateOut.AddDays(1);
                                }
                                WorkMins.Add(punchLogDateIn);
                                WorkMins.Add(punchLogDateOut);
                                i = 0;
                                break;
                            }
                        }
                    }
                }
                for (int i = 1; i < WorkMins.Count; i += 2)
                {
                    TotalDuration += CommonFunction.DateDiff(DateInterval.Minute, WorkMins[i - 1], WorkMins[i]);
                }

            }
            // This formula caps work duration at the shift length. Example: with a 540-minute
            // shift, a TotalDuration of 585 gives 540 and 500 gives 500.
            if (App_Category_WorkDurationFormula == "Shift Duration")
            {
                if (TotalDuration > NowWeekWorkMins) Duration = NowWeekWorkMins; else Duration = TotalDuration;
            }
            // Breaks are deducted only on full days. The shift baseline loses the same minutes, so
            // ExtraMinutes below compares like with like. TotalDuration loses the measured break
            // without the minimum floor.
            if (!App_Shift_IsPartialDay && App_Category_IsDeductBreakHourFromWorkDuration)
            {
                Duration -= deductBreadkMinutes;
                NowWeekWorkMins -= deductBreadkMinutes;
                TotalDuration -= deductBreadkMinutes1;
            }
            // Math.Round uses banker's rounding by default, so a 0.5 would round to 0. The next
            // lines raise any positive value below 1 to 1 and floor a negative duration at 0.
            objAttendanceLogs.Duration = Convert.ToInt32(Math.Round(Duration));
            objAttendanceLogs.TotalDuration = Convert.ToInt32(Math.Round(TotalDuration));
            if (Duration > 0 && Duration < 1) objAttendanceLogs.Duration = 1;
            if (TotalDuration > 0 && TotalDuration < 1) objAttendanceLogs.TotalDuration = 1;
            if (objAttendanceLogs.Duration < 0) objAttendanceLogs.Duration = 0;
            int gracetimeEarly = App_Category_GracetimeForEarlyGoing;
            int gracetimeLate = App_Category_GraceTimeForLateComing;
            // A shift-level grace time, when enabled, replaces both category grace values.
            if (App_Shift_IsGraceTimeApplicable)
            {
                gracetimeEarly = gracetimeLate = App_Shift_GraceTime;
            }

            // Grace either wipes out the whole figure or none of it. Example: with a grace of 10,
            // a late of 8 becomes 0 and a late of 12 stays 12.
            if (LateComingMins < gracetimeLate)
            {
                LateComingMins = 0;
            }

            if (EarlyGoingMins < gracetimeEarly)
            {
                EarlyGoingMins = 0;
            }
            // In pair mode, missed punches are read from the directions of the first and last rows
            // in the punch data view. The out check needs at least two rows, so a single row can
            // flag only a missed in. Otherwise the PunchDirections text is searched for "in" and
            // "out".
            if (!App_Category_IsConsiderFirstAndLastPunch)
            {
                if (objAttCalculationPunchDataView.Count > 0 && objAttCalculationPunchDataView[0]["AttDirection"].ToString() != "in")
                {
                    objAttendanceLogs.MissedInPunch = 1;
                }
                if (objAttCalculationPunchDataView.Count > 1 && objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["AttDirection"].ToString() != "out")
                {
                    objAttendanceLogs.MissedOutPunch = 1;
                }
            }
            else
            {
                if (!objAttendanceLogs.PunchDirections.Contains("in")) { objAttendanceLogs.MissedInPunch = 1; }
                if (!objAttendanceLogs.PunchDirections.Contains("out")) { objAttendanceLogs.MissedOutPunch = 1; }
            }

            // A quarter-day leave absorbs up to App_MasterSettings_QuarterDayLeaveDuration
            // minutes, taken from lateness first and from early going only when there is no
            // lateness. The result never goes below 0.
            if (LateComingMins > 0 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
            {
                LateComingMins -= App_MasterSettings_QuarterDayLeaveDuration;
                if (LateComingMins < 0)
                {
                    LateComingMins = 0;
                }
            }
            else if (EarlyGoingMins > 0 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
            {
                EarlyGoingMins -= App_MasterSettings_QuarterDayLeaveDuration;
                if (EarlyGoingMins < 0)
                {
                    EarlyGoingMins = 0;
                }
            }
            

            objAttendanceLogs.LateBy = Convert.ToInt32(LateComingMins);
            objAttendanceLogs.EarlyBy = Convert.ToInt32(EarlyGoingMins);
            // Minutes from shift end to the last punch; the value is positive when the employee
            // stayed past the shift.
            if (objAttendanceLogs.AttCalculationPunch.Count > 0)
            {
                AttOTMins = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
            }

            int CurrentMonth = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month;
            int ComingYear = 1;
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Day)
            {
                ComingYear = App_MasterSettings_AttendanceLockOn;
                CurrentMonth = CurrentMonth - 1;
            }
            else
            {
                ComingYear = App_MasterSettings_AttendanceLockOn;
            }

            // Late minutes can be offset by time stayed past shift end. This is allowed only while
            // the rows from the first of the previous day's month up to the previous day that
            // already carry an adjustment number fewer than the configured day count.
            if (Convert.ToBoolean(App_Category_IsAdjustLateComWithEarly) && App_Category_AdjustLateComWithEarlyDays > 0 && objAttendanceLogs.LateBy > 0 && AttOTMins > 0 && Employee_AttendanceLogsDetailsForContinuousLate != null)
            {
                DateTime AttendanceDatePrev = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1);
                string firstDayOfMonth = AttendanceDatePrev.Year.ToString() + "-" + AttendanceDatePrev.Month.ToString() + "-01";
                DataRow[] Employee_AttendanceLogsDetailsForContinuousLate1 = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + firstDayOfMonth + "' and AttendanceDate<='" + AttendanceDatePrev.ToString("yyyy-MM-dd") + "' and LateComEarlygoingAdjustment>0", "AttendanceDate desc", System.Data.DataViewRowState.CurrentRows);
                if (Employee_AttendanceLogsDetailsForContinuousLate1.Length < App_Category_AdjustLateComWithEarlyDays)
                {
                    // Example: LateBy 20 with AttOTMins 15 gives LateBy 5; with AttOTMins 30 it
                    // gives 0. In both cases the whole AttOTMins is recorded as the adjustment.
                    if (objAttendanceLogs.LateBy > AttOTMins)
                    {
                        objAttendanceLogs.LateBy = Convert.ToInt32(objAttendanceLogs.LateBy - AttOTMins);
                    }
                    else
                    {
                        objAttendanceLogs.LateBy = 0;
                    }
                    objAttendanceLogs.LateComEarlygoingAdjustment = Convert.ToInt32(AttOTMins);
                }
            }

            // Extra minutes are the total duration beyond the shift baseline, which has already
            // had breaks removed when breaks were deducted. OverTimeE is set only when the result
            // is positive.
            int ExtraMinutes = Convert.ToInt32(TotalDuration) - NowWeekWorkMins;
            if (ExtraMinutes > 0)
            {
                objAttendanceLogs.OverTimeE = ExtraMinutes;
            }

            string s1 = App_Category_OTFormula;
            // Each OT formula string is matched exactly, leading space included. If no branch
            // matches, OverTime keeps whatever value the record already had.
            if (s1 == " OT Not Applicable")
            {
                objAttendanceLogs.OverTime = 0;
                    }
            else if (objAttCalculationPunchDataView.Count > 1 && s1 == "Out Punch - Shift End Time")
            {
                // Overtime is the minutes from shift end to the last row's LogDate in the punch
                // data view, stored only when positive.
                double OutPunchMins = CommonFunction.DateDiff(DateInterval.Minute, WorkSchEndTime, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());

                if (OutPunchMins > 0)
                {
                    objAttendanceLogs.OverTime = Convert.ToInt32(OutPunchMins);
        }

                // In pair mode, the last "(out)" entry in PunchRecords, found by scanning
                // backward, replaces that figure when it is past shift end. Only the first out
                // found is checked.
                if (!App_Category_IsConsiderFirstAndLastPunch)
                {
                    foreach (string s3 in objAttendanceLogs.PunchRecords.Split(',').Reverse().ToArray())
                    {
                        string s2 = s3;
                        if (s2.Contains("out"))
                        {
                            string var1Out = s2.Replace("(out)", "");
                            string var1OutDateTime = objAttendanceLogs.AttendanceDate + " " + var1Out;
                            OutPunchMins = CommonFunction.DateDiff(DateInterval.Minute, WorkSchEndTime, var1OutDateTime);

                            if (OutPunchMins > 0)
                            {
                                objAttendanceLogs.OverTime = Convert.ToInt32(OutPunchMins);
                            }
                            break;
                        }
                    }
                }
            }
            else if (s1 == "Total Duration - Shift Hours")
            {
                // ExtraMinutes can be negative here; it is stored as it is and left to the
                // minimum-overtime check below.
                objAttendanceLogs.OverTime = ExtraMinutes;
            }
            else if (!App_Category_IsConsiderFirstAndLastPunch && objAttCalculationPunchDataView.Count > 1 && s1 == "Early Coming + Late Going")
            {
                // In pair mode, early coming sums the parts of pairs that fall before shift start,
                // with outs cut at shift start. Late going sums the parts after shift end, with
                // ins moved up to shift end. Each out entry is paired with its nearest earlier in,
                // and no midnight rollover is applied.
                double EarlyComingMins = 0;
                double LateGoingMins = 0;
                List<DateTime> WorkMins = new List<DateTime>();
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string punchLogTimeIn = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string punchLogTimeOut = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime punchLogDateIn = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + punchLogTimeIn);
                                DateTime punchLogDateOut = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + punchLogTimeOut);
                                if (punchLogDateOut > App_Shift_BeginTime)
                                {
                                    punchLogDateOut = App_Shift_BeginTime;
                                }
                                // A pair whose in is after shift start adds nothing to early
                                // coming; the break ends the search for this out only.
                                if (punchLogDateIn > App_Shift_BeginTime) { break; }
                                WorkMins.Add(punchLogDateIn);
                                WorkMins.Add(punchLogDateOut);
                                break;
                            }
                        }
                    }
                }
                for (int i = 1; i < WorkMins.Count; i += 2)
                {
                    EarlyComingMins += CommonFunction.DateDiff(DateInterval.Minute, WorkMins[i - 1], WorkMins[i]);
                }

                WorkMins = new List<DateTime>();
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string punchLogTimeIn = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string punchLogTimeOut = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime punchLogDateIn = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + punchLogTimeIn);
                                DateTime punchLogDateOut = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + punchLogTimeOut);
                                // A pair spanning shift end keeps only the part after the end. A
                                // pair lying wholly after shift end is kept whole, and any other
                                // pair is skipped.
                                if (punchLogDateIn < App_Shift_EndTime && punchLogDateOut > App_Shift_EndTime)
                                {
                                    punchLogDateIn = App_Shift_EndTime;
                                }
                                else if (punchLogDateIn < App_Shift_EndTime || punchLogDateOut < App_Shift_EndTime) { break; }

                                WorkMins.Add(punchLogDateIn);
                                WorkMins.Add(punchLogDateOut);
                                break;
                            }
                        }
                    }
                }
                for (int i = 1; i < WorkMins.Count; i += 2)
                {
                    LateGoingMins += CommonFunction.DateDiff(DateInterval.Minute, WorkMins[i - 1], WorkMins[i]);
                }

                // Negative sums are floored at 0, and OverTime changes only when the combined
                // result is positive.
                if (EarlyComingMins < 0) EarlyComingMins = 0;
                if (LateGoingMins < 0) LateGoingMins = 0;
                int x = Convert.ToInt32(EarlyComingMins + LateGoingMins);
                if (x > 0) objAttendanceLogs.OverTime = x;
            }
            else if (objAttCalculationPunchDataView.Count > 1 && s1 == "Early Coming + Late Going")
            {
                // In first/last mode, early coming runs from the first LogDate to shift start and
                // late going from shift end to the last LogDate; each is floored at 0.
                double EarlyComingMins = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), WorkSchBeginTime);
                double LateGoingMins = CommonFunction.DateDiff(DateInterval.Minute, WorkSchEndTime, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());

                if (EarlyComingMins < 0) EarlyComingMins = 0;
                if (LateGoingMins < 0) LateGoingMins = 0;
                int sumOfEarlyLateMins = Convert.ToInt32(EarlyComingMins + LateGoingMins);

                // When both the first and last punches are before shift start, overtime is the
                // span between them instead of the sum.
                if (Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]) < Convert.ToDateTime(WorkSchBeginTime) && Convert.ToDateTime(objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"]) < Convert.ToDateTime(WorkSchBeginTime))
                {
                    sumOfEarlyLateMins = (short)CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                }

                if (sumOfEarlyLateMins > 0) objAttendanceLogs.OverTime = sumOfEarlyLateMins;
            }

            // The minimum threshold zeroes small overtime, then the optional maximum caps it.
            if (objAttendanceLogs.OverTime < App_Category_MinOT) objAttendanceLogs.OverTime = 0;
            if (App_Category_IsMaxOT && objAttendanceLogs.OverTime > App_Category_MaxOT) objAttendanceLogs.OverTime = App_Category_MaxOT;
            // Overtime is rounded to the nearest whole hour, with 30 minutes rounding up. Example:
            // 95 has 35 left over and becomes 120; 80 has 20 left over and becomes 60.
            if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTime > 0)
            {
                int hr = objAttendanceLogs.OverTime / 60;
                int min = objAttendanceLogs.OverTime % 60;
                if (min > 0)
                {
                    if (min < 30) objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - min; else
                    {
                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - min);
                    }
                }
            }

            // This formula makes total duration the rounded work duration plus the final overtime,
            // replacing the punch-based figure.
            if (App_Category_TotalDurationFormula == "WorkDuration+OT")
            {
                TotalDuration = Convert.ToInt32(objAttendanceLogs.OverTime) + Convert.ToInt32(objAttendanceLogs.Duration);
                objAttendanceLogs.TotalDuration = Convert.ToInt32(Math.Round(TotalDuration));
            }

            // On a restricted holiday, holiday or weekly off with work recorded, all of
            // TotalDuration becomes overtime and Duration is set to 0. Breaks are subtracted here
            // only when they were not already taken off the durations above.
            if (App_Category_ConsiderWP_HPInOT && objAttendanceLogs.Duration > 0)
            {
                if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) || Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.WeeklyOff))
                {
                    objAttendanceLogs.Duration = 0;
                    objAttendanceLogs.OverTime = Convert.ToInt32(TotalDuration);
                    objAttendanceLogs.OverTimeE = Convert.ToInt32(TotalDuration);
                    if (App_Category_IsDeductBreakDuInOTWOHP && (App_Shift_IsPartialDay || !App_Category_IsDeductBreakHourFromWorkDuration))
                    {
                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - deductBreadkMinutes;
                        objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - deductBreadkMinutes;
                    }
                }
            }

            // Because Duration may have just been zeroed, comp-off is worked out only when that
            // conversion did not run. Example: with thresholds of 240 and 360, a Duration of 200
            // gives 0, 300 gives .5 and 400 gives 1. When only the no-comp-off rule is on,
            // durations above its threshold leave CompOff unchanged.
            if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1)
                if (objAttendanceLogs.Duration > 0 && (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff))
                {
                    if (App_Category_IsCalculateNoCompOff && objAttendanceLogs.Duration <= App_Category_CalculateNoCompOffMins)
                    {
                        objAttendanceLogs.CompOff = 0;
                    }
                    else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration < App_Category_CalculateHalfCompOffMins)
                    {
                        objAttendanceLogs.CompOff = .5;
                    }
                    else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration >= App_Category_CalculateHalfCompOffMins)
                    {
                        objAttendanceLogs.CompOff = 1;
                    }
                }

            // Positive overtime goes to OverTime1 on weekly offs and holidays, and to OverTime2 on
            // other days, restricted holidays included.
            if (objAttendanceLogs.OverTime > 0)
            {
                if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1)
                {
                    objAttendanceLogs.OverTime1 = objAttendanceLogs.OverTime;
                    objAttendanceLogs.OverTime2 = 0;
                }
                else
                {
                    objAttendanceLogs.OverTime1 = 0;
                    objAttendanceLogs.OverTime2 = objAttendanceLogs.OverTime;
                }
            }
        }
    }
}
