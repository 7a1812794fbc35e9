/*
 * Moves device punches out of DeviceLogs into one table per calendar month. It reads the earliest
 * and latest LogDate and walks month by month between them. For each month that has rows, it
 * creates DeviceLogs_<month>_<year> (ignoring a failure when the table exists), copies the rows
 * one insert per row, then deletes them from DeviceLogs. Tables are created only for the
 * DatabaseType values SQL Server and MS Access.
 */
using System;
using System.Data.OleDb;
using System.Data;
using ralroNor.ClassObj;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public class MigrationManagement : eTimeMate.DatabaseGlobal
    {
        public void TransferLogstoMonthWiseTable()
        {
            string strSQLCmd = "Select max(LogDate) as MaxLogDate,Min(LogDate) as MinLogDate from DeviceLogs";
            OleDbDataReader dr = eTime_ExecuteReader(strSQLCmd);

            if (dr.Read())
            {
                // An empty DeviceLogs still returns one row, with null aggregates, so this check
                // skips the whole migration.
                if (dr["MaxLogDate"] != DBNull.Value)
                {
                    DateTime MaxLogDate = Convert.ToDateTime(dr["MaxLogDate"]);
                    DateTime MinLogDate = Convert.ToDateTime(dr["MinLogDate"]);
                    // Starts at the first of the earliest month and stops once a month start
                    // passes the latest log. For example, an earliest log in mid-March and a
                    // latest log early in June visit March, April, May and June.
                    for (DateTime crrDate = new DateTime(MinLogDate.Year, MinLogDate.Month, 1); crrDate <= MaxLogDate; crrDate = crrDate.AddMonths(1))
                    {
                        // Month and year are not zero-padded, so month 3 gives DeviceLogs_3_
                        // followed by the year.
                        string DestinationTableName = "DeviceLogs_" + crrDate.Month + "_" + crrDate.Year;

                        string strdate_1 = (crrDate.Year.ToString() + "-" + crrDate.Month.ToString() + "-01 00:00");
                        // The range ends at 23:59 on the month's last day, taken from
                        // DateTime.DaysInMonth: 30 for April, 29 for February in a leap year.
                        string strdate_2 = (crrDate.Year.ToString() + "-" + crrDate.Month.ToString() + "-" + DateTime.DaysInMonth(crrDate.Year, crrDate.Month) + " 23:59");
                        string CheckIfData = "select count(*) from DeviceLogs where LogDate between #" + strdate_1 + "# and #" + strdate_2 + "#";

                        long cnt = Convert.ToInt64(eTime_ExecuteScalar(CheckIfData));
                        // Months with no logs are skipped, so no empty monthly table is created.
                        if (cnt > 0)
                        {
                            try
                            {
                                if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                                {
                                    strSQLCmd = "CREATE TABLE " + DestinationTableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL)";
                                    eTime_ExecuteNonQuery(strSQLCmd);

                                    strSQLCmd = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + DestinationTableName + " ON " + DestinationTableName + " (LogDate ASC,UserId ASC,DeviceId ASC)";
                                    eTime_ExecuteNonQuery(strSQLCmd);

                                    // With IGNORE_DUP_KEY = ON, SQL Server discards a row whose
                                    // UserId and LogDate pair is already in the monthly table,
                                    // with a warning instead of an error.
                                    strSQLCmd = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + DestinationTableName + " ON " + DestinationTableName + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                                    eTime_ExecuteNonQuery(strSQLCmd);
                                }
                                else if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                                {
                                    strSQLCmd = "CREATE TABLE " + DestinationTableName + " (DeviceLogId AUTOINCREMENT Not Null, DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Constraint " + DestinationTableName + "_PK Primary Key (DeviceLogId))";
                                    eTime_ExecuteNonQuery(strSQLCmd);

                                    // This Access unique index has no ignore option, so an insert
                                    // repeating a UserId and LogDate pair throws.
                                    strSQLCmd = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + DestinationTableName + " (UserId ASC, LogDate ASC)";
                                    eTime_ExecuteNonQuery(strSQLCmd);
                                }
                            }
                            catch (Exception)
                            {
                                //Do nothing, because if the table exists,it will give this exception
                            }

                            DataTable dtFormBackedUPTable = new DataTable();
                            strSQLCmd = "select DownloadDate, DeviceId, UserId, LogDate, Direction, AttDirection, AlternateAttDirection, StatusCode, WorkCode, Duration, Remarks, SMSFlag, VerificationMode, IsApproved from DeviceLogs where LogDate between #" + strdate_1 + "# and #" + strdate_2 + "#";
                            eTime_FillDataTable(strSQLCmd, "", dtFormBackedUPTable);

                            // Each row becomes its own INSERT with literal values. TOP 1 over the
                            // month's DeviceLogs rows only supplies one source row for the SELECT,
                            // so each statement adds exactly one row while the month still has
                            // logs.
                            foreach (DataRow row in dtFormBackedUPTable.Rows)
                            {
                                // The columns are named in the order of the values; dates go as yyyy-MM-dd HH:mm:ss and an empty value as null.
                                strSQLCmd = "Insert into " + DestinationTableName + " (DownloadDate, DeviceId, UserId, LogDate, Direction, AlternateAttDirection, AttDirection, StatusCode, WorkCode, Duration, Remarks, SMSFlag, VerificationMode, IsApproved) select TOP 1 '" + Convert.ToDateTime(row["DownloadDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "'," + row["DeviceId"] + ",'" + Convert.ToString(row["UserId"]).Replace("'", "''") + "', '" + Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "', '" + Convert.ToString(row["Direction"]).Replace("'", "''") + "','" + Convert.ToString(row["AlternateAttDirection"]).Replace("'", "''") + "', '" + Convert.ToString(row["AttDirection"]).Replace("'", "''") + "','" + Convert.ToString(row["StatusCode"]).Replace("'", "''") + "', '" + Convert.ToString(row["WorkCode"]).Replace("'", "''") + "'," + NullIfEmpty(row["Duration"]) + ",'" + Convert.ToString(row["Remarks"]).Replace("'", "''") + "','" + row["SMSFlag"] + "', " + NullIfEmpty(row["VerificationMode"]) + ", " + NullIfEmpty(row["IsApproved"]) + " from DeviceLogs where LogDate between #" + strdate_1 + "# and #" + strdate_2 + "#";
                                eTime_ExecuteNonQuery(strSQLCmd);
                            }
                            // The month's rows leave DeviceLogs only after every copy has run; an
                            // exception during copying stops the method before this delete.
                            strSQLCmd = "Delete from DeviceLogs where LogDate between #" + strdate_1 + "# and #" + strdate_2 + "#";
                            eTime_ExecuteNonQuery(strSQLCmd);

                        }
                    }
                }
                dr.Close();
            }
        }

        /// <summary>
        /// Turns an empty or null value into the SQL keyword null and anything else into a quoted
        /// literal with single quotes doubled, e.g. DBNull gives null and 30 gives '30'.
        /// </summary>
        static string NullIfEmpty(object value)
        {
            return Convert.ToString(value) == "" ? "null" : "'" + Convert.ToString(value).Replace("'", "''") + "'";
        }
    }
}
