-- db/schema.sql: the MariaDB schema of the time-attendance program's database, standing in
-- for its SQL Server database. Every base table that the library, the pages and the service
-- read or write, with the columns they use, and the rows the code assumes exist.
-- Load with lower_case_table_names=1; the session mode below is the one the OleDb stand-in uses.
-- The monthly DeviceLogs_M_YYYY and AttendanceLogs_M_YYYY tables are created by the code itself.
SET SESSION sql_mode='MSSQL,NO_BACKSLASH_ESCAPES';

CREATE TABLE AppChangeLog (
  AppChangeLogId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ChangeDate DATETIME NULL,
  IPAddress VARCHAR(400) NULL,
  Message VARCHAR(400) NULL,
  ModifiedBy VARCHAR(400) NULL
);

CREATE TABLE ApprovalWorkFlow (
  ApprovalWorkFlowId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EntityType VARCHAR(50) NULL,
  RoleGroup1Id INT NULL,
  RoleGroup2Id INT NULL,
  RoleGroup3Id INT NULL,
  WorkFlowDescription VARCHAR(50) NULL,
  WorkFlowName VARCHAR(50) NULL
);

CREATE TABLE AttendanceLogs (
  AttendanceLogId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Absent DOUBLE NULL,
  ApplicableSession VARCHAR(50) NULL,
  AttendanceDate DATETIME NULL,
  BeginTime VARCHAR(50) NULL,
  CompOff DOUBLE NULL,
  DailyEarlyLOP DOUBLE NULL,
  DailyLateLOP DOUBLE NULL,
  DeductedBreakDuration INT NULL,
  DetailedStatus VARCHAR(500) NULL,
  DetailedStatusCode VARCHAR(500) NULL,
  Duration DOUBLE NULL,
  EarlyBy INT NULL,
  EarlyByAdjustment INT NULL,
  EarlyComingInHHMM VARCHAR(50) NULL,
  EmployeeId INT NULL,
  EndTime VARCHAR(50) NULL,
  Holiday INT NULL,
  InDeviceId VARCHAR(255) NULL,
  InTime VARCHAR(255) NULL,
  InTimeDateTime DATETIME NULL,
  IsOnCompOff INT NULL,
  IsOnLeave INT NULL,
  IsOnRestrictedHoliday INT NULL,
  IsonSpecialOff INT NULL,
  IsOverTimeOverride INT NULL,
  IsPartialDay INT NULL,
  IsPreverseOverTimeOverride INT NULL,
  LateBy INT NULL,
  LateByAdjustment INT NULL,
  LateComEarlygoingAdjustment INT NULL,
  LateGoingInHHMM VARCHAR(50) NULL,
  LeaveDuration DOUBLE NULL,
  LeaveRemarks TEXT NULL,
  LeaveStatus DOUBLE NULL,
  LeaveType VARCHAR(50) NULL,
  LeaveTypeId INT NULL,
  MissedInPunch INT NULL,
  MissedOutPunch INT NULL,
  OutDeviceId VARCHAR(255) NULL,
  OutTime VARCHAR(255) NULL,
  OutTimeDateTime DATETIME NULL,
  OverTime INT NULL,
  OverTime1 INT NULL,
  OverTime2 INT NULL,
  OverTimeE INT NULL,
  P1Status VARCHAR(255) NULL,
  P2Status VARCHAR(255) NULL,
  P3Status VARCHAR(255) NULL,
  Present DOUBLE NULL,
  PunchDevicesName TEXT NULL,
  PunchDirections TEXT NULL,
  PunchRecords TEXT NULL,
  Remarks TEXT NULL,
  ReportPunchRecords TEXT NULL,
  ShiftDuration INT NULL,
  ShiftId INT NULL,
  SMSFlag INT NULL,
  SpecialOffDuration INT NULL,
  SpecialOffRemark TEXT NULL,
  SpecialOffType VARCHAR(255) NULL,
  Status VARCHAR(255) NULL,
  StatusCode VARCHAR(255) NULL,
  TotalDuration INT NULL,
  TotalDurationInHHMM VARCHAR(50) NULL,
  WeeklyOff INT NULL
);

CREATE TABLE AuditLogDetails (
  AuditLogId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Entity VARCHAR(50) NULL,
  EntityValues VARCHAR(200) NULL,
  EventDate DATETIME NULL,
  ModifiedBy VARCHAR(50) NULL,
  ModifiedFromSystemIP VARCHAR(50) NULL,
  OperationName VARCHAR(50) NULL
);

CREATE TABLE Candidates (
  CandidateId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Address VARCHAR(500) NULL,
  CandidateName VARCHAR(50) NULL,
  CandidateStatus VARCHAR(50) NULL,
  City VARCHAR(50) NULL,
  Comment VARCHAR(500) NULL,
  Country VARCHAR(50) NULL,
  DateOfApplication DATETIME NULL,
  eMail VARCHAR(50) NULL,
  Keywords VARCHAR(500) NULL,
  MaritialStatus VARCHAR(50) NULL,
  MobileNumber VARCHAR(50) NULL,
  State VARCHAR(50) NULL,
  VacancyId INT NULL,
  ZipCode VARCHAR(50) NULL
);

CREATE TABLE Canteen_Item (
  StatusId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Description VARCHAR(255) NULL,
  EmployeeContribution INT NULL,
  EmployeerContribution INT NULL,
  StatusCode VARCHAR(255) NULL,
  StatusName VARCHAR(255) NULL
);

CREATE TABLE CanteenTimings (
  CanteemTimingId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BeginTime VARCHAR(255) NULL,
  CanteenTimingName VARCHAR(255) NULL,
  CanteenTimingShortName VARCHAR(255) NULL,
  EndTime VARCHAR(255) NULL,
  StatusId INT NULL
);

CREATE TABLE Categories (
  CategoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AbsentType VARCHAR(255) NULL,
  AbsentTypeConEarly VARCHAR(50) NULL,
  AdjustLateComWithEarlyDays INT NULL,
  ApplicableLeaves VARCHAR(250) NULL,
  ApplicableLeavesforEncash VARCHAR(250) NULL,
  CAbsentDisLessThanMins DOUBLE NULL,
  CAbsentDisLessThanMins_P DOUBLE NULL,
  CalculateHalfCompOffMins INT NULL,
  CalculateNoCompOffMins INT NULL,
  CategoryName VARCHAR(255) NULL,
  CategorySName VARCHAR(255) NULL,
  CHalfForLessDMins DOUBLE NULL,
  CHalfForLessDMins_P DOUBLE NULL,
  ConEarlyDay INT NULL,
  ConsiderWP_HPInOT INT NULL,
  DeductContiEarlyLeaveDay VARCHAR(50) NULL,
  DeductContiEarlyLeaveEarlyFor INT NULL,
  DeductContiEarlyLeaveType1 INT NULL,
  DeductContiEarlyLeaveType2 INT NULL,
  DeductContiEarlyLeaveType3 INT NULL,
  DeductContiLateLeaveDay VARCHAR(50) NULL,
  DeductContiLateLeaveLateFor INT NULL,
  DeductContiLateLeaveType1 INT NULL,
  DeductContiLateLeaveType2 INT NULL,
  DeductContiLateLeaveType3 INT NULL,
  DeductEarlyByLeaveDay VARCHAR(50) NULL,
  DeductEarlyByLeaveEarlyFor INT NULL,
  DeductEarlyByLeaveType1 INT NULL,
  DeductEarlyByLeaveType2 INT NULL,
  DeductEarlyByLeaveType3 INT NULL,
  DeductLateByLeaveDay VARCHAR(50) NULL,
  DeductLateByLeaveLateFor INT NULL,
  DeductLateByLeaveType1 INT NULL,
  DeductLateByLeaveType2 INT NULL,
  DeductLateByLeaveType3 INT NULL,
  FlexiShiftId INT NULL,
  ForSinglePunch VARCHAR(500) NULL,
  GracetimeForEarlyGoing DOUBLE NULL,
  GraceTimeForLateComing DOUBLE NULL,
  IsAdjustLateComWithEarly INT NULL,
  IsBothMarkWOAndHAbsent TINYINT(1) NULL,
  IsBrLateEarInShift INT NULL,
  IsCAbsentDisLessThan TINYINT(1) NULL,
  IsCAbsentDisLessThan_P TINYINT(1) NULL,
  IsCalculateHalfCompOff INT NULL,
  IsCalculateNoCompOff INT NULL,
  IsCalLateEarlyForAbsent INT NULL,
  IsCHalfForLessD TINYINT(1) NULL,
  IsCHalfForLessD_P TINYINT(1) NULL,
  IsCheckMissPunchForAll INT NULL,
  IsCheckTillLastOut INT NULL,
  IsConIntrPunchInBreak INT NULL,
  IsConLeaveInSandwitch INT NULL,
  IsConMissPunchInPrAb INT NULL,
  IsConsiderEarlyComingPunch TINYINT(1) NULL,
  IsConsiderFirstAndLastPunch TINYINT(1) NULL,
  IsConsiderLateGoingPunch TINYINT(1) NULL,
  ISCONTILATEBYWITHEARLYBY INT NULL,
  IsDeduct_Le_Ab_EarlByMins INT NULL,
  IsDeduct_Le_Ab_LateByMins INT NULL,
  IsDeductBreakDuInOTWOHP INT NULL,
  IsDeductBreakHourFromD TINYINT(1) NULL,
  IsDeductCon_Le_Ab_EarlyByDays INT NULL,
  IsDeductCon_Le_Ab_LateByDays INT NULL,
  IsDeductContiEarlyLeave INT NULL,
  IsDeductContiLateLeave INT NULL,
  IsDeductEarlyByLeave INT NULL,
  IsDeductLateByLeave INT NULL,
  IsForwardContiLateNextMonth TINYINT(1) NULL,
  IsLateEarlyInStatus INT NULL,
  IsMark TINYINT(1) NULL,
  IsMarkConEarly INT NULL,
  IsMarkHalfDay_EarlyGoing TINYINT(1) NULL,
  IsMarkHalfDay_LateBy TINYINT(1) NULL,
  IsMarkLaEaInWOHO INT NULL,
  IsMarkWOAHOAforLDur INT NULL,
  IsMarkWOPHOP INT NULL,
  IsMaxOT TINYINT(1) NULL,
  IsNeglectLastInPunch TINYINT(1) NULL,
  IsPerformSameConsecutiveEarly INT NULL,
  IsPerformSameConsecutiveLate INT NULL,
  IsPrefixMarkWOAndHAbsent TINYINT(1) NULL,
  IsRoundOTtoNearestHour INT NULL,
  IsSetMEStatus INT NULL,
  IsSetMissedPunchStatus INT NULL,
  IsSuffixMarkWOAndHAbsent TINYINT(1) NULL,
  IsUseHHmmss INT NULL,
  IsWeeklyOff1 TINYINT(1) NULL,
  IsWeeklyOff2 TINYINT(1) NULL,
  LateDay DOUBLE NULL,
  LateEarlyRecurringType VARCHAR(50) NULL,
  MarkHalfDay_EarlyGoing DOUBLE NULL,
  MarkHalfDay_LateByMins DOUBLE NULL,
  MaxOT DOUBLE NULL,
  MinDiffBetweenTwoPunch INT NULL,
  MinOT DOUBLE NULL,
  OTFormula VARCHAR(255) NULL,
  RecordStatus DOUBLE NULL,
  TotalDurationFormula VARCHAR(500) NULL,
  WeeklyOff1Day VARCHAR(255) NULL,
  WeeklyOff2Day VARCHAR(255) NULL,
  WeeklyOff2days VARCHAR(255) NULL,
  WorkDurationFormula VARCHAR(200) NULL
);

CREATE TABLE Companies (
  CompanyId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CompanyAddress VARCHAR(255) NULL,
  CompanyeMail VARCHAR(255) NULL,
  CompanyFName VARCHAR(255) NULL,
  CompanyIsVisible DOUBLE NULL,
  CompanySName VARCHAR(255) NULL,
  CompanyWebsite VARCHAR(255) NULL,
  EmpCodePrefix VARCHAR(50) NULL,
  ESIGroupId INT NULL,
  IsAutoGenerateEmpCode INT NULL,
  IsESIApplicable INT NULL,
  IsMetro INT NULL,
  Length VARCHAR(50) NULL,
  PFGroupId INT NULL,
  Prefix VARCHAR(50) NULL,
  PTGroupId INT NULL,
  RecordStatus DOUBLE NULL,
  ResponsiblePerson VARCHAR(50) NULL,
  StateId INT NULL
);

CREATE TABLE Customers (
  CustomerId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CustomerName VARCHAR(50) NULL,
  Description VARCHAR(500) NULL
);

CREATE TABLE CustomizeFormatSettings (
  BreakInText TEXT NULL,
  BreakOutText TEXT NULL,
  CreateFileLastDownload INT NULL,
  DataField1 TEXT NULL,
  DataField1Format TEXT NULL,
  DataField1Header TEXT NULL,
  DataField1PrefixText TEXT NULL,
  DataField2 TEXT NULL,
  DataField2Format TEXT NULL,
  DataField2Header TEXT NULL,
  DataField2PrefixText TEXT NULL,
  DataField3 TEXT NULL,
  DataField3Format TEXT NULL,
  DataField3Header TEXT NULL,
  DataField3PrefixText VARCHAR(50) NULL,
  DataField4 VARCHAR(50) NULL,
  DataField4Format VARCHAR(50) NULL,
  DataField4Header VARCHAR(50) NULL,
  DataField4PrefixText VARCHAR(50) NULL,
  DataField5 VARCHAR(50) NULL,
  DataField5Format VARCHAR(50) NULL,
  DataField5Header VARCHAR(50) NULL,
  DataField5PrefixText VARCHAR(50) NULL,
  DataField6 VARCHAR(50) NULL,
  DataField6Format VARCHAR(50) NULL,
  DataField6Header VARCHAR(50) NULL,
  DataField6PrefixText VARCHAR(50) NULL,
  DataField7 VARCHAR(50) NULL,
  DataField7Format VARCHAR(50) NULL,
  DataField7Header VARCHAR(50) NULL,
  DataField7PrefixText VARCHAR(50) NULL,
  DataField8 VARCHAR(50) NULL,
  DataField8Format VARCHAR(50) NULL,
  DataField8Header VARCHAR(50) NULL,
  DataField8PrefixText VARCHAR(50) NULL,
  DataField9 VARCHAR(50) NULL,
  DataField9Format VARCHAR(50) NULL,
  DataField9Header VARCHAR(50) NULL,
  DataField9PrefixText VARCHAR(50) NULL,
  EmpCodeSuffixText VARCHAR(50) NULL,
  EmpDCodeSuffixText VARCHAR(50) NULL,
  FieldSeparator VARCHAR(50) NULL,
  FileExtension VARCHAR(50) NULL,
  FileNameFormat VARCHAR(50) NULL,
  InText VARCHAR(50) NULL,
  IsCoFirstLatPunch INT NULL,
  IsEtimeTrackLiteFormat INT NULL,
  IsPrefix INT NULL,
  LastLogDownloadDate DATETIME NULL,
  OutText VARCHAR(50) NULL,
  PrefixText VARCHAR(50) NULL,
  ShowHeader INT NULL
);

CREATE TABLE CustomizeReport (
  CustomizeReportId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Field1 VARCHAR(255) NULL,
  Field10 VARCHAR(255) NULL,
  Field11 VARCHAR(255) NULL,
  Field12 VARCHAR(255) NULL,
  Field13 VARCHAR(255) NULL,
  Field14 VARCHAR(255) NULL,
  Field15 VARCHAR(255) NULL,
  Field16 VARCHAR(255) NULL,
  Field17 VARCHAR(255) NULL,
  Field18 VARCHAR(255) NULL,
  Field19 VARCHAR(255) NULL,
  Field2 VARCHAR(255) NULL,
  Field20 VARCHAR(255) NULL,
  Field21 VARCHAR(255) NULL,
  Field22 VARCHAR(255) NULL,
  Field23 VARCHAR(255) NULL,
  Field24 VARCHAR(255) NULL,
  Field25 VARCHAR(255) NULL,
  Field26 VARCHAR(255) NULL,
  Field27 VARCHAR(255) NULL,
  Field28 VARCHAR(255) NULL,
  Field29 VARCHAR(255) NULL,
  Field3 VARCHAR(255) NULL,
  Field30 VARCHAR(255) NULL,
  Field31 VARCHAR(255) NULL,
  Field4 VARCHAR(255) NULL,
  Field5 VARCHAR(255) NULL,
  Field6 VARCHAR(255) NULL,
  Field7 VARCHAR(255) NULL,
  Field8 VARCHAR(255) NULL,
  Field9 VARCHAR(255) NULL,
  Group1 VARCHAR(255) NULL,
  Group2 VARCHAR(255) NULL
);

CREATE TABLE CustomizeStatusCode (
  CustomizeStatusCodeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CustomStatusCode VARCHAR(50) NULL,
  MainStatusCode VARCHAR(50) NULL
);

CREATE TABLE DataCollectorService (
  AttFieldSeparator VARCHAR(50) NULL,
  AttFileExtension VARCHAR(50) NULL,
  AttFileNameFormat VARCHAR(50) NULL,
  AttIsPrefix INT NULL,
  AttPrefixText VARCHAR(50) NULL,
  CheckedDeviceIds TEXT NULL,
  CheckMisedLogsDays INT NULL,
  CreateFileLastDownload INT NULL,
  DeviceLogsInterval VARCHAR(100) NULL,
  DeviceLogsLastRun VARCHAR(100) NULL,
  DeviceLogsScheduledTime VARCHAR(100) NULL,
  ExportAttlogsPath VARCHAR(50) NULL,
  ExportDevicelogsPath VARCHAR(100) NULL,
  FieldSeparator VARCHAR(100) NULL,
  FileExtension VARCHAR(100) NULL,
  FileNameFormat VARCHAR(100) NULL,
  FTPAttendanceLogsPath VARCHAR(100) NULL,
  FTPDeviceLogsPath VARCHAR(100) NULL,
  FTPPassword VARCHAR(50) NULL,
  FTPProxyPort VARCHAR(100) NULL,
  FTPProxyServer VARCHAR(100) NULL,
  FTPUserName VARCHAR(100) NULL,
  IsCaptureLogs INT NULL,
  IsClearAfterDownload INT NULL,
  IsCollectDeviceLogs INT NULL,
  IsDownloadOnCloud INT NULL,
  IsExportLogs INT NULL,
  IsFTPUpload INT NULL,
  IsPrefix INT NULL,
  IsProxyEnable INT NULL,
  IsResetCommand INT NULL,
  PrefixText VARCHAR(100) NULL,
  ResetCommandLastRun DATETIME NULL,
  ResetCommandScheduleTime VARCHAR(50) NULL,
  SendAttendanceLogs INT NULL,
  SendAttLogLastRun DATETIME NULL,
  SendAttLogSchedule VARCHAR(50) NULL,
  SendMailAbsent INT NULL,
  SendMailAbsentLastRun DATETIME NULL,
  SendMailAbsentSchTime VARCHAR(50) NULL,
  SendMailAll INT NULL,
  SendMailAllLastRun DATETIME NULL,
  SendMailAllSchedule VARCHAR(50) NULL,
  SendMailLateEarly INT NULL,
  SendMailLateEarlyLastRun DATETIME NULL,
  SendMailLateEarlySchTime VARCHAR(50) NULL,
  SendSMSAllInOut INT NULL,
  SendSMSFirstInScheduledTime VARCHAR(50) NULL,
  SendSMSForAllInOutLastRun DATETIME NULL,
  SendSMSForFirstInLastRun DATETIME NULL,
  SendSMSForLastOutLastRun DATETIME NULL,
  SendSMSForNoPunchLastRun DATETIME NULL,
  SendSMSInterval INT NULL,
  SendSMSIsFirstIn INT NULL,
  SendSMSIsLastOut INT NULL,
  SendSMSEarlyByScheduledTime VARCHAR(50) NULL,
  SendSMSEarlyLastRun DATETIME NULL,
  SendSMSIsEarlyBy INT NULL,
  SendSMSIsLateBy INT NULL,
  SendSMSIsNoPunches INT NULL,
  SendSMSLastOutScheduledTime VARCHAR(50) NULL,
  SendSMSLateByScheduledTime VARCHAR(50) NULL,
  SendSMSLateLastRun DATETIME NULL,
  SendSMSNoPunchScheduledTime VARCHAR(50) NULL,
  StartFromLastRunForAttLogs INT NULL,
  SyncEmpBioLastRun DATETIME NULL,
  SyncEmpInterval INT NULL,
  SyncEmployeeBio INT NULL
);

CREATE TABLE Departments (
  DepartmentId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DepartmentFName VARCHAR(255) NULL,
  DepartmentSName VARCHAR(255) NULL,
  Description VARCHAR(255) NULL,
  RecordStatus DOUBLE NULL
);

CREATE TABLE DepartmentShifts (
  DepartmentShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DepartmentId INT NULL,
  Shiftdate DATETIME NULL,
  ShiftId INT NULL,
  ShiftType VARCHAR(50) NULL,
  LastModifiedDate DATETIME NULL,
  LastModifiedBy VARCHAR(50) NULL
);

CREATE TABLE Designations (
  DesignationId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DESIGNATIONCODE VARCHAR(50) NULL,
  DesignationsName VARCHAR(50) NULL,
  NORMALNOTICEPERIODREQUIRED INT NULL,
  PROBATIONNOTICEPERIODREQUIRED INT NULL
);

CREATE TABLE DeviceCommands (
  DeviceCommandId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreationDate VARCHAR(50) NULL,
  DeviceCommand TEXT NULL,
  ExecutionDate VARCHAR(50) NULL,
  ReturnValue VARCHAR(50) NULL,
  SerialNumber VARCHAR(50) NULL,
  Status VARCHAR(50) NULL,
  Title VARCHAR(255) NULL
);

CREATE TABLE DeviceLogs (
  DeviceLogId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AlternateAttDirection VARCHAR(255) NULL,
  AttDirection VARCHAR(255) NULL,
  AttenndanceMarkingType VARCHAR(50) NULL,
  AttMarkAndroidIMEINo VARCHAR(50) NULL,
  DeviceId INT NULL,
  Direction VARCHAR(255) NULL,
  DownloadDate DATETIME NULL,
  Duration INT NULL,
  IsApproved INT NULL,
  Lattitude VARCHAR(50) NULL,
  LeaveStatus VARCHAR(50) NULL,
  LeaveTypeId INT NULL,
  LogDate DATETIME NULL,
  LogRecordLocation VARCHAR(500) NULL,
  Longitude VARCHAR(50) NULL,
  ManagerRemarks VARCHAR(200) NULL,
  Remarks VARCHAR(500) NULL,
  SMSFlag INT NULL,
  StatusCode VARCHAR(10) NULL,
  UserId VARCHAR(50) NULL,
  VerificationMode VARCHAR(50) NULL,
  WorkCode VARCHAR(10) NULL
);

CREATE TABLE DeviceOperationLogs (
  DeviceOperationLogsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DeviceOperationLogCode INT NULL,
  DeviceOperationLogExecutedOn DATETIME NULL,
  SerialNumber VARCHAR(50) NULL
);

CREATE TABLE DeviceOperationLogTypes (
  OperationLogTypeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OperationLogTypeCode INT NULL,
  OperationLogTypeName VARCHAR(255) NULL
);

CREATE TABLE Devices (
  DeviceId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AdminId INT NULL,
  BaudRate VARCHAR(255) NULL,
  CommKey VARCHAR(255) NULL,
  CompanyId INT NULL,
  ComPort VARCHAR(255) NULL,
  ConnectionType VARCHAR(255) NULL,
  DeviceDirection VARCHAR(50) NULL,
  DeviceFName VARCHAR(255) NULL,
  DeviceInfo VARCHAR(1000) NULL,
  DeviceLocation VARCHAR(255) NULL,
  DeviceSName VARCHAR(255) NULL,
  DeviceType VARCHAR(255) NULL,
  DeviceVendor VARCHAR(255) NULL,
  DownloadedLogCount INT NULL,
  DownLoadType VARCHAR(255) NULL,
  IpAddress VARCHAR(255) NULL,
  IsFaceDevice INT NULL,
  IsRealTime INT NULL,
  LastLogDownloadDate DATETIME NULL,
  LastPing DATETIME NULL,
  MachineId VARCHAR(200) NULL,
  MasterDeviceId INT NULL,
  OPERATIONSTAMP VARCHAR(50) NULL,
  OpStamp VARCHAR(255) NULL,
  SerialNumber VARCHAR(255) NULL,
  TimeOut VARCHAR(255) NULL,
  Timezone VARCHAR(255) NULL,
  TransactionStamp VARCHAR(255) NULL,
  TransFlag VARCHAR(50) NULL,
  TransInterval VARCHAR(255) NULL,
  TransTimes VARCHAR(255) NULL
);

CREATE TABLE DeviceSettings (
  CheckedDeviceIds VARCHAR(255) NULL,
  DownloadInterval INT NULL,
  IsAutoClearLogs INT NULL,
  IsAutoDownLoading INT NULL,
  IsDownLoadingFromBegining INT NULL,
  IsParallelDatabaseDownload INT NULL
);

CREATE TABLE DocumentTemplate (
  DocumentTemplateId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TemplateName VARCHAR(50) NULL,
  TemplateText TEXT NULL
);

CREATE TABLE EmpAutoLeaveAllotHistory (
  EmpAutoLeaveAllotHistoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AutoAllotedOn DATETIME NULL,
  EmployeeId INT NULL,
  LeaveTypeId INT NULL
);

CREATE TABLE EmployeeAttendanceEntry (
  EmployeeAttendanceEntryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AttendanceDate DATETIME NULL,
  EmployeeId INT NULL,
  IsRecalRequired INT NULL
);

CREATE TABLE EmployeeAttRegularizeEntryApprovals (
  EmployeeAttRegularizeEntryApprovalId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AttLogDate DATETIME NULL,
  EmployeeId INT NULL,
  IsApproved INT NULL,
  RoleGroupId INT NULL
);

CREATE TABLE EmployeeCardIssuedDetails (
  EmployeeCardIssuedDetailsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CardNumber VARCHAR(50) NULL,
  EmployeeId INT NULL,
  IssueDate DATETIME NULL,
  NoOfTime INT NULL
);

CREATE TABLE EmployeeCompOffBroker (
  EmployeeCompOffBrokerId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CompOffDate DATETIME NULL,
  EmployeeId INT NULL
);

CREATE TABLE EmployeeCompOffRequest (
  EmployeeCompOffRequestId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ApprovedBy VARCHAR(50) NULL,
  EmployeeId INT NULL,
  IsApproved INT NULL,
  LastModifiedBy VARCHAR(50) NULL,
  Reason VARCHAR(500) NULL,
  Remarks VARCHAR(500) NULL,
  WOP_HPDate DATETIME NULL
);

CREATE TABLE EmployeeDocuments (
  EmployeeDocumentId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DocumentTitle VARCHAR(200) NULL,
  EmployeeId INT NULL,
  Extension VARCHAR(50) NULL,
  LastModifiedBy VARCHAR(50) NULL,
  UploadedDate DATETIME NULL
);

CREATE TABLE EmployeeFamilyMember (
  EmployeeFamilyMemberId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BloodGroup VARCHAR(255) NULL,
  DateOfBirth VARCHAR(255) NULL,
  EmployeeId INT NULL,
  Gender VARCHAR(255) NULL,
  IsCoveredUnderMediclaim INT NULL,
  IsDependent INT NULL,
  IsNominated INT NULL,
  MedicalHistory VARCHAR(255) NULL,
  Name VARCHAR(255) NULL,
  Nationality VARCHAR(255) NULL,
  Profession VARCHAR(255) NULL,
  Relationship VARCHAR(255) NULL
);

CREATE TABLE EmployeeHistory (
  EmployeeHistoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeDetails VARCHAR(1000) NULL,
  EmployeeId INT NULL,
  UpdatedOn DATETIME NULL
);

CREATE TABLE EmployeeLeaveCreditHistory (
  EmployeeLeaveCreditHistoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Credited DOUBLE NULL,
  CreditedCycle DATETIME NULL,
  CreditedDate DATETIME NULL,
  EmployeeId INT NULL,
  LeaveTypeId INT NULL
);

CREATE TABLE EmployeeLeaveEntries (
  EmployeeLeaveEntryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ApplicableSession VARCHAR(50) NULL,
  AppliedDate DATETIME NULL,
  ApprovedBy VARCHAR(255) NULL,
  ApprovedDeclinedDate DATETIME NULL,
  AttachmentFileName VARCHAR(200) NULL,
  ContactNumber VARCHAR(50) NULL,
  EmployeeId INT NULL,
  IsApproved TINYINT(1) NULL,
  IsAutoDeduct INT NULL,
  LastModifiedBy VARCHAR(255) NULL,
  LastModifiedDate DATETIME NULL,
  LeaveApplicationStatus VARCHAR(50) NULL,
  LeaveDate DATETIME NULL,
  LeaveDuration INT NULL,
  LeaveStatus DOUBLE NULL,
  LeaveSubCategory VARCHAR(500) NULL,
  LeaveTypeId INT NULL,
  ManagerRemarks VARCHAR(200) NULL,
  Reason VARCHAR(500) NULL,
  Remarks VARCHAR(255) NULL,
  ToDate DATETIME NULL
);

CREATE TABLE EmployeeLeaveEntryApprovals (
  EmployeeLeaveEntryApprovalId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  EmployeeLeaveEntryId INT NULL,
  IsApproved INT NULL,
  LeaveDate DATETIME NULL,
  LeaveFromDate DATETIME NULL,
  LeaveStatus VARCHAR(255) NULL,
  LeaveToDate DATETIME NULL,
  LeaveTypeId INT NULL,
  RoleGroupId INT NULL,
  ToDate DATETIME NULL
);

CREATE TABLE EmployeeLeaveManualEntry (
  EmployeeLeaveManualEntryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Credited DOUBLE NULL,
  CreditedCycle DATETIME NULL,
  CreditedDate DATETIME NULL,
  EmployeeId INT NULL,
  LeaveTypeId INT NULL,
  Remarks VARCHAR(100) NULL
);

CREATE TABLE EmployeeNoPunchSMSDetails (
  EmployeeId INT NULL,
  LogDate DATETIME NULL,
  SMSFlag INT NULL
);

CREATE TABLE EmployeeOutDoorEntryApprovals (
  EmployeOutDoorEntryApprovalId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  IsApproved INT NULL,
  ODBeginDateTime DATETIME NULL,
  ODEndDateTime DATETIME NULL,
  RoleGroupId INT NULL
);

CREATE TABLE EmployeeReportingManagers (
  EmployeeId INT NULL,
  ReportingManagerId INT NULL
);

CREATE TABLE Employees (
  EmployeeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AadharCardNo TEXT NULL,
  AccountHolder VARCHAR(100) NULL,
  AndroidDeviceIMEINo VARCHAR(50) NULL,
  BankAccountNumber VARCHAR(50) NULL,
  BloodGroup VARCHAR(255) NULL,
  CategoryId INT NULL,
  CompanyId INT NULL,
  ContactNo VARCHAR(200) NULL,
  CTakeUnlimitedLe INT NULL,
  DateOfExitPF DATETIME NULL,
  DateOfJoiningPF DATETIME NULL,
  DepartmentId INT NULL,
  Designation VARCHAR(255) NULL,
  DOB DATETIME NULL,
  DOC DATETIME NULL,
  DOJ DATETIME NULL,
  DOR DATETIME NULL,
  DrivingLicenseNo VARCHAR(50) NULL,
  DurationOfEmpFromDate DATETIME NULL,
  DurationOfEmpToDate DATETIME NULL,
  DutiesAndResponsibilities VARCHAR(50) NULL,
  EffectiveFrom DATETIME NULL,
  Email VARCHAR(255) NULL,
  EmployeeAddedFromService INT NULL,
  EmployeeCode VARCHAR(255) NULL,
  EmployeeCodeInDevice VARCHAR(255) NULL,
  EmployeeDeviceGroup VARCHAR(255) NULL,
  EmployeeDevicePassword VARCHAR(255) NULL,
  EmployeeName VARCHAR(255) NULL,
  EmployeeRFIDNumber VARCHAR(255) NULL,
  EmployementType VARCHAR(255) NULL,
  ESIApplicabilityEffectiveFrom DATETIME NULL,
  ESIApplicabilityFirstHalf TINYINT(1) NULL,
  ESIApplicabilitySecondHalf TINYINT(1) NULL,
  ESIDispensary VARCHAR(50) NULL,
  ESINo VARCHAR(50) NULL,
  ExitInterviewDate DATETIME NULL,
  ExitInterviewRemarks VARCHAR(500) NULL,
  ExitRemarks VARCHAR(50) NULL,
  ExtensionNo VARCHAR(255) NULL,
  FatherName VARCHAR(255) NULL,
  FinalSettlementSalaryHoldFrom DATETIME NULL,
  FinancialInstitutionId INT NULL,
  FRINExpireOn DATETIME NULL,
  Gender VARCHAR(255) NULL,
  Grade VARCHAR(255) NULL,
  HolidayGroup INT NULL,
  HusbandName VARCHAR(50) NULL,
  IFSCCode VARCHAR(100) NULL,
  IsContractEmployee TINYINT(1) NULL,
  IsContractEmployeeAtt INT NULL,
  IsEmployerPFRestrict TINYINT(1) NULL,
  ISESINo TINYINT(1) NULL,
  IsExcludePayroll INT NULL,
  IsFinalSettlementDone TINYINT(1) NULL,
  ISGratuity TINYINT(1) NULL,
  IsMarkAndroidWebAttendance INT NULL,
  IsMetro TINYINT(1) NULL,
  ISPFNo TINYINT(1) NULL,
  IsRecieveNotification INT NULL,
  IsRestrictPFcontri TINYINT(1) NULL,
  IsSendApproveDeclineSMS INT NULL,
  IsSendPushNotification INT NULL,
  IsTDSApplicable TINYINT(1) NULL,
  IsZeroLWF INT NULL,
  IsZeroPension TINYINT(1) NULL,
  IsZeroPT TINYINT(1) NULL,
  LastUpdatedOn DATETIME NULL,
  LeaveCreditFromDate DATETIME NULL,
  Location VARCHAR(255) NULL,
  LoginName VARCHAR(255) NULL,
  LoginPassword VARCHAR(255) NULL,
  ModeOfPayment VARCHAR(50) NULL,
  ModeOfSalaryCalculation VARCHAR(50) NULL,
  MotherName VARCHAR(255) NULL,
  MultiShiftGroupId INT NULL,
  Nationality VARCHAR(50) NULL,
  Nomenee1 VARCHAR(255) NULL,
  Nomenee2 VARCHAR(255) NULL,
  NoticePeriodDays INT NULL,
  NumericCode INT NULL,
  OfficialMobile VARCHAR(50) NULL,
  OfficialPhone VARCHAR(50) NULL,
  PANNo VARCHAR(50) NULL,
  PassportExpireOn DATETIME NULL,
  PassportNo VARCHAR(50) NULL,
  PassportNumber VARCHAR(50) NULL,
  PermanentAddress VARCHAR(255) NULL,
  PersonaleMailID VARCHAR(50) NULL,
  PFApplicabilityEffectiveFrom DATETIME NULL,
  PFNo VARCHAR(50) NULL,
  PFNoDeptFile VARCHAR(50) NULL,
  PlaceOfBirth VARCHAR(255) NULL,
  ProbationCompletionDate DATETIME NULL,
  PushNotificationId VARCHAR(50) NULL,
  RationCardNo VARCHAR(50) NULL,
  ReasonForLeaving VARCHAR(50) NULL,
  RecordStatus INT NULL,
  Remarks VARCHAR(255) NULL,
  ReportTo VARCHAR(500) NULL,
  ResidentialAddress VARCHAR(255) NULL,
  ResignationCode VARCHAR(2) NULL,
  ResignationSubmittedOn DATETIME NULL,
  RestrictEmployeePFEffectiveFrom DATETIME NULL,
  RestrictEmployerPFEffectiveFrom DATETIME NULL,
  SalaryCalculateFrom DATETIME NULL,
  SalaryHoldFrom DATETIME NULL,
  SalaryStructureId INT NULL,
  SettlementDate DATETIME NULL,
  ShiftGroupId INT NULL,
  ShiftPatternAssignedOn DATETIME NULL,
  ShiftRosterId INT NULL,
  ShiftRotationMasterId INT NULL,
  ShiftType VARCHAR(50) NULL,
  ShortFallInNotice INT NULL,
  SpouseName VARCHAR(50) NULL,
  Status VARCHAR(255) NULL,
  StringCode VARCHAR(255) NULL,
  Team VARCHAR(255) NULL,
  TentativeLeavingDate DATETIME NULL,
  UANNo VARCHAR(50) NULL,
  UIDNo VARCHAR(50) NULL,
  VoterIdNo VARCHAR(50) NULL,
  WardCircle VARCHAR(50) NULL,
  WorkPlace VARCHAR(255) NULL,
  ZeroPensionApplicabilityEffectiveFrom DATETIME NULL,
  ZeroPTApplicabilityFrom DATETIME NULL
);

CREATE TABLE EmployeesAudit (
  AadharCardNo TEXT NULL,
  AndroidDeviceIMEINo TEXT NULL,
  BankAccountNumber TEXT NULL,
  BloodGroup VARCHAR(255) NULL,
  C1 VARCHAR(255) NULL,
  C2 VARCHAR(255) NULL,
  C3 VARCHAR(255) NULL,
  C4 VARCHAR(255) NULL,
  C5 VARCHAR(255) NULL,
  C6 VARCHAR(255) NULL,
  C7 VARCHAR(255) NULL,
  CategoryId INT NULL,
  CompanyId INT NULL,
  ContactNo VARCHAR(255) NULL,
  CTakeUnlimitedLe INT NULL,
  DateOfExitPF DATETIME NULL,
  DateOfJoiningPF DATETIME NULL,
  DepartmentId INT NULL,
  Designation VARCHAR(255) NULL,
  DOB DATETIME NULL,
  DOC DATETIME NULL,
  DOJ DATETIME NULL,
  DOR DATETIME NULL,
  DrivingLicenseNo TEXT NULL,
  DurationOfEmpFromDate DATETIME NULL,
  DurationOfEmpToDate DATETIME NULL,
  DutiesAndResponsibilities TEXT NULL,
  EffectiveFrom DATETIME NULL,
  Email VARCHAR(255) NULL,
  EmployeeCode TEXT NULL,
  EmployeeCodeInDevice VARCHAR(50) NULL,
  EmployeeDeviceGroup VARCHAR(50) NULL,
  EmployeeDevicePassword VARCHAR(50) NULL,
  EmployeeId INT NULL,
  EmployeeName VARCHAR(50) NULL,
  EmployeeRFIDNumber VARCHAR(255) NULL,
  EmployementType VARCHAR(255) NULL,
  ESIApplicabilityEffectiveFrom DATETIME NULL,
  ESIApplicabilityFirstHalf TINYINT(1) NULL,
  ESIApplicabilitySecondHalf TINYINT(1) NULL,
  ESIDispensary VARCHAR(50) NULL,
  ESINo VARCHAR(50) NULL,
  ExitInterviewDate DATETIME NULL,
  ExitInterviewRemarks VARCHAR(500) NULL,
  ExitRemarks VARCHAR(50) NULL,
  ExtensionNo VARCHAR(255) NULL,
  FatherName VARCHAR(255) NULL,
  FinalSettlementSalaryHoldFrom DATETIME NULL,
  FinancialInstitutionId INT NULL,
  FRINExpireOn DATETIME NULL,
  Gender VARCHAR(255) NULL,
  Grade VARCHAR(255) NULL,
  HolidayGroup INT NULL,
  IsContractEmployee TINYINT(1) NULL,
  IsContractEmployeeAtt INT NULL,
  IsEmployerPFRestrict TINYINT(1) NULL,
  ISESINo TINYINT(1) NULL,
  IsFinalSettlementDone TINYINT(1) NULL,
  ISGratuity TINYINT(1) NULL,
  IsMarkAndroidWebAttendance INT NULL,
  IsMetro TINYINT(1) NULL,
  ISPFNo TINYINT(1) NULL,
  IsRecieveNotification INT NULL,
  IsRestrictPFcontri TINYINT(1) NULL,
  ISSENDAPPROVEDECLINESMS INT NULL,
  IsSendPushNotification INT NULL,
  IsTDSApplicable TINYINT(1) NULL,
  IsZeroLWF INT NULL,
  IsZeroPension TINYINT(1) NULL,
  IsZeroPT TINYINT(1) NULL,
  LastModifiedBy VARCHAR(50) NULL,
  LastUpdatedOn DATETIME NULL,
  LeaveCreditFromDate DATETIME NULL,
  Location VARCHAR(255) NULL,
  LoginName VARCHAR(255) NULL,
  LoginPassword VARCHAR(255) NULL,
  ModeOfPayment VARCHAR(50) NULL,
  MotherName VARCHAR(255) NULL,
  MultiShiftGroupId INT NULL,
  Nationality VARCHAR(50) NULL,
  Nomenee1 VARCHAR(255) NULL,
  Nomenee2 VARCHAR(255) NULL,
  NoticePeriodDays INT NULL,
  NumericCode INT NULL,
  OfficialMobile VARCHAR(50) NULL,
  OfficialPhone VARCHAR(50) NULL,
  PANNo VARCHAR(50) NULL,
  PassportExpireOn DATETIME NULL,
  PassportNo VARCHAR(50) NULL,
  PassportNumber VARCHAR(50) NULL,
  PermanentAddress VARCHAR(255) NULL,
  PersonaleMailID VARCHAR(50) NULL,
  PFApplicabilityEffectiveFrom DATETIME NULL,
  PFNo VARCHAR(50) NULL,
  PFNoDeptFile VARCHAR(50) NULL,
  PlaceOfBirth VARCHAR(255) NULL,
  ProbationCompletionDate DATETIME NULL,
  PushNotificationId VARCHAR(50) NULL,
  RationCardNo VARCHAR(50) NULL,
  ReasonForLeaving VARCHAR(50) NULL,
  RecordStatus INT NULL,
  Remarks TEXT NULL,
  ReportTo VARCHAR(500) NULL,
  ResidentialAddress VARCHAR(255) NULL,
  ResignationCode VARCHAR(2) NULL,
  ResignationSubmittedOn DATETIME NULL,
  RestrictEmployeePFEffectiveFrom DATETIME NULL,
  RestrictEmployerPFEffectiveFrom DATETIME NULL,
  SalaryCalculateFrom DATETIME NULL,
  SalaryHoldFrom DATETIME NULL,
  SalaryStructureId INT NULL,
  SettlementDate DATETIME NULL,
  ShiftGroupId INT NULL,
  ShiftRotationMasterId INT NULL,
  ShiftType VARCHAR(50) NULL,
  ShortFallInNotice INT NULL,
  SpouseName VARCHAR(50) NULL,
  Status VARCHAR(255) NULL,
  StringCode VARCHAR(50) NULL,
  Team VARCHAR(255) NULL,
  TentativeLeavingDate DATETIME NULL,
  UANNo VARCHAR(50) NULL,
  UIDNo VARCHAR(50) NULL,
  VoterIdNo VARCHAR(50) NULL,
  WardCircle VARCHAR(50) NULL,
  WorkPlace VARCHAR(255) NULL,
  ZeroPensionApplicabilityEffectiveFrom DATETIME NULL,
  ZeroPTApplicabilityFrom DATETIME NULL,
  ShiftPatternAssignedOn DATETIME NULL
);

CREATE TABLE EmployeesBio (
  EmployeeBioId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Bio TEXT NULL,
  BioId INT NULL,
  BioPassword VARCHAR(255) NULL,
  BioVersion VARCHAR(50) NULL,
  CardNumber VARCHAR(255) NULL,
  DeviceId INT NULL,
  EmployeeCodeInDevice VARCHAR(255) NULL,
  EmployeeName VARCHAR(255) NULL,
  IsUserBlock INT NULL,
  Privilege DOUBLE NULL,
  RFIDIssuedNoOfTimes INT NULL
);

CREATE TABLE EmployeesDelegate (
  EmployeeDelegateId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DELAGATEEMPID INT NULL,
  DelagateEmployeeId INT NULL,
  EmployeeId INT NULL,
  FromDate DATETIME NULL,
  ToDate DATETIME NULL
);

CREATE TABLE EmployeeShift (
  EmployeeShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  LastModifiedBy VARCHAR(255) NULL,
  Shiftdate DATETIME NULL,
  ShiftId INT NULL,
  ShiftType VARCHAR(255) NULL,
  ToDate DATETIME NULL
);

CREATE TABLE EmployeesLeavesBalance (
  EmployeeLeaveBalanceId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  IsLeaveCarryForwarded INT NULL,
  LeaveBalance DOUBLE NULL,
  LeaveLapse INT NULL,
  LeaveTypeId INT NULL,
  LeaveYear INT NULL
);

CREATE TABLE EmployeeSpecialEntries (
  EmployeeSpecialEntryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ApplicableSession VARCHAR(50) NULL,
  APPLIEDDATE DATETIME NULL,
  ApprovedDeclinedDate DATETIME NULL,
  BeginTime VARCHAR(255) NULL,
  EmployeeId INT NULL,
  EndTime VARCHAR(255) NULL,
  IsApproved TINYINT(1) NULL,
  LastModifiedBy VARCHAR(255) NULL,
  LastModifiedDate DATETIME NULL,
  MANAGERREMARKS VARCHAR(200) NULL,
  ODApplicationStatus VARCHAR(50) NULL,
  OUTDOORTYPE VARCHAR(50) NULL,
  Remarks VARCHAR(255) NULL,
  SpecialEntryDate DATETIME NULL,
  ToDate DATETIME NULL,
  Duration INT NULL,
  ApprovedBy VARCHAR(50) NULL
);

CREATE TABLE EmployeesTimeSheet (
  EmployeesTimeSheetId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  EndDate DATETIME NULL,
  StartDate DATETIME NULL
);

CREATE TABLE EmployeeTraining (
  EmployeeTrainingId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  Status VARCHAR(50) NULL,
  TrainingId INT NULL
);

CREATE TABLE EmployeeTransfer (
  EmployeeTransferId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CategoryId INT NULL,
  CompanyId INT NULL,
  DepartmentId INT NULL,
  Designation VARCHAR(100) NULL,
  EffectiveFrom DATETIME NULL,
  EmployeeId INT NULL,
  Location VARCHAR(100) NULL
);

CREATE TABLE EmploymentStatus (
  Status VARCHAR(50) NULL
);

CREATE TABLE EndUserDetails (
  EndUserDetailsID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EndUserCity VARCHAR(100) NULL,
  EndUserCompanyName VARCHAR(100) NULL,
  EndUserEMailId VARCHAR(100) NULL,
  EndUserMobileNumber VARCHAR(100) NULL,
  EndUserName VARCHAR(100) NULL
);

CREATE TABLE ExcelAttendanceLogs_CustomizeReport (
  ExcelAttendanceCustomizeReportId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Field1 VARCHAR(255) NULL,
  Field10 VARCHAR(255) NULL,
  Field11 VARCHAR(255) NULL,
  Field12 VARCHAR(255) NULL,
  Field13 VARCHAR(255) NULL,
  Field14 VARCHAR(255) NULL,
  Field15 VARCHAR(255) NULL,
  Field16 VARCHAR(255) NULL,
  Field17 VARCHAR(255) NULL,
  Field18 VARCHAR(255) NULL,
  Field19 VARCHAR(255) NULL,
  Field2 VARCHAR(255) NULL,
  Field20 VARCHAR(255) NULL,
  Field21 VARCHAR(255) NULL,
  Field22 VARCHAR(255) NULL,
  Field23 VARCHAR(255) NULL,
  Field24 VARCHAR(255) NULL,
  Field25 VARCHAR(255) NULL,
  Field26 VARCHAR(255) NULL,
  Field27 VARCHAR(255) NULL,
  Field28 VARCHAR(255) NULL,
  Field29 VARCHAR(255) NULL,
  Field3 VARCHAR(255) NULL,
  Field30 VARCHAR(255) NULL,
  Field31 VARCHAR(255) NULL,
  Field32 VARCHAR(255) NULL,
  Field33 VARCHAR(255) NULL,
  Field4 VARCHAR(255) NULL,
  Field45 VARCHAR(50) NULL,
  Field5 VARCHAR(255) NULL,
  Field6 VARCHAR(255) NULL,
  Field7 VARCHAR(255) NULL,
  Field8 VARCHAR(255) NULL,
  Field9 VARCHAR(255) NULL
);

CREATE TABLE ExcelAttendanceLogs_Report (
  ExcelAttendanceCustomizeReportId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AttDateFormat VARCHAR(50) NULL,
  Field1 VARCHAR(255) NULL,
  Field10 VARCHAR(255) NULL,
  Field11 VARCHAR(255) NULL,
  Field12 VARCHAR(255) NULL,
  Field13 VARCHAR(255) NULL,
  Field14 VARCHAR(255) NULL,
  Field15 VARCHAR(255) NULL,
  Field16 VARCHAR(255) NULL,
  Field17 VARCHAR(255) NULL,
  Field18 VARCHAR(255) NULL,
  Field19 VARCHAR(255) NULL,
  Field2 VARCHAR(255) NULL,
  Field20 VARCHAR(255) NULL,
  Field21 VARCHAR(255) NULL,
  Field22 VARCHAR(255) NULL,
  Field23 VARCHAR(255) NULL,
  Field24 VARCHAR(255) NULL,
  Field25 VARCHAR(255) NULL,
  Field26 VARCHAR(255) NULL,
  Field27 VARCHAR(255) NULL,
  Field28 VARCHAR(255) NULL,
  Field29 VARCHAR(255) NULL,
  Field3 VARCHAR(255) NULL,
  Field30 VARCHAR(255) NULL,
  Field31 VARCHAR(255) NULL,
  Field32 VARCHAR(255) NULL,
  Field33 VARCHAR(255) NULL,
  Field34 VARCHAR(250) NULL,
  Field35 VARCHAR(250) NULL,
  Field36 VARCHAR(250) NULL,
  Field37 VARCHAR(250) NULL,
  Field38 VARCHAR(250) NULL,
  Field39 VARCHAR(250) NULL,
  Field4 VARCHAR(255) NULL,
  Field40 VARCHAR(250) NULL,
  Field41 VARCHAR(250) NULL,
  Field42 VARCHAR(250) NULL,
  Field43 VARCHAR(250) NULL,
  Field44 VARCHAR(250) NULL,
  Field45 VARCHAR(50) NULL,
  Field5 VARCHAR(255) NULL,
  Field6 VARCHAR(255) NULL,
  Field7 VARCHAR(255) NULL,
  Field8 VARCHAR(255) NULL,
  Field9 VARCHAR(255) NULL,
  FileExtension VARCHAR(50) NULL,
  FileNameFormat VARCHAR(50) NULL,
  InDateTimeFormat VARCHAR(50) NULL,
  IsPrefixText INT NULL,
  OutDateTimeFormat VARCHAR(50) NULL,
  PrefixText VARCHAR(50) NULL
);

CREATE TABLE ExcelDeviceLogs_CustomizeReport (
  ExcelDeviceCustomizeReportId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Field1 VARCHAR(255) NULL,
  Field2 VARCHAR(255) NULL,
  Field3 VARCHAR(255) NULL,
  Field4 VARCHAR(255) NULL,
  Field5 VARCHAR(255) NULL,
  Field6 VARCHAR(255) NULL,
  Field7 VARCHAR(255) NULL,
  Field8 VARCHAR(255) NULL,
  Field9 VARCHAR(255) NULL
);

CREATE TABLE ExcelDeviceLogs_Report (
  ExcelDeviceCustomizeReportId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Field1 VARCHAR(255) NULL,
  Field10 VARCHAR(50) NULL,
  Field11 VARCHAR(50) NULL,
  Field12 VARCHAR(50) NULL,
  Field2 VARCHAR(255) NULL,
  Field3 VARCHAR(255) NULL,
  Field4 VARCHAR(255) NULL,
  Field5 VARCHAR(255) NULL,
  Field6 VARCHAR(255) NULL,
  Field7 VARCHAR(255) NULL,
  Field8 VARCHAR(255) NULL,
  Field9 VARCHAR(255) NULL,
  FieldSeprator VARCHAR(50) NULL,
  FileExtension VARCHAR(50) NULL,
  FileNameFormat VARCHAR(50) NULL,
  IsPrefixText INT NULL,
  PrefixText VARCHAR(50) NULL
);

CREATE TABLE ExcludeSMSDays (
  ExcludeDays VARCHAR(1000) NULL,
  IsAbsent INT NULL,
  IsAllInOut INT NULL,
  IsFirstIn INT NULL,
  IsLastOut INT NULL,
  IsNoPunch INT NULL,
  IsPresent INT NULL
);

CREATE TABLE FetchControllerLogs (
  acc_monitor_log VARCHAR(50) NULL,
  Authentication VARCHAR(255) NULL,
  DatabaseName VARCHAR(255) NULL,
  DatabasePassword VARCHAR(255) NULL,
  DatabaseServer VARCHAR(255) NULL,
  DatabaseType VARCHAR(255) NULL,
  event_name VARCHAR(50) NULL,
  event_nameexcluded VARCHAR(250) NULL,
  event_point_name VARCHAR(50) NULL,
  IsFetchContLogs INT NULL,
  pin VARCHAR(50) NULL,
  PortNumber VARCHAR(255) NULL,
  state VARCHAR(50) NULL,
  time VARCHAR(50) NULL,
  UserName VARCHAR(255) NULL
);

CREATE TABLE GeoDistance (
  CompanyId INT NULL
);

CREATE TABLE HoldEmployeesSalary (
  EmployeeId INT NULL,
  HoldEmployeeSalaryId INT NULL,
  PayrollMonth DATETIME NULL
);

CREATE TABLE HolidayGroups (
  HolidayGroupId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Description VARCHAR(1000) NULL,
  HolidayGroupCode VARCHAR(50) NULL,
  HolidayGroupName VARCHAR(50) NULL
);

CREATE TABLE Holidays (
  HolidayId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CompanyId INT NULL,
  Description VARCHAR(255) NULL,
  HolidayDate DATETIME NULL,
  HolidayGroupId INT NULL,
  HolidayName VARCHAR(255) NULL,
  HolidayType VARCHAR(50) NULL,
  RecordStatus DOUBLE NULL
);

CREATE TABLE JobTitles (
  JobTitleId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Description VARCHAR(500) NULL,
  JobTitleName VARCHAR(50) NULL
);

CREATE TABLE LeaveAllotmentByCategoryId (
  AllotAfterDaysEmployment INT NULL,
  CarryForwardLimit INT NULL,
  CategoryId INT NULL,
  EmploymentCompleted INT NULL,
  IncreaseLeaveBy DOUBLE NULL,
  IsLeaveEncashment INT NULL,
  IsLossOfPay INT NULL,
  LeaveEncashmentMinBalance DOUBLE NULL,
  LeaveTypeId INT NULL,
  YearlyLimit INT NULL
);

CREATE TABLE LeaveTypeHistory (
  LeaveTypeHistoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LeaveTypeDetails VARCHAR(1000) NULL,
  LeaveTypeId INT NULL,
  UpdatedOn DATETIME NULL
);

CREATE TABLE LeaveTypes (
  LeaveTypeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AllotAfterDaysEmployment INT NULL,
  AllotFrom VARCHAR(50) NULL,
  AllotmentType VARCHAR(50) NULL,
  AllotOnMonthDay VARCHAR(50) NULL,
  AvailAfterDaysEmployment INT NULL,
  AvailFrom VARCHAR(50) NULL,
  CarryForwardLimit DOUBLE NULL,
  Description VARCHAR(255) NULL,
  EmploymentCompleted INT NULL,
  Gender VARCHAR(255) NULL,
  GraceDaysEmploymentCompleted INT NULL,
  GraceDaysForConfirmation INT NULL,
  IncreaseLeaveBy DOUBLE NULL,
  IsAllowNegativeBalance INT NULL,
  IsLeaveEncashment INT NULL,
  IsLossOfPay INT NULL,
  IsProrated DOUBLE NULL,
  LastLeaveCreditedOn DATETIME NULL,
  LeaveEncashmentMaxEncash DOUBLE NULL,
  LeaveEncashmentMinBalance DOUBLE NULL,
  LeaveSubCategories VARCHAR(500) NULL,
  LeaveTypeCode VARCHAR(255) NULL,
  LeaveTypeEffFrom VARCHAR(50) NULL,
  LeaveTypeName VARCHAR(255) NULL,
  MaxAllowInstYear INT NULL,
  MaxLeaveAvailPerInst DOUBLE NULL,
  MaxNegativeBalance DECIMAL(10,2) NULL,
  MaxTakePerMonth DECIMAL(10,2) NULL,
  MinGapBwTwoInst INT NULL,
  MinLeaveAvailPerInst DOUBLE NULL,
  RecordStatus INT NULL,
  YearlyLimit DOUBLE NULL
);

CREATE TABLE LMSUserLogin (
  FirstTimeLogin DATETIME NULL,
  LMSPassword VARCHAR(255) NULL,
  UserName VARCHAR(255) NULL,
  LMSLoginURL VARCHAR(255) NULL
);

CREATE TABLE Locations (
  LocationId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AttRegularizeApprovalWorkFlowId INT NULL,
  LeaveApprovalWorkFlowId INT NULL,
  LOCATIONCODE VARCHAR(50) NULL,
  LocationName VARCHAR(50) NULL,
  OdApprovalWorkFlowId INT NULL
);

CREATE TABLE MailDetails (
  DisplayName VARCHAR(255) NULL,
  email VARCHAR(255) NULL,
  EnableSSL INT NULL,
  Port VARCHAR(255) NULL,
  SMTPHost VARCHAR(255) NULL,
  SMTPPassword VARCHAR(255) NULL,
  SMTPUserName VARCHAR(255) NULL
);

CREATE TABLE MasterSettings (
  AbnormalityReport INT NULL,
  AdvanceCategory INT NULL,
  APIKey VARCHAR(50) NULL,
  AppExpiredOn DATETIME NULL,
  AppPhysicalPath VARCHAR(200) NULL,
  AttendanceLockOn INT NULL,
  ATTENDANCEYEARSTARTON VARCHAR(50) NULL, -- text: the attendance engines split it at '-' (CalculateAttendance.2.cs:192)
  AutoBackuppath VARCHAR(255) NULL,
  BackupDays INT NULL,
  CalcAutoShiftAsPer VARCHAR(50) NULL,
  CCMailId VARCHAR(50) NULL,
  CDiffDaySBeginInTime INT NULL,
  ChpredayshiftForNS INT NULL,
  CloudCompanyName VARCHAR(50) NULL,
  CloudURL VARCHAR(50) NULL,
  ClutureTimeZoneId INT NULL,
  CompOffEntryReport INT NULL,
  CompOffprovision INT NULL,
  CustomizeReport INT NULL,
  DailyCustomizeReport1Name VARCHAR(50) NULL,
  DailyCustomizeReport2Name VARCHAR(50) NULL,
  DailyCustomizeReport3Name VARCHAR(50) NULL,
  DefaultGroupByReports VARCHAR(50) NULL,
  Duration_LateBy_EarlyByInMins INT NULL,
  EmpCodePrefix VARCHAR(50) NULL,
  EmployeeAdvance INT NULL,
  EmployeeArrear INT NULL,
  EmployeeBonus INT NULL,
  EmployeeDetailsReport INT NULL,
  EmployeeDocumentRepository VARCHAR(500) NULL,
  EmployeeGratuity INT NULL,
  EmployeeLeaveEncashment INT NULL,
  EmployeeLoan INT NULL,
  EmployeePhotoRepository VARCHAR(500) NULL,
  EmployeeReimbrusment INT NULL,
  EmployeeVOLPF INT NULL,
  ExportToExcel INT NULL,
  FlatFileFormat INT NULL,
  GenerateMemo INT NULL,
  HRReprotPath VARCHAR(50) NULL,
  IsAddUserInDevice INT NULL,
  IsAttShowHeader INT NULL,
  IsAutoBackUp INT NULL,
  IsAutoGenerateEmpCode INT NULL,
  IsAutoShift TINYINT(1) NULL,
  IsBackgroundLeaveRunning INT NULL,
  IsBiometricAttendance INT NULL,
  IsCheckAttRecalculation INT NULL,
  IsDeluserMaAsDeorResi INT NULL,
  IsDeviceCodeSame TINYINT(1) NULL,
  IsFixedShift TINYINT(1) NULL,
  IsGenerateCompanyWise INT NULL,
  IsIncludeManagerInCC INT NULL,
  IsLockAttendance INT NULL,
  IsMasterClient INT NULL,
  IsNewUserInDefault INT NULL,
  IsResignEmpNotPFor INT NULL,
  IsSDNameInPRecords INT NULL,
  IsSendRealTimeMail INT NULL,
  IsShowDailyCustomReport1 INT NULL,
  IsShowDailyCustomReport2 INT NULL,
  IsShowDailyCustomReport3 INT NULL,
  IsShowMonthlyCustomReport1 INT NULL,
  IsShowMonthlyCustomReport2 INT NULL,
  IsShowMonthlyCustomReport3 INT NULL,
  IsSingleAttTable INT NULL,
  IsTheoriticalSalaryHeadsWorking INT NULL,
  IsUploadDBFrmCmd INT NULL,
  IsUsePushDataCollectorService INT NULL,
  LabourWelfarFundProvision INT NULL,
  LastBackupDate DATETIME NULL,
  LastLeaveRunOn DATETIME NULL,
  LeaveCreditDay INT NULL,
  LeaveEntryReport INT NULL,
  LeaveSummaryReport INT NULL,
  Length VARCHAR(50) NULL,
  LiecenceKey VARCHAR(255) NULL,
  MailApprovalURL VARCHAR(200) NULL,
  MemoAbsentSubject VARCHAR(255) NULL,
  MemoAbsentText TEXT NULL,
  MemoAllEmpSubject VARCHAR(250) NULL,
  MemoAllEmpText TEXT NULL,
  MemoEarlySubject VARCHAR(255) NULL,
  MemoEarlyText TEXT NULL,
  MemoHalfDayForLateEarlySubject VARCHAR(255) NULL,
  MemoHalfDayForLateEarlyText TEXT NULL,
  MemoLateEarlySubject VARCHAR(255) NULL,
  MemoLateEarlyText TEXT NULL,
  MemoLateSubject VARCHAR(255) NULL,
  MemoLateText TEXT NULL,
  MemoMissedPunchSubject VARCHAR(255) NULL,
  MemoMissedPunchText TEXT NULL,
  MemoSignature TEXT NULL,
  MinDiffBetweenTwoPunch INT NULL,
  MonthlyCustomizeReport1Name VARCHAR(50) NULL,
  MonthlyCustomizeReport2Name VARCHAR(50) NULL,
  MonthlyCustomizeReport3Name VARCHAR(50) NULL,
  MultiShift INT NULL,
  NotPresentDays INT NULL,
  ODAPPLIEDBEFOREDAYS INT NULL,
  OptionalHolidayType VARCHAR(50) NULL,
  OutDoorEntryReport INT NULL,
  PayrollVersion VARCHAR(50) NULL,
  Prefix VARCHAR(50) NULL,
  ProfessionalTax INT NULL,
  PunchBeginDuration INT NULL,
  PyrollLicenseKey VARCHAR(250) NULL,
  QuarterDayLeaveDuration INT NULL,
  RandomCheckReport INT NULL,
  RestrictedHolidayLimit INT NULL,
  RestrictedHolidayprovision INT NULL,
  RestrictedHolidayReport INT NULL,
  ShiftBeginTime VARCHAR(50) NULL,
  ShiftEndTime VARCHAR(50) NULL,
  ShiftRoster INT NULL,
  SMSprovision INT NULL,
  TrialDate VARCHAR(255) NULL,
  Version VARCHAR(255) NULL,
  WEBURL VARCHAR(50) NULL,
  WeeklyAttendance INT NULL,
  WeeklyOffHolidayPresentReport INT NULL,
  YearlySummaryReport INT NULL,
  IsAlphaNumericEmployeeCode INT NULL
);

CREATE TABLE MessageLogs (
  MessageLogId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DownloadDate DATETIME NULL,
  EmployeeCode VARCHAR(50) NULL,
  IsSuccess INT NULL,
  LogDate VARCHAR(50) NULL,
  MessageText VARCHAR(500) NULL,
  SMSLogMobileNumber VARCHAR(50) NULL,
  Status VARCHAR(500) NULL
);

CREATE TABLE MultiShiftAttendanceLogs (
  MultiShiftAttendanceLogsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Absent TEXT NULL,
  AttendanceDate DATETIME NULL,
  EmployeeId INT NULL,
  Holiday TEXT NULL,
  IsOnCompOff TEXT NULL,
  IsOnLeave TEXT NULL,
  IsOnRestrictedHoliday TEXT NULL,
  IsonSpecialOff TEXT NULL,
  LeaveDuration TEXT NULL,
  LeaveRemarks TEXT NULL,
  LeaveStatus TEXT NULL,
  LeaveType TEXT NULL,
  LeaveTypeId INT NULL,
  MissedInPunch TEXT NULL,
  MissedOutPunch TEXT NULL,
  MultiShift1DetailedStatus TEXT NULL,
  MultiShift1DetailedStatusCode TEXT NULL,
  MultiShift1PunchRecords TEXT NULL,
  MultiShift1Remarks TEXT NULL,
  MultiShift1Status TEXT NULL,
  MultiShift1StatusCode TEXT NULL,
  MultiShift2DetailedStatus TEXT NULL,
  MultiShift2DetailedStatusCode TEXT NULL,
  MultiShift2PunchRecords TEXT NULL,
  MultiShift2Remarks TEXT NULL,
  MultiShift2Status TEXT NULL,
  MultiShift2StatusCode TEXT NULL,
  MultiShift3DetailedStatus TEXT NULL,
  MultiShift3DetailedStatusCode TEXT NULL,
  MultiShift3PunchRecords TEXT NULL,
  MultiShift3Remarks TEXT NULL,
  MultiShift3Status TEXT NULL,
  MultiShift3StatusCode TEXT NULL,
  MultiShift4DetailedStatus TEXT NULL,
  MultiShift4DetailedStatusCode TEXT NULL,
  MultiShift4PunchRecords TEXT NULL,
  MultiShift4Remarks TEXT NULL,
  MultiShift4Status TEXT NULL,
  MultiShift4StatusCode TEXT NULL,
  MultiShift5DetailedStatus TEXT NULL,
  MultiShift5DetailedStatusCode TEXT NULL,
  MultiShift5PunchRecords TEXT NULL,
  MultiShift5Remarks TEXT NULL,
  MultiShift5Status TEXT NULL,
  MultiShift5StatusCode TEXT NULL,
  MultiShift6DetailedStatus TEXT NULL,
  MultiShift6DetailedStatusCode TEXT NULL,
  MultiShift6PunchRecords TEXT NULL,
  MultiShift6Remarks VARCHAR(200) NULL,
  MultiShift6Status VARCHAR(200) NULL,
  MultiShift6StatusCode VARCHAR(200) NULL,
  MultiShift7DetailedStatus VARCHAR(200) NULL,
  MultiShift7DetailedStatusCode VARCHAR(200) NULL,
  MultiShift7PunchRecords VARCHAR(200) NULL,
  MultiShift7Remarks VARCHAR(200) NULL,
  MultiShift7Status VARCHAR(200) NULL,
  MultiShift7StatusCode VARCHAR(200) NULL,
  MultiShift8DetailedStatus VARCHAR(200) NULL,
  MultiShift8DetailedStatusCode VARCHAR(200) NULL,
  MultiShift8PunchRecords VARCHAR(200) NULL,
  MultiShift8Remarks VARCHAR(200) NULL,
  MultiShift8Status VARCHAR(200) NULL,
  MultiShift8StatusCode VARCHAR(200) NULL,
  MultiShift9DetailedStatus VARCHAR(200) NULL,
  MultiShift9DetailedStatusCode VARCHAR(200) NULL,
  MultiShift9PunchRecords VARCHAR(200) NULL,
  MultiShift9Remarks VARCHAR(200) NULL,
  MultiShift9Status VARCHAR(200) NULL,
  MultiShift9StatusCode VARCHAR(200) NULL,
  MultiShiftId1 INT NULL,
  MultiShiftId1Duration VARCHAR(200) NULL,
  MultiShiftId1EarlyBy VARCHAR(200) NULL,
  MultiShiftId1InDeviceId INT NULL,
  MultiShiftId1InTime VARCHAR(200) NULL,
  MultiShiftId1LateBy VARCHAR(200) NULL,
  MultiShiftId1OutDeviceId INT NULL,
  MultiShiftId1OutTime VARCHAR(200) NULL,
  MultiShiftId2 INT NULL,
  MultiShiftId2Duration VARCHAR(200) NULL,
  MultiShiftId2EarlyBy VARCHAR(200) NULL,
  MultiShiftId2InDeviceId INT NULL,
  MultiShiftId2InTime VARCHAR(200) NULL,
  MultiShiftId2LateBy VARCHAR(200) NULL,
  MultiShiftId2OutDeviceId INT NULL,
  MultiShiftId2OutTime VARCHAR(200) NULL,
  MultiShiftId3 INT NULL,
  MultiShiftId3Duration VARCHAR(200) NULL,
  MultiShiftId3EarlyBy VARCHAR(200) NULL,
  MultiShiftId3InDeviceId INT NULL,
  MultiShiftId3InTime VARCHAR(200) NULL,
  MultiShiftId3LateBy VARCHAR(200) NULL,
  MultiShiftId3OutDeviceId INT NULL,
  MultiShiftId3OutTime VARCHAR(200) NULL,
  MultiShiftId4 INT NULL,
  MultiShiftId4Duration VARCHAR(200) NULL,
  MultiShiftId4EarlyBy VARCHAR(200) NULL,
  MultiShiftId4InDeviceId INT NULL,
  MultiShiftId4InTime VARCHAR(200) NULL,
  MultiShiftId4LateBy VARCHAR(200) NULL,
  MultiShiftId4OutDeviceId INT NULL,
  MultiShiftId4OutTime VARCHAR(200) NULL,
  MultiShiftId5 INT NULL,
  MultiShiftId5Duration VARCHAR(200) NULL,
  MultiShiftId5EarlyBy VARCHAR(200) NULL,
  MultiShiftId5InDeviceId INT NULL,
  MultiShiftId5InTime VARCHAR(200) NULL,
  MultiShiftId5LateBy VARCHAR(200) NULL,
  MultiShiftId5OutDeviceId INT NULL,
  MultiShiftId5OutTime VARCHAR(200) NULL,
  MultiShiftId6 INT NULL,
  MultiShiftId6Duration VARCHAR(200) NULL,
  MultiShiftId6EarlyBy VARCHAR(200) NULL,
  MultiShiftId6InDeviceId INT NULL,
  MultiShiftId6InTime VARCHAR(200) NULL,
  MultiShiftId6LateBy VARCHAR(200) NULL,
  MultiShiftId6OutDeviceId INT NULL,
  MultiShiftId6OutTime VARCHAR(200) NULL,
  MultiShiftId7 INT NULL,
  MultiShiftId7Duration VARCHAR(200) NULL,
  MultiShiftId7EarlyBy VARCHAR(200) NULL,
  MultiShiftId7InDeviceId INT NULL,
  MultiShiftId7InTime VARCHAR(200) NULL,
  MultiShiftId7LateBy VARCHAR(200) NULL,
  MultiShiftId7OutDeviceId INT NULL,
  MultiShiftId7OutTime VARCHAR(200) NULL,
  MultiShiftId8 INT NULL,
  MultiShiftId8Duration VARCHAR(200) NULL,
  MultiShiftId8EarlyBy VARCHAR(200) NULL,
  MultiShiftId8InDeviceId INT NULL,
  MultiShiftId8InTime VARCHAR(200) NULL,
  MultiShiftId8LateBy VARCHAR(200) NULL,
  MultiShiftId8OutDeviceId INT NULL,
  MultiShiftId8OutTime VARCHAR(200) NULL,
  MultiShiftId9 INT NULL,
  MultiShiftId9Duration VARCHAR(200) NULL,
  MultiShiftId9EarlyBy VARCHAR(200) NULL,
  MultiShiftId9InDeviceId INT NULL,
  MultiShiftId9InTime VARCHAR(200) NULL,
  MultiShiftId9LateBy VARCHAR(200) NULL,
  MultiShiftId9OutDeviceId INT NULL,
  MultiShiftId9OutTime VARCHAR(200) NULL,
  OverTime VARCHAR(200) NULL,
  OverTimeE VARCHAR(200) NULL,
  Present VARCHAR(200) NULL,
  PunchDevicesName TEXT NULL,
  PunchDirections TEXT NULL,
  PunchRecords TEXT NULL,
  Remarks VARCHAR(200) NULL,
  ReportPunchRecords TEXT NULL,
  SpecialOffDuration VARCHAR(200) NULL,
  SpecialOffRemark VARCHAR(200) NULL,
  SpecialOffType VARCHAR(200) NULL,
  WeeklyOff VARCHAR(200) NULL
);

CREATE TABLE MultiShiftDepartmentShift (
  MultiShiftDepartmentShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DepartmentId INT NULL,
  LastModifiedBy VARCHAR(50) NULL,
  MultiShiftId1 INT NULL,
  MultiShiftId2 INT NULL,
  MultiShiftId3 INT NULL,
  MultiShiftId4 INT NULL,
  MultiShiftId5 INT NULL,
  MultiShiftId6 INT NULL,
  MultiShiftId7 INT NULL,
  MultiShiftId8 INT NULL,
  MultiShiftId9 INT NULL,
  Shiftdate DATETIME NULL
);

CREATE TABLE MultiShiftEmployeeShift (
  MultiShiftEmployeeShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  LastModifiedBy VARCHAR(50) NULL,
  LastModifiedDate DATETIME NULL,
  MultiShiftId1 INT NULL,
  MultiShiftId2 INT NULL,
  MultiShiftId3 INT NULL,
  MultiShiftId4 INT NULL,
  MultiShiftId5 INT NULL,
  MultiShiftId6 INT NULL,
  MultiShiftId7 INT NULL,
  MultiShiftId8 INT NULL,
  MultiShiftId9 INT NULL,
  Shiftdate DATETIME NULL,
  ToDate DATETIME NULL
);

CREATE TABLE MultiShiftGroups (
  MultiShiftGroupId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Description VARCHAR(200) NULL,
  MultiShiftGroupFName VARCHAR(50) NULL,
  MultiShiftGroupSName VARCHAR(50) NULL,
  ShiftIds VARCHAR(200) NULL
);

CREATE TABLE MultiShifts (
  MultiShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GraceTime VARCHAR(50) NULL,
  IsGraceTimeApplicable INT NULL,
  IsPunchBeginDuration INT NULL,
  IsPunchEndDuration INT NULL,
  MultiShiftBeginTime VARCHAR(50) NULL,
  MultiShiftCode VARCHAR(50) NULL,
  MultiShiftDuration INT NULL,
  MultiShiftEndTime VARCHAR(50) NULL,
  MultiShiftGroupId INT NULL,
  MultiShiftName VARCHAR(50) NULL,
  PunchBeginDuration INT NULL,
  PunchEndDuration INT NULL,
  RecordStatus INT NULL
);

CREATE TABLE OveEmpLeavesBalance (
  OveEmpLeavesBalanceId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CreditedCycle DATETIME NULL,
  EmployeeId INT NULL,
  LeaveBalance DOUBLE NULL,
  LeaveTypeId INT NULL,
  Remarks VARCHAR(300) NULL
);

CREATE TABLE ParallelDatabaseExportDetails (
  Authentication VARCHAR(255) NULL,
  DatabaseName VARCHAR(255) NULL,
  DatabasePassword VARCHAR(255) NULL,
  DatabaseServer VARCHAR(255) NULL,
  DatabaseType VARCHAR(255) NULL,
  DeviceFName VARCHAR(255) NULL,
  DeviceIdMappedField VARCHAR(50) NULL,
  DeviceIdPrefixLength INT NULL,
  DeviceIdPrefixText VARCHAR(1) NULL,
  DeviceNameMappedField VARCHAR(50) NULL,
  DownloadDateFormat VARCHAR(255) NULL,
  DownloadDateMappedField VARCHAR(255) NULL,
  EmpCodeFieldName VARCHAR(50) NULL,
  EmpCodePrefixLength INT NULL,
  EmpCodePrefixText VARCHAR(1) NULL,
  EmployeeCodeLength VARCHAR(255) NULL,
  EmployeeCodeMappedField VARCHAR(255) NULL,
  EmployeeCodePrefixText VARCHAR(255) NULL,
  FilePath VARCHAR(255) NULL,
  IsEmpCodePrefixText INT NULL,
  IsEmpCodeUnique INT NULL,
  IsEmpDeviceCodeUnique INT NULL,
  IsEmployeeCodePrefix INT NULL,
  IsLogDateTimeUnique INT NULL,
  IsLogDateUnique INT NULL,
  IsLogTimeUnique INT NULL,
  IsParallelDatabaseExport INT NULL,
  IsRFIDNoWithIssueNoUnique INT NULL,
  IsRFIDUnique INT NULL,
  LogDateFormat VARCHAR(255) NULL,
  LogDateMappedField VARCHAR(255) NULL,
  LogDateTimeFormat VARCHAR(50) NULL,
  LogDateTimeMappedField VARCHAR(50) NULL,
  LogTimeFormat VARCHAR(50) NULL,
  LogTimeMappedField VARCHAR(50) NULL,
  PortNumber VARCHAR(255) NULL,
  PunchDirectionInName VARCHAR(255) NULL,
  PunchDirectionMappedField VARCHAR(255) NULL,
  PunchDirectionOutName VARCHAR(255) NULL,
  ReservedField1MappedField VARCHAR(255) NULL,
  ReservedField1MappedFieldValue VARCHAR(255) NULL,
  ReservedField2MappedField VARCHAR(255) NULL,
  ReservedField2MappedFieldValue VARCHAR(255) NULL,
  ReservedField3MappedField VARCHAR(255) NULL,
  ReservedField3MappedFieldValue VARCHAR(255) NULL,
  RFIDIssueNoMappedField VARCHAR(50) NULL,
  RFIDMappedField VARCHAR(50) NULL,
  RFIDNoWithIssueNoMappedField VARCHAR(50) NULL,
  SerialNumber VARCHAR(255) NULL,
  ServiceName VARCHAR(255) NULL,
  TableNameMappedField VARCHAR(255) NULL,
  UserName VARCHAR(255) NULL,
  VerifyModeMappedField VARCHAR(50) NULL,
  WorkCodeMappedField VARCHAR(255) NULL
);

CREATE TABLE PartnerDetails (
  City VARCHAR(255) NULL,
  LandlineNo VARCHAR(255) NULL,
  MobileNumber VARCHAR(255) NULL,
  PartnerAddress VARCHAR(255) NULL,
  PartnerCompanyName VARCHAR(255) NULL,
  PartnerEmailId VARCHAR(255) NULL,
  PartnerName VARCHAR(255) NULL,
  PartnerWebSite VARCHAR(255) NULL,
  PinCode VARCHAR(255) NULL
);

CREATE TABLE Permissions (
  PermissionId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Permission VARCHAR(255) NULL,
  ParentId INT NULL
);

CREATE TABLE PFZeroPension (
  PFZeroPensionId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EffectiveFrom DATETIME NULL,
  IsShowZeroPensionEmp TINYINT(1) NULL,
  ZeroPensionAge INT NULL
);

CREATE TABLE PreserveEmployeeAttendance (
  PreserveEmployeeAttendanceId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AttendanceDate DATETIME NULL,
  CompanyId INT NULL,
  EmployeeId INT NULL,
  IsApproved DOUBLE NULL,
  Remarks VARCHAR(500) NULL
);

CREATE TABLE ProjectActivity (
  ProjectActivityId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ActivityName VARCHAR(50) NULL,
  Description VARCHAR(500) NULL,
  ProjectId INT NULL
);

CREATE TABLE Projects (
  ProjectId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CustomerId INT NULL,
  Description VARCHAR(500) NULL,
  ProjectAdminId INT NULL,
  ProjectName VARCHAR(50) NULL
);

CREATE TABLE PRoll_ActualEmployeePF_ESI_PT_Deductions (
  CurentMonthEducationCess DECIMAL(12,2) NULL,
  CurentMonthRawTax DECIMAL(12,2) NULL,
  EmprPFContri DECIMAL(12,2) NULL,
  EPF_EPS_DiffContri DECIMAL(12,2) NULL,
  GrossSalaryChallan DECIMAL(12,2) NULL,
  OneTimeTax DOUBLE NULL,
  PTGroupRateId INT NULL,
  SupplementaryEmployeeESIAmount DOUBLE NULL,
  SupplementaryEmployeePFAmount DOUBLE NULL,
  SupplementaryVOLPF DOUBLE NULL
);

CREATE TABLE PRoll_AdditionalDeductions (
  JVID INT NULL
);

CREATE TABLE PRoll_AdditionalEarning (
  IsPaidInSalary TINYINT(1) NULL,
  JVID INT NULL,
  ModeOfPayment VARCHAR(50) NULL
);

CREATE TABLE PRoll_Advance (
  JVId INT NULL
);

CREATE TABLE PRoll_Arrear (
  IsPaidInSalary TINYINT(1) NULL,
  ModeOfPayment VARCHAR(50) NULL
);

CREATE TABLE PRoll_AssetGroup (
  AssetGroupId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AssetGroupName VARCHAR(50) NULL,
  Remarks VARCHAR(500) NULL
);

CREATE TABLE PRoll_AssetItem (
  AssetItemId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AssetTypeId INT NULL,
  Brand VARCHAR(50) NULL,
  "Condition" VARCHAR(50) NULL,
  Cost DECIMAL(12,2) NULL,
  EntryDate DATETIME NULL,
  Manufacture VARCHAR(50) NULL,
  Model VARCHAR(50) NULL,
  PurchaseDate DATETIME NULL,
  Remarks VARCHAR(50) NULL,
  SerialNumber VARCHAR(50) NULL
);

CREATE TABLE PRoll_AssetType (
  AssetTypeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AssetGroupId INT NULL,
  AssetTypeName VARCHAR(50) NULL,
  Remarks VARCHAR(500) NULL
);

CREATE TABLE Proll_CheckBoxList (
  CheckBoxListID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CheckBoxListName VARCHAR(100) NULL,
  IsCarryForward INT NULL,
  IsDone INT NULL
);

CREATE TABLE PRoll_Condition (
  ConditionId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ConditionName VARCHAR(50) NULL
);

CREATE TABLE PRoll_DailyLOPSettings (
  DailyLOPSettingsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CategoryId INT NULL,
  EarlyDuration1DeductionPer DOUBLE NULL,
  EarlyDuration1Max DOUBLE NULL,
  EarlyDuration1Min INT NULL,
  EarlyDuration2DeductionPer DOUBLE NULL,
  EarlyDuration2Max DOUBLE NULL,
  EarlyDuration2Min INT NULL,
  EarlyDuration3DeductionPer DOUBLE NULL,
  EarlyDuration3Max DOUBLE NULL,
  EarlyDuration3Min INT NULL,
  EarlyDuration4DeductionPer DOUBLE NULL,
  EarlyDuration4Max DOUBLE NULL,
  EarlyDuration4Min INT NULL,
  IsDailyLateEarlySettings INT NULL,
  LateDuration1DeductionPer DOUBLE NULL,
  LateDuration1Max DOUBLE NULL,
  LateDuration1Min INT NULL,
  LateDuration2DeductionPer DOUBLE NULL,
  LateDuration2Max DOUBLE NULL,
  LateDuration2Min INT NULL,
  LateDuration3DeductionPer DOUBLE NULL,
  LateDuration3Max DOUBLE NULL,
  LateDuration3Min INT NULL,
  LateDuration4DeductionPer DOUBLE NULL,
  LateDuration4Max DOUBLE NULL,
  LateDuration4Min INT NULL,
  SalaryHeadIds VARCHAR(500) NULL
);

CREATE TABLE Proll_EmpActualDailyTheoriticalDeduction (
  Proll_EmpActualDailyTheoriticalDeductionId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AttendanceDate DATETIME NULL,
  EmployeeId INT NULL,
  SalaryHeadAmount DECIMAL(12,0) NULL,
  SalaryHeadId INT NULL
);

CREATE TABLE PRoll_EmployeeActualPresentDays (
  HourMins VARCHAR(50) NULL,
  TotalLOPLeaveCount DECIMAL(10,2) NULL
);

CREATE TABLE PRoll_EmployeeAdditionalEarnings (
  FormulaId INT NULL,
  FromMonth DATETIME NULL,
  ToMonth DATETIME NULL
);

CREATE TABLE PRoll_EmployeeArrear (
  ArrearPartialDays DECIMAL(10,2) NULL,
  ArrearPartialMonth DATETIME NULL,
  ArrearPayDays DECIMAL(12,2) NULL,
  IsOnDays TINYINT(1) NULL
);

CREATE TABLE PRoll_EmployeeArrearAmount (
  ArrearEarnedMonth DATETIME NULL,
  ArrearMonthEarnedAmount DECIMAL(12,2) NULL,
  ArrearMonthPayDays DECIMAL(12,2) NULL,
  EmployeePFAmount DECIMAL(12,2) NULL,
  EmployeePFGrossAmount DECIMAL(12,2) NULL,
  EmployerPensionFundAmount DECIMAL(12,2) NULL,
  EmployerPFAmount DECIMAL(12,2) NULL,
  EmployerPFGrossAmount DECIMAL(12,2) NULL,
  ReferMonthActualAmount DECIMAL(12,2) NULL,
  ReferMonthTheoActualAmount DECIMAL(12,2) NULL
);

CREATE TABLE PRoll_EmployeeAvailedSec10Exemption (
  EmployeeAvailedSec10Exemption INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  ExemptedAmount DECIMAL(12,2) NULL,
  FinancialYear INT NULL,
  SalaryHeadId INT NULL
);

CREATE TABLE PRoll_EmployeeDailyActualPresentDays (
  EmployeeDailyActualPresentDaysId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AbsentDays DECIMAL(12,0) NULL,
  AttendanceDate DATETIME NULL,
  EmployeeId INT NULL,
  NetEarning DECIMAL(12,0) NULL
);

CREATE TABLE Proll_EmployeeDailyEarnedSalary (
  EmployeeDailyEarnedSalaryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AttendanceDate DATETIME NULL,
  EmployeeId INT NULL,
  SalaryHeadAmount DECIMAL(12,0) NULL,
  SalaryHeadId INT NULL
);

CREATE TABLE Proll_EmployeeDailyStatuory (
  EmployeeDailyStatuoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AttendanceDate DATETIME NULL,
  EmployeeESIAmount DECIMAL(12,0) NULL,
  EmployeeId INT NULL,
  EmployerESI DECIMAL(12,0) NULL,
  ESIGrossAmount DECIMAL(12,0) NULL,
  GrossSalaryChallan DECIMAL(12,0) NULL,
  PFEmployeeAmount DECIMAL(12,0) NULL,
  PFEmployerAmount DECIMAL(12,0) NULL,
  PFPensionFundAmount DECIMAL(12,0) NULL
);

CREATE TABLE Proll_EmployeeDailyTheoriticalDeduction (
  EmployeeDailyTheoriticalDeductionId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EffectiveFrom DATETIME NULL,
  EmployeeId INT NULL,
  SalaryHeadAmount DECIMAL(12,0) NULL,
  SalaryHeadId INT NULL
);

CREATE TABLE Proll_EmployeeDailyTheoriticalSalary (
  EmployeeDailyTheoriticalSalaryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EffectiveFrom DATETIME NULL,
  EmployeeId INT NULL,
  SalaryHeadAmount DECIMAL(12,0) NULL,
  SalaryHeadId INT NULL
);

CREATE TABLE PRoll_EmployeeEarnedFBPMonthWise (
  EmployeeEarnedFBPMonthWiseId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  FBPAmount DECIMAL(10,2) NULL,
  SalaryHeadId INT NULL,
  SalaryMonthYear DATETIME NULL
);

CREATE TABLE PRoll_EmployeeEarnedGrossTheoritical (
  EmployeeFixedEarningSalaryRateDetailsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  SalaryHeadAmount DECIMAL(12,2) NULL,
  SalaryHeadId INT NULL,
  SalaryMonthYear DATETIME NULL
);

CREATE TABLE PRoll_EmployeeExpenseClaim (
  ModeOfPayment VARCHAR(50) NULL
);

CREATE TABLE PRoll_EmployeeFBPMonthly (
  EmployeeFBPMonthlyId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  FinancialYear INT NULL,
  Remarks VARCHAR(500) NULL,
  SalaryHeadId INT NULL,
  YearlyTotalAmount DECIMAL(12,2) NULL,
  YearlyTotalEntitlement DECIMAL(12,2) NULL
);

CREATE TABLE PRoll_EmployeeFBPYearly (
  EmployeeFBPYearlyId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  FinancialYear INT NULL,
  Remarks VARCHAR(500) NULL,
  SalaryHeadId INT NULL,
  YearlyTotalAmount DECIMAL(12,2) NULL,
  YearlyTotalEntitlement DECIMAL(12,2) NULL
);

CREATE TABLE PRoll_EmployeeFinalSettlementDetails (
  EmployeeFinalSettlementDetailsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  SettlementDoneOn DATETIME NULL
);

CREATE TABLE PRoll_EmployeeIncrement (
  IsRejected TINYINT(1) NULL,
  NewCTC DECIMAL(12,2) NULL,
  NewGross DECIMAL(12,2) NULL,
  OldCTC DECIMAL(12,2) NULL,
  OldGross DECIMAL(12,2) NULL
);

CREATE TABLE Proll_EmployeeIndependentEarnings (
  IndependentPayId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Amount DECIMAL(12,2) NULL,
  EmployeeId INT NULL,
  IndependentId INT NULL,
  IndependentType VARCHAR(50) NULL,
  ModeOfPayment VARCHAR(50) NULL,
  PayrollMonth DATETIME NULL
);

CREATE TABLE PRoll_EmployeeITComputation (
  EmployeeITComputationId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Description TEXT NULL,
  EmployeeId INT NULL,
  PayrollMonth DATETIME NULL
);

CREATE TABLE Proll_EmployeeLeaveEncashment (
  LeaveYear INT NULL
);

CREATE TABLE PRoll_EmployeeLetOutHouseProperty (
  EmployeeLetOutHousePropertyId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Address VARCHAR(50) NULL,
  EmployeeId INT NULL,
  FinancialYear INT NULL,
  GrossAnnualValue DECIMAL(12,2) NULL,
  IncomeFromHP DECIMAL(12,2) NULL,
  IsLetOut TINYINT(1) NULL,
  ITDeductionAmount DECIMAL(12,2) NULL,
  LetOutInterest DECIMAL(12,2) NULL,
  MuncipalTaxPaid DECIMAL(12,2) NULL,
  NetAnnualValue DECIMAL(12,2) NULL,
  RepairMaintainceCharge INT NULL
);

CREATE TABLE PRoll_EmployeeLOPReversalAmount (
  EmployeeLOPReversalAmountId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  LOPReversalAmount DECIMAL(12,2) NULL,
  LOPReversalRefMonth DATETIME NULL,
  SalaryHeadId INT NULL
);

CREATE TABLE Proll_EmployeeMonthlyRentPaid (
  EmployeeMonthlyRentPaidId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DeclaredAmount DECIMAL(12,2) NULL,
  EmployeeId INT NULL,
  IsMetro TINYINT(1) NULL,
  RentPaidAmount DECIMAL(12,2) NULL,
  RentPaidMonth DATETIME NULL
);

CREATE TABLE PRoll_EmployeeNetEarnings (
  IndependentGrossTotalAdditionalEarning DECIMAL(12,2) NULL,
  IndependentGrossTotalSalaryHead DECIMAL(12,2) NULL,
  IsHoldSalary TINYINT(1) NULL,
  IsSalaryOnStop TINYINT(1) NULL
);

CREATE TABLE PRoll_EmployeeOtherIncome (
  OtherIncome1Name VARCHAR(50) NULL,
  OtherIncome2Name VARCHAR(50) NULL
);

CREATE TABLE PRoll_EmployeesEarnedGrossCTC (
  EmployeesEarnedGrossCTCId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CTC DECIMAL(12,2) NULL,
  EmployeeId INT NULL,
  GrossSalary DECIMAL(12,2) NULL,
  PayDays DECIMAL(4,2) NULL,
  SalaryMonthYear DATETIME NULL
);

CREATE TABLE PRoll_EmployeeSelfOccupiedHouseProperty (
  EmployeeSelfOccupiedHousePropertyId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  FinancialYear INT NULL,
  InterestPaidDuringYear DECIMAL(12,2) NULL,
  IsLoanSanctionBefore2016 TINYINT(1) NULL,
  LoanSanctionAmount DECIMAL(12,2) NULL,
  PropertyAddress VARCHAR(50) NULL,
  PropertyValueAmount DECIMAL(12,2) NULL,
  TotalEligibleDeduction DECIMAL(12,2) NULL
);

CREATE TABLE PRoll_EmployeeTaxComputation (
  IncomeAfterIPlusJ DECIMAL(12,2) NULL,
  PayrollMonth DATETIME NULL,
  PreviousEmploymentEducationCess DECIMAL(12,2) NULL,
  PreviousEmploymentIncomeTax DECIMAL(12,2) NULL,
  PreviousEmploymentRawTax DECIMAL(12,2) NULL,
  TaxPaidTillDateEduCess DECIMAL(12,2) NULL,
  TotalExemptedAmount DECIMAL(10,2) NULL,
  TotalIncomePreviousEmployment DECIMAL(12,2) NULL,
  TotalPFPreviousEmployment DECIMAL(12,2) NULL,
  TotalPTPreviousEmployment DECIMAL(12,2) NULL,
  TotalTaxRefundableAmount DECIMAL(10,2) NULL
);

CREATE TABLE PRoll_EmployeeTDSExemption (
  DeductibleAmount DECIMAL(12,2) NULL
);

CREATE TABLE PRoll_ExpenseCategory (
  ExpenseCategoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ExpenseName VARCHAR(255) NULL
);

CREATE TABLE PRoll_ExpenseSubCategory (
  ExpenseSubCategoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ExpenseSubCategory VARCHAR(255) NULL
);

CREATE TABLE Proll_HideShowOption (
  HideOptionId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AdditionalDeduction TINYINT(1) NULL,
  AdditionalEarning TINYINT(1) NULL,
  AllDefaultedHeads TINYINT(1) NULL,
  ArrearBreakups TINYINT(1) NULL,
  HRABreakups TINYINT(1) NULL,
  Increment TINYINT(1) NULL,
  SalaryRevisionHistory TINYINT(1) NULL
);

CREATE TABLE PRoll_HoldEmployeesSalary (
  HoldEmployeeSalaryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  HoldPayrollMonth DATETIME NULL,
  HoldRemarks VARCHAR(500) NULL,
  ReleaseMode VARCHAR(50) NULL,
  ReleasePayrollMonth DATETIME NULL,
  ReleaseRemarks VARCHAR(500) NULL
);

CREATE TABLE PRoll_ITSlab (
  Amount_Maxium DOUBLE NULL,
  Amount_Minium DOUBLE NULL,
  DeductionPercentage DOUBLE NULL,
  EffectiveFromFinancialYear DOUBLE NULL,
  Gender VARCHAR(255) NULL,
  MaxAge DOUBLE NULL,
  MinAge DOUBLE NULL
);

CREATE TABLE Proll_journalvoucher (
  JVID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  JVCode VARCHAR(100) NULL,
  JVName VARCHAR(100) NULL
);

CREATE TABLE PRoll_LTABlockYears (
  LTABlockId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BlockFromYear INT NULL,
  BlockToYear INT NULL
);

CREATE TABLE PRoll_MasterCompany (
  AccountHolder VARCHAR(100) NULL,
  AccountNo VARCHAR(100) NULL,
  FBPCheckMonth VARCHAR(50) NULL,
  FBPType VARCHAR(100) NULL,
  GratuityDedutionSalaryHeadId INT NULL,
  GratuitySalaryHeadId INT NULL,
  IFSCCode VARCHAR(100) NULL,
  IsCalculateEarnedGross INT NULL,
  IsCalculateHRAMonthly TINYINT(1) NULL,
  IsConsiderArrearforHRACalc TINYINT(1) NULL,
  isConsiderasmastercoinpayslip INT NULL,
  IsOneTimeTaxapplicable INT NULL,
  Max80EEAmount DECIMAL(12,2) NULL,
  MaxLossOnPropertyAmount DECIMAL(12,2) NULL,
  Panno VARCHAR(50) NULL,
  PayslipName VARCHAR(50) NULL,
  PayslipType VARCHAR(50) NULL,
  Place VARCHAR(250) NULL,
  ResPersonDesignation VARCHAR(250) NULL,
  ResPersonFatherName VARCHAR(250) NULL,
  ResPersonName VARCHAR(250) NULL,
  TaxCalculationMonth VARCHAR(100) NULL
);

CREATE TABLE PRoll_ModeOfPayment (
  ModeOfPayment VARCHAR(255) NULL
);

CREATE TABLE PRoll_Month (
  PayrollMonthId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CompanyId INT NULL,
  IsAttendanceLocked TINYINT(1) NULL,
  LastPayrollProcessOn DATETIME NULL,
  PayrollBeginDate DATETIME NULL,
  PayrollEndDate DATETIME NULL,
  PayrollMonth DATETIME NULL,
  SalaryCalendayDays DECIMAL(5,2) NULL
);

CREATE TABLE Proll_MonthCheckBoxList (
  MonthCheckBoxListId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CheckBoxListID INT NULL,
  IsCarryForward INT NULL,
  PayrollMonth DATETIME NULL
);

CREATE TABLE Proll_MonthlyHRACalculation (
  MonthlyHRACalculationId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ActualHRAReceived DECIMAL(12,2) NULL,
  Basic40Per DECIMAL(12,2) NULL,
  BasicAmount DECIMAL(12,2) NULL,
  EligibleHRAExemption DECIMAL(12,2) NULL,
  EmployeeId INT NULL,
  PayrollMonth DATETIME NULL,
  RentPaidAmount DECIMAL(12,2) NULL,
  RentPaidLess10Basic DECIMAL(12,2) NULL
);

CREATE TABLE PRoll_PF_ESICRates (
  AccNo21MinCharges DOUBLE NULL,
  AccNo21Percentage DOUBLE NULL,
  AccNo22MinCharges DOUBLE NULL,
  AccNo22Percentage DOUBLE NULL,
  AccNo2MinCharges DOUBLE NULL,
  AccNo2Percentage DOUBLE NULL,
  EffectiveFrom DATETIME NULL,
  ESIC_CutOff DOUBLE NULL,
  ESIC_EmployeePercentage DOUBLE NULL,
  ESIC_EmployeerPercentage DOUBLE NULL,
  Gratuity_CutOff DOUBLE NULL,
  GratuityDisbursementFormulaId INT NULL,
  GratuityMinServiceCompleted DOUBLE NULL,
  GratuityPercentage DOUBLE NULL,
  IsApplySpecialCutOff DOUBLE NULL,
  IsRestrictEmployeerShare DOUBLE NULL,
  IsRestrictEmployeeShare DOUBLE NULL,
  LeaveEncashmentFormulaId INT NULL,
  PF_EmployeeCutOff DOUBLE NULL,
  PF_EmployeePercentage DOUBLE NULL,
  PF_Employeer_PensionfundPercentage DOUBLE NULL,
  PF_Employeer_RemainingPercentage DOUBLE NULL,
  SpecialCutOff DOUBLE NULL
);

CREATE TABLE PRoll_PreviousEmploymentIncomes (
  IncomeTax DECIMAL(12,2) NULL
);

CREATE TABLE PRoll_PTGroupRate (
  Gender VARCHAR(50) NULL,
  LastMonth INT NULL,
  LastMonthAmount DOUBLE NULL
);

CREATE TABLE PRoll_ReasonForLeaving (
  ResignationCode VARCHAR(255) NULL,
  ResignationReason VARCHAR(255) NULL
);

CREATE TABLE proll_SalaryHeads (
  SalaryHeadId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DisplayOrderId INT NULL,
  FBPType VARCHAR(100) NULL,
  IsAcceptDeclaration TINYINT(1) NULL,
  IsIncludeInCTCOnly INT NULL,
  IsPaidInSalary TINYINT(1) NULL,
  IsPayInSalaryPayslip DOUBLE NULL,
  IsShowInAnnualEarningOnly INT NULL,
  IsShowInGrossRate TINYINT(1) NULL,
  IsShowInNetEarningOnly TINYINT(1) NULL,
  IsShowInTotalDeduction INT NULL,
  IsShownInPayslip DOUBLE NULL,
  JVID INT NULL,
  ModeOfPayment VARCHAR(50) NULL,
  SalaryHeadName VARCHAR(255) NULL,
  SubCategory VARCHAR(50) NULL
);

CREATE TABLE PRoll_SalaryInncDay (
  SalaryInncDayId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CTCAmount DECIMAL(12,2) NULL,
  EmployeeId INT NULL,
  FromDate DATETIME NULL,
  GrossAmount DECIMAL(12,2) NULL
);

CREATE TABLE Proll_SalaryStructure (
  SalaryStructureId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SalaryStructureName VARCHAR(255) NULL
);

CREATE TABLE PRoll_Sec10ExemptionLimit (
  Sec10ExemptionLimitId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ExemptionLimit INT NULL,
  FinancialYear INT NULL,
  TDSRefId INT NULL
);

CREATE TABLE PRoll_TaxableFBP (
  TaxableFBPId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  SalaryHeadId INT NULL,
  SalaryMonthYear DATETIME NULL
);

CREATE TABLE PRoll_TaxRebate (
  EducationCessPercentage DOUBLE NULL,
  FinancialYear INT NULL,
  RebateAmount DOUBLE NULL,
  RebateMaxTaxableAmount DOUBLE NULL,
  RebateMinTaxableAmount DOUBLE NULL,
  SurchargePercentage DOUBLE NULL
);

CREATE TABLE PRoll_TDSExemption (
  DeductionPercentage DECIMAL(12,2) NULL,
  Description TEXT NULL,
  EffectiveFinancialYear INT NULL,
  ExcelExemptionCategory VARCHAR(200) NULL,
  ExemptionCategory VARCHAR(255) NULL,
  ExemptionName VARCHAR(255) NULL,
  MaxExemptionLimit DOUBLE NULL,
  MaxExemptionOfGross DECIMAL(12,2) NULL,
  SeprateExemptionLimit DECIMAL(15,2) NULL
);

CREATE TABLE PRoll_TDSRef (
  IsDisplayInForm16Gross DOUBLE NULL,
  IsDisplayInFormSec10Exemption DOUBLE NULL,
  IsTaxable DOUBLE NULL,
  TDSRef VARCHAR(255) NULL
);

CREATE TABLE PRoll_WeeklySettings (
  WeeklySettingsId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FifthWeekConsiderWeeklyOffHolidayWork TINYINT(1) NULL,
  FifthWeekLOPDays DECIMAL(12,2) NULL,
  FifthWeekMaxDuration INT NULL,
  FifthWeekMinDuration INT NULL,
  FirstWeekConsiderWeeklyOffHolidayWork TINYINT(1) NULL,
  FirstWeekLOPDays DECIMAL(12,2) NULL,
  FirstWeekMaxDuration INT NULL,
  FirstWeekMinDuration INT NULL,
  FourthWeekConsiderWeeklyOffHolidayWork TINYINT(1) NULL,
  FourthWeekLOPDays DECIMAL(12,2) NULL,
  FourthWeekMaxDuration INT NULL,
  FourthWeekMinDuration INT NULL,
  IsWeekly INT NULL,
  SecondWeekConsiderWeeklyOffHolidayWork TINYINT(1) NULL,
  SecondWeekLOPDays DECIMAL(12,2) NULL,
  SecondWeekMaxDuration INT NULL,
  SecondWeekMinDuration INT NULL,
  ThirdWeekConsiderWeeklyOffHolidayWork TINYINT(1) NULL,
  ThirdWeekLOPDays DECIMAL(12,2) NULL,
  ThirdWeekMaxDuration INT NULL,
  ThirdWeekMinDuration INT NULL
);

CREATE TABLE RoleGroup (
  RoleGroupId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Description VARCHAR(500) NULL,
  RoleGroupName VARCHAR(50) NULL
);

CREATE TABLE RoleGroupEmployees (
  RoleGroupEmployeeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeeId INT NULL,
  RoleGroupId INT NULL
);

CREATE TABLE ShiftGroups (
  ShiftGroupId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Description VARCHAR(1000) NULL,
  ShiftGroupCode VARCHAR(50) NULL,
  ShiftGroupFName VARCHAR(50) NULL,
  ShiftGroupName VARCHAR(50) NULL,
  ShiftGroupSName VARCHAR(50) NULL,
  ShiftIds VARCHAR(250) NULL
);

CREATE TABLE ShiftRoster (
  ShiftRotationMasterId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BeginDay DATETIME NULL,
  EndDay DATETIME NULL,
  FridayShiftId INT NULL,
  MondayShiftId INT NULL,
  SaturdayShiftId INT NULL,
  ShiftId1 INT NULL,
  ShiftId10 INT NULL,
  ShiftId11 INT NULL,
  ShiftId12 INT NULL,
  ShiftId13 INT NULL,
  ShiftId14 INT NULL,
  ShiftId15 INT NULL,
  ShiftId16 INT NULL,
  ShiftId17 INT NULL,
  ShiftId18 INT NULL,
  ShiftId19 INT NULL,
  ShiftId2 INT NULL,
  ShiftId20 INT NULL,
  ShiftId21 INT NULL,
  ShiftId22 INT NULL,
  ShiftId23 INT NULL,
  ShiftId24 INT NULL,
  ShiftId25 INT NULL,
  ShiftId26 INT NULL,
  ShiftId27 INT NULL,
  ShiftId28 INT NULL,
  ShiftId29 INT NULL,
  ShiftId3 INT NULL,
  ShiftId30 INT NULL,
  ShiftId31 INT NULL,
  ShiftId4 INT NULL,
  ShiftId5 INT NULL,
  ShiftId6 INT NULL,
  ShiftId7 INT NULL,
  ShiftId8 INT NULL,
  ShiftId9 INT NULL,
  ShiftRotationMasterName VARCHAR(50) NULL,
  SHIFTROTATIONTYPE VARCHAR(50) NULL,
  SundayShiftId INT NULL,
  ThursdayShiftId INT NULL,
  TuesdayShiftId INT NULL,
  WednesdayShiftId INT NULL,
  WeeklyOff1 INT NULL,
  WeeklyOff1Day VARCHAR(50) NULL,
  WeeklyOff2 INT NULL,
  WeeklyOff2Day VARCHAR(50) NULL,
  WeeklyOff2Occurrence VARCHAR(50) NULL
);

CREATE TABLE ShiftRosterShifts (
  ShiftRosterShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ShiftDate DATETIME NULL,
  ShiftId INT NULL,
  ShiftRotationMasterId INT NULL
);

CREATE TABLE Shifts (
  ShiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BeginTime VARCHAR(50) NULL,
  Break1 TINYINT(1) NULL,
  Break1BeginTime VARCHAR(50) NULL,
  Break1Duration INT NULL,
  Break1EndTime VARCHAR(50) NULL,
  Break1PunchBeginBefore INT NULL,
  Break1PunchEndAfter INT NULL,
  Break2 TINYINT(1) NULL,
  Break2BeginTime VARCHAR(50) NULL,
  Break2Duration INT NULL,
  Break2EndTime VARCHAR(50) NULL,
  BreakPunchBeginBefore INT NULL,
  BreakPunchEndAfter INT NULL,
  EndTime VARCHAR(50) NULL,
  FLEXISHIFTBREAKDURATION INT NULL,
  FLEXISHIFTDURATION INT NULL,
  FLEXISHIFTNEXTDAYENDTIME VARCHAR(50) NULL,
  GraceTime INT NULL,
  HALFDAY2DAYS VARCHAR(50) NULL,
  HalfDayDays VARCHAR(50) NULL,
  HalfDayGraceTime INT NULL,
  HalfDayStartFrom VARCHAR(50) NULL,
  ISFLEXISHIFTENDNEXTDAY INT NULL,
  IsGraceTimeApplicable TINYINT(1) NULL,
  IsMarkHalfDayTime INT NULL,
  IsMarkHalfEarlyBy INT NULL,
  ISPARTIALDAY2APPLICABLE INT NULL,
  IsPartialDayApplicable TINYINT(1) NULL,
  IsPunchBeginDuration TINYINT(1) NULL,
  IsPunchEndDuration TINYINT(1) NULL,
  MarkHalfDayTime VARCHAR(50) NULL,
  MarkHalfEarlyTime VARCHAR(50) NULL,
  MinBreak1Duration INT NULL,
  PartialDay VARCHAR(255) NULL,
  PARTIALDAY2 VARCHAR(50) NULL,
  PartialDayBeginTime VARCHAR(50) NULL,
  PartialDayEndTime VARCHAR(50) NULL,
  PunchBeginDuration INT NULL,
  PunchEndDuration INT NULL,
  RecordStatus DOUBLE NULL,
  ShiftCode VARCHAR(255) NULL,
  ShiftDuration INT NULL,
  ShiftName VARCHAR(255) NULL,
  ShiftScheduleType VARCHAR(50) NULL,
  ShiftType VARCHAR(255) NULL,
  TimeGroupId INT NULL
);

CREATE TABLE SMSSettings (
  AbsentText VARCHAR(1000) NULL,
  AllInOutText VARCHAR(1000) NULL,
  AppStatus VARCHAR(50) NULL,
  EarlyByText VARCHAR(255) NULL,
  FirstInText VARCHAR(1000) NULL,
  IsAllInOutPunches INT NULL,
  IsSMSRequired INT NULL,
  LastOutText VARCHAR(1000) NULL,
  LateByText VARCHAR(255) NULL,
  NoPunchesText VARCHAR(1000) NULL,
  PresentText VARCHAR(1000) NULL,
  SenderId VARCHAR(50) NULL,
  SMSPassword VARCHAR(255) NULL,
  SMSURL VARCHAR(1000) NULL,
  SuccessStatusValue VARCHAR(50) NULL,
  UserName VARCHAR(255) NULL
);

CREATE TABLE SystemUsers (
  UserId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AccessI INT NULL,
  CompanyId INT NULL,
  EmployeeId INT NULL,
  IsAdmin INT NULL,
  LastLogin VARCHAR(50) NULL,
  LoginName VARCHAR(255) NULL,
  LoginPassword VARCHAR(255) NULL,
  RecordStatus DOUBLE NULL,
  RoleName VARCHAR(255) NULL
);

CREATE TABLE TimeSheetHours (
  TimeSheetHoursId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  EmployeesTimeSheetId INT NULL,
  FridayHour INT NULL,
  MondayHour INT NULL,
  ProjectActivityId INT NULL,
  ProjectId INT NULL,
  SaturdayHour INT NULL,
  SundayHour INT NULL,
  ThursdayHour INT NULL,
  TuesdayHour INT NULL,
  WednesdayHour INT NULL
);

CREATE TABLE Training (
  TrainingId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CompanyId INT NULL,
  CoordinatorId INT NULL,
  CourseName VARCHAR(50) NULL,
  DateSchedule DATETIME NULL,
  Description VARCHAR(500) NULL,
  Location VARCHAR(50) NULL,
  Status VARCHAR(50) NULL,
  TrainingTime VARCHAR(50) NULL
);

CREATE TABLE UserCompanies (
  CompanyId INT NULL,
  UserId INT NULL
);

CREATE TABLE UserPermissions (
  PermissionId INT NULL,
  UserId INT NULL
);

CREATE TABLE UsersFP (
  UsersFPId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BioType VARCHAR(50) NULL,
  BioVersion VARCHAR(50) NULL,
  DeviceId INT NULL,
  EmployeeCodeInDevice VARCHAR(255) NULL,
  FID INT NULL,
  FingerPrint TEXT NULL,
  Size VARCHAR(50) NULL
);

CREATE TABLE Vacancies (
  VacancyId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Description VARCHAR(500) NULL,
  HiringManagerId INT NULL,
  IsActive INT NULL,
  JobTitleId INT NULL,
  NumberOfPosition INT NULL,
  VacancyName VARCHAR(50) NULL
);

CREATE TABLE VisibleInvisibleOpESS (
  ScreenName VARCHAR(255) NULL,
  IsVisible DOUBLE NULL
);

CREATE TABLE WebSMSSettings (
  AbsentCurrentStatus VARCHAR(50) NULL,
  AbsentScheduleTime VARCHAR(50) NULL,
  AbsenttLastRun VARCHAR(50) NULL,
  AllInOutLastRun VARCHAR(50) NULL,
  AllInOutStatus VARCHAR(50) NULL,
  IsAbsent INT NULL,
  IsAllInOut INT NULL,
  IsPresent INT NULL,
  PresentCurrentStatus VARCHAR(50) NULL,
  PresentLastRun VARCHAR(50) NULL,
  PresentScheduleTime VARCHAR(50) NULL
);

-- ===================== rows the code assumes exist =====================
-- MultiShifts 1..3 are reserved (lists skip MultiShiftId>3): No Shift, Weekly Off, Holiday (LoginManagement.3.cs)
Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('No Shift','NS','00:00','00:00','0','1','0','0','0','0','0','0');
Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Weekly Off','WO','00:00','00:00','0','1','0','0','0','0','0','0');
Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Holiday','H','00:00','00:00','0','1','0','0','0','0','0','0');

-- DeviceOperationLogTypes, codes 0..32, as the code seeds them (LoginManagement.13.cs)
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(0,'Power On');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(1,'Power Off');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(2,'The Authentication is Failed');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(3,'Alarm');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(4,'Enter into the Main Menu');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(5,'Change The Setting');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(6,'Enroll a FingerPrint');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(7,'Enroll a Password');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(8,'Enroll a HID Card');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(9,'Delete a User');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(10,'Delete a FingerPrint');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(11,'Delete a Password');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(12,'Delete a RFID Card');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(13,'Clear the Data');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(14,'Create a MF Card');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(15,'Enroll a MF Card');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(16,'Register  a MF Card');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(17,'Delete The Registration of MF Card');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(18,'Clear the MF Cards Content');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(19,'Move The Enroll Data into Card');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(20,'Coyp The Data in The Card to The Machine');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(21,'Set The Time');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(22,'Factory Setting');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(23,'Delete The In And Out Record');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(24,'Clear The Administrator Privilege');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(25,'Modify The Setting of Access Control Group');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(26,'Modify The Setting Of User Access Control');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(27,'Modify The Time Field Of Access Control');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(28,'Modify The Setting Of Unclock Combination');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(29,'Unclock');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(30,'Enroll a User');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(31,'Change The Finger Prints Attribute');
insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(32,'Duress Alarm');

-- EmploymentStatus (LoginManagement.7.cs)
Insert Into EmploymentStatus(Status) values('Working');
Insert Into EmploymentStatus(Status) values('Resigned');

-- CustomizeStatusCode (LoginManagement.7.cs)
Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('P','P');
Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('HP','HP');
Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('WOP','WOP');
Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('A','A');
Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('COFF','COFF');
Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('RH','RH');

-- CustomizeReport, single row (LoginManagement.2.cs)
Insert Into CustomizeReport(Group1,Group2,Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31) values('AttendanceDate','DepartmentSName','false$AttendanceDate$Attendance Date','false$EmployeeCode$Employee Code','false$EmployeeName$Employee Name','false$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','false$ShiftCode$Shift Code','false$BeginTime$Begin Time','false$EndTime$End Time','false$InTime$In Time','false$OutTime$Out Time','false$Duration$Duration','false$LateBy$LateBy','false$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','false$OverTime$Over Time','false$Status$Status','false$StatusCode$StatusCode');

-- ExcelAttendanceLogs_Report, single row (LoginManagement.4.cs, inserted into the table later renamed to this name)
Insert Into ExcelAttendanceLogs_Report(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31,Field32,Field33) values('false$SerialNumber$Sl No','True$AttendanceDate$Attendance Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','True$ShiftCode$Shift Code','True$BeginTime$Begin Time','True$EndTime$End Time','True$InTime$In Time','True$OutTime$Out Time','True$Duration$Duration','True$LateBy$LateBy','True$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','True$OverTime$Over Time','True$AttStatus$Att Status','True$StatusCode$Status Code','false$EarlyIN$Early IN');

-- ExcelDeviceLogs_Report, single row (LoginManagement.4.cs, likewise)
Insert Into ExcelDeviceLogs_Report(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9) values('True$SerialNumber$Sl No','True$DownloadDate$Download Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DeviceSName$Device','True$LogDate$LogDate','True$AttDirection$AttDirection','false$WorkCode$WorkCode','false$VerificationMode$VerificationMode');

-- ExcludeSMSDays, single row (LoginManagement.5.cs)
insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'');

-- CustomizeFormatSettings, single row (LoginManagement.5.cs)
insert into CustomizeFormatSettings(IsEtimeTrackLiteFormat, DataField1, DataField2, DataField3, DataField4, DataField5, DataField6, DataField7, DataField8, DataField9, DataField1Header, DataField2Header, DataField3Header, DataField4Header, DataField5Header, DataField6Header, DataField7Header, DataField8Header, DataField9Header, DataField1Format, DataField2Format, DataField3Format, DataField4Format, DataField5Format, DataField6Format, DataField7Format, DataField8Format, DataField9Format, DataField1PrefixText, DataField2PrefixText, DataField3PrefixText, DataField4PrefixText, DataField5PrefixText, DataField6PrefixText, DataField7PrefixText, DataField8PrefixText, DataField9PrefixText, InText, OutText, BreakInText, BreakOutText, ShowHeader,FileNameFormat,IsPrefix,PrefixText,FileExtension,FieldSeparator)values(0,'EmployeeCode','LogDate','LogDate','Direction','None','None','None','None','None','EmployeeCode','LogDate','Direction','None','None','None','None','None','None','8','yyyyMMdd','HH:mm:ss','0','0','0','0','0','0','','','','','','','','','',',,P10',',,P20','2','3',1,'yyyyMMdd',0,'e','csv','Tab');

-- DataCollectorService, single row (LoginManagement.14.cs)
INSERT INTO DataCollectorService(IsExportLogs, IsCollectDeviceLogs, DeviceLogsScheduledTime, DeviceLogsLastRun, DeviceLogsInterval, ExportDevicelogsPath, IsFTPUpload, FTPDeviceLogsPath, FTPAttendanceLogsPath, IsProxyEnable, FTPProxyServer, FTPProxyPort, FTPUserName, FileNameFormat, IsPrefix, PrefixText, FileExtension, FieldSeparator, CreateFileLastDownload, CheckedDeviceIds, IsDownloadOnCloud, IsCaptureLogs, CheckMisedLogsDays, SyncEmployeeBio, SyncEmpInterval, SyncEmpBioLastRun, StartFromLastRunForAttLogs, SendSMSIsFirstIn, SendSMSFirstInScheduledTime, SendSMSForFirstInLastRun, SendSMSIsLastOut, SendSMSLastOutScheduledTime, SendSMSForLastOutLastRun, SendSMSIsNoPunches, SendSMSNoPunchScheduledTime, SendSMSForNoPunchLastRun, SendSMSAllInOut, SendSMSInterval, SendSMSForAllInOutLastRun, SendMailLateEarly, SendMailLateEarlySchTime, SendMailLateEarlyLastRun, SendMailAbsent, SendMailAbsentSchTime, SendMailAbsentLastRun, IsClearAfterDownload, SendAttendanceLogs, SendAttLogLastRun, SendAttLogSchedule, AttFieldSeparator, AttFileNameFormat, AttIsPrefix, AttPrefixText, AttFileExtension, ExportAttlogsPath, FTPPassword, IsResetCommand, ResetCommandLastRun, ResetCommandScheduleTime, SendSMSLateLastRun, SendSMSLateByScheduledTime, SendSMSIsLateBy) Values ( 0, 0, '00:00', '2017-07-01', '180', '', 0, '', '', 0, '', '', '', '', 0, '', '', 'None', 0, '', 0, 0, 3, NULL, NULL, NULL, 0, 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', '06:00', 'None', '', 0, '', '', '', '', 0, '2017-07-01','00:00' , '2017-07-01', '00:00', 0);

-- Devices 1..5 are reserved: the attendance calculation writes them as the in/out device of rows that come
-- from no punch (1 leave entry, 2 out-door entry "OD", 3 system entry without punch, 4 system-made out punch
-- "(SE)", 5 manual entry "ME"); lists and the licence count skip DeviceId<=5.
INSERT INTO Devices(DeviceId,DeviceFName,DeviceSName,DeviceDirection,SerialNumber,DeviceType,DeviceInfo,MasterDeviceId,CompanyId,DownloadedLogCount,IsRealTime,IsFaceDevice,LastLogDownloadDate) VALUES
(1,'Leave Entry','LE','In/Out','LE','Attendance','',0,0,0,0,0,'1900-01-01'),
(2,'Out Door Entry','OD','In/Out','OD','Attendance','',0,0,0,0,0,'1900-01-01'),
(3,'System Entry','SYS','In/Out','SYS','Attendance','',0,0,0,0,0,'1900-01-01'),
(4,'System Entry Out','SE','In/Out','SE','Attendance','',0,0,0,0,0,'1900-01-01'),
(5,'Manual Entry','ME','In/Out','ME','Attendance','',0,0,0,0,0,'1900-01-01');
-- Device 0 is the in/out device of a day without the punch (an absent day's row, the missing out punch): the
-- attendance reports' view (vw_AttCalculation_AttendanceLogs) joins every row's InDeviceId and OutDeviceId to Devices.
SET SESSION sql_mode='MSSQL,NO_BACKSLASH_ESCAPES,NO_AUTO_VALUE_ON_ZERO';
INSERT INTO Devices(DeviceId,DeviceFName,DeviceSName,DeviceDirection,SerialNumber,DeviceType,DeviceInfo,MasterDeviceId,CompanyId,DownloadedLogCount,IsRealTime,IsFaceDevice,LastLogDownloadDate) VALUES
(0,'No Device','','In/Out','','Attendance','',0,0,0,0,0,'1900-01-01');
SET SESSION sql_mode='MSSQL,NO_BACKSLASH_ESCAPES';

-- Shifts 1..4 are reserved (lists skip ShiftId>4 / not in(2,3,4)): 1 weekly off, 2 the fixed shift of
-- MasterSettings, 3 comp-off / out-door day, 4 holiday (CalculateAttendance.5/6/10.cs).
INSERT INTO Shifts(ShiftId,ShiftName,ShiftCode,ShiftType,BeginTime,EndTime,ShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration,Break1,Break2,IsPartialDayApplicable,ShiftScheduleType,FlexiShiftDuration,FlexiShiftBreakDuration,IsMarkHalfDayTime,HalfDayDays,MarkHalfDayTime,IsFlexiShiftEndNextDay,FlexiShiftNextDayEndTime,IsPartialDay2Applicable,PartialDay2,HalfDay2Days,HalfDayStartFrom,HalfDayGraceTime) VALUES
(1,'Weekly Off','WO','Day','00:00','00:00',0,1,0,0,0,0,0,0,0,0,0,'Static',0,0,0,'','00:00',0,'00:00',0,'','','14:30',0),
(2,'Fixed Shift','FS','Day','09:00','18:00',540,1,0,0,0,0,0,0,0,0,0,'Static',0,0,0,'','00:00',0,'00:00',0,'','','14:30',0),
(3,'Comp Off','CO','Day','00:00','00:00',0,1,0,0,0,0,0,0,0,0,0,'Static',0,0,0,'','00:00',0,'00:00',0,'','','14:30',0),
(4,'Holiday','HO','Day','00:00','00:00',0,1,0,0,0,0,0,0,0,0,0,'Static',0,0,0,'','00:00',0,'00:00',0,'','','14:30',0);

-- LeaveTypes 1 and 2 are reserved: 1 restricted holiday, 2 comp off (CalculateAttendance.5.cs; lists skip LeaveTypeId>2).
INSERT INTO LeaveTypes(LeaveTypeId,LeaveTypeName,LeaveTypeCode,Description,RecordStatus,IsAllowNegativeBalance,IsProrated,MaxNegativeBalance,YearlyLimit,CarryForwardLimit,IsLossOfPay,IsLeaveEncashment) VALUES
(1,'Restricted Holiday','RH','Restricted Holiday',1,0,0,0,0,0,0,0),
(2,'Comp Off','COFF','Compensatory Off',1,0,0,0,0,0,0,0);
-- The allotment settings the upgrade step writes to every leave type (LoginManagement.7.cs:318): the leave-balance
-- code of a new employee (DeviceManagement.AddDeviceLogs) reads LeaveTypeEffFrom and LastLeaveCreditedOn as dates.
UPDATE LeaveTypes SET AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0,AllotFrom='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=MAKEDATE(YEAR(CURDATE()),1),LeaveTypeEffFrom='2015-01-01',GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0;
-- Both reserved leave types are made for all genders (LoginManagement.cs:344/349).
UPDATE LeaveTypes SET Gender='All';

-- MasterSettings: the single row; numeric settings start at 0, then the values the code sets
INSERT INTO MasterSettings(AbnormalityReport,AdvanceCategory,AttendanceLockOn,BackupDays,CDiffDaySBeginInTime,ChpredayshiftForNS,ClutureTimeZoneId,CompOffEntryReport,CompOffprovision,CustomizeReport,Duration_LateBy_EarlyByInMins,EmployeeAdvance,EmployeeArrear,EmployeeBonus,EmployeeDetailsReport,EmployeeGratuity,EmployeeLeaveEncashment,EmployeeLoan,EmployeeReimbrusment,EmployeeVOLPF,ExportToExcel,FlatFileFormat,GenerateMemo,IsAddUserInDevice,IsAttShowHeader,IsAutoBackUp,IsAutoGenerateEmpCode,IsAutoShift,IsBackgroundLeaveRunning,IsBiometricAttendance,IsCheckAttRecalculation,IsDeluserMaAsDeorResi,IsDeviceCodeSame,IsFixedShift,IsGenerateCompanyWise,IsIncludeManagerInCC,IsLockAttendance,IsMasterClient,IsNewUserInDefault,IsResignEmpNotPFor,IsSDNameInPRecords,IsSendRealTimeMail,IsShowDailyCustomReport1,IsShowDailyCustomReport2,IsShowDailyCustomReport3,IsShowMonthlyCustomReport1,IsShowMonthlyCustomReport2,IsShowMonthlyCustomReport3,IsSingleAttTable,IsTheoriticalSalaryHeadsWorking,IsUploadDBFrmCmd,IsUsePushDataCollectorService,LabourWelfarFundProvision,LeaveCreditDay,LeaveEntryReport,LeaveSummaryReport,MinDiffBetweenTwoPunch,MultiShift,NotPresentDays,ODAPPLIEDBEFOREDAYS,OutDoorEntryReport,ProfessionalTax,PunchBeginDuration,QuarterDayLeaveDuration,RandomCheckReport,RestrictedHolidayLimit,RestrictedHolidayprovision,RestrictedHolidayReport,ShiftRoster,SMSprovision,WeeklyAttendance,WeeklyOffHolidayPresentReport,YearlySummaryReport,IsAlphaNumericEmployeeCode) VALUES(0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0);

-- SMSSettings: the single row; numeric settings start at 0, then the values the code sets; the
-- gateway is an HTTP GET on this machine (the service fills the $$...$$ tokens, "##" becomes "&")
INSERT INTO SMSSettings(IsAllInOutPunches,IsSMSRequired,SMSURL) VALUES(0,0,'http://127.0.0.1:18090/send?user=$$UserName$$##pass=$$Password$$##from=$$SenderId$$##to=$$MobileNumber$$##text=$$MessageText$$');

-- MailDetails: the single row; numeric settings start at 0, then the values the code sets; the
-- SMTP server is on this machine
INSERT INTO MailDetails(EnableSSL,SMTPHost,Port) VALUES(0,'127.0.0.1','2525');

-- DeviceSettings: the single row; numeric settings start at 0, then the values the code sets
INSERT INTO DeviceSettings(DownloadInterval,IsAutoClearLogs,IsAutoDownLoading,IsDownLoadingFromBegining,IsParallelDatabaseDownload) VALUES(0,0,0,0,0);

-- PartnerDetails: the single row; numeric settings start at 0, then the values the code sets
INSERT INTO PartnerDetails() VALUES();

-- LMSUserLogin: the single row that SaveLMSLogin and SaveLMSFirsttimeLogin update
INSERT INTO LMSUserLogin() VALUES();

-- PRoll_WeeklySettings: the single row GetWeeklySettingsDetails reads and UpdateSettings updates (its columns are NOT NULL in the code's DDL)
INSERT INTO PRoll_WeeklySettings(IsWeekly,FirstWeekMinDuration,FirstWeekMaxDuration,FirstWeekLOPDays,SecondWeekMinDuration,SecondWeekMaxDuration,SecondWeekLOPDays,ThirdWeekMinDuration,ThirdWeekMaxDuration,ThirdWeekLOPDays,FourthWeekMinDuration,FourthWeekMaxDuration,FourthWeekLOPDays,FifthWeekMinDuration,FifthWeekMaxDuration,FifthWeekLOPDays,FirstWeekConsiderWeeklyOffHolidayWork,SecondWeekConsiderWeeklyOffHolidayWork,ThirdWeekConsiderWeeklyOffHolidayWork,FourthWeekConsiderWeeklyOffHolidayWork,FifthWeekConsiderWeeklyOffHolidayWork) VALUES(0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0);

-- MasterSettings: the values the upgrade steps write into the row, in their order (LoginManagement*.cs),
-- then the version string the steps compare (the 8.6 step is the last), the trial column's initial constant
-- that LoginManagement.15.cs replaces on first use, no licence key, and the fixed shift times.
UPDATE MasterSettings SET WeeklyAttendance=0,YearlySummaryReport=0,LeaveEntryReport=0,RestrictedHolidayReport=0,CompOffEntryReport=0,WeeklyOffHolidayPresentReport=0,OutDoorEntryReport=0,LeaveSummaryReport=0,GenerateMemo=0,RandomCheckReport=0,FlatFileFormat=0,AbnormalityReport=0,EmployeeDetailsReport=0,CustomizeReport=0,ExportToExcel=0;
UPDATE MasterSettings SET SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0;
UPDATE MasterSettings SET MemoAllEmpSubject='',MemoAllEmpText='';
UPDATE MasterSettings SET QuarterDayLeaveDuration=120,DefaultGroupByReports='Department Wise';
UPDATE MasterSettings SET ODAppliedBeforeDays=365,AttendanceLockOn=1,QuarterDayLeaveDuration=420;
UPDATE MasterSettings SET IsSendRealTimeMail=1,IsShowDailyCustomReport1=0,IsShowDailyCustomReport2=0,IsShowDailyCustomReport3=0,IsShowMonthlyCustomReport1=0,IsShowMonthlyCustomReport2=0,IsShowMonthlyCustomReport3=0,DailyCustomizeReport1Name='DailyCustomizeReport1',DailyCustomizeReport2Name='DailyCustomizeReport2',DailyCustomizeReport3Name='DailyCustomizeReport3',MonthlyCustomizeReport1Name='MonthlyCustomizeReport1',MonthlyCustomizeReport2Name='MonthlyCustomizeReport2',MonthlyCustomizeReport3Name='MonthlyCustomizeReport3';
UPDATE MasterSettings SET AttendanceYearStartOn='2024-01-01';
UPDATE MasterSettings SET IsNewUserInDefault=1,IsAddUserInDevice=0,IsDeluserMaAsDeorResi=0;
UPDATE MasterSettings SET OptionalHolidayType='RestrictedHoliday',CalcAutoShiftAsPer='ShiftBeginTime',CDiffDaySBeginInTime=0;
UPDATE MasterSettings SET IsAttShowHeader=1,IsBackgroundLeaveRunning=0,IsLockAttendance=0,LastLeaveRunOn='1900-01-01';
UPDATE MasterSettings SET IsBiometricAttendance=1,WEBURL='http://localhost:81';
UPDATE MasterSettings SET IsSingleAttTable=0;
UPDATE MasterSettings SET Version='Pelvalio Smart Office Suite 8.6',TrialDate='Haxs4CNuKCY=',LiecenceKey='',PyrollLicenseKey='';
UPDATE MasterSettings SET ShiftBeginTime='09:00',ShiftEndTime='18:00',EmployeePhotoRepository='',EmployeeDocumentRepository='';

-- ParallelDatabaseExportDetails, single row, and the values later steps write (LoginManagement.cs, .5/.6/.7.cs)
insert into ParallelDatabaseExportDetails(IsParallelDatabaseExport,DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,ServiceName,PortNumber,FilePath) values(0,'SQL Server','Windows Autentication','LocalHost','','pelvalio','pelvalio','XE','1521','');
Update ParallelDatabaseExportDetails set DeviceIdPrefixLength=1, DeviceIdPrefixText='';
Update ParallelDatabaseExportDetails set RFIDNoWithIssueNoMappedField='',RFIDIssueNoMappedField='';
Update ParallelDatabaseExportDetails set EmpCodeFieldName='',IsEmpCodePrefixText=0,EmpCodePrefixLength=1, EmpCodePrefixText='';
Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=0,IsEmpCodeUnique=0,IsLogDateUnique=0,IsLogTimeUnique=0,IsLogDateTimeUnique=0,IsRFIDUnique=0;
Update ParallelDatabaseExportDetails set IsRFIDNoWithIssueNoUnique=0;

-- FetchControllerLogs, single row (LoginManagement.10.cs, .13.cs)
insert into FetchControllerLogs(DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,PortNumber) values('SQL Server','Windows Autentication','LocalHost','SmartOffice','','DB_PASSWORD_PLACEHOLDER','1521');
Update FetchControllerLogs set acc_monitor_log ='acc_transaction',[time] ='event_time',state ='reader_state',event_point_name ='event_point_name',pin ='pin',IsFetchContLogs=0;
Update FetchControllerLogs set event_name ='event_name',event_nameExcluded='';

-- WebSMSSettings, single row (LoginManagement.5.cs)
Insert into WebSMSSettings(IsAllInOut,AllInOutStatus,AllInOutLastRun,IsPresent,PresentScheduleTime,PresentCurrentStatus,PresentLastRun,IsAbsent,AbsentScheduleTime,AbsentCurrentStatus,AbsenttLastRun) values(0,'Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00');

-- VisibleInvisibleOpESS (LoginManagement.14.cs)
insert into VisibleInvisibleOpESS(ScreenName,IsVisible) Values( 'AttendanceOverride',1);
insert into VisibleInvisibleOpESS select 'EmpLeaveEncash',1;
insert into VisibleInvisibleOpESS select 'ColleaguesOnLeave',1;

-- SMSSettings, single row with no insert path in the code: SMS off, the gateway address inserted above,
-- empty texts, AppStatus as LoginManagement.6.cs sets it.
UPDATE SMSSettings SET FirstInText='',LastOutText='',AllInOutText='',NoPunchesText='',PresentText='',AbsentText='',LateByText='',EarlyByText='',UserName='',SMSPassword='',SenderId='',SuccessStatusValue='',AppStatus='0';

-- MailDetails, single row with no insert path: the SMTP server inserted above, no account.
UPDATE MailDetails SET email='',SMTPUserName='',SMTPPassword='',DisplayName='';

-- DeviceSettings and PartnerDetails: single rows that the code reads and updates but never inserts.
UPDATE DeviceSettings SET CheckedDeviceIds='';
UPDATE PartnerDetails SET PartnerName='',PartnerEmailId='',PartnerAddress='',PartnerWebSite='',LandlineNo='',PartnerCompanyName='',MobileNumber='',City='',PinCode='';

-- CustomizeFormatSettings: the layout a later step resets it to (LoginManagement.6.cs)
Update CustomizeFormatSettings set IsEtimeTrackLiteFormat=1,DataField1='EmployeeCode',DataField2='LogDate',DataField3='Direction',DataField4='None',DataField5='None',DataField6='None',DataField7='None',DataField8='None',DataField9='None',DataField1Header='EmployeeCode',DataField2Header='LogDate',DataField3Header='Direction',DataField4Header='None',DataField5Header='None',DataField6Header='None',DataField7Header='None',DataField8Header='',DataField9Header='None',DataField1Format='0',DataField2Format='dd-MM-yyyy HH:mm:ss',DataField3Format='in',DataField4Format='0',DataField5Format='0',DataField6Format='0',DataField7Format='0',DataField8Format='0',DataField9Format='0',InText='in',OutText='out',FieldSeparator='Comma';

-- ExcelAttendanceLogs_Report: the fields later steps add (LoginManagement.7.cs)
Update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No',Field36='True$PANNo$PAN No',Field37='True$VoterIdNo$Voter IdNo',Field38='';
Update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code';

-- ExcelDeviceLogs_Report: the fields a later step adds (LoginManagement.4.cs)
Update ExcelDeviceLogs_Report set Field10='False$LogDate$LogDateTime',Field11='False$LogDate$LogTime';

-- ExcelDeviceLogs_Report: the '$$' suffix LoginManagement.4.cs:367 appends to Field1..Field10 (written with || for MariaDB).
UPDATE ExcelDeviceLogs_Report SET Field1=Field1||'$$',Field2=Field2||'$$',Field3=Field3||'$$',Field4=Field4||'$$',Field5=Field5||'$$',Field6=Field6||'$$',Field7=Field7||'$$',Field8=Field8||'$$',Field9=Field9||'$$',Field10=Field10||'$$';


-- SystemUsers: one administrator for the web sign-in (web/SignIn.aspx): login admin, password admin123,
-- stored as CommonFunction.Encrypt("admin123"), as UserManagement stores passwords.
INSERT INTO SystemUsers (LoginName, LoginPassword, RoleName, IsAdmin, RecordStatus, LastLogin) VALUES ('admin', 'N0Ol56K3sWBeD64jtMaziw==', 'Administrator', 1, 1, '');
