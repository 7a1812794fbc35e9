/*
 * Runs the attendance calculation against the shared cleaned database and checks the day rows it
 * stores. Each test builds an AttendanceSetup from a category rule table, adds employees and raw
 * punches, and then runs CalculateAttendance. Calculate shows the pattern: one calculator for the
 * range, then one call per employee. Results are read back through AttendanceLogManagement or
 * straight from the month table. Tests that change a MasterSettings flag reset it in a finally
 * block, because the update has no where clause and would otherwise reach every later test. The
 * lock test works on payroll months in a randomly chosen far-future year.
 */
using System;
using System.Collections;
using System.Linq;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Library
{
    // The week 8..14 March 2027 (Monday..Sunday), a 09:00-18:00 shift, Sunday weekly off.
    public class AttendanceTests : IClassFixture<CleanDatabase>
    {

        /// <summary>
        /// The range starts one second after Monday's midnight and ends one second before Sunday's,
        /// so all seven days fall inside it.
        /// </summary>
        const string From = "2027-03-08 00:00:01", To = "2027-03-14 23:59:59";

        // Grace 10 minutes; under 5 hours is half a day, under 2 hours absent; overtime from the shift end to the out punch.
        static Hashtable Rules()
        {
            // Minute values are measured against the 09:00–18:00 shift. For example, an out punch
            // at 16:30 gives 450 worked minutes, which is above the 300-minute half-day line, so
            // that day stays present.
            return new Hashtable { { "GraceTimeForLateComing", 10 }, { "GracetimeForEarlyGoing", 10 }, { "IsCHalfForLessD", 1 }, { "CHalfForLessDMins", 300 },
                { "IsCAbsentDisLessThan", 1 }, { "CAbsentDisLessThanMins", 120 }, { "OTFormula", "Out Punch - Shift End Time" }, { "IsConsiderLateGoingPunch", 1 } };
        }

        // As the service does: the calculator for the range, then each employee.
        static void Calculate(AttendanceSetup s, params string[] employeeIds)
        {
            // The employee list is joined with a trailing comma, so two ids give "a,c,". The
            // single-employee tests pass one id the same way.
            var calculator = new CalculateAttendance(From, To, s.DepartmentId.ToString(), string.Join(",", employeeIds) + ",", "");
            // Each employee is calculated over the same From..To range the calculator was built
            // for.
            foreach (string id in employeeIds) calculator.CalculateEmployeeAttendance(From, To, id, false);
        }

        static AttendanceLogs Day(string employeeId, string date)
        {
            // Used for February and March dates alike, including the rows of the two-month tests.
            return new AttendanceLogManagement().GetEmployeeAttendanceLogsByEmployeeIdAttDateForMultiTable(employeeId, date);
        }

        static object Column(string column, string employeeId, string date)
        {
            // Reads columns straight from the March 2027 month table rather than through the
            // manager. A missing row gives null, which the joining-date check relies on.
            return TestDb.Scalar("select " + column + " from AttendanceLogs_3_2027 where EmployeeId=? and AttendanceDate=?", employeeId, date);
        }

        [Fact]
        public void CalculatesEachDayOfTheWeekFromPunchesShiftAndCategoryRules()
        {
            var s = new AttendanceSetup(Rules());
            string a = s.Employee("A" + s.Suffix, "2027-03-01", "2027-03-31");
            // The fourth date is the one the later comment calls C's joining day, so days before
            // 10 March must get no row.
            string c = s.Employee("C" + s.Suffix, "2027-03-01", "2027-03-31", "2027-03-10");
            s.Punches("A" + s.Suffix, "2027-03-08 09:05 in", "2027-03-08 18:00 out", "2027-03-09 09:25 in", "2027-03-09 18:00 out",
                "2027-03-10 09:00 in", "2027-03-10 16:30 out", "2027-03-11 09:00 in", "2027-03-11 20:00 out", "2027-03-13 09:00 in", "2027-03-13 12:00 out");
            s.Punches("C" + s.Suffix, "2027-03-09 09:00 in", "2027-03-09 18:00 out", "2027-03-10 09:00 in", "2027-03-10 10:30 out");
            Calculate(s, a, c);

            AttendanceLogs mon = Day(a, "2027-03-08"), tue = Day(a, "2027-03-09"), wed = Day(a, "2027-03-10"), thu = Day(a, "2027-03-11");
            // Monday from 09:05 to 18:00 is 535 minutes. Coming in 5 minutes late is within the
            // 10-minute grace, so LateBy stays 0.
            Assert.Equal(new object[] { "09:05:00", "18:00:00", 535, 0, 0, "P" }, new object[] { mon.InTime, mon.OutTime, mon.Duration, mon.LateBy, mon.EarlyBy, mon.StatusCode });
            // Tuesday's 09:25 is past the grace, and LateBy counts all 25 minutes from the shift
            // start, not the 15 beyond the grace. The span 18:00 minus 09:25 gives 515.
            Assert.Equal(new object[] { 515, 25, 0, "P" }, new object[] { tue.Duration, tue.LateBy, tue.EarlyBy, tue.StatusCode });
            // Leaving at 16:30 gives EarlyBy 90 (18:00 minus 16:30) and 450 worked minutes.
            Assert.Equal(new object[] { "16:30:00", 450, 0, 90, "P" }, new object[] { wed.OutTime, wed.Duration, wed.LateBy, wed.EarlyBy, wed.StatusCode });
            // Thursday's presence from 09:00 to 20:00 is 660 minutes, yet Duration is 540. The 120
            // minutes past the 18:00 shift end go to overtime under the out-punch-minus-shift-end
            // formula.
            Assert.Equal(new object[] { "20:00:00", 540, 120, "P" }, new object[] { thu.OutTime, thu.Duration, thu.OverTimeE, thu.StatusCode });
            // The stored OverTime column must agree with the OverTimeE value on the object.
            Assert.Equal(120, Convert.ToInt32(Column("OverTime", a, "2027-03-11")));
            // Friday has no punches at all, so it is a working day with no attendance.
            Assert.Equal(new object[] { "Absent", "A" }, new object[] { Day(a, "2027-03-12").Status, Day(a, "2027-03-12").StatusCode });
            AttendanceLogs sat = Day(a, "2027-03-13");
            // Saturday's 180 minutes are under the 300-minute half-day line but over the
            // 120-minute absent line. So the day counts as half present and is stored as 0.5 in
            // Present.
            Assert.Equal(new object[] { 180, "½P", "½PLD", 0.5 }, new object[] { sat.Duration, sat.StatusCode, sat.DetailedStatusCode, Convert.ToDouble(Column("Present", a, "2027-03-13")) });
            // Sunday gets the weekly-off mark even though A has no punches on it.
            Assert.Equal(new object[] { 1, "WO" }, new object[] { Day(a, "2027-03-14").WeeklyOff, Day(a, "2027-03-14").StatusCode });

            // C joined on Wednesday: no row before it, and 90 minutes on Wednesday is absent for less work.
            Assert.Null(Column("AttendanceLogId", c, "2027-03-09"));
            // 90 minutes is under the 120-minute absent line, so C is absent despite punching both
            // in and out.
            Assert.Equal(new object[] { 90, "A", "ALD" }, new object[] { Day(c, "2027-03-10").Duration, Day(c, "2027-03-10").StatusCode, Day(c, "2027-03-10").DetailedStatusCode });
        }
    
        // A device name with an apostrophe is saved with the day's punches.
        [Fact]
        public void ADeviceNameWithAnApostropheIsSavedWithTheDay()
        {
            var s = new AttendanceSetup(Rules());
            // The apostrophe in the device short name must pass through the save of the day's
            // punch device names.
            TestDb.Run("update Devices set DeviceSName=? where DeviceId=?", "O'Gate", s.DeviceId);
            string a = s.Employee("A" + s.Suffix, "2027-03-01", "2027-03-31");
            s.Punches("A" + s.Suffix, "2027-03-08 09:00 in", "2027-03-08 18:00 out");
            // The flag is switched on only around the calculation and is always reset, because the
            // update has no where clause and changes the setting for every later test.
            TestDb.Run("update MasterSettings set IsSDNameInPRecords=1");
            try { Calculate(s, a); }
            finally { TestDb.Run("update MasterSettings set IsSDNameInPRecords=0"); }
            // One name is written per punch, each followed by a comma, so two punches give the
            // name twice.
            Assert.Equal("O'Gate,O'Gate,", Column("PunchDevicesName", a, "2027-03-08"));
        }

        // A range from one month to the last day of the next reads the punches of both months.
        [Fact]
        public void ARangeOverTwoMonthsEndingOnAMonthEndKeepsTheLastMonthsPunches()
        {
            var s = new AttendanceSetup(Rules());
            string a = s.Employee("A" + s.Suffix, "2027-02-01", "2027-03-31");
            s.Punches("A" + s.Suffix, "2027-02-26 09:00 in", "2027-02-26 18:00 out", "2027-03-31 09:00 in", "2027-03-31 18:00 out");
            // The range ends on 31 March, the last day of the month after the one it starts in.
            // Both the February day and the March day must come out present.
            new CalculateAttendance("2027-02-25 00:00:01", "2027-03-31 23:59:59", s.DepartmentId.ToString(), a + ",", "").CalculateEmployeeAttendance("2027-02-25 00:00:01", "2027-03-31 23:59:59", a, false);
            Assert.Equal(new[] { "P", "P" }, new[] { Day(a, "2027-02-26").StatusCode, Day(a, "2027-03-31").StatusCode });
        }

        // With late days carried into the next month, a range over two months counts the from-month's stored late days too:
        // three late days in February, then a range from 25 February into March marks the 25th; also when January has no table.
        [Theory]
        [InlineData("2027", true)]
        [InlineData("2028", false)]
        public void CarriedLateDaysOfTheFromMonthCountInARangeOverTwoMonths(string y, bool januaryTable)
        {
            Hashtable rules = Rules();
            // These keys switch on the late-day deduction with a threshold of 3 days and a
            // half-day mark, and carry the count forward as the header comment describes.
            rules["IsDeductCon_Le_Ab_LateByDays"] = 1; rules["IsMark"] = 1; rules["LateDay"] = 3; rules["AbsentType"] = "Half Day"; rules["IsForwardContiLateNextMonth"] = 1;
            var s = new AttendanceSetup(rules);
            string a = s.Employee("A" + s.Suffix, y + "-01-01", y + "-03-31");
            // Each of 22–24 February starts at 09:30, which is 30 minutes late and past the
            // 10-minute grace. 25 February is on time, so any half-day mark on it must come from
            // the stored late days.
            s.Punches("A" + s.Suffix, y + "-02-22 09:30 in", y + "-02-22 18:00 out", y + "-02-23 09:30 in", y + "-02-23 18:00 out", y + "-02-24 09:30 in", y + "-02-24 18:00 out",
                y + "-02-25 09:00 in", y + "-02-25 18:00 out");
            // The lock setting stays on for every run below and is reset in the finally.
            TestDb.Run("update MasterSettings set AttendanceLockOn=1");
            try
            {
                // The first runs make January's (when asked) and March's tables, which the history is read from.
                foreach (string[] range in new[] { new[] { "01-29", "01-29" }, new[] { "03-10", "03-10" }, new[] { "02-22", "02-24" }, new[] { "02-25", "03-01" } }.Skip(januaryTable ? 0 : 1))
                    new CalculateAttendance(y + "-" + range[0] + " 00:00:01", y + "-" + range[1] + " 23:59:59", s.DepartmentId.ToString(), a + ",", "").CalculateEmployeeAttendance(y + "-" + range[0] + " 00:00:01", y + "-" + range[1] + " 23:59:59", a, false);
            }
            finally { TestDb.Run("update MasterSettings set AttendanceLockOn=0"); }
            // An on-time day carrying ½PCL is the expected result of the three late days counted
            // from February's stored rows.
            Assert.Equal("½PCL", Day(a, y + "-02-25").DetailedStatusCode);
        }

        [Fact]
        public void OverridesAreKeptOrRecalculatedAsMarked()
        {
            var s = new AttendanceSetup(Rules());
            string a = s.Employee("A" + s.Suffix, "2027-03-01", "2027-03-31");
            s.Punches("A" + s.Suffix, "2027-03-08 09:00 in", "2027-03-08 18:00 out", "2027-03-11 09:00 in", "2027-03-11 20:00 out");
            // The first calculation gives Monday P and Thursday 120 minutes of overtime, as in the
            // weekly test.
            Calculate(s, a);
            var logs = new AttendanceLogManagement();

            // Friday had no punch: kept as present with a remark. Monday set absent without keeping it.
            logs.OverrideEmployeeAttendance(new AttendanceLogs { EmployeeId = Convert.ToInt32(a), AttendanceDate = "2027-03-12", Status = "Present", StatusCode = "P",
                InTime = "09:00", OutTime = "18:00", Duration = 540, Present = 1, IsPreserveAttendance = 1, PreserveRemarks = "Client site" });
            // The Excel override sets no preserve flag. The day is stored absent, but it counts as
            // not overridden and lasts only until the next calculation.
            logs.OverrideEmployeeAttendanceFromExcel(new AttendanceLogs { EmployeeId = Convert.ToInt32(a), AttendanceDate = "2027-03-08", Status = "Absent", StatusCode = "A", Absent = 1 });
            // Overtime is replaced with 90 minutes, passed as a string, down from the 120
            // calculated.
            logs.UpdateAttendanceLogOverTime(a, "2027-03-11", "90");
            // Friday's override carries IsPreserveAttendance 1, which is what IsAttendanceOverride
            // reports and what lets it outlast recalculation.
            Assert.True(logs.IsAttendanceOverride(a, "2027-03-12"));
            Assert.False(logs.IsAttendanceOverride(a, "2027-03-08"));
            Assert.Equal("A", Day(a, "2027-03-08").StatusCode);

            // The second calculation rebuilds Monday from its punches, keeps Friday's preserved
            // values and remark, and leaves Thursday's overtime at 90.
            Calculate(s, a);
            AttendanceLogs fri = Day(a, "2027-03-12");
            Assert.Equal(new object[] { "P", "09:00", 540, 1, "Client site" }, new object[] { fri.StatusCode, fri.InTime, fri.Duration, fri.IsPreserveAttendance, fri.PreserveRemarks });
            Assert.Equal("P", Day(a, "2027-03-08").StatusCode);
            Assert.Equal(90, Day(a, "2027-03-11").OverTimeE);
        }

        [Fact]
        public void LocksPeriodsByMonth()
        {
            var months = new AttMonthManagement();
            // Four hex digits give 0 to 65535, and modulo 9 picks a year from 2090 to 2098. For
            // example, "00ff" is 255, and 255 % 9 = 3, giving year 2093.
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 4);
            int year = 2090 + Convert.ToInt32(suffix, 16) % 9;
            // PayrollMonthId 0 with an empty condition adds a month. January is created locked and
            // February unlocked.
            Assert.Equal("Month Added Successfully.", months.AddorEditAttMonth(new Hashtable { { "PayrollMonthId", 0 }, { "PayrollMonth", year + "-01-01" },
                { "PayrollBeginDate", year + "-01-01" }, { "PayrollEndDate", year + "-01-31" }, { "SalaryCalendayDays", 31 }, { "IsAttendanceLocked", 1 } }, ""));
            Assert.Equal("Month Added Successfully.", months.AddorEditAttMonth(new Hashtable { { "PayrollMonthId", 0 }, { "PayrollMonth", year + "-02-01" },
                { "PayrollBeginDate", year + "-02-01" }, { "PayrollEndDate", year + "-02-28" }, { "SalaryCalendayDays", 28 }, { "IsAttendanceLocked", 0 } }, ""));
            int january = Convert.ToInt32(TestDb.Scalar("select PayrollMonthId from PRoll_Month where PayrollMonth=?", year + "-01-01"));
            int february = Convert.ToInt32(TestDb.Scalar("select PayrollMonthId from PRoll_Month where PayrollMonth=?", year + "-02-01"));
            try
            {
                AttMonth jan = months.GetAttMonthDetails(january);
                // The month reads back formatted as "Jan-" plus the year, with the day count as a
                // double and the lock as a short.
                Assert.Equal(new object[] { "Jan-" + year, year + "-01-31", 31.0, (short)1 }, new object[] { jan.PayrollMonth, jan.PayrollEndDate, jan.SalaryCalendayDays, jan.IsAttendanceLocked });
                // A range is locked when any of its days falls in a locked month. Here 30 January
                // to 2 February touches locked January.
                Assert.True(months.IsAttendanceLocked(year + "-01-30", year + "-02-02"));
                Assert.False(months.IsAttendanceLocked(year + "-02-03", year + "-02-05"));
                // April has no month row, so a range inside it is not locked.
                Assert.False(months.IsAttendanceLocked(year + "-04-01", year + "-04-05"));

                Assert.Equal("Month Updated Successfully.", months.AddorEditAttMonth(new Hashtable { { "PayrollMonthId", february }, { "IsAttendanceLocked", 1 } },
                    "PayrollMonthId=" + february));
                Assert.True(months.IsAttendanceLocked(year + "-02-03", year + "-02-05"));
                // Unlocking January leaves the same range locked, because its last two days lie in
                // February, which is now locked.
                months.AddorEditAttMonth(new Hashtable { { "PayrollMonthId", january }, { "IsAttendanceLocked", 0 } }, "PayrollMonthId=" + january);
                Assert.True(months.IsAttendanceLocked(year + "-01-30", year + "-02-02"));
            }
            finally
            {
                // The finally deletes both months even when an assert fails, so the year's rows do
                // not stay behind.
                Assert.Equal("Month Deleted Successfully.", months.DeleteAttMonth(january));
                months.DeleteAttMonth(february);
            }
            Assert.Null(TestDb.Scalar("select PayrollMonthId from PRoll_Month where PayrollMonthId=?", january));
            Assert.False(months.IsAttendanceLocked(year + "-01-30", year + "-01-31"));
            var settings = new SettingsManagement();
            // Expects the lock-on-day setting as found in the cleaned database.
            Assert.Equal(1, settings.GetAttendanceLockOnDay());
            // Scalar is used here to run an update, and the value is reset in the finally.
            TestDb.Scalar("update MasterSettings set IsLockAttendance=?", 1);
            try { Assert.True(settings.IsLockAttendance()); }
            finally { TestDb.Scalar("update MasterSettings set IsLockAttendance=?", 0); }
        }

        // A category that follows punches till the last out, with a shift taking punches all day:
        // a second tap a minute after leaving at 23:59 is dropped, and the next day starts clean.
        [Fact]
        public void RepeatedTapsAcrossMidnightAreDroppedBeforeTheDaysAreCut()
        {
            Hashtable rules = Rules();
            rules["IsCheckTillLastOut"] = 1;
            // With at least 2 minutes required between punches, the 00:00 out one minute after
            // 23:59 is treated as a repeat.
            rules["MinDiffBetweenTwoPunch"] = 2;
            // The shift's punch window values are passed next to the category rules and are used
            // as given.
            var s = new AttendanceSetup(rules, new Hashtable { { "PunchBeginDuration", 540 }, { "IsPunchEndDuration", 1 }, { "PunchEndDuration", 359 } });
            string a = s.Employee("A" + s.Suffix, "2027-03-01", "2027-03-31");
            // Each night has an out at 23:59 and a second out at 00:00 the next day. If the 00:00
            // tap were kept, it would land among the next day's punches.
            s.Punches("A" + s.Suffix, "2027-03-08 09:00 in", "2027-03-08 23:59 out", "2027-03-09 00:00 out", "2027-03-09 09:00 in", "2027-03-09 23:59 out",
                "2027-03-10 00:00 out", "2027-03-10 09:00 in", "2027-03-10 18:00 out");
            Calculate(s, a);

            // 9 March keeps 23:59 as its out, not the 00:00 tap of 10 March.
            Assert.Equal(new object[] { "09:00:00", "23:59:00", "P" }, new object[] { Day(a, "2027-03-09").InTime, Day(a, "2027-03-09").OutTime, Day(a, "2027-03-09").StatusCode });
            // 10 March starts with its 09:00 in and ends at 18:00, giving 540 minutes, with no
            // midnight tap counted.
            Assert.Equal(new object[] { "09:00:00", "18:00:00", 540, "P" }, new object[] { Day(a, "2027-03-10").InTime, Day(a, "2027-03-10").OutTime, Day(a, "2027-03-10").Duration, Day(a, "2027-03-10").StatusCode });
        }
    }
}
