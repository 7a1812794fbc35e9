/*
 * Classifies one employee's attendance for the second shift of a multi-shift day and writes the
 * result onto the log object passed in. It first builds a bracketed leave label from the leave
 * fraction and leave type. A single if/else-if chain then takes the first case that matches, so
 * the order of the branches sets precedence: ordinary days, then leave, restricted holiday, comp
 * off, holiday and weekly off, then the late and early half-day rules, with Present as the
 * fallback. Every branch sets the same four fields: a long text, a short text, a long code and a
 * short code.
 */
using System;
using System.Web;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        #region "MultiShift2"
        /// <summary>
        /// Changes objMultiShiftAttendanceLogs in place and returns nothing. The chain ends in an
        /// unconditional else, so all four MultiShift2 status fields are set after any call.
        /// MultiShiftId2Duration, MultiShiftId2LateBy and MultiShiftId2EarlyBy are compared
        /// directly against the App_Category_ minute limits, so they must be in the same unit as
        /// those limits.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift2(ralroNor.ClassObj.MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Stays empty unless a leave, comp off or restricted holiday flag is set and
            // LeaveStatus equals one of the four exact strings below. When it is empty, the texts
            // below carry no suffix, and the zero-duration comp off and restricted holiday
            // branches end up with empty codes.
            string LeaveStatus = "";
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // Matching uses exact strings. For leave type X, "1.00" gives "(X)" and ".50"
                // gives "(½X)", but "0.50" or "1" match nothing and leave the label empty. Equals
                // is called on LeaveStatus, so LeaveStatus must be non-null whenever one of the
                // three flags is set.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00") == true) { LeaveStatus = "(" + objMultiShiftAttendanceLogs.LeaveType + ")"; }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75") == true) { LeaveStatus = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")"; }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50") == true) { LeaveStatus = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")"; }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25") == true) { LeaveStatus = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")"; }
            }
            //Absent           
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Reached only when all five flags (leave, weekly off, comp off, restricted
                // holiday and holiday) are false and no work is recorded. A zero duration is
                // caught here, before either threshold rule is checked.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "A";
            }
            //Less workduration Absent           
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Example with the absent rule on at 120 and the half rule on at 240. A duration
                // of 90 stops here as ALD, 200 fails this test and falls to the half-present
                // branch, and 300 passes both and continues to the late, early and Present checks.
                // If the half limit is at or below the absent limit, this branch catches every
                // short duration first, and the half branch is never reached for them.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "A";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // With the absent rule switched off, any non-zero duration under the half limit
                // lands here. For example, 90 against a 240 limit gives "½PLD".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P";
            }
            //On leave
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Leave is tested before restricted holiday, comp off, holiday and weekly off, so
                // a day with several of these flags is classified as leave. With no work, the long
                // code is a plain "A", while the short code is "L" plus the label, for example
                // "L(½X)".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "on leave" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "on leave" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "L" + LeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Uses the same two-threshold order as ordinary days. The leave label stays on
                // every text and code, so the type and fraction of leave can still be read from
                // the result.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on leave" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On Leave" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "L" + LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached on a leave day with a non-zero duration below the half limit, when the
                // absent rule is off or the duration is at or above the absent limit.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on leave" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Leave" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P" + LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Work on a leave day that clears both enabled limits still counts as present,
                // coded "P" plus the label, for example "P(¼X)".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On leave" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On leave" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P" + LeaveStatus;
            }
            //On RestrictedHoliday
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Reached only when IsOnLeave is false. With no work, both codes are the label
                // alone, so a restricted holiday whose LeaveStatus matched none of the four
                // strings gets empty codes.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "on Restricted Holiday" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "on Restricted Holiday" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code here is the bare label, with no "A" or "L", so the absent outcome
                // shows only in the long code, "ALD" plus the label.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On Restricted Holiday" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Follows the same limits as the leave branch, with the label appended to the
                // half-present codes.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Restricted Holiday" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P" + LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Any positive duration left after the threshold checks marks the restricted
                // holiday as worked, coded "P" plus the label.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On Restricted Holiday" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On Restricted Holiday" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P" + LeaveStatus;
            }
            //On CompOff
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Reached only when leave and restricted holiday are both false. As with
                // restricted holiday, both codes are the label alone.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "On Comp Off" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "On Comp Off" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-for-less-duration branch. Even with the absent rule on, a
                // very short duration here gives half present: 90 against a 240 half limit yields
                // "½PLD" plus the label.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "1/2Present On Comp Off" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Comp Off" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P" + LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Without the half rule, or at or above its limit, any positive duration on comp
                // off counts as present.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On Comp Off" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On Comp Off" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P" + LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P" + LeaveStatus;
            }
            //Holiday
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Holiday and weekly off use fixed "HO" and "WO" suffixes rather than LeaveStatus,
                // because the label is built only from the leave, comp off and restricted holiday
                // flags. Holiday is tested before weekly off, so a day flagged as both is treated
                // as a holiday.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code has no letter before "(HO)", so the absent result is visible only
                // in the long code "ALD(HO)".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Same order as other day types: the absent limit is checked first, then the half
                // limit.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // "HOP" marks holiday work that cleared both enabled limits.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "HOP";
            }
            //WeeklyOff
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Weekly off is the last day type tested. It is reached only when leave,
                // restricted holiday, comp off and holiday are all false.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // As with holidays, the absent result appears only in the long code "ALD(WO)".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // "WOP" marks weekly-off work that cleared both enabled limits.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "WOP";
            }
            //Mark Half Day Cases
            else if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsMarkHalfDay_LateBy == true && objMultiShiftAttendanceLogs.MultiShiftId2LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Only ordinary days with non-zero work that clears every enabled duration limit
                // get this far, because flagged days and short durations are caught above. Both
                // the deduction switch and the mark-half-day switch must be on. The test is
                // strictly greater: with a limit of 30, a LateBy of 30 stays Present and 31 gives
                // half day. Late is checked before early, so a shift that is both late and early
                // is recorded as "½PL".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P";
            }
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsMarkHalfDay_EarlyGoing == true && objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // The limit here is App_Category_MarkHalfDay_EarlyGoing. The short code is "½E",
                // not the "½P" used by the late rule.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½E";
            }
            else
            {
                // Fallback for an ordinary worked shift where no enabled limit was triggered.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P";
            }
        }
    }
      #endregion
}
