/*
 * Drives DeviceManagement, EmployeeManagement and MigrationManagement end to end against the test
 * database: devices are registered and edited, commands queued and handed out, punches stored in
 * per-month tables made on first use, fingerprints and cards saved, device codes changed, and
 * punches copied into a second database. Every test builds its rows from a per-instance tag, so
 * each count filters on that tag's codes. CleanDatabase resets the schema once for the class.
 * TestDb's Run, Scalar and Table check with raw SQL what the library wrote. Keep wraps a test's
 * changes to a settings table in a using block.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;
using static eTimeMate.Tests.TestDb;

namespace eTimeMate.Tests.Library
{
    public class DevicesTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// Counts instances, so two instances created within the same tick range still get
        /// different tags.
        /// </summary>
        static int seq;
        /// <summary>
        /// Ticks are 100 ns units, so Ticks / 1000 % 1000000 counts 100 µs steps and wraps every
        /// 100 s; the sequence number is appended.
        /// </summary>
        readonly string tag = (DateTime.Now.Ticks / 1000 % 1000000).ToString() + (++seq);

        /// <summary>
        /// DeviceId "0" asks AddorEditDevice for an add. The default direction text contains a
        /// single backslash.
        /// </summary>
        static Hashtable Device(string id, string name, string serial, string ip, string direction = "System Direction(In\\Out Device)")
        {
            return new Hashtable { { "DeviceId", id }, { "DeviceFName", name + " gate" }, { "DeviceSName", name }, { "SerialNumber", serial }, { "DeviceDirection", direction },
                { "ConnectionType", "Tcp/IP" }, { "IpAddress", ip }, { "CommKey", "0" }, { "DeviceType", "Attendance" }, { "IsRealTime", "0" } };
        }

        /// <summary>
        /// With DeviceId removed, ImportDevice updates a device already registered under that name
        /// and serial and adds one otherwise, as the test below expects.
        /// </summary>
        static Hashtable Imported(string name, string serial)
        {
            Hashtable device = Device("0", name, serial, "127.0.0.9");
            device.Remove("DeviceId");
            return device;
        }

        /// <summary>
        /// Asserts the add succeeded, then returns the new id as a string, found by the short name.
        /// </summary>
        static string AddDevice(string name, string serial, string direction = "System Direction(In\\Out Device)")
        {
            Assert.Equal("Device Added Successfully.", new DeviceManagement().AddorEditDevice(Device("0", name, serial, "127.0.0.5", direction), "", ""));
            return new DeviceManagement().GetDeviceIdByDeviceSName(name);
        }

        /// <summary>
        /// Every value is a string, the way a downloaded punch arrives, and AttDirection copies
        /// Direction.
        /// </summary>
        static Hashtable Punch(string deviceId, string user, string logDate, string direction = "in")
        {
            return new Hashtable { { "DownloadDate", "2026-04-30 20:00:00" }, { "DeviceId", deviceId }, { "UserId", user }, { "LogDate", logDate },
                { "Direction", direction }, { "AttDirection", direction }, { "StatusCode", "0" }, { "WorkCode", "0" }, { "VerificationMode", "1" }, { "SMSFlag", "0" }, { "IsApproved", "1" } };
        }

        // Devices are added, edited, found by id, serial number and name, pinged, and deleted.
        [Fact]
        public void DevicesAreRegisteredEditedWatchedAndDeleted()
        {
            var devices = new DeviceManagement();
            string id1 = AddDevice("Gate" + tag, "SN" + tag), id2 = AddDevice("Dock" + tag, "SD" + tag);
            // Reusing a short name with a different serial is refused.
            Assert.Equal("Device Name is already exists", devices.AddorEditDevice(Device("0", "Gate" + tag, "SX" + tag, "127.0.0.6"), "", ""));
            // A short name made only of a space counts as empty.
            Assert.Equal("Please enter the DeviceSName.", devices.AddorEditDevice(Device("0", " ", "SY" + tag, "127.0.0.6"), "", ""));
            Hashtable edit = Device(id1, "Gate" + tag, "SN" + tag, "127.0.0.7", "In Device");
            // An edit passes the previous direction and a condition "DeviceId=<id>" alongside the
            // new values.
            Assert.Equal("Device Updated Successfully.", devices.AddorEditDevice(edit, "System Direction(In\\Out Device)", "DeviceId=" + id1));
            Device byId = devices.GetDeviceDetails(Convert.ToInt32(id1));
            Assert.Equal(("127.0.0.7", "In Device", "SN" + tag), (byId.IpAddress, byId.DeviceDirection, byId.SerialNumber));
            Assert.Equal("Dock" + tag, devices.GetDeviceDetailsbySerialNumber("SD" + tag).DeviceSName);
            Assert.Equal(id2, devices.GetDeviceDetailsByDeviceSName("Dock" + tag).DeviceId.ToString());
            // IsPushDeviceExists is true for a registered serial and false for an unknown one.
            Assert.True(devices.IsDeviceExists("SN" + tag) && devices.IsPushDeviceExists("SD" + tag) && !devices.IsPushDeviceExists("NO" + tag));

            devices.UpdateDeviceIPAddress(id2, "127.0.0.8");
            devices.UpdateDeviceLastPing("SD" + tag);
            devices.UpdatePushDeviceTransactionStamp("SD" + tag, "9001");
            devices.UpdatePushDeviceOPStamp("SD" + tag, "9002");
            devices.UpdateDeviceLastPingAndDeviceInfo("SD" + tag, "FW=1.2");
            // The same operation log is added twice; the count below expects one row.
            devices.AddDeviceOperationLogs(4, "2026-04-01 10:00:00", "SD" + tag);
            devices.AddDeviceOperationLogs(4, "2026-04-01 10:00:00", "SD" + tag);
            // The first four columns are joined with |; LastPing is checked apart against the
            // clock.
            DataRow row = Table("select IpAddress,TransactionStamp,OpStamp,DeviceInfo,LastPing from Devices where DeviceId=?", id2).Rows[0];
            Assert.Equal("127.0.0.8|9001|9002|FW=1.2", string.Join("|", row.ItemArray.Take(4)));
            Assert.True((DateTime.Now - Convert.ToDateTime(row["LastPing"])).TotalMinutes < 5);
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from DeviceOperationLogs where SerialNumber=?", "SD" + tag)));

            // Dock is already registered, so the import updates it; Yard is new, so it is added.
            Assert.Equal("Device Updated Successfully.", devices.ImportDevice(Imported("Dock" + tag, "SD" + tag)));
            Assert.Equal("Device Added Successfully.", devices.ImportDevice(Imported("Yard" + tag, "SI" + tag)));
            // The update by import replaced Dock's IP with the one Imported sets.
            Assert.Equal("127.0.0.9", devices.GetDeviceDetails(Convert.ToInt32(id2)).IpAddress);

            // With false, no employee is made for an unknown user. The punch is dated today, so it
            // lands in this month's table.
            devices.AddDeviceLogs(Punch(id1, "U" + tag, DateTime.Now.ToString("yyyy-MM-dd 08:00:00")), false);
            // A device that has punches is refused deletion with a message.
            Assert.Equal("Device Logs exists for this device, You can not delete", devices.DeleteDevice(Convert.ToInt32(id1)));
            Assert.Equal("Device Deleted Successfully.", devices.DeleteDevice(Convert.ToInt32(id2)));
            Assert.Equal("Device Deleted Successfully.", devices.DeleteDeviceBySerialNumber("SI" + tag));
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from Devices where SerialNumber in (?,?)", "SD" + tag, "SI" + tag)));
        }

        // Commands are queued one by one and in bulk, handed to the device while pending, and their
        // results recorded.
        [Fact]
        public void DeviceCommandsAreQueuedHandedOutAndCompleted()
        {
            var devices = new DeviceManagement();
            string serial = "CQ" + tag;
            // An ExecutionDate of 1900-01-01 marks a command not yet run.
            Assert.Equal("Device Command Added Successfully.", devices.AddDeviceCommand(new Hashtable { { "Title", "Reboot" }, { "DeviceCommand", "REBOOT" },
                { "SerialNumber", serial }, { "Status", "Pending" }, { "CreationDate", "2026-04-02 09:00:00" }, { "ExecutionDate", "1900-01-01" } }, ""));
            // Takes the same values as the hashtable above, positionally: title, command, serial,
            // status, creation and execution date.
            devices.InsertDeviceCommand("Clear", "CLEAR LOG", serial, "Pending", "2026-04-02 09:01:00", "1900-01-01");
            var bulk = new DataTable();
            foreach (string c in new[] { "Title", "DeviceCommand", "SerialNumber", "Status" }) bulk.Columns.Add(c, typeof(string));
            bulk.Columns.Add("CreationDate", typeof(DateTime)); bulk.Columns.Add("ExecutionDate", typeof(DateTime));
            bulk.Rows.Add("Upload User 7", "DATA UPDATE USERINFO PIN=7\tName=Asha", serial, "Pending", DateTime.Now, new DateTime(1900, 1, 1));
            // This row belongs to another serial and must not appear among this serial's pending
            // commands.
            bulk.Rows.Add("Upload User 8", "DATA UPDATE USERINFO PIN=8\tName=Ravi", "OTHER" + tag, "Pending", DateTime.Now, new DateTime(1900, 1, 1));
            // The map pairs each column with itself, so the DataTable's names must match
            // DeviceCommands columns.
            var map = new Hashtable(); foreach (DataColumn c in bulk.Columns) map.Add(c.ColumnName, c.ColumnName);
            devices.AddDeviceCommandBulkInsert(bulk, "DeviceCommands", map);

            DataTable pending = devices.GetDeviceCommandDataTable(serial);
            // Pending commands come back in the order they were added.
            Assert.Equal(new[] { "Reboot", "Clear", "Upload User 7" }, pending.Rows.Cast<DataRow>().Select(r => r["Title"].ToString()));
            string[] ids = pending.Rows.Cast<DataRow>().Select(r => r["DeviceCommandId"].ToString()).ToArray();
            // Each pending command is sent as "C:<id>:<command>" followed by a newline, and the
            // tab inside a command is kept.
            Assert.Equal("C:" + ids[0] + ":REBOOT\nC:" + ids[1] + ":CLEAR LOG\nC:" + ids[2] + ":DATA UPDATE USERINFO PIN=7\tName=Asha\n", devices.GetDeviceCommand(serial));
            // One command is marked Success, one Failed and one deleted, so nothing is left
            // pending and the text sent is empty.
            devices.UpdateDeviceCommandStatus(ids[0], "Success", serial, "0");
            devices.UpdateDeviceCommandStatusOnly(ids[1], "Failed", serial, "-1");
            devices.DeleteDeviceCommand(Convert.ToInt64(ids[2]));
            Assert.Equal("", devices.GetDeviceCommand(serial));
            // Status and ReturnValue are recorded per command in id order; the deleted command
            // leaves no row.
            Assert.Equal("Success:0,Failed:-1", Scalar("select group_concat(concat(Status,':',ReturnValue) order by DeviceCommandId) from DeviceCommands where SerialNumber=?", serial));
        }

        // Downloaded punches go to the month's table (made on first use) once each, and a
        // user unknown to the database becomes an employee; they can then be moved and deleted.
        [Fact]
        public void PunchesAreStoredInTheMonthTableAndCorrected()
        {
            var devices = new DeviceManagement();
            // Punches of July 2031 go to DeviceLogs_7_2031.
            string dev = AddDevice("Punch" + tag, "SP" + tag), user = "P" + tag, table = "DeviceLogs_7_2031";
            devices.AddDeviceLogs(Punch(dev, user, "2031-07-01 09:00:00"), 0);
            devices.AddDeviceLogs(Punch(dev, user, "2031-07-01 18:00:00", "out"), 0);
            // This repeats the previous punch exactly; the table keeps it once, as the two-entry
            // result shows.
            devices.AddDeviceLogs(Punch(dev, user, "2031-07-01 18:00:00", "out"), 0);
            Assert.Equal("09:00|in,18:00|out", Scalar("select group_concat(concat(date_format(LogDate,'%H:%i'),'|',AttDirection) order by LogDate) from " + table + " where UserId=?", user));
            // An unknown device user becomes a Working employee whose EmployeeCode equals the
            // device code.
            Assert.Equal("Working|" + user, Scalar("select concat(Status,'|',EmployeeCode) from Employees where EmployeeCodeInDevice=?", user));
            // The new employee gets exactly one EmployeesAudit row.
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from EmployeesAudit where EmployeeCodeInDevice=?", user)));
            // LastLogDownloadDate moves to the latest LogDate (18:00), not to the punch's
            // DownloadDate.
            Assert.Equal(new DateTime(2031, 7, 1, 18, 0, 0), Convert.ToDateTime(devices.GetDeviceDetails(Convert.ToInt32(dev)).LastLogDownloadDate));

            devices.AddDeviceLogs(Punch(dev, "Q" + tag, "2031-07-02 09:00:00"), false);
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from Employees where EmployeeCodeInDevice=?", "Q" + tag)));
            // The 09:00 July punch is moved to 1 August 09:05, leaving July with the 18:00 punch
            // and August with the moved one.
            devices.UpdateDeviceLogs(Punch(dev, user, "2031-08-01 09:05:00"), user, "2031-08-01 09:05:00", "2031-07-01 09:00:00");
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from " + table + " where UserId=?", user)));
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from DeviceLogs_8_2031 where UserId=?", user)));
            // The ESS punch is stored and then updated by user and log time to IsApproved "0".
            devices.AddESSDeviceLogs(Punch(dev, user, "2031-07-03 10:00:00"));
            devices.UpdateESSDeviceLogs(user, "2031-07-03 10:00:00", "0");
            Assert.Equal("0", Convert.ToString(Scalar("select IsApproved from " + table + " where UserId=? and LogDate='2031-07-03 10:00:00'", user)));
            // The condition with the July date range clears every punch of this user in July, the
            // ESS punch included.
            devices.DeleteDeviceLogs("DeviceLogs.UserId='" + user + "'", new DateTime(2031, 7, 1), new DateTime(2031, 7, 31));
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from " + table + " where UserId=?", user)));
        }

        // A push device's lines "DeviceId,DownloadDate,UserId,LogDate,Direction,AttDirection,WorkCode,StatusCode,VerificationMode"
        // land in the tables of their months, a missing month's table made on first use, a repeated
        // punch kept once; the device's transaction stamp and last download move.
        [Fact]
        public void PushPunchesLandOnceInTheTablesOfTheirMonths()
        {
            var devices = new DeviceManagement();
            string dev = AddDevice("Push" + tag, "SQ" + tag), a = "A" + tag, b = "B" + tag;
            // Three CRLF-separated lines: two June punches and one July punch for user a.
            string lines = dev + ",2032-06-30 20:00:00," + a + ",2032-06-01 09:00:00,in,in,0,0,1\r\n" + dev + ",2032-06-30 20:00:00," + b + ",2032-06-01 09:30:00,in,in,0,0,1\r\n"
                + dev + ",2032-07-01 20:00:00," + a + ",2032-07-01 18:00:00,out,out,0,0,1\r\n";
            // The download stamp uses dashes in its time part; it is stored as 08:00:00, as the
            // last assert shows.
            Assert.True(devices.AddPushDeviceLogs(new System.Text.StringBuilder(lines), "2032-07-01 20-00-00", dev, "5001"));
            // Sends only the first line again, with a new stamp; June must still hold a and b once
            // each.
            Assert.True(devices.AddPushDeviceLogs(new System.Text.StringBuilder(lines.Split('\n')[0]), "2032-07-02 08-00-00", dev, "5002"));
            Assert.Equal(a + "|09:00," + b + "|09:30", Scalar("select group_concat(concat(UserId,'|',date_format(LogDate,'%H:%i')) order by LogDate) from DeviceLogs_6_2032 where UserId in (?,?)", a, b));
            Assert.Equal(a + "|out", Scalar("select group_concat(concat(UserId,'|',AttDirection)) from DeviceLogs_7_2032 where UserId in (?,?)", a, b));
            // The transaction stamp and last download date come from the latest call.
            Assert.Equal("5002|2032-07-02 08:00:00", Scalar("select concat(TransactionStamp,'|',LastLogDownloadDate) from Devices where DeviceId=?", dev));
        }

        // A device saved without IsRealTime is read, checked and deleted by its serial number.
        [Fact]
        public void DeviceWithoutRealTimeFlagIsHandledBySerialNumber()
        {
            var devices = new DeviceManagement();
            Hashtable device = Device("0", "Bare" + tag, "SB" + tag, "127.0.0.5");
            // Without IsRealTime the device is saved and reads back with IsRealTime 0.
            device.Remove("IsRealTime");
            Assert.Equal("Device Added Successfully.", devices.AddorEditDevice(device, "", ""));
            Assert.Equal(0, devices.GetDeviceDetailsbySerialNumber("SB" + tag).IsRealTime);
            Assert.False(devices.IsDeviceLogsExistsBySerialNumber("SB" + tag));
            Assert.Equal("Device Deleted Successfully.", devices.DeleteDeviceBySerialNumber("SB" + tag));
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from Devices where SerialNumber=?", "SB" + tag)));
        }

        // Punches left in DeviceLogs move, field by field, into the tables of their months, made on
        // first use; a punch the month's table already has is dropped, and DeviceLogs is emptied.
        [Fact]
        public void PunchesMoveIntoTheTablesOfTheirMonths()
        {
            string user = "M" + tag;
            // DeviceId is fixed at 7; the ? placeholders fill the remaining fields in order.
            const string insert = "insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,Direction,AttDirection,AlternateAttDirection,StatusCode,WorkCode,Duration,Remarks,SMSFlag,VerificationMode,IsApproved) values(?,7,?,?,'in',?,?,'0','0',?,?,0,?,?)";
            // A full row, including a value with an apostrophe, that must reach the month table
            // unchanged.
            Run(insert, "2041-03-31 20:00:00", user, "2041-03-31 09:00:00", "in", "out", 30, "o'clock", "1", 1);
            // Two rows with the same user and LogDate but different DownloadDate: only the first
            // is kept, and its null Duration reads back as ''.
            Run(insert, "2041-05-01 20:00:00", user, "2041-05-01 18:00:00", "out", null, null, null, null, null);
            Run(insert, "2041-05-02 20:00:00", user, "2041-05-01 18:00:00", "out", null, null, null, null, null);
            new MigrationManagement().TransferLogstoMonthWiseTable();
            Assert.Equal("2041-03-31 20:00:00|7|09:00|in|in|out|30|o'clock|1|1", Scalar("select concat_ws('|',DownloadDate,DeviceId,date_format(LogDate,'%H:%i'),Direction,AttDirection,AlternateAttDirection,Duration,Remarks,VerificationMode,IsApproved) from DeviceLogs_3_2041 where UserId=?", user));
            Assert.Equal("2041-05-01 20:00:00|out|", Scalar("select group_concat(concat_ws('|',DownloadDate,AttDirection,ifnull(Duration,''))) from DeviceLogs_5_2041 where UserId=?", user));
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from DeviceLogs where UserId=?", user)));
            // No April punch exists, so no April table is made; information_schema holds the name
            // in lower case.
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from information_schema.tables where table_schema=database() and table_name='devicelogs_4_2041'")));
        }

        /// <summary>
        /// BioId -1 with an empty template stands for a user who has no fingerprint.
        /// </summary>
        static Hashtable Bio(string user, int deviceId, int bioId, string template)
        {
            return new Hashtable { { "EmployeeCodeInDevice", user }, { "EmployeeName", "" }, { "BioPassword", "" }, { "CardNumber", "0" }, { "BioVersion", "10" },
                { "BioId", bioId }, { "Bio", template }, { "Privilege", 0 }, { "DeviceId", deviceId } };
        }

        // A device's users come in as the service reads them: a new user becomes an employee, each
        // fingerprint is kept once, and a user with none is kept without one; the page reads them back.
        [Fact]
        public void UsersAndFingerprintsReadFromADeviceAreStored()
        {
            var devices = new DeviceManagement();
            string user = "B" + tag, bare = "C" + tag;
            // Two templates, a repeat of id 1, and a user without a fingerprint are read in the
            // order the service reads them.
            foreach (Hashtable bio in new[] { Bio(user, 7, 0, "TPL-A"), Bio(user, 7, 1, "TPL-B"), Bio(user, 7, 1, "TPL-B"), Bio(bare, 7, -1, "") })
                devices.AddEmployeeBioForWeb(bio);
            // The employee is flagged as added from the service, and exactly one Employees row
            // exists.
            Assert.Equal("1|1", Scalar("select concat(EmployeeAddedFromService,'|',count(*)) from Employees where EmployeeCodeInDevice=?", user));
            // One EmployeesBio row per user and device, although the user has two templates.
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from EmployeesBio where EmployeeCodeInDevice=? and DeviceId=7", user)));
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from UsersFP where EmployeeCodeInDevice=?", bare)));
            string ids = "", templates = "";
            new EmployeeManagement().GetEmployeeTemplates(user, ref ids, ref templates);
            // Ids and templates are each followed by $; every template also ends with a newline,
            // and the repeated id 1 appears once.
            Assert.Equal(("0$1$", "TPL-A$" + Environment.NewLine + "TPL-B$" + Environment.NewLine), (ids, templates));
        }

        // Backups replace a template of the same id and drop a pending one; the sensor, card and push
        // forms add a row or update the one there; push users are kept per device.
        [Fact]
        public void TemplatesCardsAndPushUsersReplaceTheirOwnRows()
        {
            var devices = new DeviceManagement();
            string user = "T" + tag, card = "K" + tag, push = "H" + tag, dev = AddDevice("Bio" + tag, "SB" + tag);
            // The card is saved before the user has any bio rows.
            devices.AddEmployeeCardDetails(user, "111");
            devices.AddEmployeeBio(Bio(user, 7, 0, "OLD"));
            // The same BioId on the same device replaces OLD with NEW rather than adding a row.
            devices.AddEmployeeBio(Bio(user, 7, 0, "NEW"));
            devices.AddEmployeeBio(Bio(user, 7, 1, "TWO"));
            Assert.Equal("0:NEW,1:TWO", Scalar("select group_concat(concat(BioId,':',Bio) order by BioId) from EmployeesBio where EmployeeCodeInDevice=?", user));
            // The bio carried an empty name, so the new employee is named after the device code.
            Assert.Equal(user, Scalar("select EmployeeName from Employees where EmployeeCodeInDevice=?", user));
            // A second sensor read of finger 2 replaces the first, leaving S2.
            devices.AddEmployeeFingerPrintFromSensor(user, "10", "2", "S1");
            devices.AddEmployeeFingerPrintFromSensor(user, "10", "2", "S2");
            Assert.Equal("S2", Scalar("select group_concat(Bio) from EmployeesBio where EmployeeCodeInDevice=? and BioId=2", user));

            devices.AddEmployeeCardDetails(card, "222");
            devices.AddEmployeeCardDetails(card, "333");
            // The password and card are written together with the issue count 2 into the same
            // single row.
            devices.AddEmployeeBioPasswordandCardDetails(card, "9", "444", "2");
            Assert.Equal("444", new EmployeeManagement().getRFID(card));
            // A user with no card gets an empty string.
            Assert.Equal("", new EmployeeManagement().getRFID("none" + tag));
            Assert.Equal("9|2|1", Scalar("select concat(BioPassword,'|',RFIDIssuedNoOfTimes,'|',count(*)) from EmployeesBio where EmployeeCodeInDevice=?", card));

            // The same push device sends the user twice: EmployeesBio takes the new name, while
            // Employees keeps the name the user was first added with.
            foreach (string name in new[] { "Old name", "New name" })
                devices.AddPushEmployeeBioBasicInformation(new Hashtable { { "EmployeeCodeInDevice", push }, { "EmployeeName", name }, { "Privilege", 0 }, { "BioPassword", "" }, { "CardNumber", "5" }, { "DeviceId", dev } });
            // A slave device (id 99) gets its own row for the same user.
            devices.AddSlaveDevicePushEmployeeBioBasicInformation(new Hashtable { { "EmployeeCodeInDevice", push }, { "EmployeeName", "Slave" }, { "DeviceId", 99 } });
            Assert.Equal("New name,Slave", Scalar("select group_concat(EmployeeName order by DeviceId) from EmployeesBio where EmployeeCodeInDevice=?", push));
            Assert.Equal("Old name", Scalar("select EmployeeName from Employees where EmployeeCodeInDevice=?", push));
            // Two templates with the same FID 3 leave only F2.
            foreach (string t in new[] { "F1", "F2" })
                devices.AddPushEmployeeBioFingerPrintInformation(new Hashtable { { "EmployeeCodeInDevice", push }, { "BioVersion", "10" }, { "FID", 3 }, { "FingerPrint", t }, { "DeviceId", dev } });
            // A Face template is kept apart from fingerprints and read back by
            // GetEmployeeTemplatesFace.
            devices.AddPushEmployeeBioFaceInformation(new Hashtable { { "EmployeeCodeInDevice", push }, { "BioVersion", "7" }, { "FID", 50 }, { "FingerPrint", "FACE" }, { "DeviceId", dev }, { "BioType", "Face" } });
            string ids = "", fps = "", faceIds = "", faces = "";
            new EmployeeManagement().GetEmployeeTemplates(push, ref ids, ref fps);
            new EmployeeManagement().GetEmployeeTemplatesFace(push, ref faceIds, ref faces);
            Assert.Equal("3$|F2$|50$|FACE$", string.Join("|", ids, fps.Trim(), faceIds, faces.Trim()));
        }

        // A changed device code follows the user's bio rows, templates and this month's punches;
        // a user is queued for upload to the company's devices when the setting says so; deletes
        // take a user's rows off one device or all.
        [Fact]
        public void DeviceCodeChangesUploadsAndDeletesFollowTheUser()
        {
            var devices = new DeviceManagement();
            string dev = AddDevice("Up" + tag, "SU" + tag), old = "O" + tag, now = "N" + tag;
            devices.AddEmployeeBioForWeb(Bio(old, 7, 0, "T0"));
            // A punch today under the old code, so it lands in this month's table.
            devices.AddDeviceLogs(Punch(dev, old, DateTime.Now.ToString("yyyy-MM-dd 07:00:00")), 0);
            new EmployeeManagement().UpdateEmployeeDeviceCode(old, now);
            // The old code is replaced in the bio rows, the templates and this month's punches;
            // the table name comes from "M_yyyy", e.g. DeviceLogs_4_2026.
            Assert.Equal("1|1|1", Scalar("select concat((select count(*) from EmployeesBio where EmployeeCodeInDevice=?),'|',(select count(*) from UsersFP where EmployeeCodeInDevice=?),'|',(select count(*) from DeviceLogs_" + DateTime.Now.ToString("M_yyyy") + " where UserId=?))", now, now, now));

            devices.AddEmployeeCardDetails(now, "777");
            // The employee and the device are put in company 1 so that the device counts among the
            // employee's company's devices.
            Run("update Employees set EmployeeCodeInDevice=?, CompanyId=1 where EmployeeCodeInDevice=?", now, old);
            Run("update Devices set CompanyId=1 where DeviceId=?", dev);
            int employeeId = Convert.ToInt32(Scalar("select EmployeeId from Employees where EmployeeCodeInDevice=?", now));
            using (Keep("MasterSettings"))
            {
                // The assert below expects one command in all, so this call, made before the
                // setting is switched on, queues none.
                new EmployeeManagement().AddEmployeeInDevice(employeeId);
                Run("update MasterSettings set IsAddUserInDevice=1");
                new EmployeeManagement().AddEmployeeInDevice(employeeId);
            }
            // The upload command carries the device code, the name (the old code, given when the
            // employee was made from a bio) and the card, separated by tabs.
            Assert.Equal("DATA UPDATE USERINFO PIN=" + now + "\tName=" + old + "\tCard=777", Scalar("select group_concat(DeviceCommand) from DeviceCommands where SerialNumber=?", "SU" + tag));

            devices.AddEmployeeBioForWeb(Bio(now, 8, 1, "T1"));
            // Only device 7's rows go: device 8's bio row and its one template remain.
            devices.DeleteEmployeeBioUserFpsByEmployeeCodeInDevice(now, "7");
            Assert.Equal("8|1", Scalar("select concat(group_concat(DeviceId),'|',(select count(*) from UsersFP where EmployeeCodeInDevice=?)) from EmployeesBio where EmployeeCodeInDevice=?", now, now));
            // With no device given, every bio row of the user is removed.
            devices.DeleteEmployeeBioUserFpsByEmpCodeInDevice(now);
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from EmployeesBio where EmployeeCodeInDevice=?", now)));
        }

        // With the export on, each punch is copied once into the mapped table of the second database
        // (SQL Server settings, reached through OleDb), codes padded and directions renamed.
        [Fact]
        public void PunchesAreCopiedToTheParallelDatabase()
        {
            // The target table lives in the second database, under a name unique to this instance.
            string table = Parallel + ".Punch" + tag;
            Run("create table " + table + "(EmpCode varchar(20), PunchDate datetime, PunchTime varchar(8), PunchAt datetime, Terminal varchar(50), TerminalId varchar(10), Dir varchar(5), Downloaded datetime, Site varchar(10))");
            var devices = new DeviceManagement();
            using (Keep("ParallelDatabaseExportDetails"))
            {
                // The export is still off, so this punch must not be copied; only two rows appear
                // at the end.
                devices.InsertParallelDatabaseLogs("41", "2042-01-05 09:15:00", "", "in", "0", "7", "Gate");
                // Server, database, user and password are bound in that order, from
                // TestDb.Settings and Parallel.
                Run("update ParallelDatabaseExportDetails set IsParallelDatabaseExport=1, DatabaseType='SQL Server', Authentication='SQL Server Authentication', DatabaseServer=?, DatabaseName=?, UserName=?, DatabasePassword=?, "
                    + "TableNameMappedField=?, EmployeeCodeMappedField='EmpCode', IsEmployeeCodePrefix=1, EmployeeCodeLength='5', EmployeeCodePrefixText='0', LogDateMappedField='PunchDate', LogDateFormat='', LogTimeMappedField='PunchTime', LogTimeFormat='HH:mm', "
                    + "LogDateTimeMappedField='PunchAt', LogDateTimeFormat='', DeviceNameMappedField='Terminal', DeviceIdMappedField='TerminalId', DeviceIdPrefixText='0', DeviceIdPrefixLength=3, PunchDirectionMappedField='Dir', PunchDirectionInName='IN', PunchDirectionOutName='OUT', "
                    + "DownloadDateMappedField='Downloaded', DownloadDateFormat='', ReservedField1MappedField='Site', ReservedField1MappedFieldValue='HQ', IsEmpDeviceCodeUnique=1, IsLogDateTimeUnique=1, "
                    + "RFIDMappedField='', RFIDIssueNoMappedField='', RFIDNoWithIssueNoMappedField='', WorkCodeMappedField='', ReservedField2MappedField='', ReservedField3MappedField=''", Settings[2], Parallel, Settings[5], Settings[6], "Punch" + tag);
                // The same punch is sent twice; with both uniqueness flags set, it is copied once.
                devices.InsertParallelDatabaseLogs("41", "2042-01-05 09:15:00", "", "in", "0", "7", "Gate");
                devices.InsertParallelDatabaseLogs("41", "2042-01-05 09:15:00", "", "in", "0", "7", "Gate");
                devices.InsertParallelDatabaseLogs("42", "2042-01-05 18:40:00", "", "out", "0", "12", "Dock");
            }
            // Codes are padded with '0' to 5 characters (41 → 00041) and device ids to 3 (7 → 007,
            // 12 → 012). in and out become IN and OUT, PunchDate keeps only the date, PunchTime is
            // HH:mm, and Site is the fixed value HQ.
            Assert.Equal("00041|2042-01-05 00:00:00|09:15|2042-01-05 09:15:00|Gate|007|IN|HQ,00042|2042-01-05 00:00:00|18:40|2042-01-05 18:40:00|Dock|012|OUT|HQ",
                Scalar("select group_concat(concat_ws('|',EmpCode,PunchDate,PunchTime,PunchAt,Terminal,TerminalId,Dir,Site) order by PunchAt) from " + table));
            // The empty download date was passed, and Downloaded is expected to be the current
            // time.
            Assert.True((DateTime.Now - Convert.ToDateTime(Scalar("select max(Downloaded) from " + table))).TotalMinutes < 5);
        }
    }
}
