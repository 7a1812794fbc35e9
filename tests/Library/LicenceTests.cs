using System;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Xunit;

namespace eTimeMate.Tests.Library
{
    // The licence check is tested from behind: no key means a trial, and an expired trial or a key
    // that is not this installation's is refused. No passing key is made here.
    public class LicenceTests : IClassFixture<CleanDatabase>, IDisposable
    {
        // The value TrialDate holds before first use (LoginManagement.Upgrade86to87AndLicence.cs).
        const string FirstUse = "Haxs4CNuKCY=";
        readonly string sfx = "LIC" + TestDb.Unique();

        public void Dispose()
        {
            eTimeMate.DatabaseGlobal.IsWebApplication = false;
            TestDb.Run("update MasterSettings set TrialDate=?, LiecenceKey='', PyrollLicenseKey=''", FirstUse);
            TestDb.Run("delete from Employees where EmployeeCode like ?", sfx + "%");
            TestDb.Run("delete from Devices where DeviceSName like ?", sfx + "%");
        }

        static MasterDetail Check(string trialDate, string key, string payrollKey)
        {
            TestDb.Run("update MasterSettings set TrialDate=?, LiecenceKey=?, PyrollLicenseKey=?", trialDate, key, payrollKey);
            MasterDetail detail = new MasterDetail();
            new LoginManagement().CheckLicenseKey(ref detail);
            return detail;
        }

        void AddEmployees(int count, string status, int recordStatus)
        {
            TestDb.Run("insert into Employees(EmployeeCode, Status, RecordStatus) select concat(?, seq), ?, ? from seq_1_to_" + count, sfx + status + recordStatus, status, recordStatus);
        }

        void AddDevices(int count)
        {
            TestDb.Run("insert into Devices(DeviceSName) select concat(?, seq) from seq_1_to_" + count, sfx);
        }

        [Fact]
        public void CheckLicenseKeyWithNoKeyStartsTheTrialAndCountsTheDatabase()
        {
            AddEmployees(2, "Working", 1);
            AddEmployees(1, "Resigned", 1);
            AddEmployees(1, "Working", 0);
            AddDevices(2);
            long employees = TestDb.Count("select count(*) from Employees where RecordStatus=1 and Status='Working'");
            long devices = TestDb.Count("select count(*) from Devices where DeviceId>5");

            MasterDetail d = Check(FirstUse, "", "");

            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.True(d.IsTrialVersion);
            Assert.False(d.IsValidLicenseKey);
            Assert.Equal(today, d.TrialStartDate);
            Assert.Equal(DateTime.Today.AddDays(14), d.ExpiredDate);
            Assert.Equal(CommonFunction.Encrypt(today), TestDb.Scalar("select TrialDate from MasterSettings"));
            Assert.Equal(employees, d.TotalEmployeeCount);
            Assert.Equal(devices, d.TotalDeviceCount);
            Assert.Equal(employees <= 500, d.IsValidEmployeeCount);
            Assert.Equal(devices <= 5, d.IsValidDeviceCount);
            Assert.False(d.IsValidPayrollEmployeeCount);
            Assert.Equal(new LoginManagement().GetNewLogicActivationcode(), d.Activationcode);
        }

        [Fact]
        public void TrialContinuesFromItsStoredStartAndIsRefusedOnceExpiredOrUnreadable()
        {
            string started = DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd");
            MasterDetail d = Check(CommonFunction.Encrypt(started), "", "");
            Assert.Equal(started, d.TrialStartDate);
            Assert.Equal(DateTime.Today.AddDays(11), d.ExpiredDate);
            Assert.Equal(CommonFunction.Encrypt(started), TestDb.Scalar("select TrialDate from MasterSettings"));

            d = Check(CommonFunction.Encrypt(DateTime.Today.AddDays(-20).ToString("yyyy-MM-dd")), "", "");
            Assert.True(d.IsTrialVersion);
            Assert.True(d.ExpiredDate < DateTime.Now);

            d = Check("not a stored date", "", "");
            Assert.Equal(DateTime.Today.AddDays(-1), d.ExpiredDate.Date);
        }

        [Fact]
        public void WebApplicationWithNoKeyIsATrialAndNotAValidKey()
        {
            eTimeMate.DatabaseGlobal.IsWebApplication = true;
            MasterDetail d = Check(CommonFunction.Encrypt(DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd")), "", "");
            Assert.True(d.IsTrialVersion);
            Assert.False(d.IsValidLicenseKey);
            Assert.True(d.ExpiredDate < DateTime.Now);
        }

        [Fact]
        public void TrialCapsDevicesAtFiveAndWebEmployeesAtTwoHundred()
        {
            AddDevices((int)Math.Max(1, 6 - TestDb.Count("select count(*) from Devices where DeviceId>5")));
            MasterDetail d = Check(FirstUse, "", "");
            Assert.False(d.IsValidDeviceCount);

            long working = TestDb.Count("select count(*) from Employees where RecordStatus=1 and Status='Working'");
            AddEmployees((int)Math.Max(1, 201 - working), "Working", 1);
            d = Check(FirstUse, "", "");
            Assert.True(d.IsValidEmployeeCount);
            eTimeMate.DatabaseGlobal.IsWebApplication = true;
            d = Check(FirstUse, "", "");
            Assert.False(d.IsValidEmployeeCount);
        }

        [Fact]
        public void KeyNotMadeForThisInstallationIsRefusedWithItsCountsAndExpiry()
        {
            // Employees 1010 (10), devices 101 (5), activation code 12345 (hex 3039), expiry hex 20200101.
            string key = "0001-0002-1010101-10101-12345-538968321";
            string payrollKey = "0001-0002-11101-1001-4660-538968321";
            AddEmployees(11, "Working", 1);

            MasterDetail d = Check(FirstUse, key, payrollKey);

            Assert.False(d.IsTrialVersion);
            Assert.False(d.IsValidLicenseKey);
            Assert.False(d.IsValidPayrollLicenseKey);
            Assert.True(d.IsAttendanceLicenseExpired);
            Assert.True(d.IsPayrollLicenseExpired);
            Assert.Equal(10, d.LicensedEmployeeCount);
            Assert.Equal(5, d.LicensedDeviceCount);
            Assert.Equal(3, d.PayrollLicensedEmployeeCount);
            Assert.Equal(2, d.PayrollLicensedDeviceCount);
            Assert.False(d.IsValidEmployeeCount);
            Assert.Equal(key, TestDb.Scalar("select LiecenceKey from MasterSettings"));
            Assert.False(new LicenseManagement().ValidateLicenseKey(key));
            Assert.False(new LicenseManagement().ValidatePayrollLicenseKey(payrollKey));
        }

        [Fact]
        public void ActivationCodesComeFromThisDatabaseIdentity()
        {
            LoginManagement login = new LoginManagement();
            LicenseManagement licence = new LicenseManagement();
            string code = login.GetActivationcode();
            Assert.StartsWith("0011", code);
            Assert.Equal(code, licence.GetActivationcode());
            Assert.Equal(code, login.GetNewLogicActivationcode());
            Assert.Equal(code + eTimeMate.DatabaseGlobal.SQLDatabaseEndCode, login.GetWebActivationcode());
            Assert.Equal(login.GetNewLogicActivationcodeForPayroll(), licence.GetNewLogicActivationcodeForPayroll());
            Assert.Equal(code.Substring(4), login.GetPreviousLogicActivationcode());
            eTimeMate.DatabaseGlobal.IsWebApplication = true;
            Assert.EndsWith(eTimeMate.DatabaseGlobal.SQLDatabaseEndCode, login.GetNewLogicActivationcode());
            Assert.NotEqual(login.GetActivationcode(), login.GetNewLogicActivationcode());
            Assert.Equal(login.GetNewLogicActivationcode(), licence.GetNewLogicActivationcode());
        }
    }
}
