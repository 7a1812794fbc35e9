/*
 * Loads one employee's settings and attendance inputs into the instance's shared fields and then
 * runs the per-day attendance calculation across a date range. It first copies the employee's
 * category, company, department, shift and holiday values, and that category's rule settings, from
 * in-memory tables into App_* fields, using defaults where columns are null. It then filters the
 * department shift, employee shift and leave tables into Local_* copies, and queries device
 * punches from the monthly log tables for the start and end months plus existing attendance logs.
 * The per-day calls run only after all of this state is set, and failures are appended to text
 * files in the application base directory.
 */
using System;
using System.Data;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {






        /// <summary>
        /// Takes the dates and the id as strings. FromDate and ToDate are parsed for the day loop
        /// and the month table names, and are also pasted unchanged into the SQL text. EmployeeId
        /// goes into DataTable filter expressions and, converted to a number, into the attendance
        /// query. Nothing is returned; results come only from the per-day calls and the shared
        /// fields they share with this method.
        /// </summary>
        public void CalculateEmployeeAttendance(string FromDate, string ToDate, string EmployeeId)
        {
            try
            {
                // The row is kept because the device-log queries below need its
                // EmployeeCodeInDevice. If no row matches, dr is null and the field loading is
                // skipped. The run then stops when the first device query reads dr, and the outer
                // catch logs the error before any day is calculated.
                DataRow dr = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                if (Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId).Count() > 0)
                {
                    // CategoryId, CompanyId and DepartmentId have no DBNull check, unlike the
                    // columns below. A null in any of them makes Convert.ToInt16 throw, as does a
                    // value outside the Int16 range, and the outer catch ends the whole call.
                    int EmpcategoryId = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"]);
                    App_Employee_CategoryId = EmpcategoryId;
                    App_Employee_CompanyId = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["CompanyId"]);
                    App_Employee_DepartmentId = Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["DepartmentId"]);
                    App_Employee_ShiftRotationMasterId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"] != DBNull.Value ? Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"]) : 0;
                    App_Employee_HolidayGroup = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["HolidayGroup"] != DBNull.Value ? Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["HolidayGroup"]) : 0;
                    App_Employee_ShiftGroupId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftGroupId"] != DBNull.Value ? Convert.ToInt16(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftGroupId"]) : 0;
                    // A null assignment date becomes a fixed early sentinel date rather than
                    // DateTime.MinValue. Code comparing against this field sees every real date as
                    // later than it.
                    App_Employee_ShiftPatternAssignedOn = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftPatternAssignedOn"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftPatternAssignedOn"]);

                    // If no category row matches, the App_Category_* fields are not touched and
                    // keep whatever values they held before this call, for example from the
                    // previous employee.
                    if (Global_CategoryDetails.Select("CategoryId=" + EmpcategoryId).Count() > 0)
                    {
                        DataRow drr = Global_CategoryDetails.Select("CategoryId=" + EmpcategoryId)[0];

                        App_Employee_CategoryId = EmpcategoryId;

                        // Each setting follows the same rule: a DBNull column gives 0 for numbers
                        // and false for flags, and otherwise the value is converted, which throws
                        // on values that cannot convert.
                        App_Category_MinOT = drr["MinOT"] != DBNull.Value ? Convert.ToInt16(drr["MinOT"]) : 0;
                        App_Category_IsMaxOT = drr["IsMaxOT"] != DBNull.Value ? Convert.ToBoolean(drr["IsMaxOT"]) : false;
                        App_Category_MaxOT = drr["MaxOT"] != DBNull.Value ? Convert.ToInt16(drr["MaxOT"]) : 0;
                        App_Category_GraceTimeForLateComing = drr["GraceTimeForLateComing"] != DBNull.Value ? Convert.ToInt16(drr["GraceTimeForLateComing"]) : 0;
                        App_Category_GracetimeForEarlyGoing = drr["GracetimeForEarlyGoing"] != DBNull.Value ? Convert.ToInt16(drr["GracetimeForEarlyGoing"]) : 0;
                        App_Category_IsCalculateHalfForLessWorkDuration = drr["IsCHalfForLessD"] != DBNull.Value ? Convert.ToBoolean(drr["IsCHalfForLessD"]) : false;
                        App_Category_CalculateHalfForLessWorkDurationMins = drr["CHalfForLessDMins"] != DBNull.Value ? Convert.ToInt16(drr["CHalfForLessDMins"]) : 0;
                        App_Category_IsCalculateAbsentWorkdurationisLessThan = drr["IsCAbsentDisLessThan"] != DBNull.Value ? Convert.ToBoolean(drr["IsCAbsentDisLessThan"]) : false;
                        App_Category_CalculateAbsentWorkdurationisLessThanMins = drr["CAbsentDisLessThanMins"] != DBNull.Value ? Convert.ToInt16(drr["CAbsentDisLessThanMins"]) : 0;
                        App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = drr["IsCHalfForLessD_P"] != DBNull.Value ? Convert.ToBoolean(drr["IsCHalfForLessD_P"]) : false;
                        App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = drr["CHalfForLessDMins_P"] != DBNull.Value ? Convert.ToInt16(drr["CHalfForLessDMins_P"]) : 0;
                        App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = drr["IsCAbsentDisLessThan_P"] != DBNull.Value ? Convert.ToBoolean(drr["IsCAbsentDisLessThan_P"]) : false;
                        App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = drr["CAbsentDisLessThanMins_P"] != DBNull.Value ? Convert.ToInt16(drr["CAbsentDisLessThanMins_P"]) : 0;
                        App_Category_LateDay = drr["LateDay"] != DBNull.Value ? Convert.ToInt16(drr["LateDay"]) : 0;
                        App_Category_MarkHalfDay_LateByMins = drr["MarkHalfDay_LateByMins"] != DBNull.Value ? Convert.ToInt16(drr["MarkHalfDay_LateByMins"]) : 0;
                        App_Category_MarkHalfDay_EarlyGoing = drr["MarkHalfDay_EarlyGoing"] != DBNull.Value ? Convert.ToInt16(drr["MarkHalfDay_EarlyGoing"]) : 0;
                        App_Category_IsConsiderFirstAndLastPunch = drr["IsConsiderFirstAndLastPunch"] != DBNull.Value ? Convert.ToBoolean(drr["IsConsiderFirstAndLastPunch"]) : false;
                        App_Category_IsNeglectLastInPunch = drr["IsNeglectLastInPunch"] != DBNull.Value ? Convert.ToBoolean(drr["IsNeglectLastInPunch"]) : false;
                        App_Category_IsConsiderEarlyComingPunch = drr["IsConsiderEarlyComingPunch"] != DBNull.Value ? Convert.ToBoolean(drr["IsConsiderEarlyComingPunch"]) : false;
                        App_Category_IsConsiderLateGoingPunch = drr["IsConsiderLateGoingPunch"] != DBNull.Value ? Convert.ToBoolean(drr["IsConsiderLateGoingPunch"]) : false;
                        App_Category_IsDeductBreakHourFromWorkDuration = drr["IsDeductBreakHourFromD"] != DBNull.Value ? Convert.ToBoolean(drr["IsDeductBreakHourFromD"]) : false;
                        App_Category_IsPrefixMarkWOAndHAbsent = drr["IsPrefixMarkWOAndHAbsent"] != DBNull.Value ? Convert.ToBoolean(drr["IsPrefixMarkWOAndHAbsent"]) : false;
                        App_Category_IsSuffixMarkWOAndHAbsent = drr["IsSuffixMarkWOAndHAbsent"] != DBNull.Value ? Convert.ToBoolean(drr["IsSuffixMarkWOAndHAbsent"]) : false;
                        App_Category_IsBothMarkWOAndHAbsent = drr["IsBothMarkWOAndHAbsent"] != DBNull.Value ? Convert.ToBoolean(drr["IsBothMarkWOAndHAbsent"]) : false;
                        App_Category_IsMark = drr["IsMark"] != DBNull.Value ? Convert.ToBoolean(drr["IsMark"]) : false;
                        App_Category_IsMarkHalfDay_LateBy = drr["IsMarkHalfDay_LateBy"] != DBNull.Value ? Convert.ToBoolean(drr["IsMarkHalfDay_LateBy"]) : false;
                        App_Category_IsMarkHalfDay_EarlyGoing = drr["IsMarkHalfDay_EarlyGoing"] != DBNull.Value ? Convert.ToBoolean(drr["IsMarkHalfDay_EarlyGoing"]) : false;
                        App_Category_ConsiderWP_HPInOT = drr["ConsiderWP_HPInOT"] != DBNull.Value ? Convert.ToBoolean(drr["ConsiderWP_HPInOT"]) : false;
                        App_Category_IsDeductBreakDuInOTWOHP = drr["IsDeductBreakDuInOTWOHP"] != DBNull.Value ? Convert.ToBoolean(drr["IsDeductBreakDuInOTWOHP"]) : false;
                        // ToString turns a null column into an empty string here. The deduction
                        // and recurrence settings below instead substitute the words "Half Day" or
                        // "Daily Basis" when the column is null.
                        App_Category_OTFormula = drr["OTFormula"].ToString();
                        App_Category_IsWeeklyOff1 = drr["IsWeeklyOff1"] != DBNull.Value ? Convert.ToBoolean(drr["IsWeeklyOff1"]) : false;
                        App_Category_IsWeeklyOff2 = drr["IsWeeklyOff2"] != DBNull.Value ? Convert.ToBoolean(drr["IsWeeklyOff2"]) : false;
                        App_Category_WeeklyOff1Day = drr["WeeklyOff1Day"].ToString();
                        App_Category_WeeklyOff2Day = drr["WeeklyOff2Day"].ToString();
                        App_Category_WeeklyOff2days = drr["WeeklyOff2days"].ToString();
                        App_Category_AbsentType = drr["AbsentType"].ToString();
                        App_Category_ForSinglePunch = drr["ForSinglePunch"].ToString();

                        App_Category_DeductContiLateLeaveDay = drr["DeductContiLateLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(drr["DeductContiLateLeaveDay"]);
                        App_Category_LateEarlyRecurringType = drr["LateEarlyRecurringType"] == DBNull.Value ? "Daily Basis" : Convert.ToString(drr["LateEarlyRecurringType"]);
                        App_Category_DeductLateByLeaveDay = drr["DeductLateByLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(drr["DeductLateByLeaveDay"]);
                        App_Category_DeductEarlyByLeaveDay = drr["DeductEarlyByLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(drr["DeductEarlyByLeaveDay"]);

                        App_Category_IsCalculateHalfCompOff = drr["IsCalculateHalfCompOff"] != DBNull.Value ? Convert.ToBoolean(drr["IsCalculateHalfCompOff"]) : false;
                        App_Category_IsCalculateNoCompOff = drr["IsCalculateNoCompOff"] != DBNull.Value ? Convert.ToBoolean(drr["IsCalculateNoCompOff"]) : false;
                        App_Category_CalculateHalfCompOffMins = drr["CalculateHalfCompOffMins"] != DBNull.Value ? Convert.ToInt16(drr["CalculateHalfCompOffMins"]) : 0;
                        App_Category_CalculateNoCompOffMins = drr["CalculateNoCompOffMins"] != DBNull.Value ? Convert.ToInt16(drr["CalculateNoCompOffMins"]) : 0;
                        App_Category_IsDeductCon_Le_Ab_LateByDays = drr["IsDeductCon_Le_Ab_LateByDays"] != DBNull.Value ? Convert.ToBoolean(drr["IsDeductCon_Le_Ab_LateByDays"]) : false;
                        App_Category_IsDeduct_Le_Ab_LateByMins = drr["IsDeduct_Le_Ab_LateByMins"] != DBNull.Value ? Convert.ToBoolean(drr["IsDeduct_Le_Ab_LateByMins"]) : false;
                        App_Category_IsDeduct_Le_Ab_EarlByMins = drr["IsDeduct_Le_Ab_EarlByMins"] != DBNull.Value ? Convert.ToBoolean(drr["IsDeduct_Le_Ab_EarlByMins"]) : false;
                        App_Category_IsPerformSameConsecutiveLate = drr["IsPerformSameConsecutiveLate"] != DBNull.Value ? Convert.ToBoolean(drr["IsPerformSameConsecutiveLate"]) : false;
                        App_Category_IsPerformSameConsecutiveEarly = drr["IsPerformSameConsecutiveEarly"] != DBNull.Value ? Convert.ToBoolean(drr["IsPerformSameConsecutiveEarly"]) : false;
                        // These five flags are read in their own try, so a failure while reading
                        // them, such as a column absent from the category table, is logged and
                        // loading continues with the remaining settings. Any flag not reached
                        // keeps its previous value.
                        try
                        {
                            App_Category_IsDeductContiLateLeave = drr["IsDeductContiLateLeave"] != DBNull.Value ? Convert.ToBoolean(drr["IsDeductContiLateLeave"]) : false;
                            App_Category_IsDeductLateByLeave = drr["IsDeductLateByLeave"] != DBNull.Value ? Convert.ToBoolean(drr["IsDeductLateByLeave"]) : false;
                            App_Category_IsDeductEarlyByLeave = drr["IsDeductEarlyByLeave"] != DBNull.Value ? Convert.ToBoolean(drr["IsDeductEarlyByLeave"]) : false;
                            App_Category_IsAdjustLateComWithEarly = drr["IsAdjustLateComWithEarly"] != DBNull.Value ? Convert.ToBoolean(drr["IsAdjustLateComWithEarly"]) : false;
                            App_Category_IsContiLateByWithEarlyBy = drr["IsContiLateByWithEarlyBy"] != DBNull.Value ? Convert.ToBoolean(drr["IsContiLateByWithEarlyBy"]) : false;
                        }
                        catch (Exception err)
                        {
                            // Goes to Log.txt, not the Error.txt used by WriteLog. No line break
                            // is added after the message.
                            System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "Individual Employee Attendance26" + err.Message);
                        }
                        App_Category_DeductContiLateLeaveType1 = drr["DeductContiLateLeaveType1"] != DBNull.Value ? Convert.ToInt16(drr["DeductContiLateLeaveType1"]) : 0;
                        App_Category_DeductContiLateLeaveType2 = drr["DeductContiLateLeaveType2"] != DBNull.Value ? Convert.ToInt16(drr["DeductContiLateLeaveType2"]) : 0;
                        App_Category_DeductContiLateLeaveType3 = drr["DeductContiLateLeaveType3"] != DBNull.Value ? Convert.ToInt16(drr["DeductContiLateLeaveType3"]) : 0;
                        App_Category_DeductContiLateLeaveLateFor = drr["DeductContiLateLeaveLateFor"] != DBNull.Value ? Convert.ToInt16(drr["DeductContiLateLeaveLateFor"]) : 0;
                        App_Category_DeductLateByLeaveType1 = drr["DeductLateByLeaveType1"] != DBNull.Value ? Convert.ToInt16(drr["DeductLateByLeaveType1"]) : 0;
                        App_Category_DeductLateByLeaveType2 = drr["DeductLateByLeaveType2"] != DBNull.Value ? Convert.ToInt16(drr["DeductLateByLeaveType2"]) : 0;
                        App_Category_CalculateNoCompOffMins = drr["CalculateNoCompOffMins"] != DBNull.Value ? Convert.ToInt16(drr["CalculateNoCompOffMins"]) : 0;
                        App_Category_DeductLateByLeaveType3 = drr["DeductLateByLeaveType3"] != DBNull.Value ? Convert.ToInt16(drr["DeductLateByLeaveType3"]) : 0;
                        App_Category_DeductLateByLeaveLateFor = drr["DeductLateByLeaveLateFor"] != DBNull.Value ? Convert.ToInt16(drr["DeductLateByLeaveLateFor"]) : 0;
                        App_Category_DeductEarlyByLeaveType1 = drr["DeductEarlyByLeaveType1"] != DBNull.Value ? Convert.ToInt16(drr["DeductEarlyByLeaveType1"]) : 0;
                        App_Category_FlexiShiftId = drr["FlexiShiftId"] != DBNull.Value ? Convert.ToInt16(drr["FlexiShiftId"]) : 0;
                        App_Category_DeductEarlyByLeaveType2 = drr["DeductEarlyByLeaveType2"] != DBNull.Value ? Convert.ToInt16(drr["DeductEarlyByLeaveType2"]) : 0;
                        App_Category_DeductEarlyByLeaveType3 = drr["DeductEarlyByLeaveType3"] != DBNull.Value ? Convert.ToInt16(drr["DeductEarlyByLeaveType3"]) : 0;
                        App_Category_DeductEarlyByLeaveEarlyFor = drr["DeductEarlyByLeaveEarlyFor"] != DBNull.Value ? Convert.ToInt16(drr["DeductEarlyByLeaveEarlyFor"]) : 0;
                        App_Category_AdjustLateComWithEarlyDays = drr["AdjustLateComWithEarlyDays"] != DBNull.Value ? Convert.ToInt16(drr["AdjustLateComWithEarlyDays"]) : 0;

                        App_Category_IsDeductCon_Le_Ab_EarlyByDays = drr["IsDeductCon_Le_Ab_EarlyByDays"] != DBNull.Value ? Convert.ToBoolean(drr["IsDeductCon_Le_Ab_EarlyByDays"]) : false;
                        App_Category_IsMarkConEarly = drr["IsMarkConEarly"] != DBNull.Value ? Convert.ToBoolean(drr["IsMarkConEarly"]) : false;
                        App_Category_IsDeductContiEarlyLeave = drr["IsDeductContiEarlyLeave"] != DBNull.Value ? Convert.ToBoolean(drr["IsDeductContiEarlyLeave"]) : false;
                        App_Category_AbsentTypeConEarly = drr["AbsentTypeConEarly"] == DBNull.Value ? "Half Day" : Convert.ToString(drr["AbsentTypeConEarly"]);
                        // Unlike the other numeric settings, a null ConEarlyDay defaults to 1
                        // rather than 0.
                        App_Category_ConEarlyDay = drr["ConEarlyDay"] != DBNull.Value ? Convert.ToInt16(drr["ConEarlyDay"]) : 1;
                        App_Category_DeductContiEarlyLeaveDay = drr["DeductContiEarlyLeaveDay"] == DBNull.Value ? "Half Day" : Convert.ToString(drr["DeductContiEarlyLeaveDay"]);
                        
                        App_Category_DeductContiEarlyLeaveType1 = drr["DeductContiEarlyLeaveType1"] != DBNull.Value ? Convert.ToInt16(drr["DeductContiEarlyLeaveType1"]) : 0;
                        App_Category_DeductContiEarlyLeaveType2 = drr["DeductContiEarlyLeaveType2"] != DBNull.Value ? Convert.ToInt16(drr["DeductContiEarlyLeaveType2"]) : 0;
                        App_Category_DeductContiEarlyLeaveType3 = drr["DeductContiEarlyLeaveType3"] != DBNull.Value ? Convert.ToInt16(drr["DeductContiEarlyLeaveType3"]) : 0;
                        App_Category_DeductContiEarlyLeaveEarlyFor = drr["DeductContiEarlyLeaveEarlyFor"] != DBNull.Value ? Convert.ToInt16(drr["DeductContiEarlyLeaveEarlyFor"]) : 0;
                    }
                }

                //Local_DepartmentShiftDetails
                DataGridManagement drm = new DataGridManagement();

                // The filter uses App_Employee_DepartmentId, which is set above only when the
                // employee row was found. The view keeps current rows, ordered by ShiftDate
                // ascending, and ToTable copies them into a separate table held in
                // Local_DepartmentShiftDetails.
                System.Data.DataView sdv = new System.Data.DataView(Global_DepartmentShiftDetails, "DepartmentId=" + App_Employee_DepartmentId, "ShiftDate asc ", System.Data.DataViewRowState.CurrentRows);
                Local_DepartmentShiftDetails = sdv.ToTable();
                // .Date drops any time part, so the day loop below steps over whole calendar days.
                // Parsing follows the current culture, and an unparseable string throws into the
                // outer catch.
                DateTime DateFrom = Convert.ToDateTime(FromDate).Date;
                DateTime DateTo = Convert.ToDateTime(ToDate).Date;

                int cmonth = DateFrom.Month;
                int cyear = DateFrom.Year;

                int cmonth1 = DateTo.Month;
                int cyear1 = DateTo.Year;


                // A new table is created on each call, so punches loaded for an earlier employee
                // are not carried over.
                Employee_DeviceLogsDetails = new System.Data.DataTable();

                // Punches are stored in one table per month, named from the month and year without
                // zero padding. For example, a range starting in January and ending in February
                // gives DeviceLogs_1_<year> and DeviceLogs_2_<year>. Only the tables for the start
                // month and the end month are queried.
                string TableName = "DeviceLogs_" + cmonth + "_" + cyear;
                string TableName1 = "DeviceLogs_" + cmonth1 + "_" + cyear1;

                // The device code's single quotes are doubled so that the value stays inside its
                // SQL string literal. The date bounds are the caller's strings wrapped in # date
                // delimiters, and BETWEEN includes both ends. The two empty-string columns give
                // the result the DeviceSName and SerialNumber columns, even though neither value
                // comes from the log table.
                string strSQL = "Select DeviceLogId,DownloadDate,UserId,LogDate,Direction,AlternateAttDirection,AttDirection,StatusCode,WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber" +
                                " from " + TableName + " where UserId='" + dr["EmployeeCodeInDevice"].ToString().Replace("'", "''") + "' and LogDate between #" + FromDate + "# and #" + ToDate + "#";

                drm.getDataGridRecordsWithSQL(strSQL, ref Employee_DeviceLogsDetails);

                // A range inside one month names the same table twice, so the second query runs
                // only when the start and end months differ.
                if (TableName != TableName1)
                {
                    System.Data.DataTable Employee_DeviceLogsDetails2 = new System.Data.DataTable();

                    // The second query uses the same select list and the full FromDate–ToDate
                    // bounds, so both result tables have the same columns and can be merged.
                    strSQL = "Select DeviceLogId,DownloadDate,UserId,LogDate,Direction,AlternateAttDirection,AttDirection,StatusCode,WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber" +
                                    " from " + TableName1 + " where UserId='" + dr["EmployeeCodeInDevice"].ToString().Replace("'", "''") + "' and LogDate between #" + FromDate + "# and #" + ToDate + "#";

                    drm.getDataGridRecordsWithSQL(strSQL, ref Employee_DeviceLogsDetails2);
                    // The second table's rows are added into the first. Without a primary key on
                    // the first table, DataTable.Merge appends the rows instead of matching them
                    // to existing rows.
                    Employee_DeviceLogsDetails.Merge(Employee_DeviceLogsDetails2);
                }


                // The employee's own shift rows are copied in ascending date order, like the
                // department shifts above, into a separate table held in Local_EmployeeShift.
                sdv = new System.Data.DataView(Global_EmployeeShift, "EmployeeId=" + EmployeeId, "Shiftdate asc ", System.Data.DataViewRowState.CurrentRows);
                Local_EmployeeShift = sdv.ToTable();

                // Leave rows for this employee only, ordered by LeaveDate ascending.
                sdv = new System.Data.DataView(Global_EmployeeLeaveDetails, "EmployeeId=" + EmployeeId, "LeaveDate asc ", System.Data.DataViewRowState.CurrentRows);
                Local_EmployeeLeaveDetails = sdv.ToTable();

                Local_AttendanceLogsDetails = new System.Data.DataTable();

                // Convert.ToInt64 makes the id numeric in the SQL text. A non-numeric EmployeeId
                // throws FormatException here and ends the call through the outer catch.
                strSQL = "Select * from AttendanceLogs where EmployeeId=" + Convert.ToInt64(EmployeeId) + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                drm.getDataGridRecordsWithSQL(strSQL, ref Local_AttendanceLogsDetails);


                Local_AttendanceLogsDetailsForContinuousLate = new System.Data.DataTable();
                // This assignment copies the reference, so both fields point to the same table as
                // the DataTable created on the line above is replaced. Rows added or changed
                // through either field are visible through the other.
                Local_AttendanceLogsDetailsForContinuousLate = Local_AttendanceLogsDetails;

                // The range is inclusive on both ends. For example, from the 1st to the 3rd of a
                // month gives three calls. If FromDate is after ToDate, no day is calculated.
                while (DateFrom <= DateTo)
                {
                    // Each day is passed as a yyyy-MM-dd string, one call per date in ascending
                    // order, after all the shared fields and Local_* tables above are in place.
                    CalculateAttendanceByEmployeeId(EmployeeId, DateFrom.ToString("yyyy-MM-dd"));
                    DateFrom = DateFrom.AddDays(1);
                }
            }
            catch (Exception err)
            {
                // An exception anywhere above, including one raised inside a per-day call, ends
                // the method. Days after the failing one are not calculated, and the error is
                // recorded only as the employee id plus the message.
                WriteLog("Error occured for EmployeeId - " + EmployeeId + "  as " + err.Message);
            }
        }

        /// <summary>
        /// Appends one line per call to Error.txt in the application base directory.
        /// File.AppendAllText creates the file if it does not exist.
        /// </summary>
        void WriteLog(string message)
        {
            System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Error.txt", message + Environment.NewLine);
        }
    }
}
