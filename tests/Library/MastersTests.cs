/*
 * Exercises the master-data managers against the shared cleaned database: companies, categories,
 * departments, designations, locations and employment statuses. It then covers the pick-list and
 * grid helpers that read those tables. Each test takes a suffix from TestDb.Unique and puts it in
 * every name it creates, so its rows can be filtered apart from other tests' rows. OrgDb.Employee
 * adds an employee tied to the given company, category and department ids, showing that a master
 * in use cannot be deleted. Company and category deletions keep the row, renamed with a "Del_"
 * prefix.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Library
{
    public class MastersTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// Builds the hashtable that AddorEditCompany and validateCompany read. An id of 0 is
        /// paired with an empty condition for a new company; an existing id is paired with a
        /// "CompanyId=" condition.
        /// </summary>
        static Hashtable Company(int id, string shortName, string fullName, string mail)
        {
            return new Hashtable { { "CompanyId", id }, { "CompanySName", shortName }, { "CompanyFName", fullName },
                { "CompanyeMail", mail }, { "CompanyAddress", "1 Mill Road" }, { "RecordStatus", 1 } };
        }

        [Fact]
        public void CompaniesAreAddedEditedCountedAndDeleted()
        {
            string u = TestDb.Unique();
            CompanyManagement companies = new CompanyManagement();
            Assert.Equal("Company Saved Successfully.", companies.AddorEditCompany(Company(0, "North" + u, "North Works " + u, "n@example.org"), ""));
            Assert.Equal("Company Saved Successfully.", companies.AddorEditCompany(Company(0, "South" + u, "South Works " + u, "s@example.org"), ""));
            int north = companies.getcompanyIdByCompanySName("North" + u);
            int south = companies.getcompanyIdByCompanySName("South" + u);
            // Ids are expected to grow in insert order, so the second company's id is above the
            // first's.
            Assert.True(north > 0 && south > north);

            // Saving with an existing id and the matching condition edits the row in place, and
            // returns the same message as an add.
            Assert.Equal("Company Saved Successfully.", companies.AddorEditCompany(Company(north, "North" + u, "Northern Works " + u, "n2@example.org"), "CompanyId=" + north));
            Company read = companies.GetCompanyDetails(north);
            Assert.Equal("Northern Works " + u, read.CompanyFName);
            Assert.Equal("n2@example.org", read.CompanyeMail);

            OrgDb.Employee(u, south, 0, 0);
            // The two counters take the company differently, one as a bare id string and one as a
            // where-clause fragment, and both see the single employee.
            Assert.Equal(1, companies.getEmployeeCountCompanyWise(south.ToString()));
            Assert.Equal(1, companies.getEmployeeCount("CompanyId=" + south));
            // A company with an employee is refused, while the one without an employee is deleted.
            Assert.Equal("Employee exists in this Company so You can not delete", companies.DeleteCompany(south));
            Assert.Equal("Company Deleted Successfully.", companies.DeleteCompany(north));
            // The deleted company stays in the table renamed with "Del_", so a lookup by its old
            // short name returns 0.
            Assert.Equal("Del_North" + u, TestDb.Scalar("SELECT CompanySName FROM Companies WHERE CompanyId=?", north));
            Assert.Equal(0, companies.getcompanyIdByCompanySName("North" + u));
        }

        [Fact]
        public void CompanyRulesRefuseBlankLongAndDuplicateNames()
        {
            string u = TestDb.Unique();
            CompanyManagement companies = new CompanyManagement();
            // A single space counts as blank, so AddorEditCompany stops at validation with the
            // validation message.
            Assert.Equal("Please enter the Company Short name.", companies.AddorEditCompany(Company(0, " ", "Full", "a@b.c"), ""));
            // 51 characters is over the limit named in the message.
            Assert.Equal("Please enter the Company Short name with less than 50 character.", companies.validateCompany(Company(0, new string('x', 51), "Full", "a@b.c")));
            Assert.Equal("Please enter the Company full name.", companies.validateCompany(Company(0, "A" + u, "", "a@b.c")));
            Assert.Equal("Please enter the Company eMail.", companies.validateCompany(Company(0, "A" + u, "Full", "")));
            companies.AddorEditCompany(Company(0, "A" + u, "Full", "a@b.c"), "");
            // A second add with the same short name is refused even though the full name differs.
            Assert.Equal("Company Name is already exists", companies.AddorEditCompany(Company(0, "A" + u, "Other", "a@b.c"), ""));
            int id = companies.getcompanyIdByCompanySName("A" + u);
            // Validating the existing company under its own id and name returns an empty string,
            // so a record is not a duplicate of itself.
            Assert.Equal("", companies.validateCompany(Company(id, "A" + u, "Full", "a@b.c")));
            // A UserCompanies row alone links a system user to the company, which is enough to
            // block deletion.
            TestDb.Insert("INSERT INTO UserCompanies(CompanyId) VALUES(?)", id);
            Assert.Equal("System user exists in this Company so You can not delete", companies.DeleteCompany(id));
        }
    
        [Fact]
        public void CategoriesKeepTheirRulesAndDailyLopSettings()
        {
            string u = TestDb.Unique();
            CategoryManagement categories = new CategoryManagement();
            // GraceTimeForLateComing goes in as a string, and the edit below reads it back as the
            // string "15".
            Hashtable staff = new Hashtable { { "CategoryId", 0 }, { "CategorySName", "Staff" + u }, { "CategoryName", "Staff " + u }, { "GraceTimeForLateComing", "10" }, { "IsWeeklyOff1", 1 }, { "WeeklyOff1Day", "Sunday" }, { "RecordStatus", 1 } };
            Assert.Equal("Category Added Successfully.", categories.AddorEditCategory(staff, ""));
            Assert.Equal("Category Added Successfully.", categories.AddorEditCategory(new Hashtable { { "CategoryId", 0 }, { "CategorySName", "Worker" + u }, { "RecordStatus", 1 } }, ""));
            Assert.Equal("Category Name is already exists", categories.AddorEditCategory(new Hashtable { { "CategoryId", 0 }, { "CategorySName", "Staff" + u } }, ""));
            Assert.Equal("Please enter the Category name.", categories.validateCategory(new Hashtable { { "CategoryId", 0 }, { "CategorySName", "" } }));
            Assert.Equal("Please enter the Category name with less than 50 character.", categories.validateCategory(new Hashtable { { "CategoryId", 0 }, { "CategorySName", new string('c', 51) } }));
            int id = Convert.ToInt32(TestDb.Scalar("SELECT CategoryId FROM Categories WHERE CategorySName=?", "Staff" + u));
            // The edit passes only the id, short name and grace. The asserts then show the full
            // name and weekly-off day kept, and OTFormula reading back as "OT Not Applicable",
            // although it was never set.
            Assert.Equal("Category Updated Successfully.", categories.AddorEditCategory(new Hashtable { { "CategoryId", id }, { "CategorySName", "Staff" + u }, { "GraceTimeForLateComing", "15" } }, "CategoryId=" + id));
            Category read = categories.GetCategoryDetails(id);
            Assert.Equal(new[] { "Staff " + u, "15", "Sunday", "OT Not Applicable" }, new[] { read.CategoryName, read.GraceTimeForLateComing, read.WeeklyOff1Day, read.OTFormula });
            Assert.Equal(1, read.IsWeeklyOff1);

            categories.AddCategoryDailyLOPSettings(new Hashtable { { "CategoryId", id }, { "LateDuration1Min", "10" }, { "LateDuration1DeductionPer", "25" } }, "");
            // A second save for the same category replaces the first, so one row stays, holding
            // 20.
            Assert.Equal("Settings Saved Successfully.", categories.AddCategoryDailyLOPSettings(new Hashtable { { "CategoryId", id }, { "LateDuration1Min", "20" }, { "LateDuration1DeductionPer", "50" } }, ""));
            // COUNT(*) comes back as a long, hence 1L.
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM PRoll_DailyLOPSettings WHERE CategoryId=?", id));
            Assert.Equal("20", TestDb.Scalar("SELECT LateDuration1Min FROM PRoll_DailyLOPSettings WHERE CategoryId=?", id).ToString());

            OrgDb.Employee(u, 0, id, 0);
            // Deletion is refused once an employee uses the category.
            Assert.Equal("Employee exists in this category, You can not delete", categories.DeleteCategory(id));
            int worker = Convert.ToInt32(TestDb.Scalar("SELECT CategoryId FROM Categories WHERE CategorySName=?", "Worker" + u));
            Assert.Equal("Category Deleted Successfully.", categories.DeleteCategory(worker));
            // The deleted category keeps its row with RecordStatus 0 and a "Del_" prefix.
            Assert.Equal("Del_Worker" + u, TestDb.Scalar("SELECT CategorySName FROM Categories WHERE CategoryId=? AND RecordStatus=0", worker));
        }

        [Fact]
        public void DepartmentsAreKeptByBothDepartmentClasses()
        {
            string u = TestDb.Unique();
            DepartmentManagement departments = new DepartmentManagement();
            Assert.Equal("Department Added Successfully.", departments.AddorEditDepartment(new Hashtable { { "DepartmentId", 0 }, { "DepartmentSName", "Stores" + u }, { "DepartmentFName", "Stores and Yard" }, { "Description", "yard" }, { "RecordStatus", 1 } }, ""));
            DocumentTemplateManagement copy = new DocumentTemplateManagement();
            // DocumentTemplateManagement offers the same department methods and writes the same
            // Departments table, so rows added through either class are read by the other.
            Assert.Equal("Department Added Successfully.", copy.AddorEditDepartment(new Hashtable { { "DepartmentId", 0 }, { "DepartmentSName", "Sales" + u }, { "DepartmentFName", "Sales Floor" }, { "RecordStatus", 1 } }, ""));
            int stores = departments.getDepartmentIdByDepartmentSName("Stores" + u);
            int sales = departments.getDepartmentIdByDepartmentSName("Sales" + u);
            // The duplicate check sees the name added through the other class.
            Assert.Equal("Department Name is already exists", departments.AddorEditDepartment(new Hashtable { { "DepartmentId", 0 }, { "DepartmentSName", "Sales" + u }, { "DepartmentFName", "Again" } }, ""));
            // A full name made of one space is refused as blank.
            Assert.Equal("Please enter the Department Full Name.", copy.validateDepartment(new Hashtable { { "DepartmentId", 0 }, { "DepartmentSName", "X" + u }, { "DepartmentFName", " " } }));
            Assert.Equal("Please enter the Department name.", departments.validateDepartment(new Hashtable { { "DepartmentId", 0 }, { "DepartmentSName", "" }, { "DepartmentFName", "F" } }));
            Assert.Equal("Department Updated Successfully.", copy.AddorEditDepartment(new Hashtable { { "DepartmentId", sales }, { "DepartmentSName", "Sales" + u }, { "DepartmentFName", "Sales Hall" } }, "DepartmentId=" + sales));
            Assert.Equal("Sales Hall", departments.GetDepartmentDetails(sales).DepartmentFName);
            Assert.Equal("yard", copy.GetDepartmentDetails(stores).Description);
            Assert.Contains(stores.ToString(), departments.GetDistinctDepartmentIds());

            // A DepartmentShifts row referencing the department blocks its deletion.
            TestDb.Insert("INSERT INTO DepartmentShifts(DepartmentId, ShiftId, Shiftdate) VALUES(?, 1, '2090-01-01')", stores);
            Assert.Equal("Department shifts exists in this department, You can not delete", departments.DeleteDepartment(stores));
            OrgDb.Employee(u, 0, 0, sales);
            Assert.Equal("Employee exists in this department, You can not delete", copy.DeleteDepartment(sales));
            // The spare department is inserted directly, with no shifts or employees, so it can be
            // deleted. Afterwards it no longer appears among the distinct department ids.
            int spare = TestDb.Insert("INSERT INTO Departments(DepartmentSName, DepartmentFName, RecordStatus) VALUES(?, 'Spare', 1)", "Spare" + u);
            Assert.Equal("Department Deleted Successfully.", copy.DeleteDepartment(spare));
            Assert.DoesNotContain(spare.ToString(), departments.GetDistinctDepartmentIds());
        }

        [Fact]
        public void DesignationsLocationsAndStatusesRenameTheirEmployees()
        {
            string u = TestDb.Unique();
            EmployeeManagement masters = new EmployeeManagement();
            // The last argument is the name being replaced; an empty string adds a fresh
            // designation.
            masters.AddDesignation("Clerk" + u, "CLK" + u, 30, 60, "");
            // "&nbsp;" in the last argument also adds Fitter without replacing anything, as its
            // later delete shows.
            masters.AddDesignation("Fitter" + u, "FIT" + u, 15, 30, "&nbsp;");
            int employee = OrgDb.Employee(u, 0, 0, 0);
            TestDb.Scalar("UPDATE Employees SET Designation=?, Location=?, Status=? WHERE EmployeeId=?", "Clerk" + u, "Pune" + u, "OnRoll" + u, employee);
            // Giving "Clerk" as the replaced name renames the employee's designation to Senior
            // Clerk.
            masters.AddDesignation("Senior Clerk" + u, "SCL" + u, 30, 90, "Clerk" + u);
            Assert.Equal("Senior Clerk" + u, TestDb.Scalar("SELECT Designation FROM Employees WHERE EmployeeId=?", employee));
            int designation = Convert.ToInt32(TestDb.Scalar("SELECT DesignationId FROM Designations WHERE DesignationsName=?", "Senior Clerk" + u));
            // GetDesignationById returns the short code, not the name.
            Assert.Equal("SCL" + u, masters.GetDesignationById(designation.ToString()));
            // A designation still in use is refused.
            Assert.Equal("Employee is already exists with that Designation, you cannot delete it.", masters.DeleteDesignation("Senior Clerk" + u));
            Assert.Equal("Designation Deleted Successfully.", masters.DeleteDesignation("Fitter" + u));
            // Fitter was removed outright and Clerk was replaced, so no row with either name is
            // left.
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM Designations WHERE DesignationsName IN (?, ?)", "Fitter" + u, "Clerk" + u));

            masters.AddLocation("Pune" + u, "PN", "");
            // The three extra strings are workflow ids. The getters read them back in order:
            // leave, OD, then regularization.
            masters.AddLocation("Nashik" + u, "NS", "", "1", "2", "3");
            // Pimpri replaces Pune, and the employee's location follows.
            masters.AddLocation("Pimpri" + u, "PP", "Pune" + u, "4", "5", "6");
            Assert.Equal("Pimpri" + u, TestDb.Scalar("SELECT Location FROM Employees WHERE EmployeeId=?", employee));
            Assert.Equal(new[] { "4", "5", "6" }, new[] { masters.GetLeaveApprovalWorkFlowId("Pimpri" + u), masters.GetOdApprovalWorkFlowId("Pimpri" + u), masters.GetAttRegularizeApprovalWorkFlowId("Pimpri" + u) });
            Assert.Equal("Employee is already exists with that Location, you cannot delete it.", masters.DeleteLocation("Pimpri" + u));
            Assert.Equal("Location Deleted Successfully.", masters.DeleteLocation("Nashik" + u));

            masters.AddEmploymentStatus("OnRoll" + u, "");
            masters.AddEmploymentStatus("Probation" + u, "");
            // Confirmed replaces OnRoll the same way, moving the employee with it.
            masters.AddEmploymentStatus("Confirmed" + u, "OnRoll" + u);
            Assert.Equal("Confirmed" + u, TestDb.Scalar("SELECT Status FROM Employees WHERE EmployeeId=?", employee));
            Assert.Equal("Employee is already exists with that status, you cannot delete it.", masters.DeleteEmploymentStatus("Confirmed" + u));
            Assert.Equal("EmploymentStatus Deleted Successfully.", masters.DeleteEmploymentStatus("Probation" + u));
            // Of the three statuses carrying this suffix, OnRoll was replaced and Probation
            // deleted, leaving one.
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM EmploymentStatus WHERE Status LIKE ?", "%" + u));
        }

        [Fact]
        public void PickListsFillControlsWithIdAndNameFilteredAndLimitedToTheUsersCompanies()
        {
            string u = TestDb.Unique();
            int a = TestDb.Insert("INSERT INTO Companies(CompanySName, RecordStatus) VALUES(?, 1)", "A" + u);
            int b = TestDb.Insert("INSERT INTO Companies(CompanySName, RecordStatus) VALUES(?, 1)", "B" + u);
            TestDb.Insert("INSERT INTO Categories(CategorySName, RecordStatus) VALUES(?, 1)", "Z" + u);
            TestDb.Insert("INSERT INTO Categories(CategorySName, RecordStatus) VALUES(?, 1)", "Y" + u);
            ListManagement lists = new ListManagement();

            DropDownList categories = new DropDownList();
            // Passing true puts an "All" item first. The rest come sorted by name, so Y precedes Z
            // even though Z was inserted first.
            lists.GetItems_ComboBox("Category", categories, "CategorySName like '%" + u + "'", true);
            Assert.Equal(new[] { "All", "Y" + u, "Z" + u }, categories.Items.Cast<ListItem>().Select(i => i.Text));

            ListBox companies = new ListBox();
            // "b,0" limits the list to company b, and 0 matches no company here.
            lists.GetItems_ListBox("Company", companies, false, b + ",0");
            Assert.Equal(new[] { "B" + u }, companies.Items.Cast<ListItem>().Select(i => i.Text));
            Assert.Equal(b.ToString(), companies.Items[0].Value);

            // A stand-alone request context with an in-process session holds the logged-in user
            // that the company list reads in web mode.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // A non-admin user whose CompanyIds hold only company a should see a alone.
            HttpContext.Current.Session["objSystemUser"] = new SystemUser { IsAdmin = 0, CompanyIds = new ArrayList { a } };
            DropDownList mine = new DropDownList();
            try
            {
                // The web flag is static and HttpContext.Current is process-wide, so both are
                // reset in the finally for the tests that run without them.
                eTimeMate.DatabaseGlobal.IsWebApplication = true;
                lists.GetItems_ComboBox("Company", mine, "", false, "", true);
            }
            finally { eTimeMate.DatabaseGlobal.IsWebApplication = false; HttpContext.Current = null; }
            // The list comes back with "None" before the user's one company; company b is left
            // out.
            Assert.Equal(new[] { "None", "A" + u }, mine.Items.Cast<ListItem>().Select(i => i.Text));

            // A random id from 40000 to 59999 keeps the inserted salary head clear of existing
            // rows.
            int head = 40000 + new Random().Next(20000);
            TestDb.Run("INSERT INTO proll_SalaryHeads(SalaryHeadId, SalaryHeadName) VALUES(?, ?)", head, "Basic" + u);
            // The DataTable form exposes Id and Name columns, and its last argument is a raw where
            // clause.
            Assert.Equal(head, Convert.ToInt32(lists.GetItems_ListBox_DataTable("SalaryHead", false, "", "SalaryHeadName='Basic" + u + "'").Rows[0]["Id"]));

            DataTable table = lists.GetItems_ListBox_DataTable("Category", true);
            Assert.Equal("All", table.Rows[0]["Name"]);
            Assert.Contains(table.Rows.Cast<DataRow>(), r => (string)r["Name"] == "Z" + u);
            int employee = OrgDb.Employee(u, a, 0, 0);
            // The employee's list name is expected as "Emp" plus the suffix, a hyphen, then "E"
            // plus the suffix, built from the values OrgDb stored.
            Assert.Contains(lists.GetItems_ListBox_Employees().Rows.Cast<DataRow>(), r => Convert.ToInt32(r["Id"]) == employee && (string)r["Name"] == "Emp" + u + "-E" + u);
        }
    
        [Fact]
        public void GridDataIsReadByEntityNameAndAttendanceRowsByFilter()
        {
            string u = TestDb.Unique();
            // The closed company's name ends in "Closed", not in the suffix, so the like filter
            // matches only G and H.
            int closed = TestDb.Insert("INSERT INTO Companies(CompanySName, RecordStatus) VALUES(?, 0)", u + "Closed");
            int company = TestDb.Insert("INSERT INTO Companies(CompanySName, CompanyAddress, RecordStatus) VALUES(?, 'Dock 4', 1)", "G" + u);
            TestDb.Insert("INSERT INTO Companies(CompanySName, RecordStatus) VALUES(?, 1)", "H" + u);
            int category = TestDb.Insert("INSERT INTO Categories(CategorySName, RecordStatus) VALUES(?, 1)", "C" + u);
            int department = TestDb.Insert("INSERT INTO Departments(DepartmentSName, RecordStatus) VALUES(?, 1)", "D" + u);
            DataGridManagement grid = new DataGridManagement();
            string filter = "CompanySName like '%" + u + "'";
            // The filter text may carry its own order by clause after the condition.
            Assert.Equal(new[] { "G" + u, "H" + u }, grid.getDataGridRecords("Company", filter + " order by CompanySName").Rows.Cast<DataRow>().Select(r => r["CompanySName"]));
            // The max-records call returns at most the given count: one of the two matching rows.
            Assert.Single(grid.getDataGridRecordsWithMaxRecords("Company", filter, 1).Rows);
            // The filter may be a subquery, and with a limit of one a single row comes back.
            Assert.Single(grid.getDataGridRecordsWithMaxRecords("Company", "CompanyId in (select CompanyId from Companies where CompanyId in (" + closed + "," + company + "))", 1).Rows);
            DataTable departments = new DataTable();
            // This overload fills the table passed by ref instead of returning one.
            grid.getDataGridRecords("CompanyDepartment", "DepartmentSName='D" + u + "'", ref departments);
            Assert.Equal(department, Convert.ToInt32(departments.Rows[0]["DepartmentId"]));
            Assert.Equal(2, grid.getDataGridRecordsWithSQL("select CompanyId from Companies where " + filter).Rows.Count);

            int employee = OrgDb.Employee(u, company, category, department);
            // CREATE TABLE ... LIKE gives the month tables the main table's columns, and IF NOT
            // EXISTS lets reruns reuse them.
            TestDb.Scalar("CREATE TABLE IF NOT EXISTS AttendanceLogs_3_2091 LIKE AttendanceLogs");
            TestDb.Scalar("CREATE TABLE IF NOT EXISTS AttendanceLogs_4_2091 LIKE AttendanceLogs");
            // Substring(6, 1) takes the month digit: "2091-03-30" gives "3" and "2091-04-01" gives
            // "4", naming the month table. Each day goes into both the main table and its month
            // table.
            foreach (string day in new[] { "2091-03-30", "2091-03-31", "2091-04-01" })
                foreach (string table in new[] { "AttendanceLogs", "AttendanceLogs_" + day.Substring(6, 1) + "_2091" })
                    TestDb.Insert("INSERT INTO " + table + "(EmployeeId, AttendanceDate, InDeviceId, OutDeviceId, ShiftId, Absent, Present, Status) VALUES(?, ?, 1, 1, 1, ?, ?, ?)",
                        employee, day, day == "2091-03-31" ? 0.5 : 1, day == "2091-03-31" ? 0.5 : 0, day == "2091-03-31" ? "Half" : "Absent");
            AttendanceLogManagement logs = new AttendanceLogManagement();
            // One entry is expected per stored date, three in all.
            Assert.Equal(3, logs.GetEmployeesIds("EmployeeId=" + employee).Count);
            // 31 March is the half day (Absent 0.5, Present 0.5, status Half), and Absent<1 keeps
            // only that row. It comes back joined to the company, category and department names.
            DataTable rows = logs.GetEmployees("Employees.EmployeeId=" + employee + " and Absent<1");
            Assert.Equal(new object[] { "G" + u, "C" + u, "D" + u, "Dock 4", "Half" }, new[] { rows.Rows[0]["CompanySName"], rows.Rows[0]["CategorySName"], rows.Rows[0]["DepartmentSName"], rows.Rows[0]["CompanyAddress"], rows.Rows[0]["AttStatus"] });
            // March to April adds 1 + 0.5 + 1 = 2.5 absent days. Ending on 31 March leaves 1 + 0.5
            // = 1.5.
            Assert.Equal(2.5, logs.GetAbsentDaysByEmployeeIdAndMonth(employee.ToString(), "2091-03-01", "2091-04-30"));
            Assert.Equal(1.5, logs.GetAbsentDaysByEmployeeIdAndMonth(employee.ToString(), "2091-03-01", "2091-03-31"));
        }
    }
}
