/*
 * Builds one company, department, category, shift and device per instance through the library's
 * own Add/Edit methods. Every name carries a random 8-character suffix so several setups can share
 * one database, and each new id is read back by that name. Employee then adds staff tied to those
 * masters and assigns the shift, and Punches stores punches for them through AddDeviceLogs. The
 * constructor must run first, because Employee and Punches use the ids it fills in.
 */
using System;
using System.Collections;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

namespace eTimeMate.Tests.Library
{
    // Masters and punches for the attendance tests, made through the library's own classes.
    class AttendanceSetup
    {
        /// <summary>
        /// The first 8 hex digits of a new Guid; every master name and code built here ends with
        /// it.
        /// </summary>
        public readonly string Suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Set by the constructor from the rows it adds; Employee and Punches read them.
        /// </summary>
        public int CompanyId, DepartmentId, CategoryId, ShiftId, DeviceId;

        // A company, a department, a category with the given rules (Sunday weekly off) and a
        // 09:00-18:00 shift taking punches from an hour before it begins; a device for the punches.
        public AttendanceSetup(Hashtable categoryRules, Hashtable shiftRules = null)
        {
            // CompanyId 0 makes the call an add. Its returned message isn't checked; the id is
            // looked up by short name afterwards.
            new CompanyManagement().AddorEditCompany(new Hashtable { { "CompanyId", 0 }, { "CompanySName", "C" + Suffix }, { "CompanyFName", "Company " + Suffix },
                { "CompanyeMail", "hr@example.com" }, { "RecordStatus", 1 } }, "");
            CompanyId = Id("select CompanyId from Companies where CompanySName=?", "C" + Suffix);
            new DepartmentManagement().AddorEditDepartment(new Hashtable { { "DepartmentId", 0 }, { "DepartmentSName", "D" + Suffix },
                { "DepartmentFName", "Assembly " + Suffix }, { "RecordStatus", 1 } }, "");
            DepartmentId = Id("select DepartmentId from Departments where DepartmentSName=?", "D" + Suffix);
            Hashtable category = new Hashtable { { "CategoryId", 0 }, { "CategorySName", "K" + Suffix }, { "CategoryName", "Staff " + Suffix },
                { "IsWeeklyOff1", 1 }, { "WeeklyOff1Day", "Sunday" }, { "IsWeeklyOff2", 0 }, { "RecordStatus", 1 } };
            // The caller's rules are laid over the defaults: a given key replaces its default
            // (e.g. IsWeeklyOff2=1 together with a WeeklyOff2Day), and new keys are added.
            foreach (DictionaryEntry rule in categoryRules) category[rule.Key] = rule.Value;
            new CategoryManagement().AddorEditCategory(category, "");
            CategoryId = Id("select CategoryId from Categories where CategorySName=?", "K" + Suffix);
            // ShiftDuration 540 is the 9 hours from 09:00 to 18:00 in minutes. Both breaks are
            // switched off through Break1 and Break2, although their times are filled in.
            Hashtable shift = new Hashtable { { "ShiftId", 0 }, { "ShiftName", "General " + Suffix }, { "ShiftCode", "G" + Suffix },
                { "ShiftType", "Day" }, { "BeginTime", "09:00" }, { "EndTime", "18:00" }, { "ShiftDuration", 540 }, { "Break1", 0 }, { "Break2", 0 },
                { "Break1Duration", 0 }, { "Break2Duration", 0 },
                { "Break1BeginTime", "13:00" }, { "Break1EndTime", "13:30" }, { "Break2BeginTime", "16:00" }, { "Break2EndTime", "16:15" },
                { "PartialDayBeginTime", "09:00" }, { "PartialDayEndTime", "13:00" }, { "HalfDayStartFrom", "14:00" }, { "FlexiShiftNextDayEndTime", "00:00" }, { "IsGraceTimeApplicable", 0 }, { "GraceTime", 0 }, { "IsPunchBeginDuration", 1 }, { "PunchBeginDuration", 60 },
                { "IsPunchEndDuration", 0 }, { "IsPartialDayApplicable", 0 }, { "ShiftScheduleType", "Static" }, { "RecordStatus", 1 } };
            // With no shiftRules the shift keeps the defaults above.
            foreach (DictionaryEntry rule in shiftRules ?? new Hashtable()) shift[rule.Key] = rule.Value;
            new ShiftManagement().AddorEditShift(shift, "");
            ShiftId = Id("select ShiftId from Shifts where ShiftCode=?", "G" + Suffix);
            // The device's serial is "SN" plus the suffix, and that serial is how its id is found
            // again.
            new DeviceManagement().AddorEditDevice(new Hashtable { { "DeviceId", 0 }, { "DeviceSName", "Gate" + Suffix }, { "DeviceFName", "Main gate" },
                { "SerialNumber", "SN" + Suffix }, { "ConnectionType", "Ethernet" }, { "IpAddress", "127.0.0.1" }, { "DeviceDirection", "In/Out" },
                { "DeviceType", "Attendance" }, { "CompanyId", CompanyId } }, "", "");
            DeviceId = Id("select DeviceId from Devices where SerialNumber=?", "SN" + Suffix);
        }

        // An employee of the company, department and category, working the shift from..to
        // (a multi-shift employee, when from is null, gets no single shift).
        public string Employee(string code, string from, string to, string joined = "2020-01-01")
        {
            // ShiftType depends on from: null gives "Multiple Shifts in a Day", otherwise "Single
            // Shift in a Day", which is then assigned below.
            string message = new EmployeeManagement().AddorEditEmployee(new Hashtable { { "EmployeeId", 0 }, { "EmployeeName", "Emp " + code },
                { "EmployeeCode", code }, { "EmployeeCodeInDevice", code }, { "UIDNo", "" }, { "LoginName", "" }, { "Gender", "Male" },
                { "DOJ", joined }, { "DOC", joined }, { "DOR", "3000-01-01" }, { "LeaveCreditFromDate", "2020-01-01" },
                { "Status", "Working" }, { "EmployementType", "Permanent" }, { "ShiftType", from == null ? "Multiple Shifts in a Day" : "Single Shift in a Day" }, { "ShiftRotationMasterId", 0 },
                { "CompanyId", CompanyId }, { "DepartmentId", DepartmentId }, { "CategoryId", CategoryId }, { "RecordStatus", 1 } }, "", "");
            // Any reply other than the success message is thrown, so a test fails during setup
            // rather than at a later, less clear assert.
            if (message != "Employee Added Successfully.") throw new InvalidOperationException(message);
            // The id is returned as a string because the shift assignment takes employee ids in an
            // ArrayList.
            string id = Id("select EmployeeId from Employees where EmployeeCode=?", code).ToString();
            // The shift is assigned for the date range from..to given by the caller.
            if (from != null) new EmployeeShiftManagement().AssignEmployeeShift(new EmployeeShift { EmployeeIds = new ArrayList { id }, ShiftId = ShiftId,
                Shiftdate = from, ToDate = to, ShiftType = "Single Shift in a Day", LastModifiedBy = "test" }, "");
            return id;
        }

        // Stores punches "yyyy-MM-dd HH:mm in|out" the way the service stores a device's punch.
        public void Punches(string code, params string[] punches)
        {
            foreach (string punch in punches)
            {
                // Each punch is split on spaces into date, time and direction: "2026-03-09 08:55
                // in" gives LogDate "2026-03-09 08:55:00" and direction "in". Fewer than three
                // parts throws IndexOutOfRangeException.
                string[] p = punch.Split(' ');
                // UserId is the employee's device code, and AttDirection copies Direction.
                // DownloadDate is a fixed value.
                new DeviceManagement().AddDeviceLogs(new Hashtable { { "DownloadDate", "2030-01-01 00:00:00" }, { "DeviceId", DeviceId }, { "UserId", code },
                    { "LogDate", p[0] + " " + p[1] + ":00" }, { "Direction", p[2] }, { "AttDirection", p[2] }, { "WorkCode", "0" }, { "IsApproved", 1 } }, 0);
            }
        }

        /// <summary>
        /// Reads the single value of a parameterised query as an int.
        /// </summary>
        static int Id(string sql, object value) { return Convert.ToInt32(TestDb.Scalar(sql, value)); }
    }
}
