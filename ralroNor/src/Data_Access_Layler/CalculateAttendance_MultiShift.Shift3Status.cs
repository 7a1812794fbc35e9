/*
 * Classifies an employee's third shift of a day into a status text and a short code, and writes
 * four properties on the passed MultiShiftAttendanceLogs object in place without returning
 * anything. It first builds a leave-type suffix from LeaveStatus and LeaveType. It then walks one
 * ordered if/else-if chain in which the first matching branch wins: plain absence, the two
 * less-work-duration rules, leave, restricted holiday, comp off, holiday, weekly off, the late and
 * early half-day rules, and finally Present. Every branch assigns all four properties, so no path
 * leaves an earlier value in place. Shift 3 duration, late-by and early-by are compared against
 * class-level App_Category_* switches and thresholds, so their values at call time decide the
 * result.
 */
using System;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        // Application setting Configuration


        public void SetStatusAccordingEmployeeWorkDurationForShift3(ralroNor.ClassObj.MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Suffix appended to leave, comp off and restricted holiday statuses; it stays empty
            // when none of those three flags is set or when LeaveStatus matches none of the four
            // recognised strings.
            string l_LT = "";

            // Only these three flags build a suffix; the Holiday and WeeklyOff branches use their
            // own fixed (HO) and (WO) tags instead.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is matched as exact text, so "1.00", ".75", ".50" and ".25" work but
                // a value such as "0.50" or "1" leaves the suffix empty; it must be non-null
                // whenever one of the three flags is set, because Equals is called on it.
                if ((objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00")))
                {
                    // For example, LeaveType X with LeaveStatus "1.00" gives "(X)"; the fractional
                    // cases below put ¾, ½ or ¼ inside the brackets, so ".50" gives "(½X)".
                    l_LT = ("(" + Convert.ToString(objMultiShiftAttendanceLogs.LeaveType) + ")");
                }
                else if ((objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75")))
                {
                    l_LT = ("(¾" + Convert.ToString(objMultiShiftAttendanceLogs.LeaveType) + ")");
                }
                else if ((objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50")))
                {
                    l_LT = ("(½" + Convert.ToString(objMultiShiftAttendanceLogs.LeaveType) + ")");
                }
                else if ((objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25")))
                {
                    l_LT = ("(¼" + Convert.ToString(objMultiShiftAttendanceLogs.LeaveType) + ")");
                }
            }

            // A plain working day (no leave, weekly off, comp off, restricted holiday or holiday)
            // with zero shift 3 duration is absent whatever the duration settings are; every other
            // record goes through the ordered chain below, where the first matching branch wins.
            if (((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0)))
            {
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent";

                // StatusCode is the short summary code and DetailedStatusCode keeps the reason;
                // for a plain absence both are A.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "A";
            }
            else
            {


                // Still a plain working day, now with a non-zero duration. The absent threshold is
                // tested before the half-day threshold, and both comparisons are strict, so with
                // absent at 120 and half at 240 a duration of 100 gives ALD, 200 gives ½PLD, and
                // 240 or 300 moves on to the late and early checks near the end. A rule whose
                // switch is false is ignored.
                if (((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true
        && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
                {
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "Absent";

                    // The detailed code ALD keeps the reason while the summary code collapses to
                    // plain A, matching the zero-duration absence above.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "A";
                }
                else if (((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false) && (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false) && App_Category_IsCalculateHalfForLessWorkDuration == true
        && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins))
                {

                    // Half day applies only when the absent rule did not fire, either because it
                    // is switched off or because the duration reached its threshold.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present";

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P";
                }

                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0))
                {
                    // Leave is tested before restricted holiday, comp off, holiday and weekly off,
                    // so a record with several flags set and a non-negative duration is classified
                    // as leave.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("on leave" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("on leave" + l_LT);

                    // With zero duration on leave the detailed code is a bare A with no suffix,
                    // while the summary code carries L plus the suffix, for example "L(½X)".
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "A";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = ("L" + l_LT);
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true
             && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {

                    // Leave with some duration below the enabled absent threshold; the summary
                    // code stays a leave code rather than A.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("Absent for Less Work Duration on leave" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("Absent On Leave" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = ("ALD" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = ("L" + l_LT);
                }

                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true) && App_Category_IsCalculateHalfForLessWorkDuration == true
    && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {

                    // Reached when the absent rule is off or not met; for example, with the half
                    // threshold at 240, a duration of 200 on a full-day leave of type X gives
                    // "½PLD(X)".
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("Half Present Less Work Duration on leave" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("1/2Present On Leave" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = ("½PLD" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = ("½P" + l_LT);
                }


                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0))
                {
                    // Any remaining positive duration on leave counts as present, with P plus the
                    // suffix as both codes.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("Present On leave" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("Present On leave" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = ("P" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = ("P" + l_LT);
                }

                //IsOnRestrictedHoliday// //IsOnRestrictedHoliday// 

                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0))
                {
                    // A restricted holiday with no work uses the suffix alone as both codes, so
                    // with an unrecognised LeaveStatus both codes are empty.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("on Restricted Holiday" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("on Restricted Holiday" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = (l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = (l_LT);
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // Unlike the leave case, the summary code here is only the suffix, without an
                    // L prefix.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("Absent for Less Work Duration on Restricted Holiday" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("Absent On Restricted Holiday" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD" + l_LT;
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = l_LT;
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true) && App_Category_IsCalculateHalfForLessWorkDuration == true
                    && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // The same threshold order as for leave: checked only after the absent rule
                    // above did not apply.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("Half Present Less Work Duration on Restricted Holiday" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("1/2Present On Restricted Holiday" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = ("½PLD" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = ("½P" + l_LT);
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0))
                {
                    // A positive duration not caught by either enabled threshold.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("Present On Restricted Holiday" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("Present On Restricted Holiday" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = ("P" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = ("P" + l_LT);
                }

                //IsOnCompOff// //IsOnCompOff// 


                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0))
                {
                    // Comp off with no work uses the suffix alone as both codes, like a restricted
                    // holiday.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("On Comp Off" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("On Comp Off" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = (l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = (l_LT);
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true) && App_Category_IsCalculateHalfForLessWorkDuration == true
                    && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // Comp off has no less-duration absent branch, so a short duration on comp off
                    // is at worst half present, and only when the half-day rule is on; otherwise
                    // it falls to the present branch below.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("1/2Present On Comp Off" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("1/2Present On Comp Off" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = ("½PLD" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = ("½P" + l_LT);
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0))
                {
                    // Any positive duration on comp off not caught by the half-day rule.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = ("Present On Comp Off" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3Status = ("Present On Comp Off" + l_LT);

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = ("P" + l_LT);
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = ("P" + l_LT);
                }

                //Holiday// //Holiday// 

                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0))
                {
                    // Holiday and weekly off are tested only after the three suffix-bearing flags,
                    // and their codes use fixed HO and WO tags rather than the suffix.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "On Holiday";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "On Holiday";

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "HO";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "HO";
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // The summary code is the bare tag "(HO)" with no A, while the detailed code
                    // keeps the ALD reason.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration on Holiday";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "Absent On Holiday";

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD(HO)";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "(HO)";
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true) && App_Category_IsCalculateHalfForLessWorkDuration == true
                    && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // Reached when the absent rule is off or the duration met its threshold but is
                    // still below the half-day one.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration on Holiday";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On Holiday";

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD(HO)";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P(HO)";
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0))
                {
                    // A worked holiday gets its own HOP code instead of P.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On Holiday";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "Present On Holiday";

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "HOP";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "HOP";
                }

                //WeeklyOff// //WeeklyOff// 


                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0))
                {
                    // Weekly off is the last day-type flag tested, so a day flagged as both
                    // holiday and weekly off is reported as a holiday.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "On WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "On WeeklyOff";

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "WO";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "WO";
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true
                && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // As on a holiday, the summary code is only the tag "(WO)", and the detailed
                    // code keeps ALD.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "Absent On WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD(WO)";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "(WO)";
                }
                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true) && App_Category_IsCalculateHalfForLessWorkDuration == true
                    && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // Checked only after the weekly-off absent rule did not apply.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On WeeklyOff";

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD(WO)";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P(WO)";
                }

                else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true) && (objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0))
                {
                    // A worked weekly off gets WOP rather than P.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On WeeklyOff";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "Present On WeeklyOff";

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "WOP";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "WOP";
                }
                //InTime MarkHalfDay// //InTime MarkHalfDay// 



                else if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsMarkHalfDay_LateBy == true
                    && objMultiShiftAttendanceLogs.MultiShiftId3LateBy > App_Category_MarkHalfDay_LateByMins)
                {
                    // Reached only after every flag branch fails, which for a non-negative
                    // duration means a plain working day whose duration cleared the enabled
                    // thresholds. Both switches must be on and late-by must strictly exceed the
                    // limit: with a limit of 30, a value of 31 gives a half day and 30 does not.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Mark Half Day Late By";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present";

                    // Late is checked before early, so a shift that is beyond both limits is
                    // reported as ½PL.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PL";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P";

                }
                //OutTime MarkHalfDay// //OutTime MarkHalfDay// 
                else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsMarkHalfDay_EarlyGoing == true
                    && objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
                {
                    // The same strict comparison, with App_Category_MarkHalfDay_EarlyGoing used
                    // directly as the limit; the summary code here is ½E rather than ½P.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Mark Half Day Early By";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present";

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PE";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½E";
                }



                else
                {
                    // The default for a plain working day whose duration passed every enabled
                    // threshold and where no late or early half-day rule triggered; it also
                    // catches any flagged record that matched none of the branches above.
                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present";
                    objMultiShiftAttendanceLogs.MultiShift3Status = "Present";

                    objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P";
                    objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P";
                }
            }
        }
    }
}
