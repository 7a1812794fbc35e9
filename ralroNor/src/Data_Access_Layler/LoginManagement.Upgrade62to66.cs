/*
 * Moves the database schema forward one release at a time, from the version text ending in 6.2 up
 * to the one ending in 6.6, as part of the partial LoginManagement class. Each of the four methods
 * reads the single Version value from MasterSettings and acts only when it matches that step's
 * starting version exactly. When it matches, the method runs a fixed list of DDL and backfill
 * statements inside one transaction on the shared objOleDbConnection. It then writes the next
 * version into MasterSettings and into the caller's MasterDetail. Called in ascending order, the
 * steps chain: each one leaves behind the version the next one checks for.
 * DatabaseGlobal.DatabaseType picks between MS Access SQL and SQL Server syntax.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Linq;
using eTimeMate;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Upgrades a database from the 6.2 schema to 6.3 and returns an empty string when it
        /// succeeds or is skipped, or the exception message when a statement fails. It adds
        /// comp-off, employee document, repository path, web SMS and customized export format
        /// structures, plus new permission rows. objMasterDetail is passed by ref so the caller's
        /// copy sees the new Version as soon as the step runs.
        /// </summary>
        private string OfficeSuite62to63(ref MasterDetail objMasterDetail)
        {
            string strCheckSQL = string.Empty;
            string value = "";
            // MasterSettings is read with ExecuteScalar, so only the first row's Version is
            // compared. Every step relies on that value to decide whether it applies.
            strCheckSQL = "Select Version from MasterSettings";
            value = eTime_ExecuteScalar(strCheckSQL).ToString();
            writeErrorLogFile("Begin version OfficeSuite62to63 and Current version - " + value);
            // The comparison is exact and case-sensitive. A database already at 6.3 or later, or
            // carrying any other text, skips the whole body and gets "" back, the same result as a
            // successful upgrade. This is what makes calling all the steps in sequence harmless on
            // a newer database.
            if (value.Equals("Pelvalio Smart Office Suite 6.2"))
            {
                // Every statement below is passed this transaction, so the schema changes and the
                // version bump are committed together or rolled back together.
                OleDbTransaction transact = objOleDbConnection.BeginTransaction();
                try
                {
                    // Single quotes are doubled because the directory is spliced into SQL string
                    // literals further down. For example, a base directory of D:\Time'Clock\
                    // becomes D:\Time''Clock\ in the statement and is stored as
                    // D:\Time'Clock\Employee Photos.
                    string baseDirectory = AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''");
                    // The two branches make the same logical changes in each engine's dialect.
                    // Access uses TEXT(n), YesNo, Number, Double and AUTOINCREMENT keys, while the
                    // other branch uses varchar, int, float and identity(1,1) with named primary
                    // key constraints.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // Columns must be added before the Update statements further down can fill
                        // them. If this order were reversed, the Updates would fail on unknown
                        // columns and the whole step would roll back.
                        strCheckSQL = "ALTER TABLE Employees ADD OfficialPhone TEXT(50),OfficialMobile TEXT(50),PersonaleMailID TEXT(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE AttendanceLogs ADD CompOff Double";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // New columns are NULL on existing rows, so these Updates give every
                        // existing row an explicit zero or empty value.
                        strCheckSQL = "Update AttendanceLogs Set CompOff ='0'";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update Employees Set OfficialPhone ='',OfficialMobile ='',PersonaleMailID =''";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The two flags and two minute counts are added together and then zeroed
                        // on all existing categories by the next statement.
                        strCheckSQL = "ALTER TABLE Categories ADD IsCalculateHalfCompOff YesNo,IsCalculateNoCompOff YesNo,CalculateHalfCompOffMins Number,CalculateNoCompOffMins Number";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update Categories Set IsCalculateHalfCompOff ='0',IsCalculateNoCompOff ='0',CalculateHalfCompOffMins ='0',CalculateNoCompOffMins ='0'";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // EmployeeCompOffBroker and EmployeeCompOffRequest start empty. Their
                        // autoincrement primary keys number new rows from the engine's default
                        // seed.
                        strCheckSQL = "CREATE TABLE EmployeeCompOffBroker(EmployeeCompOffBrokerId  AUTOINCREMENT Not Null Primary key,\tEmployeeId Number,CompOffDate DateTime)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "CREATE TABLE EmployeeCompOffRequest(EmployeeCompOffRequestId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,WOP_HPDate DateTime,Reason text,Remarks text,IsApproved Number,ApprovedBy Text(50),LastModifiedBy  Text(50))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE EmployeeLeaveEntries ADD Reason TEXT(100),ContactNumber TEXT(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // This touches only the LeaveTypes row whose LeaveTypeId is 2. If no such
                        // row exists, the Update changes nothing and does not fail.
                        strCheckSQL = "Update LeaveTypes Set IsAllowNegativeBalance ='0' where LeaveTypeId=2";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE ExcelDeviceLogs_Report ADD FieldSeprator Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE DeviceLogs ADD IsApproved Number";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // Existing device logs are all set to IsApproved = 1. Rows added later get
                        // whatever value their inserting code supplies.
                        strCheckSQL = "Update DeviceLogs Set IsApproved ='1'";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "CREATE TABLE EmployeeDocuments(EmployeeDocumentId  AUTOINCREMENT Not Null Primary key,\tEmployeeId Number,DocumentTitle Text(200) ,UploadedDate DateTime,LastModifiedBy Text(50),Extension Text(50))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The two repository columns are added empty here and filled on the next
                        // line with paths under the application's base directory.
                        strCheckSQL = "ALTER TABLE MasterSettings ADD EmployeePhotoRepository TEXT(200),EmployeeDocumentRepository TEXT(200)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // This is an unfiltered Update, so every MasterSettings row gets the same
                        // two paths. AppDomain.BaseDirectory normally ends with a path separator,
                        // which is why the folder names are appended directly with no separator of
                        // their own.
                        strCheckSQL = "Update MasterSettings Set EmployeePhotoRepository='" + baseDirectory + "Employee Photos',EmployeeDocumentRepository='" + baseDirectory + "EmployeesDocuments'";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The table is created without a key and then seeded with exactly one row,
                        // which holds its single settings record.
                        strCheckSQL = "CREATE TABLE WebSMSSettings(IsAllInOut Number,AllInOutStatus Text(50),AllInOutLastRun Text(50),IsPresent Number,PresentScheduleTime Text(50),PresentCurrentStatus Text(50),PresentLastRun Text(50),IsAbsent Number,AbsentScheduleTime Text(50),AbsentCurrentStatus Text(50),AbsenttLastRun Text(50))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The seeded row has every feature flag at 0, every status at 'Not
                        // Running', the last-run fields at '1900-01-01 00:00' and both schedule
                        // times at '00:00', all stored as text.
                        strCheckSQL = "Insert into WebSMSSettings(IsAllInOut,AllInOutStatus,AllInOutLastRun,IsPresent,PresentScheduleTime,PresentCurrentStatus,PresentLastRun,IsAbsent,AbsentScheduleTime,AbsentCurrentStatus,AbsenttLastRun) values(0,'Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00')";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // Changing LeaveBalance to Double lets fractional leave balances be
                        // stored. The SQL Server branch makes the same change with float.
                        strCheckSQL = "ALTER table EmployeesLeavesBalance ALTER column LeaveBalance Double";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // Like WebSMSSettings, this table has no key and holds one settings row,
                        // which is inserted by the next statement.
                        strCheckSQL = "CREATE TABLE CustomizeFormatSettings(IsEtimeTrackLiteFormat Number,DataField1 Text(50),DataField2 Text(50),DataField3 Text(50),DataField4 Text(50),DataField5 Text(50),DataField6 Text(50),DataField7 Text(50),DataField8 Text(50),DataField9 Text(50),DataField1Header Text(50),DataField2Header Text(50),DataField3Header Text(50),DataField4Header Text(50),DataField5Header Text(50),DataField6Header Text(50),DataField7Header Text(50),DataField8Header Text(50),DataField9Header Text(50),DataField1Format Text(50),DataField2Format Text(50),DataField3Format Text(50),DataField4Format Text(50),DataField5Format Text(50),DataField6Format Text(50),DataField7Format Text(50),DataField8Format Text(50),DataField9Format Text(50),DataField1PrefixText Text(50),DataField2PrefixText Text(50),DataField3PrefixText Text(50),DataField4PrefixText Text(50),DataField5PrefixText Text(50),DataField6PrefixText Text(50),DataField7PrefixText Text(50),DataField8PrefixText Text(50),DataField9PrefixText Text(50),InText Text(50),OutText Text(50),BreakInText Text(50),BreakOutText Text(50),ShowHeader Number,FileNameFormat Text(50),IsPrefix Number,PrefixText Text(50),FileExtension Text(50),FieldSeparator Text(50))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The default row's values are listed in the same order as the 46 column
                        // names before them. Adding a column means editing both lists in step, or
                        // the insert fails and the upgrade rolls back.
                        strCheckSQL = "insert into CustomizeFormatSettings(IsEtimeTrackLiteFormat, DataField1, DataField2, DataField3, DataField4, DataField5, DataField6, DataField7, DataField8, DataField9, DataField1Header, DataField2Header, DataField3Header, DataField4Header, DataField5Header, DataField6Header, DataField7Header, DataField8Header, DataField9Header, DataField1Format, DataField2Format, DataField3Format, DataField4Format, DataField5Format, DataField6Format, DataField7Format, DataField8Format, DataField9Format, DataField1PrefixText, DataField2PrefixText, DataField3PrefixText, DataField4PrefixText, DataField5PrefixText, DataField6PrefixText, DataField7PrefixText, DataField8PrefixText, DataField9PrefixText, InText, OutText, BreakInText, BreakOutText, ShowHeader,FileNameFormat,IsPrefix,PrefixText,FileExtension,FieldSeparator)values(0,'EmployeeCode','LogDate','LogDate','Direction','None','None','None','None','None','EmployeeCode','LogDate','Direction','None','None','None','None','None','None','8','yyyyMMdd','HH:mm:ss','0','0','0','0','0','0','','','','','','','','','',',,P10',',,P20','2','3',1,'yyyyMMdd',0,'e','csv','Tab')";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // Permissions 6 and 7 are moved to the top level with ParentId 0. The two
                        // inserts that follow add new top-level entries with fixed ids.
                        strCheckSQL = "Update Permissions Set ParentId ='0' where PermissionId in(6,7)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The ids 103 and 104 are hard-coded. If either already exists and the id
                        // is unique, the insert throws, the catch rolls back every change in this
                        // step, and Version stays at 6.2.
                        strCheckSQL = "insert into Permissions(PermissionId,Permission,ParentId)values(103,'MemoSettings',0)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "insert into Permissions(PermissionId,Permission,ParentId)values(104,'EmployeeAnnualLeaveAccrual',0)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    }
                    else
                    {
                        // This branch follows the same sequence as the Access branch in SQL Server
                        // syntax. Its text columns are often wider, for example Reason is
                        // varchar(500) where Access uses TEXT(100).
                        strCheckSQL = "ALTER TABLE Employees ADD OfficialPhone varchar(50),OfficialMobile varchar(50),PersonaleMailID varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE AttendanceLogs ADD CompOff float";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update AttendanceLogs Set CompOff ='0'";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update Employees Set OfficialPhone ='',OfficialMobile ='',PersonaleMailID =''";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE Categories ADD IsCalculateHalfCompOff Int,IsCalculateNoCompOff Int,CalculateHalfCompOffMins Int,CalculateNoCompOffMins Int";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update Categories Set IsCalculateHalfCompOff ='0',IsCalculateNoCompOff ='0',CalculateHalfCompOffMins ='0',CalculateNoCompOffMins ='0'";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The primary key is declared as a named table constraint because SQL
                        // Server's identity column does not imply a key the way the Access
                        // AUTOINCREMENT declaration above does.
                        strCheckSQL = "CREATE TABLE EmployeeCompOffBroker(EmployeeCompOffBrokerId Int identity(1,1),\tEmployeeId Int,CompOffDate DateTime,CONSTRAINT EmployeeCompOffBroker_PK PRIMARY KEY (EmployeeCompOffBrokerId))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "CREATE TABLE EmployeeCompOffRequest(EmployeeCompOffRequestId Int identity(1,1),EmployeeId int,WOP_HPDate DateTime,Reason varchar(500),Remarks varchar(500),IsApproved int,ApprovedBy varchar(50),LastModifiedBy  varchar(50),CONSTRAINT EmployeeCompOffRequest_PK PRIMARY KEY (EmployeeCompOffRequestId))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE EmployeeLeaveEntries ADD Reason varchar(500),ContactNumber varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update LeaveTypes Set IsAllowNegativeBalance ='0' where LeaveTypeId=2";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE ExcelDeviceLogs_Report ADD FieldSeprator varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE DeviceLogs ADD IsApproved Int";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update DeviceLogs Set IsApproved ='1'";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "CREATE TABLE EmployeeDocuments(EmployeeDocumentId Int identity(1,1),\tEmployeeId Int,DocumentTitle varchar(200),UploadedDate DateTime,LastModifiedBy varchar(50),Extension varchar(50),CONSTRAINT EmployeeDocuments_PK PRIMARY KEY (EmployeeDocumentId))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE MasterSettings ADD EmployeePhotoRepository varchar(500),EmployeeDocumentRepository varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update MasterSettings Set EmployeePhotoRepository='" + baseDirectory + "Employee Photos',EmployeeDocumentRepository='" + baseDirectory + "EmployeesDocuments'";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // Only SQL Server changes these three AttendanceLogs columns to ntext. The
                        // Access branch leaves them unchanged.
                        strCheckSQL = "ALTER TABLE AttendanceLogs ALTER COLUMN PunchDirections ntext";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE AttendanceLogs ALTER COLUMN PunchDevicesName ntext";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE AttendanceLogs ALTER COLUMN ReportPunchRecords ntext";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // Like the Access change, this lets fractional leave balances be stored,
                        // here as float.
                        strCheckSQL = "alter table EmployeesLeavesBalance alter column LeaveBalance float";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "CREATE TABLE WebSMSSettings(IsAllInOut int,AllInOutStatus varchar(50),AllInOutLastRun varchar(50),IsPresent int,PresentScheduleTime varchar(50),PresentCurrentStatus varchar(50),PresentLastRun varchar(50),IsAbsent int,AbsentScheduleTime varchar(50),AbsentCurrentStatus varchar(50),AbsenttLastRun varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Insert into WebSMSSettings(IsAllInOut,AllInOutStatus,AllInOutLastRun,IsPresent,PresentScheduleTime,PresentCurrentStatus,PresentLastRun,IsAbsent,AbsentScheduleTime,AbsentCurrentStatus,AbsenttLastRun) values(0,'Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00')";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "CREATE TABLE CustomizeFormatSettings(IsEtimeTrackLiteFormat int,DataField1 varchar(50),DataField2 varchar(50),DataField3 varchar(50),DataField4 varchar(50),DataField5 varchar(50),DataField6 varchar(50),DataField7 varchar(50),DataField8 varchar(50),DataField9 varchar(50),DataField1Header varchar(50),DataField2Header varchar(50),DataField3Header varchar(50),DataField4Header varchar(50),DataField5Header varchar(50),DataField6Header varchar(50),DataField7Header varchar(50),DataField8Header varchar(50),DataField9Header varchar(50),DataField1Format varchar(50),DataField2Format varchar(50),DataField3Format varchar(50),DataField4Format varchar(50),DataField5Format varchar(50),DataField6Format varchar(50),DataField7Format varchar(50),DataField8Format varchar(50),DataField9Format varchar(50),DataField1PrefixText varchar(50),DataField2PrefixText varchar(50),DataField3PrefixText varchar(50),DataField4PrefixText varchar(50),DataField5PrefixText varchar(50),DataField6PrefixText varchar(50),DataField7PrefixText varchar(50),DataField8PrefixText varchar(50),DataField9PrefixText varchar(50),InText varchar(50),OutText varchar(50),BreakInText varchar(50),BreakOutText varchar(50),ShowHeader int,FileNameFormat varchar(50),IsPrefix int,PrefixText varchar(50),FileExtension varchar(50),FieldSeparator varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "insert into CustomizeFormatSettings(IsEtimeTrackLiteFormat, DataField1, DataField2, DataField3, DataField4, DataField5, DataField6, DataField7, DataField8, DataField9, DataField1Header, DataField2Header, DataField3Header, DataField4Header, DataField5Header, DataField6Header, DataField7Header, DataField8Header, DataField9Header, DataField1Format, DataField2Format, DataField3Format, DataField4Format, DataField5Format, DataField6Format, DataField7Format, DataField8Format, DataField9Format, DataField1PrefixText, DataField2PrefixText, DataField3PrefixText, DataField4PrefixText, DataField5PrefixText, DataField6PrefixText, DataField7PrefixText, DataField8PrefixText, DataField9PrefixText, InText, OutText, BreakInText, BreakOutText, ShowHeader,FileNameFormat,IsPrefix,PrefixText,FileExtension,FieldSeparator)values(0,'EmployeeCode','LogDate','LogDate','Direction','None','None','None','None','None','EmployeeCode','LogDate','Direction','None','None','None','None','None','None','8','yyyyMMdd','HH:mm:ss','0','0','0','0','0','0','','','','','','','','','',',,P10',',,P20','2','3',1,'yyyyMMdd',0,'e','csv','Tab')";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update Permissions Set ParentId ='0' where PermissionId in(6,7)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "insert into Permissions(PermissionId,Permission,ParentId)values(103,'MemoSettings',0)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "insert into Permissions(PermissionId,Permission,ParentId)values(104,'EmployeeAnnualLeaveAccrual',0)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    }
                    // The version is written last, inside the same transaction. If any earlier
                    // statement throws, the database still reports 6.2 and the step can run again
                    // from the start.
                    strCheckSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.3'";
                    eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    // The caller's object is updated before Commit, so it already holds 6.3 when
                    // the commit runs.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.3";
                    // Commit makes all schema changes and the new Version visible together. Until
                    // then, other commands on the connection that are outside this transaction do
                    // not see them.
                    transact.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback undoes everything done through the transaction. The exception is
                    // not rethrown, so the caller must check for a non-empty return string to
                    // detect a failure.
                    transact.Rollback();
                    return ex.Message;
                }

            }
            // This is reached both after a commit and when the version did not match, so "" means
            // nothing failed and does not mean the upgrade ran.
            return "";
        }

        /// <summary>
        /// Upgrades from 6.3 to 6.4 by changing only the type of Employees.ReportTo. It uses the
        /// same version gate, transaction and return contract as the 6.2-to-6.3 step.
        /// </summary>
        private string OfficeSuite63to64(ref MasterDetail objMasterDetail)
        {
            string strCheckSQL = string.Empty;
            string value = "";
            strCheckSQL = "Select Version from MasterSettings";
            value = eTime_ExecuteScalar(strCheckSQL).ToString();
            writeErrorLogFile("Begin version OfficeSuite63to64 and Current version - " + value);
            // This runs only when the previous step has left the version at 6.3, or when the
            // database was already there.
            if (value.Equals("Pelvalio Smart Office Suite 6.3"))
            {
                OleDbTransaction transact = objOleDbConnection.BeginTransaction();
                try
                {
                    // Access alters the column to Text(100), and SQL Server to varchar(500).
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // ALTER column changes the column in place, and existing ReportTo values
                        // stay in the same column.
                        strCheckSQL = "ALTER TABLE Employees ALTER column ReportTo Text(100)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    }
                    else
                    {
                        strCheckSQL = "ALTER TABLE Employees ALTER column ReportTo varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    }
                    // The version bump is again the last statement in the transaction, so a failed
                    // type change leaves 6.3 in place.
                    strCheckSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.4'";
                    eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.4";
                    transact.Commit();
                }
                catch (Exception ex)
                {
                    transact.Rollback();
                    return ex.Message;
                }

            }
            return "";
        }

        /// <summary>
        /// Upgrades from 6.4 to 6.5. It adds SMS success tracking, a no-punch SMS table,
        /// per-message exclusion days, export prefix settings and a last-download date, and retypes
        /// two columns. The control flow and return value are the same as in the earlier steps.
        /// </summary>
        private string OfficeSuite64to65(ref MasterDetail objMasterDetail)
        {
            string strCheckSQL = string.Empty;
            string value = "";
            strCheckSQL = "Select Version from MasterSettings";
            value = eTime_ExecuteScalar(strCheckSQL).ToString();
            writeErrorLogFile("Begin version OfficeSuite64to65 and Current version - " + value);
            if (value.Equals("Pelvalio Smart Office Suite 6.4"))
            {
                OleDbTransaction transact = objOleDbConnection.BeginTransaction();
                try
                {
                    // In this step the Access statements spell out ADD column, while the SQL
                    // Server branch uses ADD followed directly by the column definition.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // IsSuccess and SuccessStatusValue are added without a backfill, so
                        // existing MessageLogs and SMSSettings rows hold NULL there.
                        strCheckSQL = "ALTER TABLE MessageLogs Add column IsSuccess Number";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE SMSSettings Add column SuccessStatusValue Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // This table has no key column in either branch. Only the SQL Server
                        // branch also creates an index on it.
                        strCheckSQL = "CREATE TABLE EmployeeNoPunchSMSDetails(EmployeeId Number,LogDate DateTime,SMSFlag Number)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE CustomizeFormatSettings Add column CreateFileLastDownload Number";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE CustomizeFormatSettings Add column LastLogDownloadDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The two prefix columns are added together and then set on every existing
                        // row to a length of 1 and empty text.
                        strCheckSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD  DeviceIdPrefixLength Number, DeviceIdPrefixText Text(1)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update ParallelDatabaseExportDetails set DeviceIdPrefixLength=1, DeviceIdPrefixText=''";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // ExcludeSMSDays is seeded with one row that has all six flags at 0 and an
                        // empty ExcludeDays value.
                        strCheckSQL = "CREATE TABLE ExcludeSMSDays(IsFirstIn Number,IsLastOut Number,IsAllInOut Number,IsNoPunch Number,IsPresent Number,IsAbsent Number,ExcludeDays Text)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'')";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // LogDate is dropped and added back as text rather than converted. The new
                        // column is NULL on every existing MessageLogs row, so any earlier date
                        // values there are not carried over.
                        strCheckSQL = "ALTER TABLE MessageLogs drop column LogDate";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE MessageLogs Add LogDate Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // Changing LeaveStatus to Double lets it hold fractional values. The SQL
                        // Server branch uses float.
                        strCheckSQL = "ALTER table AttendanceLogs ALTER column LeaveStatus Double";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    }
                    else
                    {
                        // These are the same changes as the Access branch, with int, varchar and
                        // nvarchar types.
                        strCheckSQL = "ALTER TABLE MessageLogs Add IsSuccess int";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE SMSSettings Add SuccessStatusValue varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "CREATE TABLE EmployeeNoPunchSMSDetails(EmployeeId int,LogDate DateTime,SMSFlag int)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The index orders each employee's rows by LogDate from newest to oldest.
                        // Only the SQL Server branch creates it.
                        strCheckSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_LogDate ON EmployeeNoPunchSMSDetails(EmployeeId ASC,LogDate DESC)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE CustomizeFormatSettings Add CreateFileLastDownload int";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE CustomizeFormatSettings Add LastLogDownloadDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD DeviceIdPrefixLength int, DeviceIdPrefixText varchar(1)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update ParallelDatabaseExportDetails set DeviceIdPrefixLength=1, DeviceIdPrefixText=''";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "CREATE TABLE ExcludeSMSDays(IsFirstIn int,IsLastOut int,IsAllInOut int,IsNoPunch int,IsPresent int,IsAbsent int,ExcludeDays nvarchar(1000))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'')";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // As in the Access branch, dropping and re-adding LogDate leaves the
                        // column empty on existing rows.
                        strCheckSQL = "ALTER TABLE MessageLogs drop column LogDate";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE MessageLogs Add LogDate varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER table AttendanceLogs ALTER column LeaveStatus float";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    }
                    // Setting 6.5 here is what lets OfficeSuite65to66 run next.
                    strCheckSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.5'";
                    eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.5";
                    transact.Commit();
                }
                catch (Exception ex)
                {
                    transact.Rollback();
                    // This returns the failing statement's exception message after rollback, so
                    // the database is still at 6.4.
                    return ex.Message;
                }

            }
            return "";
        }

        /// <summary>
        /// Upgrades from 6.5 to 6.6. It adds a card-issue history table, ToDate columns on the
        /// shift, leave and special-entry tables, an RFID issue counter and engine-specific column
        /// changes, and then moves the version to 6.6.
        /// </summary>
        private string OfficeSuite65to66(ref MasterDetail objMasterDetail)
        {
            string strCheckSQL = string.Empty;
            string value = "";
            strCheckSQL = "Select Version from MasterSettings";
            value = eTime_ExecuteScalar(strCheckSQL).ToString();
            writeErrorLogFile("Begin version OfficeSuite65to66 and Current version - " + value);
            if (value.Equals("Pelvalio Smart Office Suite 6.5"))
            {
                OleDbTransaction transact = objOleDbConnection.BeginTransaction();
                try
                {
                    // The two branches share most statements but differ in their extras. Access
                    // adds employee-code prefix fields to ParallelDatabaseExportDetails, and SQL
                    // Server widens two MessageLogs columns to nvarchar(500).
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // The key is declared inline as AUTOINCREMENT Not Null Primary key, which
                        // is the Access equivalent of the identity column with a named constraint
                        // in the other branch.
                        strCheckSQL = "CREATE TABLE EmployeeCardIssuedDetails(EmployeeCardIssuedDetailsId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,IssueDate DateTime,NoOfTime Number,CardNumber Text(50))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE EmployeeShift Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE EmployeeLeaveEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // Each existing row's new ToDate gets that row's own Shiftdate. For
                        // example, a row dated 5 March gets ToDate 5 March. The same backfill
                        // follows for special entries from SpecialEntryDate and for leave entries
                        // from LeaveDate.
                        strCheckSQL = "Update EmployeeShift set ToDate=Shiftdate";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE EmployeeSpecialEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update EmployeeLeaveEntries set ToDate=LeaveDate";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The four employee-code prefix columns are filled on existing rows by the
                        // next Update: an empty field name, the flag at 0, a length of 1 and empty
                        // prefix text.
                        strCheckSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD  EmpCodeFieldName Text(50),IsEmpCodePrefixText YesNo ,EmpCodePrefixLength Number, EmpCodePrefixText Text(1)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update ParallelDatabaseExportDetails set EmpCodeFieldName='',IsEmpCodePrefixText=0,EmpCodePrefixLength=1, EmpCodePrefixText=''";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE EmployeesBio Add RFIDIssuedNoOfTimes Number";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // Every existing EmployeesBio row starts with RFIDIssuedNoOfTimes = 1.
                        // Rows inserted later depend on their own insert statements for this
                        // value.
                        strCheckSQL = "Update EmployeesBio set RFIDIssuedNoOfTimes=1";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    }
                    else
                    {
                        strCheckSQL = "CREATE TABLE EmployeeCardIssuedDetails(EmployeeCardIssuedDetailsId  Int identity(1,1),EmployeeId Int,IssueDate DateTime,NoOfTime Int,CardNumber varchar(50),CONSTRAINT EmployeeCardIssuedDetails_PK PRIMARY KEY (EmployeeCardIssuedDetailsId))";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE EmployeeShift Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE EmployeeLeaveEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update EmployeeShift set ToDate=Shiftdate";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update EmployeeLeaveEntries set ToDate=LeaveDate";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE EmployeesBio Add RFIDIssuedNoOfTimes int";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update EmployeesBio set RFIDIssuedNoOfTimes=1";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE EmployeeSpecialEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        // The type of Status and MessageText is changed in place to nvarchar(500),
                        // so existing values stay in their columns.
                        strCheckSQL = "ALTER TABLE MessageLogs ALTER column Status nvarchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                        strCheckSQL = "ALTER TABLE MessageLogs ALTER column MessageText nvarchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    }
                    // After this commit the version reads 6.6, and all four steps will skip on any
                    // later call.
                    strCheckSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.6'";
                    eTime_ExecuteNonQueryWithTransaction(strCheckSQL, transact);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.6";
                    transact.Commit();
                }
                catch (Exception ex)
                {
                    // This rolls back to 6.5 and reports the error text to the caller instead of
                    // throwing it.
                    transact.Rollback();
                    return ex.Message;
                }

            }
            // An empty string here means either that the upgrade committed or that the database
            // was not at 6.5.
            return "";
        }
    }
}
