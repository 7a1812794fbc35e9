/*
 * Works out one employee's attendance status for a single day from an AttendanceLogs record and
 * writes the result back onto that record. The method reads the record's flags (leave, comp off,
 * restricted holiday, holiday, weekly off, partial day), its punches and minute counts, and the
 * class's App_Category_ and App_Shift_ settings. It then walks one long else-if chain in which the
 * first matching branch fixes two status texts, two status codes and the present and absent
 * fractions. Neighbour-day statuses come from GetEmployeeStatusDateWise, some branches call
 * DeductLeaveAsPerCategorySettings, and an absent day can rewrite earlier off days through
 * UpdateAttendanceLogs.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Management;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : DatabaseGlobal
    {
     /// <summary>
     /// Changes objAttendanceLogs in place and returns nothing. LeaveStatus may be reformatted,
     /// times and minutes may be cleared, and adjustments may be set; Status, DetailedStatus,
     /// StatusCode, DetailedStatusCode, Present and Absent are assigned at the end. It also reads
     /// shared instance fields (LateByCount, EarlyByCount, IsAlreadyContinuousLatePunished,
     /// IsAlreadyContinuousEarlyPunished) and adds to LateByMonthMins and EarlyByMonthMins, so the
     /// result depends on what those fields hold when it is called.
     /// </summary>
     public void SetStatusAccordingEmployeeWorkDuration(ClassObj.AttendanceLogs objAttendanceLogs)
        {
            string strDetailedStatus = string.Empty;
            string strActualStatus = string.Empty;

            string strActualStatusCode = string.Empty;
            string strDetailedStatusCode = string.Empty;

            // Status codes of the neighbouring days, used by the prefix, suffix and both rules for
            // holidays and weekly offs. strCurrentDayOldanceStatus is filled from the day before
            // AttendanceDate, not from AttendanceDate itself. Either string stays empty when its
            // lookup is skipped, which keeps the matching rules from firing.
            string strCurrentDayOldanceStatus = string.Empty;
            string strAfterDayOldanceStatus = string.Empty;

            // Fractions of the day counted as present and absent. Branches set only what they
            // need, so a branch that touches neither (plain leave, holiday or weekly off with no
            // work) stores 0 and 0, and several half-day branches store 0.5 and 0.
            double fltPresent = 0;
            double fltAbsent = 0;


            // Previous calendar day as yyyy-MM-dd. Convert.ToDateTime parses AttendanceDate with
            // the current culture and throws FormatException if it cannot. AddDays crosses month
            // and year ends, so the first of a month yields the last day of the month before.
            string strAttendanceDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd");
            // Next calendar day in the same format, used only for the suffix lookups.
            string strAttendanceDatePlusOne = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(+1).ToString("yyyy-MM-dd");

            // With the both setting on, both neighbour statuses are fetched regardless of the
            // separate prefix and suffix settings, at the cost of two lookups per call.
            if (App_Category_IsBothMarkWOAndHAbsent)
            {
                strCurrentDayOldanceStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, strAttendanceDate);
                strAfterDayOldanceStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, strAttendanceDatePlusOne);

            }
            else
            {
                // Otherwise each side is fetched only when its own setting is on; the two settings
                // are independent, so both lookups can still run here.
                if (App_Category_IsPrefixMarkWOAndHAbsent)
                {
                    strCurrentDayOldanceStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, strAttendanceDate);
                }

                if (App_Category_IsSuffixMarkWOAndHAbsent)
                {
                    strAfterDayOldanceStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, strAttendanceDatePlusOne);
                }
            }

            // && binds tighter than ||, so this reads as (early-days setting and either early
            // rule) or (late-days setting and either late rule) or a monthly recurring type. Any
            // "Monthly Basis" configuration therefore always enters, even when no day-count rule
            // is on.
            if (App_Category_IsDeductCon_Le_Ab_EarlyByDays && (App_Category_IsMarkConEarly || App_Category_IsDeductContiEarlyLeave) || App_Category_IsDeductCon_Le_Ab_LateByDays && (App_Category_IsMark || App_Category_IsDeductContiLateLeave) || App_Category_LateEarlyRecurringType == "Monthly Basis")
            {
                // Called with the employee and the record's date before the monthly additions
                // below. The continuous and monthly branches later in the chain read LateByCount,
                // EarlyByCount, LateByMonthMins and EarlyByMonthMins.
                GetEmployeeLateEarlyCountForMonth(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);

                // Adds today's late minutes to the running monthly total, which the monthly
                // branches near the end compare with their limits. Example: LateByMonthMins 50 and
                // LateBy 15 give 65. Only a positive LateBy counts, and the field is shared, so
                // calling this twice for the same record adds the minutes twice.
                if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_LateEarlyRecurringType == "Monthly Basis" && objAttendanceLogs.LateBy > 0)
                {
                    LateByMonthMins = LateByMonthMins + objAttendanceLogs.LateBy;
                }

                // The same accumulation for early departures into EarlyByMonthMins, again only for
                // a positive EarlyBy.
                if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_LateEarlyRecurringType == "Monthly Basis" && objAttendanceLogs.EarlyBy > 0)
                {
                    EarlyByMonthMins = EarlyByMonthMins + objAttendanceLogs.EarlyBy;
                }
            }

            #region LeaveStatus Display
            // Rewrites LeaveStatus into one of four fixed texts so the string comparisons below
            // match. Example: "1", "1.0" and "1.00" all become "1.00", and "0.5" becomes ".50".
            // Any other value, such as 0, keeps its original text and so matches none of the four.
            if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1)
            {
                objAttendanceLogs.LeaveStatus = "1.00";
            }
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .75)
            {
                objAttendanceLogs.LeaveStatus = ".75";
            }
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .50)
            {
                objAttendanceLogs.LeaveStatus = ".50";
            }
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == .25)
            {
                objAttendanceLogs.LeaveStatus = ".25";
            }
            #endregion

            // Bracketed leave suffix that is appended to many texts and codes below. It stays
            // empty unless the day is on leave, comp off or restricted holiday and LeaveStatus is
            // one of the four normalised values.
            string strLeaveType = "";

            if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
            {
                // Fraction glyph plus the leave type. For LeaveStatus ".50" and LeaveType "X" the
                // suffix is "(½X)"; for "1.00" it is just "(X)".
                if (objAttendanceLogs.LeaveStatus.Equals("1.00"))
                    strLeaveType = "(" + objAttendanceLogs.LeaveType + ")";
                else if (objAttendanceLogs.LeaveStatus.Equals(".75"))
                    strLeaveType = "(¾" + objAttendanceLogs.LeaveType + ")";
                else if (objAttendanceLogs.LeaveStatus.Equals(".50"))
                    strLeaveType = "(½" + objAttendanceLogs.LeaveType + ")";
                else if (objAttendanceLogs.LeaveStatus.Equals(".25"))
                    strLeaveType = "(¼" + objAttendanceLogs.LeaveType + ")";
            }

            #region  Employee OutDoor : Out of Station
            // Out of Station is tested first, so it wins over leave, holidays, weekly offs,
            // punches and every late or early rule: the day is always fully present.
            if (objAttendanceLogs.OutDoorType == "Out of Station")
            {
                // Punch times are blanked on the record itself, not only in the computed status.
                objAttendanceLogs.InTime = "";
                objAttendanceLogs.InDeviceId = 2;//manually added

                objAttendanceLogs.OutTime = "";
                objAttendanceLogs.OutDeviceId = 2;//manually added

                // The minutes are zeroed after the monthly totals at the top were already
                // increased, so today's original LateBy and EarlyBy stay in LateByMonthMins and
                // EarlyByMonthMins.
                objAttendanceLogs.Duration = 0;
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
                objAttendanceLogs.ShiftId = 3;//manually added

                strDetailedStatus = "Present";
                strActualStatus = "Present";

                strDetailedStatusCode = "P";
                strActualStatusCode = "P";

                fltPresent = 1;
            }
            #endregion

            #region  Employee Single Punch With Setting Present
            else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // Single-punch rule, leave case. With exactly one punch and a matching
                // single-punch setting text, a leave day counts as fully present, and the leave
                // suffix is kept on texts and codes. A null punch list skips all four single-punch
                // branches. The setting is compared as an exact, case-sensitive string.
                strDetailedStatus = "Present On leave" + strLeaveType;
                strActualStatus = "Present On leave" + strLeaveType;

                strDetailedStatusCode = "P" + strLeaveType;
                strActualStatusCode = "P" + strLeaveType;

                fltPresent = 1;
            }
            #endregion

            #region  Employee Single Punch With Setting Present : Holiday
            else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // The same single-punch rule on a holiday. It is reached only when the record is
                // not on leave, because the leave case is tested first.
                strDetailedStatus = "Present On Holiday";
                strActualStatus = "Present On Holiday";
                strDetailedStatusCode = "HOP";
                strActualStatusCode = "HOP";

                fltPresent = 1;
            }
            #endregion

            #region  Employee Single Punch With Setting Present : WeeklyOff
            else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // Weekly off with one punch. A day flagged both holiday and weekly off already got
                // the holiday result above.
                strDetailedStatus = "Present On WeeklyOff";
                strActualStatus = "Present On WeeklyOff";
                strDetailedStatusCode = "WOP";
                strActualStatusCode = "WOP";

                fltPresent = 1;
            }
            #endregion

            #region  Employee Single Punch With Setting Present : Other
            else if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // Any other single-punch day is present. Comp-off and restricted-holiday days with
                // one punch land here too, because they have no branch of their own in this group.
                strDetailedStatus = "Present";
                strActualStatus = "Present";
                strDetailedStatusCode = "P";
                strActualStatusCode = "P";
                fltPresent = 1;

                // Downgrades to half present for a late first punch, but only on an ordinary
                // working day. AttendanceDate and InTime are joined with a space, parsed, and
                // compared with App_Shift_MarkHalfDayTime as full DateTime values, so the date
                // part of the setting matters too. Example: InTime 10:30 against a mark time of
                // 10:00 on the same date gives half present; 09:59 stays present.
                if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime)
                {
                    strDetailedStatus = "Half Present for come after MarkHalfDayTime";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "½PLD";
                    strActualStatusCode = "½P";
                    fltPresent = .5;
                    fltAbsent = .5;
                }
            }
            #endregion

            #region  Absent :Incomplete/No WorkDuration
            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration == 0)
            {
                // An ordinary working day with no recorded duration is a full absence. This test
                // comes before all the threshold rules, so Duration 0 never reaches them on such a
                // day. The record's partial-day flag is not checked here.
                strDetailedStatus = "Did not come";
                strActualStatus = "Absent";
                strDetailedStatusCode = "A";
                strActualStatusCode = "A";
                fltAbsent = 1;
            }
            #endregion
            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // The next two branches apply the partial-day limits when the shift setting
                // App_Shift_IsPartialDay is on. They test the shift setting, not the record's
                // IsPartialDay flag. Absent is tested before half, so a duration under both limits
                // is absent.
                strDetailedStatus = "Absent for Less Work Duration for partial day";
                strActualStatus = "Absent";
                strDetailedStatusCode = "APLD";
                strActualStatusCode = "A";
                fltAbsent = 1;
            }

            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // Example: absent limit 120 and half limit 180 minutes. A Duration of 150 fails
                // the absent test above and lands here as half present, while 200 falls through.
                strDetailedStatus = "Half Present Less Work Duration for partial day";
                strActualStatus = "1/2Present";
                strDetailedStatusCode = "½PPLD";
                strActualStatusCode = "½P";
                fltPresent = .5;
                fltAbsent = .5;
            }

            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The full-day limits apply only when the record's IsPartialDay is false. Example:
                // absent limit 240 and half limit 360. A Duration of 200 is absent here, 300 is
                // half present in the next branch, and 400 passes both and continues down the
                // chain. A partial-day record with the shift setting off skips all four threshold
                // branches.
                strDetailedStatus = "Absent for Less Work Duration";
                strActualStatus = "Absent";
                strDetailedStatusCode = "ALD";
                strActualStatusCode = "A";
                fltAbsent = 1;
            }

            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                strDetailedStatus = "Half Present Less Work Duration";
                strActualStatus = "1/2Present";
                strDetailedStatusCode = "½PLD";
                strActualStatusCode = "½P";
                fltPresent = .5;
                fltAbsent = .5;
            }

            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime)
            {
                // The same late-arrival test as in the single-punch branch, here for days the
                // single-punch branches did not catch. It sits after the work-duration tests, so a
                // short day is judged by its duration first.
                strDetailedStatus = "Half Present for come after MarkHalfDayTime";
                strActualStatus = "1/2Present";
                strDetailedStatusCode = "½PLD";
                strActualStatusCode = "½P";
                fltPresent = .5;
                fltAbsent = .5;
            }

            #region OnLeave
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
            {
                // Comp-off days inside this leave region. A full-day ("1.00") comp off with no
                // work is shown as leave and leaves both fractions at 0.
                strDetailedStatus = "on leave" + strLeaveType;
                strActualStatus = "on leave" + strLeaveType;
                strDetailedStatusCode = "L" + strLeaveType;
                strActualStatusCode = "L" + strLeaveType;
            }

            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Full-day comp off with a short partial-day duration: the detailed code records
                // the shortfall, but the actual code stays leave and no fractions are set.
                strDetailedStatus = "Absent for Less Work Duration for partial day on leave" + strLeaveType;
                strActualStatus = "Absent on leave" + strLeaveType;
                strDetailedStatusCode = "APLD" + strLeaveType;
                strActualStatusCode = "L" + strLeaveType;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Part-day comp off (LeaveStatus other than "1.00") below the partial-day absent
                // limit. The texts say half absent, the actual code stays leave, and the fractions
                // stay 0.
                strDetailedStatus = "1/2Absent for Less Work Duration for partial day on leave" + strLeaveType;
                strActualStatus = "1/2Absent on leave" + strLeaveType;
                strDetailedStatusCode = "1/2APLD" + strLeaveType;
                strActualStatusCode = "L" + strLeaveType;
            }

            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // A part-day comp off that meets the partial-day absent limit counts as half
                // present. Absent stays 0, so Present plus Absent is 0.5.
                strDetailedStatus = "1/2 present for partial day on leave" + strLeaveType;
                strActualStatus = "½P on leave" + strLeaveType;
                strDetailedStatusCode = "½P" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // Full-day comp off on a partial shift, under the partial-day half limit: half
                // present and half absent.
                strDetailedStatus = "Half Present Less Work Duration for partial day on leave" + strLeaveType;
                strActualStatus = "1/2Present on leave" + strLeaveType;
                strDetailedStatusCode = "½PPLD" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;
                fltAbsent = .5;
            }

            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Full-day comp off under the full-day absent limit: absent texts with a leave
                // actual code and no fractions. Unlike the working-day branches, this and the
                // following comp-off tests do not check IsPartialDay, so they also run for
                // partial-day records.
                strDetailedStatus = "Absent for Less Work Duration on leave" + strLeaveType;
                strActualStatus = "Absent On Leave" + strLeaveType;
                strDetailedStatusCode = "ALD" + strLeaveType;
                strActualStatusCode = "L" + strLeaveType;
            }


            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Part-day comp off under the full-day absent limit: a half-absent code, fltAbsent
                // 0.5 and present 0.
                strDetailedStatus = "1/2Absent for Less Work Duration on leave" + strLeaveType;
                strActualStatus = "1/2Absent On Leave" + strLeaveType;
                strDetailedStatusCode = "1/2ALD" + strLeaveType;
                strActualStatusCode = "½A" + strLeaveType;
                fltAbsent = .5;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Gated by the half-day setting, but the bound it compares against is the absent
                // limit, and it matches at or above that limit. The day counts as half present
                // only.
                strDetailedStatus = "½Present on leave" + strLeaveType;
                strActualStatus = "½Present On Leave" + strLeaveType;
                strDetailedStatusCode = "½P" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;
            }

            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Full-day comp off under the half limit. Example: half limit 360 and Duration 300
                // give 0.5 and 0.5. Duration 0 never reaches here, because the first comp-off
                // branch took it.
                strDetailedStatus = "Half Present Less Work Duration on leave" + strLeaveType;
                strActualStatus = "1/2Present On Leave" + strLeaveType;
                strDetailedStatusCode = "½PLD" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;
                fltAbsent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
            {
                // A full-day comp off with any work that passed the limits above is fully present
                // with the leave suffix. A part-day comp off that matched none of these continues
                // to the later comp-off region.
                strDetailedStatus = "Present On leave" + strLeaveType;
                strActualStatus = "Present On leave" + strLeaveType;
                strDetailedStatusCode = "P" + strLeaveType;
                strActualStatusCode = "P" + strLeaveType;
                fltPresent = 1;
            }

            #endregion
            #region  OnLeave
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
            {
                // The leave branches mirror the comp-off ones above, with IsOnLeave in place of
                // IsOnCompOff; a record flagged both is decided by the comp-off branches first.
                // Full-day leave without work gives leave with no fractions.
                strDetailedStatus = "on leave" + strLeaveType;
                strActualStatus = "on leave" + strLeaveType;
                strDetailedStatusCode = "L" + strLeaveType;
                strActualStatusCode = "L" + strLeaveType;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && objAttendanceLogs.Duration == 0)
            {
                // Part-day leave with no work counts as half absent whatever the fraction: ".25",
                // ".50" and ".75" all give fltAbsent 0.5.
                strDetailedStatus = "on leave" + strLeaveType;
                strActualStatus = "on leave" + strLeaveType;
                strDetailedStatusCode = "L" + strLeaveType;
                strActualStatusCode = "L" + strLeaveType;
                fltAbsent = .5;
                fltPresent = 0;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Full-day leave with a short partial-day duration: the shortfall goes in the
                // detailed code, leave goes in the actual code, and the fractions stay 0.
                strDetailedStatus = "Absent for Less Work Duration for partial day on leave" + strLeaveType;
                strActualStatus = "Absent on leave" + strLeaveType;
                strDetailedStatusCode = "APLD" + strLeaveType;
                strActualStatusCode = "L" + strLeaveType;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Part-day leave short of the partial-day absent limit gives actual code ½A plus
                // the suffix and fltAbsent 0.5. The comp-off twin of this branch instead keeps an
                // L code and sets no fraction.
                strDetailedStatus = "1/2Absent for Less Work Duration for partial day on leave" + strLeaveType;
                strActualStatus = "1/2Absent on leave" + strLeaveType;
                strDetailedStatusCode = "1/2APLD" + strLeaveType;
                strActualStatusCode = "½A" + strLeaveType;
                fltAbsent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Part-day leave that meets the partial-day absent limit is half present, with
                // absent 0.
                strDetailedStatus = "1/2 present for partial day on leave" + strLeaveType;
                strActualStatus = "½P on leave" + strLeaveType;
                strDetailedStatusCode = "½P" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // Full-day leave under the partial-day half limit is half present and half absent,
                // even though the whole day is leave.
                strDetailedStatus = "Half Present Less Work Duration for partial day on leave" + strLeaveType;
                strActualStatus = "1/2Present on leave" + strLeaveType;
                strDetailedStatusCode = "½PPLD" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;
                fltAbsent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Full-day leave under the full-day absent limit sets no fractions, like its
                // comp-off twin. IsPartialDay is not checked in these leave branches.
                strDetailedStatus = "Absent for Less Work Duration on leave" + strLeaveType;
                strActualStatus = "Absent On Leave" + strLeaveType;
                strDetailedStatusCode = "ALD" + strLeaveType;
                strActualStatusCode = "L" + strLeaveType;
            }


            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Part-day leave under the full-day absent limit is half absent, with present 0.
                strDetailedStatus = "1/2Absent for Less Work Duration on leave" + strLeaveType;
                strActualStatus = "1/2Absent On Leave" + strLeaveType;
                strDetailedStatusCode = "1/2ALD" + strLeaveType;
                strActualStatusCode = "½A" + strLeaveType;
                fltAbsent = .5;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Part-day leave with the half setting on and Duration at or above the absent
                // limit is half present only.
                strDetailedStatus = "½Present on leave" + strLeaveType;
                strActualStatus = "½Present On Leave" + strLeaveType;
                strDetailedStatusCode = "½P" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;
            }

            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Full-day leave under the half limit gives 0.5 and 0.5.
                strDetailedStatus = "Half Present Less Work Duration on leave" + strLeaveType;
                strActualStatus = "1/2Present On Leave" + strLeaveType;
                strDetailedStatusCode = "½PLD" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;
                fltAbsent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
            {
                // Full-day leave with work that passed the limits is fully present. Part-day leave
                // with work that matches no branch here falls further down the chain, through the
                // holiday, weekly-off and late/early tests, and can end as plain Present.
                strDetailedStatus = "Present On leave" + strLeaveType;
                strActualStatus = "Present On leave" + strLeaveType;
                strDetailedStatusCode = "P" + strLeaveType;
                strActualStatusCode = "P" + strLeaveType;
                fltPresent = 1;
            }

            #endregion

            #region OnRestrictedHoliday
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.Duration == 0)
            {
                // Restricted holiday without work: both codes consist only of the leave suffix,
                // with no fractions. This is reached only when no leave or comp-off branch above
                // matched.
                strDetailedStatus = "on Restricted Holiday" + strLeaveType;
                strActualStatus = "on Restricted Holiday" + strLeaveType;
                strDetailedStatusCode = "" + strLeaveType;
                strActualStatusCode = "" + strLeaveType;
                
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Short partial-day work on a restricted holiday counts as a full absence. The
                // actual code is still just the suffix, while the leave and comp-off twins leave
                // fltAbsent at 0.
                strDetailedStatus = "Absent for Less Work Duration for partial day on Restricted Holiday" + strLeaveType;
                strActualStatus = "Absent on Restricted Holiday" + strLeaveType;
                strDetailedStatusCode = "APLD" + strLeaveType;
                strActualStatusCode = "" + strLeaveType;
                fltAbsent = 1;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // Under the partial-day half limit the day is half present and half absent, with
                // actual code ½P plus the suffix.
                strDetailedStatus = "Half Present Less Work Duration for partial day on Restricted Holiday" + strLeaveType;
                strActualStatus = "1/2Present on Restricted Holiday" + strLeaveType;
                strDetailedStatusCode = "½PPLD" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;
                fltAbsent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // With the full-day limits on a restricted holiday, work under the absent limit is
                // a full absence.
                strDetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + strLeaveType;
                strActualStatus = "Absent On Restricted Holiday" + strLeaveType;
                strDetailedStatusCode = "ALD" + strLeaveType;
                strActualStatusCode = "" + strLeaveType;
                fltAbsent = 1;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Under the full-day half limit the fractions are 0.5 and 0.5.
                strDetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + strLeaveType;
                strActualStatus = "1/2Present On Restricted Holiday" + strLeaveType;
                strDetailedStatusCode = "½PLD" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;
                fltAbsent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.Duration > 0)
            {
                // Any remaining work on a restricted holiday is fully present. These branches do
                // not check IsPartialDay, so a partial-day record can also end here.
                strDetailedStatus = "Present On Restricted Holiday" + strLeaveType;
                strActualStatus = "Present On Restricted Holiday" + strLeaveType;
                strDetailedStatusCode = "P" + strLeaveType;
                strActualStatusCode = "P" + strLeaveType;
                fltPresent = 1;
            }
            #endregion

            #region OnCompOff
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.Duration == 0)
            {
                // This second comp-off group is reached only by comp-off days that none of the
                // earlier comp-off tests matched. For non-negative Duration, a "1.00" comp off is
                // always taken earlier, so these days carry another LeaveStatus value. With no
                // work, both codes are only the leave suffix.
                strDetailedStatus = "On Comp Off" + strLeaveType;
                strActualStatus = "On Comp Off" + strLeaveType;
                strDetailedStatusCode = "" + strLeaveType;
                strActualStatusCode = "" + strLeaveType;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Part-day comp off with short partial-day work is a full absence, with fltAbsent
                // 1.
                strDetailedStatus = "Absent for Less Work Duration for partial day on Comp Off" + strLeaveType;
                strActualStatus = "Absent on Comp Off" + strLeaveType;
                strDetailedStatusCode = "APLD" + strLeaveType;
                strActualStatusCode = "" + strLeaveType;
                fltAbsent = 1;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // Under the partial-day half limit: 0.5 and 0.5.
                strDetailedStatus = "Half Present Less Work Duration for partial day on Comp Off" + strLeaveType;
                strActualStatus = "1/2Present on Comp Off" + strLeaveType;
                strDetailedStatusCode = "½PPLD" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;
                fltAbsent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Under the full-day absent limit: a full absence with the suffix as the actual
                // code.
                strDetailedStatus = "Absent for Less Work Duration on Comp Off" + strLeaveType;
                strActualStatus = "Absent On Comp Off" + strLeaveType;
                strDetailedStatusCode = "ALD" + strLeaveType;
                strActualStatusCode = "" + strLeaveType;
                fltAbsent = 1;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Under the full-day half limit: 0.5 and 0.5.
                strDetailedStatus = "Half Present Less Work Duration on Comp Off" + strLeaveType;
                strActualStatus = "1/2Present On Comp Off" + strLeaveType;
                strDetailedStatusCode = "½PLD" + strLeaveType;
                strActualStatusCode = "½P" + strLeaveType;
                fltPresent = .5;
                fltAbsent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.Duration > 0)
            {
                // A remaining part-day comp off with work is fully present.
                strDetailedStatus = "Present On Comp Off" + strLeaveType;
                strActualStatus = "Present On Comp Off" + strLeaveType;
                strDetailedStatusCode = "P" + strLeaveType;
                strActualStatusCode = "P" + strLeaveType;
                fltPresent = 1;
            }
            #endregion

            #region OnHoliday Of Previous Day Is Absent
            else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsPrefixMarkWOAndHAbsent && (strCurrentDayOldanceStatus == "A" || strCurrentDayOldanceStatus == "WOA" || strCurrentDayOldanceStatus == "HOA"))
            {
                // Prefix rule: a holiday after a day coded A, WOA or HOA becomes absent. Because
                // WOA and HOA also qualify, a run of off days after an absence turns absent one by
                // one when days are processed in date order: A, then HOA, then WOA. It outranks
                // any work on the holiday, because the Duration checks come later.
                strDetailedStatus = "Prefix Holiday Absent";
                strActualStatus = "Absent";
                strDetailedStatusCode = "HOA";
                strActualStatusCode = "HOA";
                fltAbsent = 1;
            }
            #endregion

            #region OnWeeklyOff Of Previous Day Is Absent
            else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsPrefixMarkWOAndHAbsent && (strCurrentDayOldanceStatus == "A" || strCurrentDayOldanceStatus == "WOA" || strCurrentDayOldanceStatus == "HOA"))
            {
                // The same prefix rule for a weekly off. A day flagged both holiday and weekly off
                // takes the holiday branch above.
                strDetailedStatus = "Prefix Weekly Off Absent";
                strActualStatus = "Absent";
                strDetailedStatusCode = "WOA";
                strActualStatusCode = "WOA";
                fltAbsent = 1;
            }
            #endregion

            #region OnHoliday Of After Day Is Absent
            else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsSuffixMarkWOAndHAbsent && (strAfterDayOldanceStatus == "A" || strAfterDayOldanceStatus == "WOA" || strAfterDayOldanceStatus == "HOA"))
            {
                // Suffix rule, based on the next day's code. It sits after both prefix branches,
                // so with both settings on, a prefix match decides the detailed text.
                strDetailedStatus = "Suffix Holiday Absent";
                strActualStatus = "Absent";
                strDetailedStatusCode = "HOA";
                strActualStatusCode = "HOA";
                fltAbsent = 1;
            }
            #endregion

            #region OnWeeklyOff Of After Day Is Absent
            else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsSuffixMarkWOAndHAbsent && (strAfterDayOldanceStatus == "A" || strAfterDayOldanceStatus == "WOA" || strAfterDayOldanceStatus == "HOA"))
            {
                // Suffix rule for a weekly off, with the same A, WOA or HOA codes accepted.
                strDetailedStatus = "Suffix Weekly Off Absent";
                strActualStatus = "Absent";
                strDetailedStatusCode = "WOA";
                strActualStatusCode = "WOA";
                fltAbsent = 1;
            }
            #endregion

            #region OnHoliday  Of Both And After Day Is Absent
            else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsBothMarkWOAndHAbsent && strCurrentDayOldanceStatus == "A" && strAfterDayOldanceStatus == "A")
            {
                // Both rule: it needs the previous and the next day coded exactly A. Unlike in the
                // prefix and suffix rules, WOA or HOA neighbours do not count. It is reached only
                // if those rules did not already match.
                strDetailedStatus = "Both Suffix and Prefix Holiday Absent";
                strActualStatus = "Absent";
                strDetailedStatusCode = "HOA";
                strActualStatusCode = "HOA";
                fltAbsent = 1;
            }
            #endregion

            #region OnWeeklyOff  Of Both And After Day Is Absent
            else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsBothMarkWOAndHAbsent && strCurrentDayOldanceStatus == "A" && strAfterDayOldanceStatus == "A")
            {
                // Weekly-off twin of the both rule, with the same exact-A requirement on both
                // sides.
                strDetailedStatus = "Both Suffix and Prefix Weekly Off Absent";
                strActualStatus = "Absent";
                strDetailedStatusCode = "WOA";
                strActualStatusCode = "WOA";
                fltAbsent = 1;
            }
            #endregion

            #region OnHoliday  WorkDuration=0
            else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration == 0)
            {
                // Holiday with no work gets the HO code and no fractions. The suffix backfill at
                // the end looks for this exact code on earlier days.
                strDetailedStatus = "On Holiday";
                strActualStatus = "On Holiday";
                strDetailedStatusCode = "HO";
                strActualStatusCode = "HO";
            }
            #endregion
         
            #region OnHoliday
            else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Short partial-day work on a holiday gives actual code HOA, but no fraction is
                // set, so Present and Absent both store 0.
                strDetailedStatus = "Absent for Less Work Duration for partial day on Holiday";
                strActualStatus = "Absent on Holiday";
                strDetailedStatusCode = "APLD(HO)";
                strActualStatusCode = "HOA";
            }
            else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // Under the partial-day half limit the day is half present only; absent stays 0.
                strDetailedStatus = "Half Present Less Work Duration for partial day on Holiday";
                strActualStatus = "1/2Present on Holiday";
                strDetailedStatusCode = "½PPLD(HO)";
                strActualStatusCode = "½P(HO)";
                fltPresent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // Strictly greater than the half limit. A Duration exactly equal to the limit
                // matches neither this branch nor the one above and moves on to the full-day
                // tests. Example: with limit 180, Duration 180 continues down.
                strDetailedStatus = "Present On Holiday";
                strActualStatus = "Present On Holiday";
                strDetailedStatusCode = "HOP";
                strActualStatusCode = "HOP";
                fltPresent = 1;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // With the full-day limits on a holiday, work under the absent limit gives HOA
                // with no fraction.
                strDetailedStatus = "Absent for Less Work Duration on Holiday";
                strActualStatus = "Absent On Holiday";
                strDetailedStatusCode = "ALD(HO)";
                strActualStatusCode = "HOA";
            }

            else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Under the full-day half limit: 0.5 present only.
                strDetailedStatus = "Half Present Less Work Duration on Holiday";
                strActualStatus = "1/2Present On Holiday";
                strDetailedStatusCode = "½PLD(HO)";
                strActualStatusCode = "½P(HO)";
                fltPresent = .5;
             }
            else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration > 0)
            {
                // A holiday with work that passed every limit gets HOP and full present.
                strDetailedStatus = "Present On Holiday";
                strActualStatus = "Present On Holiday";
                strDetailedStatusCode = "HOP";
                strActualStatusCode = "HOP";
                fltPresent = 1;
              }
            #endregion


            #region OnWeeklyOff  WorkDuration=0
            else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.Duration == 0)
            {
                // Weekly off with no work gets the WO code, which the suffix backfill at the end
                // can rewrite to WOA.
                strDetailedStatus = "On WeeklyOff";
                strActualStatus = "On WeeklyOff";
                strDetailedStatusCode = "WO";
                strActualStatusCode = "WO";
            }
            #endregion
          
            #region OnWeeklyOff
            else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Short partial-day work on a weekly off gives actual code WOA with both fractions
                // left at 0.
                strDetailedStatus = "Absent for Less Work Duration for partial day on WeeklyOff";
                strActualStatus = "Absent on WeeklyOff";
                strDetailedStatusCode = "APLD(WO)";
                strActualStatusCode = "WOA";
            }
            else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // Under the partial-day half limit: 0.5 present only.
                strDetailedStatus = "Half Present Less Work Duration for partial day on WeeklyOff";
                strActualStatus = "1/2Present on WeeklyOff";
                strDetailedStatusCode = "½PPLD(WO)";
                strActualStatusCode = "½P(WO)";
                fltPresent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // Strictly above the half limit, as in the holiday twin; a Duration equal to the
                // limit moves on to the full-day tests.
                strDetailedStatus = "Present On WeeklyOff";
                strActualStatus = "Present On WeeklyOff";
                strDetailedStatusCode = "WOP";
                strActualStatusCode = "WOP";
                fltPresent = 1;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // With the full-day limits, work under the absent limit gives WOA and no fraction.
                strDetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                strActualStatus = "Absent On WeeklyOff";
                strDetailedStatusCode = "ALD(WO)";
                strActualStatusCode = "WOA";
            }

            else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Under the full-day half limit: 0.5 present only.
                strDetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                strActualStatus = "1/2Present On WeeklyOff";
                strDetailedStatusCode = "½PLD(WO)";
                strActualStatusCode = "½P(WO)";
                fltPresent = .5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.Duration > 0)
            {
                // A weekly off with work that passed every limit gets WOP and full present.
                strDetailedStatus = "Present On WeeklyOff";
                strActualStatus = "Present On WeeklyOff";
                strDetailedStatusCode = "WOP";
                strActualStatusCode = "WOP";
                fltPresent = 1;
            }
            #endregion

            #region Continuous Late/Early Days
            else if (App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Half Day" && ((App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objAttendanceLogs.LateBy >= App_Category_MarkHalfDay_LateByMins) || (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)))
            {
                // Continuous-late half-day rule combined with a daily half-day late or early
                // match: two half absences make a full absence. Unlike the branches after it, this
                // one does not test IsAlreadyContinuousLatePunished. Example: LateByCount 3 with
                // App_Category_LateDay 3, type Half Day, and LateBy 40 against a 30-minute
                // half-day limit lands here.
                strDetailedStatus = "Continuous Late and  Mark Half Day Late By/Early By";
                strActualStatus = "½Absent+½Absent";
                strDetailedStatusCode = "½A+½A";
                strActualStatusCode = "½A+½A";
 
                fltAbsent = 1;
            }

            else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Half Day")
            {
                // Continuous late that reaches the day count, with the half-day type and not
                // already punished, gives half present.
                strDetailedStatus = "Continuous Late Half Day Present";
                strActualStatus = "1/2Present";
                strDetailedStatusCode = "½PCL";
                strActualStatusCode = "½P";
                fltPresent = .5;
                fltAbsent = .5;
            }

            else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {

                // DeductLeaveAsPerCategorySettings runs inside the condition, so it is called only
                // after every earlier test in the condition passed, and a false result lets the
                // chain continue to later branches. App_Global_IsMarkedAsLOP is read after that
                // call to choose between the (LOP) outcome and a leave deduction. The record is
                // passed by ref, so the call may change what objAttendanceLogs refers to.
                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Continuous Late Half Day Present for LOP Leave";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "½PCL";
                    strActualStatusCode = "½P(LOP)";
                    fltPresent = .5;
                    fltAbsent = .5;
                }
                else
                {
                    // Leave-deduction outcome: half present with fltAbsent 0, so the deducted half
                    // is counted in neither fraction.
                    strDetailedStatus = "Continuous Late Half Day Leave Deduction";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "L_CL";
                    strActualStatusCode = "½P(L)";
                    fltPresent = .5;
                    fltAbsent = 0;
                }
            }


            else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {

                // Early-departure twin: the deduction call happens only after EarlyByCount reached
                // its limit with the half-day leave setting, and App_Global_IsMarkedAsLOP is read
                // after that call.
                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Continuous Early Half Day Present for LOP Leave";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "½PCL";
                    strActualStatusCode = "½P(LOP)";
                    fltPresent = .5;
                    fltAbsent = .5;
                }
                else
                {
                    // Half present with absent 0, as in the late deduction.
                    strDetailedStatus = "Continuous Early Half Day Leave Deduction";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "L_CL";
                    strActualStatusCode = "½P(L)";
                    fltPresent = .5;
                    fltAbsent = 0;
                }
            }

            else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Full Day")
            {
                // In this group the first test that holds wins, in this order: mark half with
                // daily match, mark half, late leave half, early leave half, mark full late, late
                // leave full, early mark full, early mark half, early leave full. Here the
                // full-day marking type makes the day absent.
                strDetailedStatus = "Continuous Late Absent";
                strActualStatus = "Absent";
                strDetailedStatusCode = "ACL";
                strActualStatusCode = "A";
                fltAbsent = 1;
            }

            else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {
                if (App_Global_IsMarkedAsLOP)
                {
                    // The (LOP) path counts a full absence.
                    strDetailedStatus = "Continuous Late Absent for LOP Leave";
                    strActualStatus = "Absent";
                    strDetailedStatusCode = "ACL";
                    strActualStatusCode = "A(LOP)";
                    fltAbsent = 1;
                }
                else
                {
                    // The leave deduction for a full day gives actual code L with both fractions
                    // 0.
                    strDetailedStatus = "Continuous Late Full Day Leave Deduction";
                    strActualStatus = "ADLConL";
                    strDetailedStatusCode = "L_CL";
                    strActualStatusCode = "L";
                    fltAbsent = 0;
                }
            }

            else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Full Day")
            {
                // Continuous early with the full-day marking type gives a full absence.
                strDetailedStatus = "Continuous Early Absent";
                strActualStatus = "Absent";
                strDetailedStatusCode = "ACL";
                strActualStatusCode = "A";
                fltAbsent = 1;
            }

            else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Half Day")
            {
                // Continuous early with the half-day marking type gives 0.5 and 0.5. It comes
                // after the full-day early branch, but the two types are read from the same
                // setting, so only one can hold.
                strDetailedStatus = "Continuous Early  Half Day Present";
                strActualStatus = "1/2Present";
                strDetailedStatusCode = "½PCL";
                strActualStatusCode = "½P";
                fltPresent = .5;
                fltAbsent = .5;
            }
            else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {

                // Full-day early leave deduction; App_Global_IsMarkedAsLOP is read after the call
                // in the condition.
                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Continuous Early Absent for LOP Leave";
                    strActualStatus = "Absent";
                    strDetailedStatusCode = "ACL";
                    strActualStatusCode = "A(LOP)";
                    fltAbsent = 1;

                }
                else
                {
                    // Leave path: actual code L with both fractions 0.
                    strDetailedStatus = "Continuous Early Full Day Leave Deduction";
                    strActualStatus = "ADLConE";
                    strDetailedStatusCode = "L_CL";
                    strActualStatusCode = "L";
                    fltAbsent = 0;
                }
            }
            #endregion

            #region Late By/Early By Days
            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateBy >= App_Category_MarkHalfDay_LateByMins)
            {
                // The daily minute rules apply only when App_Category_LateEarlyRecurringType is
                // exactly "Daily Basis"; the monthly ones near the end use "Monthly Basis".
                // Example: with a 30-minute limit, LateBy 35 gives half present here.
                strDetailedStatus = "Mark Half Day Late By";
                strActualStatus = "1/2Present";
                strDetailedStatusCode = "½PL";
                strActualStatusCode = "½P";
                fltPresent = .5;
                fltAbsent = .5;


                // Late and early past both half-day limits on the same day turn the day into a
                // full absence. The inner test uses the same early settings as the standalone
                // early branch further down.
                if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)
                {
                    strDetailedStatus = "Mark Half Day Late By and  Mark Half Day Early By";
                    strActualStatus = "½Absent+½Absent";
                    strDetailedStatusCode = "½A+½A";
                    strActualStatusCode = "½A+½A";
                    fltPresent = 0;
                    fltAbsent = 1;
                }
            }


            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateBy >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {

                // Late-by leave deduction for a half day. This App_Global_IsMarkedAsLOP check
                // reads the value after the late deduction call.
                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Mark Half Day Late By for LOP Leave";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "½PL";
                    strActualStatusCode = "½P(LOP)";
                    fltPresent = .5;
                    fltAbsent = .5;
                    // A second deduction call, for early minutes, runs inside this one, and
                    // App_Global_IsMarkedAsLOP is then read again after that second call. If this
                    // inner condition fails, the late-only result above stands.
                    if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        if (App_Global_IsMarkedAsLOP)
                        {
                            strDetailedStatus = "Mark Half Day Late By and  Mark Half Day Early By";
                            strActualStatus = "½Absent+½Absent";
                            strDetailedStatusCode = "½A+½A";
                            strActualStatusCode = "½A+½A";
                            fltPresent = 0;
                            fltAbsent = 1;
                        }
                        else
                        {
                            // The late half is marked and the early half is deducted as leave:
                            // present 0, absent 0.5.
                            strDetailedStatus = "Mark Half Day Late By and  Deduct Half Day leave Early By";
                            strActualStatus = "½Absent+½L";
                            strDetailedStatusCode = "½A+½L";
                            strActualStatusCode = "½A+½L";
                            fltPresent = 0;
                            fltAbsent = .5;

                        }
                    }
                }
                else
                {
                    // The late half is deducted as leave: half present, absent 0.
                    strDetailedStatus = "Half Day Leave Dedution for Late By Mins";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "½PL";
                    strActualStatusCode = "½P(L)";
                    fltPresent = .5;
                    fltAbsent = 0;

                    // The same nested early deduction as in the other path, here combined with a
                    // leave half instead of an absent half.
                    if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {

                        if (App_Global_IsMarkedAsLOP)
                        {
                            // The early half lands on the (LOP) path: present 0, absent 0.5.
                            strDetailedStatus = "Deduct Half Day leave Late By and  Mark Half Day Early By";
                            strActualStatus = "½Leave+½Absent";
                            strDetailedStatusCode = "½L+½A";
                            strActualStatusCode = "½L+½A";
                            fltPresent = 0;
                            fltAbsent = .5;
                        }
                        else
                        {
                            // Both halves are deducted as leave, so both fractions are 0.
                            strDetailedStatus = "Deduct Half Day leave Late By and  Deduct Half Day leave Early By";
                            strActualStatus = "½Leave+½Leave";
                            strDetailedStatusCode = "½L+½L";
                            strActualStatusCode = "½L+½L";
                            fltPresent = 0;
                            fltAbsent = 0;
                        }
                    }
                }

            }

            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateBy >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {

                // Full-day late deduction. It is reached only when the half-day late branches
                // above did not match.
                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Full Day Late By for LOP Leave";
                    strActualStatus = "A";
                    strDetailedStatusCode = "AL";
                    strActualStatusCode = "A(LOP)";
                    fltPresent = 0;
                    fltAbsent = 1;
                }
                else
                {
                    // Leave path: code L with both fractions 0.
                    strDetailedStatus = "Full Day Leave Dedution for Late By Mins";
                    strActualStatus = "L";
                    strDetailedStatusCode = "L_MIL";
                    strActualStatusCode = "L";
                    fltPresent = 0;
                    fltAbsent = 0;
                }
            }

            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)
            {
                // Early half-day marking on its own. A day that was late and early past both
                // limits was already taken by the combined late branch above.
                strDetailedStatus = "Mark Half Day Early By";
                strActualStatus = "1/2Present";
                strDetailedStatusCode = "½PE";
                strActualStatusCode = "½P";
                fltPresent = .5;
                fltAbsent = .5;
            }

            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {
                // Half-day early deduction; App_Global_IsMarkedAsLOP is read after the call in the
                // condition.
                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Mark Half Day Early By for LOP Leave";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "½PE";
                    strActualStatusCode = "½P(LOP)";
                    fltPresent = .5;
                    fltAbsent = .5;
                }
                else
                {
                    // Half present with absent 0 after the leave deduction.
                    strDetailedStatus = "Half Day Leave Dedution for Early By Mins";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "½PE";
                    strActualStatusCode = "½P(L)";
                    fltPresent = .5;
                    fltAbsent = 0;
                }

            }

            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {
                // Full-day early deduction. The (LOP) path records a full absence in the fractions
                // and codes.
                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Mark Full Day Absent Early By for LOP Leave";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "AE";
                    strActualStatusCode = "A(LOP)";
                    fltPresent = 0;
                    fltAbsent = 1;
                }
                else
                {
                    // Leave path: code L with both fractions 0.
                    strDetailedStatus = "Full Day Leave Dedution for Early By Mins";
                    strActualStatus = "L";
                    strDetailedStatusCode = "E_MIL";
                    strActualStatusCode = "L";
                    fltPresent = 0;
                    fltAbsent = 0;
                }

            }
            #endregion

            #region Recurring Continuous days of Late/Early By Mins
            else if (IsAlreadyContinuousLatePunished == true && objAttendanceLogs.LateBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {
                // Recurring continuous late: once IsAlreadyContinuousLatePunished is true, every
                // later day with any late minutes (LateBy above 0) is penalised again, without
                // rechecking LateByCount. Leave deduction is tried before plain marking.
                if (App_Global_IsMarkedAsLOP)
                {
                    // The size comes from App_Category_DeductContiLateLeaveDay; any value other
                    // than "Half Day" is treated as a full day.
                    if (App_Category_DeductContiLateLeaveDay == "Half Day")
                    {

                        strDetailedStatus = "Half Day Present for Cotinuous Late Recurring for LOP Leave";
                        strActualStatus = "½P";
                        strDetailedStatusCode = "½PCL";
                        strActualStatusCode = "½P(LOP)";
                        fltPresent = .5;
                        fltAbsent = .5;
                    }
                    else
                    {
                        // The full-day (LOP) outcome is a full absence.
                        strDetailedStatus = "Full Day Absent for Cotinuous Late Recurring";
                        strActualStatus = "A";
                        strDetailedStatusCode = "ACL";
                        strActualStatusCode = "A(LOP)";
                        fltPresent = 0;
                        fltAbsent = 1;
                    }
                    
                }
                else
                {
                    // Leave path, sized by the same setting.
                    if (App_Category_DeductContiLateLeaveDay == "Half Day")
                    {

                        strDetailedStatus = "Half Day Leave Dedution for Cotinuous Late Recurring";
                        strActualStatus = "1/2Present";
                        strDetailedStatusCode = "½PCL";
                        strActualStatusCode = "½P(L)";
                        fltPresent = .5;
                        fltAbsent = 0;
                    }
                    else
                    {
                        // A full-day leave deduction stores both fractions as 0.
                        strDetailedStatus = "Full Day Leave Dedution for Cotinuous Late Recurring";
                        strActualStatus = "L";
                        strDetailedStatusCode = "ADLConL";
                        strActualStatusCode = "L";
                        fltPresent = 0;
                        fltAbsent = 0;
                    }
                }
            }
            else if (IsAlreadyContinuousLatePunished == true && objAttendanceLogs.LateBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark)//Absent
            {
                // Marking path, used when the leave deduction branch above did not match. Any
                // App_Category_AbsentType other than "Half Day" gives a full absence.
                if (App_Category_AbsentType == "Half Day")
                {
                    strDetailedStatus = "Half Day Present for Cotinuous Late Recurring";
                    strActualStatus = "½P";
                    strDetailedStatusCode = "½PCL";
                    strActualStatusCode = "½P";
                    fltPresent = .5;
                    fltAbsent = .5;
                }
                else
                {
                    strDetailedStatus = "Full Day Absent for Cotinuous Late Recurring";
                    strActualStatus = "A";
                    strDetailedStatusCode = "ACL";
                    strActualStatusCode = "A";
                    fltPresent = 0;
                    fltAbsent = 1;
                }
            }
            else if (IsAlreadyContinuousEarlyPunished == true && objAttendanceLogs.EarlyBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {
                // Recurring continuous early follows the same pattern: any EarlyBy above 0 after
                // IsAlreadyContinuousEarlyPunished is set, with leave deduction tried first.
                if (App_Global_IsMarkedAsLOP)
                {
                    if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                    {

                        strDetailedStatus = "Half Day Present for Cotinuous Early Recurring for LOP Leave";
                        strActualStatus = "½P";
                        strDetailedStatusCode = "½PCL";
                        strActualStatusCode = "½P(LOP)";
                        fltPresent = .5;
                        fltAbsent = .5;
                    }
                    else
                    {
                        strDetailedStatus = "Full Day Absent for Cotinuous Early Recurring";
                        strActualStatus = "A";
                        strDetailedStatusCode = "ACL";
                        strActualStatusCode = "A(LOP)";
                        fltPresent = 0;
                        fltAbsent = 1;
                    }
                    
                }
                else
                {
                    // Leave path, sized by App_Category_DeductContiEarlyLeaveDay; any value other
                    // than "Half Day" gives a full-day deduction with both fractions 0.
                    if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                    {

                        strDetailedStatus = "Half Day Leave Dedution for Cotinuous Early Recurring";
                        strActualStatus = "½P";
                        strDetailedStatusCode = "½PCL";
                        strActualStatusCode = "½P(L)";
                        fltPresent = .5;
                        fltAbsent = 0;
                    }
                    else
                    {
                        strDetailedStatus = "Full Day Leave Dedution for Cotinuous Early Recurring";
                        strActualStatus = "ADLConE";
                        strDetailedStatusCode = "ADLConL";
                        strActualStatusCode = "L";
                        fltPresent = 0;
                        fltAbsent = 0;
                    }
                }
            }
            else if (IsAlreadyContinuousEarlyPunished == true && objAttendanceLogs.EarlyBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly)
            {
                // Marking path for recurring early, sized by App_Category_AbsentTypeConEarly.
                if (App_Category_AbsentTypeConEarly == "Half Day")
                {
                    strDetailedStatus = "Half Day Present for Cotinuous Early Recurring";
                    strActualStatus = "½P";
                    strDetailedStatusCode = "½PCL";
                    strActualStatusCode = "½P";
                    fltPresent = .5;
                    fltAbsent = .5;
                }
                else
                {
                    strDetailedStatus = "Full Day Absent for Cotinuous Early Recurring";
                    strActualStatus = "A";
                    strDetailedStatusCode = "ACL";
                    strActualStatusCode = "A";
                    fltPresent = 0;
                    fltAbsent = 1;
                }
            }
            #endregion

            #region Monthly Late By/Early By Leaves
            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && App_Category_LateEarlyRecurringType == "Monthly Basis" && LateByMonthMins >= App_Category_MarkHalfDay_LateByMins)
            {
                // Monthly half-day late. LateByMonthMins already includes today's LateBy, and the
                // minutes over the limit are stored in LateByAdjustment. Example: a monthly total
                // of 75 against a limit of 60 stores 15. Convert.ToInt16 throws OverflowException
                // for results outside -32768 to 32767.
                objAttendanceLogs.LateByAdjustment = Convert.ToInt16( LateByMonthMins - App_Category_MarkHalfDay_LateByMins);

                strDetailedStatus = "Mark Half Day Late By";
                strActualStatus = "1/2Present";
                strDetailedStatusCode = "½PL";
                strActualStatusCode = "½P";
                fltPresent = .5;
                fltAbsent = .5;
            }

                
            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && LateByMonthMins >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {

                // The adjustment is computed after the deduction call in the condition and is
                // measured against the deduction limit, not the half-day marking limit.
                objAttendanceLogs.LateByAdjustment = Convert.ToInt16(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Mark Half Day Late By for LOP Leave";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "½PL";
                    strActualStatusCode = "½P(LOP)";
                    fltPresent = .5;
                    fltAbsent = .5;
                }
                else
                {
                    strDetailedStatus = "Half Day Leave Dedution for Late By Mins";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "L_MIL";
                    strActualStatusCode = "½P(L)";
                    fltPresent = .5;
                    fltAbsent = 0;
                }
            }

            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && LateByMonthMins >= App_Category_DeductLateByLeaveLateFor && App_Category_LateEarlyRecurringType == "Monthly Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {
                // Full-day monthly late deduction, with the same over-limit adjustment. Example: a
                // total of 130 against a limit of 120 stores 10.
                objAttendanceLogs.LateByAdjustment = Convert.ToInt16(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);

                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Full Day absent Late By for LOP Leave";
                    strActualStatus = "Absent";
                    strDetailedStatusCode = "AL";
                    strActualStatusCode = "A(LOP)";
                    fltPresent = 0;
                    fltAbsent = 1;

                }
                else
                {
                    strDetailedStatus = "Full Day Leave Dedution for Late By Mins";
                    strActualStatus = "L";
                    strDetailedStatusCode = "L_MIL";
                    strActualStatusCode = "L";
                    fltPresent = 0;
                    fltAbsent = 0;
                }
            }

            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_MarkHalfDay_EarlyGoing)
            {
                // Monthly early marking stores the early minutes over the limit in
                // EarlyByAdjustment, computed the same way as the late adjustment.
                objAttendanceLogs.EarlyByAdjustment = Convert.ToInt16(EarlyByMonthMins - App_Category_MarkHalfDay_EarlyGoing);

                strDetailedStatus = "Mark Half Day Early By";
                strActualStatus = "1/2Present";
                strDetailedStatusCode = "½PE";
                strActualStatusCode = "½P";
                fltPresent = .5;
                fltAbsent = .5;
            }


            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {
                // Half-day monthly early deduction; the adjustment uses the deduction limit.
                objAttendanceLogs.EarlyByAdjustment = Convert.ToInt16(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);

                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Mark Half Day Early By for LOP Leave";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "½PE";
                    strActualStatusCode = "½P(LOP)";
                    fltPresent = .5;
                    fltAbsent = .5;
                }
                else
                {
                    strDetailedStatus = "Half Day Leave Dedution for Early By Mins";
                    strActualStatus = "1/2Present";
                    strDetailedStatusCode = "E_MIL";
                    strActualStatusCode = "½P(L)";
                    fltPresent = .5;
                    fltAbsent = 0;
                }

            }

            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
            {
                // Full-day monthly early deduction. The (LOP) path is a full absence; the leave
                // path stores both fractions as 0.
                objAttendanceLogs.EarlyByAdjustment = Convert.ToInt16(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);

                if (App_Global_IsMarkedAsLOP)
                {
                    strDetailedStatus = "Mark Absent Early By for LOP Leave";
                    strActualStatus = "Absent";
                    strDetailedStatusCode = "AE";
                    strActualStatusCode = "A(LOP)";
                    fltPresent = 0;
                    fltAbsent = 1;
                }
                else
                {
                    strDetailedStatus = "Full Day Leave Dedution for Early By Mins";
                    strActualStatus = "L";
                    strDetailedStatusCode = "E_MIL";
                    strActualStatusCode = "L";
                    fltPresent = 0;
                    fltAbsent = 0;
                }
            }

            #endregion

            #region Full Present
            else
            {
                // Default when no rule matched: a fully present day. This covers working days
                // whose minutes passed every limit, and part-day leave with work that matched no
                // leave branch.
                strDetailedStatus = "Present";
                strActualStatus = "Present";
                strDetailedStatusCode = "P";
                strActualStatusCode = "P";
                fltPresent = 1;
            }
            #endregion


            // Suffix backfill: when today's actual code is exactly A, the off days directly before
            // it are rewritten as absent. Codes such as A(LOP), ½A or WOA do not trigger it, and
            // it runs only with the suffix setting on, not with the both setting.
            if (App_Category_IsSuffixMarkWOAndHAbsent && strActualStatusCode == "A")
            {
                // Only the date part is kept, so the loop steps back from AttendanceDate in whole
                // days.
                DateTime cDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Date;
                DateTime cHolidayDate = cDate.AddDays(-1);
                // The window runs from the day before AttendanceDate back to eight days before it,
                // both ends included, so at most eight days are checked.
                DateTime minHolidayDate = cHolidayDate.AddDays(-7);

                while (cHolidayDate >= minHolidayDate)
                {
                    // The stored status code of each earlier day is read with one lookup per day.
                    string strWorkfunction = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, cHolidayDate.ToString("yyyy-MM-dd"));

                    // Only plain WO and HO are rewritten; WOP, HOP, WOA, HOA or a working-day code
                    // ends the walk. Example: codes WO, HO, P on the three days before today
                    // rewrite two days and stop at P.
                    if (strWorkfunction == "WO")
                    {
                        // Writes the same texts and codes that the suffix weekly-off branch
                        // produces, so a backfilled day matches one computed with the next day's
                        // status already known.
                        UpdateAttendanceLogs(cHolidayDate.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Weekly Off Absent", "Absent", "WOA", "WOA", "1");
                    }
                    else if (strWorkfunction == "HO")
                    {
                        UpdateAttendanceLogs(cHolidayDate.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Holiday Absent", "Absent", "HOA", "HOA", "1");
                    }
                    else
                    {
                        // The first day that is not an unworked off day ends the walk, so only the
                        // off days directly touching today are changed.
                        break;
                    }
                    // Steps one day further back; the loop condition stops it once the eight-day
                    // window is used up.
                    cHolidayDate = cHolidayDate.AddDays(-1);
                }

            }

            // This reads the absent fraction computed above for today. The fractions are only
            // written to the object afterwards.
            if (fltAbsent == 1)
            {
               // Example: the ½A+½A late-and-early branch sets fltAbsent 1, so LateBy 40 and
               // EarlyBy 20 are stored as 0. Half-day outcomes, with fltAbsent 0.5, keep their
               // minutes.
               objAttendanceLogs.LateBy = 0;
               objAttendanceLogs.EarlyBy = 0;
            }

           // Status receives the actual text and DetailedStatus the detailed one; the two codes
           // follow the same pairing.
           objAttendanceLogs.Status = strActualStatus;
           objAttendanceLogs.DetailedStatus = strDetailedStatus;
           objAttendanceLogs.StatusCode = strActualStatusCode;
           objAttendanceLogs.DetailedStatusCode = strDetailedStatusCode;

           // The fractions are stored as computed and are not forced to sum to 1; for example, a
           // half-day leave deduction stores 0.5 and 0.
           objAttendanceLogs.Present = fltPresent;
           objAttendanceLogs.Absent = fltAbsent;
       }
    }
}
