using System;
using System.Linq;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Service
{
    // The mail jobs, each run by a tick of the started service from the collector settings, with
    // the stored mail settings, against an SMTP server on 127.0.0.1 that keeps what it receives.
    [Collection("Database")]
    public class MailTests : IClassFixture<CleanDatabase>, IDisposable
    {
        static readonly DateTime D2 = DateTime.Today.AddDays(-2), D1 = DateTime.Today.AddDays(-1);
        readonly SmtpServer smtp = new SmtpServer();

        public MailTests()
        {
            Messaging.MailSettings(smtp);
        }

        public void Dispose()
        {
            Messaging.Reset();
            smtp.Dispose();
        }

        static string Mail(string to, string subject, DateTime day, string text)
        {
            return to + " | " + subject + " | Attendance Date:-" + day.ToString("dd-MMM-yyyy") + "\n" + text.Trim();
        }

        static string Day(DateTime day) { return day.ToString("yyyy-MM-dd"); }

        // After recalculating, each employee late or early on any day from the last run through
        // today is mailed for that day; one without an address is skipped; the run saves its day.
        [Fact]
        public void LateEarlyMailGoesToEachEmployeeLateOrEarlyEachDay()
        {
            var s = Messaging.Shift();
            string c = s.Suffix;
            Messaging.Employee(s, "MA" + c, "", "ma" + c + "@example.com");
            Messaging.Employee(s, "MB" + c, "", "mb" + c + "@example.com");
            Messaging.Employee(s, "MC" + c, "");
            s.Punches("MA" + c, Day(D2) + " 09:30 in", Day(D2) + " 18:00 out", Day(D1) + " 09:00 in", Day(D1) + " 18:00 out");
            s.Punches("MB" + c, Day(D2) + " 09:00 in", Day(D2) + " 18:00 out", Day(D1) + " 09:00 in", Day(D1) + " 16:00 out");
            s.Punches("MC" + c, Day(D1) + " 10:00 in", Day(D1) + " 18:00 out");
            Messaging.Collector(k => { k.SendMailLateEarly = 1; k.SendMailLateEarlySchTime = "00:00"; k.SendMailLateEarlyLastRun = Day(D2); });

            Messaging.Tick();

            Assert.Equal(new[] { Mail("ma" + c + "@example.com", "Late/early MA" + c, D2, "Emp MA" + c + " came late or left early"), Mail("mb" + c + "@example.com", "Late/early MB" + c, D1, "Emp MB" + c + " came late or left early") },
                smtp.Mails("ma" + c + "@example.com", "mb" + c + "@example.com"));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(new SettingsManagement().GetDataCollectorServiceDetails().SendMailLateEarlyLastRun));
        }

        // With the appSetting on (the tests' config), each employee with a missed punch is mailed too; one without an
        // address is skipped and the run goes on to the others.
        [Fact]
        public void MissedPunchMailGoesToEachEmployeeWithAMissedPunch()
        {
            var s = Messaging.Shift();
            string c = s.Suffix;
            Messaging.Employee(s, "NC" + c, "");
            Messaging.Employee(s, "NA" + c, "", "na" + c + "@example.com");
            Messaging.Employee(s, "NB" + c, "", "nb" + c + "@example.com");
            s.Punches("NC" + c, Day(D1) + " 09:00 in");
            s.Punches("NA" + c, Day(D2) + " 09:00 in", Day(D2) + " 18:00 out", Day(D1) + " 09:00 in");
            s.Punches("NB" + c, Day(D2) + " 09:00 in", Day(D2) + " 18:00 out", Day(D1) + " 09:00 in", Day(D1) + " 18:00 out");
            Messaging.Collector(k => { k.SendMailLateEarly = 1; k.SendMailLateEarlySchTime = "00:00"; k.SendMailLateEarlyLastRun = Day(D2); });

            Messaging.Tick();

            Assert.Equal(new[] { Mail("na" + c + "@example.com", "Missed punch NA" + c, D1, "Emp NA" + c + " missed a punch") }, smtp.Mails("na" + c + "@example.com", "nb" + c + "@example.com"));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(new SettingsManagement().GetDataCollectorServiceDetails().SendMailLateEarlyLastRun));
        }

        // Each employee absent on a day from the last run through today (no punch today) is mailed
        // for that day; one without an address is skipped.
        [Fact]
        public void AbsentMailGoesToEachAbsenteeEachDay()
        {
            var s = Messaging.Shift();
            string c = s.Suffix;
            Messaging.Employee(s, "AA" + c, "", "aa" + c + "@example.com");
            Messaging.Employee(s, "AB" + c, "", "ab" + c + "@example.com");
            Messaging.Employee(s, "AC" + c, "");
            s.Punches("AA" + c, Day(D2) + " 09:00 in", Day(D2) + " 18:00 out");
            s.Punches("AB" + c, Day(D2) + " 09:00 in", Day(D2) + " 18:00 out", Day(D1) + " 09:00 in", Day(D1) + " 18:00 out");
            Messaging.Collector(k => { k.SendMailAbsent = 1; k.SendMailAbsentSchTime = "00:00"; k.SendMailAbsentLastRun = Day(D2); });

            Messaging.Tick();

            Assert.Equal(new[] { Mail("aa" + c + "@example.com", "Absent AA" + c, D1, "Emp AA" + c + " was absent"), Mail("aa" + c + "@example.com", "Absent AA" + c, DateTime.Today, "Emp AA" + c + " was absent"),
                Mail("ab" + c + "@example.com", "Absent AB" + c, DateTime.Today, "Emp AB" + c + " was absent") }, smtp.Mails("aa" + c + "@example.com", "ab" + c + "@example.com"));
        }

        // Started as the absent mail is, from DataCollectorService's SendMailAll, schedule and last
        // run: each employee's day from the last run through today, with in and out times.
        [Fact]
        public void MailToAllEmployeesGoesToEachEmployeeEachDay()
        {
            var s = Messaging.Shift();
            string c = s.Suffix;
            Messaging.Employee(s, "EA" + c, "", "ea" + c + "@example.com");
            Messaging.Employee(s, "EB" + c, "", "eb" + c + "@example.com");
            s.Punches("EA" + c, Day(D1) + " 09:05 in", Day(D1) + " 18:00 out");
            TestDb.Run("update DataCollectorService set SendMailAll=1, SendMailAllSchedule='00:00', SendMailAllLastRun=?", D1);

            string[] log = Messaging.Tick();

            Assert.Equal(new[] { Mail("ea" + c + "@example.com", "Attendance EA" + c, D1, "Emp EA" + c + " in 09:05:00 out 18:00:00"), Mail("ea" + c + "@example.com", "Attendance EA" + c, DateTime.Today, "Emp EA" + c + " in  out "),
                Mail("eb" + c + "@example.com", "Attendance EB" + c, D1, "Emp EB" + c + " in  out "), Mail("eb" + c + "@example.com", "Attendance EB" + c, DateTime.Today, "Emp EB" + c + " in  out ") },
                smtp.Mails("ea" + c + "@example.com", "eb" + c + "@example.com"));
            Assert.Contains(log, m => m.Contains("SendMailToAllEmployees End"));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(new SettingsManagement().GetDataCollectorServiceDetails().SendMailAllLastRun));
        }
    }
}
