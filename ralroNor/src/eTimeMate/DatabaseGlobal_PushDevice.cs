/*
 * Keeps the SQL text of the program's queries and pick lists as constants, connects over OLE DB to
 * a database (MS Access, SQL Server or Oracle) chosen by a settings file, and runs commands
 * through that one connection. Every execution helper reopens the connection if it is closed or
 * broken, then passes its text through FilterCommand, which turns Access-style date delimiters and
 * boolean words into the form the active database accepts. The static DatabaseType, set in
 * ConnctToDB, drives that rewriting and the literal escaping, so a connection must be made before
 * any command is built or run; the constructor does this. The insert and update builders turn a
 * Hashtable of column-to-value pairs into SQL, either as quoted literal text or as a parameterized
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;

namespace eTimeMate
{
   /// <summary>
   /// Abstract base: subclasses inherit the query constants, the shared connection field and the
   /// protected command builders, and every instance opens its connection in the constructor.
   /// </summary>
   public abstract class DatabaseGlobal_PushDevice
    {
       #region Variables
       public const string SQLDataAbseTypecode1 = "158";
       public const string SQLDataAbseTypecode2 = "975";
       public const string MSAccessDataAbseTypecode1 = "269";
       public const string MSAccessDataAbseTypecode2 = "864";
       public const string OracleDataAbseTypecode1 = "178";
       public const string OracleDataAbseTypecode2 = "876";
       /// <summary>
       /// Static, so one value is shared by every instance and every subclass.
       /// </summary>
       public static string strLogedInUserCompanyIds = "";
       #region UserDetails
       /// <summary>
       /// The query constants below are meant for the Fill helpers, which add a caller's filter
       /// with " and " when the text contains the lowercase word "where" and with " where "
       /// otherwise.
       /// </summary>
       public const string vw_SystemUsers = "Select * from systemUsers where RecordStatus=1";  




       public const string vw_Permissions = "Select * from Permissions";
        #endregion
        #region Company

       public const string vw_Companies = "Select * from Companies where RecordStatus=1";  




       #endregion
        #region ManageCategory
        public const string vw_Categories = "select * from Categories where RecordStatus=1";
        #endregion
        #region Departments

       public const string vw_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments where RecordStatus=1";




        #endregion
        #region Employees

       /// <summary>
       /// Inner joins on category, company and department mean an active employee whose row matches
       /// none of those tables is left out of the result.
       /// </summary>
       public const string vw_Employees = "SELECT EmployeeId, EmployeeName, EmployeeCode, Designation, EmployeeCodeInDevice, EmployementType, Status,Location,Grade,Team,Gender,DOJ,DOC, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";

       public const string vw_Employees_Report = "SELECT EmployeeId, EmployeeName, EmployeeCode, Designation,ContactNo,Email, EmployeeCodeInDevice, EmployementType, Status,Location,Grade,Team,Gender,DOJ,DOC,DOR, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nomenee1,Nomenee2,Location,BloodGroup,WorkPlace,ExtensionNo FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        #endregion
        #region Device
        public const string vw_Devices = "SELECT DeviceId, DeviceSName, DeviceDirection,SerialNumber, IpAddress, LastLogDownloadDate, ConnectionType,DeviceLocation,DeviceVendor FROM Devices where DeviceId>5";
        #endregion
        #region DeviceLogs
        /// <summary>
        /// Logs are matched to employees by DeviceLogs.UserId = EmployeeCodeInDevice, so a log
        /// whose user code matches no active employee's device code is dropped by the inner join.
        /// </summary>
        public const string vw_DeviceLogs = "SELECT DeviceLogId, DownloadDate, LogDate, AttDirection, WorkCode, Devices.DeviceId, DeviceSName, Employees.EmployeeId, EmployeeName, EmployeeCode, EmployeeCodeInDevice, EmployementType,Designation, Status, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName FROM (DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice where Devices.DeviceId>4 and Employees.RecordStatus=1";
        #endregion
        #region DeviceCommands
        public const string vw_DeviceCommands = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceSName FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber";
        public const string vw_DeviceCommand = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceId, Devices.SerialNumber, DeviceSName FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber";
        /// <summary>
        /// Same joins as vw_DeviceLogs but with no RecordStatus test, so logs of inactive employees
        /// are still returned.
        /// </summary>
        public const string vw_ExportDeviceLogs = "SELECT   EmployeeCodeInDevice,LogDate, AttDirection, WorkCode,  DeviceSName  FROM (DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice where Devices.DeviceId>4";
        #endregion
        #region EmployeeFamilyMembers
        public const string vw_EmployeeFamilyMembers = "Select * from EmployeeFamilyMember";
        #endregion
        #region CanteenTimings
        public const string vw_CanteenTimings = "SELECT CanteemTimingId, CanteenTimings.StatusId, CanteenTimingName, CanteenTimingShortName, BeginTime, EndTime, Canteen_Item.StatusCode, Canteen_Item.StatusName FROM CanteenTimings INNER JOIN Canteen_Item ON CanteenTimings.StatusId = Canteen_Item.StatusId";
        #endregion
        #region EmployeesBio
        public const string vw_EmployeesBios = "SELECT   EmployeeCodeInDevice,EmployeeName, Privilege,BioPassword,CardNumber,BioId,Bio,BioVersion FROM EmployeesBio";
        #endregion
        /// <summary>
        /// Selects both the name stored on the device (EmployeesBio) and the name in the Employees
        /// table as NameInDB; only device users that match an employee code are returned.
        /// </summary>
        public const string vw_UserInDevice = "SELECT EmployeesBio.EmployeeCodeInDevice, EmployeesBio.EmployeeName, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, Employees.EmployeeName as NameInDB FROM EmployeesBio INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice";

        #region EmployeesPushDeviceBios
        /// <summary>
        /// UsersFP is listed with a comma and joined through the where clause on both employee code
        /// and DeviceId, so each fingerprint row pairs only with the bio row of the same device.
        /// </summary>
        public const string vw_EmployeesPushDeviceBios = "SELECT EmployeesBio.EmployeeCodeInDevice, EmployeesBio.EmployeeName as EmployeeDeviceName, Privilege, BioPassword, CardNumber, EmployeesBio.DeviceId, Devices.DeviceSName,SerialNumber, UsersFP.BioVersion, FID, FingerPrint, Employees.EmployeeName FROM UsersFP, (EmployeesBio INNER JOIN Devices ON EmployeesBio.DeviceId = Devices.DeviceId) INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice where UsersFP.EmployeeCodeInDevice = EmployeesBio.EmployeeCodeInDevice and UsersFP.DeviceId = EmployeesBio.DeviceId and Employees.RecordStatus=1";
        public const string vw_CanteenItem = "SELECT StatusId, Canteen_Item.StatusCode, StatusName, EmployeeContribution, EmployeerContribution, Description FROM Canteen_Item";
        #endregion
        #region Shifts
        public const string vw_Shift = "SELECT * FROM Shifts where ShiftId>4 and RecordStatus=1";
        #endregion
        #region ShiftRoster
        public const string vw_ShiftRoster = "SELECT * FROM ShiftRoster";
        #endregion
        #region LeaveTypes
        public const string vw_LeaveType = "SELECT * FROM LeaveTypes where RecordStatus=1";
        #endregion
        #region Holidays
        /// <summary>
        /// The left outer join keeps holidays that have no matching company; for those rows
        /// CompanySName and Companies.CompanyId come back null.
        /// </summary>
        public const string vw_Holidays = "SELECT HolidayId, HolidayName,HolidayType, CompanySName, HolidayDate, Description, Companies.CompanyId FROM Holidays  Left Outer  JOIN Companies ON Holidays.CompanyId = Companies.CompanyId where Holidays.RecordStatus=1";
        #endregion
        #region DepartmentShifts
        public const string vw_DepartmentShift = "SELECT DepartmentShiftId, DepartmentShifts.DepartmentId, DepartmentSName, ShiftDate, ShiftCode,BeginTime,EndTime,Break1,Break2,LastModifiedDate FROM (DepartmentShifts INNER JOIN Departments ON DepartmentShifts.DepartmentId = Departments.DepartmentId)  INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";
        #endregion
        #region EmployeeShift
        public const string vw_EmployeeShift = "SELECT EmployeeShiftId, Shifts.ShiftId, ShiftCode, Shiftdate, EmployeeName, EmployeeCode, Employees.EmployeeId,Designation,Status,EmployementType,Location, Categories.CategoryId, CategorySName, Companies.CompanyId,CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeShift INNER JOIN Employees ON EmployeeShift.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId)) INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId where  Employees.RecordStatus=1";
        #endregion
        #region EmployeeLeaveEntries
        public const string vw_EmployeeLeaveEntry = "SELECT EmployeeLeaveEntryId, LeaveTypes.LeaveTypeId, LeaveTypeName, LeaveTypeCode, LeaveStatus,  LeaveDuration,LeaveDate,IsApproved,ApprovedBy, Employees.EmployeeId, EmployeeName,EmployeeCodeInDevice, EmployeeCode, Designation, EmployementType, Status,Location,CompanyFName,EmployeeLeaveEntries.Remarks, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN LeaveTypes ON EmployeeLeaveEntries.LeaveTypeId = LeaveTypes.LeaveTypeId where  Employees.RecordStatus=1";
        #endregion
        #region EmployeeSpecialEntries
        public const string vw_SpecialEntry = "SELECT EmployeeSpecialEntryId, Duration, SpecialEntryDate, BeginTime, EndTime, IsApproved, ApprovedBy, Employees.EmployeeId, EmployeeName, EmployeeCode, Designation, EmployementType,EmployeeCodeInDevice, Status, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName,Location,CompanyFName,EmployeeSpecialEntries.Remarks, Departments.DepartmentId, DepartmentSName FROM (((EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId) where  Employees.RecordStatus=1";
        #endregion

        #region AttendenceCalculation

        #region Common Tables
        public const string vw_AttCalculation_Companies = "Select * from Companies where RecordStatus=1";  
        public const string vw_AttCalculation_Categories = "select * from Categories where RecordStatus=1";
        public const string vw_AttCalculation_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments  where RecordStatus=1";  
       
        #endregion

        #region Employee

        /// <summary>
        /// Carries the category's overtime, grace and weekly-off settings together with each active
        /// employee, so the attendance calculation reads employee and rule columns from a single
        /// row.
        /// </summary>
        public const string vw_AttCalculation_EmployeeDetails = "SELECT Employees.EmployeeId, EmployeeName, EmployeeCode, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Status, EmployeeDevicePassword,Categories.CategoryId,ShiftRotationMasterId, CategoryName, CategorySName, OTFormula, MinOT, IsMaxOT, MaxOT, IsConsiderFirstAndLastPunch, GraceTimeForLateComing, GracetimeForEarlyGoing, IsNeglectLastInPunch, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days, IsConsiderEarlyComingPunch, IsConsiderLateGoingPunch, IsDeductBreakHourFromD, IsCHalfForLessD, CHalfForLessDMins, IsCAbsentDisLessThan, CAbsentDisLessThanMins, IsDeductBreakHourFromD, CHalfForLessDMins_P, IsCAbsentDisLessThan_P, CAbsentDisLessThanMins_P, IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent, IsMark, AbsentType, LateDay, IsMarkHalfDay_LateBy, MarkHalfDay_LateByMins, IsMarkHalfDay_EarlyGoing, MarkHalfDay_EarlyGoing, Companies.CompanyId, CompanyFName, CompanySName, Departments.DepartmentId, DepartmentFName, DepartmentSName  FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";  
        #endregion
        #region Department

        public const string vw_AttCalculation_DepartmentShiftDetails = "SELECT DepartmentId, ShiftDate, Shifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration,RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime FROM DepartmentShifts INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";
        #endregion
        #region ShiftRotationMasters
        public const string vw_AttCalculation_ShiftRotationMasterShiftDetails = "SELECT ShiftRotationMasterId,Break2EndTime, ShiftRosterShiftId, ShiftDate, ShiftRosterShifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, ShiftDuration, Break1Duration, Break2Duration, ShiftType, RecordStatus, PunchBeginDuration, PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime, IsPunchBeginDuration, IsPunchEndDuration FROM ShiftRosterShifts INNER JOIN Shifts ON ShiftRosterShifts.ShiftId = Shifts.ShiftId";
        #endregion
        #region EmployeeLeaveEntries
        /// <summary>
        /// Not filtered by RecordStatus, unlike most views here; any condition has to come through
        /// the Fill helper's filter argument.
        /// </summary>
        public const string vw_AttCalculation_EmployeeLeaveEntry = "SELECT * from EmployeeLeaveEntries ";
        #endregion

        #region DeviceLogs
        public const string vw_AttCalculation_DeviceLogsDetails = "SELECT EmployeeId, LogDate, DeviceLogs.DeviceId, Duration,  DeviceLogs.Remarks, AttDirection, StatusCode, WorkCode, DeviceSName FROM (DeviceLogs INNER JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice) INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId";
        #endregion
        #region Devices

        public const string vw_AttCalculation_DeviceDetails = "SELECT DeviceId, DeviceFName, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, DeviceType, DeviceLocation FROM Devices";
        #endregion
        #region Holidays

        public const string vw_AttCalculation_HolidayDetails = "SELECT HolidayId, HolidayName,HolidayType, CompanyId, HolidayDate FROM Holidays where RecordStatus=1";  
        #endregion
        #region LeaveTypes
        public const string vw_AttCalculation_LeaveTypeDetails = "SELECT LeaveTypes.LeaveTypeId, LeaveTypes.LeaveTypeName, LeaveTypes.LeaveTypeCode FROM LeaveTypes where RecordStatus=1";
        #endregion
        #region MasterSettings

        public const string vw_AttCalculation_MasterSettingsDetails = "SELECT IsAlphaNumericEmployeeCode, IsFixedShift, ShiftBeginTime, ShiftEndTime, IsDeviceCodeSame,AttendanceYearStartOn, PunchBeginDuration, MinDiffBetweenTwoPunch, IsAutoShift FROM MasterSettings";
        #endregion
        #region Shift
        public const string vw_AttCalculation_ShiftDetails = "Select * from Shifts where  ShiftId>4 and  RecordStatus=1";
        #endregion
        public const string vw_AttCalculation_EmployeeLeaveEntriesDetails= "select * from  EmployeeLeaveEntries";
        public const string vw_AttCalculation_EmployeeShift = "SELECT EmployeeId, Shiftdate,  Shifts.ShiftId, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration, RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay, PartialDayBeginTime, PartialDayEndTime FROM EmployeeShift INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId";
        public const string vw_AttCalculation_EmployeeSpecialEntries= "SELECT * FROM EmployeeSpecialEntries";

        #region AttendenceLogs 
        /// <summary>
        /// Devices is joined twice, the second time as Devices_1, to give separate in-device and
        /// out-device columns; because both are inner joins, an attendance row whose InDeviceId or
        /// OutDeviceId matches no device is not returned.
        /// </summary>
        public const string vw_AttCalculation_AttendanceLogs = "SELECT AttendanceLogId, AttendanceDate,Employees.EmployeeId,EmployeeName, EmployeeCode,Designation,EmployementType,Location,Grade,Team,CategorySName, InTime, OutTime,IsPartialDay, Duration, LateBy, EarlyBy,Email, IsOnLeave,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks,LeaveStatus, IsonSpecialOff, SpecialOffType, SpecialOffRemark, WeeklyOff, Holiday, PunchRecords,ReportPunchRecords, PunchDirections,PunchDevicesName,Present, Absent, AttendanceLogs.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch, AttendanceLogs.Remarks as AttRemarks, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName, Devices.DeviceId as InDeviceId, Devices.DeviceSName as InDeviceName, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName, Shifts.ShiftId, ShiftCode,BeginTime,EndTime,PartialDayBeginTime,PartialDayEndTime, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Employees.Status, DOB, Employees.RecordStatus, Location, Grade, Team FROM ((((((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON AttendanceLogs.InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON AttendanceLogs.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON AttendanceLogs.ShiftId = Shifts.ShiftId";
        #endregion

        #endregion
        #region List Items
        /// <summary>
        /// Each list query returns its key as Id and its display text as Name, so one piece of
        /// binding code can use any of them.
        /// </summary>
        public const string LI_Company = "SELECT CompanyId as Id, CompanySName as Name FROM Companies";
        public const string LI_Company_SystemUser = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies";
        public const string LI_Permission = "SELECT PermissionId as Id, Permission as Name FROM Permissions order by Permission";
        public const string LI_Department = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 order by DepartmentSName";
        /// <summary>
        /// Used on SQL Server; the MSAccess version below produces the same Id and Name columns
        /// with Format instead of CONVERT, and the caller picks the one that matches DatabaseType.
        /// </summary>
        public const string LI_RestrcitedHoliday_SQLServer = "Select HolidayId as Id, HolidayName+'('+CONVERT(VARCHAR(11),HolidayDate,106)+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  order by HolidayName";// For Sql Server.
        public const string LI_RestrcitedHoliday_MSAccess = "Select HolidayId as Id, HolidayName+'('+Format(HolidayDate,'dd-MMM-yyyy')+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  order by HolidayName";// For MSAccess.
        public const string LI_Category = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 order by CategorySName";
        public const string LI_ShiftGroup = "Select ShiftGroupId as Id, ShiftGroupSName as Name From ShiftGroups order by ShiftGroupSName";
        /// <summary>
        /// For the distinct lists the same column serves as both Id and Name, so each value appears
        /// once and is its own key.
        /// </summary>
        public const string LI_Designation = "SELECT distinct Employees.Designation as Id,  Employees.Designation as Name FROM Employees order by Designation";
        public const string LI_Location = "SELECT distinct Employees.Location as Id,  Employees.Location as Name FROM Employees order by Location";
        public const string LI_Grade = "SELECT distinct Employees.Grade as Id,  Employees.Grade as Name FROM Employees order by Grade";
        public const string LI_Team = "SELECT distinct Employees.Team as Id,  Employees.Team as Name FROM Employees order by Team";
        public const string LI_EmploymentType = "SELECT distinct Employees.EmployementType as Id,  Employees.EmployementType as Name FROM Employees order by EmployementType";
        public const string LI_DeviceLocation = "SELECT distinct DeviceLocation as Id,  DeviceLocation as Name FROM Devices order by DeviceLocation";
        public const string LI_Device = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where DeviceId>4 order by DeviceSName";
        public const string LI_CanteenItem ="SELECT StatusId as Id, StatusName as Name FROM Canteen_Item order by StatusName";
        public const string LI_Shift ="Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 order by ShiftCode";
        public const string LI_ShiftWithWeeklyOff ="Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1 order by ShiftCode";
        public const string LI_LeaveType = "Select LeaveTypeId as Id, LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId>2 order by LeaveTypeCode";
        public const string LI_ExtendedLeaveType = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId not in(2)  order by LeaveTypeCode";
        /// <summary>
        /// Name is built with + between code and name; if EmployeeCode is null the concatenated
        /// Name may come back null.
        /// </summary>
        public const string LI_Employees = "Select EmployeeId as Id, EmployeeCode+':'+EmployeeName as Name From Employees where RecordStatus=1 order by EmployeeName";
        public const string LI_ShiftRoster = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster order by ShiftRotationMasterName";
        public const string LI_Employee = "Select EmployeeId as Id, EmployeeCode+'-'+EmployeeName as Name From Employees where RecordStatus=1 order by EmployeeName";
        #endregion

        #region Database
        /// <summary>
        /// One connection per instance; ConnctToDB replaces this object each time it runs.
        /// </summary>
        public OleDbConnection objOleDbConnection;
        /// <summary>
        /// Set from the first line of the settings file on every connect and shared by all
        /// instances; FilterCommand, EscapeLiteral and the builders compare it with "MS Access" and
        /// "SQL Server", and the row-limit helper compares it with "Oracle".
        /// </summary>
        public static string DatabaseType;
        #endregion
        /// <summary>
        /// Keys are matched by exact, case-sensitive text, so on Access a key "Shiftdate" gets
        /// #...# delimiters while "ShiftDate" would be quoted as an ordinary string.
        /// </summary>
        private string[] strDateTimeFields = new string[] { "LogDate", "HolidayDate", "DOJ", "DOR", "DOC", "DOB", "LastModifiedDate", "Shiftdate", "LeaveDate", "SpecialEntryDate" };
       #endregion
       #region Constructor
        public DatabaseGlobal_PushDevice()
        {
            // At construction the field has not been assigned yet, so every new instance reads the
            // settings file and opens its own connection.
            if (objOleDbConnection == null)
            {
                ConnctToDB();
            }
        }
       #endregion

        #region Connection
        /// <summary>
        /// Rebuilds the connection from DatabaseSettings.txt in the application folder and opens
        /// it; the file needs at least ten lines, or the indexing below throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void ConnctToDB()
        {
            string strConnString = string.Empty;
            string FilePath = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";

            string[] strLines = System.IO.File.ReadAllLines(FilePath);
            DatabaseType = strLines[0];

            string strPath = strLines[1];
            string strServerIP = strLines[2];
            string strDBName = strLines[3];
            string strAuthentication = strLines[4];
            string strUsername = strLines[5];
            string strPassword = strLines[6];
            string ServiceName = strLines[7];
            string strPasswordCheckbox = strLines[8];
            string strAccessPassword = strLines[9];

            // An empty path falls back to the default .mdb file in the application folder; the
            // path is used only for MS Access.
            if (strPath == "")
                strPath = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";

            if (DatabaseType == "MS Access")
            {
                if (!Convert.ToBoolean(strPasswordCheckbox))
                    strConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strPath;
                else
                    strConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strPath + ";Jet OLEDB:Database Password=" + strAccessPassword;

            }
            else
            {
                string Url = string.Empty;
                string Port = String.Empty;
                if (DatabaseType == "SQL Server")
                {
                    // An authentication text matching neither case leaves strConnString empty, and
                    // the connection built from it fails when opened.
                    switch (strAuthentication)
                    {
                        case "Windows Authentication":
                            strConnString = "Provider=SQLOLEDB;Data Source=" + strServerIP + ";Initial Catalog=" + strDBName + ";Integrated Security=SSPI;";
                            break;
                        case "SQL Server Authentication":
                            strConnString = "Provider=SQLOLEDB;Data Source=" + strServerIP + ";Initial Catalog=" + strDBName + ";User ID=" + strUsername + ";Password=" + strPassword + ";";
                            break;
                    }//End Switch
                }
                else
                {
                    // The server line must be "host:port"; for example "host:1521" gives HOST =
                    // host and PORT = 1521, and a value without a colon makes the [1] index throw.
                    Url = strServerIP.Split(':')[0].ToString();
                    Port = strServerIP.Split(':')[1].ToString();
                    strConnString = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + Url + ")(PORT = " + Port + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + ServiceName + "))); User Id =" + strUsername + "; Password = " + strPassword + ";";
                }
            }
            // Open is called straight away, so a wrong setting surfaces here, in the constructor
            // or in the first helper that needs to reconnect.
            objOleDbConnection = new OleDbConnection(strConnString);
            objOleDbConnection.Open();
        }
        /// <summary>
        /// Does not reopen the existing object: it rereads the settings file and replaces
        /// objOleDbConnection with a new, open connection.
        /// </summary>
        public void OpenConnection()
        {
            ConnctToDB();
        }
        /// <summary>
        /// After this the helpers see the Closed state and reconnect on their next call, rereading
        /// the settings file.
        /// </summary>
        public void CloseConnection()
        {
            objOleDbConnection.Close();
        }
        #endregion

        #region GenericMethods
        #region Utility Methods
     
        /// <summary>
        /// Returns an open reader on the shared connection; the caller owns it and must close it.
        /// Disposing the command here does not close the reader.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReader(string cmdText)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // Every helper filters the text right before running it, so callers may write
            // Access-style #...# dates and =true/=false and get the dialect of the connected
            // database.
            cmdText = FilterCommand(cmdText);
            OleDbDataReader objOleDbDataReader;
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            objOleDbDataReader = objOleDbCommand.ExecuteReader();
            objOleDbCommand.Dispose();
            return objOleDbDataReader;
        }
        /// <summary>
        /// Any count of affected rows is discarded; failures come out as OleDbException from
        /// ExecuteNonQuery.
        /// </summary>
        public void eTime_ExecuteNonQuery(string cmdText)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            objOleDbCommand.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the first column of the first row, or null when the result has no rows.
        /// </summary>
        public object eTime_ExecuteScalar(string cmdText)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            object objValue;
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            objValue = objOleDbCommand.ExecuteScalar();
            return objValue;
        }
        /// <summary>
        /// Fills objDataSet through a data adapter, which by the usual ADO.NET rules adds the rows
        /// to a table named "Table" when the set has no mapping for it.
        /// </summary>
        public void eTime_FillDataset(string cmdText, string FilterExpression, System.Data.DataSet objDataSet)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // The test is case-sensitive and looks anywhere in the text: vw_Companies contains
            // "where", so filter "CompanyId=3" becomes "... where RecordStatus=1 and CompanyId=3",
            // while LI_Company gains " where CompanyId=3". An empty filter leaves the text as it
            // is.
            if (FilterExpression != "" && cmdText.Contains("where"))
                cmdText = cmdText + " and " + FilterExpression;
            else if (FilterExpression != "" && !cmdText.Contains("where"))
                cmdText = cmdText + " where " + FilterExpression;

            // Filtering runs after the caller's filter is appended, so # dates and boolean words
            // in the filter are converted too.
            cmdText = FilterCommand(cmdText);

            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(objOleDbCommand);
            objOleDbDataAdapter.Fill(objDataSet);
        }
        /// <summary>
        /// The transaction must have been begun on objOleDbConnection and must still be open; the
        /// command is tied to that connection and that transaction.
        /// </summary>
        public void eTime_ExecuteNonQueryWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            objOleDbCommand.ExecuteNonQuery();
            objOleDbCommand.Dispose();

        }
        /// <summary>
        /// Like eTime_ExecuteScalar but enlisted in the caller's transaction; returns null when no
        /// row comes back.
        /// </summary>
        public object eTime_ExecuteScalarWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);

            object objValue;
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            objValue = objOleDbCommand.ExecuteScalar();
            return objValue;
        }
        /// <summary>
        /// The command stays undisposed and the returned reader belongs to the caller, who must
        /// close it before committing or rolling back.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReaderWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);

            OleDbDataReader objOleDbDataReader;
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            objOleDbDataReader = objOleDbCommand.ExecuteReader();
            return objOleDbDataReader;
        }
        /// <summary>
        /// Same filter handling as eTime_FillDataset, but rows are added to the given table, whose
        /// existing rows and columns are kept.
        /// </summary>
        public void eTime_FillDataTable(string cmdText, string FilterExpression, System.Data.DataTable objDataTable)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            if (FilterExpression != "" && cmdText.Contains("where"))
                cmdText = cmdText + " and " + FilterExpression;
            else if (FilterExpression != "" && !cmdText.Contains("where"))
                cmdText = cmdText + " where " + FilterExpression;

            cmdText = FilterCommand(cmdText);
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(objOleDbCommand);
           
            objOleDbDataAdapter.Fill(objDataTable);
            
        }
        /// <summary>
        /// A MaxRecords of 0 means no limit. For example, with 50 on SQL Server or Access, "SELECT
        /// * FROM Shifts ..." becomes "SELECT top 50 * FROM Shifts ...", because " top 50" goes in
        /// after the first six characters of the first "select", whatever its case.
        /// </summary>
        public void eTime_FillDataTableWithMaxRecords(string cmdText, string FilterExpression, System.Data.DataTable objDataTable, int MaxRecords)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            if (FilterExpression != "" && cmdText.Contains("where"))
                cmdText = cmdText + " and " + FilterExpression;
            else if (FilterExpression != "" && !cmdText.Contains("where"))
                cmdText = cmdText + " where " + FilterExpression;

            cmdText = FilterCommand(cmdText);
            // Only the outer select is limited, and the text keeps its case. Oracle has no TOP,
            // so there the statement's first rows are taken by ROWNUM.
            if (MaxRecords != 0)
                cmdText = DatabaseType == "Oracle" ? "select * from (" + cmdText + ") where rownum <= " + MaxRecords.ToString()
                    : cmdText.Insert(cmdText.IndexOf("select", StringComparison.OrdinalIgnoreCase) + 6, " top " + MaxRecords.ToString());
            OleDbCommand objOleDbCommand = new OleDbCommand(cmdText, objOleDbConnection);
            OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter(objOleDbCommand);
            if (MaxRecords != 0)
            {
                objOleDbDataAdapter.Fill(objDataTable);
            }
            else
                objOleDbDataAdapter.Fill(objDataTable);
        }
        #endregion
        /// <summary>
        /// Builds the column list and the value list in one pass, so each value stays paired with
        /// its column whatever order the Hashtable enumerates in. The table needs at least one
        /// entry (with none, Remove(-1) throws), and every value must be non-null because ToString
        /// is called on it.
        /// </summary>
        protected string generateInsertCommand(string TableName, System.Collections.Hashtable objHashtable)
        {
            string strSqlCommand = string.Empty;
            string strColumnNames = string.Empty;
            string strColumnValues = string.Empty;
            strColumnNames = "Insert into " + TableName + "(";
            bool IsDateTimeColumnType;
            foreach (System.Collections.DictionaryEntry obj in objHashtable)
            {
                strColumnNames = strColumnNames + obj.Key.ToString() + ",";
                IsDateTimeColumnType = false;
                if (System.Array.IndexOf(strDateTimeFields, obj.Key.ToString()) >= 0)
                {
                    IsDateTimeColumnType = true;
                }
                // On Access, date keys are written as #value# with no escaping; other values, and
                // every value on SQL Server or Oracle, are quoted with EscapeLiteral. For example,
                // "it's" becomes 'it''s'.
                if (DatabaseType == "MS Access" && IsDateTimeColumnType == true)
                    strColumnValues = strColumnValues + "#" + obj.Value.ToString() + "#,";
                else
                    strColumnValues = strColumnValues + "'" + EscapeLiteral(obj.Value.ToString()) + "',";
            }
            // Removes the last comma in each list before closing it: "Insert into T(A,B," becomes
            // "Insert into T(A,B) Values(".
            strColumnNames = strColumnNames.Remove(strColumnNames.LastIndexOf(",")) + ") Values(";
            strColumnValues = strColumnValues.Remove(strColumnValues.LastIndexOf(",")) + ")";
            // The result is plain text meant for the execute helpers; the ## doubling done by
            // EscapeLiteral is undone only when the text passes through FilterCommand there.
            strSqlCommand = strColumnNames + strColumnValues;

            return strSqlCommand;
        }
        /// <summary>
        /// Doubles single quotes for SQL. On SQL Server and Oracle it also doubles #, so that
        /// FilterCommand, which turns a lone # outside quotes into a quote, can turn ## back into #
        /// inside the literal: "a#b" is stored as 'a##b' and run as 'a#b'.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            string strValue = value.Replace("'", "''");
            if (DatabaseType != "MS Access")
                strValue = strValue.Replace("#", "##");
            return strValue;
        }
         /// <summary>
         /// Splits the text at each single quote and alternates between outside and inside a
         /// literal. Segments outside go to FilterOutsideLiterals; on SQL Server and Oracle,
         /// segments inside get ## turned back into #. The quotes themselves are copied back
         /// unchanged.
         /// </summary>
         public string FilterCommand(string strSQL)
        {
            System.Text.StringBuilder objStringBuilder = new System.Text.StringBuilder();
            bool IsInLiteral = false;
            int intStart = 0;
            // The loop runs one step past the last character so the text after the final quote, or
            // all of it when there is no quote, is flushed as a last segment.
            for (int i = 0; i <= strSQL.Length; i++)
            {
                if (i < strSQL.Length && strSQL[i] != '\'')
                    continue;
                // An escaped quote '' yields an empty segment between the two quotes, which is
                // treated as outside and left empty, so the literal state after the pair is the
                // same as before it and the text is copied unchanged.
                string strSegment = strSQL.Substring(intStart, i - intStart);
                if (IsInLiteral)
                    objStringBuilder.Append(DatabaseType != "MS Access" ? strSegment.Replace("##", "#") : strSegment);
                else
                    objStringBuilder.Append(FilterOutsideLiterals(strSegment));
                // Only a real quote is written back; the extra step at the end adds nothing.
                if (i < strSQL.Length)
                    objStringBuilder.Append('\'');
                IsInLiteral = !IsInLiteral;
                intStart = i + 1;
            }
            return objStringBuilder.ToString();
        }
        /// <summary>
        /// Runs only on text outside string literals, so quotes added here cannot change where
        /// FilterCommand thinks a literal starts.
        /// </summary>
        private static string FilterOutsideLiterals(string strSQL)
        {
            if (DatabaseType != "MS Access")
            {
                // On SQL Server and Oracle, Access date delimiters become quotes: LogDate>=#d#
                // becomes LogDate>='d'.
                strSQL = strSQL.Replace("#", "'");
            }
            if (DatabaseType == "SQL Server")
            {
                // Only these exact spellings are rewritten: "IsApproved=true" becomes
                // "IsApproved=1", but "= true" with a space or "=TRUE" is left as written; Oracle
                // gets no boolean rewriting at all.
                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace("in(true,false)", "in(1,0)");
                strSQL = strSQL.Replace("in(true)", "in(1)");
                strSQL = strSQL.Replace("in(false)", "in(0)");
                strSQL = strSQL.Replace("=True", "=1");
                strSQL = strSQL.Replace("=False", "=0");
            }
            return strSQL;
        }
        /// <summary>
        /// Builds "Update T Set A='x',B='y'" with the same quoting rules as generateInsertCommand.
        /// At least one non-null entry is needed, and an empty FilterExpression produces no Where
        /// clause, so the statement applies to every row of the table.
        /// </summary>
        protected string generateUpdateCommand(string TableName, System.Collections.Hashtable objHashtable, string FilterExpression)
        {
            string strSqlCommand = string.Empty;
            bool IsDateTimeColumnType;
            foreach (System.Collections.DictionaryEntry obj in objHashtable)
            {
                IsDateTimeColumnType = false;
                if (System.Array.IndexOf(strDateTimeFields, obj.Key.ToString()) >= 0)
                {
                    IsDateTimeColumnType = true;
                }
                if (DatabaseType == "MS Access" && IsDateTimeColumnType == true)
                    strSqlCommand = strSqlCommand + obj.Key.ToString() + "=#" + obj.Value.ToString() + "#,";
                else
                    strSqlCommand = strSqlCommand + obj.Key.ToString() + "='" + EscapeLiteral(obj.Value.ToString()) + "',";
            }
            strSqlCommand = "Update " + TableName + " Set " + strSqlCommand;
            strSqlCommand = strSqlCommand.Remove(strSqlCommand.LastIndexOf(","));
            if (FilterExpression != "")
            {
                // The filter is appended as given, with no escaping; it is filtered only later,
                // when the text is run through an execute helper.
                strSqlCommand = strSqlCommand + " Where " + FilterExpression;
            }
            return strSqlCommand;
        }
        protected void ExecuteInsertParametrizeCommand(string TableName, System.Collections.Hashtable objHashtable)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            string strSqlCommand = string.Empty;
            string strColumnNames = string.Empty;
            string strColumnValues = string.Empty;
            strColumnNames = "Insert into " + TableName + "(";

            foreach (System.Collections.DictionaryEntry obj in objHashtable)
            {
                strColumnNames = strColumnNames + obj.Key.ToString() + ",";
                strColumnValues = strColumnValues + "@" + obj.Key.ToString() + ",";
            }
            // As in generateInsertCommand, an empty Hashtable leaves no comma for LastIndexOf, and
            // Remove(-1) throws.
            strColumnNames = strColumnNames.Remove(strColumnNames.LastIndexOf(",")) + ") Values(";
            strColumnValues = strColumnValues.Remove(strColumnValues.LastIndexOf(",")) + ")";
            strSqlCommand = strColumnNames + strColumnValues;
            OleDbCommand objOleDbCommand = new OleDbCommand(strSqlCommand, objOleDbConnection);
           
          

            foreach (System.Collections.DictionaryEntry obj in objHashtable)
            {
                objOleDbCommand.Parameters.AddWithValue("@" + obj.Key.ToString(), obj.Value);

            }
            objOleDbCommand.ExecuteNonQuery();
            
        }
        /// <summary>
        /// Set parameters are added before the filter parameters because the Set clause comes
        /// before the Where clause in the text, which keeps the positional binding in line.
        /// </summary>
        protected void ExecuteUpdateParametrizeCommand(string TableName, System.Collections.Hashtable objHashtable, System.Collections.Hashtable objFilterHashtable)
        {
            if (objOleDbConnection.State == System.Data.ConnectionState.Closed || objOleDbConnection.State == System.Data.ConnectionState.Broken)
            {
                ConnctToDB();
            }
            string strSqlCommand = string.Empty;
            foreach (System.Collections.DictionaryEntry obj in objHashtable)
            {
                strSqlCommand = strSqlCommand + obj.Key.ToString() + "=@" + obj.Key.ToString() + ",";
            }
            strSqlCommand = "Update " + TableName + " Set " + strSqlCommand;
            strSqlCommand = strSqlCommand.Remove(strSqlCommand.LastIndexOf(","));
            // Only the first filter gets " Where "; later ones start with a space, so filters {A,
            // B} give " Where A=@A and  B=@B ". At least one filter entry is expected.
            string strWhereKeyword = " Where ";
            foreach (System.Collections.DictionaryEntry obj in objFilterHashtable)
            {
                strSqlCommand = strSqlCommand + strWhereKeyword + obj.Key.ToString() + "=@" + obj.Key.ToString() + " and ";
                strWhereKeyword = " ";
            }
            // Cuts at the last "and" to drop the trailing " and "; the space before it remains,
            // which the SQL parser ignores.
            strSqlCommand = strSqlCommand.Remove(strSqlCommand.LastIndexOf("and"));
            OleDbCommand objOleDbCommand = new OleDbCommand(strSqlCommand, objOleDbConnection);

            foreach (System.Collections.DictionaryEntry obj in objHashtable)
            {
                objOleDbCommand.Parameters.AddWithValue("@" + obj.Key.ToString(), obj.Value);
            }
            foreach (System.Collections.DictionaryEntry obj in objFilterHashtable)
            {
                objOleDbCommand.Parameters.AddWithValue("@" + obj.Key.ToString(), obj.Value);
            }
            objOleDbCommand.ExecuteNonQuery();
           
        }
       #endregion
    }
}
