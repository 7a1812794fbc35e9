/*
 * Drives the employee transfer page and the transfer history page through a WebSession. Each test
 * seeds its own rows with TestDb under a unique suffix, so searches and grid checks find only that
 * test's names. Org and Employee make the master rows. Search posts the employee combo's text as
 * that control's event, and Options parses the rendered select back into value, text and selected.
 * The tests then check the selected list values, the EmployeeTransfer and Employees rows written,
 * and the history grid's cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests.Web
{
    /// <summary>Pages 001 (transfer an employee) and 014 (the transfer history) in the running site.</summary>
    public class TransferTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// The transfer page that Get and every PostBack in these tests address.
        /// </summary>
        const string Page = "AddEmployeeTransfer.aspx";

        // A company, category, department and designation named after the given text.
        class Org
        {
            public int Company, Category, Department;
            /// <summary>
            /// Held as a name, not an id: the designation list's values are names, as the check of
            /// cmb_Designation compares against this text.
            /// </summary>
            public string Designation;

            public static Org Make(string name)
            {
                // Inserts one active company, category and department, all named after the same
                // text; the designation row is inserted by Employee instead.
                return new Org
                {
                    Company = TestDb.Insert("insert into Companies(CompanySName, RecordStatus) values(?, 1)", name),
                    Category = TestDb.Insert("insert into Categories(CategorySName, RecordStatus) values(?, 1)", name),
                    Department = TestDb.Insert("insert into Departments(DepartmentSName, RecordStatus) values(?, 1)", name),
                    Designation = "Des" + name
                };
            }
        }

        static int Employee(string name, string code, Org org, string location)
        {
            // The designation row is inserted once for each employee, not once for each Org.
            TestDb.Insert("insert into Designations(DesignationsName) values(?)", org.Designation);
            // Returns the new EmployeeId, which the transfer tests post as the combo's value.
            return TestDb.Insert("insert into Employees(EmployeeName, EmployeeCode, CompanyId, CategoryId, DepartmentId, Designation, Location, RecordStatus) values(?, ?, ?, ?, ?, ?, ?, 1)",
                name, code, org.Company, org.Category, org.Department, org.Designation, location);
        }

        // Types the text in the employee combo (or asks for more of the same) and returns the items it lists.
        static string[] Search(WebSession web, string text, bool more = false)
        {
            // Naming the combo in __EVENTTARGET makes the post run the combo's event instead of a
            // button click.
            var fields = new Dictionary<string, string> { { "cmb_Employees$text", text }, { "__EVENTTARGET", "cmb_Employees" } };
            if (more) fields.Add("cmb_Employees$more", "More");
            web.PostBack(Page, fields);
            // The option with an empty value is dropped, so only employees, shown as "name-code",
            // are returned.
            return Options(web.Html, "cmb_Employees").Where(o => o.Value != "").Select(o => o.Text).ToArray();
        }

        static List<(string Value, string Text, bool Selected)> Options(string html, string list)
        {
            // Takes the first select with that name, matching across lines. With no match the
            // string is empty and no options come back.
            string select = Regex.Match(html, "<select name=\"" + Regex.Escape(list) + "\".*?</select>", RegexOptions.Singleline).Value;
            // Expects the selected attribute to come before value exactly as written here. Group 1
            // succeeding marks the selected item, and only the text is HTML-decoded.
            return Regex.Matches(select, "<option (selected=\"selected\" )?value=\"([^\"]*)\">([^<]*)</option>").Cast<Match>()
                .Select(m => (m.Groups[2].Value, System.Net.WebUtility.HtmlDecode(m.Groups[3].Value), m.Groups[1].Success)).ToList();
        }

        /// <summary>
        /// Single throws unless exactly one option of the list is selected.
        /// </summary>
        static string Selected(string html, string list) { return Options(html, list).Single(o => o.Selected).Value; }

        [Fact]
        public void TransfersAnEmployeeFoundByPartOfTheName()
        {
            string u = TestDb.Unique();
            Org from = Org.Make("From" + u), to = Org.Make("To" + u);
            int mira = Employee("Mira " + u, "M" + u, from, "Pune" + u);
            // The second employee shares the suffix, so a search on it lists both, in the order
            // asserted below.
            Employee("Mira " + u + " Rao", "R" + u, to, "Goa" + u);

            var web = new WebSession();
            web.Get(Page);
            Assert.Equal(new[] { "Mira " + u + "-M" + u, "Mira " + u + " Rao-R" + u }, Search(web, u));

            // Picking her fills the lists with her current values.
            web.PostBack(Page, new Dictionary<string, string> { { "cmb_Employees$text", u }, { "cmb_Employees", mira.ToString() }, { "__EVENTTARGET", "cmb_Employees" } });
            Assert.Equal(from.Company.ToString(), Selected(web.Html, "cmb_Company"));
            Assert.Equal(from.Department.ToString(), Selected(web.Html, "cmb_Department"));
            Assert.Equal(from.Designation, Selected(web.Html, "cmb_Designation"));
            Assert.Equal("Pune" + u, Selected(web.Html, "cmb_Location"));

            // The change post repeats the chosen employee and the combo text together with the new
            // values and the effective date.
            web.PostBack(Page, new Dictionary<string, string>
            {
                { "cmb_Employees$text", u }, { "cmb_Employees", mira.ToString() }, { "cmb_Company", to.Company.ToString() }, { "cmb_Category", to.Category.ToString() },
                { "cmb_Department", to.Department.ToString() }, { "cmb_Designation", to.Designation }, { "cmb_Location", "Goa" + u },
                { "dtp_RadDatePicker", "2024-05-10" }, { "btn_Change", "Change" }
            });
            // The page answers a successful change with script that calls CloseAndRebind.
            Assert.Contains("CloseAndRebind();", web.Html);

            // The first transfer also keeps where she was until the end of the month before.
            DataTable rows = TestDb.Table("select CompanyId, CategoryId, DepartmentId, Designation, Location, EffectiveFrom from EmployeeTransfer where EmployeeId=? order by EffectiveFrom", mira);
            Assert.Equal(new object[] { from.Company, from.Category, from.Department, from.Designation, "Pune" + u, new DateTime(2024, 4, 30) }, rows.Rows[0].ItemArray);
            Assert.Equal(new object[] { to.Company, to.Category, to.Department, to.Designation, "Goa" + u, new DateTime(2024, 5, 10) }, rows.Rows[1].ItemArray);
            Assert.Equal(2, rows.Rows.Count);
            // The Employees row itself now carries the new placement.
            Assert.Equal(new object[] { to.Company, to.Category, to.Department, to.Designation, "Goa" + u },
                TestDb.Table("select CompanyId, CategoryId, DepartmentId, Designation, Location from Employees where EmployeeId=?", mira).Rows[0].ItemArray);
        }

        [Fact]
        public void SearchTakesPercentUnderscoreAndBracketAsTheyAre()
        {
            string u = TestDb.Unique();
            Org org = Org.Make(u);
            // Each pair holds a name with %, _ or [ and a name that would also match if that
            // character acted as a LIKE wildcard. The searches must return only the literal one.
            foreach (string name in new[] { "50%", "500", "a_b", "axb", "[x]", "x" })
            {
                Employee(u + name, name + u, org, "");
            }
            var web = new WebSession();
            web.Get(Page);
            Assert.Equal(new[] { u + "50%-50%" + u }, Search(web, u + "50%"));
            Assert.Equal(new[] { u + "a_b-a_b" + u }, Search(web, u + "a_"));
            Assert.Equal(new[] { u + "[x]-[x]" + u }, Search(web, u + "[x"));
        }

        [Fact]
        public void SearchListsTenEmployeesAtATimeThenTheRest()
        {
            string u = TestDb.Unique();
            Org org = Org.Make(u);
            // Twelve matches, two more than one page of the combo lists.
            for (int i = 0; i < 12; i++)
            {
                Employee(u + " " + i, "C" + i + u, org, "");
            }
            var web = new WebSession();
            web.Get(Page);
            // The first search lists ten and renders a More field for the rest.
            Assert.Equal(10, Search(web, u).Length);
            Assert.Contains("cmb_Employees$more", web.Html);
            // After More, the list holds twelve different employees.
            Assert.Equal(12, Search(web, u, more: true).Distinct().Count());
            Assert.DoesNotContain("cmb_Employees$more", web.Html);
        }

        [Fact]
        public void ChangeWithoutAnEmployeeWritesNothing()
        {
            // The count is taken first so the test can show the failing post added no rows.
            int before = Convert.ToInt32(TestDb.Scalar("select count(*) from EmployeeTransfer"));
            var web = new WebSession();
            web.Get(Page);
            // Only the button is posted, with no employee chosen.
            web.PostBack(Page, new Dictionary<string, string> { { "btn_Change", "Change" } });
            Assert.Equal(500, web.Status);
            Assert.Equal(before, Convert.ToInt32(TestDb.Scalar("select count(*) from EmployeeTransfer")));
        }

        [Fact]
        public void HistoryListsEveryTransferWithItsNames()
        {
            string u = TestDb.Unique();
            Org from = Org.Make("From" + u), to = Org.Make("To" + u);
            int id = Employee("Noor " + u, "N" + u, to, "Goa" + u);
            string insert = "insert into EmployeeTransfer(EmployeeId, CompanyId, CategoryId, DepartmentId, Designation, Location, EffectiveFrom) values(?, ?, ?, ?, ?, ?, ?)";
            TestDb.Insert(insert, id, from.Company, from.Category, from.Department, from.Designation, "Pune" + u, new DateTime(2023, 1, 31));
            TestDb.Insert(insert, id, to.Company, to.Category, to.Department, to.Designation, "Goa" + u, new DateTime(2023, 2, 1));
            // Counts every transfer in the table, because the grid lists all of them, not only
            // this employee's.
            int all = Convert.ToInt32(TestDb.Scalar("select count(*) from EmployeeTransfer"));

            var web = new WebSession();
            web.Get("EmployeeTransferDetails.aspx");
            // Ten rows to a page: for 23 items, (23 + 9) / 10 gives 3 pages.
            Assert.Contains(all + " items in " + (all + 9) / 10 + " pages", web.Html);
            // The page-size combo's generated name is read from the HTML by its PageSizeComboBox
            // ending.
            string sizes = Regex.Match(web.Html, "<select name=\"([^\"]*PageSizeComboBox)\"").Groups[1].Value;
            web.PostBack("EmployeeTransferDetails.aspx", new Dictionary<string, string> { { sizes, "50" }, { "__EVENTTARGET", sizes } });
            // Cells are code, name, then the company, category and department names (all "From"
            // plus the suffix, since Org names them alike), the designation and the location.
            Assert.Contains("<td>N" + u + "</td><td>Noor " + u + "</td><td>From" + u + "</td><td>From" + u + "</td><td>From" + u + "</td><td>DesFrom" + u + "</td><td>Pune" + u + "</td>", web.Html);
            Assert.Contains("<td>N" + u + "</td><td>Noor " + u + "</td><td>To" + u + "</td><td>To" + u + "</td><td>To" + u + "</td><td>DesTo" + u + "</td><td>Goa" + u + "</td>", web.Html);
        }
    }
}
