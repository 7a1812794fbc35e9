/*
 * Inserts rows into MessageLogs and later sets their IsSuccess flag by id; text values go through
 * EscapeSqlText.
 */
using System;
using System.Data.OleDb;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class MessageLogManagement : eTimeMate.DatabaseGlobal
    {
        public void AddMessageLog(string EmployeeCode, string LogDate, string MessageText, string Status, int IsSuccess, string SMSLogMobileNumber)
        {
            // DownloadDate is the local clock at insert time, written as an Access-style #
            // literal. LogDate is stored as the caller's text, and IsSuccess goes in unquoted.
            string strSQL = "Insert into MessageLogs(DownloadDate,EmployeeCode,LogDate,MessageText,Status,IsSuccess,SMSLogMobileNumber) values(#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + EscapeSqlText(EmployeeCode) + "','" + EscapeSqlText(LogDate) + "','" + EscapeSqlText(MessageText) + "','" + EscapeSqlText(Status) + "'," + IsSuccess + ",'" + EscapeSqlText(SMSLogMobileNumber) + "')";
            eTime_ExecuteNonQuery(strSQL);
        }

        public void UpdateMessageLog(string MessageLogId, int IsSuccess)
        {
            // The id is parsed with Convert.ToInt64 before any SQL runs: non-numeric text throws
            // FormatException, and null becomes 0.
            string strSQL = "Update MessageLogs set IsSuccess=" + IsSuccess + " where MessageLogId=" + Convert.ToInt64(MessageLogId);
            eTime_ExecuteNonQuery(strSQL);
        }

        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
