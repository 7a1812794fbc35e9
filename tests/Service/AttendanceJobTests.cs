using System;
using System.Collections;
using System.IO;
using System.Linq;
using eTimeMate.Tests.Library;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Service
{
    // The attendance job of the started service's tick, due since a last run days back: a company's
    // 09:00-18:00 shift with no weekly off, whose category drops a tap repeated within 2 minutes.
    [Collection("Database")]
    public class AttendanceJobTests : IClassFixture<CleanDatabase>
    {
        static string Day(int days) { return DateTime.Now.Date.AddDays(days).ToString("yyyy-MM-dd"); }

        static string Date(int days) { return DateTime.Now.Date.AddDays(days).ToString("dd-MMM-yyyy"); }

        static AttendanceSetup Setup()
        {
            return new AttendanceSetup(new Hashtable { { "IsWeeklyOff1", 0 }, { "MinDiffBetweenTwoPunch", 2 } });
        }

        // A single-shift employee A (a repeated tap on the first day), B (no punch on the second),
        // and a multi-shift employee M: the single-shift days are calculated into the month tables,
        // M is left to the multi-shift calculation, and the last run moves on to today.
        [Fact]
        public void TickRecalculatesSingleShiftAttendanceFromTheLastRun()
        {
            var s = Setup();
            string a = s.Employee("A" + s.Suffix, Day(-10), Day(10)), b = s.Employee("B" + s.Suffix, Day(-10), Day(10)), m = s.Employee("M" + s.Suffix, null, null);
            s.Punches("A" + s.Suffix, Day(-3) + " 09:02 in", Day(-3) + " 09:03 out", Day(-3) + " 18:00 out", Day(-2) + " 09:30 in", Day(-2) + " 17:00 out");
            s.Punches("B" + s.Suffix, Day(-3) + " 08:55 in", Day(-3) + " 18:00 out");
            s.Punches("M" + s.Suffix, Day(-3) + " 09:00 in", Day(-3) + " 18:00 out");
            string[] log = Tick(Day(-3), "", "Comma", "txt");

            Assert.Contains(log, l => l.Contains("Collect and Export Attendance Logs End"));
            Assert.Equal(new object[] { "09:02:00", "18:00:00", 538, "P" }, Row("InTime,OutTime,Duration,StatusCode", a, Day(-3)));
            Assert.Equal(new object[] { 450, 30, 60, "P" }, Row("Duration,LateBy,EarlyBy,StatusCode", a, Day(-2)));
            Assert.Equal(new object[] { 540, "P" }, Row("Duration,StatusCode", b, Day(-3)));
            Assert.Equal(new object[] { "A" }, Row("StatusCode", b, Day(-2)));
            Assert.Null(Row("StatusCode", m, Day(-3)));
            Assert.Equal(DateTime.Now.Date, Convert.ToDateTime(new SettingsManagement().GetDataCollectorServiceDetails().SendAttLogLastRun).Date);
        }

        // The report from the last run to today, one file a day named by prefix, file name format
        // and extension: the layout's enabled fields in order under their captions, tab separated,
        // durations as hours and minutes; a comma typed into a name is dropped to keep the columns.
        [Fact]
        public void TickExportsTheAttendanceReportOneFileADay()
        {
            var s = Setup();
            string a = s.Employee("A" + s.Suffix, Day(-10), Day(10)), b = s.Employee("B" + s.Suffix, Day(-10), Day(10));
            TestDb.Scalar("update Employees set EmployeeName=? where EmployeeId=?", "Rao, Asha", a);
            s.Punches("A" + s.Suffix, Day(-2) + " 09:30 in", Day(-2) + " 17:00 out", Day(-1) + " 09:00 in", Day(-1) + " 18:00 out");
            s.Punches("B" + s.Suffix, Day(-2) + " 08:55 in", Day(-2) + " 18:00 out");
            string dir = Path.Combine(Path.GetTempPath(), "AttExport" + s.Suffix);
            Directory.CreateDirectory(dir);
            Tick(Day(-2), dir, "Tab", "txt");

            Assert.Equal(new[] { Day(-2), Day(-1), Day(0) }.Select(d => "Att_" + d + ".txt"), Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
            string[] first = File.ReadAllLines(Path.Combine(dir, "Att_" + Day(-2) + ".txt")), second = File.ReadAllLines(Path.Combine(dir, "Att_" + Day(-1) + ".txt"));
            Assert.Equal("Attendance Date\tEmployee Code\tEmployee Name\tDepartment\tShift Code\tBegin Time\tEnd Time\tIn Time\tOut Time\tDuration\tLateBy\tEarlyBy"
                + "\tOver Time\tAtt Status\tStatus Code\tEmployee Device Code", first[0]);
            string sa = "A" + s.Suffix + "\tRao Asha\tD" + s.Suffix + "\tG" + s.Suffix + "\t09:00\t18:00\t", sb = "B" + s.Suffix + "\tEmp B" + s.Suffix + "\tD" + s.Suffix + "\tG" + s.Suffix + "\t09:00\t18:00\t";
            Assert.Contains(Date(-2) + "\t" + sa + "09:30:00\t17:00:00\t07:30\t00:30\t01:00\t0\tPresent\tP\tA" + s.Suffix, first);
            Assert.Contains(Date(-1) + "\t" + sa + "09:00:00\t18:00:00\t09:00\t00:00\t00:00\t0\tPresent\tP\tA" + s.Suffix, second);
            Assert.Contains(Date(-1) + "\t" + sb + "\t\t00:00\t00:00\t00:00\t0\tAbsent\tA\tB" + s.Suffix, second);
        }

        // With a single attendance table the results land in AttendanceLogs; an extension naming
        // a spreadsheet writes the report as Excel's XML, a cell a field.
        [Fact]
        public void SingleTableAndSpreadsheetReport()
        {
            var s = Setup();
            string a = s.Employee("A" + s.Suffix, Day(-10), Day(10));
            s.Punches("A" + s.Suffix, Day(-2) + " 09:10 in", Day(-2) + " 18:00 out");
            string dir = Path.Combine(Path.GetTempPath(), "AttExport" + s.Suffix);
            Directory.CreateDirectory(dir);
            TestDb.Scalar("update MasterSettings set IsSingleAttTable=?", 1);
            try { Tick(Day(-2), dir, "Tab", "xls"); }
            finally { TestDb.Scalar("update MasterSettings set IsSingleAttTable=?", 0); }

            Assert.Equal(530, Convert.ToInt32(TestDb.Scalar("select Duration from AttendanceLogs where EmployeeId=? and AttendanceDate=?", a, Day(-2))));
            Assert.Null(Row("Duration", a, Day(-2)));
            string xml = File.ReadAllText(Path.Combine(dir, "Att_" + Day(-2) + ".xls"));
            Assert.Contains("<Row><Cell><Data ss:Type=\"String\">" + Date(-2) + "</Data></Cell><Cell><Data ss:Type=\"String\">A" + s.Suffix + "</Data></Cell>", xml);
            Assert.Contains("<Data ss:Type=\"String\">08:50</Data></Cell><Cell><Data ss:Type=\"String\">00:10</Data>", xml);
        }

        // The job waits while its last run is today. A day whose file can't be written is
        // logged and skipped, the other days are written and the last run stays on that day, so
        // the next pass tries it again.
        [Fact]
        public void NotDueYetAndADayThatCannotBeWritten()
        {
            var s = Setup();
            string dir = Path.Combine(Path.GetTempPath(), "AttExport" + s.Suffix);
            Directory.CreateDirectory(Path.Combine(dir, "Att_" + Day(-1) + ".txt"));
            string[] log = Tick(Day(0), dir, "Comma", "txt");
            Assert.DoesNotContain(log, l => l.Contains("Attendance Logs Started"));
            Assert.Equal(Convert.ToDateTime(Day(0)), Convert.ToDateTime(new SettingsManagement().GetDataCollectorServiceDetails().SendAttLogLastRun));

            log = Tick(Day(-2), dir, "Comma", "txt");
            Assert.Contains(log, l => l.Contains("Error Export to Excel AttendanceLogs"));
            Assert.True(File.Exists(Path.Combine(dir, "Att_" + Day(-2) + ".txt")) && File.Exists(Path.Combine(dir, "Att_" + Day(0) + ".txt")));
            Assert.Equal(Convert.ToDateTime(Day(-1)), Convert.ToDateTime(new SettingsManagement().GetDataCollectorServiceDetails().SendAttLogLastRun).Date);
        }

        // The columns of an employee's day in that month's AttendanceLogs_M_YYYY table, or null.
        static object[] Row(string columns, string employeeId, string date)
        {
            DateTime d = Convert.ToDateTime(date);
            if (Convert.ToInt32(TestDb.Scalar("select count(*) from information_schema.tables where table_schema=database() and table_name=?", "attendancelogs_" + d.Month + "_" + d.Year)) == 0) return null;
            object[] values = columns.Split(',').Select(c => TestDb.Scalar("select " + c + " from AttendanceLogs_" + d.Month + "_" + d.Year + " where EmployeeId=? and AttendanceDate=?", employeeId, date)).ToArray();
            return values[0] == null ? null : values.Select(v => v is string ? v : (object)Convert.ToInt32(v)).ToArray();
        }

        // Saves the attendance-log settings as page 002 does, runs one tick of the started service
        // and switches the job off again; returns what the service logged.
        static string[] Tick(string lastRun, string exportPath, string separator, string extension)
        {
            var settings = new SettingsManagement();
            DataCollectorService service = settings.GetDataCollectorServiceDetails();
            service.IsCollectDeviceLogs = 0; service.IsExportLogs = 0; service.IsFTPUpload = 0;
            service.SendAttendanceLogs = 1; service.SendAttLogSchedule = "00:00"; service.SendAttLogLastRun = lastRun;
            service.ExportAttlogsPath = exportPath; service.AttFieldSeparator = separator; service.AttFileExtension = extension;
            service.AttFileNameFormat = "yyyy-MM-dd"; service.AttIsPrefix = 1; service.AttPrefixText = "Att_";
            settings.SaveDataCollectorServiceDetails(service);
            try
            {
                return Messaging.Tick();
            }
            finally
            {
                service = settings.GetDataCollectorServiceDetails();
                service.SendAttendanceLogs = 0;
                settings.SaveDataCollectorServiceDetails(service);
            }
        }
    }
}
