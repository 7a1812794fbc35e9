/*
 * Tests the site's device endpoint and its command-queueing pages through WebSession, checking
 * what they write to DeviceCommands. Each test makes its own serials and employee codes with Code
 * and inserts the rows it needs with TestDb. Then it opens a page, signs in where the page needs a
 * user, and posts the form back. Last, it reads the page's alert and the commands queued for its
 * serials. A page must be fetched before PostBack, because PostBack reuses the hidden fields of
 * the last response. ShowAll must run before Row so that every grid row is in the HTML being
 * searched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests.Web
{
    /// <summary>
    /// The device endpoint (007 fdata) and the pages that queue commands for devices in DeviceCommands
    /// (008 block/unblock, 011 upload users, 013 send fingerprints, 019 resend logs), on the running site.
    /// </summary>
    public class DeviceCommandPagesTests : IClassFixture<CleanDatabase>
    {
        // A body in GBK (code page 936, which Mono's I18N.CJK serves): the page answers 500 if it can't decode it.
        [Fact]
        public void DeviceUploadIsLoggedWithItsSerialAndAnsweredAsText()
        {
            // The fresh serial lets the log assertions below find only this request's lines.
            string serial = Code("FD");
            var web = new WebSession();
            web.Post("fdata.aspx?SN=" + serial + "&table=ATTLOG", "text/plain", Encoding.GetEncoding(936).GetBytes("7301\t2026-02-10 07:30:00\t0\t1\t张伟\n"));

            Assert.Equal(200, web.Status);
            Assert.StartsWith("text/plain", web.ContentType);
            // The log sits four directories above the test binaries' base directory, under
            // site/Logs; ReadShared opens it for reading while other handles may still have it
            // open for writing.
            string log = ReadShared(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "site", "Logs", "eTimeMate.log"));
            // The serial must be followed directly by a newline, so a longer serial that merely
            // starts with this one cannot satisfy the check.
            Assert.Contains("Entered cdata.aspx Device Serial Number-" + serial + Environment.NewLine, log);
            Assert.Contains("complete requested url for Device Serial Number-" + WebSession.BaseUrl + "fdata.aspx?SN=" + serial + "&table=ATTLOG", log);
        }

        [Fact]
        public void BlockThenUnblockQueuesAUserInfoCommandPerLineOfTheTemplate()
        {
            // Two devices keep the commands of each import line apart: the first device gets only
            // the block, the second gets both.
            string a = Code("BA"), b = Code("BB");
            var web = new WebSession();
            web.Get("ImportBlockUnblockUser.aspx");
            // The template is only the header row; it is prepended to each import so the page sees
            // a file in its own format.
            string template = Download(web);
            Assert.Equal("EmployeeCodeInDevice,Name,SerialNumber\r\n", template);

            // This file ends lines with CRLF and has a trailing blank line, while the second
            // import uses a bare LF; the expected rows show one command per data line either way.
            Import(web, "ImportBlockUnblockUser.aspx", template + "701,Asha Rao," + a + "\r\n702,Vikram Shah," + b + "\r\n\r\n", "drp_BlockStatus", "Block");
            Assert.Contains("imported successfully.", Alert(web.Html));
            Import(web, "ImportBlockUnblockUser.aspx", template + "702,Vikram Shah," + b + "\n", "drp_BlockStatus", "UnBlock");

            // Each row is Title|DeviceCommand|Status|ExecutionDate, oldest first; Block writes
            // Grp=5 and UnBlock writes Grp=1, both Pending with the date 1900-01-01.
            Assert.Equal(new[] { "Block User Asha Rao|DATA UPDATE USERINFO PIN=701\tName=Asha Rao\tGrp=5|Pending|1900-01-01" }, Commands(a));
            Assert.Equal(new[] { "Block User Vikram Shah|DATA UPDATE USERINFO PIN=702\tName=Vikram Shah\tGrp=5|Pending|1900-01-01",
                "UnBlock User Vikram Shah|DATA UPDATE USERINFO PIN=702\tName=Vikram Shah\tGrp=1|Pending|1900-01-01" }, Commands(b));
        }

        [Fact]
        public void UploadUsersQueuesUserInfoCardFingerprintsAndFaceForEachPickedDevice()
        {
            // An empty prefix makes the employee codes bare numbers, as device PINs.
            string d1 = Code("UA"), d2 = Code("UB"), e1 = Code(""), e2 = Code(""), e3 = Code("");
            Device(d1); Device(d2);
            Employees(e1, e2, e3);
            // Three bio rows: the first employee has a card, the second has privilege 1 and a
            // password, the third has neither.
            TestDb.Run("insert into EmployeesBio(EmployeeCodeInDevice, EmployeeName, Privilege, BioPassword, CardNumber) values(?, 'X', 0, '', '12345678'), (?, 'Y', 1, '4321', ''), (?, 'Z', 0, '', '')", e1, e2, e3);
            // The first employee has templates FID 0 and FID 6, the second only a Face, the third
            // a Face and an FP.
            Template(e1, 0, "TPL-A0", "FP"); Template(e1, 6, "TPL-A6", null); Template(e2, 50, "FACE-B", "Face"); Template(e3, 50, "FACE-C", "Face"); Template(e3, 1, "TPL-C1", "FP");

            WebSession web = SignIn();
            web.Get("UploadUserstoDevice.aspx");
            ShowAll(web, "UploadUserstoDevice.aspx");
            // The Fingerprints and Face columns of each employee's row.
            Assert.Equal(new[] { "2|No", "0|Yes", "1|Yes" }, new[] { e1, e2, e3 }.Select(e =>
            {
                // The row is the one whose first cell after the Grid_Users checkbox is the code;
                // all its cell texts are collected, and the tenth and fourteenth are the
                // Fingerprints and Face columns. Trace: FID 0 and FID 6 give the first employee 2
                // and No, even though FID 6 has a null BioType.
                string[] cells = Regex.Matches(Regex.Match(web.Html, "name=\"Grid_Users\\$sel\" value=\"\\d+\" /></td>(<td>" + e + "</td>(?:<td>[^<]*</td>)*)").Groups[1].Value, "<td>([^<]*)</td>")
                    .Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
                return cells[9] + "|" + cells[13];
            }));
            // Giving Grid_Device$sel twice ticks both devices; the third employee is not picked,
            // so none of its commands should appear.
            web.PostBack("UploadUserstoDevice.aspx", new[] { Field("Grid_Device$sel", Row(web, "Grid_Device", d1)), Field("Grid_Device$sel", Row(web, "Grid_Device", d2)),
                Field("Grid_Users$sel", Row(web, "Grid_Users", e1)), Field("Grid_Users$sel", Row(web, "Grid_Users", e2)),
                Field("chk_IsCard", "on"), Field("chk_IsFinger", "on"), Field("chk_Face", "on"), Field("btn_Upload", "Upload") });

            Assert.Equal("Command has been submitted to Device Successfully.", Alert(web.Html));
            foreach (string serial in new[] { d1, d2 })
            {
                // Only Title and DeviceCommand are compared. Each device gets the first employee's
                // USERINFO with Card and its two FINGERTMP commands, in FID order. It also gets
                // the second employee's USERINFO with Passwd and its FACE command; Card and Passwd
                // are absent where the bio row left them empty.
                Assert.Equal(new[] {
                    "Upload User Name " + e1 + "|DATA UPDATE USERINFO PIN=" + e1 + "\tName=Name " + e1 + "\tPri=0\tCard=[4e61bc0000]",
                    "Upload User Name " + e1 + " Fingerprint|DATA UPDATE FINGERTMP PIN=" + e1 + "\tFID=0\tTMP=TPL-A0",
                    "Upload User Name " + e1 + " Fingerprint|DATA UPDATE FINGERTMP PIN=" + e1 + "\tFID=6\tTMP=TPL-A6",
                    "Upload User Name " + e2 + "|DATA UPDATE USERINFO PIN=" + e2 + "\tName=Name " + e2 + "\tPri=1\tPasswd=4321",
                    "Upload User Name " + e2 + " Face|DATA UPDATE FACE PIN=" + e2 + "\tFID=50\tTMP=FACE-B" },
                    Commands(serial).Select(c => string.Join("|", c.Split('|').Take(2))).ToArray());
            }
        }

        [Fact]
        public void SendFingerprintsQueuesTheStoredTemplatesOfTheListedEmployeesForThePickedDevice()
        {
            string serial = Code("FP"), e1 = Code(""), e2 = Code(""), e3 = Code("");
            // The device's id is the value its entry takes in the drp_Device drop-down.
            long device = Device(serial);
            // The third employee has a template but is left out of the import file, so its
            // template must not be queued.
            Template(e1, 0, "TPL-1-0", "FP"); Template(e1, 3, "TPL-1-3", "FP"); Template(e2, 5, "TPL-2-5", null); Template(e3, 1, "TPL-3-1", "FP");

            WebSession web = SignIn();
            web.Get("UploadEmployeesFromExcel.aspx");
            string template = Download(web);
            Assert.Equal("EmployeeCodeInDevice,\r\n", template);
            // No Employees rows are made here; the expected titles carry the bare code rather than
            // a name. The first data line has no trailing comma and the second has one, and both
            // are read.
            Import(web, "UploadEmployeesFromExcel.aspx", template + e1 + "\r\n" + e2 + ",\r\n", "drp_Device", device.ToString());

            Assert.Contains("Imported Successfully.", Alert(web.Html));
            Assert.Equal(new[] {
                "Upload User " + e1 + " Fingerprint|DATA UPDATE FINGERTMP PIN=" + e1 + "\tFID=0\tTMP=TPL-1-0|Pending|1900-01-01",
                "Upload User " + e1 + " Fingerprint|DATA UPDATE FINGERTMP PIN=" + e1 + "\tFID=3\tTMP=TPL-1-3|Pending|1900-01-01",
                "Upload User " + e2 + " Fingerprint|DATA UPDATE FINGERTMP PIN=" + e2 + "\tFID=5\tTMP=TPL-2-5|Pending|1900-01-01" }, Commands(serial));
        }

        [Fact]
        public void ResendLogsQueuesAnAttLogQueryForEachPickedDeviceAndTheChosenEmployee()
        {
            string d1 = Code("RA"), d2 = Code("RB"), e1 = Code(""), e2 = Code("");
            Device(d1); Device(d2);
            Employees(e1, e2);
            var web = new WebSession();
            web.Get("DownloadAttLogsByEmployeeCode.aspx");
            ShowAll(web, "DownloadAttLogsByEmployeeCode.aspx");
            // The employee drop-down shows "Name code-code"; the option's numeric value is what
            // the form posts.
            string employee = Regex.Match(web.Html, "<option value=\"(\\d+)\">Name " + e2 + "-" + e2 + "</option>").Groups[1].Value;
            web.PostBack("DownloadAttLogsByEmployeeCode.aspx", new[] { Field("dtp_FromDate", "2026-03-01"), Field("dtp_ToDate", "2026-03-05"),
                Field("drp_EmployeeDeviceCode", employee), Field("Grid_Device$sel", Row(web, "Grid_Device", d1)), Field("Grid_Device$sel", Row(web, "Grid_Device", d2)),
                Field("btn_DownloadLogs", "Download Logs") });

            Assert.Equal("Command has been submitted to Device Successfully.", Alert(web.Html));
            foreach (string serial in new[] { d1, d2 })
            {
                // The title carries the device's short name, "N" plus the serial. The dates become
                // the start at 00:00 and the end at 23:59, with the spacing shown here asserted
                // exactly.
                Assert.Equal(new[] { "Download Att logs for Device-N" + serial + " and Employee-" + e2
                    + "|DATA QUERY ATTLOG PIN=" + e2 + "\t StartTime=2026-03-01  00:00\tEndTime=2026-03-05  23:59|Pending|1900-01-01" }, Commands(serial));
            }
        }

        // 019 checks its dates and devices before it queues anything.
        [Fact]
        public void ResendLogsRefusesMissingDatesAFromAfterToAndNoDevice()
        {
            string serial = Code("RC");
            Device(serial);
            var web = new WebSession();
            web.Get("DownloadAttLogsByEmployeeCode.aspx");
            ShowAll(web, "DownloadAttLogsByEmployeeCode.aspx");
            string row = Row(web, "Grid_Device", serial);
            // Each attempt leaves out or breaks one input, and the last omits the device row, so
            // each message can be matched to its check.
            var tries = new[] {
                new { From = "", To = "2026-03-05", Row = row, Message = "Please Select FromDate." },
                new { From = "2026-03-01", To = "", Row = row, Message = "Please select ToDate." },
                new { From = "2026-03-06", To = "2026-03-05", Row = row, Message = "From Date should not be greater than To Date." },
                new { From = "2026-03-01", To = "2026-03-05", Row = (string)null, Message = "Please select atleast one Device." } };
            foreach (var t in tries)
            {
                // Employee "0" is posted in every attempt, so only the dates and device decide
                // which message appears.
                var fields = new List<KeyValuePair<string, string>> { Field("dtp_FromDate", t.From), Field("dtp_ToDate", t.To), Field("drp_EmployeeDeviceCode", "0"), Field("btn_DownloadLogs", "Download Logs") };
                if (t.Row != null) fields.Add(Field("Grid_Device$sel", t.Row));
                web.PostBack("DownloadAttLogsByEmployeeCode.aspx", fields);
                Assert.Equal(t.Message, Alert(web.Html));
            }
            // None of the four rejected posts may have queued a command.
            Assert.Empty(Commands(serial));
        }

        // 011 wants a device and an employee; a user whose companies have no employees gets an empty grid.
        [Fact]
        public void UploadUsersWantsADeviceAndAnEmployeeAndListsNoEmployeesForAnEmptyCompany()
        {
            string serial = Code("UC"), e1 = Code("");
            Device(serial);
            Employees(e1);
            WebSession web = SignIn();
            web.Get("UploadUserstoDevice.aspx");
            ShowAll(web, "UploadUserstoDevice.aspx");
            string device = Row(web, "Grid_Device", serial), employee = Row(web, "Grid_Users", e1);
            // The employee is ticked but no device is.
            web.PostBack("UploadUserstoDevice.aspx", new[] { Field("Grid_Users$sel", employee), Field("btn_Upload", "Upload") });
            Assert.Equal("Please select atleast one Device.", Alert(web.Html));
            // The device is ticked but no employee is.
            web.PostBack("UploadUserstoDevice.aspx", new[] { Field("Grid_Device$sel", device), Field("btn_Upload", "Upload") });
            Assert.Equal("Please select atleast one Employee.", Alert(web.Html));
            Assert.Empty(Commands(serial));

            // The clerk's company has no employees and is the only company linked to this user.
            string login = Code("clerk");
            long company = TestDb.Insert("insert into Companies(CompanySName, CompanyFName, RecordStatus) values(?, ?, 1)", login, login);
            // The password is stored encrypted with CommonFunction.Encrypt, the form SignIn
            // compares against.
            long user = TestDb.Insert("insert into SystemUsers(LoginName, LoginPassword, RoleName, IsAdmin, RecordStatus, LastLogin) values(?, ?, 'Clerk', 0, 1, '')", login, ralroNor.CommonFunction.Encrypt("pw"));
            TestDb.Run("insert into UserCompanies(CompanyId, UserId) values(?, ?)", company, user);
            web = SignIn(login, "pw");
            web.Get("UploadUserstoDevice.aspx");
            Assert.Equal(200, web.Status);
            // The page loads for this user and its grid pager reports zero items.
            Assert.Contains("0 items in 1 pages", web.Html);
        }

        // 008 and 013 do nothing without a file; their Close answers a script that closes the dialog.
        [Fact]
        public void ImportsWithoutAFileQueueNothingAndCloseClosesTheDialog()
        {
            foreach (string page in new[] { "ImportBlockUnblockUser.aspx", "UploadEmployeesFromExcel.aspx" })
            {
                WebSession web = SignIn();
                web.Get(page);
                // The file part has an empty file name and no bytes; the page must answer 200 with
                // no alert.
                web.PostBack(page, new[] { Field("btn_Import", "Import") }, "fleup_Path", "", new byte[0]);
                Assert.Equal(200, web.Status);
                Assert.DoesNotContain("rad-alert", web.Html);
                web.PostBack(page, new[] { Field("btn_Close", "Close") });
                // The script may have a space before its closing brace.
                Assert.Matches("function f\\(\\)\\{\\$find\\(\"ImportDialog\"\\)\\.close\\(\\); ?\\}f\\(\\);", web.Html);
            }
        }

        static KeyValuePair<string, string> Field(string name, string value) { return new KeyValuePair<string, string>(name, value); }

        /// <summary>
        /// Masking clears the sign bit, so the suffix is a non-negative decimal with no minus sign;
        /// Guid hash codes make a repeat between tests unlikely.
        /// </summary>
        static string Code(string prefix) { return prefix + (Guid.NewGuid().GetHashCode() & 0x7fffffff); }

        static WebSession SignIn(string login = "admin", string password = "admin123")
        {
            var web = new WebSession();
            web.Get("SignIn.aspx");
            // Without arguments it signs in with the admin account the other tests use.
            web.PostBack("SignIn.aspx", new Dictionary<string, string> { { "txt_LoginName", login }, { "txt_Password", password }, { "btn_SignIn", "Sign in" } });
            return web;
        }

        static string Alert(string html)
        {
            // Returns the decoded text of the first alert, or an empty string when the page shows
            // none.
            return System.Net.WebUtility.HtmlDecode(Regex.Match(html, "<div class=\"rad-alert-text\">([^<]*)</div>").Groups[1].Value);
        }

        // Follows the page's file format link and reads the template that comes down.
        static string Download(WebSession web)
        {
            // A fresh WebSession fetches the link, so the download carries no cookie from this
            // session.
            string href = Regex.Match(web.Html, "<a id=\"lnk_FileFormat\" href=\"([^\"]+)\"").Groups[1].Value;
            return new WebSession().Get(href);
        }

        static void Import(WebSession web, string page, string file, string choice, string value)
        {
            // The choice and the button are posted with the CSV, UTF-8 encoded, under fleup_Path
            // as users.csv.
            web.PostBack(page, new[] { Field(choice, value), Field("btn_Import", "Import") }, "fleup_Path", "users.csv", Encoding.UTF8.GetBytes(file));
        }

        // Shows every row: each grid's page size combo set to its largest size.
        static void ShowAll(WebSession web, string page)
        {
            var fields = new List<KeyValuePair<string, string>>();
            // For each select whose name ends in PageSizeComboBox, this captures the value of its
            // last option. That value is taken as the largest page size, and posting it back
            // switches the grid to show it.
            foreach (Match combo in Regex.Matches(web.Html, "<select name=\"([^\"]*PageSizeComboBox)\"(?:(?!</select>)[\\s\\S])*value=\"(\\d+)\"[^>]*>\\d+</option>\\s*</select>"))
                fields.Add(Field(combo.Groups[1].Value, combo.Groups[2].Value));
            web.PostBack(page, fields);
        }

        // The selection checkbox value of the grid row that shows the text.
        static string Row(WebSession web, string grid, string text)
        {
            // The lazy match stops at the first row that has the escaped text in one of its cells
            // after the checkbox; a missing row fails the test with the grid named.
            Match m = Regex.Match(web.Html, "name=\"" + grid + "\\$sel\" value=\"(\\d+)\" /></td>(<td>[^<]*</td>)*?<td>" + Regex.Escape(text) + "</td>");
            Assert.True(m.Success, text + " not in " + grid);
            return m.Groups[1].Value;
        }

        static long Device(string serial)
        {
            // The short name is "N" plus the serial, which the resend-logs title repeats.
            return TestDb.Insert("insert into Devices(DeviceFName, DeviceSName, SerialNumber, DeviceDirection, DeviceType) values(?, ?, ?, 'In Device', 'Attendance')", serial, "N" + serial, serial);
        }

        // Employees named "Name <code>" of a new company, department and category.
        static void Employees(params string[] codes)
        {
            // Each call makes a new company, department and category, so separate calls never
            // share a company.
            long company = TestDb.Insert("insert into Companies(CompanySName, CompanyFName, RecordStatus) values('C', 'Company', 1)");
            long department = TestDb.Insert("insert into Departments(DepartmentSName, DepartmentFName, RecordStatus) values('D', 'Department', 1)");
            long category = TestDb.Insert("insert into Categories(CategorySName, CategoryName, RecordStatus) values('G', 'General', 1)");
            foreach (string code in codes)
                TestDb.Run("insert into Employees(EmployeeCode, EmployeeCodeInDevice, EmployeeName, Status, RecordStatus, CompanyId, DepartmentId, CategoryId) values(?, ?, ?, 'Working', 1, ?, ?, ?)",
                    code, code, "Name " + code, company, department, category);
        }

        static void Template(string code, int fid, string template, string bioType)
        {
            TestDb.Run("insert into UsersFP(EmployeeCodeInDevice, FID, FingerPrint, BioType) values(?, ?, ?, ?)", code, fid, template, bioType);
        }

        static string[] Commands(string serial)
        {
            // Ordering by DeviceCommandId gives the order of insertion; the string cast needs all
            // four columns to come back as strings.
            return TestDb.Table("select Title, DeviceCommand, Status, ExecutionDate from DeviceCommands where SerialNumber=? order by DeviceCommandId", serial)
                .Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Cast<string>())).ToArray();
        }

        static string ReadShared(string path)
        {
            // FileShare.ReadWrite lets the log be opened while another handle holds it open for
            // writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }
    }
}
