/*
 * Runs EmployeeLeaveEntryManagement and the related managers against a real database shared
 * through the CleanDatabase fixture, then checks balances, entries and messages with direct SQL.
 * Each test builds its own leave types, category and employees, and their codes carry the
 * per-instance suffix sfx so that rows from different tests stay apart. Balances are seeded
 * straight into EmployeesLeavesBalance with Balance and read back with BalanceOf. Most tests use
 * their own far-future year, while the credit tests that depend on DateTime.Now use the current
 * year. Locked payroll months and holidays are not tied to the suffix, so the tests that insert
 * them delete them in finally blocks, which run even when an assertion fails.
 */
using System;
using System.Collections;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Library
{
    /// <summary>
    /// xUnit builds one CleanDatabase for the whole class but makes a new LeaveTests instance for
    /// each test method, so sfx and category are fresh in every test.
    /// </summary>
    public class LeaveTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// Prefix for every code and name the tests create, so lookups by code find only this
        /// test's rows.
        /// </summary>
        readonly string sfx = "LV" + TestDb.Unique();

        /// <summary>
        /// Creates a leave type and returns its id by reading it back through the code it was
        /// given, which must therefore be unique. The type's YearlyLimit is 0, and it refuses
        /// negative balances unless allowNegative is true.
        /// </summary>
        int LeaveType(bool allowNegative = false)
        {
            // The N or P ending lets one test make one type of each kind without a clash on
            // LeaveTypeCode.
            string code = sfx + (allowNegative ? "N" : "P");
            // With the allotment settings that the program writes into every leave type (db/schema.sql).
            TestDb.Run("insert into LeaveTypes(LeaveTypeCode, LeaveTypeName, IsAllowNegativeBalance, LeaveTypeEffFrom, RecordStatus, AllotOnMonthDay, AllotmentType, IsLeaveEncashment, LeaveEncashmentMinBalance, IsLossOfPay, AllotFrom, AllotAfterDaysEmployment, IncreaseLeaveBy, EmploymentCompleted, AvailFrom, AvailAfterDaysEmployment, LastLeaveCreditedOn, GraceDaysForConfirmation, GraceDaysEmploymentCompleted, YearlyLimit)"
                + " values (?, ?, ?, '2020-01-01', 1, '1', 'Yearly', 0, 0, 0, 'JoiningDate', 0, 0, 0, 'JoiningDate', 0, '2020-01-01', 0, 0, 0)", code, "Leave " + code, allowNegative ? 1 : 0);
            return Convert.ToInt32(TestDb.Scalar("select LeaveTypeId from LeaveTypes where LeaveTypeCode=?", code));
        }

        /// <summary>
        /// Id of the category this instance made, created lazily by the first Employee call; 0
        /// means it does not exist yet.
        /// </summary>
        int category;

        // An employee in a category of this test's own, with no weekly offs, joined and confirmed
        // long ago (the program always stores both dates).
        int Employee(string code)
        {
            // Only the first employee of a test creates the category, and later employees share
            // it.
            if (category == 0)
            {
                TestDb.Run("insert into Categories(CategoryName, CategorySName, IsWeeklyOff1, IsWeeklyOff2) values (?, ?, 0, 0)", sfx + "C", sfx + "C");
                category = Convert.ToInt32(TestDb.Scalar("select CategoryId from Categories where CategorySName=?", sfx + "C"));
            }
            // The stored code is sfx plus the short code, so "A" in two tests names two different
            // employees.
            TestDb.Run("insert into Employees(EmployeeCode, EmployeeName, CompanyId, DepartmentId, CategoryId, HolidayGroup, Status, RecordStatus, DOJ, DOC) values (?, ?, 1, 1, ?, 1, 'Working', 1, '2000-01-01', '2000-01-01')", sfx + code, "Name " + code, category);
            return Convert.ToInt32(TestDb.Scalar("select EmployeeId from Employees where EmployeeCode=?", sfx + code));
        }

        /// <summary>
        /// Inserts a balance row without checking for an existing one, so each test seeds at most
        /// one row per employee, type and year; BalanceOf reads a single scalar.
        /// </summary>
        static void Balance(int employeeId, int leaveTypeId, double balance, int year)
        {
            TestDb.Run("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveBalance, LeaveYear) values (?, ?, ?, ?)", employeeId, leaveTypeId, balance, year);
        }

        static double BalanceOf(int employeeId, int leaveTypeId, int year)
        {
            return Convert.ToDouble(TestDb.Scalar("select LeaveBalance from EmployeesLeavesBalance where EmployeeId=? and LeaveTypeId=? and LeaveYear=?", employeeId, leaveTypeId, year));
        }

        /// <summary>
        /// Builds an approved full-day entry (LeaveStatus "1", IsApproved 1) for the given
        /// employees. EmployeeIds and EmployeeCodes are parallel lists, and the codes are "E" plus
        /// the id, not the stored code, which is why the messages in the first test read
        /// "Employee-E&lt;id&gt;".
        /// </summary>
        static EmployeeLeaveEntry Entry(int leaveTypeId, string from, string to, params int[] employeeIds)
        {
            EmployeeLeaveEntry entry = new EmployeeLeaveEntry { LeaveTypeId = leaveTypeId, LeaveDate = from, ToDate = to, LeaveStatus = "1", IsApproved = 1, LeaveDuration = 1, EmployeeIds = new ArrayList(), EmployeeCodes = new ArrayList(), Remarks = "r", LastModifiedDate = from };
            foreach (int id in employeeIds)
            {
                entry.EmployeeIds.Add(id.ToString());
                entry.EmployeeCodes.Add("E" + id);
            }
            return entry;
        }

        [Fact]
        public void AssignEmployeeLeaveEntryPostsApprovedLeaveAndDeductsTheBalance()
        {
            int type = LeaveType();
            int a = Employee("A"), b = Employee("B"), c = Employee("C");
            Balance(a, type, 5, 2030);
            Balance(b, type, 1, 2030);

            string message = new EmployeeLeaveEntryManagement().AssignEmployeeLeaveEntry(Entry(type, "2030-03-04", "2030-03-06", a, b, c), "");

            Assert.Equal("Leave Assigned Successfully for Employee-E" + a + Environment.NewLine
                + "No more leaves are available for this leave type for Employee-E" + b + Environment.NewLine
                + "No Leave Balance for Employee-E" + c + Environment.NewLine, message);
            Assert.Equal(2, BalanceOf(a, type, 2030));
            Assert.Equal(1, BalanceOf(b, type, 2030));
            Assert.Equal(1, TestDb.Count("select count(*) from EmployeeLeaveEntries where EmployeeId=? and LeaveTypeId=? and LeaveDate='2030-03-04' and ToDate='2030-03-06' and IsApproved=1", a, type));
            // Refused employees get no entry row at all.
            Assert.Equal(0, TestDb.Count("select count(*) from EmployeeLeaveEntries where EmployeeId in (?, ?)", b, c));
        }

        [Fact]
        public void PostingRefusesLockedPeriodsAndAutoDeductedDaysAndTrimsOverlapsWithTheirBalance()
        {
            // a's 10 days are used up by the 10-day range 2031-03-01 to 2031-03-10.
            int type = LeaveType(), negative = LeaveType(true);
            int a = Employee("A"), b = Employee("B");
            Balance(a, type, 10, 2031);
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            Assert.Contains("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntry(Entry(type, "2031-03-01", "2031-03-10", a), ""));
            Assert.Equal(0, BalanceOf(a, type, 2031));

            // The 2-day request inside the existing entry is granted at a balance of 0. The test
            // expects the covered days to be cut out of the old entry and given back before the
            // new days are taken, so 0 + 2 - 2 leaves 0.
            Assert.Contains("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntry(Entry(type, "2031-03-08", "2031-03-09", a), ""));
            // The old entry survives as two pieces around 03-08..03-09: 03-01..03-07 and
            // 03-10..03-10.
            Assert.Equal(1, TestDb.Count("select count(*) from EmployeeLeaveEntries where EmployeeId=? and LeaveDate='2031-03-01' and ToDate='2031-03-07'", a));
            Assert.Equal(1, TestDb.Count("select count(*) from EmployeeLeaveEntries where EmployeeId=? and LeaveDate='2031-03-10' and ToDate='2031-03-10'", a));
            Assert.Equal(0, BalanceOf(a, type, 2031));

            // After the split, the entry that starts on 03-01 is the 7-day piece.
            long id = Convert.ToInt64(TestDb.Scalar("select EmployeeLeaveEntryId from EmployeeLeaveEntries where EmployeeId=? and LeaveDate='2031-03-01'", a));
            EmployeeLeaveEntry read = leave.GetEmployeeLeaveEntryDetails(id);
            Assert.Equal(sfx + "A", read.EmployeeCode);
            Assert.True(leave.IsEmployeeLeaveExistsBetweenDate(a.ToString(), "2031-03-05"));
            Assert.False(leave.IsEmployeeLeaveExistsBetweenDate(a.ToString(), "2031-03-11"));
            leave.DeleteEmployeeLeaveEntry(id);
            // Deleting the 7-day piece credits its 7 days back: 0 + 7 = 7.
            Assert.Equal(7, BalanceOf(a, type, 2031));
            Assert.False(leave.IsEmployeeLeaveExistsBetweenDate(a.ToString(), "2031-03-05"));

            // The negative-balance type lets b post with no balance row at all.
            Assert.Contains("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntry(Entry(negative, "2031-04-01", "2031-04-02", b), ""));
            // Marking b's entry as auto-deducted makes the next overlapping request fail with the
            // auto-deduct message.
            TestDb.Run("update EmployeeLeaveEntries set IsAutoDeduct=1 where EmployeeId=?", b);
            Assert.StartsWith("Auto Deduct Leaves are present", leave.AssignEmployeeLeaveEntry(Entry(negative, "2031-04-01", "2031-04-03", b), ""));

            // The locked May 2031 month makes a request that only ends in June fail, because its
            // first days, 05-30 and 05-31, fall in the locked period.
            TestDb.Run("insert into PRoll_Month(PayrollMonth, PayrollBeginDate, PayrollEndDate, IsAttendanceLocked) values ('2031-05-01', '2031-05-01', '2031-05-31', 1)");
            try
            {
                Assert.StartsWith("Attendance has been locked", leave.AssignEmployeeLeaveEntry(Entry(negative, "2031-05-30", "2031-06-02", b), ""));
            }
            finally { TestDb.Run("delete from PRoll_Month where PayrollMonth='2031-05-01'"); }
        }

        [Fact]
        public void UploadAndMigrationFormsTreatAMissingBalanceTheirOwnWay()
        {
            // A negative-balance type with a YearlyLimit of 12, and no balance row for a.
            int negative = LeaveType(true);
            TestDb.Run("update LeaveTypes set YearlyLimit=12 where LeaveTypeId=?", negative);
            int a = Employee("A");
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            // The upload-only form refuses when the employee has no balance row, even though the
            // type allows negative balances.
            Assert.StartsWith("No Leave Balance", leave.AssignEmployeeLeaveEntryUploadOnly(Entry(negative, "2032-02-02", "2032-02-03", a), ""));
            // The migration form posts anyway, and the balance of 10 it leaves is the YearlyLimit
            // of 12 less the two days, 02-02 and 02-03.
            Assert.StartsWith("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntryForMigration(Entry(negative, "2032-02-02", "2032-02-03", a), ""));
            Assert.Equal(10, BalanceOf(a, negative, 2032));
            // Posting the same range again through migration leaves the balance at 10, so the
            // earlier days are given back before they are taken again.
            Assert.StartsWith("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntryForMigration(Entry(negative, "2032-02-02", "2032-02-03", a), ""));
            Assert.Equal(10, BalanceOf(a, negative, 2032));
            // Once a row exists, the upload-only form accepts a one-day entry, but the test
            // expects the balance to stay at 10.
            Assert.StartsWith("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntryUploadOnly(Entry(negative, "2032-02-05", "2032-02-05", a), ""));
            Assert.Equal(10, BalanceOf(a, negative, 2032));
            // The two migration posts leave one entry, and the upload adds one more.
            Assert.Equal(2, TestDb.Count("select count(*) from EmployeeLeaveEntries where EmployeeId=?", a));
        }

        [Fact]
        public void FinancialYearFormDeductsThePreviousYearFirst()
        {
            // The dates use the current year and the one before, to match the split this form is
            // expected to make.
            int type = LeaveType();
            int a = Employee("A");
            int year = DateTime.Now.Year;
            Balance(a, type, 1, year - 1);
            Balance(a, type, 5, year);
            string from = year + "-01-05", to = year + "-01-07";
            // Three days, 01-05 to 01-07: the one day left from last year is used first, and the
            // other 2 come from this year's 5, leaving 0 and 3.
            string message = new EmployeeLeaveEntryManagement().AssignEmployeeLeaveEntryForFinalcialYear(Entry(type, from, to, a), "");
            Assert.StartsWith("Leave Assigned Successfully", message);
            Assert.Equal(0, BalanceOf(a, type, year - 1));
            Assert.Equal(3, BalanceOf(a, type, year));
        }

        [Fact]
        public void SplitDateWithWOAndHOCutsTheRangeAtWeeklyOffsAndHolidays()
        {
            int a = Employee("A");
            // A second category, named sfx rather than sfx + "C", with Sunday as its only weekly
            // off; the next line moves a into it.
            TestDb.Run("insert into Categories(CategoryName, CategorySName, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days) values (?, ?, 1, 'Sunday', 0, '', '')", sfx, sfx);
            TestDb.Run("update Employees set CategoryId=(select CategoryId from Categories where CategorySName=?), CompanyId=1, HolidayGroup=1 where EmployeeId=?", sfx, a);
            // The holiday is dated 2033-03-10, a Thursday, and uses holiday group 1, the group
            // every test employee is given.
            TestDb.Run("insert into Holidays(HolidayDate, HolidayName, HolidayType, CompanyId, HolidayGroupId) values ('2033-03-10', ?, 'Mandatory', 0, 1)", sfx);
            try
            {
                // 2033-03-03 is a Thursday. The range 03-03..03-14 breaks at Sunday 03-06, holiday
                // 03-10 and Sunday 03-13, which leaves four runs of working days, each written as
                // "from,to".
                ArrayList parts = new EmployeeLeaveEntryManagement().SplitDateWithWOAndHO(a.ToString(), new DateTime(2033, 3, 3), new DateTime(2033, 3, 14));
                Assert.Equal(new ArrayList { "2033-03-03,2033-03-05", "2033-03-07,2033-03-09", "2033-03-11,2033-03-12", "2033-03-14,2033-03-14" }, parts);
            }
            finally { TestDb.Run("delete from Holidays where HolidayName=?", sfx); }
        }

        [Fact]
        public void CompOffRequestCreditsTheBalanceOnceAndBrokerKeepsOneRowADay()
        {
            int type = LeaveType();
            // YearlyLimit 0, so the balance comes only from comp-off credits.
            TestDb.Run("update LeaveTypes set YearlyLimit=0 where LeaveTypeId=?", type);
            int a = Employee("A"), b = Employee("B");
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            // a is sent twice for the same worked date. Each employee's balance is expected to
            // rise by one day only once, and a keeps a single approved request row.
            foreach (int id in new[] { a, b, a })
                leave.AssignEmployeeCompOffRequest(new Hashtable { { "EmployeeId", id }, { "WOP_HPDate", "2034-01-08" }, { "LeaveTypeId", type }, { "LeaveStatus", "1" }, { "LeaveDuration", "1" }, { "IsApproved", 1 }, { "Remarks", "Sunday" } }, "");
            Assert.Equal(1, BalanceOf(a, type, 2034));
            Assert.Equal(1, BalanceOf(b, type, 2034));
            Assert.Equal(1, TestDb.Count("select count(*) from EmployeeCompOffRequest where EmployeeId=? and WOP_HPDate='2034-01-08' and IsApproved=1", a));

            // Two broker inserts for the same employee and date leave one row, and b's row for
            // that date is kept separately.
            leave.InsertEmployeeCompOffBroker(a.ToString(), "2034-01-08");
            leave.InsertEmployeeCompOffBroker(a.ToString(), "2034-01-08");
            leave.InsertEmployeeCompOffBroker(b.ToString(), "2034-01-08");
            Assert.Equal(1, TestDb.Count("select count(*) from EmployeeCompOffBroker where EmployeeId=? and CompOffDate='2034-01-08'", a));
            Assert.Equal(1, TestDb.Count("select count(*) from EmployeeCompOffBroker where EmployeeId=? and CompOffDate='2034-01-08'", b));
        }

        /// <summary>
        /// Builds the Hashtable AssignEmployeeSpecialEntry reads, with fixed times from 10:00 to
        /// 17:30. The type is "Official" unless another one is passed.
        /// </summary>
        Hashtable OutDoor(int employeeId, string from, string to, int approved, string type = "Official")
        {
            return new Hashtable { { "EmployeeId", employeeId }, { "SpecialEntryDate", from }, { "ToDate", to }, { "BeginTime", "10:00" }, { "EndTime", "17:30" }, { "IsApproved", approved }, { "Duration", "450" }, { "Remarks", "client's site" }, { "OutDoorType", type } };
        }

        [Fact]
        public void ApprovedOutdoorEntryBecomesPunchesAndDeletingItRemovesThem()
        {
            int a = Employee("A"), b = Employee("B");
            // DeviceLogs rows are found by UserId, so setting EmployeeCodeInDevice equal to
            // EmployeeCode lets the checks below look them up by sfx + "A".
            TestDb.Run("update Employees set EmployeeCodeInDevice=EmployeeCode where EmployeeId in (?, ?)", a, b);
            EmployeeSpecialEntryManagement od = new EmployeeSpecialEntryManagement();
            Assert.Equal("", od.AssignEmployeeSpecialEntry(OutDoor(a, "2035-02-01", "2035-02-02", 1), ""));
            Assert.Equal("", od.AssignEmployeeSpecialEntry(OutDoor(b, "2035-02-01", "2035-02-01", 0), ""));
            Assert.Equal("", od.AssignEmployeeSpecialEntry(OutDoor(b, "2035-02-03", "2035-02-03", 1, "Out of Station"), ""));
            // a's approved entry over two days is expected to give 4 device logs, one per day at
            // each end of the time range. The 02-02 17:30 row has the direction 'out'.
            Assert.Equal(4, TestDb.Count("select count(*) from DeviceLogs where UserId=? and DeviceId=2", sfx + "A"));
            Assert.Equal(1, TestDb.Count("select count(*) from DeviceLogs where UserId=? and DeviceId=2 and LogDate='2035-02-02 17:30' and Direction='out'", sfx + "A"));
            // The unapproved entry and the approved "Out of Station" entry write no logs for b,
            // but both entries are still stored.
            Assert.Equal(0, TestDb.Count("select count(*) from DeviceLogs where UserId=?", sfx + "B"));
            Assert.Equal(2, TestDb.Count("select count(*) from EmployeeSpecialEntries where EmployeeId=?", b));

            // Assigning a's same range again replaces the entry and the logs instead of adding to
            // them.
            Assert.Equal("", od.AssignEmployeeSpecialEntry(OutDoor(a, "2035-02-01", "2035-02-02", 1), ""));
            Assert.Equal(1, TestDb.Count("select count(*) from EmployeeSpecialEntries where EmployeeId=?", a));
            Assert.Equal(4, TestDb.Count("select count(*) from DeviceLogs where UserId=? and DeviceId=2", sfx + "A"));

            long id = Convert.ToInt64(TestDb.Scalar("select EmployeeSpecialEntryId from EmployeeSpecialEntries where EmployeeId=?", a));
            // The delete is given the entry's dates, times and device code, and removes the entry
            // together with its logs.
            Assert.Equal("", od.DeleteEmployeeSpecialEntry(id, "2035-02-01", "2035-02-02", "10:00", "17:30", sfx + "A"));
            Assert.Equal(0, TestDb.Count("select count(*) from DeviceLogs where UserId=?", sfx + "A"));
            Assert.Equal(0, TestDb.Count("select count(*) from EmployeeSpecialEntries where EmployeeId=?", a));

            TestDb.Run("insert into PRoll_Month(PayrollMonth, PayrollBeginDate, PayrollEndDate, IsAttendanceLocked) values ('2035-03-01', '2035-03-01', '2035-03-31', 1)");
            try
            {
                // A request inside a locked month is refused and stores no entry.
                Assert.StartsWith("Attendance has been locked", od.AssignEmployeeSpecialEntry(OutDoor(a, "2035-03-05", "2035-03-05", 1), ""));
                Assert.Equal(0, TestDb.Count("select count(*) from EmployeeSpecialEntries where EmployeeId=?", a));
            }
            finally { TestDb.Run("delete from PRoll_Month where PayrollMonth='2035-03-01'"); }
        }

        [Fact]
        public void CreditEmployeeLeaveBalanceByEmployeeIdAddsTheCreditOrItsOverride()
        {
            int type = LeaveType();
            int a = Employee("A"), b = Employee("B");
            Balance(a, type, 2, 2036);
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            // An override of 4 is set for b for the 2036-02-01 cycle before any credit is run.
            leave.overrideEmployeeLeaveBalance("0", "4", "2036-02-01", b.ToString(), type.ToString(), "new joiner's share");

            // a has no override, so a gets the plain credit of 1.5 on top of its 2 days, which
            // makes 3.5.
            leave.CreditEmployeeLeaveBalanceByEmployeeId(a.ToString(), type.ToString(), 1.5, "2036", "2036-02-01", "2036-02-01");
            leave.CreditEmployeeLeaveBalanceByEmployeeId(b.ToString(), type.ToString(), 1.5, "2036", "2036-02-01", "2036-02-01");

            Assert.Equal(3.5, BalanceOf(a, type, 2036));
            // For b the credit history and the yearly credited total show the override's 4 in
            // place of 1.5, and the balance is expected to end at 8.
            Assert.Equal(8, BalanceOf(b, type, 2036));
            Assert.Equal(4, Convert.ToDouble(TestDb.Scalar("select Credited from EmployeeLeaveCreditHistory where EmployeeId=? and LeaveTypeId=? and CreditedCycle='2036-02-01'", b, type)));
            Assert.Equal(1, TestDb.Count("select count(*) from EmpAutoLeaveAllotHistory where EmployeeId=? and LeaveTypeId=? and AutoAllotedOn='2036-02-01'", a, type));
            Assert.Equal(4, leave.GetEmployeeYearlyCredited(b.ToString(), type.ToString(), "2036-01-01", "2036-12-31"));
        }

        [Fact]
        public void BalancesAreImportedCarriedDeductedZeroedAndOverridden()
        {
            int type = LeaveType();
            int a = Employee("A");
            string code = sfx + "A";
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            // Some overloads take the stored employee code (sfx + "A") and others the numeric id,
            // so mixing them up would match no employee.
            leave.ImportEmployeeLeaveBalance(code, type.ToString(), 4, "2037");
            // Plain imports add up: 4 + 3 = 7.
            leave.ImportEmployeeLeaveBalance(code, type.ToString(), 3, "2037");
            Assert.Equal(7, BalanceOf(a, type, 2037));
            // With the extra true flag the import replaces the balance with 6 and records a manual
            // entry credited with 6.
            leave.ImportEmployeeLeaveBalance(code, type.ToString(), 6, "2037", true);
            Assert.Equal(6, BalanceOf(a, type, 2037));
            Assert.Equal(1, TestDb.Count("select count(*) from EmployeeLeaveManualEntry where EmployeeId=? and LeaveTypeId=? and Credited=6", a, type));
            Assert.Equal("6", leave.getemployeeLeaveBalanceByLeaveTypeId(code, type.ToString(), "2037"));

            // The carry-forward adds 2 to the 6, giving 8.
            leave.CarryForwardEmployeeLeaveBalance(code, type.ToString(), 2, "2037", "2037-01-01", false);
            Assert.Equal(8, BalanceOf(a, type, 2037));
            // Given the current 8 and 3 days to take, the deduction leaves 5 and records 3 as the
            // lapse.
            leave.DeductEmployeeLeaveBalance(code, type.ToString(), "8", 3, "2037");
            Assert.Equal(5, BalanceOf(a, type, 2037));
            Assert.Equal("3", leave.getemployeeLeaveLapseByLeaveTypeId(code, type.ToString(), "2037"));
            // The id-based overload takes the amount as text: 5 - 1.5 = 3.5.
            leave.DeductEmployeeLeaveBalance(a.ToString(), type.ToString(), "1.5", "2037");
            Assert.Equal(3.5, leave.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(a.ToString(), type.ToString(), "2037"));
            leave.ZeroEmployeeLeaveBalance(a.ToString(), type.ToString(), "2037");
            Assert.Equal(0, BalanceOf(a, type, 2037));
            // An employee id that is not a number fails with FormatException.
            Assert.Throws<FormatException>(() => leave.ZeroEmployeeLeaveBalance("x", type.ToString(), "2037"));

            leave.overrideEmployeeLeaveBalance("0", "5", "2037-06-01", a.ToString(), type.ToString(), "r");
            string overrideId = TestDb.Scalar("select OveEmpLeavesBalanceId from OveEmpLeavesBalance where EmployeeId=?", a).ToString();
            Assert.Equal("5", leave.GetoverrideEmployeeLeaveBalance(overrideId).LeaveBalance);
            leave.DeleteoverrideEmployeeLeaveBalance(overrideId);
            // After the delete, the read returns an object whose LeaveBalance is null rather than
            // throwing.
            Assert.Null(leave.GetoverrideEmployeeLeaveBalance(overrideId).LeaveBalance);
        }

        [Fact]
        public void ManualEntriesOfThisYearAreImportedAgain()
        {
            int type = LeaveType();
            int a = Employee("A");
            // Manual entries are re-imported only for the current year's cycle, so the cycle is 1
            // January of this year.
            string cycle = DateTime.Now.Year + "-01-01";
            // Two manual credits, 2.5 and 1, which are expected to add up to a balance of 3.5.
            TestDb.Run("insert into EmployeeLeaveManualEntry(EmployeeId, LeaveTypeId, CreditedDate, CreditedCycle, Credited, Remarks) values (?, ?, ?, ?, 2.5, 'x'), (?, ?, ?, ?, 1, 'y')", a, type, cycle, cycle, a, type, cycle, cycle);
            new EmployeeLeaveEntryManagement().UpdateManualEmployeeLeaveAssignment(a.ToString(), type.ToString(), false);
            Assert.Equal(3.5, BalanceOf(a, type, DateTime.Now.Year));
        }

        [Fact]
        public void LeaveCountsAddTheDaysOfApprovedAndAppliedEntries()
        {
            // A negative-balance type, so every entry posts without seeded balances.
            int type = LeaveType(true);
            int a = Employee("A"), b = Employee("B");
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            // Approved, 3 days: 01-10 to 01-12.
            leave.AssignEmployeeLeaveEntry(Entry(type, "2038-01-10", "2038-01-12", a), "");
            EmployeeLeaveEntry half = Entry(type, "2038-02-01", "2038-02-02", a);
            // Two days at half a day each count as 1.
            half.LeaveStatus = "0.5";
            leave.AssignEmployeeLeaveEntry(half, "");
            // One applied, unapproved day on 03-01.
            EmployeeLeaveEntry applied = Entry(type, "2038-03-01", "2038-03-01", a);
            applied.IsApproved = 0;
            applied.LeaveApplicationStatus = "Applied";
            leave.AssignEmployeeLeaveEntry(applied, "");
            // An applied day in 2020 for both a and b, outside the year the other counts look at.
            applied = Entry(type, "2020-03-02", "2020-03-02", a, b);
            applied.IsApproved = 0;
            applied.LeaveApplicationStatus = "Applied";
            leave.AssignEmployeeLeaveEntry(applied, "");

            // Approved days only: 3 + 1 = 4. Adding the applied 03-01 day gives 5.
            Assert.Equal(4, leave.GetEmployeeLeaveEntryCountByYear(a.ToString(), type.ToString(), "2038"));
            Assert.Equal(5, leave.GetEmployeeAppliedLeaveCountByYear(a.ToString(), type.ToString(), "2038"));
            // Between 02-15 and 03-31 only the applied 03-01 day falls in range, and the test
            // expects it to be counted.
            Assert.Equal(1, leave.GetEmployeeLeaveCountByDate(a.ToString(), type.ToString(), "2038-02-15", "2038-03-31"));
            // From 02-01 on, only the approved half days count, 2 × 0.5 = 1, and the applied day
            // does not.
            Assert.Equal(1, leave.GetEmployeeAvailedLeaveCountFromDate(a.ToString(), type.ToString(), "2038-02-01"));
            // Subtracting the count for the id list "0" keeps only what a and b add to the total.
            Assert.Equal(2, leave.GetReportingEmployeesAppliedLeaveCount(a + "," + b, "") - leave.GetReportingEmployeesAppliedLeaveCount("0", ""));
            Assert.Equal(0, leave.GetEmployeeLeaveEntryCountByYear(b.ToString(), type.ToString(), "2038"));
        }

        // A location whose leave work-flow has one level for each role group given (the members'
        // employee ids), made through the masters.
        int[] WorkFlowLocation(params string[] members)
        {
            // The three slots match RoleGroup1Id to RoleGroup3Id. Levels without members stay 0.
            int[] groups = new int[3];
            for (int i = 0; i < members.Length; i++)
            {
                // Each group is named sfx + "G" + index, and its id is read back by that name.
                Assert.Equal("Saved Successfully.", new RoleGroupManagement().AddRoleGroup("0", sfx + "G" + i, "level " + (i + 1), members[i]));
                groups[i] = Convert.ToInt32(TestDb.Scalar("select RoleGroupId from RoleGroup where RoleGroupName=?", sfx + "G" + i));
            }
            new DefineWorkFlowManagement().AddorEditWorkFlow(new ApprovalWorkFlow { WorkFlowName = sfx, WorkFlowDescription = "", RoleGroup1Id = groups[0], RoleGroup2Id = groups[1], RoleGroup3Id = groups[2], EntityType = "Leave" });
            // The location is named sfx and linked to the new work-flow, so moving employees to
            // the location with At puts them under that work-flow.
            new EmployeeManagement().AddLocation(sfx, sfx, "", TestDb.Scalar("select ApprovalWorkFlowId from ApprovalWorkFlow where WorkFlowName=?", sfx).ToString(), "0", "0");
            return groups;
        }

        /// <summary>
        /// Stores the location name in Employees.Location for each id.
        /// </summary>
        static void At(string location, params int[] employeeIds)
        {
            foreach (int id in employeeIds)
                TestDb.Run("update Employees set Location=? where EmployeeId=?", location, id);
        }

        /// <summary>
        /// Same as Entry but unapproved and marked "Applied".
        /// </summary>
        static EmployeeLeaveEntry Applied(int leaveTypeId, string from, string to, params int[] employeeIds)
        {
            EmployeeLeaveEntry entry = Entry(leaveTypeId, from, to, employeeIds);
            entry.IsApproved = 0;
            entry.LeaveApplicationStatus = "Applied";
            return entry;
        }

        /// <summary>
        /// Returns the employee's approval levels from the given start date as
        /// "RoleGroupId:IsApproved" pairs, joined by commas in RoleGroupId order. The assertions
        /// write g[0] first, which assumes the first group created got the lower id.
        /// </summary>
        static string Levels(int employeeId, string from)
        {
            return Convert.ToString(TestDb.Scalar("select group_concat(concat(RoleGroupId, ':', IsApproved) order by RoleGroupId) from EmployeeLeaveEntryApprovals where EmployeeId=? and LeaveFromDate=?", employeeId, from));
        }

        [Fact]
        public void AssignEmployeeLeaveEntryForMultiApprovalOpensALevelPerRoleGroupForPostedLeave()
        {
            int type = LeaveType(true);
            int a = Employee("A"), b = Employee("B"), m = Employee("M");
            // Both levels have only m as a member, so neither applicant can approve a level.
            int[] g = WorkFlowLocation(m.ToString(), m.ToString());
            At(sfx, a, b);
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            EmployeeLeaveEntry entry = Applied(type, "2040-02-03", "2040-02-05", a, b);
            leave.AssignEmployeeLeaveEntry(entry, "");
            // Each employee at the location gets one unapproved level per group: two rows apiece.
            leave.AssignEmployeeLeaveEntryForMultiApproval(entry);
            foreach (int id in new[] { a, b })
            {
                Assert.Equal(g[0] + ":0," + g[1] + ":0", Levels(id, "2040-02-03"));
                Assert.Equal(2, TestDb.Count("select count(*) from EmployeeLeaveEntryApprovals where EmployeeId=? and LeaveTypeId=? and ToDate='2040-02-05'", id, type));
            }
        }

        [Fact]
        public void AssignEmployeeLeaveEntryForMultiApprovalUpdateMovesTheLevelsAndApprovesThoseOfTheGroupsTheEmployeeIsIn()
        {
            int type = LeaveType(true);
            int a = Employee("A"), b = Employee("B"), m = Employee("M");
            // a is the only member of the first group, and m and b are members of the second.
            int[] g = WorkFlowLocation(a.ToString(), m + "," + b);
            At(sfx, a, b);
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            EmployeeLeaveEntry entry = Applied(type, "2041-02-03", "2041-02-05", a, b);
            leave.AssignEmployeeLeaveEntry(entry, "");
            leave.AssignEmployeeLeaveEntryForMultiApproval(entry);

            EmployeeLeaveEntry approved = Entry(type, "2041-02-04", "2041-02-06", a, b);
            // OlderFromDate and OlderToDate name the range the levels were opened for, and the
            // update moves them to 02-04..02-06.
            approved.OlderFromDate = "2041-02-03";
            approved.OlderToDate = "2041-02-05";
            leave.AssignEmployeeLeaveEntryForMultiApprovalUpdate(approved);
            // The level of the group each employee belongs to is approved: g[0] for a and g[1] for
            // b. Both levels of each employee now end on 02-06.
            Assert.Equal(g[0] + ":1," + g[1] + ":0", Levels(a, "2041-02-04"));
            Assert.Equal(g[0] + ":0," + g[1] + ":1", Levels(b, "2041-02-04"));
            Assert.Equal(4, TestDb.Count("select count(*) from EmployeeLeaveEntryApprovals where EmployeeId in (?, ?) and ToDate='2041-02-06'", a, b));
        }

        [Fact]
        public void CheckEmployeeLeaveEntryMultiAprovalMakesRoomForTheRequestedDays()
        {
            int type = LeaveType();
            int a = Employee("A");
            // 20 days minus the three posts of 5, 2 and 4 days leaves the 9 checked below.
            Balance(a, type, 20, 2042);
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            leave.AssignEmployeeLeaveEntry(Entry(type, "2042-03-01", "2042-03-05", a), "");
            leave.AssignEmployeeLeaveEntry(Entry(type, "2042-03-07", "2042-03-08", a), "");
            leave.AssignEmployeeLeaveEntry(Entry(type, "2042-03-10", "2042-03-13", a), "");
            object inside = TestDb.Scalar("select EmployeeLeaveEntryId from EmployeeLeaveEntries where EmployeeId=? and LeaveDate='2042-03-07'", a);
            // Adds an approved level to the middle entry, which the request covers completely.
            TestDb.Run("insert into EmployeeLeaveEntryApprovals(EmployeeLeaveEntryId, EmployeeId, LeaveTypeId, LeaveFromDate, LeaveToDate, LeaveDate, ToDate, LeaveStatus, RoleGroupId, IsApproved) values (?, ?, ?, '2042-03-07', '2042-03-08', '2042-03-07', '2042-03-08', '1', 1, 1)", inside, a, type);
            Assert.Equal(9, BalanceOf(a, type, 2042));

            EmployeeLeaveEntry entry = Entry(type, "2042-03-04", "2042-03-11", a);
            // The check also reads the single employee from EmployeeId, not only from the lists.
            entry.EmployeeId = a;
            // The request covers 03-04..03-11. The first entry is cut to 03-01..03-03 and gives
            // back 2 days. The middle entry is removed and gives back 2. The last entry is cut to
            // 03-12..03-13 and gives back 2. That is 9 + 6 = 15.
            leave.CheckEmployeeLeaveEntryMultiAproval(entry);
            Assert.Equal("2042-03-01,2042-03-03|2042-03-12,2042-03-13", TestDb.Scalar("select group_concat(concat(date(LeaveDate), ',', date(ToDate)) order by LeaveDate separator '|') from EmployeeLeaveEntries where EmployeeId=?", a));
            Assert.Equal(15, BalanceOf(a, type, 2042));
        }

        // Levels open only for posted leave of employees whose location has a work-flow, once; a
        // level of a group the employee is in is approved with the leave; a bad date is refused.
        // The check splits a covering entry and drops an unapproved one without credit.
        [Fact]
        public void MultiApprovalLevelsFollowTheWorkFlowAndTheCheckSplitsAndDropsEntries()
        {
            int type = LeaveType(true);
            int a = Employee("A"), b = Employee("B"), c = Employee("C"), m = Employee("M");
            // a is the only member of level one, so a's own level is approved with the leave.
            int[] g = WorkFlowLocation(a.ToString(), m.ToString());
            At(sfx, a, b);
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            // Only a and c have posted leave, and only a and b are at the location.
            leave.AssignEmployeeLeaveEntry(Entry(type, "2043-02-03", "2043-02-04", a, c), "");
            EmployeeLeaveEntry entry = Entry(type, "2043-02-03", "2043-02-04", a, b, c);
            leave.AssignEmployeeLeaveEntryForMultiApproval(entry);
            // The second call adds no duplicate levels.
            leave.AssignEmployeeLeaveEntryForMultiApproval(entry);
            Assert.Equal(g[0] + ":1," + g[1] + ":0", Levels(a, "2043-02-03"));
            Assert.Equal(0, TestDb.Count("select count(*) from EmployeeLeaveEntryApprovals where EmployeeId in (?, ?)", b, c));
            // 2043-02-31 is not a valid date and fails with FormatException.
            Assert.Throws<FormatException>(() => leave.AssignEmployeeLeaveEntryForMultiApproval(Entry(type, "2043-02-31", "2043-03-01", a)));

            EmployeeLeaveEntry declined = Entry(type, "2043-02-03", "2043-02-04", a);
            declined.IsApproved = 0;
            TestDb.Run("update EmployeeLeaveEntryApprovals set IsApproved=0 where EmployeeId=?", a);
            // With the entry unapproved and the levels reset to 0, the update leaves both levels
            // unapproved.
            leave.AssignEmployeeLeaveEntryForMultiApprovalUpdate(declined);
            Assert.Equal(g[0] + ":0," + g[1] + ":0", Levels(a, "2043-02-03"));

            int plain = LeaveType();
            Balance(b, plain, 40, 2043);
            // 40 days minus the 31 days of March leaves 9. The applied April days are not taken
            // off, as the final 17 shows.
            leave.AssignEmployeeLeaveEntry(Entry(plain, "2043-03-01", "2043-03-31", b), "");
            leave.AssignEmployeeLeaveEntry(Applied(plain, "2043-04-02", "2043-04-03", b), "");
            // Gives the applied April entry an unapproved level in the second group.
            TestDb.Run("insert into EmployeeLeaveEntryApprovals(EmployeeLeaveEntryId, EmployeeId, LeaveTypeId, LeaveFromDate, LeaveToDate, LeaveDate, ToDate, LeaveStatus, RoleGroupId, IsApproved) select EmployeeLeaveEntryId, EmployeeId, LeaveTypeId, LeaveDate, ToDate, LeaveDate, ToDate, LeaveStatus, ?, 0 from EmployeeLeaveEntries where EmployeeId=? and LeaveDate='2043-04-02'", g[1], b);
            foreach (string[] days in new[] { new[] { "2043-03-04", "2043-03-11" }, new[] { "2043-04-01", "2043-04-05" } })
            {
                EmployeeLeaveEntry request = Entry(plain, days[0], days[1], b);
                request.EmployeeId = b;
                // The March request cuts 03-04..03-11 out of the posted entry and gives back 8
                // days, so 9 + 8 = 17. The April request drops the applied entry and its level,
                // and credits nothing.
                leave.CheckEmployeeLeaveEntryMultiAproval(request);
            }
            Assert.Equal("2043-03-01,2043-03-03|2043-03-12,2043-03-31", TestDb.Scalar("select group_concat(concat(date(LeaveDate), ',', date(ToDate)) order by LeaveDate separator '|') from EmployeeLeaveEntries where EmployeeId=?", b));
            Assert.Equal(17, BalanceOf(b, plain, 2043));
        }

        // A monthly type made as the leave-type master makes it, from 1 January, its limit given each month.
        int MonthlyLeaveType()
        {
            // The type starts on 1 January of the current year, so the credit tests count months
            // from there.
            string from = DateTime.Now.Year + "-01-01";
            // The master's success text must match exactly. Gender "All" lets the male employees
            // from Joined receive the credit.
            Assert.Equal("LeaveType Added Successfully.", new LeaveTypeManagement().AddorEditLeaveType(new Hashtable { { "LeaveTypeId", 0 }, { "LeaveTypeName", "Monthly " + sfx }, { "LeaveTypeCode", sfx + "M" },
                { "CarryForwardLimit", "5" }, { "YearlyLimit", "1" }, { "AllotOnMonthDay", "1" }, { "AllotmentType", "Monthly" }, { "AllotFrom", "JoiningDate" }, { "IncreaseLeaveBy", "0" }, { "EmploymentCompleted", "0" },
                { "AvailFrom", "Joining" }, { "AvailAfterDaysEmployment", "0" }, { "LeaveTypeEffFrom", from }, { "LeaveTypeEffFromUpdated", from }, { "IsAllowNegativeBalance", 0 }, { "Gender", "All" }, { "RecordStatus", 1 } }, ""));
            return Convert.ToInt32(TestDb.Scalar("select LeaveTypeId from LeaveTypes where LeaveTypeCode=?", sfx + "M"));
        }

        int Joined(string code, string doj)
        {
            int id = Employee(code);
            // DOJ and DOC both get the given date, and gender is set for the type's gender rule.
            TestDb.Run("update Employees set DOJ=?, DOC=?, Gender='Male' where EmployeeId=?", doj, doj, id);
            return id;
        }

        // The periodic credit gives each employee every month due since the later of 1 January and
        // joining, once.
        [Fact]
        public void PeriodicCreditGivesEachDueMonthOnce()
        {
            int type = MonthlyLeaveType(), year = DateTime.Now.Year;
            // a joined long before this year, so every month since January is due. b joined on the
            // 1st of the current month, so only that month is due.
            int a = Joined("A", "2020-03-01"), b = Joined("B", DateTime.Now.ToString("yyyy-MM-01"));
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            leave.CreditEmployeeLeaveBalance();
            // The second run credits nothing more.
            leave.CreditEmployeeLeaveBalance();
            Assert.Equal(DateTime.Now.Month, BalanceOf(a, type, year));
            Assert.Equal(1, BalanceOf(b, type, year));
            // After running, the background-run flag in MasterSettings is back at "0".
            Assert.Equal("0", Convert.ToString(TestDb.Scalar("select IsBackgroundLeaveRunning from MasterSettings")));
        }

        // One employee's catch-up credit for one type starts after the type's last credit, and for
        // all types from there on, once; a balance is set for several at once; the employees the
        // service added get their leave from the year's start, once.
        [Fact]
        public void BalancesAreCaughtUpSetAndAllottedToEmployeesFromTheService()
        {
            int type = MonthlyLeaveType(), plain = LeaveType(), year = DateTime.Now.Year;
            int a = Joined("A", "2020-03-01"), b = Joined("B", "2020-03-01");
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            // The dates passed are the joining and confirmation dates, which match what Joined
            // stored.
            leave.UpdateEmployeeLeaveBalanceByEmployeeIdLeaveTypeId(b.ToString(), new DateTime(2020, 3, 1), new DateTime(2020, 3, 1), "Male", type);
            leave.UpdateEmployeeLeaveBalanceByEmployeeId(a.ToString(), new DateTime(2020, 3, 1), new DateTime(2020, 3, 1), "Male");
            leave.UpdateEmployeeLeaveBalanceByEmployeeId(a.ToString(), new DateTime(2020, 3, 1), new DateTime(2020, 3, 1), "Male");
            Assert.Equal(DateTime.Now.Month - 1, BalanceOf(b, type, year));
            Assert.Equal(1, BalanceOf(a, type, year));

            // a has a balance of 1 on the plain type. The next call replaces it and creates one
            // for b.
            Balance(a, plain, 1, year);
            leave.UpdateEmployeeLeaveBalanceByEmployeeIds(a + "," + b, plain.ToString(), 4.5, year.ToString());
            Assert.Equal(4.5, BalanceOf(a, plain, year));
            Assert.Equal(4.5, BalanceOf(b, plain, year));
            // The empty entry between the commas is not a number. a, before it, has already been
            // set to 2 when the exception is thrown, and b, after it, keeps 4.5.
            Assert.Throws<FormatException>(() => leave.UpdateEmployeeLeaveBalanceByEmployeeIds(a + ",," + b, plain.ToString(), 2, year.ToString()));
            Assert.Equal(2, BalanceOf(a, plain, year));
            Assert.Equal(4.5, BalanceOf(b, plain, year));

            string device = "S" + sfx;
            // Adds an employee through the device path. The test then finds it by its device code.
            new DeviceManagement().AddEmployeeBioForWeb(new Hashtable { { "EmployeeCodeInDevice", device }, { "EmployeeName", "" }, { "BioPassword", "" }, { "CardNumber", "0" }, { "BioVersion", "10" }, { "BioId", -1 }, { "Bio", "" }, { "Privilege", 0 }, { "DeviceId", 7 } });
            int s = Convert.ToInt32(TestDb.Scalar("select EmployeeId from Employees where EmployeeCodeInDevice=?", device));
            new DeviceManagement().AllotLeaveForEmployeeAddedFromService();
            // Running the allotment twice credits every month since January once, and clears the
            // employee's EmployeeAddedFromService flag.
            new DeviceManagement().AllotLeaveForEmployeeAddedFromService();
            Assert.Equal(DateTime.Now.Month, BalanceOf(s, type, year));
            Assert.Equal("0", Convert.ToString(TestDb.Scalar("select EmployeeAddedFromService from Employees where EmployeeId=?", s)));
        }

        // Deleting an auto-deducted entry gives its days back; other entries stay.
        [Fact]
        public void AutoDeductedEntriesAreDeletedWithTheirDaysGivenBack()
        {
            int type = LeaveType();
            int a = Employee("A"), b = Employee("B");
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            foreach (int id in new[] { a, b })
            {
                // 10 days minus the 2-day and 1-day entries leaves each employee with 7.
                Balance(id, type, 10, 2039);
                leave.AssignEmployeeLeaveEntry(Entry(type, "2039-02-01", "2039-02-02", id), "");
                leave.AssignEmployeeLeaveEntry(Entry(type, "2039-02-10", "2039-02-10", id), "");
            }
            // Only the 02-01 entries are marked as auto-deducted.
            TestDb.Run("update EmployeeLeaveEntries set IsAutoDeduct=1 where EmployeeId in (?, ?) and LeaveDate='2039-02-01'", a, b);
            leave.DeleteEmployeeLeaveEntryofAutoDeduction(a.ToString(), "2039-02-01");
            // The 02-10 entry is not auto-deducted, so deleting by its date removes nothing. a
            // gets back only the 2 days, 7 + 2 = 9, and keeps one entry.
            leave.DeleteEmployeeLeaveEntryofAutoDeduction(a.ToString(), "2039-02-10");
            Assert.Equal(9, BalanceOf(a, type, 2039));
            Assert.Equal(1, TestDb.Count("select count(*) from EmployeeLeaveEntries where EmployeeId=?", a));
            // b's auto-deducted entry inside the range is removed with its 2 days given back, and
            // only the 02-10 entry remains.
            leave.DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates(a + "," + b, "2039-01-01", "2039-03-31");
            Assert.Equal(9, BalanceOf(b, type, 2039));
            Assert.Equal("2039-02-10", Convert.ToDateTime(TestDb.Scalar("select group_concat(LeaveDate) from EmployeeLeaveEntries where EmployeeId=?", b)).ToString("yyyy-MM-dd"));
        }
    }
}
