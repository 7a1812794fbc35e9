/*
 * Works out the attendance status of the sixth shift of a multi-shift attendance record, using its
 * leave, comp-off, restricted-holiday, holiday and weekly-off flags, the minutes worked in that
 * shift, its late and early minutes, and class-level category settings. It first builds a
 * leave-fraction suffix such as "(½EL)", then runs one if/else-if chain whose order decides
 * precedence. That order is: plain working day, leave, restricted holiday, comp off, holiday,
 * weekly off, late, early, and finally present. The result goes into the four MultiShift6 fields
 * of the object passed in, and the method returns nothing.
 */
using ralroNor.ClassObj;
using System;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Every branch of the chain, including the final else, assigns all four MultiShift6
        /// fields. Whatever those fields held before the call is therefore always replaced. The
        /// threshold flags and minute values read here are whatever the class settings hold at call
        /// time.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift6(ralroNor.ClassObj.MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Stays empty unless one of the three flags below is set and LeaveStatus matches one
            // of the four fractions. When it stays empty, the branches that append it add nothing,
            // so the leave status code becomes just "L".
            string attStatus = "";
            // Only leave, comp off and restricted holiday get a suffix. The holiday and weekly-off
            // branches never use attStatus. Convert.ToBoolean turns each flag into a bool, so a
            // null flag reads as false.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) ||
                  Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))//if employee is on leave
            {
                // Exact string comparison, so "0.50" or ".5" match none of the four cases and
                // leave the suffix empty. LeaveStatus must be non-null here, since Equals is
                // called on it. Example: LeaveStatus ".50" with LeaveType "EL" gives "(½EL)".
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                    attStatus = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                    attStatus = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                    attStatus = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                    attStatus = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
            }

            //if employee is absent

            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // Applies only to an ordinary day (all five flags false) with zero duration.
                // Because it is tested before the threshold branches, zero minutes gives plain "A"
                // and never "ALD", even when zero is below the configured threshold.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent";        
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent";              
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "A";          
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Example: with the absent check enabled at 120 minutes and the half-day check at
                // 240, 100 minutes lands here as "ALD". This branch comes before the half-day one,
                // so when both apply, absent wins.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration";              
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent";                                             
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // With the thresholds above, 200 minutes is not below 120 but is below 240, so it
                // lands here as "½PLD". At 240 or more, an ordinary day falls through to the late,
                // early and present checks at the end.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration";             
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present";                                         
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD";                             
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P";
            }
            //if employee is on Leave
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // Leave is tested before restricted holiday, comp off, holiday and weekly off, so
                // a record with several flags set is classed as leave. The detailed code here is a
                // bare "A" without the suffix. Example: suffix "(½EL)" gives status "on
                // leave(½EL)" and status code "L(½EL)".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "on leave" + attStatus;               
                objMultiShiftAttendanceLogs.MultiShift6Status = "on leave" + attStatus;                         
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "A";                  
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "L" + attStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Leave with a short but non-zero duration. The status code stays "L" plus the
                // suffix, while the detailed code records "ALD".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on leave" + attStatus;     
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On Leave" + attStatus;                    
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD" + attStatus;                      
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "L" + attStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on leave" + attStatus;     
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Leave" + attStatus;                 
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD" + attStatus;                     
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P" + attStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // Reached on leave when duration is positive and neither threshold branch above
                // matched, for example when both threshold checks are disabled or the duration
                // meets them.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On leave" + attStatus;                        
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On leave" + attStatus;                             
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "P" + attStatus;                               
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "P" + attStatus;
            }
            //if employee is restricted Holiday
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // Reached only when none of the leave branches matched. Both codes are just the
                // suffix, so they are empty strings when LeaveStatus matched none of the four
                // fractions.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "on Restricted Holiday" + attStatus;            
                objMultiShiftAttendanceLogs.MultiShift6Status = "on Restricted Holiday" + attStatus;                  
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = attStatus;                          
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = attStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + attStatus;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On Restricted Holiday" + attStatus;             
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD" + attStatus;
                // Unlike the leave case, the status code carries only the suffix, with no letter
                // in front of it.
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = attStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Same half-day threshold test as the ordinary-day case, with the
                // restricted-holiday wording and the suffix added.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + attStatus;
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Restricted Holiday" + attStatus;          
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD" + attStatus;                         
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P" + attStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // Restricted holiday with a positive duration that neither threshold branch
                // caught.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On Restricted Holiday" + attStatus;     
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On Restricted Holiday" + attStatus;             
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "P" + attStatus;                         
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "P" + attStatus;
            }
            //if employee is compOff
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // As with restricted holiday, both codes are only the suffix when no time was
                // worked in the shift.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "On Comp Off" + attStatus;             
                objMultiShiftAttendanceLogs.MultiShift6Status = "On Comp Off" + attStatus;               
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = attStatus;                        
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = attStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-for-less-duration case. A short duration is either below
                // the half-day threshold and lands here, or goes to the present branch below.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "1/2Present On Comp Off" + attStatus;          
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Comp Off" + attStatus;                
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD" + attStatus;                         
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P" + attStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // Comp off with a positive duration at or above the half-day threshold, or with
                // the half-day check disabled.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On Comp Off" + attStatus;          
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On Comp Off" + attStatus;           
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "P" + attStatus;             
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "P" + attStatus;
            }
            //if employee attendance on Holiday
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // Holiday branches use fixed codes with no leave suffix, and are reached only when
                // leave, restricted holiday and comp off did not match.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "On Holiday";           
                objMultiShiftAttendanceLogs.MultiShift6Status = "On Holiday";                
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "HO";               
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on Holiday";                
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On Holiday";                 
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD(HO)";            
                // The status code is only the "(HO)" marker, while the detailed code adds "ALD" in
                // front of it.
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on Holiday";          
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Holiday";                
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD(HO)";                         
                // Half-day codes carry "(HO)" so they can be told apart from the ordinary-day
                // "½P".
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // A holiday with positive duration, not caught by either threshold, is coded
                // "HOP".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On Holiday";      
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On Holiday";                
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "HOP";                
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "HOP";
            }
            //if employee attendance on weeklyoff
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
            {
                // Weekly off is the last day type tested, so it applies only when none of the
                // other four flags matched.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On WeeklyOff";            
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD(WO)";             
                // As on a holiday, the status code is only the marker, here "(WO)".
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On WeeklyOff";            
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD(WO)";            
                // Same half-day threshold as the other day types, with "(WO)" appended to both
                // codes.
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On WeeklyOff";       
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On WeeklyOff";              
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "WOP";                     
                // A weekly off with positive duration, not caught by either threshold, is coded
                // "WOP".
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "WOP";
            }
            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId6LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Normally reached on an ordinary day whose duration is non-zero and not caught by
                // the thresholds. The comparison is strict: with MarkHalfDay_LateByMins at 30, a
                // LateBy of 31 gives "½PL", while 30 falls through to the early and present
                // checks.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Mark Half Day Late By";         
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present";                
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PL";                   
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P";
            }
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Late is tested first, so a shift that is both late and early beyond the limits
                // is coded "½PL", not "½PE". The status code here is "½E" rather than "½P".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present";                 
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PE";                       
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½E";
            }
            else
            {
                // The fallback when no day type, threshold, late or early rule matched, for
                // example an ordinary day that met both duration thresholds with no half-day late
                // or early marking.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present";               
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present";                     
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "P";               
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "P";
            }
        }
    }
}
