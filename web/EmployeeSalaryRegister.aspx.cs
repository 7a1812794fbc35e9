/*
 * Lets a user choose employee filters and a date range, then downloads that period's attendance
 * logs as a CSV file. On the first load the filter lists are filled for the session user's company
 * ids, the labels are read from appSettings and both dates default to today. On Generate,
 * GetEmployeesIdsDepartmentIds turns the filter controls and the session user into a where
 * expression and gets the matching employee ids. The request is then validated, and all attendance
 * rows come back in one query. One CSV line is built per employee per day, and the file is
 * streamed to the browser. The Session entry "objSystemUser" must hold a SystemUser before any
 * load or generate call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web.UI;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;
public partial class Reports_DeviceLogsMatrixReport : System.Web.UI.Page
{

    #region Page Events

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Labels are set before the lists load, so the "Filter ..." checkbox texts come from
            // configuration on first render.
            SetLableText();
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Both pickers start on today, which passes the date checks in btn_Generate_OnClick as
            // a one-day range.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // The click script disables the button and then fires the postback itself, because a
            // disabled button would not submit the form on its own.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(
                    btn_Generate, null) + ";");
        }
    }
    /// <summary>
    /// this method sets the text of labels according to web.config file
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
    }
    #endregion

    #region Control Events

    /// <summary>
    /// This is Button event to get Report on For Employees according to selected parameters
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // Only index 0, the comma-separated employee ids, is used here.
        string strEmployeesList = GetEmployeesIdsDepartmentIds()[0];
        if (strEmployeesList.EndsWith(","))
        {
            strEmployeesList = strEmployeesList.Remove(strEmployeesList.LastIndexOf(','));
        }
        // An empty list means the filter matched no employee, so nothing is queried.
        if ((strEmployeesList == "") || (strEmployeesList == null))
        {
            MessageBox("No Employee exists");
            return;
        }

        if ((dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date))
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }

        if ((dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date))
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        // Stops when the day difference that CommonFunction.DateDiff computes for the range is
        // above 31.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }

        if (txt_Prefix.Text.Trim() != "")
        {
            if (txt_Prefix.Text.Length != 1)
            {
                MessageBox("Prefix text should be exactly one character long.");
                return;
            }
        }
        // Clears the shared static report parameters before building this export.
        NullifiedGlobalReportParameters();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        // The range covers whole days, from 00:00 on the from date to 23:59 on the to date, for
        // every selected employee.
        string sqlWhereCondition = "Employees.EmployeeId in(" + strEmployeesList + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# order by Employees.EmployeeId,AttendanceDate";
        DataTable dtbl = objDataGridManagement.getDataGridRecordsWithMaxRecords("AttendanceLogs", sqlWhereCondition, 0, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        string strheader = "Depatment,Employee Code,EmployeeName,Date,Present/Absent,Duration,";
        string fulldata = "";
        DateTime d1 = dtp_FromDate.SelectedDate.Value.Date;
        DateTime d2 = dtp_ToDate.SelectedDate.Value.Date;
        IList<string> PunchRecordsCountList = new List<string>();
        IList<int> PunchRecordsCountListint = new List<int>();
        string actulData = "";
        // Dates form the outer loop, so lines are grouped by date and then by the order of ids in
        // strEmployeesList. An employee with no row on a day gets no line for that day.
        for (DateTime i = d1; i <= d2; i = i.AddDays(1))
        {
            foreach (string ss in strEmployeesList.Split(','))
            {
                string strStatus = "";
                string strDuration = "";
                string strPunchRecords = "";
                // Only the first row matching the employee and day is used.
                DataRow drStatus = dtbl.Select("AttendanceDate>='" + i.ToString("yyyy-MM-dd") + " 00:00' and AttendanceDate<='" + i.ToString("yyyy-MM-dd") + " 23:59' and EmployeeId=" + ss).FirstOrDefault();
                if (drStatus != null)
                {
                    strStatus = drStatus["AttStatus"].ToString();
                    // Duration is taken as minutes and shown as hours and minutes; for example,
                    // 495 becomes "08:15".
                    TimeSpan time = TimeSpan.FromMinutes(Convert.ToInt32(drStatus["Duration"].ToString()));
                    strDuration = time.ToString(@"hh\:mm");
                    strPunchRecords = drStatus["PunchRecords"].ToString();
                    // The fixed columns follow the header order: department, code, name, date,
                    // status, duration.
                    actulData = actulData + drStatus["DepartmentSName"].ToString() + "," + drStatus["EmployeeCode"].ToString() + "," + drStatus["EmployeeName"].ToString() + "," + i.ToString("yyyy-MM-dd") + "," + strStatus + "," + strDuration + ",";
                    if (strPunchRecords != "")
                    {
                        string prc = "";
                        foreach (string dss in strPunchRecords.Split(','))
                        {
                            if (!string.IsNullOrWhiteSpace(dss))
                            {
                                // The "(in)" and "(out)" markers are removed so each punch cell
                                // holds only the time.
                                actulData = actulData + dss.ToString().Replace("(in)", "").Replace("(out)", "") + ",";
                                prc = prc + dss.ToString().Replace("(in)", "").Replace("(out)", "") + ",";
                            }
                        }
                        // prc repeats the punch values so the widest punch list can size the
                        // header later.
                        PunchRecordsCountList.Add(prc);
                    }
                    actulData = actulData + Environment.NewLine;
                }
            }
        }
        foreach (string s in PunchRecordsCountList)
        {
            // Every value in prc ends with a comma, so the split count is one more than the number
            // of punches; "09:00,18:00," gives 3.
            PunchRecordsCountListint.Add(s.Split(',').Length);
        }
        // The loop runs up to the largest count minus one, giving one header per punch. Odd
        // positions read "in" and even ones "out", so a largest count of 3 adds "in,out,". With no
        // punch lists, DefaultIfEmpty(0) gives 0 and the loop does not run.
        for (int i = 1; i <= PunchRecordsCountListint.DefaultIfEmpty(0).Max() - 1; i++)
        { if (i % 2 == 0) { strheader = strheader + "out,"; } else strheader = strheader + "in,"; }
        strheader = strheader + "" +  Environment.NewLine;
        fulldata = strheader + actulData;

        // Every export uses its own file name, so two users exporting at once don't share a file.
        string strCsvPath = Server.MapPath("~/FileUpload_PostedFile//") + "EmployeeDeviceLogs_" + Guid.NewGuid().ToString("N") + ".csv";
        // The CSV text is written to the temporary file in one step.
        System.IO.File.WriteAllText(strCsvPath, fulldata);
        dtbl.Dispose();
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + "EmployeeDeviceLogs.csv" + "\"");
        // Passing true reads the file into memory, which lets the next line delete it before the
        // response is sent.
        Response.WriteFile(strCsvPath, true);
        System.IO.File.Delete(strCsvPath);
        Response.End();
        MessageBox("Employee Device Logs Exported Successfully.");
    }
    #endregion
    #region Method
    /// <summary>
    /// This method nullifies global RDLC static parameters
    /// </summary>
    private void NullifiedGlobalReportParameters()
    {
        // Every static report field on GlobalReportViewerClass is set to null so values from an
        // earlier report are not reused.
        GlobalReportViewerClass.objReportParameter = null;
        GlobalReportViewerClass.objReportParameterList = null;
        GlobalReportViewerClass.RpCategoryHeaderText = null;
        GlobalReportViewerClass.RpCompanyHeaderText = null;
        GlobalReportViewerClass.RpDepartmentHeaderText = null;
        GlobalReportViewerClass.RpDesignationHeaderText = null;
        GlobalReportViewerClass.RpEmpCodeHeaderText = null;
        GlobalReportViewerClass.RpEmployeeHeaderText = null;
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = null;
        GlobalReportViewerClass.RpEmpNameHeaderText = null;
        GlobalReportViewerClass.RpGradeHeaderText = null;
        GlobalReportViewerClass.RpTeamHeaderText = null;
        GlobalReportViewerClass.ReportDataSource1 = null;
        GlobalReportViewerClass.ReportDataSource2 = null;
        GlobalReportViewerClass.ReportDataSource3 = null;
    }

    /// <summary>
    /// This method returns the selected EmployeeIds and DepartmentIds
    /// (index 0: employee ids, index 1: department ids)
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        // Only indices 0 and 1 are filled; index 2 stays null.
        string[] empIdsDepartmentIds = new string[3];
        string whereExpr = "";
        string employeeIds = "";
        string departmentIds = "";
        //setting values of search criteria filter
        if (chk_FilterEmployee.Checked)
        {
            // Employee filters are joined inside one parenthesis, and each one ends with " and ".
            whereExpr = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    // Single quotes are doubled so the typed code stays inside the string literal;
                    // the exact box chooses "=" over a "like" contains-match.
                    whereExpr = whereExpr + " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                }
                else
                {
                    whereExpr = whereExpr + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                whereExpr = whereExpr + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
            }
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                whereExpr = whereExpr + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            // An item whose text is "All" means no filter; any other choice filters on the
            // control's text.
            if (drp_Designation.SelectedItem.Text != "All")
            {
                whereExpr = whereExpr + " Designation='" + drp_Designation.Text.Replace("'", "''") + "' and ";
            }
            if (drp_Location.SelectedItem.Text != "All")
            {
                whereExpr = whereExpr + " Location='" + drp_Location.Text.Replace("'", "''") + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                whereExpr = whereExpr + " EmployementType='" + drp_EmploymentType.Text.Replace("'", "''") + "' and ";
            }
            // Closing with "EmployeeId>0" leaves a valid group even when no filter field is set,
            // as in "( EmployeeId>0) and ".
            whereExpr = whereExpr + " EmployeeId>0) and ";
        }

        if (chk_IsFilterDepartment.Checked)
        {
            whereExpr = whereExpr + "DepartmentId in (";
            // Only digits and commas are kept from the hidden field. The trailing "0" closes the
            // list, so "3,5," becomes "DepartmentId in (3,5,0)" and an empty field becomes "in
            // (0)".
            whereExpr = whereExpr + new string((hdn_Departments.Value ?? "").Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
            whereExpr = whereExpr + "0) and ";
        }

        //filter company wise according to logined user
        SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
        if (chk_IsFilterCompany.Checked)
        {
            whereExpr = whereExpr + "CompanyId in (";
            // Company ids from the hidden field are cleaned and closed with "0" in the same way as
            // departments.
            whereExpr = whereExpr + new string((hdn_Companies.Value ?? "").Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
            whereExpr = whereExpr + "0) and ";
        }
        // Non-admin users are always limited to their own company ids, whatever the company
        // checkbox says.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            if (objSystemUser.strCompanyIds != "")
            {
                whereExpr = whereExpr + " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
            }
        }

        // Cuts the expression at its last "and" so it does not end in a dangling conjunction.
        if ((whereExpr != "") && (whereExpr.EndsWith("and ")))
        {
            whereExpr = whereExpr.Remove(whereExpr.LastIndexOf("and"));
        }

        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        // EmployeeManagement fills both id strings through their ref arguments.
        objEmployeeManagement.GetEmployeeIdsDepartmentIds(whereExpr, ref employeeIds, ref departmentIds);

        // Trailing commas are removed so callers get plain comma-separated lists.
        if ((departmentIds != "") && (departmentIds.EndsWith(",")))
        {
            departmentIds = departmentIds.Remove(departmentIds.LastIndexOf(","));
        }
        if ((employeeIds != "") && (employeeIds.EndsWith(",")))
        {
            employeeIds = employeeIds.Remove(employeeIds.LastIndexOf(","));
        }
        empIdsDepartmentIds[0] = employeeIds;
        empIdsDepartmentIds[1] = departmentIds;
        return empIdsDepartmentIds;
    }

    /// <summary>
    /// Each Load method fills one filter control from ListManagement for the session user's company
    /// ids; the list boxes omit a blank item, while the combo boxes include one.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement lstManagement = new ListManagement();
        lstManagement.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds); //Donot include blank and filter
    }
    private void LoadDepartment()
    {
        ListManagement lstManagement = new ListManagement();
        lstManagement.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds); //Donot include blank and filter
    }
    private void LoadCategory()
    {
        ListManagement lstManagement = new ListManagement();
        lstManagement.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false); //Include blank and filter
    }
    private void LoadEmploymentType()
    {
        ListManagement lstManagement = new ListManagement();
        lstManagement.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false); //Include blank and filter
    }
    private void LoadDesignation()
    {
        ListManagement lstManagement = new ListManagement();
        lstManagement.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false); //Include blank and filter
    }
    private void LoadEmployeeLocation()
    {
        ListManagement lstManagement = new ListManagement();
        lstManagement.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false); //Include blank and filter
    }
    /// <summary>
    /// Messages are shown in a page label, not in a browser dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        String csName = "ShowRadWindow";
        // The startup script closes the MonthlyDialog window after the page loads on the client.
        // It then removes its own load handler so the close runs only once.
        String csText = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" + "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), csName, csText, true);
    }
    #endregion
}
