/*
 * Classifies one record's first-shift attendance into a status and writes four strings back onto
 * that record: a detailed status, a short status, and a code for each. The inputs are the day's
 * leave, comp-off, restricted-holiday, holiday and weekly-off flags, the shift-1 worked duration,
 * late-by and early-by minutes, and category settings inherited from the class. A leave-portion
 * suffix is built first, and then a single if/else chain picks exactly one outcome, with the first
 * matching branch winning. Because the order of branches sets precedence, moving a branch changes
 * results for records that carry more than one flag.
 */
using ralroNor.ClassObj;
using System;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        #region Function to SetStatus According To EmployeeWorkDuration

        /// <summary>
        /// Returns nothing; the result is the four MultiShift1 status fields it overwrites on the
        /// passed object. Flags go through Convert.ToBoolean, so they may hold any value that
        /// method accepts. Branches are tested in this order: days with no flag set, then leave,
        /// restricted holiday, comp off, holiday, weekly off, then late and early half-day rules,
        /// and finally Present.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift1(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            String strLeaveFullName_Code = String.Empty;
            String strPresentFullName = String.Empty;
            String strLeaveTypeDuration = String.Empty;
            String appendNotes_LeaveType_StatusValue = String.Empty;
            Double MultiShiftId1Ts = 0;
            Double dblAppendMarkWorkValue = 0;
            // Suffix appended to leave, restricted-holiday and comp-off statuses; it stays empty
            // unless one of those three flags is set and LeaveStatus matches one of the four
            // portions below.
            string str_LeaveStatus = "";
            // The suffix is built only for these three flags; holiday and weekly off never get
            // one.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // Ordinal string equality, so only the exact texts "1.00", ".75", ".50" and ".25"
                // match; any other text (for example "0.50") leaves the suffix empty. LeaveStatus
                // is dereferenced here, so it must be non-null whenever one of the three flags is
                // true. Example: ".50" with LeaveType "X" yields "(½X)".
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00")) str_LeaveStatus = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75")) str_LeaveStatus = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50")) str_LeaveStatus = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25")) str_LeaveStatus = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }

            // The first three branches cover days with no flag set at all: zero duration is plain
            // Absent; otherwise the optional duration thresholds are tried.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)//Absent
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))//Absent for Less Work Duration
            {
                // The absent threshold is tested before the half-day threshold, so when both are
                // enabled a short day takes the harsher result. Example: absent below 120 and half
                // below 240; a duration of 90 gives ALD, 200 gives ½PLD, and 300 continues down to
                // the late and early checks.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins))//Half Present Less Work Duration
            {
                // Reached only when the absent rule is off or the duration is at or above its
                // minimum.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)//on leave
            {
                // With a ".50" leave of type "X", this yields status "on leave(½X)", status code
                // "L(½X)", while the detailed code stays "A" with no suffix.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "on leave" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "on leave" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "L" + str_LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))//Absent for Less Work Duration on Leave
            {
                // The same two thresholds apply on a leave day, but only after the zero-duration
                // case above has been ruled out, so this needs some worked time below the absent
                // minimum.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on leave" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On Leave" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD" + str_LeaveStatus;
                // The short code stays the leave code "L…", while the detailed code records the
                // shortfall as ALD.
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "L" + str_LeaveStatus;


            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins))// Half Present Less Work Duration on Leave
            {
                // Reached when the absent rule did not catch the duration; the half-day minimum
                // decides, as on a normal day.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on leave" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Leave" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P" + str_LeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && (objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0))//Present On leave
            {
                // With a positive duration that no threshold caught, the leave day counts as
                // present, and the leave portion stays visible in the suffix.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On leave" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On leave" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P" + str_LeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)//Restricted Holiday
            {
                // Both codes here consist only of the suffix, so if LeaveStatus matched none of
                // the four portions, the codes are empty strings.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "on Restricted Holiday" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "on Restricted Holiday" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "" + str_LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))//Absent for Less Work Duration on Restricted Holiday
            {
                // The status code is just the suffix, with no letter prefix, unlike the leave
                // branch which prefixes "L".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On Restricted Holiday" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = str_LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins))//Half Present Less Work Duration on Restricted Holiday
            {
                // Same half-day threshold logic as the leave and plain-day branches, applied on a
                // restricted holiday.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Restricted Holiday" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P" + str_LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)//Present On Restricted Holiday
            {
                // Any worked time above the thresholds counts as present on a restricted holiday.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On Restricted Holiday" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On Restricted Holiday" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P" + str_LeaveStatus;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)//CompOff
            {
                // As with restricted holiday, both codes are only the suffix and can be empty.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "On Comp Off" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "On Comp Off" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "" + str_LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins))//Present On Comp Off Less Work Duration
            {
                // Comp off has no absent-threshold branch, so short worked time on comp off is at
                // worst half present, or present when the half-day rule is off.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "1/2Present On Comp Off" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Comp Off" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P" + str_LeaveStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)//Present On Comp Off
            {
                // Catches every positive duration the half-day rule did not claim.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On Comp Off" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On Comp Off" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P" + str_LeaveStatus;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P" + str_LeaveStatus;
            }


            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)//Holidays
            {
                // Holiday statuses carry no leave suffix. For a non-negative duration, reaching
                // here means the leave, comp-off and restricted-holiday branches were all skipped,
                // so those flags are false and the suffix would be empty anyway.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))//Absent for Less Work Duration on Holiday
            {
                // The short code is the bare marker "(HO)" without an absence letter; only the
                // detailed code carries ALD.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins))//Half Present Less Work Duration on Holiday
            {
                // Half-day codes keep the holiday marker in brackets, giving "½P(HO)" and
                // "½PLD(HO)".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)//Present On Holiday
            {
                // Worked time on a holiday gets its own codes, HOP, rather than P.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "HOP";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)//Week Offs
            {
                // Weekly off is checked last among the flags, so a day that is both a holiday and
                // a weekly off is reported as a holiday.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))//Absent for Less Work Duration on Weekly Off
            {
                // Mirrors the holiday branch: the short code is only the "(WO)" marker.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && (objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins))//Half Present Less Work Duration on Weekly Off
            {
                // Mirrors the holiday half-day branch, with the "(WO)" marker in place of "(HO)".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)//Present On WeeklyOff
            {
                // Worked time on a weekly off is coded WOP.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "WOP";
            }
            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId1LateBy > App_Category_MarkHalfDay_LateByMins)// Mark HalfDay Late By
            {
                // For a non-negative duration, every flagged day has already matched a zero or
                // positive-duration branch, so the late and early rules reach only days with no
                // flag set. Both settings must be on, and the comparison is strict: late-by equal
                // to the limit does not mark a half day.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P";
            }
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy > App_Category_MarkHalfDay_EarlyGoing) //Mark HalfDay Early By
            {
                // Tested only when the late-by rule did not apply, so a record both late and early
                // beyond the limits is reported as late (½PL). The early minutes are compared
                // against App_Category_MarkHalfDay_EarlyGoing as it stands.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½E";
            }
            else         //Present
            {
                // Fallback for a day with no flag set, worked time above any enabled duration
                // threshold, and no late or early half-day rule triggered.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P";
            }
        }
        #endregion

    }


}
