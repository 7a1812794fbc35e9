using System;
using System.Collections;
using System.Data;
using System.Linq;
using ralroNor;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Service
{
    // The SMS jobs, each run by a tick of the started service from the settings page 002 saves,
    // against a gateway on 127.0.0.1 that records each request.
    [Collection("Database")]
    public class SmsTests : IClassFixture<CleanDatabase>, IDisposable
    {
        static readonly DateTime D2 = DateTime.Today.AddDays(-2), D1 = DateTime.Today.AddDays(-1);
        readonly SmsGateway gateway = new SmsGateway();

        public SmsTests()
        {
            Messaging.SmsSettings(gateway, "$$EmployeeName$$ $$LogDate$$ $$LogTime$$ $$AttDirection$$");
        }

        public void Dispose()
        {
            Messaging.Reset();
            gateway.Dispose();
        }

        static string Text(string number, string kind, string name, DateTime at, string direction)
        {
            return number + ": " + kind + " " + name + " " + at.ToString("dd-MMM-yyyy") + " " + at.ToString("HH:mm:ss") + " " + direction;
        }

        // Two days since the last run: each employee's first punch of each day is texted once, to
        // each of his numbers, with the gateway's user, decrypted password and sender; an employee
        // without a number is skipped; the next tick, the same day, sends nothing.
        [Fact]
        public void FirstInTextsEachDaysFirstPunch()
        {
            int[] org = Messaging.Organisation("SF");
            Messaging.Employee(org, "SF1", "Asha Rao", "900001");
            Messaging.Employee(org, "SF2", "Vikram Shah", "900002,900003");
            Messaging.Employee(org, "SF3", "Ravi Kumar", "");
            string device = Messaging.Device("SmsGateF", "System Direction(In\\Out Device)");
            Messaging.Punch(device, "SF1", D2.AddHours(7.5), "in");
            Messaging.Punch(device, "SF1", D2.AddHours(18), "out");
            Messaging.Punch(device, "SF1", D1.AddHours(8), "in");
            Messaging.Punch(device, "SF2", D1.AddHours(9.25), "in");
            Messaging.Punch(device, "SF3", D1.AddHours(8), "in");
            Messaging.Collector(c => { c.SendSMSIsFirstIn = 1; c.SendSMSFirstInScheduledTime = "00:00"; c.SendSMSForFirstInLastRun = D2.ToString("yyyy-MM-dd"); });

            string[] log = Messaging.Tick();

            Assert.Equal(new[] { Text("900001", "IN", "Asha Rao", D2.AddHours(7.5), "in"), Text("900001", "IN", "Asha Rao", D1.AddHours(8), "in"),
                Text("900002", "IN", "Vikram Shah", D1.AddHours(9.25), "in"), Text("900003", "IN", "Vikram Shah", D1.AddHours(9.25), "in") },
                gateway.Texts("900001", "900002", "900003"));
            Assert.All(gateway.Requests.Where(q => q["to"] == "900001"), q => Assert.Equal("etm gw-secret ETMATE", q["user"] + " " + q["pass"] + " " + q["from"]));
            Assert.Equal(new object[] { 1, DBNull.Value }, Messaging.DeviceLogs("SF1", D2).Rows.Cast<DataRow>().Select(r => r["SMSFlag"]).ToArray());
            Assert.Equal(DBNull.Value, Messaging.DeviceLogs("SF3", D1).Rows[0]["SMSFlag"]);
            Assert.Contains(log, m => m.Contains("FirstIn for Employee-SF3") && m.Contains("MobileNumber is Blank"));
            Assert.Equal(new object[] { "900001", 1, "900001", 1, "900002", 1, "900003", 1 }, TestDb.Table("select SMSLogMobileNumber, IsSuccess from MessageLogs where EmployeeCode like 'SF%' order by MessageLogId")
                .Rows.Cast<DataRow>().SelectMany(r => r.ItemArray).ToArray());

            Messaging.Tick();
            Assert.Equal(4, gateway.Texts("900001", "900002", "900003").Length);
        }

        // The last punch of each day, but not on a day that page 004 excludes for last-out texts.
        [Fact]
        public void LastOutTextsEachDaysLastPunchButNotOnAnExcludedDay()
        {
            int[] org = Messaging.Organisation("SL");
            Messaging.Employee(org, "SL1", "Meera Iyer", "900011");
            Messaging.Employee(org, "SL2", "Kiran Das", "900012");
            string device = Messaging.Device("SmsGateL", "System Direction(In\\Out Device)");
            Messaging.Punch(device, "SL1", D2.AddHours(9), "in");
            Messaging.Punch(device, "SL1", D2.AddHours(17.75), "out");
            Messaging.Punch(device, "SL1", D1.AddHours(18), "out");
            Messaging.Punch(device, "SL2", D2.AddHours(19.5), "out");
            new SettingsManagement().UpdateSettings(new Hashtable { { "IsFirstIn", "0" }, { "IsLastOut", "1" }, { "IsNoPunch", "0" }, { "IsAllInOut", "0" }, { "ExcludeDays", D1.ToString("yyyy-MM-dd") + "," } }, "ExcludeSMSDays");
            Messaging.Collector(c => { c.SendSMSIsLastOut = 1; c.SendSMSLastOutScheduledTime = "00:00"; c.SendSMSForLastOutLastRun = D2.ToString("yyyy-MM-dd"); });

            Messaging.Tick();

            Assert.Equal(new[] { Text("900011", "OUT", "Meera Iyer", D2.AddHours(17.75), "out"), Text("900012", "OUT", "Kiran Das", D2.AddHours(19.5), "out") },
                gateway.Texts("900011", "900012"));
            Assert.Equal(new object[] { DBNull.Value, 1 }, Messaging.DeviceLogs("SL1", D2).Rows.Cast<DataRow>().Select(r => r["SMSFlag"]).ToArray());
        }

        // Every punch not yet texted, numbered in, out, in on an alternate in/out device; a number
        // the gateway calls invalid is logged as failed and its punch left unflagged; the next
        // tick within SendSMSInterval minutes of the run sends nothing, not even the failed one.
        [Fact]
        public void AllInOutTextsEveryPunchNotYetTextedOncePerInterval()
        {
            int[] org = Messaging.Organisation("SA");
            Messaging.Employee(org, "SA1", "Nisha Paul", "900021");
            Messaging.Employee(org, "SA2", "Arun Bose", "900022");
            gateway.Invalid.Add("900022");
            string alternate = Messaging.Device("SmsGateA", "Alternate In\\Out Device"), plain = Messaging.Device("SmsGateB", "System Direction(In\\Out Device)");
            foreach (double hour in new[] { 8, 12.5, 13 }) Messaging.Punch(alternate, "SA1", D1.AddHours(hour), "in");
            Messaging.Punch(plain, "SA2", D2.AddHours(9), "in");
            Messaging.Punch(plain, "SA2", D1.AddHours(18), "out");
            new DeviceManagement().UpdateDeviceLogSMSFlag("SA2", D2.AddHours(9).ToString("yyyy-MM-dd HH:mm:ss"), "1");
            Messaging.Collector(c => { c.SendSMSAllInOut = 1; c.SendSMSInterval = 60; c.SendSMSForAllInOutLastRun = D2.ToString("yyyy-MM-dd"); });

            Messaging.Tick();
            Messaging.Tick();

            Assert.Equal(new[] { Text("900021", "ALL", "Nisha Paul", D1.AddHours(8), "in"), Text("900021", "ALL", "Nisha Paul", D1.AddHours(12.5), "out"),
                Text("900021", "ALL", "Nisha Paul", D1.AddHours(13), "in"), Text("900022", "ALL", "Arun Bose", D1.AddHours(18), "out") }, gateway.Texts("900021", "900022"));
            Assert.Equal(new object[] { 0, 0 }, Messaging.DeviceLogs("SA2", D1).Rows.Cast<DataRow>().Select(r => r["SMSFlag"]).Concat(
                TestDb.Table("select IsSuccess from MessageLogs where EmployeeCode='SA2'").Rows.Cast<DataRow>().Select(r => r[0])).ToArray());
            Assert.Equal(new object[] { 1, 1, 1 }, Messaging.DeviceLogs("SA1", D1).Rows.Cast<DataRow>().Select(r => r["SMSFlag"]).ToArray());
        }

        // Each day without a punch since the last run, once per employee and day (kept in
        // EmployeeNoPunchSMSDetails); today is excluded on page 004.
        [Fact]
        public void NoPunchTextsEachDayWithoutAPunch()
        {
            int[] org = Messaging.Organisation("SN");
            string punched = Messaging.Employee(org, "SN1", "Tara Sen", "900031"), absent = Messaging.Employee(org, "SN2", "Dev Rai", "900032");
            Messaging.Punch(Messaging.Device("SmsGateN", "System Direction(In\\Out Device)"), "SN1", D1.AddHours(9), "in");
            new SettingsManagement().UpdateSettings(new Hashtable { { "IsFirstIn", "0" }, { "IsLastOut", "0" }, { "IsNoPunch", "1" }, { "IsAllInOut", "0" }, { "ExcludeDays", DateTime.Today.ToString("yyyy-MM-dd") + "," } }, "ExcludeSMSDays");
            Messaging.Collector(c => { c.SendSMSIsNoPunches = 1; c.SendSMSNoPunchScheduledTime = "00:00"; c.SendSMSForNoPunchLastRun = D2.ToString("yyyy-MM-dd"); });

            Messaging.Tick();

            Assert.Equal(new[] { "900031: NONE SN1 " + D2.ToString("dd-MMM-yyyy"), "900032: NONE SN2 " + D2.ToString("dd-MMM-yyyy"), "900032: NONE SN2 " + D1.ToString("dd-MMM-yyyy") },
                gateway.Texts("900031", "900032"));
            Assert.Equal(new object[] { punched, D2, 1, absent, D2, 1, absent, D1, 1 }, TestDb.Table("select EmployeeId, LogDate, SMSFlag from EmployeeNoPunchSMSDetails where EmployeeId in (?, ?) order by EmployeeId, LogDate", punched, absent)
                .Rows.Cast<DataRow>().SelectMany(r => new object[] { r[0].ToString(), r[1], r[2] }).ToArray());
        }

        // After recalculating the days since the last run, each day an employee came late is
        // texted, and flagged in its month's attendance table; the last run's own day is not; an
        // employee without a number is skipped; the next tick sends nothing.
        [Fact]
        public void LateByTextsEachLateDaySinceTheLastRun()
        {
            var s = Messaging.Shift();
            DateTime d3 = DateTime.Today.AddDays(-3);
            string late = Messaging.Employee(s, "LA" + s.Suffix, "900041"), onTime = Messaging.Employee(s, "LB" + s.Suffix, "900042");
            Messaging.Employee(s, "LC" + s.Suffix, "");
            s.Punches("LA" + s.Suffix, d3.ToString("yyyy-MM-dd") + " 09:50 in", D2.ToString("yyyy-MM-dd") + " 09:25 in", D2.ToString("yyyy-MM-dd") + " 18:00 out",
                D1.ToString("yyyy-MM-dd") + " 09:40 in", D1.ToString("yyyy-MM-dd") + " 18:00 out");
            s.Punches("LB" + s.Suffix, D2.ToString("yyyy-MM-dd") + " 09:05 in", D2.ToString("yyyy-MM-dd") + " 18:00 out", D1.ToString("yyyy-MM-dd") + " 08:55 in");
            s.Punches("LC" + s.Suffix, D1.ToString("yyyy-MM-dd") + " 10:00 in", D1.ToString("yyyy-MM-dd") + " 18:00 out");
            Messaging.Collector(c => { c.SendSMSIsLateBy = 1; c.SendSMSLateByScheduledTime = "00:00"; c.SendSMSLateLastRun = d3.ToString("yyyy-MM-dd"); });

            string[] log = Messaging.Tick();
            Messaging.Tick();

            Assert.Equal(new[] { "900041: LATE LA" + s.Suffix + " " + D2.ToString("dd-MMM-yyyy"), "900041: LATE LA" + s.Suffix + " " + D1.ToString("dd-MMM-yyyy") }, gateway.Texts("900041", "900042"));
            Assert.Equal(new object[] { 25, 1, 40, 1 }, new[] { D2, D1 }.SelectMany(d => new[] { Messaging.AttendanceColumn("LateBy", late, d), Messaging.AttendanceColumn("SMSFlag", late, d) }).ToArray());
            Assert.Contains(log, m => m.Contains("LateBy for Employee-LC" + s.Suffix) && m.Contains("MobileNumber is Blank"));
        }

        // Started, as the late-by SMS is, from the flag, time and last run page 002 saves: each day
        // an employee left early; a number the gateway calls invalid leaves its day unflagged;
        // the run's own last run is saved and read back, the late-by one left as it was.
        [Fact]
        public void EarlyByTextsEachEarlyDayAndKeepsItsOwnLastRun()
        {
            var s = Messaging.Shift();
            string early = Messaging.Employee(s, "EA" + s.Suffix, "900051"), refused = Messaging.Employee(s, "EB" + s.Suffix, "900052");
            gateway.Invalid.Add("900052");
            s.Punches("EA" + s.Suffix, D2.ToString("yyyy-MM-dd") + " 09:00 in", D2.ToString("yyyy-MM-dd") + " 17:30 out", D1.ToString("yyyy-MM-dd") + " 09:00 in", D1.ToString("yyyy-MM-dd") + " 16:00 out");
            s.Punches("EB" + s.Suffix, D1.ToString("yyyy-MM-dd") + " 09:00 in", D1.ToString("yyyy-MM-dd") + " 17:00 out");
            Messaging.Collector(c => { c.SendSMSIsEarlyBy = 1; c.SendSMSEarlyByScheduledTime = "00:00"; c.SendSMSEarlyLastRun = DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd"); c.SendSMSLateLastRun = "2020-01-01"; });

            Messaging.Tick();

            Assert.Equal(new[] { "900051: EARLY EA" + s.Suffix + " " + D2.ToString("dd-MMM-yyyy"), "900051: EARLY EA" + s.Suffix + " " + D1.ToString("dd-MMM-yyyy"),
                "900052: EARLY EB" + s.Suffix + " " + D1.ToString("dd-MMM-yyyy") }, gateway.Texts("900051", "900052"));
            Assert.Equal(new object[] { 1, 1, 0 }, new[] { Messaging.AttendanceColumn("SMSFlag", early, D2), Messaging.AttendanceColumn("SMSFlag", early, D1), Messaging.AttendanceColumn("SMSFlag", refused, D1) });
            var collector = new SettingsManagement().GetDataCollectorServiceDetails();
            Assert.Equal(new[] { DateTime.Today, new DateTime(2020, 1, 1) }, new[] { Convert.ToDateTime(collector.SendSMSEarlyLastRun).Date, Convert.ToDateTime(collector.SendSMSLateLastRun) });
        }

        // The rules the daily jobs rest on: a job runs once the days since its last slot are more
        // than 1, which is the next day after the slot's time.
        [Fact]
        public void DailyJobsRunOnceADayAfterTheirTime()
        {
            DateTime slot = new DateTime(2026, 3, 9, 18, 30, 0);
            Assert.Equal(1, CommonFunction.DateDiff(DateInterval.Day, slot, slot.AddHours(23)));
            Assert.Equal(1, CommonFunction.DateDiff(DateInterval.Day, slot, slot.AddDays(1)));
            Assert.Equal(2, CommonFunction.DateDiff(DateInterval.Day, slot, slot.AddDays(1).AddMinutes(1)));
        }
    }

    // The seeded SMSSettings, as db/mariadb start loads them, with only a first-in text saved
    // through the library: the texts reach the gateway address the README names, 127.0.0.1:18090.
    [Collection("Database")]
    public class SeededSmsGatewayTests : IClassFixture<CleanDatabase>
    {
        [Fact]
        public void FirstInTextsReachTheSeededGatewayAddress()
        {
            using (SmsGateway gateway = new SmsGateway(18090))
            {
                int[] org = Messaging.Organisation("SG");
                Messaging.Employee(org, "SG1", "Asha Rao", "900101");
                Messaging.Employee(org, "SG2", "Vikram Shah", "900102");
                string device = Messaging.Device("SmsGateSeed", "System Direction(In\\Out Device)");
                Messaging.Punch(device, "SG1", DateTime.Today.AddDays(-1).AddHours(8), "in");
                Messaging.Punch(device, "SG2", DateTime.Today.AddDays(-1).AddHours(9), "in");
                new SettingsManagement().UpdateSMSSettings(new Hashtable { { "FirstInText", "IN $$EmployeeName$$ $$LogTime$$" } }, "SMSSettings");
                Messaging.Collector(c => { c.SendSMSIsFirstIn = 1; c.SendSMSFirstInScheduledTime = "00:00"; c.SendSMSForFirstInLastRun = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"); });
                try { Messaging.Tick(); }
                finally { Messaging.Reset(); }

                Assert.Equal(2, gateway.Texts("900101", "900102").Length);
                Assert.Equal(new object[] { "900101", 1, "900102", 1 }, TestDb.Table("select SMSLogMobileNumber, IsSuccess from MessageLogs where EmployeeCode like 'SG%' order by MessageLogId")
                    .Rows.Cast<DataRow>().SelectMany(r => r.ItemArray).ToArray());
            }
        }
    }
}
