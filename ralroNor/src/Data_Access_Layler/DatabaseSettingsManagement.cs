/*
 * Database-wide settings and maintenance. It resets, reads and sets static members of
 * eTimeMate.DatabaseGlobal, which every subclass instance shares. It also runs SQL Server
 * log-shrink and backup commands against the database the shared objOleDbConnection points at, so
 * those two calls need that connection to be set.
 */
using System;
using System.Data.OleDb;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class DatabaseSettingsManagement : eTimeMate.DatabaseGlobal
    {
        #region DataMember

        //For Log
        LoggingManagement objLoggingManagement = new LoggingManagement();
       
 
        #endregion

        #region Method

        //Database Settings 
        public void SaveDatabaseSettings()
        {
            // Clears the shared connection and connection string; any instance of any
            // DatabaseGlobal subclass sees the cleared values afterwards.
            eTimeMate.DatabaseGlobal.objOleDbConnection = null;
            eTimeMate.DatabaseGlobal.ConnectionString = "";
        }

        public string GetDatabaseType()
        {
            return eTimeMate.DatabaseGlobal.DatabaseType;
        }

        public string GetConnectionStringSQLClient()
        {
            return GetConnectionstringSQLClient();
        }
        
        public void SetIsLoginUserAdmin()
        {
            eTimeMate.DatabaseGlobal.IsLoginUserAdmin = true;
        }

        public void ShrinkDatabase()
        {
            // Switches to SIMPLE recovery so the log can be truncated, shrinks the named log file
            // to a 5 MB target, then restores FULL recovery. All three statements go in one batch.
            string cmd = "ALTER DATABASE " + eTimeMate.DatabaseGlobal.objOleDbConnection.Database 
                + " SET RECOVERY SIMPLE;DBCC SHRINKFILE (eTimeMate_log, 5);"
                + "ALTER DATABASE " + eTimeMate.DatabaseGlobal.objOleDbConnection.Database + " SET RECOVERY FULL";
            
            eTime_ExecuteNonQuery(cmd);
            objLoggingManagement.InserLog("Databsae Logfile Shrinked ");
        }

        public void BackupSQLServerDatabase(string DbBackPath)
        {
            // SQL Server resolves the backup path on its own machine, not on the client.
            string cmd = "Backup DATABASE " + eTimeMate.DatabaseGlobal.objOleDbConnection.Database + " To Disk='" + EscapeSqlText(DbBackPath) + "'";
            eTime_ExecuteNonQuery(cmd);
            objLoggingManagement.InserLog("DATABASE Backup Created");
        }

        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #endregion
    }
}
