/*
 * Upgrades an employee attendance and leave database from the stored 6.7 version string to 6.8,
 * for MS Access, SQL Server and Oracle back ends. A transaction adds columns and tables, seeds
 * lookup rows, back-fills new columns and ends by writing the new version string and committing.
 * After the commit it adds an index on SQL Server and assigns starting values to every leave type.
 * It then calls TransferLogstoMonthWiseTable and runs a long second pass of small steps for the
 * detected DatabaseType, each with its errors swallowed, and finishes with a pass over leave types
 * whose LastLeaveCreditedOn is still null. The local sqlCmd always holds the last statement run,
 * which the catch handler logs to show where a failure happened.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using ralroNor.ClassObj;
using System.Management;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        /// <summary>
        /// Upgrades a database whose MasterSettings.Version reads exactly "Pelvalio Smart Office
        /// Suite 6.7". It runs a transactional block of core changes, then a second pass of
        /// independent steps for the detected database type, then a final leave-date pass. Any
        /// other stored version leaves the database untouched. The method always returns an empty
        /// string.
        /// </summary>
        private string OfficeSuite67to68(ref MasterDetail objMasterDetail)
        {
            string sqlCmd = string.Empty;
            string majorVersion = string.Empty;

            // The query has no WHERE clause, so the check below relies on whatever single value
            // eTime_ExecuteScalar returns for it. That one value is treated as the version of the
            // whole database.
            sqlCmd = "Select Version from MasterSettings";
            // The scalar is turned into a string so it can be compared with the literal below.
            // From here on sqlCmd is reused for every statement, so after a failure it still names
            // the statement that threw.
            majorVersion = eTime_ExecuteScalar(sqlCmd).ToString();


            // The version is logged before the check. A database skipped because it reports some
            // other version still leaves a record of what it reported.
            writeErrorLogFile("Begin version OfficeSuite67to68 and Current version - " + majorVersion);
            // string.Equals is an ordinal, case-sensitive, whole-string comparison. A stored value
            // with other letter case, extra spaces or another number fails this test. In that case
            // every step below is skipped and the method goes straight to returning the empty
            // string.
            if (majorVersion.Equals("Pelvalio Smart Office Suite 6.7"))
            {

                // The transaction is begun outside the try. If BeginTransaction throws, for
                // example because objOleDbConnection is not open, the exception leaves the method
                // before any change is made. Every statement in the try passes objOleDbTrans, so
                // all of them up to the Commit succeed or are rolled back as one unit.
                OleDbTransaction objOleDbTrans = objOleDbConnection.BeginTransaction();
                try
                {
                    // This is an exact comparison with the text MS Access. Every other
                    // DatabaseType value takes the else branch, including SQL Server and Oracle,
                    // so the else branch's statement text is what those databases receive inside
                    // the transaction.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // Access DDL uses Text(n) for sized text, and one ALTER TABLE may add
                        // several columns. If any one of the three columns already exists, the
                        // whole statement throws, the transaction is abandoned and control passes
                        // to the catch.
                        sqlCmd = "ALTER TABLE Employees Add  UIDNo Text(50),PANNo Text(50),VoterIdNo Text(50)";

                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // YesNo is the Access Boolean type. A newly added column is null on
                        // existing rows, so the Update further down sets it to No for every
                        // MasterSettings row.
                        sqlCmd = "ALTER TABLE MasterSettings Add IsUsePushDataCollectorService YesNo";

                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // AUTOINCREMENT together with Primary key gives an Access counter key. The
                        // inserts that follow therefore supply only the two text columns, and the
                        // database assigns the ids in insert order.
                        sqlCmd = "CREATE TABLE CustomizeStatusCode(CustomizeStatusCodeId  AUTOINCREMENT Not Null Primary key,MainStatusCode Text(50),CustomStatusCode Text(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        // Each seeded row maps a main status code to an identical custom code.
                        // Once the transaction commits, the stored version is no longer the 6.7
                        // string. This seeding therefore runs at most once per successful upgrade.
                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('P','P')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('HP','HP')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('WOP','WOP')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('A','A')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('COFF','COFF')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('RH','RH')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Existing MasterSettings rows get an explicit No in the column just
                        // added, not a null.
                        sqlCmd = "Update MasterSettings set IsUsePushDataCollectorService=No";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Only rows whose SMSPassword equals the first literal are rewritten to
                        // the second literal. Rows holding any other value are left unchanged by
                        // this statement.
                        sqlCmd = "update SMSSettings  set SMSPassword='KrQcDFdU5TM=' where SMSPassword='Pelvalio'";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Three shift columns are added together, and the Update right after gives
                        // every existing shift the same starting values.
                        sqlCmd = "ALTER TABLE Shifts Add IsMarkHalfDayTime YesNo,HalfDayDays text(50),MarkHalfDayTime text(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // In Access, 0 in a YesNo column reads as false. HalfDayDays is stored as
                        // a comma-separated list ending with a trailing comma, and MarkHalfDayTime
                        // as text in HH:mm form. Code that reads these columns must accept exactly
                        // that shape.
                        sqlCmd = "Update Shifts set IsMarkHalfDayTime =0,HalfDayDays='1,2,3,4,5,',MarkHalfDayTime='11:00'";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // LastModifiedDate and ApplicableSession are added in one statement and
                        // back-filled by the next one. After the commit, no existing leave entry
                        // is left with a null LastModifiedDate.
                        sqlCmd = "ALTER TABLE EmployeeLeaveEntries Add LastModifiedDate DateTime,ApplicableSession text(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Access date literals are wrapped in # signs. The timestamp is formatted
                        // only to minutes: at 14:37:52, every existing row gets today's date at
                        // 14:37. ApplicableSession becomes an empty string, not null.
                        sqlCmd = "Update EmployeeLeaveEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // This adds the same pair of columns to EmployeeSpecialEntries, with the
                        // same kind of back-fill as for leave entries.
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add LastModifiedDate DateTime,ApplicableSession text(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeeSpecialEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "ALTER TABLE MultiShiftEmployeeShift Add LastModifiedDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeeSpecialEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);
                        // ToDate is added in its own statement so the Update after it can copy
                        // each row's Shiftdate into it.
                        sqlCmd = "ALTER TABLE MultiShiftEmployeeShift Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // The copy is row by row. On every row that existed before the upgrade,
                        // ToDate and Shiftdate hold the same value.
                        sqlCmd = "Update MultiShiftEmployeeShift set ToDate=Shiftdate";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Two Number columns are added to Devices. The next statement sets them to
                        // 0, so existing devices read 0 rather than null.
                        sqlCmd = "ALTER TABLE Devices Add MasterDeviceId Number,CompanyId Number";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        sqlCmd = "Update Devices set MasterDeviceId=0,CompanyId=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);
                        // Six YesNo flags are added in one statement. If any of them already
                        // exists, the whole ALTER throws and the transaction is abandoned.
                        sqlCmd = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique YesNo, IsEmpCodeUnique YesNo, IsLogDateUnique YesNo, IsLogTimeUnique YesNo, IsLogDateTimeUnique YesNo, IsRFIDUnique YesNo";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        // Every flag is set to No, so export rows created before the upgrade have
                        // a definite false value instead of null.
                        sqlCmd = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=No,IsEmpCodeUnique=No,IsLogDateUnique=No,IsLogTimeUnique=No,IsLogDateTimeUnique=No,IsRFIDUnique=No";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        // Fifteen columns are added to LeaveTypes. This branch gives them no
                        // values inside the transaction. Their starting values come from the
                        // per-leave-type loop that runs after the commit.
                        sqlCmd = "ALTER TABLE LeaveTypes Add AllotOnMonthDay Text(50),AllotmentType Text(50),IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo, AllotFrom Text(50),AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,AvailFrom Text(50),AvailAfterDaysEmployment Number,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom Text(50),GraceDaysForConfirmation Number,GraceDaysEmploymentCompleted Number";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Changing YearlyLimit to double lets it hold fractional values such as
                        // 7.5. CarryForwardLimit gets the same change just below.
                        sqlCmd = "ALTER TABLE LeaveTypes alter column YearlyLimit double";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "ALTER TABLE LeaveTypes alter column CarryForwardLimit double";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        // Every column apart from the counter key is NOT NULL. Any insert into
                        // this table must supply the employee, the leave type, both dates and the
                        // credited amount.
                        sqlCmd = "Create table EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Like the credit history table, this one requires the employee, the leave
                        // type and the AutoAllotedOn date on every row. It starts empty.
                        sqlCmd = "Create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "ALTER TABLE LeaveTypes alter column CarryForwardLimit double";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // IsLeaveCarryForwarded is added here, and the next statement sets it to 0
                        // on every existing balance row.
                        sqlCmd = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded YesNo";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // This Update needs Employees to already have a ShiftGroupId column,
                        // because no statement in this method adds one. Setting it to 0 before
                        // ShiftGroups exists means no existing employee refers to a group.
                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // ShiftIds is an unsized Text column here. The non-Access branch declares
                        // the same column as varchar(250).
                        sqlCmd = "CREATE TABLE ShiftGroups(ShiftGroupId  AUTOINCREMENT Not Null Primary key,ShiftIds Text,ShiftGroupSName Text(50),ShiftGroupFName Text(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // EmployeeHistory and LeaveTypeHistory (just below) are created empty.
                        // Each has a counter key, the id of the record it describes, a text
                        // details column and an UpdatedOn time.
                        sqlCmd = "CREATE TABLE EmployeeHistory(EmployeeHistoryId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,EmployeeDetails Text,UpdatedOn DateTime)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "CREATE TABLE LeaveTypeHistory(LeaveTypeHistoryId  AUTOINCREMENT Not Null Primary key,LeaveTypeId Number,LeaveTypeDetails Text,UpdatedOn DateTime)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // LeaveAllotmentByCategoryId has no primary key. Only CategoryId is
                        // declared Not Null, so several rows may share a category and leave type.
                        sqlCmd = "CREATE TABLE LeaveAllotmentByCategoryId(CategoryId Number Not Null,LeaveTypeId Number,IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo,AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,YearlyLimit Number)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // LeaveApplicationStatus is derived from the existing IsApproved flag by
                        // the two Updates that follow.
                        sqlCmd = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Rows with IsApproved 0 become Applied, and rows with 1 become Approved.
                        // A row whose IsApproved is null matches neither condition and keeps a
                        // null status.
                        sqlCmd = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // The same derivation is used for EmployeeSpecialEntries:
                        // ODApplicationStatus is Applied for IsApproved 0, Approved for 1, and
                        // stays null otherwise.
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // EmploymentStatus is a one-column lookup with no key. This branch seeds
                        // it with exactly two values, Working and Resigned.
                        sqlCmd = "CREATE TABLE EmploymentStatus(Status Text(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert Into EmploymentStatus(Status) values('Working')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert Into EmploymentStatus(Status) values('Resigned')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // In this branch IsRFIDNoWithIssueNoUnique is added as a Number column,
                        // while the sibling flags above are YesNo. No value is written to it
                        // inside the transaction.
                        sqlCmd = "ALTER TABLE ParallelDatabaseExportDetails ADD IsRFIDNoWithIssueNoUnique Number";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);
                    }
                    else
                    {
                        // The non-Access branch uses varchar and int where Access uses Text and
                        // YesNo. It makes the same kinds of additions and seedings in a slightly
                        // different order. It ends with an AttendanceLogs de-duplication step that
                        // the Access branch does not have.
                        sqlCmd = "ALTER TABLE Employees Add  UIDNo varchar(50),PANNo varchar(50),VoterIdNo varchar(50)";

                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Boolean-like settings in this branch are int columns that hold 0 or 1.
                        sqlCmd = "ALTER TABLE MasterSettings Add IsUsePushDataCollectorService int";

                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // identity(1,1) numbers rows from 1 upward in steps of 1. The named
                        // primary key constraint is declared in the same statement, and the dbo.
                        // prefix places the table in the dbo schema.
                        sqlCmd = @"CREATE TABLE dbo.CustomizeStatusCode(CustomizeStatusCodeId  Int identity(1,1),MainStatusCode varchar(50),CustomStatusCode varchar(50),CONSTRAINT CustomizeStatusCode_PK PRIMARY KEY (CustomizeStatusCodeId))";

                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // ShiftGroups is created here, before the status-code inserts, while the
                        // Access branch creates it near the end. None of the neighbouring
                        // statements read this table, so its position inside the transaction does
                        // not change the outcome.
                        sqlCmd = @"CREATE TABLE dbo.ShiftGroups(ShiftGroupId Int identity(1,1),ShiftIds varchar(250),ShiftGroupSName varchar(50),ShiftGroupFName varchar(50),CONSTRAINT ShiftGroups_PK PRIMARY KEY (ShiftGroupID))";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('P','P')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('HP','HP')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('WOP','WOP')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('A','A')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('COFF','COFF')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('RH','RH')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // 0 is the int counterpart of the No written in the Access branch.
                        sqlCmd = "Update MasterSettings set IsUsePushDataCollectorService=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "update SMSSettings  set SMSPassword='KrQcDFdU5TM=' where SMSPassword='Pelvalio'";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        // The same three shift columns as in Access, declared as int and varchar,
                        // are back-filled with the same values on the next statement.
                        sqlCmd = "ALTER TABLE Shifts Add IsMarkHalfDayTime int,HalfDayDays varchar(50),MarkHalfDayTime varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // The same starting values as in the Access branch: 0, the trailing-comma
                        // day list and the HH:mm text.
                        sqlCmd = "Update Shifts set IsMarkHalfDayTime =0,HalfDayDays='1,2,3,4,5,',MarkHalfDayTime='11:00'";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "ALTER TABLE EmployeeLeaveEntries Add LastModifiedDate DateTime,ApplicableSession varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Here the timestamp is sent as a quoted yyyy-MM-dd HH:mm string, not as
                        // an Access # literal. Seconds are dropped just as in the Access branch,
                        // and ApplicableSession becomes an empty string.
                        sqlCmd = "Update EmployeeLeaveEntries set LastModifiedDate='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "',ApplicableSession=''";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add LastModifiedDate DateTime,ApplicableSession varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // EmployeeSpecialEntries gets the same minute-precision timestamp and
                        // empty ApplicableSession as the leave entries above.
                        sqlCmd = "Update EmployeeSpecialEntries set LastModifiedDate='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "',ApplicableSession=''";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // This branch adds only ToDate to MultiShiftEmployeeShift, then copies
                        // Shiftdate into it, so each existing row's ToDate equals its Shiftdate.
                        sqlCmd = "ALTER TABLE MultiShiftEmployeeShift Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update MultiShiftEmployeeShift set ToDate=Shiftdate";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // MasterDeviceId and CompanyId are int here and set to 0 on every existing
                        // device by the next statement.
                        sqlCmd = "ALTER TABLE Devices Add MasterDeviceId int,CompanyId int";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        sqlCmd = "Update Devices set MasterDeviceId=0,CompanyId=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);
                        // The six export flags are int columns in this branch, all set to 0 on the
                        // following statement.
                        sqlCmd = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique int, IsEmpCodeUnique int, IsLogDateUnique int, IsLogTimeUnique int, IsLogDateTimeUnique int, IsRFIDUnique int";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        sqlCmd = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=0,IsEmpCodeUnique=0,IsLogDateUnique=0,IsLogTimeUnique=0,IsLogDateTimeUnique=0,IsRFIDUnique=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        // These are the same fifteen LeaveTypes columns as the Access branch,
                        // declared with varchar, int, float and DateTime.
                        sqlCmd = "ALTER TABLE LeaveTypes Add AllotOnMonthDay varchar(50),AllotmentType varchar(50),IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int, AllotFrom varchar(50),AllotAfterDaysEmployment int,IncreaseLeaveBy float,EmploymentCompleted int,AvailFrom varchar(50),AvailAfterDaysEmployment int,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom varchar(50),GraceDaysForConfirmation int,GraceDaysEmploymentCompleted int";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // Unlike the Access branch, every LeaveTypes row gets starting values
                        // inside the transaction: allotment on day 1, Yearly type, zero counters
                        // and both From columns set to JoiningDate. LastLeaveCreditedOn is built
                        // from the current year. The per-leave-type loop after the commit writes
                        // these columns again, row by row.
                        sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + System.DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom='2015-01-01',GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // In SQL Server, float without a size is double precision. YearlyLimit and
                        // CarryForwardLimit (next statement) can then hold fractional limits.
                        sqlCmd = "ALTER TABLE LeaveTypes alter column YearlyLimit float";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "ALTER TABLE LeaveTypes alter column CarryForwardLimit float";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        // The credit history table uses an identity key with no primary key
                        // constraint declared. All other columns are NOT NULL.
                        sqlCmd = "Create table dbo.EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited float not null)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // This is created empty, with employee, leave type and AutoAllotedOn
                        // required on every row.
                        sqlCmd = "Create table dbo.EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // IsLeaveCarryForwarded is added as int and set to 0 on every balance row
                        // by the next statement.
                        sqlCmd = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded int";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // As in the Access branch, this needs an existing Employees.ShiftGroupId
                        // column and clears it to 0 for every employee.
                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // varchar(1000) limits the details text to 1000 characters here, while
                        // Access uses an unsized Text column. LeaveTypeHistory below has the same
                        // limit.
                        sqlCmd = "CREATE TABLE dbo.EmployeeHistory(EmployeeHistoryId int  identity(1,1),EmployeeId int,EmployeeDetails varchar(1000),UpdatedOn DateTime)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "CREATE TABLE dbo.LeaveTypeHistory(LeaveTypeHistoryId int  identity(1,1),LeaveTypeId int,LeaveTypeDetails varchar(1000),UpdatedOn DateTime)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // LeaveAllotmentByCategoryId has no key and no NOT NULL column in this
                        // branch.
                        sqlCmd = "CREATE TABLE dbo.LeaveAllotmentByCategoryId(CategoryId int,LeaveTypeId int,IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int,AllotAfterDaysEmployment int,IncreaseLeaveBy Float,EmploymentCompleted int,YearlyLimit int)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // As in Access, LeaveApplicationStatus is derived from IsApproved by the
                        // two following Updates. Rows where IsApproved is neither 0 nor 1 keep
                        // null.
                        sqlCmd = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // ODApplicationStatus is derived from IsApproved in the same way for
                        // EmployeeSpecialEntries.
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // EmploymentStatus is created here and seeded a few statements later. The
                        // column addition in between does not touch it, so the order has no effect
                        // on the rows inserted.
                        sqlCmd = "CREATE TABLE dbo.EmploymentStatus(Status varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);


                        sqlCmd = "ALTER TABLE ParallelDatabaseExportDetails ADD IsRFIDNoWithIssueNoUnique int";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // This seeds the same two employment statuses as the Access branch.
                        sqlCmd = "Insert Into EmploymentStatus(Status) values('Working')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        sqlCmd = "Insert Into EmploymentStatus(Status) values('Resigned')";
                        eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        // For each EmployeeId and AttendanceDate pair, the subquery keeps the row
                        // with the largest AttendanceLogId, and every other row of that pair is
                        // counted. Example: three logs for one employee on one date with ids 10,
                        // 14 and 21 give MAX 21, so ids 10 and 14 are counted and the total is 2.
                        sqlCmd = "SELECT count(*) FROM AttendanceLogs WHERE AttendanceLogId NOT IN (SELECT MAX(AttendanceLogId) FROM AttendanceLogs GROUP BY EmployeeId,AttendanceDate)";

                        // The count is read through the open transaction, so it sees the table as
                        // changed by the earlier statements. Convert.ToInt64 turns the returned
                        // count into a long.
                        long iTotalcount = Convert.ToInt64(eTime_ExecuteScalarWithTransaction(sqlCmd, objOleDbTrans));

                        // The DELETE is issued only when there is at least one surplus row.
                        if (iTotalcount > 0)
                        {

                            // This uses the same condition as the count: for each employee and
                            // date, only the highest AttendanceLogId row survives. Afterwards
                            // every EmployeeId and AttendanceDate pair is unique, which the unique
                            // index created after the commit depends on.
                            sqlCmd = "DELETE  FROM AttendanceLogs WHERE AttendanceLogId NOT IN (SELECT MAX(AttendanceLogId) FROM AttendanceLogs GROUP BY EmployeeId,AttendanceDate)";

                            eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                        }

                    }




                    // The version is advanced as the last statement inside the transaction. It
                    // becomes the 6.8 string only together with all the changes above. If any
                    // earlier statement throws, control jumps to the catch before this line runs.
                    sqlCmd = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.8'";

                    eTime_ExecuteNonQueryWithTransaction(sqlCmd, objOleDbTrans);

                    // The caller's MasterDetail is passed by ref and gets the new version string,
                    // so the caller sees the upgrade without reading MasterSettings again.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.8";

                    // Everything after Commit runs outside the transaction through
                    // eTime_ExecuteNonQuery. Those statements are not undone if a later one fails.
                    objOleDbTrans.Commit();

                    // ----------Add index

                    if (DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        // This is SQL Server only: a unique index on AttendanceDate plus
                        // EmployeeId. It can be built because the committed DELETE left one row
                        // per pair. With IGNORE_DUP_KEY = ON, a later insert that repeats an
                        // existing pair has that row dropped with a warning instead of failing the
                        // whole insert.
                        sqlCmd = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId ON AttendanceLogs ( AttendanceDate ASC,EmployeeId ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }

                    // Every leave type is loaded and given starting allocation values one by one.
                    // Which dates it gets depends on whether it already has balance rows for the
                    // current year.
                    sqlCmd = "Select * from LeaveTypes";

                    DataTable dt = new DataTable();

                    eTime_FillDataTable(sqlCmd, "", dt);

                    foreach (DataRow dr in dt.Rows)
                    {
                        // The id is read from the row just loaded and concatenated as text into
                        // the count and update statements below.
                        string strLeaveTypeId = dr["LeaveTypeId"].ToString();

                        // This counts balance rows for this leave type in the current calendar
                        // year, taken from DateTime.Now on the machine running the upgrade.
                        sqlCmd = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + strLeaveTypeId + " and LeaveYear=" + DateTime.Now.Year;

                        // The count is converted to Int16, whose range ends at 32767. Only whether
                        // it is above zero matters below.
                        Int16 iCount = Convert.ToInt16(eTime_ExecuteScalar(sqlCmd));
                        // Example: with current year Y, a leave type with 12 balance rows in Y
                        // takes this branch and gets both dates set to January 1 of Y. A leave
                        // type with 0 rows takes the else branch and gets January 1 of Y - 1.
                        if (iCount > 0)
                        {
                            // This writes the default allotment settings and dates the last credit
                            // and the effective-from value to the start of the current year. The
                            // WHERE limits the change to this one leave type.
                            sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                            eTime_ExecuteNonQuery(sqlCmd);
                        }
                        else
                        {
                            // The defaults are the same, but both dates are one year earlier, for
                            // a leave type with no balance rows in the current year.
                            sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                            eTime_ExecuteNonQuery(sqlCmd);
                        }
                    }


                }
                catch (Exception ex)
                {
                    // The exception is logged and rolled back but not rethrown. The method
                    // carries on to the log transfer and the per-database steps below.
                    writeErrorLogFile("OfficeSuite67to68 failed at [" + sqlCmd + "] - " + ex.ToString());
                    // If the failure happened before Commit, MasterSettings still holds the 6.7
                    // string afterwards. The check at the top then passes again on a later call,
                    // and the transaction is attempted again.
                    objOleDbTrans.Rollback();

                }


                // This is called once after the transactional block, whether it committed or
                // rolled back, and before any per-database steps below. Its result is not checked
                // here.
                TransferLogstoMonthWiseTable();


                // Second pass. Each step sits in its own try with an empty catch. A step that
                // throws, for example because its column or table already exists from the
                // transaction above, is skipped silently and the next step still runs. Inside one
                // try, an ALTER that throws also skips the Updates after it.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {

                    try
                    {

                        // ODAppliedBeforeDays is added, and the next statement sets every
                        // MasterSettings row to 365. If the column already exists, the ALTER
                        // throws and the value is not reset.
                        sqlCmd = "ALTER TABLE MasterSettings Add ODAppliedBeforeDays Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings set ODAppliedBeforeDays=365";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception Ex)
                    {
                    }


                    try
                    {

                        // DownloadedLogCount is added and starts at 0 for every device.
                        sqlCmd = "ALTER TABLE Devices Add DownloadedLogCount Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Devices set DownloadedLogCount=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        // EmployeesAudit is created empty with a wide set of employee columns,
                        // plus MultiShiftGroupId, LastUpdatedOn and EffectiveFrom. Here EmployeeId
                        // is not declared NOT NULL, unlike in the SQL Server and Oracle versions.
                        sqlCmd = "CREATE TABLE EmployeesAudit(EmployeeId int,EmployeeName Text(50) NOT NULL,\tEmployeeCode Text(50) NOT NULL,\tStringCode Text(50) NULL,\tNumericCode Number NULL,\tGender Text(255) NOT NULL,\tCompanyId Number NOT NULL,\tDepartmentId Number NOT NULL,\tDesignation Text(255) NULL,\tCategoryId Number NOT NULL,\tDOJ datetime NULL,\tDOR datetime NULL,\tDOC datetime NULL,\tEmployeeCodeInDevice Text(50) NOT NULL,\tEmployeeRFIDNumber Text(255) NULL,\tEmployementType Text(255) NOT NULL,\tStatus Text(255) NOT NULL,\tEmployeeDevicePassword Text(50) NULL,\tEmployeeDeviceGroup Text(50) NULL,\tFatherName Text(255) NULL,\tMotherName Text(255) NULL,\tResidentialAddress Text(255) NULL,\tPermanentAddress Text(255) NULL,\tContactNo Text(255) NULL,\tEmail Text(255) NULL,\tDOB datetime NULL,\tPlaceOfBirth Text(255) NULL,\tNomenee1 Text(255) NULL,\tNomenee2 Text(255) NULL,\tRemarks ntext NULL,\tRecordStatus Number NULL,\tC1 Text(255) NULL,\tC2 Text(255) NULL,\tC3 Text(255) NULL,\tC4 Text(255) NULL,\tC5 Text(255) NULL,\tC6 Text(255) NULL,\tC7 Text(255) NULL,\tLocation Text(255) NULL,\tBLOODGROUP Text(255) NULL,\tWorkPlace Text(255) NULL,\tExtensionNo Text(255) NULL,\tLoginName Text(255) NULL,\tLoginPassword Text(255) NULL,\tGrade Text(255) NULL,\tTeam Text(255) NULL,\tIsRecieveNotification Number NULL,\tHolidayGroup Number NULL,\tShiftGroupId Number NULL,\tLastModifiedBy Text(50) NULL,\tShiftRotationMasterId Number NULL,\tReportTo Text(100) NULL,\tShiftType Text(50) NULL,\tOfficialPhone Text(50) NULL,\tOfficialMobile Text(50) NULL,\tPersonaleMailID Text(50) NULL,\tUIDNo Text(50) NULL,\tPANNo Text(50) NULL,\tVoterIdNo Text(50) NULL,MultiShiftGroupId Number Null,LastUpdatedOn DateTime Null,EffectiveFrom DateTime Null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        // This repeats the LeaveTypes column additions from the transaction. If
                        // the columns already exist, this ALTER throws and the loop inside the
                        // same try is skipped too. Leave types still without a LastLeaveCreditedOn
                        // are then covered by the final pass at the end of the method.
                        sqlCmd = "ALTER TABLE LeaveTypes Add AllotOnMonthDay Text(50),AllotmentType Text(50),IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo, AllotFrom Text(50),AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,AvailFrom Text(50),AvailAfterDaysEmployment Number,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom Text(50),GraceDaysForConfirmation Number,GraceDaysEmploymentCompleted Number";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Select * from LeaveTypes";

                        DataTable dt = new DataTable();

                        eTime_FillDataTable(sqlCmd, "", dt);

                        // This applies the same current-year versus previous-year rule as the loop
                        // after the commit, but only after the ALTER above has succeeded.
                        foreach (DataRow dr in dt.Rows)
                        {
                            string strLeaveTypeId = dr["LeaveTypeId"].ToString();

                            sqlCmd = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + strLeaveTypeId + " and LeaveYear=" + DateTime.Now.Year;

                            Int16 iCount = Convert.ToInt16(eTime_ExecuteScalar(sqlCmd));
                            if (iCount > 0)
                            {
                                sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                                eTime_ExecuteNonQuery(sqlCmd);
                            }
                            else
                            {
                                sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                                eTime_ExecuteNonQuery(sqlCmd);
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // AppliedDate, ApprovedDeclinedDate and ManagerRemarks are added to both
                        // entry tables without any back-fill, so existing rows keep nulls. If this
                        // first ALTER throws, EmployeeLeaveEntries is not changed by this block.
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add  AppliedDate DateTime,ApprovedDeclinedDate DateTime,ManagerRemarks Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "ALTER TABLE EmployeeLeaveEntries Add  AppliedDate DateTime,ApprovedDeclinedDate DateTime,ManagerRemarks Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception ex)
                    {
                    }



                    try
                    {
                        // IsLockAttendance is a Number column here, set to 0 on every
                        // MasterSettings row.
                        sqlCmd = "ALTER TABLE MasterSettings Add  IsLockAttendance Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings  set IsLockAttendance=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }



                    try
                    {
                        // AttendanceLockOn starts at 1. The last statement of the method also
                        // turns any remaining 0 into 1.
                        sqlCmd = "ALTER TABLE MasterSettings Add  AttendanceLockOn Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings  set AttendanceLockOn=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // IsContiLateByWithEarlyBy is added to Categories and set to 0 for every
                        // category.
                        sqlCmd = "ALTER TABLE Categories Add  IsContiLateByWithEarlyBy Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Categories set  IsContiLateByWithEarlyBy = 0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // Four columns are added to AttendanceLogs at once. The three adjustment
                        // columns are set to 0, while ApplicableSession stays null on existing
                        // logs.
                        sqlCmd = "ALTER TABLE AttendanceLogs Add ApplicableSession Text(50),LateByAdjustment Number,EarlyByAdjustment Number,LateComEarlygoingAdjustment Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update AttendanceLogs set LateByAdjustment=0,EarlyByAdjustment=0,LateComEarlygoingAdjustment=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // QuarterDayLeaveDuration is added on its own with no value. The next
                        // block sets it together with DEFAULTGROUPBYREPORTS.
                        sqlCmd = "ALTER TABLE MasterSettings Add  QuarterDayLeaveDuration Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }
                    try
                    {
                        // If DEFAULTGROUPBYREPORTS already exists, this ALTER throws and neither
                        // value is written, even when the previous block has just added
                        // QuarterDayLeaveDuration. Otherwise QuarterDayLeaveDuration becomes 120
                        // and DEFAULTGROUPBYREPORTS becomes the text Department Wise.
                        sqlCmd = "ALTER TABLE MasterSettings Add DEFAULTGROUPBYREPORTS Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings  set QuarterDayLeaveDuration=120,DEFAULTGROUPBYREPORTS='Department Wise'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // IsRFIDNoWithIssueNoUnique is set to 0 only when this ALTER succeeds in
                        // the same try.
                        sqlCmd = "ALTER TABLE ParallelDatabaseExportDetails ADD IsRFIDNoWithIssueNoUnique Number";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update ParallelDatabaseExportDetails set IsRFIDNoWithIssueNoUnique=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // CREATE TABLE throws if ShiftGroups already exists. The ShiftGroupId
                        // reset in the same try then does not run.
                        sqlCmd = "CREATE TABLE ShiftGroups(ShiftGroupId  AUTOINCREMENT Not Null Primary key,ShiftIds Text,ShiftGroupSName Text(50),ShiftGroupFName Text(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // OutDoorType is added to EmployeeSpecialEntries, and every existing entry
                        // gets the text Official.
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add OutDoorType text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update EmployeeSpecialEntries set OutDoorType='Official'";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // These are the same columns the transaction adds. This block has an
                        // effect only where the transaction did not add them; otherwise the ALTER
                        // throws before the back-fill.
                        sqlCmd = "ALTER TABLE EmployeeLeaveEntries Add LastModifiedDate DateTime,ApplicableSession text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update EmployeeLeaveEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This is the EmployeeSpecialEntries counterpart of the block above, with
                        // the same minute-precision timestamp and empty ApplicableSession.
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add LastModifiedDate DateTime,ApplicableSession text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update EmployeeSpecialEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This creates LeaveAllotmentByCategoryId with the same definition the
                        // transaction uses. It takes effect only if that table does not exist yet.
                        sqlCmd = "CREATE TABLE LeaveAllotmentByCategoryId(CategoryId Number Not Null,LeaveTypeId Number,IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo,AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,YearlyLimit Number)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This creates the credit history table only when it is missing. It is
                        // declared with CreditedCycle already present.
                        sqlCmd = "Create table EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This adds a nullable CreditedCycle to an EmployeeLeaveCreditHistory
                        // table that lacks it. Where either CREATE statement above made the table,
                        // the column already exists, this ALTER throws and the block does nothing
                        // further.
                        sqlCmd = "ALTER TABLE EmployeeLeaveCreditHistory Add CreditedCycle DateTime null";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }


                    try
                    {
                        // This creates EmpAutoLeaveAllotHistory only when it does not exist yet.
                        sqlCmd = "Create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // Three statements share one try. If IsLeaveCarryForwarded already exists,
                        // neither the balance reset nor the ShiftGroupId reset runs from this
                        // block.
                        sqlCmd = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded Number";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This creates EmployeeHistory only when it is missing. LeaveTypeHistory
                        // below follows the same pattern.
                        sqlCmd = "CREATE TABLE EmployeeHistory(EmployeeHistoryId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,EmployeeDetails Text,UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "CREATE TABLE LeaveTypeHistory(LeaveTypeHistoryId  AUTOINCREMENT Not Null Primary key,LeaveTypeId Number,LeaveTypeDetails Text,UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }


                    try
                    {
                        // This adds LeaveApplicationStatus and derives it from IsApproved as the
                        // transaction does, but only when the column did not exist before.
                        sqlCmd = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This is the EmployeeSpecialEntries counterpart, deriving
                        // ODApplicationStatus from IsApproved when the column is new.
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // The two status rows are inserted only if CREATE TABLE succeeds in the
                        // same try, so an existing EmploymentStatus table does not get duplicate
                        // rows from this block.
                        sqlCmd = "CREATE TABLE EmploymentStatus(Status Text(50))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Insert Into EmploymentStatus(Status) values('Working')";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Insert Into EmploymentStatus(Status) values('Resigned')";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This adds the three identifier columns to Employees only where they are
                        // missing.
                        sqlCmd = "ALTER TABLE Employees Add  UIDNo Text(50),PANNo Text(50),VoterIdNo Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // ShiftGroups creation and the ShiftGroupId reset appear a second time in
                        // this pass. Once the table exists, this block throws at CREATE TABLE and
                        // does nothing.
                        sqlCmd = "CREATE TABLE ShiftGroups(ShiftGroupId  AUTOINCREMENT Not Null Primary key,ShiftIds Text,ShiftGroupSName Text(50),ShiftGroupFName Text(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // Both LeaveTypes limits are converted to double in one try. If the first
                        // ALTER throws, CarryForwardLimit is not changed here.
                        sqlCmd = "ALTER TABLE LeaveTypes alter column YearlyLimit double";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "ALTER TABLE LeaveTypes alter column CarryForwardLimit double";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // Four statements share one try. If the ParallelDatabaseExportDetails
                        // ALTER throws, the Devices columns are not attempted by this block.
                        sqlCmd = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique YesNo, IsEmpCodeUnique YesNo, IsLogDateUnique YesNo, IsLogTimeUnique YesNo, IsLogDateTimeUnique YesNo, IsRFIDUnique YesNo";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=No,IsEmpCodeUnique=No,IsLogDateUnique=No,IsLogTimeUnique=No,IsLogDateTimeUnique=No,IsRFIDUnique=No";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "ALTER TABLE Devices Add MasterDeviceId Number,CompanyId Number";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update Devices set MasterDeviceId=0,CompanyId=0";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // IsDeductBreakDuInOTWOHP is added to Categories and set to 0 for every
                        // category.
                        sqlCmd = "ALTER TABLE Categories Add IsDeductBreakDuInOTWOHP Number";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update Categories set IsDeductBreakDuInOTWOHP=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // IsFlexiShiftEndNextDay starts at 0 and FlexiShiftNextDayEndTime as the
                        // text 00:00 on every shift.
                        sqlCmd = "ALTER TABLE Shifts Add IsFlexiShiftEndNextDay Number,FlexiShiftNextDayEndTime Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update Shifts set IsFlexiShiftEndNextDay=0,FlexiShiftNextDayEndTime='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // Every existing shift gets IsPartialDay2Applicable 0, PartialDay2 as the
                        // text Saturday, and HalfDay2Days as the same trailing-comma list used for
                        // HalfDayDays.
                        sqlCmd = "ALTER TABLE Shifts Add IsPartialDay2Applicable Number,PartialDay2 Text(50),HalfDay2Days Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update Shifts set IsPartialDay2Applicable =0,PartialDay2 ='Saturday',HalfDay2Days ='1,2,3,4,5,'";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // Field35 to Field37 each get three $-separated parts: True, a name
                        // matching one of the identifier columns added to Employees, and a spaced
                        // label. Field38 is set to an empty string.
                        sqlCmd = "ALTER TABLE ExcelAttendanceLogs_Report Add Field35 Text(50),Field36 Text(50),Field37 Text(50),Field38 Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No',Field36='True$PANNo$PAN No',Field37='True$VoterIdNo$Voter IdNo',Field38=''";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // Field34 is added and filled in its own try, so it is handled whether or
                        // not the Field35 to Field38 block succeeded.
                        sqlCmd = "ALTER TABLE ExcelAttendanceLogs_Report Add Field34 Text(50)";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    try
                    {

                        // This SQL Server pass follows the Access pass with int and varchar types.
                        // Both conditions are exact string comparisons, so only the exact text SQL
                        // Server reaches it.
                        sqlCmd = "ALTER TABLE MasterSettings Add ODAppliedBeforeDays int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings set ODAppliedBeforeDays=365";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception Ex)
                    {
                    }


                    try
                    {

                        // DownloadedLogCount is an int here and starts at 0 for every device.
                        sqlCmd = "ALTER TABLE Devices Add DownloadedLogCount int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Devices set DownloadedLogCount=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // Here EmployeeId is NOT NULL and text columns are nvarchar. Otherwise the
                        // column list matches the Access version, including MultiShiftGroupId,
                        // LastUpdatedOn and EffectiveFrom.
                        sqlCmd = "CREATE TABLE dbo.EmployeesAudit(EmployeeId int  NOT NULL,\tEmployeeName nvarchar(50) NOT NULL,\tEmployeeCode nvarchar(50) NOT NULL,\tStringCode nvarchar(50) NULL,\tNumericCode int NULL,\tGender nvarchar(255) NOT NULL,\tCompanyId int NOT NULL,\tDepartmentId int NOT NULL,\tDesignation nvarchar(255) NULL,\tCategoryId int NOT NULL,\tDOJ datetime NULL,\tDOR datetime NULL,\tDOC datetime NULL,\tEmployeeCodeInDevice nvarchar(50) NOT NULL,\tEmployeeRFIDNumber nvarchar(255) NULL,\tEmployementType nvarchar(255) NOT NULL,\tStatus nvarchar(255) NOT NULL,\tEmployeeDevicePassword nvarchar(50) NULL,\tEmployeeDeviceGroup nvarchar(50) NULL,\tFatherName nvarchar(255) NULL,\tMotherName nvarchar(255) NULL,\tResidentialAddress nvarchar(255) NULL,\tPermanentAddress nvarchar(255) NULL,\tContactNo nvarchar(255) NULL,\tEmail nvarchar(255) NULL,\tDOB datetime NULL,\tPlaceOfBirth nvarchar(255) NULL,\tNomenee1 nvarchar(255) NULL,\tNomenee2 nvarchar(255) NULL,\tRemarks ntext NULL,\tRecordStatus int NULL,\tC1 nvarchar(255) NULL,\tC2 nvarchar(255) NULL,\tC3 nvarchar(255) NULL,\tC4 nvarchar(255) NULL,\tC5 nvarchar(255) NULL,\tC6 nvarchar(255) NULL,\tC7 nvarchar(255) NULL,\tLocation nvarchar(255) NULL,\tBLOODGROUP nvarchar(255) NULL,\tWorkPlace nvarchar(255) NULL,\tExtensionNo nvarchar(255) NULL,\tLoginName nvarchar(255) NULL,\tLoginPassword nvarchar(255) NULL,\tGrade nvarchar(255) NULL,\tTeam nvarchar(255) NULL,\tIsRecieveNotification int NULL,\tHolidayGroup int NULL,\tShiftGroupId int NULL,\tLastModifiedBy nvarchar(50) NULL,\tShiftRotationMasterId int NULL,\tReportTo varchar(500) NULL,\tShiftType varchar(50) NULL,\tOfficialPhone varchar(50) NULL,\tOfficialMobile varchar(50) NULL,\tPersonaleMailID varchar(50) NULL,\tUIDNo varchar(50) NULL,\tPANNo varchar(50) NULL,\tVoterIdNo varchar(50) NULL,MultiShiftGroupId int Null,LastUpdatedOn DateTime Null,EffectiveFrom DateTime Null)\t";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // IsBiometricAttendance and WEBURL are added only by the SQL Server and
                        // Oracle passes. Every MasterSettings row then gets IsBiometricAttendance
                        // 1 and a fixed URL text.
                        sqlCmd = "ALTER TABLE MasterSettings Add IsBiometricAttendance int,WEBURL varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update MasterSettings set IsBiometricAttendance=1,WEBURL='http://localhost:81'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // ManagerRemarks is varchar(200) here, against Text(50) in the Access
                        // pass. No back-fill is done for any of the three columns.
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add  AppliedDate DateTime,ApprovedDeclinedDate DateTime,ManagerRemarks varchar(200)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "ALTER TABLE EmployeeLeaveEntries Add  AppliedDate DateTime,ApprovedDeclinedDate DateTime,ManagerRemarks varchar(200)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }



                    try
                    {
                        // IsLockAttendance is an int, set to 0 on every MasterSettings row when
                        // the column is new.
                        sqlCmd = "ALTER TABLE MasterSettings Add  IsLockAttendance int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings  set IsLockAttendance=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }



                    try
                    {
                        // AttendanceLockOn starts at 1 when the column is added.
                        sqlCmd = "ALTER TABLE MasterSettings Add  AttendanceLockOn int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings  set AttendanceLockOn=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // IsContiLateByWithEarlyBy is added as an int and set to 0 for every
                        // category.
                        sqlCmd = "ALTER TABLE Categories Add  IsContiLateByWithEarlyBy int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Categories set  IsContiLateByWithEarlyBy = 0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // The SQL Server pass splits the AttendanceLogs changes in two. This block
                        // adds three columns, and the next one adds LateComEarlygoingAdjustment on
                        // its own. That column is still added and zeroed when this ALTER throws
                        // because the first three already exist.
                        sqlCmd = "ALTER TABLE AttendanceLogs Add ApplicableSession varchar(50),LateByAdjustment int,EarlyByAdjustment int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update AttendanceLogs set LateByAdjustment=0,EarlyByAdjustment=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // LateComEarlygoingAdjustment is zeroed only when its own ALTER succeeds.
                        sqlCmd = "ALTER TABLE AttendanceLogs Add LateComEarlygoingAdjustment int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update AttendanceLogs set LateComEarlygoingAdjustment=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // Both MasterSettings columns are in one ALTER. If either already exists,
                        // neither is added and neither value is set.
                        sqlCmd = "ALTER TABLE MasterSettings Add  QuarterDayLeaveDuration int,DEFAULTGROUPBYREPORTS varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings  set QuarterDayLeaveDuration=120,DEFAULTGROUPBYREPORTS='Department Wise'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "ALTER TABLE LeaveTypes Add AllotOnMonthDay Text(50),AllotmentType Text(50),IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo, AllotFrom Text(50),AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,AvailFrom Text(50),AvailAfterDaysEmployment Number,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom Text(50),GraceDaysForConfirmation Number,GraceDaysEmploymentCompleted Number";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Select * from LeaveTypes";

                        DataTable dt = new DataTable();

                        eTime_FillDataTable(sqlCmd, "", dt);

                        foreach (DataRow dr in dt.Rows)
                        {
                            string strLeaveTypeId = dr["LeaveTypeId"].ToString();

                            sqlCmd = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + strLeaveTypeId + " and LeaveYear=" + DateTime.Now.Year;

                            Int16 iCount = Convert.ToInt16(eTime_ExecuteScalar(sqlCmd));
                            if (iCount > 0)
                            {
                                sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                                eTime_ExecuteNonQuery(sqlCmd);
                            }
                            else
                            {
                                sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                                eTime_ExecuteNonQuery(sqlCmd);
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // IsRFIDNoWithIssueNoUnique is set to 0 only if this ALTER succeeds.
                        sqlCmd = "ALTER TABLE ParallelDatabaseExportDetails ADD IsRFIDNoWithIssueNoUnique int";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update ParallelDatabaseExportDetails set IsRFIDNoWithIssueNoUnique=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // OutDoorType is added as varchar(50), and every existing entry is
                        // labelled Official.
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add OutDoorType varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update EmployeeSpecialEntries set OutDoorType='Official'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // Here ShiftIds is varchar(50), while the transaction's statement uses
                        // varchar(250). Whichever statement runs first on a database decides the
                        // size, because the later one throws at CREATE TABLE.
                        sqlCmd = "CREATE TABLE dbo.ShiftGroups(ShiftGroupId Int identity(1,1),ShiftIds varchar(50),ShiftGroupSName varchar(50),ShiftGroupFName varchar(50),CONSTRAINT ShiftGroups_PK PRIMARY KEY (ShiftGroupID))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "ALTER TABLE EmployeeLeaveEntries Add LastModifiedDate DateTime,ApplicableSession varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update EmployeeLeaveEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add LastModifiedDate DateTime,ApplicableSession varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update EmployeeSpecialEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This creates LeaveAllotmentByCategoryId with the transaction's
                        // definition, only where it is missing.
                        sqlCmd = "CREATE TABLE dbo.LeaveAllotmentByCategoryId(CategoryId int,LeaveTypeId int,IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int,AllotAfterDaysEmployment int,IncreaseLeaveBy Float,EmploymentCompleted int,YearlyLimit int)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This creates the credit history table only when it does not exist yet.
                        sqlCmd = "Create table dbo.EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited float not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This adds a nullable CreditedCycle where the table exists without it. If
                        // the column is already there, the ALTER throws and nothing changes.
                        sqlCmd = "ALTER TABLE EmployeeLeaveCreditHistory Add CreditedCycle DateTime null";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This creates EmpAutoLeaveAllotHistory only when it is missing.
                        sqlCmd = "Create table dbo.EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, AutoAllotedOn DateTime not null)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // Three statements in one try. An existing IsLeaveCarryForwarded column
                        // makes the first throw, and the two resets are skipped.
                        sqlCmd = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded int";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // EmployeeHistory is created with a 1000-character details column when
                        // missing. LeaveTypeHistory below matches it.
                        sqlCmd = "CREATE TABLE dbo.EmployeeHistory(EmployeeHistoryId int  identity(1,1),EmployeeId int,EmployeeDetails varchar(1000),UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "CREATE TABLE dbo.LeaveTypeHistory(LeaveTypeHistoryId int  identity(1,1),LeaveTypeId int,LeaveTypeDetails varchar(1000),UpdatedOn DateTime)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }


                    try
                    {
                        // This derives LeaveApplicationStatus from IsApproved, but only when the
                        // column is newly added.
                        sqlCmd = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This derives ODApplicationStatus from IsApproved, but only when the
                        // column is newly added.
                        sqlCmd = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // The two status rows are inserted only when CREATE TABLE succeeds, so an
                        // existing table gets no duplicates from here.
                        sqlCmd = "CREATE TABLE dbo.EmploymentStatus(Status varchar(50))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Insert Into EmploymentStatus(Status) values('Working')";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Insert Into EmploymentStatus(Status) values('Resigned')";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // This adds the three identifier columns to Employees only where they are
                        // missing.
                        sqlCmd = "ALTER TABLE Employees Add  UIDNo varchar(50),PANNo varchar(50),VoterIdNo varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This is the second ShiftGroups attempt in this pass. It does nothing
                        // once the table exists.
                        sqlCmd = "CREATE TABLE dbo.ShiftGroups(ShiftGroupId Int identity(1,1),ShiftIds varchar(50),ShiftGroupSName varchar(50),ShiftGroupFName varchar(50),CONSTRAINT ShiftGroups_PK PRIMARY KEY (ShiftGroupID))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // float here is SQL Server's double-precision type. If YearlyLimit's
                        // conversion throws, CarryForwardLimit is not changed by this block.
                        sqlCmd = "ALTER TABLE LeaveTypes alter column YearlyLimit float";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "ALTER TABLE LeaveTypes alter column CarryForwardLimit float";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // This is the varchar/int form of the LeaveTypes additions. When it
                        // succeeds, the loop inside this try gives each leave type starting values
                        // with the same current-year rule used after the commit.
                        sqlCmd = "ALTER TABLE LeaveTypes Add AllotOnMonthDay varchar(50),AllotmentType varchar(50),IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int, AllotFrom varchar(50),AllotAfterDaysEmployment int,IncreaseLeaveBy float,EmploymentCompleted int,AvailFrom varchar(50),AvailAfterDaysEmployment int,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom varchar(50),GraceDaysForConfirmation int,GraceDaysEmploymentCompleted int";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Select * from LeaveTypes";

                        DataTable dt = new DataTable();

                        eTime_FillDataTable(sqlCmd, "", dt);

                        foreach (DataRow dr in dt.Rows)
                        {
                            string strLeaveTypeId = dr["LeaveTypeId"].ToString();

                            sqlCmd = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + strLeaveTypeId + " and LeaveYear=" + DateTime.Now.Year;

                            // Only whether this count is above zero decides between the current
                            // year and the previous year for this leave type.
                            Int16 iCount = Convert.ToInt16(eTime_ExecuteScalar(sqlCmd));
                            if (iCount > 0)
                            {
                                sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                                eTime_ExecuteNonQuery(sqlCmd);
                            }
                            else
                            {
                                sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                                eTime_ExecuteNonQuery(sqlCmd);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // Four statements in one try. If the export flags already exist, the
                        // Devices columns are not attempted here.
                        sqlCmd = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique int, IsEmpCodeUnique int, IsLogDateUnique int, IsLogTimeUnique int, IsLogDateTimeUnique int, IsRFIDUnique int";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=0,IsEmpCodeUnique=0,IsLogDateUnique=0,IsLogTimeUnique=0,IsLogDateTimeUnique=0,IsRFIDUnique=0";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "ALTER TABLE Devices Add MasterDeviceId int,CompanyId int";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update Devices set MasterDeviceId=0,CompanyId=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // IsDeductBreakDuInOTWOHP is added as int and set to 0 for every category.
                        sqlCmd = "ALTER TABLE Categories Add IsDeductBreakDuInOTWOHP int";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update Categories set IsDeductBreakDuInOTWOHP=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // Every shift gets IsFlexiShiftEndNextDay 0 and FlexiShiftNextDayEndTime
                        // as the text 00:00.
                        sqlCmd = "ALTER TABLE Shifts Add IsFlexiShiftEndNextDay int,FlexiShiftNextDayEndTime varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update Shifts set IsFlexiShiftEndNextDay=0,FlexiShiftNextDayEndTime='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // PartialDay2 and HalfDay2Days are nvarchar here, filled with Saturday and
                        // the trailing-comma day list.
                        sqlCmd = "ALTER TABLE Shifts Add IsPartialDay2Applicable int,PartialDay2 nvarchar(50),HalfDay2Days nvarchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update Shifts set IsPartialDay2Applicable =0,PartialDay2 ='Saturday',HalfDay2Days ='1,2,3,4,5,'";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This writes the same $-separated values into Field35 to Field37 as the
                        // Access pass, and an empty Field38.
                        sqlCmd = "ALTER TABLE ExcelAttendanceLogs_Report Add Field35 nvarchar(50),Field36 nvarchar(50),Field37 nvarchar(50),Field38 nvarchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No',Field36='True$PANNo$PAN No',Field37='True$VoterIdNo$Voter IdNo',Field38=''";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // Field34 is handled in its own try, independent of the Field35 to Field38
                        // block above.
                        sqlCmd = "ALTER TABLE ExcelAttendanceLogs_Report Add Field34 varchar(50)";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                    try
                    {
                        // Reached when DatabaseType equals oracle in any letter case, because it
                        // is lower-cased before comparing. Oracle statements here use upper-case
                        // identifiers, NUMBER(10,0) for integers and VARCHAR2 for text.
                        sqlCmd = "ALTER TABLE Devices Add DOWNLOADEDLOGCOUNT NUMBER(10,0)";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Devices set DownloadedLogCount=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // EMPLOYEESAUDIT has the same column set, with Date in place of datetime
                        // and REMARKS as NVARCHAR2(255). EMPLOYEEID is NOT NULL.
                        sqlCmd = "CREATE TABLE EMPLOYEESAUDIT(EMPLOYEEID NUMBER(10,0)  NOT NULL,\tEMPLOYEENAME VARCHAR2(50) NOT NULL,\tEMPLOYEECODE VARCHAR2(50) NOT NULL,\tSTRINGCODE VARCHAR2(50) NULL,\tNUMERICCODE NUMBER(10,0) NULL,\tGENDER VARCHAR2(255) NOT NULL,\tCOMPANYID NUMBER(10,0) NOT NULL,\tDEPARTMENTID NUMBER(10,0) NOT NULL,\tDESIGNATION VARCHAR2(255) NULL,\tCATEGORYID NUMBER(10,0) NOT NULL,\tDOJ Date NULL,\tDOR Date NULL,\tDOC Date NULL,\tEMPLOYEECODEINDEVICE VARCHAR2(50) NOT NULL,\tEMPLOYEERFIDNUMBER VARCHAR2(255) NULL,\tEMPLOYEMENTTYPE VARCHAR2(255) NOT NULL,\tSTATUS VARCHAR2(255) NOT NULL,\tEMPLOYEEDEVICEPASSWORD VARCHAR2(50) NULL,\tEMPLOYEEDEVICEGROUP VARCHAR2(50) NULL,\tFATHERNAME VARCHAR2(255) NULL,\tMOTHERNAME VARCHAR2(255) NULL,\tRESIDENTIALADDRESS VARCHAR2(255) NULL,\tPERMANENTADDRESS VARCHAR2(255) NULL,\tCONTACTNO VARCHAR2(255) NULL,\tEMAIL VARCHAR2(255) NULL,\tDOB Date NULL,\tPLACEOFBIRTH VARCHAR2(255) NULL,\tNOMENEE1 VARCHAR2(255) NULL,\tNOMENEE2 VARCHAR2(255) NULL,\tREMARKS NVARCHAR2(255) NULL,\tRECORDSTATUS NUMBER(10,0) NULL,\tC1 VARCHAR2(255) NULL,\tC2 VARCHAR2(255) NULL,\tC3 VARCHAR2(255) NULL,\tC4 VARCHAR2(255) NULL,\tC5 VARCHAR2(255) NULL,\tC6 VARCHAR2(255) NULL,\tC7 VARCHAR2(255) NULL,\tLOCATION VARCHAR2(255) NULL,\tBLOODGROUP VARCHAR2(255) NULL,\tWORKPLACE VARCHAR2(255) NULL,\tEXTENSIONNO VARCHAR2(255) NULL,\tLOGINNAME VARCHAR2(255) NULL,\tLOGINPASSWORD VARCHAR2(255) NULL,\tGRADE VARCHAR2(255) NULL,\tTEAM VARCHAR2(255) NULL,\tISRECIEVENOTIFICATION NUMBER(10,0) NULL,\tHOLIDAYGROUP NUMBER(10,0) NULL,\tSHIFTGROUPID NUMBER(10,0) NULL,\tLASTMODIFIEDBY VARCHAR2(50) NULL,\tSHIFTROTATIONMASTERID NUMBER(10,0) NULL,\tREPORTTO VARCHAR2(500) NULL,\tSHIFTTYPE VARCHAR2(50) NULL,\tOFFICIALPHONE VARCHAR2(50) NULL,\tOFFICIALMOBILE VARCHAR2(50) NULL,\tPERSONALEMAILID VARCHAR2(50) NULL,\tUIDNO VARCHAR2(50) NULL,\tPANNO VARCHAR2(50) NULL,\tVOTERIDNO VARCHAR2(50) NULL,MULTISHIFTGROUPID Number(10,0) NULL,LASTUPDATEDON DATE NULL,EFFECTIVEFROM DATE NULL)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // Oracle puts the added columns in parentheses after ADD. The next
                        // statement sets ODAppliedBeforeDays to 365 only when the column is new.
                        sqlCmd = "ALTER TABLE MASTERSETTINGS Add (ODAPPLIEDBEFOREDAYS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings set ODAppliedBeforeDays=365";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }


                    try
                    {
                        // Two MasterSettings columns are added in one statement. If either exists,
                        // neither value is set.
                        sqlCmd = "ALTER TABLE MASTERSETTINGS Add (ISBIOMETRICATTENDANCE NUMBER(10,0),WEBURL VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "update MasterSettings set IsBiometricAttendance=1,WEBURL='http://localhost:81'";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // This adds the three review columns to both entry tables, with no
                        // back-fill. The second table is skipped if the first ALTER throws.
                        sqlCmd = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD(  APPLIEDDATE DATE,APPROVEDDECLINEDDATE DATE,MANAGERREMARKS VARCHAR2(200))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD(  APPLIEDDATE DATE,APPROVEDDECLINEDDATE DATE,MANAGERREMARKS VARCHAR2(200))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }



                    try
                    {
                        // ISLOCKATTENDANCE is added and set to 0 on every row.
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD(  ISLOCKATTENDANCE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings  set IsLockAttendance=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }



                    try
                    {
                        // ATTENDANCELOCKON is added and starts at 1.
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD(  ATTENDANCELOCKON NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings  set AttendanceLockOn=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // ISCONTILATEBYWITHEARLYBY is added to CATEGORIES and set to 0.
                        sqlCmd = "ALTER TABLE CATEGORIES ADD(  ISCONTILATEBYWITHEARLYBY NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Categories set  IsContiLateByWithEarlyBy = 0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // Oracle adds all four AttendanceLogs columns in one statement, as Access
                        // does, and zeroes the three adjustment columns.
                        sqlCmd = "ALTER TABLE ATTENDANCELOGS ADD( APPLICABLESESSION VARCHAR2(50),LATEBYADJUSTMENT NUMBER(10,0),EARLYBYADJUSTMENT NUMBER(10,0),LATECOMEARLYGOINGADJUSTMENT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "update AttendanceLogs set LateByAdjustment=0,EarlyByAdjustment=0,LateComEarlygoingAdjustment=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception Ex)
                    {
                    }

                    try
                    {
                        // Both MasterSettings columns are in one ALTER, so if either already
                        // exists, neither is added or set.
                        sqlCmd = "ALTER TABLE MASTERSETTINGS ADD(  QUARTERDAYLEAVEDURATION NUMBER(10,0),DEFAULTGROUPBYREPORTS VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update MasterSettings  set QuarterDayLeaveDuration=120,DEFAULTGROUPBYREPORTS='Department Wise'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // FLOAT(126) is Oracle's maximum binary-precision float. It is used for
                        // the two fractional leave columns.
                        sqlCmd = "ALTER TABLE LEAVETYPES ADD( ALLOTONMONTHDAY varchar2(50),ALLOTMENTTYPE varchar2(50),ISLEAVEENCASHMENT NUMBER(10,0),LEAVEENCASHMENTMINBALANCE FLOAT(126),ISLOSSOFPAY NUMBER(10,0), ALLOTFROM varchar2(50),ALLOTAFTERDAYSEMPLOYMENT NUMBER(10,0),INCREASELEAVEBY FLOAT(126),EMPLOYMENTCOMPLETED NUMBER(10,0),AVAILFROM varchar2(50),AVAILAFTERDAYSEMPLOYMENT NUMBER(10,0),LASTLEAVECREDITEDON DATE,LEAVETYPEEFFFROM varchar2(50),GRACEDAYSFORCONFIRMATION NUMBER(10,0),GRACEDAYSEMPLOYMENTCOMPLETED NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Select * from LeaveTypes";

                        DataTable dt = new DataTable();

                        eTime_FillDataTable(sqlCmd, "", dt);

                        foreach (DataRow dr in dt.Rows)
                        {
                            string strLeaveTypeId = dr["LeaveTypeId"].ToString();

                            sqlCmd = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + strLeaveTypeId + " and LeaveYear=" + DateTime.Now.Year;

                            Int16 iCount = Convert.ToInt16(eTime_ExecuteScalar(sqlCmd));
                            if (iCount > 0)
                            {
                                sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                                eTime_ExecuteNonQuery(sqlCmd);
                            }
                            else
                            {
                                sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                                eTime_ExecuteNonQuery(sqlCmd);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }


                    try
                    {
                        // ISRFIDNOWITHISSUENOUNIQUE is set to 0 only when this ALTER succeeds.
                        sqlCmd = "ALTER TABLE PARALLELDATABASEEXPORTDETAILS ADD( ISRFIDNOWITHISSUENOUNIQUE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update ParallelDatabaseExportDetails set IsRFIDNoWithIssueNoUnique=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // OUTDOORTYPE is added, and every existing entry gets the text Official.
                        sqlCmd = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD( OUTDOORTYPE VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update EmployeeSpecialEntries set OutDoorType='Official'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // SHIFTGROUPS gets its primary key through a named constraint. The
                        // ShiftGroupId reset in the same try runs only if the table is created
                        // here.
                        sqlCmd = "CREATE TABLE SHIFTGROUPS(SHIFTGROUPID NUMBER(10,0) ,SHIFTIDS VARCHAR2(50),SHIFTGROUPSNAME VARCHAR2(50),SHIFTGROUPFNAME VARCHAR2(50),CONSTRAINT SHIFTGROUPS_PK PRIMARY KEY (SHIFTGROUPID))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD( LASTMODIFIEDDATE DATE,APPLICABLESESSION VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update EmployeeLeaveEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD( LASTMODIFIEDDATE DATE,APPLICABLESESSION VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update EmployeeSpecialEntries set LastModifiedDate=#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // LEAVEALLOTMENTBYCATEGORYID is created with no key and no NOT NULL
                        // column.
                        sqlCmd = "CREATE TABLE LEAVEALLOTMENTBYCATEGORYID(CATEGORYID NUMBER(10,0),LEAVETYPEID NUMBER(10,0),ISLEAVEENCASHMENT NUMBER(10,0),LEAVEENCASHMENTMINBALANCE FLOAT(126),ISLOSSOFPAY NUMBER(10,0),ALLOTAFTERDAYSEMPLOYMENT NUMBER(10,0),INCREASELEAVEBY FLOAT(126),EMPLOYMENTCOMPLETED NUMBER(10,0),YEARLYLIMIT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This creates the auto-allotment history table with its employee, leave
                        // type and date required on every row.
                        sqlCmd = "CREATE TABLE EMPAUTOLEAVEALLOTHISTORY(EMPAUTOLEAVEALLOTHISTORYID NUMBER(10,0) , EMPLOYEEID NUMBER(10,0) NOT NULL, LEAVETYPEID NUMBER(10,0) NOT NULL, AUTOALLOTEDON DATE NOT NULL)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // CREDITEDCYCLE is added as a nullable DATE where
                        // EMPLOYEELEAVECREDITHISTORY exists without it.
                        sqlCmd = "ALTER TABLE EMPLOYEELEAVECREDITHISTORY ADD( CREDITEDCYCLE DATE NULL)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "CREATE TABLE EMPAUTOLEAVEALLOTHISTORY(EMPAUTOLEAVEALLOTHISTORYID NUMBER(10,0) , EMPLOYEEID NUMBER(10,0) NOT NULL, LEAVETYPEID NUMBER(10,0) NOT NULL, AUTOALLOTEDON DATE NOT NULL)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }


                    try
                    {
                        // Three statements in one try. An existing ISLEAVECARRYFORWARDED column
                        // skips both resets.
                        sqlCmd = "ALTER TABLE EMPLOYEESLEAVESBALANCE ADD(  ISLEAVECARRYFORWARDED NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // EMPLOYEEHISTORY has a 1000-character details column. LEAVETYPEHISTORY
                        // below matches it.
                        sqlCmd = "CREATE TABLE EMPLOYEEHISTORY(EMPLOYEEHISTORYID NUMBER(10,0)  ,EMPLOYEEID NUMBER(10,0),EMPLOYEEDETAILS VARCHAR2(1000),UPDATEDON DATE)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "CREATE TABLE LEAVETYPEHISTORY(LEAVETYPEHISTORYID NUMBER(10,0)  ,LEAVETYPEID NUMBER(10,0),LEAVETYPEDETAILS VARCHAR2(1000),UPDATEDON DATE)";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }


                    try
                    {
                        // LEAVEAPPLICATIONSTATUS is derived from IsApproved only when the column
                        // is newly added.
                        sqlCmd = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD( LEAVEAPPLICATIONSTATUS VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // ODAPPLICATIONSTATUS is derived from IsApproved only when the column is
                        // newly added.
                        sqlCmd = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD( ODAPPLICATIONSTATUS VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "CREATE TABLE EMPLOYMENTSTATUS(STATUS VARCHAR2(50)))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Insert into EmploymentStatus(Status) values('Working'))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Insert into EmploymentStatus(Status) values('Resigned'))";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // This adds the three identifier columns to EMPLOYEES in one parenthesised
                        // ADD.
                        sqlCmd = "ALTER TABLE EMPLOYEES ADD(  UIDNO VARCHAR2(50),PANNO VARCHAR2(50),VOTERIDNO VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This is the second SHIFTGROUPS attempt in this pass. It does nothing
                        // once the table exists.
                        sqlCmd = "CREATE TABLE SHIFTGROUPS(SHIFTGROUPID NUMBER(10,0) ,SHIFTIDS VARCHAR2(50),SHIFTGROUPSNAME VARCHAR2(50),SHIFTGROUPFNAME VARCHAR2(50),CONSTRAINT SHIFTGROUPS_PK PRIMARY KEY (SHIFTGROUPID))";
                        eTime_ExecuteNonQuery(sqlCmd);
                        sqlCmd = "Update Employees set  ShiftGroupId=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        sqlCmd = "ALTER TABLE LEAVETYPES ALTER COLUMN YEARLYLIMIT FLOAT(126))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "ALTER TABLE LeaveTypes alter column CarryForwardLimit FLOAT(126))";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        sqlCmd = "ALTER TABLE LEAVETYPES ADD( ALLOTONMONTHDAY VARCHAR2(50),ALLOTMENTTYPE VARCHAR2(50),ISLEAVEENCASHMENT NUMBER(10,0),LEAVEENCASHMENTMINBALANCE FLOAT(126),ISLOSSOFPAY NUMBER(10,0), ALLOTFROM VARCHAR2(50),ALLOTAFTERDAYSEMPLOYMENT NUMBER(10,0),INCREASELEAVEBY FLOAT(126),EMPLOYMENTCOMPLETED NUMBER(10,0),AVAILFROM VARCHAR2(50),AVAILAFTERDAYSEMPLOYMENT NUMBER(10,0),LASTLEAVECREDITEDON DATE,LEAVETYPEEFFFROM VARCHAR2(50),GRACEDAYSFORCONFIRMATION NUMBER(10,0),GRACEDAYSEMPLOYMENTCOMPLETED NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Select * from LeaveTypes";

                        DataTable dt = new DataTable();

                        eTime_FillDataTable(sqlCmd, "", dt);

                        foreach (DataRow dr in dt.Rows)
                        {
                            string strLeaveTypeId = dr["LeaveTypeId"].ToString();

                            sqlCmd = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + strLeaveTypeId + " and LeaveYear=" + DateTime.Now.Year;

                            Int16 iCount = Convert.ToInt16(eTime_ExecuteScalar(sqlCmd));
                            if (iCount > 0)
                            {
                                sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                                eTime_ExecuteNonQuery(sqlCmd);
                            }
                            else
                            {
                                sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId;
                                eTime_ExecuteNonQuery(sqlCmd);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // Four statements in one try. If the export flags already exist, the
                        // DEVICES columns are not attempted here.
                        sqlCmd = "ALTER TABLE PARALLELDATABASEEXPORTDETAILS ADD( ISEMPDEVICECODEUNIQUE NUMBER(10,0), ISEMPCODEUNIQUE NUMBER(10,0), ISLOGDATEUNIQUE NUMBER(10,0), ISLOGTIMEUNIQUE NUMBER(10,0), ISLOGDATETIMEUNIQUE NUMBER(10,0), ISRFIDUNIQUE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=0,IsEmpCodeUnique=0,IsLogDateUnique=0,IsLogTimeUnique=0,IsLogDateTimeUnique=0,IsRFIDUnique=0";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "ALTER TABLE DEVICES ADD( MASTERDEVICEID NUMBER(10,0),COMPANYID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update Devices set MasterDeviceId=0,CompanyId=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // ISDEDUCTBREAKDUINOTWOHP is added and set to 0 for every category.
                        sqlCmd = "ALTER TABLE CATEGORIES Add (ISDEDUCTBREAKDUINOTWOHP NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update Categories set IsDeductBreakDuInOTWOHP=0";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // Shifts get ISFLEXISHIFTENDNEXTDAY 0 and the text 00:00 as the next-day
                        // end time.
                        sqlCmd = "ALTER TABLE SHIFTS Add (ISFLEXISHIFTENDNEXTDAY NUMBER(10,0),FlexiShiftNextDayEndTime VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update Shifts set IsFlexiShiftEndNextDay=0,FLEXISHIFTNEXTDAYENDTIME='00:00'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This sets the same PartialDay2 and HalfDay2Days starting values as the
                        // other passes.
                        sqlCmd = "ALTER TABLE SHIFTS Add (ISPARTIALDAY2APPLICABLE NUMBER(10,0),PARTIALDAY2 VARCHAR2(50),HALFDAY2DAYS VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update Shifts set IsPartialDay2Applicable =0,PartialDay2 ='Saturday',HalfDay2Days ='1,2,3,4,5,'";
                        eTime_ExecuteNonQuery(sqlCmd);

                    }
                    catch (Exception ex)
                    {
                    }


                    try
                    {
                        // In the Oracle pass, FIELD34 is handled before FIELD35 to FIELD38. Each
                        // is in its own try, so the order does not change what is added.
                        sqlCmd = "ALTER TABLE EXCELATTENDANCELOGS_REPORT Add (FIELD34 VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);


                        sqlCmd = "Update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        // This writes the same $-separated values into FIELD35 to FIELD37 as the
                        // other passes, and an empty FIELD38.
                        sqlCmd = "ALTER TABLE EXCELATTENDANCELOGS_REPORT Add (FIELD35 VARCHAR2(50),FIELD36 VARCHAR2(50),FIELD37 VARCHAR2(50),FIELD38 VARCHAR2(50))";
                        eTime_ExecuteNonQuery(sqlCmd);

                        sqlCmd = "Update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No',Field36='True$PANNo$PAN No',Field37='True$VoterIdNo$Voter IdNo',Field38=''";
                        eTime_ExecuteNonQuery(sqlCmd);


                    }
                    catch (Exception ex)
                    {
                    }
                }




                // The final pass runs for every database type, whether or not earlier steps
                // succeeded, and it is outside any try, so an exception here leaves the method. It
                // selects only leave types whose LastLeaveCreditedOn is still null, so rows
                // already dated by an earlier loop are left alone.
                sqlCmd = "Select * from LeaveTypes where LastLeaveCreditedOn is null";

                DataTable dt1 = new DataTable();

                eTime_FillDataTable(sqlCmd, "", dt1);

                foreach (DataRow dr1 in dt1.Rows)
                {
                    // The id comes from the selected row and is concatenated into both the count
                    // and the update.
                    string strLeaveTypeId = dr1["LeaveTypeId"].ToString();

                    // This uses the same count as the earlier loops: balance rows for this leave
                    // type in the year given by DateTime.Now.
                    sqlCmd = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + strLeaveTypeId + " and LeaveYear=" + DateTime.Now.Year;

                    // The Int16 conversion covers counts up to 32767. Only whether the count is
                    // above zero is used.
                    Int16 iCount = Convert.ToInt16(eTime_ExecuteScalar(sqlCmd));
                    if (iCount > 0)
                    {
                        // The extra condition LastLeaveCreditedOn is null repeats the selection
                        // filter, so a row that was given a date after the SELECT is not
                        // overwritten.
                        sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId + " and LastLeaveCreditedOn is null";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                    else
                    {
                        // A leave type with no balance rows this year gets both dates one year
                        // back, limited to rows where LastLeaveCreditedOn is still null.
                        sqlCmd = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0 where LeaveTypeId=" + strLeaveTypeId + " and LastLeaveCreditedOn is null";
                        eTime_ExecuteNonQuery(sqlCmd);
                    }
                }

                // Any MasterSettings row still holding AttendanceLockOn 0 becomes 1. Rows with
                // null or any other value are left unchanged.
                sqlCmd = "Update  MasterSettings set AttendanceLockOn=1 where AttendanceLockOn=0";
                eTime_ExecuteNonQuery(sqlCmd);
            }




            // The return value carries no status. Whether the upgrade took effect shows only in
            // MasterSettings, in objMasterDetail.Version and in the log entries written through
            // writeErrorLogFile.
            return "";
        }
    }
}
