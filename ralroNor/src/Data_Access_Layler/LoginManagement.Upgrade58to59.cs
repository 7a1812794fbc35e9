/*
 * Upgrades a database whose MasterSettings version reads exactly 5.8 to 5.9, as one method of the
 * partial LoginManagement class. It first reads the stored version. Only on a match does it open a
 * transaction on the shared OleDb connection and run one of two parallel scripts, chosen by
 * DatabaseType: an Access script or a SQL Server script. Both scripts add the multi-shift tables
 * and their seed rows, new columns on existing tables, a message log table and eighteen permission
 * rows. They then restamp the version in the database and in the caller's MasterDetail. Any
 * exception rolls the transaction back and is returned as its message text; a completed upgrade
 * and a skipped one both return an empty string.
 */
using System;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Data.OleDb;
using System.Windows.Forms;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
  public partial class LoginManagement:DatabaseGlobal
  {
      #region Login Version 5.58 to 5.59

      /// <summary>
      /// Output:
      /// output:""=>IsUpdationOk
      ///        =error message when the upgrade failed and was rolled back
      /// </summary>
      /// <param name="objMasterDetail"></param>
      /// <returns></returns>

      private string OfficeSuite58to59(ref MasterDetail objMasterDetail)
      {
          // strSQLCommand is reused for every statement, and each assignment is followed by
          // exactly one execution, so the variable only ever holds the latest command text.
          string strSQLCommand = string.Empty;
           string strVersion = "";
         strSQLCommand = "Select Version from MasterSettings";
         // The scalar result is turned into text with ToString and compared as a string below, so
         // only its string form matters. This read runs outside any transaction, before anything
         // is changed.
         strVersion = eTime_ExecuteScalar(strSQLCommand).ToString();
         // The comparison is exact and case-sensitive, so only a database stamped precisely
         // "Pelvalio Smart Office Suite 5.8" is upgraded. Any other version, including one already
         // at 5.9, skips straight to returning an empty string. This check keeps the script from
         // running twice on the same database, which matters because the CREATE TABLE and ALTER
         // statements below cannot be repeated.
         if (strVersion.Equals("Pelvalio Smart Office Suite 5.8"))
         {
             // Every statement below is passed this same transaction, so the script commits as a
             // whole or not at all. OleDbConnection.BeginTransaction needs the connection to be
             // open already, and nothing in this method opens it. The transaction is created only
             // after the version matched, so a skipped call never starts one.
             OleDbTransaction tran = objOleDbConnection.BeginTransaction();
             try
             {
                 // Only the exact string "MS Access" selects the Access script; every other value,
                 // including a different casing, takes the else branch. The two branches make
                 // largely the same changes in the same order, using AUTOINCREMENT, Number, YesNo
                 // and Text there versus identity(1,1), Int, varchar and nvarchar here.
                 if(DatabaseType=="MS Access")
                 {
                     // MultiShifts holds the shift definitions whose ids the later multi-shift
                     // tables store, and it must exist before the three seed inserts that follow.
                     strSQLCommand = "CREATE TABLE MultiShifts (MultiShiftId AUTOINCREMENT Not Null Primary key,MultiShiftName Text,MultiShiftCode Text,MultiShiftBeginTime Text,MultiShiftEndTime Text,MultiShiftDuration Number,RecordStatus Number,PunchBeginDuration Number,PunchEndDuration Number,IsGraceTimeApplicable YesNo,GraceTime Text,IsPunchBeginDuration YesNo,IsPunchEndDuration YesNo)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // AUTOINCREMENT starts at 1 by default, so in this freshly created table the
                     // three seed rows get ids in insert order: No Shift 1, Weekly Off 2, Holiday
                     // 3. Numeric and YesNo columns are given quoted literals such as '0' and '1',
                     // which the engine converts; RecordStatus is the only field set to 1.
                     strSQLCommand = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('No Shift','NS','00:00','00:00','0','1','0','0','0','0','0','0')";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     strSQLCommand = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Weekly Off','WO','00:00','00:00','0','1','0','0','0','0','0','0')";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // Holiday is the third insert and so takes id 3 in the new table. Reordering
                     // these three inserts changes which id each reserved shift receives.
                     strSQLCommand = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Holiday','H','00:00','00:00','0','1','0','0','0','0','0','0')";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // Each row assigns up to nine MultiShifts ids, in MultiShiftId1 through
                     // MultiShiftId9, to one employee for one Shiftdate. These columns are plain
                     // numbers with no declared link to MultiShifts.
                     strSQLCommand = "CREATE TABLE MultiShiftEmployeeShift (MultiShiftEmployeeShiftId AUTOINCREMENT Not Null Primary key,MultiShiftId1 Number,MultiShiftId2 Number,MultiShiftId3 Number,MultiShiftId4 Number,MultiShiftId5 Number,MultiShiftId6 Number,MultiShiftId7 Number,MultiShiftId8 Number,MultiShiftId9 Number,EmployeeId Number,Shiftdate DateTime,LastModifiedBy Text)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // Same nine-slot layout as MultiShiftEmployeeShift, keyed by DepartmentId
                     // instead of EmployeeId.
                     strSQLCommand = "CREATE TABLE MultiShiftDepartmentShift (MultiShiftDepartmentShiftId AUTOINCREMENT Not Null Primary key,MultiShiftId1 Number,MultiShiftId2 Number,MultiShiftId3 Number,MultiShiftId4 Number,MultiShiftId5 Number,MultiShiftId6 Number,MultiShiftId7 Number,MultiShiftId8 Number,MultiShiftId9 Number,DepartmentId Number,Shiftdate DateTime,LastModifiedBy Text)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
               
                     strSQLCommand = "ALTER TABLE Employees ADD ShiftType Text";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     // The Text column added on the previous line has no value for existing
                     // employees. This fills every row with 'Single Shift in a Day', and it can
                     // only run after that ALTER.
                     strSQLCommand = "Update Employees Set ShiftType ='Single Shift in a Day'";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // Stores one row per employee per AttendanceDate. It has nine repeated
                     // per-shift groups (shift id, punch records, in and out time and device,
                     // duration, late and early) and then day-level leave, off-day, punch and
                     // totals fields. It ends with nine groups of per-shift remarks and status
                     // codes. Here each MultiShiftNPunchRecords sits right after its
                     // MultiShiftIdN, but the else branch places all nine after
                     // ReportPunchRecords. Column positions therefore differ between database
                     // types, and only the column names line up.
                     strSQLCommand = "CREATE TABLE MultiShiftAttendanceLogs (MultiShiftAttendanceLogsId AUTOINCREMENT Not Null Primary key,AttendanceDate DateTime,EmployeeId Number,MultiShiftId1 Number,MultiShift1PunchRecords Text,MultiShiftId1InTime Text,MultiShiftId1InDeviceId Number,MultiShiftId1OutTime Text,MultiShiftId1OutDeviceId Number,MultiShiftId1Duration Text,MultiShiftId1LateBy Text,MultiShiftId1EarlyBy Text,MultiShiftId2 Number,MultiShift2PunchRecords Text,MultiShiftId2InTime Text,MultiShiftId2InDeviceId Number,MultiShiftId2OutTime Text,MultiShiftId2OutDeviceId Number,MultiShiftId2Duration Text,MultiShiftId2LateBy Text,MultiShiftId2EarlyBy Text,MultiShiftId3 Number,MultiShift3PunchRecords Text,MultiShiftId3InTime Text,MultiShiftId3InDeviceId Number,MultiShiftId3OutTime Text,MultiShiftId3OutDeviceId Number,MultiShiftId3Duration Text,MultiShiftId3LateBy Text,MultiShiftId3EarlyBy Text,MultiShiftId4 Number,MultiShift4PunchRecords Text,MultiShiftId4InTime Text,MultiShiftId4InDeviceId Number,MultiShiftId4OutTime Text,MultiShiftId4OutDeviceId Number,MultiShiftId4Duration Text,MultiShiftId4LateBy Text,MultiShiftId4EarlyBy Text,MultiShiftId5 Number,MultiShift5PunchRecords Text,MultiShiftId5InTime Text,MultiShiftId5InDeviceId Number,MultiShiftId5OutTime Text,MultiShiftId5OutDeviceId Number,MultiShiftId5Duration Text,MultiShiftId5LateBy Text,MultiShiftId5EarlyBy Text,MultiShiftId6 Number,MultiShift6PunchRecords Text,MultiShiftId6InTime Text,MultiShiftId6InDeviceId Number,MultiShiftId6OutTime Text,MultiShiftId6OutDeviceId Number,MultiShiftId6Duration Text,MultiShiftId6LateBy Text,MultiShiftId6EarlyBy Text,MultiShiftId7 Number,MultiShift7PunchRecords Text,MultiShiftId7InTime Text,MultiShiftId7InDeviceId Number,MultiShiftId7OutTime Text,MultiShiftId7OutDeviceId Number,MultiShiftId7Duration Text,MultiShiftId7LateBy Text,MultiShiftId7EarlyBy Text,MultiShiftId8 Number,MultiShift8PunchRecords Text,MultiShiftId8InTime Text,MultiShiftId8InDeviceId Number,MultiShiftId8OutTime Text,MultiShiftId8OutDeviceId Number,MultiShiftId8Duration Text,MultiShiftId8LateBy Text,MultiShiftId8EarlyBy Text,MultiShiftId9 Number,MultiShift9PunchRecords Text,MultiShiftId9InTime Text,MultiShiftId9InDeviceId Number,MultiShiftId9OutTime Text,MultiShiftId9OutDeviceId Number,MultiShiftId9Duration Text,MultiShiftId9LateBy Text,MultiShiftId9EarlyBy Text,IsOnLeave Text,LeaveTypeId Number,LeaveType Text,LeaveDuration Text,LeaveStatus Text,LeaveRemarks Text,IsonSpecialOff Text,SpecialOffType Text,SpecialOffRemark Text,SpecialOffDuration Text,WeeklyOff Text,Holiday Text,PunchRecords Text,PunchDirections Text,PunchDevicesName Text,Present Text,Absent Text,OverTime Text,OverTimeE Text,MissedOutPunch Text,MissedInPunch Text,Remarks Text,IsOnRestrictedHoliday Text,IsOnCompOff Text,ReportPunchRecords Text,MultiShift1Remarks Text,MultiShift1StatusCode Text,MultiShift1DetailedStatusCode Text,MultiShift1Status Text,MultiShift1DetailedStatus Text,MultiShift2Remarks Text,MultiShift2StatusCode Text,MultiShift2DetailedStatusCode Text,MultiShift2Status Text,MultiShift2DetailedStatus Text,MultiShift3Remarks Text,MultiShift3StatusCode Text,MultiShift3DetailedStatusCode Text,MultiShift3Status Text,MultiShift3DetailedStatus Text,MultiShift4Remarks Text,MultiShift4StatusCode Text,MultiShift4DetailedStatusCode Text,MultiShift4Status Text,MultiShift4DetailedStatus Text,MultiShift5Remarks Text,MultiShift5StatusCode Text,MultiShift5DetailedStatusCode Text,MultiShift5Status Text,MultiShift5DetailedStatus Text,MultiShift6Remarks Text,MultiShift6StatusCode Text,MultiShift6DetailedStatusCode Text,MultiShift6Status Text,MultiShift6DetailedStatus Text,MultiShift7Remarks Text,MultiShift7StatusCode Text,MultiShift7DetailedStatusCode Text,MultiShift7Status Text,MultiShift7DetailedStatus Text,MultiShift8Remarks Text,MultiShift8StatusCode Text,MultiShift8DetailedStatusCode Text,MultiShift8Status Text,MultiShift8DetailedStatus Text,MultiShift9Remarks Text,MultiShift9StatusCode Text,MultiShift9DetailedStatusCode Text,MultiShift9Status Text,MultiShift9DetailedStatus Text)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
   
                     // No UPDATE follows this column, unlike ShiftType and ConsiderWP_HPInOT, so
                     // existing attendance rows keep whatever value the engine gives a newly added
                     // column.
                     strSQLCommand = "ALTER TABLE AttendanceLogs ADD SMSFlag YesNo";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     strSQLCommand = "ALTER TABLE Categories ADD ConsiderWP_HPInOT YesNo";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     // Gives the new flag an explicit 0 on every existing category.
                     strSQLCommand = "Update Categories Set ConsiderWP_HPInOT=0";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // Only EmployeeCode is sized here, at 50 characters; the other Text columns
                     // take the Access default size.
                     strSQLCommand="CREATE TABLE MessageLogs (MessageLogId AUTOINCREMENT Not Null Primary key,DownloadDate DateTime,EmployeeCode TEXT(50),LogDate DateTime,MessageText Text,Status Text)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // Only the leave type with id 1 changes; every other leave type keeps its
                     // IsAllowNegativeBalance value.
                     strSQLCommand = "UPDATE LeaveTypes SET IsAllowNegativeBalance = 0 where LeaveTypeId=1;";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);                  

                     // Adds eighteen permissions with fixed ids from 85 to 102. ParentId 0 marks a
                     // top-level entry, and every other row points at its parent's id. ShiftRoster
                     // 85 has children 86 to 89, EmployeeCompOff 91 has 92 to 95, and
                     // EmployeeRestrictedHoliday 96 has 97 to 100; 90, 101 and 102 stand alone.
                     // Each parent is inserted before its children. Because the ids are explicit,
                     // if Permissions rejects an id that already exists, the exception rolls back
                     // the entire upgrade.
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(85,'ShiftRoster',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(86,'ViewShiftRoster',85)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(87,'AddShiftRoster',85)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(88,'EditShiftRoster',85)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(89,'DeleteShiftRoster',85)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     // Multi Shift (90) is a top-level entry and gets no children in this script.
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(90,'Multi Shift',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(91,'EmployeeCompOff',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(92,'ViewEmployeeCompOff',91)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(93,'AddEmployeeCompOff',91)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(94,'EditEmployeeCompOff',91)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(95,'DeleteEmployeeCompOff',91)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(96,'EmployeeRestrictedHoliday',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(97,'ViewEmployeeRestrictedHoliday',96)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(98,'AddEmployeeRestrictedHoliday',96)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(99,'EditEmployeeRestrictedHoliday',96)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(100,'DeleteEmployeeRestrictedHoliday',96)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     // TextSMSSettings (101) and TextSMSLogs (102) close the list as top-level
                     // entries.
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(101,'TextSMSSettings',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(102,'TextSMSLogs',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                 }
                 else
                 {

                     // Same MultiShifts columns as the Access script, with Int standing in for
                     // both Number and YesNo. IsGraceTimeApplicable and the two IsPunch flags
                     // therefore hold 0 or 1 as integers. identity(1,1) starts at 1 and steps by
                     // 1.
                     strSQLCommand = "CREATE TABLE MultiShifts (MultiShiftId Int identity(1,1),MultiShiftName varchar(50),MultiShiftCode varchar(50),MultiShiftBeginTime varchar(50),MultiShiftEndTime varchar(50),MultiShiftDuration Int,RecordStatus Int,PunchBeginDuration Int,PunchEndDuration Int,IsGraceTimeApplicable Int,GraceTime varchar(50),IsPunchBeginDuration Int,IsPunchEndDuration Int)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // With identity(1,1) on a new table, these three seed rows become ids 1, 2
                     // and 3 in this order, as in the Access script. The quoted '0' and '1' values
                     // are converted implicitly into the Int columns.
                     strSQLCommand = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('No Shift','NS','00:00','00:00','0','1','0','0','0','0','0','0')";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     strSQLCommand = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Weekly Off','WO','00:00','00:00','0','1','0','0','0','0','0','0')";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     strSQLCommand = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Holiday','H','00:00','00:00','0','1','0','0','0','0','0','0')";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // Same nine-slot employee layout as the Access version, with LastModifiedBy
                     // limited to varchar(50).
                     strSQLCommand = "CREATE TABLE MultiShiftEmployeeShift (MultiShiftEmployeeShiftId Int identity(1,1),MultiShiftId1 Int,MultiShiftId2 Int,MultiShiftId3 Int,MultiShiftId4 Int,MultiShiftId5 Int,MultiShiftId6 Int,MultiShiftId7 Int,MultiShiftId8 Int,MultiShiftId9 Int,EmployeeId Int,Shiftdate DateTime,LastModifiedBy varchar(50))";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     strSQLCommand = "CREATE TABLE MultiShiftDepartmentShift (MultiShiftDepartmentShiftId  Int identity(1,1),MultiShiftId1 Int,MultiShiftId2 Int,MultiShiftId3 Int,MultiShiftId4 Int,MultiShiftId5 Int,MultiShiftId6 Int,MultiShiftId7 Int,MultiShiftId8 Int,MultiShiftId9 Int,DepartmentId Int,Shiftdate DateTime,LastModifiedBy varchar(50))";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                
                     strSQLCommand = "ALTER TABLE Employees ADD ShiftType varchar(50)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     // The varchar column added just above would otherwise be NULL for every
                     // existing employee; this gives each one 'Single Shift in a Day'.
                     strSQLCommand = "Update Employees Set ShiftType ='Single Shift in a Day'";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // Same logical content as the Access MultiShiftAttendanceLogs, with every
                     // text field as nvarchar(200), so a punch list, remark or status longer than
                     // 200 characters cannot be stored. The nine MultiShiftNPunchRecords columns
                     // come after ReportPunchRecords here instead of beside their shift ids.
                     strSQLCommand = "CREATE TABLE MultiShiftAttendanceLogs (MultiShiftAttendanceLogsId Int identity(1,1),AttendanceDate DateTime,EmployeeId Int,MultiShiftId1 Int,MultiShiftId1InTime nvarchar(200),MultiShiftId1InDeviceId Int,MultiShiftId1OutTime nvarchar(200),MultiShiftId1OutDeviceId Int,MultiShiftId1Duration nvarchar(200),MultiShiftId1LateBy nvarchar(200),MultiShiftId1EarlyBy nvarchar(200),MultiShiftId2 Int,MultiShiftId2InTime nvarchar(200),MultiShiftId2InDeviceId Int,MultiShiftId2OutTime nvarchar(200),MultiShiftId2OutDeviceId Int,MultiShiftId2Duration nvarchar(200),MultiShiftId2LateBy nvarchar(200),MultiShiftId2EarlyBy nvarchar(200),MultiShiftId3 Int,MultiShiftId3InTime nvarchar(200),MultiShiftId3InDeviceId Int,MultiShiftId3OutTime nvarchar(200),MultiShiftId3OutDeviceId Int,MultiShiftId3Duration nvarchar(200),MultiShiftId3LateBy nvarchar(200),MultiShiftId3EarlyBy nvarchar(200),MultiShiftId4 Int,MultiShiftId4InTime nvarchar(200),MultiShiftId4InDeviceId Int,MultiShiftId4OutTime nvarchar(200),MultiShiftId4OutDeviceId Int,MultiShiftId4Duration nvarchar(200),MultiShiftId4LateBy nvarchar(200),MultiShiftId4EarlyBy nvarchar(200),MultiShiftId5 Int,MultiShiftId5InTime nvarchar(200),MultiShiftId5InDeviceId Int,MultiShiftId5OutTime nvarchar(200),MultiShiftId5OutDeviceId Int,MultiShiftId5Duration nvarchar(200),MultiShiftId5LateBy nvarchar(200),MultiShiftId5EarlyBy nvarchar(200),MultiShiftId6 Int,MultiShiftId6InTime nvarchar(200),MultiShiftId6InDeviceId Int,MultiShiftId6OutTime nvarchar(200),MultiShiftId6OutDeviceId Int,MultiShiftId6Duration nvarchar(200),MultiShiftId6LateBy nvarchar(200),MultiShiftId6EarlyBy nvarchar(200),MultiShiftId7 Int,MultiShiftId7InTime nvarchar(200),MultiShiftId7InDeviceId Int,MultiShiftId7OutTime nvarchar(200),MultiShiftId7OutDeviceId Int,MultiShiftId7Duration nvarchar(200),MultiShiftId7LateBy nvarchar(200),MultiShiftId7EarlyBy nvarchar(200),MultiShiftId8 Int,MultiShiftId8InTime nvarchar(200),MultiShiftId8InDeviceId Int,MultiShiftId8OutTime nvarchar(200),MultiShiftId8OutDeviceId Int,MultiShiftId8Duration nvarchar(200),MultiShiftId8LateBy nvarchar(200),MultiShiftId8EarlyBy nvarchar(200),MultiShiftId9 Int,MultiShiftId9InTime nvarchar(200),MultiShiftId9InDeviceId Int,MultiShiftId9OutTime nvarchar(200),MultiShiftId9OutDeviceId Int,MultiShiftId9Duration nvarchar(200),MultiShiftId9LateBy nvarchar(200),MultiShiftId9EarlyBy nvarchar(200),IsOnLeave nvarchar(200),LeaveTypeId Int,LeaveType nvarchar(200),LeaveDuration nvarchar(200),LeaveStatus nvarchar(200),LeaveRemarks nvarchar(200),IsonSpecialOff nvarchar(200),SpecialOffType nvarchar(200),SpecialOffRemark nvarchar(200),SpecialOffDuration nvarchar(200),WeeklyOff nvarchar(200),Holiday nvarchar(200),PunchRecords nvarchar(200),PunchDirections nvarchar(200),PunchDevicesName nvarchar(200),Present nvarchar(200),Absent nvarchar(200),OverTime nvarchar(200),OverTimeE nvarchar(200),MissedOutPunch nvarchar(200),MissedInPunch nvarchar(200),Remarks nvarchar(200),IsOnRestrictedHoliday nvarchar(200),IsOnCompOff nvarchar(200),ReportPunchRecords nvarchar(200),MultiShift1PunchRecords nvarchar(200),MultiShift2PunchRecords nvarchar(200),MultiShift3PunchRecords nvarchar(200),MultiShift4PunchRecords nvarchar(200),MultiShift5PunchRecords nvarchar(200),MultiShift6PunchRecords nvarchar(200),MultiShift7PunchRecords nvarchar(200),MultiShift8PunchRecords nvarchar(200),MultiShift9PunchRecords nvarchar(200),MultiShift1Remarks nvarchar(200),MultiShift1StatusCode nvarchar(200),MultiShift1DetailedStatusCode nvarchar(200),MultiShift1Status nvarchar(200),MultiShift1DetailedStatus nvarchar(200),MultiShift2Remarks nvarchar(200),MultiShift2StatusCode nvarchar(200),MultiShift2DetailedStatusCode nvarchar(200),MultiShift2Status nvarchar(200),MultiShift2DetailedStatus nvarchar(200),MultiShift3Remarks nvarchar(200),MultiShift3StatusCode nvarchar(200),MultiShift3DetailedStatusCode nvarchar(200),MultiShift3Status nvarchar(200),MultiShift3DetailedStatus nvarchar(200),MultiShift4Remarks nvarchar(200),MultiShift4StatusCode nvarchar(200),MultiShift4DetailedStatusCode nvarchar(200),MultiShift4Status nvarchar(200),MultiShift4DetailedStatus nvarchar(200),MultiShift5Remarks nvarchar(200),MultiShift5StatusCode nvarchar(200),MultiShift5DetailedStatusCode nvarchar(200),MultiShift5Status nvarchar(200),MultiShift5DetailedStatus nvarchar(200),MultiShift6Remarks nvarchar(200),MultiShift6StatusCode nvarchar(200),MultiShift6DetailedStatusCode nvarchar(200),MultiShift6Status nvarchar(200),MultiShift6DetailedStatus nvarchar(200),MultiShift7Remarks nvarchar(200),MultiShift7StatusCode nvarchar(200),MultiShift7DetailedStatusCode nvarchar(200),MultiShift7Status nvarchar(200),MultiShift7DetailedStatus nvarchar(200),MultiShift8Remarks nvarchar(200),MultiShift8StatusCode nvarchar(200),MultiShift8DetailedStatusCode nvarchar(200),MultiShift8Status nvarchar(200),MultiShift8DetailedStatus nvarchar(200),MultiShift9Remarks nvarchar(200),MultiShift9StatusCode nvarchar(200),MultiShift9DetailedStatusCode nvarchar(200),MultiShift9Status nvarchar(200),MultiShift9DetailedStatus nvarchar(200))";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                 
                     // Added without an UPDATE, so on this branch existing AttendanceLogs rows
                     // hold NULL in SMSFlag.
                     strSQLCommand = "ALTER TABLE AttendanceLogs ADD SMSFlag Int";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     strSQLCommand = "ALTER TABLE Categories ADD ConsiderWP_HPInOT Int";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     // As in the Access script, every existing category gets an explicit 0 in the
                     // new column.
                     strSQLCommand = "Update Categories Set ConsiderWP_HPInOT=0";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     // Runs only on this branch; the Access script has no matching statement. For
                     // the category with id 1 it sets the three punch flags to 1, and all other
                     // categories are untouched. These three columns are not created in this
                     // method, so they must already exist, or the statement throws and the whole
                     // upgrade rolls back.
                     strSQLCommand = "update Categories set IsConsiderFirstAndLastPunch=1,IsConsiderEarlyComingPunch=1,IsConsiderLateGoingPunch=1 where CategoryId=1";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // On SQL Server, EmployeeCode and Status are each capped at nvarchar(50), and
                     // MessageText at nvarchar(255) to match the Access text field.
                     strSQLCommand = "CREATE TABLE MessageLogs (MessageLogId Int identity(1,1),DownloadDate DateTime,EmployeeCode nvarchar(50),LogDate DateTime,MessageText nvarchar(255),Status nvarchar(50))";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                     // Same single-row change to leave type 1 as the Access script.
                     strSQLCommand = "UPDATE LeaveTypes SET IsAllowNegativeBalance = 0 where LeaveTypeId=1;";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);                     
                 
                     // Same eighteen ids, names and parents as the Access list. Editing one list
                     // does not change the other, so the two database types only match while both
                     // are edited alike.
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(85,'ShiftRoster',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(86,'ViewShiftRoster',85)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(87,'AddShiftRoster',85)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(88,'EditShiftRoster',85)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(89,'DeleteShiftRoster',85)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(90,'Multi Shift',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(91,'EmployeeCompOff',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(92,'ViewEmployeeCompOff',91)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(93,'AddEmployeeCompOff',91)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(94,'EditEmployeeCompOff',91)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(95,'DeleteEmployeeCompOff',91)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(96,'EmployeeRestrictedHoliday',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(97,'ViewEmployeeRestrictedHoliday',96)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(98,'AddEmployeeRestrictedHoliday',96)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(99,'EditEmployeeRestrictedHoliday',96)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(100,'DeleteEmployeeRestrictedHoliday',96)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(101,'TextSMSSettings',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                     strSQLCommand = "insert into Permissions(PermissionId,Permission,ParentId) values(102,'TextSMSLogs',0)";
                     eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                 }

                 #region Update Database Version in MasterSettings
                 // The version stamp is written inside the same transaction, so it changes only if
                 // every earlier statement succeeded. After a rollback the database still reads
                 // 5.8, and the version check matches again on the next call. With no WHERE
                 // clause, every MasterSettings row is restamped.
                 strSQLCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.9'";
                 eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                 // The caller sees the new version through the ref parameter. This line is reached
                 // only when no earlier statement threw.
                 objMasterDetail.Version = "Pelvalio Smart Office Suite 5.9";
                 #endregion

                 // Nothing done under tran is made permanent until this call.
                 tran.Commit();
             }
             catch (Exception ex)
             {
                 // Rollback undoes every statement run under tran. On the SQL Server branch DDL is
                 // transactional, so created tables and added columns are removed along with the
                 // inserted rows.
                 tran.Rollback();
                 // The exception text is the only failure signal the caller gets. Returning from
                 // inside catch still runs the finally block before control leaves.
                 return ex.Message;
             }
             finally
             {
                 // Runs after a commit and after a rollback alike, so the transaction object is
                 // released on both paths.
                 tran.Dispose();
             }
         }
              
          // Reached both after a completed upgrade and when the version did not match, so an empty
          // result alone does not show whether anything changed. objMasterDetail.Version does show
          // it, because it is set only on the upgrade path.
          return "";
      }
    #endregion      
  }
}
