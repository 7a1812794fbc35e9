/*
 * Upgrades a database whose MasterSettings.Version still holds the 7.0 release string to 7.1 by
 * running a long, fixed list of DDL and data statements through eTime_ExecuteNonQuery.
 * DatabaseGlobal.DatabaseType picks the SQL dialect: there is one branch each for Access, SQL
 * Server and Oracle, and the three add roughly the same columns, tables and defaults in their own
 * syntax. Statements are grouped into small try blocks, so a failing statement stops only the rest
 * of its own group, and the method can run against a schema that is already partly upgraded. After
 * the chosen branch, the stored version and the caller's MasterDetail are both set to 7.1, however
 * many of the grouped statements failed.
 */
using System;
using System.IO;
using System.Linq;
using eTimeMate;
using ralroNor.ClassObj;
using System.Net.NetworkInformation;
using System.Management;
using System.Security.Cryptography;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        /// <summary>
        /// MasterDetail is taken by ref so the Version written at the end reaches the caller's own
        /// variable. The method works only through the inherited helpers eTime_ExecuteScalar,
        /// eTime_ExecuteNonQuery and writeErrorLogFile. Exceptions can escape only from code
        /// outside the try blocks: the version query, the log write, the DatabaseType tests and the
        /// final version update.
        /// </summary>
        private string OfficueSuite70to71(ref MasterDetail objMasterDetail)
        {
            // Holds the SQL text of the next statement; each step overwrites it just before
            // calling the executor, so the text left in it after a caught failure is the statement
            // that failed.
            string CmdText = string.Empty;
            string CurrentVersion = "";

            // Reads the stored version string. The scalar result is converted with ToString and no
            // null check, so a null result throws here, before the log line is written, and the
            // exception leaves the method because this line sits outside any try.
            CmdText = "Select Version from MasterSettings"; CurrentVersion = eTime_ExecuteScalar(CmdText).ToString();
            // Logs the version found on every call, including calls that will not upgrade, so the
            // log records which version string the decision below was based on.
            writeErrorLogFile("Begin version OfficueSuite70to71 and Current version - " + CurrentVersion);
            // This is an exact, case-sensitive comparison against the 7.0 release string. Any
            // other stored value, including a later version or the same words with different
            // spacing, skips the whole body, leaves objMasterDetail untouched and goes straight to
            // returning an empty string. Because the final update stores the 7.1 string, a second
            // call after a successful upgrade falls through here and does nothing.
            if (CurrentVersion.Equals("Pelvalio Smart Office Suite 7.0"))
           {
               // The Access and SQL Server tests use plain == with exact casing, and a null
               // DatabaseType is simply unequal to both. The Oracle test lower-cases the value
               // first, so it matches any casing of "oracle", but it calls ToLower outside any try
               // and so throws on a null type.
               if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
               {
                    // This is the pattern used throughout: the ALTER comes first, and the UPDATE
                    // that fills the new column follows in the same try. On a database that
                    // already has the column, the ALTER throws, the catch swallows the exception
                    // and the UPDATE is skipped, so a rerun does not overwrite values set since.
                    // The caught exception goes into a local that is never read, and nothing is
                    // logged.
                    try
                    {
                        // Text(100) is the Access DDL for a text column of up to 100 characters.
                        // The update then gives every existing category the formula string
                        // 'WorkDuration+OT'.
                        CmdText = "ALTER TABLE Categories Add TotalDurationFormula Text(100)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Categories set TotalDurationFormula='WorkDuration+OT'"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e1) { Exception ex = e1; }

                    try
                    {
                        // Adds the flag as an int and zeroes it on every MasterSettings row. A
                        // later cleanup step in this branch fills the same column again, but only
                        // where it is still null.
                        CmdText = "ALTER TABLE MasterSettings Add  IsDeluserMaAsDeorResi int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update MasterSettings set  IsDeluserMaAsDeorResi=0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e2) { Exception ex = e2; }

                    try
                    {
                        // Both columns are added by one statement, so if either one already exists
                        // the statement fails and neither default below is written. The "is null"
                        // cleanup near the end of this branch then supplies 1 and 0 for rows still
                        // left empty.
                        CmdText = "ALTER TABLE MasterSettings Add  IsNewUserInDefault int,IsAddUserInDevice int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e3) { Exception ex = e3; }

                    // TableName is shared by the blocks below and rebuilt from the clock in each
                    // one. Monthly names are built from Month and Year with no zero padding: month
                    // 3 gives DeviceLogs_3_ followed by the four-digit year. In January,
                    // AddMonths(-1) rolls back to month 12 of the previous year.
                    string TableName = "";
                    try
                    {
                        // The current month comes first. If its table does not exist, this ALTER
                        // throws and the rest of the block, including every previous-month step,
                        // is skipped.
                        TableName = "DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        // Adds latitude and longitude to the current month's device log table. No
                        // update follows for this table, so its existing rows keep null in both
                        // columns.
                        CmdText = "ALTER TABLE " + TableName + " Add Lattitude text(50),Longitude text(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        // AddMonths(-1) handles the year boundary, so a run in January targets
                        // month 12 of the prior year instead of a month numbered 0.
                        TableName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add Lattitude text(50),Longitude text(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(CmdText);

                        // TableName still names the previous month here, so the four logging
                        // columns go only to that table. The current month's table gets them from
                        // the month loop further down.
                        CmdText = "ALTER TABLE " + TableName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        // Existing previous-month rows are marked 'Biometric', get empty text for
                        // the IMEI, remarks and location columns, and have latitude and longitude
                        // blanked once more.
                        CmdText = "Update " + TableName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation='',Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e4) { Exception ex = e4; }

                    // Repeats the previous-month steps on their own. If the block above stopped at
                    // a missing current-month table, it never reached the previous month, and this
                    // block still gives that table the columns. If the block above succeeded, the
                    // first ALTER here throws and nothing changes.
                    try
                    {
                        TableName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(CmdText);

                        CmdText = "ALTER TABLE " + TableName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation='',Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e5) { Exception ex = e5; }

                    try
                    {
                        // The AttendanceLogs monthly tables get the two daily LOP columns, current
                        // month first. A missing current-month table also skips the previous
                        // month. No default is written, so existing rows hold null.
                        TableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(CmdText);

                        TableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e6) { Exception ex = e6; }

                    // A third copy of the previous-month device log steps, with the same effect as
                    // the block before it. On a schema where an earlier attempt already added
                    // Lattitude, the first ALTER throws and no value is rewritten.
                    try
                    {
                        TableName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(CmdText);

                        CmdText = "ALTER TABLE " + TableName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation='',Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e7) { Exception ex = e7; }

                    try
                    {
                        // Marks devices with DeviceId 5 or lower as attendance devices. This
                        // update is not guarded by an ALTER, so it runs every time this branch
                        // runs. If it throws, the Employees column on the next line is not added.
                        CmdText = "update Devices set DeviceType='Attendance' where DeviceId<=5";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE Employees Add ShiftPatternAssignedOn DateTime";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e8) { Exception ex = e8; }

                    try
                    {
                        // The auto-shift rule is set to 'ShiftBeginTime' on every MasterSettings
                        // row, but only in the run that first adds the column.
                        CmdText = "ALTER TABLE MasterSettings Add CalcAutoShiftAsPer Text(50)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update MasterSettings set CalcAutoShiftAsPer='ShiftBeginTime'"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e9) { Exception ex = e9; }

                    //To code for iClock
                    try
                    {
                        // Adds ReturnValue to DeviceCommands and writes '0' into it on existing
                        // commands.
                        CmdText = "ALTER TABLE DeviceCommands Add ReturnValue Text(50)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update DeviceCommands set ReturnValue='0'"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e10) { Exception ex = e10; }

                    //To code IMEI Addition
                    try
                    {
                        // This block chains fourteen statements, so they stand or fall in order.
                        // If EmployeesAudit already has AndroidDeviceIMEINo, the first ALTER
                        // throws and none of the Employees, DeviceLogs or MultiShiftAttendanceLogs
                        // steps below run. Later blocks in this branch add the same DeviceLogs and
                        // IsMarkAndroidWebAttendance columns one at a time to cover that case.
                        CmdText = "ALTER TABLE EmployeesAudit Add AndroidDeviceIMEINo Text(50)"; eTime_ExecuteNonQuery(CmdText);
                        // Existing rows get a single space in the IMEI columns, not an empty
                        // string.
                        CmdText = "Update EmployeesAudit set AndroidDeviceIMEINo=' '"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE Employees Add AndroidDeviceIMEINo Text(50)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Employees set AndroidDeviceIMEINo=' '"; eTime_ExecuteNonQuery(CmdText);
                        // On a DeviceLogs table without these columns, this adds all four and the
                        // next line sets 'Biometric'. The one-column DeviceLogs blocks further
                        // down then fail at their ALTERs, so the 'Biometric' values stay.
                        CmdText = "ALTER TABLE DeviceLogs Add AttenndanceMarkingType Text(50),AttMarkAndroidIMEINo Text(50),ManagerRemarks Text(50),LogRecordLocation Text(100)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update DeviceLogs set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE EmployeesAudit Add IsMarkAndroidWebAttendance Number"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE Employees Add IsMarkAndroidWebAttendance Number"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Employees set IsMarkAndroidWebAttendance=0"; eTime_ExecuteNonQuery(CmdText);
                        // The four widenings to Text(2000) come last in the chain, so they run
                        // only when every earlier statement in this block succeeded.
                        CmdText = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN ReportPunchRecords Text(2000)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchDevicesName Text(2000)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchDirections Text(2000)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchRecords Text(2000)"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e11) { Exception ex = e11; }

                    //To code for IMEI in Device logs
                    try
                    {
                        // Each DeviceLogs column gets its own try, so a column that already exists
                        // does not stop the others. If the chained block above stopped before
                        // reaching DeviceLogs, this ALTER adds the column and the update writes ''
                        // to existing rows. If that block already added it, this ALTER throws and
                        // the 'Biometric' value written there is kept.
                        TableName = "DeviceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add AttenndanceMarkingType Text(100)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set AttenndanceMarkingType=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e12) { Exception ex = e12; }
                    try
                    {
                        TableName = "DeviceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add AttMarkAndroidIMEINo Text(100)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set AttMarkAndroidIMEINo=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e13) { Exception ex = e13; }
                    try
                    {
                        TableName = "DeviceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add ManagerRemarks Text(100)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set ManagerRemarks=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e14) { Exception ex = e14; }
                    try
                    {
                        TableName = "DeviceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add LogRecordLocation Text(100)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set LogRecordLocation=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e15) { Exception ex = e15; }
                    // Walks nine monthly device log tables, from five months back to three months
                    // ahead. d starts at Now minus five months and moves one month per pass, while
                    // the bound is recomputed from the clock on each test. d keeps the start's
                    // time of day, and AddMonths can only shorten its day, so start plus eight
                    // months still passes the test and start plus nine months does not.
                    for (DateTime d = DateTime.Now.AddMonths(-5); d <= DateTime.Now.AddMonths(3); d = d.AddMonths(1))
                    {
                        // Inside each pass the four columns get separate tries, so a month whose
                        // table already has some of them still gets the rest. A month with no
                        // table yet, such as a future one, just costs four caught failures.
                        try
                        {
                            TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                            CmdText = "ALTER TABLE " + TableName + " Add AttenndanceMarkingType Text(100)";
                            eTime_ExecuteNonQuery(CmdText);
                            // In this loop, existing rows get an empty marking type rather than
                            // the 'Biometric' written by the fixed-month blocks above.
                            CmdText = "Update " + TableName + " set AttenndanceMarkingType=''";
                            eTime_ExecuteNonQuery(CmdText);
                        }
                        catch (Exception e16) { Exception ex = e16; }
                        try
                        {
                            TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                            CmdText = "ALTER TABLE " + TableName + " Add AttMarkAndroidIMEINo Text(100)";
                            eTime_ExecuteNonQuery(CmdText);
                            CmdText = "Update " + TableName + " set AttMarkAndroidIMEINo=''";
                            eTime_ExecuteNonQuery(CmdText);
                        }
                        catch (Exception e17) { Exception ex = e17; }
                        try
                        {
                            TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                            CmdText = "ALTER TABLE " + TableName + " Add ManagerRemarks Text(100)";
                            eTime_ExecuteNonQuery(CmdText);
                            CmdText = "Update " + TableName + " set ManagerRemarks=''";
                            eTime_ExecuteNonQuery(CmdText);
                        }
                        catch (Exception e18) { Exception ex = e18; }
                        try
                        {
                            TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                            CmdText = "ALTER TABLE " + TableName + " Add LogRecordLocation Text(100)";
                            eTime_ExecuteNonQuery(CmdText);
                            CmdText = "Update " + TableName + " set LogRecordLocation=''";
                            eTime_ExecuteNonQuery(CmdText);
                        }
                        catch (Exception e19) { Exception ex = e19; }
                    }
                    //To code for Regarding Payroll Salary Columns
                    try
                    {
                        // The payroll identity columns go on Employees and EmployeesAudit with one
                        // statement each. If Employees already has any of them, the audit table is
                        // not altered in this block.
                        CmdText = "ALTER TABLE Employees Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE EmployeesAudit Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e20) { Exception ex = e20; }
                    //To resolve the 2 Shift ERROR
                    try
                    {
                        // Adds six half-day shift columns in one Access ALTER. No update follows,
                        // so existing shifts hold null in all six.
                        CmdText = "ALTER TABLE Shifts Add ShiftScheduleType Text(50),HalfDayStartFrom Text(50),HalfDayGraceTime int,IsMarkHalfDayTime int,HalfDayDays Text(50),MarkHalfDayTime Text(50)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e21) { Exception ex = e21; }
                    //To resolve the Custom Fields Mandatory Data On Oct 21, 2015
                    try
                    {
                        // In this branch the EmployeesAudit list stops at DurationOfEmpToDate,
                        // while the Employees list also carries IsContractEmployeeAtt.
                        CmdText = "ALTER TABLE Employees Add Nationality Text(50),DutiesAndResponsibilities Text(50),PassportNumber Text(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime,IsContractEmployeeAtt int";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE EmployeesAudit Add Nationality Text(50),DutiesAndResponsibilities Text(50),PassportNumber Text(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e22) { Exception ex = e22; }
                    try
                    {
                        // PassportExpireOn and FRINExpireOn are added as nullable dates to
                        // Employees first. The audit statement runs only after the Employees one
                        // succeeds.
                        CmdText = "ALTER TABLE Employees Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE EmployeesAudit Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e23) { Exception ex = e23; }
                    //To resolve the Leave Credit Cycle From Date
                    try
                    {
                        // Changes CompOff on the main AttendanceLogs table to a floating type so
                        // it can store fractions. The monthly AttendanceLogs tables are not
                        // altered here.
                        CmdText = "alter table AttendanceLogs alter column CompOff float";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e24) { Exception ex = e24; }
                    try
                    {
                        // LeaveCreditFromDate gets its own try for each table, so an Employees
                        // table that already has the column does not stop the audit table from
                        // getting it.
                        CmdText = "ALTER TABLE Employees Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e25) { Exception ex = e25; }
                    try
                    {
                        CmdText = "ALTER TABLE EmployeesAudit Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e26) { Exception ex = e26; }
                    //11-8-2016
                    try
                    {
                        // AppPhysicalPath gets no default, so it stays null until some other code
                        // writes it.
                        CmdText = "ALTER TABLE MasterSettings Add AppPhysicalPath Text(200)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e27) { Exception ex = e27; }
                    //Check Att Recalculation
                    try
                    {
                        // Number is the Access DDL type this branch uses for flags that the SQL
                        // Server branch declares as int.
                        CmdText = "ALTER TABLE MasterSettings Add IsCheckAttRecalculation Number";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e28) { Exception ex = e28; }
                    //To Resolve the Enhancements
                    try
                    {
                        // IsResignEmpNotPFor and NotPresentDays are added together, and neither
                        // gets a default.
                        CmdText = "ALTER TABLE MasterSettings Add IsResignEmpNotPFor Number,NotPresentDays Number";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e29) { Exception ex = e29; }
                    try
                    {
                        // IsRoundOTtoNearestHour is added with no default, so existing categories
                        // hold null in it.
                        CmdText = "ALTER TABLE Categories Add IsRoundOTtoNearestHour Number";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e30) { Exception ex = e30; }
                    try
                    {
                        // IsProrated is set to 0 on every existing leave type once the column has
                        // been added.
                        CmdText = "ALTER TABLE LeaveTypes Add IsProrated Number"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update LeaveTypes set IsProrated =0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e31) { Exception ex = e31; }
                    try
                    {
                        // The main table comes first, then the current and previous months. Unlike
                        // the SQL Server and Oracle branches, this one does not touch the month
                        // two back. A main table that already has TotalDuration stops the monthly
                        // ALTERs.
                        TableName = "AttendanceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add TotalDuration Number";
                        eTime_ExecuteNonQuery(CmdText);

                        TableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add TotalDuration Number";
                        eTime_ExecuteNonQuery(CmdText);

                        TableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add TotalDuration Number";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e32) { Exception ex = e32; }
                    //To ReCalculate Metro Employee
                    try
                    {
                        // Existing companies start with IsMetro set to 0.
                        CmdText = "ALTER TABLE Companies Add IsMetro Number"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Companies set IsMetro =0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e33) { Exception ex = e33; }
                    //To resolve the Max Leave option
                    try
                    {
                        // double gives MaxTakePerMonth a floating type. With no default, existing
                        // leave types hold null in it.
                        CmdText = "ALTER TABLE LeaveTypes Add MaxTakePerMonth double"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e34) { Exception ex = e34; }
                    //To resolve the Employee Code Auto Generation
                    try
                    {
                        // This pair and the Prefix/Length pair below sit in separate tries, so one
                        // pair already existing does not block the other.
                        CmdText = "ALTER TABLE MasterSettings Add IsAutoGenerateEmpCode Number,EmpCodePrefix Text(50)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e35) { Exception ex = e35; }
                    try
                    {
                        CmdText = "ALTER TABLE MasterSettings Add Prefix Text(50),Length Text(50)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e36) { Exception ex = e36; }
                    //To Resolve the Enhancements in Jan,  2017
                    try
                    {
                        // Same columns as in the chained IMEI block. This copy adds them when that
                        // block stopped before reaching them; otherwise it fails at the ALTER and
                        // changes nothing.
                        CmdText = "ALTER TABLE EmployeesAudit Add IsMarkAndroidWebAttendance Number"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e37) { Exception ex = e37; }
                    try
                    {
                        CmdText = "ALTER TABLE Employees Add IsMarkAndroidWebAttendance Number"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Employees set IsMarkAndroidWebAttendance=0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e38) { Exception ex = e38; }
                    try
                    {
                        // The five provision and mode flags are added as nullable ints and then
                        // zeroed. Because the update shares the try with the ALTER, a rerun leaves
                        // the stored values as they are.
                        CmdText = "Alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e39) { Exception ex = e39; }
                    try
                    {
                        // Creates the manual leave credit table with an Access AUTOINCREMENT key.
                        // If the table already exists, the CREATE throws and nothing else is
                        // affected.
                        CmdText = "Create table EmployeeLeaveManualEntry(EmployeeLeaveManualEntryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e40) { Exception ex = e40; }
                    //To Resolve the Documents Modules in Feb  2017
                    try
                    {
                        // The template body uses ntext and the name uses Text(50), both not null,
                        // so inserts must supply both.
                        CmdText = "Create table DocumentTemplate(DocumentTemplateId   AUTOINCREMENT Not Null Primary key, TemplateText ntext not null, TemplateName Text(50) not null)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e41) { Exception ex = e41; }
                    //To Date Wise Recalculate
                    try
                    {
                        // Each EmployeeAttendanceEntry row pairs an employee and a date with an
                        // IsRecalRequired number, all not null.
                        CmdText = "Create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, AttendanceDate DateTime not null,IsRecalRequired Number Not Null)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e42) { Exception ex = e42; }
                    //To code for DailyLOP
                    try
                    {
                        // The seed INSERT shares a try with the CREATE, so it runs only in the run
                        // that creates the table. A rerun fails at the CREATE and cannot add a
                        // second settings row.
                        CmdText = "Create table PRoll_DailyLOPSettings(DailyLOPSettingsId   AUTOINCREMENT Not Null Primary key, IsDailyLateEarlySettings Number not null, LateDuration1Min Number not null, LateDuration1Max float not null, LateDuration1DeductionPer float not null, LateDuration2Min Number not null, LateDuration2Max float not null, LateDuration2DeductionPer float not null, LateDuration3Min Number not null, LateDuration3Max float not null, LateDuration3DeductionPer float not null,  LateDuration4Min Number not null, LateDuration4Max float not null, LateDuration4DeductionPer float not null, EarlyDuration1Min Number not null, EarlyDuration1Max float not null, EarlyDuration1DeductionPer float not null, EarlyDuration2Min Number not null, EarlyDuration2Max float not null, EarlyDuration2DeductionPer float not null, EarlyDuration3Min Number not null, EarlyDuration3Max float not null, EarlyDuration3DeductionPer float not null, EarlyDuration4Min Number not null, EarlyDuration4Max float not null, EarlyDuration4DeductionPer float not null,SalaryHeadIds nvarchar(500) not null)";
                        eTime_ExecuteNonQuery(CmdText);
                        // The seed row has IsDailyLateEarlySettings 0, then four late and four
                        // early bands with identical bounds: 0 to 10, 30 to 120, 150 to 200 and
                        // 250 to 350, each with a 0.00 deduction. SalaryHeadIds gets an empty
                        // string to satisfy its not-null column.
                        CmdText = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SalaryHeadIds) values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,'')";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e43) { Exception ex = e43; }
                    //To code for Date wise Preserve
                    try
                    {
                        // Unlike the other new tables in this branch, every column apart from the
                        // key is nullable here.
                        CmdText = "CREATE TABLE PreserveEmployeeAttendance(PreserveEmployeeAttendanceId AUTOINCREMENT Not Null Primary key,AttendanceDate DateTime,EmployeeId Number,Remarks Text(100))";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e44) { Exception ex = e44; }
                    //To Code for Service Entry
                    try
                    {
                        // Existing employees get EmployeeAddedFromService set to 0 in the run that
                        // adds the column.
                        CmdText = "ALTER TABLE Employees Add EmployeeAddedFromService int";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Employees set EmployeeAddedFromService=0";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e45) { Exception ex = e45; }
                    try
                    {
                        // CategoryId is attempted in its own try, whether the settings table was
                        // created in this run or earlier. It has no default, so the seeded row
                        // holds null.
                        CmdText = "ALTER TABLE PRoll_DailyLOPSettings Add CategoryId int"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e46) { Exception ex = e46; }
                    try
                    {
                        // Both new category flags are set to 0 on every existing category.
                        CmdText = "ALTER TABLE Categories Add IsCalLateEarlyForAbsent int,IsMarkWOPHOP int";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Categories set IsCalLateEarlyForAbsent=0,IsMarkWOPHOP=0";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e47) { Exception ex = e47; }
                    //To Code for Attendance Computation Unit IN Minutes
                    try
                    {
                        // Every existing category gets WorkDurationFormula 'Within Shift Worked
                        // Duration' in the run that adds the column.
                        CmdText = "ALTER TABLE Categories Add WorkDurationFormula Text(200)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Categories set WorkDurationFormula ='Within Shift Worked Duration'"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e48) { Exception ex = e48; }
                    try
                    {
                        // These three fills touch only rows that are still null, so they run on
                        // every upgrade without overwriting values already set. They share one
                        // try, so a failure in the first stops the other two.
                        // DefaultGroupByReports gets 'Department Wise', AttendanceLockOn gets 1
                        // and QuarterDayLeaveDuration gets 1000.
                        CmdText = "update MasterSettings set DefaultGroupByReports='Department Wise' where DefaultGroupByReports is null"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set AttendanceLockOn=1 where AttendanceLockOn is null"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set QuarterDayLeaveDuration=1000 where QuarterDayLeaveDuration is null"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e49) { Exception ex = e49; }
                    //To clean the MasterSettings table
                    try
                    {
                        // Quoted '0' and '1' go into int columns and rely on the database's
                        // implicit conversion. These fills cover rows where the flag columns exist
                        // but the paired default update earlier in this branch was skipped.
                        CmdText = "update MasterSettings set IsDeluserMaAsDeorResi='0' where IsDeluserMaAsDeorResi is null"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set IsNewUserInDefault='1' where IsNewUserInDefault is null"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set IsAddUserInDevice='0' where IsAddUserInDevice is null"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e50) { Exception ex = e50; }
                    //To Code for FetchControllerLog
                    try
                    {
                        // Creates a table of database connection fields, all stored as text, and
                        // seeds one row of fixed connection values. The insert runs only when the
                        // CREATE succeeds, so a rerun adds no second row.
                        CmdText = "CREATE TABLE FetchControllerLogs (DatabaseType  Text,Authentication Text,DatabaseServer Text,DatabaseName Text,UserName Text,DatabasePassword Text,PortNumber Text)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "insert into FetchControllerLogs(DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,PortNumber) values('SQL Server','Windows Autentication','LocalHost','SmartOffice','','DB_PASSWORD_PLACEHOLDER','1521')";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e51) { Exception ex = e51; }
                }
               else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
               {
                    // This is the SQL Server branch, which uses the same ALTER-then-UPDATE
                    // pairing, with varchar and int in place of Text and Number. A multi-column
                    // ADD is one statement, so if any listed column already exists, none of them
                    // is added.
                    try
                    {
                        CmdText = "ALTER TABLE MasterSettings Add  IsDeluserMaAsDeorResi int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update MasterSettings set  IsDeluserMaAsDeorResi=0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e52) { Exception ex = e52; }
                    try
                    {
                        CmdText = "ALTER TABLE MasterSettings Add  IsNewUserInDefault int,IsAddUserInDevice int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e53) { Exception ex = e53; }

                    string TableName = "";
                    try
                    {
                        // Only latitude and longitude are added here, with no update. The current
                        // month's four logging columns come from the dbo block below and from the
                        // month loop.
                        TableName = "DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        TableName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e54) { Exception ex = e54; }
                    try
                    {
                        // Unlike the Access branch, the main AttendanceLogs table is altered
                        // first. If it already has DailyLateLOP, the monthly tables are skipped in
                        // this block.
                        TableName = "AttendanceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(CmdText);

                        TableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(CmdText);

                        TableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e55) { Exception ex = e55; }
                    //To code for iClock
                    try
                    {
                        // The same pair appears again further down this branch. Once the column
                        // exists, that second run throws at the ALTER and writes nothing.
                        CmdText = "ALTER TABLE DeviceCommands Add ReturnValue varchar(50)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update DeviceCommands set ReturnValue='0'"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e56) { Exception ex = e56; }
                    //To code for IMEI in Device logs
                    try
                    {
                        // Uses the dbo schema prefix. Existing current-month rows are marked
                        // 'Biometric' only when all four columns are new, because one existing
                        // column fails the whole ADD.
                        TableName = "dbo.DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(500)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e57) { Exception ex = e57; }
                    try
                    {
                        CmdText = "ALTER TABLE MasterSettings Add CalcAutoShiftAsPer varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update MasterSettings set CalcAutoShiftAsPer='ShiftBeginTime'";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e58) { Exception ex = e58; }
                    try
                    {
                        // Runs whenever this branch runs. A failure here also skips the Employees
                        // ShiftPatternAssignedOn column on the next line.
                        CmdText = "update Devices set DeviceType='Attendance' where DeviceId<=5";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE Employees Add ShiftPatternAssignedOn DateTime";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e58a) { Exception ex = e58a; }
                    //To code IMEI Addition
                    try
                    {
                        // Follows the same chaining as the Access IMEI block, with EmployeesAudit
                        // first. An audit table that already has the IMEI column stops every later
                        // statement in this try, including the varchar(4000) widenings at its end.
                        CmdText = "ALTER TABLE dbo.EmployeesAudit Add AndroidDeviceIMEINo varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update dbo.EmployeesAudit set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE dbo.Employees Add AndroidDeviceIMEINo varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update dbo.Employees set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE dbo.DeviceLogs Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(500)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update dbo.DeviceLogs set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE EmployeesAudit Add IsMarkAndroidWebAttendance int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE Employees Add IsMarkAndroidWebAttendance int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Employees set IsMarkAndroidWebAttendance=0"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN ReportPunchRecords varchar(4000)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchDevicesName varchar(4000)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchDirections varchar(4000)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchRecords varchar(4000)"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e59) { Exception ex = e59; }
                    try
                    {
                        // This branch declares the formula column as varchar(500), where the
                        // Access branch uses Text(100).
                        CmdText = "ALTER TABLE Categories Add TotalDurationFormula varchar(500)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Categories set TotalDurationFormula='WorkDuration+OT'"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e60) { Exception ex = e60; }
                    //To code for IMEI in Device logs
                    try
                    {
                        // If the dbo.DeviceLogs statement above added all four columns and set
                        // 'Biometric', these ALTERs throw and the values stay. Otherwise each
                        // missing column is added and blanked on its own.
                        TableName = "DeviceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add AttenndanceMarkingType varchar(500)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set AttenndanceMarkingType=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e61) { Exception ex = e61; }
                    try
                    {
                        TableName = "DeviceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add AttMarkAndroidIMEINo varchar(500)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set AttMarkAndroidIMEINo=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e62) { Exception ex = e62; }
                    try
                    {
                        TableName = "DeviceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add ManagerRemarks varchar(500)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set ManagerRemarks=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e63) { Exception ex = e63; }
                    try
                    {
                        TableName = "DeviceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add LogRecordLocation varchar(500)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update " + TableName + " set LogRecordLocation=''";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e64) { Exception ex = e64; }
                    // The same nine-month walk as in the Access branch, here with varchar(500)
                    // columns and a separate try for each column.
                    for (DateTime d = DateTime.Now.AddMonths(-5); d <= DateTime.Now.AddMonths(3); d = d.AddMonths(1))
                    {
                        try
                        {
                            TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                            CmdText = "ALTER TABLE " + TableName + " Add AttenndanceMarkingType varchar(500)";
                            eTime_ExecuteNonQuery(CmdText);
                            CmdText = "Update " + TableName + " set AttenndanceMarkingType=''";
                            eTime_ExecuteNonQuery(CmdText);
                        }
                        catch (Exception e65) { Exception ex = e65; }
                        try
                        {
                            TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                            CmdText = "ALTER TABLE " + TableName + " Add AttMarkAndroidIMEINo varchar(500)";
                            eTime_ExecuteNonQuery(CmdText);
                            CmdText = "Update " + TableName + " set AttMarkAndroidIMEINo=''";
                            eTime_ExecuteNonQuery(CmdText);
                        }
                        catch (Exception e66) { Exception ex = e66; }
                        try
                        {
                            TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                            CmdText = "ALTER TABLE " + TableName + " Add ManagerRemarks varchar(500)";
                            eTime_ExecuteNonQuery(CmdText);
                            CmdText = "Update " + TableName + " set ManagerRemarks=''";
                            eTime_ExecuteNonQuery(CmdText);
                        }
                        catch (Exception e67) { Exception ex = e67; }
                        try
                        {
                            TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                            CmdText = "ALTER TABLE " + TableName + " Add LogRecordLocation varchar(500)";
                            eTime_ExecuteNonQuery(CmdText);
                            CmdText = "Update " + TableName + " set LogRecordLocation=''";
                            eTime_ExecuteNonQuery(CmdText);
                        }
                        catch (Exception e68) { Exception ex = e68; }
                    }
                    //To code for Regarding Payroll Salary Columns
                    try
                    {
                        // Designations and Locations are created in the same try after the payroll
                        // ALTERs. If Employees or EmployeesAudit already has these columns, the
                        // two CREATE TABLE statements are not reached in this block.
                        CmdText = "ALTER TABLE Employees Add BankAccountNumber varchar(50),ModeOfPayment varchar(50),ESINo varchar(50),ESIDispensary varchar(50),PFNo varchar(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE EmployeesAudit Add BankAccountNumber varchar(50),ModeOfPayment varchar(50),ESINo varchar(50),ESIDispensary varchar(50),PFNo varchar(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(CmdText);

                        // identity(1,1) numbers new designations from 1 in steps of 1, so the
                        // first inserted row gets DesignationId 1.
                        CmdText = "CREATE TABLE dbo.Designations(DesignationId int  identity(1,1),DesignationsName varchar(50),DesignationCode varchar(50),NormalNoticePeriodRequired int,ProbationNoticePeriodRequired int)";
                        eTime_ExecuteNonQuery(CmdText);

                        CmdText = "CREATE TABLE dbo.Locations(LocationId int  identity(1,1),LocationName varchar(50),LocationCode varchar(50))";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e69) { Exception ex = e69; }
                    //To resolve the Leave Credit Cycle From Date
                    try
                    {
                        // LeaveCreditFromDate gets a separate try for each table, so one table
                        // already having it does not stop the other.
                        CmdText = "ALTER TABLE Employees Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e70) { Exception ex = e70; }
                    try
                    {
                        CmdText = "ALTER TABLE EmployeesAudit Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e71) { Exception ex = e71; }
                    //To resolve the Employee Code Auto Generation
                    try
                    {
                        // nvarchar is used here where the Access branch uses Text for the prefix
                        // column.
                        CmdText = "ALTER TABLE MasterSettings Add IsAutoGenerateEmpCode int,EmpCodePrefix nvarchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e72) { Exception ex = e72; }
                    try
                    {
                        CmdText = "ALTER TABLE MasterSettings Add Prefix nvarchar(50),Length nvarchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e73) { Exception ex = e73; }
                    //To Resolve the Enhancements
                    try
                    {
                        // The two enhancement columns are added together, with no default.
                        CmdText = "ALTER TABLE MasterSettings Add IsResignEmpNotPFor int,NotPresentDays int";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e74) { Exception ex = e74; }
                    try
                    {
                        // Remarks is varchar(500) here, while Access uses Text(100) for the same
                        // column.
                        CmdText = "CREATE TABLE dbo.PreserveEmployeeAttendance(PreserveEmployeeAttendanceId int  identity(1,1),AttendanceDate DateTime,EmployeeId int,Remarks varchar(500))";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e75) { Exception ex = e75; }
                    //To Date Wise Recalculate
                    try
                    {
                        // identity(1,1) supplies EmployeeAttendanceEntryId, so inserts give only
                        // the employee, date and recalculation flag.
                        CmdText = "Create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId int  identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e76) { Exception ex = e76; }
                    try
                    {
                        // The template body is NText and not null, and inserts leave
                        // DocumentTemplateId to the identity column.
                        CmdText = "Create table dbo.DocumentTemplate(DocumentTemplateId  int  identity(1,1), TemplateText NText not null, TemplateName nvarchar(50) not null)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e77) { Exception ex = e77; }
                    //To resolve the Leave Credit Cycle From Date
                    try
                    {
                        // Changes only the main table's CompOff to float; the monthly attendance
                        // tables keep their type.
                        CmdText = "alter table AttendanceLogs alter column CompOff float";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e78) { Exception ex = e78; }
                    try
                    {
                        // The rounding flag is added with no default, so existing categories hold
                        // null.
                        CmdText = "ALTER TABLE Categories Add IsRoundOTtoNearestHour int";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e79) { Exception ex = e79; }
                    try
                    {
                        // TotalDuration goes on the main table and three monthly tables: the
                        // current month first, then the two before it, so an older month with no
                        // table does not stop the current one.
                        TableName = "AttendanceLogs";
                        CmdText = "ALTER TABLE " + TableName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(CmdText);

                        TableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(CmdText);

                        TableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(CmdText);

                        // The month two back also wraps across years: in January, AddMonths(-2)
                        // gives month 11 of the previous year.
                        TableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-2).Month.ToString() + "_" + DateTime.Now.AddMonths(-2).Year.ToString();
                        CmdText = "ALTER TABLE " + TableName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e80) { Exception ex = e80; }
                    try
                    {
                        // In this branch the audit statement includes IsContractEmployeeAtt as
                        // well, so both tables end up with the same six columns.
                        CmdText = "ALTER TABLE Employees Add Nationality varchar(50),DutiesAndResponsibilities varchar(50),PassportNumber varchar(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime,IsContractEmployeeAtt int";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE EmployeesAudit Add Nationality varchar(50),DutiesAndResponsibilities varchar(50),PassportNumber varchar(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime,IsContractEmployeeAtt int";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e81) { Exception ex = e81; }
                    //To resolve the Custom Fields Mandatory Data On Oct 21, 2015
                    try
                    {
                        CmdText = "ALTER TABLE Employees Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "ALTER TABLE EmployeesAudit Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e82) { Exception ex = e82; }
                    //To resolve the Max Leave option
                    try
                    {
                        // Decimal(10,2) holds up to ten digits, two of them after the point, so a
                        // limit such as 1.5 per month fits.
                        CmdText = "ALTER TABLE LeaveTypes Add MaxTakePerMonth Decimal(10,2)"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e83) { Exception ex = e83; }
                    try
                    {
                        // IsProrated is set to 0 on every existing leave type in the run that adds
                        // the column.
                        CmdText = "ALTER TABLE LeaveTypes Add IsProrated int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update LeaveTypes set IsProrated =0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e84) { Exception ex = e84; }
                    //To Resolve the Enhancements in Jan,  2017
                    try
                    {
                        // The audit and employee copies of IsMarkAndroidWebAttendance repeat the
                        // chained IMEI block and act only when that block stopped before reaching
                        // them.
                        CmdText = "ALTER TABLE EmployeesAudit Add IsMarkAndroidWebAttendance int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e85) { Exception ex = e85; }
                    try
                    {
                        CmdText = "ALTER TABLE Employees Add IsMarkAndroidWebAttendance int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Employees set IsMarkAndroidWebAttendance=0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e86) { Exception ex = e86; }
                    //Check Att Recalculation
                    try
                    {
                        // IsCheckAttRecalculation is added with no default.
                        CmdText = "ALTER TABLE MasterSettings Add IsCheckAttRecalculation int";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e87) { Exception ex = e87; }
                    try
                    {
                        // Credited is float here, where Access uses Double.
                        CmdText = "Create table dbo.EmployeeLeaveManualEntry(EmployeeLeaveManualEntryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited float not null)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e88) { Exception ex = e88; }
                    try
                    {
                        // The six half-day shift columns in SQL Server types, with no default.
                        CmdText = "ALTER TABLE Shifts Add ShiftScheduleType varchar(50),HalfDayStartFrom varchar(50),HalfDayGraceTime int,IsMarkHalfDayTime int,HalfDayDays varchar(50),MarkHalfDayTime varchar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e89) { Exception ex = e89; }
                    //To code for DailyLOP
                    try
                    {
                        // The seed insert follows the CREATE in the same try, so only the run that
                        // creates the table writes it. The identity column gives that seed row
                        // DailyLOPSettingsId 1.
                        CmdText = "Create table dbo.PRoll_DailyLOPSettings(DailyLOPSettingsId   int identity(1,1), IsDailyLateEarlySettings int not null, LateDuration1Min int not null, LateDuration1Max float not null, LateDuration1DeductionPer float not null, LateDuration2Min int not null, LateDuration2Max float not null, LateDuration2DeductionPer float not null, LateDuration3Min int not null, LateDuration3Max float not null, LateDuration3DeductionPer float not null,  LateDuration4Min int not null, LateDuration4Max float not null, LateDuration4DeductionPer float not null, EarlyDuration1Min int not null, EarlyDuration1Max float not null, EarlyDuration1DeductionPer float not null, EarlyDuration2Min int not null, EarlyDuration2Max float not null, EarlyDuration2DeductionPer float not null, EarlyDuration3Min int not null, EarlyDuration3Max float not null, EarlyDuration3DeductionPer float not null, EarlyDuration4Min int not null, EarlyDuration4Max float not null, EarlyDuration4DeductionPer float not null,SalaryHeadIds nvarchar(500) not null)";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SalaryHeadIds) values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,'')";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e90) { Exception ex = e90; }
                    try
                    {
                        // Existing companies get IsMetro 0 in the run that adds it.
                        CmdText = "ALTER TABLE Companies Add IsMetro int"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Companies set IsMetro =0"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e91) { Exception ex = e91; }
                    try
                    {
                        // CategoryId has its own try, so it is attempted whether or not the
                        // settings table was created in this run.
                        CmdText = "ALTER TABLE PRoll_DailyLOPSettings Add CategoryId int"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e92) { Exception ex = e92; }
                    //To code for iClock
                    try
                    {
                        // This is the second copy of the ReturnValue pair. If the earlier block
                        // added the column, this ALTER throws and the '0' values are not
                        // rewritten.
                        CmdText = "ALTER TABLE DeviceCommands Add ReturnValue varchar(50)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update DeviceCommands set ReturnValue='0'"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e93) { Exception ex = e93; }
                    //To Code for Attendance Computation Unit IN Minutes
                    try
                    {
                        // WorkDurationFormula is nvarchar(200) here, filled with the same default
                        // string as in the other branches.
                        CmdText = "ALTER TABLE Categories Add WorkDurationFormula nvarchar(200)"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Categories set WorkDurationFormula ='Within Shift Worked Duration'"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e94) { Exception ex = e94; }
                    //To code for App Physical Path
                    try
                    {
                        // AppPhysicalPath is added with no default.
                        CmdText = "ALTER TABLE MasterSettings Add AppPhysicalPath varchar(200)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e95) { Exception ex = e95; }
                    try
                    {
                        CmdText = "ALTER TABLE MasterSettings Add IsAutoGenerateEmpCode int,EmpCodePrefix nvarhcar(50)";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e96) { Exception ex = e96; }
                    try
                    {
                        // Adds five flags as nullable ints and zeroes them once, in the run where
                        // all five are new.
                        CmdText = "Alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e97) { Exception ex = e97; }
                    try
                    {
                        // The update below zeroes the new payroll columns added here. It runs only
                        // if the ALTER succeeds.
                        CmdText = "Alter table MasterSettings Add LabourWelfarFundProvision int null,EmployeeLoan int null,EmployeeAdvance int null,EmployeeBonus int null,EmployeeVOLPF int null,EmployeeReimbrusment int null,EmployeeArrear int null,EmployeeLeaveEncashment int null,EmployeeGratuity int null,ProfessionalTax int null";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set LabourWelfarFundProvision=0,EmployeeLoan=0,EmployeeAdvance=0,EmployeeBonus=0,EmployeeVOLPF=0,EmployeeReimbrusment=0,EmployeeArrear=0,EmployeeLeaveEncashment=0,EmployeeGratuity=0,ProfessionalTax=0";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e98) { Exception ex = e98; }
                    // If one of the first three flags already existed, the five-column ALTER above
                    // failed as a whole. This two-column ALTER then adds MultiShift and
                    // ShiftRoster alone, and its update zeroes all five. If the five-column ALTER
                    // succeeded, this one throws and nothing is rewritten.
                    try
                    {
                        CmdText = "Alter table MasterSettings Add MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e99) { Exception ex = e99; }
                    try
                    {
                        // Existing employees get EmployeeAddedFromService 0 in the run that adds
                        // it.
                        CmdText = "ALTER TABLE Employees Add EmployeeAddedFromService int";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Employees set EmployeeAddedFromService=0";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e100) { Exception ex = e100; }
                    try
                    {
                        // Both category flags are zeroed on every existing category when added.
                        CmdText = "ALTER TABLE Categories Add IsCalLateEarlyForAbsent int,IsMarkWOPHOP int";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "Update Categories set IsCalLateEarlyForAbsent=0,IsMarkWOPHOP=0";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e101) { Exception ex = e101; }
                    try
                    {
                        // These fill defaults only where a value is still null, so repeated
                        // upgrades keep existing settings.
                        CmdText = "update MasterSettings set DefaultGroupByReports='Department Wise' where DefaultGroupByReports is null"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set AttendanceLockOn=1 where AttendanceLockOn is null"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set QuarterDayLeaveDuration=1000 where QuarterDayLeaveDuration is null"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e102) { Exception ex = e102; }
                    //To clean the MasterSettings table
                    try
                    {
                        // Sets the three user flags only on rows left null by a skipped default
                        // update.
                        CmdText = "update MasterSettings set IsDeluserMaAsDeorResi='0' where IsDeluserMaAsDeorResi is null"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set IsNewUserInDefault='1' where IsNewUserInDefault is null"; eTime_ExecuteNonQuery(CmdText);
                        CmdText = "update MasterSettings set IsAddUserInDevice='0' where IsAddUserInDevice is null"; eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e103) { Exception ex = e103; }
                    //To Code for FetchControllerLog
                    try
                    {
                        // Uses varchar(255) for every connection field. The insert shares the try,
                        // so at most one seeded row results from this block.
                        CmdText = "CREATE TABLE dbo.FetchControllerLogs (DatabaseType  varchar(255),Authentication varchar(255),DatabaseServer varchar(255),DatabaseName varchar(255),UserName varchar(255),DatabasePassword varchar(255),PortNumber varchar(255))";
                        eTime_ExecuteNonQuery(CmdText);
                        CmdText = "insert into FetchControllerLogs(DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,PortNumber) values('SQL Server','Windows Autentication','LocalHost','SmartOffice','','DB_PASSWORD_PLACEHOLDER','1521')";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e104) { Exception ex = e104; }
                    try
                    {
                        // DeviceId on UsersFP is added only in the SQL Server and Oracle branches,
                        // with no default.
                        CmdText = "ALTER TABLE UsersFP Add DeviceId int";
                        eTime_ExecuteNonQuery(CmdText);
                    }
                    catch (Exception e105) { Exception ex = e105; }
                }
               else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
               {
                   // This is the Oracle branch. Column lists go in parentheses after ADD, and
                   // NUMBER(10,0) and VARCHAR2 are used where the other branches use int and
                   // varchar. Oracle folds unquoted names to upper case, so the mixed-case UPDATE
                   // statements reach the columns the upper-case ALTERs created.
                   try
                   {
                       CmdText = "ALTER TABLE MASTERSETTINGS ADD  (ISDELUSERMAASDEORRESI NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update MasterSettings set  IsDeluserMaAsDeorResi=0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e106) { Exception ex = e106; }

                   string TableName = "";
                   try
                   {
                       // The main table goes first, then the current and previous month tables,
                       // each upper-cased. NUMBER(10,2) keeps two decimals, so a value such as
                       // 0.25 fits.
                       TableName = "AttendanceLogs";
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2),DAILYEARLYLOP NUMBER(10,2))";
                       eTime_ExecuteNonQuery(CmdText);

                       TableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2),DAILYEARLYLOP NUMBER(10,2))";
                       eTime_ExecuteNonQuery(CmdText);

                       TableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2),DAILYEARLYLOP NUMBER(10,2))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e107) { Exception ex = e107; }

                   try
                   {
                       // Both user flags are added in one statement and defaulted to 1 and 0
                       // together.
                       CmdText = "ALTER TABLE MASTERSETTINGS ADD  (ISNEWUSERINDEFAULT NUMBER(10,0),ISADDUSERINDEVICE NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e108) { Exception ex = e108; }

                   try
                   {
                       // VARCHAR2(50) for ReturnValue, then '0' on existing commands.
                       CmdText = "ALTER TABLE DEVICECOMMANDS Add (RETURNVALUE VARCHAR2(50))"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update DeviceCommands set ReturnValue='0'"; eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e109) { Exception ex = e109; }


                   try
                   {
                       // The formula column is VARCHAR2(50) in this branch.
                       CmdText = "ALTER TABLE CATEGORIES ADD (TOTALDURATIONFORMULA VARCHAR2(50))"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update Categories set TotalDurationFormula='WorkDuration+OT'"; eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e110) { Exception ex = e110; }

                   try
                   {
                       TableName = "DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(50),ATTMARKANDROIDIMEINO VARCHAR2(50),MANAGERREMARKS VARCHAR2(50))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update " + TableName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e111) { Exception ex = e111; }

                   try
                   {
                       // CalcAutoShiftAsPer defaults to 'ShiftBeginTime' in the run that adds it.
                       CmdText = "ALTER TABLE MASTERSETTINGS Add (CALCAUTOSHIFTASPER VARCHAR2(50))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update MasterSettings set CalcAutoShiftAsPer='ShiftBeginTime'";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e112) { Exception ex = e112; }

                   try
                   {
                       CmdText = "update Devices set DeviceType='Attendance' where DeviceId<=5";
                       eTime_ExecuteNonQuery(CmdText);
                       // SHIFTPATTERNASSIGNEDON uses Oracle's DATE type, which also holds a time
                       // of day.
                       CmdText = "ALTER TABLE EMPLOYEES ADD (SHIFTPATTERNASSIGNEDON Date)";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e113) { Exception ex = e113; }

                   //To code IMEI Addition
                   try
                   {
                       // The same fixed-order chain as the other branches: an EMPLOYEESAUDIT table
                       // that already has the IMEI column stops everything after it in this try.
                       CmdText = "ALTER TABLE EMPLOYEESAUDIT ADD (ANDROIDDEVICEIMEINO VARCHAR2(50))"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update EmployeesAudit set AndroidDeviceIMEINo=' '"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "ALTER TABLE EMPLOYEES ADD (ANDROIDDEVICEIMEINO VARCHAR2(50))"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update Employees set AndroidDeviceIMEINo=' '"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "ALTER TABLE DEVICELOGS ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(50),ATTMARKANDROIDIMEINO VARCHAR2(50),MANAGERREMARKS VARCHAR2(50),LOGRECORDLOCATION VARCHAR2(500))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update DeviceLogs set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',MANAGERREMARKS=''"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "ALTER TABLE EMPLOYEESAUDIT ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "ALTER TABLE EMPLOYEES ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update Employees set IsMarkAndroidWebAttendance=0"; eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e114) { Exception ex = e114; }

                   //To code for IMEI in Device logs
                   try
                   {
                       // In Oracle an empty string literal is stored as NULL, so these '' updates
                       // leave the column null. The LogRecordLocation updates write a single space
                       // instead.
                       TableName = "DeviceLogs";
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(500))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update " + TableName + " set AttenndanceMarkingType=''";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e115) { Exception ex = e115; }
                   try
                   {
                       TableName = "DeviceLogs";
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (ATTMARKANDROIDIMEINO VARCHAR2(500))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update " + TableName + " set AttMarkAndroidIMEINo=''";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e116) { Exception ex = e116; }
                   try
                   {
                       TableName = "DeviceLogs";
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (MANAGERREMARKS VARCHAR2(500))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update " + TableName + " set ManagerRemarks=''";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e117) { Exception ex = e117; }
                   try
                   {
                       TableName = "DeviceLogs";
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (LOGRECORDLOCATION VARCHAR2(500))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update " + TableName + " set LogRecordLocation=' '";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e118) { Exception ex = e118; }
                   // The same nine-month walk, with each table name upper-cased for the ALTER and
                   // the four columns in separate tries.
                   for (DateTime d = DateTime.Now.AddMonths(-5); d <= DateTime.Now.AddMonths(3); d = d.AddMonths(1))
                   {
                       try
                       {
                           TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                           CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(500))";
                           eTime_ExecuteNonQuery(CmdText);
                           CmdText = "Update " + TableName + " set AttenndanceMarkingType=''";
                           eTime_ExecuteNonQuery(CmdText);
                       }
                       catch (Exception e119) { Exception ex = e119; }
                       try
                       {
                           TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                           CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (ATTMARKANDROIDIMEINO VARCHAR2(500))";
                           eTime_ExecuteNonQuery(CmdText);
                           CmdText = "Update " + TableName + " set AttMarkAndroidIMEINo=''";
                           eTime_ExecuteNonQuery(CmdText);
                       }
                       catch (Exception e120) { Exception ex = e120; }
                       try
                       {
                           TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                           CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (MANAGERREMARKS VARCHAR2(500))";
                           eTime_ExecuteNonQuery(CmdText);
                           CmdText = "Update " + TableName + " set ManagerRemarks=''";
                           eTime_ExecuteNonQuery(CmdText);
                       }
                       catch (Exception e121) { Exception ex = e121; }
                       try
                       {
                           TableName = "DeviceLogs_" + d.Month.ToString() + "_" + d.Year.ToString();
                           CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (LOGRECORDLOCATION VARCHAR2(500))";
                           eTime_ExecuteNonQuery(CmdText);
                           CmdText = "Update " + TableName + " set LogRecordLocation=' '";
                           eTime_ExecuteNonQuery(CmdText);
                       }
                       catch (Exception e122) { Exception ex = e122; }
                   }
                   //To code for Regarding Payroll Salary Columns
                   try
                   {
                       // Payroll columns for both tables. The audit ALTER runs only after the
                       // Employees one succeeds.
                       CmdText = "ALTER TABLE EMPLOYEES ADD (BANKACCOUNTNUMBER VARCHAR2(50),MODEOFPAYMENT VARCHAR2(50),ESINO VARCHAR2(50),ESIDISPENSARY VARCHAR2(50),PFNO VARCHAR2(50),SALARYSTRUCTUREID NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "ALTER TABLE EMPLOYEESAUDIT ADD (BANKACCOUNTNUMBER VARCHAR2(50),MODEOFPAYMENT VARCHAR2(50),ESINO VARCHAR2(50),ESIDISPENSARY VARCHAR2(50),PFNO VARCHAR2(50),SALARYSTRUCTUREID NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e123) { Exception ex = e123; }
                   try
                   {
                       // Oracle has no identity clause here, so DESIGNATIONID is a plain
                       // NUMBER(10,0) that a trigger created further down fills on insert. Table
                       // and trigger sit in separate tries, so the trigger is still created or
                       // replaced when the table already exists.
                       CmdText = "CREATE TABLE DESIGNATIONS(DESIGNATIONID NUMBER(10,0),DESIGNATIONSNAME VARCHAR2(50),DESIGNATIONCODE VARCHAR2(50),NORMALNOTICEPERIODREQUIRED NUMBER(10,0),PROBATIONNOTICEPERIODREQUIRED NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e123a) { Exception ex = e123a; }
                   try
                   {
                       // LOCATIONID is likewise a plain number, filled on insert by the LOCATIONS
                       // trigger below.
                       CmdText = "CREATE TABLE LOCATIONS(LOCATIONID NUMBER(10,0),LOCATIONNAME VARCHAR2(50),LOCATIONCODE VARCHAR2(50))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e123b) { Exception ex = e123b; }
                   //To resolve the Enhancements
                   try
                   {
                       // The template body is a VARCHAR2(4000) column, where the other branches
                       // use ntext.
                       CmdText = "CREATE TABLE DOCUMENTTEMPLATE(DOCUMENTTEMPLATEID  NUMBER(10,0), TEMPLATETEXT VARCHAR2(4000) NOT NULL, TEMPLATENAME VARCHAR2(50) NOT NULL)";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e124) { Exception ex = e124; }
                   try
                   {
                       // The trigger fills DOCUMENTTEMPLATEID only when an insert leaves it null.
                       // It reads the current maximum, NVL turns the null maximum of an empty
                       // table into 0, and it adds 1: an empty table gives 1, and ids 1, 2 and 7
                       // give 8. CREATE OR REPLACE lets reruns succeed. The quoted upper-case
                       // names match the name stored by the unquoted CREATE TABLE.
                       CmdText = "CREATE OR REPLACE TRIGGER  \"TGR_DOCUMENTTEMPLATE\"  BEFORE insert on \"DOCUMENTTEMPLATE\" for each row  WHEN (new.DOCUMENTTEMPLATEID IS NULL) begin SELECT (SELECT NVL(MAX(DOCUMENTTEMPLATEID),0)+1  FROM DOCUMENTTEMPLATE) INTO :new.DOCUMENTTEMPLATEID FROM   dual; end;";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e125) { Exception ex = e125; }
                   try
                   {
                       // EMPLOYEEATTENDANCEENTRYID has no default of its own; the trigger created
                       // below assigns it.
                       CmdText = "CREATE TABLE EMPLOYEEATTENDANCEENTRY(EMPLOYEEATTENDANCEENTRYID NUMBER(10,0), EMPLOYEEID NUMBER(10,0), ATTENDANCEDATE DATE,ISRECALREQUIRED NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e126) { Exception ex = e126; }
                   try
                   {
                       // The two auto-code columns are added together; the Prefix and Length pair
                       // below has its own try.
                       CmdText = "ALTER TABLE MASTERSETTINGS ADD (ISAUTOGENERATEEMPCODE NUMBER(10,0),EMPCODEPREFIX VARCHAR2(50))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e127) { Exception ex = e127; }
                   try
                   {
                       CmdText = "ALTER TABLE MASTERSETTINGS ADD (PREFIX VARCHAR2(50),LENGTH VARCHAR2(50))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e128) { Exception ex = e128; }
                   //To Date Wise Recalculate
                   try
                   {
                       // The same MAX-plus-one scheme for EMPLOYEEATTENDANCEENTRYID. It comes
                       // after that table's CREATE, so the target exists even in the first run.
                       CmdText = "CREATE OR REPLACE TRIGGER  \"TGR_EMPLOYEEATTENDANCEENTRY\"  BEFORE insert on \"EMPLOYEEATTENDANCEENTRY\" for each row  WHEN (new.EMPLOYEEATTENDANCEENTRYID IS NULL) begin SELECT (SELECT NVL(MAX(EMPLOYEEATTENDANCEENTRYID),0)+1  FROM EMPLOYEEATTENDANCEENTRY) INTO :new.EMPLOYEEATTENDANCEENTRYID FROM   dual; end;";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e129) { Exception ex = e129; }
                   try
                   {
                       // The LOCATIONS trigger follows the table creation above and assigns the
                       // next LOCATIONID in the same way.
                       CmdText = "CREATE OR REPLACE TRIGGER  \"TGR_LOCATIONS\"  BEFORE insert on \"LOCATIONS\" for each row  WHEN (new.LOCATIONID IS NULL) begin SELECT (SELECT NVL(MAX(LOCATIONID),0)+1  FROM LOCATIONS) INTO :new.LOCATIONID FROM   dual; end;";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e130) { Exception ex = e130; }
                   try
                   {
                       // Already upper case, so no ToUpper is needed on the main table name. The
                       // current month comes before the older ones, as in the SQL Server branch.
                       TableName = "ATTENDANCELOGS";
                       CmdText = "ALTER TABLE " + TableName + " ADD (TOTALDURATION NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);

                       TableName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);

                       TableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);

                       // In January or February, AddMonths(-2) wraps to month 11 or 12 of the
                       // previous year.
                       TableName = "AttendanceLogs_" + DateTime.Now.AddMonths(-2).Month.ToString() + "_" + DateTime.Now.AddMonths(-2).Year.ToString();
                       CmdText = "ALTER TABLE " + TableName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e131) { Exception ex = e131; }
                   try
                   {
                       // The DESIGNATIONS trigger gives the first designation id 1 on an empty
                       // table, then one more than the current maximum.
                       CmdText = "CREATE OR REPLACE TRIGGER  \"TGR_DESIGNATIONS\"  BEFORE insert on \"DESIGNATIONS\" for each row  WHEN (new.DESIGNATIONID IS NULL) begin SELECT (SELECT NVL(MAX(DESIGNATIONID),0)+1  FROM DESIGNATIONS) INTO :new.DESIGNATIONID FROM   dual; end;";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e132) { Exception ex = e132; }
                   //To code for DailyLOP
                   try
                   {
                       // The CREATE, the trigger and the seed row share one try. When the table
                       // already exists, the CREATE throws, and neither the trigger nor a second
                       // seed row is written.
                       CmdText = "CREATE TABLE PROLL_DAILYLOPSETTINGS(DAILYLOPSETTINGSID   NUMBER(10,0), ISDAILYLATEEARLYSETTINGS NUMBER(10,0), LATEDURATION1MIN NUMBER(10,0), LATEDURATION1MAX FLOAT, LATEDURATION1DEDUCTIONPER FLOAT, LATEDURATION2MIN  NUMBER(10,0) , LATEDURATION2MAX FLOAT, LATEDURATION2DEDUCTIONPER FLOAT, LATEDURATION3MIN  NUMBER(10,0) , LATEDURATION3MAX FLOAT, LATEDURATION3DEDUCTIONPER FLOAT,  LATEDURATION4MIN  NUMBER(10,0) , LATEDURATION4MAX FLOAT, LATEDURATION4DEDUCTIONPER FLOAT, EARLYDURATION1MIN  NUMBER(10,0) , EARLYDURATION1MAX FLOAT, EARLYDURATION1DEDUCTIONPER FLOAT, EARLYDURATION2MIN  NUMBER(10,0) , EARLYDURATION2MAX FLOAT, EARLYDURATION2DEDUCTIONPER FLOAT, EARLYDURATION3MIN  NUMBER(10,0) , EARLYDURATION3MAX FLOAT, EARLYDURATION3DEDUCTIONPER FLOAT, EARLYDURATION4MIN  NUMBER(10,0) , EARLYDURATION4MAX FLOAT, EARLYDURATION4DEDUCTIONPER FLOAT,SALARYHEADIDS varchar2(500))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "CREATE OR REPLACE TRIGGER  \"TGR_PROLL_DAILYLOPSETTINGS\"  BEFORE insert on \"PROLL_DAILYLOPSETTINGS\" for each row  WHEN (new.DAILYLOPSETTINGSID IS NULL) begin SELECT (SELECT NVL(MAX(DAILYLOPSETTINGSID),0)+1  FROM PROLL_DAILYLOPSETTINGS) INTO :new.DAILYLOPSETTINGSID FROM   dual; end;";
                       eTime_ExecuteNonQuery(CmdText);
                       // The seed insert leaves DAILYLOPSETTINGSID out, so the trigger just
                       // created assigns 1 on the new, empty table. SALARYHEADIDS gets a single
                       // space because Oracle would store '' as NULL.
                       CmdText = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SALARYHEADIDS) values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,' ')";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e133) { Exception ex = e133; }
                   //To Code for Attendance Computation Unit IN Minutes
                   try
                   {
                       // WORKDURATIONFORMULA defaults to 'Within Shift Worked Duration' on every
                       // existing category.
                       CmdText = "ALTER TABLE CATEGORIES ADD (WORKDURATIONFORMULA VARCHAR2(200))"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update Categories set WorkDurationFormula ='Within Shift Worked Duration'"; eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e134) { Exception ex = e134; }
                   try
                   {
                       // Both the Employees and the audit lists include ISCONTRACTEMPLOYEEATT
                       // here. The audit ALTER runs only if the Employees one succeeds.
                       CmdText = "ALTER TABLE EMPLOYEES ADD (NATIONALITY VARCHAR2(50),DUTIESANDRESPONSIBILITIES VARCHAR2(50),PASSPORTNUMBER VARCHAR2(50),DURATIONOFEMPFROMDATE DATE,DURATIONOFEMPTODATE DATE,ISCONTRACTEMPLOYEEATT NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "ALTER TABLE EMPLOYEESAUDIT ADD (NATIONALITY VARCHAR2(50),DUTIESANDRESPONSIBILITIES VARCHAR2(50),PASSPORTNUMBER VARCHAR2(50),DURATIONOFEMPFROMDATE DATE,DURATIONOFEMPTODATE DATE,ISCONTRACTEMPLOYEEATT NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e135) { Exception ex = e135; }
                   //To resolve the Custom Fields Mandatory Data On Oct 21, 2015
                   try
                   {
                       // The two expiry dates use Oracle DATE on both tables.
                       CmdText = "ALTER TABLE EMPLOYEES ADD (PASSPORTEXPIREON DATE,FRINEXPIREON DATE)";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "ALTER TABLE EMPLOYEESAUDIT ADD (PASSPORTEXPIREON DATE,FRINEXPIREON DATE)";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e136) { Exception ex = e136; }
                   //To resolve the Leave Credit Cycle From Date
                   try
                   {
                       // LEAVECREDITFROMDATE gets a separate try for each table, as in the other
                       // branches.
                       CmdText = "ALTER TABLE EMPLOYEES ADD (LEAVECREDITFROMDATE DATE)";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e137) { Exception ex = e137; }
                   try
                   {
                       CmdText = "ALTER TABLE EMPLOYEESAUDIT ADD (LEAVECREDITFROMDATE DATE)";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e138) { Exception ex = e138; }
                   try
                   {
                       // MODIFY is Oracle's form for changing a column's type. NUMBER(10,2) keeps
                       // two decimals, so a value such as 0.5 fits.
                       CmdText = "ALTER TABLE ATTENDANCELOGS  MODIFY COMPOFF NUMBER(10,2)";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e139) { Exception ex = e139; }
                   try
                   {
                       // The six half-day shift columns in Oracle types, with no default.
                       CmdText = "ALTER TABLE SHIFTS ADD (SHIFTSCHEDULETYPE VARCHAR2(50),HALFDAYSTARTFROM VARCHAR2(50),HALFDAYGRACETIME NUMBER(10,0),ISMARKHALFDAYTIME NUMBER(10,0),HALFDAYDAYS VARCHAR2(50),MARKHALFDAYTIME VARCHAR2(50))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e140) { Exception ex = e140; }
                   //To Date Wise Preserve
                   try
                   {
                       // Here the table and its trigger share one try, so an existing table also
                       // skips the trigger, unlike the DOCUMENTTEMPLATE and LOCATIONS pairs.
                       CmdText = "CREATE TABLE PRESERVEEMPLOYEEATTENDANCE(PRESERVEEMPLOYEEATTENDANCEID NUMBER(10,0) ,ATTENDANCEDATE DATE,EMPLOYEEID NUMBER(10,0),REMARKS VARCHAR2(500))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "CREATE OR REPLACE TRIGGER  \"TGR_PRESERVEEMPLOYEEATTENDANCE\"  BEFORE insert on \"PRESERVEEMPLOYEEATTENDANCE\" for each row  WHEN (new.PRESERVEEMPLOYEEATTENDANCEID IS NULL) begin SELECT (SELECT NVL(MAX(PRESERVEEMPLOYEEATTENDANCEID),0)+1  FROM PRESERVEEMPLOYEEATTENDANCE) INTO :new.PRESERVEEMPLOYEEATTENDANCEID FROM   dual; end;";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e141) { Exception ex = e141; }
                   try
                   {
                       // Existing companies get ISMETRO 0 in the run that adds it.
                       CmdText = "ALTER TABLE COMPANIES ADD (ISMETRO NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update Companies set IsMetro =0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e142) { Exception ex = e142; }
                   try
                   {
                       // ISPRORATED is zeroed on every existing leave type when added.
                       CmdText = "ALTER TABLE LEAVETYPES ADD (ISPRORATED NUMBER(10,0))"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update LeaveTypes set IsProrated =0"; eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e143) { Exception ex = e143; }
                   try
                   {
                       // The mixed-case column names are unquoted and fold to upper case. Credited
                       // is NUMBER(10,2), so a credit such as 1.5 fits.
                       CmdText = "CREATE TABLE EMPLOYEELEAVEMANUALENTRY(EMPLOYEELEAVEMANUALENTRYID NUMBER(10,0),EmployeeId NUMBER(10,0),LeaveTypeId NUMBER(10,0),CreditedDate Date,CreditedCycle Date,Credited NUMBER(10,2))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e144) { Exception ex = e144; }
                   try
                   {
                       // Assigns EMPLOYEELEAVEMANUALENTRYID as one more than the current maximum,
                       // starting at 1 on an empty table.
                       CmdText = "CREATE OR REPLACE TRIGGER  \"TGR_EMPLOYEELEAVEMANUALENTRY\"  BEFORE insert on \"EMPLOYEELEAVEMANUALENTRY\" for each row  WHEN (new.EMPLOYEELEAVEMANUALENTRYID IS NULL) begin SELECT (SELECT NVL(MAX(EMPLOYEELEAVEMANUALENTRYID),0)+1  FROM EMPLOYEELEAVEMANUALENTRY) INTO :new.EMPLOYEELEAVEMANUALENTRYID FROM   dual; end;";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e145) { Exception ex = e145; }
                   //To code for iClock
                   try
                   {
                       // This is the second ReturnValue block. If the earlier one added the
                       // column, this ALTER throws and the '0' values are not rewritten.
                       CmdText = "ALTER TABLE DEVICECOMMANDS Add (RETURNVALUE VARCHAR2(50))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update DeviceCommands set ReturnValue='0'";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e146) { Exception ex = e146; }
                   try
                   {
                       // APPPHYSICALPATH is added with no default.
                       CmdText = "ALTER TABLE MASTERSETTINGS ADD (APPPHYSICALPATH VARCHAR2(200))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e147) { Exception ex = e147; }
                   try
                   {
                       // MAXTAKEPERMONTH is NUMBER(10,2), with no default, so existing leave types
                       // hold null.
                       CmdText = "ALTER TABLE LEAVETYPES ADD (MAXTAKEPERMONTH NUMBER(10,2))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e148) { Exception ex = e148; }
                   try
                   {
                       // The two enhancement columns are added together, with no default.
                       CmdText = "ALTER TABLE MASTERSETTINGS ADD (ISRESIGNEMPNOTPFOR NUMBER(10,0),NOTPRESENTDAYS NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e149) { Exception ex = e149; }
                   try
                   {
                       // The five flags are added in one parenthesised list and zeroed only when
                       // the whole list is new.
                       CmdText = "ALTER TABLE MASTERSETTINGS Add (SMSPROVISION NUMBER(10,0),RESTRICTEDHOLIDAYPROVISION NUMBER(10,0),COMPOFFPROVISION NUMBER(10,0),MULTISHIFT NUMBER(10,0),SHIFTROSTER NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e150) { Exception ex = e150; }
                   try
                   {
                       // Adds ten payroll flags as NUMBER(10,0) in one ALTER. If any of them
                       // already exists, Oracle adds none of them.
                       CmdText = "ALTER TABLE MASTERSETTINGS ADD (LABOURWELFARFUNDPROVISION NUMBER(10,0),EMPLOYEELOAN NUMBER(10,0),EMPLOYEEADVANCE NUMBER(10,0),EMPLOYEEBONUS NUMBER(10,0),EMPLOYEEVOLPF NUMBER(10,0),EMPLOYEEREIMBRUSMENT NUMBER(10,0),EMPLOYEEARREAR NUMBER(10,0),EMPLOYEELEAVEENCASHMENT NUMBER(10,0),EMPLOYEEGRATUITY NUMBER(10,0),PROFESSIONALTAX NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       // The update zeroes the payroll columns added in this block.
                       CmdText = "update MasterSettings set LabourWelfarFundProvision=0,EmployeeLoan=0,EmployeeAdvance=0,EmployeeBonus=0,EmployeeVOLPF=0,EmployeeReimbrusment=0,EmployeeArrear=0,EmployeeLeaveEncashment=0,EmployeeGratuity=0,ProfessionalTax=0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e151) { Exception ex = e151; }
                   try
                   {
                       // The same fallback as in the SQL Server branch: this adds MultiShift and
                       // ShiftRoster alone when the five-column ALTER failed, then zeroes all
                       // five.
                       CmdText = "ALTER TABLE MASTERSETTINGS ADD (MultiShift NUMBER(10,0),ShiftRoster NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e152) { Exception ex = e152; }
                   try
                   {
                       CmdText = "Alter table MasterSettings Add MultiShift int null,ShiftRoster int null";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e153) { Exception ex = e153; }
                   try
                   {
                       // Existing employees get EMPLOYEEADDEDFROMSERVICE 0 in the run that adds
                       // it.
                       CmdText = "ALTER TABLE EMPLOYEES ADD (EMPLOYEEADDEDFROMSERVICE NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update Employees set EmployeeAddedFromService=0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e154) { Exception ex = e154; }
                   try
                   {
                       // The rounding flag is added with no default.
                       CmdText = "ALTER TABLE CATEGORIES Add (ISROUNDOTTONEARESTHOUR  NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e155) { Exception ex = e155; }
                   try
                   {
                       // CATEGORYID has its own try, so it is attempted whether or not the
                       // settings table was created in this run.
                       CmdText = "ALTER TABLE PROLL_DAILYLOPSETTINGS ADD (CATEGORYID NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e156) { Exception ex = e156; }
                   try
                   {
                       // Both category flags are zeroed on every existing category when added.
                       CmdText = "ALTER TABLE CATEGORIES ADD (ISCALLATEEARLYFORABSENT NUMBER(10,0),ISMARKWOPHOP NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update Categories set IsCalLateEarlyForAbsent=0,IsMarkWOPHOP=0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e157) { Exception ex = e157; }
                   //To Resolve the Enhancements in Jan,  2017
                   try
                   {
                       // Repeats the audit flag from the chained IMEI block for the case where
                       // that block stopped before reaching it.
                       CmdText = "ALTER TABLE EMPLOYEESAUDIT ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e158) { Exception ex = e158; }
                   //Check Att Recalculation
                   try
                   {
                       // ISCHECKATTRECALCULATION is added with no default.
                       CmdText = "ALTER TABLE MASTERSETTINGS ADD (ISCHECKATTRECALCULATION NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e159) { Exception ex = e159; }
                   try
                   {
                       // Repeats the Employees flag for the same case; if the column exists, the
                       // ALTER throws and the zeroing is skipped.
                       CmdText = "ALTER TABLE EMPLOYEES ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))";
                       eTime_ExecuteNonQuery(CmdText);
                       CmdText = "Update Employees set IsMarkAndroidWebAttendance=0";
                       eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e160) { Exception ex = e160; }

                   try
                   {

                       // The same null-only fills as in the other branches, so stored settings
                       // survive repeated upgrades.
                       CmdText = "update MasterSettings set DefaultGroupByReports='Department Wise' where DefaultGroupByReports is null"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "update MasterSettings set AttendanceLockOn=1 where AttendanceLockOn is null"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "update MasterSettings set QuarterDayLeaveDuration=1000 where QuarterDayLeaveDuration is null"; eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e161) { Exception ex = e161; }

                   try
                   {
                       // The quoted '0' and '1' are implicitly converted to the NUMBER columns.
                       CmdText = "update MasterSettings set IsDeluserMaAsDeorResi='0' where IsDeluserMaAsDeorResi is null"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "update MasterSettings set IsNewUserInDefault='1' where IsNewUserInDefault is null"; eTime_ExecuteNonQuery(CmdText);
                       CmdText = "update MasterSettings set IsAddUserInDevice='0' where IsAddUserInDevice is null"; eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e162) { Exception ex = e162; }

                   try
                   {
                       // Oracle accepts INT as an integer NUMBER type, so DEVICEID holds whole
                       // numbers.
                       CmdText = "ALTER TABLE USERSFP ADD (DEVICEID INT)"; eTime_ExecuteNonQuery(CmdText);
                   }
                   catch (Exception e163) { Exception ex = e163; }
               }
                
                // This sits outside the type branches, so it runs for any DatabaseType, including
                // one that no branch matched, and however many statements above were caught. It is
                // also outside any try: if it throws, the exception reaches the caller and
                // objMasterDetail keeps its old version.
                CmdText = "Update MasterSettings set Version='Pelvalio Smart Office Suite 7.1'"; eTime_ExecuteNonQuery(CmdText);
               // Copies the new version into the caller's object through the ref parameter,
               // matching the value just stored.
               objMasterDetail.Version = "Pelvalio Smart Office Suite 7.1";
            }
            // The empty string is returned whether or not an upgrade ran, so the result does not
            // tell callers what happened.
            return "";
        }
    }
}
