/*
 * Recalculates attendance for one employee over a date range by loading that employee's data into
 * the class's shared App_* and Employee_* fields and then running the per-day calculation for each
 * date. It reads the employee row and copies it into fields. It also copies the matching category
 * rules from Master_CategoryDetails and the department's shift rows. It then loads punches from
 * DeviceLogs and the monthly punch tables, the assigned shifts, approved special entries and
 * leaves, and earlier attendance rows, plus a longer history when consecutive late or early rules
 * are on. After optionally thinning punches that sit too close together, it calls
 * CalculateAttendanceByEmployeeId once per date with only the id and the date, so every field is
 * loaded before that loop starts.
 */
using System;
using System.Linq;
using System.Data;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance:eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// FromDate and ToDate are date strings parsed with Convert.ToDateTime, so a value that
        /// does not parse throws. Both ends of the range are included. ToDate is also pasted into
        /// the attendance queries exactly as given, so its text form ends up inside the SQL.
        /// </summary>
        public void CalculateEmployeeAttendance(string FromDate,string ToDate,string EmployeeId, bool IsFullAttRecalculation = false)
        {
            WriteLog("Enter 111110");
            long numericEmployeeId;
            // The id is appended unquoted to several queries below, so it is first reduced to a
            // parsed integer: "42" and " 42" both become "42", "007" becomes "7", and anything
            // that does not parse as a long, such as "E12", becomes "0".
            EmployeeId = long.TryParse(EmployeeId, out numericEmployeeId) ? numericEmployeeId.ToString() : "0";
            DataGridManagement objDataGridManagement = new DataGridManagement();
            DataTable dtemployeedetails = new DataTable();
            // Reads the employee's device code, organisational ids, shift settings, DOR, DOJ and
            // RecordStatus. The first returned row is kept in the shared field objEmployeeDataRow,
            // and the device code used in the punch queries is read back from it further down.
            string saSql = "select EmployeeCodeInDevice,CategoryId,CompanyId,DepartmentId,ShiftRotationMasterId,HolidayGroup,ShiftGroupId,ShiftPatternAssignedOn,DOR,DOJ,RecordStatus from employees where EmployeeId=" + EmployeeId;
            objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref dtemployeedetails);
            objEmployeeDataRow = null;
            objEmployeeDataRow = dtemployeedetails.Rows[0];
            WriteLog("Enter 11111");

            if (objEmployeeDataRow != null)
            {
                // Copies the employee's settings into shared App_Employee_* fields. CategoryId,
                // CompanyId and DepartmentId are converted without a DBNull check, while the
                // rotation, holiday group and shift group ids turn a database null into 0.
                int CategoryId = Convert.ToInt32(objEmployeeDataRow["CategoryId"]);
                App_Employee_CategoryId = CategoryId;
                App_Employee_CompanyId = Convert.ToInt32(objEmployeeDataRow["CompanyId"]);
                App_Employee_EmployeeCodeInDevice = Convert.ToString(objEmployeeDataRow["EmployeeCodeInDevice"]);
                App_Employee_DepartmentId = Convert.ToInt32(objEmployeeDataRow["DepartmentId"]);
                App_Employee_ShiftRotationMasterId = objEmployeeDataRow["ShiftRotationMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(objEmployeeDataRow["ShiftRotationMasterId"]);
                App_Employee_HolidayGroup = objEmployeeDataRow["HolidayGroup"] == DBNull.Value ? 0 : Convert.ToInt32(objEmployeeDataRow["HolidayGroup"]);
                App_Employee_ShiftGroupId = objEmployeeDataRow["ShiftGroupId"] == DBNull.Value ? 0 : Convert.ToInt32(objEmployeeDataRow["ShiftGroupId"]);
                // A null pattern date becomes a fixed early placeholder date parsed from text
                // rather than DateTime.MinValue.
                App_Employee_ShiftPatternAssignedOn = objEmployeeDataRow["ShiftPatternAssignedOn"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objEmployeeDataRow["ShiftPatternAssignedOn"]);

                // Looks up the category in the in-memory master table with a DataTable.Select
                // filter. If no row matches, none of the App_Category_* fields below are assigned,
                // so they keep whatever values they held before this call, and the master
                // punch-gap setting is not changed either.
                DataRow drCategoryTemp = Master_CategoryDetails.Select("CategoryId="+ CategoryId).FirstOrDefault();
                if (drCategoryTemp != null)
                {
                    App_Employee_CategoryId = CategoryId;
                    // Every category rule is copied with the same pattern: a database null becomes
                    // a default, otherwise the column is converted. The default is 0 for numbers
                    // and false for flags unless the line says otherwise; IsConMissPunchInPrAb,
                    // IsCheckMissPunchForAll, IsMarkWOAHOAforLDur and IsUseHHmmss default to true.
                    App_Category_MinOT = drCategoryTemp["MinOT"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["MinOT"]);
                    App_Category_IsMaxOT = drCategoryTemp["IsMaxOT"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsMaxOT"]);
                    App_Category_SetMissedPunchStatus = drCategoryTemp["IsSetMissedPunchStatus"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsSetMissedPunchStatus"]);
                    App_Category_SetMEStatus = drCategoryTemp["IsSetMEStatus"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsSetMEStatus"]);
                    App_Category_IsConMissPunchInPrAb = drCategoryTemp["IsConMissPunchInPrAb"] == DBNull.Value ? true : Convert.ToBoolean(drCategoryTemp["IsConMissPunchInPrAb"]);
                    App_Category_IsCheckTillLastOut = drCategoryTemp["IsCheckTillLastOut"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsCheckTillLastOut"]);
                    App_Category_IsConLeaveInSandwitch = drCategoryTemp["IsConLeaveInSandwitch"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsConLeaveInSandwitch"]);
                    App_Category_IsConIntrPunchInBreak = drCategoryTemp["IsConIntrPunchInBreak"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsConIntrPunchInBreak"]);
                    App_Category_MaxOT = drCategoryTemp["MaxOT"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["MaxOT"]);
                    App_Category_GraceTimeForLateComing = drCategoryTemp["GraceTimeForLateComing"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["GraceTimeForLateComing"]);
                    App_Category_GracetimeForEarlyGoing = drCategoryTemp["GracetimeForEarlyGoing"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["GracetimeForEarlyGoing"]);
                    // Several stored column names are shorter than the field they fill, for
                    // example IsCHalfForLessD feeds
                    // App_Category_IsCalculateHalfForLessWorkDuration, so trace a setting back to
                    // the database by the column name in the indexer, not by the field name.
                    App_Category_IsCalculateHalfForLessWorkDuration = drCategoryTemp["IsCHalfForLessD"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsCHalfForLessD"]);
                    App_Category_CalculateHalfForLessWorkDurationMins = drCategoryTemp["CHalfForLessDMins"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["CHalfForLessDMins"]);
                    App_Category_IsCalculateAbsentWorkdurationisLessThan = drCategoryTemp["IsCAbsentDisLessThan"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsCAbsentDisLessThan"]);
                    App_Category_CalculateAbsentWorkdurationisLessThanMins = drCategoryTemp["CAbsentDisLessThanMins"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["CAbsentDisLessThanMins"]);

                    // The _P columns fill the partial-day counterparts of the four half-day and
                    // absent thresholds above and are defaulted the same way.
                    App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = drCategoryTemp["IsCHalfForLessD_P"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsCHalfForLessD_P"]);
                    App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = drCategoryTemp["CHalfForLessDMins_P"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["CHalfForLessDMins_P"]);
                    App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = drCategoryTemp["IsCAbsentDisLessThan_P"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsCAbsentDisLessThan_P"]);
                    App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = drCategoryTemp["CAbsentDisLessThanMins_P"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["CAbsentDisLessThanMins_P"]);

                    App_Category_LateDay = drCategoryTemp["LateDay"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["LateDay"]);
                    App_Category_MarkHalfDay_LateByMins = drCategoryTemp["MarkHalfDay_LateByMins"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["MarkHalfDay_LateByMins"]);
                    App_Category_MarkHalfDay_EarlyGoing = drCategoryTemp["MarkHalfDay_EarlyGoing"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["MarkHalfDay_EarlyGoing"]);
                    App_Category_IsConsiderFirstAndLastPunch = drCategoryTemp["IsConsiderFirstAndLastPunch"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsConsiderFirstAndLastPunch"]);
                    App_Category_IsCheckMissPunchForAll = drCategoryTemp["IsCheckMissPunchForAll"] == DBNull.Value ? true : Convert.ToBoolean(drCategoryTemp["IsCheckMissPunchForAll"]);
                    App_Category_IsNeglectLastInPunch = drCategoryTemp["IsNeglectLastInPunch"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsNeglectLastInPunch"]);
                    App_Category_IsConsiderEarlyComingPunch = drCategoryTemp["IsConsiderEarlyComingPunch"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsConsiderEarlyComingPunch"]);
                    App_Category_IsConsiderLateGoingPunch = drCategoryTemp["IsConsiderLateGoingPunch"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsConsiderLateGoingPunch"]);
                    App_Category_IsDeductBreakHourFromWorkDuration = drCategoryTemp["IsDeductBreakHourFromD"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsDeductBreakHourFromD"]);
                    App_Category_IsPrefixMarkWOAndHAbsent = drCategoryTemp["IsPrefixMarkWOAndHAbsent"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsPrefixMarkWOAndHAbsent"]);
                    App_Category_IsSuffixMarkWOAndHAbsent = drCategoryTemp["IsSuffixMarkWOAndHAbsent"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsSuffixMarkWOAndHAbsent"]);
                    App_Category_IsBothMarkWOAndHAbsent = drCategoryTemp["IsBothMarkWOAndHAbsent"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsBothMarkWOAndHAbsent"]);

                    App_Category_IsMark = drCategoryTemp["IsMark"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsMark"]);
                    App_Category_IsMarkHalfDay_LateBy = drCategoryTemp["IsMarkHalfDay_LateBy"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsMarkHalfDay_LateBy"]);
                    App_Category_IsMarkHalfDay_EarlyGoing = drCategoryTemp["IsMarkHalfDay_EarlyGoing"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsMarkHalfDay_EarlyGoing"]);
                    App_Category_ConsiderWP_HPInOT = drCategoryTemp["ConsiderWP_HPInOT"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["ConsiderWP_HPInOT"]);
                    App_Category_IsDeductBreakDuInOTWOHP = drCategoryTemp["IsDeductBreakDuInOTWOHP"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsDeductBreakDuInOTWOHP"]);
                    App_Category_IsCalLateEarlyForAbsent = drCategoryTemp["IsCalLateEarlyForAbsent"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsCalLateEarlyForAbsent"]);
                    App_Category_IsMarkWOPHOP = drCategoryTemp["IsMarkWOPHOP"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsMarkWOPHOP"]);

                    App_Category_IsMarkLaEaInWOHO = drCategoryTemp["IsMarkLaEaInWOHO"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsMarkLaEaInWOHO"]);
                    // Text settings read with plain ToString have no explicit null check;
                    // DBNull.Value.ToString() returns an empty string, so a null OTFormula,
                    // weekly-off day, AbsentType or ForSinglePunch becomes "".
                    App_Category_OTFormula = drCategoryTemp["OTFormula"].ToString();
                    // Unlike the plain ToString reads, the work and total duration formulas fall
                    // back to named default formulas when the column is null instead of becoming
                    // an empty string.
                    App_Category_WorkDurationFormula = drCategoryTemp["WorkDurationFormula"] == DBNull.Value ? "Within Shift Worked Duration" : drCategoryTemp["WorkDurationFormula"].ToString();
                    App_Category_TotalDurationFormula = drCategoryTemp["TotalDurationFormula"] == DBNull.Value ? "WorkDuration+OT" : drCategoryTemp["TotalDurationFormula"].ToString();
                    App_Category_IsWeeklyOff1 = drCategoryTemp["IsWeeklyOff1"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsWeeklyOff1"]);
                    App_Category_IsWeeklyOff2 = drCategoryTemp["IsWeeklyOff2"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsWeeklyOff2"]);
                    App_Category_WeeklyOff1Day = drCategoryTemp["WeeklyOff1Day"].ToString();
                    App_Category_WeeklyOff2Day = drCategoryTemp["WeeklyOff2Day"].ToString();
                    App_Category_WeeklyOff2days = drCategoryTemp["WeeklyOff2days"].ToString();
                    App_Category_AbsentType = drCategoryTemp["AbsentType"].ToString();
                    App_Category_ForSinglePunch = drCategoryTemp["ForSinglePunch"].ToString();
                    // Leave deduction and recurrence choices are text; a null becomes "Half Day"
                    // or "Daily Basis" respectively.
                    App_Category_DeductContiLateLeaveDay = drCategoryTemp["DeductContiLateLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(drCategoryTemp["DeductContiLateLeaveDay"]);
                    App_Category_LateEarlyRecurringType = drCategoryTemp["LateEarlyRecurringType"] == DBNull.Value ? "Daily Basis" : Convert.ToString(drCategoryTemp["LateEarlyRecurringType"]);

                    App_Category_DeductLateByLeaveDay = drCategoryTemp["DeductLateByLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(drCategoryTemp["DeductLateByLeaveDay"]);
                    App_Category_DeductEarlyByLeaveDay = drCategoryTemp["DeductEarlyByLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(drCategoryTemp["DeductEarlyByLeaveDay"]);
                    App_Category_IsCalculateHalfCompOff = drCategoryTemp["IsCalculateHalfCompOff"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsCalculateHalfCompOff"]);
                    App_Category_IsCalculateNoCompOff = drCategoryTemp["IsCalculateNoCompOff"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsCalculateNoCompOff"]);
                    App_Category_CalculateHalfCompOffMins = drCategoryTemp["CalculateHalfCompOffMins"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["CalculateHalfCompOffMins"]);
                    App_Category_CalculateNoCompOffMins = drCategoryTemp["CalculateNoCompOffMins"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["CalculateNoCompOffMins"]);
                    App_Category_IsRoundOTtoNearestHour = drCategoryTemp["IsRoundOTtoNearestHour"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsRoundOTtoNearestHour"]);
                    App_Category_IsDeductCon_Le_Ab_LateByDays = drCategoryTemp["IsDeductCon_Le_Ab_LateByDays"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsDeductCon_Le_Ab_LateByDays"]);
                    App_Category_IsDeduct_Le_Ab_LateByMins = drCategoryTemp["IsDeduct_Le_Ab_LateByMins"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsDeduct_Le_Ab_LateByMins"]);
                    App_Category_IsDeduct_Le_Ab_EarlByMins = drCategoryTemp["IsDeduct_Le_Ab_EarlByMins"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsDeduct_Le_Ab_EarlByMins"]);
                    App_Category_IsPerformSameConsecutiveLate = drCategoryTemp["IsPerformSameConsecutiveLate"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsPerformSameConsecutiveLate"]);
                    App_Category_IsPerformSameConsecutiveEarly = drCategoryTemp["IsPerformSameConsecutiveEarly"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsPerformSameConsecutiveEarly"]);

                    App_Category_IsDeductContiLateLeave = drCategoryTemp["IsDeductContiLateLeave"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsDeductContiLateLeave"]);
                    App_Category_IsDeductLateByLeave = drCategoryTemp["IsDeductLateByLeave"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsDeductLateByLeave"]);
                    App_Category_IsDeductEarlyByLeave = drCategoryTemp["IsDeductEarlyByLeave"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsDeductEarlyByLeave"]);
                    App_Category_IsAdjustLateComWithEarly = drCategoryTemp["IsAdjustLateComWithEarly"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsAdjustLateComWithEarly"]);
                    App_Category_IsContiLateByWithEarlyBy = drCategoryTemp["IsContiLateByWithEarlyBy"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsContiLateByWithEarlyBy"]);
                    App_Category_IsMarkWOAHOAforLDur = drCategoryTemp["IsMarkWOAHOAforLDur"] == DBNull.Value ? true : Convert.ToBoolean(drCategoryTemp["IsMarkWOAHOAforLDur"]);
                    App_Category_IsUseHHmmss = drCategoryTemp["IsUseHHmmss"] == DBNull.Value ? true : Convert.ToBoolean(drCategoryTemp["IsUseHHmmss"]);
                    App_Category_IsLateEarlyInStatus = drCategoryTemp["IsLateEarlyInStatus"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsLateEarlyInStatus"]);
                    App_Category_IsForwardContiLateNextMonth = drCategoryTemp["IsForwardContiLateNextMonth"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsForwardContiLateNextMonth"]);


                    // Leave type ids and the late or early day counts used for deductions default
                    // to 0 when null.
                    App_Category_DeductContiLateLeaveType1 = drCategoryTemp["DeductContiLateLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductContiLateLeaveType1"]);
                    App_Category_DeductContiLateLeaveType2 = drCategoryTemp["DeductContiLateLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductContiLateLeaveType2"]);
                    App_Category_DeductContiLateLeaveType3 = drCategoryTemp["DeductContiLateLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductContiLateLeaveType3"]);
                    App_Category_DeductContiLateLeaveLateFor = drCategoryTemp["DeductContiLateLeaveLateFor"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductContiLateLeaveLateFor"]);
                    App_Category_DeductLateByLeaveType1 = drCategoryTemp["DeductLateByLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductLateByLeaveType1"]);
                    App_Category_DeductLateByLeaveType2 = drCategoryTemp["DeductLateByLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductLateByLeaveType2"]);
                    App_Category_CalculateNoCompOffMins = drCategoryTemp["CalculateNoCompOffMins"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["CalculateNoCompOffMins"]);
                    App_Category_DeductLateByLeaveType3 = drCategoryTemp["DeductLateByLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductLateByLeaveType3"]);
                    App_Category_DeductLateByLeaveLateFor = drCategoryTemp["DeductLateByLeaveLateFor"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductLateByLeaveLateFor"]);
                    App_Category_DeductEarlyByLeaveType1 = drCategoryTemp["DeductEarlyByLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductEarlyByLeaveType1"]);
                    App_Category_FlexiShiftId = drCategoryTemp["FlexiShiftId"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["FlexiShiftId"]);
                    App_Category_DeductEarlyByLeaveType2 = drCategoryTemp["DeductEarlyByLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductEarlyByLeaveType2"]);
                    App_Category_DeductEarlyByLeaveType3 = drCategoryTemp["DeductEarlyByLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductEarlyByLeaveType3"]);
                    App_Category_DeductEarlyByLeaveEarlyFor = drCategoryTemp["DeductEarlyByLeaveEarlyFor"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductEarlyByLeaveEarlyFor"]);
                    App_Category_AdjustLateComWithEarlyDays = drCategoryTemp["AdjustLateComWithEarlyDays"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["AdjustLateComWithEarlyDays"]);
                    App_Category_IsDeductCon_Le_Ab_EarlyByDays = drCategoryTemp["IsDeductCon_Le_Ab_EarlyByDays"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsDeductCon_Le_Ab_EarlyByDays"]);
                    App_Category_IsMarkConEarly = drCategoryTemp["IsMarkConEarly"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsMarkConEarly"]);
                    App_Category_IsDeductContiEarlyLeave = drCategoryTemp["IsDeductContiEarlyLeave"] == DBNull.Value ? false : Convert.ToBoolean(drCategoryTemp["IsDeductContiEarlyLeave"]);
                    App_Category_AbsentTypeConEarly = drCategoryTemp["AbsentTypeConEarly"] == DBNull.Value ? "Half Day" : Convert.ToString(drCategoryTemp["AbsentTypeConEarly"]);
                    // ConEarlyDay is the numeric setting here whose null default is 1 rather than
                    // 0.
                    App_Category_ConEarlyDay = drCategoryTemp["ConEarlyDay"] == DBNull.Value ? 1 : Convert.ToInt32(drCategoryTemp["ConEarlyDay"]);
                    App_Category_DeductContiEarlyLeaveDay = drCategoryTemp["DeductContiEarlyLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(drCategoryTemp["DeductContiEarlyLeaveDay"]);
                    App_Category_DeductContiEarlyLeaveType1 = drCategoryTemp["DeductContiEarlyLeaveType1"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductContiEarlyLeaveType1"]);
                    App_Category_DeductContiEarlyLeaveType2 = drCategoryTemp["DeductContiEarlyLeaveType2"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductContiEarlyLeaveType2"]);
                    App_Category_DeductContiEarlyLeaveType3 = drCategoryTemp["DeductContiEarlyLeaveType3"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductContiEarlyLeaveType3"]);
                    App_Category_DeductContiEarlyLeaveEarlyFor = drCategoryTemp["DeductContiEarlyLeaveEarlyFor"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["DeductContiEarlyLeaveEarlyFor"]);


                    // The category's minimum gap between punches replaces the master setting only
                    // when it is positive; a null or 0 leaves
                    // App_MasterSettings_MinDiffBetweenTwoPunch as it was. The value is written
                    // into that shared master field, which the punch thinning further down
                    // compares against.
                    var val= drCategoryTemp["MinDiffBetweenTwoPunch"] == DBNull.Value ? 0 : Convert.ToInt32(drCategoryTemp["MinDiffBetweenTwoPunch"]);
                    if (val > 0)
                    {
                        App_MasterSettings_MinDiffBetweenTwoPunch = val;
                    }
                }

                Employee_DepartmentShiftDetails = new DataTable();

                // Filters the in-memory department shift table to this employee's department,
                // sorted by ShiftDate ascending, and copies the view with ToTable into a separate
                // table for this employee.
                DataView objdt = new DataView(Master_DepartmentShiftDetails, "DepartmentId=" + App_Employee_DepartmentId, "ShiftDate asc ", DataViewRowState.CurrentRows);
                Employee_DepartmentShiftDetails = objdt.ToTable();

                WriteLog("Enter 111112");

#region For Fetching Logs 
                // Three start dates are derived. CurrentFromDateMinus1 starts the punch window: it
                // is the day before FromDate, except when FromDate is the 1st, where it stays on
                // FromDate so punches are not read from the previous month. FromDateMinus1 is
                // always the day before and starts the attendance window. Example: FromDate on the
                // 15th gives the 14th for both; FromDate on the 1st gives the 1st and the previous
                // month's last day.
                DateTime CurrentFromDate = Convert.ToDateTime(FromDate).Date;
                DateTime CurrentFromDateMinus1 = Convert.ToDateTime(FromDate).Date.AddDays(-1);
                DateTime FromDateMinus1 = Convert.ToDateTime(FromDate).Date.AddDays(-1);
                if (Convert.ToDateTime(FromDate).Day == 1)
                {
                    CurrentFromDateMinus1 = CurrentFromDate;
                }
                DateTime CurrentToDate = Convert.ToDateTime(ToDate).Date;
                // The punch window runs to 23:59:59 on the day after ToDate, so punches from the
                // day following the last date of the range are read as well.
                DateTime CurrentToDatePlus1 = Convert.ToDateTime(CurrentToDate).Date.AddDays(1);
                int CurrentFromDateMonth = CurrentFromDate.Month;
                int CurrentFromDateYear = CurrentFromDate.Year;
                int CurrentToDateMonth = CurrentToDate.Month;
                int CurrentToDateYear = CurrentToDate.Year;

                Employee_DeviceLogsDetails = new DataTable();

                // Monthly punch tables are named by month number without zero padding, then year:
                // month 3 of year Y gives DeviceLogs_3_Y. The first name is FromDate's month, the
                // second ToDate's month; for a range inside one month they start out equal.
                string tempTableName1 = "DeviceLogs_" + CurrentFromDateMonth + "_" + CurrentFromDateYear;
                string tempTableName2 = "DeviceLogs_" + CurrentToDateMonth + "_" + CurrentToDateYear;

                // When ToDate is the last day of its month, the extra day at the end falls into
                // the next month. For a range within one month the second table is then switched
                // to the next month's table, so those punches are read.
                if(Convert.ToDateTime(ToDate).Day == DateTime.DaysInMonth(CurrentToDate.Year, CurrentToDate.Month) && tempTableName1 == tempTableName2)
                {
                    tempTableName2 = "DeviceLogs_" + CurrentToDatePlus1.Month + "_" + CurrentToDatePlus1.Year;
                }
                
                // On SQL Server only the two monthly table names get the dbo. schema prefix; the
                // plain DeviceLogs query below is left unprefixed.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    tempTableName1 = "dbo." + tempTableName1;
                    tempTableName2 = "dbo." + tempTableName2;
                }

                // The device code goes inside a quoted SQL string, so each single quote is
                // doubled: a code ab'c is sent as ab''c.
                string employeeCodeInDevice = objEmployeeDataRow["EmployeeCodeInDevice"].ToString().Replace("'", "''");

                // This first read from the plain DeviceLogs table fixes the twelve-column layout
                // of Employee_DeviceLogsDetails. Only UserId, LogDate, AttDirection and DeviceId
                // come from stored columns; the rest are constants. Punches with IsApproved null
                // or 1 are kept, and dates are written between # marks.
                saSql = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,UserId,LogDate," +
                        "'' as Direction,'' as AlternateAttDirection" +
                        ",AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' " +
                        "as SerialNumber from DeviceLogs " +
                        " where UserId='" + employeeCodeInDevice + "' and LogDate between #" +
                        CurrentFromDateMinus1.ToString("yyyy-MM-dd") +
                        " 00:00# and #" + CurrentToDatePlus1.ToString("yyyy-MM-dd") + " 23:59:59#" +
                        " " + " and (IsApproved is null or IsApproved=1)";
                objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref Employee_DeviceLogsDetails);



                // Rows from the from-month table are appended to the same DataTable by position,
                // so the values passed to Rows.Add must keep the order and count of the column
                // list in the first query. LogDate is converted to DateTime and DeviceId to Int16
                // on the way in.
                try
                {
                    DataTable dt1dl = new DataTable();
                    saSql = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,UserId,LogDate," +
                        "'' as Direction,'' as AlternateAttDirection" +
                        ",AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' " +
                        "as SerialNumber from " + tempTableName1 + " where UserId='" +
                        employeeCodeInDevice + "' and LogDate" +
                        " between #" + CurrentFromDateMinus1.ToString("yyyy-MM-dd") +
                        " 00:00# and #" + CurrentToDatePlus1.ToString("yyyy-MM-dd") + " 23:59:59#" +
                        " and (IsApproved is null or IsApproved=1)";
                    objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref dt1dl);
                    foreach (DataRow dr in dt1dl.Rows)
                    {
                        Employee_DeviceLogsDetails.Rows.Add(0, "1900-01-01", dr["UserId"].ToString(), Convert.ToDateTime(dr["LogDate"]), "", "", dr["AttDirection"], "", "", "", Convert.ToInt16(dr["DeviceId"]), "");
                    }
                }
                catch (Exception e)
                {
                     // If reading the from-month table throws, the exception and table name go to
                     // CheckExistenceofDeviceLogsTable. The method then carries on with the
                     // punches already loaded and tries the to-month table.
                     CheckExistenceofDeviceLogsTable(e, tempTableName1);
                }

                try
                {
                    // The to-month table is read only when its name differs from the from-month
                    // table: that is, when the range crosses into another month or ends on its
                    // month's last day. Otherwise the first read already covered it. Its rows are
                    // appended the same positional way, and a failure goes to the same check with
                    // the second table name.
                    if (tempTableName1 != tempTableName2)
                    {
                        DataTable dt2dl = new DataTable();
                        saSql = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,UserId,LogDate," +
                            "'' as Direction,'' as AlternateAttDirection" +
                            ",AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' " +
                            "as SerialNumber from " + tempTableName2 + " where UserId='" +
                            employeeCodeInDevice + "' and LogDate" +
                            " between #" + CurrentFromDateMinus1.ToString("yyyy-MM-dd") +
                            " 00:00# and #" + CurrentToDatePlus1.ToString("yyyy-MM-dd") + " 23:59:59#" +
                            " and (IsApproved is null or IsApproved=1)";
                        objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref dt2dl);
                        foreach (DataRow dr in dt2dl.Rows)
                        {
                            Employee_DeviceLogsDetails.Rows.Add(0, "1900-01-01", dr["UserId"].ToString(), Convert.ToDateTime(dr["LogDate"]), "", "", dr["AttDirection"], "", "", "", Convert.ToInt16(dr["DeviceId"]), "");
                        }
                    }
                }
                catch (Exception e)
                {
                    CheckExistenceofDeviceLogsTable(e, tempTableName2);
                }
#endregion
                Employee_EmployeeShift = new DataTable();
                // Shift assignments are joined with Shifts, so each row carries the full shift
                // definition. The date condition on Shiftdate comes from
                // DatewiseFilterExpressionwithFromDateAndTodate, given the original FromDate and
                // ToDate strings.
                string strfilterexp = DatewiseFilterExpressionwithFromDateAndTodate("", "Shiftdate", FromDate, ToDate);
                saSql = "SELECT EmployeeId, Shiftdate,ToDate,  Shifts.ShiftId,IsMarkHalfDayTime,IsMarkHalfEarlyBy,MarkHalfEarlyTime,Break1PunchBeginBefore,Break1PunchEndAfter,MinBreak1Duration,HalfDayStartFrom,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime,HalfDayGraceTime,MarkHalfDayTime,HalfDayDays, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration, RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay,IsPartialDay2Applicable,PartialDay2,HalfDay2Days, PartialDayBeginTime, PartialDayEndTime FROM EmployeeShift INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId  where EmployeeId=" + EmployeeId + " and " + strfilterexp;
                objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref Employee_EmployeeShift);

                Employee_EmployeeSpecialDetails = new DataTable();
                string strfilterexp1 = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);
                // Special entries are limited to approved entries of employees with RecordStatus
                // 1. They are joined with their employee, category, company and department rows,
                // and the date condition is built on SpecialEntryDate the same way as for shifts.
                saSql = "SELECT EmployeeSpecialEntryId, Duration, SpecialEntryDate,ToDate, BeginTime, EndTime,OutDoorType, IsApproved, ApprovedBy,ODApplicationStatus,EmployeeSpecialEntries.Remarks,EmployeeSpecialEntries.LastModifiedBy,ApplicableSession, Employees.EmployeeId, EmployeeName, EmployeeCode,StringCode,NumericCode, Designation, EmployementType,EmployeeCodeInDevice, Status,Email, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName,Location,CompanyFName,EmployeeSpecialEntries.Remarks, Departments.DepartmentId, DepartmentSName FROM (((EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId) where  Employees.RecordStatus=1 and  EmployeeSpecialEntries.IsApproved=true  and Employees.EmployeeId=" + EmployeeId + " and " + strfilterexp1;
                objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref Employee_EmployeeSpecialDetails);

                Employee_EmployeeLeaveDetails = new DataTable();
                string strfilterexp2 = DatewiseFilterExpressionwithFromDateAndTodate("", "LeaveDate", FromDate, ToDate);
                // Leaves bring every column of this employee's approved entries, filtered on
                // LeaveDate by the same helper.
                saSql = "SELECT * from EmployeeLeaveEntries " +
                    " where    IsApproved=true and EmployeeId=" + EmployeeId + " and " + strfilterexp2;
                objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref Employee_EmployeeLeaveDetails);

                Employee_AttendanceLogsDetails = new DataTable();
                // One column list is shared by every attendance query below, so all tables merged
                // together have the same layout. The last three columns are empty text
                // placeholders, not stored columns.
                string strAttColumnnames = "AttendanceLogId, AttendanceDate, EmployeeId, InTime,InTimeDateTime, InDeviceId, OutTime, OutTimeDateTime," +
                    "OutDeviceId, Duration, LateBy, EarlyBy, IsOnLeave, LeaveTypeId, LeaveType, LeaveDuration," +
                    "LeaveStatus, ShiftId, Present, Absent, DailyLateLOP, " +
                    "DailyEarlyLOP, DetailedStatus, Status, DetailedStatusCode, " +
                    "StatusCode, P1Status, P2Status, P3Status, " +
                    "OverTime, OverTimeE, MissedOutPunch, MissedInPunch, IsOnRestrictedHoliday, " +
                    "IsOnCompOff, IsPartialDay, SMSFlag, CompOff, EarlyByAdjustment, LateByAdjustment, ApplicableSession, LateComEarlygoingAdjustment, IsOverTimeOverride, IsPreverseOverTimeOverride, TotalDuration,OverTime1, OverTime2, BeginTime, EndTime, TotalDurationInHHMM, DeductedBreakDuration, " +
                    "LateGoingInHHMM, EarlyComingInHHMM, ShiftDuration,IsonSpecialOff, SpecialOffType, WeeklyOff, Holiday, SpecialOffDuration,ReportPunchRecords,LeaveRemarks " +
                    ", SpecialOffRemark,Remarks " +
                    ",'' as PunchRecords, '' as  PunchDirections, '' as  PunchDevicesName ";

                // Earlier attendance rows come either from monthly AttendanceLogs_month_year
                // tables or, when App_MasterSettings_IsSingleAttTable is set, from one
                // AttendanceLogs table. In both layouts the window runs from the day before
                // FromDate through ToDate, so the previous day's record is loaded along with the
                // range.
                if (!App_MasterSettings_IsSingleAttTable)
                {
                    // tempTableName3 and tempTableName4 are the from-month and to-month tables.
                    // tempTableName5 is the month before the to-month, wrapping January to
                    // December of the previous year: to-month 5 of year Y gives
                    // AttendanceLogs_4_Y, and to-month 1 gives AttendanceLogs_12 of year Y-1.
                    string tempTableName3 = "AttendanceLogs_" + CurrentFromDateMonth + "_" + CurrentFromDateYear;
                    string tempTableName4 = "AttendanceLogs_" + CurrentToDateMonth + "_" + CurrentToDateYear;
                    string tempTableName5 = "AttendanceLogs_" + (CurrentToDateMonth - 1) + "_" + CurrentToDateYear;
                    if (CurrentToDateMonth == 1) tempTableName5 = "AttendanceLogs_12" + "_" + (CurrentToDateYear - 1);
                    saSql = "Select " + strAttColumnnames + " from " + tempTableName3 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDateMinus1.ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                    try
                    {
                        objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref Employee_AttendanceLogsDetails);

                        // For a range over two months the to-month table is read and merged into
                        // the same table. Only the from-month and to-month tables are queried,
                        // whatever the span between them.
                        if (tempTableName3 != tempTableName4)
                        {
                            DataTable dt2 = new DataTable();
                            saSql = "Select " + strAttColumnnames + " from " + tempTableName4 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDateMinus1.ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                            objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref dt2);
                            Employee_AttendanceLogsDetails.Merge(dt2);
                        }
                        else
                        {
                            // Inside one month, a FromDate on the 1st puts the day before into the
                            // previous month, which here is tempTableName5, so that table is read
                            // too. Example: FromDate on the 1st of month 6 reads AttendanceLogs_6
                            // and AttendanceLogs_5 of the same year.
                            if (Convert.ToDateTime(FromDate).Day == 1)
                            {
                                DataTable dt2 = new DataTable();
                                saSql = "Select " + strAttColumnnames + " from " + tempTableName5 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDateMinus1.ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                                objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref dt2);
                                Employee_AttendanceLogsDetails.Merge(dt2);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure in the reads above lands here. CheckExistenceOfTable is
                        // called for the from-month table and the previous-month table, each in
                        // its own try, so a failure in one does not stop the other, and exceptions
                        // from both are ignored.
                        try
                        {
                            CheckExistenceOfTable(tempTableName3, "", e);
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            CheckExistenceOfTable(tempTableName5, "", e);
                        }
                        catch (Exception)
                        {
                        }
                        // After those checks the table is loaded from tempTableName3 with no
                        // employee or date condition.
                        saSql = "Select * from " + tempTableName3;
                        objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref Employee_AttendanceLogsDetails);
                    }
                }
                else
                {
                    try
                    {
                        // In the single-table layout the same window is read in one query; the day
                        // before FromDate is computed again here rather than taken from
                        // FromDateMinus1, giving the same date.
                        Employee_AttendanceLogsDetails = new DataTable();
                        saSql = "Select " + strAttColumnnames + " from AttendanceLogs where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + Convert.ToDateTime(FromDate).AddDays(-1).ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                        objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref Employee_AttendanceLogsDetails);
                    }
                    catch (Exception e)
                    {
                        // If that query fails, the fallback asks for AttendanceLogId=0, which
                        // gives Employee_AttendanceLogsDetails the table's columns and only rows
                        // carrying that id.
                        saSql = "Select * from AttendanceLogs where AttendanceLogId=0";
                        objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref Employee_AttendanceLogsDetails);
                    }
                }

                // The longer attendance history is loaded only when one of these four consecutive
                // late or early rules is on. When none is set,
                // Employee_AttendanceLogsDetailsForContinuousLate is not assigned in this call.
                if (App_Category_IsDeductContiLateLeave || App_Category_IsMark || App_Category_IsDeductContiEarlyLeave || App_Category_IsMarkHalfDay_EarlyGoing)
                {
                    if (!App_Category_IsForwardContiLateNextMonth)
                    {
                        Employee_AttendanceLogsDetailsForContinuousLate = new DataTable();
                        // Without forwarding into the next month, the history is the attendance
                        // table just loaded. This assigns a reference, so both fields point at one
                        // DataTable and a change made through either is seen through the other;
                        // the new DataTable created just before is discarded.
                        Employee_AttendanceLogsDetailsForContinuousLate = Employee_AttendanceLogsDetails;
                    }
                    else
                    {
                        // With forwarding, history reaches back a month further. tempTableName6 is
                        // the month before the from-month, tempTableName7 the to-month and
                        // tempTableName8 the month before the to-month, each wrapping January to
                        // December of the previous year. The window starts one month before
                        // FromDateMinus1.
                        if (!App_MasterSettings_IsSingleAttTable)
                        {
                            Employee_AttendanceLogsDetailsForContinuousLate = new DataTable();

                            string tempTableName6;
                            string tempTableName7;

                            if (CurrentFromDateMonth == 1)
                            {
                                tempTableName6 = "AttendanceLogs_" + (12) + "_" + (CurrentFromDateYear - 1);
                                tempTableName7 = "AttendanceLogs_" + CurrentToDateMonth + "_" + CurrentToDateYear;
                            }
                            else
                            {
                                tempTableName6 = "AttendanceLogs_" + (CurrentFromDateMonth - 1) + "_" + CurrentFromDateYear;
                                tempTableName7 = "AttendanceLogs_" + CurrentToDateMonth + "_" + CurrentToDateYear;
                            }

                            string tempTableName8 = "AttendanceLogs_" + (CurrentToDateMonth - 1) + "_" + CurrentToDateYear;
                            if (CurrentToDateMonth == 1) tempTableName8 = "AttendanceLogs_12" + "_" + (CurrentToDateYear - 1);

                            // When late counts carry into the next month, the history reaches back
                            // one month before the day before FromDate, so a run of late days that
                            // started last month can continue. That month may have no table yet,
                            // and then the months after it are still read.
                            saSql = "Select " + strAttColumnnames + " from " + tempTableName6 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDateMinus1.AddMonths(-1).ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                            try
                            {
                                // A failure reading the earliest month is ignored on its own, so
                                // the later months are still read. Failures in the later reads
                                // fall to the outer catch, which ignores them too and keeps
                                // whatever rows were merged so far.
                                try { objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref Employee_AttendanceLogsDetailsForContinuousLate); }
                                catch (Exception) { }

                                if (tempTableName6 != tempTableName7)
                                {
                                    DataTable dt2 = new DataTable();
                                    saSql = "Select " + strAttColumnnames + " from " + tempTableName7 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDateMinus1.AddMonths(-1).ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                                    objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref dt2);
                                    Employee_AttendanceLogsDetailsForContinuousLate.Merge(dt2);
                                }
                                // For a range over two months, the month before the to-month is
                                // the from-month, which is read as well.
                                if (tempTableName8 != tempTableName6)
                                {
                                    // Example: from-month 4 and to-month 4 make tempTableName6 and
                                    // tempTableName8 both month 3, so this read is skipped.
                                    // From-month 4 and to-month 5 give month 3 and month 4, so
                                    // month 4 is read here and months 3 and 5 by the reads above.
                                    DataTable dt2 = new DataTable();
                                    saSql = "Select " + strAttColumnnames + " from " + tempTableName8 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDateMinus1.AddMonths(-1).ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                                    objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref dt2);
                                    Employee_AttendanceLogsDetailsForContinuousLate.Merge(dt2);
                                }
                            }
                            catch (Exception e)
                            {

                            }
                        }
                        else
                        {
                            // The single-table layout reads the same extended window from
                            // AttendanceLogs in one query.
                            saSql = "Select " + strAttColumnnames + " from AttendanceLogs where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDateMinus1.AddMonths(-1).ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                            objDataGridManagement.getDataGridRecordsWithSQL(saSql, ref Employee_AttendanceLogsDetailsForContinuousLate);
                        }
                    }
                }

                // Override rows for this employee are copied out of the in-memory master table;
                // any date with such a row is left out of the per-day loop at the end.
                objdt = new DataView(Master_EmployeeOverrideAttendance, "EmployeeId=" + EmployeeId , "", DataViewRowState.CurrentRows);
                Employee_EmployeeOverrideAttendance = objdt.ToTable();

                // Daily LOP settings are filtered by App_Employee_CategoryId, which comes from the
                // employee row, so they are filtered even when no category row was found.
                objdt = new DataView(Master_DailyLOPSettings, "CategoryId=" + App_Employee_CategoryId, "", DataViewRowState.CurrentRows);
                Employee_DailyLOPSettings = objdt.ToTable();

                WriteLog("Enter 111119");

                // When IsCheckTillLastOut is on, punches are sorted by time and thinned. A punch
                // within the minimum gap of the last kept punch is dropped, so a burst of close
                // punches keeps only its first.
                if (App_Category_IsCheckTillLastOut)
                {
                    // Any exception during sorting or thinning is swallowed, leaving the punches
                    // as far as the thinning got.
                    try
                    {
                        // Select with an empty filter and a LogDate sort returns all rows in time
                        // order. CopyToDataTable throws on an empty sequence, so the table is
                        // replaced only when there is at least one punch.
                        DataRow[] drTempDevLogsInOut = Employee_DeviceLogsDetails.Select("", "LogDate");
                        if (drTempDevLogsInOut.Length > 0)
                        {
                            Employee_DeviceLogsDetails = new DataTable();
                            Employee_DeviceLogsDetails = drTempDevLogsInOut.CopyToDataTable();
                        }


                        // Each punch is compared with the row just before it, starting from the
                        // second. After a removal, i steps back so the next punch is compared with
                        // the same kept punch. Example with a gap of 2 and DateDiff giving whole
                        // minutes, punches at 9:00, 9:01, 9:02, 9:05: 9:01 (1) and 9:02 (2, as the
                        // test is >=) are removed and 9:05 (5) stays.
                        for (int i = 1; i < Employee_DeviceLogsDetails.Rows.Count; i++)
                        {
                            int DevTypeTemp = Convert.ToInt16(Employee_DeviceLogsDetails.Rows[i]["DeviceId"]);




                            // Rows with DeviceId 5 are never removed by this check, though they
                            // still act as the earlier punch for the row after them.
                            if (DevTypeTemp != 5)
                            {
                                double dDiff = CommonFunction.DateDiff(DateInterval.Minute, Employee_DeviceLogsDetails.Rows[i - 1]["LogDate"].ToString(), Employee_DeviceLogsDetails.Rows[i]["LogDate"].ToString());

                                if (App_MasterSettings_MinDiffBetweenTwoPunch >= dDiff)
                                {
                                    Employee_DeviceLogsDetails.Rows.RemoveAt(i);
                                    i--;
                                }
                            }
                        
                        }


                    }

                    catch (Exception e)
                    {

                    }
                }
                
                // Each date from FromDate to ToDate, both included, is calculated on its own. The
                // override table is searched by AttendanceDate as yyyy-MM-dd text, and a date with
                // a matching row is skipped. Otherwise CalculateAttendanceByEmployeeId runs with
                // the parsed id and the date in the same yyyy-MM-dd form.
                for (DateTime currentDate = CurrentFromDate; currentDate <= CurrentToDate; currentDate = currentDate.AddDays(1))
                {
                    DataRow drExitLogs = Employee_EmployeeOverrideAttendance.Select("AttendanceDate='" + currentDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();

                    if (drExitLogs == null) CalculateAttendanceByEmployeeId(EmployeeId, currentDate.ToString("yyyy-MM-dd"));
                }
            }
            else
            {
            }
        }
    }
}
