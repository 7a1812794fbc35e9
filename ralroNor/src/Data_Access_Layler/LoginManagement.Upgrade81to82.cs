/*
 * Upgrades an existing database's schema and seed data in place when the stored version string
 * reads 8.1 or 8.2, then stamps the 8.4 version string. One private method reads
 * MasterSettings.Version and picks a statement list by DatabaseGlobal.DatabaseType: "MS Access",
 * "SQL Server", or "oracle" compared case-insensitively. It sends each DDL or DML text through the
 * inherited eTime_ExecuteNonQuery helper, one statement at a time. Statements are grouped into try
 * blocks with empty catches, so a failure such as a column that already exists skips only the rest
 * of its own block and the upgrade moves on. The version write at the end is what keeps a later
 * call from repeating the work.
 */
using System;
using System.Data.Sql;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using eTimeMate;
using ralroNor.ClassObj;
using HKEY = Microsoft.Win32.RegistryKey;


namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {

        /// <summary>
        /// Returns an empty string on every path. Its real effects are the changed database and
        /// objMasterDetail.Version, which change only when the stored version matched. Every
        /// statement goes through the inherited eTime_ExecuteScalar and eTime_ExecuteNonQuery
        /// helpers, so the target database is whichever one those helpers are bound to. The method
        /// keeps no state of its own between calls: the only thing that tells a second call the
        /// work is done is the Version value written at the end.
        /// </summary>
        private string OfficueSuite81to82(ref MasterDetail objMasterDetail)
        {
            // One string variable is reused for every statement in the method. Each assignment
            // replaces the previous text before the matching execute call, so the pairing of
            // assignment and call must stay intact when statements are added or moved.
            string sqlQuery = string.Empty;
            string currentVersion = "";
            // The single stored version value decides whether any upgrade step runs at all.
            sqlQuery = "Select Version from MasterSettings";

            // This read sits outside every try block, so an exception from the helper or from
            // ToString leaves the method before anything is logged or changed.
            currentVersion = eTime_ExecuteScalar(sqlQuery).ToString();

            // Writes a start marker that includes the version just read. When the version does not
            // match, this is the only log line the method produces, because the end marker is
            // written inside the matching branch.
            writeErrorLogFile("Begin version OfficueSuite81to82 and Current version - " + currentVersion);
                                    
            // string.Equals(string) is an ordinal, case-sensitive comparison, so a value that
            // differs only in case or carries a trailing space matches neither literal. The method
            // then returns an empty string with the schema untouched. A database already stamped
            // 8.2 takes the same path as 8.1, so every statement is attempted again, and ALTERs
            // for columns that already exist simply throw into their catches.
            if (currentVersion.Equals("Pelvalio Smart Office Suite 8.1") ||
                    currentVersion.Equals("Pelvalio Smart Office Suite 8.2"))
            {
                // This is an exact, case-sensitive match on "MS Access". The statements in this
                // branch use Jet SQL forms such as AUTOINCREMENT, Text(n), Number, Memo and YesNo,
                // which is why the SQL Server and Oracle branches below carry their own copies of
                // most of these changes.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // All blocks in this branch share one rule: statements inside a try run in
                    // order, and the first one that throws skips the rest of that block. Here, if
                    // EmployeesDelegate already exists, the CREATE throws, and ClutureTimeZoneId
                    // is neither added nor zeroed by this block.
                    try
                    {
                        // AUTOINCREMENT makes Jet number EmployeeDelegateId itself, starting at 1
                        // for a new table, so inserts leave that column out.
                        sqlQuery = "CREATE TABLE EmployeesDelegate(EmployeeDelegateId   AUTOINCREMENT Not Null Primary key,EmployeeId Int, DelagateEmployeeId Int, FromDate DateTime, ToDate DateTime)";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "ALTER TABLE MasterSettings Add ClutureTimeZoneId int";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Sets the new column to 0 on every existing row so reads do not meet
                        // null. The UPDATE must follow the ALTER; run the other way round, the
                        // column would not exist yet.
                        sqlQuery = "update MasterSettings set ClutureTimeZoneId =0";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Both columns are added in one statement. If either already exists, the
                        // statement throws and this block adds nothing.
                        sqlQuery = "ALTER TABLE AttendanceLogs Add IsPreverseOverTimeOverride int,IsOverTimeOverride int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Adds a Text(50) column to Devices. A value longer than 50 characters
                        // cannot be stored in it.
                        sqlQuery = "ALTER TABLE Devices Add operationStamp Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Its own block, so this column is attempted whatever happened to the
                        // Devices ALTER above.
                        sqlQuery = "ALTER TABLE UsersFP Add Size Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // This ALTER is the gate for the whole block. Once MemoAllEmpSubject
                        // exists, it throws on later passes, and the blanking, the IsAttShowHeader
                        // change and the SystemUsers insert below are all skipped.
                        sqlQuery = "ALTER TABLE MasterSettings Add MemoAllEmpSubject Text(250),MemoAllEmpText Text(250)";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Fills both new columns with empty strings on every row, so readers get
                        // '' rather than null.
                        sqlQuery = "Update MasterSettings set MemoAllEmpSubject='',MemoAllEmpText=''";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "ALTER TABLE MasterSettings Add IsAttShowHeader Number";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Sets the new header flag to 1 on every MasterSettings row, so the header
                        // is shown by default.
                        sqlQuery = "Update MasterSettings set IsAttShowHeader=1";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Adds one admin row to SystemUsers. It runs only when the four statements
                        // before it in this block succeed, which in practice means the pass that
                        // first adds the MemoAllEmp columns. A later pass therefore does not
                        // insert a second copy.
                        sqlQuery = "Insert into SystemUsers(LoginName,LoginPassword,RoleName,IsAdmin,RecordStatus)values('syletia','ENCRYPTED_PASSWORD_PLACEHOLDER','syletia','1','1')";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The two status rows below are inserted only when this CREATE succeeds.
                        // Once the table exists, the CREATE throws and neither insert repeats, so
                        // the table keeps exactly one 'Working' row and one 'Resigned' row from
                        // this code.
                        sqlQuery = "CREATE TABLE EmploymentStatus(Status Text(50))";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Insert Into EmploymentStatus(Status) values('Working')";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Insert Into EmploymentStatus(Status) values('Resigned')";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // A composite index with EmployeeId first, so lookups by employee, or by
                        // employee and date, can use it. Despite the name, no UNIQUE keyword is
                        // given, so the index still allows repeated (EmployeeId, AttendanceDate)
                        // pairs.
                        sqlQuery = "CREATE  INDEX UIX_EmpIdAttDate ON AttendanceLogs (EmployeeId ASC, AttendanceDate ASC)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Three tables share this block. If DeviceOperationLogTypes already
                        // exists, DeviceOperationLogs and EmpAutoLeaveAllotHistory are not
                        // attempted here. EmpAutoLeaveAllotHistory is also created by a separate
                        // block further down, so it can still appear when this block stops early.
                        sqlQuery = "CREATE TABLE DeviceOperationLogTypes(OperationLogTypeId AUTOINCREMENT Not Null Primary key, OperationLogTypeCode int , OperationLogTypeName Text(255))";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // All three data columns are Not Null, so any insert into this table must
                        // supply the code, the execution time and the serial number.
                        sqlQuery = "Create table DeviceOperationLogs(DeviceOperationLogsId   AUTOINCREMENT Not Null Primary key, DeviceOperationLogCode Number not null, DeviceOperationLogExecutedOn DateTime not null, SerialNumber Text(50) not null)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // The table holds one history row per automatic allotment, keyed by
                        // employee and leave type, each with a required timestamp.
                        sqlQuery = "Create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // All four data columns are declared not null, so a change-log write has
                        // to supply the date, message, modifier and address together.
                        sqlQuery = "Create table AppChangeLog(AppChangeLogId   AUTOINCREMENT Not Null Primary key, ChangeDate DateTime not null, Message Text(400) not null, ModifiedBy Text(400) not null, IPAddress Text(400) not null)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // This table gets no key column and no AUTOINCREMENT. Nothing in the DDL
                        // stops two rows with the same CategoryId and LeaveTypeId. Its
                        // CarryForwardLimit column is added by a later block.
                        sqlQuery = "CREATE TABLE LeaveAllotmentByCategoryId(CategoryId Number Not Null,LeaveTypeId Number,IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo,AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,YearlyLimit Number)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // CreditedCycle is part of this CREATE. The standalone ALTER further down
                        // that adds CreditedCycle only succeeds on a table that existed before
                        // without it. On a table made here, that ALTER throws and is skipped.
                        sqlQuery = "Create table EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // MaxNegativeBalance gates the rest of this block. The long ALTER below
                        // runs only on the pass that first adds this column.
                        sqlQuery = "ALTER TABLE LeaveTypes Add MaxNegativeBalance float";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Sets the new limit to 0 on every leave type.
                        sqlQuery = "Update LeaveTypes set MaxNegativeBalance =0";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Thirteen columns are added in one statement. If any one of them already
                        // exists, none of them is added by this statement.
                        sqlQuery = "ALTER TABLE LeaveTypes Add AllotOnMonthDay Text(50),IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int,LastLeaveCreditedOn DateTime,AllotAfterDaysEmployment int,IncreaseLeaveBy float,EmploymentCompleted int,AvailAfterDaysEmployment int,AvailFrom Text(50),LeaveTypeEffFrom DateTime,GraceDaysForConfirmation int,GraceDaysEmploymentCompleted int";
                        eTime_ExecuteNonQuery(sqlQuery);


                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Kept in its own block so AllotmentType is attempted even when the larger
                        // LeaveTypes block above stopped early.
                        sqlQuery = "ALTER TABLE LeaveTypes Add AllotmentType Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        
                        // IsMarkLaEaInWOHO gates the block. Once it exists, the default of 1 is
                        // not reapplied, so values changed later are not reset by a second pass.
                        sqlQuery = "ALTER TABLE Categories Add IsMarkLaEaInWOHO int";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Defaults every existing category to 1. IsConIntrPunchInBreak below gets
                        // no default and stays null on existing rows.
                        sqlQuery = "Update Categories set IsMarkLaEaInWOHO =1";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE Categories Add IsConIntrPunchInBreak int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Adds the two DateTime columns first. Because the next ALTER is last in
                        // the block, a failure there leaves these columns in place.
                        sqlQuery = "ALTER TABLE AttendanceLogs Add InTimeDateTime DateTime, OutTimeDateTime DateTime";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // This adds the same two override columns as the earlier AttendanceLogs
                        // block. When that block already added them, this statement throws into
                        // the catch, and nothing after it in the block is lost.
                        sqlQuery = "ALTER TABLE AttendanceLogs Add IsOverTimeOverride int, IsPreverseOverTimeOverride int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Targets the LeaveAllotmentByCategoryId table created earlier in this
                        // branch. It throws if that table does not exist, which affects only this
                        // block.
                        sqlQuery = "ALTER TABLE LeaveAllotmentByCategoryId Add CarryForwardLimit int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Adds seven integer flag columns to ParallelDatabaseExportDetails in one
                        // statement. The existing rows get null in each of them.
                        sqlQuery = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique int,IsEmpCodeUnique int,IsLogDateUnique int,IsLogTimeUnique int,IsLogDateTimeUnique int,IsRFIDUnique int,IsRFIDNoWithIssueNoUnique int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Both Devices columns come from one statement, so they are present
                        // together or both absent from this step.
                        sqlQuery = "ALTER TABLE Devices Add MasterDeviceId int,CompanyId int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // AttDateFormat gates the Employees ALTER. If ExcelAttendanceLogs_Report
                        // already has the column, UIDNo, PANNo and VoterIdNo are not added here.
                        sqlQuery = "ALTER TABLE ExcelAttendanceLogs_Report Add AttDateFormat Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE Employees Add UIDNo Text(50),PANNo Text(50),VoterIdNo Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        sqlQuery = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Adds CreditedCycle, as a nullable column, only to an
                        // EmployeeLeaveCreditHistory table that predates the CREATE above. When
                        // that CREATE made the table, the column is already there and this
                        // statement throws.
                        sqlQuery = "ALTER TABLE EmployeeLeaveCreditHistory Add CreditedCycle DateTime null";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // This standalone CREATE lets EmpAutoLeaveAllotHistory appear even when
                        // the three-table block above stopped at its first CREATE.
                        sqlQuery = "Create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // IsLeaveCarryForwarded gates the two updates. On a later pass, with the
                        // column present, neither update runs again.
                        sqlQuery = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded Number";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Marks every existing balance row as not carried forward, giving the new
                        // column 0 rather than null.
                        sqlQuery = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Sets ShiftGroupId to 0 for every employee and overwrites whatever was
                        // stored. It runs only on the pass where the EmployeesLeavesBalance ALTER
                        // above succeeds.
                        sqlQuery = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The history table stores employee details in a single text column next
                        // to the employee id and an UpdatedOn time.
                        sqlQuery = "CREATE TABLE EmployeeHistory(EmployeeHistoryId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,EmployeeDetails Text,UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // This leave-type history table has the same shape as EmployeeHistory: an
                        // auto key, the id, a details text and an UpdatedOn time.
                        sqlQuery = "CREATE TABLE LeaveTypeHistory(LeaveTypeHistoryId  AUTOINCREMENT Not Null Primary key,LeaveTypeId Number,LeaveTypeDetails Text,UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The ALTER gates the two backfills, so on a later pass statuses set by
                        // the application are not overwritten.
                        sqlQuery = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Backfills the new status from the old flag. IsApproved 0 becomes
                        // 'Applied' and IsApproved 1 becomes 'Approved'. A row with any other
                        // value, or null, keeps a null status.
                        sqlQuery = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // DataCollectorService is a settings table with no key. The insert below
                        // gives it its single starting row.
                        sqlQuery = "CREATE TABLE DataCollectorService(IsExportLogs Number,IsCollectDeviceLogs Number,DeviceLogsScheduledTime Text(100),DeviceLogsLastRun Text(100),DeviceLogsInterval Text(100),ExportDevicelogsPath Text(100),IsFTPUpload int,FTPDeviceLogsPath Text(100),FTPAttendanceLogsPath Text(100),IsProxyEnable int,FTPProxyServer Text(100),FTPProxyPort Text(100),FTPUserName Text(100),FileNameFormat Text(100),IsPrefix int,PrefixText Text(100),FileExtension Text(100),FieldSeparator Text(100),CreateFileLastDownload int,CheckedDeviceIds Memo,IsDownloadOnCloud Number,IsCaptureLogs Number,CheckMisedLogsDays Number)";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // This seed runs only when the CREATE above succeeds, so repeated passes
                        // do not add more rows. The starting row has IsCollectDeviceLogs 1, a
                        // DeviceLogsInterval of '30', an empty CheckedDeviceIds list and
                        // CheckMisedLogsDays 3. Every other column is null.
                        sqlQuery = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // StartFromLastRunForAttLogs gates the SMS columns that follow. The same
                        // SMS ALTER appears again further down in its own block, which adds them
                        // when this block stops at its first statement.
                        sqlQuery = "ALTER TABLE DataCollectorService Add StartFromLastRunForAttLogs Number";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Adds the twelve SMS scheduling columns in one statement: a flag, a
                        // schedule text and a last-run time for each message kind, plus an
                        // interval.
                        sqlQuery = "ALTER TABLE DataCollectorService Add SendSMSIsFirstIn Number,SendSMSFirstInScheduledTime Text(50),SendSMSForFirstInLastRun DateTime, SendSMSIsLastOut Number,SendSMSLastOutScheduledTime Text(50),SendSMSForLastOutLastRun DateTime, SendSMSIsNoPunches Number,SendSMSNoPunchScheduledTime Text(50),SendSMSForNoPunchLastRun DateTime,SendSMSAllInOut Number,SendSMSInterval Number,SendSMSForAllInOutLastRun DateTime";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The attendance-export settings go in one statement, so a single existing
                        // column blocks all nine.
                        sqlQuery = "ALTER TABLE DataCollectorService Add SendAttendanceLogs Number,SendAttLogLastRun DateTime,SendAttLogSchedule Text(50), AttFieldSeparator Text(50),AttFileNameFormat Text(50),AttIsPrefix int, AttPrefixText Text(50),AttFileExtension Text(50),ExportAttlogsPath Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // SyncEmployeeBio gates both the Permissions insert and the SendMailAll
                        // columns, so both happen only on the pass that first adds this column.
                        sqlQuery = "ALTER TABLE DataCollectorService Add SyncEmployeeBio Number,SyncEmpInterval Number,SyncEmpBioLastRun DateTime";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Inserts permission 153 with ParentId 0. Because it sits after the gating
                        // ALTER, it runs once rather than on every pass.
                        sqlQuery = "insert into Permissions(PermissionId,Permission,ParentId) values(153,'Recalculate Attendance',0)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE DataCollectorService Add SendMailAll Number,SendMailAllSchedule Text(50),SendMailAllLastRun DateTime";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // HRReprotPath gates the salary-head delete and the rate update below, so
                        // neither is repeated once the column exists.
                        sqlQuery = "ALTER TABLE MasterSettings Add HRReprotPath Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Removes the salary head with id 11, together with any data that depends
                        // on it only through that row.
                        sqlQuery = "Delete from proll_salaryheads where SalaryHeadId=11";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Overwrites the six account rate and minimum-charge values on every row
                        // of PRoll_PF_ESICRates with the literals given here.
                        sqlQuery = "Update PRoll_PF_ESICRates set AccNo2Percentage='.65',AccNo21Percentage='.50',AccNo22Percentage='.01',AccNo2MinCharges='500',AccNo21MinCharges='0',AccNo22MinCharges='200'";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Each gratuity column has its own block, so one can be added and zeroed
                        // even if the other already exists.
                        sqlQuery = "ALTER TABLE PRoll_MasterCompany Add GratuitySalaryHeadId int";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update PRoll_MasterCompany set GratuitySalaryHeadId =0";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The column name is written as GratuityDedutionSalaryHeadId. Code that
                        // reads the column must use exactly this spelling.
                        sqlQuery = "ALTER TABLE PRoll_MasterCompany Add GratuityDedutionSalaryHeadId int";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update PRoll_MasterCompany set GratuityDedutionSalaryHeadId =0";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Adds three Double columns to the deduction table. DeductibleAmount is
                        // added to a different table in the same block, and only when this first
                        // statement succeeds.
                        sqlQuery = "ALTER TABLE PRoll_ActualEmployeePF_ESI_PT_Deductions Add GrossSalaryChallan Double,EmprPFContri Double,EPF_EPS_DiffContri Double";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "ALTER TABLE PRoll_EmployeeTDSExemption Add DeductibleAmount Double";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // ArrearPartialDays is a Double and ArrearPartialMonth a DateTime, both
                        // added together.
                        sqlQuery = "ALTER TABLE PRoll_EmployeeArrear Add ArrearPartialDays Double,ArrearPartialMonth DateTime";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Adds the break punch window and minimum break duration columns to Shifts
                        // as integers.
                        sqlQuery = "ALTER TABLE Shifts Add Break1PunchBeginBefore int,Break1PunchEndAfter int,MinBreak1Duration int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        sqlQuery = "ALTER TABLE CustomizeFormatSettings Add IsCoFirstLatPunch int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // IsConLeaveInSandwitch is added with no default, so existing categories
                        // hold null until the application writes a value.
                        sqlQuery = "ALTER TABLE Categories Add IsConLeaveInSandwitch int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // The same IsBrLateEarInShift ALTER appears again in a later block.
                        // Whichever runs second throws, with no effect beyond its own block.
                        sqlQuery = "ALTER TABLE Categories Add IsBrLateEarInShift int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // IsTheoriticalSalaryHeadsWorking gates the Companies and Employees ALTERs
                        // below, so those wide column sets are added only on the pass where this
                        // column is new.
                        sqlQuery = "ALTER TABLE MasterSettings Add IsTheoriticalSalaryHeadsWorking int";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Defaults the flag to 0 on every MasterSettings row.
                        sqlQuery = "Update MasterSettings set IsTheoriticalSalaryHeadsWorking=0";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Adds the group, state and responsible-person columns to Companies in one
                        // statement.
                        sqlQuery = "Alter table Companies Add PFGroupId int,PTGroupId int,ESIGroupId int,IsESIApplicable int,StateId int,ResponsiblePerson Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Adds a long list of payroll and exit columns to Employees in one
                        // statement. If any one of them exists already, none is added and the
                        // identity-document ALTER below is skipped too.
                        sqlQuery = "ALTER TABLE Employees Add PFNoDeptFile Text(50),WardCircle Text(50),FinancialInstitutionId int,IsRestrictPFcontri int,IsZeroPension int,IsZeroPT int,IsTDSApplicable int,ISPFNo int,ISESINo int,SalaryCalculateFrom DateTime,IsMetro int,IsEmployerPFRestrict int,IsContractEmployee int,ISGratuity int,ReasonForLeaving Text(50),ResignationCode Text(50),SalaryHoldFrom DateTime,PFApplicabilityEffectiveFrom DateTime,RestrictEmployeePFEffectiveFrom DateTime,ZeroPensionApplicabilityEffectiveFrom DateTime,ZeroPTApplicabilityFrom DateTime,ESIApplicabilityEffectiveFrom DateTime,RestrictEmployerPFEffectiveFrom DateTime,NoticePeriodDays int,ShortFallInNotice int,ExitInterviewRemarks Text(250),ExitRemarks Text(250),SpouseName Text(50),FinalSettlementSalaryHoldFrom DateTime,ExitInterviewDate DateTime,ResignationSubmittedOn DateTime,TentativeLeavingDate DateTime,DateOfJoiningPF DateTime,DateOfExitPF DateTime";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Runs only if the long Employees ALTER just above succeeded.
                        sqlQuery = "Alter Table Employees Add DrivingLicenseNo Text(50),AadharCardNo Text(50),RationCardNo Text(50),PassportNo Text(50),IsFinalSettlementDone int,HusbandName Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // CDiffDaySBeginInTime gates IsUploadDBFrmCmd. Both flags are defaulted to
                        // 0 after their ALTERs, so existing rows never hold null in them.
                        sqlQuery = "ALTER TABLE MasterSettings Add CDiffDaySBeginInTime int";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update MasterSettings set CDiffDaySBeginInTime=0";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE MasterSettings Add IsUploadDBFrmCmd int";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update MasterSettings set IsUploadDBFrmCmd=0";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Adds both half-day columns to Shifts; MarkHalfEarlyTime is stored as
                        // Text(50).
                        sqlQuery = "ALTER TABLE Shifts Add IsMarkHalfEarlyBy int,MarkHalfEarlyTime Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        sqlQuery = "ALTER TABLE LeaveTypes Add AllotFrom Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Defaults every salary head to appear in total deduction, with the value
                        // 1. The update runs only when the ALTER succeeds.
                        sqlQuery = "ALTER TABLE PRoll_SalaryHeads Add IsShowInTotalDeduction int";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update PRoll_SalaryHeads set IsShowInTotalDeduction =1";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Adds the responsible-person fields to PRoll_MasterCompany: three at
                        // Text(250) and the designation at Text(50).
                        sqlQuery = "ALTER TABLE PRoll_MasterCompany Add ResPersonName Text(250),ResPersonFatherName Text(250),ResPersonDesignation Text(50),Place Text(250)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // FBPType gates TaxCalculationMonth, so the second column is not added
                        // here if the first already exists.
                        sqlQuery = "ALTER TABLE PRoll_MasterCompany Add FBPType Text(100)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE PRoll_MasterCompany Add TaxCalculationMonth Text(100)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Adds the SMS columns again in a block of their own. The statement
                        // succeeds only where the earlier block stopped before reaching its SMS
                        // ALTER; otherwise it throws into the catch.
                        sqlQuery = "ALTER TABLE DataCollectorService Add SendSMSIsFirstIn Number,SendSMSFirstInScheduledTime Text(50),SendSMSForFirstInLastRun DateTime, SendSMSIsLastOut Number,SendSMSLastOutScheduledTime Text(50),SendSMSForLastOutLastRun DateTime, SendSMSIsNoPunches Number,SendSMSNoPunchScheduledTime Text(50),SendSMSForNoPunchLastRun DateTime,SendSMSAllInOut Number,SendSMSInterval Number,SendSMSForAllInOutLastRun DateTime";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The ALTER gates the two tax-slab inserts that follow, so the slabs are
                        // added on one pass only.
                        sqlQuery = "ALTER TABLE DataCollectorService Add SendMailLateEarly Number,SendMailLateEarlySchTime Text(50),SendMailLateEarlyLastRun DateTime, SendMailAbsent Number,SendMailAbsentSchTime Text(50),SendMailAbsentLastRun DateTime,IsClearAfterDownload int";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // The \t characters between the values are plain whitespace to the SQL
                        // parser. The row is a Female slab from 1000000.00 to 100000000.00 at 30
                        // percent for ages 0 to 60. The next statement inserts the same slab for
                        // 2017.
                        sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2016,\t1000000.00,\t100000000.00,\t30.0000,\t'Female',\t0,\t60)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2017,\t1000000.00,\t100000000.00,\t30.0000,\t'Female',\t0,\t60)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        sqlQuery = "ALTER TABLE MasterSettings Add IsSDNameInPRecords  Number";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // MinDiffBetweenTwoPunch gates the TDS exemption changes below, so the
                        // limit update and the four inserts happen once.
                        sqlQuery = "ALTER TABLE Categories Add MinDiffBetweenTwoPunch  Number";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Sets both limits to 25000 only on rows whose ExcelExemptionCategory is
                        // exactly '80CCG'. If no row has that value, nothing changes.
                        sqlQuery = "Update PRoll_TDSExemption set MaxExemptionLimit=25000,SeprateExemptionLimit=25000 where ExcelExemptionCategory='80CCG'";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // INSERT ... SELECT with only literals and no FROM clause produces exactly
                        // one row, so each statement adds one exemption row. Two statements per
                        // scheme give one row each for 2016 and 2017.
                        sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Preventive Health Care for Dependant Parents', 5000.00, 'E. Medical Inurance Premium', '80D_PreventiveHealthCareDependantParents', 60000, 2016, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Preventive Health Care for Dependant Parents', 5000.00, 'E. Medical Inurance Premium', '80D_PreventiveHealthCareDependantParents', 60000, 2017, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Medical Bills - Very Senior Citizen', 30000.00, 'E. Medical Inurance Premium', '80D_MedicalBillsVerySeniorCitizen', 60000, 2016, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Medical Bills - Very Senior Citizen', 30000.00, 'E. Medical Inurance Premium', '80D_MedicalBillsVerySeniorCitizen', 60000, 2017, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // [time] is bracket-quoted so it is read as an identifier. The ALTER gates
                        // the update, so the default mapping values are written only when the
                        // columns are new.
                        sqlQuery = "ALTER TABLE FetchControllerLogs Add acc_monitor_log Text(50),[time] Text(50),state Text(50),event_point_name Text(50),pin Text(50),IsFetchContLogs Number";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Fills every FetchControllerLogs row with default field names, such as
                        // 'acc_transaction' and 'event_time', and sets IsFetchContLogs to 0.
                        sqlQuery = "Update FetchControllerLogs set acc_monitor_log ='acc_transaction',[time] ='event_time',state ='reader_state',event_point_name ='event_point_name',pin ='pin',IsFetchContLogs=0";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        // Jet column names are case-insensitive, so event_nameExcluded in the
                        // update below refers to the event_nameexcluded column added here.
                        sqlQuery = "ALTER TABLE FetchControllerLogs Add event_name Text(50),event_nameexcluded Text(250)";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update FetchControllerLogs set event_name ='event_name',event_nameExcluded=''";
                        eTime_ExecuteNonQuery(sqlQuery);


                    }
                    catch (Exception ex) { }
                    try
                    {
                        // EmployeeId is added to SystemUsers as a Number, with no default and no
                        // link enforced to Employees.
                        sqlQuery = "ALTER TABLE SystemUsers Add EmployeeId Number";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        sqlQuery = "ALTER TABLE MasterSettings Add ChpredayshiftForNS int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // The two tax-computation columns are added by separate statements. The
                        // second runs only if the first succeeds.
                        sqlQuery = "ALTER TABLE PRoll_EmployeeTaxComputation Add TotalTaxRefundableAmount float";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE PRoll_EmployeeTaxComputation Add TotalExemptedAmount float";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        sqlQuery = "ALTER TABLE PRoll_ActualEmployeePF_ESI_PT_Deductions Add PTGroupRateId Number";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        sqlQuery = "ALTER TABLE PRoll_EmployeeActualPresentDays Add TotalLOPLeaveCount float";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }


                    try
                    {
                        // Employees and EmployeesAudit receive the same IsZeroLWF column and the
                        // same 0 default. The audit ALTER runs only after the Employees ALTER and
                        // update succeed.
                        sqlQuery = "ALTER TABLE Employees Add IsZeroLWF Number";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update Employees set IsZeroLWF =0";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE EmployeesAudit Add IsZeroLWF Number";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update EmployeesAudit set IsZeroLWF =0";
                        eTime_ExecuteNonQuery(sqlQuery);

                    }
                    catch (Exception ex) { }

                    try
                    {

                        // This update has no gate and runs on every pass through this branch. It
                        // overwrites FBPCheckMonth on every company row with the literal ',3,'.
                        sqlQuery = "update Proll_MasterCompany set FBPCheckMonth=',3,'";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Holds one FBP amount per employee, salary month and salary head, with an
                        // auto key.
                        sqlQuery = "CREATE TABLE PRoll_EmployeeEarnedFBPMonthWise(EmployeeEarnedFBPMonthWiseId AUTOINCREMENT Not Null Primary key,EmployeeId Number,SalaryMonthYear DateTime,SalaryHeadId Number,FBPAmount float)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // An audit trail table with the entity, its values as text up to 200
                        // characters, the time, the user and the system IP.
                        sqlQuery = "CREATE TABLE AuditLogDetails(AuditLogId AUTOINCREMENT Not Null Primary key,Entity Text(50),EntityValues Text(200),EventDate DateTime,ModifiedBy Text(50),ModifiedFromSystemIP Text(50),OperationName Text(50))";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // PayrollMonth gates the rest of the block. Panno is blanked and
                        // isConsiderasmastercoinpayslip is set to 1 only on the pass that adds
                        // these columns.
                        sqlQuery = "ALTER TABLE PRoll_EmployeeTaxComputation Add PayrollMonth DateTime";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE PRoll_MasterCompany Add Panno Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update PRoll_MasterCompany set Panno=''";
                        eTime_ExecuteNonQuery(sqlQuery);


                        sqlQuery = "ALTER TABLE PRoll_MasterCompany Add isConsiderasmastercoinpayslip Number";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Every company row starts with the payslip flag set to 1.
                        sqlQuery = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Both bank columns are added together at Text(100).
                        sqlQuery = "ALTER TABLE PRoll_MasterCompany Add AccountHolder Text(100) , IFSCCode Text(100) ";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Records gross and CTC amounts per employee from a given date, each row
                        // with its own auto key.
                        sqlQuery = "CREATE TABLE PRoll_SalaryInncDay(SalaryInncDayId AUTOINCREMENT Not Null Primary key,EmployeeId Number,FromDate DateTime,GrossAmount float,CTCAmount float)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        sqlQuery = "ALTER TABLE PRoll_EmployeeLetOutHouseProperty Add RepairMaintainceCharge  Number";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        // The CREATE gates the TDSRef row and all nine limit rows, so they are
                        // inserted once. The nine rows cover financial years 2016, 2017 and 2018
                        // for TDSRefId 13, 14 and 18, with limits of 1600, 1250 and 100 in each
                        // year.
                        sqlQuery = "CREATE TABLE PRoll_Sec10ExemptionLimit(Sec10ExemptionLimitId AUTOINCREMENT Not Null Primary key,FinancialYear Number,TDSRefId Number,ExemptionLimit Number)";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Adds one TDSRef row with IsTaxable 0 and both display flags set to 1.
                        sqlQuery = "Insert into PRoll_TDSRef(TDSRef,IsTaxable,IsDisplayInForm16Gross,IsDisplayInFormSec10Exemption)values('Childrean Education Allowance',0,1,1)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // TDSRefId 13, 14 and 18 are fixed literals here, so these rows point at
                        // whichever PRoll_TDSRef rows hold those ids.
                        sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,13,1600)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,14,1250)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,18,100)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,13,1600)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,14,1250)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,18,100)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,13,1600)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,14,1250)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,18,100)";
                        eTime_ExecuteNonQuery(sqlQuery);

                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        // The three previous-employment tax columns gate everything else in this
                        // block: the IncomeTax column, the 80EE rows, the slab replacement, the
                        // rebate row and the export column.
                        sqlQuery = "ALTER TABLE PRoll_EmployeeTaxComputation Add PreviousEmploymentRawTax float,PreviousEmploymentIncomeTax float,PreviousEmploymentEducationCess float";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE PRoll_PreviousEmploymentIncomes Add IncomeTax float";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Numeric values are passed as quoted strings, such as '50000' and '2016'.
                        // Jet converts them to the column types on insert.
                        sqlQuery = "Insert into PRoll_TDSExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)values('80EE - Interest on Housing Loan','50000','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000','2016',0,0,'')";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "Insert into PRoll_TDSExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)values('80EE - Interest on Housing Loan','50000','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000','2017',0,0,'')";
                        eTime_ExecuteNonQuery(sqlQuery);


                        // Deletes any 2017 slab starting at 250001 before the two rows below
                        // re-add it, once for Male and once for Female. This leaves exactly those
                        // two rows for that start amount.
                        sqlQuery = "Delete from PRoll_ITSlab where EffectiveFromFinancialYear=2017 and Amount_Minium=250001";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Adds the 2017 slab from 250001 to 500000 at 5 percent for ages 0 to 60.
                        // The Female row follows.
                        sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values('2017',\t'250001',\t'500000',\t'5',\t'Male',\t'0',\t'60')";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values('2017',\t'250001',\t'500000',\t'5',\t'Female',\t'0',\t'60')";
                        eTime_ExecuteNonQuery(sqlQuery);

                        // Adds one 2017 rebate row of 2500 for taxable amounts from 0 to 350000,
                        // with surcharge 10 and education cess 3 percent.
                        sqlQuery = "Insert into PRoll_TaxRebate(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage,EducationCessPercentage,FinancialYear) values('2500',\t'0',\t'350000',\t'10',\t'3','2017')";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE ParallelDatabaseExportDetails Add VerifyModeMappedField Text(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        // Creating PRoll_EmployeesEarnedGrossCTC gates the theoretical table and
                        // the IsCalculateEarnedGross column, so all three arrive together on the
                        // first pass.
                        sqlQuery = "CREATE TABLE PRoll_EmployeesEarnedGrossCTC(EmployeesEarnedGrossCTCId AUTOINCREMENT Not Null Primary key,EmployeeId int,GrossSalary float,CTC float,PayDays float,SalaryMonthYear DateTime)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "CREATE TABLE PRoll_EmployeeEarnedGrossTheoritical(EmployeeFixedEarningSalaryRateDetailsId AUTOINCREMENT Not Null Primary key,EmployeeId int,SalaryMonthYear DateTime,SalaryHeadId int,SalaryHeadAmount float)";
                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "ALTER TABLE PRoll_MasterCompany Add IsCalculateEarnedGross int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        // Sets IsShowInGrossRate to 0 only for salary head 2. It has no gate and
                        // runs on each pass, but writes the same value every time.
                        sqlQuery = "update proll_salaryheads set IsShowInGrossRate=0 where SalaryHeadId=2";
                        eTime_ExecuteNonQuery(sqlQuery);
                        // Renames the category 'PrincipalLoanRepaymentHousing Loan', with a space,
                        // to 'PrincipalLoanRepaymentHousingLoan'. A second run finds no row with
                        // the spaced value and changes nothing.
                        sqlQuery = "Update PRoll_TDSExemption set ExcelExemptionCategory='PrincipalLoanRepaymentHousingLoan' where ExcelExemptionCategory='PrincipalLoanRepaymentHousing Loan'";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update PRoll_TDSExemption set ExcelExemptionCategory='PrincipalLoanRepaymentHousingLoan' where ExcelExemptionCategory='PrincipalLoanRepaymentHousing Loan'";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        // Adds FTPPassword to DataCollectorService as a 50-character text column.
                        sqlQuery = "ALTER TABLE DataCollectorService Add FTPPassword varchar(50)";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        // Adds the same Categories column as the earlier block. Whichever of the
                        // two runs second throws into its catch.
                        sqlQuery = "ALTER TABLE Categories Add IsBrLateEarInShift int";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex)
                    { }

                    try
                    {

                        // IsUserBlock is defaulted to 0 on every EmployeesBio row, only on the
                        // pass that adds the column.
                        sqlQuery = "ALTER TABLE EmployeesBio Add IsUserBlock int";
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update EmployeesBio set IsUserBlock=0";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    catch (Exception ex)
                    { }

                }
                else //SQLServer
                {
                    // These two month bounds are declared here so that the SQL Server and Oracle
                    // branches below can both drive their monthly-table loops with them. Each
                    // branch assigns them before use.
                    DateTime CurrentMonthYear;
                    DateTime TillMonthYear;

                    // An exact, case-sensitive match. A different spelling or case matches neither
                    // this test nor the Access test. It then falls through to the case-insensitive
                    // Oracle test, and if that also fails no schema step runs, although the
                    // version is still updated after the branches.
                    if (DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        try
                        {
                            // In this branch, identity(1,1), varchar, bit and decimal replace the
                            // Jet types used in the Access branch.
                            sqlQuery = "ALTER TABLE PRoll_MasterCompany Add AccountNo varchar(100) , IsOneTimeTaxapplicable int";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex)
                        { }
                        try
                        {
                            sqlQuery = "ALTER TABLE PRoll_EmployeeActualPresentDays Add HourMins varchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex)
                        { }
                        try
                        {
                            // The bank columns here go on Employees. In the Access branch the same
                            // names go on PRoll_MasterCompany.
                            sqlQuery = "ALTER TABLE Employees Add AccountHolder Varchar(100), IFSCCode Varchar(100)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex)
                        { }
                        try
                        {
                            sqlQuery = "ALTER TABLE AttendanceLogs Add IsPreverseOverTimeOverride int,IsOverTimeOverride int";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex)
                        { }


                        try
                        {
                            // identity(1,1) numbers EmployeeDelegateId from 1, stepping by 1. The
                            // table has no primary key constraint.
                            sqlQuery = "CREATE TABLE dbo.EmployeesDelegate(EmployeeDelegateId Int identity(1,1),EmployeeId Int, DelagateEmployeeId Int, FromDate DateTime, ToDate DateTime)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // DeviceOperationLogTypes is created here with a named primary key.
                            // This CREATE gates the MasterSettings time zone change below.
                            sqlQuery = "CREATE TABLE DeviceOperationLogTypes(OperationLogTypeId Int identity(1,1), OperationLogTypeCode int , OperationLogTypeName nVarchar(255),CONSTRAINT DeviceOperationLogTypes_PK PRIMARY KEY (OperationLogTypeId))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE MasterSettings Add ClutureTimeZoneId int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            // Sets the new time zone id to 0 on every MasterSettings row. This
                            // runs only if both CREATEs before it succeed.
                            sqlQuery = "update MasterSettings set ClutureTimeZoneId =0";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE Devices Add operationStamp varchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // The MemoAllEmp columns gate the BioType and Size changes that follow
                            // in this block.
                            sqlQuery = "ALTER TABLE MasterSettings Add MemoAllEmpSubject varchar(250),MemoAllEmpText varchar(250)";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update MasterSettings set MemoAllEmpSubject='',MemoAllEmpText=''";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE UsersFP Add BioType varchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);
                            // Marks every existing fingerprint row with BioType 'FP', so older
                            // rows get an explicit type.
                            sqlQuery = "Update UsersFP Set BioType='FP'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE UsersFP Add Size varchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // IsAttShowHeader gates the admin insert, so the SystemUsers row is
                            // added once, on the pass that first adds the column.
                            sqlQuery = "ALTER TABLE MasterSettings Add IsAttShowHeader int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update MasterSettings set IsAttShowHeader=1";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Insert into SystemUsers(LoginName,LoginPassword,RoleName,IsAdmin,RecordStatus)values('syletia','ENCRYPTED_PASSWORD_PLACEHOLDER','syletia','1','1')";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            // The 33 seed rows below, codes 0 through 32, are inserted only when
                            // this CREATE succeeds. In a freshly created table the identity gives
                            // code 0 the id 1, code 1 the id 2, and so on. Once the table exists,
                            // none of the rows are inserted again.
                            sqlQuery = "CREATE TABLE dbo.DeviceOperationLogTypes(OperationLogTypeId Int identity(1,1), OperationLogTypeCode int , OperationLogTypeName nVarchar(255),CONSTRAINT DeviceOperationLogTypes_PK PRIMARY KEY (OperationLogTypeId))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // The inserts list only the code and name columns. OperationLogTypeId
                            // comes from the identity, so the order of these statements decides
                            // which id each code receives.
                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(0,'Power On')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(1,'Power Off')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(2,'The Authentication is Failed')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(3,'Alarm')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(4,'Enter into the Main Menu')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(5,'Change The Setting')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(6,'Enroll a FingerPrint')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(7,'Enroll a Password')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(8,'Enroll a HID Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(9,'Delete a User')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(10,'Delete a FingerPrint')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(11,'Delete a Password')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(12,'Delete a RFID Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(13,'Clear the Data')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(14,'Create a MF Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(15,'Enroll a MF Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(16,'Register  a MF Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(17,'Delete The Registration of MF Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(18,'Clear the MF Cards Content')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(19,'Move The Enroll Data into Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(20,'Coyp The Data in The Card to The Machine')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(21,'Set The Time')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(22,'Factory Setting')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(23,'Delete The In And Out Record')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(24,'Clear The Administrator Privilege')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(25,'Modify The Setting of Access Control Group')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(26,'Modify The Setting Of User Access Control')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(27,'Modify The Time Field Of Access Control')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(28,'Modify The Setting Of Unclock Combination')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(29,'Unclock')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(30,'Enroll a User')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(31,'Change The Finger Prints Attribute')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(32,'Duress Alarm')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // DeviceOperationLogs and EmpAutoLeaveAllotHistory are created only if
                            // the type table and all of its seed rows above went in without error.
                            sqlQuery = "Create table dbo.DeviceOperationLogs(DeviceOperationLogsId int identity(1,1), DeviceOperationLogCode int not null, DeviceOperationLogExecutedOn DateTime not null, SerialNumber varchar(50) not null)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Create table dbo.EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, AutoAllotedOn DateTime not null)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Message, ModifiedBy and IPAddress are each varchar(400) and not
                            // null.
                            sqlQuery = "Create table dbo.AppChangeLog(AppChangeLogId    int identity(1,1), ChangeDate DateTime not null, Message varchar(400) not null, ModifiedBy varchar(400) not null, IPAddress varchar(400) not null)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // CDiffDaySBeginInTime gates IsUploadDBFrmCmd. Both columns get 0 on
                            // every row after being added.
                            sqlQuery = "ALTER TABLE MasterSettings Add CDiffDaySBeginInTime int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update MasterSettings set CDiffDaySBeginInTime=0";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE MasterSettings Add IsUploadDBFrmCmd int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update MasterSettings set IsUploadDBFrmCmd=0";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            // Adds the block flag to EmployeesBio and sets it to 0 everywhere.
                            sqlQuery = "ALTER TABLE EmployeesBio Add IsUserBlock int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update EmployeesBio set IsUserBlock=0";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Decimal(10,2) holds up to 8 digits before the point and 2 after, so
                            // the largest value is 99999999.99. The ALTER gates the update and the
                            // AllotFrom column below.
                            sqlQuery = "ALTER TABLE LeaveTypes Add MaxNegativeBalance Decimal(10,2)";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update LeaveTypes set MaxNegativeBalance =0";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE LeaveTypes Add AllotFrom varchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Adds AllotFrom on its own, for the case where the block above
                            // stopped before reaching its own AllotFrom ALTER. Otherwise it throws
                            // into its catch.
                            sqlQuery = "ALTER TABLE LeaveTypes Add AllotFrom varchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // The Categories ALTERs gate the monthly-table loop below as well.
                            // Once IsMarkLaEaInWOHO exists, the first statement throws and the
                            // loop is skipped on that pass.
                            sqlQuery = "ALTER TABLE Categories Add IsMarkLaEaInWOHO int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update Categories set IsMarkLaEaInWOHO =1";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE Categories Add IsConIntrPunchInBreak int";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // The loop covers the twelve months before the current month plus the
                            // current month itself: 13 passes. Adding twelve months back onto the
                            // start gives a value no later than TillMonthYear, which is read a
                            // moment afterwards.
                            CurrentMonthYear = System.DateTime.Now.AddMonths(-12);
                            TillMonthYear = System.DateTime.Now;
                            // Monthly tables are named from the unpadded month number and the
                            // four-digit year. Month 3 gives AttendanceLogs_3_ followed by the
                            // year, and month 11 gives AttendanceLogs_11_ followed by the year.
                            while (CurrentMonthYear <= TillMonthYear)
                            {
                                // Inside each pass, a failure on the first ALTER, for example
                                // because that month's table does not exist, skips the second
                                // ALTER and the DeviceLogs ALTER for the same month.
                                try
                                {
                                    String attendanceMonthlyLogs = "AttendanceLogs_" + CurrentMonthYear.Month + "_" + CurrentMonthYear.Year;
                                    sqlQuery = "Alter table " + attendanceMonthlyLogs + " Add  InTimeDateTime DateTime,OutTimeDateTime DateTime";
                                    // Adds the two DateTime columns to that month's attendance
                                    // table.
                                    eTime_ExecuteNonQuery(sqlQuery);

                                    // Adds the overtime, time-text and duration columns in one
                                    // statement. If any of them exists already, none is added to
                                    // that month's table.
                                    sqlQuery = "Alter table " + attendanceMonthlyLogs + " Add  OverTime1 int,OverTime2 int,BeginTime Varchar(50),EndTime Varchar(50),TotalDurationInHHMM Varchar(50),LateGoingInHHMM Varchar(50),EarlyComingInHHMM Varchar(50),ShiftDuration int,DeductedBreakDuration int";
                                    eTime_ExecuteNonQuery(sqlQuery);

                                    String DeviceLogsMonthly = "DeviceLogs_" + CurrentMonthYear.Month + "_" + CurrentMonthYear.Year;
                                    // Adds LogRecordLocation at Varchar(3000) to that month's
                                    // device log table.
                                    sqlQuery = "Alter table " + DeviceLogsMonthly + " Add  LogRecordLocation Varchar(3000)";
                                    eTime_ExecuteNonQuery(sqlQuery);

                                    // The month advances both here and in the catch, so the loop
                                    // still ends after 13 passes when every ALTER for a month
                                    // fails.
                                    CurrentMonthYear = CurrentMonthYear.AddMonths(1);
                                }
                                catch (Exception ex) { CurrentMonthYear = CurrentMonthYear.AddMonths(1); }
                            }
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // InTimeDateTime and OutTimeDateTime gate the Shifts break columns in
                            // this block.
                            sqlQuery = "ALTER TABLE AttendanceLogs Add InTimeDateTime DateTime, OutTimeDateTime DateTime";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE Shifts Add Break1PunchBeginBefore int,Break1PunchEndAfter int,MinBreak1Duration int";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Each of these small Categories and CustomizeFormatSettings blocks
                            // runs on its own, independent of the gated blocks above.
                            sqlQuery = "ALTER TABLE Categories Add IsConLeaveInSandwitch int";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE CustomizeFormatSettings Add IsCoFirstLatPunch int";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            // Creates the collector settings table. CheckedDeviceIds is
                            // varchar(2000) here, where the Access branch uses Memo.
                            sqlQuery = "CREATE TABLE dbo.DataCollectorService(IsExportLogs int,IsCollectDeviceLogs int,DeviceLogsScheduledTime varchar(100),DeviceLogsLastRun varchar(100),DeviceLogsInterval varchar(100),ExportDevicelogsPath varchar(100),IsFTPUpload int,FTPDeviceLogsPath varchar(100),FTPAttendanceLogsPath varchar(100),IsProxyEnable int,FTPProxyServer varchar(100),FTPProxyPort varchar(100),FTPUserName varchar(100),FileNameFormat varchar(100),IsPrefix int,PrefixText varchar(100),FileExtension varchar(100),FieldSeparator varchar(100),CreateFileLastDownload int,CheckedDeviceIds varchar(2000),IsDownloadOnCloud int,IsCaptureLogs int,CheckMisedLogsDays int)";
                            eTime_ExecuteNonQuery(sqlQuery);
                            // Seeds the single settings row only when the CREATE succeeds: collect
                            // device logs on, interval '30', no checked devices and 3 missed-log
                            // days.
                            sqlQuery = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE MasterSettings Add ChpredayshiftForNS int";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // PayrollMonth gates every other statement in this block, including
                            // the final Panno blanking. If one of the ALTERs between them throws,
                            // Panno is left null rather than ''.
                            sqlQuery = "ALTER TABLE PRoll_EmployeeTaxComputation Add PayrollMonth DateTime";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            // Sets isConsiderasmastercoinpayslip to 1 on every company row right
                            // after the column is added.
                            sqlQuery = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE PRoll_MasterCompany Add Panno nvarchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE PRoll_MasterCompany Add AccountHolder nvarchar(100) , IFSCCode nvarchar(100) ";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE PRoll_EmployeeLetOutHouseProperty Add RepairMaintainceCharge  int";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // Blanks Panno on every company row. Because it comes after the bank
                            // and house-property ALTERs, it runs only if all of them succeed.
                            sqlQuery = "Update PRoll_MasterCompany set Panno= ''";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // IsShowInTotalDeduction is defaulted to 1 for every salary head on
                            // the pass that adds it.
                            sqlQuery = "ALTER TABLE PRoll_SalaryHeads Add IsShowInTotalDeduction int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update PRoll_SalaryHeads set IsShowInTotalDeduction =1";
                            eTime_ExecuteNonQuery(sqlQuery);

                        }
                        catch (Exception ex) { }
                        try
                        {
                            // SyncEmployeeBio gates the permission row and the SendMailAll
                            // columns, as in the Access branch.
                            sqlQuery = "ALTER TABLE DataCollectorService Add SyncEmployeeBio int,SyncEmpInterval int,SyncEmpBioLastRun DateTime";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into Permissions(PermissionId,Permission,ParentId) values(153,'Recalculate Attendance',0)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE DataCollectorService Add SendMailAll int,SendMailAllSchedule varchar(50),SendMailAllLastRun DateTime";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE Shifts Add IsMarkHalfEarlyBy int,MarkHalfEarlyTime varchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // StartFromLastRunForAttLogs gates the SMS columns. In this branch
                            // there is no separate SMS ALTER, so a failure here leaves them absent
                            // if they were not already present.
                            sqlQuery = "ALTER TABLE DataCollectorService Add StartFromLastRunForAttLogs int";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE DataCollectorService Add SendSMSIsFirstIn int,SendSMSFirstInScheduledTime varchar(50),SendSMSForFirstInLastRun DateTime, SendSMSIsLastOut int,SendSMSLastOutScheduledTime varchar(50),SendSMSForLastOutLastRun DateTime, SendSMSIsNoPunches int,SendSMSNoPunchScheduledTime varchar(50),SendSMSForNoPunchLastRun DateTime,SendSMSAllInOut Int,SendSMSInterval int,SendSMSForAllInOutLastRun DateTime";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // HRReprotPath gates the deletion of salary head 11 and the rate
                            // overwrite. Both happen only on the pass that adds the column.
                            sqlQuery = "ALTER TABLE MasterSettings Add HRReprotPath varchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Delete from proll_salaryheads where SalaryHeadId=11";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update PRoll_PF_ESICRates set AccNo2Percentage='.65',AccNo21Percentage='.50',AccNo22Percentage='.01',AccNo2MinCharges='500',AccNo21MinCharges='0',AccNo22MinCharges='200'";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            // The flag column gates the Companies and Employees column sets that
                            // follow, as in the Access branch.
                            sqlQuery = "ALTER TABLE MasterSettings Add IsTheoriticalSalaryHeadsWorking int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update MasterSettings set IsTheoriticalSalaryHeadsWorking=0";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Alter table Companies Add PFGroupId int,PTGroupId int,ESIGroupId int,IsESIApplicable int,StateId int,ResponsiblePerson varchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE Employees Add PFNoDeptFile varchar(50),WardCircle varchar(50),FinancialInstitutionId int,IsRestrictPFcontri int,IsZeroPension int,IsZeroPT int,IsTDSApplicable int,ISPFNo int,ISESINo int,SalaryCalculateFrom DateTime,IsMetro int,IsEmployerPFRestrict int,IsContractEmployee int,ISGratuity int,ReasonForLeaving varchar(50),ResignationCode varchar(50),SalaryHoldFrom DateTime,PFApplicabilityEffectiveFrom DateTime,RestrictEmployeePFEffectiveFrom DateTime,ZeroPensionApplicabilityEffectiveFrom DateTime,ZeroPTApplicabilityFrom DateTime,ESIApplicabilityEffectiveFrom DateTime,RestrictEmployerPFEffectiveFrom DateTime,NoticePeriodDays int,ShortFallInNotice int,ExitInterviewRemarks varchar(250),ExitRemarks varchar(250),SpouseName varchar(50),FinalSettlementSalaryHoldFrom DateTime,ExitInterviewDate DateTime,ResignationSubmittedOn DateTime,TentativeLeavingDate DateTime,DateOfJoiningPF DateTime,DateOfExitPF DateTime";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // This list also adds UANNo, which the Access branch does not add to
                            // Employees.
                            sqlQuery = "Alter Table Employees Add DrivingLicenseNo varchar(50),AadharCardNo varchar(50),RationCardNo varchar(50),PassportNo varchar(50),UANNo varchar(50),IsFinalSettlementDone int,HusbandName varchar(50)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Each DECIMAL(12,2) column holds up to 10 digits before the point and
                            // 2 after, so the largest value is 9999999999.99.
                            sqlQuery = "Alter Table PRoll_EmployeeArrearAmount Add ArrearEarnedMonth Datetime,EmployeePFGrossAmount DECIMAL (12, 2),EmployerPFGrossAmount DECIMAL (12, 2),EmployeePFAmount DECIMAL (12, 2),EmployerPFAmount DECIMAL (12, 2),EmployerPensionFundAmount DECIMAL (12, 2)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            // Bracketed names are identifiers. IsRejected is a bit column, so it
                            // holds 0, 1 or null.
                            sqlQuery = "Alter Table PRoll_EmployeeIncrement Add [OldGross] DECIMAL (12, 2),[OldCTC] DECIMAL (12, 2),[NewGross] DECIMAL (12, 2),[NewCTC] DECIMAL (12, 2),[IsRejected] bit";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "Alter Table PRoll_EmployeeNetEarnings Add [IsHoldSalary] bit";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // FLOAT(53) is double precision in SQL Server.
                            sqlQuery = "alter table PRoll_PTGroupRate Add Gender nvarchar(50),LastMonth int,[LastMonthAmount] FLOAT (53)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            // Creating the table gates its nine seed rows, so they are added once.
                            // The nine rows are 2016, 2017 and 2018 crossed with TDSRefId 13, 14
                            // and 18.
                            sqlQuery = "CREATE TABLE dbo.PRoll_Sec10ExemptionLimit(Sec10ExemptionLimitId  int IDENTITY (1, 1) NOT NULL,FinancialYear int,TDSRefId int,ExemptionLimit int)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,13,1600)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,14,1250)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,18,100)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,13,1600)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,14,1250)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,18,100)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,13,1600)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,14,1250)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,18,100)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "alter table PRoll_SalaryHeads Add IsAcceptDeclaration BIT";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "alter table ParallelDatabaseExportDetails Add [VerifyModeMappedField] VARCHAR (50)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "alter table PRoll_EmployeeNetEarnings Add IsSalaryOnStop bit";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Adds the current-month raw tax and education cess amounts, both
                            // DECIMAL(12,2), to the deduction table.
                            sqlQuery = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add [CurentMonthRawTax]  DECIMAL (12, 2),[CurentMonthEducationCess] DECIMAL (12, 2)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "  alter table PRoll_EmployeeExpenseClaim Add [ModeOfPayment]          NVARCHAR (50)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Adds five tax computation amounts in one statement. If any one of
                            // them already exists, none is added.
                            sqlQuery = "alter table PRoll_EmployeeTaxComputation Add  [TaxPaidTillDateEduCess] DECIMAL (12, 2), [IncomeAfterIPlusJ] Decimal(12,2),TotalIncomePreviousEmployment Decimal(12,2),TotalPFPreviousEmployment Decimal(12,2),TotalPTPreviousEmployment Decimal(12,2)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // On a PRoll_TDSExemption table that already has either column, this
                            // statement throws and adds neither. The exemption inserts further
                            // down write to SeprateExemptionLimit and ExcelExemptionCategory.
                            sqlQuery = "alter table PRoll_TDSExemption Add SeprateExemptionLimit Decimal(15,2),ExcelExemptionCategory VARCHAR (200)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // The \r\n sequences inside the text are whitespace to SQL Server, and
                            // the trailing semicolon ends the batch statement. The layout only
                            // aids reading.
                            sqlQuery = "CREATE TABLE [dbo].[PFZeroPension] (\r\n    [PFZeroPensionId]      INT      IDENTITY (1, 1) NOT NULL,\r\n    [IsShowZeroPensionEmp] BIT      NOT NULL,\r\n    [EffectiveFrom]        DATETIME NOT NULL,\r\n    [ZeroPensionAge]       INT      NOT NULL,\r\n    CONSTRAINT [PK_PFZeroPension] PRIMARY KEY CLUSTERED ([PFZeroPensionId] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // This table has no identity and no primary key. Any insert must
                            // supply HoldEmployeeSalaryId itself.
                            sqlQuery = "CREATE TABLE [dbo].[HoldEmployeesSalary] (\r\n    [HoldEmployeeSalaryId] INT      NOT NULL,\r\n    [EmployeeId]           INT      NOT NULL,\r\n    [PayrollMonth]         DATETIME NOT NULL\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "CREATE TABLE [dbo].[PRoll_EmployeeAvailedSec10Exemption] (\r\n    [EmployeeAvailedSec10Exemption] INT             IDENTITY (1, 1) NOT NULL,\r\n    [EmployeeId]                    INT             NOT NULL,\r\n    [SalaryHeadId]                  INT             NOT NULL,\r\n    [FinancialYear]                 INT             NOT NULL,\r\n    [ExemptedAmount]                DECIMAL (12, 2) NOT NULL,\r\n    CONSTRAINT [PK_PRoll_EmployeeAvailedSec10Exemption] PRIMARY KEY CLUSTERED ([EmployeeAvailedSec10Exemption] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "CREATE TABLE [dbo].[PRoll_EmployeeFBPYearly] (\r\n    [EmployeeFBPYearlyId]    INT             IDENTITY (1, 1) NOT NULL,\r\n    [EmployeeId]             INT             NOT NULL,\r\n    [SalaryHeadId]           INT             NOT NULL,\r\n    [YearlyTotalEntitlement] DECIMAL (12, 2) NOT NULL,\r\n    [YearlyTotalAmount]      DECIMAL (12, 2) NOT NULL,\r\n    [FinancialYear]          INT             NOT NULL,\r\n    [Remarks]                VARCHAR (500)   NULL,\r\n    CONSTRAINT [PK_PRoll_EmployeeFBPYearly] PRIMARY KEY CLUSTERED ([EmployeeFBPYearlyId] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "CREATE TABLE [dbo].[PRoll_EmployeeLOPReversalAmount] (\r\n    [EmployeeLOPReversalAmountId] INT             IDENTITY (1, 1) NOT NULL,\r\n    [EmployeeId]                  INT             NOT NULL,\r\n    [SalaryHeadId]                INT             NOT NULL,\r\n    [LOPReversalAmount]           DECIMAL (12, 2) NOT NULL,\r\n    [LOPReversalRefMonth]         DATETIME        NOT NULL,\r\n    CONSTRAINT [PK_PRoll_EmployeeLOPReversalAmount] PRIMARY KEY CLUSTERED ([EmployeeLOPReversalAmountId] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Every column except the key is NOT NULL. A hold record must
                            // therefore carry release mode, release month and release remarks from
                            // the start.
                            sqlQuery = "CREATE TABLE [dbo].[PRoll_HoldEmployeesSalary] (\r\n    [HoldEmployeeSalaryId] INT            IDENTITY (1, 1) NOT NULL,\r\n    [EmployeeId]           INT            NOT NULL,\r\n    [HoldPayrollMonth]     DATETIME       NOT NULL,\r\n    [HoldRemarks]          NVARCHAR (500) NOT NULL,\r\n    [ReleaseMode]          NVARCHAR (50)  NOT NULL,\r\n    [ReleasePayrollMonth]  DATETIME       NOT NULL,\r\n    [ReleaseRemarks]       NVARCHAR (500) NOT NULL,\r\n    CONSTRAINT [PK_PRoll_HoldEmployeesSalary] PRIMARY KEY CLUSTERED ([HoldEmployeeSalaryId] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "CREATE TABLE [dbo].[PRoll_AssetGroup] (\r\n    [AssetGroupId]   INT            IDENTITY (1, 1) NOT NULL,\r\n    [AssetGroupName] NVARCHAR (50)  NOT NULL,\r\n    [Remarks]        NVARCHAR (500) NULL,\r\n    CONSTRAINT [PK_PRoll_AssetGroup] PRIMARY KEY CLUSTERED ([AssetGroupId] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Every asset item column, Remarks included, is NOT NULL, so each
                            // insert must supply all eleven values.
                            sqlQuery = "CREATE TABLE [dbo].[PRoll_AssetItem] (\r\n    [AssetItemId]  INT             IDENTITY (1, 1) NOT NULL,\r\n    [AssetTypeId]  INT             NOT NULL,\r\n    [Condition]    NVARCHAR (50)   NOT NULL,\r\n    [SerialNumber] NVARCHAR (50)   NOT NULL,\r\n    [PurchaseDate] DATETIME        NOT NULL,\r\n    [EntryDate]    DATETIME        NOT NULL,\r\n    [Cost]         DECIMAL (12, 2) NOT NULL,\r\n    [Manufacture]  NVARCHAR (50)   NOT NULL,\r\n    [Brand]        NVARCHAR (50)   NOT NULL,\r\n    [Model]        NVARCHAR (50)   NOT NULL,\r\n    [Remarks]      NVARCHAR (50)   NOT NULL,\r\n    CONSTRAINT [PK_PRoll_AssetItem] PRIMARY KEY CLUSTERED ([AssetItemId] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "CREATE TABLE [dbo].[PRoll_AssetType] (\r\n    [AssetTypeId]   INT            IDENTITY (1, 1) NOT NULL,\r\n    [AssetGroupId]  INT            NOT NULL,\r\n    [AssetTypeName] NVARCHAR (50)  NOT NULL,\r\n    [Remarks]       NVARCHAR (500) NULL,\r\n    CONSTRAINT [PK_PRoll_AssetType] PRIMARY KEY CLUSTERED ([AssetTypeId] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "CREATE TABLE [dbo].[PRoll_Condition] (\r\n    [ConditionId]   INT           IDENTITY (1, 1) NOT NULL,\r\n    [ConditionName] NVARCHAR (50) NOT NULL,\r\n    CONSTRAINT [PK_PRoll_Condition] PRIMARY KEY CLUSTERED ([ConditionId] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "CREATE TABLE [dbo].[PRoll_EmployeeITComputation] (\r\n    [EmployeeITComputationId] INT            IDENTITY (1, 1) NOT NULL,\r\n    [EmployeeId]              INT            NOT NULL,\r\n    [PayrollMonth]            DATETIME       NOT NULL,\r\n    [Description]             NVARCHAR (MAX) NOT NULL,\r\n    CONSTRAINT [PK_PRoll_EmployeeITComputation] PRIMARY KEY CLUSTERED ([EmployeeITComputationId] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Holds one set of minimum duration, maximum duration and LOP-day
                            // values for each of five weeks, plus five nullable flags. LOP days
                            // are DECIMAL(12,2), so fractional values such as 0.5 can be stored.
                            sqlQuery = "CREATE TABLE [dbo].[PRoll_WeeklySettings] (\r\n    [WeeklySettingsId]                       INT             IDENTITY (1, 1) NOT NULL,\r\n    [IsWeekly]                               INT             NOT NULL,\r\n    [FirstWeekMinDuration]                   INT             NOT NULL,\r\n    [FirstWeekMaxDuration]                   INT             NOT NULL,\r\n    [FirstWeekLOPDays]                       DECIMAL (12, 2) NOT NULL,\r\n    [SecondWeekMinDuration]                  INT             NOT NULL,\r\n    [SecondWeekMaxDuration]                  INT             NOT NULL,\r\n    [SecondWeekLOPDays]                      DECIMAL (12, 2) NOT NULL,\r\n    [ThirdWeekMinDuration]                   INT             NOT NULL,\r\n    [ThirdWeekMaxDuration]                   INT             NOT NULL,\r\n    [ThirdWeekLOPDays]                       DECIMAL (12, 2) NOT NULL,\r\n    [FourthWeekMinDuration]                  INT             NOT NULL,\r\n    [FourthWeekMaxDuration]                  INT             NOT NULL,\r\n    [FourthWeekLOPDays]                      DECIMAL (12, 2) NOT NULL,\r\n    [FifthWeekMinDuration]                   INT             NOT NULL,\r\n    [FifthWeekMaxDuration]                   INT             NOT NULL,\r\n    [FifthWeekLOPDays]                       DECIMAL (12, 2) NOT NULL,\r\n    [FirstWeekConsiderWeeklyOffHolidayWork]  BIT             NULL,\r\n    [SecondWeekConsiderWeeklyOffHolidayWork] BIT             NULL,\r\n    [ThirdWeekConsiderWeeklyOffHolidayWork]  BIT             NULL,\r\n    [FourthWeekConsiderWeeklyOffHolidayWork] BIT             NULL,\r\n    [FifthWeekConsiderWeeklyOffHolidayWork]  BIT             NULL,\r\n    CONSTRAINT [PK_WeeklySettings] PRIMARY KEY CLUSTERED ([WeeklySettingsId] ASC)\r\n);";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // The challan columns gate DeductibleAmount on the exemption table, as
                            // in the Access branch, with Decimal(12,2) in place of Double.
                            sqlQuery = "ALTER TABLE PRoll_ActualEmployeePF_ESI_PT_Deductions Add GrossSalaryChallan Decimal(12,2),EmprPFContri Decimal(12,2),EPF_EPS_DiffContri Decimal(12,2)";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "ALTER TABLE PRoll_EmployeeTDSExemption Add DeductibleAmount Decimal(12,2)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Each gratuity column has its own block and is zeroed after it is
                            // added, so one can succeed without the other.
                            sqlQuery = "ALTER TABLE PRoll_MasterCompany Add GratuitySalaryHeadId int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update PRoll_MasterCompany set GratuitySalaryHeadId =0";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE PRoll_MasterCompany Add GratuityDedutionSalaryHeadId int";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update PRoll_MasterCompany set GratuityDedutionSalaryHeadId =0";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE PRoll_EmployeeArrear Add ArrearPartialDays Decimal(10,2),ArrearPartialMonth DateTime";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // The mail columns gate the two Female 30 percent slab inserts for
                            // 2016 and 2017, so those rows are added once.
                            sqlQuery = "ALTER TABLE DataCollectorService Add SendMailLateEarly int,SendMailLateEarlySchTime varchar(50),SendMailLateEarlyLastRun DateTime, SendMailAbsent int,SendMailAbsentSchTime varchar(50),SendMailAbsentLastRun DateTime,IsClearAfterDownload int";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2016,\t1000000.00,\t100000000.00,\t30.0000,\t'Female',\t0,\t60)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2017,\t1000000.00,\t100000000.00,\t30.0000,\t'Female',\t0,\t60)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // DeviceId on UsersFP must exist before the UsersFP index below that
                            // lists DeviceId can be built.
                            sqlQuery = "ALTER TABLE UsersFP Add DeviceId int";
                            eTime_ExecuteNonQuery(sqlQuery);

                        }
                        catch (Exception ex) { }

                        #region Indexes

                        try
                        {
                            // All indexes and the TDS inserts sit in one try. The first index that
                            // already exists stops every statement after it, including the
                            // exemption rows. Index names need only be unique per table in SQL
                            // Server, so repeated names such as IX_EmployeeId_SalaryMonth on
                            // different tables are accepted.
                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_LeaveDate_ToDate ON dbo.EmployeeLeaveEntries(EmployeeId ASC,LeaveDate desc,ToDate desc)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_Shiftdate_ToDate ON dbo.EmployeeShift(EmployeeId ASC,Shiftdate desc,ToDate desc)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SpecialEntryDate_ToDate ON dbo.EmployeeSpecialEntries(EmployeeId ASC,SpecialEntryDate desc,ToDate desc)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // The key columns are EmployeeCodeInDevice, FID and DeviceId. Any
                            // BioVersion text appears only in the index name.
                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeCodeInDevice_BioVersion_FID_DeviceId ON dbo.UsersFP(EmployeeCodeInDevice ASC,FID ASC,DeviceId ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeCodeInDevice_DeviceId ON dbo.EmployeesBio(EmployeeCodeInDevice ASC,DeviceId ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_SerialNumber_Status ON dbo.DeviceCommands(SerialNumber ASC,Status ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeOverridePayDays(EmployeeId ASC,SalaryMonthYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeActualPresentDays(EmployeeId ASC,SalaryMonthYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails(EmployeeId ASC,SalaryMonthYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeActualEarningSalaryHeads(EmployeeId ASC,SalaryMonthYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeTheoriticalFixedDeductionRates(EmployeeId ASC,SalaryMonthYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_ActualEmployeePF_ESI_PT_Deductions(EmployeeId ASC,SalaryMonthYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_FinancialYear ON dbo.PRoll_EmployeeHRATaxComputation(EmployeeId ASC,FinancialYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_PayrollMonth ON dbo.PRoll_EmployeeNetEarnings(EmployeeId ASC,PayrollMonth ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_FinancialYear ON dbo.PRoll_EmployeeTDSExemption(EmployeeId ASC,FinancialYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_ActualEmployeeAdditionalEarning(EmployeeId ASC,SalaryMonthYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeesVolPF(EmployeeId ASC,EffectiveFrom ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // This index is on PTGroupId, EffectiveFrom and the two slab bounds,
                            // whatever its name says.
                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_PTGroupRate(PTGroupId ASC,EffectiveFrom ASC,MiniumSlab ASC,MaxiumSlab ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeArrear(EmployeeId ASC,PayrollMonth ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_EmployeeArrearAmount(EmployeeId ASC,ArrearEarnedMonth ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // Indexes PRoll_EmployeeFBPMonthly, which is created further down in
                            // this branch. On a database that lacks that table, this statement
                            // throws and the index and exemption statements after it are skipped
                            // on this pass.
                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_FinancialYear ON dbo.PRoll_EmployeeFBPMonthly(EmployeeId ASC,FinancialYear ASC,SalaryHeadId ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_SalaryMonth ON dbo.PRoll_ActualEmployeeAdditionalDeduction(EmployeeId ASC,SalaryMonthYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_RecoverMontYear ON dbo.PRoll_ActualEmployeeLoanPaymentDetails(EmployeeId ASC,RecoverMontYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_RecoverMontYear ON dbo.PRoll_EmployeeAdvancePaymentDetails(EmployeeId ASC,RecoverMontYear ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE NONCLUSTERED INDEX IX_EmployeeId_PayrollMonth ON dbo.Proll_EmployeeIndependentEarnings(EmployeeId ASC,PayrollMonth ASC)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            #region Insert TDS Exemption

                            // Each INSERT ... SELECT of literals adds one row. DeductionPercentage
                            // and MaxExemptionOfGross are left NULL. Each scheme gets one row per
                            // financial year: 2016 from the first statement and 2017 from the
                            // second.
                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Deposit in NSS', 150000.00, 'C. Deduction Under Chapter VI A', 'DepositInNSS', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Deposit in NSS', 150000.00, 'C. Deduction Under Chapter VI A', 'DepositInNSS', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Deposit in Post Office Savings Schemes', 150000.00, 'C. Deduction Under Chapter VI A', 'PostOfficeSavingsSchemes', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Deposit in Post Office Savings Schemes', 150000.00, 'C. Deduction Under Chapter VI A', 'PostOfficeSavingsSchemes', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Equity Linked Savings Scheme ( ELSS )', 150000.00, 'C. Deduction Under Chapter VI A', 'EquityLinkedSavingsScheme', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Equity Linked Savings Scheme ( ELSS )', 150000.00, 'C. Deduction Under Chapter VI A', 'EquityLinkedSavingsScheme', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Infrastructure Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'InfrastructureBonds', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Infrastructure Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'InfrastructureBonds', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Kisan Vikas Patra (KVP)', 150000.00, 'C. Deduction Under Chapter VI A', 'KisanVikasPatra', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Kisan Vikas Patra (KVP)', 150000.00, 'C. Deduction Under Chapter VI A', 'KisanVikasPatra', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Long term Infrastructure Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'LongTermInfrastructureBonds', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Long term Infrastructure Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'LongTermInfrastructureBonds', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - NABARD Rural Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'NABARDRuralBonds', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - NABARD Rural Bonds', 150000.00, 'C. Deduction Under Chapter VI A', 'NABARDRuralBonds', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - National Pension Scheme', 150000.00, 'C. Deduction Under Chapter VI A', 'NationalPensionScheme', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - National Pension Scheme', 150000.00, 'C. Deduction Under Chapter VI A', 'NationalPensionScheme', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - NHB Scheme', 150000.00, 'C. Deduction Under Chapter VI A', 'NHBScheme', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - NHB Scheme', 150000.00, 'C. Deduction Under Chapter VI A', 'NHBScheme', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Post Office Time deposit for 5 years', 150000.00, 'C. Deduction Under Chapter VI A', 'PostOfficeDeposit', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Post Office Time deposit for 5 years', 150000.00, 'C. Deduction Under Chapter VI A', 'PostOfficeDeposit', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Pradhan Mantri Suraksha Bima Yojana', 150000.00, 'C. Deduction Under Chapter VI A', 'PradhanMantriSurakshaBimaYojana', 150000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Pradhan Mantri Suraksha Bima Yojana', 150000.00, 'C. Deduction Under Chapter VI A', 'PradhanMantriSurakshaBimaYojana', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80C - Pradhan Mantri Suraksha Bima Yojana', 150000.00, 'C. Deduction Under Chapter VI A', 'PradhanMantriSurakshaBimaYojana', 150000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // These rows use their own category labels and a 50000 limit, where
                            // the 80C schemes above use 150000.
                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80CCD1 - Contribution to NPS', 50000.00, 'L. 80CCD1(B)', 'ContributionToNPS', 50000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80CCD1 - Contribution to NPS', 50000.00, 'L. 80CCD1(B)', 'ContributionToNPS', 50000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // The savings-interest rows use a 10000 limit for both years.
                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80TTA - Interest on Deposits in Savings Account', 10000.00, 'M. 80TTA', 'InterestOnDepositsInSavingsAccount', 10000.00, 2016, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80TTA - Interest on Deposits in Savings Account', 10000.00, 'M. 80TTA', 'InterestOnDepositsInSavingsAccount', 10000.00, 2017, NULL, NULL, 'Description6'";
                            eTime_ExecuteNonQuery(sqlQuery);
                            #endregion
                        }
                        catch (Exception ex) { }

                        #endregion

                            try
                            {
                                // The three previous-employment columns gate the remaining
                                // statements in this block: IncomeTax, the 80EE rows, the slab
                                // replacement, the rebate row and the export column.
                                sqlQuery = "ALTER TABLE PRoll_EmployeeTaxComputation Add PreviousEmploymentRawTax Decimal(12,2),PreviousEmploymentIncomeTax Decimal(12,2),PreviousEmploymentEducationCess Decimal(12,2)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "ALTER TABLE PRoll_PreviousEmploymentIncomes Add IncomeTax Decimal(12,2)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_TDSExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)values('80EE - Interest on Housing Loan','50000','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000','2016',0,0,'')";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_TDSExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)values('80EE - Interest on Housing Loan','50000','80EE - Interest on Housing Loan','80EE - Interest on Housing Loan','50000','2017',0,0,'')";
                                eTime_ExecuteNonQuery(sqlQuery);


                                // Removes any existing 2017 slabs starting at 250001 so that the
                                // Male and Female rows below are the only ones with that start
                                // amount.
                                sqlQuery = "Delete from PRoll_ITSlab where EffectiveFromFinancialYear=2017 and Amount_Minium=250001";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values('2017',\t'250001',\t'500000',\t'5',\t'Male',\t'0',\t'60')";
                                eTime_ExecuteNonQuery(sqlQuery);
                                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values('2017',\t'250001',\t'500000',\t'5',\t'Female',\t'0',\t'60')";
                                eTime_ExecuteNonQuery(sqlQuery);

                                // Adds the 2017 rebate row: 2500 for taxable amounts up to 350000,
                                // with 10 percent surcharge and 3 percent education cess.
                                sqlQuery = "Insert into PRoll_TaxRebate(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage,EducationCessPercentage,FinancialYear) values('2500',\t'0',\t'350000',\t'10',\t'3','2017')";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "ALTER TABLE ParallelDatabaseExportDetails Add VerifyModeMappedField varchar(50)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                // MinDiffBetweenTwoPunch gates everything else here, including the
                                // 80CCG limit update and the four 80D rows, so they are applied
                                // once.
                                sqlQuery = "ALTER TABLE Categories Add MinDiffBetweenTwoPunch  int";
                                eTime_ExecuteNonQuery(sqlQuery); 

                                sqlQuery = "ALTER TABLE MasterSettings Add IsSDNameInPRecords  int";
                                eTime_ExecuteNonQuery(sqlQuery);

                                // Only rows whose ExcelExemptionCategory equals '80CCG' get both
                                // limits set to 25000.
                                sqlQuery = "Update PRoll_TDSExemption set MaxExemptionLimit=25000,SeprateExemptionLimit=25000 where ExcelExemptionCategory='80CCG'";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Preventive Health Care for Dependant Parents', 5000.00, 'E. Medical Inurance Premium', '80D_PreventiveHealthCareDependantParents', 60000, 2016, 0, 0, 'Description6'";
                                eTime_ExecuteNonQuery(sqlQuery);
                                sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Preventive Health Care for Dependant Parents', 5000.00, 'E. Medical Inurance Premium', '80D_PreventiveHealthCareDependantParents', 60000, 2017, 0, 0, 'Description6'";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Medical Bills - Very Senior Citizen', 30000.00, 'E. Medical Inurance Premium', '80D_MedicalBillsVerySeniorCitizen', 60000, 2016, 0, 0, 'Description6'";
                                eTime_ExecuteNonQuery(sqlQuery);
                                sqlQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80D - Medical Bills - Very Senior Citizen', 30000.00, 'E. Medical Inurance Premium', '80D_MedicalBillsVerySeniorCitizen', 60000, 2017, 0, 0, 'Description6'";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // [time] is bracket-quoted as an identifier. The update below
                                // fills the default mapping only when these columns are newly
                                // added.
                                sqlQuery = "ALTER TABLE FetchControllerLogs Add acc_monitor_log varchar(50),[time] varchar(50),state varchar(50),event_point_name varchar(50),pin varchar(50),IsFetchContLogs int";
                                eTime_ExecuteNonQuery(sqlQuery);
                                sqlQuery = "Update FetchControllerLogs set acc_monitor_log ='acc_transaction',[time] ='event_time',state ='reader_state',event_point_name ='event_point_name',pin ='pin',IsFetchContLogs=0";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Adds the event name columns and, in the same block, sets
                                // event_name to 'event_name' and the exclusion list to '' on every
                                // row.
                                sqlQuery = "ALTER TABLE FetchControllerLogs Add event_name varchar(50),event_nameexcluded varchar(250)";
                                eTime_ExecuteNonQuery(sqlQuery);
                                sqlQuery = "Update FetchControllerLogs set event_name ='event_name',event_nameExcluded=''";
                                eTime_ExecuteNonQuery(sqlQuery); 
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Employees and EmployeesAudit get the same IsZeroLWF column and 0
                                // default, in that order.
                                sqlQuery = "ALTER TABLE Employees Add IsZeroLWF int";
                                eTime_ExecuteNonQuery(sqlQuery);
                                sqlQuery = "Update Employees set IsZeroLWF =0";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "ALTER TABLE EmployeesAudit Add IsZeroLWF int";
                                eTime_ExecuteNonQuery(sqlQuery);
                                sqlQuery = "Update EmployeesAudit set IsZeroLWF =0";
                                eTime_ExecuteNonQuery(sqlQuery); 

                            }
                            catch (Exception ex) { }
                            try
                            {
                                // The attendance-export settings go in one ALTER. A single
                                // existing column blocks the rest.
                                sqlQuery = "ALTER TABLE DataCollectorService Add SendAttendanceLogs int,SendAttLogLastRun DateTime,SendAttLogSchedule varchar(50), AttFieldSeparator varchar(50),AttFileNameFormat varchar(50),AttIsPrefix int, AttPrefixText varchar(50),AttFileExtension varchar(50),ExportAttlogsPath varchar(50)";
                                eTime_ExecuteNonQuery(sqlQuery);

                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE DataCollectorService Add FTPPassword varchar(50)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                // Decimal(10,2) here, where the Access branch uses float, so LOP
                                // leave counts keep two decimal places.
                                sqlQuery = "ALTER TABLE PRoll_EmployeeActualPresentDays Add TotalLOPLeaveCount Decimal(10,2)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Adds IsOnDays as a bit and ArrearPayDays as Decimal(12,2).
                                sqlQuery = "ALTER TABLE PRoll_EmployeeArrear Add IsOnDays bit,ArrearPayDays Decimal(12,2)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_EmployeeArrearAmount Add ArrearMonthEarnedAmount Decimal(12,2),ReferMonthTheoActualAmount Decimal(12,2),ArrearMonthPayDays Decimal(12,2),ReferMonthActualAmount Decimal(12,2),ArrearMonthEarnedAmount Decimal(12,2),ArrearMonthEarnedAmount Decimal(12,2)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            // From here on, most blocks hold a single ALTER, so each column is
                            // attempted independently of its neighbours.
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_MasterCompany Add IsConsiderArrearforHRACalc bit";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_MasterCompany Add FBPType nvarchar(100)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_SalaryHeads Add FBPType nvarchar(100)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_MasterCompany Add TaxCalculationMonth nvarchar(100)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_SalaryHeads Add IsShowInGrossRate bit";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_Arrear Add IsPaidInSalary bit,ModeOfPayment NVARCHAR (50)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "alter table PRoll_SalaryHeads Add IsPaidInSalary bit,ModeOfPayment varchar(50),DisplayOrderId int";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // FBPCheckMonth must exist before the update further down writes
                                // ',3,' into it. Moving that update above this ALTER would make it
                                // throw on a database that lacks the column.
                                sqlQuery = "alter table PRoll_MasterCompany Add FBPCheckMonth varchar(50)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "alter table PRoll_AdditionalEarning Add IsPaidInSalary bit,ModeOfPayment varchar(50)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "alter table PRoll_EmployeeNetEarnings Add IndependentGrossTotalSalaryHead Decimal(12,2),IndependentGrossTotalAdditionalEarning Decimal(12,2)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "alter table MasterSettings Add IsTheoriticalSalaryHeadsWorking bit";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_MasterCompany Add ResPersonName varchar(250),ResPersonFatherName varchar(250),ResPersonDesignation varchar(250),Place varchar(250)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_ActualEmployeePF_ESI_PT_Deductions Add PTGroupRateId int";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {

                                // This update has no gate. Every pass through this branch rewrites
                                // FBPCheckMonth to ',3,' on every company row.
                                sqlQuery = "update Proll_MasterCompany set FBPCheckMonth=',3,'";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Both tax computation amounts are Decimal(10,2), up to
                                // 99999999.99, added by separate statements.
                                sqlQuery = "ALTER TABLE PRoll_EmployeeTaxComputation Add TotalTaxRefundableAmount Decimal(10,2)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "ALTER TABLE PRoll_EmployeeTaxComputation Add TotalExemptedAmount Decimal(10,2)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE SystemUsers Add EmployeeId int";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                // FBPAmount is Decimal(10,2), so amounts above 99999999.99 do not
                                // fit.
                                sqlQuery = "CREATE TABLE dbo.PRoll_EmployeeEarnedFBPMonthWise(EmployeeEarnedFBPMonthWiseId  int identity(1,1),EmployeeId int,SalaryMonthYear DateTime,SalaryHeadId int,FBPAmount Decimal(10,2))";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                // The increment table stores gross and CTC as Decimal(12,2), per
                                // employee and from-date.
                                sqlQuery = "CREATE TABLE dbo.PRoll_SalaryInncDay(SalaryInncDayId int identity(1,1),EmployeeId int,FromDate DateTime,GrossAmount Decimal(12,2),CTCAmount Decimal(12,2))";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "CREATE TABLE dbo.PRoll_Sec10ExemptionLimit(Sec10ExemptionLimitId AUTOINCREMENT Not Null Primary key,FinancialYear Number,TDSRefId Number,ExemptionLimit Number)";
                                eTime_ExecuteNonQuery(sqlQuery);
                                sqlQuery = "Insert into PRoll_TDSRef(TDSRef,IsTaxable,IsDisplayInForm16Gross,IsDisplayInFormSec10Exemption)values('Childrean Education Allowance',0,1,1)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,13,1600)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,14,1250)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2016,18,100)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,13,1600)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,14,1250)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2017,18,100)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,13,1600)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,14,1250)";
                                eTime_ExecuteNonQuery(sqlQuery);

                                sqlQuery = "Insert into PRoll_Sec10ExemptionLimit(FinancialYear,TDSRefId,ExemptionLimit)values(2018,18,100)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Adds three Categories flags in one statement.
                                sqlQuery = "ALTER TABLE Categories Add IsConMissPunchInPrAb int,IsCheckMissPunchForAll int,IsLateEarlyInStatus int";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE Employees Add CTakeUnlimitedLe int,LastUpdatedOn DateTime";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE EmployeesAudit Add UANNo nvarchar(50)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE MasterSettings Add IsResignEmpNotPFor int,NotPresentDays int";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Adds seven MasterSettings columns at once, two of them
                                // VARCHAR(50) key and version texts. If any one of them exists
                                // already, none is added.
                                sqlQuery = "ALTER TABLE MasterSettings Add IsGenerateCompanyWise int,PayrollVersion VARCHAR(50),PyrollLicenseKey VARCHAR(50),AdvanceCategory int,IsMasterClient int,LastLeaveRunOn DateTime,AppExpiredOn DateTime";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Adds the four arrear amount columns as Decimal(12,2). If the
                                // earlier block already added them, this statement throws into its
                                // catch.
                                sqlQuery = "ALTER TABLE PRoll_EmployeeArrearAmount Add ArrearMonthEarnedAmount Decimal(12,2),ReferMonthTheoActualAmount Decimal(12,2),ArrearMonthPayDays Decimal(12,2),ReferMonthActualAmount Decimal(12,2)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE Proll_EmployeeLeaveEncashment Add LeaveYear int";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_EmployeeOtherIncome Add OtherIncome1Name varchar(50),OtherIncome2Name varchar(50)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                sqlQuery = "ALTER TABLE PRoll_MasterCompany Add IsCalculateHRAMonthly bit";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Adds explicit begin and end dates to each payroll month row.
                                sqlQuery = "ALTER TABLE PRoll_Month Add PayrollBeginDate DateTime,PayrollEndDate DateTime";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Adds two bit flags to PRoll_SalaryHeads. If IsAcceptDeclaration
                                // already exists from the earlier block, IsShowInNetEarningOnly is
                                // not added by this statement.
                                sqlQuery = "ALTER TABLE PRoll_SalaryHeads Add IsAcceptDeclaration bit,IsShowInNetEarningOnly bit";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // DeductionPercentage and MaxExemptionOfGross must exist before
                                // rows that name them can be inserted. On a database that lacks
                                // them, the TDS inserts earlier in this method would have thrown.
                                sqlQuery = "ALTER TABLE PRoll_TDSExemption Add DeductionPercentage Decimal(12,2),MaxExemptionOfGross Decimal(12,2),Description nvarchar(3000)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Adds TimeGroupId to Shifts as a plain int with no default.
                                sqlQuery = "ALTER TABLE Shifts Add TimeGroupId int";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // The CREATE is built by concatenating three string pieces. The
                                // commas at the ends of the first two pieces keep the column list
                                // valid once joined.
                                sqlQuery = "CREATE TABLE dbo.PRoll_EmployeeFBPMonthly(EmployeeFBPMonthlyId INT IDENTITY(1,1) NOT NULL,EmployeeId INT NOT NULL,SalaryHeadId INT NOT NULL," +
                                            "YearlyTotalEntitlement DECIMAL(12,2) NOT NULL,YearlyTotalAmount DECIMAL(12,2) NOT NULL,FinancialYear INT NOT NULL,Remarks VARCHAR(500) NULL," +
                                            "CONSTRAINT PK_PRoll_EmployeeFBPMonthly PRIMARY KEY CLUSTERED(EmployeeFBPMonthlyId ASC))";

                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Address is NVARCHAR(50) and every amount column is NOT NULL
                                // DECIMAL(12,2). Any row needs all nine values.
                                sqlQuery = "CREATE TABLE dbo.PRoll_EmployeeLetOutHouseProperty(EmployeeLetOutHousePropertyId INT IDENTITY(1,1) NOT NULL,EmployeeId INT NOT NULL,FinancialYear INT NOT NULL,Address NVARCHAR(50) NOT NULL," +
                                        "GrossAnnualValue DECIMAL(12,2) NOT NULL,IsLetOut BIT NOT NULL,MuncipalTaxPaid DECIMAL(12,2) NOT NULL,LetOutInterest DECIMAL(12,2) NOT NULL,NetAnnualValue DECIMAL(12,2) NOT NULL,IncomeFromHP DECIMAL(12,2) NOT NULL," +
                                        "ITDeductionAmount DECIMAL(12,2) NOT NULL,CONSTRAINT PK_PRoll_EmployeeLetOutHouseProperty PRIMARY KEY CLUSTERED(EmployeeLetOutHousePropertyId ASC))";

                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Stores one rent amount per employee and month together with the
                                // declared amount and the IsMetro flag.
                                sqlQuery = "CREATE TABLE dbo.Proll_EmployeeMonthlyRentPaid(EmployeeMonthlyRentPaidId INT IDENTITY(1,1) NOT NULL,EmployeeId INT NOT NULL,"+
                                "RentPaidMonth DATETIME NOT NULL,RentPaidAmount DECIMAL(12,2) NOT NULL,DeclaredAmount DECIMAL(12,2) NOT NULL,IsMetro BIT NOT NULL,"+
                                " CONSTRAINT PK_Proll_EmployeeMonthlyRentPaid PRIMARY KEY CLUSTERED(EmployeeMonthlyRentPaidId ASC))";

                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            #region create table PRoll_EmployeeSelfOccupiedHouseProperty
                            try
                            {
                                // All columns after FinancialYear are nullable here, unlike the
                                // let-out property table above.
                                sqlQuery = "CREATE TABLE dbo.PRoll_EmployeeSelfOccupiedHouseProperty ("+ 
                                    "EmployeeSelfOccupiedHousePropertyId INT IDENTITY(1,1) NOT NULL, "+
                                    "EmployeeId INT NOT NULL, "+
                                    "FinancialYear INT NOT NULL, "+
                                    "PropertyAddress NVARCHAR(50) NULL, "+ 
                                    "LoanSanctionAmount decimal(12, 2) NULL, "+
                                    "InterestPaidDuringYear decimal(12, 2) NULL, "+ 
                                    "PropertyValueAmount decimal(12, 2) NULL, "+
                                    "TotalEligibleDeduction decimal(12, 2) NULL, "+
                                    "IsLoanSanctionBefore2016 bit NULL, "+
                                    "CONSTRAINT PK_PRoll_EmployeeSelfOccupiedHouseProperty PRIMARY KEY CLUSTERED(EmployeeSelfOccupiedHousePropertyId ASC)"+
                                    ")";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            #endregion

                            #region create table PRoll_HideShowOption
                            try
                            {
                                // One row of show or hide bits for payslip sections. Only
                                // AllDefaultedHeads may be null.
                                sqlQuery = "CREATE TABLE dbo.Proll_HideShowOption("+
                                            "HideOptionId INT IDENTITY(1,1) NOT NULL,"+
                                            "AdditionalEarning BIT NOT NULL,"+
                                            "AdditionalDeduction BIT NOT NULL,"+
                                            "ArrearBreakups BIT NOT NULL,"+
                                            "Increment BIT NOT NULL,"+
                                            "SalaryRevisionHistory BIT NOT NULL,"+
                                            "HRABreakups BIT NOT NULL,"+
                                            "AllDefaultedHeads BIT NULL, "+
                                            "CONSTRAINT PK_Proll_HideShowOption PRIMARY KEY CLUSTERED(HideOptionId ASC)" +
                                            ")";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            #endregion

                            #region create table PRoll_MonthlyHRACalculation

                            try
                            {
                                // The pieces are joined with the comma at the end of each
                                // fragment. The key constraint follows EligibleHRAExemption, the
                                // only nullable amount.
                                sqlQuery = "CREATE TABLE dbo.Proll_MonthlyHRACalculation (" +
                                    "MonthlyHRACalculationId INT IDENTITY(1,1) NOT NULL," +
                                    "PayrollMonth DATETIME NOT NULL, " +
                                    "EmployeeId INT NOT NULL, " +
                                    "ActualHRAReceived Decimal(12,2) NOT NULL, " +
                                    "RentPaidAmount Decimal(12,2) NOT NULL, " +
                                    "BasicAmount Decimal(12,2) NOT NULL, " +
                                    "RentPaidLess10Basic Decimal(12,2) NOT NULL, " +
                                    "Basic40Per Decimal(12,2) NOT NULL, " +
                                    "EligibleHRAExemption Decimal(12,2) NULL," +
                                    "CONSTRAINT PK_Proll_MonthlyHRACalculation PRIMARY KEY CLUSTERED(MonthlyHRACalculationId ASC))";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            #endregion

                            #region create table PRoll_TaxableFBP

                            try
                            {
                                // Records which salary head was taxable for an employee in a
                                // salary month, with an identity key.
                                sqlQuery = "CREATE TABLE dbo.PRoll_TaxableFBP (" +
                                "TaxableFBPId        INT      IDENTITY (1, 1) NOT NULL," +
                                "SalaryHeadId        INT      NOT NULL," +
                                "EmployeeId          INT      NOT NULL," +
                                "SalaryMonthYear     DATETIME NOT NULL," +
                                "CONSTRAINT PK_PRoll_TaxableFBP PRIMARY KEY CLUSTERED(TaxableFBPId ASC))";

                                eTime_ExecuteNonQuery(sqlQuery);

                            }
                            catch (Exception ex) { }

                            #endregion

                            try
                            {
                                // PayDays is decimal(4,2), so it holds at most 99.99. That is
                                // enough for day counts in a month, while larger values fail on
                                // insert.
                                sqlQuery = "CREATE TABLE dbo.PRoll_EmployeesEarnedGrossCTC(EmployeesEarnedGrossCTCId INT IDENTITY(1,1) NOT NULL,EmployeeId INT NOT NULL,GrossSalary decimal(12,2) NOT NULL,CTC decimal(12,2) NOT NULL,PayDays decimal(4,2) NOT NULL,SalaryMonthYear DATETIME NOT NULL," +
                                            "CONSTRAINT PK_PRoll_EmployeesEarnedGrossCTC PRIMARY KEY CLUSTERED(EmployeesEarnedGrossCTCId ASC))";
                                eTime_ExecuteNonQuery(sqlQuery);


                                // Runs only after the CTC table above is created, and gates the
                                // IsCalculateEarnedGross ALTER below.
                                sqlQuery = "CREATE TABLE dbo.PRoll_EmployeeEarnedGrossTheoritical(EmployeeFixedEarningSalaryRateDetailsId INT IDENTITY(1,1) NOT NULL,EmployeeId INT NOT NULL,SalaryMonthYear DATETIME NOT NULL,SalaryHeadId int NOT NULL" +
                                            ",SalaryHeadAmount decimal(12,2) NOT NULL,CONSTRAINT PK_PRoll_EmployeeEarnedGrossTheoritical PRIMARY KEY CLUSTERED(EmployeeFixedEarningSalaryRateDetailsId ASC))";
                                eTime_ExecuteNonQuery(sqlQuery);
                                sqlQuery = "ALTER TABLE PRoll_MasterCompany Add IsCalculateEarnedGross int";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Has no gate and runs on every pass, setting IsShowInGrossRate to
                                // 0 for salary head 2 each time.
                                sqlQuery = "update proll_salaryheads set IsShowInGrossRate=0 where SalaryHeadId=2";
                                eTime_ExecuteNonQuery(sqlQuery);
                                
                                // Renames the spaced category 'PrincipalLoanRepaymentHousing Loan'
                                // to 'PrincipalLoanRepaymentHousingLoan'. Once renamed, later
                                // passes match no rows.
                                sqlQuery = "Update PRoll_TDSExemption set ExcelExemptionCategory='PrincipalLoanRepaymentHousingLoan' where ExcelExemptionCategory='PrincipalLoanRepaymentHousing Loan'";
                                eTime_ExecuteNonQuery(sqlQuery);  
                                                              

                            }
                            catch (Exception ex) { }

                    }
                    else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                    {
                        // Oracle's ADD takes a parenthesised column list. NUMBER(10,0) stores
                        // whole numbers of up to ten digits.
                        try
                        {
                            sqlQuery = "ALTER TABLE ATTENDANCELOGS ADD (ISPREVERSEOVERTIMEOVERRIDE NUMBER(10,0),ISOVERTIMEOVERRIDE NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // EMPLOYEESDELEGATE has no id or key column in this branch, only the
                            // two employee ids and the date range.
                            sqlQuery = "CREATE TABLE EMPLOYEESDELEGATE(EMPLOYEEID NUMBER(10,0), DELAGATEEMPID NUMBER(10,0), FROMDATE DATE, TODATE DATE)";
                            eTime_ExecuteNonQuery(sqlQuery);
                            // Oracle folds unquoted names to upper case. The mixed-case names in
                            // the update below therefore refer to the upper-case columns added
                            // here.
                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD (CLUTURETIMEZONEID NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "update MasterSettings set ClutureTimeZoneId =0";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Adds OPERATIONSTAMP to DEVICES as a VARCHAR2(50) column.
                            sqlQuery = "ALTER TABLE DEVICES ADD (OPERATIONSTAMP VARCHAR2(50))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // SIZE gates BIOTYPE. The 'FP' default is written only when both
                            // ALTERs succeed.
                            sqlQuery = "ALTER TABLE USERSFP ADD (SIZE VARCHAR2(50))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE USERSFP ADD (BIOTYPE VARCHAR(50))";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update UsersFP Set BioType='FP'";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD MEMOALLEMPSUBJECT (VARCHAR2(250),MEMOALLEMPTEXT VARCHAR2(250))";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update MasterSettings set MemoAllEmpSubject='',MemoAllEmpText=''";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // IsAttShowHeader must be added and set to 1 before the admin insert
                            // at the end of this block runs.
                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD( ISATTSHOWHEADER NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update MasterSettings set IsAttShowHeader=1";
                            eTime_ExecuteNonQuery(sqlQuery);
                            // Inserts the admin SystemUsers row. It runs only when every statement
                            // above it in this block succeeds, so it is not repeated once the
                            // columns exist.
                            sqlQuery = "Insert into SystemUsers(LoginName,LoginPassword,RoleName,IsAdmin,RecordStatus)values('syletia','ENCRYPTED_PASSWORD_PLACEHOLDER','syletia','1','1')";
                            eTime_ExecuteNonQuery(sqlQuery);

                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Both MasterSettings flags are added and set to 0. The second pair
                            // runs only if the first ALTER succeeds.
                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD (CDIFFDAYSBEGININTIME NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update MasterSettings set CDiffDaySBeginInTime=0";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD (ISUPLOADDBFRMCMD NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update MasterSettings set IsUploadDBFrmCmd=0";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // APPCHANGELOGID is a plain NUMBER with no trigger or key in this
                            // branch, so inserts have to supply any id themselves.
                            sqlQuery = "CREATE TABLE APPCHANGELOG(APPCHANGELOGID  NUMBER(10,0), CHANGEDATE DATE, MESSAGE VARCHAR2(400), MODIFIEDBY VARCHAR2(400), IPADDRESS VARCHAR2(400))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // The CREATE gates the trigger, the 33 seed rows and the two later
                            // tables in this block. Once the table exists, none of them are
                            // attempted again from here.
                            sqlQuery = "CREATE TABLE DEVICEOPERATIONLOGTYPES(OPERATIONLOGTYPEID NUMBER(10,0) NOT NULL ENABLE, OPERATIONLOGTYPECODE NUMBER(10,0) , OPERATIONLOGTYPENAME VARCHAR(255) ,CONSTRAINT DEVICEOPERATIONLOGTYPES_PK PRIMARY KEY(OPERATIONLOGTYPEID))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // Before each insert that leaves OPERATIONLOGTYPEID null, the trigger
                            // sets it to the current maximum plus one, or 1 when the table is
                            // empty (NVL turns a null MAX into 0). The seeds below therefore get
                            // ids 1 to 33 in insert order, code 0 first.
                            sqlQuery = "CREATE OR REPLACE TRIGGER  \"TGR_DEVICEOPERATIONLOGTYPES\" BEFORE insert on \"DEVICEOPERATIONLOGTYPES\" for each row  WHEN (new.OPERATIONLOGTYPEID IS NULL) begin SELECT (SELECT NVL(MAX(OPERATIONLOGTYPEID),0)+1  FROM DEVICEOPERATIONLOGTYPES) INTO :new.OPERATIONLOGTYPEID FROM   dual; end;";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // Enables the trigger explicitly, so the seed inserts that follow get
                            // their ids filled in.
                            sqlQuery = "ALTER TRIGGER  \"TGR_DEVICEOPERATIONLOGTYPES\" ENABLE";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // Each seed insert supplies only the code and name. The trigger above
                            // supplies the id.
                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(0,'Power On')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(1,'Power Off')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(2,'The Authentication is Failed')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(3,'Alarm')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(4,'Enter into the Main Menu')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(5,'Change The Setting')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(6,'Enroll a FingerPrint')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(7,'Enroll a Password')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(8,'Enroll a HID Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(9,'Delete a User')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(10,'Delete a FingerPrint')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(11,'Delete a Password')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(12,'Delete a RFID Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(13,'Clear the Data')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(14,'Create a MF Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(15,'Enroll a MF Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(16,'Register  a MF Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(17,'Delete The Registration of MF Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(18,'Clear the MF Cards Content')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(19,'Move The Enroll Data into Card')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(20,'Coyp The Data in The Card to The Machine')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(21,'Set The Time')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(22,'Factory Setting')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(23,'Delete The In And Out Record')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(24,'Clear The Administrator Privilege')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(25,'Modify The Setting of Access Control Group')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(26,'Modify The Setting Of User Access Control')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(27,'Modify The Time Field Of Access Control')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(28,'Modify The Setting Of Unclock Combination')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(29,'Unclock')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(30,'Enroll a User')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(31,'Change The Finger Prints Attribute')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(32,'Duress Alarm')";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // DEVICEOPERATIONLOGS and EMPAUTOLEAVEALLOTHISTORY get plain NUMBER id
                            // columns with no trigger, unlike the type table above.
                            sqlQuery = "CREATE TABLE DEVICEOPERATIONLOGS(DEVICEOPERATIONLOGSID   NUMBER(10,0), DEVICEOPERATIONLOGCODE NUMBER(10,0) NOT NULL, DEVICEOPERATIONLOGEXECUTEDON DATE NOT NULL, SERIALNUMBER VARCHAR2(50) NOT NULL)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "CREATE TABLE EMPAUTOLEAVEALLOTHISTORY(EMPAUTOLEAVEALLOTHISTORYID NUMBER(10,0) , EMPLOYEEID NUMBER(10,0) NOT NULL, LEAVETYPEID NUMBER(10,0) NOT NULL, AUTOALLOTEDON DATE NOT NULL)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (BREAK1PUNCHBEGINBEFORE NUMBER(10,0),BREAK1PUNCHENDAFTER NUMBER(10,0),MINBREAK1DURATION NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Adds ISUSERBLOCK and then sets it to 0 on every row, only on the
                            // pass that adds it.
                            sqlQuery = "ALTER TABLE EMPLOYEESBIO ADD (ISUSERBLOCK NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update EmployeesBio set IsUserBlock=0";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE CUSTOMIZEFORMATSETTINGS ADD (ISCOFIRSTLATPUNCH NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // This Categories column is added only in the Oracle branch.
                            sqlQuery = "ALTER TABLE CATEGORIES ADD (ISCONTILATEBYWITHEARLYBY NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // The three LOCATIONS workflow ids each sit in their own block, so any
                            // one can be added even if another already exists.
                            sqlQuery = "ALTER TABLE LOCATIONS ADD (LEAVEAPPROVALWORKFLOWID  NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE LOCATIONS ADD (ODAPPROVALWORKFLOWID  NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE LOCATIONS ADD (ATTREGULARIZEAPPROVALWORKFLOWID  NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE CATEGORIES ADD (ISCONLEAVEINSANDWITCH NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Defaults every category's IsMarkLaEaInWOHO to 1.
                            // ISCONINTRPUNCHINBREAK is then added without a default.
                            sqlQuery = "ALTER TABLE CATEGORIES ADD (ISMARKLAEAINWOHO NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Update Categories set IsMarkLaEaInWOHO =1";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE CATEGORIES ADD (ISCONINTRPUNCHINBREAK NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD (CHPREDAYSHIFTFORNS NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Adds DEFAULTGROUPBYREPORTS and then fills every MasterSettings row
                            // with 'Department Wise'. The fill happens only on the pass that adds
                            // the column.
                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD (DEFAULTGROUPBYREPORTS VARCHAR2(50))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "Update MasterSettings set DEFAULTGROUPBYREPORTS='Department Wise'";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // The collector settings table in Oracle types. The seed row below is
                            // inserted only when this CREATE succeeds.
                            sqlQuery = "CREATE TABLE DATACOLLECTORSERVICE(ISEXPORTLOGS NUMBER(10,0),ISCOLLECTDEVICELOGS NUMBER(10,0),DEVICELOGSSCHEDULEDTIME VARCHAR2(100),DEVICELOGSLASTRUN VARCHAR2(100),DEVICELOGSINTERVAL VARCHAR2(100),EXPORTDEVICELOGSPATH VARCHAR2(100),ISFTPUPLOAD NUMBER(10,0),FTPDEVICELOGSPATH VARCHAR2(100),FTPATTENDANCELOGSPATH VARCHAR2(100),ISPROXYENABLE NUMBER(10,0),FTPPROXYSERVER VARCHAR2(100),FTPPROXYPORT VARCHAR2(100),FTPUSERNAME VARCHAR2(100),FILENAMEFORMAT VARCHAR2(100),ISPREFIX NUMBER(10,0),PREFIXTEXT VARCHAR2(100),FILEEXTENSION VARCHAR2(100),FIELDSEPARATOR VARCHAR2(100),CREATEFILELASTDOWNLOAD NUMBER(10,0),CHECKEDDEVICEIDS VARCHAR2(2000),ISDOWNLOADONCLOUD NUMBER(10,0),ISCAPTURELOGS NUMBER(10,0),CHECKMISEDLOGSDAYS NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                            // The quoted values '1', '30' and '3' are converted by Oracle to the
                            // NUMBER and VARCHAR2 column types.
                            sqlQuery = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (ISMARKHALFEARLYBY NUMBER(10,0),MARKHALFEARLYTIME VARCHAR2(50))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Adds HALFDAY2DAYS to SHIFTS. The later block with the same statement
                            // throws once this one has succeeded.
                            sqlQuery = "ALTER TABLE SHIFTS ADD (HALFDAY2DAYS VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        #region ODTYPE_OFFICUE_UAT

                        #region Alter EmployeeSpecialEntries Table

                        try
                        {
                            // Adds OUTDOORTYPE to special entries. A later block issues the same
                            // column in mixed case, which Oracle treats as the same name.
                            sqlQuery = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD (OUTDOORTYPE VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        #endregion
                        #region Alter EmployeeSpecialEntries Table AppliedDate

                        try
                        {
                            sqlQuery = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD (APPLIEDDATE DATE)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        #endregion
                        #endregion

                        #region DataCollctor Service for sync EmployeeBio
                        try
                        {
                            // SYNCEMPLOYEEBIO gates the permission insert and the SENDMAILALL
                            // columns, as in the other branches.
                            sqlQuery = "ALTER TABLE DATACOLLECTORSERVICE ADD (SYNCEMPLOYEEBIO Number(10,0),SYNCEMPINTERVAL Number(10,0),SYNCEMPBIOLASTRUN DATE)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "insert into Permissions(PermissionId,Permission,ParentId) values(153,'Recalculate Attendance',0)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE DATACOLLECTORSERVICE ADD (SENDMAILALL Number(10,0),SENDMAILALLSCHEDULE VARCHAR2(50),SENDMAILALLLASTRUN DATE)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Adds eight attendance-export settings columns in one statement.
                            sqlQuery = "ALTER TABLE DATACOLLECTORSERVICE ADD (SENDATTENDANCELOGS NUMBER(10,0),ATTISPREFIX NUMBER(10,0),SENDATTLOGLASTRUN DATE,ATTFIELDSEPARATOR VARCHAR2(50),ATTFILENAMEFORMAT VARCHAR2(50),ATTPREFIXTEXT VARCHAR2(50),ATTFILEEXTENSION VARCHAR2(50),EXPORTATTLOGSPATH VARCHAR2(50))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD (MANAGERREMARKS VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        #endregion
                        #region DataCollctor Service for sync EmployeeBio
                        try
                        {
                            // Adds LEAVEAPPLICATIONSTATUS with no backfill in this branch, so
                            // existing leave entries keep null.
                            sqlQuery = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD (LEAVEAPPLICATIONSTATUS VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        #endregion
                        #region Recalculate Annual Leaves Balance
                        try
                        {
                            // MAXNEGATIVEBALANCE is FLOAT here. It is set to 0 on every leave type
                            // before the Categories ALTER in the same block.
                            sqlQuery = "ALTER TABLE LEAVETYPES ADD (MAXNEGATIVEBALANCE FLOAT)";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "Update LeaveTypes set MaxNegativeBalance =0";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE CATEGORIES Add (ISCONINTRPUNCHINBREAK Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        
                        }
                        catch (Exception ex) { }
                        #endregion
                        #region SystemUsers
                        try
                        {
                            // Adds EMPLOYEEID to SYSTEMUSERS as NUMBER(10,0).
                            sqlQuery = "ALTER TABLE SYSTEMUSERS Add (EMPLOYEEID Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        #endregion
                        #region Attendance Log Monthly columns changing
                        // The bounds are set outside any try, so the monthly loop below always
                        // runs in this branch: 13 passes from twelve months back through the
                        // current month.
                        CurrentMonthYear = System.DateTime.Now.AddMonths(-12);
                        TillMonthYear = System.DateTime.Now;
                        try
                        {
                            // These base-table ALTERs share one try. Once INTIMEDATETIME exists,
                            // the adjustment, LOP and duration columns are not attempted by this
                            // block.
                            sqlQuery = "ALTER TABLE ATTENDANCELOGS ADD (INTIMEDATETIME DATE, OUTTIMEDATETIME DATE)";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE  ATTENDANCELOGS  ADD (EARLYBYADJUSTMENT Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE  ATTENDANCELOGS  ADD (LATEBYADJUSTMENT Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE  ATTENDANCELOGS  ADD (LATECOMEARLYGOINGADJUSTMENT Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE  ATTENDANCELOGS  ADD (DAILYLATELOP Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE  ATTENDANCELOGS  ADD (DAILYEARLYLOP Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            // Adds twelve duration and timing columns to the base attendance table
                            // in one statement.
                            sqlQuery = "ALTER TABLE ATTENDANCELOGS ADD  (ISPREVERSEOVERTIMEOVERRIDE Number(10,0),TOTALDURATION Number(10,0),ApplicableSession VARCHAR2(50),OVERTIME1 Number(10,0),OVERTIME2 Number(10,0),BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM VARCHAR2(50),LATEGOINGINHHMM VARCHAR2(50),EARLYCOMINGINHHMM VARCHAR2(50),SHIFTDURATION Number(10,0),DEDUCTEDBREAKDURATION Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        // Unlike the SQL Server loop, each ALTER below has its own try. A month
                        // whose table lacks some columns still gets those columns, even when
                        // others already exist.
                        while (CurrentMonthYear <= TillMonthYear)
                        {
                            // ToUpper in the statements below turns AttendanceLogs_3_ plus the
                            // year into ATTENDANCELOGS_3_ plus the year, matching Oracle's
                            // upper-case storage of unquoted names.
                            String attendanceMonthlyLogs = "AttendanceLogs_" + CurrentMonthYear.Month + "_" + CurrentMonthYear.Year;
                            try
                            {
                                // A missing monthly table makes each ALTER for that month throw
                                // separately. The loop continues either way.
                                sqlQuery = "ALTER TABLE " + attendanceMonthlyLogs.ToUpper() + " ADD  (INTIMEDATETIME DATE, OUTTIMEDATETIME DATE)";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                sqlQuery = "ALTER TABLE " + attendanceMonthlyLogs.ToUpper() + " ADD  (EARLYBYADJUSTMENT Number(10,0))";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                sqlQuery = "ALTER TABLE " + attendanceMonthlyLogs.ToUpper() + " ADD  (LATEBYADJUSTMENT Number(10,0))";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                sqlQuery = "ALTER TABLE " + attendanceMonthlyLogs.ToUpper() + " ADD (LATECOMEARLYGOINGADJUSTMENT Number(10,0))";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                sqlQuery = "ALTER TABLE " + attendanceMonthlyLogs.ToUpper() + " ADD (DAILYLATELOP Number(10,0))";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                sqlQuery = "ALTER TABLE " + attendanceMonthlyLogs.ToUpper() + " ADD (DAILYEARLYLOP Number(10,0))";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                // Adds the same twelve columns as the base table above, to the
                                // monthly table.
                                sqlQuery = "ALTER TABLE " + attendanceMonthlyLogs.ToUpper() + " ADD  (ISPREVERSEOVERTIMEOVERRIDE Number(10,0),TOTALDURATION Number(10,0),ApplicableSession VARCHAR2(50),OVERTIME1 Number(10,0),OVERTIME2 Number(10,0),BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM VARCHAR2(50),LATEGOINGINHHMM VARCHAR2(50),EARLYCOMINGINHHMM VARCHAR2(50),SHIFTDURATION Number(10,0),DEDUCTEDBREAKDURATION Number(10,0))";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            String DeviceLogsMonthly = "DeviceLogs_" + CurrentMonthYear.Month + "_" + CurrentMonthYear.Year;
                            try
                            {
                                // LOGRECORDLOCATION is VARCHAR2(1000) in this branch, where the
                                // SQL Server branch uses Varchar(3000).
                                sqlQuery = "Alter table " + DeviceLogsMonthly.ToUpper() + " Add  (LOGRECORDLOCATION VARCHAR2(1000))";
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            catch (Exception ex) { }

                            // Runs after every try in the pass, so the loop always ends after 13
                            // passes.
                            CurrentMonthYear = CurrentMonthYear.AddMonths(1);
                        }
                        #endregion

                        try
                        {
                            // Each leave-entry column below has its own block and is added
                            // independently.
                            sqlQuery = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD (APPLIEDDATE DATE)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD (APPROVEDDECLINEDDATE DATE)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD (MANAGERREMARKS VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD (ISAUTODEDUCT NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD (LEAVESUBCATEGORY VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }


                        #region ODTYPE_OFFICUE_UAT

                        #region Alter EmployeeSpecialEntries Table

                        try
                        {
                            // Oracle folds OutDoorType to OUTDOORTYPE. After the earlier block,
                            // this statement throws into its catch.
                            sqlQuery = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD (OutDoorType VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        #endregion

                        #endregion


                        #region HalfDay2Days

                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (HALFDAY2DAYS VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        #endregion

                        #region Partial Day2 Shifts

                        try
                        {
                            // Shift-related columns follow, one per block. A few of them are
                            // repeated further down, and whichever copy runs second throws
                            // harmlessly.
                            sqlQuery = "ALTER TABLE SHIFTS ADD (PARTIALDAY2 VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (FLEXISHIFTNEXTDAYENDTIME VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (ISFLEXISHIFTENDNEXTDAY Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (ISPARTIALDAY2APPLICABLE Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (PARTIALDAY2 VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Adds SHIFTSCHEDULETYPE to SHIFTS as VARCHAR2(100).
                            sqlQuery = "ALTER TABLE SHIFTS ADD (SHIFTSCHEDULETYPE VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            // FLEXISHIFTDURATION and FLEXISHIFTBREAKDURATION are added in separate
                            // blocks, as whole numbers.
                            sqlQuery = "ALTER TABLE SHIFTS ADD (FLEXISHIFTDURATION Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (FLEXISHIFTBREAKDURATION Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        
                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (HALFDAYSTARTFROM VARCHAR2(100))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        #endregion

                        #region MinPunches

                        try
                        {
                            // These break punch window columns have no 1 in their names, unlike
                            // BREAK1PUNCHBEGINBEFORE and BREAK1PUNCHENDAFTER added elsewhere. They
                            // are distinct columns.
                            sqlQuery = "ALTER TABLE SHIFTS ADD (BREAKPUNCHBEGINBEFORE Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (BREAKPUNCHENDAFTER Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            // Adds TIMEGROUPID to SHIFTS as NUMBER(10,0).
                            sqlQuery = "ALTER TABLE SHIFTS ADD (TIMEGROUPID Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        #endregion

                        #region MarkHalfEarlyBy

                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (ISMARKHALFEARLYBY Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (MARKHALFEARLYTIME Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                       try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (BREAK1PUNCHBEGINBEFORE Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (BREAK1PUNCHENDAFTER Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (MINBREAK1DURATION Number(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        try
                        {
                        
                            // Adds ATTENDANCELOCKON to MASTERSETTINGS as a whole-number column.
                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD (ATTENDANCELOCKON NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }


                        #endregion

                        #region Partial Day 2 is applicable or not
                        try
                        {
                            sqlQuery = "ALTER TABLE SHIFTS ADD (ISPARTIALDAY2APPLICABLE NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        #endregion

                        #region Quarter day limit in master settings
                        try
                        {
                            // Adds QUARTERDAYLEAVEDURATION to MASTERSETTINGS as a whole-number
                            // column.
                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD (QUARTERDAYLEAVEDURATION NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        #endregion
                        #region Brisk Late/Early to be marked in Shift wise
                        try
                        {
                            // ISBRLATEEARINSHIFT gates the WEBURL change. Once the Categories
                            // column exists, the drop and re-add below do not run again.
                            sqlQuery = "ALTER TABLE CATEGORIES ADD (ISBRLATEEARINSHIFT NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                            // Dropping the column discards any stored WEBURL values. The re-added
                            // VARCHAR2(500) column starts null on every row. If the drop fails,
                            // for example because WEBURL does not exist, the re-add is skipped.
                            sqlQuery = "ALTER TABLE MASTERSETTINGS DROP COLUMN WEBURL";
                            eTime_ExecuteNonQuery(sqlQuery);
                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD (WEBURL VARCHAR2(500))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }
                        #endregion
                        #region OD Applied before in Master Settings

                        try
                        {
                            // Adds ODAPPLIEDBEFOREDAYS to MASTERSETTINGS as a whole-number column.
                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD (ODAPPLIEDBEFOREDAYS NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex) { }

                        #endregion

                        #region DataCollectorService SendSMS
                        try
                        {

                            // STARTFROMLASTRUNFORATTLOGS gates the SMS columns in the Oracle
                            // branch, as in SQL Server.
                            sqlQuery = "ALTER TABLE DATACOLLECTORSERVICE ADD (STARTFROMLASTRUNFORATTLOGS NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE DATACOLLECTORSERVICE ADD (SENDSMSISFIRSTIN NUMBER(10,0),SENDSMSFIRSTINSCHEDULEDTIME VARCHAR2(50),SENDSMSFORFIRSTINLASTRUN Date, SENDSMSISLASTOUT NUMBER(10,0),SENDSMSLASTOUTSCHEDULEDTIME VARCHAR2(50),SENDSMSFORLASTOUTLASTRUN Date, SENDSMSISNOPUNCHES NUMBER(10,0),SENDSMSNOPUNCHSCHEDULEDTIME VARCHAR2(50),SENDSMSFORNOPUNCHLASTRUN Date,SENDSMSALLINOUT NUMBER(10,0),SENDSMSINTERVAL NUMBER(10,0),SENDSMSFORALLINOUTLASTRUN Date)";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex)
                        { }
                        #endregion

                        #region DataCollectorService AutoMail
                        try
                        {
                            // Adds the late, early and absent mail schedule columns, plus
                            // ISCLEARAFTERDOWNLOAD, in one statement.
                            sqlQuery = "ALTER TABLE DATACOLLECTORSERVICE ADD (SENDMAILLATEEARLY NUMBER(10,0),SENDMAILLATEEARLYSCHTIME VARCHAR2(50),SENDMAILLATEEARLYLASTRUN Date, SENDMAILABSENT NUMBER(10,0),SENDMAILABSENTSCHTIME VARCHAR2(50),SENDMAILABSENTLASTRUN Date,ISCLEARAFTERDOWNLOAD NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        catch (Exception ex)
                        {
                            
                        }
                        #endregion

                        #region MinPunchTimes
                        try
                        {
                            // MINDIFFBETWEENTWOPUNCH gates ISSDNAMEINPRECORDS here. The TDS rows
                            // that share this block in the other branches are not inserted in
                            // Oracle.
                            sqlQuery = "ALTER TABLE CATEGORIES ADD (MINDIFFBETWEENTWOPUNCH NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);

                            sqlQuery = "ALTER TABLE MASTERSETTINGS ADD (ISSDNAMEINPRECORDS NUMBER(10,0))";
                            eTime_ExecuteNonQuery(sqlQuery);
                                                }
                        catch (Exception ex)
                        {
                            
                        }

                        #endregion

                    }
                }
                // Written after whichever branch ran, or after none if DatabaseType matched no
                // branch. Its presence in the log shows the version check passed.
                writeErrorLogFile("end Updating Version OfficueSuite81to82");

                //Update Version
                sqlQuery = "Update MasterSettings set Version='Pelvalio Smart Office Suite 8.4'";
                // Stamps the 8.4 version string on every MasterSettings row. Because the check at
                // the top accepts only 8.1 and 8.2, a later call finds 8.4 and skips all the
                // statements above. This update is outside any try, so if it throws, the in-memory
                // version below is not changed either.
                eTime_ExecuteNonQuery(sqlQuery);

                // Keeps the caller's in-memory copy in step with the value just written, so the
                // caller does not need to re-read MasterSettings.
                objMasterDetail.Version = "Pelvalio Smart Office Suite 8.4";
         }

            // The empty string is returned whether or not the upgrade ran. Callers learn the
            // outcome from objMasterDetail.Version, not from this value.
            return "";
        }


    }
}
