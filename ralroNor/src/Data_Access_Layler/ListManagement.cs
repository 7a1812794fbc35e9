/*
 * Builds the id-and-name lookup lists shown in pick lists, both for a Windows Forms front end and
 * for ASP.NET controls, and reads them from the database through the inherited
 * eTime_FillDataTable. Each public method follows the same path: it switches on a list name to
 * pick the SQL, runs that SQL into a fresh DataTable, optionally inserts placeholder rows at the
 * top, and then binds the table or returns it. The SQL is either an inherited LI_ constant or an
 * inline query assembled here from a caller-supplied condition. Company and device lists are
 * narrowed by two comma-separated company id strings. One is the inherited
 * strLogedInUserCompanyIds; the other is passed in per call, and the web paths extend it from the
 * SystemUser kept in session. The queries written here put the key first and the display text
 * second, and the binding code reads those columns by position.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using ralroNor.ClassObj;
using eTimeMate;
using System.Web.UI.WebControls;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Holds no fields of its own. It relies on DatabaseGlobal for the LI_ query constants,
    /// DatabaseType, IsWebApplication, IsLoginUserAdmin, strLogedInUserCompanyIds and
    /// eTime_FillDataTable, so each call works on a DataTable it creates itself.
    /// </summary>
    public class ListManagement : DatabaseGlobal
    {

        /// <summary>
        /// Fills a Windows Forms ComboBox for the named list. Most cases treat FilterExpression as
        /// bare SQL condition text, with no leading WHERE, placed after WHERE or after built-in
        /// tests joined by "and". An empty FilterExpression selects the unfiltered LI_ constant
        /// instead. The device cases overwrite FilterExpression entirely, and the constant-only
        /// cases ignore it. After the query runs, the flags decide which placeholder rows are
        /// inserted before the table is bound.
        /// </summary>
        public void GetItems_ComboBox(string ListTableName, System.Windows.Forms.ComboBox objComboBox, string FilterExpression, bool isAll, bool isNonetoAdd = false, string strLogedInUserSessionCompaniesIds = "",bool isAbsentAdd=false)
        {
            // A new table is created on every call, and its columns come from whatever the chosen
            // query selects.
            DataTable datatable = new DataTable();
            string strQuery = string.Empty;
            // The session is read only on the web path, and only when it holds a SystemUser. On
            // the desktop path, strLogedInUserSessionCompaniesIds stays exactly as the caller
            // passed it.
            if (IsWebApplication)
            {
                if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                {
                    SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
                    // This is a side effect on inherited state: IsLoginUserAdmin is refreshed from
                    // the session user on every web call, and this overload is the only one here
                    // that sets it.
                    IsLoginUserAdmin = Convert.ToBoolean(objSystemUser.IsAdmin);
                    // Admins get no extra company narrowing. For other users, each company id is
                    // appended with a trailing comma, and a final 0 closes the list. For example,
                    // starting from the default empty argument with CompanyIds {3, 7}, the string
                    // grows from "" to "3,", then "3,7,", then "3,7,0", which fits straight into
                    // an SQL IN (...) list.
                    if (!(Convert.ToBoolean(objSystemUser.IsAdmin)) && (objSystemUser.CompanyIds.Count > 0))
                    { foreach (var obj in objSystemUser.CompanyIds) strLogedInUserSessionCompaniesIds = strLogedInUserSessionCompaniesIds + obj.ToString() + ","; strLogedInUserSessionCompaniesIds = strLogedInUserSessionCompaniesIds + 0; }
                }
            }

            // Every case only assigns strQuery. There is no default case, so a list name not
            // matched here leaves strQuery as string.Empty when it reaches eTime_FillDataTable.
            switch (ListTableName)
            {
                // Each company IN condition is concatenated directly after the text
                // FilterExpression already holds. When both id strings are non-empty, both
                // conditions are appended.
                case "Company":
                   
                    if (strLogedInUserCompanyIds != "")
                        FilterExpression = FilterExpression + "CompanyId in (" + strLogedInUserCompanyIds + ")";

                    if (strLogedInUserSessionCompaniesIds != "")
                        FilterExpression = FilterExpression + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";

                    // When any condition exists, it is joined to the active-record test with
                    // "and". For example, session ids "3,7,0" produce "where CompanyId in (3,7,0)
                    // and RecordStatus=1 order by CompanySName".
                    if (FilterExpression != "")
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        // FilterExpression is empty here, so the concatenation adds nothing and
                        // the query reduces to "where RecordStatus=1", listing every active
                        // company.
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;

              
                // EmployeeLocation and the other cases that only assign an LI_ constant ignore
                // FilterExpression, so a caller's condition has no effect on those lists.
                case "EmployeeLocation":
                    strQuery = LI_EmployeeLocation;
                    break;
                   
                    // As in most cases below, a non-empty FilterExpression switches from the
                    // inherited constant to an inline query. Binding reads column 0 as the value
                    // and column 1 as the text whichever branch runs.
                    case "ReasonForLeaving":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select ResignationCode as Id, ResignationReason as Name From PRoll_ReasonForLeaving where " + FilterExpression + " order by ResignationReason";
                    }
                    else
                    {
                        strQuery = LI_ReasonForLeaving;
                    }
                    break;


                case "Permission":
                    if (FilterExpression != "")
                    {
                        strQuery = "SELECT PermissionId as Id, Permission as Name FROM Permissions where " + FilterExpression + " order by Permission";
                    }
                    else
                    {
                        strQuery = LI_Permission;
                    }
                    break;

                // SalaryMonthYear shows a formatted month but sorts on the underlying date column.
                case "SalaryMonthYear":
                    if (FilterExpression != "")
                    {
                        // CONVERT style 103 renders PayrollMonth as the ten-character text
                        // dd/mm/yyyy, and RIGHT(...,7) keeps the trailing mm/yyyy for display.
                        // Ordering still uses the PayrollMonth value itself with desc, so the
                        // newest month comes first instead of sorting by the text.
                        strQuery = "SELECT PayrollMonthId as Id, right(convert(varchar(10),PayrollMonth,103),7) as Name FROM PRoll_Month where " + FilterExpression + " order by PayrollMonth desc";
                    }
                    else
                    {
                        strQuery = LI_SalaryMonthYear;
                    }
                    break;
    
                // Department, Category, Employee and the shift lists place their built-in tests
                // before the caller's condition.
                case "Department":
                    if (FilterExpression != "")
                    {
                        // The filter is appended after "RecordStatus=1 and" without brackets.
                        // Because AND binds tighter than OR, a filter containing OR needs its own
                        // parentheses to stay limited to active rows.
                        strQuery = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 and " + FilterExpression + " order by DepartmentSName";
                    }
                    else
                    {
                        strQuery = LI_Department;
                    }
                    break;

                case "HolidayGroup":
                    if (FilterExpression != "")
                    {
                        // The filtered HolidayGroup query has no RecordStatus test, so the
                        // caller's condition is its only restriction.
                        strQuery = "Select HolidayGroupId as Id, HolidayGroupName as Name From HolidayGroups where " + FilterExpression + " order by HolidayGroupName";
                    }
                    else
                    {
                        strQuery = LI_HolidayGroup;
                    }
                    break;

                // The base query for this list depends on the database engine, and any filter is
                // added after it.
                case "RestrcitedHoliday":
                    string strQueryforSubQuery = "";
                    // The base query comes from one of three engine-specific constants. Only the
                    // exact strings "MS Access", "SQL Server" and "Oracle" are matched; any other
                    // DatabaseType leaves strQueryforSubQuery empty.
                    if (DatabaseType == "MS Access")
                        strQueryforSubQuery = LI_RestrcitedHoliday_MSAccess;
                    else
                        if (DatabaseType == "SQL Server")
                            strQueryforSubQuery = LI_RestrcitedHoliday_SQLServer;
                        else
                            if (DatabaseType == "Oracle")
                                strQueryforSubQuery = LI_RestrcitedHoliday_Oracle;

                    // The WHERE keyword is supplied here rather than by the constant, so the
                    // chosen constant must end at a point where a WHERE clause can follow.
                    if (FilterExpression != "")
                    {
                        strQuery = strQueryforSubQuery + " where " + FilterExpression;
                    }
                    else
                    {
                        strQuery = strQueryforSubQuery;
                    }
                    break;

                case "Category":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 and " + FilterExpression + " order by CategorySName";
                    }
                    else
                    {
                        strQuery = LI_Category;
                    }
                    break;

                case "EmployeeDesignation":
                    strQuery = LI_EmployeeDesignation;
                    break;

                case "Shift":
                    if (FilterExpression != "")
                    {
                        // Shift keeps the fixed ShiftId>4 bound and the active-record test ahead
                        // of the caller's condition, so a filter can only narrow that set further.
                        strQuery = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and " + FilterExpression + " order by ShiftCode";
                    }
                    else
                    {
                        strQuery = LI_Shift;
                    }
                    break;

                case "FlexibleShift":
                    if (FilterExpression != "")
                    {

                        // This uses the same shift bounds as Shift, further limited to rows whose
                        // ShiftScheduleType is 'Flexible'.
                        strQuery = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and ShiftScheduleType='Flexible' and " + FilterExpression + " order by ShiftCode";
                    }
                    else
                    {
                        strQuery = LI_FlexibleShift;
                    }
                    break;

                case "MultiShiftGroup":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select MultiShiftGroupId as Id, MultiShiftGroupSName as Name From MultiShiftGroups where " + FilterExpression + " order by MultiShiftGroupSName";
                    }
                    else
                    {
                        strQuery = LI_MultiShiftGroup;
                    }
                    break;
                case "MultiShift":
                    if (FilterExpression != "")
                    {
                        // MultiShifts excludes ids 2 and 3, and it orders by MultiShiftId rather
                        // than by the code text, unlike the other shift lists.
                        strQuery = "Select MultiShiftId as Id, MultiShiftCode as Name From MultiShifts where   RecordStatus=1 and MultiShiftId Not in(2,3) and " + FilterExpression + " order by MultiShiftId";
                    }
                    else
                    {
                        strQuery = LI_MultiShift;
                    }
                    break;

                case "Employee":
                    if (FilterExpression != "")
                    {
                        // The display text joins name and code with a hyphen, so two employees
                        // with the same name still appear distinct. Ordering is by EmployeeName
                        // alone.
                        strQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 and " + FilterExpression + " order by EmployeeName";
                    }
                    else
                    {
                        strQuery = LI_Employee;
                    }
                    break;
                    // AllEmployee differs from Employee: it has no RecordStatus test and no ORDER
                    // BY, so the filtered result includes rows of any status, in no specified
                    // order.
                    case "AllEmployee":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where " + FilterExpression;
                    }
                    else
                    {
                        strQuery = LI_AllEmployee;
                    }
                    break;
                    
                    
                case "ShiftWithWeeklyOff":
                    if (FilterExpression != "")
                    {
                        // This variant excludes only ShiftId 2, 3 and 4, so unlike Shift it also
                        // keeps ids below 2.
                        strQuery = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1 and " + FilterExpression + " order by ShiftCode";
                    }
                    else
                    {
                        strQuery = LI_ShiftWithWeeklyOff;
                    }
                    break;

                // ShiftRoster has no active-record test in its filtered query; rows are ordered by
                // roster name.
                case "ShiftRoster":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster where " + FilterExpression + " order by ShiftRotationMasterName";
                    }
                    else
                    {
                        strQuery = LI_ShiftRoster;
                    }
                    break;

                case "ShiftGroup":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select ShiftGroupId as Id, ShiftGroupCode as Name From ShiftGroups where " + FilterExpression + " order by ShiftGroupCode";
                    }
                    else
                    {
                        strQuery = LI_ShiftGroup;
                    }
                    break;

                case "Designation":
                    strQuery = LI_Designation;
                    break;

                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        // The filtered ExpenseSubCategory query has no ORDER BY, so rows arrive in
                        // whatever order the database returns them.
                        strQuery = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory where " + FilterExpression;
                    }
                    else
                    {
                        strQuery = LI_ExpenseSubCategory;
                    }
                    break;

                case "ExpenseCategory":
                    strQuery = LI_ExpenseCategory;
                    break;

                case "Location":
                    strQuery = LI_Location;
                    break;
                    
                    case "EmpLocation":
                    strQuery = LI_EmpLocation;
                    break;

                case "Grade":
                    strQuery = LI_Grade;
                    break;

                case "Team":
                    strQuery = LI_Team;
                    break;

                case "EmploymentType":
                    strQuery = LI_EmploymentType;
                    break;

                case "DeviceLocation":
                    strQuery = LI_DeviceLocation;
                    break;

                case "CanteenItem":
                    strQuery = LI_CanteenItem;
                    break;

                case "LeaveType":
                    strQuery = LI_LeaveType;
                    break;

                case "LeaveTypeWithRHAndCOFF":
                    strQuery = LI_LeaveTypeWithRHAndCOFF;
                    break;

                case "Employees":
                    strQuery = LI_Employees;
                    break;

                case "EmploymentStatus":
                    strQuery = LI_EmploymentStatus;
                    break;

                // Device lists discard the caller's FilterExpression and rebuild it from
                // DeviceId>4. Each company list is wrapped as IN (list,0), so devices with
                // CompanyId 0 stay listed for every user. For example, session ids "3,7,0" give
                // "DeviceId>4 and CompanyId in (3,7,0,0)".
                case "Device":
                    FilterExpression = "DeviceId>4";
                    if (strLogedInUserCompanyIds != "")
                        FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    // When both id strings are set, both IN tests are joined with "and", so a
                    // device must match each list to appear.
                    if (strLogedInUserSessionCompaniesIds != "")
                        FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    strQuery = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;

                // This works like Device but starts from DeviceId>5, which also leaves out
                // DeviceId 5.
                case "Device_withoutME":
                    FilterExpression = "DeviceId>5";
                    if (strLogedInUserCompanyIds != "")
                        FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "")
                        FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    strQuery = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;


            }
            // Runs the assembled SQL into datatable. The second argument is an empty string in
            // every call in this class.
            eTime_FillDataTable(strQuery, "", datatable);
            DataRow row;
            // Each placeholder row is inserted at index 0, so later insertions push earlier ones
            // down. With isAll, isAbsentAdd and isNonetoAdd all true, the list begins None,
            // Absent, All, followed by the query rows. All and None both carry ID 0, so a selected
            // value of 0 does not by itself show which one was chosen.
            if (isAll)
            {
                row = datatable.NewRow();
                // The indexer names "ID" and "NAME" reach the Id and Name columns aliased in the
                // queries, because a DataColumnCollection lookup falls back to a case-insensitive
                // match when no exact name exists.
                row["ID"] = 0;
                row["NAME"] = "All";
                datatable.Rows.InsertAt(row, 0);
            }
            if (isAbsentAdd)
            {
                row = datatable.NewRow();
                // Absent gets the fixed ID 100 rather than 0, so its value stays distinct from the
                // All and None rows.
                row["ID"] = 100;
                row["Name"] = "Absent";
                datatable.Rows.InsertAt(row, 0);
            }
            if (isNonetoAdd)
            {
                row = datatable.NewRow();
                row["ID"] = 0;
                row["NAME"] = "None";
                datatable.Rows.InsertAt(row, 0);
            }


            // The value and display members are taken by position: column 0 is the value and
            // column 1 is the text. Any query added to the switch must keep the key first and the
            // text second. The members are set before DataSource, so the table is attached with
            // them already in place.
            objComboBox.ValueMember = datatable.Columns[0].ColumnName;
            objComboBox.DisplayMember = datatable.Columns[1].ColumnName;
            objComboBox.DataSource = datatable;
        }

        /// <summary>
        /// This is the ASP.NET counterpart that fills a DropDownList and ends with DataBind. It
        /// covers a different set of list names, adding RoleGroup, Customer, JobTitles, Vacancy,
        /// ModeOfPayment and the extended leave types among others. Here
        /// strLogedInUserSessionCompaniesIds comes before isNonetoAdd, the reverse of the WinForms
        /// overload's parameter order, so positional callers must follow this order.
        /// </summary>
        public void GetItems_ComboBox(string ListTableName, DropDownList objComboBox, string FilterExpression, bool isAll, string strLogedInUserSessionCompaniesIds = "", bool isNonetoAdd = false,
            bool isAbsentAdd=false)
        {
            DataTable datatable = new DataTable();
            string strQuery = string.Empty;
            if (IsWebApplication)
            {
                if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                {
                    SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
                    // Builds the same "id,...,0" company list as the WinForms overload but leaves
                    // IsLoginUserAdmin untouched.
                    if (!(Convert.ToBoolean(objSystemUser.IsAdmin)) && (objSystemUser.CompanyIds.Count > 0))
                    { foreach (var obj in objSystemUser.CompanyIds) strLogedInUserSessionCompaniesIds = strLogedInUserSessionCompaniesIds + obj.ToString() + ","; strLogedInUserSessionCompaniesIds = strLogedInUserSessionCompaniesIds + 0; }
                }
            }

            switch (ListTableName)
            {
                // Cases shared with the WinForms overload repeat the same SQL text, so a change to
                // one copy does not reach the other.
                case "Company":                    
                    if (strLogedInUserCompanyIds != "")
                        FilterExpression = FilterExpression + "CompanyId in (" + strLogedInUserCompanyIds + ")";

                    if (strLogedInUserSessionCompaniesIds != "")
                        FilterExpression = FilterExpression + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";

                    if (FilterExpression != "")
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;

                case "SalaryMonthYear":
                    if (FilterExpression != "")
                    {
                        strQuery = "SELECT PayrollMonthId as Id, right(convert(varchar(10),PayrollMonth,103),7) as Name FROM PRoll_Month where " + FilterExpression + " order by PayrollMonth desc";
                    }
                    else
                    {
                        strQuery = LI_SalaryMonthYear;
                    }
                    break;
                
                case "AllEmployee":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where " + FilterExpression;
                    }
                    else
                    {
                        strQuery = LI_AllEmployee;
                    }
                    break;

                // RoleGroup also receives an extra ReportingManager row after loading, which is
                // handled after the placeholder rows below.
                case "RoleGroup":
                    if (FilterExpression != "")
                    {
                        strQuery = "SELECT  RoleGroupId as Id,  RoleGroupName as Name FROM RoleGroup where " + FilterExpression + " order by RoleGroupName";
                    }
                    else
                    {
                        strQuery = LI_RoleGroup;
                    }
                    break;

                    case "ReasonForLeaving":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select ResignationCode as Id, ResignationReason as Name From PRoll_ReasonForLeaving where " + FilterExpression + " order by ResignationReason";
                    }
                    else
                    {
                        strQuery = LI_ReasonForLeaving;
                    }
                    break;

                case "Permission":
                    if (FilterExpression != "")
                    {
                        strQuery = "SELECT PermissionId as Id, Permission as Name FROM Permissions where " + FilterExpression + " order by Permission";
                    }
                    else
                    {
                        strQuery = LI_Permission;
                    }
                    break;


                // SalaryStructure always uses its constant, and FilterExpression is not applied.
                case "SalaryStructure":
                    strQuery = LI_SalaryStructure;

                    break;


                case "Department":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 and " + FilterExpression + " order by DepartmentSName";
                    }
                    else
                    {
                        strQuery = LI_Department;
                    }
                    break;

                case "HolidayGroup":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select HolidayGroupId as Id, HolidayGroupName as Name From HolidayGroups where " + FilterExpression + " order by HolidayGroupName";
                    }
                    else
                    {
                        strQuery = LI_HolidayGroup;
                    }
                    break;

                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        strQuery = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory where " + FilterExpression;
                    }
                    else
                    {
                        strQuery = LI_ExpenseSubCategory;
                    }
                    break;

                case "ApprovalWorkFlow":
                    if (FilterExpression != "")
                    {
                        strQuery = "SELECT ApprovalWorkFlowId as Id,  WorkFlowName as Name FROM ApprovalWorkFlow where " + FilterExpression;
                    }
                    else
                    {
                        strQuery = LI_ApprovalWorkFlow;
                    }
                    break;


                case "ExpenseCategory":
                    strQuery = LI_ExpenseCategory;
                    break;

                case "Customer":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select CustomerId as Id, CustomerName as Name From Customers where " + FilterExpression + " order by CustomerName";
                    }
                    else
                    {
                        strQuery = LI_Customer;
                    }
                    break;

                    case "JobTitles":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select JobTitleId as Id, JobTitleName as Name From JobTitles where " + FilterExpression + " order by JobTitleName";
                    }
                    else
                    {
                        strQuery = LI_JobTitle;
                    }
                    break;
                
                     case "Vacancy":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select VacancyId as Id, VacancyName as Name From Vacancies where " + FilterExpression + " order by VacancyName";
                    }
                    else
                    {
                        strQuery = LI_Vacancy;
                    }
                    break; 

                // This picks the base query by engine and appends the optional filter after "
                // where ".
                case "RestrcitedHoliday":
                    string strQueryforSubQuery = "";
                    // Unlike the WinForms overload, any DatabaseType other than MS Access or SQL
                    // Server falls through to the Oracle constant, so strQueryforSubQuery is never
                    // left empty here.
                    if (DatabaseType == "MS Access")
                        strQueryforSubQuery = LI_RestrcitedHoliday_MSAccess;
                    else
                        if (DatabaseType == "SQL Server")
                            strQueryforSubQuery = LI_RestrcitedHoliday_SQLServer;
                        else
                            strQueryforSubQuery = LI_RestrcitedHoliday_Oracle;

                    if (FilterExpression != "")
                    {
                        strQuery = strQueryforSubQuery + " where " + FilterExpression;
                    }
                    else
                    {
                        strQuery = strQueryforSubQuery;
                    }
                    break;

                case "Category":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 and " + FilterExpression + " order by CategorySName";
                    }
                    else
                    {
                        strQuery = LI_Category;
                    }
                    break;

                case "Employee":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 and " + FilterExpression + " order by EmployeeName";
                    }
                    else
                    {
                        strQuery = LI_Employee;
                    }
                    break;

                // EmployeeDeviceCode shows each employee with the code used in devices instead of
                // EmployeeCode.
                case "EmployeeDeviceCode":
                    if (FilterExpression != "")
                    {
                        // The caller's condition comes first and the active-record test follows
                        // it, the reverse of the order used in the Employee case.
                        strQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees  where " + FilterExpression + " and RecordStatus=1 order by EmployeeName";
                    }
                    else
                    {
                        // Even without a filter, this list uses an inline query rather than an LI_
                        // constant, listing every active employee ordered by name.
                        strQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees  where RecordStatus=1 order by EmployeeName";
                    }
                    break;

                case "Shift":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and " + FilterExpression + " order by ShiftCode";
                    }
                    else
                    {
                        strQuery = LI_Shift;
                    }
                    break;

                case "FlexibleShift":
                    if (FilterExpression != "")
                    {

                        strQuery = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and ShiftScheduleType='Flexible' and " + FilterExpression + " order by ShiftCode";
                    }
                    else
                    {
                        strQuery = LI_FlexibleShift;
                    }
                    break;

                // ModeOfPayment uses the payment mode text as its key.
                case "ModeOfPayment":
                    if (FilterExpression != "")
                    {

                        // Id and Name are both the ModeOfPayment text, so the selected value is
                        // the mode string itself rather than a numeric key.
                        strQuery = "Select ModeOfPayment as Id, ModeOfPayment as Name From PRoll_ModeOfPayment where " + FilterExpression;
                    }
                    else
                    {
                        strQuery = LI_ModeOfPayment;
                    }
                    break;

                case "EmploymentStatus":
                    if (FilterExpression != "")
                    {
                        // In the same way, the Status text serves as both the value and the
                        // display text for EmploymentStatus.
                        strQuery = "SELECT Status as Id, Status as Name FROM EmploymentStatus where " + FilterExpression;
                    }
                    else
                    {
                        strQuery = LI_EmploymentStatus;
                    }
                    break;

                case "ShiftWithWeeklyOff":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1 and " + FilterExpression + " order by ShiftCode";
                    }
                    else
                    {
                        strQuery = LI_ShiftWithWeeklyOff;
                    }
                    break;



                case "ShiftGroup":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select ShiftGroupId as Id, ShiftGroupCode as Name From ShiftGroups where " + FilterExpression + " order by ShiftGroupCode";
                    }
                    else
                    {
                        strQuery = LI_ShiftGroup;
                    }
                    break;

                case "MultiShiftGroup":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select MultiShiftGroupId as Id, MultiShiftGroupSName as Name From MultiShiftGroups where " + FilterExpression + " order by MultiShiftGroupSName";
                    }
                    else
                    {
                        strQuery = LI_MultiShiftGroup;
                    }
                    break;

                case "Designation":
                    strQuery = LI_Designation;
                    break;

                case "EmployeeDesignation":
                    strQuery = LI_EmployeeDesignation;
                    break;

                case "EmployeeLocation":
                    strQuery = LI_EmployeeLocation;
                    break;

                case "MultiShift":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select MultiShiftId as Id, MultiShiftCode as Name From MultiShifts where   RecordStatus=1 and MultiShiftId Not in(2,3) and " + FilterExpression + " order by MultiShiftId";
                    }
                    else
                    {
                        strQuery = LI_MultiShift;
                    }
                    break;



                case "Location":
                    strQuery = LI_Location;
                    break;

                case "Grade":
                    strQuery = LI_Grade;
                    break;

                case "Team":
                    strQuery = LI_Team;
                    break;

                case "EmploymentType":
                    strQuery = LI_EmploymentType;
                    break;

                case "DeviceLocation":
                    strQuery = LI_DeviceLocation;
                    break;

                case "CanteenItem":
                    strQuery = LI_CanteenItem;
                    break;

                case "LeaveType":
                    strQuery = LI_LeaveType;
                    break;

                case "LeaveTypeWithRHAndCOFF":
                    strQuery = LI_LeaveTypeWithRHAndCOFF;
                    break;

                case "LeaveTypeWithRHAndCOFFWithName":
                    strQuery = LI_LeaveTypeWithRHAndCOFFWithName;
                    break;

                case "ExtendedLeaveType":
                    strQuery = LI_ExtendedLeaveType;
                    break;

                case "ESS_ExtendedLeaveType":
                    strQuery = LI_ESS_ExtendedLeaveType;
                    break;


                case "Employees":
                    strQuery = LI_Employees;
                    break;

                // Device cases are built as in the WinForms overload, discarding the passed
                // FilterExpression.
                case "Device":
                    FilterExpression = "DeviceId>4";
                    if (strLogedInUserCompanyIds != "")
                        FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "")
                        FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    strQuery = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;

                case "Device_withoutME":
                    FilterExpression = "DeviceId>5";
                    if (strLogedInUserCompanyIds != "")
                        FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "")
                        FilterExpression = FilterExpression + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    strQuery = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;

                    case "ShiftRoster":
                    if (FilterExpression != "")
                    {
                        strQuery = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster where " + FilterExpression + " order by ShiftRotationMasterName";
                    }
                    else
                    {
                        strQuery = LI_ShiftRoster;
                    }
                    break;



            }
            // Runs the chosen SQL into the new table before any placeholder rows are added.
            eTime_FillDataTable(strQuery, "", datatable);
            DataRow row;
            // Placeholder rows stack the same way as in the WinForms overload, because each is
            // inserted at index 0; the final top-down order is None, Absent, All.
            if (isAll)
            {
                row = datatable.NewRow();
                row["ID"] = 0;
                row["Name"] = "All";
                datatable.Rows.InsertAt(row, 0);
            }
            if (isAbsentAdd)
            {
                row = datatable.NewRow();
                row["ID"] = 100;
                row["Name"] = "Absent";
                datatable.Rows.InsertAt(row, 0);
            }
            if (isNonetoAdd)
            {
                row = datatable.NewRow();
                row["ID"] = 0;
                row["Name"] = "None";
                datatable.Rows.InsertAt(row, 0);
            }
            // For RoleGroup, a row with ID -1 is placed at index 1, just after whichever row ended
            // up first. For example, with only isAll set, the list reads All, ReportingManager,
            // then the groups. DataRowCollection.InsertAt appends when the position is past the
            // end, so even an empty table with no placeholders still receives this row.
            if (ListTableName == "RoleGroup")
            {
                row = datatable.NewRow();
                row["ID"] = -1;
                row["Name"] = "ReportingManager";
                datatable.Rows.InsertAt(row, 1);
            }
            // The value and text fields are again taken from column positions 0 and 1. DataBind is
            // what copies the table's rows into the DropDownList items.
            objComboBox.DataValueField = datatable.Columns[0].ColumnName;
            objComboBox.DataTextField = datatable.Columns[1].ColumnName;
            objComboBox.DataSource = datatable;
            objComboBox.DataBind();
        }

        /// <summary>
        /// Fills a Windows Forms ListBox for the named list. This method takes no filter argument.
        /// ConditionString starts empty and is built only in the Company and Device cases, from the
        /// company id strings. The other listed names use their inherited constants, and an All row
        /// is the only placeholder offered.
        /// </summary>
        public void GetItems_ListBox(string ComboTableName, System.Windows.Forms.ListBox objListBox, bool isAll, string strLogedInUserSessionCompaniesIds = "")
        {
            DataTable datatable = new DataTable();
            string strQuery = string.Empty;
            string ConditionString = "";
            // Uses the same session-driven company list as the combo box overloads. Admins, and
            // users with no companies, leave the argument unchanged.
            if (IsWebApplication)
            {
                if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                {
                    SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
                    if (!(Convert.ToBoolean(objSystemUser.IsAdmin)) && (objSystemUser.CompanyIds.Count > 0))
                    { foreach (var obj in objSystemUser.CompanyIds) strLogedInUserSessionCompaniesIds = strLogedInUserSessionCompaniesIds + obj.ToString() + ","; strLogedInUserSessionCompaniesIds = strLogedInUserSessionCompaniesIds + 0; }
                }
            }

            switch (ComboTableName)
            {
                // The Company condition comes only from the id strings. When neither is set, the
                // else branch runs and every active company is returned.
                case "Company":
                    
                    if (strLogedInUserCompanyIds != "")
                        ConditionString = ConditionString + "CompanyId in (" + strLogedInUserCompanyIds + ")";

                    if (strLogedInUserSessionCompaniesIds != "")
                        ConditionString = ConditionString + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";

                    if (ConditionString != "")
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + ConditionString + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + ConditionString + " RecordStatus=1  order by CompanySName";
                    }
                    break;

                // Mirrors the combo box Device query: it starts at DeviceId>4 and allows CompanyId
                // 0 alongside each id list.
                case "Device":
                    ConditionString = "DeviceId>4";
                    if (strLogedInUserCompanyIds != "")
                        ConditionString = ConditionString + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "")
                        ConditionString = ConditionString + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    strQuery = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + ConditionString + " order by DeviceSName";
                    break;

                case "Permission":
                    strQuery = LI_Permission;
                    break;

                case "Department":
                    strQuery = LI_Department;
                    break;

                case "Category":
                    strQuery = LI_Category;
                    break;

                case "ShiftGroup":
                    strQuery = LI_ShiftGroup;
                    break;

                case "Designation":
                    strQuery = LI_Designation;
                    break;

                case "Grade":
                    strQuery = LI_Grade;
                    break;

                case "ExpenseSubCategory":
                    if (ConditionString != "")
                    {
                        strQuery = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory where " + ConditionString;
                    }
                    else
                    {
                        strQuery = LI_ExpenseSubCategory;
                    }
                    break;

                case "ExpenseCategory":
                    strQuery = LI_ExpenseCategory;
                    break;

                case "FlexibleShift":
                    if (ConditionString != "")
                    {

                        strQuery = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and ShiftScheduleType='Flexible' and " + ConditionString + " order by ShiftCode";
                    }
                    else
                    {
                        strQuery = LI_FlexibleShift;
                    }
                    break;

                case "HolidayGroup":
                    if (ConditionString != "")
                    {
                        strQuery = "Select HolidayGroupId as Id, HolidayGroupName as Name From HolidayGroups where " + ConditionString + " order by HolidayGroupName";
                    }
                    else
                    {
                        strQuery = LI_HolidayGroup;
                    }
                    break;

                case "Team":
                    strQuery = LI_Team;
                    break;

                case "EmploymentType":
                    strQuery = LI_EmploymentType;
                    break;

                case "DeviceLocation":
                    strQuery = LI_DeviceLocation;
                    break;

                case "CanteenItem":
                    strQuery = LI_CanteenItem;
                    break;

                case "Shift":
                    strQuery = LI_Shift;
                    break;
            }
            // Runs the query, then optionally prepends the All row.
            eTime_FillDataTable(strQuery, "", datatable);
            if (isAll)
            {
                DataRow row = datatable.NewRow();
                row["ID"] = 0;
                row["Name"] = "All";
                datatable.Rows.InsertAt(row, 0);
            }
            // Here DataSource is assigned before ValueMember and DisplayMember. The members still
            // come from column positions 0 and 1, so the key must remain the first selected
            // column.
            objListBox.DataSource = datatable;
            objListBox.ValueMember = datatable.Columns[0].ColumnName;
            objListBox.DisplayMember = datatable.Columns[1].ColumnName;
        }

        /// <summary>
        /// Fills an ASP.NET ListBox. It does not read the session, so any narrowing beyond the
        /// inherited strLogedInUserCompanyIds must arrive through
        /// strLogedInUserSessionCompaniesIds. Instead of data binding, it adds one ListItem per row
        /// to objListBox.Items, appending to any items the control already holds.
        /// </summary>
        public void GetItems_ListBox(string ComboTableName, System.Web.UI.WebControls.ListBox objListBox, bool isAll, string strLogedInUserSessionCompaniesIds = "")
        {
            DataTable datatable = new DataTable();
            string strQuery = string.Empty;
            string ConditionString = "";

            switch (ComboTableName)
            {
                case "Company":
                    if (strLogedInUserCompanyIds != "")
                        ConditionString = ConditionString + "CompanyId in (" + strLogedInUserCompanyIds + ")";

                    if (strLogedInUserSessionCompaniesIds != "")
                        ConditionString = ConditionString + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";

                    if (ConditionString != "")
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + ConditionString + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + ConditionString + " RecordStatus=1  order by CompanySName";
                    }
                    break;

                // Company_SystemUser filters exactly like Company but also selects
                // CompanyIsVisible as a third column.
                case "Company_SystemUser":
                    if (strLogedInUserCompanyIds != "")
                        ConditionString = ConditionString + "CompanyId in (" + strLogedInUserCompanyIds + ")";

                    if (strLogedInUserSessionCompaniesIds != "")
                        ConditionString = ConditionString + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";

                    if (ConditionString != "")
                    {
                        // The loop below reads only Id and Name, so the CompanyIsVisible column is
                        // not carried into the list items.
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + ConditionString + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + ConditionString + " RecordStatus=1  order by CompanySName";
                    }
                    break;

                case "Device":
                    ConditionString = "DeviceId>4";
                    if (strLogedInUserCompanyIds != "")
                        ConditionString = ConditionString + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "")
                        ConditionString = ConditionString + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    strQuery = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + ConditionString + " order by DeviceSName";
                    break;

                case "Permission":
                    strQuery = LI_Permission;
                    break;

                case "Department":
                    strQuery = LI_Department;
                    break;

                case "HolidayGroup":
                    strQuery = LI_HolidayGroup;
                    break;

                case "Category":
                    strQuery = LI_Category;
                    break;

                case "ShiftGroup":
                    strQuery = LI_ShiftGroup;
                    break;

                case "Designation":
                    strQuery = LI_Designation;
                    break;

                case "ExpenseSubCategory":
                    if (ConditionString != "")
                    {
                        strQuery = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory where " + ConditionString;
                    }
                    else
                    {
                        strQuery = LI_ExpenseSubCategory;
                    }
                    break;

                case "ExpenseCategory":
                    strQuery = LI_ExpenseCategory;
                    break;

                case "Grade":
                    strQuery = LI_Grade;
                    break;

                case "Team":
                    strQuery = LI_Team;
                    break;

                case "EmploymentType":
                    strQuery = LI_EmploymentType;
                    break;

                case "DeviceLocation":
                    strQuery = LI_DeviceLocation;
                    break;

                case "CanteenItem":
                    strQuery = LI_CanteenItem;
                    break;

                case "Shift":
                    strQuery = LI_Shift;
                    break;

                case "FlexibleShift":
                    strQuery = LI_FlexibleShift;
                    break;
            }
            // All rows are loaded before any item is added to the control.
            eTime_FillDataTable(strQuery, "", datatable);            
            // The All item is added before the loop, so it precedes every row; its value is the
            // string "0".
            if (isAll) objListBox.Items.Add(new ListItem("All", "0"));
            foreach (DataRow dr in datatable.Rows)
            {
                // Each item takes its text from Name and its value from Id, resolved by name
                // through the case-insensitive column lookup. ToString turns the key into the
                // item's value string.
                ListItem item = new ListItem(dr["Name"].ToString(), dr["Id"].ToString());
                objListBox.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns the list as a DataTable, leaving binding to the caller. Company ids reach the
        /// SQL through ConditionString in the Company, Company_SystemUser and Device cases.
        /// EntityFilterExpression is a bare condition joined after the built-in tests in the
        /// EmployeeSalarySheet, PayrollMonth and SalaryHead cases, and an empty value selects the
        /// matching constant instead. Other names use a constant or a fixed inline query.
        /// </summary>
        public DataTable GetItems_ListBox_DataTable(string ComboTableName, bool isAll, string strLogedInUserSessionCompaniesIds = "", string EntityFilterExpression = "")
        {
            DataTable datatable = new DataTable();
            string strQuery = string.Empty;
            string ConditionString = "";
            switch (ComboTableName)
            {
                // In this method, the Company case narrows only by the inherited
                // strLogedInUserCompanyIds.
                case "Company":
                    if (strLogedInUserCompanyIds != "")
                        ConditionString = ConditionString + "CompanyId in (" + strLogedInUserCompanyIds + ")";

                    if (ConditionString != "")
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + ConditionString + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + ConditionString + " RecordStatus=1  order by CompanySName";
                    }
                    break;

                    case "LeaveType":
                    strQuery = LI_LeaveType;
                    break;

                case "Company_SystemUser":
                    if (strLogedInUserCompanyIds != "")
                        ConditionString = ConditionString + "CompanyId in (" + strLogedInUserCompanyIds + ")";

                    if (strLogedInUserSessionCompaniesIds != "")
                        ConditionString = ConditionString + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";

                    if (ConditionString != "")
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + ConditionString + " and RecordStatus=1  order by CompanySName";

                    }
                    else
                    {
                        strQuery = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + ConditionString + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                case "Employee":
                    if (ConditionString != "")
                    {
                        strQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 and " + ConditionString + " order by EmployeeName";
                    }
                    else
                    {
                        strQuery = LI_Employee;
                    }
                    break;
                // EmployeeSalarySheet applies the caller's condition after the active-record test.
                // With no condition, it falls back to LI_Employee, the same constant as the
                // Employee case.
                case "EmployeeSalarySheet":
                    if (EntityFilterExpression != "")
                    {
                        strQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 and " + EntityFilterExpression + " order by EmployeeName";
                    }
                    else
                    {
                        strQuery = LI_Employee;
                    }
                    break;

                // PayrollMonth lists months newest first, either filtered or from the sorted
                // constant.
                case "PayrollMonth":
                    if (EntityFilterExpression != "")
                    {
                        // Both Id and Name are the raw PayrollMonth value here, unlike
                        // SalaryMonthYear, which uses PayrollMonthId as the key and formatted text
                        // as the name.
                        strQuery = "Select PayrollMonth as Id, PayrollMonth as Name From PRoll_Month where " + EntityFilterExpression+ "  order by PayrollMonth desc";
                    }
                    else
                    {
                        strQuery = LI_PayrollMonthWithSort;
                    }
                    break;

                case "EmployeeDeviceCode":
                    if (ConditionString != "")
                    {
                        strQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees  where " + ConditionString + " and RecordStatus=1 order by EmployeeName";
                    }
                    else
                    {
                        strQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees  where RecordStatus=1 order by EmployeeName";
                    }
                    break;

                case "EmployeeNameWithCode":
                    strQuery = LI_EmployeeNameWithCode;
                    break;

                case "SalaryHead":
                    if (EntityFilterExpression != "")
                    {
                        // The fixed exclusion of SalaryHeadId 4 through 11 is always applied ahead
                        // of the caller's condition. There is no ORDER BY, so row order is left to
                        // the database.
                        strQuery = "Select SalaryHeadId as Id, SalaryHeadName as Name From proll_SalaryHeads where SalaryHeadId not in(4,5,6,7,8,9,10,11) and "+ EntityFilterExpression;
                    }
                    else
                    {
                        strQuery = LI_SalaryHead;
                    }
                    break;

                // Device is built exactly as in the list box overloads, ignoring
                // EntityFilterExpression.
                case "Device":
                    ConditionString = "DeviceId>4";
                    if (strLogedInUserCompanyIds != "")
                        ConditionString = ConditionString + " and CompanyId in (" + strLogedInUserCompanyIds + ",0)";
                    if (strLogedInUserSessionCompaniesIds != "")
                        ConditionString = ConditionString + " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    strQuery = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + ConditionString + " order by DeviceSName";
                    break;

                case "Permission":
                    strQuery = LI_Permission;
                    break;

                case "Department":
                    strQuery = LI_Department;
                    break;

                case "HolidayGroup":
                    strQuery = LI_HolidayGroup;
                    break;

                case "Category":
                    strQuery = LI_Category;
                    break;

                case "Location":
                    strQuery = LI_Location;
                    break;

                case "ShiftGroup":
                    strQuery = LI_ShiftGroup;
                    break;

                case "ExpenseSubCategory":
                    if (ConditionString != "")
                    {
                        strQuery = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory where " + ConditionString;
                    }
                    else
                    {
                        strQuery = LI_ExpenseSubCategory;
                    }
                    break;

                case "ExpenseCategory":
                    strQuery = LI_ExpenseCategory;
                    break;


                    case "BlockPeroid":
                    strQuery = LI_BlockPeroid;
                    break;

                case "Designation":
                    strQuery = LI_Designation;
                    break;

                case "ShiftRoster":
                    if (ConditionString != "")
                    {

                        strQuery = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster where " + ConditionString + " order by ShiftRotationMasterName";
                    }
                    else
                    {
                        strQuery = LI_ShiftRoster;
                    }
                    break;

                case "Grade":
                    strQuery = LI_Grade;
                    break;

                case "Team":
                    strQuery = LI_Team;
                    break;

                case "EmploymentType":
                    strQuery = LI_EmploymentType;
                    break;

                case "DeviceLocation":
                    strQuery = LI_DeviceLocation;
                    break;

                case "CanteenItem":
                    strQuery = LI_CanteenItem;
                    break;

                case "Shift":
                    strQuery = LI_Shift;
                    break;

                case "FlexibleShift":
                    if (ConditionString != "")
                    {

                        strQuery = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and ShiftScheduleType='Flexible' and " + ConditionString + " order by ShiftCode";
                    }
                    else
                    {
                        strQuery = LI_FlexibleShift;
                    }
                    break;
            }
            eTime_FillDataTable(strQuery, "", datatable);
            // The All row is inserted at index 0 with ID 0. For Company_SystemUser, its
            // CompanyIsVisible cell is left at the value NewRow gives it.
            if (isAll)
            {
                DataRow dr = datatable.NewRow();
                dr["ID"] = 0;
                dr["NAME"] = "All";
                datatable.Rows.InsertAt(dr, 0);
            }
            // The caller receives the table with any All row already in place.
            return datatable;
        }
        /// <summary>
        /// Returns every row of LI_Employee with no filter, no company narrowing and no placeholder
        /// rows.
        /// </summary>
        public DataTable GetItems_ListBox_Employees()
        {
            DataTable datatable = new DataTable();
            string strQuery = string.Empty;

            // Always uses the same constant as the unfiltered Employee case elsewhere in this
            // class.
            strQuery = LI_Employee;            

            eTime_FillDataTable(strQuery, "", datatable);            
            

            return datatable;
        }

    }
}
