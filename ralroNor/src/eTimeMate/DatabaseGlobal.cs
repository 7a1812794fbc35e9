/*
 * Supplies the SQL text and the data-access plumbing shared by derived data classes: constant
 * query strings for grids, calculations and lookup lists, a process-wide OleDbConnection built
 * from DatabaseSettings.txt in the application base directory, and eTime_ wrappers that run text
 * against it. Each eTime_ method that runs text on the OLE DB connection first reconnects when the
 * connection is null, closed or broken, and all but eTime_ExecuteNonQueryWithOutFilter pass the
 * text through FilterCommand. FilterCommand rewrites Access-style syntax into SQL Server or Oracle
 * form according to the static DatabaseType. DatabaseType is only set as a side effect of reading
 * the settings file, so a connect, such as the one the static constructor makes, must happen
 * before FilterCommand or QuoteLiteral behave per database. Insert and update text is built from
 * Hashtables of column/value pairs, and bulk copies go through a separate per-instance
 * SqlConnection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using System.Data.SqlClient;

namespace eTimeMate
{
    /// <summary>
    /// Abstract, so it is used through derived classes; the OLE DB connection, DatabaseType and
    /// ConnectionString are static and therefore shared by every derived instance, while
    /// objSqlConnection, strDateTimeFields and the restricted-holiday strings belong to each
    /// instance.
    /// </summary>
    public abstract class DatabaseGlobal
    {
        #region Properties
        public const string SQLDataAbseTypecode1 = "158";
        public const string SQLDataAbseTypecode2 = "975";
        public const string MSAccessDataAbseTypecode1 = "269";
        public const string MSAccessDataAbseTypecode2 = "864";
        public const string OracleDataAbseTypecode1 = "178";
        public const string OracleDataAbseTypecode2 = "876";
        public const string SQLDatabaseEndCode = "8405";
        public const string OracleDatabaseEndCode = "6281";
		
        #region View
        /// <summary>
        /// The vw_ strings are complete SELECT statements handed to the fill and reader methods.
        /// eTime_FillDataTable and its transaction variant append a caller filter with ' and ' when
        /// the text already contains lowercase 'where', and with ' where ' otherwise, so this query
        /// takes a filter as 'RecordStatus=1 and &lt;filter&gt;' while vw_Permissions below gets
        /// 'where &lt;filter&gt;'.
        /// </summary>
        public const string vw_SystemUsers = "Select * from systemUsers where RecordStatus=1";
        public const string vw_Permissions = "Select * from Permissions";
        public const string vw_PreserveEmployeeAttendance = "Select * from PreserveEmployeeAttendance";
        public const string vw_RoleGroup = "Select * from RoleGroup";
        /// <summary>
        /// Multi-join queries here and below nest each join in parentheses, the form Jet SQL needs
        /// when DatabaseType is MS Access. The balance table's Remarks is qualified and aliased so
        /// the result column is simply named Remarks.
        /// </summary>
        public const string vw_OveEmpLeavesBalance = "SELECT OveEmpLeavesBalanceId, CreditedCycle, Employees.EmployeeName, EmployeeCode, LeaveTypeName, LeaveTypeCode, LeaveBalance, OveEmpLeavesBalance.Remarks as Remarks FROM (OveEmpLeavesBalance INNER JOIN Employees ON OveEmpLeavesBalance.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON OveEmpLeavesBalance.LeaveTypeId = LeaveTypes.LeaveTypeId";
        public const string vw_Companies = "Select * from Companies where RecordStatus=1";
        public const string vw_Categories = "select * from Categories where RecordStatus=1";
        public const string vw_EmploymentStatus = "select * from EmploymentStatus";
        public const string vw_EmployeesDetails = "Select * from Employees where RecordStatus=1";
        public const string vw_ApprovalWorkFlow = "Select * from ApprovalWorkFlow";
        /// <summary>
        /// Inner joins drop any manual entry whose EmployeeId or LeaveTypeId has no matching
        /// Employees or LeaveTypes row; the two ids are taken qualified from the entry table
        /// because the joined tables carry columns with the same names.
        /// </summary>
        public const string vw_EmployeeLeaveManualEntry = "SELECT EmployeeName, EmployeeCode,EmployeeLeaveManualEntry.LeaveTypeId,EmployeeLeaveManualEntry.EmployeeId, LeaveTypeName, LeaveTypeCode, EmployeeLeaveManualEntryId, CreditedDate, CreditedCycle, Credited, EmployeeLeaveManualEntry.Remarks FROM (EmployeeLeaveManualEntry INNER JOIN Employees ON EmployeeLeaveManualEntry.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON EmployeeLeaveManualEntry.LeaveTypeId = LeaveTypes.LeaveTypeId";
        public const string vw_VisibleInvisibleOpESS = "select * from VisibleInvisibleOpESS";
        public const string vw_AppChangeLog = "select * from AppChangeLog";

        /// <summary>
        /// Logs are tied to their type by code and to the device by serial number rather than by
        /// id, so a log whose code or serial has no match is dropped by the inner joins.
        /// </summary>
        public const string vw_DeviceOperationLogs = "SELECT   DeviceSName, DeviceOperationLogs.DeviceOperationLogCode, Devices.SerialNumber, DeviceOperationLogExecutedOn,  DeviceOperationLogTypes.OperationLogTypeName FROM DeviceOperationLogs INNER JOIN  DeviceOperationLogTypes ON DeviceOperationLogs.DeviceOperationLogCode = DeviceOperationLogTypes.OperationLogTypeCode INNER JOIN Devices ON DeviceOperationLogs.SerialNumber = Devices.SerialNumber";
        public const string vw_GeoDistance = "select * from GeoDistance";
        /// <summary>
        /// The Employees join is on ReportingManagerId, so EmployeeName, EmployeeCode and the
        /// company, category and department short names describe the manager; only the EmployeeId
        /// column identifies the employee being reported on.
        /// </summary>
        public const string vw_EmployeeReportingManagers  = "SELECT EmployeeReportingManagers.EmployeeId, EmployeeReportingManagers.ReportingManagerId, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Categories.CategorySName, Departments.DepartmentSName FROM (((EmployeeReportingManagers INNER JOIN Employees ON EmployeeReportingManagers.ReportingManagerId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId";
        /// <summary>
        /// Company, category and department come from the transfer row itself, not from the
        /// employee's current record, so they show where the transfer placed the employee.
        /// </summary>
        public const string vw_EmployeeTransfer  = "SELECT Employees.EmployeeName, Employees.EmployeeCode, EmployeeTransfer.Location, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, EmployeeTransfer.EmployeeTransferId,EmployeeTransfer.Designation, EmployeeTransfer.EffectiveFrom FROM (((EmployeeTransfer INNER JOIN Employees ON EmployeeTransfer.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON EmployeeTransfer.CategoryId = Categories.CategoryId) INNER JOIN Companies ON EmployeeTransfer.CompanyId = Companies.CompanyId) INNER JOIN Departments ON EmployeeTransfer.DepartmentId = Departments.DepartmentId;";
        /// <summary>
        /// Explicit column list of active departments; the AttCalculation_ copy further down holds
        /// the same query.
        /// </summary>
        public const string vw_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments where RecordStatus=1";
        public const string vw_PRoll_Months = "SELECT * FROM PRoll_Month";
        public const string vw_HolidayGroup = "SELECT * FROM HolidayGroups";
        public const string vw_Designation = "SELECT * FROM Designations";
        public const string vw_Location = "SELECT * FROM Locations";
        /// <summary>
        /// Pairs each balance row with its leave type code; there is no Employees join, so balances
        /// of inactive employees are included and the caller narrows by EmployeeId or LeaveYear.
        /// </summary>
        public const string vw_LeaveTypeFullFinalSettlement = "SELECT  EmployeeId, EmployeesLeavesBalance.LeaveTypeId,LeaveBalance, LeaveYear,  LeaveTypes.LeaveTypeCode  FROM         EmployeesLeavesBalance INNER JOIN LeaveTypes ON EmployeesLeavesBalance.LeaveTypeId = LeaveTypes.LeaveTypeId";
        public const string vw_EmployeeFinalSettlementDetails  = "SELECT     EmployeeFinalSettlementDetailsId,Employees.EmployeeId, EmployeeName, EmployeeCode, SettlementDoneOn FROM   PRoll_EmployeeFinalSettlementDetails INNER JOIN  Employees ON PRoll_EmployeeFinalSettlementDetails.EmployeeId = Employees.EmployeeId";
        /// <summary>
        /// The RIGHT JOIN keeps every category, so a category with no allotment row appears once
        /// with LeaveTypeId and all allotment settings null.
        /// </summary>
        public const string vw_LeaveAllotmentByCategory = "SELECT Categories.CategoryId, CategorySName,LeaveTypeId, IsLeaveEncashment, LeaveEncashmentMinBalance, IsLossOfPay, AllotAfterDaysEmployment, IncreaseLeaveBy, EmploymentCompleted, YearlyLimit,CarryForwardLimit FROM LeaveAllotmentByCategoryId right JOIN Categories ON LeaveAllotmentByCategoryId.CategoryId = Categories.CategoryId";
        public const string vw_Customers = "SELECT * FROM Customers";
        /// <summary>
        /// Employees joins on ProjectAdminId, so EmployeeId and EmployeeName are the project
        /// administrator's, and a project whose customer or administrator row is missing is
        /// omitted.
        /// </summary>
        public const string vw_Projects = "SELECT ProjectId, ProjectName, Projects.Description, Customers.CustomerId, CustomerName, EmployeeId, EmployeeName FROM (Projects INNER JOIN Customers ON Projects.CustomerId = Customers.CustomerId) INNER JOIN Employees ON Projects.ProjectAdminId = Employees.EmployeeId";
        public const string vw_MultiShiftGroups = "SELECT * FROM MultiShiftGroups";
        public const string vw_ShiftGroup = "SELECT * FROM ShiftGroups";
        public const string vw_JobTitle = "SELECT * FROM JobTitles";
        /// <summary>
        /// EmployeeName and EmployeeCode belong to the vacancy's hiring manager, reached through
        /// HiringManagerId.
        /// </summary>
        public const string vw_Vacancy = "SELECT VacancyId, VacancyName, IsActive, JobTitleName, EmployeeName, EmployeeCode FROM (Vacancies INNER JOIN JobTitles ON Vacancies.JobTitleId = JobTitles.JobTitleId) INNER JOIN Employees ON Vacancies.HiringManagerId = Employees.EmployeeId";
        /// <summary>
        /// Each candidate row carries its vacancy, that vacancy's job title and the hiring
        /// manager's name; a candidate is omitted if any of the three lookups fails under the inner
        /// joins.
        /// </summary>
        public const string vw_Candidate = "SELECT CandidateId, CandidateName, CandidateStatus,DateOfApplication, Vacancies.VacancyId, VacancyName, JobTitles.JobTitleId, JobTitleName, EmployeeName FROM ((Candidates INNER JOIN Vacancies ON Candidates.VacancyId = Vacancies.VacancyId) INNER JOIN JobTitles ON Vacancies.JobTitleId = JobTitles.JobTitleId) INNER JOIN Employees ON Vacancies.HiringManagerId = Employees.EmployeeId";
        public const string vw_EmployeeDocuments  = "SELECT * FROM EmployeeDocuments";
        /// <summary>
        /// Static, so one value is shared by every instance in the process; it starts as an empty
        /// string.
        /// </summary>
        public static string strLogedInUserCompanyIds = "";
        /// <summary>
        /// Static flag shared by every instance; it starts false.
        /// </summary>
        public static bool IsLoginUserAdmin=false ;

        /// <summary>
        /// Only active employees (RecordStatus=1) whose category, company and department rows all
        /// exist are returned, with the category columns TotalDurationFormula and
        /// IsDeductBreakHourFromD carried on each row.
        /// </summary>
        public const string vw_Employees="SELECT EmployeeId, EmployeeName, EmployeeCode, Designation,ShiftGroupId,ShiftRotationMasterId, EmployeeCodeInDevice,StringCode,NumericCode,HolidayGroup,DOB, EmployementType,ReportTo, Status,Location,Grade,Team,LoginName,Gender,DOJ,DOC,ContactNo,UIDNo,PANNo,VoterIdNo,DOR, CategorySName, Categories.CategoryId,TotalDurationFormula,IsDeductBreakHourFromD, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        /// <summary>
        /// Active employees whose Status is not the exact text 'Resigned'.
        /// </summary>
        public const string vw_LeaveAllotmentEmployees = "SELECT * from Employees where RecordStatus=1 and Status Not in ('Resigned')";
        /// <summary>
        /// Rows come sorted by employee and then newest AutoAllotedOn first, so the first row read
        /// for each EmployeeId is that employee's latest allotment.
        /// </summary>
        public const string vw_EmpAutoLeaveAllotHistory = "SELECT * from EmpAutoLeaveAllotHistory order by EmployeeId,AutoAllotedOn desc";
        /// <summary>
        /// Same joins and filter as vw_Employees, with the bank, PF, ESI, UAN and salary-structure
        /// columns added.
        /// </summary>
        public const string vw_PayslipEmployee = "SELECT EmployeeId, EmployeeName, EmployeeCode,CompanyAddress,SalaryCalculateFrom,IsPFNo,IsESINo,BankAccountNumber,ESINo,PFNo,UANNo,SalaryStructureId,FinancialInstitutionId, Designation,ShiftGroupId, EmployeeCodeInDevice,StringCode,NumericCode,HolidayGroup,DOB, EmployementType,ReportTo, Status,Location,Grade,Team,LoginName,Gender,DOJ,DOC,ContactNo,UIDNo,PANNo,VoterIdNo,DOR, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        /// <summary>
        /// Only employees whose ShiftType equals the exact text 'Multiple Shifts in a Day' appear
        /// here.
        /// </summary>
        public const string vw_MultiShiftEmployees = "SELECT EmployeeId, EmployeeName,ContactNo, EmployeeCode, Designation, EmployeeCodeInDevice, EmployementType,MultiShiftGroupId, Status,Location,Grade,Team,Gender,DOJ,DOC, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1 and ShiftType='Multiple Shifts in a Day'";
        /// <summary>
        /// Each history row with the employee's name and code; EmployeeDetails is returned as
        /// stored.
        /// </summary>
        public const string vw_EmployeeHistory = "SELECT EmployeeHistoryId, Employees.EmployeeId, EmployeeName, EmployeeCode, EmployeeDetails, UpdatedOn FROM EmployeeHistory INNER JOIN Employees ON EmployeeHistory.EmployeeId = Employees.EmployeeId";
        public const string vw_LeaveTypeHistory = "SELECT LeaveTypeHistoryId, LeaveTypes.LeaveTypeId, LeaveTypeName, LeaveTypeCode, LeaveTypeDetails, UpdatedOn FROM LeaveTypeHistory INNER JOIN LeaveTypes ON LeaveTypeHistory.LeaveTypeId = LeaveTypes.LeaveTypeId ";
        /// <summary>
        /// The widest employee projection, including login, passport and personal fields; same
        /// joins and RecordStatus filter as vw_Employees.
        /// </summary>
        public const string vw_Employees_Report = "SELECT EmployeeId, EmployeeName, EmployeeCode,StringCode,PassportExpireOn,FRINExpireOn,NumericCode, Designation, EmployeeCodeInDevice,PANNo, EmployementType,IsRecieveNotification, Status,Location,Grade,Team,Gender,ShiftRotationMasterId,ReportTo,ShiftType,Remarks,DOJ,DOC,DOR,LoginName,LoginPassword,Nationality,DutiesAndResponsibilities,VoterIdNo,PassportNumber,DurationOfEmpFromDate,DurationOfEmpToDate,IsContractEmployeeAtt, CategorySName, Categories.CategoryId, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nomenee1,Nomenee2,BloodGroup,WorkPlace,ExtensionNo,OfficialPhone,OfficialMobile,PersonaleMailID FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";

        /// <summary>
        /// Only devices with DeviceId above 5 are listed, and the LEFT JOIN keeps a device that has
        /// no company, with CompanySName and CompanyId null.
        /// </summary>
        public const string vw_Devices = "SELECT Devices.DeviceId, DeviceFName,Devices.DeviceSName,MasterDeviceId, Devices.DeviceDirection,CommKey, Devices.SerialNumber, Devices.IpAddress, Devices.LastLogDownloadDate, Devices.ConnectionType, Devices.DeviceLocation, Devices.DeviceVendor, Devices.LastPing, Devices.TimeOut, Companies.CompanySName, Companies.CompanyId FROM Devices LEFT JOIN Companies ON Devices.CompanyId = Companies.CompanyId where DeviceId>5";
        /// <summary>
        /// One row per enrolled user per device, so a device appears as many times as it has
        /// EmployeesBio rows and devices without enrolments are absent.
        /// </summary>
        public const string vw_SearchDeviceUsers = "SELECT DeviceFName, Devices.DeviceId, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, IpAddress, BaudRate, ComPort, LastLogDownloadDate, CommKey, TransactionStamp, LastPing, DeviceType, OpStamp, DownLoadType, Timezone, DeviceLocation, TimeOut, IsRealTime, TransTimes, TransInterval, DeviceVendor, DeviceInfo, TransFlag, EmployeeCodeInDevice FROM Devices INNER JOIN EmployeesBio ON Devices.DeviceId = EmployeesBio.DeviceId";

        /// <summary>
        /// Employees, companies, categories and departments are LEFT JOINed, so a punch whose
        /// UserId matches no EmployeeCodeInDevice still appears with null employee columns; the
        /// 'RecordStatus is null' test keeps those rows while still excluding punches of inactive
        /// employees. Only devices with DeviceId above 4 are included.
        /// </summary>
        public const string vw_DeviceLogs = "SELECT DeviceLogs.DeviceLogId, DeviceLogs.DownloadDate, DeviceLogs.LogDate,DeviceLogs.IsApproved, DeviceLogs.AttDirection, DeviceLogs.VerificationMode, DeviceLogs.WorkCode, DeviceLogs.SMSFlag, DeviceLogs.Remarks, DeviceLogs.Lattitude, DeviceLogs.Longitude, DeviceLogs.LogRecordLocation, DeviceLogs.AttMarkAndroidIMEINo, Devices.DeviceId, Devices.DeviceSName,DeviceLocation, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode,StringCode,NumericCode, Employees.EmployeeCodeInDevice, Employees.EmployementType, Employees.Designation, Employees.ContactNo, Employees.Status,Employees.RecordStatus, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, Categories.CategoryId, Categories.CategoryName, Categories.CategorySName FROM ((((DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) LEFT JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice) LEFT JOIN Companies ON Employees.CompanyId = Companies.CompanyId) LEFT JOIN Categories ON Employees.CategoryId = Categories.CategoryId) LEFT JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Devices.DeviceId>4 and (Employees.RecordStatus=1 or Employees.RecordStatus is null)  ";
        /// <summary>
        /// Raw punches with device name and serial, limited to DeviceId above 4 and without any
        /// employee join.
        /// </summary>
        public const string vw_WebDeviceLog = "SELECT DeviceLogId, DownloadDate, UserId, LogDate, Direction, AlternateAttDirection, AttDirection, StatusCode, WorkCode, DeviceSName,Devices.DeviceId,SerialNumber FROM DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId where Devices.DeviceId>4  ";
        /// <summary>
        /// Same columns as vw_WebDeviceLog but with no DeviceId condition, so every device's logs
        /// are returned.
        /// </summary>
        public const string vw_AttCalculation_WebDeviceLog = "SELECT DeviceLogId, DownloadDate, UserId, LogDate, Direction, AlternateAttDirection, AttDirection, StatusCode, WorkCode, DeviceSName,Devices.DeviceId,SerialNumber FROM DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId";


        public const string vw_DailyLOPSettings  = "SELECT * from PRoll_DailyLOPSettings ";
        public const string vw_BackupWebDeviceLog = "SELECT  UserId, LogDate, AttDirection, WorkCode, DeviceSName FROM DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId  ";
        public const string vw_CheckDeviceLogs = "SELECT * from DeviceLogs";
        /// <summary>
        /// Commands are matched to devices by serial number and returned newest first by
        /// DeviceCommandId.
        /// </summary>
        public const string vw_DeviceCommands = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceSName,LastPing,TimeOut,DeviceCommands.SerialNumber FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber order by DeviceCommandId desc";
        /// <summary>
        /// Same join as vw_DeviceCommands without the ordering, and with DeviceId added.
        /// </summary>
        public const string vw_DeviceCommand = "SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate, DeviceId, Devices.SerialNumber, DeviceSName FROM DeviceCommands INNER JOIN Devices ON DeviceCommands.SerialNumber = Devices.SerialNumber";

        /// <summary>
        /// Only punches that resolve to an employee with existing company, department and category
        /// rows are exported, because every join here is INNER; DeviceId must exceed 4.
        /// </summary>
        public const string vw_ExportDeviceLogs = "SELECT   EmployeeCodeInDevice,LogDate, AttDirection, WorkCode,  DeviceSName  FROM (DeviceLogs INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId) INNER JOIN (((Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice where Devices.DeviceId>4";

        public const string vw_EmployeeFamilyMembers = "Select * from EmployeeFamilyMember";
        public const string vw_AuditLogDetails = "Select * from AuditLogDetails";
        /// <summary>
        /// Each canteen timing is paired with the canteen item sharing its StatusId; timings
        /// without an item row are dropped.
        /// </summary>
        public const string vw_CanteenTimings = "SELECT CanteemTimingId, CanteenTimings.StatusId, CanteenTimingName, CanteenTimingShortName, BeginTime, EndTime, Canteen_Item.StatusCode, Canteen_Item.StatusName FROM CanteenTimings INNER JOIN Canteen_Item ON CanteenTimings.StatusId = Canteen_Item.StatusId";

        /// <summary>
        /// The RIGHT JOIN returns every active employee, with bio columns null for employees that
        /// have no EmployeesBio row; EmployeesBio.EmployeeName is aliased so the name stored with
        /// the bio and the database name can be compared.
        /// </summary>
        public const string vw_EmployeesBios = "SELECT EmployeeBioId, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, EmployeesBio.EmployeeName as EmployeeDeviceName, Employees.EmployeeName,CompanyId,DepartmentId, Employees.EmployeeCodeInDevice,EmployeeCode FROM EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice where Employees.RecordStatus=1";

        /// <summary>
        /// Same right join as vw_EmployeesBios, with company and department short names added
        /// through inner joins.
        /// </summary>
        public const string vw_EmployeesBiosWithcompanyDepartment = "SELECT EmployeeBioId, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, EmployeesBio.EmployeeName AS EmployeeDeviceName, Employees.EmployeeName, Employees.CompanyId, Employees.DepartmentId, Employees.EmployeeCodeInDevice, Employees.EmployeeCode, DepartmentSName, CompanySName FROM ((EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId WHERE (((Employees.RecordStatus)=1))";
        /// <summary>
        /// Inner join, so only bio rows whose device code matches an employee appear; NameInDB
        /// carries the employee's database name beside the name held in the bio row.
        /// </summary>
        public const string vw_UserInDevice = "SELECT EmployeesBio.EmployeeCodeInDevice, EmployeesBio.EmployeeName, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, Employees.EmployeeName as NameInDB FROM EmployeesBio INNER JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice";

        /// <summary>
        /// RIGHT JOIN with no RecordStatus condition, so every employee row, active or not, is
        /// returned, with bio columns null where no bio exists.
        /// </summary>
        public const string vw_EmployeesPushDeviceBios = "SELECT EmployeeBioId, Employees.EmployeeCodeInDevice, Employees.EmployeeName as EmployeeDeviceName, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, DeviceId, RFIDIssuedNoOfTimes,IsUserBlock FROM EmployeesBio RIGHT JOIN Employees ON EmployeesBio.EmployeeCodeInDevice = Employees.EmployeeCodeInDevice";
        /// <summary>
        /// Only bio rows tied to an existing device are returned, each with that device's
        /// SerialNumber.
        /// </summary>
        public const string vw_DeleteEmployeesPushDeviceBios = "SELECT EmployeeCodeInDevice, EmployeesBio.EmployeeName as EmployeeDeviceName, Privilege, BioVersion, BioId, Bio, BioPassword, CardNumber, EmployeesBio.DeviceId,SerialNumber FROM EmployeesBio Inner JOIN Devices ON EmployeesBio.DeviceId = Devices.DeviceId";
        public const string vw_EmployeesPushUsersFP = "SELECT * from UsersFP";
        public const string vw_CanteenItem = "SELECT StatusId, Canteen_Item.StatusCode, StatusName, EmployeeContribution, EmployeerContribution, Description FROM Canteen_Item";

        /// <summary>
        /// Timesheet headers with the owning employee's name and code.
        /// </summary>
        public const string vw_EmployeesTimeSheet = "SELECT EmployeesTimeSheetId, StartDate, EndDate, Employees.EmployeeId, EmployeeName, EmployeeCode FROM EmployeesTimeSheet INNER JOIN Employees ON EmployeesTimeSheet.EmployeeId = Employees.EmployeeId";

        /// <summary>
        /// Hours per weekday for a timesheet line, with project and activity names; lines whose
        /// project or activity row is missing are dropped.
        /// </summary>
        public const string vw_TimeSheetHours = "SELECT TimeSheetHoursId, EmployeesTimeSheetId, ProjectName, ActivityName, MondayHour, TuesdayHour, WednesdayHour, ThursdayHour, FridayHour, SaturdayHour, SundayHour FROM (TimeSheetHours INNER JOIN Projects ON TimeSheetHours.ProjectId = Projects.ProjectId) INNER JOIN ProjectActivity ON TimeSheetHours.ProjectActivityId = ProjectActivity.ProjectActivityId";
        /// <summary>
        /// Shifts with ShiftId of 4 or less are excluded here, unlike vw_AttendanceLogShift, which
        /// returns every active shift.
        /// </summary>
        public const string vw_Shift = "SELECT * FROM Shifts where ShiftId>4 and RecordStatus=1";
        /// <summary>
        /// Excludes MultiShiftId 3 and below; vw_MultiShift_AttCalculation holds identical text as
        /// a separate constant.
        /// </summary>
        public const string vw_MultiShift = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
        public const string vw_MultiShift_AttCalculation = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
        /// <summary>
        /// Every active shift, with no ShiftId limit.
        /// </summary>
        public const string vw_AttendanceLogShift = "SELECT * FROM Shifts where RecordStatus=1";
        public const string vw_ShiftRoster = "SELECT * FROM ShiftRoster";
        /// <summary>
        /// Active leave types only.
        /// </summary>
        public const string vw_LeaveType = "SELECT * FROM LeaveTypes where RecordStatus=1";
        /// <summary>
        /// The RIGHT JOIN keeps every leave type even where no balance row exists; such rows carry
        /// a null EmployeeId, so a filter on EmployeeId added afterwards removes them again.
        /// </summary>
        public const string vw_ESS_EmployeeLeaveSummary  = "SELECT EmployeeId, LeaveTypeName, LeaveTypeCode, YearlyLimit, RecordStatus, LeaveTypes.LeaveTypeId, LeaveBalance, LeaveYear, LeaveLapse FROM EmployeesLeavesBalance Right JOIN LeaveTypes ON EmployeesLeavesBalance.LeaveTypeId = LeaveTypes.LeaveTypeId";

        /// <summary>
        /// Holidays with no company still appear, with CompanySName and CompanyId null, because of
        /// the outer join.
        /// </summary>
        public const string vw_Holidays = "SELECT HolidayId, HolidayName,HolidayType, CompanySName, HolidayDate, Description, Companies.CompanyId FROM Holidays  Left Outer  JOIN Companies ON Holidays.CompanyId = Companies.CompanyId where Holidays.RecordStatus=1";
        public const string vw_EmployeeCompOffBrokerDetails = "SELECT EmployeeCompOffBrokerId,EmployeeId, CompOffDate FROM EmployeeCompOffBroker";


        /// <summary>
        /// One row per department-day assignment with the shift's timing columns alongside;
        /// departments are not filtered by RecordStatus here.
        /// </summary>
        public const string vw_DepartmentShift = "SELECT DepartmentShiftId, DepartmentShifts.DepartmentId, DepartmentSName, ShiftDate, ShiftCode,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime,BeginTime,EndTime,Break1,Break2,LastModifiedDate FROM (DepartmentShifts INNER JOIN Departments ON DepartmentShifts.DepartmentId = Departments.DepartmentId)  INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";

        /// <summary>
        /// Each of the nine slot ids is joined to its own alias of MultiShifts; because every join
        /// is INNER, a row appears only when all nine slot ids match a MultiShifts row. The codes
        /// and ids come back as MultiShiftCode1 to 9 and MultiShiftId1 to 9.
        /// </summary>
        public const string vw_DepartmentMultiShift = "SELECT MultiShiftDepartmentShiftId,MultiShiftDepartmentShift.DepartmentId,Shiftdate, MultiShifts.MultiShiftId as MultiShiftId1,MultiShifts.MultiShiftCode as MultiShiftCode1, MultiShifts_1.MultiShiftCode as MultiShiftCode2, MultiShifts_1.MultiShiftId as MultiShiftId2, MultiShifts_2.MultiShiftCode as MultiShiftCode3, MultiShifts_2.MultiShiftId as MultiShiftId3, MultiShifts_3.MultiShiftCode as MultiShiftCode4, MultiShifts_3.MultiShiftId as MultiShiftId4, MultiShifts_4.MultiShiftCode as MultiShiftCode5, MultiShifts_4.MultiShiftId as MultiShiftId5, MultiShifts_5.MultiShiftCode as MultiShiftCode6, MultiShifts_5.MultiShiftId as MultiShiftId6, MultiShifts_6.MultiShiftCode as MultiShiftCode7, MultiShifts_6.MultiShiftId as MultiShiftId7, MultiShifts_7.MultiShiftCode as MultiShiftCode8, MultiShifts_7.MultiShiftId as MultiShiftId8, MultiShifts_8.MultiShiftCode as MultiShiftCode9, MultiShifts_8.MultiShiftId as MultiShiftId9, Departments.DepartmentSName,Departments.RecordStatus FROM (((((((((MultiShiftDepartmentShift INNER JOIN MultiShifts ON MultiShiftDepartmentShift.MultiShiftId1 = MultiShifts.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_1 ON MultiShiftDepartmentShift.MultiShiftId2 = MultiShifts_1.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_2 ON MultiShiftDepartmentShift.MultiShiftId3 = MultiShifts_2.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_3 ON MultiShiftDepartmentShift.MultiShiftId4 = MultiShifts_3.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_4 ON MultiShiftDepartmentShift.MultiShiftId5 = MultiShifts_4.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_5 ON MultiShiftDepartmentShift.MultiShiftId6 = MultiShifts_5.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_6 ON MultiShiftDepartmentShift.MultiShiftId7 = MultiShifts_6.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_7 ON MultiShiftDepartmentShift.MultiShiftId8 = MultiShifts_7.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_8 ON MultiShiftDepartmentShift.MultiShiftId9 = MultiShifts_8.MultiShiftId) INNER JOIN Departments ON MultiShiftDepartmentShift.DepartmentId = Departments.DepartmentId where  Departments.RecordStatus=1";
        /// <summary>
        /// One row per shift assignment of an active employee, carrying the shift's
        /// ShiftScheduleType and flexi end settings with the organisational columns.
        /// </summary>
        public const string vw_EmployeeShift = "SELECT EmployeeShiftId, Shifts.ShiftId, ShiftCode,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime, Shiftdate,ToDate, EmployeeName, EmployeeCode, Employees.EmployeeId,Designation,Status,EmployementType,Location, Categories.CategoryId, CategorySName, Companies.CompanyId,CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeShift INNER JOIN Employees ON EmployeeShift.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId)) INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId where  Employees.RecordStatus=1";
        /// <summary>
        /// Employee-level version of the nine-slot join; EmployeeId is returned twice, once aliased
        /// from the assignment row and once from Employees, with equal values because of the join
        /// condition.
        /// </summary>
        public const string vw_MultiShiftEmployeeShift= "SELECT MultiShiftEmployeeShiftId,MultiShiftEmployeeShift.EmployeeId as EmployeeId,MultiShiftEmployeeShiftId,Shiftdate,ToDate, MultiShifts.MultiShiftCode AS MultiShiftCode1, MultiShifts.MultiShiftId as MultiShiftId1, MultiShifts_1.MultiShiftCode AS MultiShiftCode2, MultiShifts_1.MultiShiftId as MultiShiftId2, MultiShifts_2.MultiShiftCode AS MultiShiftCode3, MultiShifts_2.MultiShiftId as MultiShiftId3, MultiShifts_3.MultiShiftCode AS MultiShiftCode4, MultiShifts_3.MultiShiftId as MultiShiftId4, MultiShifts_4.MultiShiftCode AS MultiShiftCode5, MultiShifts_4.MultiShiftId as MultiShiftId5, MultiShifts_5.MultiShiftCode AS MultiShiftCode6, MultiShifts_5.MultiShiftId as MultiShiftId6, MultiShifts_6.MultiShiftCode AS MultiShiftCode7, MultiShifts_6.MultiShiftId as MultiShiftId7, MultiShifts_7.MultiShiftCode AS MultiShiftCode8, MultiShifts_7.MultiShiftId as MultiShiftId8, MultiShifts_8.MultiShiftCode AS MultiShiftCode9, MultiShifts_8.MultiShiftId as MultiShiftId9, Employees.EmployeeCode, Employees.EmployeeName, Employees.EmployeeId, Employees.Designation, Employees.EmployementType, Employees.Status,Employees.RecordStatus, Companies.CompanyId, Departments.DepartmentId, Categories.CategoryId FROM ((((((((((((MultiShiftEmployeeShift INNER JOIN MultiShifts ON MultiShiftEmployeeShift.MultiShiftId1 = MultiShifts.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_1 ON MultiShiftEmployeeShift.MultiShiftId2 = MultiShifts_1.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_2 ON MultiShiftEmployeeShift.MultiShiftId3 = MultiShifts_2.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_3 ON MultiShiftEmployeeShift.MultiShiftId4 = MultiShifts_3.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_4 ON MultiShiftEmployeeShift.MultiShiftId5 = MultiShifts_4.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_5 ON MultiShiftEmployeeShift.MultiShiftId6 = MultiShifts_5.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_6 ON MultiShiftEmployeeShift.MultiShiftId7 = MultiShifts_6.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_7 ON MultiShiftEmployeeShift.MultiShiftId8 = MultiShifts_7.MultiShiftId) INNER JOIN MultiShifts AS MultiShifts_8 ON MultiShiftEmployeeShift.MultiShiftId9 = MultiShifts_8.MultiShiftId) INNER JOIN Employees ON MultiShiftEmployeeShift.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId where  Employees.RecordStatus=1";

        /// <summary>
        /// Messages are matched to employees by EmployeeCode, not by id; the LEFT JOIN keeps
        /// messages whose code matches no employee, with EmployeeName null.
        /// </summary>
        public const string vw_MessageLogs = "SELECT MessageLogId, DownloadDate, LogDate, MessageText, MessageLogs.Status, EmployeeName, Employees.EmployeeCode,SMSLogMobileNumber FROM MessageLogs LEFT JOIN Employees ON MessageLogs.EmployeeCode = Employees.EmployeeCode";
        /// <summary>
        /// Credit history rows with employee and leave-type names; rows with a missing employee or
        /// leave type are dropped.
        /// </summary>
        public const string vw_EmployeeLeaveCreditHistory = "SELECT EmployeeName, EmployeeCode, LeaveTypeName, LeaveTypeCode, CreditedDate,CreditedCycle, Credited, EmployeeLeaveCreditHistoryId FROM (EmployeeLeaveCreditHistory INNER JOIN Employees ON EmployeeLeaveCreditHistory.EmployeeId = Employees.EmployeeId) INNER JOIN LeaveTypes ON EmployeeLeaveCreditHistory.LeaveTypeId = LeaveTypes.LeaveTypeId";

        public const string vw_EmployeeNoPunchSMSDetails = "SELECT EmployeeId,LogDate,SMSFlag from EmployeeNoPunchSMSDetails";

        /// <summary>
        /// Leave entries of active employees on active leave types only;
        /// EmployeeLeaveEntries.Remarks is selected twice.
        /// </summary>
        public const string vw_EmployeeLeaveEntry = "SELECT EmployeeLeaveEntryId, LeaveTypes.LeaveTypeId, LeaveTypeName,IsAutoDeduct,LeaveSubCategory,ApprovedDeclinedDate, LeaveTypeCode, LeaveStatus,  LeaveDuration,LeaveDate,ToDate,IsApproved,ApprovedBy,LeaveApplicationStatus,EmployeeLeaveEntries.Remarks,LastModifiedDate,ApplicableSession,Reason, Employees.EmployeeId, EmployeeName,EmployeeCodeInDevice,StringCode,NumericCode, EmployeeCode, Designation,PANNo,UIDNo, EmployementType, Status,Location,Email,CompanyFName,EmployeeLeaveEntries.Remarks, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName, Departments.DepartmentId, DepartmentSName FROM ((((EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN LeaveTypes ON EmployeeLeaveEntries.LeaveTypeId = LeaveTypes.LeaveTypeId where  LeaveTypes.RecordStatus=1 and Employees.RecordStatus=1";
        /// <summary>
        /// Joining AttendanceLogs on both date and employee means a comp-off request appears only
        /// when an attendance row exists for that employee on WOP_HPDate.
        /// </summary>
        public const string vw_EmployeeCompOffRequest = "SELECT EmployeeCompOffRequestId, Employees.EmployeeId,Email,EmployeeCompOffRequest.Remarks, WOP_HPDate, EmployeeName, EmployeeCode, IsApproved, ApprovedBy, EmployeeCompOffRequest.LastModifiedBy, CompOff FROM (EmployeeCompOffRequest INNER JOIN Employees ON EmployeeCompOffRequest.EmployeeId = Employees.EmployeeId) INNER JOIN AttendanceLogs ON (EmployeeCompOffRequest.WOP_HPDate = AttendanceLogs.AttendanceDate) AND (Employees.EmployeeId = AttendanceLogs.EmployeeId)  where  Employees.RecordStatus=1";

        /// <summary>
        /// Special entries of active employees with their organisational columns; there is no
        /// leave-type join here.
        /// </summary>
        public const string vw_SpecialEntry = "SELECT EmployeeSpecialEntryId, Duration, SpecialEntryDate,ToDate, BeginTime, EndTime,OutDoorType, IsApproved, ApprovedBy,ODApplicationStatus,EmployeeSpecialEntries.Remarks,EmployeeSpecialEntries.LastModifiedBy,ApplicableSession, Employees.EmployeeId, EmployeeName, EmployeeCode,StringCode,NumericCode, Designation, EmployementType,EmployeeCodeInDevice, Status,Email, Categories.CategoryId, CategorySName, Companies.CompanyId, CompanySName,Location,CompanyFName,EmployeeSpecialEntries.Remarks, Departments.DepartmentId, DepartmentSName FROM (((EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON  (Employees.DepartmentId = Departments.DepartmentId) where  Employees.RecordStatus=1";

        /// <summary>
        /// Training sessions with company short name and the coordinator's name, reached through
        /// CoordinatorId.
        /// </summary>
        public const string vw_Training = "SELECT TrainingId, CourseName, CompanySName, DateSchedule, EmployeeName, Training.Status, TrainingTime, Training.Location FROM (Training INNER JOIN Companies ON Training.CompanyId = Companies.CompanyId) INNER JOIN Employees ON Training.CoordinatorId = Employees.EmployeeId";
        /// <summary>
        /// One row per employee enrolled on a training course.
        /// </summary>
        public const string vw_EmployeeTraining = "SELECT EmployeeTrainingId, EmployeeName, EmployeeCode, CourseName,EmployeeTraining.Status FROM (EmployeeTraining INNER JOIN Training ON EmployeeTraining.TrainingId = Training.TrainingId) INNER JOIN Employees ON EmployeeTraining.EmployeeId = Employees.EmployeeId";

        /// <summary>
        /// The AttCalculation_ company, category and department texts equal vw_Companies,
        /// vw_Categories and vw_Departments; they are separate constants, so editing one set does
        /// not change the other.
        /// </summary>
        public const string vw_AttCalculation_Companies = "Select * from Companies where RecordStatus=1";
        public const string vw_AttCalculation_Categories = "select * from Categories where RecordStatus=1";
        public const string vw_AttCalculation_Departments = "SELECT DepartmentId,DepartmentFName, DepartmentSName, Description FROM Departments  where RecordStatus=1";
        /// <summary>
        /// Each active employee with the category's rule columns (OTFormula, MinOT, grace times,
        /// weekly-off, half-day and absent thresholds) attached; IsDeductBreakHourFromD is listed
        /// twice.
        /// </summary>
        public const string vw_AttCalculation_EmployeeDetails = "SELECT Employees.EmployeeId, EmployeeName, EmployeeCode,HolidayGroup, Gender,ShiftGroupId,MultiShiftGroupId, Designation, DOJ, DOR, DOC,ShiftPatternAssignedOn, EmployeeCodeInDevice, EmployementType, Status, EmployeeDevicePassword,Employees.RecordStatus,Categories.CategoryId,ShiftRotationMasterId, CategoryName, CategorySName, OTFormula, MinOT, IsMaxOT, MaxOT, IsConsiderFirstAndLastPunch, GraceTimeForLateComing, GracetimeForEarlyGoing, IsNeglectLastInPunch, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days, IsConsiderEarlyComingPunch, IsConsiderLateGoingPunch, IsDeductBreakHourFromD, IsCHalfForLessD, CHalfForLessDMins, IsCAbsentDisLessThan, CAbsentDisLessThanMins, IsDeductBreakHourFromD, CHalfForLessDMins_P, IsCAbsentDisLessThan_P, CAbsentDisLessThanMins_P, IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent, IsMark, AbsentType, LateDay, IsMarkHalfDay_LateBy, MarkHalfDay_LateByMins, IsMarkHalfDay_EarlyGoing, MarkHalfDay_EarlyGoing, Companies.CompanyId, CompanyFName, CompanySName, Departments.DepartmentId, DepartmentFName, DepartmentSName  FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1";
        /// <summary>
        /// Department-day shift rows with the full shift definition; no department or RecordStatus
        /// filter, so callers receive rows for every department.
        /// </summary>
        public const string vw_AttCalculation_DepartmentShiftDetails = "SELECT DepartmentId, ShiftDate, Shifts.ShiftId,IsMarkHalfEarlyBy,MarkHalfEarlyTime,Break1PunchBeginBefore,Break1PunchEndAfter,MinBreak1Duration,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime, ShiftName,HalfDayStartFrom,HalfDayGraceTime, ShiftCode, BeginTime, EndTime,IsMarkHalfDayTime,HalfDayDays,MarkHalfDayTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration,RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay,IsPartialDay2Applicable,PartialDay2,HalfDay2Days, PartialDayBeginTime, PartialDayEndTime FROM DepartmentShifts INNER JOIN Shifts ON DepartmentShifts.ShiftId = Shifts.ShiftId";
        /// <summary>
        /// Shift definitions per roster day; ShiftRotationMasterId names the roster each row
        /// belongs to.
        /// </summary>
        public const string vw_AttCalculation_ShiftRotationMasterShiftDetails = "SELECT ShiftRotationMasterId,IsMarkHalfEarlyBy,MarkHalfEarlyTime,Break1PunchBeginBefore,Break1PunchEndAfter,MinBreak1Duration,Break2EndTime, ShiftRosterShiftId, ShiftDate, ShiftRosterShifts.ShiftId, ShiftName, ShiftCode,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime,HalfDayStartFrom,HalfDayGraceTime, BeginTime, EndTime,IsMarkHalfDayTime,HalfDayDays,MarkHalfDayTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, ShiftDuration, Break1Duration, Break2Duration, ShiftType, RecordStatus, PunchBeginDuration, PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay,IsPartialDay2Applicable,PartialDay2,HalfDay2Days, PartialDayBeginTime, PartialDayEndTime, IsPunchBeginDuration, IsPunchEndDuration FROM ShiftRosterShifts INNER JOIN Shifts ON ShiftRosterShifts.ShiftId = Shifts.ShiftId";

        /// <summary>
        /// Every leave entry with no status or employee filter;
        /// vw_AttCalculation_EmployeeLeaveEntriesDetails holds equivalent text.
        /// </summary>
        public const string vw_AttCalculation_EmployeeLeaveEntry = "SELECT * from EmployeeLeaveEntries ";
        /// <summary>
        /// Mirrors vw_AttCalculation_EmployeeDetails column for column but reads EmployeesAudit, so
        /// the same consumer code can read either table.
        /// </summary>
        public const string vw_AttCalculation_EmployeeAuditDetails = "SELECT EmployeesAudit.EmployeeId, EmployeeName, EmployeeCode,HolidayGroup, Gender,ShiftGroupId, Designation, DOJ, DOR, DOC,ShiftPatternAssignedOn, EmployeeCodeInDevice, EmployementType, Status, EmployeeDevicePassword,EmployeesAudit.RecordStatus,Categories.CategoryId,ShiftRotationMasterId, CategoryName, CategorySName, OTFormula, MinOT, IsMaxOT, MaxOT, IsConsiderFirstAndLastPunch, GraceTimeForLateComing, GracetimeForEarlyGoing, IsNeglectLastInPunch, IsWeeklyOff1, WeeklyOff1Day, IsWeeklyOff2, WeeklyOff2Day, WeeklyOff2days, IsConsiderEarlyComingPunch, IsConsiderLateGoingPunch, IsDeductBreakHourFromD, IsCHalfForLessD, CHalfForLessDMins, IsCAbsentDisLessThan, CAbsentDisLessThanMins, IsDeductBreakHourFromD, CHalfForLessDMins_P, IsCAbsentDisLessThan_P, CAbsentDisLessThanMins_P, IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent, IsMark, AbsentType, LateDay, IsMarkHalfDay_LateBy, MarkHalfDay_LateByMins, IsMarkHalfDay_EarlyGoing, MarkHalfDay_EarlyGoing, Companies.CompanyId, CompanyFName, CompanySName, Departments.DepartmentId, DepartmentFName, DepartmentSName  FROM ((EmployeesAudit INNER JOIN Categories ON EmployeesAudit.CategoryId = Categories.CategoryId) INNER JOIN Companies ON EmployeesAudit.CompanyId = Companies.CompanyId) INNER JOIN Departments ON EmployeesAudit.DepartmentId = Departments.DepartmentId where EmployeesAudit.RecordStatus=1";
        /// <summary>
        /// Punches are matched to employees by UserId = EmployeeCodeInDevice; inner joins drop
        /// punches that match no employee or device, and no RecordStatus or DeviceId filter is
        /// applied.
        /// </summary>
        public const string vw_AttCalculation_DeviceLogsDetails = "SELECT EmployeeId, LogDate, DeviceLogs.DeviceId, Duration,  DeviceLogs.Remarks, AttDirection, StatusCode, WorkCode, DeviceSName FROM (DeviceLogs INNER JOIN Employees ON DeviceLogs.UserId = Employees.EmployeeCodeInDevice) INNER JOIN Devices ON DeviceLogs.DeviceId = Devices.DeviceId";
        public const string vw_AttCalculation_DeviceDetails = "SELECT DeviceId, DeviceFName, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, DeviceType, DeviceLocation FROM Devices";
        /// <summary>
        /// Returns both HolidayGroupId and CompanyId for each active holiday.
        /// </summary>
        public const string vw_AttCalculation_HolidayDetails = "SELECT HolidayId, HolidayName,HolidayType, CompanyId,HolidayGroupId, HolidayDate FROM Holidays where RecordStatus=1";
        public const string vw_AttCalculation_LeaveTypeDetails = "SELECT LeaveTypes.LeaveTypeId, LeaveTypes.LeaveTypeName, LeaveTypes.LeaveTypeCode FROM LeaveTypes where RecordStatus=1";
        public const string vw_AttCalculation_MasterSettingsDetails = "SELECT * FROM MasterSettings";
        /// <summary>
        /// Same filter as vw_Shift.
        /// </summary>
        public const string vw_AttCalculation_ShiftDetails = "Select * from Shifts where  ShiftId>4 and   RecordStatus=1";
        public const string vw_AttCalculation_ShiftGroup = "Select * from ShiftGroups";

        /// <summary>
        /// Only active shifts whose ShiftScheduleType is exactly 'Flexible' and whose ShiftId
        /// exceeds 4.
        /// </summary>
        public const string vw_AttCalculation_FlexibleShiftDetails = "Select * from Shifts where  ShiftId>4 and ShiftScheduleType='Flexible' and  RecordStatus=1";
        public const string vw_AttCalculation_EmployeeLeaveEntriesDetails = "select * from  EmployeeLeaveEntries";
        /// <summary>
        /// Every shift assignment joined with its shift definition; there is no employee join, so
        /// assignments of inactive employees are included.
        /// </summary>
        public const string vw_AttCalculation_EmployeeShift = "SELECT EmployeeId, Shiftdate,ToDate,IsMarkHalfEarlyBy,MarkHalfEarlyTime,Break1PunchBeginBefore,Break1PunchEndAfter,MinBreak1Duration,  Shifts.ShiftId,IsMarkHalfDayTime,HalfDayStartFrom,ShiftScheduleType,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime,HalfDayGraceTime,MarkHalfDayTime,HalfDayDays, ShiftName, ShiftCode, BeginTime, EndTime, Break1, Break2, Break1BeginTime, Break2BeginTime, Break1EndTime, Break2EndTime, ShiftDuration, Break1Duration, Break2Duration, RecordStatus, IsPunchBeginDuration,PunchBeginDuration, IsPunchEndDuration,PunchEndDuration, IsGraceTimeApplicable, GraceTime, IsPartialDayApplicable, PartialDay,IsPartialDay2Applicable,PartialDay2,HalfDay2Days, PartialDayBeginTime, PartialDayEndTime FROM EmployeeShift INNER JOIN Shifts ON EmployeeShift.ShiftId = Shifts.ShiftId";
        public const string vw_AttCalculation_EmployeeSpecialEntries = "SELECT * FROM EmployeeSpecialEntries";
        /// <summary>
        /// Devices is joined twice, once for the in-device and as Devices_1 for the out-device, so
        /// each attendance row reports both; because all joins are INNER, a row is returned only
        /// when its InDeviceId, OutDeviceId and ShiftId all resolve.
        /// </summary>
        public const string vw_AttCalculation_AttendanceLogs = "SELECT AttendanceLogId, AttendanceDate,Employees.EmployeeId,EmployeeName,CompanyAddress,BankAccountNumber,ESINo,PFNo,PANNo,Employees.Email as Email,SalaryStructureId, EmployeeCode,StringCode,ReportTo,NumericCode,Designation,EmployementType,Location,Grade,Team,UIDNo,InTimeDateTime,OutTimeDateTime,PANNo,UANNo,VoterIdNo,CategorySName,TotalDurationFormula,TotalDuration, InTime, OutTime,AttendanceLogs.ShiftDuration,IsPartialDay, Duration, LateBy, EarlyBy, IsOnLeave,IsOnCompOff,IsOnRestrictedHoliday,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks,LeaveStatus, IsonSpecialOff,IsOnRestrictedHoliday, SpecialOffType, SpecialOffRemark, WeeklyOff, Holiday,CompOff, PunchRecords,ReportPunchRecords,CompOff, PunchDirections,PunchDevicesName,Present, Absent,DailyLateLOP,DailyEarlyLOP, AttendanceLogs.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch,LateByAdjustment,LateComEarlygoingAdjustment,OverTime1,OverTime2,TotalDurationInHHMM,DeductedBreakDuration,LateGoingInHHMM,EarlyComingInHHMM,EarlyByAdjustment, AttendanceLogs.Remarks as AttRemarks,SMSFlag, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName,IsDeductBreakHourFromD, Devices.DeviceId as InDeviceId, Devices.DeviceSName as InDeviceName,Devices.DeviceLocation as InDeviceLocation, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName,Devices_1.DeviceLocation as OutDeviceLocation, Shifts.ShiftId,ShiftName,FlexiShiftDuration, ShiftCode,Shifts.BeginTime,Shifts.EndTime,PartialDayBeginTime,PartialDayEndTime,Break1,Break2,Break1BeginTime,Break2BeginTime,Break1EndTime,Break2EndTime, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Employees.Status, DOB, Employees.RecordStatus, Location, Grade, Team FROM ((((((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON AttendanceLogs.InDeviceId = Devices.DeviceId) INNER JOIN Devices Devices_1 ON AttendanceLogs.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON AttendanceLogs.ShiftId = Shifts.ShiftId";
        /// <summary>
        /// Unlike vw_AttCalculation_AttendanceLogs there is no device or shift join, so attendance
        /// rows are returned even when their device or shift id has no matching row; every column
        /// is table-qualified.
        /// </summary>
        public const string vw_AttCalculation_AttendanceRegister = "SELECT AttendanceLogs.AttendanceLogId, AttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Companies.CompanyAddress, Employees.BankAccountNumber, Employees.ESINo, Employees.PFNo, Employees.PANNo, Employees.Email as Email, Employees.SalaryStructureId, Employees.EmployeeCode, Employees.StringCode, Employees.ReportTo, Employees.NumericCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.UIDNo, Employees.PANNo, Employees.UANNo, Employees.VoterIdNo, Categories.CategorySName, Categories.TotalDurationFormula, AttendanceLogs.TotalDuration, AttendanceLogs.InTime, AttendanceLogs.OutTime, AttendanceLogs.ShiftDuration, AttendanceLogs.IsPartialDay, AttendanceLogs.Duration, AttendanceLogs.LateBy, AttendanceLogs.EarlyBy, AttendanceLogs.IsOnLeave, AttendanceLogs.IsOnCompOff, AttendanceLogs.IsOnRestrictedHoliday, AttendanceLogs.LeaveTypeId, AttendanceLogs.LeaveType, AttendanceLogs.LeaveDuration, AttendanceLogs.LeaveRemarks, AttendanceLogs.LeaveStatus, AttendanceLogs.IsonSpecialOff, AttendanceLogs.IsOnRestrictedHoliday, AttendanceLogs.SpecialOffType, AttendanceLogs.SpecialOffRemark, AttendanceLogs.WeeklyOff, AttendanceLogs.Holiday, AttendanceLogs.CompOff, AttendanceLogs.PunchRecords, AttendanceLogs.ReportPunchRecords, AttendanceLogs.CompOff, AttendanceLogs.PunchDirections, AttendanceLogs.PunchDevicesName, AttendanceLogs.Present, AttendanceLogs.Absent, AttendanceLogs.DailyLateLOP, AttendanceLogs.DailyEarlyLOP, AttendanceLogs.Status AS AttStatus, AttendanceLogs.StatusCode, AttendanceLogs.DetailedStatusCode, AttendanceLogs.DetailedStatus, AttendanceLogs.P1Status, AttendanceLogs.P2Status, AttendanceLogs.P3Status, AttendanceLogs.OverTime, AttendanceLogs.OverTimeE, AttendanceLogs.MissedOutPunch, AttendanceLogs.MissedInPunch, AttendanceLogs.LateByAdjustment, AttendanceLogs.LateComEarlygoingAdjustment, AttendanceLogs.OverTime1, AttendanceLogs.OverTime2, AttendanceLogs.TotalDurationInHHMM, AttendanceLogs.DeductedBreakDuration, AttendanceLogs.LateGoingInHHMM, AttendanceLogs.EarlyComingInHHMM, AttendanceLogs.EarlyByAdjustment, AttendanceLogs.Remarks AS AttRemarks, AttendanceLogs.SMSFlag, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentSName, Categories.CategoryId, Categories.CategorySName, Categories.IsDeductBreakHourFromD, Employees.Gender, Employees.Designation, Employees.DOJ, Employees.DOR, Employees.DOC, Employees.EmployeeCodeInDevice, Employees.EmployementType, Employees.Status, Employees.DOB, Employees.RecordStatus, Employees.Location, Employees.Grade, Employees.Team FROM (((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId";
        /// <summary>
        /// Same joins as vw_AttCalculation_AttendanceLogs; the column list differs only in where
        /// Email sits.
        /// </summary>
        public const string vw_AttendanceLogsGridDisplay = "SELECT AttendanceLogId, AttendanceDate,Employees.EmployeeId,EmployeeName,CompanyAddress,BankAccountNumber,ESINo,PFNo,PANNo,SalaryStructureId, EmployeeCode,StringCode,ReportTo,NumericCode,Designation,EmployementType,Location,Grade,Team,UIDNo,PANNo,UANNo,VoterIdNo,CategorySName,TotalDurationFormula,TotalDuration, InTime, OutTime,AttendanceLogs.ShiftDuration,IsPartialDay, Duration, LateBy, EarlyBy,Employees.Email as Email, IsOnLeave,IsOnCompOff,IsOnRestrictedHoliday,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks,LeaveStatus, IsonSpecialOff,IsOnRestrictedHoliday, SpecialOffType, SpecialOffRemark, WeeklyOff, Holiday,CompOff, PunchRecords,ReportPunchRecords,CompOff, PunchDirections,PunchDevicesName,Present, Absent,DailyLateLOP,DailyEarlyLOP, AttendanceLogs.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch,LateByAdjustment,LateComEarlygoingAdjustment,OverTime1,OverTime2,TotalDurationInHHMM,DeductedBreakDuration,LateGoingInHHMM,EarlyComingInHHMM,EarlyByAdjustment, AttendanceLogs.Remarks as AttRemarks,SMSFlag, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName,IsDeductBreakHourFromD, Devices.DeviceId as InDeviceId, Devices.DeviceSName as InDeviceName,Devices.DeviceLocation as InDeviceLocation, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName,Devices_1.DeviceLocation as OutDeviceLocation, Shifts.ShiftId,ShiftName,FlexiShiftDuration, ShiftCode,Shifts.BeginTime,Shifts.EndTime,PartialDayBeginTime,PartialDayEndTime,Break1,Break2,Break1BeginTime,Break2BeginTime,Break1EndTime,Break2EndTime, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Employees.Status, DOB, Employees.RecordStatus, Location, Grade, Team FROM ((((((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON AttendanceLogs.InDeviceId = Devices.DeviceId) INNER JOIN Devices Devices_1 ON AttendanceLogs.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON AttendanceLogs.ShiftId = Shifts.ShiftId";

        /// <summary>
        /// The nine vw_MultiShiftAttendanceLogs texts differ only in the slot number N they read:
        /// MultiShiftIdN joins MultiShifts, and the slot's in and out device ids join Devices and a
        /// second Devices alias. A row is returned for slot N only when employee, company,
        /// department, the slot's shift and both devices all resolve.
        /// </summary>
        public const string vw_MultiShiftAttendanceLogs1 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId1, MultiShifts.MultiShiftName AS MultiShiftName1, MultiShifts.MultiShiftCode AS MultiShiftCode1, MultiShifts.MultiShiftBeginTime AS MultiShift1BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift1EndTime, MultiShiftAttendanceLogs.MultiShift1PunchRecords, MultiShiftAttendanceLogs.MultiShiftId1InTime, Devices.DeviceId AS MultiShiftId1InDeviceId, Devices.DeviceSName AS MultiShiftId1InDeviceName, Devices_1.DeviceId AS MultiShiftId1OutDeviceId, Devices_1.DeviceSName AS MultiShiftId1OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId1OutTime, MultiShiftAttendanceLogs.MultiShiftId1Duration, MultiShiftAttendanceLogs.MultiShiftId1LateBy, MultiShiftAttendanceLogs.MultiShiftId1EarlyBy, MultiShiftAttendanceLogs.MultiShift1Remarks, MultiShiftAttendanceLogs.MultiShift1StatusCode, MultiShiftAttendanceLogs.MultiShift1DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift1Status, MultiShiftAttendanceLogs.MultiShift1DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId1 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId1InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON MultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = Devices_1.DeviceId";
        public const string vw_MultiShiftAttendanceLogs2 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId2, MultiShifts.MultiShiftName AS MultiShiftName2, MultiShifts.MultiShiftCode AS MultiShiftCode2, MultiShifts.MultiShiftBeginTime AS MultiShift2BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift2EndTime, MultiShiftAttendanceLogs.MultiShift2PunchRecords, MultiShiftAttendanceLogs.MultiShiftId2InTime, Devices.DeviceId AS MultiShiftId2InDeviceId, Devices.DeviceSName AS MultiShiftId2InDeviceName, Devices_2.DeviceId AS MultiShiftId2OutDeviceId, Devices_2.DeviceSName AS MultiShiftId2OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId2OutTime, MultiShiftAttendanceLogs.MultiShiftId2Duration, MultiShiftAttendanceLogs.MultiShiftId2LateBy, MultiShiftAttendanceLogs.MultiShiftId2EarlyBy, MultiShiftAttendanceLogs.MultiShift2Remarks, MultiShiftAttendanceLogs.MultiShift2StatusCode, MultiShiftAttendanceLogs.MultiShift2DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift2Status, MultiShiftAttendanceLogs.MultiShift2DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId2 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId2InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_2 ON MultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = Devices_2.DeviceId";
        public const string vw_MultiShiftAttendanceLogs3 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId3, MultiShifts.MultiShiftName AS MultiShiftName3, MultiShifts.MultiShiftCode AS MultiShiftCode3, MultiShifts.MultiShiftBeginTime AS MultiShift3BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift3EndTime, MultiShiftAttendanceLogs.MultiShift3PunchRecords, MultiShiftAttendanceLogs.MultiShiftId3InTime, Devices.DeviceId AS MultiShiftId3InDeviceId, Devices.DeviceSName AS MultiShiftId3InDeviceName, Devices_3.DeviceId AS MultiShiftId3OutDeviceId, Devices_3.DeviceSName AS MultiShiftId3OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId3OutTime, MultiShiftAttendanceLogs.MultiShiftId3Duration, MultiShiftAttendanceLogs.MultiShiftId3LateBy, MultiShiftAttendanceLogs.MultiShiftId3EarlyBy, MultiShiftAttendanceLogs.MultiShift3Remarks, MultiShiftAttendanceLogs.MultiShift3StatusCode, MultiShiftAttendanceLogs.MultiShift3DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift3Status, MultiShiftAttendanceLogs.MultiShift3DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId3 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId3InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_3 ON MultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = Devices_3.DeviceId";
        public const string vw_MultiShiftAttendanceLogs4 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId4, MultiShifts.MultiShiftName AS MultiShiftName4, MultiShifts.MultiShiftCode AS MultiShiftCode4, MultiShifts.MultiShiftBeginTime AS MultiShift4BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift4EndTime, MultiShiftAttendanceLogs.MultiShift4PunchRecords, MultiShiftAttendanceLogs.MultiShiftId4InTime, Devices.DeviceId AS MultiShiftId4InDeviceId, Devices.DeviceSName AS MultiShiftId4InDeviceName, Devices_4.DeviceId AS MultiShiftId4OutDeviceId, Devices_4.DeviceSName AS MultiShiftId4OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId4OutTime, MultiShiftAttendanceLogs.MultiShiftId4Duration, MultiShiftAttendanceLogs.MultiShiftId4LateBy, MultiShiftAttendanceLogs.MultiShiftId4EarlyBy, MultiShiftAttendanceLogs.MultiShift4Remarks, MultiShiftAttendanceLogs.MultiShift4StatusCode, MultiShiftAttendanceLogs.MultiShift4DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift4Status, MultiShiftAttendanceLogs.MultiShift4DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId4 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId4InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_4 ON MultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = Devices_4.DeviceId";
        public const string vw_MultiShiftAttendanceLogs5 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId5, MultiShifts.MultiShiftName AS MultiShiftName5, MultiShifts.MultiShiftCode AS MultiShiftCode5, MultiShifts.MultiShiftBeginTime AS MultiShift5BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift5EndTime, MultiShiftAttendanceLogs.MultiShift5PunchRecords, MultiShiftAttendanceLogs.MultiShiftId5InTime, Devices.DeviceId AS MultiShiftId5InDeviceId, Devices.DeviceSName AS MultiShiftId5InDeviceName, Devices_5.DeviceId AS MultiShiftId5OutDeviceId, Devices_5.DeviceSName AS MultiShiftId5OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId5OutTime, MultiShiftAttendanceLogs.MultiShiftId5Duration, MultiShiftAttendanceLogs.MultiShiftId5LateBy, MultiShiftAttendanceLogs.MultiShiftId5EarlyBy, MultiShiftAttendanceLogs.MultiShift5Remarks, MultiShiftAttendanceLogs.MultiShift5StatusCode, MultiShiftAttendanceLogs.MultiShift5DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift5Status, MultiShiftAttendanceLogs.MultiShift5DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId5 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId5InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_5 ON MultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = Devices_5.DeviceId";
        public const string vw_MultiShiftAttendanceLogs6 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId6, MultiShifts.MultiShiftName AS MultiShiftName6, MultiShifts.MultiShiftCode AS MultiShiftCode6, MultiShifts.MultiShiftBeginTime AS MultiShift6BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift6EndTime, MultiShiftAttendanceLogs.MultiShift6PunchRecords, MultiShiftAttendanceLogs.MultiShiftId6InTime, Devices.DeviceId AS MultiShiftId6InDeviceId, Devices.DeviceSName AS MultiShiftId6InDeviceName, Devices_6.DeviceId AS MultiShiftId6OutDeviceId, Devices_6.DeviceSName AS MultiShiftId6OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId6OutTime, MultiShiftAttendanceLogs.MultiShiftId6Duration, MultiShiftAttendanceLogs.MultiShiftId6LateBy, MultiShiftAttendanceLogs.MultiShiftId6EarlyBy, MultiShiftAttendanceLogs.MultiShift6Remarks, MultiShiftAttendanceLogs.MultiShift6StatusCode, MultiShiftAttendanceLogs.MultiShift6DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift6Status, MultiShiftAttendanceLogs.MultiShift6DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId6 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId6InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_6 ON MultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = Devices_6.DeviceId";
        public const string vw_MultiShiftAttendanceLogs7 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId7, MultiShifts.MultiShiftName AS MultiShiftName7, MultiShifts.MultiShiftCode AS MultiShiftCode7, MultiShifts.MultiShiftBeginTime AS MultiShift7BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift7EndTime, MultiShiftAttendanceLogs.MultiShift7PunchRecords, MultiShiftAttendanceLogs.MultiShiftId7InTime, Devices.DeviceId AS MultiShiftId7InDeviceId, Devices.DeviceSName AS MultiShiftId7InDeviceName, Devices_7.DeviceId AS MultiShiftId7OutDeviceId, Devices_7.DeviceSName AS MultiShiftId7OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId7OutTime, MultiShiftAttendanceLogs.MultiShiftId7Duration, MultiShiftAttendanceLogs.MultiShiftId7LateBy, MultiShiftAttendanceLogs.MultiShiftId7EarlyBy, MultiShiftAttendanceLogs.MultiShift7Remarks, MultiShiftAttendanceLogs.MultiShift7StatusCode, MultiShiftAttendanceLogs.MultiShift7DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift7Status, MultiShiftAttendanceLogs.MultiShift7DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId7 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId7InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_7 ON MultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = Devices_7.DeviceId";
        public const string vw_MultiShiftAttendanceLogs8 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId8, MultiShifts.MultiShiftName AS MultiShiftName8, MultiShifts.MultiShiftCode AS MultiShiftCode8, MultiShifts.MultiShiftBeginTime AS MultiShift8BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift8EndTime, MultiShiftAttendanceLogs.MultiShift8PunchRecords, MultiShiftAttendanceLogs.MultiShiftId8InTime, Devices.DeviceId AS MultiShiftId8InDeviceId, Devices.DeviceSName AS MultiShiftId8InDeviceName, Devices_8.DeviceId AS MultiShiftId8OutDeviceId, Devices_8.DeviceSName AS MultiShiftId8OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId8OutTime, MultiShiftAttendanceLogs.MultiShiftId8Duration, MultiShiftAttendanceLogs.MultiShiftId8LateBy, MultiShiftAttendanceLogs.MultiShiftId8EarlyBy, MultiShiftAttendanceLogs.MultiShift8Remarks, MultiShiftAttendanceLogs.MultiShift8StatusCode, MultiShiftAttendanceLogs.MultiShift8DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift8Status, MultiShiftAttendanceLogs.MultiShift8DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId8 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId8InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_8 ON MultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = Devices_8.DeviceId";
        public const string vw_MultiShiftAttendanceLogs9 = "SELECT MultiShiftAttendanceLogs.MultiShiftAttendanceLogsId, MultiShiftAttendanceLogs.AttendanceDate, Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.EmployementType, Employees.Location, Employees.Grade, Employees.Team, Employees.Gender, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, Departments.DepartmentId, Departments.DepartmentFName, Departments.DepartmentSName, MultiShifts.MultiShiftId AS MultiShiftId9, MultiShifts.MultiShiftName AS MultiShiftName9, MultiShifts.MultiShiftCode AS MultiShiftCode9, MultiShifts.MultiShiftBeginTime AS MultiShift9BeginTime, MultiShifts.MultiShiftEndTime AS MultiShift9EndTime, MultiShiftAttendanceLogs.MultiShift9PunchRecords, MultiShiftAttendanceLogs.MultiShiftId9InTime, Devices.DeviceId AS MultiShiftId9InDeviceId, Devices.DeviceSName AS MultiShiftId9InDeviceName, Devices_9.DeviceId AS MultiShiftId9OutDeviceId, Devices_9.DeviceSName AS MultiShiftId9OutDeviceName, MultiShiftAttendanceLogs.MultiShiftId9OutTime, MultiShiftAttendanceLogs.MultiShiftId9Duration, MultiShiftAttendanceLogs.MultiShiftId9LateBy, MultiShiftAttendanceLogs.MultiShiftId9EarlyBy, MultiShiftAttendanceLogs.MultiShift9Remarks, MultiShiftAttendanceLogs.MultiShift9StatusCode, MultiShiftAttendanceLogs.MultiShift9DetailedStatusCode, MultiShiftAttendanceLogs.MultiShift9Status, MultiShiftAttendanceLogs.MultiShift9DetailedStatus, MultiShiftAttendanceLogs.IsOnLeave, MultiShiftAttendanceLogs.LeaveTypeId, MultiShiftAttendanceLogs.LeaveType, MultiShiftAttendanceLogs.LeaveDuration, MultiShiftAttendanceLogs.LeaveStatus, MultiShiftAttendanceLogs.LeaveRemarks, MultiShiftAttendanceLogs.IsonSpecialOff, MultiShiftAttendanceLogs.SpecialOffType, MultiShiftAttendanceLogs.SpecialOffRemark, MultiShiftAttendanceLogs.SpecialOffDuration, MultiShiftAttendanceLogs.WeeklyOff, MultiShiftAttendanceLogs.Holiday, MultiShiftAttendanceLogs.PunchRecords, MultiShiftAttendanceLogs.PunchDirections, MultiShiftAttendanceLogs.PunchDevicesName, MultiShiftAttendanceLogs.IsOnRestrictedHoliday, MultiShiftAttendanceLogs.IsOnCompOff, MultiShiftAttendanceLogs.ReportPunchRecords FROM (((MultiShiftAttendanceLogs INNER JOIN (Departments INNER JOIN (Companies INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId) ON Departments.DepartmentId = Employees.DepartmentId) ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN MultiShifts ON MultiShiftAttendanceLogs.MultiShiftId9 = MultiShifts.MultiShiftId) INNER JOIN Devices ON MultiShiftAttendanceLogs.MultiShiftId9InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_9 ON MultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = Devices_9.DeviceId";

        /// <summary>
        /// Every column of the multi-shift attendance table, unjoined.
        /// </summary>
        public const string vw_MultiShiftAttendanceLogs_AttCalculation = "SELECT * from MultiShiftAttendanceLogs";




        #endregion

        #region Lookup    

        /// <summary>
        /// Most LI_ texts return two columns named Id and Name, so lookup consumers can bind any of
        /// them the same way.
        /// </summary>
        public const string LI_Company = "SELECT CompanyId as Id, CompanySName as Name FROM Companies";
        /// <summary>
        /// Same as LI_Company plus CompanyIsVisible as a third column.
        /// </summary>
        public const string LI_Company_SystemUser = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies";

        public const string LI_Permission = "SELECT PermissionId as Id, Permission as Name FROM Permissions order by Permission";
        /// <summary>
        /// Active departments sorted by short name.
        /// </summary>
        public const string LI_Department = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 order by DepartmentSName";
        public const string LI_HolidayGroup = "Select HolidayGroupId as Id, HolidayGroupName as Name From HolidayGroups order by HolidayGroupName";
        public const string LI_SalaryStructure = "Select SalaryStructureId as Id, SalaryStructureName as Name From Proll_SalaryStructure order by SalaryStructureName";
        public const string LI_JobTitle = "Select JobTitleId as Id, JobTitleName as Name From JobTitles  order by JobTitleName";
        public const string LI_Vacancy = "Select VacancyId as Id, VacancyName as Name From Vacancies  order by VacancyName";
        public const string LI_Customer = "Select CustomerId as Id, CustomerName as Name From Customers  order by CustomerName";
        public const string LI_Category = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 order by CategorySName";
        public const string LI_ShiftGroup = "Select ShiftGroupId as Id, ShiftGroupCode as Name From ShiftGroups order by ShiftGroupCode";
        public const string LI_MultiShiftGroup = "Select MultiShiftGroupId as Id, MultiShiftGroupSName as Name From MultiShiftGroups order by MultiShiftGroupSName";
        /// <summary>
        /// Distinct values of a free-text employee column serve as both Id and Name, so the
        /// selected Id is the text itself; the same pattern is used for Team, EmployementType,
        /// Designation and Location.
        /// </summary>
        public const string LI_Grade = "SELECT distinct Employees.Grade as Id,  Employees.Grade as Name FROM Employees Where RecordStatus=1 order by Grade";
        public const string LI_Team = "SELECT distinct Employees.Team as Id,  Employees.Team as Name FROM Employees Where RecordStatus=1 order by Team";
        public const string LI_EmploymentType = "SELECT distinct Employees.EmployementType as Id,  Employees.EmployementType as Name FROM Employees Where RecordStatus=1 order by EmployementType";
        /// <summary>
        /// Distinct device locations used as both Id and Name.
        /// </summary>
        public const string LI_DeviceLocation = "SELECT distinct DeviceLocation as Id,  DeviceLocation as Name FROM Devices order by DeviceLocation";
        /// <summary>
        /// LI_Device_withoutME below holds identical text.
        /// </summary>
        public const string LI_Device = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices";
        public const string LI_Device_withoutME = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices";
        public const string LI_EmploymentStatus = "SELECT Status as Id, Status as Name FROM EmploymentStatus";
        /// <summary>
        /// Designation names are both Id and Name, so the stored value is the name text.
        /// </summary>
        public const string LI_Designation = "SELECT DesignationsName as Id,  DesignationsName as Name FROM Designations order by DesignationsName";
        public const string LI_ExpenseSubCategory = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory";
        public const string LI_ExpenseCategory = "SELECT ExpenseCategoryId as Id,  ExpenseName as Name FROM PRoll_ExpenseCategory order by ExpenseName";
        /// <summary>
        /// Builds a from-to label by joining the two years with +'-'+; under Oracle, FilterCommand
        /// rewrites that exact sequence to || '-' ||, while the cast syntax passes unchanged.
        /// </summary>
        public const string LI_BlockPeroid = "SELECT LTABlockId as Id,  (cast(BlockFromYear as varchar(5))+'-'+cast(BlockToYear as varchar(5))) as Name FROM PRoll_LTABlockYears order by BlockFromYear";
        
        public const string LI_ApprovalWorkFlow = "SELECT ApprovalWorkFlowId as Id,  WorkFlowName as Name FROM ApprovalWorkFlow";
        public const string LI_EmployeeDesignation = "SELECT distinct Employees.Designation as Id,  Employees.Designation as Name FROM Employees Where RecordStatus=1 order by Designation";
        public const string LI_EmployeeLocation = "SELECT distinct Employees.Location as Id,  Employees.Location as Name FROM Employees Where RecordStatus=1 order by Location";
        public const string LI_RoleGroup = "SELECT  RoleGroupId as Id,  RoleGroupName as Name FROM RoleGroup order by RoleGroupName";
        /// <summary>
        /// One row per employee, with EmployeeId as Id and the location as Name, so location texts
        /// repeat.
        /// </summary>
        public const string LI_EmpLocation = "SELECT EmployeeId as Id,  Location as Name FROM Employees order by Location";
        public const string LI_Location = "SELECT LocationName as Id,  LocationName as Name FROM Locations order by LocationName";
       
        

        /// <summary>
        /// CONVERT style 103 renders dd/mm/yyyy, and right(...,7) keeps its last seven characters,
        /// mm/yyyy, as the label, while PayrollMonthId stays the Id; the list is newest first.
        /// </summary>
        public const string LI_SalaryMonthYear = "SELECT PayrollMonthId as Id, right(convert(varchar(10),PayrollMonth,103),7) as Name FROM PRoll_Month order by PayrollMonth desc";
        /// <summary>
        /// Same label without ordering.
        /// </summary>
        public const string LI_SalaryMonthYearSalarysheet = "SELECT PayrollMonthId as Id, right(convert(varchar(10),PayrollMonth,103),7) as Name FROM PRoll_Month";
        /// <summary>
        /// Id is ResignationCode, not a numeric key.
        /// </summary>
        public const string LI_ReasonForLeaving = "Select ResignationCode as Id, ResignationReason as Name From PRoll_ReasonForLeaving  order by ResignationReason";
        public const string LI_CanteenItem = "SELECT StatusId as Id, StatusName as Name FROM Canteen_Item order by StatusName";
        /// <summary>
        /// Shifts with ShiftId of 4 or less are left out of the list.
        /// </summary>
        public const string LI_Shift = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1  order by ShiftCode";
        /// <summary>
        /// Excludes only MultiShiftId 2 and 3 and sorts by id rather than code.
        /// </summary>
        public const string LI_MultiShift = "Select MultiShiftId as Id, MultiShiftCode as Name From MultiShifts where   RecordStatus=1 and MultiShiftId Not in(2,3) order by MultiShiftId";
        /// <summary>
        /// Same as LI_Shift, limited to ShiftScheduleType 'Flexible'.
        /// </summary>
        public const string LI_FlexibleShift = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and ShiftScheduleType='Flexible' order by ShiftCode";
        public const string LI_ModeOfPayment = "Select ModeOfPayment as Id, ModeOfPayment as Name From PRoll_ModeOfPayment";
        /// <summary>
        /// Keeps ShiftId 1 and every id from 5 up by excluding only 2, 3 and 4.
        /// </summary>
        public const string LI_ShiftWithWeeklyOff = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1  order by ShiftCode";
        /// <summary>
        /// The leave-type lists differ in which low ids they drop: this one keeps ids above 2,
        /// LI_ExtendedLeaveType drops only 2, LI_ESS_ExtendedLeaveType keeps ids above 1, and the
        /// two WithRHAndCOFF lists keep all.
        /// </summary>
        public const string LI_LeaveType = "Select LeaveTypeId as Id, LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId>2 order by LeaveTypeCode";
        /// <summary>
        /// Name reads 'LeaveTypeName-LeaveTypeCode'; FilterCommand rewrites the +'-'+ concatenation
        /// to Oracle's || operator and leaves it as + for SQL Server and MS Access.
        /// </summary>
        public const string LI_ExtendedLeaveType = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId not in(2)  order by LeaveTypeCode";
        public const string LI_ESS_ExtendedLeaveType = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 and LeaveTypeId>1  order by LeaveTypeCode";
        public const string LI_LeaveTypeWithRHAndCOFF = "Select LeaveTypeId as Id, LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 order by LeaveTypeCode";
        public const string LI_LeaveTypeWithRHAndCOFFWithName = "Select LeaveTypeId as Id, LeaveTypeName+'-'+LeaveTypeCode as Name From LeaveTypes where RecordStatus=1 order by LeaveTypeCode";

        /// <summary>
        /// Labels read 'code:name'; the ':' concatenation is not among the patterns FilterCommand's
        /// Oracle branch rewrites.
        /// </summary>
        public const string LI_Employees="Select EmployeeId as Id, EmployeeCode+':'+EmployeeName as Name From Employees where RecordStatus=1 order by EmployeeName";
        public const string LI_EmployeeNameWithCode="Select EmployeeId as Id, EmployeeName+':'+EmployeeCode as Name From Employees where RecordStatus=1 order by EmployeeName";
        /// <summary>
        /// Roster names for shift-rotation pickers.
        /// </summary>
        public const string LI_ShiftRoster = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster order by ShiftRotationMasterName";

        /// <summary>
        /// Label 'name-code'; the +'-'+ form is rewritten for Oracle.
        /// </summary>
        public const string LI_Employee = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 order by EmployeeName";
        /// <summary>
        /// No RecordStatus filter, so inactive employees are included.
        /// </summary>
        public const string LI_EmployeeDeviceCode = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees ";
        /// <summary>
        /// PayrollMonth itself is the Id; the sorted variant below lists newest first.
        /// </summary>
        public const string LI_PayrollMonth = "Select PayrollMonth as Id, PayrollMonth as Name From PRoll_Month";
        public const string LI_PayrollMonthWithSort = "Select PayrollMonth as Id, PayrollMonth as Name From PRoll_Month order by PayrollMonth desc";

        /// <summary>
        /// Leaves out SalaryHeadId 4 through 11.
        /// </summary>
        public const string LI_SalaryHead = "Select SalaryHeadId as Id, SalaryHeadName as Name From proll_SalaryHeads where SalaryHeadId not in(4,5,6,7,8,9,10,11)";
  
        /// <summary>
        /// Every employee regardless of RecordStatus.
        /// </summary>
        public const string LI_AllEmployee = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees";

        #endregion
        /// <summary>
        /// Column names whose values generateInsertCommand and generateUpdateCommand wrap in #
        /// delimiters for MS Access and Oracle. Array.IndexOf compares exactly, case included,
        /// which is why both 'Shiftdate' and 'ShiftDate' are listed; a date column missing from
        /// this list is written as a quoted string instead.
        /// </summary>
        private string[] strDateTimeFields = { 
                                                 "LogDate","HolidayDate", "DOJ", "DOR", "DOC", "DOB", "LastModifiedDate", "Shiftdate", "LeaveDate", "ToDate",
                                                 "SpecialEntryDate", "BeginDay", "EndDay", "ShiftDate", "LastLogDownloadDate", "LogDate", "DownloadDate", "UploadedDate"
                                             };

        #endregion
        #region ConstructorAndDestructor
        /// <summary>
        /// Runs once, before the first use of any static member or the first instance; the
        /// connection field is still null at that point, so ConnctToDB is always called. Exceptions
        /// are swallowed here and ConnctToDB logs its own failures, so a missing settings file
        /// leaves the type usable without a connection and the first eTime_ call tries again.
        /// </summary>
        static DatabaseGlobal()
        {
            try
            {
                if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                {
                    ConnctToDB();
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        /// <summary>
        /// Created and replaced only by ConnctToDB; every derived instance and every caller shares
        /// this one connection and whatever state it is in.
        /// </summary>
        public static OleDbConnection objOleDbConnection;

        /// <summary>
        /// Set from entry 0 of the settings file by every method that reads it. FilterCommand and
        /// QuoteLiteral branch on the exact values 'SQL Server' and 'Oracle', and the connect
        /// methods on 'MS Access' and 'SQL Server', treating any other value as Oracle.
        /// </summary>
        public static string DatabaseType;
        /// <summary>
        /// Cached connection text: GetConnectionstring and GetConnectionstringSQLClient both return
        /// it untouched once it is non-empty, so whichever runs first decides the format both
        /// return. ConnctToDB builds its own string and never sets this field.
        /// </summary>
        public static string ConnectionString;
        public static bool IsWebApplication;
        /// <summary>
        /// Per-instance SqlClient connection, opened by ConnctToDBSQLClient and closed again by
        /// eTime_BulkInsert after each copy.
        /// </summary>
        public SqlConnection objSqlConnection; //SqlClient Connection 
        /// <summary>
        /// Returns an OLE DB connection string. The settings file is read as an array of lines:
        /// entry 0 database type, 1 Access file path, 2 server name or host:port, 3 database name,
        /// 4 authentication mode, 5 user id, 6 password, 7 Oracle service name, and optionally 8
        /// the Access password flag and 9 the Access password. A file with fewer than eight lines
        /// makes the indexing throw IndexOutOfRangeException to the caller.
        /// </summary>
        public string GetConnectionstring()
        {

            if (ConnectionString == null || ConnectionString == "")
            {
                // The file is located through the application base directory, not the current
                // working directory, and File.ReadAllLines throws if it is missing; nothing in
                // this method catches that.
                String DatabaseSettingpath = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                String[] strp = File.ReadAllLines(DatabaseSettingpath);
                string IsPasswordEnabled = "false";
                string strPassword = "";

                // DatabaseType is static, so reading the file here also changes how FilterCommand
                // and QuoteLiteral behave for every instance.
                DatabaseType = strp[0];
                // Entry 1 is used only for MS Access, entry 2 only for SQL Server and Oracle.
                string DataSource = strp[1];
                string DataSource1 = strp[2];
                string Databasename = strp[3];
                string WindowsAuthentication = strp[4];
                string UID = strp[5];
                string pwd = strp[6];
                string ServiceName = strp[7];
                // Entries 8 and 9 are optional; when the file stops earlier the exception is
                // swallowed and the password flag stays 'false'. If entry 8 exists but 9 does not,
                // the flag keeps the value read from entry 8 while strPassword stays empty.
                try
                {
                    IsPasswordEnabled = strp[8];
                    strPassword = strp[9];
                }
                catch (Exception ex1)
                {

                }

                // An empty Access path falls back to a fixed .mdb file name in the application
                // base directory.
                if (DataSource == "")
                    DataSource = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";

                if (DatabaseType == "MS Access")
                {
                    // Convert.ToBoolean accepts 'true' or 'false' in any case and throws
                    // FormatException for other text, such as '1'.
                    if (!Convert.ToBoolean(IsPasswordEnabled))
                        ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataSource;
                    else
                        ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataSource + ";Jet OLEDB:Database Password=" + strPassword;
                }
                else if (DatabaseType == "SQL Server")
                {

                    // Only the two exact mode texts set the string; any other value leaves
                    // ConnectionString as it was, so it may be returned null or empty.
                    switch (WindowsAuthentication)
                    {
                        case "Windows Authentication":
                            // Connect Timeout=0 and Max Pool Size=1000 are passed to the SQLOLEDB
                            // provider as written.
                            ConnectionString = "Provider=SQLOLEDB;Data Source=" + DataSource1 + ";Initial Catalog=" + Databasename + ";Integrated Security=SSPI;Connect Timeout=0;Max Pool Size=1000;";
                            break;
                        case "SQL Server Authentication":
                            ConnectionString = "Provider=SQLOLEDB;Data Source=" + DataSource1 + ";Initial Catalog=" + Databasename + ";User ID=" + UID + ";Password=" + pwd + ";Connect Timeout=0;Max Pool Size=1000;";
                            break;
                    }

                }
                else
                {
                    // Any type other than MS Access or SQL Server is treated as Oracle; entry 2
                    // must be host:port, so 'dbserver:1521' gives Host 'dbserver' and port '1521',
                    // and text without a colon makes the [1] index throw.
                    string Host = DataSource1.Split(':')[0].ToString();
                    string port = DataSource1.Split(':')[1].ToString();
                    // Builds an MSDAORA.1 descriptor with SERVER = DEDICATED, whereas ConnctToDB
                    // uses the OraOLEDB.Oracle provider; the two strings are built independently.
                    ConnectionString = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)" +
                    "(HOST = " + Host + ")(PORT = " + port + ")))(CONNECT_DATA = (SERVER = DEDICATED)" +
                    "(SERVICE_NAME = " + ServiceName + "))); User Id =" + UID + "; Password = " + pwd + ";";

                }
            }
            return ConnectionString;

        }
        /// <summary>
        /// Same file layout and cache as GetConnectionstring, but for SQL Server it produces
        /// SqlClient keywords with no Provider entry; the Access and Oracle texts equal the OLE DB
        /// ones. Because the ConnectionString cache is shared, calling this after
        /// GetConnectionstring returns the OLE DB form.
        /// </summary>
        public string GetConnectionstringSQLClient()
        {

            if (ConnectionString == null || ConnectionString == "")
            {
                String DatabaseSettingpath = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                String[] strp = File.ReadAllLines(DatabaseSettingpath);
                string IsPasswordEnabled = "false";
                string strPassword = "";

                DatabaseType = strp[0];
                string DataSource = strp[1];
                string DataSource1 = strp[2];
                string Databasename = strp[3];
                string WindowsAuthentication = strp[4];
                string UID = strp[5];
                string pwd = strp[6];
                string ServiceName = strp[7];
                try
                {
                    IsPasswordEnabled = strp[8];
                    strPassword = strp[9];
                }
                catch (Exception ex1)
                {

                }

                if (DataSource == "")
                    DataSource = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";

                if (DatabaseType == "MS Access")
                {
                    if (!Convert.ToBoolean(IsPasswordEnabled))
                        ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataSource;
                    else
                        ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataSource + ";Jet OLEDB:Database Password=" + strPassword;
                }
                else if (DatabaseType == "SQL Server")
                {

                    switch (WindowsAuthentication)
                    {
                        case "Windows Authentication":
                            // Integrated Security=True is the SqlClient spelling; no Connect
                            // Timeout is set here, so the SqlClient default applies.
                            ConnectionString = "Data Source=" + DataSource1 + ";Initial Catalog=" + Databasename + ";Integrated Security=True;Max Pool Size=1000;";
                            break;
                        case "SQL Server Authentication":
                            ConnectionString = "Data Source=" + DataSource1 + ";Initial Catalog=" + Databasename + ";User ID=" + UID + ";Password=" + pwd + ";Max Pool Size=1000;";
                            break;
                    }

                }
                else
                {
                    string Host = DataSource1.Split(':')[0].ToString();
                    string port = DataSource1.Split(':')[1].ToString();
                    ConnectionString = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)" +
                    "(HOST = " + Host + ")(PORT = " + port + ")))(CONNECT_DATA = (SERVER = DEDICATED)" +
                    "(SERVICE_NAME = " + ServiceName + "))); User Id =" + UID + "; Password = " + pwd + ";";

                }
            }
            return ConnectionString;
        }
        /// <summary>
        /// Rebuilds the connection on every call: it rereads the settings file, sets DatabaseType,
        /// builds an OLE DB string, assigns a new OleDbConnection to the shared field and opens it.
        /// Any exception is written to Log.txt and not rethrown, so callers continue; if Open
        /// fails, the field holds a new closed connection and the next command run on it throws.
        /// </summary>
        public static void ConnctToDB()
        {
            try
            {
                string Connstr = string.Empty;
                String DatabaseSettingpath = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                // Rereading the file here means edits to it take effect at the next ConnctToDB
                // call, even though the cached ConnectionString does not change.
                String[] strp = File.ReadAllLines(DatabaseSettingpath);
                string IsPasswordEnabled = "false";
                string strPassword = "";


                DatabaseType = strp[0];
                string DataSource = strp[1];
                string DataSource1 = strp[2];
                string Databasename = strp[3];
                string WindowsAuthentication = strp[4];
                string UID = strp[5];
                string pwd = strp[6];
                string ServiceName = strp[7];
                // Entry 10 selects the Oracle CONNECT_DATA form; when absent it stays false and
                // SERVICE_NAME is used.
                bool SIDcheckStatus = false;
                try
                {
                    IsPasswordEnabled = strp[8];
                    strPassword = strp[9];
                    // The three optional entries share one try block, so reading stops at the
                    // first failure: with only nine lines IsPasswordEnabled is set but the
                    // password and SID flag keep their defaults, and a non-boolean entry 10 throws
                    // after entries 8 and 9 have been taken.
                    SIDcheckStatus = Convert.ToBoolean(strp[10]);
                }
                catch (Exception ex1)
                {

                }


                if (DataSource == "")
                    DataSource = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";

                if (DatabaseType == "MS Access")
                {
                    if (!Convert.ToBoolean(IsPasswordEnabled))
                        Connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataSource;
                    else
                        Connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataSource + ";Jet OLEDB:Database Password=" + strPassword;
                }
                else if (DatabaseType == "SQL Server")
                {

                    // Only SQL Server branches on the authentication text; an unmatched value
                    // leaves Connstr empty, so the connect below fails and the failure is logged.
                    switch (WindowsAuthentication)
                    {
                        case "Windows Authentication":
                            Connstr = "Provider=SQLOLEDB;Data Source=" + DataSource1 + ";Initial Catalog=" + Databasename + ";Integrated Security=SSPI;Connect Timeout=0;Max Pool Size=1000;";
                            break;
                        case "SQL Server Authentication":
                            Connstr = "Provider=SQLOLEDB;Data Source=" + DataSource1 + ";Initial Catalog=" + Databasename + ";User ID=" + UID + ";Password=" + pwd + ";Connect Timeout=0;Max Pool Size=1000;";
                            break;
                    }

                }
                else
                {
                    string Host = DataSource1.Split(':')[0].ToString();
                    string port = DataSource1.Split(':')[1].ToString();
                    // With the SID flag false, entry 7 is sent as SERVICE_NAME; with it true, the
                    // same entry is sent as SID.
                    if (!SIDcheckStatus)
                    {
                        Connstr = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)" +
                     "(HOST = " + Host + ")(PORT = " + port + ")))(CONNECT_DATA = (SERVICE_NAME = " + ServiceName + "))); User Id =" + UID + "; Password = " + pwd + ";";
                    }
                    else
                    {
                        Connstr = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)" +
                     "(HOST = " + Host + ")(PORT = " + port + ")))(CONNECT_DATA = (SID = " + ServiceName + "))); User Id =" + UID + "; Password = " + pwd + ";";
                    }
                }

                // The previous connection object is replaced rather than reused; commands already
                // built keep a reference to the object they were created with.
                objOleDbConnection = new OleDbConnection(Connstr);
                // The log entry is written before Open, so a successful connect leaves only this
                // message and a failed one is followed by the exception text.
                WriteLog("Connecting to " + DatabaseType + " database");
                objOleDbConnection.Open();
            }
            catch (Exception Expn)
            {
                WriteLog(Expn.Message);
            }

        }
        /// <summary>
        /// Appends the current local time, a hyphen and the message to Log.txt in the base
        /// directory; no line break is added, so consecutive entries run together, and an I/O
        /// failure here propagates to the caller.
        /// </summary>
        private static void WriteLog(string Message)
        {
            File.AppendAllText(System.AppDomain.CurrentDomain.BaseDirectory + "Log.txt", DateTime.Now.ToString() + "-" + Message);
        }
        /// <summary>
        /// Opens objSqlConnection for SqlBulkCopy. It rereads the settings file and overwrites the
        /// static DatabaseType like the OLE DB connect, but builds a string only for SQL Server;
        /// for other types Connstr stays empty, Open throws, and that exception is swallowed
        /// without logging, leaving objSqlConnection unopened.
        /// </summary>
        public void ConnctToDBSQLClient()
        {
            try
            {
                string Connstr = string.Empty;
                String DatabaseSettingpath = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
                String[] strp = File.ReadAllLines(DatabaseSettingpath);
                string IsPasswordEnabled = "false";
                string strPassword = "";

                DatabaseType = strp[0];
                string DataSource = strp[1];
                string DataSource1 = strp[2];
                string Databasename = strp[3];
                string WindowsAuthentication = strp[4];
                string UID = strp[5];
                string pwd = strp[6];
                string ServiceName = strp[7];
                try
                {
                    IsPasswordEnabled = strp[8];
                    strPassword = strp[9];
                }
                catch (Exception ex1)
                {

                }

                if (DataSource == "")
                    DataSource = AppDomain.CurrentDomain.BaseDirectory + "torraNiaSmartOffice.mdb";

                if (DatabaseType == "SQL Server")
                {

                    switch (WindowsAuthentication)
                    {
                        case "Windows Authentication":
                            // Unlike GetConnectionstringSQLClient, this string keeps Connect
                            // Timeout=0 and uses SSPI for integrated security.
                            Connstr = "Data Source=" + DataSource1 + ";Initial Catalog=" + Databasename + ";Integrated Security=SSPI;Connect Timeout=0;Max Pool Size=1000;";
                            break;
                        case "SQL Server Authentication":
                            Connstr = "Data Source=" + DataSource1 + ";Initial Catalog=" + Databasename + ";User ID=" + UID + ";Password=" + pwd + ";Connect Timeout=0;Max Pool Size=1000;";
                            break;
                    }
                }
                // Constructed even when Connstr is empty; that case fails at Open and is caught
                // below.
                objSqlConnection= new SqlConnection(Connstr);
                objSqlConnection.Open();
            }
            catch (Exception Expn)
            {

            }

        }


        #region DBRelated
      

        /// <summary>
        /// Reconnects unconditionally, replacing whatever the shared field held.
        /// </summary>
        public static void OpenConnection()
        {
            ConnctToDB();
        }      

        /// <summary>
        /// Closes the shared connection without clearing the field; the next eTime_ call sees the
        /// Closed state and reconnects. Called before any connection object exists, it throws
        /// NullReferenceException.
        /// </summary>
        public static void CloseConnection()
        {
            objOleDbConnection.Close();
        }

        /// <summary>
        /// Returns an open reader on the shared connection; the caller owns it and must close it.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReader(string cmdText)
        {
            // Only null, Closed and Broken trigger a reconnect; Connecting, Executing and Fetching
            // states pass this test unchanged.
            if (objOleDbConnection == null ||  objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            // Filtering comes after any reconnect because ConnctToDB sets DatabaseType, which
            // FilterCommand reads.
            cmdText = FilterCommand(cmdText);

            OleDbDataReader dr;
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            // A CommandTimeout of 0 lets the command run without a time limit; every eTime_ method
            // here sets it except eTime_ExecuteReaderWithTransaction.
            cmd.CommandTimeout = 0;

            // On the first failure the method calls ConnctToDB and retries the same command object
            // once; if the retry also throws, that exception reaches the caller.
            try
            {
                dr = cmd.ExecuteReader();
            }
            catch (Exception ex)
            {

                ConnctToDB();
                dr = cmd.ExecuteReader();

            }
            // Disposing the command does not close the returned reader.
            cmd.Dispose();

            return dr;
        }

        /// <summary>
        /// Runs a statement through FilterCommand with no error handling, so provider exceptions
        /// propagate to the caller.
        /// </summary>
        public void eTime_ExecuteNonQuery(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);

            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            cmd.ExecuteNonQuery();

            cmd.Dispose();

        }

        /// <summary>
        /// Same as eTime_ExecuteNonQuery, but every exception, including reconnect and syntax
        /// errors, is swallowed, so the caller cannot tell whether the statement ran.
        /// </summary>
        public void eTime_ExecuteNonQueryWithTryCatch(string cmdText)
        {
            try
            {
                if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
                {
                    ConnctToDB();
                }
                cmdText = FilterCommand(cmdText);

                OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();

                cmd.Dispose();
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Sends the text exactly as given: without FilterCommand, # date delimiters, true/false
        /// literals and bracketed names must already suit the target database.
        /// </summary>
        public void eTime_ExecuteNonQueryWithOutFilter(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
        /// <summary>
        /// Returns the provider's raw value: null when the query yields no rows and DBNull.Value
        /// when the first column of the first row is null.
        /// </summary>
        public object eTime_ExecuteScalar(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);

            object objReturn;
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            objReturn = cmd.ExecuteScalar();
            cmd.Dispose();
            return objReturn;
        }

        /// <summary>
        /// Null and DBNull both map to the empty string, so an empty result and a stored empty
        /// string look the same.
        /// </summary>
        public string eTime_ExecuteScalarStr(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);

            object objReturn;
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            objReturn = cmd.ExecuteScalar();
            cmd.Dispose();
            if (objReturn == DBNull.Value)
                return "";
            else if (objReturn == null)
                return "";
            else
                return objReturn.ToString();
        }

        /// <summary>
        /// Null and DBNull map to 0. Convert.ToInt32 rounds other numbers to the nearest integer
        /// with ties to even, so 2.5 becomes 2 and 3.5 becomes 4, and non-numeric text throws
        /// FormatException.
        /// </summary>
        public int eTime_ExecuteScalarInt(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);

            object objReturn;
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            objReturn = cmd.ExecuteScalar();
            cmd.Dispose();
            if (objReturn == DBNull.Value)
                return 0;
            else if (objReturn == null)
                return 0;
            else return Convert.ToInt32(objReturn);
        }

        /// <summary>
        /// Null and DBNull map to false. Convert.ToBoolean treats any nonzero number as true, so 0
        /// gives false and 2 gives true; strings must read 'true' or 'false', and '1' throws
        /// FormatException.
        /// </summary>
        public bool eTime_ExecuteScalarbool(string cmdText)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);

            object objReturn;
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            objReturn = cmd.ExecuteScalar();
            cmd.Dispose();
            if (objReturn == DBNull.Value)
                return false;
            else if (objReturn == null)
                return false;
            else return Convert.ToBoolean(objReturn);
        }

        /// <summary>
        /// Unlike eTime_FillDataTable, a non-empty filter is always joined with ' where ', whether
        /// or not the text already has one.
        /// </summary>
        public void eTime_FillDataset(string cmdText, string FilterExpression, DataSet objDataSet)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            // An empty filter leaves the query text as passed in.
            if (FilterExpression != "")
                cmdText = cmdText + " where " + FilterExpression;
            cmdText = FilterCommand(cmdText);

            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            // The connection is already open, so Fill leaves it open afterwards; the rows go into
            // the DataSet's default table, created on first use.
            da.Fill(objDataSet);
        }

        /// <summary>
        /// The transaction must have been begun on the current shared connection; if the state
        /// check reconnects, the new connection is not the one the transaction belongs to.
        /// </summary>
        public void eTime_ExecuteNonQueryWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);

            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            cmd.CommandTimeout = 0;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
        /// <summary>
        /// Transaction-bound ExecuteScalar; null and DBNull.Value are returned unchanged, as in
        /// eTime_ExecuteScalar.
        /// </summary>
        public object eTime_ExecuteScalarWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);

            object objReturn;
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            cmd.CommandTimeout = 0;
            objReturn = cmd.ExecuteScalar();
            cmd.Dispose();
            return objReturn;
        }
        /// <summary>
        /// Copies a DataTable into a SQL Server table. Each Hashtable key is a source column in
        /// objDataTable and its value the destination column; with an empty Hashtable no mappings
        /// are added and SqlBulkCopy maps columns by position. The SqlConnection is closed after
        /// the copy, so each call reconnects.
        /// </summary>
        public void eTime_BulkInsert(DataTable objDataTable, string DBTableName, Hashtable objMappingHashTable)
        {
            // Same state test as the OLE DB methods, but reconnection goes through
            // ConnctToDBSQLClient, which only builds a string for SQL Server.
            if (objSqlConnection == null || objSqlConnection.State == ConnectionState.Closed || objSqlConnection.State == ConnectionState.Broken) ConnctToDBSQLClient();
            SqlBulkCopy objSqlBulkCopy = new SqlBulkCopy(objSqlConnection);
            objSqlBulkCopy.DestinationTableName = DBTableName;
            // Mappings are named, so the Hashtable's enumeration order does not matter here.
            foreach (DictionaryEntry objDictionaryEntry in objMappingHashTable)
                objSqlBulkCopy.ColumnMappings.Add(objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value.ToString());

            // Sends every row of objDataTable; exceptions propagate to the caller.
            objSqlBulkCopy.WriteToServer(objDataTable);
            objSqlConnection.Close();

        }

        /// <summary>
        /// No CommandTimeout is set, so OLE DB's default of 30 seconds applies; the reader stays
        /// open on the shared connection until the caller closes it.
        /// </summary>
        public OleDbDataReader eTime_ExecuteReaderWithTransaction(string cmdText, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            cmdText = FilterCommand(cmdText);
            OleDbDataReader dr;
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);

            dr = cmd.ExecuteReader();
            cmd.Dispose();
            return dr;
        }
        /// <summary>
        /// Same where/and joining as eTime_FillDataTable, bound to the transaction, and without the
        /// 'order by' clean-up that eTime_FillDataTable applies.
        /// </summary>
        public void eTime_FillDataTableWithTransaction(string cmdText, string FilterExpression, DataTable objDataTable, OleDbTransaction objOleDbTransaction)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            if (FilterExpression != "" && cmdText.Contains("where"))
                cmdText = cmdText + " and " + FilterExpression;
            else if (FilterExpression != "" && !cmdText.Contains("where"))
                cmdText = cmdText + " where " + FilterExpression;
            // FilterCommand runs after the filter is joined, so Access-style dates and booleans
            // inside FilterExpression are rewritten too.
            cmdText = FilterCommand(cmdText);

            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection, objOleDbTransaction);
            cmd.CommandTimeout = 0;
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            da.Fill(objDataTable);
        }

        /// <summary>
        /// Appends FilterExpression to cmdText, filters the result and fills objDataTable; an empty
        /// filter leaves the text unchanged apart from FilterCommand.
        /// </summary>
        public void eTime_FillDataTable(string cmdText, string FilterExpression, DataTable objDataTable)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }

            // The test is case-sensitive and looks anywhere in the text: vw_Departments, which
            // ends '... where RecordStatus=1', with filter 'X=1' becomes '... where RecordStatus=1
            // and X=1', while vw_Designation gets ' where X=1'.
            if (FilterExpression != "" && cmdText.Contains("where"))
                cmdText = cmdText + " and " + FilterExpression;
            else if (FilterExpression != "" && !cmdText.Contains("where"))
                cmdText = cmdText + " where " + FilterExpression;
            cmdText = FilterCommand(cmdText);
            // Handles a filter that is only an ORDER BY: '... RecordStatus=1' with filter 'order
            // by DepartmentSName' first becomes '... RecordStatus=1 and order by DepartmentSName',
            // and removing the three characters 'and' leaves '... RecordStatus=1  order by
            // DepartmentSName'.
            if (cmdText.Contains("and order by")) {
                cmdText=cmdText.Remove(cmdText.IndexOf("and order by"), 3);
            }
            // The same for text without a where: ' where order by X' loses the five characters
            // 'where', leaving '  order by X'. Only the first occurrence is removed in either
            // case.
            if (cmdText.Contains("where order by"))
            {
                cmdText = cmdText.Remove(cmdText.IndexOf("where order by"), 5); 
            }
            OleDbCommand cmd = new OleDbCommand(cmdText, objOleDbConnection);
            cmd.CommandTimeout = 0;
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            da.Fill(objDataTable);
        }

        public void eTime_FillDataTableWithMaxRecords(string cmdText, string FilterExpression, DataTable objDataTable, int MaxRecords)
        {
            if (objOleDbConnection == null || objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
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

            // For example, 'select * from Shifts' with MaxRecords 10 becomes 'select top 10 * from
            // Shifts' on SQL Server or MS Access, since the insertion point is just after the
            // first 'select'; with MaxRecords 0 the text runs with no row limit.
            OleDbDataAdapter da = new OleDbDataAdapter(new OleDbCommand(cmdText, objOleDbConnection) { CommandTimeout = 0 });
            if (MaxRecords != 0)
            {
                da.Fill(objDataTable);
            }
            else
                da.Fill(objDataTable);

        }
        #endregion

        /// <summary>
        /// Builds an INSERT from column/value pairs. Names and values are appended in the same loop
        /// pass, so they stay aligned whatever order the Hashtable enumerates in. Every non-date
        /// value is quoted, numbers included: {ShiftCode: A'B} into Shifts gives Insert into
        /// Shifts(ShiftCode) Values('A''B'). An empty Hashtable leaves no comma to trim, and
        /// Remove(-1) throws ArgumentOutOfRangeException.
        /// </summary>
        protected string generateInsertCommand(string TableName, Hashtable objHashtable)
        {
            string strCommandText = string.Empty;
            string strfieldNames = string.Empty;
            string strfieldValues = string.Empty;


            strfieldNames = "Insert into " + TableName + "(";
            foreach (DictionaryEntry objDictionaryEntry in objHashtable)
            {
                strfieldNames = strfieldNames + objDictionaryEntry.Key.ToString() + ",";
                bool Isdt = false;
                // Date detection is by exact column name from strDateTimeFields.
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    Isdt = true;
                }
                // For MS Access and Oracle a listed date column is written between # delimiters,
                // which FilterCommand turns into To_Date(...) for Oracle when the statement is run
                // through it; SQL Server dates are quoted like any text.
                if ((DatabaseType == "MS Access" || DatabaseType == "Oracle") && Isdt)
                    strfieldValues = strfieldValues + "#" + EscapeDateLiteral(objDictionaryEntry.Value) + "#,";
                else
                    strfieldValues = strfieldValues + QuoteLiteral(objDictionaryEntry.Value) + ",";
            }

            // Each list ends with the comma added after its final pair, so cutting at the last
            // comma removes exactly that one.
            strfieldNames = strfieldNames.Remove(strfieldNames.LastIndexOf(",")) + ") Values(";
            strfieldValues = strfieldValues.Remove(strfieldValues.LastIndexOf(",")) + ")";
            strCommandText = strfieldNames + strfieldValues;
            return strCommandText;
        }
        /// <summary>
        /// Rewrites a statement written in Access style for the current DatabaseType. Every
        /// replacement is a plain, case-sensitive substring swap over the whole text, string
        /// literals included. MS Access text is left alone except for the clean-ups at the end,
        /// which apply to every database type.
        /// </summary>
        public string FilterCommand(string strSQL)
        {
            if (DatabaseType == "SQL Server")
            {
                // Access date literals become string literals: LogDate>=#X# becomes LogDate>='X'.
                // Because every # is replaced, QuoteLiteral writes a # inside a SQL Server value
                // as CHAR(35), so value text is not altered by this step.
                strSQL = strSQL.Replace("#", "'");
                // Boolean literals become bit values; both capitalisations are handled, but only
                // directly after '=' or ',' or inside the listed in(...) forms, so 'IsApproved =
                // true' with spaces is not rewritten.
                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace("in(true,false)", "in(1,0)");
                strSQL = strSQL.Replace("in(true)", "in(1)");
                strSQL = strSQL.Replace("in(false)", "in(0)");
                strSQL = strSQL.Replace("=True", "=1");
                strSQL = strSQL.Replace("=False", "=0");
                strSQL = strSQL.Replace(",True", ",1");
                strSQL = strSQL.Replace(",False", ",0");
                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace(",true", ",1");
                strSQL = strSQL.Replace(",false", ",0");
                // Rebuilds an EmployeeId IN list only for non-DDL text that contains one, and
                // never when MultiShiftAttendanceLogs.EmployeeId appears; the list is re-emitted
                // with a trailing 0 so the comma after the last id stays valid.
                if (!strSQL.Contains("Alter table ") && !strSQL.Contains("ALTER TABLE ") && !strSQL.Contains("Create table ") && !strSQL.Contains("CREATE TABLE ") && (strSQL.Contains("EmployeeId in(") || strSQL.Contains("EmployeeId in (")) && !strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId"))
                {
                    #region AssingEmployeeIds for In clause
                    // The list runs from the first 'EmployeeId in(' (or, failing that, 'EmployeeId
                    // in (') to the first ')', so 'EmployeeId in(5,7,9) and X' yields '5,7,9'.
                    // Only the first IN list in the text is rebuilt.
                    int intInClauseStart = strSQL.IndexOf("EmployeeId in(");
                    if (intInClauseStart < 0)
                        intInClauseStart = strSQL.IndexOf("EmployeeId in (");
                    string strFromInClause = strSQL.Substring(intInClauseStart);
                    string strIdList = strFromInClause.Split(')')[0];
                    strIdList = strIdList.Replace("EmployeeId in(", "").Replace("EmployeeId in (", "");
                    string[] strIds = strIdList.Split(',');

                    string strInClause = string.Empty;
                    // Copies ids at indices 0 through 27000, so at most 27001 entries are kept,
                    // each followed by a comma.
                    for (int i = 0; i <= 27000; i++)
                    {
                        if (strIds.Length >= (i + 1))
                        {
                            strInClause = strInClause + strIds[i] + ",";
                        }
                    }


                    // The qualifier of the rebuilt clause follows the first name found in the
                    // text. For 'Employees.EmployeeId in(5,7)' the result is 'Employees.EmployeeId
                    // in(5,7,0)', the appended 0 closing the trailing comma. When the text
                    // contains 'EmployeeId in(Select' and none of the qualified names, strInClause
                    // stays the bare id list.
                    if (!strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId"))
                    {
                        if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                            strInClause = "AttendanceLogs.EmployeeId in(" + strInClause + "0)";
                        else if (strSQL.Contains("Employees.EmployeeId in"))
                            strInClause = "Employees.EmployeeId in(" + strInClause + "0)";
                        else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                            strInClause = "MultiShiftAttendanceLogs.EmployeeId in(" + strInClause + "0)";
                        else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                            strInClause = "MultiShiftEmployeeShift.EmployeeId in(" + strInClause + "0)";
                        else if (strSQL.Contains("EmployeeId in") && !strSQL.Contains("EmployeeId in(Select"))
                            strInClause = "EmployeeId in(" + strInClause + "0)";
                    }

                    string strNewInClause = "(" + strInClause + ")";
                    // The rebuilt clause, wrapped in parentheses, replaces the original text;
                    // qualified forms are tried first so the bare form only matches what remains.
                    // Subqueries written as 'EmployeeId in(Select' are left alone.
                    if (strSQL.IndexOf("EmployeeId in(") > 0 && !strSQL.Contains("EmployeeId in(Select"))
                        strSQL = strSQL.Replace("AttendanceLogs.EmployeeId in(" + strIdList + ")", strNewInClause).Replace("Employees.EmployeeId in(" + strIdList + ")", strNewInClause).Replace("MultiShiftAttendanceLogs.EmployeeId in(" + strIdList + ")", strNewInClause).Replace("MultiShiftEmployeeShift.EmployeeId in(" + strIdList + ")", strNewInClause).Replace("EmployeeId in(" + strIdList + ")", strNewInClause);
                    else if (strSQL.IndexOf("EmployeeId in (") > 0 && !strSQL.Contains("EmployeeId in(Select"))
                        strSQL = strSQL.Replace("AttendanceLogs.EmployeeId in (" + strIdList + ")", strNewInClause).Replace("Employees.EmployeeId in (" + strIdList + ")", strNewInClause).Replace("MultiShiftAttendanceLogs.EmployeeId in (" + strIdList + ")", strNewInClause).Replace("MultiShiftEmployeeShift.EmployeeId in (" + strIdList + ")", strNewInClause).Replace("EmployeeId in (" + strIdList + ")", strNewInClause);
                    #endregion
                    // Handles a qualifier the chain above does not know: 'where
                    // AttendanceLogs_X.EmployeeId in(5,7)' is caught by the bare replacement as
                    // 'where AttendanceLogs_X.(EmployeeId in(5,7,0))', and these two replacements
                    // turn it into 'where (AttendanceLogs_X.EmployeeId in(5,7,0))'.
                    if (strSQL.Contains("AttendanceLogs_"))
                    {
                        strSQL = strSQL.Replace(".(EmployeeId", ".EmployeeId");
                        strSQL = strSQL.Replace("where AttendanceLogs_", "where (AttendanceLogs_");
                    }

                }
                // Removes any comma directly before a closing parenthesis anywhere in the SQL
                // Server text, so 'in(1,2,)' becomes 'in(1,2)'.
                strSQL = strSQL.Replace(",)", ")");

            }
            else if (DatabaseType == "Oracle")
            {
                // Oracle does not accept square-bracket identifiers, so [Status] and brackets next
                // to spaces or parentheses are stripped; brackets in other positions remain.
                strSQL = strSQL.Replace("[Status]", "Status");
                strSQL = strSQL.Replace(" [", " ");
                strSQL = strSQL.Replace("] ", " ");
                strSQL = strSQL.Replace("([", "(");
                strSQL = strSQL.Replace("])", ")");
                // Date literals become To_Date calls with the mask 'YYYY-MM-DD HH24:MI:SS', so the
                // text between # marks must be in that form, and these specific patterns must run
                // before the catch-all # replacement below. Traced: 'LogDate between #A# and #B#'
                // becomes 'LogDate  between To_Date('A', 'YYYY-MM-DD HH24:MI:SS') and To_Date('B',
                // 'YYYY-MM-DD HH24:MI:SS')'.
                strSQL = strSQL.Replace("between #", " between To_Date('");
                strSQL = strSQL.Replace("Between #", " between To_Date('");
                strSQL = strSQL.Replace("# and #", "', 'YYYY-MM-DD HH24:MI:SS') and To_Date('");
                strSQL = strSQL.Replace("between #", ",To_Date('");
                strSQL = strSQL.Replace("# and", "', 'YYYY-MM-DD HH24:MI:SS') and ");
                strSQL = strSQL.Replace(",#", ",To_Date('");
                strSQL = strSQL.Replace("(#", "(To_Date('");
                // Single comparisons: 'LogDate=#A#' becomes LogDate=To_Date('A', 'YYYY-MM-DD
                // HH24:MI:SS') once the closing # is replaced below.
                strSQL = strSQL.Replace("=#", "=To_Date('");
                strSQL = strSQL.Replace("= #", "=To_Date('");


                // Every remaining # closes a To_Date call, which is why QuoteLiteral writes a #
                // inside an Oracle value as CHR(35).
                strSQL = strSQL.Replace("#", "', 'YYYY-MM-DD HH24:MI:SS')");
                // Each pair of adjacent single quotes becomes quote, space, quote, so an empty
                // literal '' reaches Oracle as ' '.
                strSQL = strSQL.Replace("''", "' '");
                // Boolean rewrites as for SQL Server, covering '=true', '=false', the in(...)
                // forms and the capitalised forms after '=' and ','.
                strSQL = strSQL.Replace("=true", "=1");
                strSQL = strSQL.Replace("=false", "=0");
                strSQL = strSQL.Replace("in(true,false)", "in(1,0)");
                strSQL = strSQL.Replace("in(true)", "in(1)");
                strSQL = strSQL.Replace("in(false)", "in(0)");
                strSQL = strSQL.Replace("=True", "=1");
                strSQL = strSQL.Replace("=False", "=0");
                strSQL = strSQL.Replace(",True", ",1");
                strSQL = strSQL.Replace(",False", ",0");

                // String concatenation: + is rewritten to Oracle's || only in these two exact
                // spellings, as used by LI_ExtendedLeaveType and similar lists.
                strSQL = strSQL.Replace("'Del_'+", "'Del_' || ");
                strSQL = strSQL.Replace("+'-'+", " || '-' || ");
                // Oracle accepts at most 1000 expressions in one IN list, so the ids are spread
                // over eight IN lists joined by OR. The index ranges are inclusive: 0-800,
                // 800-1600, 1600-2400, 2400-3200, 3200-4000, 4000-4800, 4800-5200 and 5200-6000,
                // so a boundary index such as 800 falls into two groups and ids past index 6000
                // are not copied.
                if (strSQL.Contains("EmployeeId in"))
                {
                    #region AssingEmployeeIds for In clause

                    int a = strSQL.IndexOf("EmployeeId in(");
                    if (a < 0)
                        a = strSQL.IndexOf("EmployeeId in (");
                    string ab = strSQL.Substring(a);
                    string strs = ab.Split(')')[0];
                    strs = strs.Replace("EmployeeId in(", "").Replace("EmployeeId in (", "");
                    string[] strsa = strs.Split(',');

                    string _aa = string.Empty;
                    string _bb = string.Empty;
                    string _cc = string.Empty;
                    string _dd = string.Empty;
                    string _ee = string.Empty;
                    string _ff = string.Empty;
                    string _gg = string.Empty;
                    string _hh = string.Empty;

                    for (int i = 0; i <= 800; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _aa = _aa + strsa[i] + ",";
                        }
                    }
                    for (int i = 800; i <= 1600; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _bb = _bb + strsa[i] + ",";
                        }
                    }
                    for (int i = 1600; i <= 2400; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _cc = _cc + strsa[i] + ",";
                        }
                    }

                    for (int i = 2400; i <= 3200; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _dd = _dd + strsa[i] + ",";
                        }
                    }

                    for (int i = 3200; i <= 4000; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _ee = _ee + strsa[i] + ",";
                        }
                    }

                    for (int i = 4000; i <= 4800; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _ff = _ff + strsa[i] + ",";
                        }
                    }
                    for (int i = 4800; i <= 5200; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _gg = _gg + strsa[i] + ",";
                        }
                    }
                    for (int i = 5200; i <= 6000; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _hh = _hh + strsa[i] + ",";
                        }
                    }


                    // Each group gets the qualifier of the first matching name and a closing 0.
                    // With ids 5,7 on Employees, _aa is 'Employees.EmployeeId in(5,7,0)' and the
                    // seven empty groups are 'Employees.EmployeeId in(0)', all ORed together in
                    // def.
                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        _aa = "AttendanceLogs.EmployeeId in(" + _aa + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        _aa = "Employees.EmployeeId in(" + _aa + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        _aa = "MultiShiftAttendanceLogs.EmployeeId in(" + _aa + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        _aa = "MultiShiftEmployeeShift.EmployeeId in(" + _aa + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        _aa = "EmployeeId in(" + _aa + "0)";
                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        _bb = "AttendanceLogs.EmployeeId in(" + _bb + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        _bb = "Employees.EmployeeId in(" + _bb + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        _bb = "MultiShiftAttendanceLogs.EmployeeId in(" + _bb + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        _bb = "MultiShiftEmployeeShift.EmployeeId in(" + _bb + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        _bb = "EmployeeId in(" + _bb + "0)";
                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        _cc = "AttendanceLogs.EmployeeId in(" + _cc + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        _cc = "Employees.EmployeeId in(" + _cc + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        _cc = "MultiShiftAttendanceLogs.EmployeeId in(" + _cc + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        _cc = "MultiShiftEmployeeShift.EmployeeId in(" + _cc + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        _cc = "EmployeeId in(" + _cc + "0)";
                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        _dd = "AttendanceLogs.EmployeeId in(" + _dd + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        _dd = "Employees.EmployeeId in(" + _dd + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        _dd = "MultiShiftAttendanceLogs.EmployeeId in(" + _dd + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        _dd = "MultiShiftEmployeeShift.EmployeeId in(" + _dd + "0)"; 
                    else if (strSQL.Contains("EmployeeId in"))
                        _dd = "EmployeeId in(" + _dd + "0)";
                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        _ee = "AttendanceLogs.EmployeeId in(" + _ee + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        _ee = "Employees.EmployeeId in(" + _ee + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        _ee = "MultiShiftAttendanceLogs.EmployeeId in(" + _ee + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        _ee = "MultiShiftEmployeeShift.EmployeeId in(" + _ee + "0)"; 
                    else if (strSQL.Contains("EmployeeId in"))
                        _ee = "EmployeeId in(" + _ee + "0)";
                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        _ff = "AttendanceLogs.EmployeeId in(" + _ff + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        _ff = "Employees.EmployeeId in(" + _ff + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        _ff = "MultiShiftAttendanceLogs.EmployeeId in(" + _ff + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        _ff = "MultiShiftEmployeeShift.EmployeeId in(" + _ff + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        _ff = "EmployeeId in(" + _ff + "0)";
                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        _gg = "AttendanceLogs.EmployeeId in(" + _gg + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        _gg = "Employees.EmployeeId in(" + _gg + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        _gg = "MultiShiftAttendanceLogs.EmployeeId in(" + _gg + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        _gg = "MultiShiftEmployeeShift.EmployeeId in(" + _gg + "0)";
                    else if (strSQL.Contains("EmployeeId in"))
                        _gg = "EmployeeId in(" + _gg + "0)";
                    if (strSQL.Contains("AttendanceLogs.EmployeeId in"))
                        _hh = "AttendanceLogs.EmployeeId in(" + _hh + "0)";
                    else if (strSQL.Contains("Employees.EmployeeId in"))
                        _hh = "Employees.EmployeeId in(" + _hh + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.EmployeeId in"))
                        _hh = "MultiShiftAttendanceLogs.EmployeeId in(" + _hh + "0)";
                    else if (strSQL.Contains("MultiShiftEmployeeShift.EmployeeId in"))
                        _hh = "MultiShiftEmployeeShift.EmployeeId in(" + _hh + "0)";
                    else if (strSQL.Contains("EmployeeId in")) 
                    _hh = "EmployeeId in(" + _hh + "0)";
                    // Wrapping the ORed groups in one pair of parentheses keeps them together
                    // under the surrounding AND conditions.
                    string def = "(" + _aa + " or " + _bb + " or " + _cc + " or " + _dd + " or " + _ee + " or " + _ff + " or " + _gg + " or " + _hh + ")";

                    // def replaces the original IN clause, qualified forms first, then the bare
                    // form.
                    if (strSQL.IndexOf("EmployeeId in(") > 0)
                        strSQL = strSQL.Replace("AttendanceLogs.EmployeeId in(" + strs + ")", def).Replace("Employees.EmployeeId in(" + strs + ")", def).Replace("MultiShiftAttendanceLogs.EmployeeId in(" + strs + ")", def).Replace("MultiShiftEmployeeShift.EmployeeId in(" + strs + ")", def).Replace("EmployeeId in(" + strs + ")", def);
                    else if (strSQL.IndexOf("EmployeeId in (") > 0)
                        strSQL = strSQL.Replace("AttendanceLogs.EmployeeId in (" + strs + ")", def).Replace("Employees.EmployeeId in (" + strs + ")", def).Replace("MultiShiftAttendanceLogs.EmployeeId in (" + strs + ")", def).Replace("MultiShiftEmployeeShift.EmployeeId in (" + strs + ")", def).Replace("EmployeeId in (" + strs + ")", def);

                    #endregion
                }
                // UserId lists are rebuilt only when the exact text ' and  UserId in (' (two
                // spaces, spaced parenthesis) is present.
                if (strSQL.Contains(" and  UserId in ("))
                {
                    #region AssingUserIds for In clause
                    int a = strSQL.IndexOf("UserId in(");
                    if (a < 0)
                        a = strSQL.IndexOf("UserId in (");
                    string ab = strSQL.Substring(a);
                    string strs = ab.Split(')')[0];
                    strs = strs.Replace("UserId in(", "").Replace("UserId in (", "");
                    string[] strsa = strs.Split(',');

                    string _aa = string.Empty;
                    string _bb = string.Empty;
                    string _cc = string.Empty;
                    string _dd = string.Empty;
                    string _ee = string.Empty;
                    string _ff = string.Empty;
                    string _gg = string.Empty;
                    string _hh = string.Empty;
                    for (int i = 0; i <= 800; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _aa = _aa + strsa[i] + ",";
                        }
                    }
                    for (int i = 800; i <= 1600; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _bb = _bb + strsa[i] + ",";
                        }
                    }
                    for (int i = 1600; i <= 2400; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _cc = _cc + strsa[i] + ",";
                        }
                    }

                    for (int i = 2400; i <= 3200; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _dd = _dd + strsa[i] + ",";
                        }
                    }


                    for (int i = 3200; i <= 4000; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _ee = _ee + strsa[i] + ",";
                        }
                    }

                    for (int i = 4000; i <= 4800; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _ff = _ff + strsa[i] + ",";
                        }
                    }
                    for (int i = 4800; i <= 5200; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _gg = _gg + strsa[i] + ",";
                        }
                    }
                    for (int i = 5200; i <= 6000; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _hh = _hh + strsa[i] + ",";
                        }

                    }



                    // Every group gets the bare 'UserId in(' prefix, so empty groups become
                    // 'UserId in(0)'.
                    if (strSQL.Contains("UserId in"))
                    {
                        _aa = "UserId in(" + _aa + "0)";
                        _bb = "UserId in(" + _bb + "0)";
                        _cc = "UserId in(" + _cc + "0)";
                        _dd = "UserId in(" + _dd + "0)";
                        _ee = "UserId in(" + _ee + "0)";
                        _ff = "UserId in(" + _ff + "0)";
                        _gg = "UserId in(" + _gg + "0)";
                        _hh = "UserId in(" + _hh + "0)";
                    }
                    string def = "(" + _aa + " or " + _bb + " or " + _cc + " or " + _dd + " or " + _ee + " or " + _ff + " or " + _gg + " or " + _hh + ")";

                    // Only the spaced 'UserId in (' form is replaced.
                    if (strSQL.IndexOf("UserId in (") > 0)
                        strSQL = strSQL.Replace("UserId in (" + strs + ")", def);



                    #endregion
                }


                // DepartmentId lists are split the same way, into four groups covering indices 0
                // through 3200.
                if (strSQL.Contains("DepartmentId in"))
                {
                    #region AssingDeptId for In clause

                    int a = strSQL.IndexOf("DepartmentId in(");
                    if (a < 0)
                        a = strSQL.IndexOf("DepartmentId in (");
                    string ab = strSQL.Substring(a);
                    string strs = ab.Split(')')[0];
                    strs = strs.Replace("DepartmentId in(", "").Replace("DepartmentId in (", "");
                    string[] strsa = strs.Split(',');

                    string _aa = string.Empty;
                    string _bb = string.Empty;
                    string _cc = string.Empty;
                    string _dd = string.Empty;

                    for (int i = 0; i <= 800; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _aa = _aa + strsa[i] + ",";
                        }
                    }
                    for (int i = 800; i <= 1600; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _bb = _bb + strsa[i] + ",";
                        }
                    }
                    for (int i = 1600; i <= 2400; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _cc = _cc + strsa[i] + ",";
                        }
                    }

                    for (int i = 2400; i <= 3200; i++)
                    {
                        if (strsa.Length >= (i + 1))
                        {
                            _dd = _dd + strsa[i] + ",";
                        }
                    }



                    // Qualifier choice mirrors the EmployeeId case, with Departments and
                    // MultiShiftDepartmentShift names.
                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        _aa = "AttendanceLogs.DepartmentId in(" + _aa + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        _aa = "Departments.DepartmentId in(" + _aa + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        _aa = "MultiShiftAttendanceLogs.DepartmentId in(" + _aa + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        _aa = "MultiShiftDepartmentShift.DepartmentId in(" + _aa + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        _aa = "DepartmentId in(" + _aa + "0)";

                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        _bb = "AttendanceLogs.DepartmentId in(" + _bb + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        _bb = "Departments.DepartmentId in(" + _bb + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        _bb = "MultiShiftAttendanceLogs.DepartmentId in(" + _bb + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        _bb = "MultiShiftDepartmentShift.DepartmentId in(" + _bb + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        _bb = "DepartmentId in(" + _bb + "0)";
                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        _cc = "AttendanceLogs.DepartmentId in(" + _cc + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        _cc = "Departments.DepartmentId in(" + _cc + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        _cc = "MultiShiftAttendanceLogs.DepartmentId in(" + _cc + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        _cc = "MultiShiftDepartmentShift.DepartmentId in(" + _cc + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        _cc = "DepartmentId in(" + _cc + "0)";
                    if (strSQL.Contains("AttendanceLogs.DepartmentId in"))
                        _dd = "AttendanceLogs.DepartmentId in(" + _dd + "0)";
                    else if (strSQL.Contains("Departments.DepartmentId in"))
                        _dd = "Departments.DepartmentId in(" + _dd + "0)";
                    else if (strSQL.Contains("MultiShiftAttendanceLogs.DepartmentId in"))
                        _dd = "MultiShiftAttendanceLogs.DepartmentId in(" + _dd + "0)";
                    else if (strSQL.Contains("MultiShiftDepartmentShift.DepartmentId in"))
                        _dd = "MultiShiftDepartmentShift.DepartmentId in(" + _dd + "0)";
                    else if (strSQL.Contains("DepartmentId in"))
                        _dd = "DepartmentId in(" + _dd + "0)";
                    string abcd = "(" + _aa + " or " + _bb + " or " + _cc + " or " + _dd + ")";


                    // The four-group OR expression replaces the original department list,
                    // qualified forms first.
                    if (strSQL.IndexOf("DepartmentId in(") > 0)
                        strSQL = strSQL.Replace("AttendanceLogs.DepartmentId in(" + strs + ")", abcd).Replace("Departments.DepartmentId in(" + strs + ")", abcd).Replace("MultiShiftAttendanceLogs.DepartmentId in(" + strs + ")", abcd).Replace("MultiShiftDepartmentShift.DepartmentId in(" + strs + ")", abcd).Replace("DepartmentId in(" + strs + ")", abcd);
                    else if (strSQL.IndexOf("DepartmentId in (") > 0)
                        strSQL = strSQL.Replace("AttendanceLogs.DepartmentId in (" + strs + ")", abcd).Replace("Departments.DepartmentId in (" + strs + ")", abcd).Replace("MultiShiftAttendanceLogs.DepartmentId in (" + strs + ")", abcd).Replace("MultiShiftDepartmentShift.DepartmentId in (" + strs + ")", abcd).Replace("DepartmentId in (" + strs + ")", abcd);

                    #endregion
                }
            }
            // These clean-ups run for every database type, including MS Access: they collapse a
            // doubled 'EmployeeId>0', drop an 'EmployeeId>0' that directly precedes another
            // EmployeeId condition, and drop a dangling 'and' before ORDER BY. In MS Access text,
            // 'where EmployeeId>0 EmployeeId in(5)' becomes 'where  EmployeeId in(5)'.
            strSQL = strSQL.Replace("EmployeeId>0 EmployeeId>0", "EmployeeId>0");
            strSQL = strSQL.Replace("EmployeeId>0 EmployeeId Not in", " EmployeeId Not in");
            strSQL = strSQL.Replace("EmployeeId>0 EmployeeId in", " EmployeeId in");
            strSQL = strSQL.Replace("Employees.RecordStatus=1 and  order by", "Employees.RecordStatus=1 order by");
            
            return strSQL;
        }
        /// <summary>
        /// Instance fields, so the year comes from the clock when each instance is created, giving
        /// restricted holidays dated from January 1 of that year. The #...# literal relies on
        /// FilterCommand for SQL Server and Oracle, and each variant formats the label with its own
        /// dialect: CONVERT style 106, Format, or TO_CHAR.
        /// </summary>
        public string LI_RestrcitedHoliday_SQLServer = "Select HolidayId as Id, HolidayName+'('+CONVERT(VARCHAR(11),HolidayDate,106)+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted' and HolidayDate>=#" + System.DateTime.Now.Year.ToString() + "-01-01#  order by HolidayName";
        public string LI_RestrcitedHoliday_MSAccess = "Select HolidayId as Id, HolidayName+'('+Format(HolidayDate,'dd-MMM-yyyy')+')' as Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  and HolidayDate>=#" + System.DateTime.Now.Year.ToString() + "-01-01#  order by HolidayName";
        public string LI_RestrcitedHoliday_Oracle = "Select HolidayId as Id, HolidayName || '(' || TO_CHAR(HolidayDate, 'DD-MON-YYYY') || ')' Name From Holidays where RecordStatus=1 and HolidayType='Restricted'  and HolidayDate>=#" + System.DateTime.Now.Year.ToString() + "-01-01#  order by HolidayName";

        protected void ExecuteInsertParametrizeCommand(string TableName, Hashtable objHashtable)
        {
            // There is no null test here, so a connection object must already exist.
            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            string strCommandText = string.Empty;
            string strfieldNames = string.Empty;
            string strfieldValues = string.Empty;


            strfieldNames = "Insert into " + TableName + "(";

            // For {ShiftCode: A, ShiftName: B} the text is 'Insert into
            // Shifts(ShiftCode,ShiftName) Values(@ShiftCode,@ShiftName)', in whatever order the
            // Hashtable yields.
            foreach (DictionaryEntry objDictionaryEntry in objHashtable)
            {
                strfieldNames = strfieldNames + objDictionaryEntry.Key.ToString() + ",";
                strfieldValues = strfieldValues + "@" + objDictionaryEntry.Key.ToString() + ",";
            }

            strfieldNames = strfieldNames.Remove(strfieldNames.LastIndexOf(",")) + ") Values(";
            strfieldValues = strfieldValues.Remove(strfieldValues.LastIndexOf(",")) + ")";

            strCommandText = strfieldNames + strfieldValues;

            OleDbCommand objOleDbCommand = new OleDbCommand(strCommandText, objOleDbConnection);

            // Enumerates the same unchanged Hashtable again, so parameters come in the same order
            // as the placeholders.
            foreach (object objItem in objHashtable)
            {
                DictionaryEntry objDictionaryEntry = (DictionaryEntry)objItem;
                objOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value.ToString());
            }


            // No CommandTimeout is set, so the provider default of 30 seconds applies.
            objOleDbCommand.ExecuteNonQuery();

        }

        protected void ExecuteUpdateParametrizeCommand(string TableName,
            Hashtable objHashtable,
            Hashtable objFilterHashtable)
        {

            if (objOleDbConnection.State == ConnectionState.Closed || objOleDbConnection.State == ConnectionState.Broken)
            {
                ConnctToDB();
            }
            string strCommandText = string.Empty;
            foreach (object objItem in objHashtable)
            {
                DictionaryEntry objDictionaryEntry = (DictionaryEntry)objItem;
                strCommandText = strCommandText + objDictionaryEntry.Key.ToString() + "=@" + objDictionaryEntry.Key.ToString() + ",";
            }
            strCommandText = "Update " + TableName + " Set " + strCommandText;

            // Cuts the comma after the last Set pair.
            strCommandText = strCommandText.Remove(strCommandText.LastIndexOf(","));

            string strWhereKeyword = " Where ";
            foreach (DictionaryEntry objDictionaryEntry in objFilterHashtable)
            {
                // Each filter pair is appended as 'k=@k and '; after the first, the keyword is a
                // single space, so two filters give ' Where k1=@k1 and  k2=@k2 and ' before the
                // trim.
                strCommandText = strCommandText + strWhereKeyword + objDictionaryEntry.Key.ToString() + "=@" + objDictionaryEntry.Key.ToString() + " and ";
                strWhereKeyword = " ";
            }
            // Trimming at the last 'and' leaves ' Where k1=@k1 and  k2=@k2 '.
            strCommandText = strCommandText.Remove(strCommandText.LastIndexOf("and"));

            OleDbCommand objOleDbCommand = new OleDbCommand(strCommandText, objOleDbConnection);

            foreach (object objItem in objHashtable)
            {
                DictionaryEntry objDictionaryEntry = (DictionaryEntry)objItem;
                objOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value.ToString());
            }

            foreach (object objItem in objFilterHashtable)
            {
                DictionaryEntry objDictionaryEntry = (DictionaryEntry)objItem;
                objOleDbCommand.Parameters.AddWithValue("@" + objDictionaryEntry.Key.ToString(), objDictionaryEntry.Value.ToString());
            }

            objOleDbCommand.ExecuteNonQuery();

        }
        /// <summary>
        /// Builds an UPDATE as literal text: dates listed in strDateTimeFields get # delimiters for
        /// MS Access and Oracle, everything else is quoted through QuoteLiteral. {ShiftCode: A} on
        /// Shifts with filter 'ShiftId=5' gives Update Shifts Set ShiftCode='A' Where ShiftId=5; an
        /// empty FilterExpression produces no Where, so the statement updates every row.
        /// </summary>
        protected string generateUpdateCommand(string TableName, Hashtable objHashtable, string FilterExpression)
        {
            string strCommandText = string.Empty;
            foreach (DictionaryEntry objDictionaryEntry in objHashtable)
            {
                bool Isdt = false;
                if (Array.IndexOf(strDateTimeFields, objDictionaryEntry.Key.ToString()) >= 0)
                {
                    Isdt = true;
                }
                // Same date rule as generateInsertCommand: # delimiters for MS Access and Oracle
                // only.
                if ((DatabaseType == "MS Access" || DatabaseType == "Oracle") && Isdt)
                    strCommandText = strCommandText + objDictionaryEntry.Key.ToString() + "=#" + EscapeDateLiteral(objDictionaryEntry.Value) + "#,";
                else
                    strCommandText = strCommandText + objDictionaryEntry.Key.ToString() + "=" + QuoteLiteral(objDictionaryEntry.Value) + ",";

            }
            strCommandText = "Update " + TableName + " Set " + strCommandText;
            // With an empty Hashtable there is no comma to trim and Remove(-1) throws
            // ArgumentOutOfRangeException.
            strCommandText = strCommandText.Remove(strCommandText.LastIndexOf(","));

            if (FilterExpression != "")
            {
                strCommandText = strCommandText + " Where " + FilterExpression;
            }
            return strCommandText;
        }

        /// <summary>
        /// Wraps a value in single quotes after doubling any embedded quote. Because FilterCommand
        /// rewrites every # for SQL Server and Oracle, a # in the value is moved outside the
        /// literal as a character function: A#1 becomes 'A'+CHAR(35)+'1' on SQL Server and
        /// 'A'||CHR(35)||'1' on Oracle, and stays 'A#1' for MS Access. A null value converts to the
        /// empty literal ''.
        /// </summary>
        private static string QuoteLiteral(object value)
        {
            string text = Convert.ToString(value).Replace("'", "''");
            if (DatabaseType == "SQL Server")
                text = text.Replace("#", "'+CHAR(35)+'");
            else if (DatabaseType == "Oracle")
                text = text.Replace("#", "'||CHR(35)||'");
            return "'" + text + "'";
        }

        /// <summary>
        /// Prepares text for a #...# literal: any # is dropped so the value cannot end the literal
        /// early, and single quotes are doubled. A DateTime value is converted with the current
        /// culture's format, so the literal text follows that culture.
        /// </summary>
        private static string EscapeDateLiteral(object value)
        {
            return Convert.ToString(value).Replace("#", "").Replace("'", "''");
        }
    }
}
