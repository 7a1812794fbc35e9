/*
 * Tests the settings, message-log, audit-log and status-code management classes against the
 * database set up by the CleanDatabase fixture. Each test writes through a management class and
 * then reads back, either through that class's getter or with TestDb's Scalar and Table queries.
 * Tables a test rewrites are wrapped in Keep(...) handles, which are disposed when the test ends
 * through using or a finally block. Tag is appended to codes, names and ids so that rows from one
 * run differ from rows of other runs. Process-wide state (HttpContext.Current,
 * DatabaseGlobal.IsWebApplication) is set only inside try blocks and reset in finally.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;
using static eTimeMate.Tests.TestDb;

namespace eTimeMate.Tests.Library
{
    /// <summary>
    /// As an IClassFixture, a single CleanDatabase instance is created by xUnit and shared by every
    /// test in this class.
    /// </summary>
    public class SettingsTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// Ticks is an 18-digit number at present dates, so Substring(10) keeps its last 8 digits:
        /// for example, "638765432112345678" gives "12345678". Eight digits always fit in an int,
        /// which the int.Parse(Tag) calls below depend on. The field is static, so every test in
        /// the class shares one Tag.
        /// </summary>
        static readonly string Tag = DateTime.Now.Ticks.ToString().Substring(10);

        // Master settings saved as the settings page saves them: the default shift (ShiftId 2) takes
        // the begin/end times and restricted holidays (LeaveTypeId 1) take the yearly limit.
        [Fact]
        public void UpdateSettingsStoresMasterSettingsAndCarriesThemToTheDefaultShiftAndRestrictedHolidays()
        {
            // Each Keep gets the same conditions that the assertions below query, so its scope
            // covers the default shift row and the restricted-holiday leave type row.
            using (Keep("MasterSettings")) using (Keep("Shifts", "ShiftId=2")) using (Keep("LeaveTypes", "LeaveTypeId=1"))
            {
                var settings = new SettingsManagement();
                // All values are passed as strings, including the numeric ones.
                // RestrictedHolidayLimit comes back as an int (3) and MinDiffBetweenTwoPunch as
                // the string "7".
                var ht = new Hashtable { { "ShiftBeginTime", "09:30" }, { "ShiftEndTime", "18:15" }, { "RestrictedHolidayLimit", "3" }, { "MinDiffBetweenTwoPunch", "7" } };
                // UpdateSettings reports its result as a message string rather than by throwing,
                // so the exact text is compared.
                Assert.Equal("Details Updated Successfully.", settings.UpdateSettings(ht, "MasterSettings"));
                MasterDetail master = settings.GetMasterSettingsDetails();
                Assert.Equal(new[] { "09:30", "18:15", "7" }, new[] { master.ShiftBeginTime, master.ShiftEndTime, master.MinDiffBetweenTwoPunch });
                Assert.Equal(3, master.RestrictedHolidayLimit);
                // Reading the shift row directly shows that the master save also rewrote ShiftId
                // 2, not just MasterSettings.
                Assert.Equal("09:30|18:15", Scalar("select concat(BeginTime,'|',EndTime) from Shifts where ShiftId=2"));
                Assert.Equal(3, Convert.ToInt32(Scalar("select YearlyLimit from LeaveTypes where LeaveTypeId=1")));
                // The save also moves the restricted-holiday effective date to 1 January of the
                // year in which the test runs.
                Assert.Equal(new DateTime(DateTime.Now.Year, 1, 1), Convert.ToDateTime(Scalar("select LeaveTypeEffFrom from LeaveTypes where LeaveTypeId=1")));
            }
        }

        // Each settings table reads back what the generic updates stored in it.
        [Fact]
        public void SettingsTablesReadBackWhatWasStored()
        {
            string[] tables = { "ExcludeSMSDays", "SMSSettings", "WebSMSSettings", "ParallelDatabaseExportDetails", "CustomizeFormatSettings", "CustomizeReport",
                "ExcelAttendanceLogs_Report", "ExcelDeviceLogs_Report", "PRoll_WeeklySettings", "DeviceSettings", "FetchControllerLogs", "DataCollectorService" };
            // ToList runs every Keep before the try, so all twelve tables are covered before the
            // first update, and each handle is available to the finally block.
            var kept = tables.Select(t => Keep(t)).ToList();
            try
            {
                var s = new SettingsManagement();
                // The trailing comma in ExcludeDays is stored and read back unchanged.
                s.UpdateSettings(new Hashtable { { "IsFirstIn", "1" }, { "IsNoPunch", "0" }, { "ExcludeDays", "2026-03-01," } }, "ExcludeSMSDays");
                ExcludeSMSDays exclude = s.GetExcludeSMSDaysDetails();
                Assert.Equal((1, 0, "2026-03-01,"), (exclude.IsFirstIn, exclude.IsNoPunch, exclude.ExcludeDays));

                // The URL and its placeholders are only stored and compared here; nothing is sent
                // to the loopback address.
                s.UpdateSMSSettings(new Hashtable { { "IsSMSRequired", "1" }, { "SMSURL", "http://127.0.0.1:1/sms?to=$$MobileNumber$$##text=$$MessageText$$" }, { "SenderId", "ETM" + Tag } }, "SMSSettings");
                SMSSettings sms = s.GetSMSSettingsDetails();
                Assert.Equal((1, "http://127.0.0.1:1/sms?to=$$MobileNumber$$##text=$$MessageText$$", "ETM" + Tag), (sms.IsSMSRequired, sms.SMSURL, sms.SenderId));
                // The block status starts at "0" and follows the AppStatus column of SMSSettings
                // once UpdateSettingsScaler sets it to "1". This shows that GetBlockAppStatus
                // reads that column.
                Assert.Equal("0", s.GetBlockAppStatus());
                s.UpdateSettingsScaler("SMSSettings", "AppStatus", "1");
                Assert.Equal("1", s.GetBlockAppStatus());

                // Only IsPresent and the schedule time are given. IsAbsent reads back as false,
                // and the flags come back as bools, not ints.
                s.UpdateSettings(new Hashtable { { "IsPresent", "1" }, { "PresentScheduleTime", "10:45" } }, "WebSMSSettings");
                WebSMSSettings web = s.GetWebSMSSettings();
                Assert.Equal((true, false, "10:45"), (web.IsPresent, web.IsAbsent, web.PresentScheduleTime));

                // A blank EmployeeCodeLength is read back as "0".
                s.UpdateSettings(new Hashtable { { "IsParallelDatabaseExport", "1" }, { "DatabaseName", "etimemate_parallel" }, { "EmployeeCodeLength", "" } }, "ParallelDatabaseExportDetails");
                ParallelDatabaseExport parallel = s.GetParallelDatabaseExportDetails();
                Assert.Equal((1, "etimemate_parallel", "0"), (parallel.IsParallelDatabaseExport, parallel.DatabaseName, parallel.EmployeeCodeLength));

                // The value is written with its own SQL quotes, unlike the bare "1" used for
                // AppStatus, yet it reads back without them in yyyy-MM-dd HH:mm:ss form.
                s.UpdateSettingsScaler("CustomizeFormatSettings", "LastLogDownloadDate", "'2026-03-02 10:20:30'");
                s.UpdateSettings(new Hashtable { { "PrefixText", "PX" + Tag }, { "DataField1", "EmployeeCode" } }, "CustomizeFormatSettings");
                CustomizeFormatSettingsReport format = s.GetCustomizeFormatSettingsReportDetails();
                Assert.Equal(("PX" + Tag, "2026-03-02 10:20:30", "EmployeeCode"), (format.PrefixText, format.LastLogDownloadDate, format.DataField1));
                // GetSettingsScaler returns the single named column from the named table.
                Assert.Equal("PX" + Tag, s.GetSettingsScaler("CustomizeFormatSettings", "PrefixText"));

                s.UpdateSettings(new Hashtable { { "Field2", "true$EmployeeCode$Code" } }, "CustomizeReport");
                // Group1 is not set by this test, so "AttendanceDate" is the value already in the
                // CustomizeReport row.
                Assert.Equal(("true$EmployeeCode$Code", "AttendanceDate"), (s.GetCustomizeReportSettingsDetails().Field2, s.GetCustomizeReportSettingsDetails().Group1));
                s.UpdateSettings(new Hashtable { { "Field1", "True$SerialNumber$No" }, { "IsPrefixText", "1" } }, "ExcelAttendanceLogs_Report");
                ExcelAttendanceLogs_Report att = s.GetAttendanceCustomizeReportSettingsDetails();
                // IsPrefixText "1" reads back as true, and AttDateFormat is the format already in
                // the row.
                Assert.Equal(("True$SerialNumber$No", true, "dd-MMM-yyyy"), (att.Field1, att.IsPrefixText, att.AttDateFormat));
                s.UpdateSettings(new Hashtable { { "FieldSeprator", ";" } }, "ExcelDeviceLogs_Report");
                // The separator goes in under the key FieldSeprator and reads back through
                // FieldSeparator. Field6 is the row's existing value.
                Assert.Equal((";", "True$LogDate$LogDate$$"), (s.GetDeviceLogsCustomizeReportSettingsDetails().FieldSeparator, s.GetDeviceLogsCustomizeReportSettingsDetails().Field6));

                // Weekly payroll flags and day counts come back as ints.
                s.UpdateSettings(new Hashtable { { "IsWeekly", "1" }, { "SecondWeekLOPDays", "2" } }, "PRoll_WeeklySettings");
                Assert.Equal((1, 2), (s.GetWeeklySettingsDetails().IsWeekly, s.GetWeeklySettingsDetails().SecondWeekLOPDays));
                // The device id list keeps its trailing comma.
                s.UpdateSettings(new Hashtable { { "DownloadInterval", "15" }, { "CheckedDeviceIds", "3,4," } }, "DeviceSettings");
                Assert.Equal((15, "3,4,"), (s.GetDeviceSettingsDetails().DownloadInterval, s.GetDeviceSettingsDetails().CheckedDeviceIds));
                s.UpdateSettings(new Hashtable { { "IsFetchContLogs", "1" }, { "pin", "pin" + Tag } }, "FetchControllerLogs");
                Assert.Equal((true, "pin" + Tag), (s.GetFetchControllerLogs().IsFetchContLogs, s.GetFetchControllerLogs().pin));

                // This service is saved as a whole object, not through a hashtable: read it,
                // change some fields, save it.
                DataCollectorService service = s.GetDataCollectorServiceDetails();
                // A blank SendSMSForFirstInLastRun is replaced on save; the assertion below
                // expects "2017-02-10 00:00:00" in its place.
                service.IsCollectDeviceLogs = 1; service.DeviceLogsInterval = "45"; service.CheckedDeviceIds = "7,8,"; service.SendSMSForFirstInLastRun = "";
                s.SaveDataCollectorServiceDetails(service);
                // ChangeLastRunField writes one last-run column by name and leaves the values
                // saved just before it intact.
                s.ChangeLastRunField("SendMailAbsentLastRun", "2026-03-03 06:00:00");
                service = s.GetDataCollectorServiceDetails();
                Assert.Equal((1, "45", "7,8,"), (service.IsCollectDeviceLogs, service.DeviceLogsInterval, service.CheckedDeviceIds));
                Assert.Equal(("2017-02-10 00:00:00", "2026-03-03 06:00:00"), (service.SendSMSForFirstInLastRun, service.SendMailAbsentLastRun));
            }
            finally { kept.ForEach(k => k.Dispose()); }
        }

        // Daily LOP slabs are read per category; a category without slabs gives the empty defaults.
        // An emptied ExcludeSMSDays gets its default row back.
        [Fact]
        public void DailyLopIsPerCategoryAndExcludeSmsDaysGetsItsDefaultRow()
        {
            // This gives a category id from 900000 to 999998. For example, Tag 12345678 gives
            // 12345678 % 99999 = 45801, so the category is 945801. category + 1 stays at or below
            // 999999.
            int category = 900000 + int.Parse(Tag) % 99999;
            // The ? markers are filled in order from Run's extra arguments. The row has late slab
            // 2 at 31–60 minutes with 50 percent deducted, early slab 1 with 12.5 percent
            // deducted, and salary heads "1,2".
            Run("insert into PRoll_DailyLOPSettings(CategoryId,IsDailyLateEarlySettings,LateDuration1Min,LateDuration1Max,LateDuration1DeductionPer,LateDuration2Min,LateDuration2Max,LateDuration2DeductionPer,LateDuration3Min,LateDuration3Max,LateDuration3DeductionPer,LateDuration4Min,LateDuration4Max,LateDuration4DeductionPer,EarlyDuration1Min,EarlyDuration1Max,EarlyDuration1DeductionPer,EarlyDuration2Min,EarlyDuration2Max,EarlyDuration2DeductionPer,EarlyDuration3Min,EarlyDuration3Max,EarlyDuration3DeductionPer,EarlyDuration4Min,EarlyDuration4Max,EarlyDuration4DeductionPer,SalaryHeadIds) values(?,1,10,30,25,31,60,50,0,0,0,0,0,0,5,20,12.5,0,0,0,0,0,0,0,0,0,'1,2')", category);
            var s = new SettingsManagement();
            DailyLOPSettings lop = s.GetDailyLOPSettingsDetails(category);
            // The deduction percentages come back as doubles, so 50 is compared as 50.0.
            Assert.Equal((1, 31, 50.0, 12.5, "1,2"), (lop.IsDailyLateEarlySettings, lop.LateDuration2Min, lop.LateDuration2DeductionPer, lop.EarlyDuration1DeductionPer, lop.SalaryHeadIds));
            // The next category has no inserted row and reads as zeroed defaults, not as the
            // neighbouring category's slabs.
            Assert.Equal(0, s.GetDailyLOPSettingsDetails(category + 1).LateDuration2Min);

            using (Keep("ExcludeSMSDays"))
            {
                // Deleting every row leaves the table empty, so CheckExcludeSMSDefaultValue has to
                // recreate it.
                Run("delete from ExcludeSMSDays");
                s.CheckExcludeSMSDefaultValue();
                // The second call finds the row the first call added, so the count below stays at
                // one.
                s.CheckExcludeSMSDefaultValue();
                Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from ExcludeSMSDays where IsFirstIn=0 and ExcludeDays=''")));
            }
        }

        // One custom code per main status code: a second save of the same main code updates it.
        [Fact]
        public void CustomStatusCodesAreSavedOnePerMainCodeAndDeleted()
        {
            var codes = new CustomizeStatusCodeManagement();
            string main1 = "M1" + Tag, main2 = "M2" + Tag;
            // The three saves give main1 two codes in turn, and the later "Y1" replaces "X1".
            codes.UpdateStatusCode(main1, "X1");
            codes.UpdateStatusCode(main2, "X2");
            codes.UpdateStatusCode(main1, "Y1");
            // The DataTable filter keeps only this run's two codes, sorted by main code. "M1…"
            // sorts before "M2…", so the expected order is Y1, then X2.
            DataRow[] rows = codes.getCustomizeStatusCode().Select("MainStatusCode in ('" + main1 + "','" + main2 + "')", "MainStatusCode");
            Assert.Equal(new[] { "Y1", "X2" }, rows.Select(r => r["CustomStatusCode"].ToString()));
            // Deleting by main code removes main1's row and leaves main2's row.
            codes.DeleteCustomizeStatusCode(main1);
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from CustomizeStatusCode where MainStatusCode=?", main1)));
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from CustomizeStatusCode where MainStatusCode=?", main2)));
        }

        // The SMTP password is stored encrypted and read back in plain text.
        [Fact]
        public void MailSettingsStoreTheEncryptedPasswordAndReadItBack()
        {
            using (Keep("MailDetails"))
            {
                // The password is encrypted before it is passed in. The apostrophe checks that
                // such a character survives the store and the read.
                var ht = new Hashtable { { "SMTPHost", "127.0.0.1" }, { "Port", "2525" }, { "email", "att" + Tag + "@example.test" }, { "SMTPUserName", "mailer" },
                    { "SMTPPassword", CommonFunction.Encrypt("s3cret'" + Tag) }, { "EnableSSL", "1" }, { "DisplayName", "Attendance" } };
                Assert.Equal("Details Updated Successfully.", new MailSettigsManagement().UpdateMailSettings(ht, "MailDetails"));
                // Reading through SettingsManagement returns the password in plain text, so that
                // getter decrypts what MailSettigsManagement stored.
                Maildetail mail = new SettingsManagement().GetMailSettingsDetails();
                Assert.Equal(("127.0.0.1", "2525", "att" + Tag + "@example.test", 1, "s3cret'" + Tag, "Attendance"),
                    (mail.SMTPHost, mail.Port, mail.email, mail.EnableSSL, mail.SMTPPassword, mail.DisplayName));
                // The raw column differs from the plain text, so the stored value is not the
                // readable password.
                Assert.NotEqual("s3cret'" + Tag, Scalar("select SMTPPassword from MailDetails"));
            }
        }

        // The connection can be reset, the database type and SqlClient string come from
        // DatabaseSettings.txt, the log shrink is accepted and a backup is written to the path.
        [Fact]
        public void DatabaseSettingsResetTheConnectionAndBackupWritesTheDatabase()
        {
            var db = new DatabaseSettingsManagement();
            db.SaveDatabaseSettings();
            // After SaveDatabaseSettings the shared OleDb connection is null, yet the next call
            // still writes a message log. The backup below contains that row.
            Assert.Null(eTimeMate.DatabaseGlobal.objOleDbConnection);
            new MessageLogManagement().AddMessageLog("BK" + Tag, "2026-03-04", "backup marker", "ok", 1, "1");
            // This value and the connection string's catalog must match the database that TestDb
            // uses.
            Assert.Equal("SQL Server", db.GetDatabaseType());
            Assert.Contains("Initial Catalog=" + TestDb.Database + ";", db.GetConnectionStringSQLClient());
            // The shrink has no assertion; the test only requires that it does not throw.
            db.ShrinkDatabase();
            string path = Path.Combine(Path.GetTempPath(), "etm-backup-" + Tag + ".sql");
            db.BackupSQLServerDatabase(path);
            // The dump is read and the file deleted before the assertions, so the temp file is
            // removed even if one of them fails.
            string dump = File.ReadAllText(path);
            File.Delete(path);
            Assert.Contains("BK" + Tag, dump);
            // The dump contains the CustomizeStatusCode table as well as the marker row.
            Assert.Contains("CustomizeStatusCode", dump);
            // The target folder lies beneath a file path that has just been deleted, so it cannot
            // exist. ThrowsAny accepts any exception type.
            Assert.ThrowsAny<Exception>(() => db.BackupSQLServerDatabase(Path.Combine(path, "no", "such", "folder.sql")));
        }

        // Sent messages are logged and their success updated; punches, attendance rows and
        // no-punch days are marked as notified (one no-punch row per employee and day).
        [Fact]
        public void MessagesAreLoggedAndNotifiedPunchesMarked()
        {
            var messages = new MessageLogManagement();
            // The arguments are employee code, log date, text, status text, success flag and
            // mobile number. The second log is written as failed (0).
            messages.AddMessageLog("ML" + Tag, "2026-03-05 09:01:00", "Dear employee, your first in today was recorded at 09:01 by the device.", "Status=0,sent", 1, "9990001");
            messages.AddMessageLog("ML" + Tag, "2026-03-05", "No punch", "invalid number", 0, "9990002");
            DataTable logs = Table("select MessageLogId,LogDate,MessageText,IsSuccess,SMSLogMobileNumber from MessageLogs where EmployeeCode=? order by MessageLogId", "ML" + Tag);
            // LogDate comes back as the exact string given, both with a time and as a bare date.
            Assert.Equal(new[] { "2026-03-05 09:01:00", "2026-03-05" }, logs.Rows.Cast<DataRow>().Select(r => r["LogDate"].ToString()));
            Assert.Equal("Dear employee, your first in today was recorded at 09:01 by the device.", logs.Rows[0]["MessageText"]);
            // Marking the failed log successful makes the sum of IsSuccess 2 for this code.
            messages.UpdateMessageLog(logs.Rows[1]["MessageLogId"].ToString(), 1);
            Assert.Equal(2, Convert.ToInt32(Scalar("select sum(IsSuccess) from MessageLogs where EmployeeCode=?", "ML" + Tag)));
            // A non-numeric id throws FormatException, so the id is parsed as a number.
            Assert.Throws<FormatException>(() => messages.UpdateMessageLog("x1", 1));

            var devices = new DeviceManagement();
            string user = "SU" + Tag;
            Run("insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,Direction,AttDirection,SMSFlag) values(now(),1,?,'2026-03-05 09:01:00','in','in',0),(now(),1,?,'2026-03-05 18:00:00','out','out',0)", user, user);
            // The flag is set only on the log matching both the user and the log time. Ordered by
            // LogDate, the flags read "1,0".
            devices.UpdateDeviceLogSMSFlag(user, "2026-03-05 09:01:00", "1");
            Assert.Equal("1,0", Scalar("select group_concat(SMSFlag order by LogDate) from DeviceLogs where UserId=?", user));
            Run("insert into AttendanceLogs(AttendanceDate,EmployeeId,SMSFlag) values('2026-03-05',?,0)", 800000 + int.Parse(Tag) % 99999);
            // The highest AttendanceLogId is taken to be the row just inserted.
            string attId = Scalar("select max(AttendanceLogId) from AttendanceLogs").ToString();
            devices.UpdateAttendanceLogSMSFlag(attId, "1");
            Assert.Equal(1, Convert.ToInt32(Scalar("select SMSFlag from AttendanceLogs where AttendanceLogId=?", attId)));
            int employee = 700000 + int.Parse(Tag) % 99999;
            // Two saves for the same employee and day leave one row holding the later flag, and a
            // new day adds a second row, which gives "2026-03-05:1,2026-03-06:0".
            devices.InsertEmployeeNoPunchSMSDetails(employee.ToString(), "2026-03-05", "0");
            devices.InsertEmployeeNoPunchSMSDetails(employee.ToString(), "2026-03-05", "1");
            devices.InsertEmployeeNoPunchSMSDetails(employee.ToString(), "2026-03-06", "0");
            Assert.Equal("2026-03-05:1,2026-03-06:0", Scalar("select group_concat(concat(date(LogDate),':',SMSFlag) order by LogDate) from EmployeeNoPunchSMSDetails where EmployeeId=?", employee));
        }

        // A web user's change is logged with their login and address; outside a web session
        // nothing is logged.
        [Fact]
        public void AuditLogRecordsTheWebUserAndAddress()
        {
            var log = new LoggingManagement();
            var writer = new StringWriter();
            var context = new HttpContext(new Request(writer));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // The logged-in user is found in the session under "objSystemUser", and its LoginName
            // becomes ModifiedBy.
            context.Session["objSystemUser"] = new SystemUser { LoginName = "auditor" + Tag };
            HttpContext.Current = context;
            try
            {
                // IsWebApplication is still false here, so this first call adds no row. Only the
                // two calls after it are expected in AppChangeLog.
                log.InserLog("Changed shift 'General' " + Tag);
                eTimeMate.DatabaseGlobal.IsWebApplication = true;
                log.InserLog("Changed shift 'General' " + Tag);
                log.InserLog("Deleted device " + Tag);
                // GetIP1 returns the request's remote address.
                Assert.Equal("127.0.0.9", log.GetIP1());
            }
            finally { eTimeMate.DatabaseGlobal.IsWebApplication = false; HttpContext.Current = null; }
            DataTable rows = Table("select Message,ModifiedBy,IPAddress from AppChangeLog where ModifiedBy=? order by AppChangeLogId", "auditor" + Tag);
            // Messages containing quotes are stored verbatim.
            Assert.Equal(new[] { "Changed shift 'General' " + Tag, "Deleted device " + Tag }, rows.Rows.Cast<DataRow>().Select(r => r["Message"].ToString()));
            Assert.Equal("127.0.0.9", rows.Rows[0]["IPAddress"]);
        }

        // GetIP runs in a fresh domain: System.Web, once used, hides the test's appSettings under Mono.
        [Fact]
        public void GetIPNamesThisMachinesAddressTowardsTheConfiguredProbe()
        {
            // The new domain copies this domain's setup information, including its configuration
            // file.
            AppDomain domain = AppDomain.CreateDomain("GetIP", null, AppDomain.CurrentDomain.SetupInformation);
            // The lambda captures no locals, so it can run in the other domain. The result comes
            // back through SetData and GetData, which carry a string across domains.
            domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("ip", new LoggingManagement().GetIP()));
            // The expected value is the loopback address, a colon, then this machine's host name.
            Assert.Equal("127.0.0.1:" + System.Net.Dns.GetHostName(), domain.GetData("ip"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// A minimal hosted request for building an HttpContext outside a web server: app path "/",
        /// the test's base directory, an empty query, and output to the given writer.
        /// </summary>
        sealed class Request : SimpleWorkerRequest
        {
            public Request(TextWriter output) : base("/", AppDomain.CurrentDomain.BaseDirectory, "default.aspx", "", output) { }
            public override string GetRemoteAddress() { return "127.0.0.9"; }
        }
    }
}
