/*
 * Loads, for a date range and optional employee and department id lists, every table the
 * multi-shift attendance calculation reads, storing them in inherited Global_ tables and
 * App_MasterSettings_ fields. The id lists are first reduced to numeric entries. DataTable-style
 * filter strings, with dates wrapped in #, are then built and passed to
 * DataGridManagement.getDataGridRecords. Device logs are also collected from month-named tables
 * across the range, merged, and de-duplicated by employee and log time. Most tables get primary
 * keys for lookup by key, and the first master settings row is copied into fields last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using DocumentFormat.OpenXml.Office2013.Word;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal 
    {
        /// <summary>
        /// Builds a clause matching records whose period, from the FromDateName column to the
        /// column literally named ToDate, overlaps the requested range. A record matches if it
        /// starts inside the range, ends inside it, or spans it. Example: a record running from the
        /// 5th to the 20th, checked against the 10th to the 15th, matches only through the third,
        /// spanning test.
        /// </summary>
        public static string DatewiseFilterExpressionwithFromDateAndTodate(string FilterExpression, string FromDateName, string FromDate, string ToDate)
        {

            // A non-empty incoming filter is joined with " and ", an empty one is not. The outer
            // parentheses keep the three "or" alternatives grouped, so they cannot loosen
            // conditions already in the filter or appended later.
            if (FilterExpression != "") { FilterExpression += " and ((" + FromDateName + " >= #" + FromDate + "# and "; } else { FilterExpression += "  ((" + FromDateName + " >= #" + FromDate + "# and "; }
            FilterExpression += "" + FromDateName + " <= #" + ToDate + "#)" + " or ";
            FilterExpression += " (ToDate >= #" + FromDate + "# and ";
            FilterExpression += " ToDate <= #" + ToDate + "# ) or ";
            FilterExpression += " (" + FromDateName + " <= #" + FromDate + "# and ";
            FilterExpression += " ToDate >= #" + ToDate + "# ))";
           
           

        return FilterExpression;
        }

        // Keeps only the numeric entries of a comma separated id list

        private static string KeepNumericIds(string Ids)
        {
            // Example: "12, x,7,,3" becomes "12,7,3", and an empty input gives an empty string
            // because the single empty entry fails to parse. Only entries that parse as a number
            // end up inside the "in (...)" lists built below.
            return string.Join(",", Ids.Split(',').Select(id => id.Trim()).Where(id => { long value; return long.TryParse(id, out value); }));
        }

        // Constructor to Get Data From Database

        public CalculateAttendance_MultiShift(string FromDate, string ToDate, string DepartmentsIds, string EmployeesIds)
        {
            // This single instance serves every getDataGridRecords call in the constructor.
            DataGridManagement manageGrid = new DataGridManagement();

            string EmployeeFilterExpression = string.Empty;
            string DepartmentShiftFilterExpression = string.Empty;
            string DeviceLogsFilterExpression = string.Empty;
            // DeviceFilterExpression, HolidayFilterExpression, LeaveTypeFilterExpression and
            // MultiShift are never assigned again, so their queries receive an empty filter
            // string.
            string DeviceFilterExpression = string.Empty;
            string HolidayFilterExpression = string.Empty;
            string LeaveTypeFilterExpression = string.Empty;
            string MultiShift = string.Empty;
            string EmployeeLeaveFilterExpression = string.Empty;
            string SpecialEmployeeEntryFilterExpression = string.Empty;
            string EmployeeMultiShiftFilterExpression = string.Empty;
            string AttendanceLogsFilterExpression = string.Empty;

            // Getting Employees List

            if (EmployeesIds.EndsWith(",")) EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(','));

            // This removes one trailing comma. KeepNumericIds below would drop the empty trailing
            // entry anyway.
            if (DepartmentsIds.EndsWith(",")) DepartmentsIds = DepartmentsIds.Remove(DepartmentsIds.LastIndexOf(','));

            EmployeesIds = KeepNumericIds(EmployeesIds);
            DepartmentsIds = KeepNumericIds(DepartmentsIds);

            // An empty id list adds no employee condition, and EmployeeFilterExpression stays
            // empty.
            if (EmployeesIds != "")
            {
                EmployeeFilterExpression = " EmployeeId in (" + EmployeesIds + ")";
            }

            // Getting All Leave Entries Done For Employee

            EmployeeLeaveFilterExpression = " LeaveDate between #" +
                FromDate + "# and #" + ToDate + "# and ";
            // Each optional clause ends in "and ", so the fixed clause appended next always
            // completes the expression.
            if (EmployeesIds != "")
            {
                EmployeeLeaveFilterExpression += " EmployeeId in (" + EmployeesIds + ")  and ";
            }

            // The leave filter always ends with "and" before this clause, so the clause does not
            // start with "and". The expression is assembled in this exact order.
            EmployeeLeaveFilterExpression += " IsApproved=true and EmployeeLeaveEntryId>0";

            // getting All Special Entries Done For Employee

            SpecialEmployeeEntryFilterExpression = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);

            if (EmployeesIds != "")
            {
                // The overlap clause from the helper ends in a closing parenthesis, not "and", so
                // later clauses here are prefixed with " and ".
                SpecialEmployeeEntryFilterExpression += " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }
            SpecialEmployeeEntryFilterExpression += " and IsApproved=true and EmployeeSpecialEntryId>0";

            // Getting MultiShifts Assigned For Department/Employee

            DepartmentShiftFilterExpression = " ShiftDate between #" +
                FromDate + "# and #" + ToDate + "# and ";
            // Departments are limited only when ids remain after the numeric filtering; otherwise
            // every department's shifts in the range are loaded.
            if (DepartmentsIds != "")
            {
                DepartmentShiftFilterExpression += " MultiShiftDepartmentShift.DepartmentId in (" + DepartmentsIds + ") and ";
            }
            DepartmentShiftFilterExpression += " MultiShiftDepartmentShiftId>0";

            // The upper bound is pushed to 23:59 of the day after ToDate. Example: a ToDate of the
            // 10th loads logs up to 23:59 on the 11th. The added day is formatted as yyyy-MM-dd.
            DeviceLogsFilterExpression = " LogDate between #" +
                FromDate + "# and #" +
                Convert.ToDateTime(ToDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59# and ";

            if (EmployeesIds != "")
            {
                DeviceLogsFilterExpression += " EmployeeId in (" + EmployeesIds + ") and ";
            }

            DeviceLogsFilterExpression += " DeviceLogId>0";

            // The overlap helper is used with Shiftdate as the start column, so employee shift
            // records whose Shiftdate to ToDate period touches the range are kept.
            EmployeeMultiShiftFilterExpression = DatewiseFilterExpressionwithFromDateAndTodate("", "Shiftdate", FromDate, ToDate) + " and ";

            if (EmployeesIds != "")
            {
                EmployeeMultiShiftFilterExpression += " MultiShiftEmployeeShift.EmployeeId in (" + EmployeesIds + ") and ";
            }
            EmployeeMultiShiftFilterExpression += " MultiShiftEmployeeShiftId>0";

            // This expression ends without "and", so the optional employee clause below is the one
            // that carries the connective.
            AttendanceLogsFilterExpression = " AttendanceDate between #" + FromDate + "# and #" + ToDate + "# ";

            if (EmployeesIds != "")
            {
                AttendanceLogsFilterExpression += " and EmployeeId in (" + EmployeesIds + ")";
            }
            try
            {
                // When the key is set, rows can be found by EmployeeId. Setting PrimaryKey throws
                // if key values repeat, and the empty catch then leaves the table loaded but
                // unkeyed. A failed fetch leaves the field unchanged.
                Global_EmployeeDetails = manageGrid.getDataGridRecords("AttCalculation_EmployeeDetails", EmployeeFilterExpression, "", "");

                Global_EmployeeDetails.PrimaryKey = new DataColumn[] { Global_EmployeeDetails.Columns["EmployeeId"] };
                

            }
            catch (Exception ex) { }

            try
            {
                Global_DepartmentMultiShiftDetails = manageGrid.getDataGridRecords("DepartmentMultiShift", DepartmentShiftFilterExpression, "", "");

                // The composite key allows one row per department per ShiftDate.
                Global_DepartmentMultiShiftDetails.PrimaryKey = new DataColumn[] { Global_DepartmentMultiShiftDetails.Columns["DepartmentId"],
                    Global_DepartmentMultiShiftDetails.Columns["ShiftDate"] };

            }
            catch (Exception ex) { }


            // This fetch has no try block, so its exceptions reach the caller. The loops below add
            // rows to this table.
            Global_DeviceLogsDetails = manageGrid.getDataGridRecords("AttCalculation_DeviceLogsDetails", DeviceLogsFilterExpression, "", "");

            // Adding logs from the month-wise device log tables

            var FromDateValue = Convert.ToDateTime(FromDate);
            var ToDateValue = Convert.ToDateTime(ToDate);

            // Both dates fall in the same year

            if (FromDateValue.Year == ToDateValue.Year)
            {
                // Visits each month from FromDate's month through ToDate's month. Only Month and
                // Year are read, so AddMonths clamping the day does not matter. Example: March to
                // May reads tables suffixed 3, 4 and 5 of that year.
                for (var month = FromDateValue; 
                            month.Month <= ToDateValue.Month && month.Year == ToDateValue.Year;
                                month = month.AddMonths(1))
                {
                    try
                    {
                        // The view SQL is copied per month, and Replace swaps every occurrence of
                        // "DeviceLogs" for the month table name.
                        var strSql = vw_AttCalculation_DeviceLogsDetails;
                        DataTable InsideDeviceLogTable = new DataTable();
                        
                         
                        int month2 = Convert.ToDateTime(month).Month;
                        int year = Convert.ToDateTime(month).Year;

                        // The month number is not zero-padded, giving names such as DeviceLogs_3_
                        // followed by the year.
                        String TableName = "DeviceLogs_" +month2 + "_" + year;

                        strSql = strSql.Replace("DeviceLogs", TableName);
                        // The same date and employee filter is applied to each month table. If a
                        // table cannot be queried, the catch skips that month.
                        eTime_FillDataTable(strSql, DeviceLogsFilterExpression, InsideDeviceLogTable);

                        foreach(DataRow row in InsideDeviceLogTable.Rows)
                        {
                            // ImportRow copies each row into the shared table, so the month tables
                            // must have compatible columns.
                            Global_DeviceLogsDetails.ImportRow(row);
                        }
                    }
                    catch(Exception ex)
                    {

                    }

                }
            }
            // FromDate is Old Year other is Current Year
            else if (ToDateValue.Year > FromDateValue.Year)
            {
                // The loop continues while the month's year is before ToDate's year, or, in
                // ToDate's year, while the month is not past ToDate's month. Example: November to
                // February of the next year visits 11 and 12, then 1 and 2, and stops at March. If
                // FromDate's year is later than ToDate's, neither branch runs.
                for (var month = FromDateValue;
                            (month.Month <= ToDateValue.Month || month.Year < ToDateValue.Year) && ToDateValue.Year >= month.Year;
                                month = month.AddMonths(1))
                {
                    try
                    {
                        var strSql = vw_AttCalculation_DeviceLogsDetails;
                        DataTable InsideDeviceLogTable = new DataTable();


                        int month2 = Convert.ToDateTime(month).Month;
                        int year = Convert.ToDateTime(month).Year;

                        String TableName = "DeviceLogs_" + month2 + "_" + year;

                        strSql = strSql.Replace("DeviceLogs", TableName);
                        eTime_FillDataTable(strSql, DeviceLogsFilterExpression, InsideDeviceLogTable);

                        foreach (DataRow row in InsideDeviceLogTable.Rows)
                        {
                            Global_DeviceLogsDetails.ImportRow(row);
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }
            }

            // CopyToDataTable throws on an empty sequence, so de-duplication runs only when rows
            // exist. Within each EmployeeId and LogDate group the first row is kept. Main-table
            // rows were added before month-table rows, so a main-table row wins over a duplicate
            // from a month table. Rows from different devices with the same time collapse into
            // one.
            if (Global_DeviceLogsDetails.Rows.Count > 0)
            {
                // Grouping By EmployeeId and LogDate Removes Duplicate Rows in DataTable
                if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                {
                    // Under Oracle the EmployeeId column is read as Decimal, which is why this
                    // grouping differs from the int version below. CopyToDataTable builds a new
                    // table without a primary key, so the key is assigned afterwards.
                    Global_DeviceLogsDetails = Global_DeviceLogsDetails.AsEnumerable()
                                        .GroupBy(row => new
                                        {
                                            EmployeeId = row.Field<Decimal>("EmployeeId"),
                                            LogDate = row.Field<DateTime>("LogDate")
                                        })
                                        .Select(g => g.First())
                                        .CopyToDataTable();
                }
                else
                {
                    Global_DeviceLogsDetails = Global_DeviceLogsDetails.AsEnumerable()
                                       .GroupBy(row => new
                                       {
                                           EmployeeId = row.Field<int>("EmployeeId"),
                                           LogDate = row.Field<DateTime>("LogDate")
                                       })
                                       .Select(g => g.First())
                                       .CopyToDataTable();
                }
                
            }

            try
            {
                // After grouping, EmployeeId and LogDate are already unique, so this three-column
                // key cannot collide.
                Global_DeviceLogsDetails.PrimaryKey = new DataColumn[]{ Global_DeviceLogsDetails.Columns["EmployeeId"],Global_DeviceLogsDetails.Columns["DeviceId"],
                    Global_DeviceLogsDetails.Columns["LogDate"]};

            }
            catch (Exception ex) { }
            try
            {
                Global_DeviceDetails = manageGrid.getDataGridRecords("AttCalculation_DeviceDetails", DeviceFilterExpression, "", "");
                Global_DeviceDetails.PrimaryKey = new DataColumn[] { Global_DeviceDetails.Columns["DeviceId"] };

            }
            catch (Exception ex) { }

            try
            {
                Global_HolidayDetails = manageGrid.getDataGridRecords("AttCalculation_HolidayDetails", HolidayFilterExpression, "", "");
                Global_HolidayDetails.PrimaryKey = new DataColumn[] { Global_HolidayDetails.Columns["HolidayDate"] };

            }
            catch (Exception ex) { }

            try
            {
                Global_LeaveTypeDetails = manageGrid.getDataGridRecords("AttCalculation_LeaveTypeDetails", LeaveTypeFilterExpression, "", "");
                Global_LeaveTypeDetails.PrimaryKey = new DataColumn[] { Global_LeaveTypeDetails.Columns["LeaveTypeId"] };


            }
            catch (Exception ex) { }


            // This fetch has no try block. At least one row is required, because the first row is
            // read below.
            Global_MasterSettingsDetails = manageGrid.getDataGridRecords("AttCalculation_MasterSettingsDetails", "", "", "");

            try
            {
                Global_MultiShiftDetails = manageGrid.getDataGridRecords("MultiShift_AttCalculation", MultiShift, "", "");
                Global_MultiShiftDetails.PrimaryKey = new DataColumn[] { Global_MultiShiftDetails.Columns["MultiShiftId"] };

            }
            catch (Exception ex) { }

            try
            {
                Global_ShiftGroupDetails = manageGrid.getDataGridRecords("MultiShiftGroup", "", "", "");
                Global_ShiftGroupDetails.PrimaryKey = new DataColumn[] { Global_ShiftGroupDetails.Columns["MultiShiftGroupId"] };

            }
            catch (Exception ex) { }

            // These three tables are loaded unfiltered and without keys, outside any try block.
            Global_CompanyDetails = manageGrid.getDataGridRecords("AttCalculation_Companies", "", "", "");
            Global_CompanyDepartmentDetails = manageGrid.getDataGridRecords("AttCalculation_Departments", "", "", "");
            Global_CategoryDetails = manageGrid.getDataGridRecords("AttCalculation_Categories", "", "", "");

            try
            {
                Global_EmployeeMultiShiftDetails = manageGrid.getDataGridRecords("MultiShiftEmployeeShift", EmployeeMultiShiftFilterExpression, "", "");

                // The key assumes at most one shift record per employee per Shiftdate.
                Global_EmployeeMultiShiftDetails.PrimaryKey = new DataColumn[] { Global_EmployeeMultiShiftDetails.Columns["EmployeeId"],
                    Global_EmployeeMultiShiftDetails.Columns["Shiftdate"] };

            }
            catch (Exception ex) { }

            try
            {
                Global_EmployeeLeaveDetails = manageGrid.getDataGridRecords("AttCalculation_EmployeeLeaveEntry", EmployeeLeaveFilterExpression, "", "");

                // At most one approved leave entry per employee per date is allowed. Duplicates
                // make the key assignment throw, leaving the table unkeyed.
                Global_EmployeeLeaveDetails.PrimaryKey = new DataColumn[] { Global_EmployeeLeaveDetails.Columns["LeaveDate"],
                    Global_EmployeeLeaveDetails.Columns["EmployeeId"] };

            }
            catch (Exception ex) { }
            // EmployeeSpecialDetails No Need to Set PrimaryKey As It Only Contains Duty (WO, H, L, EO, LO etc)

            Global_EmployeeSpecialDetails = manageGrid.getDataGridRecords("EmployeeSpecialEntry", SpecialEmployeeEntryFilterExpression, "", "");

            try
            {
                Global_AttendanceLogsDetails = manageGrid.getDataGridRecords("MultiShiftAttendanceLogs_AttClaculation", AttendanceLogsFilterExpression, "", "");

                // Keyed on AttendanceDate and EmployeeId

                Global_AttendanceLogsDetails.PrimaryKey = new DataColumn[] { Global_AttendanceLogsDetails.Columns["AttendanceDate"],
                    Global_AttendanceLogsDetails.Columns["EmployeeId"] };

            }
            catch (Exception ex) { }

            #region "Assigning Master Settings Details from Database"

            #region "Assigning Master Settings Fields"
            // This throws if the settings table is empty, and nothing here catches it.
            DataRow mastersettingsrow = Global_MasterSettingsDetails.Rows[0];
            // Convert.ToInt32 and Convert.ToBoolean throw on DBNull, whereas Convert.ToString
            // returns an empty string.
            App_MasterSettings_PunchBeginDuration = Convert.ToInt32(mastersettingsrow["PunchBeginDuration"]);
            App_MasterSettings_MinDiffBetweenTwoPunch = Convert.ToInt32(mastersettingsrow["MinDiffBetweenTwoPunch"]);
            App_MasterSettings_ShiftBeginTime = Convert.ToString(mastersettingsrow["ShiftBeginTime"]);
            App_MasterSettings_ShiftEndTime = Convert.ToString(mastersettingsrow["ShiftEndTime"]);
            // AttendanceYearStartOn is split on '-' into the start day, then the month. Example:
            // "1-4" gives day "1" and month "4". A value without '-' makes the [1] index throw.
            App_MasterSettings_AttendanceYearStartDate = Convert.ToString(mastersettingsrow["AttendanceYearStartOn"]).Split('-')[0];
            App_MasterSettings_AttendanceYearStartMonth = Convert.ToString(mastersettingsrow["AttendanceYearStartOn"]).Split('-')[1];
            App_MasterSettings_IsFixedShift = Convert.ToBoolean(mastersettingsrow["IsFixedShift"]);
            App_MasterSettings_IsDeviceCodeSame = Convert.ToBoolean(mastersettingsrow["IsDeviceCodeSame"]);
            App_MasterSettings_IsAutoShift = Convert.ToBoolean(mastersettingsrow["IsAutoShift"]);

            #endregion


            #endregion  
        }

    }

}
