/*
 * Upgrades a database schema from several earlier releases to the 8.1 release and then stamps the
 * new version text. It reads the stored version from MasterSettings and does nothing unless that
 * text exactly matches one of seven listed releases. It then picks one branch of DDL and seed
 * statements by the global database type: MS Access, SQL Server or Oracle. Each statement group
 * runs in its own try block whose exception is caught and set aside, so one failing step never
 * stops the rest. Last, it writes the 8.1 version text to MasterSettings and copies it onto the
 * caller's MasterDetail object.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement:DatabaseGlobal
    {
        #region Upgradation Function

        /// <summary>
        /// Runs the whole upgrade for one database. The schema changes come from
        /// eTime_ExecuteNonQuery calls, and the only change to objMasterDetail is its Version
        /// property near the end. The method always returns an empty string, so callers cannot
        /// learn from the result which steps failed. Because every step is wrapped, calling it
        /// again after a partial run is how missing columns or tables get added. Steps that already
        /// took effect fail on the second run and are skipped.
        /// </summary>
        private string OfficueSuite72to81(ref ClassObj.MasterDetail objMasterDetail)
        {
            // sqlCmd holds the statement about to run. It is overwritten before every call, so
            // inside a catch it still holds the statement that failed.
            string sqlCmd = string.Empty;
            string CurrentVersion = "";
            // Reads the single version text that gates the upgrade. If the scalar call yields
            // null, the ToString call below throws, and that exception is not caught in this
            // method.
            sqlCmd = "Select Version from MasterSettings";
            CurrentVersion = eTime_ExecuteScalar(sqlCmd).ToString();
            // Logs the version found before any change, so the log shows which release the upgrade
            // started from even when no step then applies.
            writeErrorLogFile("Begin version OfficueSuite72to81 and Current version - " + CurrentVersion);
            // Uses exact, case-sensitive string matches against seven release strings. Any other
            // text, including the 8.1 string this method writes at the end, skips the whole body.
            // The method then returns without touching the database or objMasterDetail, so a
            // second call after success does nothing.
            if (CurrentVersion.Equals("Pelvalio Smart Office Suite 7.2") || CurrentVersion.Equals("Pelvalio Smart Office Suite 7.5") || CurrentVersion.Equals("Pelvalio Smart Office Suite 7.6") || CurrentVersion.Equals("Pelvalio Smart Office Suite 7.7") || CurrentVersion.Equals("Pelvalio Smart Office Suite 7.8") || CurrentVersion.Equals("Pelvalio Smart Office Suite 7.9") || CurrentVersion.Equals("Pelvalio Smart Office Suite 8.0"))
            {
                // Every catch block in all three branches assigns the caught exception here, and
                // nothing later reads it. In effect each failure is swallowed and the next step
                // still runs.
                Exception e;
                // Shared by the steps that alter the base attendance table and the per-month
                // attendance tables. Each of those steps sets it again before use.
                string tableName;
                // DatabaseType is compared exactly for "MS Access" and "SQL Server", and in
                // lowercase for "oracle". A type matching none of the three skips every schema
                // step but still reaches the version stamp below.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // MS Access branch. Its column types use Access DDL names such as Number,
                    // Text(n), Memo, DateTime and AUTOINCREMENT. Each try block below is one unit:
                    // if an early statement in a block throws, the later statements in that same
                    // block do not run, but the next block does.
                    try
                    {
                        // Adds two columns to Companies in one statement. On a rerun the statement
                        // fails because the columns exist, and the catch absorbs that failure.
                        sqlCmd = "ALTER TABLE Companies Add IsAutoGenerateEmpCode Number,EmpCodePrefix Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex2)
                    {
                        e = ex2;
                    }
                    try
                    {
                        // Adds two suffix-text columns to CustomizeFormatSettings, each limited to
                        // 50 characters.
                        sqlCmd = "ALTER TABLE CustomizeFormatSettings Add EmpCodeSuffixText Text(50),EmpDCodeSuffixText Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex3)
                    {
                        e = ex3;
                    }
                    try
                    {
                        // Drops OverrideEmployeesLeavesBalance. If that table does not exist, the
                        // drop throws and is absorbed. Any rows in it are gone once this succeeds,
                        // and OveEmpLeavesBalance is created further down in this branch.
                        sqlCmd = "drop table OverrideEmployeesLeavesBalance";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex4)
                    {
                        e = ex4;
                    }
                    try
                    {
                        // Each Categories column below gets its own block, so one column that
                        // already exists does not stop the others from being added.
                        sqlCmd = "ALTER TABLE Categories Add IsMarkWOAHOAforLDur Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex5)
                    {
                        e = ex5;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Categories Add IsDeductBreakDuInOTWOHP Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex6)
                    {
                        e = ex6;
                    }
                    try
                    {
                        // Adds CarryForwardLimit to LeaveAllotmentByCategoryId without a default,
                        // so existing rows hold no value until something writes one.
                        sqlCmd = "ALTER TABLE LeaveAllotmentByCategoryId Add CarryForwardLimit Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex7)
                    {
                        e = ex7;
                    }
                    try
                    {
                        // The Remarks text is limited to 100 characters, the same length the
                        // Access PreserveEmployeeAttendance table uses for its Remarks.
                        sqlCmd = "ALTER TABLE EmployeeLeaveManualEntry Add Remarks Text(100)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex8)
                    {
                        e = ex8;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Categories Add IsUseHHmmss Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex9)
                    {
                        e = ex9;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Categories Add IsLateEarlyInStatus Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex10)
                    {
                        e = ex10;
                    }
                    try
                    {
                        // Adds TimeGroupId to Shifts. No value is seeded, so existing shifts hold
                        // no value until something writes one.
                        sqlCmd = "ALTER TABLE Shifts Add TimeGroupId Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex11)
                    {
                        e = ex11;
                    }
                    try
                    {
                        // The ALTER and its UPDATE share a block. The zero is written only when
                        // the column was actually added in this run. On a rerun the ALTER throws
                        // first, so values set since then are not reset.
                        sqlCmd = "Alter table MasterSettings Add IsMasterClient Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set IsMasterClient=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex12)
                    {
                        e = ex12;
                    }
                    try
                    {
                        // Adds AppExpiredOn to MasterSettings with no seed value, unlike the flag
                        // columns around it.
                        sqlCmd = "Alter table MasterSettings Add AppExpiredOn DateTime";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex13)
                    {
                        e = ex13;
                    }
                    try
                    {
                        // Adds the two overtime columns to AttendanceLogs and zeroes them, then
                        // repeats the ALTER on this month's and last month's per-month tables. If
                        // any statement fails, for example because a per-month table is absent,
                        // the rest of this block is skipped.
                        sqlCmd = "ALTER TABLE AttendanceLogs Add OverTime1 Number,OverTime2 Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update AttendanceLogs set OverTime1=0,OverTime2=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                        // Builds the per-month table name from the month and year without
                        // zero-padding. In month 3 of year Y this gives AttendanceLogs_3_Y, not
                        // AttendanceLogs_03_Y.
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " Add OverTime1 Number,OverTime2 Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        // AddMonths(-1) handles the year change. In month 1 of year Y this yields
                        // AttendanceLogs_12_ followed by Y minus 1. Only the current and previous
                        // month tables are altered here; older per-month tables are left as they
                        // are.
                        tableName = "AttendanceLogs_" + System.DateTime.Now.AddMonths(-1).Month.ToString() + "_" + System.DateTime.Now.AddMonths(-1).Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " Add OverTime1 Number,OverTime2 Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex14)
                    {
                        e = ex14;
                    }
                    try
                    {
                        // Adds seven time-summary columns at once. The four text ones hold
                        // HH:MM-style strings up to 50 characters, and the three Number ones hold
                        // numeric values.
                        sqlCmd = "ALTER TABLE AttendanceLogs Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        // Writes the default '00:00' text and zero numbers into every existing
                        // row. This runs only if the ALTER above succeeded in this same run.
                        sqlCmd = "update AttendanceLogs set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        // Each per-month table is altered and then filled the same way as the base
                        // table. The order is fixed: the current month first, then the previous
                        // one.
                        sqlCmd = "update " + tableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update " + tableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex15)
                    {
                        e = ex15;
                    }
                    try
                    {
                        // Adds Prefix and Length as text columns to Companies. Both are stored as
                        // Text(50), so any numeric use of Length needs a conversion where it is
                        // read.
                        sqlCmd = "ALTER TABLE Companies Add Prefix Text(50),Length Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex16)
                    {
                        e = ex16;
                    }
                    try
                    {
                        // Adds AdvanceCategory and sets it to zero for every MasterSettings row.
                        // As in the other ALTER-then-UPDATE blocks, the zero is written only on
                        // the run that adds the column.
                        sqlCmd = "Alter table MasterSettings Add AdvanceCategory Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set AdvanceCategory=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex17)
                    {
                        e = ex17;
                    }
                    try
                    {
                        // IsSingleAttTable is written as '0' for the web application and '1'
                        // otherwise. This update comes first in its block and touches an existing
                        // column, so it runs on every upgrade pass even when the ALTER after it
                        // fails.
                        if (DatabaseGlobal.IsWebApplication)
                            sqlCmd = "update MasterSettings set IsSingleAttTable='0'";
                        else
                            sqlCmd = "update MasterSettings set IsSingleAttTable='1'";

                        eTime_ExecuteNonQuery(sqlCmd);
                        // Adds the payroll version and key columns. If they already exist, this
                        // ALTER throws, and the UPDATE below that sets their starting values is
                        // skipped.
                        sqlCmd = "Alter table MasterSettings Add PayrollVersion Text(50),PyrollLicenseKey Text(250)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set PayrollVersion='SmartOffice Payroll 7.0',PyrollLicenseKey=''";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex18)
                    {
                        e = ex18;
                    }
                    try
                    {
                        // LastLeaveRunOn is seeded with a fixed early date literal, so code
                        // reading it sees a value earlier than any real run rather than an empty
                        // field.
                        sqlCmd = "Alter table MasterSettings Add LastLeaveRunOn DateTime";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set LastLeaveRunOn='1900-01-01'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex19)
                    {
                        e = ex19;
                    }
                    try
                    {
                        // Adds UANNo to Employees as Text(50). The Access branch adds it only to
                        // Employees here, not to EmployeesAudit.
                        sqlCmd = "ALTER TABLE Employees Add  UANNo Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex20)
                    {
                        e = ex20;
                    }
                    try
                    {
                        // Adds two nullable flag columns to Categories, then sets both to zero for
                        // every category.
                        sqlCmd = "Alter table Categories Add IsSetMissedPunchStatus Number null,IsSetMEStatus Number null";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update Categories set IsSetMissedPunchStatus=0,IsSetMEStatus=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex21)
                    {
                        e = ex21;
                    }
                    try
                    {
                        // Adds IsCheckTillLastOut to Categories and sets it to zero for every row,
                        // but only on the run that adds it.
                        sqlCmd = "Alter table Categories Add IsCheckTillLastOut Number null";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update Categories set IsCheckTillLastOut=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex22)
                    {
                        e = ex22;
                    }
                    try
                    {
                        // Two columns are added and each is set to 1 for every category, in the
                        // order ALTER, UPDATE, ALTER, UPDATE. If the first ALTER throws because
                        // the column exists, the second column is not attempted in this run
                        // either.
                        sqlCmd = "ALTER TABLE Categories Add  IsConMissPunchInPrAb Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Categories set  IsConMissPunchInPrAb =1";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE Categories Add  IsCheckMissPunchForAll Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Categories set  IsCheckMissPunchForAll =1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex23)
                    {
                        e = ex23;
                    }
                    try
                    {
                        // Adds LeaveCreditDay to MasterSettings with no seed value.
                        sqlCmd = "ALTER TABLE MasterSettings Add  LeaveCreditDay Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex24)
                    {
                        e = ex24;
                    }
                    try
                    {
                        // Uses int here while most Access columns in this branch use Number.
                        sqlCmd = "ALTER TABLE MasterSettings Add  IsGenerateCompanyWise int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex25)
                    {
                        e = ex25;
                    }
                    try
                    {
                        // The two break-punch window columns are added to Shifts together, so they
                        // either both appear or neither does.
                        sqlCmd = "ALTER TABLE Shifts Add  BreakPunchBeginBefore Number,BreakPunchEndAfter Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex26)
                    {
                        e = ex26;
                    }
                    try
                    {
                        // LastUpdatedOn is added to Employees and then, in a separate block, to
                        // EmployeesAudit. The audit table therefore still gets the column if the
                        // Employees add fails.
                        sqlCmd = "ALTER TABLE Employees Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex27)
                    {
                        e = ex27;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE EmployeesAudit Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex28)
                    {
                        e = ex28;
                    }

                    try
                    {
                        // Creates PreserveEmployeeAttendance with an AUTOINCREMENT primary key, so
                        // inserts must leave PreserveEmployeeAttendanceId out and let Access
                        // assign it.
                        sqlCmd = "CREATE TABLE PreserveEmployeeAttendance(PreserveEmployeeAttendanceId AUTOINCREMENT Not Null Primary key,AttendanceDate DateTime,EmployeeId Number,Remarks Text(100))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex29)
                    {
                        e = ex29;
                    }
                    try
                    {
                        // Creates DataCollectorService with no key column. CheckedDeviceIds is a
                        // Memo column so it can hold a list longer than the 100-character text
                        // fields.
                        sqlCmd = "CREATE TABLE DataCollectorService(IsExportLogs Number,IsCollectDeviceLogs Number,DeviceLogsScheduledTime Text(100),DeviceLogsLastRun Text(100),DeviceLogsInterval Text(100),ExportDevicelogsPath Text(100),IsFTPUpload int,FTPDeviceLogsPath Text(100),FTPAttendanceLogsPath Text(100),IsProxyEnable int,FTPProxyServer Text(100),FTPProxyPort Text(100),FTPUserName Text(100),FileNameFormat Text(100),IsPrefix int,PrefixText Text(100),FileExtension Text(100),FieldSeparator Text(100),CreateFileLastDownload int,CheckedDeviceIds Memo,IsDownloadOnCloud Number,IsCaptureLogs Number,CheckMisedLogsDays Number)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        // Seeds exactly one settings row. The insert shares the block with the
                        // CREATE TABLE, so on a rerun the create throws and no second row is
                        // added. The quoted numbers are converted into the numeric columns by the
                        // database.
                        sqlCmd = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex30)
                    {
                        e = ex30;
                    }
                    try
                    {
                        // Creates OveEmpLeavesBalance with an auto-numbered key. Each row ties one
                        // employee, leave type and credit cycle to a leave balance and a remark.
                        sqlCmd = "CREATE TABLE OveEmpLeavesBalance(OveEmpLeavesBalanceId AUTOINCREMENT Not Null Primary key,CreditedCycle DateTime,EmployeeId Number,LeaveTypeId Number,LeaveBalance Number,Remarks Text(100))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex31)
                    {
                        e = ex31;
                    }
                    try
                    {
                        // Adds the same six payroll columns to Employees and then to
                        // EmployeesAudit. Because both statements share one block, a failure on
                        // Employees also skips the audit table in that run.
                        sqlCmd = "ALTER TABLE Employees Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE EmployeesAudit Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex32)
                    {
                        e = ex32;
                    }
                    try
                    {
                        // Creates a table of four late-arrival and four early-departure bands.
                        // Each band has a minimum, a maximum and a deduction percentage, plus a
                        // text list of salary head ids. Every column is NOT NULL, so any insert
                        // must supply all of them.
                        sqlCmd = "Create table PRoll_DailyLOPSettings(DailyLOPSettingsId   AUTOINCREMENT Not Null Primary key, IsDailyLateEarlySettings Number not null, LateDuration1Min Number not null, LateDuration1Max float not null, LateDuration1DeductionPer float not null, LateDuration2Min Number not null, LateDuration2Max float not null, LateDuration2DeductionPer float not null, LateDuration3Min Number not null, LateDuration3Max float not null, LateDuration3DeductionPer float not null,  LateDuration4Min Number not null, LateDuration4Max float not null, LateDuration4DeductionPer float not null, EarlyDuration1Min Number not null, EarlyDuration1Max float not null, EarlyDuration1DeductionPer float not null, EarlyDuration2Min Number not null, EarlyDuration2Max float not null, EarlyDuration2DeductionPer float not null, EarlyDuration3Min Number not null, EarlyDuration3Max float not null, EarlyDuration3DeductionPer float not null, EarlyDuration4Min Number not null, EarlyDuration4Max float not null, EarlyDuration4DeductionPer float not null,SalaryHeadIds Text(100) not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        // Seeds one row with the daily setting off. The late bands are 0 to 10, 30
                        // to 120, 150 to 200 and 250 to 350, and the early bands are the same.
                        // Every deduction percentage is 0.00 and the salary head list is empty.
                        // The row is inserted only when the table is created in this run.
                        sqlCmd = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SalaryHeadIds) values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,'')";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex33)
                    {
                        e = ex33;
                    }
                    try
                    {
                        // Adds CategoryId after the table exists. On the first run it succeeds
                        // right after the create above, leaving the seeded row's CategoryId
                        // without a value. On later runs it throws and is skipped.
                        sqlCmd = "ALTER TABLE PRoll_DailyLOPSettings Add CategoryId Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex34)
                    {
                        e = ex34;
                    }
                    try
                    {
                        // Adds the two daily loss-of-pay float columns to the base attendance
                        // table and then to the current and previous per-month tables. No seed
                        // update follows, so existing rows hold no value in them.
                        tableName = "AttendanceLogs";
                        sqlCmd = "ALTER TABLE " + tableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex35)
                    {
                        e = ex35;
                    }
                    try
                    {
                        // Adds TotalDurationFormula to Categories and then sets it to the text
                        // 'WorkDuration+OT' for every category, on the run that adds the column.
                        sqlCmd = "ALTER TABLE Categories Add TotalDurationFormula Text(100)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Categories set TotalDurationFormula='WorkDuration+OT'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex36)
                    {
                        e = ex36;
                    }
                    try
                    {
                        // Creates Designations and then Locations in one block. If Designations
                        // already exists, its CREATE throws and Locations is not attempted in that
                        // run.
                        sqlCmd = "CREATE TABLE Designations(DesignationId AUTOINCREMENT Not Null Primary key,DesignationsName Text(50),DesignationCode Text(50),NormalNoticePeriodRequired int,ProbationNoticePeriodRequired int)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "CREATE TABLE Locations(LocationId AUTOINCREMENT Not Null Primary key,LocationName Text(50),LocationCode Text(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex37)
                    {
                        e = ex37;
                    }
                    try
                    {
                        // Adds the CC mail address and the include-manager flag to MasterSettings
                        // with no seed values.
                        sqlCmd = "ALTER TABLE MasterSettings Add  CCMailId Text(50),IsIncludeManagerInCC Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex38)
                    {
                        e = ex38;
                    }
                    try
                    {
                        // CloudCompanyName and CloudURL are added in separate blocks, so either
                        // can be added when the other already exists.
                        sqlCmd = "ALTER TABLE MasterSettings Add  CloudCompanyName Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex39)
                    {
                        e = ex39;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MasterSettings Add  CloudURL Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex40)
                    {
                        e = ex40;
                    }
                    try
                    {
                        // Adds ShiftGroupCode to ShiftGroups as a 50-character text code.
                        sqlCmd = "ALTER TABLE ShiftGroups Add  ShiftGroupCode Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex41)
                    {
                        e = ex41;
                    }
                    DataTable dtbl = new DataTable();
                    try
                    {
                        // Creates PRoll_Month with an auto-numbered key. All date columns are NOT
                        // NULL except LastPayrollProcessOn. IsAttendanceLocked is a NOT NULL
                        // number, so each month row must state its lock flag.
                        sqlCmd = "Create table PRoll_Month(PayrollMonthId AUTOINCREMENT Not Null Primary key, PayrollMonth DateTime not null, PayrollBeginDate DateTime not null, PayrollEndDate DateTime not null, SalaryCalendayDays float not null, IsAttendanceLocked Number not null, LastPayrollProcessOn DateTime null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        foreach (DataRow dr in dtbl.Rows)
                        {
                            sqlCmd = "Insert into PRoll_Month(PayrollMonthId AUTOINCREMENT Not Null Primary key, PayrollMonth DateTime not null, PayrollBeginDate DateTime not null, PayrollEndDate DateTime not null, SalaryCalendayDays float not null, IsAttendanceLocked Number not null, LastPayrollProcessOn DateTime null)";
                        }
                    }
                    catch (Exception ex42)
                    {
                        e = ex42;
                    }
                    try
                    {
                        // Adds ten nullable provision flags to MasterSettings in one statement and
                        // then sets all ten to zero.
                        sqlCmd = "Alter table MasterSettings Add LabourWelfarFundProvision int null,EmployeeLoan int null,EmployeeAdvance int null,EmployeeBonus int null,EmployeeVOLPF int null,EmployeeReimbrusment int null,EmployeeArrear int null,EmployeeLeaveEncashment int null,EmployeeGratuity int null,ProfessionalTax int null";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set LabourWelfarFundProvision=0,EmployeeLoan=0,EmployeeAdvance=0,EmployeeBonus=0,EmployeeVOLPF=0,EmployeeReimbrusment=0,EmployeeArrear=0,EmployeeLeaveEncashment=0,EmployeeGratuity=0,ProfessionalTax=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex42)
                    {
                        e = ex42;
                    }
                    try
                    {
                      
                        // Adds CTakeUnlimitedLe to Employees and then EmployeesAudit. The third
                        // statement repeats the CCMailId and IsIncludeManagerInCC add from an
                        // earlier block. When those columns already exist it throws, and being
                        // last in the block its failure does not affect the two adds before it.
                        sqlCmd = "ALTER TABLE Employees Add  CTakeUnlimitedLe Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE EmployeesAudit Add  CTakeUnlimitedLe Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE MasterSettings Add  CCMailId Text(50),IsIncludeManagerInCC Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex42)
                    {
                        e = ex42;
                    }
                    try
                    {
                        // Adds AdminId to Devices and then writes the fixed value 16 into every
                        // device row. The write happens only on the run that adds the column.
                        sqlCmd = "ALTER TABLE Devices Add  AdminId Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Devices set  AdminId =16";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex42)
                    {
                        e = ex42;
                    }
                    try
                    {
                        // Adds five nullable feature flags to MasterSettings and sets each to
                        // zero.
                        sqlCmd = "Alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex42)
                    {
                        e = ex42;
                    }
                    try
                    {
                        // Adds fifteen nullable report flags in one statement and zeroes all
                        // fifteen. A single existing column among them makes the whole ALTER
                        // throw, and then none of the fifteen are added or zeroed.
                        sqlCmd = "Alter table MasterSettings Add WeeklyAttendance int null,YearlySummaryReport int null,LeaveEntryReport int null,RestrictedHolidayReport int null,CompOffEntryReport int null,WeeklyOffHolidayPresentReport int null,OutDoorEntryReport int null,LeaveSummaryReport int null,GenerateMemo int null,RandomCheckReport int null,FlatFileFormat int null,AbnormalityReport int null,EmployeeDetailsReport int null,CustomizeReport int null,ExportToExcel int null";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set WeeklyAttendance=0,YearlySummaryReport=0,LeaveEntryReport=0,RestrictedHolidayReport=0,CompOffEntryReport=0,WeeklyOffHolidayPresentReport=0,OutDoorEntryReport=0,LeaveSummaryReport=0,GenerateMemo=0,RandomCheckReport=0,FlatFileFormat=0,AbnormalityReport=0,EmployeeDetailsReport=0,CustomizeReport=0,ExportToExcel=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex42)
                    {
                        e = ex42;
                    }
                    try
                    {
                        // Sets both attendance flags to 1 for every category. Unlike the guarded
                        // updates above, this one has no ALTER before it in its block, so it runs
                        // on every pass of this branch and overwrites whatever those flags held.
                        sqlCmd = "update Categories set IsMarkWOPHOP=1,IsMarkWOAHOAforLDur=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex42)
                    {
                        e = ex42;
                    }

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // SQL Server branch. It uses varchar, nvarchar, int, bit, decimal and identity
                    // columns in place of the Access types. The same try-per-block rule applies: a
                    // block stops at its first failing statement, and the next block still runs.
                    try
                    {
                        sqlCmd = "ALTER TABLE CustomizeFormatSettings Add EmpCodeSuffixText varchar(50),EmpDCodeSuffixText varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex43)
                    {
                        e = ex43;
                    }
                    try
                    {
                        // Adds AppExpiredOn as a DateTime column with no seed value.
                        sqlCmd = "Alter table MasterSettings Add AppExpiredOn DateTime";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex44)
                    {
                        e = ex44;
                    }
                    try
                    {
                        // Creates DataCollectorService with varchar(2000) for CheckedDeviceIds,
                        // where the Access branch uses Memo. The seed insert below runs only on
                        // the run that creates the table, so reruns do not duplicate the row.
                        sqlCmd = "CREATE TABLE DataCollectorService(IsExportLogs int,IsCollectDeviceLogs int,DeviceLogsScheduledTime varchar(100),DeviceLogsLastRun varchar(100),DeviceLogsInterval varchar(100),ExportDevicelogsPath varchar(100),IsFTPUpload int,FTPDeviceLogsPath varchar(100),FTPAttendanceLogsPath varchar(100),IsProxyEnable int,FTPProxyServer varchar(100),FTPProxyPort varchar(100),FTPUserName varchar(100),FileNameFormat varchar(100),IsPrefix int,PrefixText varchar(100),FileExtension varchar(100),FieldSeparator varchar(100),CreateFileLastDownload int,CheckedDeviceIds varchar(2000),IsDownloadOnCloud int,IsCaptureLogs int,CheckMisedLogsDays int)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex45)
                    {
                        e = ex45;
                    }

                    try
                    {
                        // Creates six approval-workflow tables in order and then adds three
                        // workflow id columns to Locations, which must already exist. If any
                        // CREATE throws, every later statement in this block is skipped. For
                        // example, an existing RoleGroup table stops the other five tables and the
                        // Locations columns from being attempted.
                        sqlCmd = "Create table dbo.RoleGroup(RoleGroupId int identity(1,1), RoleGroupName nvarchar(50) not null, Description nvarchar(500) not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Create table dbo.RoleGroupEmployees(RoleGroupEmployeeId int identity(1,1), RoleGroupId int not null, EmployeeId int not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        // The three RoleGroup id columns are NOT NULL, so every workflow row must
                        // name a role group for each of the three levels.
                        sqlCmd = "Create table dbo.ApprovalWorkFlow(ApprovalWorkFlowId int identity(1,1),WorkFlowName nvarchar(50),WorkFlowDescription nvarchar(50), RoleGroup1Id int not null, RoleGroup2Id int not null, RoleGroup3Id int not null, EntityType nvarchar(50) not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Create table dbo.EmployeeLeaveEntryApprovals(EmployeeLeaveEntryApprovalId int identity(1,1),LeaveFromDate DateTime,LeaveToDate DateTime,EmployeeId int, RoleGroupId int not null,LeaveTypeId int not null, IsApproved int not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Create table dbo.EmployeeOutDoorEntryApprovals(EmployeOutDoorEntryApprovalId int identity(1,1),ODBeginDateTime DateTime,ODEndDateTime DateTime,EmployeeId int, RoleGroupId int not null, IsApproved int not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Create table dbo.EmployeeAttRegularizeEntryApprovals(EmployeeAttRegularizeEntryApprovalId int identity(1,1),AttLogDate DateTime,EmployeeId int, RoleGroupId int not null, IsApproved int not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Alter table Locations Add LeaveApprovalWorkFlowId int,OdApprovalWorkFlowId int,AttRegularizeApprovalWorkFlowId int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex46)
                    {
                        e = ex46;
                    }

                    try
                    {
                        // Here LeaveBalance is float and Remarks allows 300 characters. The
                        // identity(1,1) key starts at 1 and rises by 1 per inserted row.
                        sqlCmd = "CREATE TABLE dbo.OveEmpLeavesBalance(OveEmpLeavesBalanceId int identity(1,1),CreditedCycle DateTime,EmployeeId int,LeaveTypeId int,LeaveBalance float,Remarks varchar(300))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex47)
                    {
                        e = ex47;
                    }
                    try
                    {
                        // Adds IsMasterClient and sets it to zero for every row, only on the run
                        // that adds the column.
                        sqlCmd = "Alter table MasterSettings Add IsMasterClient int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set IsMasterClient=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex48)
                    {
                        e = ex48;
                    }
                    try
                    {
                        // CloudURL, CloudCompanyName and ShiftGroupCode each get a separate block,
                        // so any one can be added when the others already exist.
                        sqlCmd = "ALTER TABLE MasterSettings Add  CloudURL varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex49)
                    {
                        e = ex49;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MasterSettings Add  CloudCompanyName varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex50)
                    {
                        e = ex50;
                    }

                    try
                    {
                        sqlCmd = "ALTER TABLE ShiftGroups Add  ShiftGroupCode varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex51)
                    {
                        e = ex51;
                    }
                    try
                    {
                        // Adds the overtime columns to AttendanceLogs and zeroes them, then alters
                        // this month's and last month's per-month tables. The names are built the
                        // same way as in the Access branch, with an unpadded month and a year that
                        // rolls back for month 1.
                        sqlCmd = "ALTER TABLE AttendanceLogs Add OverTime1 int,OverTime2 int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update AttendanceLogs set OverTime1=0,OverTime2=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " Add OverTime1 int,OverTime2 int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + System.DateTime.Now.AddMonths(-1).Month.ToString() + "_" + System.DateTime.Now.AddMonths(-1).Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " Add OverTime1 int,OverTime2 int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex52)
                    {
                        e = ex52;
                    }
                    try
                    {
                        // Adds the seven time-summary columns to the base table and fills every
                        // row with '00:00' and zeros. It then does the same for the current and
                        // previous per-month tables, and stops at the first failing statement.
                        sqlCmd = "ALTER TABLE AttendanceLogs Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update AttendanceLogs set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update " + tableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update " + tableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex53)
                    {
                        e = ex53;
                    }
                    try
                    {
                        // Drops the old override balance table. A missing table throws and is
                        // absorbed.
                        sqlCmd = "drop table OverrideEmployeesLeavesBalance";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex54)
                    {
                        e = ex54;
                    }
                    try
                    {
                        // Adds EmployeeId to SystemUsers with no seed value.
                        sqlCmd = "ALTER TABLE SystemUsers Add EmployeeId int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex55)
                    {
                        e = ex55;
                    }
                    try
                    {
                        // The short single-column blocks that follow each add one column. They can
                        // succeed or fail independently of each other.
                        sqlCmd = "ALTER TABLE LeaveAllotmentByCategoryId Add CarryForwardLimit int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex56)
                    {
                        e = ex56;
                    }
                    try
                    {
                        // LastLeaveRunOn gets the same fixed early date literal as in the Access
                        // branch, only when the column is added.
                        sqlCmd = "Alter table MasterSettings Add LastLeaveRunOn DateTime";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set LastLeaveRunOn='1900-01-01'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex57)
                    {
                        e = ex57;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Categories Add IsMarkWOAHOAforLDur int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex58)
                    {
                        e = ex58;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Categories Add IsDeductBreakDuInOTWOHP int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex59)
                    {
                        e = ex59;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE EmployeeLeaveManualEntry Add Remarks varchar(100)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex60)
                    {
                        e = ex60;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Categories Add IsLateEarlyInStatus int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex61)
                    {
                        e = ex61;
                    }
                    try
                    {
                        // The same IsSingleAttTable write as in the Access branch runs first and
                        // on every pass. The payroll version columns after it are added and seeded
                        // only once.
                        if (DatabaseGlobal.IsWebApplication)
                            sqlCmd = "update MasterSettings set IsSingleAttTable='0'";
                        else
                            sqlCmd = "update MasterSettings set IsSingleAttTable='1'";

                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Alter table MasterSettings Add PayrollVersion varchar(50),PyrollLicenseKey varchar(250)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set PayrollVersion='SmartOffice Payroll 7.0',PyrollLicenseKey=''";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex62)
                    {
                        e = ex62;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Categories Add IsUseHHmmss int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex63)
                    {
                        e = ex63;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Shifts Add TimeGroupId int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex64)
                    {
                        e = ex64;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MasterSettings Add  LeaveCreditDay int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex65)
                    {
                        e = ex65;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MasterSettings Add  IsGenerateCompanyWise int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex66)
                    {
                        e = ex66;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Shifts Add  BreakPunchBeginBefore int,BreakPunchEndAfter int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex67)
                    {
                        e = ex67;
                    }
                    try
                    {
                        // Declares AdvanceCategory as int null and zeroes it for all rows when
                        // added.
                        sqlCmd = "Alter table MasterSettings Add AdvanceCategory int null";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set AdvanceCategory=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex68)
                    {
                        e = ex68;
                    }
                    try
                    {
                        // Adds the CC mail address and include-manager flag.
                        sqlCmd = "ALTER TABLE MasterSettings Add  CCMailId varchar(50),IsIncludeManagerInCC int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex69)
                    {
                        e = ex69;
                    }

                    try
                    {
                        // Adds 44 nullable columns to Employees in one ALTER. SQL Server ignores
                        // the tab and CR/LF characters inside the text, and the square brackets
                        // only quote names and types. The statement is applied whole or not at
                        // all: if any one column already exists, none of the 44 are added.
                        sqlCmd = "Alter table Employees Add\t[ISESINo] [bit] NULL,\r\n\t[ISPFNo] [bit] NULL,\r\n[PFNoDeptFile] [varchar](50) NULL,\r\n\t[IsRestrictPFcontri] [bit] NULL,\r\n\t[IsZeroPension] [bit] NULL,\r\n\t[IsZeroPT] [bit] NULL,\r\n\t[IsTDSApplicable] [bit] NULL,\r\n\t[WardCircle] [varchar](50) NULL,\r\n\t[IsMetro] [bit] NULL,\r\n\t[IsEmployerPFRestrict] [bit] NULL,\r\n\t[IsContractEmployee] [bit] NULL,\r\n\t[ISGratuity] [bit] NULL,\r\n\t[ReasonForLeaving] [varchar](50) NULL,\r\n\t[ResignationCode] [char](2) NULL,\r\n\t[SettlementDate] [datetime] NULL,\r\n\t[SalaryHoldFrom] [datetime] NULL,\r\n\t[IsFinalSettlementDone] [bit] NULL,\r\n\t[PFApplicabilityEffectiveFrom] [datetime] NULL,\r\n\t[RestrictEmployeePFEffectiveFrom] [datetime] NULL,\r\n\t[ZeroPensionApplicabilityEffectiveFrom] [datetime] NULL,\r\n\t[ZeroPTApplicabilityFrom] [datetime] NULL,\r\n\t[ESIApplicabilityEffectiveFrom] [datetime] NULL,\r\n\t[RestrictEmployerPFEffectiveFrom] [datetime] NULL,\r\n\t[ESIApplicabilityFirstHalf] [bit] NULL,\r\n\t[ESIApplicabilitySecondHalf] [bit] NULL,\r\n\t[ProbationCompletionDate] [datetime] NULL,\r\n\t[FinalSettlementSalaryHoldFrom] [datetime] NULL,\r\n\t[ExitInterviewDate] [datetime] NULL,\r\n\t[ExitInterviewRemarks] [varchar](500) NULL,\r\n\t[ExitRemarks] [varchar](50) NULL,\r\n\t[ResignationSubmittedOn] [datetime] NULL,\r\n\t[TentativeLeavingDate] [datetime] NULL,\r\n\t[ShortFallInNotice] [int] NULL,\r\n\t[NoticePeriodDays] [int] NULL,\r\n\t[SpouseName] [nvarchar](50) NULL,\r\n\t[DateOfJoiningPF] [datetime] NULL,\r\n\t[DateOfExitPF] [datetime] NULL,\r\n\t[FinancialInstitutionId] [int] NULL,\r\n\t[DrivingLicenseNo] [varchar](50) NULL,\r\n\t[AadharCardNo] [varchar](50) NULL,\r\n\t[RationCardNo] [varchar](50) NULL,\r\n\t[PassportNo] [varchar](50) NULL,\r\n\t[UANNo] [nvarchar](50) NULL,\r\n\t[SalaryCalculateFrom] [datetime] NULL";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex70)
                    {
                        e = ex70;
                    }
                    try
                    {
                        // Applies the same 44-column list to EmployeesAudit in its own block, so
                        // the audit table is attempted even when the Employees ALTER above failed.
                        sqlCmd = "Alter table EmployeesAudit Add\t[ISESINo] [bit] NULL,\r\n\t[ISPFNo] [bit] NULL,\r\n[PFNoDeptFile] [varchar](50) NULL,\r\n\t[IsRestrictPFcontri] [bit] NULL,\r\n\t[IsZeroPension] [bit] NULL,\r\n\t[IsZeroPT] [bit] NULL,\r\n\t[IsTDSApplicable] [bit] NULL,\r\n\t[WardCircle] [varchar](50) NULL,\r\n\t[IsMetro] [bit] NULL,\r\n\t[IsEmployerPFRestrict] [bit] NULL,\r\n\t[IsContractEmployee] [bit] NULL,\r\n\t[ISGratuity] [bit] NULL,\r\n\t[ReasonForLeaving] [varchar](50) NULL,\r\n\t[ResignationCode] [char](2) NULL,\r\n\t[SettlementDate] [datetime] NULL,\r\n\t[SalaryHoldFrom] [datetime] NULL,\r\n\t[IsFinalSettlementDone] [bit] NULL,\r\n\t[PFApplicabilityEffectiveFrom] [datetime] NULL,\r\n\t[RestrictEmployeePFEffectiveFrom] [datetime] NULL,\r\n\t[ZeroPensionApplicabilityEffectiveFrom] [datetime] NULL,\r\n\t[ZeroPTApplicabilityFrom] [datetime] NULL,\r\n\t[ESIApplicabilityEffectiveFrom] [datetime] NULL,\r\n\t[RestrictEmployerPFEffectiveFrom] [datetime] NULL,\r\n\t[ESIApplicabilityFirstHalf] [bit] NULL,\r\n\t[ESIApplicabilitySecondHalf] [bit] NULL,\r\n\t[ProbationCompletionDate] [datetime] NULL,\r\n\t[FinalSettlementSalaryHoldFrom] [datetime] NULL,\r\n\t[ExitInterviewDate] [datetime] NULL,\r\n\t[ExitInterviewRemarks] [varchar](500) NULL,\r\n\t[ExitRemarks] [varchar](50) NULL,\r\n\t[ResignationSubmittedOn] [datetime] NULL,\r\n\t[TentativeLeavingDate] [datetime] NULL,\r\n\t[ShortFallInNotice] [int] NULL,\r\n\t[NoticePeriodDays] [int] NULL,\r\n\t[SpouseName] [nvarchar](50) NULL,\r\n\t[DateOfJoiningPF] [datetime] NULL,\r\n\t[DateOfExitPF] [datetime] NULL,\r\n\t[FinancialInstitutionId] [int] NULL,\r\n\t[DrivingLicenseNo] [varchar](50) NULL,\r\n\t[AadharCardNo] [varchar](50) NULL,\r\n\t[RationCardNo] [varchar](50) NULL,\r\n\t[PassportNo] [varchar](50) NULL,\r\n\t[UANNo] [nvarchar](50) NULL,\r\n\t[SalaryCalculateFrom] [datetime] NULL";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex71)
                    {
                        e = ex71;
                    }
                    try
                    {
                        // Adds the six payroll columns to Employees. The audit table gets them in
                        // the next, separate block, unlike the Access branch where both share one
                        // block.
                        sqlCmd = "Alter table Employees Add\t\r\n\r\n [BankAccountNumber]                      VARCHAR (50)   NULL,\r\n [ModeOfPayment]                      VARCHAR (50)   NULL,\r\n [ESINo]                      VARCHAR (50)   NULL,\r\n [ESIDispensary]                      VARCHAR (50)   NULL,\r\n [PFNo]                      VARCHAR (50)   NULL,\r\n [SalaryStructureId]                     int  NULL";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex72)
                    {
                        e = ex72;
                    }
                    try
                    {
                        sqlCmd = "Alter table EmployeesAudit Add\t\r\n\r\n [BankAccountNumber]                      VARCHAR (50)   NULL,\r\n [ModeOfPayment]                      VARCHAR (50)   NULL,\r\n [ESINo]                      VARCHAR (50)   NULL,\r\n [ESIDispensary]                      VARCHAR (50)   NULL,\r\n [PFNo]                      VARCHAR (50)   NULL,\r\n [SalaryStructureId]                     int  NULL";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex73)
                    {
                        e = ex73;
                    }
                    try
                    {

                        // Re-adds four identity-document columns that are also in the 44-column
                        // list above. If that list was rejected as a whole, these four can still
                        // be added here. If it succeeded, this statement throws and is absorbed.
                        sqlCmd = "Alter table Employees Add\t\r\n\r\n [DrivingLicenseNo]                      VARCHAR (50)   NULL,\r\n    [AadharCardNo]                          VARCHAR (50)   NULL,\r\n    [RationCardNo]                          VARCHAR (50)   NULL,\r\n    [PassportNo]    VARCHAR (50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex74)
                    {
                        e = ex74;
                    }
                    try
                    {

                        // Does the same four-column add for EmployeesAudit, with the same overlap
                        // against the 44-column audit ALTER above.
                        sqlCmd = "Alter table EmployeesAudit Add\t\r\n [DrivingLicenseNo]                      VARCHAR (50)   NULL,\r\n    [AadharCardNo]                          VARCHAR (50)   NULL,\r\n    [RationCardNo]                          VARCHAR (50)   NULL,\r\n    [PassportNo]    VARCHAR (50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex75)
                    {
                        e = ex75;
                    }
                    try
                    {
                        // SalaryCalendayDays is decimal(5,2), so it holds values up to 999.99 with
                        // two decimal places. IsAttendanceLocked is a NOT NULL bit, so inserts
                        // must supply 0 or 1.
                        sqlCmd = "Create table dbo.PRoll_Month(PayrollMonthId int identity(1,1), PayrollMonth datetime not null, PayrollBeginDate datetime not null, PayrollEndDate DateTime not null, SalaryCalendayDays decimal(5,2) not null, IsAttendanceLocked bit not null, LastPayrollProcessOn datetime null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex76)
                    {
                        e = ex76;
                    }
                    try
                    {
                        // Each row records one amount for one employee and payroll month, with a
                        // type label, an id and a payment mode. All columns except the identity
                        // key are NOT NULL.
                        sqlCmd = "Create table dbo.Proll_EmployeeIndependentEarnings(IndependentPayId int identity(1,1),EmployeeId int  not null,PayrollMonth datetime not null, Amount Decimal(12,2) not null, IndependentType nvarchar(50) not null, IndependentId int not null, ModeOfPayment nvarchar(50) not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex77)
                    {
                        e = ex77;
                    }
                    try
                    {

                        // Adds a responsible person and five int columns to Companies in one
                        // statement. One existing column stops all six.
                        sqlCmd = "Alter table Companies Add [ResponsiblePerson] VARCHAR (50)   NULL,\r\n    [PFGroupId]         INT            NULL,\r\n    [PTGroupId]         INT            NULL,\r\n    [ESIGroupId]        INT            NULL,\r\n    [IsESIApplicable]   INT            NULL,\r\n    [StateId]           INT            NULL";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex91)
                    {
                        e = ex91;
                    }
                    try
                    {
                        // Adds CTakeUnlimitedLe to Employees and EmployeesAudit, then repeats the
                        // CCMailId add. The repeat throws when the column exists, after the two
                        // audit-pair adds have already run.
                        sqlCmd = "ALTER TABLE Employees Add  CTakeUnlimitedLe int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE EmployeesAudit Add  CTakeUnlimitedLe int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE MasterSettings Add  CCMailId varchar(50),IsIncludeManagerInCC int";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex92)
                    {
                        e = ex92;
                    }
                    try
                    {
                        // Adds AdminId and writes the fixed value 16 to every device row, only on
                        // the run that adds the column.
                        sqlCmd = "ALTER TABLE Devices Add  AdminId int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Devices set  AdminId =16";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex93)
                    {
                        e = ex93;
                    }
                    try
                    {
                        // The same two-column, two-update sequence as in the Access branch. If the
                        // first ALTER throws, the second column is not added in this run.
                        sqlCmd = "ALTER TABLE Categories Add  IsConMissPunchInPrAb int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Categories set  IsConMissPunchInPrAb =1";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE Categories Add  IsCheckMissPunchForAll int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Categories set  IsCheckMissPunchForAll =1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex94)
                    {
                        e = ex94;
                    }
                    try
                    {
                        // Adds the five nullable feature flags and zeroes them.
                        sqlCmd = "Alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex95)
                    {
                        e = ex95;
                    }
                    try
                    {
                        // Adds the fifteen report flags in one statement and zeroes them. One
                        // existing column blocks all fifteen.
                        sqlCmd = "Alter table MasterSettings Add WeeklyAttendance int null,YearlySummaryReport int null,LeaveEntryReport int null,RestrictedHolidayReport int null,CompOffEntryReport int null,WeeklyOffHolidayPresentReport int null,OutDoorEntryReport int null,LeaveSummaryReport int null,GenerateMemo int null,RandomCheckReport int null,FlatFileFormat int null,AbnormalityReport int null,EmployeeDetailsReport int null,CustomizeReport int null,ExportToExcel int null";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set WeeklyAttendance=0,YearlySummaryReport=0,LeaveEntryReport=0,RestrictedHolidayReport=0,CompOffEntryReport=0,WeeklyOffHolidayPresentReport=0,OutDoorEntryReport=0,LeaveSummaryReport=0,GenerateMemo=0,RandomCheckReport=0,FlatFileFormat=0,AbnormalityReport=0,EmployeeDetailsReport=0,CustomizeReport=0,ExportToExcel=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex96)
                    {
                        e = ex96;
                    }
                    try
                    {
                        // Adds the two missed-punch status flags and zeroes them.
                        sqlCmd = "Alter table Categories Add IsSetMissedPunchStatus int null,IsSetMEStatus int null";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update Categories set IsSetMissedPunchStatus=0,IsSetMEStatus=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex97)
                    {
                        e = ex97;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Employees Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex97)
                    {
                        e = ex97;
                    }
                    try
                    {
                        // UANNo is also in the 44-column Employees list above. This separate add
                        // succeeds only when that list was rejected and UANNo was not already
                        // present.
                        sqlCmd = "ALTER TABLE Employees Add  UANNo varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex97)
                    {
                        e = ex97;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE EmployeesAudit Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex98)
                    {
                        e = ex98;
                    }
                    try
                    {
                        // Adds the employee-code generation flag and prefix to Companies as int
                        // and nvarchar(50).
                        sqlCmd = "ALTER TABLE Companies Add IsAutoGenerateEmpCode int,EmpCodePrefix nvarchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex99)
                    {
                        e = ex99;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE Companies Add Prefix nvarchar(50),Length nvarchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex100)
                    {
                        e = ex100;
                    }
                    try
                    {
                        // Adds IsCheckTillLastOut and zeroes it only on the run that adds it.
                        sqlCmd = "Alter table Categories Add IsCheckTillLastOut int null";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update Categories set IsCheckTillLastOut=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // As in the Access branch, this update has no ALTER before it in its
                        // block, so it sets both flags to 1 for every category on each pass.
                        sqlCmd = "update Categories set IsMarkWOPHOP=1,IsMarkWOAHOAforLDur=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle branch, chosen by a case-insensitive match on the type name. Column
                    // lists use Oracle's ADD (...) form with VARCHAR2, NUMBER(10,0) and DATE. The
                    // UPDATE statements use mixed-case names unquoted, and Oracle folds unquoted
                    // identifiers to upper case, so they match the upper-case columns created
                    // here.
                    try
                    {
                        sqlCmd = "ALTER TABLE EMPLOYEES ADD  (UANNO VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Adds both suffix-text columns to CUSTOMIZEFORMATSETTINGS in one
                        // parenthesized list.
                        sqlCmd = "ALTER TABLE CUSTOMIZEFORMATSETTINGS ADD (EMPCODESUFFIXTEXT VARCHAR2(50),EMPDCODESUFFIXTEXT VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD (APPEXPIREDON DATE)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Creates DATACOLLECTORSERVICE in upper case. The mixed-case insert below
                        // reaches it through Oracle's case folding and adds the single seed row
                        // only when the table is created in this run.
                        sqlCmd = "CREATE TABLE DATACOLLECTORSERVICE(ISEXPORTLOGS NUMBER(10,0),ISCOLLECTDEVICELOGS NUMBER(10,0),DEVICELOGSSCHEDULEDTIME VARCHAR2(100),DEVICELOGSLASTRUN VARCHAR2(100),DEVICELOGSINTERVAL VARCHAR2(100),EXPORTDEVICELOGSPATH VARCHAR2(100),ISFTPUPLOAD NUMBER(10,0),FTPDEVICELOGSPATH VARCHAR2(100),FTPATTENDANCELOGSPATH VARCHAR2(100),ISPROXYENABLE NUMBER(10,0),FTPPROXYSERVER VARCHAR2(100),FTPPROXYPORT VARCHAR2(100),FTPUSERNAME VARCHAR2(100),FILENAMEFORMAT VARCHAR2(100),ISPREFIX NUMBER(10,0),PREFIXTEXT VARCHAR2(100),FILEEXTENSION VARCHAR2(100),FIELDSEPARATOR VARCHAR2(100),CREATEFILELASTDOWNLOAD NUMBER(10,0),CHECKEDDEVICEIDS VARCHAR2(2000),ISDOWNLOADONCLOUD NUMBER(10,0),ISCAPTURELOGS NUMBER(10,0),CHECKMISEDLOGSDAYS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Adds ADVANCECATEGORY and then zeroes it through a mixed-case update that
                        // resolves to the same column.
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD (ADVANCECATEGORY NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set AdvanceCategory=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD (ISMASTERCLIENT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set IsMasterClient=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Oracle accepts ADD with a single column and no parentheses, so this form
                        // and the parenthesized one elsewhere both work.
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD  CLOUDURL VARCHAR2(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex102)
                    {
                        e = ex102;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD  CLOUDCOMPANYNAME VARCHAR2(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE COMPANIES ADD (ISAUTOGENERATEEMPCODE NUMBER(10,0),EMPCODEPREFIX VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // The IsSingleAttTable write runs on every pass before the payroll columns
                        // are attempted, the same as in the other two branches.
                        if (DatabaseGlobal.IsWebApplication)
                            sqlCmd = "update MasterSettings set IsSingleAttTable='0'";
                        else
                            sqlCmd = "update MasterSettings set IsSingleAttTable='1'";

                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD (PAYROLLVERSION VARCHAR2(50),PYROLLLICENSEKEY VARCHAR2(250))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set PayrollVersion='SmartOffice Payroll 7.0',PyrollLicenseKey=''";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE EMPLOYEELEAVEMANUALENTRY ADD (REMARKS VARCHAR2(100))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE CATEGORIES ADD (ISMARKWOAHOAFORLDUR NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE CATEGORIES ADD (ISDEDUCTBREAKDUINOTWOHP NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE CATEGORIES ADD (ISLATEEARLYINSTATUS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE LEAVEALLOTMENTBYCATEGORYID ADD (CARRYFORWARDLIMIT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE CATEGORIES ADD (ISUSEHHMMSS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Adds ISCHECKTILLLASTOUT as nullable and zeroes it for every category on
                        // the run that adds it.
                        sqlCmd = "ALTER TABLE CATEGORIES ADD (ISCHECKTILLLASTOUT NUMBER(10,0) NULL)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update Categories set IsCheckTillLastOut=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE SHIFTS ADD (TIMEGROUPID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Adds the overtime columns to the base table and zeroes them. It then
                        // alters the current and previous per-month tables, whose names are
                        // upper-cased before being put into the statement.
                        sqlCmd = "ALTER TABLE ATTENDANCELOGS ADD (OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update AttendanceLogs set OverTime1=0,OverTime2=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName.ToUpper() + " ADD (OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + System.DateTime.Now.AddMonths(-1).Month.ToString() + "_" + System.DateTime.Now.AddMonths(-1).Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName.ToUpper() + " ADD ( OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Same seven-column addition and '00:00' fill as in the other branches.
                        // Here the per-month names are not upper-cased, which Oracle folds the
                        // same way because they are unquoted.
                        sqlCmd = "ALTER TABLE ATTENDANCELOGS ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update AttendanceLogs set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        tableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update " + tableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                        tableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        sqlCmd = "ALTER TABLE " + tableName + " ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update " + tableName + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE COMPANIES ADD (PREFIX VARCHAR2(50),LENGTH VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE CATEGORIES ADD  (ISCONMISSPUNCHINPRAB NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Categories set  IsConMissPunchInPrAb =1";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE CATEGORIES ADD  (ISCHECKMISSPUNCHFORALL NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Categories set  IsCheckMissPunchForAll =1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD  (CCMAILID VARCHAR2(50),ISINCLUDEMANAGERINCC NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD  (ISGENERATECOMPANYWISE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE SHIFTS ADD  (BREAKPUNCHBEGINBEFORE NUMBER(10,0),BREAKPUNCHENDAFTER NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD  (LEAVECREDITDAY NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE EMPLOYEES ADD  (LASTUPDATEDON DATE)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE EMPLOYEESAUDIT ADD  (LASTUPDATEDON DATE)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD (LASTLEAVERUNON DATE)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set LastLeaveRunOn='1900-01-01'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Drops PROLL_MONTH on every pass, so any payroll month rows already
                        // stored are removed. If the table does not exist, the drop throws and is
                        // absorbed, and the create below still runs.
                        sqlCmd = "DROP TABLE PROLL_MONTH";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // The PROLL_MONTH key column is a plain number with no identity. The
                        // trigger created next fills it in. Unlike the other branches, only the
                        // lock flag and last-process date are declared nullable, and the remaining
                        // columns take Oracle's default nullability.
                        sqlCmd = "CREATE TABLE PROLL_MONTH(PAYROLLMONTHID NUMBER(10,0),PAYROLLMONTH DATE,PAYROLLBEGINDATE DATE,PAYROLLENDDATE DATE,SALARYCALENDAYDAYS NUMBER(10,0), ISATTENDANCELOCKED NUMBER(10,0)  NULL, LASTPAYROLLPROCESSON DATE NULL)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Before each insert that leaves PAYROLLMONTHID null, the trigger sets it
                        // to the current maximum plus one, using NVL to treat an empty table as 0.
                        // The first row gets 1, and a table whose highest id is 7 gives the next
                        // row 8. CREATE OR REPLACE lets this statement succeed on every pass.
                        sqlCmd = "CREATE OR REPLACE TRIGGER  \"TGR_PROLL_MONTH\"  BEFORE insert on \"PROLL_MONTH\" for each row  WHEN (new.PAYROLLMONTHID IS NULL) begin SELECT (SELECT NVL(MAX(PAYROLLMONTHID),0)+1  FROM PROLL_MONTH) INTO :new.PAYROLLMONTHID FROM   dual; end;";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Creates OVEEMPLEAVESBALANCE and its id trigger in one block. The trigger
                        // uses the same NVL(MAX)+1 rule. If the table already exists, the CREATE
                        // throws and the trigger statement is skipped in that run.
                        sqlCmd = "CREATE TABLE OVEEMPLEAVESBALANCE(OVEEMPLEAVESBALANCEID NUMBER(10,0),CREDITEDCYCLE DATE,EMPLOYEEID NUMBER(10,0),LEAVETYPEID NUMBER(10,0),LEAVEBALANCE FLOAT,REMARKS VARCHAR2(300))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "CREATE OR REPLACE TRIGGER  \"TGR_OVEEMPLEAVESBALANCE\"  BEFORE insert on \"OVEEMPLEAVESBALANCE\" for each row  WHEN (new.OVEEMPLEAVESBALANCEID IS NULL) begin SELECT (SELECT NVL(MAX(OVEEMPLEAVESBALANCEID),0)+1  FROM OVEEMPLEAVESBALANCE) INTO :new.OVEEMPLEAVESBALANCEID FROM   dual; end;";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Adds CTAKEUNLIMITEDLE to EMPLOYEES and EMPLOYEESAUDIT, then repeats the
                        // CC mail add, which throws once those columns exist.
                        sqlCmd = "ALTER TABLE EMPLOYEES ADD  (CTAKEUNLIMITEDLE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE EMPLOYEESAUDIT ADD  (CTAKEUNLIMITEDLE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD  (CCMAILID VARCHAR2(50),ISINCLUDEMANAGERINCC NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Adds the two nullable missed-punch flags and zeroes them for every
                        // category when they are added.
                        sqlCmd = "ALTER TABLE CATEGORIES ADD (ISSETMISSEDPUNCHSTATUS NUMBER(10,0) NULL,ISSETMESTATUS NUMBER(10,0) NULL)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update Categories set IsSetMissedPunchStatus=0,IsSetMEStatus=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Adds ADMINID and writes the fixed value 16 into every device row on the
                        // run that adds the column.
                        sqlCmd = "ALTER TABLE DEVICES ADD  (ADMINID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Devices set  AdminId =16";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Adds the five feature flags as NUMBER(10,0) and zeroes them. One
                        // existing column among them blocks all five.
                        sqlCmd = "ALTER TABLE MASTERSETTINGS Add (SMSPROVISION NUMBER(10,0),RESTRICTEDHOLIDAYPROVISION NUMBER(10,0),COMPOFFPROVISION NUMBER(10,0),MULTISHIFT NUMBER(10,0),SHIFTROSTER NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Adds and zeroes the fifteen report flags in one statement, with the same
                        // all-or-nothing result as the other branches.
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD (WEEKLYATTENDANCE NUMBER(10,0),YEARLYSUMMARYREPORT NUMBER(10,0),LEAVEENTRYREPORT NUMBER(10,0),RESTRICTEDHOLIDAYREPORT NUMBER(10,0),COMPOFFENTRYREPORT NUMBER(10,0),WEEKLYOFFHOLIDAYPRESENTREPORT NUMBER(10,0),OUTDOORENTRYREPORT NUMBER(10,0),LEAVESUMMARYREPORT NUMBER(10,0),GENERATEMEMO NUMBER(10,0),RANDOMCHECKREPORT NUMBER(10,0),FLATFILEFORMAT NUMBER(10,0),ABNORMALITYREPORT NUMBER(10,0),EMPLOYEEDETAILSREPORT NUMBER(10,0),CUSTOMIZEREPORT NUMBER(10,0),EXPORTTOEXCEL NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set WeeklyAttendance=0,YearlySummaryReport=0,LeaveEntryReport=0,RestrictedHolidayReport=0,CompOffEntryReport=0,WeeklyOffHolidayPresentReport=0,OutDoorEntryReport=0,LeaveSummaryReport=0,GenerateMemo=0,RandomCheckReport=0,FlatFileFormat=0,AbnormalityReport=0,EmployeeDetailsReport=0,CustomizeReport=0,ExportToExcel=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                    try
                    {
                        // Sets both category flags to 1 on every pass, with no guarding ALTER
                        // before it.
                        sqlCmd = "update Categories set IsMarkWOPHOP=1,IsMarkWOAHOAforLDur=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex101)
                    {
                        e = ex101;
                    }
                }

                // Runs after whichever branch ran, or none for an unknown type, no matter how many
                // steps failed. It sits outside any try block, so if it throws, the exception
                // reaches the caller and objMasterDetail keeps its old Version.
                sqlCmd = "Update MasterSettings set Version='Pelvalio Smart Office Suite 8.1'";
                eTime_ExecuteNonQuery(sqlCmd);
                // Keeps the caller's in-memory copy matching the stored value. Only reached when
                // the version update above completed without throwing.
                objMasterDetail.Version = "Pelvalio Smart Office Suite 8.1";
            }
            // Returns an empty string both when the gate skips the upgrade and when it runs, so
            // callers must read objMasterDetail.Version or the database to tell the two apart.
            return "";
        }

        #endregion

    }
}
