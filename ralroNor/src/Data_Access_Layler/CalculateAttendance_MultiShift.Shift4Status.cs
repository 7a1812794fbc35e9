/*
 * Classifies one attendance log's fourth shift by writing its four MultiShift4 status fields: a
 * long detailed status, a short status, a detailed code and a short code. It first builds a
 * bracketed leave suffix from the leave type and leave fraction. It then walks one if/else-if
 * chain in a fixed order: plain working day, leave, restricted holiday, comp off, holiday, weekly
 * off, then the late and early half-day rules, and finally Present. Only the first matching branch
 * writes, so the order sets the precedence. Thresholds and switches come from the class-level
 * App_Category settings, and the record is changed in place with nothing returned.
 */
using System;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
       
        


   

        /// <summary>
        /// Reads the day-type flags, MultiShiftId4Duration, MultiShiftId4LateBy and
        /// MultiShiftId4EarlyBy from the record. It overwrites all four MultiShift4 status fields,
        /// because every branch, including the final else, assigns each of them.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift4(ralroNor.ClassObj.MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Stays empty unless the record is on leave, comp off or a restricted holiday and
            // LeaveStatus matches one of the four exact strings below. For example, LeaveStatus
            // ".50" with LeaveType "X" gives "(½X)", and "1.00" gives "(X)".
            string strLeaveTypeCode = "";

            // Holiday and WeeklyOff are not part of this test, so those days never get a leave
            // suffix and use fixed "(HO)" and "(WO)" text instead. LeaveStatus must be non-null
            // when this block runs, since Equals is called on it.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // The match is an exact string comparison, so values such as "1" or "0.50" match
                // no case and leave the suffix empty.
                if ((objMultiShiftAttendanceLogs.LeaveStatus).Equals("1.00"))
                    strLeaveTypeCode = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if ((objMultiShiftAttendanceLogs.LeaveStatus).Equals(".75"))
                    strLeaveTypeCode = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if ((objMultiShiftAttendanceLogs.LeaveStatus).Equals(".50"))
                    strLeaveTypeCode = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if ((objMultiShiftAttendanceLogs.LeaveStatus).Equals(".25"))
                    strLeaveTypeCode = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }
          
            // The first three branches apply only when none of the five day-type flags is set. A
            // duration of exactly zero is checked before either threshold, so zero always gives
            // plain "A" even when the threshold switches are on.
            if ((!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // Each branch sets four parallel fields. The short code folds related cases
                // together: plain absence and absence for short work both end up with the short
                // code "A".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "A";
            }
            else if ((!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Reached only for a nonzero duration below the absent threshold while that switch
                // is on. Because this test comes before the half-day test, with an absent
                // threshold of 120 and a half threshold of 240, a duration of 90 lands here and
                // 200 lands in the next branch. Duration and threshold are compared directly, so
                // they must use the same unit.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "A";
            }
            else if ((!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && (!Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached only when the absent rule is off or the duration is at or above its
                // threshold. If the half threshold is not larger than the absent threshold while
                // both switches are on, this branch cannot fire for a working day.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P";
            }
            //------ leave check-----------------
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // Leave takes precedence over restricted holiday, comp off, holiday and weekly
                // off, because it is tested first. On a zero-duration leave day the detailed code
                // is a bare "A" with no suffix, while the short code carries it. For example, a
                // full leave of type X gives "L(X)".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "on leave" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "on leave" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "L" + strLeaveTypeCode;

            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Same threshold order as the working-day branches: the absent check comes before
                // the half check. The short code stays "L" plus the suffix, so this case cannot be
                // told apart from full leave by the short code alone.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent for Less Work Duration on leave" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "Absent On Leave" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "ALD" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "L" + strLeaveTypeCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Short work on a leave day that is at least the absent threshold, or where the
                // absent rule is off, but still below the half threshold.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Half Present Less Work Duration on leave" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present On Leave" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P" + strLeaveTypeCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0)
            {
                // Any positive duration that no threshold caught counts as present, with the leave
                // suffix kept on every field.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present On leave" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present On leave" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "P" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "P" + strLeaveTypeCode;
            }

            //----end of leave ---------

            //---------start of Restricted Holiday-----------------
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // Both codes here are the suffix alone. If LeaveStatus matched none of the four
                // fractions, the detailed code and short code become empty strings.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "on Restricted Holiday" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "on Restricted Holiday" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = strLeaveTypeCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code is the bare suffix, the same as a zero-duration restricted
                // holiday. Only the detailed code, "ALD" plus the suffix, records the short work.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "Absent On Restricted Holiday" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "ALD" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = strLeaveTypeCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached when the duration is below the half threshold and the absent rule is off
                // or was not met.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present On Restricted Holiday" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P" + strLeaveTypeCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0)
            {
                // Any positive duration on a restricted holiday that passed both thresholds.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present On Restricted Holiday" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present On Restricted Holiday" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "P" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "P" + strLeaveTypeCode;
            }
            //---------end of Restricted Holiday-----------------

            //-------start of comp off-------------
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // As with restricted holidays, both codes for an unworked comp off are just the
                // suffix and can be empty.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "On Comp Off" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "On Comp Off" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = strLeaveTypeCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-for-short-work branch. Short work goes straight to this
                // half-day test, and a duration at or above the half threshold falls through to
                // Present On Comp Off.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "1/2Present On Comp Off" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present On Comp Off" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P" + strLeaveTypeCode;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0)
            {
                // Any positive duration on comp off not caught by the half-day rule.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present On Comp Off" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present On Comp Off" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "P" + strLeaveTypeCode;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "P" + strLeaveTypeCode;
            }

            // ---end of comp off ---------

            //--------start of holiday --------
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // Holiday branches run only when the leave, restricted holiday and comp off flags
                // are all false. The suffix is always empty at this point, which is why the
                // holiday codes are written as fixed strings.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code "(HO)" keeps the holiday marker but drops the absence, while the
                // detailed code "ALD(HO)" keeps both.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached when short work on a holiday is below the half threshold and the absent
                // rule is off or was not met.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0)
            {
                // "HOP" marks work on a holiday. A record with both Holiday and WeeklyOff set gets
                // a holiday code, because the holiday branches come first.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "HOP";
            }

            
            //-------end of  holiday----------------

            //---------start of Weekoff---------------
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // Weekly-off branches mirror the holiday ones, with "WO" codes in place of "HO".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // As with holidays, the short code "(WO)" drops the absence, and only the detailed
                // code "ALD(WO)" records it.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Short work on a weekly off that is below the half threshold.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0)
            {
                // "WOP" marks any positive duration on a weekly off that neither threshold caught.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "WOP";
            }

             //----------end of weekoff ---------------

            //--------start of mark half day in late by min
            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId4LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Reached only on a working day whose duration passed the work-duration rules.
                // Both switches must be on, and the test is strictly greater than the threshold:
                // with a threshold of 30, LateBy 30 stays Present and 31 becomes "½PL".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P";
            }

            //--------start of mark half day in early by min
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Checked only when the late rule did not fire, so a record that is both late and
                // early past the thresholds is marked "½PL", not "½PE". The short code here is
                // "½E", unlike the late rule's "½P".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½E";
            }
            else
            {
                // The default covers working days with positive duration when no threshold or
                // late/early rule applied. It also covers any positive duration when all the
                // threshold switches are off.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "P";
            }
        }
    }
}
