/*
 * Upgrades a database from the 6.9 release string to the 7.0 release string, with separate SQL for
 * MS Access, SQL Server and Oracle. OfficeSuite69to70 reads Version from MasterSettings and does
 * nothing unless it matches the 6.9 string exactly. It then runs a first group of schema changes
 * and default-value updates, each in its own try block whose failure is swallowed, picked by the
 * DatabaseType dialect. A second group runs inside one OleDb transaction and ends by writing the
 * 7.0 version string. Only a failure in that second group reaches the caller: it is rolled back
 * and its exception message is returned.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using eTimeMate;
using ralroNor.ClassObj;
using System.Data.SqlClient;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement:DatabaseGlobal  
    {
        /// <summary>
        /// Returns an empty string in two cases: when the upgrade commits, and when the stored
        /// version is not the 6.9 string. It returns the exception message when the transactional
        /// part throws. On the committing path objMasterDetail.Version is set to the 7.0 string, so
        /// the caller's object matches the table. Because of the version gate, a second call after
        /// a successful one does nothing, since the stored value then reads 7.0. The return value
        /// alone cannot tell "upgraded" from "skipped"; compare objMasterDetail.Version for that.
        /// </summary>
        private string  OfficeSuite69to70(ref MasterDetail objMasterDetail)
        {
            string SQry = string.Empty;


            string ReturnVersion = "";
            // Reads the stored release string that decides whether this upgrade step applies at
            // all.
            SQry = "Select Version from MasterSettings";
            ReturnVersion = eTime_ExecuteScalar(SQry).ToString();
            // Logged before the version check, so every call records the version it found,
            // including calls that then skip the upgrade.
            writeErrorLogFile("Begin version OfficeSuite69to70 and Current version - " + ReturnVersion);
            // String.Equals here is an ordinal, case-sensitive comparison. "Pelvalio Smart Office
            // Suite 6.9" proceeds. "Pelvalio Smart Office Suite 7.0", or the 6.9 string with
            // different casing or extra spaces, falls straight through to the final return of an
            // empty string.
            if (ReturnVersion.Equals("Pelvalio Smart Office Suite 6.9"))
            {
                // Holds the most recently caught exception. Each swallowing catch overwrites it,
                // and only the transactional catch reads its Message.
                Exception tmpEx;

                // The first group is chosen by exact matches on "MS Access", "SQL Server" and
                // "Oracle". Any other DatabaseType value skips this group entirely but still
                // reaches the transaction below, where it takes the final else branch.
                if (DatabaseType == "MS Access")
                {
                    //Create Employees Audit table
                    try
                    {
                        // Creates the audit copy of the employee columns with Access types:
                        // Text(n) for strings and Number for integers. If the table already
                        // exists, the CREATE throws and the catch absorbs it, so the existing
                        // table is left as it is. Later steps then still run.
                        SQry = "CREATE TABLE EmployeesAudit(EmployeeId int,EmployeeName Text(50) NOT NULL,"
                                + "\tEmployeeCode Text(50) NOT NULL,"
                                + "\tStringCode Text(50) NULL,"
                                + "\tNumericCode Number NULL,"
                                + "\tGender Text(255) NOT NULL,"
                                + "\tCompanyId Number NOT NULL,"
                                + "\tDepartmentId Number NOT NULL,"
                                + "\tDesignation Text(255) NULL,"
                                + "\tCategoryId Number NOT NULL,"
                                + "\tDOJ datetime NULL,"
                                + "\tDOR datetime NULL,"
                                + "\tDOC datetime NULL,"
                                + "\tEmployeeCodeInDevice Text(50) NOT NULL,"
                                + "\tEmployeeRFIDNumber Text(255) NULL,"
                                + "\tEmployementType Text(255) NOT NULL,"
                                + "\tStatus Text(255) NOT NULL,"
                                + "\tEmployeeDevicePassword Text(50) NULL,"
                                + "\tEmployeeDeviceGroup Text(50) NULL,"
                                + "\tFatherName Text(255) NULL,"
                                + "\tMotherName Text(255) NULL,"
                                + "\tResidentialAddress Text(255) NULL,"
                                + "\tPermanentAddress Text(255) NULL,"
                                + "\tContactNo Text(255) NULL,"
                                + "\tEmail Text(255) NULL,"
                                + "\tDOB datetime NULL,"
                                + "\tPlaceOfBirth Text(255) NULL,"
                                + "\tNomenee1 Text(255) NULL,"
                                + "\tNomenee2 Text(255) NULL,"
                                + "\tRemarks ntext NULL,"
                                + "\tRecordStatus Number NULL,"
                                + "\tC1 Text(255) NULL,"
                                + "\tC2 Text(255) NULL,"
                                + "\tC3 Text(255) NULL,"
                                + "\tC4 Text(255) NULL,"
                                + "\tC5 Text(255) NULL,"
                                + "\tC6 Text(255) NULL,"
                                + "\tC7 Text(255) NULL,"
                                + "\tLocation Text(255) NULL,"
                                + "\tBLOODGROUP Text(255) NULL,"
                                + "\tWorkPlace Text(255) NULL,"
                                + "\tExtensionNo Text(255) NULL,"
                                + "\tLoginName Text(255) NULL,"
                                + "\tLoginPassword Text(255) NULL,"
                                + "\tGrade Text(255) NULL,"
                                + "\tTeam Text(255) NULL,"
                                + "\tIsRecieveNotification Number NULL,"
                                + "\tHolidayGroup Number NULL,"
                                + "\tShiftGroupId Number NULL,"
                                + "\tLastModifiedBy Text(50) NULL,"
                                + "\tShiftRotationMasterId Number NULL,"
                                + "\tReportTo Text(100) NULL,"
                                + "\tShiftType Text(50) NULL,"
                                + "\tOfficialPhone Text(50) NULL,"
                                + "\tOfficialMobile Text(50) NULL,"
                                + "\tPersonaleMailID Text(50) NULL,"
                                + "\tUIDNo Text(50) NULL,"
                                + "\tPANNo Text(50) NULL,"
                                + "\tVoterIdNo Text(50) NULL,MultiShiftGroupId Number Null,LastUpdatedOn DateTime Null,EffectiveFrom DateTime Null)";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        // The failure is kept only in tmpEx and execution moves on to the next
                        // step. Nothing reports it, because tmpEx is overwritten by later catches.
                        tmpEx = ex;
                    }
                    //Create new  column in MasterSettings table
                    if (DatabaseType == "MS Access")
                    {
                        // The ALTER and its UPDATE share one try block. If the ALTER fails, for
                        // example because the columns already exist, the default-value UPDATE is
                        // skipped as well, so existing values are not reset.
                        try
                        {
                            SQry = "ALTER TABLE MasterSettings Add ODAppliedBeforeDays Number,AttendanceLockOn Number,QuarterDayLeaveDuration Number";
                            eTime_ExecuteNonQuery(SQry);
                            // The UPDATE has no WHERE clause, so every MasterSettings row gets
                            // 365, 1 and 420 in the three new columns.
                            SQry = "Update MasterSettings set ODAppliedBeforeDays=365,AttendanceLockOn=1,QuarterDayLeaveDuration=420";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                    }
                    //Create new  column in Shifts table
                    if (DatabaseType == "MS Access")
                    {
                        try
                        {
                            // Adds the second partial-day and next-day flexi-shift columns to
                            // Shifts.
                            SQry = "ALTER TABLE Shifts Add IsPartialDay2Applicable Number,PartialDay2 Text(50),HalfDay2Days Text(50),FlexiShiftNextDayEndTime Text(50),IsFlexiShiftEndNextDay Number";
                            eTime_ExecuteNonQuery(SQry);
                            // Gives every existing shift zero flags, empty strings and '00:00' as
                            // the next-day end time. Without this, the new columns would stay NULL
                            // on rows created before the upgrade.
                            SQry = "Update Shifts set IsPartialDay2Applicable=0,PartialDay2='',HalfDay2Days='',FlexiShiftNextDayEndTime='00:00',IsFlexiShiftEndNextDay=0";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                    }
                    //Create new  column in Categories table
                    if (DatabaseType == "MS Access")
                    {
                        try
                        {
                            // Adds two Categories flags, which the following UPDATE sets to 0 for
                            // every existing category.
                            SQry = "ALTER TABLE Categories Add IsDeductBreakDuInOTWOHP Number,IsContiLateByWithEarlyBy Number";
                            eTime_ExecuteNonQuery(SQry);
                            SQry = "Update Categories set IsDeductBreakDuInOTWOHP=0,IsContiLateByWithEarlyBy=0";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                    }
                    //Create new  column in EmployeeLeaveEntries table
                    if (DatabaseType == "MS Access")
                    {
                        try
                        {
                            // No UPDATE follows, so these three columns stay NULL on leave entries
                            // that existed before the upgrade.
                            SQry = "ALTER TABLE EmployeeLeaveEntries Add ApprovedDeclinedDate DateTime,AppliedDate DateTime,ManagerRemarks Text(250)";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                    }
                    //Create new  column in EmployeeSpecialEntries table
                    if (DatabaseType == "MS Access")
                    {
                        try
                        {
                            // As with leave entries, no defaults are written, so OutDoorType and
                            // ManagerRemarks are NULL on existing rows.
                            SQry = "ALTER TABLE EmployeeSpecialEntries Add OutDoorType Text(250),ManagerRemarks Text(250)";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                    }
                    //Create new  column in MasterSettings table
                    if (DatabaseType == "MS Access")
                    {
                        try
                        {
                            // Added in its own statement and try block. A failure of the earlier
                            // MasterSettings ALTER does not stop this column from being added. It
                            // receives no default value.
                            SQry = "ALTER TABLE MasterSettings Add DefaultGroupByReports Text(250)";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                    }
                    //Create new  column in AttendanceLogs table
                    if (DatabaseType == "MS Access")
                    {
                        try
                        {
                            // The three adjustment columns are added without defaults and start as
                            // NULL on existing attendance logs.
                            SQry = "ALTER TABLE AttendanceLogs Add LateByAdjustment Number,LateComEarlygoingAdjustment Number,EarlyByAdjustment Number";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                    }
                }
                else if (DatabaseType == "SQL Server")
                {
                    //Create Employees Audit table
                    try
                    {
                        // The SQL Server form of the audit table lives in the dbo schema and uses
                        // nvarchar and int. ReportTo is varchar(500) here, where the Access form
                        // declares Text(100), so the two dialects do not have identical column
                        // widths.
                        SQry = "CREATE TABLE dbo.EmployeesAudit(EmployeeId int  NOT NULL,"
                                + "\tEmployeeName nvarchar(50) NOT NULL,"
                                + "\tEmployeeCode nvarchar(50) NOT NULL,"
                                + "\tStringCode nvarchar(50) NULL,"
                                + "\tNumericCode int NULL,"
                                + "\tGender nvarchar(255) NOT NULL,"
                                + "\tCompanyId int NOT NULL,"
                                + "\tDepartmentId int NOT NULL,"
                                + "\tDesignation nvarchar(255) NULL,"
                                + "\tCategoryId int NOT NULL,"
                                + "\tDOJ datetime NULL,"
                                + "\tDOR datetime NULL,"
                                + "\tDOC datetime NULL,"
                                + "\tEmployeeCodeInDevice nvarchar(50) NOT NULL,"
                                + "\tEmployeeRFIDNumber nvarchar(255) NULL,"
                                + "\tEmployementType nvarchar(255) NOT NULL,"
                                + "\tStatus nvarchar(255) NOT NULL,"
                                + "\tEmployeeDevicePassword nvarchar(50) NULL,"
                                + "\tEmployeeDeviceGroup nvarchar(50) NULL,"
                                + "\tFatherName nvarchar(255) NULL,"
                                + "\tMotherName nvarchar(255) NULL,"
                                + "\tResidentialAddress nvarchar(255) NULL,"
                                + "\tPermanentAddress nvarchar(255) NULL,"
                                + "\tContactNo nvarchar(255) NULL,"
                                + "\tEmail nvarchar(255) NULL,"
                                + "\tDOB datetime NULL,"
                                + "\tPlaceOfBirth nvarchar(255) NULL,"
                                + "\tNomenee1 nvarchar(255) NULL,"
                                + "\tNomenee2 nvarchar(255) NULL,"
                                + "\tRemarks ntext NULL,"
                                + "\tRecordStatus int NULL,"
                                + "\tC1 nvarchar(255) NULL,"
                                + "\tC2 nvarchar(255) NULL,"
                                + "\tC3 nvarchar(255) NULL,"
                                + "\tC4 nvarchar(255) NULL,"
                                + "\tC5 nvarchar(255) NULL,"
                                + "\tC6 nvarchar(255) NULL,"
                                + "\tC7 nvarchar(255) NULL,"
                                + "\tLocation nvarchar(255) NULL,"
                                + "\tBLOODGROUP nvarchar(255) NULL,"
                                + "\tWorkPlace nvarchar(255) NULL,"
                                + "\tExtensionNo nvarchar(255) NULL,"
                                + "\tLoginName nvarchar(255) NULL,"
                                + "\tLoginPassword nvarchar(255) NULL,"
                                + "\tGrade nvarchar(255) NULL,"
                                + "\tTeam nvarchar(255) NULL,"
                                + "\tIsRecieveNotification int NULL,"
                                + "\tHolidayGroup int NULL,"
                                + "\tShiftGroupId int NULL,"
                                + "\tLastModifiedBy nvarchar(50) NULL,"
                                + "\tShiftRotationMasterId int NULL,"
                                + "\tReportTo varchar(500) NULL,"
                                + "\tShiftType varchar(50) NULL,"
                                + "\tOfficialPhone varchar(50) NULL,"
                                + "\tOfficialMobile varchar(50) NULL,"
                                + "\tPersonaleMailID varchar(50) NULL,"
                                + "\tUIDNo varchar(50) NULL,"
                                + "\tPANNo varchar(50) NULL,"
                                + "\tVoterIdNo varchar(50) NULL,MultiShiftGroupId int Null,LastUpdatedOn DateTime Null,EffectiveFrom DateTime Null)\t";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        tmpEx = ex;
                    }
                    //Create new  column in MasterSettings table
                    try
                    {
                        // Same columns and defaults as the Access path, with int types. ALTER and
                        // UPDATE share a try block, so an ALTER failure also skips the defaults.
                        SQry = "ALTER TABLE MasterSettings Add ODAppliedBeforeDays int,AttendanceLockOn int,QuarterDayLeaveDuration int";
                        eTime_ExecuteNonQuery(SQry);
                        SQry = "Update MasterSettings set ODAppliedBeforeDays=365,AttendanceLockOn=1,QuarterDayLeaveDuration=420";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        tmpEx = ex;
                    }
                    //Create new column in Shifts table
                    try
                    {
                        // Shifts columns and their defaults, identical in meaning to the Access
                        // path but with varchar(50) for the text columns.
                        SQry = "ALTER TABLE Shifts Add IsPartialDay2Applicable int,PartialDay2 varchar(50),HalfDay2Days varchar(50),FlexiShiftNextDayEndTime varchar(50),IsFlexiShiftEndNextDay int";
                        eTime_ExecuteNonQuery(SQry);
                        SQry = "Update Shifts set IsPartialDay2Applicable=0,PartialDay2='',HalfDay2Days='',FlexiShiftNextDayEndTime='00:00',IsFlexiShiftEndNextDay=0";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        tmpEx = ex;
                    }
                    //Create new column in Categories table
                    try
                    {
                        // The Categories flags are added and then zeroed for every existing row,
                        // in one try block.
                        SQry = "ALTER TABLE Categories Add IsDeductBreakDuInOTWOHP int,IsContiLateByWithEarlyBy int";
                        eTime_ExecuteNonQuery(SQry);
                        SQry = "Update Categories set IsDeductBreakDuInOTWOHP=0,IsContiLateByWithEarlyBy=0";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        tmpEx = ex;
                    }
                    //Create new column in EmployeeLeaveEntries table
                    try
                    {
                        // Leave-entry columns are added without defaults, as on the Access path.
                        SQry = "ALTER TABLE EmployeeLeaveEntries Add ApprovedDeclinedDate DateTime,AppliedDate DateTime,ManagerRemarks varchar(250)";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        tmpEx = ex;
                    }
                    //Create new column in EmployeeSpecialEntries table
                    try
                    {
                        // Special-entry columns are added without defaults. A failure here does
                        // not affect the other steps.
                        SQry = "ALTER TABLE EmployeeSpecialEntries Add OutDoorType varchar(250),ManagerRemarks varchar(250)";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        tmpEx = ex;
                    }
                    //Create new  column in MasterSettings table
                    try
                    {
                        // Separate from the first MasterSettings ALTER, so it still runs if that
                        // one failed.
                        SQry = "ALTER TABLE MasterSettings Add DefaultGroupByReports varchar(250)";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        tmpEx = ex;
                    }
                    //Create new  column in AttendanceLogs table
                    try
                    {
                        // Attendance adjustment columns are added as int with no default values.
                        SQry = "ALTER TABLE AttendanceLogs Add LateByAdjustment int,LateComEarlygoingAdjustment int,EarlyByAdjustment int";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        tmpEx = ex;
                    }
                }
                else if (DatabaseType == "Oracle")
                {
                    //Create Employees Audit table
                    try
                    {
                        // The Oracle form uses upper-case names, NUMBER(10,0) for integers, DATE
                        // for date columns, and NVARCHAR2(255) for REMARKS instead of ntext.
                        // Unquoted Oracle identifiers are case-insensitive, so later mixed-case
                        // statements still resolve to these columns.
                        SQry = "CREATE TABLE EMPLOYEESAUDIT(EMPLOYEEID NUMBER(10,0)  NOT NULL,"
                                + "\tEMPLOYEENAME VARCHAR2(50) NOT NULL,"
                                + "\tEMPLOYEECODE VARCHAR2(50) NOT NULL,"
                                + "\tSTRINGCODE VARCHAR2(50) NULL,"
                                + "\tNUMERICCODE NUMBER(10,0) NULL,"
                                + "\tGENDER VARCHAR2(255) NOT NULL,"
                                + "\tCOMPANYID NUMBER(10,0) NOT NULL,"
                                + "\tDEPARTMENTID NUMBER(10,0) NOT NULL,"
                                + "\tDESIGNATION VARCHAR2(255) NULL,"
                                + "\tCATEGORYID NUMBER(10,0) NOT NULL,"
                                + "\tDOJ Date NULL,"
                                + "\tDOR Date NULL,"
                                + "\tDOC Date NULL,"
                                + "\tEMPLOYEECODEINDEVICE VARCHAR2(50) NOT NULL,"
                                + "\tEMPLOYEERFIDNUMBER VARCHAR2(255) NULL,"
                                + "\tEMPLOYEMENTTYPE VARCHAR2(255) NOT NULL,"
                                + "\tSTATUS VARCHAR2(255) NOT NULL,"
                                + "\tEMPLOYEEDEVICEPASSWORD VARCHAR2(50) NULL,"
                                + "\tEMPLOYEEDEVICEGROUP VARCHAR2(50) NULL,"
                                + "\tFATHERNAME VARCHAR2(255) NULL,"
                                + "\tMOTHERNAME VARCHAR2(255) NULL,"
                                + "\tRESIDENTIALADDRESS VARCHAR2(255) NULL,"
                                + "\tPERMANENTADDRESS VARCHAR2(255) NULL,"
                                + "\tCONTACTNO VARCHAR2(255) NULL,"
                                + "\tEMAIL VARCHAR2(255) NULL,"
                                + "\tDOB Date NULL,"
                                + "\tPLACEOFBIRTH VARCHAR2(255) NULL,"
                                + "\tNOMENEE1 VARCHAR2(255) NULL,"
                                + "\tNOMENEE2 VARCHAR2(255) NULL,"
                                + "\tREMARKS NVARCHAR2(255) NULL,"
                                + "\tRECORDSTATUS NUMBER(10,0) NULL,"
                                + "\tC1 VARCHAR2(255) NULL,"
                                + "\tC2 VARCHAR2(255) NULL,"
                                + "\tC3 VARCHAR2(255) NULL,"
                                + "\tC4 VARCHAR2(255) NULL,"
                                + "\tC5 VARCHAR2(255) NULL,"
                                + "\tC6 VARCHAR2(255) NULL,"
                                + "\tC7 VARCHAR2(255) NULL,"
                                + "\tLOCATION VARCHAR2(255) NULL,"
                                + "\tBLOODGROUP VARCHAR2(255) NULL,"
                                + "\tWORKPLACE VARCHAR2(255) NULL,"
                                + "\tEXTENSIONNO VARCHAR2(255) NULL,"
                                + "\tLOGINNAME VARCHAR2(255) NULL,"
                                + "\tLOGINPASSWORD VARCHAR2(255) NULL,"
                                + "\tGRADE VARCHAR2(255) NULL,"
                                + "\tTEAM VARCHAR2(255) NULL,"
                                + "\tISRECIEVENOTIFICATION NUMBER(10,0) NULL,"
                                + "\tHOLIDAYGROUP NUMBER(10,0) NULL,"
                                + "\tSHIFTGROUPID NUMBER(10,0) NULL,"
                                + "\tLASTMODIFIEDBY VARCHAR2(50) NULL,"
                                + "\tSHIFTROTATIONMASTERID NUMBER(10,0) NULL,"
                                + "\tREPORTTO VARCHAR2(500) NULL,"
                                + "\tSHIFTTYPE VARCHAR2(50) NULL,"
                                + "\tOFFICIALPHONE VARCHAR2(50) NULL,"
                                + "\tOFFICIALMOBILE VARCHAR2(50) NULL,"
                                + "\tPERSONALEMAILID VARCHAR2(50) NULL,"
                                + "\tUIDNO VARCHAR2(50) NULL,"
                                + "\tPANNO VARCHAR2(50) NULL,"
                                + "\tVOTERIDNO VARCHAR2(50) NULL,MULTISHIFTGROUPID Number(10,0) NULL,LASTUPDATEDON DATE NULL,EFFECTIVEFROM DATE NULL)";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        tmpEx = ex;
                    }
                    //Create new column in MasterSettings table
                    try
                    {
                        // On this path the only MasterSettings change in the first group is
                        // ATTENDANCEYEARSTARTON. The Shifts, Categories, leave, special-entry and
                        // attendance-log columns added for Access and SQL Server are not added for
                        // Oracle here.
                        SQry = "ALTER TABLE MASTERSETTINGS ADD (ATTENDANCEYEARSTARTON DATE NULL)";
                        eTime_ExecuteNonQuery(SQry);
                    }
                    catch (Exception ex)
                    {
                        tmpEx = ex;
                    }
                }

                // The transaction is opened on objOleDbConnection for every dialect. Statements
                // passed myTrans through eTime_ExecuteNonQueryWithTransaction are committed or
                // rolled back together. Statements run through eTime_ExecuteNonQuery are not given
                // myTrans.
                OleDbTransaction myTrans = objOleDbConnection.BeginTransaction();

                try
                {
                    // On this path any throwing statement jumps to the outer catch. That catch
                    // rolls back and returns the message, so the version update at the end is
                    // never reached and the stored version stays at 6.9.
                    if (DatabaseType == "MS Access")
                    {
                        // Adds the real-time mail flag and three daily plus three monthly
                        // custom-report switches and names to MasterSettings. The name columns are
                        // declared as plain Text.
                        SQry = "ALTER TABLE MasterSettings ADD IsSendRealTimeMail int,IsShowDailyCustomReport1 int,IsShowDailyCustomReport2 int,IsShowDailyCustomReport3 int,IsShowMonthlyCustomReport1 int,IsShowMonthlyCustomReport2 int,IsShowMonthlyCustomReport3 int,DailyCustomizeReport1Name Text,DailyCustomizeReport2Name Text,DailyCustomizeReport3Name Text,MonthlyCustomizeReport1Name Text,MonthlyCustomizeReport2Name Text,MonthlyCustomizeReport3Name Text";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                        // Turns real-time mail on, hides all six custom reports, and gives each
                        // report name a default equal to its own column name. There is no WHERE
                        // clause, so this applies to every MasterSettings row.
                        SQry = "Update MasterSettings set IsSendRealTimeMail=1,IsShowDailyCustomReport1=0,IsShowDailyCustomReport2=0,IsShowDailyCustomReport3=0,IsShowMonthlyCustomReport1=0,IsShowMonthlyCustomReport2=0,IsShowMonthlyCustomReport3=0,DailyCustomizeReport1Name='DailyCustomizeReport1', DailyCustomizeReport2Name='DailyCustomizeReport2', DailyCustomizeReport3Name='DailyCustomizeReport3',MonthlyCustomizeReport1Name='MonthlyCustomizeReport1',MonthlyCustomizeReport2Name='MonthlyCustomizeReport2',MonthlyCustomizeReport3Name='MonthlyCustomizeReport3'";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                        // Builds the first of January of the current year by concatenating
                        // DateTime.Now.Year with "-01-01" inside single quotes. For year Y, the
                        // statement sets 'Y-01-01'.
                        SQry = "Update MasterSettings set AttendanceYearStartOn='" + System.DateTime.Now.Year + "-01-01'";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);

                        // Adds four columns to Employees, but the next UPDATE sets defaults for
                        // only three of them. EmployeeAddedFromService is left NULL on existing
                        // employees.
                        SQry = "ALTER TABLE Employees Add PushNotificationId Text(50),IsSendApproveDeclineSMS int,IsSendPushNotification int,EmployeeAddedFromService int";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                        SQry = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);

                        // EmployeesAudit receives the three push and SMS columns but not
                        // EmployeeAddedFromService.
                        SQry = "ALTER TABLE EmployeesAudit Add PushNotificationId Text(50),IsSendApproveDeclineSMS int,IsSendPushNotification int";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                        SQry = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                    }
                    else if (DatabaseType.ToLower() == "oracle")
                    {
                        //Create new column in MasterSettings table
                        try
                        {
                            // Unlike the Access and else branches, every Oracle statement here has
                            // its own try block and runs without myTrans. A failing Oracle
                            // statement therefore never causes a rollback, and the version update
                            // below still runs and commits.
                            SQry = "ALTER TABLE MASTERSETTINGS ADD (ISSENDREALTIMEMAIL NUMBER(10,0), ISSHOWDAILYCUSTOMREPORT1 NUMBER(10,0),ISSHOWDAILYCUSTOMREPORT2 NUMBER(10,0),ISSHOWDAILYCUSTOMREPORT3 NUMBER(10,0),ISSHOWMONTHLYCUSTOMREPORT1 NUMBER(10,0),ISSHOWMONTHLYCUSTOMREPORT2 NUMBER(10,0),ISSHOWMONTHLYCUSTOMREPORT3 NUMBER(10,0),DAILYCUSTOMIZEREPORT1NAME VARCHAR2(50),DAILYCUSTOMIZEREPORT2NAME VARCHAR2(50)," +
                                "DAILYCUSTOMIZEREPORT3NAME VARCHAR2(50),MONTHLYCUSTOMIZEREPORT1NAME VARCHAR2(50),MONTHLYCUSTOMIZEREPORT2NAME VARCHAR2(50)," +
                                "MONTHLYCUSTOMIZEREPORT3NAME VARCHAR2(50))";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                        //Set default value
                        try
                        {
                            // Same default values as the other dialects. The mixed-case column
                            // names resolve because Oracle folds unquoted identifiers to upper
                            // case.
                            SQry = "Update MasterSettings set IsSendRealTimeMail=1,IsShowDailyCustomReport1=0,IsShowDailyCustomReport2=0,IsShowDailyCustomReport3=0,IsShowMonthlyCustomReport1=0,IsShowMonthlyCustomReport2=0,IsShowMonthlyCustomReport3=0,DailyCustomizeReport1Name='DailyCustomizeReport1', DailyCustomizeReport2Name='DailyCustomizeReport2', DailyCustomizeReport3Name='DailyCustomizeReport3',MonthlyCustomizeReport1Name='MonthlyCustomizeReport1',MonthlyCustomizeReport2Name='MonthlyCustomizeReport2',MonthlyCustomizeReport3Name='MonthlyCustomizeReport3'";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }

                        try
                        {
                            SQry = "Update MasterSettings set AttendanceYearStartOn=#" + System.DateTime.Now.Year + "-01-01#";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                        //Create New Column in Employee Table
                        try
                        {
                            // Oracle adds several columns with a parenthesised ADD list, rather
                            // than the comma-separated list used by the other dialects.
                            SQry = "ALTER TABLE EMPLOYEES ADD (PUSHNOTIFICATIONID VARCHAR2(50),ISSENDAPPROVEDECLINESMS NUMBER(10,0),ISSENDPUSHNOTIFICATION NUMBER(10,0),EMPLOYEEADDEDFROMSERVICE NUMBER(10,0))";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                        //Set default value
                        try
                        {
                            SQry = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                        //Create New Column in EmployeesAudit Table
                        try
                        {
                            // The audit table gets the same three push and SMS columns as
                            // Employees, again without EmployeeAddedFromService.
                            SQry = "ALTER TABLE EMPLOYEESAUDIT ADD (PUSHNOTIFICATIONID VARCHAR2(50),ISSENDAPPROVEDECLINESMS NUMBER(10,0),ISSENDPUSHNOTIFICATION NUMBER(10,0))";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                        //Set default value
                        try
                        {
                            SQry = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                            eTime_ExecuteNonQuery(SQry);
                        }
                        catch (Exception ex)
                        {
                            tmpEx = ex;
                        }
                    }
                    else
                    {
                        // Reached for "SQL Server" and for any DatabaseType that is neither "MS
                        // Access" nor equal to "oracle" after lower-casing. The statements match
                        // the Access path, with varchar(50) for the report names and the push
                        // notification id. This path also adds no AttendanceYearStartOn column
                        // before the update that follows.
                        SQry = "ALTER TABLE MasterSettings ADD IsSendRealTimeMail int,IsShowDailyCustomReport1 int,IsShowDailyCustomReport2 int,IsShowDailyCustomReport3 int,IsShowMonthlyCustomReport1 int,IsShowMonthlyCustomReport2 int,IsShowMonthlyCustomReport3 int,DailyCustomizeReport1Name varchar(50),DailyCustomizeReport2Name varchar(50),DailyCustomizeReport3Name varchar(50),MonthlyCustomizeReport1Name varchar(50),MonthlyCustomizeReport2Name varchar(50),MonthlyCustomizeReport3Name varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                        SQry = "Update MasterSettings set IsSendRealTimeMail=1,IsShowDailyCustomReport1=0,IsShowDailyCustomReport2=0,IsShowDailyCustomReport3=0,IsShowMonthlyCustomReport1=0,IsShowMonthlyCustomReport2=0,IsShowMonthlyCustomReport3=0,DailyCustomizeReport1Name='DailyCustomizeReport1', DailyCustomizeReport2Name='DailyCustomizeReport2', DailyCustomizeReport3Name='DailyCustomizeReport3',MonthlyCustomizeReport1Name='MonthlyCustomizeReport1',MonthlyCustomizeReport2Name='MonthlyCustomizeReport2',MonthlyCustomizeReport3Name='MonthlyCustomizeReport3'";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                        // The same current-year first-of-January string literal as the Access
                        // path, written inside the transaction.
                        SQry = "Update MasterSettings set AttendanceYearStartOn='" + System.DateTime.Now.Year + "-01-01'";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);

                        // EmployeeAddedFromService is added here too, without a default, so it is
                        // NULL for employees that existed before the upgrade.
                        SQry = "ALTER TABLE Employees Add PushNotificationId varchar(50),IsSendApproveDeclineSMS int,IsSendPushNotification int,EmployeeAddedFromService int";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                        SQry = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);

                        // The audit table receives the push and SMS columns inside the same
                        // transaction, so a failure here rolls back the MasterSettings and
                        // Employees changes made through myTrans.
                        SQry = "ALTER TABLE EmployeesAudit Add PushNotificationId varchar(50),IsSendApproveDeclineSMS int,IsSendPushNotification int";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                        SQry = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                        eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                    }
                    //update version number
                    SQry = "Update MasterSettings set Version='Pelvalio Smart Office Suite 7.0'";
                    // The version is written last in the transaction. For the Access and else
                    // branches it is therefore stored only if every earlier transactional
                    // statement succeeded. Otherwise the version stays at 6.9, and the next call
                    // runs the whole method again, with first-group steps that already applied
                    // failing quietly.
                    eTime_ExecuteNonQueryWithTransaction(SQry, myTrans);
                    // Keeps the caller's in-memory settings in step with the row just written, so
                    // it does not need to re-read MasterSettings.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 7.0";
                    // The commit makes the version change and every statement given myTrans
                    // permanent together.
                    myTrans.Commit();
                }
                catch (Exception ex)
                {
                    // Failures reach this catch only from statements run through myTrans, or from
                    // the Access and else branches where those statements have no inner try.
                    tmpEx = ex;
                  
                    // The rollback undoes the statements executed through myTrans, including the
                    // version update, so the 6.9 string remains and the gate at the top still
                    // matches on the next call.
                    myTrans.Rollback();
                    // The exception is not rethrown. Its message is the only error signal the
                    // caller receives from this method.
                    return tmpEx.Message;
                }
            }
            // Reached both after a successful commit and when the stored version did not match the
            // 6.9 string. In both cases the caller sees an empty string.
            return "";
        }

        
    }
}
