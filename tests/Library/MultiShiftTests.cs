/*
 * Checks the multi-shift attendance library against the shared cleaned database. Shift masters are
 * created through MultiShiftManagement, and the tests check its validation and deletion rules.
 * Those shifts are then assigned to employees and departments by date, and
 * CalculateAttendance_MultiShift is run over punches to check each slot's in and out times,
 * duration, late and early minutes and status code. Static helpers build the Hashtable or
 * MultiShiftEmployeeShift inputs and read rows back through TestDb.Scalar. Schedules must exist
 * before the calculator runs, since it reads them to decide which shift each slot holds.
 */
using System;
using System.Collections;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Library
{
    // Shifts of 09:00-13:00 and 14:00-18:00 in one day, 10 minutes' grace each; MultiShift 1 is the reserved
    // "No Shift" of empty slots.
    public class MultiShiftTests : IClassFixture<CleanDatabase>
    {

        /// <summary>
        /// Adds a shift and asserts the success message, then fetches its id by code, because
        /// AddorEditMultiShift returns only a message. MultiShiftId 0 asks for an insert, and 240
        /// minutes matches the four-hour windows every caller here passes.
        /// </summary>
        static int MultiShift(string code, string begin, string end)
        {
            Assert.Equal("MultiShift Added Successfully.", new MultiShiftManagement().AddorEditMultiShift(new Hashtable { { "MultiShiftId", 0 }, { "MultiShiftName", "Shift " + code },
                { "MultiShiftCode", code }, { "MultiShiftBeginTime", begin }, { "MultiShiftEndTime", end }, { "MultiShiftDuration", 240 }, { "IsGraceTimeApplicable", 1 },
                { "GraceTime", "10" }, { "IsPunchBeginDuration", 1 }, { "PunchBeginDuration", 30 }, { "IsPunchEndDuration", 1 }, { "PunchEndDuration", 30 }, { "RecordStatus", 1 } }, ""));
            // The code carries a per-test suffix, so this lookup meets only the row just added.
            return Convert.ToInt32(TestDb.Scalar("select MultiShiftId from MultiShifts where MultiShiftCode=?", code));
        }

        /// <summary>
        /// Fills the first two slots and sets slots 3 to 9 to 1, the reserved "No Shift", so the
        /// employee works at most two shifts a day from the date in from to the date in to.
        /// </summary>
        static MultiShiftEmployeeShift Schedule(string employeeId, int first, int second, string from, string to)
        {
            return new MultiShiftEmployeeShift { EmployeeIds = new ArrayList { employeeId }, MultiShiftId1 = first, MultiShiftId2 = second, MultiShiftId3 = 1, MultiShiftId4 = 1,
                MultiShiftId5 = 1, MultiShiftId6 = 1, MultiShiftId7 = 1, MultiShiftId8 = 1, MultiShiftId9 = 1, Shiftdate = from, ToDate = to, LastModifiedBy = "test" };
        }

        /// <summary>
        /// Builds a one-date department plan with the same slot rule as Schedule, keyed by the
        /// column names the manager reads.
        /// </summary>
        static Hashtable DepartmentPlan(int departmentId, string date, int first, int second)
        {
            var plan = new Hashtable { { "DepartmentId", departmentId }, { "Shiftdate", date }, { "MultiShiftId1", first }, { "MultiShiftId2", second }, { "LastModifiedBy", "test" } };
            // Slots 3 to 9 get the "No Shift" id, so only the first two slots carry real shifts.
            for (int slot = 3; slot <= 9; slot++) plan["MultiShiftId" + slot] = 1;
            return plan;
        }

        /// <summary>
        /// The column name is spliced into the SQL, so callers pass only the fixed names written in
        /// this file; the employee and date go in as parameters.
        /// </summary>
        static object Column(string column, string employeeId, string date)
        {
            return TestDb.Scalar("select " + column + " from MultiShiftAttendanceLogs where EmployeeId=? and AttendanceDate=?", employeeId, date);
        }

        /// <summary>
        /// Shifts are read back by id, a repeated code and a blank name are each refused, a
        /// repeated group name is refused, and deleting a shift only clears its RecordStatus.
        /// </summary>
        [Fact]
        public void SavesMultiShiftsAndGroupsRefusingBlankAndDuplicate()
        {
            // Eight hex characters from a GUID keep codes and names from clashing with other runs
            // on the same database.
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            var shifts = new MultiShiftManagement();
            int morning = MultiShift("M" + suffix, "09:00", "13:00"), afternoon = MultiShift("N" + suffix, "14:00", "18:00");
            MultiShifts m = shifts.GetMultiShiftDetails(morning);
            Assert.Equal(new object[] { "09:00", "13:00", "Shift N" + suffix }, new object[] { m.MultiShiftBeginTime, m.MultiShiftEndTime, shifts.GetMultiShiftDetails(afternoon).MultiShiftName });
            // The begin and end times here differ from the first shift, so the refusal can come
            // only from the repeated code.
            Hashtable again = new Hashtable { { "MultiShiftId", 0 }, { "MultiShiftName", "Other " + suffix }, { "MultiShiftCode", "M" + suffix }, { "MultiShiftBeginTime", "10:00" }, { "MultiShiftEndTime", "11:00" } };
            Assert.Equal("MultiShiftCode is already exists", shifts.AddorEditMultiShift(again, ""));
            // The code is still a duplicate, yet the blank-name message comes back, so a name of
            // only spaces is checked before the code.
            again["MultiShiftName"] = " ";
            Assert.Equal("Please enter the MultiShiftName.", shifts.AddorEditMultiShift(again, ""));

            var groups = new MultiShiftGroupManagement();
            Hashtable group = new Hashtable { { "MultiShiftGroupId", 0 }, { "MultiShiftGroupSName", "G" + suffix }, { "MultiShiftGroupFName", "Day crew " + suffix },
                { "ShiftIds", "," + morning + "," + afternoon + "," } };
            // The clone is used for the save, so whatever the first call does to its table, the
            // second call still gets the original entries and meets the duplicate name.
            Assert.Equal("MultiShiftGroup Saved Successfully.", groups.AddorEditMultiShiftGroup((Hashtable)group.Clone(), ""));
            Assert.Equal("MultiShiftGroup Name is already exists", groups.AddorEditMultiShiftGroup(group, ""));
            int groupId = Convert.ToInt32(TestDb.Scalar("select MultiShiftGroupId from MultiShiftGroups where MultiShiftGroupSName=?", "G" + suffix));
            // The id list round-trips unchanged, leading and trailing commas included.
            Assert.Equal("," + morning + "," + afternoon + ",", groups.GetMultiShiftGroupDetails(groupId).ShiftIds);
            // Being listed in a group does not block deletion; only employee or department
            // schedules do, as the next test shows.
            Assert.Equal("Shift Deleted Successfully.", shifts.DeleteMultiShift(afternoon));
            // The row stays in the table with RecordStatus 0, so deletion here is a status change.
            Assert.Equal(0, Convert.ToInt32(TestDb.Scalar("select RecordStatus from MultiShifts where MultiShiftId=?", afternoon)));
        }

        [Fact]
        public void AssignsSchedulesToEmployeesAndDepartmentsByDate()
        {
            // An empty settings table gives the default category for this test's employees.
            var s = new AttendanceSetup(new Hashtable());
            int morning = MultiShift("M" + s.Suffix, "09:00", "13:00"), afternoon = MultiShift("N" + s.Suffix, "14:00", "18:00");
            string a = s.Employee("A" + s.Suffix, null, null);
            var employees = new EmployeeMultiShiftManagement();
            employees.AssignEmployeeMultiShift(Schedule(a, morning, afternoon, "2027-03-01", "2027-03-31"), "");
            // A second schedule inside the first splits it around itself.
            employees.AssignEmployeeMultiShift(Schedule(a, afternoon, 1, "2027-03-10", "2027-03-20"), "");
            // The second range, March 10 to 20, cuts the first into March 1 to 9 and March 21 to
            // 31, giving three rows in date order.
            Assert.Equal("2027-03-01..2027-03-09,2027-03-10..2027-03-20,2027-03-21..2027-03-31", TestDb.Scalar(
                "select group_concat(concat(date(Shiftdate),'..',date(ToDate)) order by Shiftdate) from MultiShiftEmployeeShift where EmployeeId=?", a));
            long middle = Convert.ToInt64(TestDb.Scalar("select MultiShiftEmployeeShiftId from MultiShiftEmployeeShift where EmployeeId=? and Shiftdate=?", a, "2027-03-10"));
            MultiShiftEmployeeShift read = employees.GetEmployeeMultiShiftDetails(middle);
            // EmployeeCode comes back as the code passed to s.Employee, although the schedule was
            // stored by employee id.
            Assert.Equal(new object[] { afternoon, 1, "A" + s.Suffix }, new object[] { read.MultiShiftId1, read.MultiShiftId2, read.EmployeeCode });
            // The two outer pieces still use morning, so the delete is refused.
            Assert.Equal("Employee Shift exists for this shift, You can not delete", new MultiShiftManagement().DeleteMultiShift(morning));
            employees.DeleteEmployeeMultiShift(middle);
            // Removing the middle piece leaves the outer two as they were; they are not joined
            // back over March 10 to 20.
            Assert.Equal(2L, TestDb.Scalar("select count(*) from MultiShiftEmployeeShift where EmployeeId=?", a));

            var departments = new DepartmentMultiShiftManagement();
            int evening = MultiShift("E" + s.Suffix, "18:00", "22:00");
            departments.AssignDepartmentMultiShift(DepartmentPlan(s.DepartmentId, "2027-03-08", morning, afternoon), "");
            // A second plan for the same department and date replaces the first rather than adding
            // a row: one row is read back, and after one delete the count is zero.
            departments.AssignDepartmentMultiShift(DepartmentPlan(s.DepartmentId, "2027-03-08", evening, morning), "");
            int plan = Convert.ToInt32(TestDb.Scalar("select MultiShiftDepartmentShiftId from MultiShiftDepartmentShift where DepartmentId=?", s.DepartmentId));
            MultiShiftDepartmentShift dept = departments.GetDepartmentMultiShiftDetails(plan);
            // Slot 9 still holds 1, the "No Shift" id filled in by DepartmentPlan.
            Assert.Equal(new object[] { evening, morning, 1 }, new object[] { dept.MultiShiftId1, dept.MultiShiftId2, dept.MultiShiftId9 });
            // Evening is used only in the department plan, so this refusal comes from the
            // department check.
            Assert.Equal("Department Shift exists for this shift, You can not delete", new MultiShiftManagement().DeleteMultiShift(evening));
            departments.DeleteDepartmentMultiShift(plan);
            Assert.Equal(0L, TestDb.Scalar("select count(*) from MultiShiftDepartmentShift where DepartmentId=?", s.DepartmentId));
        }

        [Fact]
        public void CalculatesEachShiftOfTheDayFromThePunches()
        {
            // Ten minutes' grace for coming late and for going early is set on the category.
            var s = new AttendanceSetup(new Hashtable { { "GraceTimeForLateComing", 10 }, { "GracetimeForEarlyGoing", 10 } });
            int morning = MultiShift("M" + s.Suffix, "09:00", "13:00"), afternoon = MultiShift("N" + s.Suffix, "14:00", "18:00");
            string a = s.Employee("A" + s.Suffix, null, null), b = s.Employee("B" + s.Suffix, null, null);
            new EmployeeMultiShiftManagement().AssignEmployeeMultiShift(Schedule(a, morning, afternoon, "2027-03-01", "2027-03-31"), "");
            // B has no schedule of his own: his department's plan for Monday applies.
            new DepartmentMultiShiftManagement().AssignDepartmentMultiShift(DepartmentPlan(s.DepartmentId, "2027-03-08", afternoon, 1), "");
            s.Punches("A" + s.Suffix, "2027-03-08 09:00 in", "2027-03-08 13:00 out", "2027-03-08 14:20 in", "2027-03-08 18:00 out", "2027-03-09 09:05 in", "2027-03-09 12:00 out");
            s.Punches("B" + s.Suffix, "2027-03-08 14:00 in", "2027-03-08 17:00 out");
            // The calculator is built for the range, the department and both employee ids, then
            // run for one employee at a time.
            var calculator = new CalculateAttendance_MultiShift("2027-03-08", "2027-03-10", s.DepartmentId.ToString(), a + "," + b);
            calculator.CalculateEmployeeAttendance("2027-03-08", "2027-03-10", a);
            calculator.CalculateEmployeeAttendance("2027-03-08", "2027-03-10", b);

            string[] shift = { "MultiShiftId1", "MultiShiftId1InTime", "MultiShiftId1OutTime", "MultiShiftId1Duration", "MultiShiftId1LateBy", "MultiShiftId1EarlyBy", "MultiShift1StatusCode" };
            // Each column name is read with its single "1" replaced by the slot, so for slot 2
            // "MultiShift1StatusCode" becomes "MultiShift2StatusCode". Values are turned into
            // strings so that numbers and times compare alike.
            Func<string, string, int, object[]> read = (id, date, slot) => Array.ConvertAll(shift, c => (object)Convert.ToString(Column(c.Replace("1", slot.ToString()), id, date)));
            Assert.Equal(new object[] { morning + "", "09:00", "13:00", "240", "0", "0", "P" }, read(a, "2027-03-08", 1));
            // In at 14:20 against a 14:00 start: 20 is above the 10-minute grace and is recorded
            // in full, and the duration from 14:20 to 18:00 is 220.
            Assert.Equal(new object[] { afternoon + "", "14:20", "18:00", "220", "20", "0", "P" }, read(a, "2027-03-08", 2));
            // Five minutes late falls within the grace, so LateBy is 0. Leaving at 12:00 is 60
            // early, and from 09:05 to 12:00 gives 175 minutes.
            Assert.Equal(new object[] { morning + "", "09:05", "12:00", "175", "0", "60", "P" }, read(a, "2027-03-09", 1));
            Assert.Equal("A", Column("MultiShift2StatusCode", a, "2027-03-09"));
            // With no punches on March 10, both slots are marked absent.
            Assert.Equal(new object[] { "A", "A" }, new object[] { Column("MultiShift1StatusCode", a, "2027-03-10"), Column("MultiShift2StatusCode", a, "2027-03-10") });
            // B's department plan puts afternoon in slot 1, so his 14:00 to 17:00 shows in slot 1,
            // 60 minutes early.
            Assert.Equal(new object[] { afternoon + "", "14:00", "17:00", "180", "0", "60", "P" }, read(b, "2027-03-08", 1));

            // More than 15 minutes late gives a half day: only A's second shift was late.
            TestDb.Run("update Categories set IsDeduct_Le_Ab_LateByMins=1, IsMarkHalfDay_LateBy=1, MarkHalfDay_LateByMins=15 where CategoryId=?", s.CategoryId);
            // Only March 8 is recalculated, after the category change.
            new CalculateAttendance_MultiShift("2027-03-08", "2027-03-08", s.DepartmentId.ToString(), a).CalculateEmployeeAttendance("2027-03-08", "2027-03-08", a);
            // Slot 2 was 20 minutes late, more than the 15 set, so it becomes a half day; slot 1
            // had no lateness and stays present.
            Assert.Equal(new object[] { "P", "½P" }, new object[] { Column("MultiShift1StatusCode", a, "2027-03-08"), Column("MultiShift2StatusCode", a, "2027-03-08") });
        }
    }
}
