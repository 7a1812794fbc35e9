/*
 * Exercises the holiday, leave-type, shift, shift-group, roster and department and employee shift
 * management classes against the test database. Each test drives one class through adds, rejected
 * duplicates, validation messages, edits, reads and guarded deletes, then checks the resulting
 * rows with direct SQL through TestDb. Every test appends a TestDb.Unique suffix to its names and
 * codes, and tests keyed by date take a random far-future day from Day, so their rows don't
 * collide with other tests' rows. The Holiday, LeaveType, Shift and Roster builders return the
 * field sets the management classes take, and tests change single keys on them to reach one rule
 * at a time.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Library
{
    /// <summary>
    /// xUnit gives the class one shared CleanDatabase fixture for all of its tests.
    /// </summary>
    public class ShiftsTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// Shared by every call to Day, which locks on it because a Random instance is not safe for
        /// concurrent use. Day draws years 2200 to 2899, months 1 to 12 and days 1 to 20, so every
        /// month gives a valid date; for example, draws of 5, 0 and 14 give 2205-01-15.
        /// </summary>
        static readonly Random random = new Random();

        // A date no other test uses: holidays and shifts are looked up by date.
        static DateTime Day() { lock (random) return new DateTime(2200 + random.Next(700), 1 + random.Next(12), 1 + random.Next(20)); }

        /// <summary>
        /// Holiday fields as the form sends them: the date as a yyyy-MM-dd string, type Public and
        /// RecordStatus 1. An id of 0 goes with an empty condition to add. A real id goes with a
        /// "HolidayId=" condition to edit.
        /// </summary>
        static Hashtable Holiday(int id, string name, DateTime date, int company, string group)
        {
            return new Hashtable { { "HolidayId", id }, { "HolidayName", name }, { "HolidayDate", date.ToString("yyyy-MM-dd") }, { "CompanyId", company },
                { "HolidayGroupCode", group }, { "HolidayType", "Public" }, { "Description", "" }, { "RecordStatus", 1 } };
        }

        [Fact]
        public void HolidaysAndHolidayGroupsAreKept()
        {
            string u = TestDb.Unique();
            DateTime day = Day();
            HolidayManagement holidays = new HolidayManagement();
            // Both adds name the new group code "West"+u. The single group id read at 49 and the
            // count of 2 at 59 show that the group row is created once and then reused.
            Assert.Equal("Holiday Added Successfully.", holidays.AddorEditHoliday(Holiday(0, "Founders" + u, day, 1, "West" + u), ""));
            Assert.Equal("Holiday Added Successfully.", holidays.AddorEditHoliday(Holiday(0, "Harvest" + u, day.AddDays(3), 1, "West" + u), ""));
            // Same name and company as the first add, so it is refused and no row is written.
            Assert.Equal("Holiday Name is already exists for this company.", holidays.AddorEditHoliday(Holiday(0, "Founders" + u, day, 1, "West" + u), ""));
            // A name of a single space counts as missing.
            Assert.Equal("Please enter the HolidayName.", holidays.validateHoliday(Holiday(0, " ", day, 1, "")));
            // The group row exists only because the holiday add created it from HolidayGroupCode.
            int group = Convert.ToInt32(TestDb.Scalar("SELECT HolidayGroupId FROM HolidayGroups WHERE HolidayGroupCode=?", "West" + u));
            Holiday read = holidays.GetHolidayDetailsByHolidayDate(day.ToString("yyyy-MM-dd"));
            // Comparing object arrays checks name, company and group in one assertion. The group
            // id comes from GetHolidayDetails, not from the by-date read.
            Assert.Equal(new object[] { "Founders" + u, 1, group }, new object[] { read.HolidayName, read.CompanyId, holidays.GetHolidayDetails(read.HolidayId).HolidayGroupId });
            Hashtable renamed = Holiday(read.HolidayId, "Foundation" + u, day, 1, "");
            // With the group code key removed, the edit renames the holiday without touching its
            // group.
            renamed.Remove("HolidayGroupCode");
            Assert.Equal("Holiday Updated Successfully.", holidays.AddorEditHoliday(renamed, "HolidayId=" + read.HolidayId));
            Assert.Equal("Foundation" + u, holidays.GetHolidayDetails(read.HolidayId).HolidayName);

            // The import uses the same group and the same date, day+3, as Harvest. The count that
            // stays at 2 afterwards shows that it replaced Harvest instead of adding a row.
            holidays.ImportHoliday(Holiday(0, "Imported" + u, day.AddDays(3), 1, "West" + u), "");
            Assert.Equal("Imported" + u, TestDb.Scalar("SELECT HolidayName FROM Holidays WHERE HolidayGroupId=? AND HolidayDate=?", group, day.AddDays(3)));
            Assert.Equal(2L, TestDb.Scalar("SELECT COUNT(*) FROM Holidays WHERE HolidayGroupId=?", group));

            // A leave entry of LeaveTypeId 1 on the holiday's date blocks the Restricted delete at
            // 62. The Public delete at 63 goes through despite the entry.
            TestDb.Insert("INSERT INTO EmployeeLeaveEntries(LeaveTypeId, LeaveDate) VALUES(1, ?)", day);
            Assert.Equal("Employee Restricted Holiday is exists for this Restricted Holiday, You cannot delete", holidays.DeleteHoliday(read.HolidayId, "Restricted", day.ToString("yyyy-MM-dd")));
            Assert.Equal("Holiday Deleted Successfully.", holidays.DeleteHoliday(read.HolidayId, "Public", day.ToString("yyyy-MM-dd")));
            // The delete is soft: the row stays and is renamed with a Del_ prefix.
            Assert.Equal("Del_Foundation" + u, holidays.GetHolidayDetails(read.HolidayId).HolidayName);

            HolidayGroupManagement groups = new HolidayGroupManagement();
            Assert.Equal("HolidayGroup Added Successfully.", groups.AddorEditHolidayGroup(new Hashtable { { "HolidayGroupId", 0 }, { "HolidayGroupCode", "East" + u }, { "HolidayGroupName", "East side" }, { "Description", "e" } }, ""));
            // The code duplicates the group added at 67 and the name is new. The refusal still
            // uses the name message.
            Assert.Equal("HolidayGroup Name is already exists", groups.AddorEditHolidayGroup(new Hashtable { { "HolidayGroupId", 0 }, { "HolidayGroupCode", "East" + u }, { "HolidayGroupName", "Again" } }, ""));
            Assert.Equal("Please enter the Holiday Group Name.", groups.validateHolidayGroup(new Hashtable { { "HolidayGroupId", 0 }, { "HolidayGroupCode", "N" + u }, { "HolidayGroupName", "" } }));
            int east = Convert.ToInt32(TestDb.Scalar("SELECT HolidayGroupId FROM HolidayGroups WHERE HolidayGroupCode=?", "East" + u));
            Assert.Equal("HolidayGroup Updated Successfully.", groups.AddorEditHolidayGroup(new Hashtable { { "HolidayGroupId", east }, { "HolidayGroupCode", "East" + u }, { "HolidayGroupName", "Eastern" } }, "HolidayGroupId=" + east));
            Assert.Equal("Eastern", groups.GetHolidayGroupDetails(east).HolidayGroupName);
            // The West group still holds the Imported holiday, so it can't be deleted. East has no
            // holidays.
            Assert.Equal("Holidays exists in this HolidayGroup, You can not delete", groups.DeleteHolidayGroup(group));
            Assert.Equal("HolidayGroup Deleted Successfully.", groups.DeleteHolidayGroup(east));
            // After the delete, the read returns no code. The ?? accepts either a null or an empty
            // string.
            Assert.Equal("", groups.GetHolidayGroupDetails(east).HolidayGroupCode ?? "");
        }
    
        /// <summary>
        /// Leave-type fields as the form sends them. Limits are strings, and both effective-from
        /// keys are 1 January of the current year.
        /// </summary>
        static Hashtable LeaveType(int id, string name, string code, string yearlyLimit)
        {
            string from = DateTime.Now.Year + "-01-01";
            return new Hashtable { { "LeaveTypeId", id }, { "LeaveTypeName", name }, { "LeaveTypeCode", code }, { "CarryForwardLimit", "5" }, { "YearlyLimit", yearlyLimit },
                { "AllotOnMonthDay", "1" }, { "AllotmentType", "Yearly" }, { "AllotFrom", "Joining" }, { "IncreaseLeaveBy", "0" }, { "EmploymentCompleted", "0" },
                { "AvailFrom", "Joining" }, { "AvailAfterDaysEmployment", "0" }, { "LeaveTypeEffFrom", from }, { "LeaveTypeEffFromUpdated", from }, { "IsAllowNegativeBalance", 0 }, { "RecordStatus", 1 } };
        }

        [Fact]
        public void LeaveTypesKeepHistoryAndTheirAllotmentRules()
        {
            string u = TestDb.Unique();
            int year = DateTime.Now.Year;
            LeaveTypeManagement leaveTypes = new LeaveTypeManagement();
            Assert.Equal("LeaveType Added Successfully.", leaveTypes.AddorEditLeaveType(LeaveType(0, "Casual" + u, "C" + u, "12"), ""));
            // The leave-cycle variant adds through the same messages as the plain add at 92.
            Assert.Equal("LeaveType Added Successfully.", leaveTypes.AddorEditLeaveTypeForLeaveCycle(LeaveType(0, "Sick" + u, "S" + u, "8"), ""));
            // A new name with Casual's code is refused as a duplicate code.
            Assert.Equal("Leave Type Code is already exists", leaveTypes.AddorEditLeaveType(LeaveType(0, "Other" + u, "C" + u, "1"), ""));
            // validateLeaveType checks a duplicate name when the code is new.
            Assert.Equal("Leave Type Name is already exists", leaveTypes.validateLeaveType(LeaveType(0, "Sick" + u, "X" + u, "1")));
            // A YearlyLimit of a single space counts as missing.
            Assert.Equal("Please enter the YearlyLimit.", leaveTypes.validateLeaveType(LeaveType(0, "New" + u, "N" + u, " ")));
            int casual = Convert.ToInt32(leaveTypes.GetLeaveTypeIdByLeaveTypeCode("C" + u));
            int sick = Convert.ToInt32(leaveTypes.GetLeaveTypeIdByLeaveTypeCode("S" + u));
            // A new leave type records its last credit as its effective-from date, 1 January of
            // this year.
            Assert.Equal(year + "-01-01", Convert.ToDateTime(TestDb.Scalar("SELECT LastLeaveCreditedOn FROM LeaveTypes WHERE LeaveTypeId=?", casual)).ToString("yyyy-MM-dd"));

            Assert.Equal("LeaveType Updated Successfully.", leaveTypes.AddorEditLeaveType(LeaveType(casual, "Casual" + u, "C" + u, "15"), "LeaveTypeId=" + casual));
            Assert.Equal("15", leaveTypes.GetLeaveTypeDetails(casual).YearlyLimit);
            // The edit writes a history row whose details text holds the changed limit as
            // "YearlyLimit -15".
            Assert.Contains("YearlyLimit -15", (string)TestDb.Scalar("SELECT LeaveTypeDetails FROM LeaveTypeHistory WHERE LeaveTypeId=?", casual));

            // Company, category and department 0 are used only so that the employee row exists.
            int employee = OrgDb.Employee(u, 0, 0, 0);
            TestDb.Insert("INSERT INTO EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveBalance, LeaveYear) VALUES(?, ?, 8, ?)", employee, sick, year);
            TestDb.Insert("INSERT INTO EmployeesLeavesBalance(EmployeeId, LeaveTypeId, LeaveBalance, LeaveYear) VALUES(?, ?, 12, ?)", employee, casual, year);
            TestDb.Insert("INSERT INTO EmpAutoLeaveAllotHistory(EmployeeId, LeaveTypeId, AutoAllotedOn) VALUES(?, ?, NOW())", employee, sick);
            // The leave-cycle edit of Sick is expected to remove every balance and auto-allotment
            // row for Sick, seeded at 106 and 108, and to leave exactly one history row.
            Assert.Equal("LeaveType Updated Successfully.", leaveTypes.AddorEditLeaveTypeForLeaveCycle(LeaveType(sick, "Sick" + u, "S" + u, "10"), "LeaveTypeId=" + sick));
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM EmployeesLeavesBalance WHERE LeaveTypeId=?", sick));
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM EmpAutoLeaveAllotHistory WHERE LeaveTypeId=?", sick));
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM LeaveTypeHistory WHERE LeaveTypeId=?", sick));

            // Adjusting by 3 raises the Casual balance seeded at 12 to 15, so the value is added
            // to the existing balance.
            leaveTypes.AdjustYearlyLimit("3", casual.ToString());
            Assert.Equal(15.0, TestDb.Scalar("SELECT LeaveBalance FROM EmployeesLeavesBalance WHERE EmployeeId=? AND LeaveTypeId=?", employee, casual));
            // Two category rules, with limits 10 and 20, replace Casual's allotment. Afterwards
            // Casual has no balance rows, and the limits stored per category sum to 10 + 20 = 30.
            leaveTypes.UpdateLeaveAllotmentByCateGory(new System.Collections.Generic.List<LeaveType> {
                new LeaveType { CategoryId = 7, YearlyLimit = "10", CarryForwardLimit = 2 }, new LeaveType { CategoryId = 8, YearlyLimit = "20", IsLossOfPay = 1 } }, casual.ToString());
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM EmployeesLeavesBalance WHERE LeaveTypeId=?", casual));
            Assert.Equal(30.0, Convert.ToDouble(TestDb.Scalar("SELECT SUM(YearlyLimit) FROM LeaveAllotmentByCategoryId WHERE LeaveTypeId=?", casual)));
            // A manual credit of 4 in this year's cycle is the only source left for Sick, because
            // its balances were cleared at 109. The recalculation at 121 rebuilds the balance as
            // exactly 4.
            TestDb.Insert("INSERT INTO EmployeeLeaveManualEntry(EmployeeId, LeaveTypeId, CreditedDate, CreditedCycle, Credited) VALUES(?, ?, NOW(), ?, 4)", employee, sick, year + "-01-01");
            leaveTypes.AddorEditLeaveTypeForLeaveCycleForRestrictedHoliday(sick.ToString());
            Assert.Equal(4.0, TestDb.Scalar("SELECT LeaveBalance FROM EmployeesLeavesBalance WHERE EmployeeId=? AND LeaveTypeId=? AND LeaveYear=?", employee, sick, year));

            TestDb.Insert("INSERT INTO EmployeeLeaveEntries(EmployeeId, LeaveTypeId, LeaveDate) VALUES(?, ?, NOW())", employee, sick);
            // Any leave entry using Sick blocks its delete.
            Assert.Equal("Employee leave entry exists for this LeaveType, You can not delete", leaveTypes.DeleteLeaveType(sick));
            // A category that names Casual in DeductLateByLeaveType2 blocks Casual's delete at
            // 127.
            TestDb.Insert("INSERT INTO Categories(CategorySName, DeductLateByLeaveType2, RecordStatus) VALUES(?, ?, 1)", "L" + u, casual);
            Assert.Equal("This LeaveType is exists in Category Details, You can not delete", leaveTypes.DeleteLeaveType(casual));
            leaveTypes.AddorEditLeaveType(LeaveType(0, "Spare" + u, "P" + u, "1"), "");
            int spare = Convert.ToInt32(leaveTypes.GetLeaveTypeIdByLeaveTypeCode("P" + u));
            // Spare has no entries or category references, so it is deleted softly: RecordStatus
            // becomes 0 and the name gets a Del_ prefix.
            Assert.Equal("Leave Type Deleted Successfully.", leaveTypes.DeleteLeaveType(spare));
            Assert.Equal("Del_Spare" + u, TestDb.Scalar("SELECT LeaveTypeName FROM LeaveTypes WHERE LeaveTypeId=? AND RecordStatus=0", spare));
        }
    
        /// <summary>
        /// Shift fields for a fixed day shift. Break1Duration is break1 × 30, so 1 gives 30
        /// minutes. Break2 is off, grace time is 10, punch windows are 120 and 240, and
        /// ShiftDuration is a flat 540 whatever the times.
        /// </summary>
        static Hashtable Shift(int id, string name, string code, string begin, string end, int break1, string break1Begin, string break1End)
        {
            return new Hashtable { { "ShiftId", id }, { "ShiftName", name }, { "ShiftCode", code }, { "BeginTime", begin }, { "EndTime", end }, { "ShiftType", "Day" },
                { "ShiftScheduleType", "Fixed" }, { "Break1", break1 }, { "Break1BeginTime", break1Begin }, { "Break1EndTime", break1End }, { "Break1Duration", break1 * 30 },
                { "Break2", 0 }, { "Break2BeginTime", "00:00" }, { "Break2EndTime", "00:00" }, { "Break2Duration", 0 }, { "IsGraceTimeApplicable", 1 }, { "GraceTime", "10" },
                { "IsPartialDayApplicable", 0 }, { "PunchBeginDuration", 120 }, { "PunchEndDuration", 240 }, { "ShiftDuration", 540 }, { "RecordStatus", 1 } };
        }

        [Fact]
        public void ShiftsAndShiftGroupsAreKept()
        {
            string u = TestDb.Unique();
            ShiftManagement shifts = new ShiftManagement();
            Assert.Equal("Shift Added Successfully.", shifts.AddorEditShift(Shift(0, "Morning" + u, "M" + u, "06:00", "14:00", 0, "00:00", "00:00"), ""));
            Assert.Equal("Shift Added Successfully.", shifts.AddorEditShift(Shift(0, "General" + u, "G" + u, "09:00", "18:00", 1, "13:00", "13:30"), ""));
            // Reusing code M with a different name and times is refused.
            Assert.Equal("Shift Code is already exists", shifts.AddorEditShift(Shift(0, "Early" + u, "M" + u, "05:00", "13:00", 0, "00:00", "00:00"), ""));
            // Reusing code G with a different break is refused too. The count at 151 confirms that
            // G still has one row.
            Assert.Equal("Shift Code is already exists", shifts.AddorEditShift(Shift(0, "Split" + u, "G" + u, "09:00", "18:00", 1, "12:00", "12:30"), ""));
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM Shifts WHERE ShiftCode=?", "G" + u));
            Assert.Equal("Shift Name is already exists", shifts.validateShift(Shift(0, "Morning" + u, "X" + u, "05:00", "13:00", 0, "00:00", "00:00")));
            // Break1 begins at 08:00, before the 09:00 shift start, so the break-window rule
            // fails.
            Assert.Equal("Break1 Begin Time should be between Shift Begin Time and Shift End Time", shifts.validateShift(Shift(0, "Late" + u, "L" + u, "09:00", "18:00", 1, "08:00", "08:30")));
            // An empty BeginTime is reported before any break rule is checked.
            Assert.Equal("Please enter the BeginTime.", shifts.validateShift(Shift(0, "Late" + u, "L" + u, "", "18:00", 0, "00:00", "00:00")));
            Hashtable twoBreaks = Shift(0, "Late" + u, "L" + u, "09:00", "18:00", 1, "13:00", "13:30");
            // Break2 at 19:00 starts after the 18:00 end, so the Break2 window rule fails even
            // though Break1 is valid.
            twoBreaks["Break2"] = 1; twoBreaks["Break2BeginTime"] = "19:00"; twoBreaks["Break2EndTime"] = "19:15";
            Assert.Equal("Break2 Begin Time should be between Shift Begin Time and Shift End Time", shifts.validateShift(twoBreaks));
            Hashtable flagged = Shift(0, "Late" + u, "L" + u, "09:00", "18:00", 0, "00:00", "00:00");
            // With Break2 set to -1 and times inside the shift, validation returns an empty
            // string, which means no errors.
            flagged["Break2"] = -1; flagged["Break2BeginTime"] = "16:00"; flagged["Break2EndTime"] = "16:15";
            Assert.Equal("", shifts.validateShift(flagged));
            // Swapping the times to 16:15–16:00 is still caught with Break2 at -1. The expected
            // message ends with a space.
            flagged["Break2BeginTime"] = "16:15"; flagged["Break2EndTime"] = "16:00";
            Assert.Equal("Break2 End Time should be greater than Break2 Begin Time ", shifts.validateShift(flagged));
            int morning = Convert.ToInt32(shifts.GetShiftIdByShiftCode("M" + u));
            int general = Convert.ToInt32(shifts.GetShiftIdByShiftCode("G" + u));
            // The edit moves Morning's end from 14:00 to 15:00. The read at 167 returns the times
            // as "HH:mm" strings.
            Assert.Equal("Shift Updated Successfully.", shifts.AddorEditShift(Shift(morning, "Morning" + u, "M" + u, "06:00", "15:00", 0, "00:00", "00:00"), "ShiftId=" + morning));
            Shift read = shifts.GetShiftDetails(morning);
            Assert.Equal(new[] { "06:00", "15:00", "Morning" + u }, new[] { read.BeginTime, read.EndTime, read.ShiftName });
            // The 30 read back is the Break1Duration the builder computed for break1 = 1.
            Assert.Equal(30, shifts.GetShiftDetails(general).Break1Duration);
            // These values are the builder's PunchEndDuration of 240 and PunchBeginDuration of
            // 120.
            Assert.Equal(240, shifts.GetPunchEndDurationByShiftId(morning));
            Assert.Equal(120, shifts.GetBeginBeforedDurationByShiftId(morning));

            // A department shift on a random day referencing General blocks its delete.
            TestDb.Insert("INSERT INTO DepartmentShifts(DepartmentId, ShiftId, Shiftdate) VALUES(0, ?, ?)", general, Day());
            Assert.Equal("Department Shift exists for this shift, You can not delete", shifts.DeleteShift(general));
            Assert.Equal("Shift Deleted Successfully.", shifts.DeleteShift(morning));
            Assert.Equal(0.0, Convert.ToDouble(TestDb.Scalar("SELECT RecordStatus FROM Shifts WHERE ShiftId=?", morning)));

            ShiftGroupManagement groups = new ShiftGroupManagement();
            // ShiftIds is a comma-joined list of shift ids. The deleted Morning shift is still
            // accepted here.
            Assert.Equal("ShiftGroup Added Successfully.", groups.AddorEditShiftGroup(new Hashtable { { "ShiftGroupId", 0 }, { "ShiftGroupCode", "Auto" + u }, { "ShiftGroupName", "Auto shifts" }, { "Description", "" }, { "ShiftIds", morning + "," + general } }, ""));
            Assert.Equal("ShiftGroup Added Successfully.", groups.AddorEditShiftGroup(new Hashtable { { "ShiftGroupId", 0 }, { "ShiftGroupCode", "Day" + u }, { "ShiftGroupName", "Day shifts" }, { "Description", "" }, { "ShiftIds", general.ToString() } }, ""));
            // A duplicate code with a new name is refused with the name message, as with holiday
            // groups at 68.
            Assert.Equal("ShiftGroup Name is already exists", groups.AddorEditShiftGroup(new Hashtable { { "ShiftGroupId", 0 }, { "ShiftGroupCode", "Auto" + u }, { "ShiftGroupName", "Again" } }, ""));
            Assert.Equal("Please enter the Shift Group Name.", groups.validateShiftGroup(new Hashtable { { "ShiftGroupId", 0 }, { "ShiftGroupCode", "Q" + u }, { "ShiftGroupName", " " } }));
            int auto = Convert.ToInt32(TestDb.Scalar("SELECT ShiftGroupId FROM ShiftGroups WHERE ShiftGroupCode=?", "Auto" + u));
            int day = Convert.ToInt32(TestDb.Scalar("SELECT ShiftGroupId FROM ShiftGroups WHERE ShiftGroupCode=?", "Day" + u));
            // The edit replaces the group's shift list with General alone, as the read at 185
            // shows.
            Assert.Equal("ShiftGroup Updated Successfully.", groups.AddorEditShiftGroup(new Hashtable { { "ShiftGroupId", auto }, { "ShiftGroupCode", "Auto" + u }, { "ShiftGroupName", "Rotating" }, { "ShiftIds", general.ToString() } }, "ShiftGroupId=" + auto));
            Assert.Equal(new[] { "Rotating", general.ToString() }, new[] { groups.GetShiftGroupDetails(auto).ShiftGroupName, groups.GetShiftGroupDetails(auto).ShiftIds });
            int employee = OrgDb.Employee(u, 0, 0, 0);
            // An employee pointing at the Auto group blocks its delete at 188. The Day group has
            // no employees.
            TestDb.Scalar("UPDATE Employees SET ShiftGroupId=? WHERE EmployeeId=?", auto, employee);
            Assert.Equal("Employees exists in this ShiftGroup, You can not delete", groups.DeleteShiftGroup(auto));
            Assert.Equal("ShiftGroup Deleted Successfully.", groups.DeleteShiftGroup(day));
            // Unlike the holiday group check at 75, a deleted shift group is expected to read back
            // with a null code exactly.
            Assert.Null(groups.GetShiftGroupDetails(day).ShiftGroupCode);
        }
    
        /// <summary>
        /// Weekly roster fields with Sunday as the only weekly off and days 1 to 31. Every weekday
        /// key and every day-of-month key from ShiftId1 to ShiftId31 carries the same shift.
        /// </summary>
        static Hashtable Roster(int id, string name, int shiftId)
        {
            Hashtable roster = new Hashtable { { "ShiftRotationMasterId", id }, { "ShiftRotationMasterName", name }, { "BeginDay", "1" }, { "EndDay", "31" },
                { "SHIFTROTATIONTYPE", "Weekly" }, { "WeeklyOff1", 1 }, { "WeeklyOff2", 0 }, { "WeeklyOff1Day", "Sunday" }, { "WeeklyOff2Day", "" }, { "WeeklyOff2Occurrence", "" } };
            foreach (string day in new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" }) roster.Add(day + "ShiftId", shiftId);
            for (int i = 1; i <= 31; i++) roster.Add("ShiftId" + i, shiftId);
            return roster;
        }

        [Fact]
        public void ShiftRostersKeepTheirDatedShifts()
        {
            string u = TestDb.Unique();
            DateTime day = Day();
            ShiftRosterManagement rosters = new ShiftRosterManagement();
            System.Collections.ArrayList dates = new System.Collections.ArrayList { day.ToString("yyyy-MM-dd"), day.AddDays(1).ToString("yyyy-MM-dd") };
            // The two lists run in parallel: the first date gets shift 1 and the second gets shift
            // 2.
            Assert.Equal("Shift Roster Saved Successfully.", rosters.AddorEditShiftRotationMaster(Roster(0, "Rota" + u, 1), "", dates, new System.Collections.ArrayList { 1, 2 }));
            // A roster with no dated shifts is accepted.
            Assert.Equal("Shift Roster Saved Successfully.", rosters.AddorEditShiftRotationMaster(Roster(0, "Spare" + u, 1), "", new System.Collections.ArrayList(), new System.Collections.ArrayList()));
            Assert.Equal("Shift Roster is already exists", rosters.AddorEditShiftRotationMaster(Roster(0, "Rota" + u, 1), "", dates, new System.Collections.ArrayList { 1, 2 }));
            Assert.Equal("Please enter the ShiftRoster Name.", rosters.validateShiftRotationMaster(Roster(0, "", 1)));
            int rota = Convert.ToInt32(TestDb.Scalar("SELECT ShiftRotationMasterId FROM ShiftRoster WHERE ShiftRotationMasterName=?", "Rota" + u));
            // The edit gives the same two dates shifts 3 and 4. At 215 a third date gets shift 1.
            // The sum of 3 + 4 + 1 = 8 at 216 shows that the edit replaced the dated rows from 209
            // instead of adding to them.
            Assert.Equal("Shift Roster Saved Successfully.", rosters.AddorEditShiftRotationMaster(Roster(rota, "Rota" + u, 3), "ShiftRotationMasterId=" + rota, dates, new System.Collections.ArrayList { 3, 4 }));
            rosters.AddShiftRosterShift(rota.ToString(), day.AddDays(2).ToString("yyyy-MM-dd"), "1");
            Assert.Equal(8, Convert.ToInt32(TestDb.Scalar("SELECT SUM(ShiftId) FROM ShiftRosterShifts WHERE ShiftRotationMasterId=?", rota)));
            Assert.Equal(4, Convert.ToInt32(TestDb.Scalar("SELECT ShiftId FROM ShiftRosterShifts WHERE ShiftRotationMasterId=? AND ShiftDate=?", rota, day.AddDays(1))));
            ShiftRoster read = rosters.GetShiftRosterDetails(rota);
            // The weekday and day-of-month shifts read back as the 3 set in the edit.
            Assert.Equal(new object[] { "Rota" + u, 3, 3, "Sunday" }, new object[] { read.ShiftRotationMasterName, read.MondayShiftId, read.ShiftId31, read.WeeklyOff1Day });

            int employee = OrgDb.Employee(u, 0, 0, 0);
            TestDb.Scalar("UPDATE Employees SET ShiftRotationMasterId=? WHERE EmployeeId=?", rota, employee);
            // Only an employee pointing at the roster blocks the delete. Resetting the employee to
            // 0 at 224 lets it through.
            Assert.Equal("This Shift Roster is assigned to employees, you cannot delete.", rosters.DeleteShiftRoster(rota));
            TestDb.Scalar("UPDATE Employees SET ShiftRotationMasterId=0 WHERE EmployeeId=?", employee);
            Assert.Equal("Shift Roster Deleted Successfully.", rosters.DeleteShiftRoster(rota));
            // Deleting the roster removes its dated shift rows outright.
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM ShiftRosterShifts WHERE ShiftRotationMasterId=?", rota));
        }
    
        [Fact]
        public void SingleShiftsAreAssignedToDepartmentsAndEmployeesByDate()
        {
            string u = TestDb.Unique();
            DateTime day = Day();
            int department = TestDb.Insert("INSERT INTO Departments(DepartmentSName, RecordStatus) VALUES(?, 1)", "D" + u);
            DepartmentShiftManagement departmentShifts = new DepartmentShiftManagement();
            // Day gets shift 1, the next day gets shift 2, and then the same day gets shift 3 as
            // Night. A count of 2 at 239 shows that a second assignment for the same department
            // and date replaces the first, even with a different ShiftType.
            departmentShifts.AssignDepartmentShift(new Hashtable { { "DepartmentId", department }, { "ShiftId", 1 }, { "Shiftdate", day.ToString("yyyy-MM-dd") }, { "ShiftType", "Day" } }, "");
            departmentShifts.AssignDepartmentShift(new Hashtable { { "DepartmentId", department }, { "ShiftId", 2 }, { "Shiftdate", day.AddDays(1).ToString("yyyy-MM-dd") }, { "ShiftType", "Day" } }, "");
            departmentShifts.AssignDepartmentShift(new Hashtable { { "DepartmentId", department }, { "ShiftId", 3 }, { "Shiftdate", day.ToString("yyyy-MM-dd") }, { "ShiftType", "Night" } }, "");
            Assert.Equal(2L, TestDb.Scalar("SELECT COUNT(*) FROM DepartmentShifts WHERE DepartmentId=?", department));
            int first = Convert.ToInt32(TestDb.Scalar("SELECT DepartmentShiftId FROM DepartmentShifts WHERE DepartmentId=? AND Shiftdate=?", department, day));
            DepartmentShift read = departmentShifts.GetDepartmentShiftDetails(first);
            Assert.Equal(new object[] { 3, department, "Night" }, new object[] { read.ShiftId, read.DepartmentId, read.ShiftType });
            // Department shift deletes are hard, so the count drops from 2 to 1.
            departmentShifts.DeleteDepartmentShift(first);
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM DepartmentShifts WHERE DepartmentId=?", department));

            int a = OrgDb.Employee(u, 0, 0, department), b = OrgDb.Employee(u + "b", 0, 0, department);
            EmployeeShiftManagement employeeShifts = new EmployeeShiftManagement();
            // Both employees get shift 1 from day to day+9. Then A alone gets shift 2 for day+3 to
            // day+4.
            employeeShifts.AssignEmployeeShift(new EmployeeShift { EmployeeIds = new System.Collections.ArrayList { a.ToString(), b.ToString() }, ShiftId = 1,
                Shiftdate = day.ToString("yyyy-MM-dd"), ToDate = day.AddDays(9).ToString("yyyy-MM-dd"), ShiftType = "Day", LastModifiedBy = "admin" }, "");
            employeeShifts.AssignEmployeeShift(new EmployeeShift { EmployeeIds = new System.Collections.ArrayList { a.ToString() }, ShiftId = 2,
                Shiftdate = day.AddDays(3).ToString("yyyy-MM-dd"), ToDate = day.AddDays(4).ToString("yyyy-MM-dd"), ShiftType = "Day", LastModifiedBy = "admin" }, "");
            DataTable spans = new DataGridManagement().getDataGridRecordsWithSQL("select ShiftId, Shiftdate, ToDate from EmployeeShift where EmployeeId=" + a + " order by Shiftdate");
            // Each span is shown as shift:startOffset-endOffset in days from day. A's range is
            // split around the overlap into 1:0-2, 2:3-4 and 1:5-9. B keeps its single row, as 254
            // checks.
            Assert.Equal(new[] { "1:0-2", "2:3-4", "1:5-9" }, spans.Rows.Cast<DataRow>().Select(r => r["ShiftId"] + ":" + ((DateTime)r["Shiftdate"] - day).Days + "-" + ((DateTime)r["ToDate"] - day).Days));
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM EmployeeShift WHERE EmployeeId=?", b));

            int latest = Convert.ToInt32(TestDb.Scalar("SELECT EmployeeShiftId FROM EmployeeShift WHERE EmployeeId=? AND ShiftId=2", a));
            EmployeeShift one = employeeShifts.GetEmployeeShiftDetails(latest);
            // The read joins in the employee's name, "Emp"+u from OrgDb.Employee.
            Assert.Equal(new object[] { 2, "Emp" + u, day.AddDays(3) }, new object[] { one.ShiftId, one.EmployeeName, Convert.ToDateTime(one.Shiftdate) });
            // Of A's three spans, the by-employee read returns the one starting at day+5, the
            // latest start.
            Assert.Equal(day.AddDays(5), Convert.ToDateTime(employeeShifts.GetEmployeeShiftDetailsByEmployeeId(a).Shiftdate));
            // Checking A over day+2 to day+6 leaves A with two span rows instead of three.
            employeeShifts.CheckEmployeeShift(new EmployeeShift { EmployeeId = a, Shiftdate = day.AddDays(2).ToString("yyyy-MM-dd"), ToDate = day.AddDays(6).ToString("yyyy-MM-dd") });
            Assert.Equal(2L, TestDb.Scalar("SELECT COUNT(*) FROM EmployeeShift WHERE EmployeeId=?", a));
            // Deleting B's only row by its id leaves B with no spans.
            employeeShifts.DeleteEmployeeShift(Convert.ToInt64(TestDb.Scalar("SELECT EmployeeShiftId FROM EmployeeShift WHERE EmployeeId=?", b)));
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM EmployeeShift WHERE EmployeeId=?", b));
        }
    }
}
