/*
 * Runs one tick of the started service with device-log collection on, then checks what the tick
 * stores in DeviceLogs, writes to export folders, uploads by FTP or copies to the parallel
 * database. DeviceJobs.Device writes a punches.csv into a per-address folder under the application
 * directory, deletes earlier rows for those codes, registers the device and sets its last
 * download, so the device must be set up before Tick runs. Tick saves a changed copy of the
 * DataCollectorService settings, runs Messaging.Tick and restores the copy with the switches off
 * in a finally block. The tests share one database and the CustomizeFormatSettings rows, so a test
 * that enables a feature switch outside Tick turns it off again after the tick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Service
{
    // The device-log job of a started service's tick (collect, export, FTP, parallel database),
    // with the settings saved as page 002 saves them. Each test has its own devices, employees and
    // days (counted back from today), so none reads another's punches.
    [Collection("Database")]
    public class CollectTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// Read once per run; each test offsets its days by a different count (-50, -52, -45, -40,
        /// -4, -2, -48), so the date ranges of the tests do not overlap.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;

        [Fact]
        public void PunchOfAnUnknownDeviceUserCreatesTheEmployee()
        {
            DateTime day = Today.AddDays(-50);
            // Each punch line is EnrollNumber,LogDate,VerifyMode,InOutMode,WorkCode, and InOutMode
            // 0 or 1 becomes in or out. The last download is 08:00, so the 08:30 and 17:00 punches
            // both count, giving "2 new logs stored".
            string id = DeviceJobs.Device("127.0.0.41", "Collect41", day.AddHours(8), "7491," + Stamp(day.AddHours(8.5)) + ",1,0,0", "7491," + Stamp(day.AddHours(17)) + ",1,1,0");
            // CheckedDeviceIds is a comma-separated list ending in a comma, written the same way
            // in every test.
            string[] log = DeviceJobs.Tick(s => { s.IsCollectDeviceLogs = 1; s.CheckedDeviceIds = id + ","; });

            Assert.Contains(log, m => m.Contains("Collect41 2 new logs stored."));
            // No employee with code 7491 is added beforehand, so a row here means the tick created
            // it; Rows[0] throws IndexOutOfRangeException if none exists.
            DataRow employee = new DataGridManagement().getDataGridRecords("Employees", "EmployeeCodeInDevice='7491'", "", "").Rows[0];
            Assert.Equal("7491", employee["EmployeeCode"].ToString());
            // DeviceLogs sorts by LogDate, so the 08:30 punch comes before the 17:00 punch.
            Assert.Equal(new[] { "in", "out" }, DeviceLogs(day, id).Select(r => r["AttDirection"].ToString()).ToArray());
        }

        [Fact]
        public void AKeylessDeviceAfterAKeyedOneIsReadWithoutTheOthersKey()
        {
            DateTime day = Today.AddDays(-52);
            // The keyed device is listed first in CheckedDeviceIds, so its key is in use when the
            // second device is read.
            string keyed = DeviceJobs.Device("127.0.0.48", "Collect48", day, "7471," + Stamp(day.AddHours(8)) + ",1,0,0");
            string keyless = DeviceJobs.Device("127.0.0.49", "Collect49", day, "7472," + Stamp(day.AddHours(9)) + ",1,0,0");
            // The key in the device folder's options.txt must match the CommKey saved on the
            // device row below. The second device keeps the "0" that AddDevice stores.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn", "127.0.0.48_4370", "options.txt"), "CommKey=2468\n");
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn", "127.0.0.49_4370", "options.txt"), "CommKey=0\n");
            TestDb.Run("update Devices set CommKey='2468' where DeviceId=?", keyed);
            string[] log = DeviceJobs.Tick(s => { s.IsCollectDeviceLogs = 1; s.CheckedDeviceIds = keyed + "," + keyless + ","; });

            Assert.Contains(log, m => m.Contains("Collect48 1 new logs stored."));
            Assert.Contains(log, m => m.Contains("Collect49 1 new logs stored."));
        }

        [Fact]
        public void DoorControllerEventsAreStoredAsTheirDoorsLogs()
        {
            DateTime day = Today.AddDays(-45);
            // These devices get no punches file; controller events are matched to a device by its
            // name in event_point_name.
            string doorA = DeviceJobs.AddDevice("CtlDoorA", "127.0.0.46"), doorB = DeviceJobs.AddDevice("CtlDoorB", "127.0.0.47");
            // The source table in the parallel database is created if needed and emptied, so only
            // the six rows inserted below are read.
            TestDb.RunIn(TestDb.Parallel, "create table if not exists acc_transaction (pin varchar(20), event_time datetime, reader_state varchar(5), event_point_name varchar(50), event_name varchar(50))");
            TestDb.RunIn(TestDb.Parallel, "delete from acc_transaction");
            // Removes punches stored by an earlier run, which would otherwise be skipped as
            // duplicates and lower the count.
            DeviceJobs.Forget("7451", day);
            DeviceJobs.Forget("7452", day);
            // Only three of these six events are expected to be stored. The "Door Opened" event is
            // listed in event_nameExcluded, pin "0" and the unknown door "NoSuchDoor" match no
            // stored log, and reader_state 0 and 1 become in and out.
            foreach (object[] e in new[] {
                new object[] { "7451", day.AddHours(9), "0", "CtlDoorA", "Normal Punch Open" }, new object[] { "7451", day.AddHours(18), "1", "CtlDoorA", "Normal Punch Open" },
                new object[] { "7452", day.AddHours(9.5), "0", "CtlDoorB", "Normal Punch Open" }, new object[] { "7452", day.AddHours(10), "0", "CtlDoorB", "Door Opened" },
                new object[] { "0", day.AddHours(11), "0", "CtlDoorA", "Normal Punch Open" }, new object[] { "7453", day.AddHours(12), "0", "NoSuchDoor", "Normal Punch Open" } })
                TestDb.RunIn(TestDb.Parallel, "insert into acc_transaction values (?, ?, ?, ?, ?)", e);
            // Points the controller-log fetch at the parallel database on the test server, with
            // the server, user name and password taken from TestDb.Settings.
            TestDb.Run("update FetchControllerLogs set IsFetchContLogs=1, DatabaseType='SQL Server', Authentication='SQL Server Authentication', DatabaseServer=?, DatabaseName=?, UserName=?, DatabasePassword=?, event_nameExcluded='Door Opened'",
                TestDb.Settings[2], TestDb.Parallel, TestDb.Settings[5], TestDb.Settings[6]);
            // An empty CheckedDeviceIds reads no device, so every stored log comes from the
            // controller table.
            string[] log = DeviceJobs.Tick(s => { s.IsCollectDeviceLogs = 1; s.CheckedDeviceIds = ""; });
            // Switched off again so that later ticks in other tests do not fetch controller logs.
            TestDb.Run("update FetchControllerLogs set IsFetchContLogs=0");

            Assert.Contains(log, m => m.Contains("InsertControllerLogs End, 3 new logs stored."));
            Assert.Equal(new[] { "7451 in", "7451 out" }, DeviceLogs(day, doorA).Select(r => r["EmployeeCode"] + " " + r["AttDirection"]).ToArray());
            Assert.Equal(new[] { "7452 in" }, DeviceLogs(day, doorB).Select(r => r["EmployeeCode"] + " " + r["AttDirection"]).ToArray());
        }

        [Fact]
        public void LogsAreExportedOneFileADayIntoEachExportFolder()
        {
            DateTime day = Today.AddDays(-40);
            // The last download is midnight of the first day, so all four punches count: three on
            // the first day and one at 08:45 on the next day.
            string id = DeviceJobs.Device("127.0.0.42", "Collect42", day, "7421," + Stamp(day.AddHours(9)) + ",1,0,0", "7422," + Stamp(day.AddHours(9.25)) + ",1,0,0",
                "7421," + Stamp(day.AddHours(18)) + ",1,1,0", "7421," + Stamp(day.AddDays(1).AddHours(8.75)) + ",1,0,0");
            DeviceJobs.AddEmployee("7421", "Meera Iyer");
            DeviceJobs.AddEmployee("7422", "Rahul Das");
            // The folder name ends in a random GUID part, so old files from a rerun are not
            // present. "second" is not created here, and the assertions expect the export to write
            // into it anyway.
            string folder = DeviceJobs.Folder("export42"), missing = Path.Combine(folder, "second");
            // With CreateFileLastDownload 0, each day gets its own file, named DL plus the day in
            // yyyyMMdd plus .csv.
            CustomizeFormat(0, "yyyyMMdd");
            // ExportDevicelogsPath takes several folders separated by ";". DeviceLogsLastRun set
            // to the first day makes the export start there.
            DeviceJobs.Tick(s => { s.IsCollectDeviceLogs = 1; s.IsExportLogs = 1; s.CheckedDeviceIds = id + ","; s.DeviceLogsLastRun = day.ToString("yyyy-MM-dd"); s.ExportDevicelogsPath = folder + ";" + missing; });

            foreach (string dir in new[] { folder, missing })
            {
                // Worked example: code 7421 is padded to 007421, 09:00 is formatted HH:mm and
                // InOutMode 0 becomes IN. The expected rows are grouped by code and ordered by
                // time within each code, not by time alone.
                Assert.Equal(Lines("007421,09:00,IN", "007421,18:00,OUT", "007422,09:15,IN"), File.ReadAllText(Path.Combine(dir, "DL" + day.ToString("yyyyMMdd") + ".csv")));
                Assert.Equal(Lines("007421,08:45,IN"), File.ReadAllText(Path.Combine(dir, "DL" + day.AddDays(1).ToString("yyyyMMdd") + ".csv")));
            }
        }

        [Fact]
        public void ExportWithAFixedFileNameGathersEveryDayIntoOneFile()
        {
            // Only four days back, so both punch days fall inside a short export range.
            DateTime day = Today.AddDays(-4);
            string id = DeviceJobs.Device("127.0.0.43", "Collect43", day, "7431," + Stamp(day.AddHours(9)) + ",1,0,0", "7431," + Stamp(day.AddDays(1).AddHours(9.5)) + ",1,0,0",
                "7432," + Stamp(day.AddDays(1).AddHours(10)) + ",1,0,0");
            string folder = DeviceJobs.Folder("export43");
            // In a .NET date format, quoted text is copied literally, so every day's file is named
            // DLPunches.csv.
            CustomizeFormat(0, "'Punches'");
            // Adding the day of the month to the time keeps rows from the two days distinguishable
            // inside the one file.
            TestDb.Run("update CustomizeFormatSettings set DataField2Format='dd HH:mm'");
            DeviceJobs.Tick(s => { s.IsCollectDeviceLogs = 1; s.IsExportLogs = 1; s.CheckedDeviceIds = id + ","; s.DeviceLogsLastRun = day.ToString("yyyy-MM-dd"); s.ExportDevicelogsPath = folder; });

            // Only header lines and this test's rows are compared. The expected array holds a
            // single header, so the two days must share one header.
            string[] lines = File.ReadAllLines(Path.Combine(folder, "DLPunches.csv"));
            Assert.Equal(new[] { "Code,Time,Dir", "007431," + day.ToString("dd") + " 09:00,IN", "007431," + day.AddDays(1).ToString("dd") + " 09:30,IN", "007432," + day.AddDays(1).ToString("dd") + " 10:00,IN" },
                lines.Where(l => l.StartsWith("Code") || l.StartsWith("00743")).ToArray());
        }

        [Fact]
        public void PunchesAfterTheLastExportGoIntoOneFileUploadedByFtpOverTheOldOne()
        {
            DateTime day = Today.AddDays(-2);
            string id = DeviceJobs.Device("127.0.0.44", "Collect44", day, "7441," + Stamp(day.AddHours(7)) + ",1,0,0", "7441," + Stamp(day.AddHours(13)) + ",1,1,0",
                "7442," + Stamp(day.AddDays(1).AddHours(9)) + ",1,0,0");
            string folder = DeviceJobs.Folder("export44"), remote = DeviceJobs.Folder("ftp44");
            // The file name comes from the date of the run, not from the punch days, so the old
            // file on the FTP side has the same name.
            string fileName = "DL" + DateTime.Now.ToString("yyyyMMdd") + ".csv";
            // The remote file exists before the upload; the final assertion expects it to be
            // replaced, not appended to.
            File.WriteAllText(Path.Combine(remote, fileName), "yesterday's file\r\n");
            // With CreateFileLastDownload 1, punches after LastLogDownloadDate go into one file.
            CustomizeFormat(1, "yyyyMMdd");
            // The cut-off of 12:00 on the first day leaves out the 07:00 punch and includes the
            // 13:00 punch and the next day's 09:00 punch.
            TestDb.Run("update CustomizeFormatSettings set LastLogDownloadDate=?", day.AddHours(12));
            // A tick whose file can't be written leaves the punches for the next one.
            DeviceJobs.Tick(s => { s.IsCollectDeviceLogs = 1; s.IsExportLogs = 1; s.CheckedDeviceIds = id + ","; s.ExportDevicelogsPath = Path.Combine(folder, "missing"); });
            // The FTP server gets an unused local port, and the tick is given the same port.
            int port = Messaging.FreePort();
            // Starts a pyftpdlib server on loopback with write permission (-w), rooted at the
            // remote folder, using the user name and password the tick is given below.
            using (Process ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -u etm -P secret -w -d " + remote) { UseShellExecute = false, RedirectStandardError = true }))
            {
                // Waits until the server accepts connections before the tick tries to upload.
                DeviceJobs.WaitForPort(port);
                // FTPDeviceLogsPath is host:port, with no folder part.
                string[] log = DeviceJobs.Tick(s => { s.IsCollectDeviceLogs = 1; s.IsExportLogs = 1; s.CheckedDeviceIds = id + ","; s.ExportDevicelogsPath = folder; s.IsFTPUpload = 1; s.FTPDeviceLogsPath = "127.0.0.1:" + port; s.FTPUserName = "etm"; s.FTPPassword = "secret"; });
                // Disposing the Process object does not stop the server, so it is killed before
                // the using block ends.
                ftp.Kill();
                Assert.Contains(log, m => m.Contains("FTP Upload End"));
            }

            string exported = File.ReadAllText(Path.Combine(folder, fileName));
            // The 13:00 OUT punch is followed by the next day's 09:00 IN punch, which shows that
            // the first tick's failed write did not move the cut-off.
            Assert.Contains("007441,13:00,OUT\r\n007442,09:00,IN\r\n", exported);
            Assert.DoesNotContain("007441,07:00", exported);
            Assert.Equal(exported, File.ReadAllText(Path.Combine(remote, fileName)));
            // The stamps compare as strings because yyyy-MM-dd HH:mm:ss sorts the same way as
            // time. The cut-off must reach at least the newest exported punch.
            Assert.True(new SettingsManagement().GetCustomizeFormatSettingsReportDetails().LastLogDownloadDate.CompareTo(day.AddDays(1).AddHours(9).ToString("yyyy-MM-dd HH:mm:ss")) >= 0);
        }

        [Fact]
        public void EachNewPunchIsCopiedOnceToTheParallelDatabase()
        {
            DateTime day = Today.AddDays(-48);
            string id = DeviceJobs.Device("127.0.0.45", "Collect45", day, "7481," + Stamp(day.AddHours(9)) + ",1,0,0", "7482," + Stamp(day.AddHours(9.5)) + ",1,0,0",
                "7481," + Stamp(day.AddHours(18)) + ",1,1,0");
            DeviceJobs.AddEmployee("7481", "Kavya Nair");
            DeviceJobs.AddEmployee("7482", "Arjun Mehta");
            // Only 7481 has a card number, so the copy of 7482's punch has an empty CardNo.
            TestDb.Run("insert into EmployeesBio(EmployeeCodeInDevice, EmployeeName, CardNumber, DeviceId) values ('7481', 'Kavya Nair', '990481', ?)", id);
            TestDb.RunIn(TestDb.Parallel, "create table if not exists PunchCopy (UserCode varchar(20), EmpCode varchar(20), PunchTime datetime, CardNo varchar(20), Door varchar(50), Dir varchar(10))");
            // Deletes only this test's rows, so other rows in PunchCopy are kept.
            TestDb.RunIn(TestDb.Parallel, "delete from PunchCopy where UserCode like '748%'");
            // Seeds the 09:00 punch so that the uniqueness settings below must skip it instead of
            // copying it again.
            TestDb.RunIn(TestDb.Parallel, "insert into PunchCopy values ('7481', '7481', ?, '990481', 'Collect45', 'IN')", day.AddHours(9));
            // Maps each copied value to a PunchCopy column; fields mapped to '' are not written.
            // The direction is stored as the In or Out name, here IN or OUT.
            TestDb.Run("update ParallelDatabaseExportDetails set IsParallelDatabaseExport=1, Authentication='SQL Server Authentication', DatabaseServer=?, DatabaseName=?, UserName=?, DatabasePassword=?, TableNameMappedField='PunchCopy',"
                + " EmployeeCodeMappedField='UserCode', EmpCodeFieldName='EmpCode', LogDateTimeMappedField='PunchTime', RFIDMappedField='CardNo', DeviceNameMappedField='Door', PunchDirectionMappedField='Dir', PunchDirectionInName='IN', PunchDirectionOutName='OUT',"
                + " LogDateMappedField='', LogTimeMappedField='', DeviceIdMappedField='', WorkCodeMappedField='', DownloadDateMappedField='', ReservedField1MappedField='', ReservedField2MappedField='', ReservedField3MappedField='',"
                + " LogDateFormat='', LogTimeFormat='', LogDateTimeFormat='', DownloadDateFormat='', IsEmpDeviceCodeUnique=1, IsLogDateTimeUnique=1", TestDb.Settings[2], TestDb.Parallel, TestDb.Settings[5], TestDb.Settings[6]);
            DeviceJobs.Tick(s => { s.IsCollectDeviceLogs = 1; s.CheckedDeviceIds = id + ","; });
            // Switched off again so later ticks copy nothing to the parallel database.
            TestDb.Run("update ParallelDatabaseExportDetails set IsParallelDatabaseExport=0");

            // The seeded 09:00 row appears once. The double space in 7482's row is its empty card
            // number.
            Assert.Equal(new[] { "7481 7481 09:00 990481 Collect45 IN", "7482 7482 09:30  Collect45 IN", "7481 7481 18:00 990481 Collect45 OUT" },
                TestDb.Lines(TestDb.TableIn(TestDb.Parallel, "select UserCode, EmpCode, date_format(PunchTime, '%H:%i'), CardNo, Door, Dir from PunchCopy where UserCode like '748%' order by PunchTime")));
        }

        // The header ends in CRLF; the records in the system's line end (StringBuilder.AppendLine).
        static string Lines(params string[] records)
        {
            // Example: Lines("a") gives "Code,Time,Dir\r\na" followed by Environment.NewLine.
            return "Code,Time,Dir\r\n" + string.Concat(records.Select(r => r + Environment.NewLine));
        }

        static string Stamp(DateTime time)
        {
            // Device reads the same format back with Convert.ToDateTime when it clears earlier
            // punches.
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        static DataRow[] DeviceLogs(DateTime day, string deviceId)
        {
            string d = day.ToString("yyyy-MM-dd");
            // The filter uses # date literals covering the whole day; DataTable.Select then keeps
            // one device's rows and sorts them by LogDate.
            return new DataGridManagement().getDataGridRecords("DeviceLog", "LogDate between #" + d + " 00:00# and #" + d + " 23:59:59#", d, d).Select("DeviceId=" + deviceId, "LogDate");
        }

        // Device code padded to 6, time, direction as IN/OUT, comma separated, with a header; file
        // names DL<FileNameFormat>.csv.
        static void CustomizeFormat(int createFileLastDownload, string fileNameFormat)
        {
            // The update has no where clause, so it sets every row. Later export tests see
            // whatever the most recent call left there.
            TestDb.Run("update CustomizeFormatSettings set IsEtimeTrackLiteFormat=1, CreateFileLastDownload=?, FileNameFormat=?, IsPrefix=1, PrefixText='DL', FileExtension='csv', FieldSeparator='Comma', ShowHeader=1, IsCoFirstLatPunch=0,"
                + " DataField1='EmployeeCodeInDevice', DataField1Format='6', DataField1Header='Code', DataField2='LogDate', DataField2Format='HH:mm', DataField2Header='Time', DataField3='Direction', DataField3Header='Dir', InText='IN', OutText='OUT',"
                + " DataField4='None', DataField5='None', DataField6='None', DataField7='None', DataField8='None', DataField9='None', DataField1PrefixText='', DataField2PrefixText='', DataField3PrefixText='', DataField4PrefixText='',"
                + " DataField5PrefixText='', DataField6PrefixText='', DataField7PrefixText='', DataField8PrefixText='', DataField9PrefixText='', EmpCodeSuffixText='', EmpDCodeSuffixText=''", createFileLastDownload, fileNameFormat);
        }
    }

    // Shared by the service tests of the device jobs: stand-in devices, rows, and one tick of the
    // started service with the DataCollectorService settings saved as page 002 saves them.
    internal static class DeviceJobs
    {
        // A stand-in device at ip (port 4370) with the given punch lines, registered as name; its
        // last download is lastDownload.
        internal static string Device(string ip, string name, DateTime lastDownload, params string[] punches)
        {
            // One folder per address with port 4370. CreateDirectory does nothing if the folder
            // exists, while punches.csv is overwritten.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn", ip + "_4370");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "punches.csv"), "EnrollNumber,LogDate,VerifyMode,InOutMode,WorkCode\n" + string.Join("\n", punches) + "\n");
            // Field 0 is the device code and field 1 is the punch time; each punch clears that
            // code's rows for its month.
            foreach (string[] punch in punches.Select(p => p.Split(','))) { Forget(punch[0], Convert.ToDateTime(punch[1])); }
            string id = AddDevice(name, ip);
            // Set after registering, so only punches newer than lastDownload count as new.
            new DeviceManagement().UpdateDeviceLastLogDownloadDate(id, lastDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            return id;
        }

        // A punch stored by an earlier run of a test would be skipped as a duplicate.
        internal static void Forget(string code, DateTime date)
        {
            // Each month has its own table; for example, 10 Feb 2026 maps to DeviceLogs_2_2026.
            // The caught MySqlException covers a month whose table does not exist yet.
            try { TestDb.Run("delete from DeviceLogs_" + date.Month + "_" + date.Year + " where UserId=?", code); } catch (MySqlConnector.MySqlException) { }
        }

        internal static string AddDevice(string name, string ip)
        {
            // A rerun would otherwise register a second device with the same short name.
            TestDb.Run("delete from Devices where DeviceSName=?", name);
            Hashtable device = new Hashtable
            {
                { "DeviceId", "0" }, { "DeviceFName", name }, { "DeviceSName", name }, { "SerialNumber", name },
                { "DeviceDirection", "System Direction(In\\Out Device)" }, { "ConnectionType", "Tcp/IP" },
                { "IpAddress", ip }, { "CommKey", "0" }, { "DeviceType", "Attendance" },
            };
            new DeviceManagement().AddorEditDevice(device, "", "");
            // The id is looked up by short name, which is unique after the delete above.
            return new DeviceManagement().GetDeviceIdByDeviceSName(name);
        }

        internal static void AddEmployee(string code, string name)
        {
            // Selecting from dual with not exists inserts nothing if an employee with that device
            // code already exists, so reruns add no duplicates.
            TestDb.Run("insert into Employees(EmployeeCode, EmployeeCodeInDevice, EmployeeName, Status, RecordStatus, CompanyId, DepartmentId, CategoryId)"
                + " select ?, ?, ?, 'Working', 1, 1, 1, 1 from dual where not exists (select 1 from Employees where EmployeeCodeInDevice = ?)", code, code, name, code);
        }

        internal static string Folder(string name)
        {
            // Eight hex characters of a new GUID keep each call's folder separate under the temp
            // path.
            string folder = Path.Combine(Path.GetTempPath(), "etm-" + name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // Saves the settings as page 002 does (every device-log switch off, the interval job due),
        // starts the service, runs one tick and stops; gives the log messages of the tick. The
        // switches are put back off afterwards.
        internal static string[] Tick(Action<DataCollectorService> settings)
        {
            SettingsManagement management = new SettingsManagement();
            // Two separate reads: before is the copy that is restored, changed is the copy the
            // caller edits.
            DataCollectorService before = management.GetDataCollectorServiceDetails(), changed = management.GetDataCollectorServiceDetails();
            // Both copies have the three switches off, so restoring before leaves them off.
            before.IsCollectDeviceLogs = changed.IsCollectDeviceLogs = 0; before.IsExportLogs = changed.IsExportLogs = 0; before.IsFTPUpload = changed.IsFTPUpload = 0;
            // An interval of 1 with a last run of yesterday makes the job due. The callback runs
            // after this and can override either value.
            changed.DeviceLogsInterval = "1"; changed.DeviceLogsLastRun = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            settings(changed);
            management.SaveDataCollectorServiceDetails(changed);
            try
            {
                return Messaging.Tick();
            }
            finally
            {
                // Runs even when the tick throws, so the next test starts with the switches off.
                management.SaveDataCollectorServiceDetails(before);
            }
        }

        internal static void WaitForPort(int port)
        {
            // Tries up to 100 times, 100 ms apart (about 10 s), and returns without error if the
            // port never opens.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) { return; } }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
        }
    }
}
