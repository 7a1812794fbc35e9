/*
 * Runs the data-access classes against the MariaDB test database, on the SQL paths the jobs use:
 * holiday add and read-back, grid row limits, joined list names, # inside values, bulk command
 * inserts, monthly punch tables made on demand, dropped duplicate punches, and backup and shrink.
 * Each class takes CleanDatabase, so it starts from the seeded schema. Each class joins the
 * Database collection, so classes that share the one static connection run one at a time. Unique
 * supplies fresh codes and far-off months, so tests within a class don't trip over each other's
 * rows.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Database
{
    // These run against the MariaDB that `bash db/mariadb start` starts. The library shares one static
    // connection, so every database test class joins this collection and they run one at a time.
    [CollectionDefinition("Database")]
    public class DatabaseCollection { }

    /// <summary>
    /// Code returns the prefix followed by the first 8 hex digits of a new Guid, e.g. "S" plus 8
    /// characters.
    /// </summary>
    static class Unique
    {
        /// <summary>
        /// Random is not thread-safe, so Month locks on this shared instance. The year falls in
        /// 2100–2899 and the day is always the 4th.
        /// </summary>
        static readonly Random random = new Random();
        public static string Code(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }
        // A month of a far year whose monthly tables don't exist yet.
        public static DateTime Month() { lock (random) return new DateTime(2100 + random.Next(800), 1 + random.Next(12), 4); }
    }

    [Collection("Database")]
    public class HolidayJobTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// HolidayId 0 makes AddorEditHoliday add a row. Company 1 and group code General are
        /// fixed, so every holiday built here lands in the same group.
        /// </summary>
        static Hashtable Holiday(string name, string date)
        {
            return new Hashtable { { "HolidayId", 0 }, { "HolidayName", name }, { "HolidayDate", date }, { "HolidayType", "Regular" },
                { "CompanyId", 1 }, { "Description", "Plant closed" }, { "RecordStatus", 1 }, { "HolidayGroupCode", "General" } };
        }

        [Fact]
        public void AddsTwoHolidaysReadsBothBackAndRefusesTheSameNameOnTheSameDay()
        {
            var holidays = new HolidayManagement();
            string name = Unique.Code("Harvest ");
            // AddorEditHoliday reports its outcome as message text, and the tests compare the
            // whole message.
            Assert.Equal("Holiday Added Successfully.", holidays.AddorEditHoliday(Holiday(name, "2031-03-10"), ""));
            Assert.Equal("Holiday Added Successfully.", holidays.AddorEditHoliday(Holiday(name + " Eve", "2031-03-09"), ""));

            // The add returns no id, so each holiday's id is looked up by its unique name.
            Holiday first = holidays.GetHolidayDetails(holidays.eTime_ExecuteScalarInt("select HolidayId from Holidays where HolidayName='" + name + "'"));
            Holiday second = holidays.GetHolidayDetails(holidays.eTime_ExecuteScalarInt("select HolidayId from Holidays where HolidayName='" + name + " Eve'"));
            Assert.Equal(new DateTime(2031, 3, 10), Convert.ToDateTime(first.HolidayDate));
            Assert.Equal("Plant closed", first.Description);
            Assert.Equal(name + " Eve", second.HolidayName);
            // Both holidays carried group code General, so they must resolve to the same positive
            // group id.
            Assert.True(second.HolidayGroupId > 0 && second.HolidayGroupId == first.HolidayGroupId);
            Assert.Equal(new DateTime(2031, 3, 9), Convert.ToDateTime(second.HolidayDate));

            // Adding the same name for the same company again is refused with a message; nothing
            // is thrown.
            Assert.Equal("Holiday Name is already exists for this company.", holidays.AddorEditHoliday(Holiday(name, "2031-03-10"), ""));
        }
    }

    // What SQL Server takes and MariaDB doesn't, on the paths the jobs use.
    [Collection("Database")]
    public class SqlServerRuleTests : IClassFixture<CleanDatabase>
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own DeviceManagement.
        /// </summary>
        readonly DeviceManagement devices = new DeviceManagement();

        /// <summary>
        /// Builds a punch on device 1. LogDate is formatted to whole seconds, and IsApproved is 1.
        /// </summary>
        static Hashtable Punch(string user, DateTime at)
        {
            return new Hashtable { { "DeviceId", 1 }, { "DownloadDate", "2031-01-01 00:00:00" }, { "UserId", user }, { "LogDate", at.ToString("yyyy-MM-dd HH:mm:ss") },
                { "Direction", "in" }, { "AttDirection", "in" }, { "WorkCode", "0" }, { "VerificationMode", "FP" }, { "IsApproved", 1 } };
        }

        /// <summary>
        /// Reads a single count through the library's own scalar path.
        /// </summary>
        int Count(string sql) { return devices.eTime_ExecuteScalarInt(sql); }

        [Fact]
        public void SelectTopLimitsTheDeviceGridToMaxRecords()
        {
            string serial = Unique.Code("S");
            // The two devices get serials suffixed a and b, so the serials differ while sharing
            // one fresh code.
            devices.eTime_ExecuteNonQuery("insert into Devices(DeviceFName,DeviceSName,SerialNumber) values('Gate A','GA','" + serial + "a')");
            devices.eTime_ExecuteNonQuery("insert into Devices(DeviceFName,DeviceSName,SerialNumber) values('Gate B','GB','" + serial + "b')");
            var grid = new DataGridManagement();
            // A maximum of 1 returns exactly one row. A maximum of 0 applies no limit, so at least
            // the two devices just added come back.
            Assert.Single(grid.getDataGridRecordsWithMaxRecords("Device", "", 1).Rows);
            Assert.True(grid.getDataGridRecordsWithMaxRecords("Device", "", 0).Rows.Count >= 2);
        }

        [Fact]
        public void PlusJoinsEmployeeNameAndCodeInTheEmployeeList()
        {
            string code = Unique.Code("E");
            devices.eTime_ExecuteNonQuery("insert into Employees(EmployeeName,EmployeeCode,EmployeeCodeInDevice,RecordStatus) values('Asha Rao','" + code + "','" + code + "',1)");
            // The list's Name column is expected to join name and code with a hyphen, e.g. "Asha
            // Rao-E1a2b3c4d", and to match exactly one row.
            Assert.Single(new ListManagement().GetItems_ListBox_Employees().Select("Name='Asha Rao-" + code + "'"));
        }

        [Fact]
        public void HashInsideAValueIsStoredAsHashAndBulkRowsAreWritten()
        {
            string serial = Unique.Code("S");
            // The # inside DeviceCommand must be stored as a literal character, as the exact-match
            // Select below checks.
            devices.AddDeviceCommand(new Hashtable { { "Title", "Add user" }, { "DeviceCommand", "DATA USER PIN=7#Name=Asha" }, { "SerialNumber", serial },
                { "Status", "Pending" }, { "CreationDate", "2031-01-01 08:00:00" } }, "");
            var rows = new DataTable();
            // The short column names T, C, S and P are mapped to DeviceCommands columns by the
            // hashtable passed to the bulk insert.
            rows.Columns.Add("T"); rows.Columns.Add("C"); rows.Columns.Add("S"); rows.Columns.Add("P");
            rows.Rows.Add("Bulk 1", "CHECK", serial, "Pending");
            rows.Rows.Add("Bulk 2", "INFO", serial, "Pending");
            devices.AddDeviceCommandBulkInsert(rows, "DeviceCommands", new Hashtable { { "T", "Title" }, { "C", "DeviceCommand" }, { "S", "SerialNumber" }, { "P", "Status" } });

            DataTable pending = devices.GetDeviceCommandDataTable(serial);
            Assert.Single(pending.Select("DeviceCommand='DATA USER PIN=7#Name=Asha'"));
            // One single add plus two bulk rows, all Pending under the same serial, make 3.
            Assert.Equal(3, pending.Rows.Count);
        }

        [Fact]
        public void MissingMonthlyTableIsCreatedAndThePunchStoredWhileTheEmployeeReaderIsOpen()
        {
            string user = Unique.Code("U");
            // A fresh far month means DeviceLogs_<month>_<year> does not exist until this punch
            // creates it.
            DateTime day = Unique.Month();
            devices.AddDeviceLogs(Punch(user, day.AddHours(9)), 0);
            // The month in the table name is not zero-padded, e.g. DeviceLogs_3_2450.
            Assert.Equal(1, Count("select count(*) from DeviceLogs_" + day.Month + "_" + day.Year + " where UserId='" + user + "'"));
            // The new employee's audit row is written while the reader over that employee is open.
            Assert.Equal(1, Count("select count(*) from EmployeesAudit where EmployeeCodeInDevice='" + user + "'"));
        }

        [Fact]
        public void DuplicatePunchInAnIgnoreDupKeyTableIsDroppedSilently()
        {
            string user = Unique.Code("U");
            DateTime day = Unique.Month();
            // The name uses the dbo. schema prefix as written for SQL Server.
            string table = "dbo.DeviceLogs_" + day.Month + "_" + day.Year;
            devices.AddDeviceLogs(Punch(user, day.AddHours(9)), 0);
            // This raw insert repeats the same user and log time; it must not throw, and the count
            // below must stay at 1.
            devices.eTime_ExecuteNonQuery("Insert into " + table + "(DeviceId,DownloadDate,UserId,LogDate,Direction,AttDirection) Values('1','2031-01-01','"
                + user + "','" + day.AddHours(9).ToString("yyyy-MM-dd HH:mm:ss") + "','in','in')");
            Assert.Equal(1, Count("select count(*) from " + table + " where UserId='" + user + "'"));
        }

        [Fact]
        public void BackupWritesTheDatabaseToTheFileAndShrinkIsAccepted()
        {
            // Each run writes to a uniquely named temp file.
            string path = Path.Combine(Path.GetTempPath(), Unique.Code("backup") + ".sql");
            var settings = new DatabaseSettingsManagement();
            settings.BackupSQLServerDatabase(path);
            settings.ShrinkDatabase();
            // The file is read and deleted before the asserts, so a failing assert doesn't leave
            // the dump behind.
            string dump = File.ReadAllText(path);
            File.Delete(path);
            Assert.Contains("CREATE TABLE `holidays`", dump);
            // The dump must hold both table definitions and data rows; here the expected row is a
            // devices row with id 5.
            Assert.Contains("INSERT INTO `devices` VALUES (5,", dump);
        }
    }
}
