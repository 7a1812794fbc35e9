/*
 * Prepares the state for a multi-shift attendance run for one employee, then works through the
 * requested dates one day at a time. It reads the employee's row from the shared employee table
 * and copies its category, company, department, shift group and rotation ids into instance fields.
 * It then copies that category's overtime, grace, half-day, absence, punch and weekly-off settings
 * into more fields. Next it filters the shared device log, shift, leave and attendance tables down
 * to this employee, sorted by date, and keeps the copies in fields. All of this is set before the
 * first call to CalculateAttendanceByEmployeeId for each day.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        #region CalculateEmployeeAttendance (METHOD)

        /// <summary>
        /// EmployeeId is pasted straight into DataTable filter expressions, so it must be text the
        /// filter syntax accepts as an EmployeeId value. If no employee or category row matches,
        /// Select returns an empty array and the [0] index throws before any day is processed.
        /// FromDate and ToDate must be parseable by Convert.ToDateTime.
        /// </summary>
        public void CalculateEmployeeAttendance(string FromDate, string ToDate, string EmployeeId)
        {
            //CategoryId Wich employee Available
            int CategoryId = Convert.ToInt32(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"]);
            // Each field repeats the same Select and reads the first match, so duplicate
            // EmployeeId rows are silently ignored.
            App_Employee_CategoryId = CategoryId;
            // Field<int> throws on a DBNull CompanyId or DepartmentId, unlike the shift group and
            // rotation ids below, which fall back to 0.
            App_Employee_CompanyId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0].Field<int>("CompanyId");
            App_Employee_DepartmentId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0].Field<int>("DepartmentId");
            // A missing shift group or rotation id is stored as 0, so 0 stands for "not set" in
            // these fields.
            App_Employee_ShiftGroupId = (Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["MultiShiftGroupId"] == DBNull.Value ? 0 : Convert.ToInt32(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["MultiShiftGroupId"]));
            App_Employee_ShiftRotationMasterId = (Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"]));

            // CategoryId FOR CATEGORY

            DataRow CategoryDetailsRow = this.Global_CategoryDetails.Select("CategoryId=" + CategoryId.ToString())[0];

            #region  SET OVERTIME PARAMERTERS
            // Employee Category Wise Overtime Parameters
            App_Employee_CategoryId = CategoryId;
            // MinOT is typed int? but a DBNull column becomes 0 rather than null, so the field is
            // never null after this line.
            App_Category_MinOT = (CategoryDetailsRow["MinOT"] == DBNull.Value ? (int?)0 : Convert.ToInt32(CategoryDetailsRow["MinOT"]));
            // Flags use one pattern: DBNull counts as false, and the flag is true only when the
            // column has a value that converts to true.
            App_Category_IsMaxOT = (CategoryDetailsRow["IsMaxOT"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsMaxOT"]) == true);
            App_Category_MaxOT = (CategoryDetailsRow["MaxOT"] == DBNull.Value ? 0 : Convert.ToInt32(CategoryDetailsRow["MaxOT"]));
            App_Category_GraceTimeForLateComing = (CategoryDetailsRow["GraceTimeForLateComing"] == DBNull.Value ? 0 : Convert.ToInt32(CategoryDetailsRow["GraceTimeForLateComing"]));
            App_Category_GracetimeForEarlyGoing = (CategoryDetailsRow["GracetimeForEarlyGoing"] == DBNull.Value ? 0 : Convert.ToInt32(CategoryDetailsRow["GracetimeForEarlyGoing"]));
            App_Category_IsCalculateHalfForLessWorkDuration = (CategoryDetailsRow["IsCHalfForLessD"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsCHalfForLessD"]) == true);
            App_Category_CalculateHalfForLessWorkDurationMins = (CategoryDetailsRow["CHalfForLessDMins"] == DBNull.Value ? 0 : Convert.ToInt32(CategoryDetailsRow["CHalfForLessDMins"]));
            App_Category_IsCalculateAbsentWorkdurationisLessThan = (CategoryDetailsRow["IsCAbsentDisLessThan"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsCAbsentDisLessThan"]) == true);
            App_Category_CalculateAbsentWorkdurationisLessThanMins = (CategoryDetailsRow["CAbsentDisLessThanMins"] == DBNull.Value ? 0 : Convert.ToInt32(CategoryDetailsRow["CAbsentDisLessThanMins"]));
            App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = (CategoryDetailsRow["IsCHalfForLessD_P"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsCHalfForLessD_P"]) == true);
            App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = (CategoryDetailsRow["CHalfForLessDMins_P"] == DBNull.Value ? 0 : Convert.ToInt32(CategoryDetailsRow["CHalfForLessDMins_P"]));
            App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = (CategoryDetailsRow["IsCAbsentDisLessThan_P"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsCAbsentDisLessThan_P"]) == true);
            App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = (CategoryDetailsRow["CAbsentDisLessThanMins_P"] == DBNull.Value ? 0 : Convert.ToInt32(CategoryDetailsRow["CAbsentDisLessThanMins_P"]));
            App_Category_LateDay = (CategoryDetailsRow["LateDay"] == DBNull.Value ? 0 : Convert.ToInt32(CategoryDetailsRow["LateDay"]));
            App_Category_MarkHalfDay_LateByMins = (CategoryDetailsRow["MarkHalfDay_LateByMins"] == DBNull.Value ? 0 : Convert.ToInt32(CategoryDetailsRow["MarkHalfDay_LateByMins"]));
            App_Category_MarkHalfDay_EarlyGoing = (CategoryDetailsRow["MarkHalfDay_EarlyGoing"] == DBNull.Value ? 0 : Convert.ToInt32(CategoryDetailsRow["MarkHalfDay_EarlyGoing"]));

            // The punch-selection flags follow the same null-as-false rule, so a category row with
            // these columns empty uses none of these punch options.
            App_Category_IsConsiderFirstAndLastPunch = (CategoryDetailsRow["IsConsiderFirstAndLastPunch"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsConsiderFirstAndLastPunch"]) == true);
            App_Category_IsNeglectLastInPunch = (CategoryDetailsRow["IsNeglectLastInPunch"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsNeglectLastInPunch"]) == true);
            App_Category_IsConsiderEarlyComingPunch = (CategoryDetailsRow["IsConsiderEarlyComingPunch"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsConsiderEarlyComingPunch"]) == true);
            App_Category_IsConsiderLateGoingPunch = (CategoryDetailsRow["IsConsiderLateGoingPunch"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsConsiderLateGoingPunch"]) == true);
            App_Category_IsDeductBreakHourFromWorkDuration = (CategoryDetailsRow["IsDeductBreakHourFromD"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsDeductBreakHourFromD"]) == true);
            App_Category_IsPrefixMarkWOAndHAbsent = (CategoryDetailsRow["IsPrefixMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsPrefixMarkWOAndHAbsent"]) == true);
            App_Category_IsSuffixMarkWOAndHAbsent = (CategoryDetailsRow["IsSuffixMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsSuffixMarkWOAndHAbsent"]) == true);
            App_Category_IsBothMarkWOAndHAbsent = (CategoryDetailsRow["IsBothMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsBothMarkWOAndHAbsent"]) == true);
            App_Category_IsMark = (CategoryDetailsRow["IsMark"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsMark"]) == true);
            App_Category_IsMarkHalfDay_LateBy = (CategoryDetailsRow["IsMarkHalfDay_LateBy"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsMarkHalfDay_LateBy"]) == true);
            App_Category_IsMarkHalfDay_EarlyGoing = (CategoryDetailsRow["IsMarkHalfDay_EarlyGoing"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsMarkHalfDay_EarlyGoing"]) == true);
            App_Category_IsDeduct_Le_Ab_LateByMins = (CategoryDetailsRow["IsDeduct_Le_Ab_LateByMins"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsDeduct_Le_Ab_LateByMins"]) == true);
            App_Category_IsDeduct_Le_Ab_EarlByMins = (CategoryDetailsRow["IsDeduct_Le_Ab_EarlByMins"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsDeduct_Le_Ab_EarlByMins"]) == true);
            // Text settings are copied with ToString and no null check, so an empty column becomes
            // DBNull's string form instead of throwing.
            App_Category_OTFormula = CategoryDetailsRow["OTFormula"].ToString();
            App_Category_IsWeeklyOff1 = (CategoryDetailsRow["IsWeeklyOff1"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsWeeklyOff1"]) == true);
            App_Category_IsWeeklyOff2 = (CategoryDetailsRow["IsWeeklyOff2"] != DBNull.Value && Convert.ToBoolean(CategoryDetailsRow["IsWeeklyOff2"]) == true);
            App_Category_WeeklyOff1Day = CategoryDetailsRow["WeeklyOff1Day"].ToString();
            App_Category_WeeklyOff2Day = CategoryDetailsRow["WeeklyOff2Day"].ToString();
            App_Category_WeeklyOff2days = CategoryDetailsRow["WeeklyOff2days"].ToString();
            App_Category_AbsentType = CategoryDetailsRow["AbsentType"].ToString();
            App_Category_ForSinglePunch = CategoryDetailsRow["ForSinglePunch"].ToString();
            #endregion

            DataGridManagement DGManagement = new DataGridManagement();
            DataView Dv;
            // The DataView filters to this employee, sorts by LogDate ascending and skips deleted
            // rows; ToTable copies the result into a new table, so the per-employee logs are in
            // time order.
            Dv = new DataView(Global_DeviceLogsDetails, "EmployeeId=" + EmployeeId, "LogDate asc ", DataViewRowState.CurrentRows);
            Employee_DeviceLogsDetails = Dv.ToTable();

            // Shift rows are ordered by Shiftdate in the same way.
            Dv = new DataView(Global_EmployeeMultiShiftDetails, "EmployeeId=" + EmployeeId, "Shiftdate asc ", DataViewRowState.CurrentRows);
            Local_EmployeeMultiShiftDetails = Dv.ToTable();

            // Leave rows are ordered by LeaveDate.
            Dv = new DataView(Global_EmployeeLeaveDetails, "EmployeeId=" + EmployeeId, "LeaveDate asc ", DataViewRowState.CurrentRows);
            Local_EmployeeLeaveDetails = Dv.ToTable();

            // Existing attendance rows are ordered by AttendanceDate; each of these copies
            // replaces whatever the field held for a previous employee.
            Dv = new DataView(Global_AttendanceLogsDetails, "EmployeeId=" + EmployeeId, "AttendanceDate asc ", DataViewRowState.CurrentRows);
            Local_AttendanceLogsDetails = Dv.ToTable();

            #region For Loop By Date

            // Both ends are cut to midnight with .Date and compared with <=, so the range is
            // inclusive of whole days: a range from the 1st to the 3rd of a month, whatever the
            // times, gives three calls. If FromDate is later than ToDate the loop body never runs,
            // though all the fields above are still set.
            for (DateTime dt = Convert.ToDateTime(FromDate).Date; dt <= Convert.ToDateTime(ToDate).Date; dt = dt.AddDays(1))
            {
                // Each day is passed as a yyyy-MM-dd string and handled by its own call, in
                // ascending date order.
                CalculateAttendanceByEmployeeId(EmployeeId, dt.ToString("yyyy-MM-dd"));
            }

            #endregion
        }

        #endregion
    }
}
