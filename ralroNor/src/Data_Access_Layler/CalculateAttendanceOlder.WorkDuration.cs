/*
 * Works out one employee-day's attendance figures from its punches and from shift, category and
 * master settings kept on the class, and writes them back into the AttendanceLogs object passed
 * in. GetEmployeeWorkDuration reads the ordered AttCalculationPunch list, the comma-separated
 * PunchRecords string of "time(in)" and "time(out)" entries, and the shared
 * objAttCalculationPunchDataView rows. It computes work minutes, then late and early gaps, breaks,
 * grace, quarter-day leave, offsetting lateness against staying late, an overtime formula, min/max
 * overtime, the weekly-off or holiday override and comp-off, in that order. AttCalculationPunch
 * must hold at least one punch and the App_ shift fields must be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;  // for DataSet
using System.Data.SqlClient;  // for  SqlParameter
using System.Collections;  // for  ArrayList
using System.Windows.Forms;
using System.Web;  // For  HttpContex
using System.Management;// For Machine 
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using System.Data.Sql;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Earlier days' logs, read through AttendanceDate and LateComEarlygoingAdjustment to limit
        /// how many days in a month may offset lateness against extra time.
        /// </summary>
        /// <summary>
        /// The first row is read as the first punch and the last row as the last; their
        /// AttDirection and LogDate decide missed punches and several overtime formulas. It must be
        /// set before GetEmployeeWorkDuration runs.
        /// </summary>


        #region SPs_Attendance_Calculation
        public void GetEmployeeWorkDuration(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Both figures are in minutes; OverTime starts as the whole span from the first to the
            // last punch and later becomes the base for the early overtime and the
            // weekly-off/holiday override.
            double TotalWorkHours = 0;
            double OverTime = 0;

            // String forms of the shift bounds, which the overtime formulas pass to DateDiff
            // alongside the LogDate strings read from the punch rows.
            string EdittedShiftBeginTime = App_Shift_BeginTime.ToString("yyyy-MM-dd HH:mm");
            string EdittedShiftEndTime = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
            //Assign Total Work Duration
            OverTime = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[0],
                           objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
            //Calculate Total Work Duration in Shift hours
            DateTime newFirstPunch = objAttendanceLogs.AttCalculationPunch[0];
            DateTime newLastPunch = objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1];
            // The span is clipped to the shift window, so time outside the shift is not work time;
            // punches 08:50 to 18:40 against a 09:00 to 18:00 shift give 540 minutes.
            if (objAttendanceLogs.AttCalculationPunch[0] < App_Shift_BeginTime)
            {
                newFirstPunch = App_Shift_BeginTime;
            }
            if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_EndTime)
            {
                newLastPunch = App_Shift_EndTime;
            }
            TotalWorkHours = CommonFunction.DateDiff(DateInterval.Minute, newFirstPunch, newLastPunch);
            //Assign Break Time to Break Hours
            int BreakHours = 0;
            // Each enabled break adds its minutes; they are only subtracted later, and only under
            // the break-deduction settings.
            if (App_Shift_Break1)
            {
                BreakHours += App_Shift_Break1Duration;
            }
            if (App_Shift_Break2)
            {
                BreakHours += App_Shift_Break2Duration;
            }


            int Shift_Duration = 0;
            // Local copy of the shift length, so the break deduction below can change it without
            // touching the shared shift value.
            Shift_Duration = App_Shift_ShiftDuration;


            #region Calculate Begin And End Gap On Half Day
            double BeginGap = 0;
            double EndGap = 0;
            double IdleDuration = 0;
            // Lateness counts on a half-day leave (".50") or on a plain working day with no leave,
            // weekly off, comp off, restricted holiday or holiday, and only when the first punch
            // is after shift start.
            if ((objAttendanceLogs.LeaveStatus == ".50" &&
                objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime
                )
                ||
                (
                Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false &&
                Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false
                && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime
                ))
            {
                BeginGap = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
            }
            // Early leaving uses the same day rules, but tests whether the last punch falls before
            // shift end.
            if ((objAttendanceLogs.LeaveStatus == ".50" &&
               objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime
                )
                ||
                (
                Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false &&
                Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false
                && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime
                ))
            {
                // If the last punch is even earlier than shift start, the whole shift counts as
                // early leaving; with 09:00 to 18:00 that gives 540 minutes.
                if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_BeginTime)
                {
                    EndGap = CommonFunction.DateDiff(DateInterval.Minute,
                         objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTime);
                }
                else
                {
                    EndGap = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime);
                }

            }
            #endregion

            #region Calculate Work Hours
            //if not consider first final punches


            if (!App_Category_IsConsiderFirstAndLastPunch)
            {

                // In this mode the first-to-last span is replaced by the sum of each in/out pair,
                // so gaps between an out and the next in are not counted as work.
                TotalWorkHours = 0;

                List<DateTime> TWHpunch = new List<DateTime>();
                // Working copy of the punch string; each matched pair is cut off its front so the
                // next scan finds the following pair.
                string splitPunches = objAttendanceLogs.PunchRecords;
                DateTime lastInPunch = DateTime.MinValue;
                DateTime lastOutPunch = DateTime.MinValue;
                DateTime inPunch = DateTime.MinValue;
                DateTime outPunch = DateTime.MinValue;

                // Each "out" entry is paired with the nearest "in" at or before it; the string is
                // split again on every check because it shrinks as pairs are removed.
                for (int i = 0; i < splitPunches.Split(',').Length; i++)
                {
                    if (splitPunches.Split(',')[i].ToString().Contains("out"))
                    {

                        for (int j = i; j >= 0; j--)
                        {

                            if (splitPunches.Split(',')[j].ToString().Contains("in"))
                            {
                                string inPunchStr = splitPunches.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string outPunchStr = splitPunches.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                // Punch entries hold only a time, so each is joined to the
                                // attendance date to form a full DateTime.
                                inPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + inPunchStr);
                                outPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + outPunchStr);

                                // A punch earlier than the previous pair's punch is taken to have
                                // crossed midnight and is moved to the next day.
                                if (lastInPunch > inPunch)
                                {
                                    inPunch = inPunch.AddDays(1);
                                }
                                if (lastOutPunch > outPunch)
                                {
                                    outPunch = outPunch.AddDays(1);
                                }



                                // An out earlier than its in is likewise moved to the next day,
                                // for pairs that cross midnight.
                                if (inPunch > outPunch)
                                {
                                    outPunch = outPunch.AddDays(1);
                                }

                              
                                // A pair that straddles shift start or shift end is clipped to the
                                // shift bound, e.g. 09:00 to 13:00 against a 09:30 start becomes
                                // 09:30 to 13:00.
                                if (inPunch < App_Shift_BeginTime && outPunch > App_Shift_BeginTime)
                                {
                                    inPunch = App_Shift_BeginTime;
                                }
                                if (inPunch < App_Shift_EndTime && outPunch > App_Shift_EndTime)
                                {
                                    outPunch = App_Shift_EndTime;
                                }


                                // The day shift is checked twice more, since clipping can leave
                                // the out before the in again.
                                if (inPunch > outPunch)
                                {
                                    outPunch = outPunch.AddDays(1);
                                }
                                if (inPunch > outPunch)
                                {
                                    outPunch = outPunch.AddDays(1);
                                }


                                #region SubtractIdleTimeBetweenPunch
                                // Removes text up to and including the matched in, then up to and
                                // including the matched out; the pair is removed even if it is
                                // skipped just below.
                                splitPunches = splitPunches.Remove(0, splitPunches.IndexOf(inPunchStr + "(in)") + (inPunchStr + "(in)").Length);
                                splitPunches = splitPunches.Remove(0, splitPunches.IndexOf(outPunchStr + "(out)") + (outPunchStr + "(out)").Length);
                                #endregion

                                #region add todayswork
                                // A pair whose in lies outside the shift adds nothing; because it
                                // is already cut from the string, the scan goes on with the next
                                // pair.
                                if (inPunch > App_Shift_EndTime || inPunch < App_Shift_BeginTime)
                                {
                                    // Setting i to 0 before leaving the inner loop makes the outer
                                    // loop, after its increment, start again at index 1 of the
                                    // shortened string, whose index 0 is the empty text before its
                                    // leading comma.
                                    i = 0;
                                    break;
                                }
                                if (outPunch > App_Shift_EndTime)
                                {
                                    outPunch = App_Shift_EndTime;
                                }

                                lastInPunch = inPunch;
                                lastOutPunch = outPunch;
                                // Pairs are stored as consecutive in/out entries, which the
                                // summing loop below depends on.
                                TWHpunch.Add(inPunch);
                                TWHpunch.Add(outPunch);
                                i = 0;
                                #endregion



                                break;
                            }
                        }
                    }

                }

                // For "09:00(in),13:00(out),14:00(in),18:00(out)" with a 09:30 to 18:00 shift this
                // adds 210 and 240, giving 450 minutes.
                for (int i = 1; i < TWHpunch.Count; i = i + 2)
                {
                    TotalWorkHours += CommonFunction.DateDiff(DateInterval.Minute, TWHpunch[i - 1], TWHpunch[i]);
                }

                // A second pass over the untouched punch string pairs entries the same way but
                // without clipping, so OverTime becomes the total time inside all pairs.
                OverTime = 0;

                TWHpunch = new List<DateTime>();
                splitPunches = objAttendanceLogs.PunchRecords;
                for (int i = 0; i < splitPunches.Split(',').Length; i++)
                {

                    if (splitPunches.Split(',')[i].ToString().Contains("out"))
                    {

                        for (int j = i; j >= 0; j--)
                        {

                            if (splitPunches.Split(',')[j].ToString().Contains("in"))
                            {
                                string inPunchStr = splitPunches.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string outPunchStr = splitPunches.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");
                             
                                // Here the pair is cut from the string before parsing; the result
                                // is the same as in the first pass.
                                splitPunches = splitPunches.Remove(0, splitPunches.IndexOf(inPunchStr + "(in)") + (inPunchStr + "(in)").Length);
                                splitPunches = splitPunches.Remove(0, splitPunches.IndexOf(outPunchStr + "(out)") + (outPunchStr + "(out)").Length);


                                inPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + inPunchStr);
                                outPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + outPunchStr);
                                if (inPunch > outPunch)
                                {
                                    outPunch = outPunch.AddDays(1);
                                }

                                TWHpunch.Add(inPunch);
                                TWHpunch.Add(outPunch);
                                i = 0;
                                break;
                            }
                        }
                    }

                }

                for (int i = 1; i < TWHpunch.Count; i = i + 2)
                {
                    OverTime += CommonFunction.DateDiff(DateInterval.Minute, TWHpunch[i - 1], TWHpunch[i]);
                }
            }
            #endregion

            #region Manage Break Duration
            // Breaks come off the work minutes, the shift length and the overtime base together,
            // so the overtime from shift length stays consistent; partial-day shifts keep their
            // breaks.
            if (!App_Shift_IsPartialDay && App_Category_IsDeductBreakHourFromWorkDuration)
            {

                TotalWorkHours -= BreakHours;
                Shift_Duration -= BreakHours;

                OverTime -= BreakHours;

            }
            #endregion

            // Stored as whole minutes in a 16-bit value; a negative result after break deduction
            // is raised to 0.
            objAttendanceLogs.Duration = Convert.ToInt16(Math.Round(TotalWorkHours));
            if (objAttendanceLogs.Duration < 0)
                objAttendanceLogs.Duration = 0;
            #region Manage Grace For Late And Early Going
            int GraceLGforLateCom;
            int GraceEGforEarlyGoing;
            //Consider Shift Grace Time if Grace Time is Enabled
            if (App_Shift_IsGraceTimeApplicable)
            {
                // Shift grace, when enabled, applies the same value to both late coming and early
                // going; otherwise the category gives separate values.
                GraceLGforLateCom = GraceEGforEarlyGoing = App_Shift_GraceTime;
            }//Otherwise Consider Grace from Category Grace
            else
            {
                GraceEGforEarlyGoing = App_Category_GracetimeForEarlyGoing;
                GraceLGforLateCom = App_Category_GraceTimeForLateComing;
            }

            //Check With Shift Grace Time/Category Grace Time
            if (BeginGap < GraceLGforLateCom)
            {
                BeginGap = 0;
            }
            if (EndGap < GraceEGforEarlyGoing)
            {
                EndGap = 0;
            }

            //Get Missed In and Out Punch
            if (objAttCalculationPunchDataView.Count > 0 &&
              objAttCalculationPunchDataView[0]["AttDirection"].ToString() != "in")
            {
                objAttendanceLogs.MissedInPunch = 1;
            }
            if (objAttCalculationPunchDataView.Count > 1 && objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["AttDirection"].ToString() != "out")
            {
                objAttendanceLogs.MissedOutPunch = 1;
            }




            #endregion
            #region QuarterDay

            // On a quarter-day leave the leave minutes come off the late gap first; the early gap
            // is reduced only when there is no late gap. Either result is kept at 0 or above.
            if (BeginGap > 0 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
            {
                BeginGap -= App_MasterSettings_QuarterDayLeaveDuration;
                if (BeginGap < 0)
                {
                    BeginGap = 0;
                }
            }
            else if (EndGap > 0 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .25)
            {
                EndGap -= App_MasterSettings_QuarterDayLeaveDuration;
                if (EndGap < 0)
                {
                    EndGap = 0;
                }
            }

            #endregion
            // Both gaps are converted to 16-bit minute values here, before the lateness offset
            // below changes LateBy again.
            objAttendanceLogs.LateBy = Convert.ToInt16(BeginGap);
            objAttendanceLogs.EarlyBy =Convert.ToInt16(EndGap);




            #region Adjust Early Coming/Late Going With Each other if Shift HalfDay
            if (objAttendanceLogs.AttCalculationPunch.Count > 0)
            {
                // Minutes from shift end to the last punch; positive when the employee stayed past
                // shift end and usable to offset lateness.
                IdleDuration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
            }


          


            int SalaryEndMonth = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month;
            int SalaryMonthStartOn = 1;
            // When the lock day is after the attendance day, the month number steps back by one;
            // the start day is the lock day in both branches.
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Day)
            {
                SalaryMonthStartOn = App_MasterSettings_AttendanceLockOn;
                SalaryEndMonth--;
            }
            else
            {
                SalaryMonthStartOn = App_MasterSettings_AttendanceLockOn;
            }

            // Lateness is offset only when the category allows it, a day limit is set, the
            // employee is late and stayed past shift end.
            if (Convert.ToBoolean(App_Category_IsAdjustLateComWithEarly) &&
                App_Category_AdjustLateComWithEarlyDays > 0 && objAttendanceLogs.LateBy > 0 && IdleDuration > 0)
            {
                // The window runs from the first of yesterday's month to yesterday, so on the
                // first of a month it covers the whole previous month.
                DateTime Convertedtodate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1);
               
                string converteddate = Convertedtodate.Year.ToString() + "-" + Convertedtodate.Month.ToString() + "-01";
                // Earlier days already offset in that window are counted from the table of earlier
                // logs; today is offset only while that count is below the category's day limit.
                DataRow[] MonthLateRow = Local_AttendanceLogsDetailsForContinuousLate.Select
                    ("AttendanceDate>='" + converteddate + "' and AttendanceDate<='" +
                    Convertedtodate.ToString("yyyy-MM-dd") + "' and LateComEarlygoingAdjustment>0",
                    "AttendanceDate desc", System.Data.DataViewRowState.CurrentRows);


                if (MonthLateRow.Length < App_Category_AdjustLateComWithEarlyDays)
                {
                    // 20 minutes late with 15 minutes stayed over leaves LateBy at 5; 10 late with
                    // 15 over leaves 0; in both cases the full 15 is recorded as the adjustment.
                    if (objAttendanceLogs.LateBy > IdleDuration)
                    {
                        objAttendanceLogs.LateBy =Convert.ToInt16( objAttendanceLogs.LateBy -IdleDuration);
                    }
                    else
                    {
                        objAttendanceLogs.LateBy = 0;
                    }
                    objAttendanceLogs.LateComEarlygoingAdjustment = Convert.ToInt16(IdleDuration);
                }
            }
            #endregion

            // Early overtime is the overtime base less the shift length, both after any break
            // deduction: 600 minutes against a 540-minute shift gives 60; non-positive results
            // leave OverTimeE unchanged.
            int OTEarly = Convert.ToInt16(OverTime) - Shift_Duration;
            if (OTEarly > 0)
            {
                objAttendanceLogs.OverTimeE =Convert.ToInt16( OTEarly);
            }

            #region Calculate OverTime
            // Exactly one formula branch runs, chosen by the category's formula text; a formula
            // that matches none, or lacks the needed punch rows, leaves OverTime as it was.
            if (App_Category_OTFormula == " OT Not Applicable")
            {
                objAttendanceLogs.OverTime = 0;
            }//Punch Time-Shift End

            else if (objAttCalculationPunchDataView.Count > 1 && App_Category_OTFormula == "Out Punch - Shift End Time")
            {
                // Minutes from shift end to the last punch row's time; only a positive result is
                // stored.
                double CalcOverTime = CommonFunction.DateDiff(DateInterval.Minute, EdittedShiftEndTime, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                if (CalcOverTime > 0)
                {
                    objAttendanceLogs.OverTime = Convert.ToInt16(CalcOverTime);
                }

                // In pair mode the last "out" in the punch string, read from the end, replaces the
                // result; its time is joined to AttendanceDate as it stands.
                if (!App_Category_IsConsiderFirstAndLastPunch)
                {
                    string[] splitPunches = objAttendanceLogs.PunchRecords.Split(',').Reverse().ToArray();
                    foreach (string punchRecord in splitPunches)
                    {
                        if (punchRecord.Contains("out"))
                        {
                            string outPunch = punchRecord.Replace("(out)", "");
                            string _shiftOutTime = objAttendanceLogs.AttendanceDate + " " + outPunch;
                            CalcOverTime = CommonFunction.DateDiff(DateInterval.Minute, EdittedShiftEndTime, _shiftOutTime);
                            if (CalcOverTime > 0)
                            {
                                objAttendanceLogs.OverTime = Convert.ToInt16(CalcOverTime);
                            }
                            break;
                        }

                    }
                }





            }//Shift Hours-Total Duration Difference
            else if (App_Category_OTFormula == "Total Duration - Shift Hours")
            {
                // Uses the early-overtime value directly, including when it is zero or negative.
                objAttendanceLogs.OverTime = OTEarly;
            }//Early Coming+Late Going
            else if (!App_Category_IsConsiderFirstAndLastPunch && objAttCalculationPunchDataView.Count > 1 && App_Category_OTFormula == "Early Coming + Late Going")
            {
                double EarlyComingOT = 0;
                double LtaeGoingOT = 0;

                List<DateTime> EarlyComingPunch = new List<DateTime>();
                List<DateTime> LtaeGoingPunch = new List<DateTime>();

                // Early-coming time is taken from pairs that begin before shift start, with their
                // out clipped to shift start; each "out" is paired with the nearest preceding "in"
                // and the string is not shortened.
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {

                        for (int j = i; j >= 0; j--)
                        {

                            if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string inPunchStr = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string outPunchStr = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime inPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + inPunchStr);
                                DateTime outPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + outPunchStr);
                                if(outPunch>App_Shift_BeginTime)
                                {
                                    outPunch = App_Shift_BeginTime;
                                }
                                if (inPunch > App_Shift_BeginTime)
                                {
                                    break;
                                }
                                EarlyComingPunch.Add(inPunch);
                                EarlyComingPunch.Add(outPunch);
                                break;
                            }
                        }
                    }
                }

                for (int i = 1; i < EarlyComingPunch.Count; i = i + 2)
                {
                    EarlyComingOT += CommonFunction.DateDiff(DateInterval.Minute, EarlyComingPunch[i - 1], EarlyComingPunch[i]);
                }

                // Late-going time comes from pairs that cross shift end, counted from shift end,
                // and pairs wholly after it; pairs that start or end before shift end are skipped.
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {

                        for (int j = i; j >= 0; j--)
                        {

                            if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string inPunchStr = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string outPunchStr = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                DateTime inPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + inPunchStr);
                                DateTime outPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + outPunchStr);
                                if (inPunch < App_Shift_EndTime && outPunch > App_Shift_EndTime)
                                {
                                    inPunch = App_Shift_EndTime;
                                }
                                else if (inPunch < App_Shift_EndTime || outPunch < App_Shift_EndTime)
                                {
                                    break;
                                }
                                LtaeGoingPunch.Add(inPunch);
                                LtaeGoingPunch.Add(outPunch);
                                break;
                            }
                        }


                    }
                }

                for (int i = 1; i < LtaeGoingPunch.Count; i = i + 2)
                {
                    LtaeGoingOT += CommonFunction.DateDiff(DateInterval.Minute, LtaeGoingPunch[i - 1], LtaeGoingPunch[i]);
                }
                // Each side is kept at 0 or above before adding, and the sum replaces OverTime
                // only when positive.
                if (EarlyComingOT < 0)
                    EarlyComingOT = 0;
                if (LtaeGoingOT < 0)
                    LtaeGoingOT = 0;



                short newOT = Convert.ToInt16(EarlyComingOT + LtaeGoingOT);
                if (newOT > 0)
                    objAttendanceLogs.OverTime = newOT;

            }//Early Coming+Late Going
            else if (objAttCalculationPunchDataView.Count > 1 && App_Category_OTFormula == "Early Coming + Late Going")
            {
                double EarlyComingOT;
                double LtaeGoingOT;


                // With first/last punches only, early coming is minutes from the first punch to
                // shift start and late going is minutes from shift end to the last punch.
                EarlyComingOT = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), EdittedShiftBeginTime);
                LtaeGoingOT = CommonFunction.DateDiff(DateInterval.Minute, EdittedShiftEndTime, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                if (EarlyComingOT < 0)
                    EarlyComingOT = 0;
                if (LtaeGoingOT < 0)
                    LtaeGoingOT = 0;
                short newOT =Convert.ToInt16( EarlyComingOT + LtaeGoingOT);
                // If both the first and last punch are before shift start, the whole span between
                // them counts as overtime instead.
                if (Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]) < Convert.ToDateTime(EdittedShiftBeginTime)
                    && Convert.ToDateTime(objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"]) < Convert.ToDateTime(EdittedShiftBeginTime))
                {
                    newOT = (short)CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString()
                        , objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                }
                if (newOT > 0)
                    objAttendanceLogs.OverTime = newOT;

            }


            #endregion
            #region Manage Minimum OT
            // Overtime under the category minimum is dropped to 0; with the maximum enabled,
            // overtime above it is cut to the maximum.
            if (objAttendanceLogs.OverTime <App_Category_MinOT)
                objAttendanceLogs.OverTime = 0;
            #endregion
            #region Manage Maximum OT
            if (App_Category_IsMaxOT && objAttendanceLogs.OverTime > App_Category_MaxOT)
                objAttendanceLogs.OverTime = App_Category_MaxOT;
            #endregion

            // On a weekly off, holiday or restricted holiday with time worked, the day's work
            // moves entirely into overtime: Duration becomes 0 and both overtime fields take the
            // overtime base. This runs after the minimum and maximum checks, so those limits do
            // not apply to it.
            if (App_Category_ConsiderWP_HPInOT && objAttendanceLogs.Duration > 0)
            {
                if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) || Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.WeeklyOff))
                {
                    objAttendanceLogs.Duration = 0;
                    objAttendanceLogs.OverTime = Convert.ToInt16( OverTime);
                    objAttendanceLogs.OverTimeE = Convert.ToInt16( OverTime);
                    // Breaks are taken off here only when the earlier deduction did not run, so
                    // they are removed at most once.
                    if (App_Category_IsDeductBreakDuInOTWOHP && (App_Shift_IsPartialDay || !App_Category_IsDeductBreakHourFromWorkDuration))
                    {
                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - BreakHours;
                        objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - BreakHours;
                    }


                }
            }

            #region Manage Full Compensatory Off
            //Half/No Comp Off allowed only when attendance is WeeklyOff/Holiday/RH

            if ((objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1) && objAttendanceLogs.Duration > 0 &&
                (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff))
            {
                // Tiers by worked minutes: with 120 for no comp-off and 240 for half, 100 minutes
                // gives 0, 200 gives 0.5 and 300 gives 1. With only the no-comp-off setting on,
                // durations above its limit leave CompOff unchanged.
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
            #endregion


        }
        #endregion

    }
}
