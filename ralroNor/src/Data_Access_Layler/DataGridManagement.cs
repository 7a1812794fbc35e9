/*
 * Maps a grid entity name to a SQL text and a filter expression, then hands both to the inherited
 * eTime_FillDataTable or eTime_FillDataTableWithMaxRecords helpers and returns or fills the
 * resulting DataTable. For a set of entities, when the call runs inside a web request whose
 * session holds a non-admin SystemUser with company ids, a CompanyId IN (...) condition is merged
 * into the caller's filter before the fill. When getDataGridRecords or
 * getDataGridRecordsWithMaxRecords receive a FromDate, they walk the date range month by month.
 * Each month they rewrite the DeviceLogs or AttendanceLogs table name to a per-month name such as
 * DeviceLogs_3_2024 and add that month's rows to the result. AttendanceLogs results are then
 * reduced to one row per EmployeeId and AttendanceDate. The methods keep no state of their own
 * between calls; each call builds its own SQL string, filter and table from the inherited view
 * strings.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using ralroNor.ClassObj;
using eTimeMate;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Inherits from DatabaseGlobal the vw_ SQL strings, the IsWebApplication and DatabaseType
    /// switches and the fill helpers. It declares no fields, so one instance can serve any number
    /// of calls without carrying data from one call to the next.
    /// </summary>
    public class DataGridManagement : eTimeMate.DatabaseGlobal
    {
        #region EntityFeilds MoreInfoWindow

        /// <summary>
        /// Returns a new DataTable for EntityName. The switch picks the SQL and may narrow
        /// FilterExpression by the session user's companies. AttendanceLogs may swap the base
        /// filter depending on a stored setting. A non-empty FromDate adds rows from monthly
        /// tables, and AttendanceLogs rows are deduplicated last. FromDate and ToDate are strings
        /// parsed with Convert.ToDateTime. ToDate is only read when FromDate is non-empty, so it
        /// must then be parseable too. An EntityName that matches no case leaves StrSQL empty, and
        /// that empty text is still passed on to eTime_FillDataTable.
        /// </summary>
        public DataTable getDataGridRecords(string EntityName, string FilterExpression = "", string FromDate = "", string ToDate = "")
        {
            // Set only in the AttendanceLogs path below. It decides two things later: whether the
            // base fill uses the caller's filter, and whether the same-year month loop renames
            // AttendanceLogs to a monthly table.
            bool IsSingleAttTable = false;
            DataTable dt = new DataTable();
            string StrSQL = string.Empty;
            // Matching is exact and case-sensitive, as for any C# string switch, so "employee"
            // does not reach the "Employee" case. Each case only chooses StrSQL and, for the
            // company-scoped cases, rewrites FilterExpression. No case touches the database
            // itself.
            switch (EntityName)
            {
                case "SystemUser": StrSQL = vw_SystemUsers; break;
                case "PreserveEmployeeAttendance": StrSQL = vw_PreserveEmployeeAttendance; break;
                case "PRoll_Month": StrSQL = vw_PRoll_Months; break;
                case "Permission": StrSQL = vw_Permissions; break;
                case "Employees": StrSQL = vw_EmployeesDetails; break;
                case "GeoDistance": StrSQL = vw_GeoDistance; break;
                case "AppChangeLog": StrSQL = vw_AppChangeLog; break;
                case "DeviceOperationLogs": StrSQL = vw_DeviceOperationLogs; break;
                case "VisibleInvisibleOpESS": StrSQL = vw_VisibleInvisibleOpESS; break;
                case "MultiShiftGroup": StrSQL = vw_MultiShiftGroups; break;
                // The first of several company-scoped cases, which share one block shape. Only a
                // non-admin user with at least one company id gets a restriction. Admins, users
                // with an empty CompanyIds list, desktop runs and requests without a session
                // object keep the caller's filter exactly as passed. The column here is the bare
                // CompanyId because this case selects straight from the Companies table.
                case "Company":
                    {
                        string sEntityFilter = "";
                        // When IsWebApplication is true, HttpContext.Current is read before the
                        // Session null check. The call therefore needs a live HTTP request: with
                        // no current context, the .Session access throws NullReferenceException.
                        // When IsWebApplication is false, the whole scoping block is skipped.
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                // The session entry is cast directly, so anything other than a
                                // SystemUser stored under "objSystemUser" throws
                                // InvalidCastException here. The exception is not caught anywhere
                                // in this method.
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                // A user for whom IsAdmin converts to true sees every company. The
                                // same happens for a non-admin whose CompanyIds list is empty,
                                // because the Count check below skips the filter and does not
                                // produce an empty list.
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "CompanyId in (";
                                        // Every id is written as its ToString text followed by a
                                        // comma. The loop therefore always leaves a dangling
                                        // comma, which the closing "0)" below turns into valid
                                        // list syntax.
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        // Closes the list with a final 0. With CompanyIds {3, 7}
                                        // the condition becomes "CompanyId in (3,7,0)". The 0 also
                                        // makes the list well-formed when only one id is present,
                                        // giving "(3,0)".
                                        sEntityFilter += "0)";
                                        // The search runs on a lower-cased copy, so " ORDER BY"
                                        // and " Order By" are found too. The index is the same in
                                        // both strings because ToLower keeps the length for these
                                        // characters. Example: "IsActive=1 order by Name" has "
                                        // order by" at index 10. The insert gives "IsActive=1 and
                                        // CompanyId in (3,7,0) order by Name", so the sort clause
                                        // stays last.
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            // With no sort clause, the company condition is joined
                                            // with " and ". An empty filter takes the condition
                                            // alone, so it never starts with a bare "and". A null
                                            // FilterExpression would already have thrown at the
                                            // ToLower call above.
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        // The company restriction travels only in FilterExpression. This SQL text
                        // itself only limits rows to RecordStatus=1.
                        StrSQL = "Select * from Companies where RecordStatus=1";
                        break;
                    }
                case "Category": StrSQL = "select * from Categories where RecordStatus=1"; break;
                case "CompanyDepartment": StrSQL = vw_Departments; break;
                // Same scoping as Company, but the column is qualified as Companies.CompanyId.
                // That keeps the name unambiguous in the joined employee view text held in
                // vw_Employees.
                case "Employee":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        // The table prefix here must match a table name used
                                        // inside vw_Employees. If that view's text stops naming
                                        // Companies, this condition will no longer bind.
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        // StrSQL is set after the filter work. The filter rewrite does not depend
                        // on which view is chosen, only on the session user.
                        StrSQL = vw_Employees;
                        break;
                    }
                // Payslip employee list, scoped by Companies.CompanyId exactly like the Employee
                // case. The only difference is that the SQL comes from vw_PayslipEmployee.
                case "PayslipEmployee":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        // Uses the same Companies.CompanyId prefix as the Employee
                                        // case, so vw_PayslipEmployee must also expose a Companies
                                        // table or alias.
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_PayslipEmployee;
                        break;
                    }

                   
                // Not company-scoped: the caller's filter is passed through as given.
                case "MultiShiftEmployees": StrSQL = vw_MultiShiftEmployees; break;
                // Report variant of the employee list. It is company-scoped with the
                // Companies.CompanyId prefix and reads vw_Employees_Report.
                case "Employees_Report":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_Employees_Report;
                        break;
                    }
                // Device is not scoped in this method, although getDataGridRecordsWithMaxRecords
                // scopes it by Devices.CompanyId. The two methods can therefore return different
                // device sets for the same non-admin user.
                case "Device": StrSQL = vw_Devices; break;
                case "EmployeesTimeSheet": StrSQL = vw_EmployeesTimeSheet; break;
                case "DeleteEmployeesPushDeviceBio": StrSQL = vw_DeleteEmployeesPushDeviceBios; break;
                
                case "TimeSheetHours": StrSQL = vw_TimeSheetHours; break;
                // DeviceLog, WebDeviceLog, BackupWebDeviceLog and ExportDeviceLogs get their table
                // name rewritten per month in the date loop below. Without a FromDate, only this
                // base view is read.
                case "DeviceLog": StrSQL = vw_DeviceLogs; break;
                case "DailyLOPSettings": StrSQL = vw_DailyLOPSettings; break;
                case "WebDeviceLog": StrSQL = vw_WebDeviceLog; break;
                case "AttCalculation_WebDeviceLog": StrSQL = vw_AttCalculation_WebDeviceLog; break;
                case "CheckDeviceLogs": StrSQL = vw_CheckDeviceLogs; break;
                case "ShiftRoster": StrSQL = vw_ShiftRoster; break;
                case "DeviceCommand": StrSQL = vw_DeviceCommand; break;
                case "ExportDeviceLogs": StrSQL = vw_ExportDeviceLogs; break;
              
                case "CanteenItem": StrSQL = vw_CanteenItem; break;
                case "CanteenTiming": StrSQL = vw_CanteenTimings; break;
                // Biometric records, scoped by Companies.CompanyId. In
                // getDataGridRecordsWithMaxRecords and the ref overload this entity is not scoped.
                case "EmployeesBio":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_EmployeesBios;
                        break;
                    }
                // Scoped through Employees.CompanyId rather than Companies.CompanyId, so the
                // condition applies to the employee's own company column in this view.
                case "EmployeesBiosWithcompanyDepartment":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        // The prefix here is Employees. Example with CompanyIds
                                        // {5}: the result is "Employees.CompanyId in (5,0)".
                                        sEntityFilter = "Employees.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_EmployeesBiosWithcompanyDepartment;
                        break;
                    }
                case "UserInDevice": StrSQL = vw_UserInDevice; break;
                case "BackupWebDeviceLog": StrSQL = vw_BackupWebDeviceLog; break;
                // Scoped through Employees.CompanyId like EmployeesBiosWithcompanyDepartment. The
                // ref overload reads the same view without any company condition.
                case "EmployeesPushDeviceBio":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Employees.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_EmployeesPushDeviceBios;
                        break;
                    }
                case "EmployeesPushUsersFP": StrSQL = vw_EmployeesPushUsersFP; break;
                case "LeaveType": StrSQL = vw_LeaveType; break;
                case "ESS_EmployeeLeaveSummary": StrSQL = vw_ESS_EmployeeLeaveSummary; break;
                case "LeaveTypeFullFinalSettlement": StrSQL = vw_LeaveTypeFullFinalSettlement; break;
                case "Shift": StrSQL = vw_Shift; break;
                case "Holiday": StrSQL = vw_Holidays; break;
                case "EmployeeCompOffBrokerDetails": StrSQL = vw_EmployeeCompOffBrokerDetails; break;
                case "DepartmentShift": StrSQL = vw_DepartmentShift; break;
                case "DepartmentMultiShift": StrSQL = vw_DepartmentMultiShift; break;
                // Employee shift assignments, scoped by Companies.CompanyId. The ref overload maps
                // the same name to the same view unscoped.
                case "EmployeeShift":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_EmployeeShift;
                        break;
                    }
                // Leave entries, scoped by Companies.CompanyId with the same order-by-aware merge.
                case "EmployeeLeaveEntry":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_EmployeeLeaveEntry;
                        break;
                    }
                // The entity name differs from the view field used: this case reads
                // vw_SpecialEntry.
                case "EmployeeSpecialEntry":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_SpecialEntry;
                        break;
                    }
                // Builds the company-scoped filter for attendance. After the switch, that filter
                // may be replaced by "AttendanceLogId=0" for the base fill when IsSingleAttTable
                // is false. In that case the scoped filter only reaches the monthly
                // AttendanceLogs_M_YYYY tables through the date loop.
                case "AttendanceLogs":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        // This view text is also the template that the month loop rewrites, by
                        // replacing every "AttendanceLogs" substring with the monthly table name.
                        StrSQL = vw_AttCalculation_AttendanceLogs;
                        break;
                    }
                // Company-scoped like AttendanceLogs, but it has no monthly renaming and no
                // deduplication. With a FromDate, the loop re-runs this same query once per month
                // and merges each result.
                case "AttendanceLogsAttendanceRegister":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_AttCalculation_AttendanceRegister;
                        break;
                    }
                case "MultiShiftAttendanceLogs1": StrSQL = vw_MultiShiftAttendanceLogs1; break;
                case "MultiShiftAttendanceLogs2": StrSQL = vw_MultiShiftAttendanceLogs2; break;
                case "MultiShiftAttendanceLogs3": StrSQL = vw_MultiShiftAttendanceLogs3; break;
                case "MultiShiftAttendanceLogs4": StrSQL = vw_MultiShiftAttendanceLogs4; break;
                case "ShiftGroup": StrSQL = vw_ShiftGroup; break;
                case "MultiShiftAttendanceLogs5": StrSQL = vw_MultiShiftAttendanceLogs5; break;
                case "MultiShiftAttendanceLogs6": StrSQL = vw_MultiShiftAttendanceLogs6; break;
                case "MultiShiftAttendanceLogs7": StrSQL = vw_MultiShiftAttendanceLogs7; break;
                case "MultiShiftAttendanceLogs8": StrSQL = vw_MultiShiftAttendanceLogs8; break;
                case "MultiShiftAttendanceLogs9": StrSQL = vw_MultiShiftAttendanceLogs9; break;
                case "MultiShiftAttendanceLogs_AttClaculation": StrSQL = vw_MultiShiftAttendanceLogs_AttCalculation; break;
                // Returns multi-shifts with the fixed MultiShiftId condition written into the SQL
                // text. The caller's FilterExpression is still passed on separately.
                case "MultiShift": StrSQL = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3"; break;
                case "AttCalculation_EmployeeDetails": StrSQL = vw_AttCalculation_EmployeeDetails; break;
                case "AttCalculation_EmployeeAuditDetails": StrSQL = vw_AttCalculation_EmployeeAuditDetails; break;
                case "AttCalculation_DepartmentShiftDetails": StrSQL = vw_AttCalculation_DepartmentShiftDetails; break;
                case "AttCalculation_ShiftRotationMasterShiftDetails": StrSQL = vw_AttCalculation_ShiftRotationMasterShiftDetails; break;
                case "AttCalculation_DeviceLogsDetails": StrSQL = vw_AttCalculation_DeviceLogsDetails; break;
                case "AttCalculation_EmployeeLeaveEntry": StrSQL = vw_AttCalculation_EmployeeLeaveEntry; break;
                case "AttCalculation_DeviceDetails": StrSQL = vw_AttCalculation_DeviceDetails; break;
                case "AttCalculation_HolidayDetails": StrSQL = vw_AttCalculation_HolidayDetails; break;
                case "AttCalculation_LeaveTypeDetails": StrSQL = vw_AttCalculation_LeaveTypeDetails; break;
                case "AttCalculation_MasterSettingsDetails": StrSQL = vw_AttCalculation_MasterSettingsDetails; break;
                case "AttCalculation_ShiftDetails": StrSQL = vw_AttCalculation_ShiftDetails; break;
                case "AttCalculation_ShiftGroup": StrSQL = vw_AttCalculation_ShiftGroup; break;
                case "AttCalculation_FlexibleShiftDetails": StrSQL = vw_AttCalculation_FlexibleShiftDetails; break;
                // Uses the same SQL as the Company case, but without any session-based company
                // restriction.
                case "AttCalculation_Companies": StrSQL = "Select * from Companies where RecordStatus=1"; break;
                case "AttCalculation_Departments": StrSQL = vw_AttCalculation_Departments; break;
                // Same SQL as Category, again with no session scoping.
                case "AttCalculation_Categories": StrSQL = "select * from Categories where RecordStatus=1"; break;
                case "AttCalculation_EmployeeShift": StrSQL = vw_AttCalculation_EmployeeShift; break;
                // Identical SQL to the MultiShift case; only the entity name differs.
                case "MultiShift_AttCalculation": StrSQL = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3"; break;
                case "EmploymentStatus": StrSQL = vw_EmploymentStatus; break;
                case "MultiShiftEmployeeShift": StrSQL = vw_MultiShiftEmployeeShift; break;
                case "MessageLogs": StrSQL = vw_MessageLogs; break;
                case "EmployeeLeaveCreditHistory": StrSQL = vw_EmployeeLeaveCreditHistory; break;
                case "EmployeeNoPunchSMSDetails": StrSQL = vw_EmployeeNoPunchSMSDetails; break;
                case "EmployeeHistory": StrSQL = vw_EmployeeHistory; break;

                // Braced block with the same effect as the one-line cases.
                case "LeaveTypeHistory":
                    {
                        StrSQL = vw_LeaveTypeHistory;
                        break;
                    }
                    

            }
            // Every entity except AttendanceLogs is filled straight away with the possibly scoped
            // filter. AttendanceLogs first consults a stored setting to choose between a single
            // table and per-month tables.
            if (EntityName != "AttendanceLogs")
            {
                eTime_FillDataTable(StrSQL, FilterExpression, dt);
            }
            else
                
            {
                
                // A new SettingsManagement is created per call, so the setting is re-read each
                // time AttendanceLogs is requested.
                SettingsManagement ObjSettings = new SettingsManagement();
                try
                {
                    string sSettingValue = "";
                    // Only the exact string "1" turns the flag on. Any other value, including
                    // "true" or an empty result, leaves per-month mode in force. An exception from
                    // the read is swallowed, which also leaves the flag false.
                    sSettingValue = ObjSettings.GetSettingsScaler("MasterSettings", "IsSingleAttTable");
                    if (sSettingValue == "1")
                        IsSingleAttTable = true;
                }
                catch (Exception ex)
                { }
                // In per-month mode the base fill uses the fixed condition AttendanceLogId=0 in
                // place of the caller's filter and any company condition. Rows matching the
                // caller's filter then come only from the monthly tables. Without a FromDate, that
                // means only rows satisfying AttendanceLogId=0 can come back.
                if (!IsSingleAttTable)
                    eTime_FillDataTable(StrSQL, "AttendanceLogId=0", dt);
                else
                    eTime_FillDataTable(StrSQL, FilterExpression, dt);
            }

            #region 
            // Only a non-empty FromDate starts the monthly pass. ToDate is then parsed too, and an
            // empty or unparseable ToDate makes Convert.ToDateTime throw before any month is read.
            // If ToDate's year is earlier than FromDate's, neither branch runs and only the base
            // fill remains.
            if (FromDate != "")
            {
                DateTime dtFromDate = Convert.ToDateTime(FromDate);
                DateTime dtToDate = Convert.ToDateTime(ToDate);
               // Each month starts its rename from this saved copy. Renaming the already-renamed
               // text would stack suffixes: "DeviceLogs_3_2024" would become
               // "DeviceLogs_4_2024_3_2024" on the next month.
               string sFilterExpression = FilterExpression;
                // Same-year range: the loop is driven by month numbers alone.
                if (dtFromDate.Year == dtToDate.Year)
                {
                    // Example: 2024-03-15 to 2024-05-02 visits months 3, 4 and 5. AddMonths keeps
                    // the day where it can, and only Month and Year are read. If the from month is
                    // later than the to month, the loop body never runs.
                    for (; dtFromDate.Month <= dtToDate.Month; dtFromDate = dtFromDate.AddMonths(1))
                    {
                        if (dtFromDate.Month > dtToDate.Month)
                            break;
                        // This guard is what stops a December range. From 2024-11 to 2024-12,
                        // AddMonths yields 2025-01. Month 1 is not greater than 12, so the loop
                        // condition still holds, and the year check here is what ends the loop.
                        if (dtFromDate.Year > dtToDate.Year)
                            break;
                        if (dtFromDate.Year != dtToDate.Year)
                            break;
                        try
                        {


                            // A fresh table per month keeps one month's rows from being merged
                            // again on the next iteration.
                            DataTable ResDT = new DataTable();
                            // Example: March 2024 gives "DeviceLogs_3_2024". The month is not
                            // zero-padded and the year comes last. Replace is ordinal and
                            // case-sensitive and changes every "DeviceLogs" substring in both the
                            // SQL and the filter, including any inside longer names.
                            if (EntityName == "DeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_DeviceLogs.Replace("DeviceLogs", DbName);
                                FilterExpression = sFilterExpression.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_WebDeviceLog.Replace("DeviceLogs", DbName);
                                FilterExpression = sFilterExpression.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "BackupWebDeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_BackupWebDeviceLog.Replace("DeviceLogs", DbName);
                                FilterExpression = sFilterExpression.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "ExportDeviceLogs")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_ExportDeviceLogs.Replace("DeviceLogs", DbName);
                                FilterExpression = sFilterExpression.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "AttendanceLogs" && !IsSingleAttTable)
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "AttendanceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", DbName);
                                FilterExpression = sFilterExpression.Replace("AttendanceLogs", DbName);
                            }
                            // For any entity not renamed above, StrSQL and FilterExpression still
                            // hold whatever they last held. The same query therefore runs once per
                            // month, and its rows are merged again each time.
                            eTime_FillDataTable(StrSQL, FilterExpression, ResDT);
                            if (ResDT.Rows.Count > 0)
                            {
                                // Merge is skipped for empty months. A non-empty result is merged
                                // into dt, the table filled before the loop.
                                dt.Merge(ResDT);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing month, for example one whose monthly table is missing, is
                            // caught here so the loop moves on to the next month. WriteLog3 has an
                            // empty body, so the message is dropped.
                            string errmsg = ex.Message;
                            WriteLog3(errmsg);

                        }
                    }

                }
                else if (dtToDate.Year > dtFromDate.Year)
                {
                    // Cross-year range: earlier years pass on the year test, and the final year
                    // passes on the month test. Example: 2023-11 to 2024-02 visits Nov, Dec, Jan
                    // and Feb. At March 2024 the year equals the to year and 3 is greater than 2,
                    // so the loop ends.
                    for (; dtFromDate.Year < dtToDate.Year || dtFromDate.Month <= dtToDate.Month; dtFromDate = dtFromDate.AddMonths(1))
                    {
                        // Stops once the walk passes into a year after ToDate's year. Within the
                        // loop condition this cannot happen without the month test also failing,
                        // so it only backs up that condition.
                        if (dtToDate.Year < dtFromDate.Year)
                            break;
                        try
                        {


                            DataTable ResDT = new DataTable();
                            if (EntityName == "DeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_DeviceLogs.Replace("DeviceLogs", DbName);
                                FilterExpression = sFilterExpression.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_WebDeviceLog.Replace("DeviceLogs", DbName);
                                FilterExpression = sFilterExpression.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "BackupWebDeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_BackupWebDeviceLog.Replace("DeviceLogs", DbName);
                                FilterExpression = sFilterExpression.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "ExportDeviceLogs")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_ExportDeviceLogs.Replace("DeviceLogs", DbName);
                                FilterExpression = sFilterExpression.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "AttendanceLogs")
                            {
                                    int Month = dtFromDate.Month;
                                    int Year = dtFromDate.Year;
                                    string DbName = "AttendanceLogs" + "_" + Month + "_" + Year;
                                    StrSQL = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", DbName);
                                    FilterExpression = sFilterExpression.Replace("AttendanceLogs", DbName);
                            }
                            // Same monthly fill, merge and error handling as the same-year branch;
                            // only the loop bounds differ.
                            eTime_FillDataTable(StrSQL, FilterExpression, ResDT);
                            if (ResDT.Rows.Count > 0)
                            {
                                dt.Merge(ResDT);
                            }
                        }
                        catch (Exception ex)
                        {
                            string errmsg = ex.Message;
                            WriteLog3(errmsg);

                        }
                    }
                }

            }
            #endregion
            // Attendance rows can arrive from both the base fill and several monthly fills. Here
            // they are collapsed to the first row met for each EmployeeId and AttendanceDate pair,
            // which is the order in which they entered dt.
            if (EntityName == "AttendanceLogs")
            {
                // CopyToDataTable throws InvalidOperationException on an empty sequence, so the
                // grouping only runs when rows exist. A non-empty table always yields at least one
                // group.
                if (dt.Rows.Count > 0)
                {
                    // The Oracle path reads EmployeeId as decimal, the type Field<T> must match
                    // exactly. A DBNull in EmployeeId or AttendanceDate throws here, because
                    // neither is a nullable type, and nothing in this method catches it.
                    if (DatabaseGlobal.DatabaseType == "Oracle")
                    {
                        dt = dt.AsEnumerable()
                            .GroupBy(row => new
                            {
                                EmployeeId = row.Field<decimal>("EmployeeId"),

                                AttendanceDate = row.Field<DateTime>("AttendanceDate"),

                            })

                            .Select(g => g.First()).CopyToDataTable();
                    }
                    else
                    {
                       

                        // Other databases group on the raw column objects. The anonymous key
                        // compares them with Equals, so boxed values of the same type and value
                        // match, and DBNull keys group together instead of throwing.
                        dt = dt.AsEnumerable()
                            .GroupBy(row => new
                                {
                                    EmployeeId = row["EmployeeId"],

                                    AttendanceDate = row["AttendanceDate"],

                                })
                            .Select(g => g.First()).CopyToDataTable();
                    }
                }
            }



            // Returns dt, which may now be a new table built by CopyToDataTable rather than the
            // one created at the top.
            return dt;
        }
        /// <summary>
        /// Receives error messages from the month loops and the deduplication. Its body is empty,
        /// so nothing is stored or shown.
        /// </summary>
        void WriteLog3(string Error)
        {
        }
        /// <summary>
        /// Variant that passes MaxRecords to eTime_FillDataTableWithMaxRecords for the base query
        /// only. The monthly fills in the date walk use eTime_FillDataTable with no limit, so the
        /// returned row count can exceed MaxRecords. The entity set and which entities are
        /// company-scoped differ from getDataGridRecords. There is also no IsSingleAttTable check:
        /// AttendanceLogs always uses the caller's filter on the base view and renames in both loop
        /// branches.
        /// </summary>
        public DataTable getDataGridRecordsWithMaxRecords(string EntityName, string FilterExpression, int MaxRecords, string FromDate = "", string ToDate = "")
        {
            DataTable dt = new DataTable();
            string StrSQL = string.Empty;
            switch (EntityName)
            {
                case "SystemUser": StrSQL = vw_SystemUsers; break;
                case "ApprovalWorkFlow": StrSQL = vw_ApprovalWorkFlow; break;
                case "EmployeeLeaveManualEntry": StrSQL = vw_EmployeeLeaveManualEntry; break;
                case "EmployeeReportingManager": StrSQL = vw_EmployeeReportingManagers; break;
                case "EmployeeTransfer": StrSQL = vw_EmployeeTransfer; break;
                case "RoleGroup": StrSQL = vw_RoleGroup; break;
                case "OveEmpLeavesBalance": StrSQL = vw_OveEmpLeavesBalance; break;
                case "PreserveEmployeeAttendance": StrSQL = vw_PreserveEmployeeAttendance; break;
                case "EmployeeFinalSettlementDetails": StrSQL = vw_EmployeeFinalSettlementDetails; break;
                case "Permission": StrSQL = vw_Permissions; break;
                case "DeleteEmployeesPushDeviceBio": StrSQL = vw_DeleteEmployeesPushDeviceBios; break;
                case "DailyLOPSettings": StrSQL = vw_DailyLOPSettings; break;
             
                // Scoped through Employees.CompanyId, with the same order-by-aware merge as in
                // getDataGridRecords.
                case "EmployeesBiosWithcompanyDepartment":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Employees.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_EmployeesBiosWithcompanyDepartment;
                        break;
                    }
                // Company scoping here joins the condition with " and " at the end of the filter
                // without looking for an order by clause. This differs from the Company case in
                // getDataGridRecords.
                case "Company":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                                // Example: a filter "Name like 'A%' order by Name"
                                                // becomes "Name like 'A%' order by Name and
                                                // CompanyId in (3,7,0)". The condition lands after
                                                // the sort clause. An empty filter becomes the
                                                // condition alone.
                                                FilterExpression = FilterExpression != "" ? FilterExpression + " and " + sEntityFilter : sEntityFilter;
                                    }
                                }
                            }
                        }
                        StrSQL = "Select * from Companies where RecordStatus=1";
                        break;
                    }
                case "Category": StrSQL = "select * from Categories where RecordStatus=1"; break;
                // Designation, Location, Customer, Project, JobTitle, Vacancy, Candidate and the
                // training and document entities are only mapped in this method. The other
                // getDataGridRecords overloads leave StrSQL empty for them.
                case "Designation": StrSQL = vw_Designation; break;
                case "Location": StrSQL = vw_Location; break;
                case "Department": StrSQL = vw_Departments; break;
                case "PRoll_Month": StrSQL = vw_PRoll_Months; break;
                case "HolidayGroup": StrSQL = vw_HolidayGroup; break;
                case "EmploymentStatus": StrSQL = vw_EmploymentStatus; break;
                case "LeaveAllotmentByCategory": StrSQL = vw_LeaveAllotmentByCategory; break;
                case "MultiShiftGroup": StrSQL = vw_MultiShiftGroups; break;
                case "ShiftGroup": StrSQL = vw_ShiftGroup; break;
                case "AttCalculation_EmployeeAuditDetails": StrSQL = vw_AttCalculation_EmployeeAuditDetails; break;
                case "Customer": StrSQL = vw_Customers; break;
                case "Project": StrSQL = vw_Projects; break;
                case "JobTitle": StrSQL = vw_JobTitle; break;
                case "Vacancy": StrSQL = vw_Vacancy; break;
                case "Candidate": StrSQL = vw_Candidate; break;
                case "EmployeesTimeSheet": StrSQL = vw_EmployeesTimeSheet; break;
                case "TimeSheetHours": StrSQL = vw_TimeSheetHours; break;
                case "Training": StrSQL = vw_Training; break;
                case "EmployeeDocuments": StrSQL = vw_EmployeeDocuments; break;
                case "EmployeeTraining": StrSQL = vw_EmployeeTraining; break;
                // Employee list scoped by Companies.CompanyId, inserting before " order by" when
                // present.
                case "Employee":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_Employees;
                        break;
                    }
                case "EmployeeFamilyMember": StrSQL = vw_EmployeeFamilyMembers; break;
                case "EmployeeAuditLogs": StrSQL = vw_AuditLogDetails; break;
                // In this method Device is company-scoped through Devices.CompanyId. The other
                // overloads return devices unscoped.
                case "Device":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        // The Devices prefix must match a table or alias named in
                                        // vw_Devices for the condition to bind.
                                        sEntityFilter = "Devices.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_Devices;
                        break;
                    }
                case "SearchDeviceUser": StrSQL = vw_SearchDeviceUsers; break;
                case "DeviceLog": StrSQL = vw_DeviceLogs; break;
                case "WebDeviceLog": StrSQL = vw_WebDeviceLog; break;
                case "BackupWebDeviceLog": StrSQL = vw_BackupWebDeviceLog; break;
                // This case reads vw_DeviceCommands, while the other overloads read
                // vw_DeviceCommand for the same entity name. The two fields are separate inherited
                // strings.
                case "DeviceCommand": StrSQL = vw_DeviceCommands; break;
             
                case "CanteenItem": StrSQL = vw_CanteenItem; break;
                case "CanteenTiming": StrSQL = vw_CanteenTimings; break;
                // Unscoped here, while getDataGridRecords scopes EmployeesBio by
                // Companies.CompanyId.
                case "EmployeesBio": StrSQL = vw_EmployeesBios; break;
                case "LeaveType": StrSQL = vw_LeaveType; break;
                case "Shift": StrSQL = vw_Shift; break;
                case "MultiShift": StrSQL = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3"; break;
                case "MultiShift_AttCalculation": StrSQL = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3"; break;
                case "MultiShiftEmployeeShift": StrSQL = vw_MultiShiftEmployeeShift; break;
                case "DepartmentMultiShift": StrSQL = vw_DepartmentMultiShift; break;
                case "ShiftRoster": StrSQL = vw_ShiftRoster; break;
                case "Holiday": StrSQL = vw_Holidays; break;
                case "DepartmentShift": StrSQL = vw_DepartmentShift; break;
                // Employee shifts scoped by Companies.CompanyId, as in getDataGridRecords.
                case "EmployeeShift":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_EmployeeShift;
                        break;
                    }
                // Leave entries scoped by Companies.CompanyId.
                case "EmployeeLeaveEntry":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_EmployeeLeaveEntry;
                        break;
                    }
                // Comp-off requests are only mapped in this method and are not company-scoped.
                case "EmployeeCompOffRequest": StrSQL = vw_EmployeeCompOffRequest; break;

                // Special entries scoped by Companies.CompanyId, reading vw_SpecialEntry.
                case "EmployeeSpecialEntry":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_SpecialEntry;
                        break;
                    }
                // Attendance scoped by Companies.CompanyId. Here the base fill keeps this scoped
                // filter, because this method has no AttendanceLogId=0 substitution.
                case "AttendanceLogs":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_AttCalculation_AttendanceLogs;
                        break;
                    }
                // Grid display view for attendance. It is renamed per month in the date walk like
                // AttendanceLogs but is not deduplicated afterwards.
                case "AttendanceLogsGridDisplay": StrSQL = vw_AttendanceLogsGridDisplay; break;
                case "MessageLogs": StrSQL = vw_MessageLogs; break;
                case "EmployeeLeaveCreditHistory": StrSQL = vw_EmployeeLeaveCreditHistory; break;
                case "MultiShiftEmployees": StrSQL = vw_MultiShiftEmployees; break;
                case "EmployeeHistory": StrSQL = vw_EmployeeHistory; break;
                case "LeaveTypeHistory":
                    {
                        StrSQL = vw_LeaveTypeHistory;
                        break;
                    }
            }
            // The limit applies only to this base query. Rows added in the monthly walk below are
            // not counted against MaxRecords.
            eTime_FillDataTableWithMaxRecords(StrSQL, FilterExpression, dt, MaxRecords);
           
            #region
            if (FromDate != "")
            {
                // Saved before the loops so that each month's AttendanceLogs rename starts from
                // the unrenamed text.
                string sFilterExpression = FilterExpression;
                DateTime dtFromDate = Convert.ToDateTime(FromDate);
                DateTime dtToDate = Convert.ToDateTime(ToDate);
                if (dtFromDate.Year == dtToDate.Year)
                {
                    // Same month walk as in getDataGridRecords. The year guard below ends a range
                    // reaching December once AddMonths rolls into January.
                    for (; dtFromDate.Month <= dtToDate.Month; dtFromDate = dtFromDate.AddMonths(1))
                    {
                        if (dtFromDate.Month > dtToDate.Month)
                            break;
                        if (dtFromDate.Year > dtToDate.Year)
                            break;
                        if (dtFromDate.Year != dtToDate.Year)
                            break;
                        try
                        {

                            DataTable ResDT = new DataTable();
                            // The device-log entities rename only StrSQL here and keep the
                            // unrenamed FilterExpression. A filter naming DeviceLogs explicitly
                            // would still point at the base table name inside each monthly query.
                            if (EntityName == "DeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_DeviceLogs.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_WebDeviceLog.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "BackupWebDeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_BackupWebDeviceLog.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "AttendanceLogs")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "AttendanceLogs" + "_" + Month + "_" + Year;
                                FilterExpression = sFilterExpression.Replace("AttendanceLogs", DbName);
                                StrSQL = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", DbName);
                            }
                            else if (EntityName == "AttendanceLogsGridDisplay")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "AttendanceLogs" + "_" + Month + "_" + Year;
                                FilterExpression = sFilterExpression.Replace("AttendanceLogs", DbName);
                                StrSQL = vw_AttendanceLogsGridDisplay.Replace("AttendanceLogs", DbName);
                            }
                            // Any entity without a rename branch re-runs the base StrSQL with the
                            // current FilterExpression every month, now without the MaxRecords
                            // limit.
                            eTime_FillDataTable(StrSQL, FilterExpression, ResDT);
                            // Rows are copied one at a time with ImportRow, where
                            // getDataGridRecords uses Merge. An empty month simply adds nothing.
                            foreach (DataRow row in ResDT.Rows)
                            {
                                dt.ImportRow(row);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message goes to WriteLog3, whose body is empty, and the walk
                            // continues with the next month.
                            WriteLog3(ex.Message);
                        }
                    }

                }
                else if (dtToDate.Year > dtFromDate.Year)
                {
                    // Same cross-year walk as in getDataGridRecords. Example: 2023-12 to 2024-01
                    // visits Dec 2023 and Jan 2024, then stops at Feb 2024.
                    for (; dtFromDate.Year < dtToDate.Year || dtFromDate.Month <= dtToDate.Month; dtFromDate = dtFromDate.AddMonths(1))
                    {
                        if (dtToDate.Year < dtFromDate.Year)
                            break;
                        try
                        {

                            DataTable ResDT = new DataTable();
                            if (EntityName == "DeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_DeviceLogs.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_WebDeviceLog.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "BackupWebDeviceLog")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "DeviceLogs" + "_" + Month + "_" + Year;
                                StrSQL = vw_BackupWebDeviceLog.Replace("DeviceLogs", DbName);
                            }
                            else if (EntityName == "AttendanceLogs")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "AttendanceLogs" + "_" + Month + "_" + Year;
                                FilterExpression = sFilterExpression.Replace("AttendanceLogs", DbName);
                                StrSQL = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", DbName);
                            }
                            else if (EntityName == "AttendanceLogsGridDisplay")
                            {
                                int Month = dtFromDate.Month;
                                int Year = dtFromDate.Year;
                                string DbName = "AttendanceLogs" + "_" + Month + "_" + Year;
                                FilterExpression = sFilterExpression.Replace("AttendanceLogs", DbName);
                                StrSQL = vw_AttendanceLogsGridDisplay.Replace("AttendanceLogs", DbName);
                            }
                            eTime_FillDataTable(StrSQL, FilterExpression, ResDT);
                            foreach (DataRow row in ResDT.Rows)
                            {
                                dt.ImportRow(row);
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteLog3(ex.Message);
                        }
                    }

                }
            }
            #endregion
            // Unlike getDataGridRecords, the deduplication is wrapped in a try. A failure leaves
            // dt as filled, with possible duplicates, instead of propagating.
            try
            {
                if (EntityName == "AttendanceLogs")
                {
                    if (dt.Rows.Count > 0)
                    {
                        if (DatabaseGlobal.DatabaseType == "Oracle")
                        {
                            // Oracle path, identical to getDataGridRecords: EmployeeId must be
                            // stored as decimal.
                            dt = dt.AsEnumerable()
                            .GroupBy(row => new
                            {
                                EmployeeId = row.Field<decimal>("EmployeeId"),

                                AttendanceDate = row.Field<DateTime>("AttendanceDate"),

                            })

                            .Select(g => g.First()).CopyToDataTable();
                        }
                        else
                        {
                            // The non-Oracle path reads EmployeeId with Field<int>, where
                            // getDataGridRecords compares raw objects. A column of any other type,
                            // or a DBNull value, throws InvalidCastException. The catch then
                            // returns the undeduplicated table.
                            dt = dt.AsEnumerable()
                           .GroupBy(row => new
                           {
                               EmployeeId = row.Field<int>("EmployeeId"),

                               AttendanceDate = row.Field<DateTime>("AttendanceDate"),

                           })
                           .Select(g => g.First()).CopyToDataTable();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog3(ex.Message);	
            }
            // dt is either the deduplicated copy or, if grouping was skipped or failed, the table
            // as filled.
            return dt;
        }

        /// <summary>
        /// Fills the caller's table through the ref parameter instead of returning one. It takes no
        /// date range, reads no settings and does no deduplication, so AttendanceLogs here means
        /// only the base view with the scoped filter. Its entity list is smaller than the other
        /// overloads'. Several names mapped elsewhere, such as GeoDistance or Designation, fall
        /// through with an empty StrSQL.
        /// </summary>
        public void getDataGridRecords(string EntityName, string FilterExpression, ref DataTable objDataTable)
        {


            string StrSQL = string.Empty;
            switch (EntityName)
            {
                case "SystemUser": StrSQL = vw_SystemUsers; break;
                case "PRoll_Month": StrSQL = vw_PRoll_Months; break;
                case "PreserveEmployeeAttendance": StrSQL = vw_PreserveEmployeeAttendance; break;
                case "DeleteEmployeesPushDeviceBio": StrSQL = vw_DeleteEmployeesPushDeviceBios; break;
                case "Permission": StrSQL = vw_Permissions; break;
                case "DailyLOPSettings": StrSQL = vw_DailyLOPSettings; break;
                // Company scoping appends at the end without checking for a sort clause, the same
                // as in getDataGridRecordsWithMaxRecords.
                case "Company":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        FilterExpression = FilterExpression != "" ? FilterExpression + " and " + sEntityFilter : sEntityFilter;
                                    }
                                }
                            }
                        }
                        StrSQL = "Select * from Companies where RecordStatus=1";
                        break;
                    }
                // Scoped through Employees.CompanyId, with the order-by-aware insert.
                case "EmployeesBiosWithcompanyDepartment":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Employees.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_EmployeesBiosWithcompanyDepartment;
                        break;
                    }
                case "Category": StrSQL = "select * from Categories where RecordStatus=1"; break;
                case "EmploymentStatus": StrSQL = vw_EmploymentStatus; break;
                case "CompanyDepartment": StrSQL = vw_Departments; break;
                case "MultiShiftGroup": StrSQL = vw_MultiShiftGroups; break;
                // Employee scoping in this overload recognises only one exact sort clause, not any
                // " order by".
                case "Employee":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        // The match is case-sensitive and literal. Example:
                                        // "IsActive=1 order by StringCode asc, NumericCode asc"
                                        // becomes "IsActive=1  and Companies.CompanyId in (3,7,0)
                                        // order by StringCode asc, NumericCode asc". Any other
                                        // sort clause gets the condition appended after it.
                                        if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                                            FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + sEntityFilter + " order by StringCode asc, NumericCode asc");
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_Employees;
                        break;
                    }
                case "AttCalculation_EmployeeAuditDetails": StrSQL = vw_AttCalculation_EmployeeAuditDetails; break;
                case "EmployeeFamilyMember": StrSQL = vw_EmployeeFamilyMembers; break;
                // Report employees scoped by Companies.CompanyId with the general " order by"
                // insert.
                case "Employees_Report":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_Employees_Report;
                        break;
                    }
                // Device, EmployeesBio, EmployeesPushDeviceBio, EmployeeShift, EmployeeLeaveEntry
                // and EmployeeSpecialEntry are unscoped in this overload, although
                // getDataGridRecords scopes them.
                case "Device": StrSQL = vw_Devices; break;
                case "DeviceLog": StrSQL = vw_DeviceLogs; break;
                case "DeviceCommand": StrSQL = vw_DeviceCommand; break;
                case "MultiShift": StrSQL = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3"; break;
                case "ExportDeviceLogs": StrSQL = vw_ExportDeviceLogs; break;
            
                case "CanteenItem": StrSQL = vw_CanteenItem; break;
                case "CanteenTiming": StrSQL = vw_CanteenTimings; break;
                case "EmployeesBio": StrSQL = vw_EmployeesBios; break;
                case "EmployeesPushDeviceBio": StrSQL = vw_EmployeesPushDeviceBios; break;
                case "LeaveType": StrSQL = vw_LeaveType; break;
                case "Shift": StrSQL = vw_Shift; break;
                // AttendanceLogShift is mapped only in this overload.
                case "AttendanceLogShift": StrSQL = vw_AttendanceLogShift; break;

                case "Holiday": StrSQL = vw_Holidays; break;
                case "DepartmentShift": StrSQL = vw_DepartmentShift; break;
                case "EmployeeShift": StrSQL = vw_EmployeeShift; break;

                case "EmployeeLeaveEntry": StrSQL = vw_EmployeeLeaveEntry; break;
                case "EmployeeSpecialEntry": StrSQL = vw_SpecialEntry; break;
                // Scoped by Companies.CompanyId. Since this overload has no month walk, only the
                // base attendance view is read.
                case "AttendanceLogs":
                    {
                        string sEntityFilter = "";
                        if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session != null)
                        {
                            if (System.Web.HttpContext.Current.Session["objSystemUser"] != null)
                            {
                                SystemUser objSysUsers = (ralroNor.ClassObj.SystemUser)(System.Web.HttpContext.Current.Session["objSystemUser"]);
                                if (Convert.ToBoolean(objSysUsers.IsAdmin) == false)
                                {
                                    if (objSysUsers.CompanyIds.Count > 0)
                                    {
                                        sEntityFilter = "Companies.CompanyId in (";
                                        foreach (object _loopVariable in objSysUsers.CompanyIds)
                                        {
                                            object um = _loopVariable;
                                            sEntityFilter = sEntityFilter + um.ToString() + ",";
                                        }
                                        sEntityFilter += "0)";
                                        if ((FilterExpression.ToLower().IndexOf(" order by") >= 0))
                                        {
                                            int ndx = FilterExpression.ToLower().IndexOf(" order by");
                                            FilterExpression = FilterExpression.Insert(ndx, " and " + sEntityFilter);
                                        }
                                        else
                                        {
                                            if (FilterExpression != "")
                                                FilterExpression = FilterExpression + " and " + sEntityFilter;
                                            else
                                                FilterExpression = sEntityFilter;
                                        }
                                    }
                                }
                            }
                        }
                        StrSQL = vw_AttCalculation_AttendanceLogs;
                        break;
                    }
                case "AttCalculation_EmployeeDetails": StrSQL = vw_AttCalculation_EmployeeDetails; break;
                case "AttCalculation_DepartmentShiftDetails": StrSQL = vw_AttCalculation_DepartmentShiftDetails; break;
                case "AttCalculation_ShiftRotationMasterShiftDetails": StrSQL = vw_AttCalculation_ShiftRotationMasterShiftDetails; break;
                case "AttCalculation_DeviceLogsDetails": StrSQL = vw_AttCalculation_DeviceLogsDetails; break;
                case "AttCalculation_EmployeeLeaveEntry": StrSQL = vw_AttCalculation_EmployeeLeaveEntry; break;
                case "AttCalculation_DeviceDetails": StrSQL = vw_AttCalculation_DeviceDetails; break;
                case "AttCalculation_HolidayDetails": StrSQL = vw_AttCalculation_HolidayDetails; break;
                case "AttCalculation_LeaveTypeDetails": StrSQL = vw_AttCalculation_LeaveTypeDetails; break;
                case "AttCalculation_MasterSettingsDetails": StrSQL = vw_AttCalculation_MasterSettingsDetails; break;
                case "AttCalculation_ShiftDetails": StrSQL = vw_AttCalculation_ShiftDetails; break;
                case "AttCalculation_Companies": StrSQL = "Select * from Companies where RecordStatus=1"; break;
                case "AttCalculation_Departments": StrSQL = vw_AttCalculation_Departments; break;
                case "AttCalculation_Categories": StrSQL = "select * from Categories where RecordStatus=1"; break;
                case "AttCalculation_EmployeeShift": StrSQL = vw_AttCalculation_EmployeeShift; break;
                case "EmployeeHistory": StrSQL = vw_EmployeeHistory; break;
                case "LeaveTypeHistory":
                    {
                        StrSQL = vw_LeaveTypeHistory;
                        break;
                    }
            }
            // Fills the table the caller passed in. An unmatched EntityName passes an empty StrSQL
            // to eTime_FillDataTable.
            eTime_FillDataTable(StrSQL, FilterExpression, objDataTable);

        }

        /// <summary>
        /// Passes caller-built SQL with an empty filter, filling the caller's table. No entity
        /// mapping or company scoping is applied.
        /// </summary>
        public void getDataGridRecordsWithSQL(string strSQL, ref DataTable objDataTable)
        {
            eTime_FillDataTable(strSQL, "", objDataTable);
        }
        /// <summary>
        /// Same as the ref overload but creates and returns a fresh DataTable, so the caller gets a
        /// table holding only this query's result.
        /// </summary>
        public DataTable getDataGridRecordsWithSQL(string strSQL)
        {
            DataTable objDataTable = new DataTable();
            eTime_FillDataTable(strSQL, "", objDataTable);
            return objDataTable;
        }
        #endregion
    }
}
