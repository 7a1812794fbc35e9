/*
 * Upgrades the database schema from the 6.8 version string to 6.9, and prunes stored attendance
 * entries. OfficeSuite68to69 reads the stored version and acts only on an exact match. It then
 * drops ShiftGroups, opens one transaction on objOleDbConnection, and runs an ALTER/CREATE/UPDATE
 * script chosen by DatabaseGlobal.DatabaseType: one for Access, one for Oracle, and a SQL Server
 * script for any other value. The version row is rewritten inside that transaction, so it reaches
 * 6.9 only when the commit succeeds. CheckAndDeleteEmployeeAtendanceEntry deletes old
 * EmployeeAttendanceEntry rows, then empties the table if some category has one of three WO-and-H
 * absent flags set.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using ralroNor.ClassObj;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        /// <summary>
        /// Takes the caller's MasterDetail by ref and changes only its Version. The string result
        /// is the error channel: empty means either the script ran through or the stored version
        /// was not the 6.8 string, so a caller cannot tell those two apart from the result alone.
        /// </summary>
        private string OfficeSuite68to69(ref MasterDetail objMasterDetail)
        {
            string strsql = string.Empty;
            string strVersion = "";

            // The query has no WHERE, so the version comes from whichever row the scalar call
            // returns first.
            strsql = "Select Version from MasterSettings";
            strVersion = eTime_ExecuteScalar(strsql).ToString();

            // Logged before the check, so every call leaves a trace of the version it found,
            // whether or not it upgrades.
            writeErrorLogFile("Begin version OfficeSuite68to69 and Current version - " + strVersion);
            // Exact, case-sensitive comparison. A database already at 6.9 fails it and falls
            // through to return "", so a second call after a successful run changes nothing.
            if (strVersion.Equals("Pelvalio Smart Office Suite 6.8"))
            {

                try
                {
                    // Runs for every database type, before the transaction exists, so the rollback
                    // in the catch below does not restore it. A missing table raises an error that
                    // is ignored, and the upgrade goes on.
                    strsql = "Drop TABLE ShiftGroups";
                    eTime_ExecuteNonQuery(strsql);
                }
                catch (Exception ex) { }
                // One transaction covers the whole script. Each statement is passed objTrans so it
                // runs inside it.
                OleDbTransaction objTrans = objOleDbConnection.BeginTransaction();
                try
                {
                    // Matched exactly, while the Oracle test below lowercases first. So "oracle"
                    // in any case is recognised, but any spelling other than "MS Access" falls to
                    // the SQL Server script.
                    if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // The Access statements have no try of their own. The first one that
                        // throws, for example a column left over from an earlier partial run,
                        // jumps to the outer catch, which rolls back and leaves the version at
                        // 6.8.
                        strsql = "ALTER TABLE Employees Add EffectiveFrom DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);


                        strsql = "ALTER TABLE Employees Add ShiftPatternAssignedOn DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                        // Unlike the Oracle and SQL Server scripts, this branch adds IsAutoDeduct
                        // without a follow-up update, so existing leave entries keep whatever the
                        // new column holds.
                        strsql = "ALTER TABLE EmployeeLeaveEntries Add IsAutoDeduct Number";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);


                        strsql = "ALTER TABLE Employees Add  MultiShiftGroupId Number";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                        strsql = "ALTER TABLE MultiShifts Add  MultiShiftGroupId Number";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);


                        // AUTOINCREMENT generates the key here; the SQL Server script uses
                        // identity(1,1), and the Oracle script a trigger.
                        strsql = "CREATE TABLE MultiShiftGroups(MultiShiftGroupId  AUTOINCREMENT Not Null Primary key,MultiShiftGroupSName Text(50),Description Text,MultiShiftGroupFName Text(50),ShiftIds Text(200))";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                        strsql = "ALTER TABLE MasterSettings Add  OptionalHolidayType Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                        // Has no WHERE, so every MasterSettings row gets 'RestrictedHoliday'.
                        strsql = "Update MasterSettings set  OptionalHolidayType='RestrictedHoliday'";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);





                        // Recreates the table removed by the drop at the start. If that drop did
                        // not remove it, this CREATE fails and the whole Access script rolls back.
                        strsql = "CREATE TABLE ShiftGroups(ShiftGroupId  AUTOINCREMENT Not Null Primary key,ShiftGroupCode Text(50),Description Text,ShiftGroupName Text(50),ShiftIds Text(200))";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                        strsql = "CREATE TABLE HolidayGroups(HolidayGroupId  AUTOINCREMENT Not Null Primary key,HolidayGroupCode Text(50),HolidayGroupName Text(50),Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                        strsql = "ALTER TABLE Holidays Add  HolidayGroupId Number";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        // Existing holidays get group 0 instead of being left without a value in
                        // the new column.
                        strsql = "Update Holidays  set HolidayGroupId=0";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                        strsql = "ALTER TABLE Categories Add FlexiShiftId Number";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        strsql = "Update Categories set FlexiShiftId=0";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                        // One ALTER adds three columns. The update after it marks every existing
                        // shift as Static with zero flexi and break durations.
                        strsql = "ALTER TABLE Shifts Add ShiftScheduleType Text(50),FlexiShiftDuration Number,FlexiShiftBreakDuration Number";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        strsql = "Update Shifts set ShiftScheduleType='Static',FlexiShiftDuration=0,FlexiShiftBreakDuration=0";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);


                        strsql = "ALTER TABLE MasterSettings Add  IsBackgroundLeaveRunning Number";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        strsql = "Update MasterSettings  set IsBackgroundLeaveRunning=0";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);


                        strsql = "ALTER TABLE Shifts Add HalfDayStartFrom Text(50),HalfDayGraceTime Number";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        // HalfDayStartFrom is a text column, so '14:30' is stored as a string for
                        // every shift, with no half-day grace.
                        strsql = "Update Shifts set HalfDayStartFrom='14:30',HalfDayGraceTime=0";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);


                        strsql = "ALTER TABLE SystemUsers Add LastLogin Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        // Existing users get an empty string rather than no value.
                        strsql = "Update SystemUsers set LastLogin=''";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);


                        // Only the flag columns and LateEarlyRecurringType get values in the
                        // update that follows. The day, type and late-for columns are left as
                        // added.
                        strsql = "ALTER TABLE Categories Add IsAdjustLateComWithEarly int,AdjustLateComWithEarlyDays int, IsDeductCon_Le_Ab_LateByDays int,IsDeduct_Le_Ab_LateByMins int,IsDeduct_Le_Ab_EarlByMins int,IsPerformSameConsecutiveLate int,IsDeductContiLateLeave int,IsDeductLateByLeave int,IsDeductEarlyByLeave int,DeductContiLateLeaveDay Text(50),DeductContiLateLeaveType1 int,DeductContiLateLeaveType2 int,DeductContiLateLeaveType3 int,DeductContiLateLeaveLateFor int,LateEarlyRecurringType Text(50),DeductLateByLeaveDay Text(50),DeductLateByLeaveType1 int,DeductLateByLeaveType2 int,DeductLateByLeaveType3 int,DeductLateByLeaveLateFor int,DeductEarlyByLeaveDay Text(50),DeductEarlyByLeaveType1 int,DeductEarlyByLeaveType2 int,DeductEarlyByLeaveType3 int,DeductEarlyByLeaveEarlyFor int";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        strsql = "Update Categories set IsAdjustLateComWithEarly=0,AdjustLateComWithEarlyDays=0,IsDeductCon_Le_Ab_LateByDays=0,IsDeduct_Le_Ab_LateByMins=0,IsDeduct_Le_Ab_EarlByMins=0,IsPerformSameConsecutiveLate=0,IsDeductContiLateLeave=0,IsDeductLateByLeave=0,IsDeductEarlyByLeave=0,LateEarlyRecurringType='Daily Basis'";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                        strsql = "ALTER TABLE Categories Add IsDeductCon_Le_Ab_EarlyByDays Number,IsMarkConEarly Number,AbsentTypeConEarly Text(50),ConEarlyDay Number,IsDeductContiEarlyLeave Number,DeductContiEarlyLeaveDay Text(50),DeductContiEarlyLeaveType1 Number,DeductContiEarlyLeaveType2 Number,DeductContiEarlyLeaveType3 Number,DeductContiEarlyLeaveEarlyFor Number,IsPerformSameConsecutiveEarly Number";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        // The early-going columns get defaults: ConEarlyDay and
                        // DeductContiEarlyLeaveEarlyFor become 1, both day types become 'Full
                        // Day', and every flag becomes 0.
                        strsql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=0,IsMarkConEarly=0,AbsentTypeConEarly='Full Day',ConEarlyDay=1,IsDeductContiEarlyLeave=0,DeductContiEarlyLeaveDay='Full Day',DeductContiEarlyLeaveType1=0,DeductContiEarlyLeaveType2=0,DeductContiEarlyLeaveType3=0,DeductContiEarlyLeaveEarlyFor=1,IsPerformSameConsecutiveEarly=0";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        // These four updates treat any nonzero value as set, whereas the Oracle
                        // and SQL Server scripts test for exactly 1. A category with IsMark = -1,
                        // for example, gets its summary flag only in this branch.
                        strsql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=1 where IsMarkConEarly<>0 or IsDeductContiEarlyLeave<>0";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        // IsDeductContiLateLeave was zeroed by the defaults update above, so only
                        // the existing IsMark flag decides here. With IsMark = 1,
                        // IsDeductCon_Le_Ab_LateByDays goes from 0 to 1.
                        strsql = "Update Categories set IsDeductCon_Le_Ab_LateByDays=1 where IsMark<>0 or IsDeductContiLateLeave<>0";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        // Same pattern: IsDeductLateByLeave is already 0, so the existing
                        // IsMarkHalfDay_LateBy flag alone sets IsDeduct_Le_Ab_LateByMins.
                        strsql = "Update Categories set IsDeduct_Le_Ab_LateByMins=1 where IsMarkHalfDay_LateBy<>0 or IsDeductLateByLeave<>0";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                        // Likewise, IsMarkHalfDay_EarlyGoing alone decides
                        // IsDeduct_Le_Ab_EarlByMins.
                        strsql = "Update Categories set IsDeduct_Le_Ab_EarlByMins=1 where IsMarkHalfDay_EarlyGoing<>0 or IsDeductEarlyByLeave<>0";
                        eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);




                    }
                    else
                        if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                        {

                            // On Oracle every step runs on the pending transaction, as the
                            // connection requires, and swallows its own exception. A column or table that already exists does not stop
                            // the rest, so this branch can be rerun over a partly upgraded schema.
                            // The price is that a real failure goes unreported and the version
                            // still moves to 6.9.
                            try
                            {
                                // Oracle puts added columns in parentheses, and DATE replaces the
                                // DateTime type used by the other scripts.
                                strsql = "ALTER TABLE EMPLOYEES Add (EFFECTIVEFROM Date)";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }


                            try
                            {
                                strsql = "ALTER TABLE EMPLOYEES Add (SHIFTPATTERNASSIGNEDON Date)";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                // NUMBER(10,0) is this script's integer type throughout.
                                strsql = "ALTER TABLE EMPLOYEELEAVEENTRIES Add (ISAUTODEDUCT NUMBER(10,0))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                // Runs even when the ALTER above failed. If the column is missing,
                                // this update fails too, and its error is ignored.
                                strsql = "Update EmployeeLeaveEntries set IsAutoDeduct =0";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                strsql = "ALTER TABLE MULTISHIFTS Add ( MULTISHIFTGROUPID NUMBER(10,0))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                strsql = "ALTER TABLE Employees Add ( MultiShiftGroupId NUMBER(10,0))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }


                            try
                            {
                                // The table gets no key or default. Its ids come from the trigger
                                // created next.
                                strsql = "CREATE TABLE MULTISHIFTGROUPS(MULTISHIFTGROUPID  NUMBER(10,0),MULTISHIFTGROUPSNAME VARCHAR2(50),DESCRIPTION VARCHAR2(200),MULTISHIFTGROUPFNAME VARCHAR2(50),SHIFTIDS VARCHAR2(200))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                // The trigger fills MULTISHIFTGROUPID only when an insert leaves
                                // it null, using the current maximum plus one. On an empty table
                                // NVL turns the null MAX into 0, giving 1; with ids 1 and 3
                                // present, the next row gets 4. CREATE OR REPLACE lets a rerun
                                // succeed.
                                strsql = "CREATE OR REPLACE TRIGGER  \"TGR_MULTISHIFTGROUPS\"  BEFORE insert on \"MULTISHIFTGROUPS\" for each row  WHEN (new.MULTISHIFTGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(MULTISHIFTGROUPID),0)+1  FROM MULTISHIFTGROUPS) INTO :new.MULTISHIFTGROUPID FROM   dual; end;";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }


                            try
                            {
                                // Recreates the table the drop at the start removed. If it still
                                // exists, this CREATE fails and is ignored, and the trigger below
                                // is still (re)created.
                                strsql = "CREATE TABLE SHIFTGROUPS(SHIFTGROUPID NUMBER(10,0)  ,SHIFTGROUPCODE VARCHAR2(50),DESCRIPTION VARCHAR2(1000),SHIFTGROUPNAME VARCHAR2(50),SHIFTIDS VARCHAR2(200))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Same max-plus-one scheme as the multi-shift group trigger, for
                                // SHIFTGROUPID.
                                strsql = "CREATE OR REPLACE TRIGGER  \"TGR_SHIFTGROUPS\"  BEFORE insert on \"SHIFTGROUPS\" for each row  WHEN (new.SHIFTGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(SHIFTGROUPID),0)+1  FROM SHIFTGROUPS) INTO :new.SHIFTGROUPID FROM   dual; end;";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                strsql = "CREATE TABLE HOLIDAYGROUPS(HOLIDAYGROUPID NUMBER(10,0)  ,HOLIDAYGROUPCODE VARCHAR2(50),DESCRIPTION VARCHAR2(1000),HOLIDAYGROUPNAME VARCHAR2(50))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Same scheme for HOLIDAYGROUPID.
                                strsql = "CREATE OR REPLACE TRIGGER  \"TGR_HOLIDAYGROUPS\"  BEFORE insert on \"HOLIDAYGROUPS\" for each row  WHEN (new.HOLIDAYGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(HOLIDAYGROUPID),0)+1  FROM HOLIDAYGROUPS) INTO :new.HOLIDAYGROUPID FROM   dual; end;";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                strsql = "ALTER TABLE HOLIDAYS Add ( HOLIDAYGROUPID NUMBER(10,0))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Oracle folds unquoted identifiers to upper case, so the
                                // mixed-case names in these updates match the upper-case columns
                                // added above.
                                strsql = "Update Holidays  set HolidayGroupId=0";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }



                            try
                            {
                                strsql = "ALTER TABLE CATEGORIES Add (FLEXISHIFTID NUMBER(10,0))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                strsql = "Update Categories set FlexiShiftId=0";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }



                            try
                            {
                                // The three shift columns come in one ALTER, so if any of them
                                // already exists, none are added.
                                strsql = "ALTER TABLE SHIFTS Add (SHIFTSCHEDULETYPE VARCHAR2(50),FLEXISHIFTDURATION NUMBER(10,0),FLEXISHIFTBREAKDURATION NUMBER(10,0))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                strsql = "Update Shifts set ShiftScheduleType='Static',FlexiShiftDuration=0,FlexiShiftBreakDuration=0";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                // The background-leave flag is seeded to 0 by the update that
                                // follows.
                                strsql = "ALTER TABLE MASTERSETTINGS Add ( ISBACKGROUNDLEAVERUNNING NUMBER(10,0))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                strsql = "Update MasterSettings  set IsBackgroundLeaveRunning=0";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }


                            try
                            {
                                // The half-day start is seeded below as the text '14:30', with no
                                // grace.
                                strsql = "ALTER TABLE SHIFTS Add (HALFDAYSTARTFROM VARCHAR2(50),HALFDAYGRACETIME NUMBER(10,0))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                strsql = "Update Shifts set HalfDayStartFrom='14:30',HalfDayGraceTime=0";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }



                            try
                            {
                                strsql = "ALTER TABLE SYSTEMUSERS Add (LASTLOGIN VARCHAR2(50))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Oracle stores '' as NULL, so LastLogin ends up null here, unlike
                                // the other two scripts.
                                strsql = "Update SystemUsers set LastLogin=''";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }



                            try
                            {
                                // One ALTER adds all 25 late/early columns. A single existing
                                // column makes the whole statement fail, and then the updates
                                // after it fail as well.
                                strsql = "ALTER TABLE CATEGORIES Add (ISADJUSTLATECOMWITHEARLY NUMBER(10,0),ADJUSTLATECOMWITHEARLYDAYS NUMBER(10,0),ISDEDUCTCON_LE_AB_LATEBYDAYS NUMBER(10,0),ISDEDUCT_LE_AB_LATEBYMINS NUMBER(10,0),ISDEDUCT_LE_AB_EARLBYMINS NUMBER(10,0),ISPERFORMSAMECONSECUTIVELATE NUMBER(10,0),ISDEDUCTCONTILATELEAVE NUMBER(10,0),ISDEDUCTLATEBYLEAVE NUMBER(10,0),ISDEDUCTEARLYBYLEAVE NUMBER(10,0),DEDUCTCONTILATELEAVEDAY VARCHAR2(50),DEDUCTCONTILATELEAVETYPE1 NUMBER(10,0),DEDUCTCONTILATELEAVETYPE2 NUMBER(10,0),DEDUCTCONTILATELEAVETYPE3 NUMBER(10,0),DEDUCTCONTILATELEAVELATEFOR NUMBER(10,0),LATEEARLYRECURRINGTYPE VARCHAR2(50),DEDUCTLATEBYLEAVEDAY VARCHAR2(50),DEDUCTLATEBYLEAVETYPE1 NUMBER(10,0),DEDUCTLATEBYLEAVETYPE2 NUMBER(10,0),DEDUCTLATEBYLEAVETYPE3 NUMBER(10,0),DEDUCTLATEBYLEAVELATEFOR NUMBER(10,0),DEDUCTEARLYBYLEAVEDAY VARCHAR2(50),DEDUCTEARLYBYLEAVETYPE1 NUMBER(10,0),DEDUCTEARLYBYLEAVETYPE2 NUMBER(10,0),DEDUCTEARLYBYLEAVETYPE3 NUMBER(10,0),DEDUCTEARLYBYLEAVEEARLYFOR NUMBER(10,0))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Seeds the same flags and recurring type as the other scripts;
                                // the day, type and late-for columns stay null.
                                strsql = "Update Categories set IsAdjustLateComWithEarly=0,AdjustLateComWithEarlyDays=0,IsDeductCon_Le_Ab_LateByDays=0,IsDeduct_Le_Ab_LateByMins=0,IsDeduct_Le_Ab_EarlByMins=0,IsPerformSameConsecutiveLate=0,IsDeductContiLateLeave=0,IsDeductLateByLeave=0,IsDeductEarlyByLeave=0,LateEarlyRecurringType='Daily Basis'";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }


                            try
                            {
                                // Added this late in the Oracle script; its seeding update follows
                                // directly.
                                strsql = "ALTER TABLE MASTERSETTINGS Add ( OPTIONALHOLIDAYTYPE VARCHAR2(50))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                strsql = "Update MasterSettings set  OptionalHolidayType='RestrictedHoliday'";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }

                            try
                            {
                                strsql = "ALTER TABLE CATEGORIES Add (ISDEDUCTCON_LE_AB_EARLYBYDAYS NUMBER(10,0),ISMARKCONEARLY NUMBER(10,0),ABSENTTYPECONEARLY VARCHAR2(50),CONEARLYDAY NUMBER(10,0),ISDEDUCTCONTIEARLYLEAVE NUMBER(10,0),DEDUCTCONTIEARLYLEAVEDAY VARCHAR2(50),DEDUCTCONTIEARLYLEAVETYPE1 NUMBER(10,0),DEDUCTCONTIEARLYLEAVETYPE2 NUMBER(10,0),DEDUCTCONTIEARLYLEAVETYPE3 NUMBER(10,0),DEDUCTCONTIEARLYLEAVEEARLYFOR NUMBER(10,0),ISPERFORMSAMECONSECUTIVEEARLY NUMBER(10,0))";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // Same early-going defaults as the other scripts: ConEarlyDay and
                                // EarlyFor become 1, and the day types become 'Full Day'.
                                strsql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=0,IsMarkConEarly=0,AbsentTypeConEarly='Full Day',ConEarlyDay=1,IsDeductContiEarlyLeave=0,DeductContiEarlyLeaveDay='Full Day',DeductContiEarlyLeaveType1=0,DeductContiEarlyLeaveType2=0,DeductContiEarlyLeaveType3=0,DeductContiEarlyLeaveEarlyFor=1,IsPerformSameConsecutiveEarly=0";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // This script tests the source flags for exactly 1.
                                strsql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=1 where IsMarkConEarly=1 or IsDeductContiEarlyLeave=1";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // With IsDeductContiLateLeave zeroed just above, only IsMark = 1
                                // sets IsDeductCon_Le_Ab_LateByDays.
                                strsql = "Update Categories set IsDeductCon_Le_Ab_LateByDays=1 where IsMark=1 or IsDeductContiLateLeave=1";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // With IsDeductLateByLeave zeroed, only IsMarkHalfDay_LateBy = 1
                                // sets the flag.
                                strsql = "Update Categories set IsDeduct_Le_Ab_LateByMins=1 where IsMarkHalfDay_LateBy=1 or IsDeductLateByLeave=1";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }
                            try
                            {
                                // With IsDeductEarlyByLeave zeroed, only IsMarkHalfDay_EarlyGoing
                                // = 1 sets the flag.
                                strsql = "Update Categories set IsDeduct_Le_Ab_EarlByMins=1 where IsMarkHalfDay_EarlyGoing=1 or IsDeductEarlyByLeave=1";
                                eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            }
                            catch (Exception ex) { }





                        }
                        else
                        {
                            // Reached for any DatabaseType other than the two above. The dbo
                            // prefix and identity columns are SQL Server syntax.
                            try
                            {
                                // This call is not given objTrans, and its error is ignored. The
                                // CREATE of ShiftGroups below runs whether or not this drop took
                                // effect.
                                strsql = "Drop TABLE dbo.ShiftGroups";
                                eTime_ExecuteNonQuery(strsql);
                            }
                            catch (Exception ex) { }
                            // As in the Access branch, there is no per-statement try here. Any
                            // failure rolls back the whole script and returns its message.
                            strsql = "ALTER TABLE Employees Add EffectiveFrom DateTime";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "ALTER TABLE Employees Add ShiftPatternAssignedOn DateTime";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                            strsql = "ALTER TABLE EmployeeLeaveEntries Add IsAutoDeduct int";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            // Existing leave entries are marked as not auto-deducted.
                            strsql = "Update EmployeeLeaveEntries set IsAutoDeduct =0";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "ALTER TABLE MultiShifts Add  MultiShiftGroupId int";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                            strsql = "ALTER TABLE Employees Add  MultiShiftGroupId int";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            // identity(1,1) numbers new groups from 1 in steps of 1.
                            strsql = "CREATE TABLE dbo.MultiShiftGroups(MultiShiftGroupId  int  identity(1,1),MultiShiftGroupSName varchar(50),Description varchar(200),MultiShiftGroupFName varchar(50),ShiftIds varchar(200))";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                           







                            // The dbo-qualified name creates the table in the dbo schema, whatever
                            // the login's default schema is.
                            strsql = "CREATE TABLE dbo.ShiftGroups(ShiftGroupId int  identity(1,1),ShiftGroupCode varchar(50),Description varchar(1000),ShiftGroupName varchar(50),ShiftIds varchar(200))";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "CREATE TABLE dbo.HolidayGroups(HolidayGroupId int  identity(1,1),HolidayGroupCode varchar(50),Description varchar(1000),HolidayGroupName varchar(50))";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                            strsql = "ALTER TABLE Holidays Add  HolidayGroupId int";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            // Existing holidays get group 0.
                            strsql = "Update Holidays  set HolidayGroupId=0";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                            strsql = "ALTER TABLE Categories Add FlexiShiftId int";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "Update Categories set FlexiShiftId=0";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                            strsql = "ALTER TABLE Shifts Add ShiftScheduleType varchar(50),FlexiShiftDuration int,FlexiShiftBreakDuration int";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            // Every existing shift becomes Static, with zero flexi and break
                            // durations.
                            strsql = "Update Shifts set ShiftScheduleType='Static',FlexiShiftDuration=0,FlexiShiftBreakDuration=0";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                            strsql = "ALTER TABLE MasterSettings Add  IsBackgroundLeaveRunning int";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "Update MasterSettings  set IsBackgroundLeaveRunning=0";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);


                            strsql = "ALTER TABLE Shifts Add HalfDayStartFrom varchar(50),HalfDayGraceTime int";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            // Every existing shift gets the text '14:30' and zero grace.
                            strsql = "Update Shifts set HalfDayStartFrom='14:30',HalfDayGraceTime=0";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "ALTER TABLE SystemUsers Add LastLogin varchar(50)";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "Update SystemUsers set LastLogin=''";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                            strsql = "ALTER TABLE Categories Add IsAdjustLateComWithEarly int,AdjustLateComWithEarlyDays int,IsDeductCon_Le_Ab_LateByDays int,IsDeduct_Le_Ab_LateByMins int,IsDeduct_Le_Ab_EarlByMins int,IsPerformSameConsecutiveLate int,IsDeductContiLateLeave int,IsDeductLateByLeave int,IsDeductEarlyByLeave int,DeductContiLateLeaveDay varchar(50),DeductContiLateLeaveType1 int,DeductContiLateLeaveType2 int,DeductContiLateLeaveType3 int,DeductContiLateLeaveLateFor int,LateEarlyRecurringType varchar(50),DeductLateByLeaveDay varchar(50),DeductLateByLeaveType1 int,DeductLateByLeaveType2 int,DeductLateByLeaveType3 int,DeductLateByLeaveLateFor int,DeductEarlyByLeaveDay varchar(50),DeductEarlyByLeaveType1 int,DeductEarlyByLeaveType2 int,DeductEarlyByLeaveType3 int,DeductEarlyByLeaveEarlyFor int";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            // Only the flags and the recurring type are seeded; the day, type and
                            // late-for columns stay null.
                            strsql = "Update Categories set IsAdjustLateComWithEarly=0,AdjustLateComWithEarlyDays=0,IsDeductCon_Le_Ab_LateByDays=0,IsDeduct_Le_Ab_LateByMins=0,IsDeduct_Le_Ab_EarlByMins=0,IsPerformSameConsecutiveLate=0,IsDeductContiLateLeave=0,IsDeductLateByLeave=0,IsDeductEarlyByLeave=0,LateEarlyRecurringType='Daily Basis'";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "ALTER TABLE MasterSettings Add  OptionalHolidayType varchar(50)";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "Update MasterSettings set  OptionalHolidayType='RestrictedHoliday'";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);

                            strsql = "ALTER TABLE Categories Add IsDeductCon_Le_Ab_EarlyByDays int,IsMarkConEarly int,AbsentTypeConEarly varchar(50),ConEarlyDay int,IsDeductContiEarlyLeave int,DeductContiEarlyLeaveDay varchar(50),DeductContiEarlyLeaveType1 int,DeductContiEarlyLeaveType2 int,DeductContiEarlyLeaveType3 int,DeductContiEarlyLeaveEarlyFor int,IsPerformSameConsecutiveEarly int";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            // Early-going defaults match the other scripts.
                            strsql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=0,IsMarkConEarly=0,AbsentTypeConEarly='Full Day',ConEarlyDay=1,IsDeductContiEarlyLeave=0,DeductContiEarlyLeaveDay='Full Day',DeductContiEarlyLeaveType1=0,DeductContiEarlyLeaveType2=0,DeductContiEarlyLeaveType3=0,DeductContiEarlyLeaveEarlyFor=1,IsPerformSameConsecutiveEarly=0";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            // From here on, only a value of exactly 1 in the source flags sets the
                            // summary flags.
                            strsql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=1 where IsMarkConEarly=1 or IsDeductContiEarlyLeave=1";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            // With IsDeductContiLateLeave already 0, only IsMark = 1 matches.
                            strsql = "Update Categories set IsDeductCon_Le_Ab_LateByDays=1 where IsMark=1 or IsDeductContiLateLeave=1";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "Update Categories set IsDeduct_Le_Ab_LateByMins=1 where IsMarkHalfDay_LateBy=1 or IsDeductLateByLeave=1";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                            strsql = "Update Categories set IsDeduct_Le_Ab_EarlByMins=1 where IsMarkHalfDay_EarlyGoing=1 or IsDeductEarlyByLeave=1";
                            eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);


                        }
                    // The version row is written last, inside the transaction. A failure anywhere
                    // before it leaves 6.8 stored, so the upgrade is attempted again on the next
                    // call.
                    strsql = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.9'";
                    eTime_ExecuteNonQueryWithTransaction(strsql, objTrans);
                    // The caller's MasterDetail is updated before the commit.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.9";
                    // Makes every statement issued with objTrans permanent at once.
                    objTrans.Commit();

                    // Runs after the commit, on the plain connection. It copies each employee's
                    // DOJ into the new EffectiveFrom column.
                    strsql = "Update Employees set EffectiveFrom=DOJ";
                    eTime_ExecuteNonQuery(strsql);
                }
                catch (Exception ex)
                {
                    // Undoes the uncommitted statements and hands the error text back instead of
                    // throwing.
                    objTrans.Rollback();
                    return ex.Message;
                }
            }

            // Reached both when the version did not match and after a successful upgrade.
            return "";
        }


        /// <summary>
        /// Runs two independent deletes on EmployeeAttendanceEntry. The second one depends only on
        /// category settings.
        /// </summary>
        private void CheckAndDeleteEmployeeAtendanceEntry()
        {
            // The # delimiters are the Access date-literal syntax, and <= also removes entries on
            // the cutoff day itself.
            string strsql = "Delete from EmployeeAttendanceEntry where AttendanceDate<=#";
            // AddMonths keeps the day of month where it can and clamps otherwise. Run on the 31st,
            // it gives the last day of the target month when that month is shorter.
            strsql = strsql + DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd") + "#";
            eTime_ExecuteNonQuery(strsql);

            // Only categories with RecordStatus 1 and at least one of the prefix, suffix or both
            // WO-and-H flags set to 1 count.
            strsql = "Select * from Categories where (IsPrefixMarkWOAndHAbsent=1 or IsSuffixMarkWOAndHAbsent=1 or IsBothMarkWOAndHAbsent=1)  and RecordStatus=1 ";
            OleDbDataReader myreader = eTime_ExecuteReader(strsql);
            // Only whether any row exists matters; no row is read. If one exists, every attendance
            // entry is removed, including those newer than the cutoff above.
            if (myreader.HasRows)
            {
                strsql = "Delete from EmployeeAttendanceEntry";
                eTime_ExecuteNonQuery(strsql);
            }
            // The reader is closed only after the delete has run.
            myreader.Close();
        }

    }
}
