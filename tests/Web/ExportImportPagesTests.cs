/*
 * Exercises the export and import pages through a WebSession against the running site. Each test
 * seeds its own company, category, department and employees, tagged with a TestDb.Unique suffix,
 * so rows from other tests never match its assertions. CSV exports are checked as text, the
 * workbook export is parsed with OpenXml into comma-joined rows, and the import is posted as a
 * file upload. Managers counts EmployeeReportingManagers links directly in the database. Pages are
 * requested without signing in, except in the non-administrator test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using eTimeMate.Tests.Library;
using Xunit;

namespace eTimeMate.Tests.Web
{
    /// <summary>Pages 005 and 006 (employee and reporting-manager exports) and 009 (reporting-manager import) on the running site.</summary>
    public class ExportImportPagesTests : IClassFixture<CleanDatabase>
    {
        // Employees E{u}1..E{u}n of company C{u}, department D{u}, category K{u}, each with a designation, location and father's name.
        private static int[] Employees(string u, int n)
        {
            // The company's short and full names are both C plus the suffix.
            int company = TestDb.Insert("INSERT INTO Companies(CompanySName, CompanyFName, RecordStatus) VALUES(?, ?, 1)", "C" + u, "C" + u);
            int category = TestDb.Insert("INSERT INTO Categories(CategorySName, RecordStatus) VALUES(?, 1)", "K" + u);
            int department = TestDb.Insert("INSERT INTO Departments(DepartmentSName, RecordStatus) VALUES(?, 1)", "D" + u);
            // The array has one slot more than there are employees; the last slot carries the
            // company id.
            var ids = new int[n + 1];
            for (int i = 1; i <= n; i++)
            {
                ids[i - 1] = OrgDb.Employee(u + i, company, category, department);
                // Every employee gets blood group O+, which the workbook rows expect in their last
                // column.
                TestDb.Scalar("UPDATE Employees SET Designation=?, Location=?, FatherName=?, BloodGroup=? WHERE EmployeeId=?", "Des" + i, "Loc" + u, "Father" + i, "O+", ids[i - 1]);
            }
            // With n = 1, the company id is ids[1], which the non-administrator test grants to its
            // user.
            ids[n] = company;
            return ids;
        }

        private static WebSession SignIn(string login, string password)
        {
            var web = new WebSession();
            web.Get("SignIn.aspx");
            web.PostBack("SignIn.aspx", new Dictionary<string, string> { { "txt_LoginName", login }, { "txt_Password", password }, { "btn_SignIn", "Sign in" } });
            return web;
        }

        // The workbook's rows, each row's cells joined by commas.
        private static List<string> Rows(byte[] workbook)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(new MemoryStream(workbook), false))
            {
                // Only the first worksheet is read, and each row becomes its cells' text joined by
                // commas.
                return document.WorkbookPart.WorksheetParts.First().Worksheet.Descendants<Row>()
                    .Select(r => string.Join(",", r.Elements<Cell>().Select(c => c.InnerText))).ToList();
            }
        }

        private static long Managers(int employee, int manager)
        {
            // COUNT(*) comes back as a long, so it is unboxed directly; for a single link the
            // result is 0 or 1.
            return (long)TestDb.Scalar("SELECT COUNT(*) FROM EmployeeReportingManagers WHERE EmployeeId=? AND ReportingManagerId=?", employee, manager);
        }

        [Fact]
        public void EmployeeDetailsDownloadAsCsv()
        {
            string u = TestDb.Unique();
            Employees(u, 2);
            var web = new WebSession();

            web.Get("exportemployeedetails.aspx?ActionName=ExportEmployeeDetails");

            Assert.Equal("EmployeeDetails.csv", web.FileName);
            Assert.StartsWith("EmployeeCode,EmployeeName,DeviceCode,Company,Department,Location,Designation,Grade,Team,Category,", web.Html);
            // For employee 1 this is code, name, device code, company, department, location and
            // designation, then empty grade and team, then category. After that come empty fields,
            // one field holding a single space, and the status Working.
            Assert.Contains("\nE" + u + "1,Emp" + u + "1," + u + "1,C" + u + ",D" + u + ",Loc" + u + ",Des1,,,K" + u + ",,,,,,, ,,,,,Working,,,,,,\n", web.Html);
            Assert.Contains("\nE" + u + "2,Emp" + u + "2," + u + "2,C" + u + ",D" + u + ",Loc" + u + ",Des2,,,K" + u + ",", web.Html);
        }

        [Fact]
        public void EmployeeOtherDetailsDownloadAsWorkbook()
        {
            string u = TestDb.Unique();
            Employees(u, 2);
            var web = new WebSession();

            web.Get("exportemployeedetails.aspx?ActionName=ExportEmployeeOtherDetails");

            Assert.Equal("EmployeeOtherDetails.xlsx", web.FileName);
            List<string> rows = Rows(web.Body);
            Assert.Equal("EmployeeCode,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nomenee1,Nomenee2,Remarks,BloodGroup", rows[0]);
            Assert.Contains("E" + u + "1,Father1,,,,,,,,,,,O+", rows);
            Assert.Contains("E" + u + "2,Father2,,,,,,,,,,,O+", rows);
        }

        [Fact]
        public void ReportingManagersDownloadAsCsv()
        {
            string u = TestDb.Unique();
            int[] ids = Employees(u, 3);
            // Employees 1 and 2 both report to employee 3.
            new ralroNor.Data_Access_Layler.EmployeeManagement().UpdateEmployeeReportingManager(ids[0].ToString(), ids[2].ToString(), false);
            new ralroNor.Data_Access_Layler.EmployeeManagement().UpdateEmployeeReportingManager(ids[1].ToString(), ids[2].ToString(), false);
            var web = new WebSession();

            web.Get("exportreportingmanager.aspx");

            Assert.Equal("EmployeeReportingManagerDetails.csv", web.FileName);
            Assert.StartsWith("EmployeeCode,EmployeeName,ReportToEmployeeCode,ReportToEmployeeName\n", web.Html);
            // The manager code and name each end in a semicolon, while employee 3, who reports to
            // nobody, has empty manager fields.
            Assert.Contains("\nE" + u + "1,Emp" + u + "1,E" + u + "3;,Emp" + u + "3;\n", web.Html);
            Assert.Contains("\nE" + u + "2,Emp" + u + "2,E" + u + "3;,Emp" + u + "3;\n", web.Html);
            Assert.Contains("\nE" + u + "3,Emp" + u + "3,,", web.Html);
        }

        [Fact]
        public void ReportingManagersImportFromTheOfferedFormat()
        {
            string u = TestDb.Unique();
            int[] ids = Employees(u, 3);
            var web = new WebSession();
            // The template's address is taken from the lnk_FileFormat link on the import page and
            // then downloaded.
            string template = web.Get(System.Text.RegularExpressions.Regex.Match(web.Get("Import_Employee_Reporting.aspx"), "id=\"lnk_FileFormat\" href=\"([^\"]*)\"").Groups[1].Value);
            // Employee 1 lists two managers separated by a semicolon, employee 2 has one manager
            // in single quotes, code X is unknown, and a blank line ends the file.
            string csv = template + "E" + u + "1,Emp,E" + u + "2;E" + u + "3\nE" + u + "2,Emp,'E" + u + "3'\nX" + u + ",Nobody,E" + u + "3\n\n";
            web.Get("Import_Employee_Reporting.aspx");

            web.PostBack("Import_Employee_Reporting.aspx", new Dictionary<string, string> { { "btn_Import", "Import" } }, "fleup_Path", "managers.csv", Encoding.UTF8.GetBytes(csv));

            Assert.Equal("EmployeeCode,EmployeeName,ReportingManagerCode\n", template);
            // The message counts all three data rows, including the unknown code.
            Assert.Contains("Total 3 Employees Reporting Manager Imported Successfully.", web.Html);
            Assert.Equal(1, Managers(ids[0], ids[1]));
            Assert.Equal(1, Managers(ids[0], ids[2]));
            // The link from employee 2 exists, so the single quotes around the manager code were
            // stripped.
            Assert.Equal(1, Managers(ids[1], ids[2]));
            // The unknown employee code is refused: nobody else got a manager.
            Assert.Equal(3L, (long)TestDb.Scalar("SELECT COUNT(*) FROM EmployeeReportingManagers WHERE ReportingManagerId IN (?, ?, ?)", ids[0], ids[1], ids[2]));
        }
    
        [Fact]
        public void ExportsOfAUserWhoIsNoAdministratorHoldOnlyTheirCompanies()
        {
            string u = TestDb.Unique(), v = TestDb.Unique();
            int[] mine = Employees(u, 1);
            Employees(v, 1);
            // The password is stored through CommonFunction.Encrypt, and signing in with the plain
            // text is expected to succeed.
            int user = TestDb.Insert("INSERT INTO SystemUsers(LoginName, LoginPassword, RoleName, IsAdmin, RecordStatus) VALUES(?, ?, 'Operator', 0, 1)", "op" + u, ralroNor.CommonFunction.Encrypt("pw" + u));
            // This user may see only its own company, mine[1]; the other suffix's company is not
            // granted.
            TestDb.Scalar("INSERT INTO UserCompanies(UserId, CompanyId) VALUES(?, ?)", user, mine[1]);
            WebSession web = SignIn("op" + u, "pw" + u);

            // Both CSV exports are checked the same way, by codes at the start of a line.
            foreach (string export in new[] { "exportemployeedetails.aspx?ActionName=ExportEmployeeDetails", "exportreportingmanager.aspx" })
            {
                web.Get(export);
                Assert.Contains("\nE" + u + "1,", web.Html);
                Assert.DoesNotContain("\nE" + v + "1,", web.Html);
            }
            web.Get("exportemployeedetails.aspx?ActionName=ExportEmployeeOtherDetails");
            // In the workbook, the employee code is the first cell of each row.
            string[] codes = Rows(web.Body).Select(r => r.Split(',')[0]).ToArray();
            Assert.Contains("E" + u + "1", codes);
            Assert.DoesNotContain("E" + v + "1", codes);
        }

        [Fact]
        public void ImportWithoutAFileImportsNothing()
        {
            var web = new WebSession();
            web.Get("Import_Employee_Reporting.aspx");

            // The postback carries only the button, with no file attached.
            web.PostBack("Import_Employee_Reporting.aspx", new Dictionary<string, string> { { "btn_Import", "Import" } });

            Assert.Equal(200, web.Status);
            // Neither an error alert nor a result alert is shown.
            Assert.DoesNotContain("rad-alert", web.Html);
        }
    }
}
