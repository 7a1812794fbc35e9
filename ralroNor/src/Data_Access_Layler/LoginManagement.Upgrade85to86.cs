/*
 * Moves a database whose MasterSettings version is the 8.5 suite string up to 8.6 by running a
 * fixed list of SQL statements and then writing the new version. The one method reads the stored
 * version and, only on an exact match, picks a dialect branch from DatabaseGlobal.DatabaseType:
 * Access, SQL Server or Oracle. Each branch creates tables, adds columns, fills defaults into new
 * columns and inserts lookup rows in its own syntax. Most row inserts are guarded by a count
 * query, so a second run adds no duplicates. After the chosen branch, or none, the version row and
 * the caller's MasterDetail both receive the 8.6 string.
 */
using System;
using System.Linq;
using System.Data.SqlClient;

using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {

        #region 85_86
        /// <summary>
        /// Returns an empty string on every path that finishes. The ref MasterDetail is written
        /// only once the upgrade has run, and only its Version. An exception that escapes a
        /// statement outside any try block, such as a count query or a guarded insert, ends the
        /// method before the version row is updated. The database then still reports 8.5, and a
        /// later call with that version enters the upgrade again.
        /// </summary>
        private string OfficueSuite85to86(ref MasterDetail objMasterDetail)
        {
            string field = string.Empty;
            string version = "";
            field = "Select Version from MasterSettings";
            // ToString is called on the scalar result directly, so the query must return a
            // non-null value. With several MasterSettings rows, only the value this query returns
            // is checked, while the final UPDATE rewrites every row.
            version = eTime_ExecuteScalar(field).ToString();
            // Both log lines are written before the version test, so every call records the
            // version it found, even when no upgrade follows.
            writeErrorLogFile("begin Updating Version OfficueSuite85to86");
            writeErrorLogFile("Begin version OfficueSuite85to86 and Current version - " + version);
            // Equals here is an ordinal, case-sensitive match against the whole string, with no
            // trimming. Any other text skips the whole block, including the 8.6 string written at
            // the end of a completed run, and the method returns an empty string having changed
            // nothing.
            if (version.Equals("Pelvalio Smart Office Suite 8.5"))
            {
                // The Access and SQL Server tests compare the type name exactly, while the Oracle
                // test lowercases it first. A type that matches none of the three runs no schema
                // work at all, yet still falls through to the version stamp at the end of this
                // block.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access DDL: AUTOINCREMENT gives each new row the next number as its primary
                    // key, Text(n) is a text column of at most n characters and Number is a
                    // numeric column. The SQL Server branch creates the same tables with identity
                    // columns and matching widths.
                    field = "  CREATE TABLE EndUserDetails(EndUserDetailsID AUTOINCREMENT Not Null Primary key,EndUserName Text(100),EndUserCompanyName Text(100),EndUserEMailId Text(100),EndUserCity Text(100),EndUserMobileNumber Text(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "  CREATE TABLE EmployeeTransfer(EmployeeTransferId  AUTOINCREMENT Not Null Primary key,EmployeeId int,CompanyId int,CategoryId int,DepartmentId int,EffectiveFrom DateTime,Designation Text(100),Location Text(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // Proll_CheckBoxList has to exist before the IsDone column is added to it
                    // further down this branch. When the table is already there, this CREATE
                    // raises, and the later ALTER is the statement that adds the new column.
                    field = "  CREATE TABLE Proll_CheckBoxList(CheckBoxListID AUTOINCREMENT Not Null Primary key,CheckBoxListName Text(100),IsCarryForward Number) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE Proll_MonthCheckBoxList(	MonthCheckBoxListId AUTOINCREMENT Not Null Primary key ,	CheckBoxListID Number,	PayrollMonth datetime ,	IsCarryForward Number) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // The daily payroll tables hold one row per EmployeeId and AttendanceDate,
                    // while the two Theoritical tables carry EffectiveFrom instead. The autonumber
                    // is the only declared key, so nothing in the schema stops two rows for the
                    // same employee and day.
                    field = "  CREATE TABLE Proll_EmployeeDailyStatuory(EmployeeDailyStatuoryId AUTOINCREMENT Not Null Primary key,EmployeeId int,AttendanceDate DateTime,PFEmployeeAmount float,PFEmployerAmount float,PFPensionFundAmount float,EmployeeESIAmount float,EmployerESI float,ESIGrossAmount float,GrossSalaryChallan float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "  CREATE TABLE PRoll_EmployeeDailyActualPresentDays(EmployeeDailyActualPresentDaysId AUTOINCREMENT Not Null Primary key,EmployeeId int,AttendanceDate DateTime,AbsentDays float,NetEarning float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE Proll_EmployeeDailyEarnedSalary(EmployeeDailyEarnedSalaryId AUTOINCREMENT Not Null Primary key,EmployeeId int,AttendanceDate DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE Proll_EmployeeDailyTheoriticalSalary(EmployeeDailyTheoriticalSalaryId AUTOINCREMENT Not Null Primary key,EmployeeId int,EffectiveFrom DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE Proll_EmployeeDailyTheoriticalDeduction(EmployeeDailyTheoriticalDeductionId AUTOINCREMENT Not Null Primary key,EmployeeId int,EffectiveFrom DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);


                    field = "CREATE TABLE Proll_EmpActualDailyTheoriticalDeduction(Proll_EmpActualDailyTheoriticalDeductionId  int IDENTITY(1,1) NOT NULL,EmployeeId int,AttendanceDate DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE HolidayGroups(HolidayGroupId  AUTOINCREMENT Not Null Primary key,HolidayGroupCode Text(50),HolidayGroupName Text(50),Description Text)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE MultiShiftGroups(MultiShiftGroupId  AUTOINCREMENT Not Null Primary key,MultiShiftGroupSName Text(50),Description Text,MultiShiftGroupFName Text(50),ShiftIds Text(200))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // Grouping columns in one ALTER ties them together: the statement raises if
                    // any listed column is already present.
                    field = "ALTER TABLE LeaveTypes Add MinLeaveAvailPerInst float,MaxLeaveAvailPerInst float,MinGapBwTwoInst int,MaxAllowInstYear int";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "ALTER TABLE ExcelAttendanceLogs_Report Add InDateTimeFormat Text(50),OutDateTimeFormat Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    // The six extra report fields are split over two statements of three, and each
                    // statement stands or falls as a whole.
                    field = "ALTER TABLE ExcelAttendanceLogs_Report Add Field39 Text(250),Field40 Text(250),Field41 Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "ALTER TABLE ExcelAttendanceLogs_Report Add Field42 Text(250),Field43 Text(250),Field44 Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE Categories Add ApplicableLeaves Text(250),ApplicableLeavesforEncash Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // Access double is an eight-byte floating-point column, the counterpart of the
                    // float used for the same column in the SQL Server branch.
                    field = "ALTER TABLE LeaveTypes Add LeaveEncashmentMaxEncash double";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // The screen row is looked up by name before the insert, so repeated runs
                    // leave a single AttendanceOverride row. This query and insert sit outside any
                    // try block, so an error here ends the method before the version is stamped.
                    field = "select count(*) from VisibleInvisibleOpESS where ScreenName='AttendanceOverride'";
                    int count = eTime_ExecuteScalarInt(field);
                    if (count == 0)
                    {
                        field = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) Values( 'AttendanceOverride',1)";
                        eTime_ExecuteNonQuery(field);
                    }

                    // From here on, each screen flag sits in its own try block with an empty
                    // catch. An error on one is dropped, and the next statement after the block
                    // still runs.
                    try
                    {
                        field = "select count(*) from VisibleInvisibleOpESS where ScreenName='EmpLeaveEncash'";
                        count = eTime_ExecuteScalarInt(field);
                        if (count == 0)
                        {
                            // With no column list, the two constants of the SELECT fill the
                            // table's columns in their defined order. This insert therefore
                            // depends on the table's column order being ScreenName and then
                            // IsVisible.
                            field = "insert into VisibleInvisibleOpESS select 'EmpLeaveEncash',1";
                            eTime_ExecuteNonQuery(field);
                        }
                    }
                    catch (Exception exp)
                    {
                    }

                    try
                    {
                        // Each UPDATE follows the ALTER that adds its column, inside the same try.
                        // On a first run the column is new and every company row gets the default.
                        // On a later run the ALTER raises because the column exists, control jumps
                        // to the empty catch, and values edited since are not reset. The catch
                        // also skips the second pair, so isConsiderasmastercoinpayslip is added
                        // only in a run where the first ALTER succeeds.
                        field = "ALTER TABLE PRoll_MasterCompany Add MaxLossOnPropertyAmount Double,Max80EEAmount Double";
                        eTime_ExecuteNonQuery(field);
                        // No WHERE clause, so every PRoll_MasterCompany row gets 200000 and 50000.
                        field = "Update PRoll_MasterCompany set MaxLossOnPropertyAmount =200000,Max80EEAmount =50000";
                        eTime_ExecuteNonQuery(field);
                        field = "ALTER TABLE PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                        eTime_ExecuteNonQuery(field);
                        field = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }

                    try
                    {
                        field = "select count(*) from VisibleInvisibleOpESS where ScreenName='ColleaguesOnLeave'";
                        count = eTime_ExecuteScalarInt(field);
                        if (count == 0)
                        {
                            field = "insert into VisibleInvisibleOpESS select 'ColleaguesOnLeave',1";
                            eTime_ExecuteNonQuery(field);
                        }
                    }
                    catch (Exception exp)
                    {
                    }

                    string sqlStmt = "Alter table PRoll_EmployeeAdditionalEarnings Add FormulaId int,FromMonth DateTime,ToMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sqlStmt);

                    // These DataCollectorService columns are named in the seed INSERT further down
                    // this branch, so the ALTERs must stay ahead of it. Placed after it, an empty
                    // table would get an insert naming columns that do not exist yet.
                    field = "Alter table DataCollectorService Add SendSMSIsLateBy int,SendSMSLateLastRun DateTime,SendSMSLateByScheduledTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "Alter table DataCollectorService Add SendMailAll int,SendMailAllLastRun DateTime,SendMailAllSchedule Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "Alter table ParallelDatabaseExportDetails Add IsRFIDNoWithIssueNoUnique int";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "Alter table MasterSettings Add DefaultGroupByReports Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "Alter table DeviceLogs Add Lattitude Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "Alter table DeviceLogs Add Longitude Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "Alter table DeviceLogs Add LogRecordLocation Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    sqlStmt = "Alter table Employees Add ModeOfSalaryCalculation Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlStmt);

                    field = "Alter table DeviceLogs Add AttMarkAndroidIMEINo Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    //************************2808********************
                    field = "Alter table DeviceLogs Add AttMarkAndroidIMEINo Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // Depends on the CREATE TABLE for Proll_CheckBoxList near the top of this
                    // branch having run at some point, in this run or an earlier one.
                    field = "Alter table Proll_CheckBoxList Add IsDone int";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // JVCode is added to Proll_journalvoucher before the block that creates that
                    // table. On a first run this ALTER fails quietly, and the column comes from
                    // the CREATE TABLE below instead.
                    field = "Alter table Proll_journalvoucher Add JVCode Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // JVId on PRoll_Advance is added outside the Payroll3 try block, so it does
                    // not depend on whether the journal voucher table is created in this run.
                    field = "Alter table PRoll_Advance Add JVId int";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    #region  Payroll3.....................
                    try
                    {
                        // All five statements share one try. Once Proll_journalvoucher exists,
                        // this CREATE raises and control jumps to the empty catch, so the three
                        // JVID columns and the rate reset are not attempted in that run. Those
                        // columns are added only in the run that creates the table itself.
                        field = "CREATE TABLE Proll_journalvoucher(JVID  AUTOINCREMENT Not Null Primary key,JVName Text(100),JVCode Text(100))";
                        eTime_ExecuteNonQuery(field);

                        field = "Alter table PRoll_SalaryHeads Add JVID int";
                        eTime_ExecuteNonQuery(field);

                        field = "Alter table PRoll_AdditionalDeductions Add JVID int";
                        eTime_ExecuteNonQuery(field);

                        field = "Alter table PRoll_AdditionalEarning Add JVID int";
                        eTime_ExecuteNonQuery(field);

                        // In this branch the reset has no date filter, so AccNo22Percentage and
                        // AccNo22MinCharges become 0 on every rate row.
                        field = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }
                    #endregion
                    #region  Payroll Leave encash, gratuty 17th march
                    try
                    {
                        field = "Alter table PRoll_SalaryHeads Add SubCategory Text(50)";
                        eTime_ExecuteNonQuery(field);

                        // The count looks for any rate row effective on or after the threshold in
                        // the query, and only when it finds none is one default row inserted. The
                        // inserted EffectiveFrom falls on or after that threshold, so the same
                        // count finds it on any later run and no second row is added.
                        field = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom>='2017-01-01'";
                        int ProllPF_ESICRatescount = eTime_ExecuteScalarInt(field);
                        if (ProllPF_ESICRatescount == 0)
                        {
                            // EffectiveFrom is the first value, and it is the field the count and
                            // the later updates filter on. ESIC_CutOff goes in as 15000 in this
                            // insert.
                            field = "INSERT INTO PRoll_PF_ESICRates(EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo2MinCharges, AccNo21Percentage, AccNo21MinCharges, AccNo22MinCharges, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff, GratuityPercentage, GratuityMinServiceCompleted, Gratuity_CutOff, GratuityDisbursementFormulaId, LeaveEncashmentFormulaId) values('2017-04-01', 12, 15000, 0, 0, 8.32999992370605, 3.67000007629395, 0.65, 500, 0.5, 0, 0, 0, 1, 1, 1.75, 4.75, 15000, 4, 5, 0, 0, 0)";
                            eTime_ExecuteNonQuery(field);
                        }
                        // The reset runs whether or not the insert did, zeroing the two AccNo22
                        // fields on every row in the same date range, including a row just
                        // inserted.
                        field = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }
                    #endregion

                    #region  Payroll Leave encash, gratuty 10ApriL

                    try
                    {
                        // A worked run, on a database with no qualifying rate row and neither
                        // salary-head column: the previous block inserts the row with ESIC_CutOff
                        // 15000, so the count here is 1. Nothing more is inserted, and the UPDATE
                        // below raises ESIC_CutOff to 21000. If IsShowInAnnualEarningOnly already
                        // exists, this first ALTER raises and the rest of the block is skipped,
                        // including the cut-off change.
                        field = "Alter table PRoll_SalaryHeads Add IsShowInAnnualEarningOnly int";
                        eTime_ExecuteNonQuery(field);
                        // Every salary head gets 0, so the new flag holds a value instead of null;
                        // IsIncludeInCTCOnly below is filled the same way.
                        field = "Update PRoll_SalaryHeads set IsShowInAnnualEarningOnly =0";
                        eTime_ExecuteNonQuery(field);

                        field = "Alter table PRoll_SalaryHeads Add IsIncludeInCTCOnly int";
                        eTime_ExecuteNonQuery(field);
                        field = "Update PRoll_SalaryHeads set IsIncludeInCTCOnly=0";
                        eTime_ExecuteNonQuery(field);

                        field = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom>='2017-01-01'";
                        int ProllPF_ESICRatescount = eTime_ExecuteScalarInt(field);
                        if (ProllPF_ESICRatescount == 0)
                        {
                            field = "INSERT INTO PRoll_PF_ESICRates(EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo2MinCharges, AccNo21Percentage, AccNo21MinCharges, AccNo22MinCharges, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff, GratuityPercentage, GratuityMinServiceCompleted, Gratuity_CutOff, GratuityDisbursementFormulaId, LeaveEncashmentFormulaId) values('2017-04-01', 12, 15000, 0, 0, 8.32999992370605, 3.67000007629395, 0.65, 500, 0.5, 0, 0, 0, 1, 1, 1.75, 4.75, 15000, 4, 5, 0, 0, 0)";
                            eTime_ExecuteNonQuery(field);
                        }
                        field = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0,ESIC_CutOff=21000 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }
                    #endregion

                    #region  Last 6 Month device logs extracted date
                    // Visits one month per pass, from six months back through the current month.
                    // dtTable keeps today's day and time, and edTime is read a moment later, so
                    // the seventh step still compares as not later than edTime: seven tables in
                    // all. When AddMonths clamps a day, for example the 31st becoming the 30th or
                    // 28th, the date only moves earlier and the month stays right.
                    DateTime dtTable = DateTime.Now.AddMonths(-6);
                    DateTime edTime = DateTime.Now;
                    for (; dtTable <= edTime; dtTable = dtTable.AddMonths(1))
                    {
                        // Format M writes the month with no leading zero and yyyy the four-digit
                        // year. March therefore gives 3_ followed by the year, and November gives
                        // 11_ followed by the year. A run in March visits month 9 of the previous
                        // year through month 3 of the current one.
                        string tabName = "DeviceLogs_" + dtTable.ToString("M_yyyy");
                        field = "Alter table " + tabName + " Add Lattitude Text(50)";
                        eTime_ExecuteNonQueryWithTryCatch(field);
                        field = "Alter table " + tabName + " Add Longitude Text(50)";
                        eTime_ExecuteNonQueryWithTryCatch(field);
                    }
                    #endregion
                    try
                    {
                        // Add-then-fill: when Field34 is new, the first UPDATE sets the value on
                        // every row. When the ALTER raises because the column exists, the catch
                        // fills it instead, but only if some row is empty or null. The catch also
                        // runs if the ALTER succeeds and the UPDATE fails.
                        field = "Alter table ExcelAttendanceLogs_Report Add Field34 Text(250)";
                        eTime_ExecuteNonQuery(field);
                        //True $ EmployeeCodeInDevice $ Employee Device Code
                        field = "update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'";
                        // The value packs three parts separated by $, and Field35 to Field38 below
                        // are filled with strings in the same three-part layout.
                        eTime_ExecuteNonQuery(field);

                    }
                    catch (Exception exp)
                    {
                        field = "select count(*) from ExcelAttendanceLogs_Report where Field34 ='' Or Field34 is null";
                        // A worked case: with ten rows, two of them holding an empty Field34, the
                        // count is 2. The UPDATE that follows has no WHERE clause, so it writes
                        // the value into all ten rows and replaces the eight that were already
                        // set. With no empty or null row, the count is 0 and the column is left as
                        // it is. Statements in this catch have no handler of their own, so an
                        // error here ends the method.
                        int intCount = eTime_ExecuteScalarInt(field);
                        if (intCount > 0)
                        {
                            field = "update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'";
                            eTime_ExecuteNonQuery(field);
                        }
                    }
                    try
                    {
                        // Same add-then-fill pattern as Field34, with its own three-part value;
                        // Field36 to Field38 below repeat it.
                        field = "Alter table ExcelAttendanceLogs_Report Add Field35 Text(250)";
                        eTime_ExecuteNonQuery(field);
                        field = "update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No'";
                        eTime_ExecuteNonQuery(field);

                    }
                    catch (Exception exp)
                    {
                        field = "select count(*) from ExcelAttendanceLogs_Report where Field35 ='' Or Field35 is null";
                        int intCount = eTime_ExecuteScalarInt(field);
                        if (intCount > 0)
                        {
                            field = "update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No'";
                            eTime_ExecuteNonQuery(field);
                        }
                    }
                    try
                    {
                        field = "Alter table ExcelAttendanceLogs_Report Add Field36 Text(250)";
                        eTime_ExecuteNonQuery(field);
                        field = "update ExcelAttendanceLogs_Report set Field36='True$PANNo$PAN No'";
                        eTime_ExecuteNonQuery(field);

                    }
                    catch (Exception exp)
                    {
                        field = "select count(*) from ExcelAttendanceLogs_Report where Field36 ='' Or Field36 is null";
                        int intCount = eTime_ExecuteScalarInt(field);
                        if (intCount > 0)
                        {
                            field = "update ExcelAttendanceLogs_Report set Field36='True$PANNo$PAN No'";
                            eTime_ExecuteNonQuery(field);
                        }
                    }
                    try
                    {
                        field = "Alter table ExcelAttendanceLogs_Report Add Field37 Text(250)";
                        eTime_ExecuteNonQuery(field);
                        field = "update ExcelAttendanceLogs_Report set Field37='True$VoterIdNo$Voter IdNo'";
                        eTime_ExecuteNonQuery(field);

                    }
                    catch (Exception exp)
                    {
                        field = "select count(*) from ExcelAttendanceLogs_Report where Field37 ='' Or Field37 is null";
                        int intCount = eTime_ExecuteScalarInt(field);
                        if (intCount > 0)
                        {
                            field = "update ExcelAttendanceLogs_Report set Field37='True$VoterIdNo$Voter IdNo'";
                            eTime_ExecuteNonQuery(field);
                        }
                    }
                    try
                    {
                        field = "Alter table ExcelAttendanceLogs_Report Add Field38 Text(250)";
                        eTime_ExecuteNonQuery(field);
                        field = "update ExcelAttendanceLogs_Report set Field38='True$VoterIdNo$Voter IdNo'";
                        eTime_ExecuteNonQuery(field);

                    }
                    catch (Exception exp)
                    {
                        field = "select count(*) from ExcelAttendanceLogs_Report where Field38 ='' Or Field38 is null";
                        int intCount = eTime_ExecuteScalarInt(field);
                        if (intCount > 0)
                        {
                            field = "update ExcelAttendanceLogs_Report set Field38='True$VoterIdNo$Voter IdNo'";
                            eTime_ExecuteNonQuery(field);
                        }
                    }
                    //.............   services status update   2508 in field  datacollector service................

                    field = "select count(*) from DataCollectorService";
                    // Seeds one default row only when DataCollectorService is empty, so an
                    // existing configuration is never overwritten. The INSERT names the
                    // SendSMSLate columns added above and the reset-command columns, so each of
                    // them must already exist. The insert sits outside any try block, and an error
                    // ends the method before the version is stamped.
                    count = eTime_ExecuteScalarInt(field);
                    if (count == 0)
                    {
                        field = "INSERT INTO DataCollectorService(IsExportLogs, IsCollectDeviceLogs, DeviceLogsScheduledTime, DeviceLogsLastRun, DeviceLogsInterval, ExportDevicelogsPath, IsFTPUpload, FTPDeviceLogsPath, FTPAttendanceLogsPath, IsProxyEnable, FTPProxyServer, FTPProxyPort, FTPUserName, FileNameFormat, IsPrefix, PrefixText, FileExtension, FieldSeparator, CreateFileLastDownload, CheckedDeviceIds, IsDownloadOnCloud, IsCaptureLogs, CheckMisedLogsDays, SyncEmployeeBio, SyncEmpInterval, SyncEmpBioLastRun, StartFromLastRunForAttLogs, SendSMSIsFirstIn, SendSMSFirstInScheduledTime, SendSMSForFirstInLastRun, SendSMSIsLastOut, SendSMSLastOutScheduledTime, SendSMSForLastOutLastRun, SendSMSIsNoPunches, SendSMSNoPunchScheduledTime, SendSMSForNoPunchLastRun, SendSMSAllInOut, SendSMSInterval, SendSMSForAllInOutLastRun, SendMailLateEarly, SendMailLateEarlySchTime, SendMailLateEarlyLastRun, SendMailAbsent, SendMailAbsentSchTime, SendMailAbsentLastRun, IsClearAfterDownload, SendAttendanceLogs, SendAttLogLastRun, SendAttLogSchedule, AttFieldSeparator, AttFileNameFormat, AttIsPrefix, AttPrefixText, AttFileExtension, ExportAttlogsPath, FTPPassword, IsResetCommand, ResetCommandLastRun, ResetCommandScheduleTime, SendSMSLateLastRun, SendSMSLateByScheduledTime, SendSMSIsLateBy) Values ( 0, 0, '00:00', '2017-07-01', '180', '', 0, '', '', 0, '', '', '', '', 0, '', '', 'None', 0, '', 0, 0, 3, NULL, NULL, NULL, 0, 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', '06:00', 'None', '', 0, '', '', '', '', 0, '2017-07-01','00:00' , '2017-07-01', '00:00', 0)";
                        eTime_ExecuteNonQuery(field);
                    }
                    field = "Select count(*) from Permissions where PermissionId=165";
                    // Each id from 165 to 167 is checked and inserted on its own, all under parent
                    // 105. Only PermissionId is tested, so a row that already holds the id under
                    // another name or parent is left unchanged. These checks sit outside any try
                    // block.
                    int permissionCount = eTime_ExecuteScalarInt(field);
                    if (permissionCount == 0)
                    {
                        field = "Insert into Permissions(PermissionId,Permission,ParentId) values(165,'Advance Option',105)";
                        eTime_ExecuteNonQuery(field);
                    }
                    field = "Select count(*) from Permissions where PermissionId=166";
                    permissionCount = eTime_ExecuteScalarInt(field);
                    if (permissionCount == 0)
                    {
                        field = "Insert into Permissions(PermissionId,Permission,ParentId) values(166,'Report Writer',105)";
                        eTime_ExecuteNonQuery(field);
                    }
                    field = "Select count(*) from Permissions where PermissionId=167";
                    permissionCount = eTime_ExecuteScalarInt(field);
                    if (permissionCount == 0)
                    {
                        field = "Insert into Permissions(PermissionId,Permission,ParentId) values(167,'Employee Audit Log',105)";
                        eTime_ExecuteNonQuery(field);
                    }

                    #region  2908
                    try
                    {
                        // Same pattern as the MasterCompany block above: PayslipType is set to
                        // payslip1.rdlc on every company row only in the run that adds the column.
                        // The IsShownInPayslip change for salary heads 9 and 10 is likewise made
                        // only in that run.
                        field = "Alter table PRoll_MasterCompany Add PayslipType Text(50)";
                        eTime_ExecuteNonQuery(field);
                        field = "Update PRoll_MasterCompany set PayslipType='payslip1.rdlc'";
                        eTime_ExecuteNonQuery(field);

                        field = "Update proll_salaryheads set IsShownInPayslip=0 where SalaryHeadId in (9,10)";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }


                    try
                    {
                        // A separate try, so PayslipName is added even when PayslipType already
                        // existed and its block was cut short.
                        field = "Alter table PRoll_MasterCompany Add PayslipName Text(50)";
                        eTime_ExecuteNonQuery(field);
                        field = "Update PRoll_MasterCompany set PayslipName='payslip1.rdlc'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }

                    try
                    {
                        // The employee flag starts at 0 on every row when first added.
                        // IsShowInGrossRate is then set to 1 for every salary head, replacing any
                        // earlier value, but only in the run that adds IsExcludePayroll; on later
                        // runs the ALTER raises first.
                        field = "Alter table Employees Add IsExcludePayroll int";
                        eTime_ExecuteNonQuery(field);
                        field = "Update Employees set IsExcludePayroll =0";
                        eTime_ExecuteNonQuery(field);

                        field = "Update proll_salaryheads set IsShowInGrossRate=1";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }
                    #endregion

                }
                #region SQL SERVER & MYSQL
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    // SQL Server DDL: identity(1,1) numbers new rows from 1 upward in steps of 1,
                    // and tables are created in the dbo schema. Varchar widths match the Access
                    // Text widths for the same columns.
                    field = "  CREATE TABLE dbo.EndUserDetails(EndUserDetailsID int identity(1,1),EndUserName varchar(100),EndUserCompanyName varchar(100),EndUserEMailId varchar(100),EndUserCity varchar(100),EndUserMobileNumber varchar(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "  CREATE TABLE dbo.EmployeeTransfer(EmployeeTransferId int identity(1,1),EmployeeId int,CompanyId int,CategoryId int,DepartmentId int,EffectiveFrom DateTime,Designation varchar(100),Location varchar(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE ExcelAttendanceLogs_Report Add InDateTimeFormat varchar(50),OutDateTimeFormat varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // SQL Server float with no precision is eight-byte double precision, matching
                    // the Access double used for this column.
                    field = "ALTER TABLE LeaveTypes Add LeaveEncashmentMaxEncash float";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "select  DATA_TYPE from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME='LeaveAllotmentByCategoryId' and COLUMN_NAME = 'YearlyLimit'";
                    // Reads the recorded type of the YearlyLimit column from
                    // INFORMATION_SCHEMA.COLUMNS for the table named in the query.
                    // Convert.ToString turns a null result into String.Empty, which is not equal
                    // to float, so when no row matches, the ALTER COLUMN is still attempted. When
                    // the type already reads float, no ALTER is issued.
                    string COL_TYPE = Convert.ToString(eTime_ExecuteScalar(field));
                    if (COL_TYPE != "float")
                    {
                        field = "ALTER TABLE LeaveTypes ALTER COLUMN YearlyLimit float";
                        eTime_ExecuteNonQueryWithTryCatch(field);
                    }

                    field = "ALTER TABLE Categories Add ApplicableLeaves varchar(250),ApplicableLeavesforEncash varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // operationStamp on Devices is added only in this branch.
                    field = "ALTER TABLE Devices Add operationStamp varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE ExcelAttendanceLogs_Report Add Field39 varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "ALTER TABLE ExcelAttendanceLogs_Report Add Field40 varchar(250),Field41 varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "ALTER TABLE ExcelAttendanceLogs_Report Add Field42 varchar(250),Field43 varchar(250),Field44 varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE LeaveTypes Add MinLeaveAvailPerInst float,MaxLeaveAvailPerInst float,MinGapBwTwoInst int,MaxAllowInstYear int";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    string sqlStmt = "Alter table Employees Add ModeOfSalaryCalculation nvarchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlStmt);
                    sqlStmt = "Alter table PRoll_EmployeeAdditionalEarnings Add FormulaId int,FromMonth DateTime,ToMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sqlStmt);

                    field = "Alter table DataCollectorService Add SendSMSIsLateBy int,SendSMSLateLastRun DateTime,SendSMSLateByScheduledTime Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "Alter table DataCollectorService Add SendMailAll int,SendMailAllLastRun DateTime,SendMailAllSchedule Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "Alter table ParallelDatabaseExportDetails Add IsRFIDNoWithIssueNoUnique int";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // Only this branch creates DeviceOperationLogs. Its code, execution time and
                    // serial number are NOT NULL, so every insert must supply all three.
                    field = "Create table dbo.DeviceOperationLogs(DeviceOperationLogsId int identity(1,1), DeviceOperationLogCode int not null, DeviceOperationLogExecutedOn DateTime not null, SerialNumber varchar(50) not null)";
                    eTime_ExecuteNonQueryWithTryCatch(field);


                    field = "Alter table DeviceLogs Add Lattitude Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "Alter table DeviceLogs Add Longitude Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "Alter table MasterSettings Add DefaultGroupByReports Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    // APIKey is added here and in the Oracle branch; the Access branch does not
                    // add it in this method.
                    field = "Alter table MasterSettings Add APIKey Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "Alter table DeviceLogs Add LogRecordLocation Varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "CREATE TABLE dbo.HolidayGroups(HolidayGroupId int  identity(1,1),HolidayGroupCode varchar(50),Description varchar(1000),HolidayGroupName varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "CREATE TABLE dbo.MultiShiftGroups(MultiShiftGroupId  int  identity(1,1),MultiShiftGroupSName varchar(50),Description varchar(200),MultiShiftGroupFName varchar(50),ShiftIds varchar(200))";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "Alter table DeviceLogs Add AttMarkAndroidIMEINo Varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    #region Payroll3
                    try
                    {
                        // The two ALTER COLUMN statements widen the address columns to 500 and
                        // succeed again on a rerun. The CREATE TABLE then raises once
                        // Proll_journalvoucher exists, so on a rerun the JVID columns and the rate
                        // reset are skipped. If either house-property table is missing, the block
                        // instead stops at its first statement.
                        field = "ALTER TABLE PRoll_EmployeeLetOutHouseProperty ALTER COLUMN [Address] VARCHAR(500)";
                        eTime_ExecuteNonQuery(field);
                        field = "ALTER TABLE PRoll_EmployeeSelfOccupiedHouseProperty ALTER COLUMN [PropertyAddress] VARCHAR(500)";
                        eTime_ExecuteNonQuery(field);
                        // The table is created here without JVCode. That column is added by the
                        // ALTER near the end of this branch, which has to come after this CREATE.
                        field = "CREATE TABLE dbo.Proll_journalvoucher(JVID  int  identity(1,1),JVName VARCHAR(100))";
                        eTime_ExecuteNonQuery(field);

                        field = "Alter table PRoll_SalaryHeads Add JVID int";
                        eTime_ExecuteNonQuery(field);

                        field = "Alter table PRoll_AdditionalDeductions Add JVID int";
                        eTime_ExecuteNonQuery(field);

                        field = "Alter table PRoll_AdditionalEarning Add JVID int";
                        eTime_ExecuteNonQuery(field);

                        // Unlike the Access reset, this one touches only rate rows in the same
                        // date range as the seeding check below.
                        field = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }
                    #endregion

                    #region  Payroll Leave encash, gratuty 17th march
                    try
                    {
                        field = "Alter table PRoll_SalaryHeads Add SubCategory varchar(50)";
                        eTime_ExecuteNonQuery(field);

                        field = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom>='2017-01-01'";
                        int ProllPF_ESICRatescount = eTime_ExecuteScalarInt(field);
                        if (ProllPF_ESICRatescount == 0)
                        {
                            field = "INSERT INTO PRoll_PF_ESICRates(EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo2MinCharges, AccNo21Percentage, AccNo21MinCharges, AccNo22MinCharges, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff, GratuityPercentage, GratuityMinServiceCompleted, Gratuity_CutOff, GratuityDisbursementFormulaId, LeaveEncashmentFormulaId) values('2017-04-01', 12, 15000, 0, 0, 8.32999992370605, 3.67000007629395, 0.65, 500, 0.5, 0, 0, 0, 1, 1, 1.75, 4.75, 15000, 4, 5, 0, 0, 0)";
                            eTime_ExecuteNonQuery(field);
                        }
                        field = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }
                    #endregion

                    #region MasterCompany

                    try
                    {
                        // Decimal(12,2) holds twelve digits, two of them after the point, so
                        // values up to 9999999999.99 fit. As in the Access branch, the defaults
                        // 200000 and 50000 are written to every row only in the run that adds the
                        // columns.
                        field = "ALTER TABLE PRoll_MasterCompany Add MaxLossOnPropertyAmount Decimal(12,2),Max80EEAmount Decimal(12,2)";
                        eTime_ExecuteNonQuery(field);
                        field = "Update PRoll_MasterCompany set MaxLossOnPropertyAmount =200000,Max80EEAmount =50000";
                        eTime_ExecuteNonQuery(field);
                        field = "ALTER TABLE PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                        eTime_ExecuteNonQuery(field);
                        field = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }

                    #endregion

                    #region  Last 6 Month device logs extracted date
                    // Same seven-month walk as in the Access branch, adding the two columns to
                    // each monthly table as varchar.
                    DateTime dtTable = DateTime.Now.AddMonths(-6);
                    DateTime edTime = DateTime.Now;
                    for (; dtTable <= edTime; dtTable = dtTable.AddMonths(1))
                    {
                        string tabName = "DeviceLogs_" + dtTable.ToString("M_yyyy");
                        field = "Alter table " + tabName + " Add Lattitude Varchar(50)";
                        eTime_ExecuteNonQueryWithTryCatch(field);
                        field = "Alter table " + tabName + " Add Longitude Varchar(50)";
                        eTime_ExecuteNonQueryWithTryCatch(field);
                    }
                    #endregion

                    field = "select count(*) from VisibleInvisibleOpESS where ScreenName='EmpLeaveEncash'";
                    // In this branch the screen-flag checks sit outside any try block, so an error
                    // ends the method before the version is stamped.
                    int count = eTime_ExecuteScalarInt(field);
                    if (count == 0)
                    {
                        field = "insert into VisibleInvisibleOpESS select 'EmpLeaveEncash',1";
                        eTime_ExecuteNonQuery(field);
                    }
                    field = "select count(*) from VisibleInvisibleOpESS where ScreenName='ColleaguesOnLeave'";
                    count = eTime_ExecuteScalarInt(field);
                    if (count == 0)
                    {
                        field = "insert into VisibleInvisibleOpESS select 'ColleaguesOnLeave',1";
                        eTime_ExecuteNonQuery(field);
                    }

                    #region  logs update
                    try
                    {
                        // Each catch here is empty. When a field column already exists, the ALTER
                        // raises and its UPDATE is skipped, so existing values are kept and empty
                        // rows are not filled. The Access branch, by contrast, fills blanks in its
                        // catch.
                        field = "Alter table ExcelAttendanceLogs_Report Add Field34 varchar(250)";
                        eTime_ExecuteNonQuery(field);

                        field = "update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }

                    try
                    {
                        field = "Alter table ExcelAttendanceLogs_Report Add Field35 varchar(250)";
                        eTime_ExecuteNonQuery(field);

                        field = "update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }

                    try
                    {
                        field = "Alter table ExcelAttendanceLogs_Report Add Field36 varchar(250)";
                        eTime_ExecuteNonQuery(field);

                        field = "update ExcelAttendanceLogs_Report set Field36='True$PANNo$PAN No'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }

                    try
                    {
                        field = "Alter table ExcelAttendanceLogs_Report Add Field37 varchar(250)";
                        eTime_ExecuteNonQuery(field);

                        field = "update ExcelAttendanceLogs_Report set Field37='True$VoterIdNo$Voter IdNo'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }

                    try
                    {
                        field = "Alter table ExcelAttendanceLogs_Report Add Field38 varchar(250)";
                        eTime_ExecuteNonQuery(field);

                        field = "update ExcelAttendanceLogs_Report set Field38='True$VoterIdNo$Voter IdNo'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }
                    #endregion

                    // These reset-command columns are named in the DataCollectorService seed
                    // insert further down, so they are added before it.
                    field = "Alter table DataCollectorService Add IsResetCommand int,ResetCommandLastRun DateTime,ResetCommandScheduleTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    #region  Payroll Leave encash, gratuty 10ApriL

                    // Proll_CheckBoxList is created before the IsDone ALTER at the end of this
                    // group. The JVCode ALTER on Proll_journalvoucher likewise follows the CREATE
                    // in the Payroll3 block above.
                    field = "  CREATE TABLE dbo.Proll_CheckBoxList(CheckBoxListID int  identity(1,1),CheckBoxListName varchar(100),IsCarryForward int) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE dbo.Proll_MonthCheckBoxList(	MonthCheckBoxListId int  identity(1,1) ,	CheckBoxListID int,	PayrollMonth datetime ,	IsCarryForward int) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // float keeps fractional amounts in these columns, as in the Access branch.
                    field = "  CREATE TABLE dbo.Proll_EmployeeDailyStatuory(EmployeeDailyStatuoryId int  identity(1,1),EmployeeId int,AttendanceDate DateTime,PFEmployeeAmount float,PFEmployerAmount float,PFPensionFundAmount float,EmployeeESIAmount float,EmployerESI float,ESIGrossAmount float,GrossSalaryChallan float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "  CREATE TABLE dbo.PRoll_EmployeeDailyActualPresentDays(EmployeeDailyActualPresentDaysId int  identity(1,1),EmployeeId int,AttendanceDate DateTime,AbsentDays float,NetEarning float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE dbo.Proll_EmployeeDailyEarnedSalary(EmployeeDailyEarnedSalaryId int  identity(1,1),EmployeeId int,AttendanceDate DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE dbo.Proll_EmployeeDailyTheoriticalSalary(EmployeeDailyTheoriticalSalaryId int  identity(1,1),EmployeeId int,EffectiveFrom DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE dbo.Proll_EmployeeDailyTheoriticalDeduction(EmployeeDailyTheoriticalDeductionId int  identity(1,1),EmployeeId int,EffectiveFrom DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE dbo.Proll_EmpActualDailyTheoriticalDeduction(Proll_EmpActualDailyTheoriticalDeductionId  int IDENTITY(1,1) NOT NULL,EmployeeId int,AttendanceDate DateTime,SalaryHeadId int,SalaryHeadAmount float) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "Alter table Proll_CheckBoxList Add IsDone int";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "Alter table Proll_journalvoucher Add JVCode varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "Alter table PRoll_Advance Add JVId int";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    #endregion


                    //...........Service status of  22_08 added 
                    field = "select count(*) from DataCollectorService";
                    // Same empty-table seed as the Access branch; the columns added by the ALTERs
                    // above must exist before it runs.
                    count = eTime_ExecuteScalarInt(field);
                    if (count == 0)
                    {
                        field = "INSERT INTO DataCollectorService(IsExportLogs, IsCollectDeviceLogs, DeviceLogsScheduledTime, DeviceLogsLastRun, DeviceLogsInterval, ExportDevicelogsPath, IsFTPUpload, FTPDeviceLogsPath, FTPAttendanceLogsPath, IsProxyEnable, FTPProxyServer, FTPProxyPort, FTPUserName, FileNameFormat, IsPrefix, PrefixText, FileExtension, FieldSeparator, CreateFileLastDownload, CheckedDeviceIds, IsDownloadOnCloud, IsCaptureLogs, CheckMisedLogsDays, SyncEmployeeBio, SyncEmpInterval, SyncEmpBioLastRun, StartFromLastRunForAttLogs, SendSMSIsFirstIn, SendSMSFirstInScheduledTime, SendSMSForFirstInLastRun, SendSMSIsLastOut, SendSMSLastOutScheduledTime, SendSMSForLastOutLastRun, SendSMSIsNoPunches, SendSMSNoPunchScheduledTime, SendSMSForNoPunchLastRun, SendSMSAllInOut, SendSMSInterval, SendSMSForAllInOutLastRun, SendMailLateEarly, SendMailLateEarlySchTime, SendMailLateEarlyLastRun, SendMailAbsent, SendMailAbsentSchTime, SendMailAbsentLastRun, IsClearAfterDownload, SendAttendanceLogs, SendAttLogLastRun, SendAttLogSchedule, AttFieldSeparator, AttFileNameFormat, AttIsPrefix, AttPrefixText, AttFileExtension, ExportAttlogsPath, FTPPassword, IsResetCommand, ResetCommandLastRun, ResetCommandScheduleTime, SendSMSLateLastRun, SendSMSLateByScheduledTime, SendSMSIsLateBy) Values ( 0, 0, '00:00', '2017-07-01', '180', '', 0, '', '', 0, '', '', '', '', 0, '', '', 'None', 0, '', 0, 0, 3, NULL, NULL, NULL, 0, 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', '06:00', 'None', '', 0, '', '', '', '', 0, '2017-07-01','00:00' , '2017-07-01', '00:00', 0)";
                        eTime_ExecuteNonQuery(field);
                    }

                    field = "Select count(*) from Permissions where PermissionId=165";
                    // Same three permission checks as the Access branch, also outside any try
                    // block.
                    int permissionCount = eTime_ExecuteScalarInt(field);
                    if (permissionCount == 0)
                    {
                        field = "Insert into Permissions(PermissionId,Permission,ParentId) values(165,'Advance Option',105)";
                        eTime_ExecuteNonQuery(field);
                    }
                    field = "Select count(*) from Permissions where PermissionId=166";
                    permissionCount = eTime_ExecuteScalarInt(field);
                    if (permissionCount == 0)
                    {
                        field = "Insert into Permissions(PermissionId,Permission,ParentId) values(166,'Report Writer',105)";
                        eTime_ExecuteNonQuery(field);
                    }
                    field = "Select count(*) from Permissions where PermissionId=167";
                    permissionCount = eTime_ExecuteScalarInt(field);
                    if (permissionCount == 0)
                    {
                        field = "Insert into Permissions(PermissionId,Permission,ParentId) values(167,'Employee Audit Log',105)";
                        eTime_ExecuteNonQuery(field);
                    }


                    //............2908
                    try
                    {
                        field = "Alter table PRoll_MasterCompany Add PayslipType varchar(50)";
                        // Same add-then-fill pattern. Here the salary heads with ids 9 and 10 have
                        // IsPayInSalaryPayslip set to 0, and that update runs only in the run that
                        // adds PayslipType.
                        eTime_ExecuteNonQuery(field);
                        field = "Update PRoll_MasterCompany set PayslipType='payslip1.rdlc'";
                        eTime_ExecuteNonQuery(field);

                        field = "Update proll_salaryheads set IsPayInSalaryPayslip=0 where SalaryHeadId in (9,10)";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }


                    try
                    {
                        field = "Alter table PRoll_MasterCompany Add PayslipName varchar(50)";
                        eTime_ExecuteNonQuery(field);
                        field = "Update PRoll_MasterCompany set PayslipName='payslip1.rdlc'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }

                    try
                    {
                        field = "Alter table Employees Add IsExcludePayroll int";
                        // As in the Access branch, IsShowInGrossRate is set to 1 for every salary
                        // head only in the run that first adds IsExcludePayroll.
                        eTime_ExecuteNonQuery(field);
                        field = "Update Employees set IsExcludePayroll =0";
                        eTime_ExecuteNonQuery(field);

                        field = "Update proll_salaryheads set IsShowInGrossRate=1";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }
                    #region last 10 April
                    try
                    {
                        field = "Alter table PRoll_SalaryHeads Add IsShowInAnnualEarningOnly int";
                        // Mirrors the Access block. When the seeding block above has inserted a
                        // missing rate row, the count here is nonzero, and the UPDATE below
                        // changes ESIC_CutOff from 15000 to 21000 for rows in range. If
                        // IsShowInAnnualEarningOnly already exists, this first ALTER raises and
                        // the cut-off is left unchanged.
                        eTime_ExecuteNonQuery(field);
                        field = "Update PRoll_SalaryHeads set IsShowInAnnualEarningOnly =0";
                        eTime_ExecuteNonQuery(field);

                        field = "Alter table PRoll_SalaryHeads Add IsIncludeInCTCOnly int";
                        eTime_ExecuteNonQuery(field);
                        field = "Update PRoll_SalaryHeads set IsIncludeInCTCOnly=0";
                        eTime_ExecuteNonQuery(field);

                        field = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom>='2017-01-01'";
                        int ProllPF_ESICRatescount = eTime_ExecuteScalarInt(field);
                        if (ProllPF_ESICRatescount == 0)
                        {
                            field = "INSERT INTO PRoll_PF_ESICRates(EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo2MinCharges, AccNo21Percentage, AccNo21MinCharges, AccNo22MinCharges, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff, GratuityPercentage, GratuityMinServiceCompleted, Gratuity_CutOff, GratuityDisbursementFormulaId, LeaveEncashmentFormulaId) values('2017-04-01', 12, 15000, 0, 0, 8.32999992370605, 3.67000007629395, 0.65, 500, 0.5, 0, 0, 0, 1, 1, 1.75, 4.75, 15000, 4, 5, 0, 0, 0)";
                            eTime_ExecuteNonQuery(field);
                        }
                        field = "Update PRoll_PF_ESICRates Set AccNo22Percentage=0,AccNo22MinCharges=0,ESIC_CutOff=21000 where EffectiveFrom>='2017-01-01'";
                        eTime_ExecuteNonQuery(field);
                    }
                    catch (Exception exp)
                    {
                    }
                    #endregion

                }
                #endregion
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    field = "select count(*) from VisibleInvisibleOpESS where ScreenName='AttendanceOverride'";
                    // This first check and insert run outside any try block. The
                    // AttendanceOverride name is stored in mixed case here, while the two screen
                    // flags further down use upper case.
                    int count = eTime_ExecuteScalarInt(field);
                    if (count == 0)
                    {
                        field = " INSERT INTO VISIBLEINVISIBLEOPESS(SCREENNAME,ISVISIBLE) VALUES( 'AttendanceOverride',1)";
                        eTime_ExecuteNonQuery(field);
                    }

                    // Oracle DDL: ADD takes a parenthesised column list, and VARCHAR2(n) is a
                    // variable-length string of width n. FLOAT(126) is a float with 126 binary
                    // digits of precision, and NUMBER(10,0) holds whole numbers of up to ten
                    // digits.
                    field = "ALTER TABLE EXCELATTENDANCELOGS_REPORT ADD(INDATETIMEFORMAT VARCHAR2(50),OUTDATETIMEFORMAT VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE LEAVETYPES ADD(LEAVEENCASHMENTMAXENCASH FLOAT(126))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE EXCELATTENDANCELOGS_REPORT ADD(FIELD39 VARCHAR2(250),FIELD40 VARCHAR2(250),FIELD41 VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "ALTER TABLE EXCELATTENDANCELOGS_REPORT ADD(FIELD42 VARCHAR2(250),FIELD43 VARCHAR2(250),FIELD44 VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE LEAVETYPES ADD(MINLEAVEAVAILPERINST FLOAT(126),MAXLEAVEAVAILPERINST FLOAT(126),MINGAPBWTWOINST NUMBER(10,0),MAXALLOWINSTYEAR NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE MASTERSETTINGS ADD(APIKEY VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE CATEGORIES ADD(APPLICABLELEAVES VARCHAR2(250),APPLICABLELEAVESFORENCASH VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // In this branch ENDUSERDETAILS and EMPLOYEETRANSFER are created with their
                    // data columns only; no id column or trigger goes with them.
                    field = "CREATE TABLE ENDUSERDETAILS(ENDUSERNAME VARCHAR2(100),ENDUSERCOMPANYNAME VARCHAR2(100),ENDUSEREMAILID VARCHAR2(100),ENDUSERCITY VARCHAR2(100),ENDUSERMOBILENUMBER VARCHAR2(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE EMPLOYEETRANSFER(EMPLOYEEID NUMBER(10,0),COMPANYID NUMBER(10,0),CATEGORYID NUMBER(10,0),DEPARTMENTID NUMBER(10,0),EFFECTIVEFROM DATE,DESIGNATION VARCHAR2(100),LOCATION VARCHAR2(100)) ";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // HOLIDAYGROUPID has no default here; the trigger created next supplies it.
                    field = "CREATE TABLE HOLIDAYGROUPS(HOLIDAYGROUPID NUMBER(10,0)  ,HOLIDAYGROUPCODE VARCHAR2(50),HOLIDAYGROUPNAME VARCHAR2(50),DESCRIPTION VARCHAR2(500))";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    // Before each insert that leaves HOLIDAYGROUPID null, the trigger sets it to
                    // the highest existing id plus one. NVL turns an empty table's null MAX into
                    // 0, so the first row gets 1; with ids 1, 2 and 5, the next row gets 6. A
                    // supplied id is kept as given. CREATE OR REPLACE lets a rerun replace the
                    // trigger instead of raising. The escaped quotes make the names quoted
                    // identifiers, which match the tables because they are written in upper case.
                    field = "CREATE OR REPLACE TRIGGER  \"TGR_HOLIDAYGROUPS\"  BEFORE insert on \"HOLIDAYGROUPS\" for each row  WHEN (new.HOLIDAYGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(HOLIDAYGROUPID),0)+1  FROM HOLIDAYGROUPS) INTO :new.HOLIDAYGROUPID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "CREATE TABLE MULTISHIFTGROUPS(MULTISHIFTGROUPID NUMBER(10,0)  ,MULTISHIFTGROUPSNAME VARCHAR2(50), DESCRIPTION VARCHAR2(500),MULTISHIFTGROUPFNAME VARCHAR2(50),SHIFTIDS VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    // Same MAX-plus-one trigger for MULTISHIFTGROUPID, behaving the same way on an
                    // empty table and on supplied ids.
                    field = "CREATE OR REPLACE TRIGGER  \"TGR_MULTISHIFTGROUPS\"  BEFORE insert on \"MULTISHIFTGROUPS\" for each row  WHEN (new.MULTISHIFTGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(MULTISHIFTGROUPID),0)+1  FROM MULTISHIFTGROUPS) INTO :new.MULTISHIFTGROUPID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // Employees gain MultiShiftGroupId in this branch only; the Access and SQL
                    // Server branches do not add it in this method.
                    field = "ALTER TABLE EMPLOYEES ADD (MultiShiftGroupId NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE EMPLOYEESAUDIT ADD (ISSENDAPPROVEDECLINESMS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    // These columns are named in the DATACOLLECTORSERVICE seed insert below, so
                    // they are added ahead of it.
                    field = "ALTER TABLE DATACOLLECTORSERVICE ADD (SENDSMSISLATEBY NUMBER(10,0),SENDSMSLATELASTRUN DATE,SENDSMSLATEBYSCHEDULEDTIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE DATACOLLECTORSERVICE ADD (SENDMAILALL NUMBER(10,0),SENDMAILALLLASTRUN DATE,SENDMAILALLSCHEDULE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(field);


                    field = "ALTER TABLE PARALLELDATABASEEXPORTDETAILS ADD (ISRFIDNOWITHISSUENOUNIQUE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    field = "ALTER TABLE DEVICELOGS ADD (LATTITUDE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "ALTER TABLE DEVICELOGS ADD (LONGITUDE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "ALTER TABLE DEVICELOGS ADD (LOGRECORDLOCATION VARCHAR2(500))";
                    eTime_ExecuteNonQueryWithTryCatch(field);
                    field = "ALTER TABLE DEVICELOGS ADD (ATTMARKANDROIDIMEINO VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(field);

                    #region  Last 6 Month device logs extracted date
                    // Same seven-month walk as in the other branches, using Oracle's parenthesised
                    // ADD and VARCHAR2.
                    DateTime dtTable = DateTime.Now.AddMonths(-6);
                    DateTime edTime = DateTime.Now;
                    for (; dtTable <= edTime; dtTable = dtTable.AddMonths(1))
                    {
                        string tabName = "DeviceLogs_" + dtTable.ToString("M_yyyy");
                        field = "ALTER TABLE " + tabName + " ADD (LATTITUDE VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTryCatch(field);
                        field = "ALTER TABLE " + tabName + " ADD (LONGITUDE VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTryCatch(field);
                    }
                    #endregion

                    field = "SELECT COUNT(*) FROM VISIBLEINVISIBLEOPESS WHERE SCREENNAME='EMPLEAVEENCASH'";
                    // The check and the insert use the same upper-case spelling, so a rerun finds
                    // the row this branch wrote and adds no second one.
                    count = eTime_ExecuteScalarInt(field);
                    if (count == 0)
                    {
                        field = "INSERT INTO VISIBLEINVISIBLEOPESS(SCREENNAME,ISVISIBLE) VALUES( 'EMPLEAVEENCASH',1)";
                        eTime_ExecuteNonQuery(field);
                    }

                    field = "SELECT COUNT(*) FROM VISIBLEINVISIBLEOPESS WHERE SCREENNAME='COLLEAGUESONLEAVE'";
                    count = eTime_ExecuteScalarInt(field);
                    if (count == 0)
                    {
                        field = "INSERT INTO VISIBLEINVISIBLEOPESS(SCREENNAME,ISVISIBLE) VALUES( 'COLLEAGUESONLEAVE',1)";
                        eTime_ExecuteNonQuery(field);
                    }

                    field = "select count(*) from DataCollectorService";
                    // Oracle folds unquoted identifiers to upper case, so this column list names
                    // the same columns as the mixed-case lists in the other branches. As there,
                    // one default row is seeded only when the table is empty, outside any try
                    // block.
                    count = eTime_ExecuteScalarInt(field);
                    if (count == 0)
                    {
                        field = "INSERT INTO DATACOLLECTORSERVICE(ISEXPORTLOGS, ISCOLLECTDEVICELOGS, DEVICELOGSSCHEDULEDTIME, DEVICELOGSLASTRUN, DEVICELOGSINTERVAL, EXPORTDEVICELOGSPATH, ISFTPUPLOAD, FTPDEVICELOGSPATH, FTPATTENDANCELOGSPATH, ISPROXYENABLE, FTPPROXYSERVER, FTPPROXYPORT, FTPUSERNAME, FILENAMEFORMAT, ISPREFIX, PREFIXTEXT, FILEEXTENSION, FIELDSEPARATOR, CREATEFILELASTDOWNLOAD, CHECKEDDEVICEIDS, ISDOWNLOADONCLOUD, ISCAPTURELOGS, CHECKMISEDLOGSDAYS, SYNCEMPLOYEEBIO, SYNCEMPINTERVAL, SYNCEMPBIOLASTRUN, STARTFROMLASTRUNFORATTLOGS, SENDSMSISFIRSTIN, SENDSMSFIRSTINSCHEDULEDTIME, SENDSMSFORFIRSTINLASTRUN, SENDSMSISLASTOUT, SENDSMSLASTOUTSCHEDULEDTIME, SENDSMSFORLASTOUTLASTRUN, SENDSMSISNOPUNCHES, SENDSMSNOPUNCHSCHEDULEDTIME, SENDSMSFORNOPUNCHLASTRUN, SENDSMSALLINOUT, SENDSMSINTERVAL, SENDSMSFORALLINOUTLASTRUN, SENDMAILLATEEARLY, SENDMAILLATEEARLYSCHTIME, SENDMAILLATEEARLYLASTRUN, SENDMAILABSENT, SENDMAILABSENTSCHTIME, SENDMAILABSENTLASTRUN, ISCLEARAFTERDOWNLOAD, SENDATTENDANCELOGS, SENDATTLOGLASTRUN, SENDATTLOGSCHEDULE, ATTFIELDSEPARATOR, ATTFILENAMEFORMAT, ATTISPREFIX, ATTPREFIXTEXT, ATTFILEEXTENSION, EXPORTATTLOGSPATH, FTPPASSWORD, ISRESETCOMMAND, RESETCOMMANDLASTRUN, RESETCOMMANDSCHEDULETIME, SENDSMSLATELASTRUN, SENDSMSLATEBYSCHEDULEDTIME, SENDSMSISLATEBY) VALUES ( 0, 0, '00:00', '2017-07-01', '180', '', 0, '', '', 0, '', '', '', '', 0, '', '', 'None', 0, '', 0, 0, 3, NULL, NULL, NULL, 0, 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', 0, '00:00', '2017-07-01', 0, '00:00', '2017-07-01', 0, 0, '2017-07-01', '06:00', 'None', '', 0, '', '', '', '', 0, '2017-07-01','00:00' , '2017-07-01', '00:00', 0)";
                        eTime_ExecuteNonQuery(field);
                    }

                }
                // Reached after whichever branch ran, or after none, as long as no exception
                // escaped. With no WHERE clause, every MasterSettings row gets the 8.6 string, so
                // the Equals test at the top fails on any later call and the upgrade is not
                // repeated.
                field = "Update MasterSettings set Version='Pelvalio Smart Office Suite 8.6'";
                eTime_ExecuteNonQuery(field);
                // Keeps the caller's MasterDetail in step with the row just written; only its
                // Version is changed.
                objMasterDetail.Version = "Pelvalio Smart Office Suite 8.6";
                // The closing log line is written only when the upgrade ran; a skipped call leaves
                // just the two opening lines.
                writeErrorLogFile("end Updating Version OfficueSuite85to86");
            }
            // The empty string is returned whether or not the upgrade ran, so the result does not
            // tell the caller which happened.
            return "";
        }
        #endregion
    }
}
