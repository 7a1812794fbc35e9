/*
 * Keeps a CustomizeStatusCode table that maps each MainStatusCode to a CustomStatusCode, with a
 * full read, an upsert and a delete keyed by the main code. Text values reach the SQL through
 * EscapeSqlText, and each write is followed by a log line through the instance's
 * LoggingManagement.
 */
using System;
using System.Data.OleDb;
using System.Data;
using  ralroNor.Data_Access_Layler;
using  ralroNor.ClassObj;

namespace  ralroNor.Data_Access_Layler
{
    public class CustomizeStatusCodeManagement : eTimeMate.DatabaseGlobal
    {
        LoggingManagement objLoggingManagement = new LoggingManagement();

        public DataTable getCustomizeStatusCode()
        {
            DataTable dtStatusCode = new DataTable();
            string cmd = "SELECT MainStatusCode,CustomStatusCode FROM CustomizeStatusCode";
            eTime_FillDataTable(cmd, "", dtStatusCode);
            return dtStatusCode;
        }

        /// <summary>
        /// Upsert keyed on MainStatusCode: a count decides between UPDATE and INSERT. A code with
        /// no row gets one, and a code that already has rows has all of them rewritten. The log
        /// line uses the raw, unescaped values.
        /// </summary>
        public void UpdateStatusCode(string MainStatusCode, string CustomStatusCode)
        {
            string strSQL = "SELECT Count(*) FROM CustomizeStatusCode where MainStatusCode='" + EscapeSqlText(MainStatusCode) + "'";
            int cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQL));

            if (cnt > 0)
            {
                strSQL = "Update CustomizeStatusCode set CustomStatusCode='" + EscapeSqlText(CustomStatusCode) + "' where MainStatusCode='" + EscapeSqlText(MainStatusCode) + "'";
            }
            else
            {
                strSQL = "insert into CustomizeStatusCode(CustomStatusCode,MainStatusCode) values('" + EscapeSqlText(CustomStatusCode) + "','" + EscapeSqlText(MainStatusCode) + "')";
            }
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog(" Added/Update CustomizeStatusCode -" + CustomStatusCode + " MainStatusCode-" + MainStatusCode);
        }

        public void DeleteCustomizeStatusCode(string MainStatusCode)
        {
            string strSQL = "Delete FROM CustomizeStatusCode where MainStatusCode='" + EscapeSqlText(MainStatusCode) + "'";
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog(" Delete CustomizeStatusCode -" + MainStatusCode);
       }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. it's
        /// becomes it''s; null turns into an empty string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
