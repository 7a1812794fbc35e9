/*
 * Works out the attendance status of one log record for multi-shift 5 and writes it back as four
 * strings: a detailed status, a short status, and a code for each. The method reads the record's
 * leave, comp-off, restricted-holiday, holiday and weekly-off flags, its shift-5 work duration,
 * and its late and early figures, and compares them with the class's App_Category_ settings. A
 * long if/else-if chain runs the first branch that matches, so branch order decides the outcome
 * when several flags or limits apply at once. Nothing is returned; the caller reads the
 * MultiShift5 properties from the same object afterwards.
 */
using System;
using ralroNor.ClassObj;
using ralroNor;
using System.Data.SqlClient;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        #region for MultiShift Id 5

        /// <summary>
        /// Exactly one branch of the chain runs, and every branch, including the final else,
        /// assigns all four MultiShift5 status properties. Any values already on the record are
        /// therefore replaced. The record itself must be non-null.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift5(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Suffix appended to the leave, restricted-holiday and comp-off statuses. It stays
            // empty when none of those three flags is set or when LeaveStatus matches none of the
            // four fractions. The holiday and weekly-off branches never use it.
            string strOnLeave = "";

            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is matched as exact text. For a LeaveType of "CL", "1.00" gives
                // "(CL)" and ".50" gives "(½CL)", while a value such as "0.50" or "1" leaves the
                // suffix empty. LeaveStatus must be non-null whenever one of the three flags is
                // set, because Equals is called on it.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    strOnLeave = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    strOnLeave = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    strOnLeave = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    strOnLeave = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";

            }


            // The first three branches cover a plain working day, where none of the five day flags
            // is set. A zero duration is Absent outright; otherwise the absent limit is tried
            // before the half-day limit. With the absent limit at 240 and the half-day limit at
            // 480, a duration of 200 gives ALD, 300 gives ½PLD, and 500 goes on to the late and
            // early checks. If the absent limit is set above the half-day limit, every duration
            // under the half-day limit is caught as ALD first, so ½PLD cannot occur.
            if (!(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "A";
            }

            else if (!(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "A";
            }

            else if (!(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached only when the absent branch did not match. It therefore sees durations
                // at or above the absent limit, or any non-zero duration when the absent check is
                // switched off.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {

                // Leave branches come before the restricted-holiday, comp-off, holiday and
                // weekly-off ones, so a record with IsOnLeave set is labelled from leave even when
                // another flag is also set. Here the detailed code is a bare "A" without the
                // suffix, while the short code is "L" plus the suffix, for example "L(½CL)".
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "on leave" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "on leave" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "L" + strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Leave keeps the same order as a working day: zero, then the absent limit, then
                // the half-day limit, then positive. The suffix is appended to every string, and
                // the short code stays "L" in both the zero and the ALD cases.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on leave" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On Leave" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "L" + strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on leave" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Leave" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P" + strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // Any positive duration that passed the enabled limits lands here. With both
                // limits switched off, even a duration of 1 on a leave day gives "P" plus the
                // suffix.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On leave" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On leave" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P" + strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // On a restricted holiday with no work, both codes are only the suffix, which is
                // empty when LeaveStatus matched none of the four fractions.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "on Restricted Holiday" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "on Restricted Holiday" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code here is likewise just the suffix, while the detailed code carries
                // the ALD prefix.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On Restricted Holiday" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Restricted Holiday" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P" + strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On Restricted Holiday" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On Restricted Holiday" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P" + strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // As with restricted holidays, a comp-off day with no work gets only the suffix as
                // both codes.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "On Comp Off" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "On Comp Off" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp-off has no absent-limit branch. A positive duration is ½PLD only when it is
                // under an enabled half-day limit, and otherwise Present On Comp Off, whatever the
                // absent limit is.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "1/2Present On Comp Off" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Comp Off" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD" + strOnLeave; ;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P" + strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On Comp Off" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On Comp Off" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P" + strOnLeave;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P" + strOnLeave;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // Holiday and weekly-off branches build fixed codes with (HO) or (WO) instead of
                // the leave suffix. Holiday is tested before weekly off, so a day flagged as both
                // is treated as a holiday.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "HO";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code for absence on a holiday is only "(HO)", with no A; the
                // weekly-off counterpart does the same with "(WO)".
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "(HO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P(HO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // These branches catch every positive duration on a holiday, and the weekly-off
                // ones do the same, so the late and early half-day rules below never apply to
                // holidays or weekly offs.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "HOP";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "WO";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "(WO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P(WO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "WOP";
            }

            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId5LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Only working days reach this point, with a duration at or above any enabled
                // threshold. Both category switches must be on. The comparison is strict, so
                // lateness exactly equal to the limit stays Present. The value compared is
                // MultiShiftId5LateBy.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Mark Half Day Late By";
                // The short status and code match the working-day short-duration half day
                // (1/2Present, ½P). The two cases differ only in the detailed text and in the
                // detailed code, ½PL versus ½PLD.
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P";
            }

            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Late is tested first, so a shift that is both late and early past the limits is
                // marked ½PL, not ½PE. The value compared is MultiShiftId5EarlyBy, against
                // App_Category_MarkHalfDay_EarlyGoing.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Mark Half Day Early By";
                // The short code here is ½E, unlike the ½P used by the other working-day half-day
                // branches. Code that counts half days by short code has to accept both.
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½E";
            }

            else
            {
                // Reached when no day flag applies, the duration is non-zero and not under an
                // enabled limit, and neither lateness nor early leaving exceeds its enabled limit.
                // With every category switch off, any non-zero working-day duration ends here.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P";
            }


        }

        #endregion

    }
}
