/*
 * Upgrades the database schema one release at a time: each private method moves the stored version
 * string in MasterSettings from one value to the next. Every method reads that version first and
 * does nothing unless it equals the method's expected starting value. When it matches, the method
 * runs its DDL and data changes in one transaction on the shared
 * DatabaseGlobal.objOleDbConnection. It uses Access syntax when DatabaseGlobal.DatabaseType is "MS
 * Access" and T-SQL otherwise, then writes the next version and commits. Calling the methods from
 * oldest to newest therefore walks a database forward; a database at the 5.3 string skips the
 * first two and is upgraded by the third onward.
 */
using System;
using System.Linq;
using eTimeMate;
using System.Data.OleDb;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        /// <summary>
        /// Applies the first upgrade step and reports the outcome as a string. An empty string
        /// means either the step ran and committed or the stored version did not match. A non-empty
        /// string is the message of the exception that caused the rollback. The caller's
        /// MasterDetail gets the new version only when the step runs, which is how a skip can be
        /// told apart from success.
        /// </summary>
        private string OfficeSuite51to52(ref MasterDetail objMasterDetail)
        {
            string strQuery = string.Empty;


            string Version = "";

            // MasterSettings is read as a single value; the upgrade assumes it holds one row
            // carrying the current version string.
            strQuery = "Select Version from MasterSettings";

            // This read happens before the try block, so an exception here reaches the caller
            // instead of being returned as a message.
            Version = eTime_ExecuteScalar(strQuery).ToString();
            writeErrorLogFile("Begin version OfficeSuite51to52 and Current version - " + Version);
            // An exact, case-sensitive comparison: any other stored text, including a later
            // version, leaves the schema untouched and falls through to return "".
            if (Version.Equals("Pelvalio Smart Office Suite 5.1"))
            {

                // Every statement below is passed this transaction so the whole step commits or
                // rolls back together; the version update is part of it, so a failed step leaves
                // the old version in place for a retry.
                OleDbTransaction objTransaction = DatabaseGlobal.objOleDbConnection.BeginTransaction();

                try
                {
                    // Only the exact string "MS Access" selects the Access dialect (AUTOINCREMENT,
                    // YesNo, Memo, Yes/No literals); every other value takes the T-SQL branch
                    // below.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // UsersFP is dropped and rebuilt with a fresh shape, so any fingerprint
                        // rows already in it are discarded. A failure of the drop is
                        // caught here and does not stop the upgrade.
                        try
                        {
                            strQuery = "DROP TABLE UsersFP";
                            eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                        }
                        catch (Exception ex)
                        {


                        }

                        // Rebuilt whether or not the drop above succeeded; if the old table
                        // survived the drop, this CREATE throws and the whole step rolls back.
                        strQuery = "CREATE TABLE UsersFP (UsersFPId AUTOINCREMENT Not Null Primary key,EmployeeCodeInDevice Text,BioVersion Text,FID Number,FingerPrint Memo)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Existing EmployeesBio rows get an empty DeviceId, since no update
                        // follows to fill it.
                        strQuery = "ALTER TABLE EmployeesBio ADD DeviceId int";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "CREATE TABLE DeviceCommands (DeviceCommandId AUTOINCREMENT Not Null Primary key,Title Text,DeviceCommand Text,SerialNumber Text,Status Text,CreationDate Text,ExecutionDate Text)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // The export settings table is created with all mapping columns, but the
                        // seed row below fills only the first ten; the rest stay empty.
                        strQuery = "CREATE TABLE ParallelDatabaseExportDetails (IsParallelDatabaseExport YesNo,DatabaseType  Text,Authentication Text,DatabaseServer Text,DatabaseName Text,UserName Text,DatabasePassword Text,ServiceName Text,PortNumber Text,FilePath Text,TableNameMappedField Text,EmployeeCodeMappedField Text,EmployeeCodeLength Text,IsEmployeeCodePrefix YesNo,EmployeeCodePrefixText Text,LogDateMappedField Text,LogDateFormat Text,PunchDirectionMappedField Text,PunchDirectionInName Text,PunchDirectionOutName Text,WorkCodeMappedField Text,DownloadDateMappedField Text,DownloadDateFormat Text,ReservedField1MappedField Text,ReservedField1MappedFieldValue Text,ReservedField2MappedField Text,ReservedField2MappedFieldValue Text,ReservedField3MappedField Text,ReservedField3MappedFieldValue Text)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Seeds one settings row with IsParallelDatabaseExport set to 0, so the
                        // feature starts switched off for upgraded databases.
                        strQuery = "insert into ParallelDatabaseExportDetails(IsParallelDatabaseExport,DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,ServiceName,PortNumber,FilePath) values(0,'SQL Server','Windows Autentication','LocalHost','','pelvalio','pelvalio','XE','1521','')";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Four columns are added in one ALTER; DeviceVendor must exist before the
                        // next statement can fill it.
                        strQuery = "ALTER TABLE Devices ADD IsRealTime YesNo,TransTimes Text,TransInterval Text,DeviceVendor Text";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Backfills every existing device with the same vendor value, since the
                        // new column would otherwise be empty.
                        strQuery = "Update Devices set DeviceVendor ='Pelvalio'";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Update Companies Set CompanyIsVisible=Yes";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Positional insert: the three values go into the Permissions columns in
                        // table order, so this depends on that table having exactly three columns
                        // in that order. A second run would try to insert PermissionId 84 again.
                        strQuery = "insert into Permissions values(84,'ExportReport',84)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Runs after the insert so that the newly added 84 is included: all nine
                        // listed permissions end up with ParentId 0.
                        strQuery = "update Permissions set ParentId=0 where PermissionId in(73,74,75,76,77,78,82,83,84)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Every system user gets AccessI set to No in one pass; no rows are
                        // filtered.
                        strQuery = "Update SystemUsers Set AccessI=No";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // ShiftRoster holds day-of-week shift ids, ShiftId1 to ShiftId31 and
                        // weekly-off settings in one row per rotation; the numbered columns are
                        // declared out of order but are addressed by name.
                        strQuery = "CREATE TABLE ShiftRoster(ShiftRotationMasterId AUTOINCREMENT NOT NULL Primary key,ShiftRotationMasterName Text,BeginDay DateTime,EndDay DateTime,SHIFTROTATIONTYPE Text,MondayShiftId int,TuesdayShiftId int,WednesdayShiftId int,ThursdayShiftId int,FridayShiftId int,SaturdayShiftId int,SundayShiftId int,ShiftId1 int,ShiftId2 int,ShiftId3 int,ShiftId4 int,ShiftId5 int,ShiftId6 int,ShiftId7 int,ShiftId8 int,ShiftId9 int,ShiftId10 int,ShiftId20 int,ShiftId19 int,ShiftId18 int,ShiftId17 int,ShiftId16 int,ShiftId15 int,ShiftId14 int,ShiftId13 int,ShiftId12 int,ShiftId11 int,ShiftId30 int,ShiftId29 int,ShiftId28 int,ShiftId27 int,ShiftId26 int,ShiftId25 int,ShiftId24 int,ShiftId23 int,ShiftId22 int,ShiftId21 int,ShiftId31 int,WeeklyOff1 int,WeeklyOff2 int,WeeklyOff1Day Text,WeeklyOff2Day Text,WeeklyOff2Occurrence Text)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // One row per generated date, linked back to a rotation through
                        // ShiftRotationMasterId.
                        strQuery = "CREATE TABLE ShiftRosterShifts (ShiftRosterShiftId  AUTOINCREMENT NOT NULL Primary key,ShiftRotationMasterId int,ShiftDate DateTime,ShiftId int)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "ALTER TABLE Employees ADD ShiftRotationMasterId int";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Existing employees get 0 rather than an empty value, so every row has a
                        // numeric rotation id after the upgrade.
                        strQuery = "Update Employees set ShiftRotationMasterId =0";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // A failure of this ALTER, such as the columns already being present, is
                        // caught and ignored so the remaining statements still run.
                        try
                        {
                            strQuery = "ALTER TABLE MasterSettings ADD IsAutoBackUp YesNo,AutoBackuppath Text,BackupDays int,LastBackupDate DateTime";
                            eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                        }

                        catch (Exception ex)
                        {


                        }

                        // Drops both columns with whatever data they hold; unlike the backup ALTER
                        // above it is not wrapped, so a failure here aborts the step.
                        strQuery = "alter table DeviceLogs drop column LeaveStatus, LeaveTypeId";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                    }
                    else
                    {

                        // The T-SQL branch guards the drop with OBJECT_ID instead of a try/catch,
                        // so a missing UsersFP is simply skipped.
                        strQuery = "IF OBJECT_ID('dbo.UsersFP', 'U') IS NOT NULL DROP TABLE dbo.UsersFP";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Same columns as the Access version, mapped to identity, varchar and
                        // ntext, with a named primary key constraint.
                        strQuery = "CREATE TABLE UsersFP (UsersFPId  Int identity(1,1),EmployeeCodeInDevice varchar(255),BioVersion varchar(50),FID int,FingerPrint ntext,CONSTRAINT UsersFP_PK PRIMARY KEY (UsersFPId))";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "ALTER TABLE EmployeesBio ADD DeviceId int";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "CREATE TABLE DeviceCommands (DeviceCommandId  Int identity(1,1),Title varchar(255),DeviceCommand ntext,SerialNumber varchar(50),Status varchar(50),CreationDate varchar(50),ExecutionDate varchar(50),CONSTRAINT DeviceCommands_PK PRIMARY KEY (DeviceCommandId))";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // The YesNo flags of the Access version become int columns here; 0 and 1
                        // stand for false and true throughout this branch.
                        strQuery = "CREATE TABLE ParallelDatabaseExportDetails (IsParallelDatabaseExport int,DatabaseType  varchar(255),Authentication varchar(255),DatabaseServer varchar(255),DatabaseName varchar(255),UserName varchar(255),DatabasePassword varchar(255),ServiceName varchar(255),PortNumber varchar(255),FilePath varchar(255),TableNameMappedField varchar(255),EmployeeCodeMappedField varchar(255),EmployeeCodeLength varchar(255),IsEmployeeCodePrefix int,EmployeeCodePrefixText varchar(255),LogDateMappedField varchar(255),LogDateFormat varchar(255),PunchDirectionMappedField varchar(255),PunchDirectionInName varchar(255),PunchDirectionOutName varchar(255),WorkCodeMappedField varchar(255),DownloadDateMappedField varchar(255),DownloadDateFormat varchar(255),ReservedField1MappedField varchar(255),ReservedField1MappedFieldValue varchar(255),ReservedField2MappedField varchar(255),ReservedField2MappedFieldValue varchar(255),ReservedField3MappedField varchar(255),ReservedField3MappedFieldValue varchar(255))";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "insert into ParallelDatabaseExportDetails(IsParallelDatabaseExport,DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,ServiceName,PortNumber,FilePath) values(0,'SQL Server','Windows Autentication','LocalHost','','pelvalio','pelvalio','XE','1521','')";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "ALTER TABLE Devices ADD IsRealTime int,TransTimes varchar(255),TransInterval varchar(255),DeviceVendor varchar(255)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Update Devices set DeviceVendor ='Pelvalio'";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Adds AccessI only when sys.columns has no column of that name, so the
                        // update on the next line has a column to write. The Access branch has no
                        // such add and only updates.
                        strQuery = "if not exists(select * from sys.columns where name = 'AccessI')ALTER TABLE SystemUsers ADD AccessI int";            
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Sets every system user to 0, matching the No written by the Access
                        // branch.
                        strQuery = "Update SystemUsers Set AccessI=0";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Update Companies Set CompanyIsVisible=1";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "insert into Permissions values(84,'ExportReport',84)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "update Permissions set ParentId=0 where PermissionId in(73,74,75,76,77,78,82,83,84)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Same layout as the Access ShiftRoster, with the key declared through the
                        // PK_ShiftRoster constraint instead of inline.
                        strQuery = "CREATE TABLE ShiftRoster(ShiftRotationMasterId int IDENTITY(1,1) NOT NULL,ShiftRotationMasterName varchar(50) NULL,BeginDay datetime NULL,EndDay datetime NULL,SHIFTROTATIONTYPE varchar(50) NULL,MondayShiftId int NULL,TuesdayShiftId int NULL,WednesdayShiftId int NULL,ThursdayShiftId int NULL,FridayShiftId int NULL,SaturdayShiftId int NULL,SundayShiftId int NULL,ShiftId1 int NULL,ShiftId2 int NULL,ShiftId3 int NULL,ShiftId4 int NULL,ShiftId5 int NULL,ShiftId6 int NULL,ShiftId7 int NULL,ShiftId8 int NULL,ShiftId9 int NULL,ShiftId10 int NULL,ShiftId20 int NULL,ShiftId19 int NULL,ShiftId18 int NULL,ShiftId17 int NULL,ShiftId16 int NULL,ShiftId15 int NULL,ShiftId14 int NULL,ShiftId13 int NULL,ShiftId12 int NULL,ShiftId11 int NULL,ShiftId30 int NULL,ShiftId29 int NULL,ShiftId28 int NULL,ShiftId27 int NULL,ShiftId26 int NULL,ShiftId25 int NULL,ShiftId24 int NULL,ShiftId23 int NULL,ShiftId22 int NULL,ShiftId21 int NULL,ShiftId31 int NULL,WeeklyOff1 int NULL,WeeklyOff2 int NULL,WeeklyOff1Day varchar(50) NULL,WeeklyOff2Day varchar(50) NULL,WeeklyOff2Occurrence varchar(50) NULL,CONSTRAINT PK_ShiftRoster PRIMARY KEY (ShiftRotationMasterId))";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "CREATE TABLE ShiftRosterShifts (ShiftRosterShiftId  Int identity(1,1),ShiftRotationMasterId int,ShiftDate datetime,ShiftId int,CONSTRAINT ShiftRosterShifts_PK PRIMARY KEY (ShiftRosterShiftId))";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "ALTER TABLE Employees ADD ShiftRotationMasterId int";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Update Employees set ShiftRotationMasterId =0";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // As in the Access branch, a failing backup-settings ALTER is swallowed
                        // and the step continues.
                        try
                        {
                            strQuery = "ALTER TABLE MasterSettings ADD IsAutoBackUp int,AutoBackuppath varchar(255),BackupDays int,LastBackupDate datetime";
                            eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                        }

                        catch (Exception ex)
                        {


                        }

                        strQuery = "alter table DeviceLogs drop column LeaveStatus, LeaveTypeId";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    }


                    // Written inside the same transaction as the schema changes, so the stored
                    // version moves only if the step commits.
                    strQuery = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.2'";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    // Updates the caller's object through the ref parameter. Together with the
                    // empty return, this tells the caller the step actually ran.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.2";


                    // Any exception from the statements above, or from Commit itself, lands in the
                    // catch below.
                    objTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // Undoes every statement of this step, including the version update, and hands
                    // back the exception text instead of rethrowing.
                    objTransaction.Rollback();
                    return ex.Message;
                }
            }
            // Reached both after a successful commit and when the version did not match.
            return "";
        }

        /// <summary>
        /// Applies the second step: the same check, transaction and return pattern as the first,
        /// adding one flag column to DeviceSettings.
        /// </summary>
        private string OfficeSuite52to53(ref MasterDetail objMasterDetail)
        {
            string strQuery = string.Empty;


            string Version = "";

            strQuery = "Select Version from MasterSettings";

            Version = eTime_ExecuteScalar(strQuery).ToString();
            writeErrorLogFile("Begin version OfficeSuite52to53 and Current version - " + Version);
            // Runs only for the exact 5.2 string, which the first step writes; a database upgraded
            // by it in the same session passes straight into this step.
            if (Version.Equals("Pelvalio Smart Office Suite 5.2"))
            {

                OleDbTransaction objTransaction = DatabaseGlobal.objOleDbConnection.BeginTransaction();

                try
                {
                    // The flag is YesNo under Access and int otherwise. No value is backfilled, so
                    // existing DeviceSettings rows keep an empty flag.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        strQuery = "ALTER TABLE DeviceSettings ADD IsParallelDatabaseDownload YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    }
                    else
                    {
                        strQuery = "ALTER TABLE DeviceSettings ADD IsParallelDatabaseDownload int";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    }

                    // Setting the version last, inside the transaction, keeps the stored version
                    // in line with the schema if the ALTER fails.
                    strQuery = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.3'";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.3";

                    objTransaction.Commit();
                }
                catch (Exception ex)
                {
                    objTransaction.Rollback();
                    return ex.Message;
                }
            }
            return "";
        }

        /// <summary>
        /// Applies the third step: adds holiday and reporting columns and replaces the leave types
        /// with a fixed set. It also clears all leave entries and balances, so existing leave data
        /// does not survive this step. Unlike the first two steps, it writes no log line.
        /// </summary>
        private string OfficeSuite53to54(ref MasterDetail objMasterDetail)
        {
            string strQuery = string.Empty;
            string Version = "";

            strQuery = "Select Version from MasterSettings";
            // As in the earlier steps, a failure of this read is not caught here.
            Version = eTime_ExecuteScalar(strQuery).ToString();

            if (Version.Equals("Pelvalio Smart Office Suite 5.3"))
            {
                OleDbTransaction objTransaction = DatabaseGlobal.objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // Added without a default, so RestrictedHolidayLimit starts empty for the
                        // existing MasterSettings row.
                        strQuery = "ALTER TABLE MasterSettings ADD RestrictedHolidayLimit Number";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // The ShiftRosterId drop is allowed to fail, for example when the column
                        // is absent, without stopping the step.
                        try
                        {
                            strQuery = "ALTER table Employees drop column ShiftRosterId";
                            eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                        }
                        catch (Exception ex)
                        {
                        }

                        // Both new AttendanceLogs flags start empty on existing rows; nothing
                        // below fills them.
                        strQuery = "ALTER TABLE AttendanceLogs  ADD IsOnRestrictedHoliday YesNo,IsOnCompOff YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "ALTER TABLE Employees ADD ReportTo number";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Every employee gets ReportTo 0 right after the column is added, so no
                        // row is left empty.
                        strQuery = "Update Employees set ReportTo  =0";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "ALTER TABLE Holidays ADD HolidayType Text";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // All existing holidays are marked 'Mandatory'; only new holidays can
                        // carry another type.
                        strQuery = "Update Holidays set HolidayType  ='Mandatory'";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Not guarded, so if LeaveTypes does not exist the step rolls back.
                        // Dropping it also removes all existing leave types.
                        strQuery = "DROP TABLE LeaveTypes";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Recreated with an autoincrement key, so the five inserts below receive
                        // fresh ids in insert order.
                        strQuery = "CREATE TABLE LeaveTypes (LeaveTypeId AUTOINCREMENT Not Null Primary key,LeaveTypeName Text,LeaveTypeCode Text,CarryForwardLimit Number,Gender Text,YearlyLimit Number,Description Text,IsAllowNegativeBalance YesNo,RecordStatus Number)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Five fixed leave types follow. IsAllowNegativeBalance is written as 0 or
                        // -1; in an Access YesNo column -1 is Yes. For example, Restricted Holiday
                        // gets 0 carry-forward, a yearly limit of 5 and negative balance off.
                        strQuery = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Restricted Holiday','RHO',0,'All',5,'',0,1)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Comp Off has a yearly limit of 0 but allows a negative balance (-1).
                        strQuery = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Comp Off','COFF',0,'All',0,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Casual Leave and the Paid Leave row below both allow 5 days of
                        // carry-forward against a yearly limit of 10.
                        strQuery = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Casual Leave','CL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Paid Leave','PL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Sick Leave','SL',0,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Both leave tables are emptied because their rows refer to leave types
                        // that were just dropped and recreated with new ids.
                        strQuery = "Delete from EmployeeLeaveEntries";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Delete from EmployeesLeavesBalance";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    }
                    else
                    {
                        // Mirrors the Access branch with int and varchar types; the order of
                        // statements is the same.
                        strQuery = "ALTER TABLE MasterSettings ADD RestrictedHolidayLimit int";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        
                        // Same swallowed drop as in the Access branch.
                        try
                        {
                            strQuery = "ALTER table Employees drop column ShiftRosterId";
                            eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                        }
                        catch (Exception ex)
                        {
                        }

                        strQuery = "ALTER TABLE AttendanceLogs  ADD IsOnRestrictedHoliday int,IsOnCompOff int";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "ALTER TABLE Employees ADD ReportTo int";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Update Employees set ReportTo  =0";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "ALTER TABLE Holidays ADD HolidayType  varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Update Holidays set HolidayType  ='Mandatory'";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Unguarded here too, unlike the OBJECT_ID check used for UsersFP in the
                        // first step.
                        strQuery = "DROP TABLE LeaveTypes";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "CREATE TABLE LeaveTypes (LeaveTypeId  Int identity(1,1),LeaveTypeName varchar(255),LeaveTypeCode varchar(255),CarryForwardLimit int,Gender varchar(255),YearlyLimit int,Description varchar(255),IsAllowNegativeBalance int,RecordStatus int,CONSTRAINT LeaveTypes_PK PRIMARY KEY (LeaveTypeId))";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // In this branch IsAllowNegativeBalance is a plain int, so the same -1 and
                        // 0 values are stored as written.
                        strQuery = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Restricted Holiday','RHO',0,'All',5,'',0,1)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Comp Off','COFF',0,'All',0,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Casual Leave','CL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Paid Leave','PL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)  values('Sick Leave','SL',0,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Clears leave entries and balances for the same reason as in the Access
                        // branch.
                        strQuery = "Delete from EmployeeLeaveEntries";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        strQuery = "Delete from EmployeesLeavesBalance";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    }

                    // Moves the version to 5.4 only together with everything above, in a single
                    // commit.
                    strQuery = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.4'";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.4";

                    objTransaction.Commit();
                }
                catch (Exception ex)
                {
                    objTransaction.Rollback();
                    return ex.Message;
                }
            }
            return "";
        }

        /// <summary>
        /// Applies the fourth step: adds a partial-day flag and a punch-records text column to
        /// AttendanceLogs, with the same version check and transaction pattern.
        /// </summary>
        private string OfficeSuite54to55(ref MasterDetail objMasterDetail)
        {
            string strQuery = string.Empty;
            string Version = "";

            strQuery = "Select Version from MasterSettings";
            Version = eTime_ExecuteScalar(strQuery).ToString();

            // Any stored version other than exactly 5.4 skips this step and returns "".
            if (Version.Equals("Pelvalio Smart Office Suite 5.4"))
            {
                OleDbTransaction objTransaction = DatabaseGlobal.objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {

                        // Both columns start empty on existing attendance rows; nothing backfills
                        // them.
                        strQuery = "ALTER TABLE AttendanceLogs ADD IsPartialDay YesNo,ReportPunchRecords Text";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                    }
                    else
                    {

                        // ReportPunchRecords is capped at 500 characters in this branch, while the
                        // Access Text column has Access's own limit.
                        strQuery = "ALTER TABLE AttendanceLogs ADD IsPartialDay int,ReportPunchRecords varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    }

                    // The version bump shares the transaction, so a failed ALTER leaves 5.4 in
                    // place.
                    strQuery = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.5'";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.5";

                    objTransaction.Commit();
                }
                catch (Exception ex)
                {
                    objTransaction.Rollback();
                    return ex.Message;
                }
            }
            return "";
        }

        /// <summary>
        /// Applies the fifth step: adds the ForSinglePunch setting to Categories and resets a
        /// second flag on every category, then bumps the version to 5.6.
        /// </summary>
        private string OfficeSuite55to56(ref MasterDetail objMasterDetail)
        {
            string strQuery = string.Empty;
            string Version = "";

            strQuery = "Select Version from MasterSettings";
            Version = eTime_ExecuteScalar(strQuery).ToString();

            if (Version.Equals("Pelvalio Smart Office Suite 5.5"))
            {
                OleDbTransaction objTransaction = DatabaseGlobal.objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // The column must exist before the update below can assign it; both
                        // statements run in this one transaction.
                        strQuery = "ALTER TABLE Categories ADD ForSinglePunch Text";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Every category gets the same ForSinglePunch text, and
                        // IsNeglectLastInPunch is set to false on all rows. That flag is expected
                        // to exist already, since no ALTER adds it here.
                        strQuery = "update Categories set ForSinglePunch='In punch + 1 mins',IsNeglectLastInPunch=false";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    }
                    else
                    {
                        strQuery = "ALTER TABLE Categories ADD ForSinglePunch varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);

                        // Writes the same values as the Access branch, with 0 standing for false
                        // in the int column.
                        strQuery = "update Categories set ForSinglePunch='In punch + 1 mins',IsNeglectLastInPunch=0";
                        eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    }

                    // As in the other steps, the version and the caller's MasterDetail change only
                    // after every statement above has succeeded.
                    strQuery = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.6'";
                    eTime_ExecuteNonQueryWithTransaction(strQuery, objTransaction);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.6";

                    objTransaction.Commit();
                }
                catch (Exception ex)
                {
                    objTransaction.Rollback();
                    return ex.Message;
                }
            }
            // Also returned when the version did not match, so a blank result alone does not show
            // that this step ran.
            return "";
        }
    }
}
