using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using eTimeMate.Tests.Library;
using Microsoft.Reporting.WebForms;
using ralroNor.ClassObj;
using Xunit;

namespace eTimeMate.Tests.Web
{
    /// <summary>Pages 003 (device-logs matrix, EmployeeSalaryRegister.aspx) and 010 (the report viewer) on the running site.</summary>
    public class ReportPagesTests
    {
        // Signs in (as the administrator unless told) and opens the matrix page.
        private static WebSession OpenMatrix(string login = "admin", string password = "admin123")
        {
            var web = new WebSession();
            web.Get("SignIn.aspx");
            web.PostBack("SignIn.aspx", new Dictionary<string, string> { { "txt_LoginName", login }, { "txt_Password", password }, { "btn_SignIn", "Sign in" } });
            web.Get("EmployeeSalaryRegister.aspx");
            return web;
        }

        // Generates for the employees whose code contains codePart, from one date to another.
        private static string Generate(WebSession web, string codePart, string from, string to)
        {
            return web.PostBack("EmployeeSalaryRegister.aspx", new Dictionary<string, string>
            {
                { "chk_FilterEmployee", "on" }, { "txt_EmployeeCode", codePart }, { "txt_EmployeeName", "" }, { "drp_Category", "0" },
                { "drp_Designation", "0" }, { "drp_Location", "0" }, { "drp_EmploymentType", "0" }, { "hdn_Companies", "" }, { "hdn_Departments", "" },
                { "dtp_FromDate", from }, { "dtp_ToDate", to }, { "txt_Prefix", "" }, { "btn_Generate", "Generate" }
            });
        }

        // A company, category and department coded u, a device and a shift, and two single-shift employees E{u}1 and E{u}2.
        private static int[] Employees(string u)
        {
            int company = OrgDb.Insert("INSERT INTO Companies(CompanySName, CompanyFName, RecordStatus) VALUES(?, ?, 1)", "C" + u, "C" + u);
            int category = OrgDb.Insert("INSERT INTO Categories(CategorySName, RecordStatus) VALUES(?, 1)", "K" + u);
            int department = OrgDb.Insert("INSERT INTO Departments(DepartmentSName, RecordStatus) VALUES(?, 1)", "D" + u);
            var ids = new int[5];
            ids[4] = company;
            ids[2] = OrgDb.Insert("INSERT INTO Devices(DeviceSName) VALUES(?)", "Gate" + u);
            ids[3] = OrgDb.Insert("INSERT INTO Shifts(ShiftCode, ShiftName) VALUES(?, ?)", "S" + u, "S" + u);
            for (int i = 0; i < 2; i++)
            {
                ids[i] = OrgDb.Employee(u + (i + 1), company, category, department);
                OrgDb.Scalar("UPDATE Employees SET ShiftType='Single Shift in a Day' WHERE EmployeeId=?", ids[i]);
            }
            return ids;
        }

        // A day of attendance in the month's table, as the attendance calculation stores it.
        private static void Attendance(int[] ids, int employee, string date, string status, int minutes, string punches)
        {
            OrgDb.Scalar("CREATE TABLE IF NOT EXISTS AttendanceLogs_3_2019 LIKE AttendanceLogs");
            OrgDb.Insert("INSERT INTO AttendanceLogs_3_2019(AttendanceDate, EmployeeId, Status, Duration, PunchRecords, InDeviceId, OutDeviceId, ShiftId) VALUES(?, ?, ?, ?, ?, ?, ?, ?)",
                date, ids[employee], status, minutes, punches, ids[2], ids[2], ids[3]);
        }

        [Fact]
        public void MatrixDownloadsEachEmployeesDaysWithTheirPunches()
        {
            string u = OrgDb.Unique();
            int[] ids = Employees(u);
            Attendance(ids, 0, "2019-03-04", "Present", 510, "09:00(in),13:00(out),18:30(in),");
            Attendance(ids, 1, "2019-03-04", "Present", 240, "10:00(in),14:00(out),");
            Attendance(ids, 1, "2019-03-05", "Absent", 0, "");
            WebSession web = OpenMatrix();

            Generate(web, "E" + u, "2019-03-04", "2019-03-05");

            Assert.Equal("EmployeeDeviceLogs.csv", web.FileName);
            Assert.Equal("Depatment,Employee Code,EmployeeName,Date,Present/Absent,Duration,in,out,in,\n"
                + "D" + u + ",E" + u + "1,Emp" + u + "1,2019-03-04,Present,08:30,09:00,13:00,18:30,\n"
                + "D" + u + ",E" + u + "2,Emp" + u + "2,2019-03-04,Present,04:00,10:00,14:00,\n"
                + "D" + u + ",E" + u + "2,Emp" + u + "2,2019-03-05,Absent,00:00,\n", web.Html);
        }

        [Fact]
        public void MatrixRefusesLongRangesFutureEndsAndNoEmployees()
        {
            string u = OrgDb.Unique();
            Employees(u);
            WebSession web = OpenMatrix();

            // CommonFunction.DateDiff counts 31 days from 1 March to 1 April: allowed; one more is not.
            Generate(web, "E" + u, "2019-03-01", "2019-04-01");
            Assert.Equal("EmployeeDeviceLogs.csv", web.FileName);
            web.Get("EmployeeSalaryRegister.aspx");
            Assert.Contains("This report can be generated for maximum 31 days.", Generate(web, "E" + u, "2019-03-01", "2019-04-02"));
            Assert.Contains("From Date should not be greater than To Date.", Generate(web, "E" + u, "2019-03-05", "2019-03-04"));
            Assert.Contains("To Date should not be greater than Current Date.", Generate(web, "E" + u, "2019-03-05", "2999-01-01"));
            Assert.Contains("No Employee exists", Generate(web, "N" + u, "2019-03-04", "2019-03-05"));
        }
    
        [Fact]
        public void UserWhoIsNoAdministratorGetsOnlyTheirCompanies()
        {
            string u = OrgDb.Unique(), v = OrgDb.Unique();
            int[] mine = Employees(u), other = Employees(v);
            Attendance(mine, 0, "2019-03-06", "Present", 60, "09:00(in),10:00(out),");
            Attendance(other, 0, "2019-03-06", "Present", 60, "09:00(in),10:00(out),");
            int user = OrgDb.Insert("INSERT INTO SystemUsers(LoginName, LoginPassword, RoleName, IsAdmin, RecordStatus) VALUES(?, ?, 'Operator', 0, 1)", "op" + u, ralroNor.CommonFunction.Encrypt("pw" + u));
            OrgDb.Scalar("INSERT INTO UserCompanies(UserId, CompanyId) VALUES(?, ?)", user, mine[4]);
            WebSession web = OpenMatrix("op" + u, "pw" + u);

            Assert.Contains(">C" + u + "</option>", web.Html);
            Assert.DoesNotContain(">C" + v + "</option>", web.Html);
            Generate(web, "", "2019-03-06", "2019-03-06");
            Assert.Contains(",E" + u + "1,", web.Html);
            Assert.DoesNotContain(",E" + v + "1,", web.Html);
        }
    
        [Fact]
        public void ViewerAfterTheMatrixShowsNoStoredReport()
        {
            string u = OrgDb.Unique();
            int[] ids = Employees(u);
            Attendance(ids, 0, "2019-03-07", "Present", 60, "09:00(in),10:00(out),");
            WebSession web = OpenMatrix();
            Generate(web, "E" + u, "2019-03-07", "2019-03-07");
            Assert.Equal("EmployeeDeviceLogs.csv", web.FileName);

            // The matrix is the only code here that prepares the viewer: it clears the stored report.
            web.Get("Reports_ReportViewer.aspx");
            Assert.Equal(200, web.Status);
            Assert.Contains("<div id=\"ReportViewer1\">", web.Html);
            Assert.Contains("<div class=\"report\"></div>", web.Html);
        }

        // The viewer's first load in this process (no web host: a report the viewer finds beside the application, not through Server.MapPath).
        [Fact]
        public void ViewerShowsTheStoredReportWithItsDataSourcesAndParameters()
        {
            DataTable days = new DataTable();
            days.Columns.Add("EmployeeCode");
            days.Columns.Add("Present");
            days.Rows.Add("E1", "3");
            days.Rows.Add("E2", "5");
            DataTable late = days.Clone();
            late.Rows.Add("E2", "5");
            GlobalReportViewerClass.ReportName = "Present\\Absent Count – Weekly";
            GlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("DataSet1", days);
            GlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("DataSet2", late);
            GlobalReportViewerClass.ReportDataSource3 = new ReportDataSource("DataSet3", days);
            GlobalReportViewerClass.objReportParameter = new ReportParameter("ReportType", "Department Wise");
            GlobalReportViewerClass.RpEmpCodeHeaderText = new ReportParameter("RpEmpCodeHeaderText", "Staff No");
            GlobalReportViewerClass.objReportParameterList = new[] { new ReportParameter("FromDate", "2019-03-04") };
            var page = new Reports_ReportViewer();
            var viewer = new ReportViewer();
            typeof(Reports_ReportViewer).GetField("ReportViewer1", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, viewer);

            typeof(Reports_ReportViewer).GetMethod("Page_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { page, EventArgs.Empty });

            string mime, encoding, extension; string[] streams; Warning[] warnings;
            Assert.Equal("<div class=\"report\"><h2 class=\"report-name\">MultiShiftWeeklyPresentAbsentCountReport</h2>"
                + "<table class=\"report-parameters\"><tr><th>FromDate</th><td>2019-03-04</td></tr><tr><th>ReportType</th><td>Department Wise</td></tr><tr><th>RpEmpCodeHeaderText</th><td>Staff No</td></tr></table>"
                + "<table class=\"report-data\" data-name=\"DataSet1\"><caption>DataSet1</caption><tr><th>EmployeeCode</th><th>Present</th></tr><tr><td>E1</td><td>3</td></tr><tr><td>E2</td><td>5</td></tr></table>"
                + "<table class=\"report-data\" data-name=\"DataSet2\"><caption>DataSet2</caption><tr><th>EmployeeCode</th><th>Present</th></tr><tr><td>E2</td><td>5</td></tr></table></div>",
                Encoding.UTF8.GetString(viewer.LocalReport.Render("HTML", null, out mime, out encoding, out extension, out streams, out warnings)));
        }
    }
}
