/*
 * Upgrades the database schema one release step at a time, 5.9 to 6.0 to 6.1 to 6.2, using
 * Access-style or SQL Server-style DDL as chosen by DatabaseGlobal.DatabaseType. Each method reads
 * Version from MasterSettings and acts only when it equals its exact starting string. When it
 * does, every change runs in one OleDbTransaction on the shared objOleDbConnection and ends by
 * writing the next version string. Calling the three methods in ascending order lets one run climb
 * several steps, because each committed step makes the next check pass.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Management;
using ralroNor.ClassObj;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {


        /// <summary>
        /// Moves a 5.9 database to 6.0 by adding Devices.DeviceInfo and seven SMSSettings text
        /// columns, then seeding them. It returns "" both when the version did not match and when
        /// the upgrade committed, so an empty result alone does not tell the caller which happened.
        /// It returns the exception text after a rollback.
        /// </summary>
        private string OfficeSuite59to60(ref MasterDetail objMasterDetail)
        {
            string strSQL = string.Empty;
            string strVersion = "";
            // ExecuteScalar takes the first column of the first row returned. The Update at the
            // end has no WHERE and writes the new version to every MasterSettings row.
            strSQL = "Select Version from MasterSettings";
            strVersion = eTime_ExecuteScalar(strSQL).ToString();
            // The log line is written before the check, so the log shows each step's starting
            // version even when the step is skipped.
            writeErrorLogFile("Begin version OfficeSuite59to60 and Current version - " + strVersion);
            
            // This is an exact, case-sensitive match. Any other stored string, including a later
            // release, skips the whole step and falls through to return "". Rerunning the chain
            // therefore repeats no step that has already committed.
            if (strVersion.Equals("Pelvalio Smart Office Suite 5.9"))
            {
                // BeginTransaction needs objOleDbConnection to be open already. Every statement
                // below passes this transaction, so the rollback in the catch undoes all of them
                // together.
                OleDbTransaction objOleDbTransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    // Only the literal "MS Access" selects the Text column type. Any other value
                    // takes the else branch, which uses varchar and nvarchar.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        strSQL = "ALTER TABLE Devices ADD DeviceInfo Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // Existing device rows get an empty string instead of NULL in the new
                        // column. This must run after the ALTER that creates the column.
                        strSQL = "Update Devices Set DeviceInfo =''";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // One ALTER adds all seven columns; if it throws, none of them is kept
                        // once the transaction rolls back.
                        strSQL = "ALTER TABLE SMSSettings ADD SMSURL Text, FirstInText Text, LastOutText Text, AllInOutText Text, NoPunchesText Text, PresentText Text, AbsentText Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // Seeds every SMSSettings row with a gateway URL template that carries
                        // $$...$$ placeholder tokens, and sets the six message-text columns to
                        // empty strings.
                        strSQL = "Update SMSSettings Set SMSURL ='http://203.0.113.10/api/MessageCompose?admin=admin@smsgateway.example&user=$$UserName$$:$$Password$$&senderID=$$SenderId$$&receipientno=$$MobileNumber$$&msgtxt=$$MessageText$$&state=4', FirstInText ='', LastOutText ='', AllInOutText ='', NoPunchesText ='', PresentText ='', AbsentText =''";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    }
                    else
                    {
                        // This is the same change as the Access branch, with explicit lengths.
                        // DeviceInfo is varchar(1000) here, while the SMS columns below are
                        // nvarchar(1000).
                        strSQL = "ALTER TABLE Devices ADD DeviceInfo varchar(1000)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "Update Devices Set DeviceInfo =''";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "ALTER TABLE SMSSettings ADD SMSURL nvarchar(1000), FirstInText  nvarchar(1000), LastOutText  nvarchar(1000), AllInOutText  nvarchar(1000), NoPunchesText  nvarchar(1000), PresentText  nvarchar(1000), AbsentText  nvarchar(1000)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "Update SMSSettings Set SMSURL ='http://203.0.113.10/api/MessageCompose?admin=admin@smsgateway.example&user=$$UserName$$:$$Password$$&senderID=$$SenderId$$&receipientno=$$MobileNumber$$&msgtxt=$$MessageText$$&state=4', FirstInText ='', LastOutText ='', AllInOutText ='', NoPunchesText ='', PresentText ='', AbsentText =''";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    }

                    // The new version is written inside the same transaction as the schema
                    // changes. If any earlier statement throws, neither is kept, and the next run
                    // starts again from 5.9.
                    strSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.0'";
                    eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    // This keeps the caller's MasterDetail in step with the stored value, so the
                    // caller need not reread MasterSettings.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.0";
                    objOleDbTransaction.Commit();
                }
                catch (Exception Ex)
                {
                    // Rollback discards every statement run under this transaction. The message is
                    // returned rather than rethrown, so callers must check for a non-empty string.
                    objOleDbTransaction.Rollback();
                    return Ex.Message;
                }
                finally { objOleDbTransaction.Dispose(); }
            }
            return "";
        }


        /// <summary>
        /// Moves 6.0 to 6.1. It creates two report-layout tables with one default row each and adds
        /// DeviceLogs.VerificationMode, set to '0' on existing rows. It uses the same version
        /// check, transaction and return contract as OfficeSuite59to60.
        /// </summary>
        private string OfficeSuite60to61(ref MasterDetail objMasterDetail)
        {
            string strSQL = string.Empty;
            string strVersion = "";
            strSQL = "Select Version from MasterSettings";
            strVersion = eTime_ExecuteScalar(strSQL).ToString();
            writeErrorLogFile("Begin version OfficeSuite60to61 and Current version - " + strVersion);
            
            if (strVersion.Equals("Pelvalio Smart Office Suite 6.0"))
            {
                OleDbTransaction objOleDbTransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {                        
                        // Each FieldN holds one column definition packed as three '$'-separated
                        // parts. For example, 'True$ShiftCode$Shift Code' splits into a True/false
                        // flag, a key and a label. Field1 to Field33 keep the columns' order.
                        strSQL = "CREATE TABLE ExcelAttendanceLogs_CustomizeReport (ExcelAttendanceCustomizeReportId AUTOINCREMENT Not Null Primary key,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text,Field10 Text,Field11 Text,Field12 Text,Field13 Text,Field14 Text,Field15 Text,Field16 Text,Field17 Text,Field18 Text,Field19 Text,Field20 Text,Field21 Text,Field22 Text,Field23 Text,Field24 Text,Field25 Text,Field26 Text,Field27 Text,Field28 Text,Field29 Text,Field30 Text,Field31 Text,Field32 Text,Field33 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        // Exactly one row is inserted. The 33 values line up with Field1 to
                        // Field33 by position, so adding a column means extending the CREATE, the
                        // column list and the values list together.
                        strSQL = "Insert Into ExcelAttendanceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31,Field32,Field33) values('false$SerialNumber$Sl No','True$AttendanceDate$Attendance Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','True$ShiftCode$Shift Code','True$BeginTime$Begin Time','True$EndTime$End Time','True$InTime$In Time','True$OutTime$Out Time','True$Duration$Duration','True$LateBy$LateBy','True$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','True$OverTime$Over Time','True$AttStatus$Att Status','True$StatusCode$Status Code','false$EarlyIN$Early IN')";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "CREATE TABLE ExcelDeviceLogs_CustomizeReport (ExcelDeviceCustomizeReportId AUTOINCREMENT Not Null Primary key,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        // The device-log layout holds nine definitions. Only the last two,
                        // WorkCode and VerificationMode, start with false.
                        strSQL = "Insert Into ExcelDeviceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9) values('True$SerialNumber$Sl No','True$DownloadDate$Download Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DeviceSName$Device','True$LogDate$LogDate','True$AttDirection$AttDirection','false$WorkCode$WorkCode','false$VerificationMode$VerificationMode')";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);


                        // The column is added before the Update below; swapping the two would make
                        // the Update fail on an unknown column.
                        strSQL = "ALTER TABLE DeviceLogs ADD VerificationMode Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // Existing log rows get '0' as text, not NULL, in the new column.
                        strSQL = "Update DeviceLogs Set VerificationMode ='0'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    }
                    else
                    {


                        // identity(1,1) with a named primary key constraint replaces
                        // AUTOINCREMENT. Each packed definition must fit in varchar(255).
                        strSQL = "CREATE TABLE ExcelAttendanceLogs_CustomizeReport (ExcelAttendanceCustomizeReportId Int identity(1,1),Field1 varchar(255),Field2 varchar(255),Field3 varchar(255),Field4 varchar(255),Field5 varchar(255),Field6 varchar(255),Field7 varchar(255),Field8 varchar(255),Field9 varchar(255),Field10 varchar(255),Field11 varchar(255),Field12 varchar(255),Field13 varchar(255),Field14 varchar(255),Field15 varchar(255),Field16 varchar(255),Field17 varchar(255),Field18 varchar(255),Field19 varchar(255),Field20 varchar(255),Field21 varchar(255),Field22 varchar(255),Field23 varchar(255),Field24 varchar(255),Field25 varchar(255),Field26 varchar(255),Field27 varchar(255),Field28 varchar(255),Field29 varchar(255),Field30 varchar(255),Field31 varchar(255),Field32 varchar(255),Field33 varchar(255),CONSTRAINT ExcelAttendanceLogs_CustomizeReport_PK PRIMARY KEY (ExcelAttendanceCustomizeReportId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "Insert Into ExcelAttendanceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31,Field32,Field33) values('false$SerialNumber$Sl No','True$AttendanceDate$Attendance Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','True$ShiftCode$Shift Code','True$BeginTime$Begin Time','True$EndTime$End Time','True$InTime$In Time','True$OutTime$Out Time','True$Duration$Duration','True$LateBy$LateBy','True$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','True$OverTime$Over Time','True$AttStatus$Att Status','True$StatusCode$Status Code','false$EarlyIN$Early IN')";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "CREATE TABLE ExcelDeviceLogs_CustomizeReport (ExcelDeviceCustomizeReportId Int identity(1,1),Field1 varchar(255),Field2 varchar(255),Field3 varchar(255),Field4 varchar(255),Field5 varchar(255),Field6 varchar(255),Field7 varchar(255),Field8 varchar(255),Field9 varchar(255),CONSTRAINT ExcelDeviceLogs_CustomizeReport_PK PRIMARY KEY (ExcelDeviceCustomizeReportId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "Insert Into ExcelDeviceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9) values('True$SerialNumber$Sl No','True$DownloadDate$Download Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DeviceSName$Device','True$LogDate$LogDate','True$AttDirection$AttDirection','false$WorkCode$WorkCode','false$VerificationMode$VerificationMode')";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // VerificationMode is varchar(50) here, where Access uses Text.
                        strSQL = "ALTER TABLE DeviceLogs ADD VerificationMode varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "Update DeviceLogs Set VerificationMode ='0'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    }
                    // Marking 6.1 inside the transaction means OfficeSuite61to62 can run only once
                    // these tables and the new column exist.
                    strSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.1'";
                    eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.1";
                    objOleDbTransaction.Commit();
                }
                catch (Exception Ex)
                {
                    objOleDbTransaction.Rollback();
                    return Ex.Message;
                }
            }
            return "";
        }

        /// <summary>
        /// Moves 6.1 to 6.2. It shortens the Categories column names and moves the two report
        /// tables to *_Report names. It adds file-name, time-format and extra log columns, and
        /// extends each device-log definition with two empty '$' parts. The Access branch rebuilds
        /// Categories and recreates the report tables; the other branch renames them in place.
        /// </summary>
        private string OfficeSuite61to62(ref MasterDetail objMasterDetail)
        {
            string strSQL = string.Empty;
            string strVersion = "";
            strSQL = "Select Version from MasterSettings";
            strVersion = eTime_ExecuteScalar(strSQL).ToString();
            
            // Categories is copied into memory before the version check and outside the
            // transaction, because the Access branch drops the table and refills it from this
            // copy. The copy is made even when the step is then skipped.
            DataTable dtCategories = new DataTable();
            eTime_FillDataTable("Select * from Categories", "", dtCategories);

            writeErrorLogFile("Begin version OfficeSuite61to62 and Current version - " + strVersion);

            if (strVersion.Equals("Pelvalio Smart Office Suite 6.1"))
            {
                OleDbTransaction objOleDbTransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        strSQL = "ALTER TABLE Devices ADD TransFlag Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // The drop runs inside the transaction; if any later statement throws, the
                        // rollback is what brings the old table back.
                        strSQL = "DROP TABLE Categories";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // The recreated table already uses the short column names, the same ones
                        // the other branch produces with sp_RENAME.
                        strSQL = "CREATE TABLE Categories(CategoryId  AUTOINCREMENT Not Null Primary key,	CategoryName Text,	CategorySName Text,	OTFormula Text,	MinOT Number,IsMaxOT YesNo,	MaxOT Number,	IsConsiderFirstAndLastPunch YesNo,	GraceTimeForLateComing Number,	GracetimeForEarlyGoing Number,	IsNeglectLastInPunch YesNo,	IsWeeklyOff1 YesNo,	WeeklyOff1Day Text,	IsWeeklyOff2 YesNo,	WeeklyOff2Day Text,	WeeklyOff2days Text NULL,	IsConsiderEarlyComingPunch YesNo NULL,	IsConsiderLateGoingPunch YesNo NULL,	IsDeductBreakHourFromD YesNo,	IsCHalfForLessD YesNo,	CHalfForLessDMins Number,	IsCAbsentDisLessThan YesNo,	CAbsentDisLessThanMins Number,	IsCHalfForLessD_P YesNo,CHalfForLessDMins_P Number,	IsCAbsentDisLessThan_P YesNo,	CAbsentDisLessThanMins_P Number,	IsPrefixMarkWOAndHAbsent YesNo,	IsSuffixMarkWOAndHAbsent YesNo,	IsBothMarkWOAndHAbsent YesNo,	IsMark YesNo,	AbsentType Text,	LateDay Number,	IsMarkHalfDay_LateBy YesNo,	MarkHalfDay_LateByMins Number,	IsMarkHalfDay_EarlyGoing YesNo,	MarkHalfDay_EarlyGoing Number,	RecordStatus Number,ForSinglePunch Text NULL,ConsiderWP_HPInOT YesNo NULL)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // If the old table had no rows, the new one stays empty.
                        foreach (DataRow dr in dtCategories.Rows)
                        {
                            // Values must follow this column list, because OleDb binds '?' markers
                            // by position and ignores the '@p' names.
                            strSQL = "Insert Into Categories(CategoryName,CategorySName,OTFormula,MinOT,IsMaxOT,MaxOT,IsConsiderFirstAndLastPunch,GraceTimeForLateComing,GracetimeForEarlyGoing,IsNeglectLastInPunch,IsWeeklyOff1,WeeklyOff1Day,IsWeeklyOff2,WeeklyOff2Day,WeeklyOff2days,IsConsiderEarlyComingPunch,IsConsiderLateGoingPunch,IsDeductBreakHourFromD,IsCHalfForLessD,CHalfForLessDMins,IsCAbsentDisLessThan,CAbsentDisLessThanMins,IsCHalfForLessD_P,CHalfForLessDMins_P,IsCAbsentDisLessThan_P,CAbsentDisLessThanMins_P,IsPrefixMarkWOAndHAbsent,IsSuffixMarkWOAndHAbsent,IsBothMarkWOAndHAbsent,IsMark,AbsentType,LateDay,IsMarkHalfDay_LateBy,MarkHalfDay_LateByMins,IsMarkHalfDay_EarlyGoing,MarkHalfDay_EarlyGoing,RecordStatus,ForSinglePunch,ConsiderWP_HPInOT) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                            using (OleDbCommand objOleDbCommand = new OleDbCommand(strSQL, objOleDbConnection, objOleDbTransaction))
                            {
                                // Copies source columns 1 to 39 and skips column 0, so CategoryId
                                // values are numbered afresh by AUTOINCREMENT. This relies on
                                // Select * returning the old columns in the same order as the list
                                // above: dr[1] goes to CategoryName and dr[39] to
                                // ConsiderWP_HPInOT. A source row with fewer than 40 columns
                                // throws and rolls the step back.
                                for (int intColumn = 1; intColumn <= 39; intColumn++)
                                    objOleDbCommand.Parameters.AddWithValue("@p" + intColumn, dr[intColumn]);
                                objOleDbCommand.ExecuteNonQuery();
                            }
                        }

                        // In this branch the old layout tables are dropped and recreated with
                        // default rows, so any edited layout in them is replaced. The other branch
                        // renames the tables and keeps their rows.
                        strSQL = "Drop TABLE ExcelAttendanceLogs_CustomizeReport";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "Drop TABLE ExcelDeviceLogs_CustomizeReport";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "CREATE TABLE ExcelAttendanceLogs_Report (ExcelAttendanceCustomizeReportId AUTOINCREMENT Not Null Primary key,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text,Field10 Text,Field11 Text,Field12 Text,Field13 Text,Field14 Text,Field15 Text,Field16 Text,Field17 Text,Field18 Text,Field19 Text,Field20 Text,Field21 Text,Field22 Text,Field23 Text,Field24 Text,Field25 Text,Field26 Text,Field27 Text,Field28 Text,Field29 Text,Field30 Text,Field31 Text,Field32 Text,Field33 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "Insert Into ExcelAttendanceLogs_Report(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31,Field32,Field33) values('false$SerialNumber$Sl No','True$AttendanceDate$Attendance Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','True$ShiftCode$Shift Code','True$BeginTime$Begin Time','True$EndTime$End Time','True$InTime$In Time','True$OutTime$Out Time','True$Duration$Duration','True$LateBy$LateBy','True$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','True$OverTime$Over Time','True$AttStatus$Att Status','True$StatusCode$Status Code','false$EarlyIN$Early IN')";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "CREATE TABLE ExcelDeviceLogs_Report (ExcelDeviceCustomizeReportId AUTOINCREMENT Not Null Primary key,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                        strSQL = "Insert Into ExcelDeviceLogs_Report(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9) values('True$SerialNumber$Sl No','True$DownloadDate$Download Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DeviceSName$Device','True$LogDate$LogDate','True$AttDirection$AttDirection','false$WorkCode$WorkCode','false$VerificationMode$VerificationMode')";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // Adds the file-naming settings to both report tables. The seeded default
                        // rows get NULL in these columns.
                        strSQL = "ALTER TABLE ExcelDeviceLogs_Report ADD FileNameFormat Text,IsPrefixText YesNo,PrefixText Text,FileExtension Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "ALTER TABLE ExcelAttendanceLogs_Report ADD FileNameFormat Text,IsPrefixText YesNo,PrefixText Text,FileExtension Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // The Duration_LateBy_EarlyByInMins flag is YesNo here and int in the
                        // other branch.
                        strSQL = "ALTER TABLE MasterSettings ADD Duration_LateBy_EarlyByInMins YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD LogTimeMappedField Text, LogTimeFormat Text,LogDateTimeMappedField Text, LogDateTimeFormat Text,RFIDMappedField Text,DeviceNameMappedField Text,DeviceIdMappedField Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // Three separate ALTERs add Field10, Field11 and Field12. They must exist
                        // before the Updates below fill them.
                        strSQL = "ALTER TABLE ExcelDeviceLogs_Report ADD Field10 Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "ALTER TABLE ExcelDeviceLogs_Report ADD Field11 Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "ALTER TABLE ExcelDeviceLogs_Report ADD Field12 Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // Field10 and Field11 get new definitions for the single seeded row, and
                        // Field12 stays NULL.
                        strSQL = "Update ExcelDeviceLogs_Report set Field10='False$LogDate$LogDateTime',Field11='False$LogDate$LogTime'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // Appends '$$' to Field1 through Field10, giving five '$' parts with the
                        // last two empty. For example, 'True$LogDate$LogDate' becomes
                        // 'True$LogDate$LogDate$$'. This runs after Field10 is filled, because a
                        // NULL Field10 would stay NULL under +. Field11 keeps three parts, and
                        // Field12 is untouched.
                        strSQL = "Update ExcelDeviceLogs_Report set Field1=Field1+'$$',Field2=Field2+'$$',Field3=Field3+'$$',Field4=Field4+'$$',Field5=Field5+'$$',Field6=Field6+'$$',Field7=Field7+'$$',Field8=Field8+'$$',Field9=Field9+'$$',Field10=Field10+'$$'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    }
                    else
                    {
                        // Each statement in this branch must pass the same transaction, so a
                        // failing rename rolls back TransFlag too.
                        strSQL = "ALTER TABLE Devices ADD TransFlag nvarchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // sp_RENAME with 'COLUMN' renames the column in place and keeps its data,
                        // producing the same short names that the Access branch creates. A call
                        // fails if the old column name is absent, and that rolls back the whole
                        // step.
                        strSQL = "sp_RENAME 'Categories.[IsDeductBreakHourFromWorkDuration]' , 'IsDeductBreakHourFromD', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "sp_RENAME 'Categories.[IsCalculateHalfForLessWorkDuration]' , 'IsCHalfForLessD', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "sp_RENAME 'Categories.[CalculateHalfForLessWorkDurationMins]' , 'CHalfForLessDMins', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "sp_RENAME 'Categories.[IsCalculateAbsentWorkdurationisLessThan]' , 'IsCAbsentDisLessThan', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "sp_RENAME 'Categories.[CalculateAbsentWorkdurationisLessThanMins]' , 'CAbsentDisLessThanMins', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "sp_RENAME 'Categories.[IsCalculateHalfForLessWorkDuration_PartialDay]' , 'IsCHalfForLessD_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "sp_RENAME 'Categories.[CalculateHalfForLessWorkDurationMins_PartialDay]' , 'CHalfForLessDMins_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "sp_RENAME 'Categories.[IsCalculateAbsentWorkdurationisLessThan_PartialDay]' , 'IsCAbsentDisLessThan_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "sp_RENAME 'Categories.[CalculateAbsentWorkdurationisLessThanMins_PartialDay]' , 'CAbsentDisLessThanMins_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                     
                        
                        // Renaming keeps the tables' existing rows, unlike the drop and recreate
                        // in the Access branch.
                        strSQL = "SP_RENAME 'ExcelDeviceLogs_CustomizeReport ','ExcelDeviceLogs_Report' ";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "SP_RENAME 'ExcelAttendanceLogs_CustomizeReport ','ExcelAttendanceLogs_Report' ";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // IsPrefixText is int here, where Access uses YesNo.
                        strSQL = "ALTER TABLE ExcelDeviceLogs_Report ADD FileNameFormat varchar(50),IsPrefixText int,PrefixText varchar(50),FileExtension varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "ALTER TABLE ExcelAttendanceLogs_Report ADD FileNameFormat varchar(50),IsPrefixText int,PrefixText varchar(50),FileExtension varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "ALTER TABLE MasterSettings ADD Duration_LateBy_EarlyByInMins int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // The seven mapping and format columns are added in one ALTER, so they
                        // appear together or not at all.
                        strSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD LogTimeMappedField varchar(50), LogTimeFormat varchar(50),LogDateTimeMappedField varchar(50), LogDateTimeFormat varchar(50),RFIDMappedField varchar(50),DeviceNameMappedField varchar(50),DeviceIdMappedField varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        // varchar(50) holds the 27-character Field10 value after the '$$' suffix
                        // below: 25 characters for 'False$LogDate$LogDateTime' plus 2.
                        strSQL = "ALTER TABLE ExcelDeviceLogs_Report ADD Field10 varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "ALTER TABLE ExcelDeviceLogs_Report ADD Field11 varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "ALTER TABLE ExcelDeviceLogs_Report ADD Field12 varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "Update ExcelDeviceLogs_Report set Field10='False$LogDate$LogDateTime',Field11='False$LogDate$LogTime'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);

                        strSQL = "Update ExcelDeviceLogs_Report set Field1=Field1+'$$',Field2=Field2+'$$',Field3=Field3+'$$',Field4=Field4+'$$',Field5=Field5+'$$',Field6=Field6+'$$',Field7=Field7+'$$',Field8=Field8+'$$',Field9=Field9+'$$',Field10=Field10+'$$'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    }
                    // This is written last, so the 6.2 marker commits only together with all of
                    // the changes above.
                    strSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.2'";
                    eTime_ExecuteNonQueryWithTransaction(strSQL, objOleDbTransaction);
                    // This updates the caller's copy before Commit, matching the other steps.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.2";
                    objOleDbTransaction.Commit();
                }
                catch (Exception Ex)
                {
                    objOleDbTransaction.Rollback();
                    return Ex.Message;
                }
            }
            // This is reached both after a skipped version check and after a successful commit.
            return "";
        }
    }//End of LoginManagement
}
