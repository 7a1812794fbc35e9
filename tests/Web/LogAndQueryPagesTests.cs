/*
 * Drives the device operation log, SQL query, manual leave credit and change log pages through a
 * WebSession. Data is seeded with SiteDb or the DeviceManagement library, and results are read
 * back by scraping the returned HTML with regular expressions. Rows turns a grid's table into
 * "cell|cell" strings keyed by checkbox value or position. AllRows walks every page of a grid
 * after switching it to 50 rows a page. Each test tags its data with SiteDb.Unique(), so rows left
 * by other tests in the shared CleanDatabase fixture can be filtered out, and it fetches a page
 * with Get before posting back to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Web
{
    /// <summary>
    /// Pages 015 (device operation logs), 016 (SQL query), 017 (manual leave credits) and 018 (change log)
    /// on the running site.
    /// </summary>
    public class LogAndQueryPagesTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// The manual leave credits page, posted to by the 017 helpers and tests.
        /// </summary>
        const string Leave = "employeeleavemanualentry.aspx";

        /// <summary>
        /// Builds one form field; arrays of these are what PostBack takes.
        /// </summary>
        static KeyValuePair<string, string> F(string name, string value) { return new KeyValuePair<string, string>(name, value); }

        static string Alert(string html)
        {
            // Returns the decoded text of the first alert box, or an empty string when the page
            // shows none, since an unmatched Regex group has an empty Value.
            return WebUtility.HtmlDecode(Regex.Match(html, "<div class=\"rad-alert-text\">([^<]*)</div>").Groups[1].Value);
        }

        // The grid's data rows as "cell|cell|...", keyed by their selection checkbox value (or their place).
        static Dictionary<string, string> Rows(string html, string grid)
        {
            // The lazy match starts at the grid's master table and ends at the first closing table
            // tag after it.
            string table = Regex.Match(html, "<table id=\"" + grid + "_MasterTableView\".*?</table>", RegexOptions.Singleline).Value;
            var rows = new Dictionary<string, string>();
            // A data row is a tr whose cells hold only text, optionally led by a checkbox cell;
            // header rows with th cells don't match. Without a checkbox the key is the count of
            // rows so far ("0", "1", ...), and a repeated checkbox value overwrites the earlier
            // row.
            foreach (Match m in Regex.Matches(table, "<tr>\\s*(?:<td><input type=\"checkbox\"[^>]*value=\"(\\d+)\"[^>]*/></td>)?((?:<td>[^<]*</td>)+)\\s*</tr>"))
                rows[m.Groups[1].Success ? m.Groups[1].Value : rows.Count.ToString()] = string.Join("|", Regex.Matches(m.Groups[2].Value, "<td>([^<]*)</td>").Cast<Match>().Select(c => c.Groups[1].Value));
            return rows;
        }

        // Every row of a read-only grid, page by page at 50 rows a page, as a user pages through it.
        static List<string> AllRows(WebSession web, string page, string grid)
        {
            // Finds the page-size select whose name starts with the grid's name plus "$" and ends
            // in PageSizeComboBox, whatever sits between.
            string combo = Regex.Match(web.Html, "<select name=\"(" + grid + "\\$[^\"]*PageSizeComboBox)\"").Groups[1].Value;
            // Posting 50 as that field's value changes the page size before any rows are read, so
            // fewer pages need walking.
            web.PostBack(page, new[] { F(combo, "50") });
            var rows = new List<string>(Rows(web.Html, grid).Values);
            // The pager text "N items in P pages" gives the page count, and int.Parse throws if it
            // is missing; with 120 items the text reads "in 3 pages" and the loop fetches pages 2
            // and 3.
            int pages = int.Parse(Regex.Match(web.Html, "items in (\\d+) pages").Groups[1].Value);
            for (int p = 2; p <= pages; p++)
            {
                // A pager postback names the grid as event target and Page$p as argument.
                web.PostBack(page, new[] { F("__EVENTTARGET", grid), F("__EVENTARGUMENT", "Page$" + p) });
                rows.AddRange(Rows(web.Html, grid).Values);
            }
            return rows;
        }

        /// <summary>
        /// Signs in as the administrator; the change log test shows later requests on this session
        /// are made as that user.
        /// </summary>
        static WebSession SignIn()
        {
            var web = new WebSession();
            web.Get("SignIn.aspx");
            web.PostBack("SignIn.aspx", new[] { F("txt_LoginName", "admin"), F("txt_Password", "admin123"), F("btn_SignIn", "Sign in") });
            return web;
        }

        static int Employee(string code, string name)
        {
            // Adds a working, active employee whose device code equals its code, and returns the
            // id SiteDb.Insert gives back.
            return SiteDb.Insert("insert into Employees(EmployeeCode, EmployeeCodeInDevice, EmployeeName, Status, RecordStatus) values(?, ?, ?, 'Working', 1)", code, code, name);
        }

        // --- 015 ---

        [Fact]
        public void DeviceOperationLogsListEachDevicesOperationsWithTheirTypeNames()
        {
            // The suffix u tags the devices, so AllRows' output can be narrowed to this test's
            // rows.
            string u = SiteDb.Unique();
            SiteDb.Insert("insert into Devices(DeviceFName, DeviceSName, SerialNumber) values(?, ?, ?)", "Gate " + u, "G" + u, "SN-G" + u);
            SiteDb.Insert("insert into Devices(DeviceFName, DeviceSName, SerialNumber) values(?, ?, ?)", "Lobby " + u, "L" + u, "SN-L" + u);
            var devices = new DeviceManagement();
            devices.AddDeviceOperationLogs(0, "2026-03-02 07:55:10", "SN-G" + u);
            devices.AddDeviceOperationLogs(1, "2026-03-02 19:01:00", "SN-G" + u);
            devices.AddDeviceOperationLogs(2, "2026-03-03 09:12:45", "SN-L" + u);

            var web = new WebSession();
            web.Get("deviceoperationlogs.aspx");
            // Each row reads short name|serial|code|type name|time, where code 0 shows as Power
            // On, 1 as Power Off and 2 as an authentication failure, and the time is in MM/dd/yyyy
            // form.
            Assert.Equal(new[] {
                "G" + u + "|SN-G" + u + "|0|Power On|03/02/2026 07:55:10",
                "G" + u + "|SN-G" + u + "|1|Power Off|03/02/2026 19:01:00",
                "L" + u + "|SN-L" + u + "|2|The Authentication is Failed|03/03/2026 09:12:45" },
                AllRows(web, "deviceoperationlogs.aspx", "Grid_DeviceOperationLogs").Where(r => r.Contains(u)).ToArray());
        }

        // The device keeps one entry a moment; an entry of a device that isn't registered is not listed.
        [Fact]
        public void DeviceOperationLogsKeepOneEntryAMomentAndOnlyRegisteredDevices()
        {
            string u = SiteDb.Unique();
            SiteDb.Insert("insert into Devices(DeviceFName, DeviceSName, SerialNumber) values(?, ?, ?)", "Gate " + u, "G" + u, "SN-G" + u);
            var devices = new DeviceManagement();
            // Two entries for one device at the same moment, then an entry for a serial no device
            // has.
            devices.AddDeviceOperationLogs(0, "2026-03-04 08:00:00", "SN-G" + u);
            devices.AddDeviceOperationLogs(1, "2026-03-04 08:00:00", "SN-G" + u);
            devices.AddDeviceOperationLogs(0, "2026-03-04 08:00:00", "SN-X" + u);

            // The pattern "SN-_" plus u matches the SN-G and SN-X serials alike; only two of the
            // three entries end up stored.
            Assert.Equal(2L, SiteDb.Scalar("select count(*) from DeviceOperationLogs where SerialNumber like ?", "SN-_" + u));
            var web = new WebSession();
            web.Get("deviceoperationlogs.aspx");
            // The page lists only the registered device's first entry.
            Assert.Equal(new[] { "G" + u + "|SN-G" + u + "|0|Power On|03/04/2026 08:00:00" },
                AllRows(web, "deviceoperationlogs.aspx", "Grid_DeviceOperationLogs").Where(r => r.Contains(u)).ToArray());
        }

        // --- 016 ---

        static void Query(WebSession web, string sql)
        {
            // Posts the query text with the Fetch button, on a session that has already fetched
            // the page.
            web.PostBack("SQLTable.aspx", new[] { F("txt_Query", sql), F("btn_Fetch", "Fetch") });
        }

        [Fact]
        public void QueryShowsTheRowsOfTheTypedSql()
        {
            string u = SiteDb.Unique();
            SiteDb.Insert("insert into Companies(CompanySName, CompanyFName, RecordStatus) values(?, 'North Works', 1)", "N" + u);
            SiteDb.Insert("insert into Companies(CompanySName, CompanyFName, RecordStatus) values(?, 'South Works', 1)", "S" + u);

            var web = new WebSession();
            web.Get("SQLTable.aspx");
            // The like pattern ending in u and the descending order make the expected rows exactly
            // S then N.
            Query(web, "select CompanySName, CompanyFName from Companies where CompanySName like '%" + u + "' order by CompanySName desc");
            Assert.Equal(200, web.Status);
            // The header cells are the query's column names.
            Assert.Contains("<th>CompanySName</th><th>CompanyFName</th>", web.Html);
            // The result grid keeps the id Grid_DeviceCommand; its rows have no checkbox, so Rows
            // keys them by place.
            Assert.Equal(new[] { "S" + u + "|South Works", "N" + u + "|North Works" }, Rows(web.Html, "Grid_DeviceCommand").Values.ToArray());
        }

        // An empty query shows nothing; the page pages through the query's result by running it again;
        // a query that fails gives the error page with the database's message.
        [Fact]
        public void QueryEmptyPagedAndFailing()
        {
            string u = SiteDb.Unique();
            // Twelve companies named u01 to u12, so ordering by name gives them in this order.
            for (int i = 1; i <= 12; i++)
                SiteDb.Insert("insert into Companies(CompanySName, RecordStatus) values(?, 1)", u + i.ToString("00"));
            var web = new WebSession();
            web.Get("SQLTable.aspx");
            // A blank query answers 200 with no data rows.
            Query(web, "   ");
            Assert.Equal(200, web.Status);
            Assert.Empty(Rows(web.Html, "Grid_DeviceCommand"));

            Query(web, "select CompanySName from Companies where CompanySName like '" + u + "%' order by CompanySName");
            // Page 2 holding only u11 and u12 shows the grid pages ten rows at a time.
            Assert.Contains("12 items in 2 pages", web.Html);
            // The query text is posted again with the pager event, since the page reruns the query
            // to page through it.
            web.PostBack("SQLTable.aspx", new[] { F("txt_Query", "select CompanySName from Companies where CompanySName like '" + u + "%' order by CompanySName"),
                F("__EVENTTARGET", "Grid_DeviceCommand"), F("__EVENTARGUMENT", "Page$2") });
            Assert.Equal(new[] { u + "11", u + "12" }, Rows(web.Html, "Grid_DeviceCommand").Values.ToArray());

            // An unknown table makes the page answer 500, and the decoded body carries the
            // database's invalid-object message.
            Query(web, "select * from NoSuchTable" + u);
            Assert.Equal(500, web.Status);
            Assert.Contains("Invalid object name 'NoSuchTable" + u + "'.", WebUtility.HtmlDecode(web.Html));
        }

        // --- 017 ---

        class LeaveData
        {
            /// <summary>
            /// One suffix ties two leave types and two employees together; Year, the current year,
            /// serves both as the balance year and for the credit cycle.
            /// </summary>
            public string U = SiteDb.Unique();
            public int Year = DateTime.Now.Year;
            public int Casual, Sick, Asha, Bala;

            public LeaveData()
            {
                // Field initializers run before the constructor body, so U is already set here.
                Casual = LeaveType("Casual " + U, "CL" + U);
                Sick = LeaveType("Sick " + U, "SL" + U);
                Asha = Employee("A" + U, "Asha " + U);
                Bala = Employee("B" + U, "Bala " + U);
            }

            // With the allotment settings the program writes into every leave type, which the library reads for every active type.
            static int LeaveType(string name, string code)
            {
                // Returns the new leave type's id; code and name bind to the first two
                // placeholders in that order.
                return SiteDb.Insert("insert into LeaveTypes(LeaveTypeCode, LeaveTypeName, IsAllowNegativeBalance, LeaveTypeEffFrom, RecordStatus, AllotOnMonthDay, AllotmentType, IsLeaveEncashment, LeaveEncashmentMinBalance, IsLossOfPay, AllotFrom, AllotAfterDaysEmployment, IncreaseLeaveBy, EmploymentCompleted, AvailFrom, AvailAfterDaysEmployment, LastLeaveCreditedOn, GraceDaysForConfirmation, GraceDaysEmploymentCompleted)"
                    + " values (?, ?, 0, '2020-01-01', 1, '1', 'Yearly', 0, 0, 0, 'JoiningDate', 0, 0, 0, 'JoiningDate', 0, '2020-01-01', 0, 0)", code, name);
            }

            public void Balance(int employee, int type, double balance)
            {
                // One balance row for the employee, type and Year, not lapsed.
                SiteDb.Insert("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveBalance, LeaveYear, LeaveLapse) values(?, ?, ?, ?, 0)", employee, type, balance, Year);
            }

            public void Credit(int employee, int type, DateTime on, double credited)
            {
                // Only the date part of on is stored, with the credit cycle set to the first of
                // January of Year.
                SiteDb.Insert("insert into EmployeeLeaveManualEntry(EmployeeId, LeaveTypeId, CreditedDate, CreditedCycle, Credited, Remarks) values(?, ?, ?, ?, ?, 'Edit Leave Balance')",
                    employee, type, on.Date, new DateTime(Year, 1, 1), credited);
            }

            public double[] Balances()
            {
                // Ordered by employee, then leave type, so Asha's Casual and Sick balances come
                // before Bala's Casual; the tests rely on Asha and Casual being inserted first.
                return SiteDb.Table("select LeaveBalance from EmployeesLeavesBalance where EmployeeId in (?, ?) and LeaveYear=? order by EmployeeId, LeaveTypeId", Asha, Bala, Year)
                    .Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r[0])).ToArray();
            }
        }

        /// <summary>
        /// The date pickers take yyyy-MM-dd text.
        /// </summary>
        static string Day(DateTime d) { return d.ToString("yyyy-MM-dd"); }

        /// <summary>
        /// Posts the date range and the code and name filters. With no extra fields it presses
        /// Filter; otherwise the extra fields (a page size, ticked rows or a button) are sent in
        /// its place.
        /// </summary>
        static void Filter(WebSession web, DateTime from, DateTime to, string code, string name, params KeyValuePair<string, string>[] more)
        {
            web.PostBack(Leave, new[] { F("dtp_FromDate", Day(from)), F("dtp_ToDate", Day(to)), F("txt_EmployeeCode", code), F("txt_EmployeeName", name) }
                .Concat(more.Length == 0 ? new[] { F("btn_Filter", "Filter") } : more));
        }

        // The checkbox value of the row whose cells hold the employee code and leave type name.
        static string Row(WebSession web, string code, string type)
        {
            // Single throws unless exactly one row holds both the code and the type name between
            // bars.
            return Rows(web.Html, "Grid_EmployeeLeaveManualEntry").Single(r => r.Value.Contains("|" + code + "|") && r.Value.Contains("|" + type + "|")).Key;
        }

        [Fact]
        public void DeletingSelectedManualCreditsTakesThemOffTheBalance()
        {
            var d = new LeaveData();
            // Balances of 7, 4 and 3, then credits of 2, 1.5 and 3, all on today.
            d.Balance(d.Asha, d.Casual, 7); d.Balance(d.Asha, d.Sick, 4); d.Balance(d.Bala, d.Casual, 3);
            DateTime today = DateTime.Now.Date;
            d.Credit(d.Asha, d.Casual, today, 2); d.Credit(d.Asha, d.Sick, today, 1.5); d.Credit(d.Bala, d.Casual, today, 3);

            var web = new WebSession();
            web.Get(Leave);
            // A name filter of just the suffix matches both employees.
            Filter(web, today, today, "", d.U);
            Assert.Equal(3, Rows(web.Html, "Grid_EmployeeLeaveManualEntry").Count);
            // Two sel fields with the same name tick two rows; each Row call reads the page
            // returned by the previous Filter, before this post is sent.
            Filter(web, today, today, "", d.U, F("Grid_EmployeeLeaveManualEntry$sel", Row(web, "A" + d.U, "Casual " + d.U)),
                F("Grid_EmployeeLeaveManualEntry$sel", Row(web, "B" + d.U, "Casual " + d.U)), F("btn_DeleteSelected", "Delete Selected"));

            Assert.Equal("2 Leave Manual Entry Deleted Successfully.", Alert(web.Html));
            // The sixth cell of the one remaining row is its leave type name.
            Assert.Equal(new[] { "Sick " + d.U }, Rows(web.Html, "Grid_EmployeeLeaveManualEntry").Values.Select(r => r.Split('|')[5]).ToArray());
            // Each deleted credit comes off its balance: Asha Casual 7-2=5, Asha Sick stays 4,
            // Bala Casual 3-3=0.
            Assert.Equal(new[] { 5, 4, 0.0 }, d.Balances());
            Assert.Equal(1L, SiteDb.Scalar("select count(*) from EmployeeLeaveManualEntry where EmployeeId in (?, ?)", d.Asha, d.Bala));
        }

        // The list holds the credits of the chosen days whose code and name contain the typed texts
        // (empty texts: all); a delete with nothing ticked removes nothing.
        [Fact]
        public void ManualCreditsAreFilteredByDaysCodeAndNameAndNothingTickedDeletesNothing()
        {
            var d = new LeaveData();
            d.Balance(d.Asha, d.Casual, 6); d.Balance(d.Bala, d.Casual, 2);
            DateTime today = DateTime.Now.Date;
            d.Credit(d.Asha, d.Casual, today.AddDays(-3), 1); d.Credit(d.Asha, d.Casual, today, 2); d.Credit(d.Bala, d.Casual, today, 2);

            var web = new WebSession();
            web.Get(Leave);
            // The page's largest page size, so other tests' credits of the same days don't push these off the page.
            Filter(web, today, today, "", "", F(Regex.Match(web.Html, "name=\"(Grid_EmployeeLeaveManualEntry\\$\\w+\\$PageSizeComboBox)\"").Groups[1].Value, "5000"));
            // Cell 3 is the employee code and cell 8 the credited amount; only rows carrying u are
            // kept.
            Func<string[]> shown = () => Rows(web.Html, "Grid_EmployeeLeaveManualEntry").Values.Where(r => r.Contains(d.U)).Select(r => r.Split('|')[3] + " " + r.Split('|')[8]).ToArray();
            Filter(web, today, today, "", "");
            // A range of just today leaves out Asha's credit from three days ago.
            Assert.Equal(new[] { "A" + d.U + " 2", "B" + d.U + " 2" }, shown());
            // The lowercase "a" plus u still finds Asha's code, so the code filter ignores case,
            // while Bala's code doesn't match.
            Filter(web, today.AddDays(-3), today, "a" + d.U, "");
            Assert.Equal(new[] { "A" + d.U + " 1", "A" + d.U + " 2" }, shown());
            Filter(web, today.AddDays(-3), today, "", "Bala " + d.U);
            Assert.Equal(new[] { "B" + d.U + " 2" }, shown());

            // With no sel field posted, Delete Selected reports zero deletions, and the balances
            // and the three credit rows stay.
            Filter(web, today.AddDays(-3), today, "", "Bala " + d.U, F("btn_DeleteSelected", "Delete Selected"));
            Assert.Equal("0 Leave Manual Entry Deleted Successfully.", Alert(web.Html));
            Assert.Equal(new[] { 6, 2.0 }, d.Balances());
            Assert.Equal(3L, SiteDb.Scalar("select count(*) from EmployeeLeaveManualEntry where EmployeeId in (?, ?)", d.Asha, d.Bala));
        }

        // --- 018 ---

        static void ImportReportingManagers(WebSession web, string csv)
        {
            // Opens the import page, then posts the CSV as an uploaded file named managers.csv in
            // the fleup_Path field.
            web.Get("Import_Employee_Reporting.aspx");
            web.PostBack("Import_Employee_Reporting.aspx", new[] { F("btn_Import", "Import") }, "fleup_Path", "managers.csv", Encoding.UTF8.GetBytes(csv));
        }

        [Fact]
        public void ChangeLogListsWhatASignedInUserChangedWithTheUserAndAddress()
        {
            string u = SiteDb.Unique();
            // A manager and two employees who will report to them.
            int manager = Employee("M" + u, "Meera " + u), ravi = Employee("R" + u, "Ravi " + u), sita = Employee("S" + u, "Sita " + u);
            WebSession web = SignIn();
            // A header row and CRLF line ends; both data rows name the manager's code.
            ImportReportingManagers(web, "EmployeeCode,EmployeeName,ReportingManagerCode\r\nR" + u + ",Ravi,M" + u + "\r\nS" + u + ",Sita,M" + u + "\r\n");
            Assert.Equal("Total 2 Employees Reporting Manager Imported Successfully.", Alert(web.Html));

            web.Get("appchangelogs.aspx");
            // A row is picked when its message ends with the manager's id or with the manager's
            // code just before a bar, so other tests' entries drop out.
            string[] rows = AllRows(web, "appchangelogs.aspx", "Grid_AppChangeLog").Where(r => r.Contains("ManagerId - " + manager + "|") || r.Contains("-M" + u + "|")).ToArray();
            // Each imported line logs an update by ids, then an import line by codes, each
            // followed by the signed-in user and the client address.
            Assert.Equal(new[] {
                " ReportingManager Updated for EmployeeId -" + ravi + " To ManagerId - " + manager + "|admin|127.0.0.1",
                "imported Employee Reporting Manager -R" + u + " ReportingTo  -M" + u + "|admin|127.0.0.1",
                " ReportingManager Updated for EmployeeId -" + sita + " To ManagerId - " + manager + "|admin|127.0.0.1",
                "imported Employee Reporting Manager -S" + u + " ReportingTo  -M" + u + "|admin|127.0.0.1" },
                rows.Select(r => r.Substring(r.IndexOf('|') + 1)).ToArray());
            // The first cell is the time, parsed with the invariant culture; it must fall within
            // the last two minutes.
            DateTime first = DateTime.Parse(rows[0].Split('|')[0], System.Globalization.CultureInfo.InvariantCulture);
            Assert.InRange(first, DateTime.Now.AddMinutes(-2), DateTime.Now);
        }

        // Only a signed-in user's changes are logged: the same import without signing in changes the
        // managers but logs nothing.
        [Fact]
        public void ChangesOfAVisitorWhoIsNotSignedInAreNotLogged()
        {
            string u = SiteDb.Unique();
            int manager = Employee("M" + u, "Meera " + u), ravi = Employee("R" + u, "Ravi " + u);
            var web = new WebSession();
            // LF-only line ends, unlike the signed-in test, still import.
            ImportReportingManagers(web, "EmployeeCode,EmployeeName,ReportingManagerCode\nR" + u + ",Ravi,M" + u + "\n");

            // The manager link is stored even though no user is signed in.
            Assert.Equal(1L, SiteDb.Scalar("select count(*) from EmployeeReportingManagers where EmployeeId=? and ReportingManagerId=?", ravi, manager));
            // No change log message mentions the manager's code.
            Assert.Equal(0L, SiteDb.Scalar("select count(*) from AppChangeLog where Message like ?", "%M" + u + "%"));
        }
    }
}
