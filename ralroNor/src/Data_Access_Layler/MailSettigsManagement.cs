/*
 * Reads and updates settings tables using the SQL helpers inherited from DatabaseGlobal.
 * UpdateMailSettings writes a hashtable of column values into the named table with an empty filter
 * expression and then logs the change. The two Get methods each read the first row of
 * DeviceSettings or MasterSettings into a settings object. They convert flag and interval columns
 * to int and copy the other columns as text.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Collections;


using ralroNor.ClassObj;
using eTimeMate;


namespace ralroNor.Data_Access_Layler
{
    public class MailSettigsManagement : DatabaseGlobal
    {
        LoggingManagement objLoggingManagement = new LoggingManagement();
        /// <summary>
        /// The table name is used both for the generated update and in the log text, so the same
        /// method serves any table whose columns are the hashtable keys. The log entry is written
        /// only after the command returns.
        /// </summary>
        public string UpdateMailSettings(Hashtable objHashtable,string TableName)
        {
            String strCommand = generateUpdateCommand(TableName, objHashtable, "");
                eTime_ExecuteNonQuery(strCommand);
                objLoggingManagement.InserLog(" Update "+TableName+" Settings");
                return "Details Updated Successfully.";
            
        }

        /// <summary>
        /// Expects DeviceSettings to hold at least one row, and uses only the first row read.
        /// CheckedDeviceIds is copied as the column's raw text.
        /// </summary>
        public DeviceSettings GetDeviceSettingsDetails()
        {
            DeviceSettings objDeviceSettings = new DeviceSettings();
            string qry = "select * from DeviceSettings";
            OleDbDataReader objDataReader = eTime_ExecuteReader(qry);

             objDataReader.Read();
             objDeviceSettings.IsAutoDownLoading = Convert.ToInt32(objDataReader["IsAutoDownLoading"]);
             objDeviceSettings.IsAutoClearLogs = Convert.ToInt32(objDataReader["IsAutoClearLogs"]);
             objDeviceSettings.IsDownLoadingFromBegining = Convert.ToInt32(objDataReader["IsDownLoadingFromBegining"]);
             objDeviceSettings.DownloadInterval = Convert.ToInt32(objDataReader["DownloadInterval"]);
             objDeviceSettings.CheckedDeviceIds = objDataReader["CheckedDeviceIds"].ToString();


            objDataReader.Close();

            return objDeviceSettings;        
        }

        /// <summary>
        /// Uses only the first MasterSettings row. Shift times, punch durations and the year start
        /// are copied as text without parsing, and only the three flag columns are converted to
        /// int.
        /// </summary>
        public MasterDetail GetMasterSettingsDetails()
        {
            MasterDetail objDevicePort = new MasterDetail();
            string qry = "select * from MasterSettings";
            OleDbDataReader objDataReader = eTime_ExecuteReader(qry);

            objDataReader.Read();



            objDevicePort.IsDeviceCodeSame = Convert.ToInt32(objDataReader["IsDeviceCodeSame"]);

            objDevicePort.IsFixedShift = Convert.ToInt32(objDataReader["IsFixedShift"]);
            objDevicePort.ShiftBeginTime = objDataReader["ShiftBeginTime"].ToString();
            objDevicePort.ShiftEndTime = objDataReader["ShiftEndTime"].ToString();

            objDevicePort.AttendanceYearStartOn = objDataReader["AttendanceYearStartOn"].ToString();
            objDevicePort.PunchBeginDuration = objDataReader["PunchBeginDuration"].ToString();
            objDevicePort.MinDiffBetweenTwoPunch = objDataReader["MinDiffBetweenTwoPunch"].ToString();
            objDevicePort.IsAutoShift = Convert.ToInt32(objDataReader["IsAutoShift"]);
            objDevicePort.LiecenceKey = objDataReader["LiecenceKey"].ToString();
            objDevicePort.Version = objDataReader["Version"].ToString();

           

            objDataReader.Close();

            return objDevicePort;           
        }

    }

}
