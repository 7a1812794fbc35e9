/*
 * Classifies one employee's attendance for the ninth shift of a multi-shift day and writes the
 * result into four fields of the passed record: a long status, a short status, and a code for
 * each. The single method first builds a bracketed leave suffix from the record's leave fraction
 * and type. It then walks one long if/else chain, and the first matching branch decides all four
 * values. The chain tests, in order, a plain workday, leave, restricted holiday, comp off, holiday
 * and weekly off, each against the shift's worked duration and the category thresholds held on the
 * class. Only after those does it test late arrival, early leaving and finally plain presence.
 * Nothing is returned; callers read the updated record.
 */
using System;
using System.Data.SqlClient;
using eTimeMate;
using ralroNor.ClassObj;
using ralroNor;
using System.Windows.Forms;
namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Every branch below writes all four MultiShift9 fields, so none of them keeps a value
        /// from before the call. Worked duration, late-by and early-by are compared directly with
        /// the category minute settings, so they must be in the same unit. Because the chain stops
        /// at its first match, reordering branches changes results. For example, a record that is
        /// both on leave and on a weekly off is classified as leave.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift9(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Suffix appended to leave, restricted-holiday and comp-off statuses; it stays empty
            // for holidays, weekly offs and plain workdays.
            string A = "";
            // Any of the three flags builds the suffix from the same LeaveStatus and LeaveType
            // fields, so LeaveStatus must be non-null whenever one of them is set.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is matched as exact text, so ".50" gives a half mark but "0.50" or
                // "0.5" matches nothing and leaves the suffix empty. With LeaveType "CL" the four
                // accepted values give "(CL)", "(¾CL)", "(½CL)" and "(¼CL)".
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    A = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    A = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    A = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    A = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }

            if (!(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // Reached on a day with none of the five flags set and no worked time at all in
                // this shift.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "A";
            }
            else if (!(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Applies only when the absent-threshold setting is on, and it is tested before
                // the half-day threshold. With an absent limit of 120 and a half-day limit of 240,
                // a duration of 100 lands here and 200 lands in the next branch. A plain-workday
                // duration at or above both limits skips every flagged branch below and goes on to
                // the late and early checks.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "A";
            }
            else if (!(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) && !(Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-day mark for a plain workday whose duration is above zero, not under the
                // absent limit (or that setting is off), but under the half-day limit.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // Leave with no worked time: the short code carries L plus the suffix, for example
                // "L(½CL)", while the detailed code is a plain "A" without the suffix.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "on leave" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "on leave" + A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "L" + A;

            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // Leave reuses the same two thresholds in the same order as the plain workday. The
                // suffix goes on every field, and the short code stays L plus suffix as in the
                // zero-duration case.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on leave" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On Leave"+A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD"+A;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "L" + A;
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // With a half-day limit of 240 and the absent setting off, 200 minutes worked on a
                // "(½CL)" day gives the short code "½P(½CL)".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on leave" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Leave" + A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD" + A;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P" + A;
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0))
            {
                // Any remaining positive duration on leave counts as present. A zero duration was
                // caught above, and a duration below zero with both threshold settings off matches
                // no leave branch and falls through to the later ones.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On leave" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On leave" + A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P" + A;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P" + A;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // Restricted holiday with no worked time: both codes are just the suffix, so if
                // LeaveStatus matched none of the four fractions they end up empty.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "on Restricted Holiday" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "on Restricted Holiday" + A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = A;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = A;
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // As with leave, the absent-threshold check runs before the half-day one; the
                // short code is the bare suffix rather than a letter.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On Restricted Holiday" + A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD" + A;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = A;
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // A half-day result on a restricted holiday keeps the ½P code and adds the suffix.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Restricted Holiday" + A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD" + A;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P" + A;
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0))
            {
                // Positive worked time on a restricted holiday that cleared both thresholds, or
                // whose threshold settings are off.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On Restricted Holiday" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On Restricted Holiday" + A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P" + A;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P" + A;
            }

            //comp off
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // Comp off with no worked time; like the restricted holiday, both codes are only
                // the suffix.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "On Comp Off" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "On Comp Off" + A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = A;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = A;
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Comp off has no absent-threshold branch, so a short shift here can only become
                // half present, or present if the half-day setting is off. With a half-day limit
                // of 240, 30 minutes worked gives "½P" plus the suffix even when the absent limit
                // is 60.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "1/2Present On Comp Off" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Comp Off" + A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD" + A;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P" + A;
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0))
            {
                // Any positive duration on comp off not caught by the half-day check.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On Comp Off" + A;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On Comp Off" + A;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P" + A;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P" + A;
            }

            //holiday
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // Holiday branches never use the leave suffix; their codes carry a fixed HO marker
                // instead.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "HO";
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // The short code is only "(HO)" with no letter in front, while the detailed code
                // reads "ALD(HO)".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "(HO)";
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Same ordering as the other day types: absent threshold first, then half-day
                // threshold.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P(HO)";
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0))
            {
                // Worked time on a holiday gives the single code HOP in both code fields.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "HOP";
            }


            //Weekly-off
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // Weekly off is the last flag tested, so these branches are reached only when no
                // earlier branch matched.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "WO";
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins))
            {
                // Mirrors the holiday case with a WO marker; the short code is only "(WO)".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "(WO)";
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins))
            {
                // Half-day result on a weekly off, with the WO marker on both codes.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P(WO)";
            }
            else if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0))
            {
                // Worked time on a weekly off gives WOP in both code fields.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "WOP";
            }
            else if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId9LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Only records that matched no flagged branch reach this point, such as plain
                // workdays whose duration cleared both thresholds. Late arrival needs both the
                // deduction setting and the half-day setting on, and a late-by strictly above the
                // limit. With a limit of 30, 31 minutes late marks a half day and exactly 30 does
                // not. Late is tested before early, so a record both late and early gets the late
                // code.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P";
            }
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Early leaving uses its own pair of settings and its own limit; the short code
                // here is "½E", not "½P".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½E";
            }
            else
            {
                // Fallback for a plain workday that cleared the thresholds and the late and early
                // checks, and for any record no earlier branch matched.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P";
            }
        }
    }

}
