using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Service
{
    [Collection("Database")]
    public class ServiceTickTests : IClassFixture<CleanDatabase>
    {
        // One tick of the started service, with device-log collection due: the stand-in device at
        // 127.0.0.21 (files written here) is read into DeviceLogs from its last download on; the
        // device at 127.0.0.22 has no files, is reported as not connected, and the tick goes on. The
        // device's last download becomes its newest punch, though the device lists it before the last.
        [Fact]
        public void TickReadsTheConnectedDevicesPunchesIntoDeviceLogs()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStandIn", "127.0.0.21_4370");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "punches.csv"), "EnrollNumber,LogDate,VerifyMode,InOutMode,WorkCode\n"
                + "7301,2026-02-10 07:30:00,1,0,0\n7301,2026-02-10 09:01:15,1,0,0\n7302,2026-02-10 09:12:40,1,0,0\n"
                + "7301,2026-02-10 18:05:02,1,1,0\n7302,2026-02-10 17:58:31,1,1,0\n");
            DeviceJobs.AddEmployee("7301", "Asha Rao");
            DeviceJobs.AddEmployee("7302", "Vikram Shah");
            string deviceId = DeviceJobs.AddDevice("TickDev1", "127.0.0.21");
            string deviceId2 = DeviceJobs.AddDevice("TickDev2", "127.0.0.22");
            new DeviceManagement().UpdateDeviceLastLogDownloadDate(deviceId, "2026-02-10 08:00:00");
            SettingsManagement settings = new SettingsManagement();
            settings.UpdateSettingsScaler("DataCollectorService", "IsCollectDeviceLogs", "1");
            settings.UpdateSettingsScaler("DataCollectorService", "DeviceLogsInterval", "1");
            settings.UpdateSettingsScaler("DataCollectorService", "DeviceLogsLastRun", "2016-04-01");
            settings.UpdateSettingsScaler("DataCollectorService", "CheckedDeviceIds", deviceId2 + "," + deviceId + ",");
            string[] messages = Messaging.Tick();
            // An empty last run counts as long ago, so the next tick collects again.
            settings.UpdateSettingsScaler("DataCollectorService", "DeviceLogsLastRun", "");
            string[] again = Messaging.Tick();
            settings.UpdateSettingsScaler("DataCollectorService", "IsCollectDeviceLogs", "0");

            Assert.Contains(messages, m => m.Contains("TickDev2 Unable to connect."));
            Assert.Contains(messages, m => m.Contains("TickDev1 4 new logs stored."));
            Assert.DoesNotContain(messages, m => m.Contains("Error"));
            Assert.Contains(again, m => m.Contains("TickDev2 Unable to connect."));
            DataRow[] logs = new DataGridManagement().getDataGridRecords("DeviceLog", "LogDate between #2026-02-10 00:00# and #2026-02-10 23:59:59#", "2026-02-10", "2026-02-10")
                .Select("DeviceId=" + deviceId, "LogDate");
            Assert.Equal(new[] { "7301", "7302", "7302", "7301" }, logs.Select(r => r["EmployeeCode"].ToString()).ToArray());
            Assert.Equal(new[] { "in", "in", "out", "out" }, logs.Select(r => r["AttDirection"].ToString()).ToArray());
            Assert.Equal(new DateTime(2026, 2, 10, 18, 5, 2), Convert.ToDateTime(new DeviceManagement().GetDeviceDetails(Convert.ToInt32(deviceId)).LastLogDownloadDate));
        }
    }
}
