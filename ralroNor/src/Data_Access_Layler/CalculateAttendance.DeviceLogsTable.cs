/*
 * Two private helpers of the attendance calculator. The first handles a failed query: when the
 * exception text shows a missing DeviceLogs_ table and DatabaseGlobal.DatabaseType matches, it
 * creates that table with a schema and index for that engine (SQL Server, MS Access or Oracle).
 * The second compares a stored DataRow with an AttendanceLogs object, column by column, mostly as
 * strings. They share only DatabaseGlobal's database type, its OleDb connection and
 * eTime_ExecuteNonQuery.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Picks a branch only when both the exception text and the configured database type match,
        /// so a missing-table message for another engine goes to the final else. That else throws a
        /// new Exception carrying only ex.Message, so the original exception type and stack trace
        /// are not passed on. Table and index names are joined straight into the DDL, so TableName
        /// must already be a valid identifier for the chosen engine.
        /// </summary>
        void CheckExistenceofDeviceLogsTable(Exception ex, string TableName)
        {
            string sqlMessage;
            // The match is on the start of the quoted object name, so any table whose name begins
            // with DeviceLogs_ under dbo takes this branch.
            if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
            {
                // DeviceLogId is IDENTITY(1,1), so inserts can leave it out. This branch declares
                // no primary key. Only the index created below is added.
                sqlMessage = "CREATE TABLE " + TableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL," +
                   "AttenndanceMarkingType varchar(50) Null," +
                   "	DownloadDate datetime NOT NULL," +
                   "DeviceId int NOT NULL," +
                   "UserId varchar(50) NOT NULL," +
                   "LogDate datetime NOT NULL," +
                   "Direction varchar(10) NOT NULL," +
                   "AttDirection varchar(10) NOT NULL," +
                   "AlternateAttDirection varchar(10) NULL," +
                   "StatusCode varchar(10) NULL," +
                   "WorkCode varchar(10) NULL," +
                   "Duration int NULL," +
                   "Remarks varchar(500) NULL," +
                   "SMSFlag int NULL," +
                   "VerificationMode varchar(50) NULL," +
                   "IsApproved int NULL," +
                   "LogRecordLocation varchar(200) NULL," +
                   "ManagerRemarks varchar(200) NULL," +
                   "AttMarkAndroidIMEINo varchar(50) NULL)";

                // The table has to exist before the index statements below, which refer to it.
                eTime_ExecuteNonQuery(sqlMessage);

                // First tries a covering index that also carries AttDirection. Any failure, not
                // only a syntax error, falls into the catch, which creates the same key index
                // without INCLUDE. If that second statement also fails, its exception leaves this
                // method.
                try
                {
                    // The index name uses the table name with "dbo." removed, so
                    // "dbo.DeviceLogs_X" gives IX_LogDate_UserId_DeviceId_DeviceLogs_X. Each log
                    // table therefore gets its own index name.
                    sqlMessage = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + TableName.Replace("dbo.", "")
                        + " ON " + TableName + " (LogDate ASC,UserId ASC,DeviceId ASC) INCLUDE (AttDirection)";
                    eTime_ExecuteNonQuery(sqlMessage);
                }
                catch (Exception)
                {
                    sqlMessage = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + TableName.Replace("dbo.", "")
                        + " ON " + TableName + " (LogDate ASC,UserId ASC,DeviceId ASC)";
                    eTime_ExecuteNonQuery(sqlMessage);
                }

            }
            else if (ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
            {
                // Removes every ".dbo" occurrence from the name before it goes into the Access
                // DDL.
                TableName = TableName.Replace(".dbo", "");

                // DeviceLogId is AUTOINCREMENT and is the primary key, through a constraint named
                // after the table plus _PK. Unlike the SQL Server schema, DownloadDate and
                // DeviceId may be null here, and SMSFlag is a YesNo column.
                sqlMessage = "CREATE TABLE " + TableName + " (DeviceLogId AUTOINCREMENT Not Null," +
            "AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null," +
            "LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255)," +
            "AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number," +
            "Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,LogRecordLocation Text(200) NULL,ManagerRemarks Text(200) NULL,AttMarkAndroidIMEINo Text(50) NULL" +
            ",Constraint " + TableName + "_PK Primary Key (DeviceLogId))";

                eTime_ExecuteNonQuery(sqlMessage);

                // This unique index on (UserId, LogDate) makes a second row for the same user at
                // the same timestamp fail on insert.
                sqlMessage = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + TableName + " (UserId ASC, LogDate ASC)";
                eTime_ExecuteNonQuery(sqlMessage);
            }
            else if (ex.Message.ToLower().Contains("does not exist") && eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
            {
                TableName = TableName.Replace(".dbo", "");

                // This branch runs its commands on the shared objOleDbConnection directly rather
                // than through eTime_ExecuteNonQuery. The connection is therefore opened here when
                // its state is Closed or Broken.
                if (eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Broken ||
                    eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Closed)
                {
                    eTimeMate.DatabaseGlobal.objOleDbConnection.Open();
                }

                // Upper-cases the name so the table, constraint, trigger and index names stay
                // consistent with each other. For example, "DeviceLogs_X" yields DEVICELOGS_X,
                // DEVICELOGS_X_PK and TGR_DEVICELOGS_X.
                TableName = TableName.ToUpper();

                // DEVICELOGID is a plain NUMBER primary key with no automatic value. The trigger
                // created next supplies it.
                sqlMessage = "CREATE TABLE " + TableName + "(DEVICELOGID " + "\t NUMBER(10,0) NOT NULL ENABLE,ATTENNDANCEMARKINGTYPE VARCHAR2(50) Null,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NULL,ATTDIRECTION VARCHAR2(10) NULL,ALTERNATEATTDIRECTION VARCHAR2(20) NULL,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LOGRECORDLOCATION VARCHAR2(200) NULL,MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL,CONSTRAINT " + TableName + "_PK PRIMARY KEY(DEVICELOGID))";

                OleDbCommand cmd = new OleDbCommand(sqlMessage, eTimeMate.DatabaseGlobal.objOleDbConnection);
                cmd.ExecuteNonQuery();

                // Before each insert that leaves DEVICELOGID null, the trigger sets it to the
                // current maximum plus one. NVL turns an empty table's null maximum into 0, so the
                // first row gets 1. If the maximum is 41, the next row gets 42.
                sqlMessage = "CREATE OR REPLACE TRIGGER  TGR_" + TableName + "  BEFORE insert on " + TableName + " for each row" +
            "  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + TableName + ") INTO :new.DEVICELOGID FROM   dual; end;";
                cmd = new OleDbCommand(sqlMessage, eTimeMate.DatabaseGlobal.objOleDbConnection);
                cmd.ExecuteNonQuery();

                // Enables the trigger explicitly after creating it.
                sqlMessage = "ALTER TRIGGER TGR_" + TableName + " ENABLE";
                cmd = new OleDbCommand(sqlMessage, eTimeMate.DatabaseGlobal.objOleDbConnection);
                cmd.ExecuteNonQuery();

                // Gives Oracle the same unique (USERID, LOGDATE) rule as the Access table.
                sqlMessage = "create unique index UIDX_" + TableName + " ON " + TableName + "(USERID,LOGDATE)";
                cmd = new OleDbCommand(sqlMessage, eTimeMate.DatabaseGlobal.objOleDbConnection);
                cmd.ExecuteNonQuery();

            }
            else
                throw new Exception(ex.Message);
        }

        /// <summary>
        /// Returns true only when every listed column of the row equals the matching property of
        /// the object. Most pairs are compared as ToString() text, so both sides must format
        /// identically under the current culture: a value stored as 1.50 does not match one that
        /// prints as 1.5. The flag columns go through Convert.ToBoolean on both sides, so a DBNull
        /// in those columns throws instead of comparing unequal.
        /// </summary>
        bool IsRowEqual(System.Data.DataRow objNewDataRow, ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Special cases in this chain: LeaveStatus is converted to double before formatting,
            // and AttendanceDate is reformatted as yyyy-MM-dd, so the object's value must print in
            // that form. For InTimeDateTime and OutTimeDateTime, a DBNull column is replaced by
            // fixed placeholder text; otherwise the value is formatted as yyyy-MM-dd HH:mm:ss. The
            // object's properties must print in exactly those forms to match.
            if (objNewDataRow["LeaveDuration"].ToString() == objAttendanceLogs.LeaveDuration.ToString() &&
                     objNewDataRow["Duration"].ToString() == objAttendanceLogs.Duration.ToString() &&
                     objNewDataRow["OutDeviceId"].ToString() == objAttendanceLogs.OutDeviceId.ToString() &&
                     objNewDataRow["LeaveTypeId"].ToString() == objAttendanceLogs.LeaveTypeId.ToString() &&
                     objNewDataRow["P3Status"].ToString() == objAttendanceLogs.P3Status.ToString() &&
                     objNewDataRow["P2Status"].ToString() == objAttendanceLogs.P2Status.ToString() &&
                     objNewDataRow["ShiftId"].ToString() == objAttendanceLogs.ShiftId.ToString() &&
                     objNewDataRow["OutTime"].ToString() == objAttendanceLogs.OutTime.ToString() &&
                     objNewDataRow["OverTimeE"].ToString() == objAttendanceLogs.OverTimeE.ToString() &&
                     objNewDataRow["P1Status"].ToString() == objAttendanceLogs.P1Status.ToString() &&
                     objNewDataRow["InDeviceId"].ToString() == objAttendanceLogs.InDeviceId.ToString() &&
                     objNewDataRow["LeaveType"].ToString() == objAttendanceLogs.LeaveType.ToString() &&
                     objNewDataRow["LeaveTypeId"].ToString() == objAttendanceLogs.LeaveTypeId.ToString() &&
                     objNewDataRow["SpecialOffType"].ToString() == objAttendanceLogs.SpecialOffType.ToString() &&
                     objNewDataRow["Holiday"].ToString() == objAttendanceLogs.Holiday.ToString() &&
                      Convert.ToBoolean(objNewDataRow["IsPartialDay"]) == Convert.ToBoolean(objAttendanceLogs.IsPartialDay) &&
                     objNewDataRow["Status"].ToString() == objAttendanceLogs.Status.ToString() &&
                     objNewDataRow["Present"].ToString() == objAttendanceLogs.Present.ToString() &&
                     Convert.ToBoolean(objNewDataRow["IsonSpecialOff"]) == Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) &&
                     Convert.ToBoolean(objNewDataRow["MissedOutPunch"]) == Convert.ToBoolean(objAttendanceLogs.MissedOutPunch) &&
                     objNewDataRow["WeeklyOff"].ToString() == objAttendanceLogs.WeeklyOff.ToString() &&
                     objNewDataRow["Absent"].ToString() == objAttendanceLogs.Absent.ToString() &&
                     Convert.ToBoolean(objNewDataRow["MissedInPunch"]) == Convert.ToBoolean(objAttendanceLogs.MissedInPunch) &&
                     objNewDataRow["LeaveRemarks"].ToString() == objAttendanceLogs.LeaveRemarks.ToString() &&
                     objNewDataRow["SpecialOffRemark"].ToString() == objAttendanceLogs.SpecialOffRemark.ToString() &&
                      Convert.ToBoolean(objNewDataRow["IsOnLeave"]) == Convert.ToBoolean(objAttendanceLogs.IsOnLeave) &&
                     objNewDataRow["DetailedStatus"].ToString() == objAttendanceLogs.DetailedStatus.ToString() &&
                     objNewDataRow["DetailedStatusCode"].ToString() == objAttendanceLogs.DetailedStatusCode.ToString() &&
                     objNewDataRow["EarlyBy"].ToString() == objAttendanceLogs.EarlyBy.ToString() &&
                     objNewDataRow["OverTime"].ToString() == objAttendanceLogs.OverTime.ToString() &&
                     objNewDataRow["InTime"].ToString() == objAttendanceLogs.InTime.ToString() &&
                     objNewDataRow["StatusCode"].ToString() == objAttendanceLogs.StatusCode.ToString() &&
                      objNewDataRow["EmployeeId"].ToString() == objAttendanceLogs.EmployeeId.ToString() &&
                       objNewDataRow["LeaveStatus"].ToString() == Convert.ToDouble(objAttendanceLogs.LeaveStatus).ToString() &&
                      Convert.ToDateTime(objNewDataRow["AttendanceDate"]).ToString("yyyy-MM-dd") == objAttendanceLogs.AttendanceDate.ToString() &&
                      objNewDataRow["LateBy"].ToString() == objAttendanceLogs.LateBy.ToString() &&
                      objNewDataRow["ReportPunchRecords"].ToString() == objAttendanceLogs.ReportPunchRecords.ToString() &&
                       objNewDataRow["EarlyByAdjustment"].ToString() == objAttendanceLogs.EarlyByAdjustment.ToString() &&
                       objNewDataRow["LateComEarlygoingAdjustment"].ToString() == objAttendanceLogs.LateComEarlygoingAdjustment.ToString() &&
                        objNewDataRow["CompOff"].ToString() == objAttendanceLogs.CompOff.ToString() &&
                        objNewDataRow["LateByAdjustment"].ToString() == objAttendanceLogs.LateByAdjustment.ToString() &&
                        objNewDataRow["OverTime1"].ToString() == objAttendanceLogs.OverTime1.ToString() &&
                        objNewDataRow["OverTime2"].ToString() == objAttendanceLogs.OverTime2.ToString() &&
                        objNewDataRow["DailyLateLOP"].ToString() == objAttendanceLogs.DailyLateLOP.ToString() &&
                        objNewDataRow["DailyEarlyLOP"].ToString() == objAttendanceLogs.DailyEarlyLOP.ToString() &&
                        objNewDataRow["BeginTime"].ToString() == objAttendanceLogs.BeginTime.ToString() &&
                        objNewDataRow["EndTime"].ToString() == objAttendanceLogs.EndTime.ToString() &&
                     (objNewDataRow["InTimeDateTime"] == DBNull.Value ? "1900-01-01 00:00" : Convert.ToDateTime(objNewDataRow["InTimeDateTime"]).ToString("yyyy-MM-dd HH:mm:ss")) == objAttendanceLogs.InTimeDateTime.ToString() &&
                      (objNewDataRow["OutTimeDateTime"] == DBNull.Value ? "1900-01-01 00:00:0" : Convert.ToDateTime(objNewDataRow["OutTimeDateTime"]).ToString("yyyy-MM-dd HH:mm:ss")) == objAttendanceLogs.OutTimeDateTime.ToString() &&
                     objNewDataRow["TotalDuration"].ToString() == objAttendanceLogs.TotalDuration.ToString())
            {
                // Reached only if every condition holds. Because && stops at the first false
                // operand, the remaining columns, including their conversions, are not evaluated
                // once a mismatch is found.
                return true;
            }
            else
                return false;
        }
    }
}
