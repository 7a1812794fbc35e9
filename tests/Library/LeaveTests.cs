using System;
using System.Collections;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Library
{
    public class LeaveTests
    {
        readonly string sfx = "LV" + HrSql.Suffix();

        int LeaveType(bool allowNegative = false)
        {
            string code = sfx + (allowNegative ? "N" : "P");
            // With the allotment settings that the program writes into every leave type (db/schema.sql).
            HrSql.Run("insert into LeaveTypes(LeaveTypeCode, LeaveTypeName, IsAllowNegativeBalance, LeaveTypeEffFrom, RecordStatus, AllotOnMonthDay, AllotmentType, IsLeaveEncashment, LeaveEncashmentMinBalance, IsLossOfPay, AllotFrom, AllotAfterDaysEmployment, IncreaseLeaveBy, EmploymentCompleted, AvailFrom, AvailAfterDaysEmployment, LastLeaveCreditedOn, GraceDaysForConfirmation, GraceDaysEmploymentCompleted)"
                + " values (?, ?, ?, '2020-01-01', 1, '1', 'Yearly', 0, 0, 0, 'JoiningDate', 0, 0, 0, 'JoiningDate', 0, '2020-01-01', 0, 0)", code, "Leave " + code, allowNegative ? 1 : 0);
            return Convert.ToInt32(HrSql.Scalar("select LeaveTypeId from LeaveTypes where LeaveTypeCode=?", code));
        }

        int category;

        // An employee in a category of this test's own, with no weekly offs.
        int Employee(string code)
        {
            if (category == 0)
            {
                HrSql.Run("insert into Categories(CategoryName, CategorySName, IsWeeklyOff1, IsWeeklyOff2) values (?, ?, 0, 0)", sfx + "C", sfx + "C");
                category = Convert.ToInt32(HrSql.Scalar("select CategoryId from Categories where CategorySName=?", sfx + "C"));
            }
            HrSql.Run("insert into Employees(EmployeeCode, EmployeeName, CompanyId, DepartmentId, CategoryId, HolidayGroup, Status, RecordStatus) values (?, ?, 1, 1, ?, 1, 'Working', 1)", sfx + code, "Name " + code, category);
            return Convert.ToInt32(HrSql.Scalar("select EmployeeId from Employees where EmployeeCode=?", sfx + code));
        }

        static void Balance(int employeeId, int leaveTypeId, double balance, int year)
        {
            HrSql.Run("insert into EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveBalance, LeaveYear) values (?, ?, ?, ?)", employeeId, leaveTypeId, balance, year);
        }

        static double BalanceOf(int employeeId, int leaveTypeId, int year)
        {
            return Convert.ToDouble(HrSql.Scalar("select LeaveBalance from EmployeesLeavesBalance where EmployeeId=? and LeaveTypeId=? and LeaveYear=?", employeeId, leaveTypeId, year));
        }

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
            Assert.Equal(1, HrSql.Count("select count(*) from EmployeeLeaveEntries where EmployeeId=? and LeaveTypeId=? and LeaveDate='2030-03-04' and ToDate='2030-03-06' and IsApproved=1", a, type));
            Assert.Equal(0, HrSql.Count("select count(*) from EmployeeLeaveEntries where EmployeeId in (?, ?)", b, c));
        }

        [Fact]
        public void PostingRefusesLockedPeriodsAndAutoDeductedDaysAndTrimsOverlapsWithTheirBalance()
        {
            int type = LeaveType(), negative = LeaveType(true);
            int a = Employee("A"), b = Employee("B");
            Balance(a, type, 10, 2031);
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            Assert.Contains("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntry(Entry(type, "2031-03-01", "2031-03-10", a), ""));
            Assert.Equal(0, BalanceOf(a, type, 2031));

            Assert.Contains("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntry(Entry(type, "2031-03-08", "2031-03-09", a), ""));
            Assert.Equal(1, HrSql.Count("select count(*) from EmployeeLeaveEntries where EmployeeId=? and LeaveDate='2031-03-01' and ToDate='2031-03-07'", a));
            Assert.Equal(1, HrSql.Count("select count(*) from EmployeeLeaveEntries where EmployeeId=? and LeaveDate='2031-03-10' and ToDate='2031-03-10'", a));
            Assert.Equal(0, BalanceOf(a, type, 2031));

            long id = Convert.ToInt64(HrSql.Scalar("select EmployeeLeaveEntryId from EmployeeLeaveEntries where EmployeeId=? and LeaveDate='2031-03-01'", a));
            EmployeeLeaveEntry read = leave.GetEmployeeLeaveEntryDetails(id);
            Assert.Equal(sfx + "A", read.EmployeeCode);
            Assert.True(leave.IsEmployeeLeaveExistsBetweenDate(a.ToString(), "2031-03-05"));
            Assert.False(leave.IsEmployeeLeaveExistsBetweenDate(a.ToString(), "2031-03-11"));
            leave.DeleteEmployeeLeaveEntry(id);
            Assert.Equal(7, BalanceOf(a, type, 2031));
            Assert.False(leave.IsEmployeeLeaveExistsBetweenDate(a.ToString(), "2031-03-05"));

            Assert.Contains("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntry(Entry(negative, "2031-04-01", "2031-04-02", b), ""));
            HrSql.Run("update EmployeeLeaveEntries set IsAutoDeduct=1 where EmployeeId=?", b);
            Assert.StartsWith("Auto Deduct Leaves are present", leave.AssignEmployeeLeaveEntry(Entry(negative, "2031-04-01", "2031-04-03", b), ""));

            HrSql.Run("insert into PRoll_Month(PayrollMonth, PayrollBeginDate, PayrollEndDate, IsAttendanceLocked) values ('2031-05-01', '2031-05-01', '2031-05-31', 1)");
            try
            {
                Assert.StartsWith("Attendance has been locked", leave.AssignEmployeeLeaveEntry(Entry(negative, "2031-05-30", "2031-06-02", b), ""));
            }
            finally { HrSql.Run("delete from PRoll_Month where PayrollMonth='2031-05-01'"); }
        }

        [Fact]
        public void UploadAndMigrationFormsTreatAMissingBalanceTheirOwnWay()
        {
            int negative = LeaveType(true);
            HrSql.Run("update LeaveTypes set YearlyLimit=12 where LeaveTypeId=?", negative);
            int a = Employee("A");
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            Assert.StartsWith("No Leave Balance", leave.AssignEmployeeLeaveEntryUploadOnly(Entry(negative, "2032-02-02", "2032-02-03", a), ""));
            Assert.Equal("", leave.AssignEmployeeLeaveEntryForMigration(Entry(negative, "2032-02-02", "2032-02-03", a), ""));
            Assert.Equal(12, BalanceOf(a, negative, 2032));
            Assert.StartsWith("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntryForMigration(Entry(negative, "2032-02-02", "2032-02-03", a), ""));
            Assert.Equal(10, BalanceOf(a, negative, 2032));
            Assert.StartsWith("Leave Assigned Successfully", leave.AssignEmployeeLeaveEntryUploadOnly(Entry(negative, "2032-02-05", "2032-02-05", a), ""));
            Assert.Equal(10, BalanceOf(a, negative, 2032));
            Assert.Equal(2, HrSql.Count("select count(*) from EmployeeLeaveEntries where EmployeeId=?", a));
        }

        [Fact]
        public void FinancialYearFormDeductsThePreviousYearFirst()
        {
            int type = LeaveType();
            int a = Employee("A");
            int year = DateTime.Now.Year;
            Balance(a, type, 1, year - 1);
            Balance(a, type, 5, year);
            string from = year + "-01-05", to = year + "-01-07";
            string message = new EmployeeLeaveEntryManagement().AssignEmployeeLeaveEntryForFinalcialYear(Entry(type, from, to, a), "");
            Assert.StartsWith("Leave Assigned Successfully", message);
            Assert.Equal(0, BalanceOf(a, type, year - 1));
            Assert.Equal(3, BalanceOf(a, type, year));
        }

        [Fact]
        public void SplitDateWithWOAndHOCutsTheRangeAtWeeklyOffsAndHolidays()
        {
            int a = Employee("A");
            HrSql.Run("insert into Categories(CategoryName, CategorySName, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days) values (?, ?, 1, 'Sunday', 0, '', '')", sfx, sfx);
            HrSql.Run("update Employees set CategoryId=(select CategoryId from Categories where CategorySName=?), CompanyId=1, HolidayGroup=1 where EmployeeId=?", sfx, a);
            HrSql.Run("insert into Holidays(HolidayDate, HolidayName, HolidayType, CompanyId, HolidayGroupId) values ('2033-03-10', ?, 'Mandatory', 0, 1)", sfx);
            try
            {
                ArrayList parts = new EmployeeLeaveEntryManagement().SplitDateWithWOAndHO(a.ToString(), new DateTime(2033, 3, 3), new DateTime(2033, 3, 14));
                Assert.Equal(new ArrayList { "2033-03-03,2033-03-05", "2033-03-07,2033-03-09", "2033-03-11,2033-03-12" }, parts);
            }
            finally { HrSql.Run("delete from Holidays where HolidayName=?", sfx); }
        }

        [Fact]
        public void CompOffRequestCreditsTheBalanceOnceAndBrokerKeepsOneRowADay()
        {
            int type = LeaveType();
            HrSql.Run("update LeaveTypes set YearlyLimit=0 where LeaveTypeId=?", type);
            int a = Employee("A"), b = Employee("B");
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            foreach (int id in new[] { a, b, a })
                leave.AssignEmployeeCompOffRequest(new Hashtable { { "EmployeeId", id }, { "WOP_HPDate", "2034-01-08" }, { "LeaveTypeId", type }, { "LeaveStatus", "1" }, { "LeaveDuration", "1" }, { "IsApproved", 1 }, { "Remarks", "Sunday" } }, "");
            Assert.Equal(1, BalanceOf(a, type, 2034));
            Assert.Equal(1, BalanceOf(b, type, 2034));
            Assert.Equal(1, HrSql.Count("select count(*) from EmployeeCompOffRequest where EmployeeId=? and WOP_HPDate='2034-01-08' and IsApproved=1", a));

            leave.InsertEmployeeCompOffBroker(a.ToString(), "2034-01-08");
            leave.InsertEmployeeCompOffBroker(a.ToString(), "2034-01-08");
            leave.InsertEmployeeCompOffBroker(b.ToString(), "2034-01-08");
            Assert.Equal(1, HrSql.Count("select count(*) from EmployeeCompOffBroker where EmployeeId=? and CompOffDate='2034-01-08'", a));
            Assert.Equal(1, HrSql.Count("select count(*) from EmployeeCompOffBroker where EmployeeId=? and CompOffDate='2034-01-08'", b));
        }

        Hashtable OutDoor(int employeeId, string from, string to, int approved, string type = "Official")
        {
            return new Hashtable { { "EmployeeId", employeeId }, { "SpecialEntryDate", from }, { "ToDate", to }, { "BeginTime", "10:00" }, { "EndTime", "17:30" }, { "IsApproved", approved }, { "Duration", "450" }, { "Remarks", "client's site" }, { "OutDoorType", type } };
        }

        [Fact]
        public void ApprovedOutdoorEntryBecomesPunchesAndDeletingItRemovesThem()
        {
            int a = Employee("A"), b = Employee("B");
            HrSql.Run("update Employees set EmployeeCodeInDevice=EmployeeCode where EmployeeId in (?, ?)", a, b);
            EmployeeSpecialEntryManagement od = new EmployeeSpecialEntryManagement();
            Assert.Equal("", od.AssignEmployeeSpecialEntry(OutDoor(a, "2035-02-01", "2035-02-02", 1), ""));
            Assert.Equal("", od.AssignEmployeeSpecialEntry(OutDoor(b, "2035-02-01", "2035-02-01", 0), ""));
            Assert.Equal("", od.AssignEmployeeSpecialEntry(OutDoor(b, "2035-02-03", "2035-02-03", 1, "Out of Station"), ""));
            Assert.Equal(4, HrSql.Count("select count(*) from DeviceLogs where UserId=? and DeviceId=2", sfx + "A"));
            Assert.Equal(1, HrSql.Count("select count(*) from DeviceLogs where UserId=? and DeviceId=2 and LogDate='2035-02-02 17:30' and Direction='out'", sfx + "A"));
            Assert.Equal(0, HrSql.Count("select count(*) from DeviceLogs where UserId=?", sfx + "B"));
            Assert.Equal(2, HrSql.Count("select count(*) from EmployeeSpecialEntries where EmployeeId=?", b));

            Assert.Equal("", od.AssignEmployeeSpecialEntry(OutDoor(a, "2035-02-01", "2035-02-02", 1), ""));
            Assert.Equal(1, HrSql.Count("select count(*) from EmployeeSpecialEntries where EmployeeId=?", a));
            Assert.Equal(4, HrSql.Count("select count(*) from DeviceLogs where UserId=? and DeviceId=2", sfx + "A"));

            long id = Convert.ToInt64(HrSql.Scalar("select EmployeeSpecialEntryId from EmployeeSpecialEntries where EmployeeId=?", a));
            Assert.Equal("", od.DeleteEmployeeSpecialEntry(id, "2035-02-01", "2035-02-02", "10:00", "17:30", sfx + "A"));
            Assert.Equal(0, HrSql.Count("select count(*) from DeviceLogs where UserId=?", sfx + "A"));
            Assert.Equal(0, HrSql.Count("select count(*) from EmployeeSpecialEntries where EmployeeId=?", a));

            HrSql.Run("insert into PRoll_Month(PayrollMonth, PayrollBeginDate, PayrollEndDate, IsAttendanceLocked) values ('2035-03-01', '2035-03-01', '2035-03-31', 1)");
            try
            {
                Assert.StartsWith("Attendance has been locked", od.AssignEmployeeSpecialEntry(OutDoor(a, "2035-03-05", "2035-03-05", 1), ""));
                Assert.Equal(0, HrSql.Count("select count(*) from EmployeeSpecialEntries where EmployeeId=?", a));
            }
            finally { HrSql.Run("delete from PRoll_Month where PayrollMonth='2035-03-01'"); }
        }

        [Fact]
        public void CreditEmployeeLeaveBalanceByEmployeeIdAddsTheCreditOrItsOverride()
        {
            int type = LeaveType();
            int a = Employee("A"), b = Employee("B");
            Balance(a, type, 2, 2036);
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            leave.overrideEmployeeLeaveBalance("0", "4", "2036-02-01", b.ToString(), type.ToString(), "new joiner's share");

            leave.CreditEmployeeLeaveBalanceByEmployeeId(a.ToString(), type.ToString(), 1.5, "2036", "2036-02-01", "2036-02-01");
            leave.CreditEmployeeLeaveBalanceByEmployeeId(b.ToString(), type.ToString(), 1.5, "2036", "2036-02-01", "2036-02-01");

            Assert.Equal(3.5, BalanceOf(a, type, 2036));
            Assert.Equal(8, BalanceOf(b, type, 2036));
            Assert.Equal(4, Convert.ToDouble(HrSql.Scalar("select Credited from EmployeeLeaveCreditHistory where EmployeeId=? and LeaveTypeId=? and CreditedCycle='2036-02-01'", b, type)));
            Assert.Equal(1, HrSql.Count("select count(*) from EmpAutoLeaveAllotHistory where EmployeeId=? and LeaveTypeId=? and AutoAllotedOn='2036-02-01'", a, type));
            Assert.Equal(4, leave.GetEmployeeYearlyCredited(b.ToString(), type.ToString(), "2036-01-01", "2036-12-31"));
        }

        [Fact]
        public void BalancesAreImportedCarriedDeductedZeroedAndOverridden()
        {
            int type = LeaveType();
            int a = Employee("A");
            string code = sfx + "A";
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            leave.ImportEmployeeLeaveBalance(code, type.ToString(), 4, "2037");
            leave.ImportEmployeeLeaveBalance(code, type.ToString(), 3, "2037");
            Assert.Equal(7, BalanceOf(a, type, 2037));
            leave.ImportEmployeeLeaveBalance(code, type.ToString(), 6, "2037", true);
            Assert.Equal(6, BalanceOf(a, type, 2037));
            Assert.Equal(1, HrSql.Count("select count(*) from EmployeeLeaveManualEntry where EmployeeId=? and LeaveTypeId=? and Credited=6", a, type));
            Assert.Equal("6", leave.getemployeeLeaveBalanceByLeaveTypeId(code, type.ToString(), "2037"));

            leave.CarryForwardEmployeeLeaveBalance(code, type.ToString(), 2, "2037", "2037-01-01", false);
            Assert.Equal(8, BalanceOf(a, type, 2037));
            leave.DeductEmployeeLeaveBalance(code, type.ToString(), "8", 3, "2037");
            Assert.Equal(5, BalanceOf(a, type, 2037));
            Assert.Equal("3", leave.getemployeeLeaveLapseByLeaveTypeId(code, type.ToString(), "2037"));
            leave.DeductEmployeeLeaveBalance(a.ToString(), type.ToString(), "1.5", "2037");
            Assert.Equal(3.5, leave.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(a.ToString(), type.ToString(), "2037"));
            leave.ZeroEmployeeLeaveBalance(a.ToString(), type.ToString(), "2037");
            Assert.Equal(0, BalanceOf(a, type, 2037));
            Assert.Throws<FormatException>(() => leave.ZeroEmployeeLeaveBalance("x", type.ToString(), "2037"));

            leave.overrideEmployeeLeaveBalance("0", "5", "2037-06-01", a.ToString(), type.ToString(), "r");
            string overrideId = HrSql.Scalar("select OveEmpLeavesBalanceId from OveEmpLeavesBalance where EmployeeId=?", a).ToString();
            Assert.Equal("5", leave.GetoverrideEmployeeLeaveBalance(overrideId).LeaveBalance);
            leave.DeleteoverrideEmployeeLeaveBalance(overrideId);
            Assert.Null(leave.GetoverrideEmployeeLeaveBalance(overrideId).LeaveBalance);
        }

        [Fact]
        public void ManualEntriesOfThisYearAreImportedAgain()
        {
            int type = LeaveType();
            int a = Employee("A");
            string cycle = DateTime.Now.Year + "-01-01";
            HrSql.Run("insert into EmployeeLeaveManualEntry(EmployeeId, LeaveTypeId, CreditedDate, CreditedCycle, Credited, Remarks) values (?, ?, ?, ?, 2.5, 'x'), (?, ?, ?, ?, 1, 'y')", a, type, cycle, cycle, a, type, cycle, cycle);
            new EmployeeLeaveEntryManagement().UpdateManualEmployeeLeaveAssignment(a.ToString(), type.ToString(), false);
            Assert.Equal(3.5, BalanceOf(a, type, DateTime.Now.Year));
        }

        [Fact]
        public void LeaveCountsAddTheDaysOfApprovedAndAppliedEntries()
        {
            int type = LeaveType(true);
            int a = Employee("A"), b = Employee("B");
            EmployeeLeaveEntryManagement leave = new EmployeeLeaveEntryManagement();
            leave.AssignEmployeeLeaveEntry(Entry(type, "2038-01-10", "2038-01-12", a), "");
            EmployeeLeaveEntry half = Entry(type, "2038-02-01", "2038-02-02", a);
            half.LeaveStatus = "0.5";
            leave.AssignEmployeeLeaveEntry(half, "");
            EmployeeLeaveEntry applied = Entry(type, "2038-03-01", "2038-03-01", a);
            applied.IsApproved = 0;
            applied.LeaveApplicationStatus = "Applied";
            leave.AssignEmployeeLeaveEntry(applied, "");
            applied = Entry(type, "2020-03-02", "2020-03-02", a, b);
            applied.IsApproved = 0;
            applied.LeaveApplicationStatus = "Applied";
            leave.AssignEmployeeLeaveEntry(applied, "");

            Assert.Equal(4, leave.GetEmployeeLeaveEntryCountByYear(a.ToString(), type.ToString(), "2038"));
            Assert.Equal(5, leave.GetEmployeeAppliedLeaveCountByYear(a.ToString(), type.ToString(), "2038"));
            Assert.Equal(1, leave.GetEmployeeLeaveCountByDate(a.ToString(), type.ToString(), "2038-02-15", "2038-03-31"));
            Assert.Equal(1, leave.GetEmployeeAvailedLeaveCountFromDate(a.ToString(), type.ToString(), "2038-02-01"));
            Assert.Equal(2, leave.GetReportingEmployeesAppliedLeaveCount(a + "," + b, "") - leave.GetReportingEmployeesAppliedLeaveCount("0", ""));
            Assert.Equal(0, leave.GetEmployeeLeaveEntryCountByYear(b.ToString(), type.ToString(), "2038"));
        }
    }
}
