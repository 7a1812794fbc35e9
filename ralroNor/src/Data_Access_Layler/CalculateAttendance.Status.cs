/*
 * Works out one employee's attendance status for one day and writes it back onto the
 * AttendanceLogs object it is given. It first sets missed-in and missed-out flags from the in/out
 * times and the comma-separated punch record. Depending on the category's sandwich settings, it
 * then reads the neighbouring days' status codes and leave flags. A long ordered if/else chain
 * picks one outcome: status texts, two codes and present/absent fractions, with the first matching
 * branch winning. Last, earlier off days may be rewritten as absent, the results are copied onto
 * the object, and missed-punch, ME, late or early markers are appended.
 */
using eTimeMate;
using ralroNor.ClassObj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// Changes objAttendanceLogs in place and returns nothing. Besides the log it reads many
        /// App_Category_, App_Shift_, App_MasterSettings_ and App_Global_ values and class-level
        /// late/early counters. It also queries, and may update, other days' rows through inherited
        /// helpers, so those settings must already hold the employee's category and shift values
        /// when it is called.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDuration(AttendanceLogs objAttendanceLogs)
        {
            // Both flags are cleared first so nothing from an earlier pass over the same object
            // survives; after this the checks below only ever raise a flag to 1.
            objAttendanceLogs.MissedOutPunch = 0;
            objAttendanceLogs.MissedInPunch = 0;
            // '00:00' stands for a missing punch. In first-and-last-punch mode an in time without
            // an out time flags a missed out punch, and the reverse flags a missed in punch; when
            // both times are present, or both are missing, nothing is flagged here.
            if (objAttendanceLogs.InTime != "00:00" && App_Category_IsConsiderFirstAndLastPunch == true && objAttendanceLogs.OutTime == "00:00")
            {
                objAttendanceLogs.MissedOutPunch = 1;
                objAttendanceLogs.MissedInPunch = 0;
            }
            else if (objAttendanceLogs.InTime == "00:00" && App_Category_IsConsiderFirstAndLastPunch == true && objAttendanceLogs.OutTime != "00:00")
            {
                objAttendanceLogs.MissedOutPunch = 0;
                objAttendanceLogs.MissedInPunch = 1;
            }

            // A stricter test over the whole punch record: entries must alternate in, out, in,
            // out. It can add a flag on top of what the first/last test set, but it never clears
            // one.
            if (App_Category_IsCheckMissPunchForAll == true)
            {
                // Any exception in this block is swallowed, for example Remove getting -1 when the
                // record holds no comma at all; the flags then keep whatever was set before the
                // throw.
                try
                {
                    String ReportPunchRecords = objAttendanceLogs.ReportPunchRecords;
                    // i counts only non-blank entries, so its parity is each real punch's
                    // position: even positions must contain '(in)', odd ones '(out)'.
                    int i = 0;

                    if (!String.IsNullOrWhiteSpace(ReportPunchRecords))
                    {
                        string[] AttLogs = ReportPunchRecords.Split(',');

                        foreach (String sin in AttLogs)
                        {
                            // Blank pieces, such as the empty one after a trailing comma, are
                            // skipped and do not advance i.
                            if (!String.IsNullOrWhiteSpace(sin))
                            {
                                // Example: '09:00(in),13:00(out),14:00(out),' gives three real
                                // entries; the third sits at position 2 and lacks '(in)', so
                                // MissedInPunch becomes 1 and the loop stops there.
                                if (i % 2 == 0)
                                {
                                    if (sin.Contains("(in)") == false)
                                    {
                                        objAttendanceLogs.MissedInPunch = 1;
                                        // Breaking at the first out-of-order entry means this pass
                                        // adds at most one flag, even when later entries are out
                                        // of order too.
                                        break;

                                    }
                                }
                                else
                                {
                                    // Odd positions must be out punches; an in where an out
                                    // belongs, as in '09:00(in),10:00(in),', flags a missed out
                                    // punch.
                                    if (sin.Contains("(out)") == false)
                                    {
                                        objAttendanceLogs.MissedOutPunch = 1;
                                        break;
                                    }
                                }
                                i += 1;
                            }
                        }
                        // Cuts the string at its last comma. With the trailing-comma format of the
                        // example above only the empty tail goes, so the Split below counts just
                        // the real entries: '09:00(in),13:00(out),14:00(in),' leaves three.
                        ReportPunchRecords = ReportPunchRecords.Remove(ReportPunchRecords.LastIndexOf(","));
                        // Correct alternation with an odd count means the final punch is an
                        // unmatched in, so a missed out punch is flagged; this only runs when
                        // neither flag has been set so far.
                        if (objAttendanceLogs.MissedInPunch == 0 && objAttendanceLogs.MissedOutPunch == 0 && ReportPunchRecords.Split(',').Length % 2 != 0)
                        {
                            objAttendanceLogs.MissedOutPunch = 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            // Working results of the chain. At the end AbsentMark becomes Status, StatusValue
            // DetailedStatus, strDetailedStatusCode StatusCode and strStatuscode
            // DetailedStatusCode. PresentInt and AbsentInt are day fractions of 0, 0.5 or 1 and
            // stay 0 unless a branch sets them, which is how leave, holiday and weekly-off days
            // end up counted as neither.
            string AbsentMark = string.Empty;
            string StatusValue = string.Empty;
            string strStatuscode = string.Empty;
            string strDetailedStatusCode = string.Empty;
            // Neighbouring-day inputs for the weekly-off and holiday sandwich rules. They stay
            // empty or false when the matching setting is off or the lookup is skipped, and then
            // no prefix, suffix or both rule can fire from them.
            string PreviousDayStatusCode = string.Empty;
            string NextDayStatusCode = string.Empty;
            bool CheckLeaveInPrefix = false;
            bool CheckLeaveInSuffix = false;
            double PresentInt = 0;
            double AbsentInt = 0;
            // AttendanceDate is a date string, parsed again wherever it is needed; the
            // neighbouring days are rendered as yyyy-MM-dd, the form the lookups and queries take.
            string PreviousDay = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd");
            string NextDay = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd");
            // In 'both' mode the previous day is read as in prefix mode. The next side, however,
            // is found by scanning forward over consecutive off days, so it reflects the first
            // ordinary day after a run of weekly offs or holidays.
            if (App_Category_IsBothMarkWOAndHAbsent == true)
            {
                //get pre and next day status
                PreviousDayStatusCode = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, PreviousDay);
                // The previous day's leave flag lets a leave day on that side count like an
                // absence, unless the sandwich-leave setting clears it further down.
                CheckLeaveInPrefix = GetEmployeeLeaveStatusDateWise(objAttendanceLogs.EmployeeId, PreviousDay);
                DateTime ItemToDate = Convert.ToDateTime(NextDay);
                // Skipped when the next day is the 1st, that is when the attendance day is the
                // month's last day; the suffix values then stay empty and false. The guard also
                // keeps the next day inside the attendance month, so one table name serves the
                // whole scan.
                if (ItemToDate.Day > 1)
                {
                    string TableName = "AttendanceLogs";
                    // With monthly tables the name uses the unpadded month and the year, so month
                    // 3 gives 'AttendanceLogs_3_' followed by the year.
                    if (App_MasterSettings_IsSingleAttTable != true)
                    {
                        TableName = "AttendanceLogs_" + ItemToDate.Month + "_" + ItemToDate.Year;
                    }

                    DateTime FromDateElem = Convert.ToDateTime(NextDay);
                    // The scan ends on the last day of the attendance month, rebuilt from the
                    // 'yyyy-MM' part plus DaysInMonth, e.g. day 30 for a 30-day month.
                    DateTime ToDateElem = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM") + "-" + System.DateTime.DaysInMonth(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year, Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month));
                    string strQuery = "";
                    // Each day reads StatusCode and IsOnLeave, and the loop continues only while
                    // the day is WO, HO, WOA or HOA. Example: attendance on the 10th, with the
                    // 11th and 12th WO and the 13th A, ends at the 13th with NextDayStatusCode
                    // 'A'. If every remaining day is an off day, the values of the month's last
                    // day remain.
                    for (DateTime ExcludeDate = FromDateElem; ExcludeDate <= ToDateElem; ExcludeDate = ExcludeDate.AddDays(1))
                    {
                        // The date goes between # delimiters as a date literal, and the same table
                        // and date are queried twice, once per column.
                        strQuery = "Select StatusCode from " + TableName + " where EmployeeId=" + objAttendanceLogs.EmployeeId + " and AttendanceDate = #" + ExcludeDate.ToString("yyyy-MM-dd") + "#";
                        NextDayStatusCode = eTime_ExecuteScalarStr(strQuery);
                        strQuery = "Select IsOnLeave from " + TableName + " where EmployeeId=" + objAttendanceLogs.EmployeeId + " and AttendanceDate = #" + ExcludeDate.ToString("yyyy-MM-dd") + "#";
                        CheckLeaveInSuffix = eTime_ExecuteScalarbool(strQuery);
                        // The empty branch means keep scanning; any other code, an empty result
                        // included, ends the scan with that day's values in place.
                        if (NextDayStatusCode == "WO" || NextDayStatusCode == "HO" || NextDayStatusCode == "WOA" || NextDayStatusCode == "HOA")
                        {
                        }
                        else
                        {
                            break;
                        }
                    }
                }
               
            }
            else
            {
                // Outside 'both' mode the two lookups are independent: each looks exactly one day
                // away, and only when its own setting is on.
                if (App_Category_IsPrefixMarkWOAndHAbsent == true)
                {
                    // Both calls take the employee id and a yyyy-MM-dd string; the previous day's
                    // code and leave flag feed the prefix branches in the chain.
                    PreviousDayStatusCode = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, PreviousDay);
                    CheckLeaveInPrefix = GetEmployeeLeaveStatusDateWise(objAttendanceLogs.EmployeeId, PreviousDay);
                }
                if (App_Category_IsSuffixMarkWOAndHAbsent == true)
                {
                    DateTime ItemToDate = Convert.ToDateTime(NextDay);
                    // Same month-end guard: on the month's last day nothing is read, so no suffix
                    // rule can apply to that day.
                    if (ItemToDate.Day > 1)
                    {
                        string TableName = "AttendanceLogs";
                        if (App_MasterSettings_IsSingleAttTable != true)
                        {
                            TableName = "AttendanceLogs_" + ItemToDate.Month + "_" + ItemToDate.Year;
                        }
                        // Unlike the 'both' scan, only the single next day's StatusCode and
                        // IsOnLeave are read, even if that day is itself an off day.
                        string strQuery = "Select StatusCode from " + TableName + " where EmployeeId=" + objAttendanceLogs.EmployeeId + " and AttendanceDate = #" + NextDay + "#";
                        NextDayStatusCode = eTime_ExecuteScalarStr(strQuery);
                        strQuery = "Select IsOnLeave from " + TableName + " where EmployeeId=" + objAttendanceLogs.EmployeeId + " and AttendanceDate = #" + NextDay + "#";
                        CheckLeaveInSuffix = eTime_ExecuteScalarbool(strQuery);
                    }
                }
            }


            // When leave does not count toward a sandwich, both leave flags are cleared after the
            // lookups. That leaves only the neighbouring codes A, WOA and HOA to trigger the
            // prefix, suffix and both rules.
            if (App_Category_IsConLeaveInSandwitch == false)
            {
                CheckLeaveInSuffix = false;
                CheckLeaveInPrefix = false;
            }


            // Every branch below that acts on LateByCount, EarlyByCount, the IsAlreadyContinuous
            // flags or the monthly minute totals also requires one of these settings, so it only
            // takes effect after this call has run.
            if ((App_Category_IsDeductCon_Le_Ab_EarlyByDays == true && (App_Category_IsMarkConEarly == true || App_Category_IsDeductContiEarlyLeave == true)) || (App_Category_IsDeductCon_Le_Ab_LateByDays == true && (App_Category_IsMark == true || App_Category_IsDeductContiLateLeave == true)) || App_Category_LateEarlyRecurringType == "Monthly Basis")
            {
                GetEmployeeLateEarlyCountForMonth(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);
                // Today's minutes are added after that call, so the monthly branches compare a
                // running total that includes today: if LateByMonthMins holds 80 and LateBy is 25,
                // it becomes 105. Only positive minutes are added, and only on a monthly basis
                // with late-by-minute deduction enabled.
                if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_LateEarlyRecurringType == "Monthly Basis" && objAttendanceLogs.LateBy > 0)
                {
                    LateByMonthMins += objAttendanceLogs.LateBy;
                }
                // The early-going total grows the same way under the early-by-minutes setting.
                if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_LateEarlyRecurringType == "Monthly Basis" && objAttendanceLogs.EarlyBy > 0)
                {
                    EarlyByMonthMins += objAttendanceLogs.EarlyBy;
                }
            }
            // LeaveStatus is normalised to the exact strings the later comparisons test: a parsed
            // 1 becomes '1.00', 0.75 '.75', 0.5 '.50' and 0.25 '.25'. Any other value keeps its
            // text, gets no fraction prefix below and never equals '1.00', so the chain handles it
            // as a fractional leave.
            if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1)
            {
                objAttendanceLogs.LeaveStatus = "1.00";
            }
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.75)
            {
                objAttendanceLogs.LeaveStatus = ".75";
            }
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.5)
            {
                objAttendanceLogs.LeaveStatus = ".50";
            }
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
            {
                objAttendanceLogs.LeaveStatus = ".25";
            }
            // Bracketed leave suffix appended to many texts and codes, built only for leave,
            // comp-off or restricted-holiday days. Example: '.50' with LeaveType X gives '(½X)',
            // so a present-on-leave code reads 'P(½X)'; '1.00' gives '(X)'. For a status outside
            // the four normalised values it stays empty.
            string LeaveStatus = "";
            if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
            {
                if (objAttendanceLogs.LeaveStatus.Equals("1.00"))

                    LeaveStatus = "(" + objAttendanceLogs.LeaveType + ")";
                else if (objAttendanceLogs.LeaveStatus.Equals(".75"))
                    LeaveStatus = "(¾" + objAttendanceLogs.LeaveType + ")";
                else if (objAttendanceLogs.LeaveStatus.Equals(".50"))
                    LeaveStatus = "(½" + objAttendanceLogs.LeaveType + ")";
                else if (objAttendanceLogs.LeaveStatus.Equals(".25"))
                    LeaveStatus = "(¼" + objAttendanceLogs.LeaveType + ")";

            }

            // Unless late/early marking applies on off days, weekly offs and holidays lose their
            // late and early minutes here, so they get no (Late) or (Early) marker at the end. The
            // monthly totals above were already updated, so they still include these minutes.
            if (App_Category_IsMarkLaEaInWOHO == false)
            {
                if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1)
                {
                    objAttendanceLogs.LateBy = 0;
                    objAttendanceLogs.EarlyBy = 0;
                }
            }

            // Out-of-station duty replaces the punches: times are blanked, the date-times fixed to
            // 1900, duration and late/early zeroed, and device ids and ShiftId set to fixed
            // values. The day is counted as one full present day, and none of the branches in the
            // else part apply to it.
            if (objAttendanceLogs.OutDoorType == "Out of Station")
            {
                objAttendanceLogs.InTime = "";
                objAttendanceLogs.InDeviceId = 2;
                objAttendanceLogs.OutTime = "";
                objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00";
                objAttendanceLogs.InTimeDateTime = "1900-01-01 00:00";
                objAttendanceLogs.OutDeviceId = 2;
                objAttendanceLogs.Duration = 0;
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
                objAttendanceLogs.ShiftId = 3;
                StatusValue = "Present";
                AbsentMark = "Present";
                strStatuscode = "P";
                strDetailedStatusCode = "P";
                PresentInt = 1;
                // Only a weekly off changes the code, to WOP; on a holiday, out-of-station duty
                // keeps plain 'P'.
                if (objAttendanceLogs.WeeklyOff == 1)
                {
                    StatusValue = "Present On WeeklyOff";
                    AbsentMark = "Present On WeeklyOff";
                    strStatuscode = "WOP";
                    strDetailedStatusCode = "WOP";
                    PresentInt = 1;

                }
                // On any off day (weekly off, holiday or restricted holiday), out-of-station duty
                // also sets CompOff to 1 when either comp-off calculation setting is on.
                if ((objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1) && (App_Category_IsCalculateNoCompOff == true || App_Category_IsCalculateHalfCompOff == true))
                {
                    objAttendanceLogs.CompOff = 1;
                }
            }
            else
            {
                // From here branches are tried strictly in order and the first match decides. The
                // first eight cover a day with exactly one punch under the 'No System Entry (S.E)
                // +Present' setting, which counts it present. Non-flexi shifts (FlexiShiftId 0)
                // count the AttCalculationPunch list; flexi shifts count the rows of
                // objAttCalculationPunchForFlexishift. In each group leave is tested before
                // holiday and holiday before weekly off, so a single-punch leave day that is also
                // a holiday reads as present on leave.
                if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    StatusValue = "Present On leave" + LeaveStatus;
                    AbsentMark = "Present On leave" + LeaveStatus;
                    strStatuscode = "P" + LeaveStatus;
                    strDetailedStatusCode = "P" + LeaveStatus;
                    PresentInt = 1;
                }
                else if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    StatusValue = "Present On Holiday";
                    AbsentMark = "Present On Holiday";
                    strStatuscode = "HOP";
                    strDetailedStatusCode = "HOP";
                    PresentInt = 1;
                }
                else if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    StatusValue = "Present On WeeklyOff";
                    AbsentMark = "Present On WeeklyOff";
                    strStatuscode = "WOP";
                    strDetailedStatusCode = "WOP";
                    PresentInt = 1;
                }
                else if (App_Category_FlexiShiftId == 0 && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    StatusValue = "Present";
                    AbsentMark = "Present";
                    strStatuscode = "P";
                    strDetailedStatusCode = "P";
                    PresentInt = 1;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count == 1 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // The flexi-shift copy of the four branches above, used only when FlexiShiftId
                    // is positive; the leave suffix still comes from the LeaveStatus built
                    // earlier.
                    StatusValue = "Present On leave" + LeaveStatus;
                    AbsentMark = "Present On leave" + LeaveStatus;
                    strStatuscode = "P" + LeaveStatus;
                    strDetailedStatusCode = "P" + LeaveStatus;
                    PresentInt = 1;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count == 1 && Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    StatusValue = "Present On Holiday";
                    AbsentMark = "Present On Holiday";
                    strStatuscode = "HOP";
                    strDetailedStatusCode = "HOP";
                    PresentInt = 1;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count == 1 && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    StatusValue = "Present On WeeklyOff";
                    AbsentMark = "Present On WeeklyOff";
                    strStatuscode = "WOP";
                    strDetailedStatusCode = "WOP";
                    PresentInt = 1;
                }
                else if (App_Category_FlexiShiftId > 0 && objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    StatusValue = "Present";
                    AbsentMark = "Present";
                    strStatuscode = "P";
                    strDetailedStatusCode = "P";
                    PresentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && objAttendanceLogs.Duration == 0)
                {
                    // Plain working days, with no leave, weekly off, comp off, restricted holiday
                    // or holiday, come next. Zero duration is simply absent; because this is
                    // tested first, the less-duration rules below only see days with some worked
                    // time.
                    StatusValue = "Did not come";
                    AbsentMark = "Absent";
                    strStatuscode = "A";
                    strDetailedStatusCode = "A";
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Partial-day rules key off the shift's App_Shift_IsPartialDay, while the
                    // ordinary less-duration rules further down need the log's own IsPartialDay to
                    // be false. Absent is tested before half present: with an absent limit of 120
                    // and a half limit of 240, a Duration of 100 gives 'APLD' and 200 gives
                    // '½PPLD'.
                    StatusValue = "Absent for Less Work Duration for partial day";
                    AbsentMark = "Absent";
                    strStatuscode = "APLD";
                    strDetailedStatusCode = "A";
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && App_Shift_IsPartialDay == true && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    StatusValue = "Half Present Less Work Duration for partial day";
                    AbsentMark = "1/2Present";
                    strStatuscode = "½PPLD";
                    strDetailedStatusCode = "½P";
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // Same order for ordinary days: with limits 240 and 360, a Duration of 200
                    // gives 'ALD', 300 gives '½PLD', and 400 goes on to the half-day time checks.
                    StatusValue = "Absent for Less Work Duration";
                    AbsentMark = "Absent";
                    strStatuscode = "ALD";
                    strDetailedStatusCode = "A";
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Category_IsCalculateHalfForLessWorkDuration == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    StatusValue = "Half Present Less Work Duration";
                    AbsentMark = "1/2Present";
                    strStatuscode = "½PLD";
                    strDetailedStatusCode = "½P";
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfDayTime == true && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime && App_Shift_IsMarkHalfEarlyBy == true && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objAttendanceLogs.OutTime.Replace("(SE)", "")) <= App_Shift_MarkHalfEarlyTime)
                {
                    // Arrival and departure are compared as full date-times: the attendance date
                    // string is joined with InTime, or with OutTime after '(SE)' is stripped.
                    // Arriving at or after the half-day time and leaving at or before the early
                    // cut-off together make a full absence. This combined case has to stay ahead
                    // of the two single cases below, which would each claim it as a half day.
                    StatusValue = "Full Absent for come after MarkHalfDayTime";
                    AbsentMark = "A";
                    strStatuscode = "A";
                    strDetailedStatusCode = "A";
                    PresentInt = 0;
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfDayTime == true && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime)
                {
                    // Late arrival alone gives half present and half absent, with the same '½PLD'
                    // code as the less-duration half day.
                    StatusValue = "Half Present for come after MarkHalfDayTime";
                    AbsentMark = "1/2Present";
                    strStatuscode = "½PLD";
                    strDetailedStatusCode = "½P";
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfEarlyBy == true && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objAttendanceLogs.OutTime.Replace("(SE)","")) <= App_Shift_MarkHalfEarlyTime)
                {
                    // Leaving at or before the early cut-off alone is scored the same way; the
                    // code does not say which of the two reasons applied, only StatusValue does.
                    StatusValue = "Half Present for Leave after MarkHalfDayTime";
                    AbsentMark = "1/2Present";
                    strStatuscode = "½PLD";
                    strDetailedStatusCode = "½P";
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
                {
                    // Comp-off days that carry a leave status come before the IsOnLeave branches,
                    // so a '1.00' day flagged both ways is settled here. A '1.00' comp off without
                    // work is leave, with both counters 0. Given a non-negative Duration, a '1.00'
                    // comp-off day that gets this far always ends in this group, at the latest at
                    // 'Present On leave', and never reaches the generic comp-off branches further
                    // down.
                    StatusValue = "on leave" + LeaveStatus;
                    AbsentMark = "on leave" + LeaveStatus;
                    strStatuscode = "L" + LeaveStatus;
                    strDetailedStatusCode = "L" + LeaveStatus;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    StatusValue = "Absent for Less Work Duration for partial day on leave" + LeaveStatus;
                    AbsentMark = "Absent on leave" + LeaveStatus;
                    strStatuscode = "APLD" + LeaveStatus;
                    strDetailedStatusCode = "L" + LeaveStatus;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    StatusValue = "1/2Absent for Less Work Duration for partial day on leave" + LeaveStatus;
                    AbsentMark = "1/2Absent on leave" + LeaveStatus;
                    strStatuscode = "1/2APLD" + LeaveStatus;
                    strDetailedStatusCode = "L" + LeaveStatus;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // For a fractional leave, the worked part is judged against the partial-day
                    // absent limit: at or above it, that part counts 0.5 present and the leave
                    // covers the rest, so Absent stays 0.
                    StatusValue = "1/2 present for partial day on leave" + LeaveStatus;
                    AbsentMark = "½P on leave" + LeaveStatus;
                    strStatuscode = "½P" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay == true && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    StatusValue = "Half Present Less Work Duration for partial day on leave" + LeaveStatus;
                    AbsentMark = "1/2Present on leave" + LeaveStatus;
                    strStatuscode = "½PPLD" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // Full-day leave with too little work stays leave: StatusCode is 'L' plus the
                    // suffix, only the detailed code records 'ALD', and neither counter is set.
                    StatusValue = "Absent for Less Work Duration on leave" + LeaveStatus;
                    AbsentMark = "Absent On Leave" + LeaveStatus;
                    strStatuscode = "ALD" + LeaveStatus;
                    strDetailedStatusCode = "L" + LeaveStatus;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // A fractional leave below the absent limit counts the worked half as absent,
                    // 0.5, with '½A' plus the suffix as StatusCode.
                    StatusValue = "1/2Absent for Less Work Duration on leave" + LeaveStatus;
                    AbsentMark = "1/2Absent On Leave" + LeaveStatus;
                    strStatuscode = "1/2ALD" + LeaveStatus;
                    strDetailedStatusCode = "½A" + LeaveStatus;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    StatusValue = "½Present on leave" + LeaveStatus;
                    AbsentMark = "½Present On Leave" + LeaveStatus;
                    strStatuscode = "½P" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    StatusValue = "Half Present Less Work Duration on leave" + LeaveStatus;
                    AbsentMark = "1/2Present On Leave" + LeaveStatus;
                    strStatuscode = "½PLD" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
                {
                    // A full-day leave with worked time left after the less-duration checks shows
                    // as present on leave and counts as one full present day.
                    StatusValue = "Present On leave" + LeaveStatus;
                    AbsentMark = "Present On leave" + LeaveStatus;
                    strStatuscode = "P" + LeaveStatus;
                    strDetailedStatusCode = "P" + LeaveStatus;
                    PresentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
                {
                    // The IsOnLeave group repeats the comp-off rules in nearly the same order, but
                    // first splits zero-duration days into full and fractional leave.
                    StatusValue = "on leave" + LeaveStatus;
                    AbsentMark = "on leave" + LeaveStatus;
                    strStatuscode = "L" + LeaveStatus;
                    strDetailedStatusCode = "L" + LeaveStatus;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus != "1.00" && objAttendanceLogs.Duration == 0)
                {
                    // A fractional leave with no work counts 0.5 absent besides the leave, e.g.
                    // '.50' gives code 'L(½X)' with Absent 0.5 and Present 0. The 0.5 does not
                    // follow the fraction, so '.75' and '.25' leaves also record 0.5.
                    StatusValue = "on leave" + LeaveStatus;
                    AbsentMark = "on leave" + LeaveStatus;
                    strStatuscode = "L" + LeaveStatus;
                    strDetailedStatusCode = "L" + LeaveStatus;
                    AbsentInt = 0.5;
                    PresentInt = 0;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    StatusValue = "Absent for Less Work Duration for partial day on leave" + LeaveStatus;
                    AbsentMark = "Absent on leave" + LeaveStatus;
                    strStatuscode = "APLD" + LeaveStatus;
                    strDetailedStatusCode = "L" + LeaveStatus;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    StatusValue = "1/2Absent for Less Work Duration for partial day on leave" + LeaveStatus;
                    AbsentMark = "1/2Absent on leave" + LeaveStatus;
                    strStatuscode = "1/2APLD" + LeaveStatus;
                    strDetailedStatusCode = "½A" + LeaveStatus;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    StatusValue = "1/2 present for partial day on leave" + LeaveStatus;
                    AbsentMark = "½P on leave" + LeaveStatus;
                    strStatuscode = "½P" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay == true && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    StatusValue = "Half Present Less Work Duration for partial day on leave" + LeaveStatus;
                    AbsentMark = "1/2Present on leave" + LeaveStatus;
                    strStatuscode = "½PPLD" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    StatusValue = "Absent for Less Work Duration on leave" + LeaveStatus;
                    AbsentMark = "Absent On Leave" + LeaveStatus;
                    strStatuscode = "ALD" + LeaveStatus;
                    strDetailedStatusCode = "L" + LeaveStatus;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    StatusValue = "1/2Absent for Less Work Duration on leave" + LeaveStatus;
                    AbsentMark = "1/2Absent On Leave" + LeaveStatus;
                    strStatuscode = "1/2ALD" + LeaveStatus;
                    strDetailedStatusCode = "½A" + LeaveStatus;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    StatusValue = "½Present on leave" + LeaveStatus;
                    AbsentMark = "½Present On Leave" + LeaveStatus;
                    strStatuscode = "½P" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                    AbsentInt = 0;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration == true && objAttendanceLogs.Duration > App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // Duration must exceed the absent limit here; a Duration exactly equal to it
                    // matches neither this branch nor the one above and continues down the chain.
                    StatusValue = "Half Present  on leave" + LeaveStatus;
                    AbsentMark = "1/2Present On Leave" + LeaveStatus;
                    strStatuscode = "½P" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                    AbsentInt = 0;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // Full-day leave below the half limit counts half present and half absent,
                    // keeping the leave suffix on both codes.
                    StatusValue = "Half Present Less Work Duration on leave" + LeaveStatus;
                    AbsentMark = "1/2Present On Leave" + LeaveStatus;
                    strStatuscode = "½PLD" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == true && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
                {
                    // As in the comp-off case, any remaining worked time on a full-day leave
                    // counts as one full present day.
                    StatusValue = "Present On leave" + LeaveStatus;
                    AbsentMark = "Present On leave" + LeaveStatus;
                    strStatuscode = "P" + LeaveStatus;
                    strDetailedStatusCode = "P" + LeaveStatus;
                    PresentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == true && objAttendanceLogs.Duration == 0)
                {

                    // A restricted holiday without work has no letter code: both codes are just
                    // the leave suffix, e.g. '(X)' for '1.00' with LeaveType X, and they are empty
                    // when the leave status is not one of the four normalised values. Neither
                    // counter is set.
                    StatusValue = "on Restricted Holiday" + LeaveStatus;
                    AbsentMark = "on Restricted Holiday" + LeaveStatus;
                    strStatuscode = LeaveStatus;
                    strDetailedStatusCode = LeaveStatus;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == true && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Unlike the leave rules, a restricted holiday with too little work counts as
                    // a full absence, Absent 1, while StatusCode keeps only the leave suffix.
                    StatusValue = "Absent for Less Work Duration for partial day on Restricted Holiday" + LeaveStatus;
                    AbsentMark = "Absent on Restricted Holiday" + LeaveStatus;
                    strStatuscode = "APLD" + LeaveStatus;
                    strDetailedStatusCode = LeaveStatus;
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == true && App_Shift_IsPartialDay == true && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    StatusValue = "Half Present Less Work Duration for partial day on Restricted Holiday" + LeaveStatus;
                    AbsentMark = "1/2Present on Restricted Holiday" + LeaveStatus;
                    strStatuscode = "½PPLD" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    StatusValue = "Absent for Less Work Duration on Restricted Holiday" + LeaveStatus;
                    AbsentMark = "Absent On Restricted Holiday" + LeaveStatus;
                    strStatuscode = "ALD" + LeaveStatus;
                    strDetailedStatusCode = LeaveStatus;
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    StatusValue = "Half Present Less Work Duration on Restricted Holiday" + LeaveStatus;
                    AbsentMark = "1/2Present On Restricted Holiday" + LeaveStatus;
                    strStatuscode = "½PLD" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == true && objAttendanceLogs.Duration > 0)
                {
                    // Worked time on a restricted holiday that passed the limits counts as one
                    // full present day, with code 'P' plus the suffix.
                    StatusValue = "Present On Restricted Holiday" + LeaveStatus;
                    AbsentMark = "Present On Restricted Holiday" + LeaveStatus;
                    strStatuscode = "P" + LeaveStatus;
                    strDetailedStatusCode = "P" + LeaveStatus;
                    PresentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.Duration == 0)
                {
                    // Generic comp-off rules, reached by comp-off days whose LeaveStatus is not
                    // '1.00' and that none of the fractional rules above took; they mirror the
                    // restricted-holiday set.
                    StatusValue = "On Comp Off" + LeaveStatus;
                    AbsentMark = "On Comp Off" + LeaveStatus;
                    strStatuscode = LeaveStatus;
                    strDetailedStatusCode = LeaveStatus;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    StatusValue = "Absent for Less Work Duration for partial day on Comp Off" + LeaveStatus;
                    AbsentMark = "Absent on Comp Off" + LeaveStatus;
                    strStatuscode = "APLD" + LeaveStatus;
                    strDetailedStatusCode = LeaveStatus;
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && App_Shift_IsPartialDay == true && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    StatusValue = "Half Present Less Work Duration for partial day on Comp Off" + LeaveStatus;
                    AbsentMark = "1/2Present on Comp Off" + LeaveStatus;
                    strStatuscode = "½PPLD" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    StatusValue = "Absent for Less Work Duration on Comp Off" + LeaveStatus;
                    AbsentMark = "Absent On Comp Off" + LeaveStatus;
                    strStatuscode = "ALD" + LeaveStatus;
                    strDetailedStatusCode = LeaveStatus;
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    StatusValue = "Half Present Less Work Duration on Comp Off" + LeaveStatus;
                    AbsentMark = "1/2Present On Comp Off" + LeaveStatus;
                    strStatuscode = "½PLD" + LeaveStatus;
                    strDetailedStatusCode = "½P" + LeaveStatus;
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == true && objAttendanceLogs.Duration > 0)
                {
                    StatusValue = "Present On Comp Off" + LeaveStatus;
                    AbsentMark = "Present On Comp Off" + LeaveStatus;
                    strStatuscode = "P" + LeaveStatus;
                    strDetailedStatusCode = "P" + LeaveStatus;
                    PresentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) == true && App_Category_IsPrefixMarkWOAndHAbsent == true && (PreviousDayStatusCode == "A" || PreviousDayStatusCode == "WOA" || PreviousDayStatusCode == "HOA" || CheckLeaveInPrefix == true))
                {
                    // Sandwich rules. Prefix: when the previous day was A, WOA or HOA, or on leave
                    // while leave counts, the off day itself becomes absent. These come before the
                    // ordinary holiday and weekly-off branches and ignore Duration, so even a
                    // worked off day can turn absent. Holiday is tested before weekly off, so a
                    // day flagged as both gets HOA.
                    StatusValue = "Prefix Holiday Absent";
                    AbsentMark = "Absent";
                    strStatuscode = "HOA";
                    strDetailedStatusCode = "HOA";
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && App_Category_IsPrefixMarkWOAndHAbsent == true && (PreviousDayStatusCode == "A" || PreviousDayStatusCode == "WOA" || PreviousDayStatusCode == "HOA" || CheckLeaveInPrefix == true))
                {
                    StatusValue = "Prefix Weekly Off Absent";
                    AbsentMark = "Absent";
                    strStatuscode = "WOA";
                    strDetailedStatusCode = "WOA";
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) == true && App_Category_IsSuffixMarkWOAndHAbsent == true && (NextDayStatusCode == "A" || NextDayStatusCode == "WOA" || NextDayStatusCode == "HOA" || CheckLeaveInSuffix == true))
                {
                    // Suffix works the same way on the next-day values, which in 'both' mode come
                    // from the forward scan over further off days.
                    StatusValue = "Suffix Holiday Absent";
                    AbsentMark = "Absent";
                    strStatuscode = "HOA";
                    strDetailedStatusCode = "HOA";

                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && App_Category_IsSuffixMarkWOAndHAbsent == true && (NextDayStatusCode == "A" || NextDayStatusCode == "WOA" || NextDayStatusCode == "HOA" || CheckLeaveInSuffix == true))
                {
                    StatusValue = "Suffix Weekly Off Absent";
                    AbsentMark = "Absent";
                    strStatuscode = "WOA";
                    strDetailedStatusCode = "WOA";
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) == true && App_Category_IsBothMarkWOAndHAbsent == true && ((PreviousDayStatusCode == "A" && NextDayStatusCode == "A") || (PreviousDayStatusCode == "A" && CheckLeaveInSuffix == true) || (NextDayStatusCode == "A" && CheckLeaveInPrefix==true) || (CheckLeaveInPrefix==true && CheckLeaveInSuffix==true) || (PreviousDayStatusCode == "WOA" || NextDayStatusCode == "WOA" || PreviousDayStatusCode == "HOA" || NextDayStatusCode == "HOA" || PreviousDayStatusCode == "WOA" && NextDayStatusCode == "HOA" || PreviousDayStatusCode == "HOA" && NextDayStatusCode == "WOA")))
                {
                    // && binds tighter than ||, so the last group is met by any neighbour coded
                    // WOA or HOA on either side, while the other pairs need both sides absent or
                    // on leave. Example: previous 'P' with next 'WOA' still gives HOA, but
                    // previous 'A' with next 'P' does not.
                    StatusValue = "Both Suffix and Prefix Holiday Absent";
                    AbsentMark = "Absent";
                    strStatuscode = "HOA";
                    strDetailedStatusCode = "HOA";
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && App_Category_IsBothMarkWOAndHAbsent == true && ((PreviousDayStatusCode == "A" && NextDayStatusCode == "A") || (PreviousDayStatusCode == "A" && CheckLeaveInSuffix == true) || (NextDayStatusCode == "A" && CheckLeaveInPrefix == true) || (CheckLeaveInSuffix == true && CheckLeaveInPrefix == true) || (PreviousDayStatusCode == "WOA" || NextDayStatusCode == "WOA" || PreviousDayStatusCode == "HOA" || NextDayStatusCode == "HOA" || PreviousDayStatusCode == "WOA" && NextDayStatusCode == "HOA" || PreviousDayStatusCode == "HOA" && NextDayStatusCode == "WOA")))
                {
                    StatusValue = "Both Suffix and Prefix Weekly Off Absent";
                    AbsentMark = "Absent";
                    strStatuscode = "WOA";
                    strDetailedStatusCode = "WOA";
                    AbsentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) == true && objAttendanceLogs.Duration == 0)
                {
                    // Ordinary holidays: no work gives HO with both counters 0. Worked time is
                    // judged by the usual limits, but too little work only changes the code, to
                    // HOA or ½P(HO), and never adds an absent count; the half rules count 0.5
                    // present.
                    StatusValue = "On Holiday";
                    AbsentMark = "On Holiday";
                    strStatuscode = "HO";
                    strDetailedStatusCode = "HO";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) == true && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    StatusValue = "Absent for Less Work Duration for partial day on Holiday";
                    AbsentMark = "Absent on Holiday";
                    strStatuscode = "APLD(HO)";
                    strDetailedStatusCode = "HOA";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) == true && App_Shift_IsPartialDay == true && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    StatusValue = "Half Present Less Work Duration for partial day on Holiday";
                    AbsentMark = "1/2Present on Holiday";
                    strStatuscode = "½PPLD(HO)";
                    strDetailedStatusCode = "½P(HO)";
                    PresentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) == true && App_Shift_IsPartialDay == true && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay == true && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // Above the partial-day half limit a worked holiday is HOP at once; a Duration
                    // exactly equal to the limit goes on to the ordinary rules below.
                    StatusValue = "Present On Holiday";
                    AbsentMark = "Present On Holiday";
                    strStatuscode = "HOP";
                    strDetailedStatusCode = "HOP";
                    PresentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    StatusValue = "Absent for Less Work Duration on Holiday";
                    AbsentMark = "Absent On Holiday";
                    strStatuscode = "ALD(HO)";
                    strDetailedStatusCode = "HOA";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    StatusValue = "Half Present Less Work Duration on Holiday";
                    AbsentMark = "1/2Present On Holiday";
                    strStatuscode = "½PLD(HO)";
                    strDetailedStatusCode = "½P(HO)";
                    PresentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) == true && objAttendanceLogs.Duration > 0)
                {
                    StatusValue = "Present On Holiday";
                    AbsentMark = "Present On Holiday";
                    strStatuscode = "HOP";
                    strDetailedStatusCode = "HOP";
                    PresentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && objAttendanceLogs.Duration == 0)
                {
                    // Weekly offs repeat the holiday pattern with WO in place of HO. With a
                    // non-negative Duration, a day flagged as both holiday and weekly off has
                    // already been settled by the holiday branches.
                    StatusValue = "On WeeklyOff";
                    AbsentMark = "On WeeklyOff";
                    strStatuscode = "WO";
                    strDetailedStatusCode = "WO";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && App_Shift_IsPartialDay == true && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    StatusValue = "Absent for Less Work Duration for partial day on WeeklyOff";
                    AbsentMark = "Absent on WeeklyOff";
                    strStatuscode = "APLD(WO)";
                    strDetailedStatusCode = "WOA";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && App_Shift_IsPartialDay == true && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    StatusValue = "Half Present Less Work Duration for partial day on WeeklyOff";
                    AbsentMark = "1/2Present on WeeklyOff";
                    strStatuscode = "½PPLD(WO)";
                    strDetailedStatusCode = "½P(WO)";
                    PresentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && App_Shift_IsPartialDay == true && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay == true && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    StatusValue = "Present On WeeklyOff";
                    AbsentMark = "Present On WeeklyOff";
                    strStatuscode = "WOP";
                    strDetailedStatusCode = "WOP";
                    PresentInt = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    StatusValue = "Absent for Less Work Duration on WeeklyOff";
                    AbsentMark = "Absent On WeeklyOff";
                    strStatuscode = "ALD(WO)";
                    strDetailedStatusCode = "WOA";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    StatusValue = "Half Present Less Work Duration on WeeklyOff";
                    AbsentMark = "1/2Present On WeeklyOff";
                    strStatuscode = "½PLD(WO)";
                    strDetailedStatusCode = "½P(WO)";
                    PresentInt = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == true && objAttendanceLogs.Duration > 0)
                {
                    StatusValue = "Present On WeeklyOff";
                    AbsentMark = "Present On WeeklyOff";
                    strStatuscode = "WOP";
                    strDetailedStatusCode = "WOP";
                    PresentInt = 1;
                }
                else if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsMarkHalfDay_LateBy == true && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateBy >= App_Category_MarkHalfDay_LateByMins)
                {
                    // Daily late-by rules, reached only by days nothing above settled. Arriving at
                    // least MarkHalfDay_LateByMins late gives half present; if the same day also
                    // left at least MarkHalfDay_EarlyGoing early, both halves are absent. Example:
                    // limits of 60 and 60 with LateBy 75 and EarlyBy 90 give '½A+½A' and Absent 1.
                    StatusValue = "Mark Half Day Late By";
                    AbsentMark = "1/2Present";
                    strStatuscode = "½PL";
                    strDetailedStatusCode = "½P";
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                    if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsMarkHalfDay_EarlyGoing == true && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)
                    {
                        StatusValue = "Mark Half Day Late By and  Mark Half Day Early By";
                        AbsentMark = "½Absent+½Absent";
                        strStatuscode = "½A+½A";
                        strDetailedStatusCode = "½A+½A";
                        PresentInt = 0;
                        AbsentInt = 1;
                    }
                }
                else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays == true && App_Category_IsMark == true && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Half Day")
                {
                    // Continuous late and early rules compare LateByCount and EarlyByCount with
                    // day limits and are skipped once the run has been punished. Order: late mark
                    // half, late leave half, early leave half, late mark full, late leave full,
                    // early mark full, early mark half, early leave full. Each setting is either
                    // 'Half Day' or 'Full Day', so a case matches at most one of its two versions.
                    StatusValue = "Continuous Late Half Day Present";
                    AbsentMark = "1/2Present";
                    strStatuscode = "½PCL";
                    strDetailedStatusCode = "½P";
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays == true && App_Category_IsDeductContiLateLeave == true && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // DeductLeaveAsPerCategorySettings sits inside the condition. It runs only
                    // when every earlier test holds, gets the log by ref, and its result decides
                    // whether the branch applies, so on false the chain moves on.
                    // App_Global_IsMarkedAsLOP, read after it, chooses between counting the half
                    // as absent (LOP) or as leave, in which case Absent stays 0.
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Continuous Late Half Day Present for LOP Leave";
                        AbsentMark = "1/2Present";
                        strStatuscode = "½PCL";
                        strDetailedStatusCode = "½P(LOP)";
                        PresentInt = 0.5;
                        AbsentInt = 0.5;
                    }
                    else
                    {
                        StatusValue = "Continuous Late Half Day Leave Deduction";
                        AbsentMark = "1/2Present";
                        strStatuscode = "L_CL";
                        strDetailedStatusCode = "½P(L)";
                        PresentInt = 0.5;
                        AbsentInt = 0;
                    }
                }
                else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays == true && App_Category_IsDeductContiEarlyLeave == true && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Half-day deduction for continuous early going, split into LOP and leave
                    // exactly as for continuous lateness.
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Continuous Early Half Day Present for LOP Leave";
                        AbsentMark = "1/2Present";
                        strStatuscode = "½PCL";
                        strDetailedStatusCode = "½P(LOP)";
                        PresentInt = 0.5;
                        AbsentInt = 0.5;
                    }
                    else
                    {
                        StatusValue = "Continuous Early Half Day Leave Deduction";
                        AbsentMark = "1/2Present";
                        strStatuscode = "L_CL";
                        strDetailedStatusCode = "½P(L)";
                        PresentInt = 0.5;
                        AbsentInt = 0;
                    }
                }
                else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays == true && App_Category_IsMark == true && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Full Day")
                {
                    StatusValue = "Continuous Late Absent";
                    AbsentMark = "Absent";
                    strStatuscode = "ACL";
                    strDetailedStatusCode = "A";
                    AbsentInt = 1;
                }
                else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays == true && App_Category_IsDeductContiLateLeave == true && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Full-day deduction for continuous lateness: as LOP the day is absent; as
                    // leave both counters are 0, StatusCode is 'L' and Status carries the
                    // 'ADLConL' mark.
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Continuous Late Absent for LOP Leave";
                        AbsentMark = "Absent";
                        strStatuscode = "ACL";
                        strDetailedStatusCode = "A(LOP)";
                        PresentInt = 0;
                        AbsentInt = 1;
                    }
                    else
                    {
                        StatusValue = "Continuous Late Full Day Leave Deduction";
                        AbsentMark = "ADLConL";
                        strStatuscode = "L_CL";
                        strDetailedStatusCode = "L";
                        PresentInt = 0;
                        AbsentInt = 0;
                    }
                }
                else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays == true && App_Category_IsMarkConEarly == true && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Full Day")
                {
                    StatusValue = "Continuous Early Absent";
                    AbsentMark = "Absent";
                    strStatuscode = "ACL";
                    strDetailedStatusCode = "A";
                    AbsentInt = 1;
                }
                else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays == true && App_Category_IsMarkConEarly == true && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Half Day")
                {
                    StatusValue = "Continuous Early  Half Day Present";
                    AbsentMark = "1/2Present";
                    strStatuscode = "½PCL";
                    strDetailedStatusCode = "½P";
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays == true && App_Category_IsDeductContiEarlyLeave == true && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Full-day deduction for continuous early going: LOP makes the day absent;
                    // otherwise both counters are 0 and StatusCode is 'L'.
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Continuous Early Absent for LOP Leave";
                        AbsentMark = "Absent";
                        strStatuscode = "ACL";
                        strDetailedStatusCode = "A(LOP)";
                        PresentInt = 0;
                        AbsentInt = 1;
                    }
                    else
                    {
                        StatusValue = "Continuous Early Full Day Leave Deduction";
                        AbsentMark = "ADLConE";
                        strStatuscode = "L_CL";
                        strDetailedStatusCode = "L";
                        PresentInt = 0;
                        AbsentInt = 0;
                    }
                }
                else if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsDeductLateByLeave == true && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateBy >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Daily half-day late-by leave deduction. A second deduction for early going
                    // may follow inside either outcome, and the two results give the combined
                    // code: LOP and LOP '½A+½A', LOP then leave '½A+½L', leave then LOP '½L+½A',
                    // leave and leave '½L+½L'. App_Global_IsMarkedAsLOP is read again after the
                    // second call, and Absent counts 0.5 for each LOP half.
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Mark Half Day Late By for LOP Leave";
                        AbsentMark = "1/2Present";
                        strStatuscode = "½PL";
                        strDetailedStatusCode = "½P(LOP)";
                        PresentInt = 0.5;
                        AbsentInt = 0.5;
                        // The early-going deduction is attempted only after the late-by deduction
                        // succeeded, and only for a half-day early setting on a daily basis.
                        if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsDeductEarlyByLeave == true && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                            if (App_Global_IsMarkedAsLOP == true)
                            {
                                StatusValue = "Mark Half Day Late By and  Mark Half Day Early By";
                                AbsentMark = "½Absent+½Absent";
                                strStatuscode = "½A+½A";
                                strDetailedStatusCode = "½A+½A";
                                PresentInt = 0;
                                AbsentInt = 1;
                            }
                            else
                            {
                                StatusValue = "Mark Half Day Late By and  Deduct Half Day leave Early By";
                                AbsentMark = "½Absent+½L";
                                strStatuscode = "½A+½L";
                                strDetailedStatusCode = "½A+½L";
                                PresentInt = 0;
                                AbsentInt = 0.5;
                            }
                        }
                    }
                    else
                    {
                        StatusValue = "Half Day Leave Dedution for Late By Mins";
                        AbsentMark = "1/2Present";
                        strStatuscode = "½PL";
                        strDetailedStatusCode = "½P(L)";
                        PresentInt = 0.5;
                        AbsentInt = 0;
                        if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsDeductEarlyByLeave == true && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                            if (App_Global_IsMarkedAsLOP == true)
                            {
                                StatusValue = "Deduct Half Day leave Late By and  Mark Half Day Early By";
                                AbsentMark = "½Leave+½Absent";
                                strStatuscode = "½L+½A";
                                strDetailedStatusCode = "½L+½A";
                                PresentInt = 0;
                                AbsentInt = 0.5;
                            }
                            else
                            {
                                StatusValue = "Deduct Half Day leave Late By and  Deduct Half Day leave Early By";
                                AbsentMark = "½Leave+½Leave";
                                strStatuscode = "½L+½L";
                                strDetailedStatusCode = "½L+½L";
                                PresentInt = 0;
                                AbsentInt = 0;
                            }
                        }
                    }
                }
                else if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsDeductLateByLeave == true && objAttendanceLogs.LateBy >= App_Category_DeductLateByLeaveLateFor && App_Category_LateEarlyRecurringType == "Daily Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Full-day version: LOP makes the day absent with code 'AL'; otherwise it is a
                    // full leave day, 'L_MIL', with both counters 0.
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Full Day Late By for LOP Leave";
                        AbsentMark = "A";
                        strStatuscode = "AL";
                        strDetailedStatusCode = "A(LOP)";
                        PresentInt = 0;
                        AbsentInt = 1;
                    }
                    else
                    {
                        StatusValue = "Full Day Leave Dedution for Late By Mins";
                        AbsentMark = "L";
                        strStatuscode = "L_MIL";
                        strDetailedStatusCode = "L";
                        PresentInt = 0;
                        AbsentInt = 0;
                    }
                }
                else if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // Catches single-punch days under the S.E setting that the shift-specific
                    // branches at the top did not take, such as a flexi shift whose flexi punch
                    // table does not hold exactly one row; the day counts as present.
                    StatusValue = "Present";
                    AbsentMark = "Present";
                    strStatuscode = "P";
                    strDetailedStatusCode = "P";
                    PresentInt = 1;
                    if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && Convert.ToBoolean(objAttendanceLogs.IsPartialDay) == false && App_Shift_IsMarkHalfDayTime == true && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime)
                    {
                        StatusValue = "Half Present for come after MarkHalfDayTime";
                        AbsentMark = "1/2Present";
                        strStatuscode = "½PLD";
                        strDetailedStatusCode = "½P";
                        PresentInt = 0.5;
                        AbsentInt = 0.5;
                    }
                }
                else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsMarkHalfDay_EarlyGoing == true && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)
                {
                    // Daily early-going half-day mark. It comes after the late rules, so a day
                    // late enough for a late half day is settled before its early minutes are
                    // looked at.
                    StatusValue = "Mark Half Day Early By";
                    AbsentMark = "1/2Present";
                    strStatuscode = "½PE";
                    strDetailedStatusCode = "½P";
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsDeductEarlyByLeave == true && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Daily early-by leave deduction, half-day version, with the same LOP-or-leave
                    // split as the late-by rules.
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Mark Half Day Early By for LOP Leave";
                        AbsentMark = "1/2Present";
                        strStatuscode = "½PE";
                        strDetailedStatusCode = "½P(LOP)";
                        PresentInt = 0.5;
                        AbsentInt = 0.5;
                    }
                    else
                    {
                        StatusValue = "Half Day Leave Dedution for Early By Mins";
                        AbsentMark = "1/2Present";
                        strStatuscode = "½PE";
                        strDetailedStatusCode = "½P(L)";
                        PresentInt = 0.5;
                        AbsentInt = 0;
                    }
                }
                else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsDeductEarlyByLeave == true && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Full-day early-by deduction: LOP gives code 'AE' with Absent 1; otherwise it
                    // is a full leave day, 'E_MIL', with both counters 0.
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Mark Full Day Absent Early By for LOP Leave";
                        AbsentMark = "1/2Present";
                        strStatuscode = "AE";
                        strDetailedStatusCode = "A(LOP)";
                        PresentInt = 0;
                        AbsentInt = 1;
                    }
                    else
                    {
                        StatusValue = "Full Day Leave Dedution for Early By Mins";
                        AbsentMark = "L";
                        strStatuscode = "E_MIL";
                        strDetailedStatusCode = "L";
                        PresentInt = 0;
                        AbsentInt = 0;
                    }
                }
                else if (IsAlreadyContinuousLatePunished == true && objAttendanceLogs.LateBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays == true && App_Category_IsDeductContiLateLeave == true && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Recurring punishment: once a continuous-late run has been punished, every
                    // further late day (LateBy above 0) is punished again without recounting.
                    // Leave deduction is tried first and marking otherwise, each using its own
                    // Half Day/Full Day setting.
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        // In the LOP path a 'Half Day' setting gives half present and half absent;
                        // any other value gives a full absence.
                        if (App_Category_DeductContiLateLeaveDay == "Half Day")
                        {
                            StatusValue = "Half Day Present for Cotinuous Late Recurring for LOP Leave";
                            AbsentMark = "½P";
                            strStatuscode = "½PCL";
                            strDetailedStatusCode = "½P(LOP)";
                            PresentInt = 0.5;
                            AbsentInt = 0.5;
                        }
                        else
                        {
                            StatusValue = "Full Day Absent for Cotinuous Late Recurring";
                            AbsentMark = "A";
                            strStatuscode = "ACL";
                            strDetailedStatusCode = "A(LOP)";
                            PresentInt = 0;
                            AbsentInt = 1;

                        }
                    }
                    else
                    {
                        // In the leave path the deducted part is leave, so Absent stays 0: half a
                        // day present for 'Half Day', otherwise a full leave day with both
                        // counters 0.
                        if (App_Category_DeductContiLateLeaveDay == "Half Day")
                        {
                            StatusValue = "Half Day Leave Dedution for Cotinuous Late Recurring";
                            AbsentMark = "1/2Present";
                            strStatuscode = "½PCL";
                            strDetailedStatusCode = "½P(L)";
                            PresentInt = 0.5;
                            AbsentInt = 0;
                        }
                        else
                        {
                            StatusValue = "Full Day Leave Dedution for Cotinuous Late Recurring";
                            AbsentMark = "L";
                            strStatuscode = "ADLConL";
                            strDetailedStatusCode = "L";
                            PresentInt = 0;
                            AbsentInt = 0;

                        }
                    }
                }
                else if (IsAlreadyContinuousLatePunished == true && objAttendanceLogs.LateBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays == true && App_Category_IsMark == true)
                {
                    // Marking variant: 'Half Day' gives half present; any other AbsentType value
                    // gives a full absence.
                    if (App_Category_AbsentType == "Half Day")
                    {
                        StatusValue = "Half Day Present for Cotinuous Late Recurring";
                        AbsentMark = "½P";
                        strStatuscode = "½PCL";
                        strDetailedStatusCode = "½P";
                        PresentInt = 0.5;
                        AbsentInt = 0.5;
                    }
                    else
                    {
                        StatusValue = "Full Day Absent for Cotinuous Late Recurring";
                        AbsentMark = "A";
                        strStatuscode = "ACL";
                        strDetailedStatusCode = "A";
                        PresentInt = 0;
                        AbsentInt = 1;
                    }
                }
                else if (IsAlreadyContinuousEarlyPunished == true && objAttendanceLogs.EarlyBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays == true && App_Category_IsDeductContiEarlyLeave == true && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Early-going counterpart of the recurring late rules, with
                    // DeductContiEarlyLeaveDay choosing half or full.
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                        {
                            StatusValue = "Half Day Present for Cotinuous Early Recurring for LOP Leave";
                            AbsentMark = "½P";
                            strStatuscode = "½PCL";
                            strDetailedStatusCode = "½P(LOP)";
                            PresentInt = 0.5;
                            AbsentInt = 0.5;
                        }
                        else
                        {
                            StatusValue = "Full Day Absent for Cotinuous Early Recurring";
                            AbsentMark = "A";
                            strStatuscode = "ACL";
                            strDetailedStatusCode = "A(LOP)";
                            PresentInt = 0;
                            AbsentInt = 1;

                        }
                    }
                    else
                    {
                        if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                        {
                            StatusValue = "Half Day Leave Dedution for Cotinuous Early Recurring";
                            AbsentMark = "½P";
                            strStatuscode = "½PCL";
                            strDetailedStatusCode = "½P(L)";
                            PresentInt = 0.5;
                            AbsentInt = 0;
                        }
                        else
                        {
                            StatusValue = "Full Day Leave Dedution for Cotinuous Early Recurring";
                            AbsentMark = "ADLConE";
                            strStatuscode = "ADLConL";
                            strDetailedStatusCode = "L";
                            PresentInt = 0;
                            AbsentInt = 0;

                        }
                    }
                }
                else if (IsAlreadyContinuousEarlyPunished == true && objAttendanceLogs.EarlyBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays == true && App_Category_IsMarkConEarly == true)
                {
                    // Marking variant for recurring early going; any AbsentTypeConEarly other than
                    // 'Half Day' gives a full absence.
                    if (App_Category_AbsentTypeConEarly == "Half Day")
                    {
                        StatusValue = "Half Day Present for Cotinuous Early Recurring";
                        AbsentMark = "½P";
                        strStatuscode = "½PCL";
                        strDetailedStatusCode = "½P";
                        PresentInt = 0.5;
                        AbsentInt = 0.5;
                    }
                    else
                    {
                        StatusValue = "Full Day Absent for Cotinuous Early Recurring";
                        AbsentMark = "A";
                        strStatuscode = "ACL";
                        strDetailedStatusCode = "A";
                        PresentInt = 0;
                        AbsentInt = 1;
                    }
                }
                else if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsMarkHalfDay_LateBy == true && App_Category_LateEarlyRecurringType == "Monthly Basis" && LateByMonthMins >= App_Category_MarkHalfDay_LateByMins)
                {
                    // Monthly basis: the month's running late total is compared with the half-day
                    // limit, and the excess over it is stored as LateByAdjustment. Example:
                    // LateByMonthMins 100 against a limit of 90 gives an adjustment of 10.
                    objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_MarkHalfDay_LateByMins);
                    StatusValue = "Mark Half Day Late By";
                    AbsentMark = "1/2Present";
                    strStatuscode = "½PL";
                    strDetailedStatusCode = "½P";
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsDeductLateByLeave == true && App_Category_LateEarlyRecurringType == "Monthly Basis" && LateByMonthMins >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // The leave-deduction variants store the excess over DeductLateByLeaveLateFor
                    // the same way, before the deduction's LOP or leave outcome is chosen.
                    objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Mark Half Day Late By for LOP Leave";
                        AbsentMark = "1/2Present";
                        strStatuscode = "½PL";
                        strDetailedStatusCode = "½P(LOP)";
                        PresentInt = 0.5;
                        AbsentInt = 0.5;
                    }
                    else
                    {
                        StatusValue = "Half Day Leave Dedution for Late By Mins";
                        AbsentMark = "1/2Present";
                        strStatuscode = "L_MIL";
                        strDetailedStatusCode = "½P(L)";
                        PresentInt = 0.5;
                        AbsentInt = 0;
                    }
                }
                else if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsDeductLateByLeave == true && LateByMonthMins >= App_Category_DeductLateByLeaveLateFor && App_Category_LateEarlyRecurringType == "Monthly Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Full Day absent Late By for LOP Leave";
                        AbsentMark = "Absent";
                        strStatuscode = "AL";
                        strDetailedStatusCode = "A(LOP)";
                        PresentInt = 0;
                        AbsentInt = 1;
                    }
                    else
                    {
                        StatusValue = "Full Day Leave Dedution for Late By Mins";
                        AbsentMark = "L";
                        strStatuscode = "L_MIL";
                        strDetailedStatusCode = "L";
                        PresentInt = 0;
                        AbsentInt = 0;
                    }
                }
                else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsMarkHalfDay_EarlyGoing == true && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_MarkHalfDay_EarlyGoing)
                {
                    // Early-going monthly rules mirror the late ones, storing the excess over the
                    // limit in EarlyByAdjustment: with EarlyByMonthMins 50 and a limit of 45 it
                    // becomes 5.
                    objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_MarkHalfDay_EarlyGoing);
                    StatusValue = "Mark Half Day Early By";
                    AbsentMark = "1/2Present";
                    strStatuscode = "½PE";
                    strDetailedStatusCode = "½P";
                    PresentInt = 0.5;
                    AbsentInt = 0.5;
                }
                else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsDeductEarlyByLeave == true && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    // Monthly early-by leave deduction, with the same excess adjustment and
                    // LOP-or-leave split as the late-by version.
                    objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Mark Half Day Early By for LOP Leave";
                        AbsentMark = "1/2Present";
                        strStatuscode = "½PE";
                        strDetailedStatusCode = "½P(LOP)";
                        PresentInt = 0.5;
                        AbsentInt = 0.5;
                    }
                    else
                    {
                        StatusValue = "Half Day Leave Dedution for Early By Mins";
                        AbsentMark = "1/2Present";
                        strStatuscode = "E_MIL";
                        strDetailedStatusCode = "½P(L)";
                        PresentInt = 0.5;
                        AbsentInt = 0;
                    }
                }
                else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsDeductEarlyByLeave == true && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                {
                    objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);
                    if (App_Global_IsMarkedAsLOP == true)
                    {
                        StatusValue = "Mark Absent Early By for LOP Leave";
                        AbsentMark = "Absent";
                        strStatuscode = "AE";
                        strDetailedStatusCode = "A(LOP)";
                        PresentInt = 0;
                        AbsentInt = 1;
                    }
                    else
                    {
                        StatusValue = "Full Day Leave Dedution for Early By Mins";
                        AbsentMark = "L";
                        strStatuscode = "E_MIL";
                        strDetailedStatusCode = "L";
                        PresentInt = 0;
                        AbsentInt = 0;
                    }
                }

                else
                {
                    // Default when no rule fired: one full present day.
                    StatusValue = "Present";
                    AbsentMark = "Present";
                    strStatuscode = "P";
                    strDetailedStatusCode = "P";
                    PresentInt = 1;
                    // A leave suffix here means a leave, comp-off or restricted-holiday day that
                    // matched no rule above, for instance a fractional leave with worked time when
                    // no less-duration setting is on. It shows as present on leave and still
                    // counts as one full present day.
                    if (LeaveStatus.Trim() != "")
                    {
                        StatusValue = "Present On leave" + LeaveStatus;
                        AbsentMark = "Present On leave" + LeaveStatus;
                        strStatuscode = "P" + LeaveStatus;
                        strDetailedStatusCode = "P" + LeaveStatus;
                        PresentInt = 1;
                    }
                }
            }

            // Back-fill for the suffix rule. When today's StatusCode is plain 'A', which branches
            // such as ALD and ACL also produce, the previous days are walked backwards from
            // yesterday and each consecutive WO or HO is rewritten as WOA or HOA. Any other code,
            // WOA and HOA included, stops the walk. Example: today A, yesterday WO, the day before
            // HO and the one before P rewrites two days.
            if (App_Category_IsSuffixMarkWOAndHAbsent == true && strDetailedStatusCode == "A")
            {
                DateTime dateValue = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Date;
                DateTime Date = dateValue.AddDays(-1);
                DateTime toDate = Date.AddDays(-7);
                string strQuery = "";
                // Date starts at yesterday and toDate is eight days back, so the inclusive loop
                // visits at most eight days.
                for (; toDate <= Date; Date = Date.AddDays(-1))
                {
                    strQuery = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, Date.ToString("yyyy-MM-dd"));
                    if (strQuery == "WO")
                    {
                        // The rewritten day gets the same texts and codes that the suffix
                        // weekly-off branch gives a day decided directly.
                        UpdateAttendanceLogs(Date.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Weekly Off Absent", "Absent", "WOA", "WOA", "1");
                    }
                    else if (strQuery == "HO")
                    {
                        UpdateAttendanceLogs(Date.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Holiday Absent", "Absent", "HOA", "HOA", "1");
                    }
                    else
                    {
                        break;
                    }
                }
            }




            // Absent has not been overwritten yet, so this tests the value the object came in
            // with, not today's AbsentInt.
            if (objAttendanceLogs.Absent == 1)
            {
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
            }
            // Unless less-duration absence on off days is kept, the 'Absent on WeeklyOff' and
            // 'Absent on Holiday' outcomes go back to plain WO or HO with all time figures zeroed.
            // The comparison is case-sensitive, so it matches the partial-day branches, whose text
            // uses 'on'; the 'Absent On ...' marks of the ordinary branches are left as they are.
            if (App_Category_IsMarkWOAHOAforLDur == false && (AbsentMark == "Absent on WeeklyOff" || AbsentMark == "Absent on Holiday"))
            {
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
                objAttendanceLogs.Absent = 0;
                objAttendanceLogs.Present = 0;
                objAttendanceLogs.Duration = 0;
                objAttendanceLogs.OverTime = 0;
                // Those partial-day branches set no counters, so Present and Absent are still 0
                // after the copy below.
                if (objAttendanceLogs.WeeklyOff == 1)
                {
                    StatusValue = "On WeeklyOff";
                    strDetailedStatusCode = "WO";
                    AbsentMark = "On WeeklyOff";
                    strStatuscode = "WO";
                }
                else if (objAttendanceLogs.Holiday == 1)
                {
                    StatusValue = "On Holiday";
                    AbsentMark = "On Holiday";
                    strDetailedStatusCode = "HO";
                    strStatuscode = "HO";
                }
            }
            // Unless seconds are kept, both times are cut to HH:mm, e.g. '09:05:33' becomes
            // '09:05'. If InTime does not parse, such as the empty string set for out-of-station
            // days, the exception is swallowed and OutTime is left unformatted as well.
            if (App_Category_IsUseHHmmss == false)
            {
                try
                {
                    objAttendanceLogs.InTime = Convert.ToDateTime(objAttendanceLogs.InTime).ToString("HH:mm");
                    objAttendanceLogs.OutTime = Convert.ToDateTime(objAttendanceLogs.OutTime).ToString("HH:mm");
                }
                catch (Exception x) { }
            }

            // The short code strDetailedStatusCode goes to StatusCode, and the reason-specific
            // strStatuscode, such as 'ALD' or '½PPLD', goes to DetailedStatusCode. The marker
            // steps below rebuild Status and StatusCode from AbsentMark and strDetailedStatusCode,
            // so each one replaces, rather than extends, any marker set before it.
            objAttendanceLogs.Status = AbsentMark;
            objAttendanceLogs.DetailedStatus = StatusValue;
            objAttendanceLogs.StatusCode = strDetailedStatusCode;
            objAttendanceLogs.DetailedStatusCode = strStatuscode;
            objAttendanceLogs.Present = PresentInt;
            objAttendanceLogs.Absent = AbsentInt;
            // Missed-punch markers apply only to days counted at least partly present; a missed in
            // punch wins over a missed out when both are set.
            if (App_Category_SetMissedPunchStatus == true)
            {
                if (objAttendanceLogs.MissedInPunch == 1 && objAttendanceLogs.Present > 0)
                {
                    objAttendanceLogs.Status = AbsentMark + "(MissedIn)";
                    objAttendanceLogs.StatusCode = strDetailedStatusCode + "(MissedIn)";
                }
                else if (objAttendanceLogs.MissedOutPunch == 1 && objAttendanceLogs.Present > 0)
                {
                    objAttendanceLogs.Status = AbsentMark + "(Missedout)";
                    objAttendanceLogs.StatusCode = strDetailedStatusCode + "(Missedout)";
                }
            }
            if (App_Category_IsConMissPunchInPrAb == false && App_Category_SetMissedPunchStatus == true)
            {
                // When missed punches are not to count as present or absent, any day with either
                // flag becomes 'MissedPunch' with both counters 0, whatever the chain decided,
                // overwriting the marker just added. DetailedStatus and DetailedStatusCode keep
                // the chain's values.
                if (objAttendanceLogs.MissedInPunch == 1)
                {
                    objAttendanceLogs.Status = "MissedPunch";
                    objAttendanceLogs.StatusCode = "MissedPunch";
                    objAttendanceLogs.Present = 0;
                    objAttendanceLogs.Absent = 0;
                }
                else if (objAttendanceLogs.MissedOutPunch == 1)
                {
                    objAttendanceLogs.Status = "MissedPunch";
                    objAttendanceLogs.StatusCode = "MissedPunch";
                    objAttendanceLogs.Present = 0;
                    objAttendanceLogs.Absent = 0;
                }
            }
            if (App_Category_SetMEStatus == true)
            {
                // A record entry ending in ')ME' followed by a comma marks a present day with
                // '(ME)'; a 'MissedPunch' day has Present 0 here and is left alone.
                if (objAttendanceLogs.ReportPunchRecords.Contains(")ME,") && objAttendanceLogs.Present > 0)
                {
                    objAttendanceLogs.Status = AbsentMark + "(ME)";
                    objAttendanceLogs.StatusCode = strDetailedStatusCode + "(ME)";
                }
            }
            // Late and early markers for present days. Both rebuild from the same base, so a day
            // that is both late and early ends with '(Early)' alone, and either one replaces an
            // earlier (ME) or missed-punch marker.
            if (App_Category_IsLateEarlyInStatus == true)
            {
                if (objAttendanceLogs.Present > 0 && objAttendanceLogs.LateBy > 0)
                {
                    objAttendanceLogs.Status = AbsentMark + "(Late)";
                    objAttendanceLogs.StatusCode = strDetailedStatusCode + "(Late)";
                }
                if (objAttendanceLogs.Present > 0 && objAttendanceLogs.EarlyBy > 0)
                {
                    objAttendanceLogs.Status = AbsentMark + "(Early)";
                    objAttendanceLogs.StatusCode = strDetailedStatusCode + "(Early)";
                }
            }
        }
    }
}
