/*
 * Loads the in-memory master tables and settings that attendance calculation uses for one date
 * range. The constructor turns the dates and comma-separated id lists into filter expressions,
 * then loads each table through DataGridManagement.getDataGridRecords into fields declared
 * elsewhere in this partial class. It gives several tables primary keys so later code can look
 * rows up by key, and deletes auto-deduction leave entries in the range. Finally it copies the
 * first master settings row into the App_MasterSettings_* fields and builds DeviceIds from
 * alternate in/out devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using eTimeMate;
using System.Web;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// FromDate and ToDate must parse with Convert.ToDateTime, because they are converted first
        /// and also pasted into #date# filter literals; the id arguments are comma-separated lists,
        /// and a trailing comma is allowed.
        /// </summary>
        public CalculateAttendance
            (
            string FromDate,
            string ToDate,
            string DepartmentsIds,
            string EmployeesIds,
            String EmployeeCodeInDevices
                ="")
        {
            DateTime From = Convert.ToDateTime(FromDate);
            DateTime To = Convert.ToDateTime(ToDate);
            DataGridManagement dgm = new DataGridManagement();
            string DeviceFilterExpression = string.Empty;
            string DepartmentShiftFilterExpression = string.Empty;
            string HolidayFilterExpression = string.Empty;
            string LeaveTypeFilterExpression = string.Empty;
            string ShiftFilterExpression = string.Empty;
            string FilterExpression = string.Empty;
            string FilterExpression1 = string.Empty;
            string FilterExpression2 = string.Empty;
            string FilterExpression3 = string.Empty;
            string FilterExpression4 = string.Empty;
            string FilterExpression5 = string.Empty;
            string FilterExpression6 = string.Empty;
            string FilterExpression7 = string.Empty;
            // Only one trailing comma is removed, because Remove cuts from the last comma to the
            // end, so "3,7," becomes "3,7" but "3,7,," becomes "3,7,".
            if (EmployeesIds.EndsWith(","))
                EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(','));
            if (DepartmentsIds.EndsWith(","))
                DepartmentsIds = DepartmentsIds.Remove(DepartmentsIds.LastIndexOf(','));
            if (EmployeeCodeInDevices.EndsWith(","))
                EmployeeCodeInDevices = EmployeeCodeInDevices.Remove(EmployeeCodeInDevices.LastIndexOf(','));
            // An empty EmployeesIds adds no employee condition, so every employee is matched.
            if (EmployeesIds != "")
            {
                FilterExpression = " EmployeeId in (" + EmployeesIds + ")";
            }
            // This leave filter matches leaves overlapping the range, for the chosen employees,
            // that are approved and have a positive id; the helper's output is one parenthesised
            // group, so appending " and ..." is safe.
            FilterExpression5 = DatewiseFilterExpressionwithFromDateAndTodate("", "LeaveDate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                FilterExpression5 += " and EmployeeId in (" + EmployeesIds + ")";
            }
            FilterExpression5 += " and IsApproved=true and EmployeeLeaveEntryId>0";
            
            // Here the employee column is qualified as Employees.EmployeeId, unlike the leave
            // filter above.
            FilterExpression6 = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                FilterExpression6 += " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }
            FilterExpression6 += " and IsApproved=true and EmployeeSpecialEntryId>0";
            // The filter always ends with DepartmentShiftId>0, so every " and " appended before it
            // has a right operand even when DepartmentsIds is empty.
            DepartmentShiftFilterExpression = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# and ";
            if (DepartmentsIds != "")
            {
                DepartmentShiftFilterExpression += " DepartmentId in (" + DepartmentsIds + ") and ";
            }
            DepartmentShiftFilterExpression += " DepartmentShiftId>0";
            // The rotation filter limits only by ShiftDate, not by department or employee.
            FilterExpression7 = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# ";
            // For each guarded load, a failure is only logged through WriteLog3 and construction
            // continues; that field is then left as it was, or left without its primary key.
            try
            {
                Master_DepartmentShiftDetails = dgm.getDataGridRecords("AttCalculation_DepartmentShiftDetails", DepartmentShiftFilterExpression);
            }
            catch (Exception ex)
            {
                WriteLog3("Master_DepartmentShiftDetails " + ex.Message);
            }
            // This and the other unguarded loads let any exception escape the constructor.
            Master_ShiftRosterDetails = dgm.getDataGridRecords("ShiftRoster");
            try
            {
                Master_ShiftRotationMasterShiftDetails = dgm.getDataGridRecords("AttCalculation_ShiftRotationMasterShiftDetails", FilterExpression7);
                // The composite key of ShiftRotationMasterId and ShiftDate lets rows be found by
                // both values at once.
                Master_ShiftRotationMasterShiftDetails.PrimaryKey = new DataColumn[] { Master_ShiftRotationMasterShiftDetails.Columns["ShiftRotationMasterId"], Master_ShiftRotationMasterShiftDetails.Columns["ShiftDate"] };
            }
            catch (Exception ex)
            {
                WriteLog3("Master_ShiftRotationMasterShiftDetails " + ex.Message);
            }

            // The filter keeps override rows whose approval is unset or true.
            FilterExpression1 = "(IsApproved is null or IsApproved=1)";
            Master_EmployeeOverrideAttendance = dgm.getDataGridRecords("PreserveEmployeeAttendance", FilterExpression1);

            try
            {
                Master_DeviceDetails = dgm.getDataGridRecords("AttCalculation_DeviceDetails", DeviceFilterExpression);
                Master_DeviceDetails.PrimaryKey = new DataColumn[] { Master_DeviceDetails.Columns["DeviceId"] };
            }
            catch (Exception ex)
            {
                WriteLog3("Master_DeviceDetails " + ex.Message);
            }
            try
            {
                Master_HolidayDetails = dgm.getDataGridRecords("AttCalculation_HolidayDetails", HolidayFilterExpression);
                // Holidays are keyed by company and date, so each company has at most one holiday
                // row per date.
                Master_HolidayDetails.PrimaryKey = new DataColumn[] { Master_HolidayDetails.Columns["CompanyId"], Master_HolidayDetails.Columns["HolidayDate"] };
            }
            catch (Exception ex)
            {
                WriteLog3("Master_HolidayDetails " + ex.Message);
            }
            try
            {
                Master_LeaveTypeDetails = dgm.getDataGridRecords("AttCalculation_LeaveTypeDetails", LeaveTypeFilterExpression);
                Master_LeaveTypeDetails.PrimaryKey = new DataColumn[] { Master_LeaveTypeDetails.Columns["LeaveTypeId"] };
            }
            catch (Exception ex)
            {
                WriteLog3("Master_LeaveTypeDetails " + ex.Message);
            }
            Master_MasterSettingsDetails = dgm.getDataGridRecords("AttCalculation_MasterSettingsDetails");
            try
            {
                Master_ShiftDetails = dgm.getDataGridRecords("AttCalculation_ShiftDetails", ShiftFilterExpression);
                Master_ShiftDetails.PrimaryKey = new DataColumn[] { Master_ShiftDetails.Columns["ShiftId"] };
            }
            catch (Exception ex)
            {
                WriteLog3("Master_ShiftDetails " + ex.Message);
            }
            Master_ShiftGroupDetails = dgm.getDataGridRecords("AttCalculation_ShiftGroup");
            try
            {
                Master_FlexibleShiftDetails = dgm.getDataGridRecords("AttCalculation_FlexibleShiftDetails");
                Master_FlexibleShiftDetails.PrimaryKey = new DataColumn[] { Master_FlexibleShiftDetails.Columns["ShiftId"] };
            }
            catch (Exception ex)
            {
                WriteLog3("Master_FlexibleShiftDetails " + ex.Message);
            }
            Master_CompanyDetails = dgm.getDataGridRecords("AttCalculation_Companies");
            Master_CompanyDepartmentDetails = dgm.getDataGridRecords("AttCalculation_Departments");
            Master_CategoryDetails = dgm.getDataGridRecords("AttCalculation_Categories");
            Master_DailyLOPSettings = dgm.getDataGridRecords("DailyLOPSettings");
            try
            {
                EmployeeLeaveEntryManagement ELEntryMgr = new Data_Access_Layler.EmployeeLeaveEntryManagement();
                // The deletion covers the same employees and dates being calculated; a failure
                // here is logged and does not stop construction.
                ELEntryMgr.DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates(EmployeesIds, FromDate, ToDate);
            }
            catch (Exception ex)
            {
                WriteLog3("DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates " + ex.Message);
            }

            DataRow MasterRow;
            MasterRow = Master_MasterSettingsDetails.Rows[0];
            // A null column maps to its own default: PunchBeginDuration and MinDiffBetweenTwoPunch
            // become 0, AttendanceLockOn becomes 1, and flags such as IsCheckAttRecalculation
            // become false.
            App_MasterSettings_PunchBeginDuration = (MasterRow["PunchBeginDuration"] == DBNull.Value) ? 0 : Convert.ToInt32(MasterRow["PunchBeginDuration"]);
            IsCheckAttRecalculation = MasterRow["IsCheckAttRecalculation"] != DBNull.Value && Convert.ToBoolean(MasterRow["IsCheckAttRecalculation"]);
            App_MasterSettings_MinDiffBetweenTwoPunch = (MasterRow["MinDiffBetweenTwoPunch"] == DBNull.Value) ? 0 : Convert.ToInt32(MasterRow["MinDiffBetweenTwoPunch"]);
            App_MasterSettings_ShiftBeginTime = Convert.ToString(MasterRow["ShiftBeginTime"]);
            App_MasterSettings_ShiftEndTime = Convert.ToString(MasterRow["ShiftEndTime"]);
            // AttendanceYearStartOn must contain a '-', because the part before it becomes the
            // date and the part after it the month, so "01-04" gives "01" and "04"; without a '-'
            // the [1] index throws.
            App_MasterSettings_AttendanceYearStartDate = Convert.ToString(MasterRow["AttendanceYearStartOn"]).Split('-')[0];
            App_MasterSettings_AttendanceYearStartMonth = Convert.ToString(MasterRow["AttendanceYearStartOn"]).Split('-')[1];
            // IsFixedShift, IsDeviceCodeSame and IsAutoShift have no null check, so
            // Convert.ToBoolean throws if any of them is DBNull.
            App_MasterSettings_IsFixedShift = Convert.ToBoolean(MasterRow["IsFixedShift"]);
            App_MasterSettings_IsSDNameInPRecords = MasterRow["IsSDNameInPRecords"] != DBNull.Value && Convert.ToBoolean(MasterRow["IsSDNameInPRecords"]);
            // For IsSingleAttTable, unlike the other flags, null means true, because the ||
            // short-circuits before the conversion.
            App_MasterSettings_IsSingleAttTable = (MasterRow["IsSingleAttTable"] == DBNull.Value) || Convert.ToBoolean(MasterRow["IsSingleAttTable"]);
            App_MasterSettings_ChpredayshiftForNS = MasterRow["ChpredayshiftForNS"] != DBNull.Value && Convert.ToBoolean(MasterRow["ChpredayshiftForNS"]);
            App_MasterSettings_IsDeviceCodeSame = Convert.ToBoolean(MasterRow["IsDeviceCodeSame"]);
            App_MasterSettings_IsAutoShift = Convert.ToBoolean(MasterRow["IsAutoShift"]);
            App_MasterSettings_AttendanceLockOn = (MasterRow["AttendanceLockOn"] == DBNull.Value) ? 1 : Convert.ToInt32(MasterRow["AttendanceLockOn"]);
            App_MasterSettings_QuarterDayLeaveDuration = (MasterRow["QuarterDayLeaveDuration"] == DBNull.Value) ? 0 : Convert.ToInt32(MasterRow["QuarterDayLeaveDuration"]);
            App_MasterSettings_OptionalHolidayType = (MasterRow["OptionalHolidayType"] == DBNull.Value) ? "RestrictedHoliday" : Convert.ToString(MasterRow["OptionalHolidayType"]);
            App_MasterSettings_CalcAutoShiftAsPer = (MasterRow["CalcAutoShiftAsPer"] == DBNull.Value) ? "ShiftBeginTime" : Convert.ToString(MasterRow["CalcAutoShiftAsPer"]);
            App_MasterSettings_CDiffDaySBeginInTime = MasterRow["CDiffDaySBeginInTime"] != DBNull.Value && Convert.ToBoolean(MasterRow["CDiffDaySBeginInTime"]);
            // The doubled backslash is a C# escape, so the filter compares with a single backslash
            // in the text; Master_DeviceDetails must have loaded, or Select throws.
            DataRow[] DeviceRows = Master_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
            foreach (DataRow DeviceRow in DeviceRows)
            {
                DeviceIds += DeviceRow["DeviceId"].ToString() + ",";
            }
            // Ids are appended to whatever DeviceIds already holds, each followed by a comma, so
            // devices 2 and 9 on an empty start give "2,9,5".
            DeviceIds += "5";
        }

        /// <summary>
        /// The helper returns an overlap condition: the record's start column lies in the range, or
        /// its ToDate column does, or the record spans the whole range. The end column is always
        /// named ToDate, whatever FromDateName is. A non-empty FilterExpression is extended with "
        /// and ", while an empty one gets the group with no connector.
        /// </summary>
        public static string DatewiseFilterExpressionwithFromDateAndTodate(string FilterExpression, string FromDateName, string FromDate, string ToDate)
        {
            if (FilterExpression != "")
            {
                FilterExpression += " and ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            else
            {
                FilterExpression += "  ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            // For LeaveDate from 1/1 to 1/31, the first branch is "(LeaveDate >= #1/1# and
            // LeaveDate <= #1/31#)".
            FilterExpression += FromDateName + " <= #" + ToDate + "#) or ";

            FilterExpression += " (ToDate >= #" + FromDate + "# and ";
            FilterExpression += " ToDate <= #" + ToDate + "# ) or ";

            FilterExpression += " (" + FromDateName + " <= #" + FromDate + "# and ";
            // The last two closing parentheses end the third branch and the outer group, so all
            // three or-branches stay together when callers append " and ..." conditions.
            FilterExpression += " ToDate >= #" + ToDate + "# ))";
            return FilterExpression;
        }
    }
}
