using System;
using System.IO;
using System.Linq;
using Xunit;

namespace eTimeMate.Tests.Service
{
    // The bio-sync and resend jobs of a started service's tick. Their switches, intervals and
    // last runs are not on page 002's save, so they are set here by SQL and put back off.
    [Collection("Database")]
    public class SyncTests : IClassFixture<CleanDatabase>
    {
        [Fact]
        public void TickSyncsUsersCardsAndFingerprintsFromEveryDevice()
        {
            // Codes 7602 and 7603 must be absent beforehand, so their Employees rows can only come
            // from this tick's sync.
            TestDb.Run("delete from Employees where EmployeeCodeInDevice in ('7602', '7603')");
            DeviceJobs.AddEmployee("7601", "Leela Menon");
            // The first device has two users; only 7601 has fingerprint templates, for fingers 0
            // and 6.
            string a = UsersDevice("127.0.0.61", "Sync61", "4321", "CommKey=4321", new[] { "7601,Leela M,,0,1,5551", "7602,New Hire,,0,1,5552" }, "7601,0,1,TPL-7601-0", "7601,6,1,TPL-7601-6");
            // The second device uses key 0 and an options file with IsTFTMachine=0.
            string b = UsersDevice("127.0.0.62", "Sync62", "0", "CommKey=0\nIsTFTMachine=0", new[] { "7603,Old Style,,0,1,5553" }, "7603,1,1,TPL-7603-1");
            // No folder is written for this address, so the tick cannot reach it.
            string c = DeviceJobs.AddDevice("Sync63", "127.0.0.63");
            // The unreachable device sits between the two reachable ones, so the assertions also
            // show that one failed device does not stop the others.
            string[] log = Sync(30, a + "," + c + "," + b + ",");

            Assert.Contains(log, m => m.Contains("Sync63 Unable to connect."));
            // 7601 keeps the name it was added with, not the shortened name the device holds,
            // while 7602 and 7603 take their names from the device.
            Assert.Equal(new[] { "7601 5551 Leela Menon", "7602 5552 New Hire", "7603 5553 Old Style" },
                TestDb.Lines(TestDb.Table("select b.EmployeeCodeInDevice, b.CardNumber, e.EmployeeName from EmployeesBio b join Employees e on e.EmployeeCodeInDevice = b.EmployeeCodeInDevice where b.EmployeeCodeInDevice like '760%' order by 1")));
            // Ordered by code, then finger index; 7602 has no templates, so it gets no UsersFP
            // row.
            Assert.Equal(new[] { "7601 0 TPL-7601-0", "7601 6 TPL-7601-6", "7603 1 TPL-7603-1" },
                TestDb.Lines(TestDb.Table("select EmployeeCodeInDevice, FID, FingerPrint from UsersFP where EmployeeCodeInDevice like '760%' order by 1, 2")));
        }

        [Fact]
        public void SyncRunsAgainOnlyAfterItsInterval()
        {
            string id = UsersDevice("127.0.0.64", "Sync64", "0", "", new[] { "7641,Nisha Pillai,,0,1,5641" });
            // The last run is set to yesterday, so the job is due on this first tick.
            Assert.Contains(Sync(1, id + ","), m => m.Contains("Sync64 Users Downloaded Completed."));
            Assert.True(DateTime.Now - Convert.ToDateTime(new ralroNor.Data_Access_Layler.SettingsManagement().GetDataCollectorServiceDetails().SyncEmpBioLastRun) < TimeSpan.FromMinutes(1));
            // With due false, the last run stamped a moment ago stays in place, so within the
            // interval the job does not even start.
            Assert.DoesNotContain(Sync(1, id + ",", false), m => m.Contains("SyncEmployeeBio Started."));
        }

        [Fact]
        public void TickQueuesACheckForTheDevicesThatPingedInTheLastTwoDays()
        {
            DeviceJobs.AddDevice("Push71", "127.0.0.71");
            DeviceJobs.AddDevice("Push72", "127.0.0.72");
            DeviceJobs.AddDevice("Push73", "127.0.0.73");
            // Push71 pinged one day ago, Push72 five days ago, and Push73 never, so only Push71 is
            // within the last two days.
            TestDb.Run("update Devices set LastPing=? where DeviceSName='Push71'", DateTime.Now.AddDays(-1));
            TestDb.Run("update Devices set LastPing=? where DeviceSName='Push72'", DateTime.Now.AddDays(-5));
            // Commands left over from earlier runs would otherwise appear in the assertion below.
            TestDb.Run("delete from DeviceCommands where SerialNumber like 'Push7%'");
            // A last run three days back with a 00:00 slot makes the reset job due.
            TestDb.Run("update DataCollectorService set IsResetCommand=1, ResetCommandScheduleTime='00:00', ResetCommandLastRun=?", DateTime.Now.AddDays(-3));
            DeviceJobs.Tick(s => { });
            // This is not in a finally block, so a throwing tick leaves the reset job switched on.
            TestDb.Run("update DataCollectorService set IsResetCommand=0");

            Assert.Equal(new[] { "Push71 CHECK Pending Reset Transaction Stamp for Device-Push71" },
                TestDb.Lines(TestDb.Table("select SerialNumber, DeviceCommand, Status, Title from DeviceCommands where SerialNumber like 'Push7%'")));
            // The job stamps its last run with the time of the tick.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(new ralroNor.Data_Access_Layler.SettingsManagement().GetDataCollectorServiceDetails().ResetCommandLastRun).Date);
        }

        // One tick with the bio sync due (last run yesterday, unless due is false) over the devices.
        static string[] Sync(int interval, string deviceIds, bool due = true)
        {
            TestDb.Run("update DataCollectorService set SyncEmployeeBio=1, SyncEmpInterval=?", interval);
            // A last run one day back makes the job due for the interval that is passed in.
            if (due) { TestDb.Run("update DataCollectorService set SyncEmpBioLastRun=?", DateTime.Now.AddDays(-1)); }
            try { return DeviceJobs.Tick(s => s.CheckedDeviceIds = deviceIds); }
            finally { TestDb.Run("update DataCollectorService set SyncEmployeeBio=0"); }
        }

        // A stand-in device with users (and fingerprint templates) whose communication key is key.
        static string UsersDevice(string ip, string name, string key, string options, string[] users, params string[] templates)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn", ip + "_4370");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "users.csv"), "EnrollNumber,Name,Password,Privilege,Enabled,CardNumber\n" + string.Join("\n", users) + "\n");
            // With no templates, the file holds only its header and an empty line.
            File.WriteAllText(Path.Combine(folder, "templates.csv"), "EnrollNumber,FingerIndex,Flag,Template\n" + string.Join("\n", templates) + "\n");
            File.WriteAllText(Path.Combine(folder, "options.txt"), options + "\n");
            // The enroll number is the first CSV field of each user line.
            foreach (string user in users) { TestDb.Run("delete from EmployeesBio where EmployeeCodeInDevice=?; delete from UsersFP where EmployeeCodeInDevice=?", user.Split(',')[0], user.Split(',')[0]); }
            string id = DeviceJobs.AddDevice(name, ip);
            // The key is set after AddDevice because that call takes only a name and an address.
            TestDb.Run("update Devices set CommKey=? where DeviceId=?", key, id);
            return id;
        }
    }
}
