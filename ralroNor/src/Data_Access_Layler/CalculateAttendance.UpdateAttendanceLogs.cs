/*
 * Writes one employee's daily attendance result into a month table named
 * AttendanceLogs_<month>_<year>, and creates or widens that table when a statement fails because
 * the table or a column is missing. SetValues fills the display fields of an AttendanceLogs object
 * from the shift settings held on this instance, and uses ConvertMinuteToProperFormat to turn
 * minute counts into HH:MM text. UpdateAttendanceLogs builds an UPDATE statement and sends any
 * exception, with the table name and the statement, to CheckExistenceOfTable. That method reads
 * the error message and DatabaseType, then creates the table for SQL Server, MS Access or Oracle,
 * adds a group of columns, or rethrows. After creating a table it runs the failed statement again;
 * after adding columns it does not.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Passes the statement straight to eTime_ExecuteNonQuery without a catch, so a missing
        /// table or column here is not repaired by CheckExistenceOfTable.
        /// </summary>
        private void ExecuteQuery(string sqlQuery)
        {
            eTime_ExecuteNonQuery(sqlQuery);
        }
       
        /// <summary>
        /// Reads the App_Shift_ and App_Category_ values of this instance, so they must already
        /// describe this record's shift when it is called. It fills begin/end text, break
        /// deduction, shift length and the HH:MM strings, and replaces StatusCode.
        /// </summary>
        private void SetValues(AttendanceLogs objAttendanceLogs)
        {
            objAttendanceLogs.BeginTime = App_Shift_BeginTime.ToString("HH:mm");
            objAttendanceLogs.EndTime = App_Shift_EndTime.ToString("HH:mm");
            // IsPartialDay goes through Convert.ToBoolean, so it must convert to a boolean. On a
            // partial day only the begin and end text change; ShiftDuration below is still
            // measured on the full shift times.
            if (Convert.ToBoolean(objAttendanceLogs.IsPartialDay))
            {
                objAttendanceLogs.BeginTime = App_Shift_PartialDayBeginTime.ToString("HH:mm");
                objAttendanceLogs.EndTime = App_Shift_PartialDayEndTime.ToString("HH:mm");
            }
            double DeductedBreak1Duration = 0;
            double DeductedBreak2Duration = 0;
            int DeductedBreakDuration = 0;
            // Breaks are deducted only when the category flag is on, and each break only when its
            // own flag is true. If DateDiff gives 30 for break 1 and 15 for break 2, the stored
            // deduction is 45; with the category flag off it stays 0 even if breaks are
            // configured.
            if (App_Category_IsDeductBreakHourFromWorkDuration)
            {
                if (App_Shift_Break1 == true)
                    DeductedBreak1Duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_Break1BeginTime, App_Shift_Break1EndTime);
                if (App_Shift_Break2 == true)
                    DeductedBreak2Duration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_Break2BeginTime, App_Shift_Break2EndTime);
                // Convert.ToInt32 rounds the summed minutes to the nearest whole number, with
                // halves going to the even value, rather than truncating.
                DeductedBreakDuration = Convert.ToInt32(DeductedBreak1Duration + DeductedBreak2Duration);
            }
            objAttendanceLogs.DeductedBreakDuration = DeductedBreakDuration;
            double dShiftDuration = 0;
            // Always measured from the full shift begin and end, whatever the partial-day setting.
            // Convert.ToInt16 then narrows the result and throws if it falls outside the short
            // range.
            dShiftDuration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime);
            objAttendanceLogs.ShiftDuration = Convert.ToInt16(dShiftDuration);
            // TotalDuration, LateBy and EarlyBy are read as minute counts and kept alongside their
            // HH:MM text, so the numeric fields must be set before this call.
            objAttendanceLogs.TotalDurationInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.TotalDuration);
            objAttendanceLogs.LateGoingInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.LateBy);
            objAttendanceLogs.EarlyComingInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.EarlyBy);
            // The raw code is overwritten by its customized form, so running SetValues twice on
            // one object would feed an already mapped code back into GetCustomizeStatusCode.
            string Statuscode = objAttendanceLogs.StatusCode;
            string CustomizeStatuscode = CommonFunction.GetCustomizeStatusCode(Statuscode);
            objAttendanceLogs.StatusCode = CustomizeStatuscode;
        }

        /// <summary>
        /// Turns a minute count into hours and minutes separated by a colon. The input is first
        /// rounded to a whole minute, so 89.5 becomes 90 and yields 01:30.
        /// </summary>
        public static string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            string Duration;
            long lngMinutes = Convert.ToInt64(minuteInDouble);
            // Below one hour the hour part is fixed at 00 and the minutes are padded by hand: 5
            // gives 00:05 and 45 gives 00:45.
            if (lngMinutes < 60)
            {
                if (lngMinutes < 10)
                {
                    Duration = "00:0" + lngMinutes;
                }
                else
                {
                    Duration = "00:" + lngMinutes;
                }
            }
            else
            {
                // The second part is the remainder of minutes after whole hours. For example, 125
                // gives 02:05. Hours do not wrap at 24, so 1500 gives 25:00, and PadLeft only
                // pads, so 6000 gives 100:00.
                Duration = (lngMinutes / 60).ToString().PadLeft(2, '0') + ":" + (lngMinutes - ((lngMinutes / 60) * 60)).ToString().PadLeft(2, '0');
            }
            return Duration;
        }

        /// <summary>
        /// Doubling each single quote keeps the value inside its quoted SQL literal. A null comes
        /// back as null, which string concatenation turns into an empty string, so the column
        /// receives '' rather than SQL NULL.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Emits only a parsed integer into the SQL text. Surrounding spaces and a sign are
        /// accepted by long.TryParse, so " 42 " gives 42. Text that does not parse becomes NULL,
        /// and "EmployeeId=NULL" matches no row, so the update changes nothing.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// Sets the five status columns for one employee on one date. If the month table or a
        /// column is missing, repair is attempted through CheckExistenceOfTable.
        /// </summary>
        public void UpdateAttendanceLogs(string AttendanceDate, string EmployeeId, string DetailedStatus, string Status, 
            string DetailedStatusCode, string StatusCode, string Absent)
        {
            // The date is parsed with Convert.ToDateTime under the current culture, and the month
            // is not zero-padded: month 3 gives AttendanceLogs_3_<year>, not
            // AttendanceLogs_03_<year>. The same naming must be used wherever these tables are
            // read.
            string TableName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month + "_" + Convert.ToDateTime(AttendanceDate).Year;
            // AttendanceDate is inserted as given between # delimiters, the MS Access date literal
            // form, and EmployeeId goes in unquoted through ToSqlNumber. Absent is sent as a
            // quoted string even though the table defines it as a number.
            string qry = "Update " + TableName + " Set DetailedStatus='" + EscapeSqlText(DetailedStatus) + "',Status='" + EscapeSqlText(Status) + "',DetailedStatusCode='" + EscapeSqlText(DetailedStatusCode) + "',StatusCode='" + EscapeSqlText(StatusCode) + "',Absent='" + EscapeSqlText(Absent) + "'  where AttendanceDate=#" + EscapeSqlText(AttendanceDate) + "# and EmployeeId=" + ToSqlNumber(EmployeeId);
            try
            {
                // Any failure, not only a missing table, is routed to CheckExistenceOfTable.
                // Exceptions it cannot classify are thrown again from there.
                eTime_ExecuteNonQuery(qry);
            }
            catch (Exception ex)
            {
                // Passing qry lets the update run again once a missing table has been created.
                // When only columns are added, this call's update is not repeated.
                CheckExistenceOfTable(TableName, qry, ex);
            }
        }

        /// <summary>
        /// Checks the error message against fixed text in a set order: the table-missing messages
        /// of each engine first, then the column names. Only the first matching branch runs. When
        /// nothing matches, the caller receives a plain Exception carrying only the original
        /// message text.
        /// </summary>
        private void CheckExistenceOfTable(string TableName, string SQLQuery, Exception ex)
        {
            string qry;
            // Matches only the SQL Server message for a table whose name starts with
            // AttendanceLogs_, and only when DatabaseType is exactly "SQL Server".
            if (ex.Message.Contains("Invalid object name 'AttendanceLogs_") && DatabaseType == "SQL Server")
            {
                // Creates the full current column set in the dbo schema. This list must stay in
                // step with the MS Access and Oracle definitions and with the ALTER branches
                // further down.
                qry = "Create Table dbo." + TableName + "( AttendanceLogId int IDENTITY(1,1) NOT NULL,"
                + "	AttendanceDate datetime NOT NULL,"
                + "	EmployeeId int NOT NULL,"
                + "	InTime nvarchar(255) NULL,"
                + "	InDeviceId nvarchar(255) NULL,"
                + "	OutTime nvarchar(255) NULL,"
                + "	OutDeviceId nvarchar(255) NULL,"
                + "	Duration float NOT NULL,"
                + "	LateBy int NOT NULL,"
                + "	EarlyBy int NOT NULL,"
                + "	IsOnLeave int NOT NULL,"
                + "	LeaveTypeId int NULL,"
                + "	LeaveType nvarchar(50) NULL,"
                + "	LeaveDuration float NULL,"
                + "	LeaveStatus float NULL,"
                + "	LeaveRemarks nvarchar(4000) NULL,"
                + "	IsonSpecialOff int NOT NULL,"
                + "	SpecialOffType nvarchar(255) NULL,"
                + "	SpecialOffRemark nvarchar(4000) NULL,"
                + "	SpecialOffDuration int NULL,"
                + "	WeeklyOff int NOT NULL,"
                + "	Holiday int NOT NULL,"
                + "	PunchRecords ntext NOT NULL,"
                + "	PunchDirections ntext NULL,"
                + "	PunchDevicesName ntext NULL,"
                + "	ShiftId int NOT NULL,"
                + "	Present float NOT NULL,"
                + "	Absent float NOT NULL,"
                + "	DailyLateLOP float NOT NULL,"
                + "DailyEarlyLOP float NOT NULL,"
                + "	DetailedStatus varchar(500) NULL,"
                + "	Status varchar(255) NOT NULL,"
                + "	DetailedStatusCode varchar(500) NULL,"
                + "	StatusCode nvarchar(255) NOT NULL,"
                + "	P1Status nvarchar(255) NULL,"
                + "	P2Status nvarchar(255) NULL,"
                + "	P3Status nvarchar(255) NULL,"
                + "	OverTime int NOT NULL,"
                + "	OverTimeE int NOT NULL,"
                + "	MissedOutPunch int NOT NULL,"
                + "	MissedInPunch int NULL,"
                + "	Remarks nvarchar(4000) NULL,"
                + "	IsOnRestrictedHoliday int NULL,"
                + "	IsOnCompOff int NULL,"
                + "	IsPartialDay int NULL,"
                + "	ReportPunchRecords varchar(4000) NULL,"
                + "	SMSFlag int NULL,"
                + "	CompOff float NULL,"
                + "	EarlyByAdjustment int NULL,"
                + "	LateByAdjustment int NULL,"
                + "	ApplicableSession varchar(50) NULL,"
                + "	LateComEarlygoingAdjustment int NULL,"
                + "IsOverTimeOverride int NULL,"
                + "IsPreverseOverTimeOverride int NULL,"
                + "TotalDuration int Null,"
                + "OverTime1 int Null,"
                + "OverTime2 int Null,"
                + "BeginTime varchar(50),"
                + "EndTime varchar(50),"
                + "TotalDurationInHHMM  varchar(50),"
                + "DeductedBreakDuration int,"
                + "LateGoingInHHMM  varchar(50),"
                + "EarlyComingInHHMM  varchar(50),"
                + "ShiftDuration int,"
                + "InTimeDateTime DateTime,"
                + "OutTimeDateTime DateTime"
                +")";
                // If the CREATE TABLE fails, the exception leaves this method at once and no index
                // is attempted.
                eTime_ExecuteNonQuery(qry);

                // The unique key on (EmployeeId, AttendanceDate) allows one row per employee per
                // day. The covering INCLUDE list leaves out the ntext punch columns, which SQL
                // Server does not allow there.
                try
                {

                    qry = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId_" + TableName + " ON dbo." + TableName + " (EmployeeId ASC, AttendanceDate ASC) INCLUDE (AttendanceLogId, InTime, InDeviceId, OutTime, OutDeviceId, Duration, LateBy, EarlyBy, IsOnLeave, LeaveTypeId, LeaveType, LeaveDuration,LeaveStatus, ShiftId, Present, Absent, DailyLateLOP, DailyEarlyLOP, DetailedStatus, Status, DetailedStatusCode, StatusCode, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch, IsOnRestrictedHoliday, IsOnCompOff, IsPartialDay, SMSFlag, CompOff, EarlyByAdjustment, LateByAdjustment, ApplicableSession, LateComEarlygoingAdjustment, IsOverTimeOverride, IsPreverseOverTimeOverride, TotalDuration,OverTime1, OverTime2, BeginTime, EndTime, TotalDurationInHHMM, DeductedBreakDuration, LateGoingInHHMM, EarlyComingInHHMM, ShiftDuration,IsonSpecialOff, SpecialOffType, WeeklyOff, Holiday, SpecialOffDuration,ReportPunchRecords,SpecialOffRemark,LeaveRemarks,Remarks,InTimeDateTime,OutTimeDateTime)";
                    eTime_ExecuteNonQuery(qry);
                }
                catch (Exception e)
                {
                    // If the covering index fails for any reason, the same unique key is created
                    // without included columns. A failure here propagates to the caller.
                    qry = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId_" + TableName + " ON dbo." + TableName + " (EmployeeId ASC, AttendanceDate ASC)";
                    eTime_ExecuteNonQuery(qry);
                }

                try
                {

                    // A second unique index on AttendanceLogId, first with a covering column list
                    // and then, on any failure, as a bare key.
                    qry = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceLogId_" + TableName + " ON dbo." + TableName + " (AttendanceLogId ASC) INCLUDE (EmployeeId,AttendanceDate, InTime, InDeviceId, OutTime, OutDeviceId, Duration, LateBy, EarlyBy, IsOnLeave, LeaveTypeId, LeaveType, LeaveDuration,LeaveStatus, ShiftId, Present, Absent, DailyLateLOP, DailyEarlyLOP, DetailedStatus, Status, DetailedStatusCode, StatusCode, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch, IsOnRestrictedHoliday, IsOnCompOff, IsPartialDay, SMSFlag, CompOff, EarlyByAdjustment, LateByAdjustment, ApplicableSession, LateComEarlygoingAdjustment, IsOverTimeOverride, IsPreverseOverTimeOverride, TotalDuration,OverTime1, OverTime2, BeginTime, EndTime, TotalDurationInHHMM, DeductedBreakDuration, LateGoingInHHMM, EarlyComingInHHMM, ShiftDuration,IsonSpecialOff, SpecialOffType, WeeklyOff, Holiday, SpecialOffDuration,ReportPunchRecords,SpecialOffRemark,LeaveRemarks,Remarks,InTimeDateTime,OutTimeDateTime)";
                    eTime_ExecuteNonQuery(qry);
                }
                catch (Exception e)
                {
                    qry = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceLogId_" + TableName + " ON dbo." + TableName + " (AttendanceLogId ASC)";
                    eTime_ExecuteNonQuery(qry);
                }

                // Runs the original statement again on the new table; a blank SQLQuery means the
                // table is only created.
                if (!string.IsNullOrWhiteSpace(SQLQuery))
                    eTime_ExecuteNonQuery(SQLQuery);
            }
            else if (ex.Message.Contains("cannot find the input table or query 'AttendanceLogs_") && DatabaseType == "MS Access")
            {
                // The MS Access table keys on the AUTOINCREMENT AttendanceLogId. Unlike the other
                // two engines, no unique index on employee and date is created here.
                qry = "CREATE TABLE " + TableName + "( AttendanceLogId AUTOINCREMENT Not Null,"
                           + "	AttendanceDate datetime,"
                           + "	EmployeeId Long,"
                           + "	InTime text(255),"
                           + "	InDeviceId Long,"
                           + "	OutTime text(255),"
                           + "	OutDeviceId Long,"
                           + "	Duration float,"
                           + "	LateBy Long,"
                           + "	EarlyBy Long,"
                           + "	IsOnLeave YesNo,"
                           + "	LeaveTypeId Long,"
                           + "	LeaveType text(50),"
                           + "	LeaveDuration Number,"
                           + "	LeaveStatus Number,"
                           + "	LeaveRemarks Memo,"
                           + "	IsonSpecialOff YesNo,"
                           + "	SpecialOffType text(255),"
                           + "	SpecialOffRemark Memo,"
                           + "	SpecialOffDuration Long,"
                           + "	WeeklyOff Long,"
                           + "	Holiday Long,"
                           + "	PunchRecords Memo,"
                           + "	PunchDirections Memo,"
                           + "	PunchDevicesName Memo,"
                           + "	ShiftId Long,"
                           + "	Present Number,"
                           + "	Absent Number,"
                           + "	DailyLateLOP Number,"
                           + "DailyEarlyLOP Number,"
                           + "	DetailedStatus text(255),"
                           + "	Status text(255),"
                           + "	DetailedStatusCode text(255),"
                           + "	StatusCode text(255),"
                           + "	P1Status text(255),"
                           + "	P2Status text(255),"
                           + "	P3Status text(255),"
                           + "	OverTime Long,"
                           + "	OverTimeE Long,"
                           + "	MissedOutPunch YesNo,"
                           + "	MissedInPunch YesNo,"
                           + "	Remarks Memo,"
                           + "	IsOnRestrictedHoliday YesNo,"
                           + "	IsOnCompOff YesNo,"
                           + "	IsPartialDay YesNo,"
                           + "	ReportPunchRecords Memo,"
                           + "	SMSFlag YesNo,"
                           + "	CompOff Number,"
                           + "	EarlyByAdjustment Number,"
                           + "	LateByAdjustment Number,"
                           + "	OverTime1 Number,"
                           + "	OverTime2 Number,"
                           + "	ApplicableSession text(50),"
                           + "	LateComEarlygoingAdjustment Number,"
                           + "IsOverTimeOverride Number,"
                           + "IsPreverseOverTimeOverride Number,"
                           + "TotalDuration Long,"
                           + "BeginTime text(50),"
                           + "EndTime text(50),"
                           + "TotalDurationInHHMM  text(50),"
                           + "DeductedBreakDuration Number,"
                           + "LateGoingInHHMM  text(50),"
                           + "EarlyComingInHHMM  text(50),"
                           + "ShiftDuration Number,"
                           + "InTimeDateTime DateTime,"
                           + "OutTimeDateTime DateTime,"
                           + "Constraint " + TableName + "_PK Primary Key (AttendanceLogId))";
                // Sent through eTime_ExecuteNonQuery, so a failure here propagates and the
                // original statement is not run again.
                eTime_ExecuteNonQuery(qry);
                if (!string.IsNullOrWhiteSpace(SQLQuery))
                    eTime_ExecuteNonQuery(SQLQuery);
            }
            else if (ex.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
            {
                // This branch runs DDL through objOleDbConnection directly instead of
                // eTime_ExecuteNonQuery, so it opens that connection first when it is closed or
                // broken.
                if (objOleDbConnection.State == ConnectionState.Broken || objOleDbConnection.State == ConnectionState.Closed)
                {
                    objOleDbConnection.Open();
                }
                // Upper-casing makes the table name match the unquoted identifier Oracle stores,
                // and the constraint, trigger and index names built from it below.
                TableName = TableName.ToUpper();
                // Oracle has no column auto-increment in this definition. The primary key spans
                // ATTENDANCELOGID, ATTENDANCEDATE and EMPLOYEEID, and the id is filled by the
                // trigger created next.
                qry = "CREATE TABLE  " + TableName + "("
                           + "	ATTENDANCELOGID NUMBER(10,0) NOT NULL ENABLE,"
                           + "ATTENDANCEDATE DATE NOT NULL ENABLE,"
                           + "EMPLOYEEID NUMBER(10,0) NOT NULL ENABLE,"
                           + "INTIME VARCHAR2(255),"
                    +"INDEVICEID VARCHAR2(255),"
                     + "	OUTTIME VARCHAR2(255), "
                     + "	OUTDEVICEID VARCHAR2(255), "
                     + "	DURATION FLOAT(126) NOT NULL ENABLE, "
                     + "	LATEBY NUMBER(10,0) NOT NULL ENABLE,"
                     + "EARLYBY NUMBER(10,0) NOT NULL ENABLE, "
                    + "	ISONLEAVE NUMBER(10,0) NOT NULL ENABLE, "
                    + "	LEAVETYPEID NUMBER(10,0),"
                    + "	LEAVETYPE VARCHAR2(50), "
                    + "	LEAVEDURATION FLOAT(126), "
                    + "	LEAVESTATUS NUMBER(18,0), "
                    + "	LEAVEREMARKS VARCHAR2(1000), "
                    + "	ISONSPECIALOFF NUMBER(10,0) NOT NULL ENABLE, "
                    + "	SPECIALOFFTYPE VARCHAR2(255), "
                    + "	SPECIALOFFREMARK VARCHAR2(1000), "
                    + "	SPECIALOFFDURATION NUMBER(10,0), "
                    + "	WEEKLYOFF NUMBER(10,0) NOT NULL ENABLE, "
                    + "	HOLIDAY NUMBER(10,0) NOT NULL ENABLE, "
                    + "	PUNCHRECORDS VARCHAR2(4000) NOT NULL ENABLE, "
                    + "	PUNCHDIRECTIONS VARCHAR2(500), "
                    + "	PUNCHDEVICESNAME VARCHAR2(500), "
                    + "	SHIFTID NUMBER(10,0) NOT NULL ENABLE, "
                    + "	PRESENT FLOAT(126) NOT NULL ENABLE, "
                    + "	ABSENT FLOAT(126) NOT NULL ENABLE, "
                    + "	DETAILEDSTATUS VARCHAR2(500), "
                    + "	STATUS VARCHAR2(255) NOT NULL ENABLE, "
                    + "	DETAILEDSTATUSCODE VARCHAR2(500), "
                    + "	STATUSCODE VARCHAR2(255) NOT NULL ENABLE, "
                    + "	P1STATUS VARCHAR2(255), "
                    + "	P2STATUS VARCHAR2(255), "
                    + "	P3STATUS VARCHAR2(255),"
                + "	OVERTIME NUMBER(10,0) NOT NULL ENABLE, "
                    + "	OVERTIMEE NUMBER(10,0) NOT NULL ENABLE, "
                    + "	MISSEDOUTPUNCH NUMBER(10,0) NOT NULL ENABLE, "
                    + "	MISSEDINPUNCH NUMBER(10,0), "
                    + "	REMARKS VARCHAR2(1000), "
                    + "	ISONRESTRICTEDHOLIDAY NUMBER(10,0), "
                    + "	ISONCOMPOFF NUMBER(10,0), "
                    + "	ISPARTIALDAY NUMBER(10,0), "
                    + "	REPORTPUNCHRECORDS VARCHAR2(500), "
                    + "	SMSFLAG NUMBER(10,0),"
                +"OVERTIME1 NUMBER(10,0),"
                +"OVERTIME2 NUMBER(10,0),"
                +"ISOVERTIMEOVERRIDE NUMBER(10,0),"
                +"ISPREVERSEOVERTIMEOVERRIDE NUMBER(10,0), "
                    + "	COMPOFF NUMBER(10,2), "
                    + "	APPLICABLESESSION VARCHAR2(50), "
                    + "	LATEBYADJUSTMENT NUMBER(10,0), "
                    + "	EARLYBYADJUSTMENT NUMBER(10,0), "
                    + "	LATECOMEARLYGOINGADJUSTMENT NUMBER(10,0), "
                    + "	DAILYLATELOP NUMBER(10,2), "
                    + "	DAILYEARLYLOP NUMBER(10,2),"
                 + "TOTALDURATION NUMBER(10,0),"
                    + "BEGINTIME VARCHAR2(50),"
                    + "ENDTIME VARCHAR2(50),"
                    + "TOTALDURATIONINHHMM  VARCHAR2(50),"
                    + "DEDUCTEDBREAKDURATION NUMBER(10,0),"
                    + "LATEGOINGINHHMM  VARCHAR2(50),"
                    + "EARLYCOMINGINHHMM  VARCHAR2(50),"
                    + "SHIFTDURATION NUMBER(10,0),"
                    + "INTIMEDATETIME DATE,"
                    + "OUTTIMEDATETIME DATE, "
                + "	 CONSTRAINT " + TableName + "_PK PRIMARY KEY (ATTENDANCELOGID, ATTENDANCEDATE, EMPLOYEEID)"
                + " ENABLE   )";
                OleDbCommand command = new OleDbCommand(qry, objOleDbConnection);
                command.ExecuteNonQuery();
                // For an insert that leaves ATTENDANCELOGID empty, the trigger sets it to the
                // table's current maximum plus one, or 1 on an empty table.
                qry = "CREATE OR REPLACE TRIGGER  TGR_" + TableName + "  BEFORE insert on " + TableName + " for each row  WHEN (new.ATTENDANCELOGID IS NULL) begin SELECT (SELECT NVL(MAX(ATTENDANCELOGID),0)+1  FROM " + TableName + ") INTO :new.ATTENDANCELOGID FROM   dual; end;";
                command = new OleDbCommand(qry, objOleDbConnection);
                command.ExecuteNonQuery();
                // Enables the trigger explicitly after creating it.
                qry = "ALTER TRIGGER TGR_" + TableName + " ENABLE";
                command = new OleDbCommand(qry, objOleDbConnection);
                command.ExecuteNonQuery();
                // This unique index allows one row per employee per day, matching the SQL Server
                // key.
                qry = "create unique index UIDX_" + TableName + " ON " + TableName + "(EMPLOYEEID,ATTENDANCEDATE)";
                command = new OleDbCommand(qry, objOleDbConnection);
                command.ExecuteNonQuery();
                // Runs the original statement again once the table, trigger and index exist.
                if (!string.IsNullOrWhiteSpace(SQLQuery))
                    eTime_ExecuteNonQuery(SQLQuery);
            }
            else if (ex.Message.ToUpper().Contains("'TOTALDURATION'"))
            {
                // Only this column is added, and the failed statement is not run again, so the
                // caller's write is lost for this call.
                qry = "";
                if (DatabaseType == "MS Access")
                {
                    qry = "ALTER TABLE " + TableName + " Add TotalDuration Long";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "SQL Server")
                {
                    qry = "ALTER TABLE " + TableName + " Add TotalDuration int";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "Oracle")
                {
                    qry = "ALTER TABLE " + TableName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                    eTime_ExecuteNonQuery(qry);
                }
            }
            else if (ex.Message.ToUpper().Contains("'DAILYLATELOP'"))
            {
                qry = "";
                if (DatabaseType == "MS Access")
                {
                    qry = "ALTER TABLE " + TableName + " Add DailyLateLOP Number";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "SQL Server")
                {
                    qry = "ALTER TABLE " + TableName + " Add DailyLateLOP float";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "Oracle")
                {
                    qry = "ALTER TABLE " + TableName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2))";
                    eTime_ExecuteNonQuery(qry);
                }
            }
            else if (ex.Message.ToUpper().Contains("'DAILYEARLYLOP'"))
            {
                qry = "";
                if (DatabaseType == "MS Access")
                {
                    qry = "ALTER TABLE " + TableName + " Add DailyEarlyLOP Number";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "SQL Server")
                {
                    qry = "ALTER TABLE " + TableName + " Add DailyEarlyLOP float";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "Oracle")
                {
                    qry = "ALTER TABLE " + TableName.ToUpper() + " ADD (DAILYEARLYLOP NUMBER(10,2))";
                    eTime_ExecuteNonQuery(qry);
                }
            }
            else if (ex.Message.ToUpper().Contains("'BEGINTIME'"))
            {
                qry = "";
                if (DatabaseType == "MS Access")
                {
                    qry = "ALTER TABLE " + TableName + " Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "SQL Server")
                {
                    qry = "ALTER TABLE " + TableName + " Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "Oracle")
                {
                    qry = "ALTER TABLE " + TableName.ToUpper() + " ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                    eTime_ExecuteNonQuery(qry);
                }
            }
            else if (ex.Message.ToUpper().Contains("'OVERTIME1'"))
            {
                qry = "";
                if (DatabaseType == "MS Access")
                {
                    qry = "ALTER TABLE " + TableName + " Add OverTime1 Number,OverTime2 Number";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "SQL Server")
                {
                    qry = "ALTER TABLE " + TableName + " Add OverTime1 int,OverTime2 int";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "Oracle")
                {
                    qry = "ALTER TABLE " + TableName.ToUpper() + " ADD (OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                    eTime_ExecuteNonQuery(qry);
                }
            }
            else if (ex.Message.ToUpper().Contains("'SHIFTDURATION'"))
            {
                qry = "";
                if (DatabaseType == "MS Access")
                {
                    qry = "ALTER TABLE " + TableName + " Add ShiftDuration Number";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "SQL Server")
                {
                    qry = "ALTER TABLE " + TableName + " Add ShiftDuration int";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "Oracle")
                {
                    qry = "ALTER TABLE " + TableName.ToUpper() + " ADD (SHIFTDURATION NUMBER(10,0))";
                    eTime_ExecuteNonQuery(qry);
                }
            }
            else if (ex.Message.ToUpper().Contains("'INTIMEDATETIME'"))
            {
                qry = "";
                if (DatabaseType == "MS Access")
                {
                    qry = "ALTER TABLE " + TableName + " Add InTimeDateTime DateTime,OutTimeDateTime DateTime";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "SQL Server")
                {
                    qry = "ALTER TABLE " + TableName + " Add InTimeDateTime DateTime,OutTimeDateTime DateTime";
                    eTime_ExecuteNonQuery(qry);
                }
                else if (DatabaseType == "Oracle")
                {
                    qry = "ALTER TABLE " + TableName.ToUpper() + " ADD (INTIMEDATETIME DATE,OUTTIMEDATETIME DATE)";
                    eTime_ExecuteNonQuery(qry);
                }
            }
            else
            {
                // Raised for any message that no branch recognises, including a table-missing
                // message whose engine does not match DatabaseType.
                throw new Exception(ex.Message);
            }
        }
    }
}
