/*
 * Turns a date range and comma-separated department and employee id lists into filter strings,
 * then loads lookup tables through DataGridManagement into the inherited Global_ fields. Each
 * table gets a primary key so later code can find rows by key. Most loads sit in a try/catch that
 * appends the table name and the error message to Log.txt in the application base directory and
 * lets the constructor carry on. Once loading is done, the first master-settings row is copied
 * into the App_MasterSettings_ fields. A static helper builds the date-overlap expression that the
 * leave, special-entry and employee-shift filters start from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Windows;
using System.Resources;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Security.AccessControl;


namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// FromDate and ToDate go through Convert.ToDateTime outside any try block, so a date
        /// string that cannot be parsed throws out of the constructor. Empty id lists mean no id
        /// restriction on the filters that use them.
        /// </summary>
        public CalculateAttendanceOlder(string FromDate, string ToDate, string DepartmentsIds, string EmployeesIds)
        {
            DataGridManagement objDataGridMgt = new DataGridManagement();

            string EmloyeeQuery = string.Empty, DepartmentShiftQuery = string.Empty, DeviceLogsQuery = string.Empty, DeviceQuery = string.Empty, HolidayQuery = string.Empty, LeaveTypeQuery = string.Empty, ShiftQuery = string.Empty, ShiftGroupQuery = string.Empty, EmployeeShiftQuery = string.Empty, EmployeeLeaveDetailsQuery = string.Empty, EmployeeSpecialDetailsQuery = string.Empty, ShiftRotationMasterShiftDetailsQuery = string.Empty, AttendanceLogsDateTimeDetailsQuery = string.Empty;

            // Only one trailing comma is removed: the list ends with a comma, so LastIndexOf
            // points at the final character. For example "1,2,," becomes "1,2,".
            if (EmployeesIds.EndsWith(",")) EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(',')); //For Remove comma at last position
            if (DepartmentsIds.EndsWith(",")) DepartmentsIds = DepartmentsIds.Remove(DepartmentsIds.LastIndexOf(',')); //For Remove comma at last position

            // Every character other than digits, commas, whitespace and hyphens is stripped, so
            // "12, 7a" becomes "12, 7" before it is placed inside an "in (...)" clause.
            EmployeesIds = Regex.Replace(EmployeesIds, @"[^0-9,\s-]", "");
            DepartmentsIds = Regex.Replace(DepartmentsIds, @"[^0-9,\s-]", "");

            // If the list is empty, EmloyeeQuery stays empty and the employee load below gets no
            // filter.
            if (EmployeesIds != "")
            {
                EmloyeeQuery = " EmployeeId in (" + EmployeesIds + ")";
            }

            // Leave rows are chosen by date overlap with the range, not only by LeaveDate, so
            // leave that starts before FromDate but runs into the range is still loaded.
            EmployeeLeaveDetailsQuery = DatewiseFilterExpressionwithFromDateAndTodate("", "LeaveDate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                EmployeeLeaveDetailsQuery = EmployeeLeaveDetailsQuery + " and EmployeeId in (" + EmployeesIds + ")";
            }
            EmployeeLeaveDetailsQuery = EmployeeLeaveDetailsQuery + " and IsApproved=true and EmployeeLeaveEntryId>0";

            EmployeeSpecialDetailsQuery = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                EmployeeSpecialDetailsQuery = EmployeeSpecialDetailsQuery + " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }
            EmployeeSpecialDetailsQuery = EmployeeSpecialDetailsQuery + " and IsApproved=true and EmployeeSpecialEntryId>0";

            // Each optional clause ends in " and ", so the fixed DepartmentShiftId>0 condition
            // always closes the expression whether or not departments were given.
            DepartmentShiftQuery = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# and ";
            if (DepartmentsIds != "")
            {
                DepartmentShiftQuery = DepartmentShiftQuery + " DepartmentId in (" + DepartmentsIds + ") and ";
            }
            DepartmentShiftQuery = DepartmentShiftQuery + " DepartmentShiftId>0";

            // Rotation details are filtered by date range only, with no employee or department
            // restriction.
            ShiftRotationMasterShiftDetailsQuery = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# ";

            // The upper bound is 23:59 on the day after ToDate, so punches made after midnight at
            // the end of the range are included. Only logs whose IsApproved is null or 1 pass.
            DeviceLogsQuery = " LogDate between #" + FromDate + "# and #" + Convert.ToDateTime(ToDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59# and (DeviceLogs.IsApproved is null or DeviceLogs.IsApproved=1) and ";
            if (EmployeesIds != "")
            {
                DeviceLogsQuery = DeviceLogsQuery + " EmployeeId in (" + EmployeesIds + ") and ";
            }
            DeviceLogsQuery = DeviceLogsQuery + " DeviceLogId>0";

            EmployeeShiftQuery = DatewiseFilterExpressionwithFromDateAndTodate("", "Shiftdate", FromDate, ToDate);

            if (EmployeesIds != "")
            {
                EmployeeShiftQuery = EmployeeShiftQuery + " and EmployeeId in (" + EmployeesIds + ")";
            }
            EmployeeShiftQuery = EmployeeShiftQuery + " and EmployeeShiftId>0";
            // The attendance window is padded by five days on each side of the requested range.
            AttendanceLogsDateTimeDetailsQuery = " AttendanceDate between #" + Convert.ToDateTime(FromDate).AddDays(-5).ToString("yyyy-MM-dd") + "# and #" + Convert.ToDateTime(ToDate).AddDays(5).ToString("yyyy-MM-dd") + "# ";

            if (EmployeesIds != "")
            {
                AttendanceLogsDateTimeDetailsQuery = AttendanceLogsDateTimeDetailsQuery + " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }

            DateTime FDate = Convert.ToDateTime(FromDate);
            DateTime TDate = Convert.ToDateTime(ToDate);
            // The month is not zero-padded. MonthToDate uses DateTime.DaysInMonth, so February in
            // a leap year ends on day 29. This widens the range to whole calendar months.
            string MonthFromDate = FDate.Year + "-" + FDate.Month + "-01";   // For Month From Date
            string MonthToDate = TDate.Year + "-" + TDate.Month + "-" + DateTime.DaysInMonth(TDate.Year, TDate.Month).ToString();   // For Month ToDate

            string MonthAttendanceLogsDateTimeDetailsQuery = " AttendanceDate between #" + MonthFromDate + "# and #" + MonthToDate + "# ";

            if (EmployeesIds != "")
            {
                MonthAttendanceLogsDateTimeDetailsQuery = MonthAttendanceLogsDateTimeDetailsQuery + " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }

            // If the load throws, the error is logged and the field keeps whatever value it
            // already had.
            try
            {
                Global_EmployeeDetails = objDataGridMgt.getDataGridRecords("AttCalculation_EmployeeDetails", EmloyeeQuery);
                // The EmployeeId key lets later code look up an employee with Rows.Find.
                Global_EmployeeDetails.PrimaryKey = new DataColumn[] { Global_EmployeeDetails.Columns["EmployeeId"] };
            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttCalculation_EmployeeDetails" + ex.Message); }

            try
            {
                Global_DepartmentShiftDetails = objDataGridMgt.getDataGridRecords("AttCalculation_DepartmentShiftDetails", DepartmentShiftQuery);
                // The composite key allows one row per department per shift date. If duplicates
                // arrive, setting the key throws and the error is caught and logged.
                Global_DepartmentShiftDetails.PrimaryKey = new DataColumn[] { Global_DepartmentShiftDetails.Columns["DepartmentId"], Global_DepartmentShiftDetails.Columns["ShiftDate"] };
            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttCalculation_DepartmentShiftDetails" + ex.Message); }
            // This load has no filter and no try block, so a failure here ends the constructor.
            Global_ShiftRosterDetails = objDataGridMgt.getDataGridRecords("ShiftRoster");

            try
            {
                Global_ShiftRotationMasterShiftDetails = objDataGridMgt.getDataGridRecords("AttCalculation_ShiftRotationMasterShiftDetails", ShiftRotationMasterShiftDetailsQuery);
                Global_ShiftRotationMasterShiftDetails.PrimaryKey = new DataColumn[] { Global_ShiftRotationMasterShiftDetails.Columns["ShiftRotationMasterId"], Global_ShiftRotationMasterShiftDetails.Columns["ShiftDate"] };

            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttCalculation_ShiftRotationMasterShiftDetails" + ex.Message); }

            // Device logs start as an empty table instead of being loaded here.
            Global_DeviceLogsDetails = new DataTable();

            try
            {
                // DeviceQuery, HolidayQuery, LeaveTypeQuery and ShiftQuery are never assigned
                // above, so these loads receive an empty filter string.
                Global_DeviceDetails = objDataGridMgt.getDataGridRecords("AttCalculation_DeviceDetails", DeviceQuery);
                Global_DeviceDetails.PrimaryKey = new DataColumn[] { Global_DeviceDetails.Columns["DeviceId"] };
            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttCalculation_DeviceDetails" + ex.Message); }

            try
            {
                Global_HolidayDetails = objDataGridMgt.getDataGridRecords("AttCalculation_HolidayDetails", HolidayQuery);
                // Holidays are keyed per company and date, so the same date can be a holiday for
                // several companies.
                Global_HolidayDetails.PrimaryKey = new DataColumn[] { Global_HolidayDetails.Columns["CompanyId"], Global_HolidayDetails.Columns["HolidayDate"] };
            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttCalculation_HolidayDetails" + ex.Message); }

            try
            {
                Global_LeaveTypeDetails = objDataGridMgt.getDataGridRecords("AttCalculation_LeaveTypeDetails", LeaveTypeQuery);
                Global_LeaveTypeDetails.PrimaryKey = new DataColumn[] { Global_LeaveTypeDetails.Columns["LeaveTypeId"] };
            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttCalculation_LeaveTypeDetails-" + ex.Message); }

            // Master settings are loaded outside any try block. The code further down reads
            // Rows[0], so an empty table throws there.
            Global_MasterSettingsDetails = objDataGridMgt.getDataGridRecords("AttCalculation_MasterSettingsDetails");

            try
            {
                Global_ShiftDetails = objDataGridMgt.getDataGridRecords("AttCalculation_ShiftDetails", ShiftQuery);
                Global_ShiftDetails.PrimaryKey = new DataColumn[] { Global_ShiftDetails.Columns["ShiftId"] };
            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttCalculation_DepartmentShiftDetails" + ex.Message); }

            Global_ShiftGroupDetails = objDataGridMgt.getDataGridRecords("AttCalculation_ShiftGroup");

            try
            {
                Global_FlexibleShiftDetails = objDataGridMgt.getDataGridRecords("AttCalculation_FlexibleShiftDetails");
                Global_FlexibleShiftDetails.PrimaryKey = new DataColumn[] { Global_FlexibleShiftDetails.Columns["ShiftId"] };
            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttCalculation_FlexibleShiftDetails" + ex.Message); }

            // These three reference tables are loaded unfiltered and without primary keys.
            Global_CompanyDetails = objDataGridMgt.getDataGridRecords("AttCalculation_Companies");
            Global_CompanyDepartmentDetails = objDataGridMgt.getDataGridRecords("AttCalculation_Departments");
            Global_CategoryDetails = objDataGridMgt.getDataGridRecords("AttCalculation_Categories");

            try
            {
                Global_EmployeeShift = objDataGridMgt.getDataGridRecords("AttCalculation_EmployeeShift", EmployeeShiftQuery);
                // The key spans ShiftId, EmployeeId, Shiftdate and ToDate, so the same employee
                // can hold several shift assignments as long as one of those values differs.
                Global_EmployeeShift.PrimaryKey = new DataColumn[] { Global_EmployeeShift.Columns["ShiftId"], Global_EmployeeShift.Columns["EmployeeId"], Global_EmployeeShift.Columns["Shiftdate"], Global_EmployeeShift.Columns["ToDate"] };
            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttCalculation_EmployeeShift" + ex.Message); }

            try
            {
                Global_EmployeeLeaveDetails = objDataGridMgt.getDataGridRecords("AttCalculation_EmployeeLeaveEntry", EmployeeLeaveDetailsQuery);
                // Each employee can have one leave row per LeaveDate. Duplicates make setting the
                // key throw, and that error is caught and logged.
                Global_EmployeeLeaveDetails.PrimaryKey = new DataColumn[] { Global_EmployeeLeaveDetails.Columns["LeaveDate"], Global_EmployeeLeaveDetails.Columns["EmployeeId"] };
            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttCalculation_EmployeeLeaveEntry" + ex.Message); }

            // Special entries are loaded outside a try block and get no primary key, so they have
            // to be searched rather than found by key.
            Global_EmployeeSpecialDetails = objDataGridMgt.getDataGridRecords("EmployeeSpecialEntry", EmployeeSpecialDetailsQuery);

            // Both attendance-log tables start empty at this point.
            Global_AttendanceLogsDetails = new DataTable();

            try
            {
                Global_AttendanceLogsDetailsForContinuousLate = new DataTable();
            }
            catch (Exception ex) { System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + @"Log.txt", "AttendanceLogs" + ex.Message); }

            //MasterSettings
            DataRow drMasterSettings = Global_MasterSettingsDetails.Rows[0];

            // Only the first master-settings row is used. Numeric settings go through
            // Convert.ToInt16, which throws on values outside the Int16 range.
            App_MasterSettings_PunchBeginDuration = Convert.ToInt16(drMasterSettings["PunchBeginDuration"]);
            App_MasterSettings_MinDiffBetweenTwoPunch = Convert.ToInt16(drMasterSettings["MinDiffBetweenTwoPunch"]);

            App_MasterSettings_ShiftBeginTime = Convert.ToString(drMasterSettings["ShiftBeginTime"]);
            App_MasterSettings_ShiftEndTime = Convert.ToString(drMasterSettings["ShiftEndTime"]);
            // AttendanceYearStartOn is split on '-': the first part is kept as the start date and
            // the second as the start month. A value with no '-' throws on the next line.
            App_MasterSettings_AttendanceYearStartDate = Convert.ToString(drMasterSettings["AttendanceYearStartOn"]).Split('-')[0];
            App_MasterSettings_AttendanceYearStartMonth = Convert.ToString(drMasterSettings["AttendanceYearStartOn"]).Split('-')[1];
            App_MasterSettings_IsFixedShift = Convert.ToBoolean(drMasterSettings["IsFixedShift"]);
            App_MasterSettings_IsDeviceCodeSame = Convert.ToBoolean(drMasterSettings["IsDeviceCodeSame"]);
            App_MasterSettings_IsAutoShift = Convert.ToBoolean(drMasterSettings["IsAutoShift"]);
            App_MasterSettings_AttendanceLockOn = Convert.ToInt16(drMasterSettings["AttendanceLockOn"]);
            App_MasterSettings_QuarterDayLeaveDuration = Convert.ToInt16(drMasterSettings["QuarterDayLeaveDuration"]);
            // A null OptionalHolidayType falls back to "RestrictedHoliday".
            App_MasterSettings_OptionalHolidayType = drMasterSettings["OptionalHolidayType"] == DBNull.Value ? "RestrictedHoliday" : Convert.ToString(drMasterSettings["OptionalHolidayType"]);

        }
        #region Common Functions

        /// <summary>
        /// Builds an overlap test between the range and a record running from the FromDateName
        /// column to a column that is always named ToDate. A record matches if it starts inside the
        /// range, ends inside it, or covers the whole range. With "LeaveDate", the result is
        /// ((LeaveDate &gt;= #F# and LeaveDate &lt;= #T#) or (ToDate &gt;= #F# and ToDate &lt;=
        /// #T#) or (LeaveDate &lt;= #F# and ToDate &gt;= #T#)).
        /// </summary>
        public static string DatewiseFilterExpressionwithFromDateAndTodate(string FilterExpression, string FromDateName, string FromDate, string ToDate)
        {
            // A non-empty existing expression is joined with "and", so the overlap test narrows it
            // rather than replacing it.
            if (FilterExpression != "")
            {
                FilterExpression = FilterExpression + " and ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            else
            {
                FilterExpression = "  ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            FilterExpression = FilterExpression + FromDateName + " <= #" + ToDate + "#) or ";
            // This second branch catches records that began before FromDate but end inside the
            // range.
            FilterExpression = FilterExpression + " (ToDate >= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate <= #" + ToDate + "# ) or ";
            // This third branch catches records that span the entire range, which neither of the
            // first two branches would match.
            FilterExpression = FilterExpression + " (" + FromDateName + " <= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate >= #" + ToDate + "# ))";

            return FilterExpression;

        }

        #endregion
    }
}
