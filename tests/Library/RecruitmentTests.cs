/*
 * Tests the recruitment, customer, canteen, training and partner managers. Each test adds records
 * through an AddorEdit method and checks the returned message for success, duplicate or
 * missing-field cases. It then reads records back through the matching Get…Details call and
 * deletes children before their parent, because a parent with children is refused. The list and
 * grid helpers are checked with filter strings that match only this run's suffix. The last test
 * starts a local HttpListener, stores its address as the LMS login URL and checks the form post
 * that SaveLMSLogin sends.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.UI.WebControls;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Library
{
    public class RecruitmentTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own suffix for names
        /// and codes.
        /// </summary>
        readonly string sfx = TestDb.Unique();

        /// <summary>
        /// Runs a scalar query and turns the single value into an int id.
        /// </summary>
        static int Id(string sql, params object[] args) { return Convert.ToInt32(TestDb.Scalar(sql, args)); }

        [Fact]
        public void JobTitlesVacanciesAndCandidatesAreKeptWithTheirChecks()
        {
            JobTitleManagement titles = new JobTitleManagement();
            Assert.Equal("JobTitle Added Successfully.", titles.AddorEditJobTitle(new Hashtable { { "JobTitleId", 0 }, { "JobTitleName", "Tester " + sfx }, { "Description", "qa" } }, ""));
            Assert.Equal("JobTitle Added Successfully.", titles.AddorEditJobTitle(new Hashtable { { "JobTitleId", 0 }, { "JobTitleName", "Welder " + sfx }, { "Description", "" } }, ""));
            Assert.Equal("JobTitle Name is already exists", titles.AddorEditJobTitle(new Hashtable { { "JobTitleId", 0 }, { "JobTitleName", "Tester " + sfx }, { "Description", "" } }, ""));
            // A name of only spaces counts as missing.
            Assert.Equal("Please enter the JobTitle name.", titles.AddorEditJobTitle(new Hashtable { { "JobTitleId", 0 }, { "JobTitleName", " " } }, ""));
            int title = Id("select JobTitleId from JobTitles where JobTitleName=?", "Tester " + sfx);
            // An edit passes the key both in the table and as the second argument, and keeping the
            // same name is accepted for the record itself.
            Assert.Equal("JobTitle Updated Successfully.", titles.AddorEditJobTitle(new Hashtable { { "JobTitleId", title }, { "JobTitleName", "Tester " + sfx }, { "Description", "manual qa" } }, "JobTitleId=" + title));
            Assert.Equal("manual qa", titles.GetJobTitleDetails(title).Description);

            VacancyManagement vacancies = new VacancyManagement();
            Hashtable vacancy = new Hashtable { { "VacancyId", 0 }, { "VacancyName", "QA " + sfx }, { "NumberOfPosition", "2" }, { "JobTitleId", title }, { "HiringManagerId", 1 }, { "IsActive", 1 }, { "Description", "" } };
            // The copy keeps the original table's "2", so only this call sees the word "two",
            // which is refused as not numeric.
            Assert.Equal("Please enter the NumberOfPosition as numric value.", vacancies.AddorEditVacancy(new Hashtable(vacancy) { ["NumberOfPosition"] = "two" }, ""));
            Assert.Equal("Vacancy Added Successfully.", vacancies.AddorEditVacancy(vacancy, ""));
            int vacancyId = Id("select VacancyId from Vacancies where VacancyName=?", "QA " + sfx);
            // The position count given as the string "2" comes back as the number 2.
            Assert.Equal(2, vacancies.GetVacancyDetails(vacancyId).NumberOfPosition);
            // The vacancy just added under this title blocks its deletion.
            Assert.Equal("Vacancies exists in this JobTitle, You can not delete", titles.DeleteJobTitle(title));

            CandidateManagement candidates = new CandidateManagement();
            Hashtable candidate = new Hashtable { { "CandidateId", 0 }, { "CandidateName", "Asha " + sfx }, { "Address", "1 Main St" }, { "City", "Pune" }, { "State", "MH" }, { "MobileNumber", "98200" }, { "eMail", "asha@example.com" }, { "DateOfApplication", "2030-01-02" }, { "VacancyId", vacancyId } };
            // An empty City is refused before anything is saved, so the following add with the
            // full table still succeeds.
            Assert.Equal("Please enter the City.", candidates.AddorEditCandidate(new Hashtable(candidate) { ["City"] = "" }, ""));
            Assert.Equal("Candidate Added Successfully.", candidates.AddorEditCandidate(candidate, ""));
            int candidateId = Id("select CandidateId from Candidates where CandidateName=?", "Asha " + sfx);
            Assert.Equal("Pune", candidates.GetCandidateDetails(candidateId).City);
            // Deletions run from candidate to vacancy to title, each parent only after its
            // children are gone.
            Assert.Equal("Candidates exists in this Vacancy, You can not delete", vacancies.DeleteVacancy(vacancyId));
            Assert.Equal("Candidate Deleted Successfully.", candidates.DeleteCandidate(candidateId));
            Assert.Equal("Vacancy Deleted Successfully.", vacancies.DeleteVacancy(vacancyId));
            Assert.Equal("JobTitle Deleted Successfully.", titles.DeleteJobTitle(title));
            // The job title row is removed outright, with no status-only delete.
            Assert.Equal(0, TestDb.Count("select count(*) from JobTitles where JobTitleId=?", title));
        }

        [Fact]
        public void CustomersAndProjectsAreKeptAndListedWithAFilter()
        {
            CustomerManagement customers = new CustomerManagement();
            Assert.Equal("Customer Added Successfully.", customers.AddorEditCustomer(new Hashtable { { "CustomerId", 0 }, { "CustomerName", "Acme " + sfx }, { "Description", "" } }, ""));
            Assert.Equal("Customer Added Successfully.", customers.AddorEditCustomer(new Hashtable { { "CustomerId", 0 }, { "CustomerName", "Zenith " + sfx }, { "Description", "" } }, ""));
            Assert.Equal("Customer Name is already exists", customers.AddorEditCustomer(new Hashtable { { "CustomerId", 0 }, { "CustomerName", "Acme " + sfx }, { "Description", "" } }, ""));
            int acme = Id("select CustomerId from Customers where CustomerName=?", "Acme " + sfx);

            ProjectManagement projects = new ProjectManagement();
            Hashtable project = new Hashtable { { "ProjectId", 0 }, { "ProjectName", "Portal" }, { "CustomerId", acme }, { "ProjectAdminId", 1 }, { "Description", "" } };
            Assert.Equal("Project Added Successfully.", projects.AddorEditProject(project, ""));
            // The same project name under the same customer is refused.
            Assert.Equal("Project Name is already exists for this Customer", projects.AddorEditProject(new Hashtable { { "ProjectId", 0 }, { "ProjectName", "Portal" }, { "CustomerId", acme }, { "ProjectAdminId", 1 }, { "Description", "" } }, ""));
            int projectId = Id("select ProjectId from Projects where CustomerId=?", acme);
            Assert.Equal(acme, projects.GetProjectDetails(projectId).CustomerId);
            // The customer still has a project, so its deletion is refused until the project is
            // deleted.
            Assert.Equal("Customer Projects exixts, You can not delete", customers.DeleteCustomer(acme));

            DropDownList list = new DropDownList();
            // The filter matches names ending in this test's suffix, leaving just the two
            // customers added above.
            new ListManagement().GetItems_ComboBox("Customer", list, "CustomerName like '%" + sfx + "'", false);
            Assert.Equal(new[] { "Acme " + sfx, "Zenith " + sfx }, new[] { list.Items[0].Text, list.Items[1].Text });
            Assert.Equal(2, list.Items.Count);

            Assert.Equal("Project Deleted Successfully.", projects.DeleteProject(projectId));
            Assert.Equal("Customer Deleted Successfully.", customers.DeleteCustomer(acme));
            // Deleting Acme leaves Zenith readable.
            Assert.Equal("Zenith " + sfx, customers.GetCustomerDetails(Id("select CustomerId from Customers where CustomerName=?", "Zenith " + sfx)).CustomerName);
        }

        [Fact]
        public void CanteenItemsAndMealTimingsAreKeptWithTheirChecks()
        {
            CanteenManagement canteen = new CanteenManagement();
            // The success text has two spaces and is matched exactly as returned.
            Assert.Equal("Canteen Item  Added Successfully.", canteen.AddorEditCanteenItem(new Hashtable { { "StatusId", 0 }, { "StatusCode", "L" + sfx }, { "StatusName", "Lunch " + sfx }, { "EmployeeContribution", 20 }, { "EmployeerContribution", 30 }, { "Description", "" } }, ""));
            Assert.Equal("Canteen Item  Added Successfully.", canteen.AddorEditCanteenItem(new Hashtable { { "StatusId", 0 }, { "StatusCode", "T" + sfx }, { "StatusName", "Tea " + sfx }, { "EmployeeContribution", 2 }, { "EmployeerContribution", 3 }, { "Description", "" } }, ""));
            // The new code "X" does not help: the name "Tea" plus suffix is already taken, so the
            // item is refused.
            Assert.Equal("Category Item is already exists", canteen.AddorEditCanteenItem(new Hashtable { { "StatusId", 0 }, { "StatusCode", "X" }, { "StatusName", "Tea " + sfx } }, ""));
            // An empty StatusCode is refused.
            Assert.Equal("Please enter the StatusCode.", canteen.AddorEditCanteenItem(new Hashtable { { "StatusId", 0 }, { "StatusCode", "" }, { "StatusName", "Soup" } }, ""));
            int lunch = Id("select StatusId from Canteen_Item where StatusName=?", "Lunch " + sfx);
            Assert.Equal(30, canteen.GetCanteenItemDetails(lunch).EmployeerContribution);

            Hashtable timing = new Hashtable { { "CanteemTimingId", 0 }, { "CanteenTimingName", "Noon " + sfx }, { "CanteenTimingShortName", "N" + sfx }, { "BeginTime", "12:30" }, { "EndTime", "14:00" }, { "StatusId", lunch } };
            // Each call gets a copy, so changes made per call never reach the shared timing table.
            Assert.Equal("Canteen Timing  Added Successfully.", canteen.AddorEditCanteenTiming(new Hashtable(timing), ""));
            // The same name with a new-record id is refused.
            Assert.Equal("Canteen Timing Name is already exists", canteen.AddorEditCanteenTiming(new Hashtable(timing) { ["CanteemTimingId"] = 0 }, ""));
            Assert.Equal("Please enter the EndTime.", canteen.AddorEditCanteenTiming(new Hashtable(timing) { ["EndTime"] = "" }, ""));
            int noon = Id("select CanteemTimingId from CanteenTimings where CanteenTimingShortName=?", "N" + sfx);
            // The update changes the end time to 14:30 and keeps the link to the lunch item.
            Assert.Equal("Canteen Timing Updated Successfully.", canteen.AddorEditCanteenTiming(new Hashtable(timing) { ["CanteemTimingId"] = noon, ["EndTime"] = "14:30" }, "CanteemTimingId=" + noon));
            Assert.Equal("14:30", canteen.GetCanteenTimingDetails(noon).EndTime);
            Assert.Equal(lunch, canteen.GetCanteenTimingDetails(noon).StatusId);

            int tea = Id("select StatusId from Canteen_Item where StatusName=?", "Tea " + sfx);
            // A second timing with its own names is linked to the tea item, so the grid below has
            // two rows pointing to different items.
            canteen.AddorEditCanteenTiming(new Hashtable(timing) { ["CanteenTimingName"] = "Break " + sfx, ["CanteenTimingShortName"] = "B" + sfx, ["StatusId"] = tea }, "");
            DataGridManagement grid = new DataGridManagement();
            string mine = "CanteenTimingShortName in ('N" + sfx + "','B" + sfx + "')";
            string[] items = { "L" + sfx, "T" + sfx };
            // Grid rows for canteen timings carry the linked item's StatusCode. The codes are
            // sorted so that row order does not matter.
            Assert.Equal(items, grid.getDataGridRecords("CanteenTiming", mine).Rows.Cast<DataRow>().Select(r => (string)r["StatusCode"]).OrderBy(c => c));
            // A maximum of 0 still returns both rows.
            Assert.Equal(2, grid.getDataGridRecordsWithMaxRecords("CanteenTiming", mine, 0).Rows.Count);
            DataTable byRef = new DataTable();
            // This overload fills the table passed by reference.
            grid.getDataGridRecords("CanteenTiming", mine, ref byRef);
            Assert.Equal(2, byRef.Rows.Count);

            // Lunch still has the noon timing, so it can be deleted only after that timing is
            // gone.
            Assert.Equal("Canteen Timing exists in this Canteen Item, You can not delete.", canteen.DeleteCanteenItem(lunch));
            Assert.Equal("Canteen Timing Deleted Successfully.", canteen.DeleteCanteenTiming(noon));
            Assert.Equal("Canteen Item Deleted Successfully.", canteen.DeleteCanteenItem(lunch));
            Assert.Equal(0, TestDb.Count("select count(*) from Canteen_Item where StatusId=?", lunch));
        }

        [Fact]
        public void TrainingGridListsEachTrainingWithItsPlace()
        {
            // The coordinator's own location is "Head office", unlike either training place. The
            // grid's Location must therefore come from the training itself.
            int coordinator = TestDb.Insert("insert into Employees(EmployeeCode,EmployeeName,Location,RecordStatus) values(?,?,'Head office',1)", "TR" + sfx, "Coordinator " + sfx);
            int company = TestDb.Insert("insert into Companies(CompanySName,CompanyFName,RecordStatus) values(?,?,1)", "TC" + sfx, "Training " + sfx);
            TrainingManagement training = new TrainingManagement();
            // The same course is saved twice, once in each hall on its own date, and both saves
            // succeed.
            foreach (string place in new[] { "Hall A", "Hall B" })
                Assert.Equal("Training Saved Successfully.", training.AddorEditTraining(new Hashtable { { "TrainingId", 0 }, { "CourseName", "Safety " + sfx }, { "CompanyId", company }, { "CoordinatorId", coordinator },
                    { "DateSchedule", place == "Hall A" ? "2026-03-02" : "2026-03-09" }, { "TrainingTime", "10:00" }, { "Location", place }, { "Status", "Planned" }, { "Description", "" } }, ""));
            DataTable rows = new DataGridManagement().getDataGridRecordsWithMaxRecords("Training", "CourseName='Safety " + sfx + "'", 0);
            // Both trainings are listed, each with its own hall.
            Assert.Equal(new[] { "Hall A", "Hall B" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["Location"]).OrderBy(l => l));
        }

        [Fact]
        public async Task PartnerAndEndUserDetailsAreSavedAndTheLearningLoginIsPostedToTheSetAddress()
        {
            PartnerManagement partner = new PartnerManagement();
            // The fifth argument is the company name, and a value of only spaces is refused.
            Assert.Equal("please enter PartnerCompanyName", partner.UpdatePartner("Ravi", "ravi@example.com", "2 Hill Rd", "", " ", "98100", "411001", "Pune", ""));
            Assert.Equal("Partner Added Successfully.", partner.UpdatePartner("Ravi " + sfx, "ravi@example.com", "2 Hill Rd", "example.com", "Ravi's Systems", "98100", "411001", "Pune", "020"));
            Assert.Equal("Ravi's Systems", partner.GetPartnerDetails().PartnerCompanyName);

            partner.SaveEndUserDetails("Meera " + sfx, "Mills", sfx + "@example.com", "Nashik", "97000");
            partner.SaveEndUserDetails("Omar " + sfx, "Docks", sfx + "o@example.com", "Goa", "96000");
            Assert.Equal(2, TestDb.Count("select count(*) from EndUserDetails where EndUserName like ?", "%" + sfx));

            // Clearing FirstTimeLogin on every row makes the next save record the current time.
            TestDb.Run("update LMSUserLogin set FirstTimeLogin=null");
            partner.SaveLMSFirsttimeLogin();
            DateTime first = partner.GetLMSFirstTimeLogin();
            Assert.True((DateTime.Now - first).TotalMinutes < 1);
            // With a date already stored, saving again leaves it as 2001-02-03.
            TestDb.Run("update LMSUserLogin set FirstTimeLogin='2001-02-03'");
            partner.SaveLMSFirsttimeLogin();
            Assert.Equal(new DateTime(2001, 2, 3), partner.GetLMSFirstTimeLogin());

            // HttpListener prefixes must end in a slash, so the address keeps its trailing slash.
            string url = "http://127.0.0.1:" + eTimeMate.Tests.Service.Messaging.FreePort() + "/lead/index.php/login/user/";
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // The address is stored only after the listener has started, so the post has
                // somewhere to go.
                TestDb.Run("update LMSUserLogin set LMSLoginURL=?", url);
                try
                {
                    // The wait for a request starts before the logins are sent. The body is read
                    // and the response closed, so the client's call can finish, and method and
                    // body come back as one string.
                    Task<string> posted = listener.GetContextAsync().ContinueWith(t =>
                    {
                        string body = new StreamReader(t.Result.Request.InputStream).ReadToEnd();
                        t.Result.Response.Close();
                        return t.Result.Request.HttpMethod + " " + body;
                    });
                    // The first request received carries the valid address, so the invalid one is
                    // refused without being posted.
                    Assert.Equal("please enter valid email Address", partner.SaveLMSLogin("ravi", "pw"));
                    Assert.Equal("DetailsSaved Successfully.", partner.SaveLMSLogin("ravi@example.com", "p&w"));
                    // The body is form-encoded, so "@" becomes %40 and "&" becomes %26.
                    Assert.Equal("POST username=ravi%40example.com&password=p%26w", await posted);
                    Assert.Equal("ravi@example.com", partner.GetLMSLoginEmail());
                }
                finally { TestDb.Run("update LMSUserLogin set LMSLoginURL=null"); }
            }
        }
    }
}
