/*
 * Sets up the page's report viewer on its first load, using the values that other code stores in
 * the static GlobalReportViewerClass. Page_Load maps ReportName to an RDLC definition path and may
 * switch it to a department or location variant. It then binds up to two data sources and collects
 * the header and filter parameters, applying them after the path is fixed.
 * NullifiedGlobalReportParameters clears most of those static values. CheclLoginUserPermission
 * shows or hides the viewer's find box from the session user's permission ids. GenerateReport
 * renders the same local report to bytes and sends them as a file download.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor.ClassObj;
using Microsoft.Reporting.WebForms;

public class Reports_ReportViewer : System.Web.UI.Page
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    /// <summary>
    /// Viewer control declared in the page markup; all report configuration below goes through its
    /// LocalReport.
    /// </summary>
    protected Microsoft.Reporting.WebForms.ReportViewer ReportViewer1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Only reads GlobalReportViewerClass, so the report name, data sources and parameters must be
    /// stored there before this page is requested. Because those members are static, they hold
    /// process-wide values, and this load sees whatever was stored there last.
    /// </summary>
    protected void Page_Load(Object sender, EventArgs e)
    {
        // Setup runs only on the first request. Postbacks from the viewer skip the switch and the
        // parameter code, so changes made to GlobalReportViewerClass after that first request do
        // not reach this viewer.
        if (!IsPostBack)
        {
            // The switch has no default branch. A ReportName that matches no case leaves
            // ReportPath unchanged here, and the later steps still run against whatever path the
            // viewer already has.
            switch (GlobalReportViewerClass.ReportName)
            {
                case "Daily Basic Attendance Report":
                    // Server.MapPath with a bare file name resolves it relative to the folder of
                    // the requested page, so these .rdlc files are expected to sit beside it.
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_BasicReport.rdlc");
                    break;

                case "Daily Detailed Attendance Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_DetailedReport.rdlc");
                    break;

                case "Daily Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_SummaryReport.rdlc");
                    break;

                case "Daily Detailed Summary Report":
                    // The case label and the file name differ here, so the displayed name "Daily
                    // Detailed Summary Report" loads WorkDurationReport.rdlc.
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"WorkDurationReport.rdlc");
                    break;

                case "In Out Duration Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"EmployeeInOutDuration.rdlc");
                    break;
                    
                case "In Out Punch Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_InOutPunchReport.rdlc");
                    break;

                // EMPLOYEE WISE
                case "Daily Basic Attendance Report Employee Wise":
                    // Every Employee Wise variant has its own definition file, named after the
                    // base file with an _EmployeeWise suffix.
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_BasicReport_EmployeeWise.rdlc");
                    break;

                case "Daily Detailed Attendance Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_DetailedReport_EmployeeWise.rdlc");
                    break;

                case "Daily Summary Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_SummaryReport_EmployeeWise.rdlc");
                    break;

                case "Daily Detailed Summary Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"WorkDurationReport_EmployeeWise.rdlc");
                    break;

                case "In Out Duration Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"EmployeeInOutDuration_EmployeeWise.rdlc");	
                    break;
                    
                case "In Out Punch Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_InOutPunchReport_EmployeeWise.rdlc");
                    break;

                case "Daily Detailed Status Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_DetailedStatusReport.rdlc");
                    break;    
                
                // LOG REPORT
                case "Log Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"LogReport.rdlc");
                    break;
                case "Log Record Location":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_LogRecordLocation.rdlc");
                    break;
                case "Log Report Matrix":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"LogReportMatrix.rdlc");
                    break;
              
                // CUSTOMIZE REPORT
                case "DailyCustomizeReport1Name":
                    // The three daily customize names map one-to-one to definition files of the
                    // same name.
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyCustomizeReport1Name.rdlc");
                    break;
                case "DailyCustomizeReport2Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyCustomizeReport2Name.rdlc");
                    break;
                case "DailyCustomizeReport3Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyCustomizeReport3Name.rdlc");
                    break;
                
                // MONTHLY REPORT
                case "Monthly Basic Attendance Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"Monthly_BasicReport.rdlc");
                    break;

                case "Monthly Detailed Attendance Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"Monthly_DetailedReport.rdlc");
                    break;

                case "Weekly Status Report (Detailed Work Duration)":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"WeeklyReport.rdlc");
                    break;

                case "Monthly Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"Monthly_SummaryReport.rdlc");
                    break;

                case "Monthly Matrix Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"MonthlyMatrixReport.rdlc");
                    break;

                case "Monthly WorkDuration Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"Monthly_WorkDurationReport.rdlc");
                    break;

                case "Monthly Period Wise Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"Monthly_PeriodWiseReport.rdlc");
                    break;

                case "OT Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"Monthly_OTSummaryReport.rdlc");
                    break;

                case "OT1 OT2 Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"Monthly_OT1OT2SummaryReport.rdlc");
                    break;

                /* CUSTOMIZE REPORT */
                case "MonthlyCustomizeReport1Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"MonthlyCustomizeReport1Name.rdlc");
                    break;
                case "MonthlyCustomizeReport2Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"MonthlyCustomizeReport2Name.rdlc");
                    break;
                case "MonthlyCustomizeReport3Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"MonthlyCustomizeReport3Name.rdlc");
                    break;

                // YEARLY REPORT
                case "Yearly Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"Yearly_SummaryReport.rdlc");
                    break;

                // LEAVE REPORT
                case "Employee Leave Entries":
                    // Leave entries, restricted holiday entries and comp off entries all load
                    // LeaveEntriesReport.rdlc. Any difference between them comes only from the
                    // data sources and parameters supplied.
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"LeaveEntriesReport.rdlc");
                    break;
                case "Employees Restricted Holiday Entries":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"LeaveEntriesReport.rdlc");
                    break;
                case "Employees Comp Off Entries":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"LeaveEntriesReport.rdlc");
                    break;
                case "Employee Leave Summary":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"EmployeeLeaveSummaryReport.rdlc");
                    break;

                // OUT DOOR REPORT
                case "Employee Out Door Entries":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"OutDoorEntriesReport.rdlc");
                    break;

                // RANDOM CHECK REPORT
                case "Random Check Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"EmployeeRandomCheckReport.rdlc");
                    break;

                // ABNORMALITY REPORT
                case "Continuous Abnormality Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"ContinuousAbnormalityReport.rdlc");
                    break;

                // GRAPH REPORT
                case "Employee Graph Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"EmployeeGraph.rdlc");
                    break;

                case "Department Graph Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DepartmentGraph.rdlc");
                    break;

                case "Company Graph Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"CompanyGraph.rdlc");
                    break;
                
                // MEMO REPORT
                case "GenerateMemoSummary":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"GenerateMemoSummary.rdlc");
                    break;
                case "GenerateMemoIndividual":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"GenerateMemoIndividual.rdlc");
                    break;

                // EMPLOYEE DETAILS REPORT 
                case "Employee Details Report(Working)":
                    // Working and resigned employee details share EmployeeDetails_Reports.rdlc, so
                    // the data source decides which employees appear.
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"EmployeeDetails_Reports.rdlc");
                    break;
                case "Employee Details Report(Resigned)":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"EmployeeDetails_Reports.rdlc");
                    break;

                // EMPLOYEE CUSTOMIZE REPORT
                case "Employee Head Count Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"EmployeeHeadCountReport.rdlc");
                    break;
                case "Employee Customize Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendance_CustomizeReport.rdlc");
                    break;

                // CLASSIFIED AGGREGATE REPORT
                case "Classified Aggregate Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"ClassifiedAggregateReport.rdlc");
                    break;

                // MULTI SHIFT 
                case "Daily Attendance Multi Shift Detailed Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendanceMultiShift_DetailedReport.rdlc");
                    break;

                // MULTI SHIFT Basic 
                case "Daily Attendance Multi Shift Basic Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendanceMultiShift_BasicReport.rdlc");
                    break;

                case "Daily Attendance Multi Shift Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"DailyAttendanceMultiShiftReport.rdlc");
                    break;

                case "Present\\Absent Count – Daily":
                    // These three paths are built from the application's base directory plus a
                    // fixed Reports/ folder, not resolved relative to the current page. The case
                    // labels contain a literal backslash (written \\) and an en dash, and
                    // ReportName must match them character for character.
                    ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/MultiShiftDailyAttendance_PresentCountReport.rdlc";
                    break;

                case "Present\\Absent Count – Weekly":
                    ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/MultiShiftWeeklyPresentAbsentCountReport.rdlc";
                    break;

                case "Present\\Absent Count – Monthly":
                    ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/MultiShiftMonthlyPresentAbsentCountReport.rdlc";
                    break;

                case "WeeklyOff Holiday Present Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"WeeklyOffHolidayPresentReport.rdlc");
                    break;

                case "Shift Group Wise Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"ShiftGroupWiseMultiShiftReport.rdlc");
                    break;

                case "Form J Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"FormJReport.rdlc");
                    break;

                case "Muster Roll Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"MusterRoleReport.rdlc");
                    break;

                case "Daily Indiviual Attendance":
                    // These client reports are resolved into a ClientCustomiseReport subfolder
                    // under the page's folder.
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"ClientCustomiseReport/DailyIndiviualAttendanceReport.rdlc");
                    break;
                case "Activity Summary Monthly":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"ClientCustomiseReport/ActivitySummaryMonthly.rdlc");
                    break;
                case "Staff Monthly Attendance":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"ClientCustomiseReport/StaffMonthlyAttendanceReport.rdlc");
                    break;
                case "Labour Summary by Site":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"ClientCustomiseReport/LabourSummarybySite.rdlc");
                    break;
                case "Staff Labour":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"ClientCustomiseReport/StaffLabourReport.rdlc");
                    break;
                case "Payroll Labour":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"ClientCustomiseReport/PayrollLabourReport.rdlc");
                    break;
                case "GeoDistanceReport":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath(@"GeoDistanceReport.rdlc");
                    break;
            }

            // Reads the first value of objReportParameter, so any parameter stored there must
            // carry at least one value. Only the four daily names below get a variant. For
            // example, a path ending DailyAttendance_BasicReport.rdlc becomes
            // DailyAttendance_BasicReportForDepartment.rdlc.
            if (GlobalReportViewerClass.objReportParameter != null && GlobalReportViewerClass.objReportParameter.Values[0].Equals("Department Wise"))
            {
                if (GlobalReportViewerClass.ReportName.Equals("Daily Basic Attendance Report") ||
                    GlobalReportViewerClass.ReportName.Equals("Daily Detailed Attendance Report") ||
                    GlobalReportViewerClass.ReportName.Equals("Daily Basic Attendance Report Employee Wise") ||
                    GlobalReportViewerClass.ReportName.Equals("Daily Detailed Attendance Report Employee Wise"))
                {
                    // Replace rewrites the extension inside the already mapped path, so the
                    // variant file must sit in the same folder with the suffix inserted before
                    // .rdlc.
                    ReportViewer1.LocalReport.ReportPath = ReportViewer1.LocalReport.ReportPath.Replace(".rdlc", "ForDepartment.rdlc");
                }
            }
            else if (GlobalReportViewerClass.objReportParameter != null && GlobalReportViewerClass.objReportParameter.Values[0].Equals("Location Wise"))
            {
                if (GlobalReportViewerClass.ReportName.Equals("Daily Basic Attendance Report") ||
                    GlobalReportViewerClass.ReportName.Equals("Daily Detailed Attendance Report") ||
                    GlobalReportViewerClass.ReportName.Equals("Daily Basic Attendance Report Employee Wise") ||
                    GlobalReportViewerClass.ReportName.Equals("Daily Detailed Attendance Report Employee Wise"))
                {
                    // Location Wise works the same way with a ForLocation suffix. Daily Detailed
                    // Attendance Report thus becomes
                    // DailyAttendance_DetailedReportForLocation.rdlc.
                    ReportViewer1.LocalReport.ReportPath = ReportViewer1.LocalReport.ReportPath.Replace(".rdlc", "ForLocation.rdlc");
                }
            }

            // This repeats the same test for four monthly reports. The daily and monthly name
            // lists share no entry, so at most one of the four Replace calls in this method runs
            // on a given load.
            if (GlobalReportViewerClass.objReportParameter != null && GlobalReportViewerClass.objReportParameter.Values[0].Equals("Department Wise"))
            {
                if (GlobalReportViewerClass.ReportName.Equals("Monthly Summary Report") ||
                    GlobalReportViewerClass.ReportName.Equals("Monthly WorkDuration Report") ||
                    GlobalReportViewerClass.ReportName.Equals("Monthly Basic Attendance Report") ||
                    GlobalReportViewerClass.ReportName.Equals("Monthly Detailed Attendance Report"))
                {
                    // For example, Monthly_SummaryReport.rdlc becomes
                    // Monthly_SummaryReportForDepartment.rdlc.
                    ReportViewer1.LocalReport.ReportPath = ReportViewer1.LocalReport.ReportPath.Replace(".rdlc", "ForDepartment.rdlc");
                }
            }
            else if (GlobalReportViewerClass.objReportParameter != null && GlobalReportViewerClass.objReportParameter.Values[0].Equals("Location Wise"))
            {
                if (GlobalReportViewerClass.ReportName.Equals("Monthly Summary Report") ||
                    GlobalReportViewerClass.ReportName.Equals("Monthly WorkDuration Report") ||
                    GlobalReportViewerClass.ReportName.Equals("Monthly Basic Attendance Report") ||
                    GlobalReportViewerClass.ReportName.Equals("Monthly Detailed Attendance Report"))
                {
                    ReportViewer1.LocalReport.ReportPath = ReportViewer1.LocalReport.ReportPath.Replace(".rdlc", "ForLocation.rdlc");
                }
            }

            // Clears any data sources the viewer already holds, so only the sources added below
            // are bound to the definition chosen above.
            ReportViewer1.LocalReport.DataSources.Clear();

            // Lets the report show images taken from external locations and render hyperlinks.
            // Without these two lines, report items that use them are not shown as such.
            ReportViewer1.LocalReport.EnableExternalImages = true;
            ReportViewer1.LocalReport.EnableHyperlinks = true;
            
            // Each source is added only when set. Their names must match the dataset names inside
            // the chosen .rdlc file for the report to find them.
            if (GlobalReportViewerClass.ReportDataSource1 != null)
            {
                ReportViewer1.LocalReport.DataSources.Add(GlobalReportViewerClass.ReportDataSource1);
            }
            
            if (GlobalReportViewerClass.ReportDataSource2 != null)
            {
                ReportViewer1.LocalReport.DataSources.Add(GlobalReportViewerClass.ReportDataSource2);
            }
            
            // Collects most parameters so they can be applied in one SetParameters call at the
            // end. The parameters applied directly in the steps below are set before this list is
            // applied.
            List<ReportParameter> lstRp = new List<ReportParameter>();
            if (GlobalReportViewerClass.objReportParameter != null)
            {
                // objReportParameter is the same parameter whose first value chose the department
                // or location variant above, and it is also passed to the report.
                lstRp.Add(GlobalReportViewerClass.objReportParameter);
            }

            // ReportParameter1 through ReportParameter6 are applied only for
            // DailyCustomizeReport2Name. Each is set on its own and only when non-null, so for any
            // other report they are ignored even if they hold values.
            if (GlobalReportViewerClass.ReportName == "DailyCustomizeReport2Name")
            {
                if (GlobalReportViewerClass.ReportParameter1 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(GlobalReportViewerClass.ReportParameter1);
                }

                if (GlobalReportViewerClass.ReportParameter2 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(GlobalReportViewerClass.ReportParameter2);
                }

                if (GlobalReportViewerClass.ReportParameter3 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(GlobalReportViewerClass.ReportParameter3);
                }

                if (GlobalReportViewerClass.ReportParameter4 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(GlobalReportViewerClass.ReportParameter4);
                }

                if (GlobalReportViewerClass.ReportParameter5 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(GlobalReportViewerClass.ReportParameter5);
                }

                if (GlobalReportViewerClass.ReportParameter6 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(GlobalReportViewerClass.ReportParameter6);
                }
            }

            // Each header text parameter joins the list only when set. A definition that declares
            // one of them but receives no value falls back to whatever its .rdlc specifies.
            if (GlobalReportViewerClass.RpEmployeeHeaderText != null)
            {
                lstRp.Add(GlobalReportViewerClass.RpEmployeeHeaderText);
            }

            if (GlobalReportViewerClass.RpEmpCodeHeaderText != null)
            {
                lstRp.Add(GlobalReportViewerClass.RpEmpCodeHeaderText);
            }

            if (GlobalReportViewerClass.RpEmpNameHeaderText != null)
            {
                lstRp.Add(GlobalReportViewerClass.RpEmpNameHeaderText);
            }

            if (GlobalReportViewerClass.RpCompanyHeaderText != null)
            {
                lstRp.Add(GlobalReportViewerClass.RpCompanyHeaderText);
            }

            if (GlobalReportViewerClass.RpDepartmentHeaderText != null)
            {
                lstRp.Add(GlobalReportViewerClass.RpDepartmentHeaderText);
            }

            if (GlobalReportViewerClass.RpCategoryHeaderText != null)
            {
                lstRp.Add(GlobalReportViewerClass.RpCategoryHeaderText);
            }

            if (GlobalReportViewerClass.RpTeamHeaderText != null)
            {
                lstRp.Add(GlobalReportViewerClass.RpTeamHeaderText);
            }

            // The grade header text is applied at once instead of joining the list, so it is set
            // before the list is applied.
            if (GlobalReportViewerClass.RpGradeHeaderText != null)
            {
                ReportViewer1.LocalReport.SetParameters(GlobalReportViewerClass.RpGradeHeaderText);
            }

            if (GlobalReportViewerClass.RpEmploymentTypeHeaderText != null)
            {
                lstRp.Add(GlobalReportViewerClass.RpEmploymentTypeHeaderText);
            }

            if (GlobalReportViewerClass.RpDesignationHeaderText != null)
            {
                lstRp.Add(GlobalReportViewerClass.RpDesignationHeaderText);
            }
            
            // The prebuilt list is applied before lstRp. Because SetParameters overwrites a
            // parameter by name, a same-named entry in lstRp would end up with lstRp's value.
            if (GlobalReportViewerClass.objReportParameterList != null)
            {
                ReportViewer1.LocalReport.SetParameters(GlobalReportViewerClass.objReportParameterList);
            }

            // SetParameters is skipped when nothing was collected, which covers a load where every
            // optional parameter is null.
            if (lstRp.Count > 0)
            {
                ReportViewer1.LocalReport.SetParameters(lstRp);
            }
            // Releases the local report's reference to its sandbox application domain once
            // configuration is done.
            ReportViewer1.LocalReport.ReleaseSandboxAppDomain();                      
        }       
    }

    /// <summary>
    /// Resets the static report inputs to null so later reports do not pick up leftovers.
    /// ReportName, ReportFormat and ReportParameter1 through ReportParameter6 are not reset here
    /// and keep their values.
    /// </summary>
    private void NullifiedGlobalReportParameters()
    {
        // After this, the null checks in Page_Load skip every cleared member, so a page loaded
        // next would bind no data source and only the parameters still set.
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
    /// Requires a SystemUser stored in the session under objSystemUser. The as cast gives null if
    /// the key is missing or holds another type, and the loop then fails when it reads
    /// PermissionIds.
    /// </summary>
    private void CheclLoginUserPermission()
    {
        SystemUser objSu = Session["objSystemUser"] as SystemUser;
        // The find controls are hidden first and turned on only when any permission id equals 84.
        // With no ids, or no match, they stay hidden. The loop does not stop at the first match,
        // but the outcome is the same.
        ReportViewer1.ShowFindControls = false;
        foreach (short permission in objSu.PermissionIds)
        {
            if (permission == 84)
            {
                ReportViewer1.ShowFindControls = true;
            }
        }
    }

    /// <summary>
    /// Renders the configured local report straight to the response as a file, so the report path,
    /// data sources and parameters must already be set as in Page_Load.
    /// </summary>
    private void GenerateReport()
    {
        Warning[] warnings;
        string[] streamids;
        string Extension = string.Empty;
        string MimeType = string.Empty;
        string format = string.Empty;

        // The viewer is hidden so it does not also render itself as part of the page.
        ReportViewer1.Visible = false;

        // The null argument means no device info is passed to Render. LocalReport.Render returns,
        // by position, the MIME type, the encoding and the file name extension. Here these land in
        // the variables named Extension, MimeType and format, so Extension holds the MIME type.
        byte[] TheBytes = ReportViewer1.LocalReport.Render(GlobalReportViewerClass.ReportFormat, null, out Extension, out MimeType, out format, out streamids, out warnings);

        // Buffering plus Clear discards any page output already produced, so the response body
        // holds only the rendered bytes.
        Response.Buffer = true;
        Response.Clear();

        // Because of the output order above, ContentType receives the MIME type that Render
        // reported for ReportFormat.
        Response.ContentType = Extension;
        // The download name is ReportName followed by .csv, whatever ReportFormat was rendered.
        // For example, Log Report is offered as Log Report.csv.
        Response.AddHeader("content-disposition", "attachment; filename=" + GlobalReportViewerClass.ReportName + ".csv");
        Response.BinaryWrite(TheBytes);
        // Flush sends the buffered header and bytes to the client. The response is not ended here.
        Response.Flush();
    }
}
