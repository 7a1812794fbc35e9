/*
 * Classifies one attendance record's eighth shift slot and writes four strings back onto the
 * passed object: a full status, a short status, a detailed code and a short code. It reads the
 * record's leave, comp-off, restricted-holiday, holiday and weekly-off flags, the slot's work
 * duration and its late and early minutes. It compares these against the App_Category_ switches
 * and minute limits held on the class. The branches form one if/else-if chain, so only the first
 * matching case writes the fields. Their order sets priority: plain working days come first, then
 * leave, restricted holiday, comp off, holiday and weekly off, then late or early half days, then
 * Present.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor.ClassObj;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        #region MultiShift8 Status
        /// <summary>
        /// Returns nothing; the result is the four MultiShift8 fields on the argument, each
        /// overwritten by exactly one branch. The same fields are also set by the final else, so
        /// every call leaves them assigned even when no flag or limit applies.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift8(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Suffix added to the leave, comp-off and restricted-holiday outputs; it stays empty
            // unless a flag is set and LeaveStatus matches one of the four exact strings below.
            string strCompOffLeaveNamewithStatusCode = "";
            // The suffix is built only for these three flags. Holiday and weekly-off branches use
            // fixed "(HO)" and "(WO)" text instead.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is matched by exact string, so it must be non-null whenever one of
                // the three flags is true, and "1.00" and ".50" match but "1" or "0.5" do not. For
                // example, ".50" with LeaveType "X" gives "(½X)", while an unmatched value leaves
                // the suffix empty.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    strCompOffLeaveNamewithStatusCode = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    strCompOffLeaveNamewithStatusCode = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    strCompOffLeaveNamewithStatusCode = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    strCompOffLeaveNamewithStatusCode = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }
            // The first three branches cover an ordinary working day, which requires all five
            // flags to be false. Zero duration is tested first, so a slot with no work is "A" even
            // when both minute limits are switched off.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (App_Category_IsCalculateAbsentWorkdurationisLessThan) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // Reached only when duration is non-zero but below the absent limit. For example,
                // with the limit at 240, a duration of 100 gives ALD here. This check comes before
                // the half-day check, so a duration below both limits is marked absent rather than
                // half present.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (App_Category_IsCalculateHalfForLessWorkDuration) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Applies when the absent rule is off or not met and duration is under the
                // half-day limit. For example, with the absent rule off and the half limit at 300,
                // a duration of 250 gives ½PLD.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Leave outranks every later flag, so a record flagged as both leave and holiday
                // is reported here. The short code carries the suffix, for example "L(½X)", while
                // the detailed code is the plain "A".
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "on leave" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "on leave" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "L" + strCompOffLeaveNamewithStatusCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && (App_Category_IsCalculateAbsentWorkdurationisLessThan) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // This is the same absent-for-short-duration test as the working-day branch,
                // applied on leave. The short code stays the leave code "L" plus suffix rather
                // than "A".
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on leave" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On Leave" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "L" + strCompOffLeaveNamewithStatusCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && (App_Category_IsCalculateHalfForLessWorkDuration) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // This is the half-day short-duration test on a leave day. Both codes keep the
                // leave suffix, for example "½P(½X)".
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on leave" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Leave" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P" + strCompOffLeaveNamewithStatusCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // A leave day with any duration that passed the two limit tests counts as present.
                // For example, with both limits off, a duration of 1 lands here as "P" plus
                // suffix.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On leave" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On leave" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P" + strCompOffLeaveNamewithStatusCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // For a restricted holiday with no work, both codes are the bare suffix, for
                // example "(X)". If LeaveStatus matched none of the four strings, both codes are
                // empty.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "on Restricted Holiday" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "on Restricted Holiday" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = strCompOffLeaveNamewithStatusCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && (App_Category_IsCalculateAbsentWorkdurationisLessThan) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // The detailed code is "ALD" plus suffix, while the short code is only the suffix,
                // with no letter in front.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On Restricted Holiday" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = strCompOffLeaveNamewithStatusCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && (App_Category_IsCalculateHalfForLessWorkDuration) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // This is the half-day short-duration case on a restricted holiday. It is reached
                // only when no leave flag is set, because every leave branch comes earlier.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Restricted Holiday" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P" + strCompOffLeaveNamewithStatusCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // A restricted holiday with positive duration that passed the limit tests is
                // reported as present with the suffix.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On Restricted Holiday" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On Restricted Holiday" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P" + strCompOffLeaveNamewithStatusCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Comp off with zero duration mirrors the restricted-holiday case: both codes are
                // the bare suffix.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "On Comp Off" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "On Comp Off" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = strCompOffLeaveNamewithStatusCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && (App_Category_IsCalculateHalfForLessWorkDuration) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Comp off has no absent-for-short-duration branch. For example, with the absent
                // limit 240 on, the half rule off and a duration of 100, the chain skips this
                // branch and the record becomes Present On Comp Off.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "1/2Present On Comp Off" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Comp Off" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P" + strCompOffLeaveNamewithStatusCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // Any positive duration on comp off that is not caught by the half-day rule ends
                // here as "P" plus suffix.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On Comp Off" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On Comp Off" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P" + strCompOffLeaveNamewithStatusCode;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P" + strCompOffLeaveNamewithStatusCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // A day flagged Holiday with no work duration is reported here as On Holiday.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "On Holiday";
                // The holiday branches ignore the leave suffix because the flag that builds it is
                // false by this point; every leave, restricted-holiday and comp-off case has
                // already been handled above.
                objMultiShiftAttendanceLogs.MultiShift8Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (App_Category_IsCalculateAbsentWorkdurationisLessThan) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // The short code is "(HO)" with no letter in front, while the detailed code keeps
                // "ALD(HO)".
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && (App_Category_IsCalculateHalfForLessWorkDuration) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // This is the half-day short-duration case on a holiday, with codes marked "(HO)".
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // Working on a holiday yields the distinct code "HOP" instead of "P".
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "HOP";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Weekly off is checked after holiday, so a day flagged as both with zero duration
                // reports "HO", not "WO".
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && (App_Category_IsCalculateAbsentWorkdurationisLessThan) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // This mirrors the holiday absent case, using "(WO)" as the short code.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && (App_Category_IsCalculateHalfForLessWorkDuration) && (objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // This is the half-day short-duration case on a weekly off, with codes marked
                // "(WO)".
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P(WO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // Working on a weekly off yields "WOP".
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "WOP";
            }

            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId8LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Only ordinary working days with duration above zero and above both enabled
                // limits reach the late and early checks. Both the deduction switch and the
                // half-day switch must be on. The comparison is strict: with a limit of 60, a
                // lateness of 61 gives ½PL and 60 does not.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½P";
            }
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Late is tested first, so a slot both late and early beyond their limits is
                // marked ½PL, not ½PE. The short code here is "½E", not "½P".
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "½E";
            }
            else
            {
                // Fallback for a working day that no rule above caught, including any case where
                // all App_Category_ switches are off and duration is non-zero.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P";
            }
        }
        #endregion
    }
}
