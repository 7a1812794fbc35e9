/*
 * Works out the attendance status of one shift, the seventh, from the flags and minute counts on a
 * MultiShiftAttendanceLogs record. It writes four fields of that record in place: a long status, a
 * short status, and a code for each. A single else-if chain decides the result, and the first
 * branch that matches wins. The order is a plain working day, then leave, restricted holiday, comp
 * off, holiday, weekly off, and finally the late and early checks. The App_Category_ switches and
 * minute limits are class state that this method only reads, so they must be loaded before it is
 * called.
 */
using System;
using eTimeMate;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Returns nothing and changes only the MultiShift7 status fields of the object passed in.
        /// Each flag goes through Convert.ToBoolean, so a null flag counts as false. A record with
        /// more than one flag set takes the status of whichever group comes first in the chain. For
        /// example, a day that is both leave and weekly off is reported as leave.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift7(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {

            {
                // Holds a suffix such as "(SL)" that the leave, restricted-holiday and comp-off
                // branches append to their strings. It stays empty unless a flag is set and
                // LeaveStatus matches one of the four exact strings below.
                string LeaveDescreption = "";

                // Builds the suffix only for leave, comp off and restricted holiday. The holiday
                // and weekly-off branches use the fixed suffixes "(HO)" and "(WO)" instead.
                // LeaveStatus must be non-null whenever one of these three flags is set, because
                // Equals is called on it directly.
                if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
                {
                    // The match is an exact text match, so "0.50" or "0.5" would not match and
                    // would leave the suffix empty. For example, with LeaveType "SL", "1.00" gives
                    // "(SL)", ".50" gives "(½SL)" and ".25" gives "(¼SL)".
                    if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00")) LeaveDescreption = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                    else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75")) LeaveDescreption = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                    else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50")) LeaveDescreption = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                    else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25")) LeaveDescreption = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }

                // This group of three branches covers a plain working day with none of the five
                // flags set. Zero minutes worked in the shift means Absent, whatever the category
                // thresholds are.
                if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
                {

                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Absent";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "A";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "A";

                }
                else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)

                {
                    // Applies only when the absent switch is on, and the test is strictly less
                    // than. A duration equal to the limit falls through to the half-day test. This
                    // branch is checked before the half-day one, so with an absent limit of 240
                    // and a half limit of 360, 200 minutes gives ALD and 300 minutes gives ½PLD.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Absent";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "A";

                }
                else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)

                {
                    // A plain day that passes both duration tests, or has those switches off, does
                    // not enter any flag group. It goes on to the late and early checks near the
                    // end of the chain.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P";

                }



                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
                {
                    // On leave with no minutes worked, the detailed code is "A" while the short
                    // code carries the leave. With a ".50" leave of type "SL", the short code
                    // becomes "L(½SL)".
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "on leave" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "on leave" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "A";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "L" + LeaveDescreption;
                }

                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // Worked some minutes while on leave, but fewer than the absent limit. The
                    // short code stays "L" plus the suffix rather than "A".
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on leave" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On Leave" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "L" + LeaveDescreption;
                }

                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // Reached when the absent test is off or not met, and the duration is below
                    // the half-day limit.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on leave" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Leave" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P" + LeaveDescreption;
                }

                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
                {
                    // Catches any positive duration left over, so every leave record with zero or
                    // positive minutes is settled within this group.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On leave" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Present On leave" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P" + LeaveDescreption;
                }


                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
                {
                    // Both codes are only the suffix here. If LeaveStatus matched none of the four
                    // strings, the codes are empty strings.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "on Restricted Holiday" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "on Restricted Holiday" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = LeaveDescreption;
                }

                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // The detailed code gets the ALD prefix, but the short code is still just the
                    // suffix, without any absent letter.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On Restricted Holiday" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = LeaveDescreption;
                }

                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // Same half-day limit as the other groups, but tagged with restricted holiday
                    // and the leave suffix.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Restricted Holiday" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P" + LeaveDescreption;
                }

                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
                {
                    // Any positive duration not caught by the threshold branches above ends here
                    // as present on the restricted holiday.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On Restricted Holiday" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Present On Restricted Holiday" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P" + LeaveDescreption;
                }

                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
                {
                    // As with a restricted holiday, the codes for an unworked comp off are only
                    // the suffix and can be empty.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "On Comp Off" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "On Comp Off" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = LeaveDescreption;
                }

                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)

                {
                    // Comp off has no absent-limit branch. A short duration is therefore half
                    // present when the half-day switch is on and below its limit, and present
                    // otherwise, even if it is below the absent limit.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "1/2Present On Comp Off" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Comp Off" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P" + LeaveDescreption;

                }
                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
                {
                    // Covers the remaining positive durations on a comp-off day.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On Comp Off" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Present On Comp Off" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P" + LeaveDescreption;
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P" + LeaveDescreption;
                }

                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
                {
                    // The holiday strings and codes are fixed, and LeaveDescreption is not used
                    // from here on.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "On Holiday";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "On Holiday";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "HO";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "HO";

                }

                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)

                {
                    // The short code is only "(HO)", with no status letter in front of it.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on Holiday";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On Holiday";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD(HO)";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "(HO)";

                }
                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)

                {
                    // The half-day limit applied to a holiday; both codes end in "(HO)".
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on Holiday";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Holiday";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD(HO)";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P(HO)";

                }
                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
                {
                    // Worked a positive duration on a holiday that passed, or was not subject to,
                    // the duration limits.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On Holiday";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Present On Holiday";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "HOP";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "HOP";

                }
                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
                {
                    // The weekly-off group is last among the flags, so it only applies when leave,
                    // restricted holiday, comp off and holiday are all false.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "On WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "On WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "WO";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "WO";
                }
                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // As with a holiday, the short code is only the suffix "(WO)".
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD(WO)";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "(WO)";
                }
                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // The half-day limit applied to a weekly off; both codes end in "(WO)".
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD(WO)";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P(WO)";
                }
                else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
                {
                    // Covers the remaining positive durations on a weekly off.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Present On WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "WOP";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "WOP";
                }
                else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId7LateBy > App_Category_MarkHalfDay_LateByMins)
                {
                    // Every flag group ends with branches for zero and for positive minutes, so a
                    // flagged record only gets here if its duration is negative. This branch needs
                    // both late switches on and late minutes strictly above the limit. With a
                    // limit of 30, a shift 31 minutes late is half present, while 30 minutes goes
                    // on to the early check. Late is tested before early, so a shift that is both
                    // late and early gets ½PL.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Mark Half Day Late By";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PL";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P";
                }
                else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
                {
                    // The short code here is "½E", not "½P" as in the other half-day branches. It
                    // needs both early switches on and early minutes strictly above the limit.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Mark Half Day Early By";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PE";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½E";
                }

                else
                {
                    // The default result. It covers a plain working day with positive minutes that
                    // passed every enabled duration, late and early test.
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present";
                    objMultiShiftAttendanceLogs.MultiShift7Status = "Present";
                    objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P";
                    objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P";
                }

            }




        }
    }

}
