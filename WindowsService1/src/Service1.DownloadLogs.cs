/*
 * Moves attendance punches into device-log rows from two sources, and formats report text.
 * DownLoadLogs disables a ZK device through the zkemkeeper CZKEM object and reads its whole
 * general log. It keeps only punches later than the stored last-download date and hands each one
 * to DeviceManagement.AddDeviceLogs with a running index, optionally copying it to a parallel
 * database; it then records the newest punch and enables the device again. InsertControllerLogs
 * reads a door-controller table over OLE DB and stores each qualifying row the same way, finding
 * the device by the row's door name. The class fields objParallelDatabaseExport,
 * objEmployeeBioDatatable, objDataCollectorService2 and log steer and record both downloads, and
 * StringBuilderToXLS turns separated report text into an Excel XML sheet.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.ServiceProcess;
using System.Text;
using zkemkeeper;
using Data_Access_Layler = ralroNor.Data_Access_Layler;
using ClassObj = ralroNor.ClassObj;

namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {
        #region * Download Logs *
        /// <summary>
        /// Reads the punches of a connected device and stores those after the device's last
        /// download date as device logs (DeviceLogs_M_YYYY). The device's LastLogDownloadDate then
        /// becomes the newest punch stored, so the next run starts after it.
        /// </summary>
        private void DownLoadLogs(int DeviceId, string DeviceName, string DeviceDirection, string LastLogDownloadDate, CZKEM objZKeeper)
        {
            // With no stored date the floor is 1900-01-01, so every punch on the device passes the
            // later `LogDate <= dtLastLogDownloadDate` test. The stored text is parsed with the
            // current culture, and text that does not parse throws here, before the device is
            // touched.
            DateTime dtLastLogDownloadDate = Convert.ToDateTime("1900-01-01");
            if (!string.IsNullOrWhiteSpace(LastLogDownloadDate))
            {
                dtLastLogDownloadDate = Convert.ToDateTime(LastLogDownloadDate);
            }
            // A null settings object counts as export off. The flag is read once, so every punch
            // of this call follows the same choice.
            bool IsParallelDatabaseExport = objParallelDatabaseExport != null && Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport);
            if (IsParallelDatabaseExport)
            {
                // InsertParallelDatabaseLogs looks the employees' codes and cards up here first.
                objEmployeeBioDatatable = new Data_Access_Layler.DataGridManagement().getDataGridRecords("EmployeesBio", "", "", "");
            }
            // One DeviceManagement instance serves every punch of this call and the final date
            // update.
            Data_Access_Layler.DeviceManagement objDevice = new Data_Access_Layler.DeviceManagement();
            // The answer picks the read call for the whole loop. TFT devices return the user id as
            // text and the time as separate parts; the others return an integer id and a time
            // string.
            bool IstftMachine = objZKeeper.IsTFTMachine(1);
            int DownloadedLogCount = 0;
            // Starts at the old floor, so with no new punch it stays unchanged. It is written back
            // only when at least one punch was stored.
            DateTime dtNewestLogDate = dtLastLogDownloadDate;

            // The device stays disabled for the whole read and is enabled again at the end, on
            // both the success branch and the failure branch.
            objZKeeper.EnableDevice(1, false);
            // ReadGeneralLogData loads the device's records into the SDK. The loop below then
            // fetches them one by one until the Get call returns false, which is the loop's only
            // exit.
            if (objZKeeper.ReadGeneralLogData(1))
            {
                while (true)
                {
                    string EnrollNumber = "";
                    int VerifyMode = 0, InOutMode = 0, WorkCode = 0;
                    DateTime LogDate;
                    if (IstftMachine)
                    {
                        int Year, Month, Day, Hour, Minute, Second;
                        if (!objZKeeper.SSR_GetGeneralLogData(1, out EnrollNumber, out VerifyMode, out InOutMode, out Year, out Month, out Day, out Hour, out Minute, out Second, ref WorkCode)) { break; }
                        // Parts from the device go straight into the DateTime constructor, so an
                        // impossible part such as month 0 throws ArgumentOutOfRangeException and
                        // ends the method.
                        LogDate = new DateTime(Year, Month, Day, Hour, Minute, Second);
                    }
                    else
                    {
                        int dwEnrollNumber = 0; string TimeStr = "";
                        if (!objZKeeper.GetGeneralLogDataStr(1, ref dwEnrollNumber, ref VerifyMode, ref InOutMode, ref TimeStr)) { break; }
                        // The integer id becomes text, so both branches feed the same kind of
                        // UserId value.
                        EnrollNumber = dwEnrollNumber.ToString();
                        // The device's time string is parsed with the current culture.
                        LogDate = Convert.ToDateTime(TimeStr);
                    }
                    // Only strictly later punches are kept. A punch whose time equals the stored
                    // date is skipped, which keeps the newest punch of the last run from being
                    // stored twice; any other punch in that same second is skipped too.
                    if (LogDate <= dtLastLogDownloadDate)
                    {
                        continue;
                    }

                    // Check-out (1), break-out (2) and overtime-out (5) are out punches; the
                    // others are in punches.
                    string Direction = (InOutMode == 1 || InOutMode == 2 || InOutMode == 5) ? "out" : "in";
                    // AttDirection starts as the punch's own direction, and the device setting
                    // overrides it. "In Device" forces "in", "Out Device" forces "out", the
                    // alternate setting (whose C# literal holds one backslash) blanks it, and any
                    // other text keeps the punch's direction. Example: InOutMode 1 on an "In
                    // Device" gives Direction "out" but AttDirection "in".
                    string AttDirection = Direction;
                    if (DeviceDirection == "In Device")
                    {
                        AttDirection = "in";
                    }
                    else if (DeviceDirection == "Out Device")
                    {
                        AttDirection = "out";
                    }
                    else if (DeviceDirection == "Alternate In\\Out Device")
                    {
                        // Alternate devices get their in/out from the order of the day's punches.
                        AttDirection = "";
                    }

                    // Every value is text, and both dates use "yyyy-MM-dd HH:mm:ss", so they also
                    // sort correctly as text. StatusCode keeps the raw InOutMode number next to
                    // the Direction derived from it.
                    Hashtable htDeviceLog = new Hashtable();
                    htDeviceLog.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    htDeviceLog.Add("DeviceId", DeviceId.ToString());
                    htDeviceLog.Add("UserId", EnrollNumber);
                    htDeviceLog.Add("LogDate", LogDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    htDeviceLog.Add("Direction", Direction);
                    htDeviceLog.Add("AttDirection", AttDirection);
                    htDeviceLog.Add("StatusCode", InOutMode.ToString());
                    htDeviceLog.Add("WorkCode", WorkCode.ToString());
                    htDeviceLog.Add("VerificationMode", VerifyMode.ToString());
                    htDeviceLog.Add("SMSFlag", "0");
                    htDeviceLog.Add("IsApproved", "1");
                    // The index passed is the count before this punch, so the first stored punch
                    // gets 0 and the second gets 1.
                    objDevice.AddDeviceLogs(htDeviceLog, DownloadedLogCount);
                    DownloadedLogCount++;
                    // Example: punches read as 09:05 and then 08:58 leave dtNewestLogDate at
                    // 09:05.
                    if (LogDate > dtNewestLogDate)
                    {
                        dtNewestLogDate = LogDate;
                    }

                    // The export runs per punch after the local row is stored. A failure is logged
                    // and the loop goes on, so the local row and the count are kept.
                    if (IsParallelDatabaseExport)
                    {
                        try
                        {
                            // The export takes its own DateTime.Now, which can differ from the
                            // DownloadDate stored at the top of the loop.
                            InsertParallelDatabaseLogs(EnrollNumber, LogDate.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), InOutMode.ToString(), WorkCode.ToString(), DeviceId.ToString(), DeviceName);
                        }
                        catch (Exception ex)
                        {
                            log.Info("{" + DateTime.Now + "}InsertParallelDatabaseLogs-Device -" + DeviceName + " Error - " + ex.Message);
                        }
                    }
                }
                // AddDeviceLogs sets the date of each punch in the device's order, which need not be
                // the order of time.
                if (DownloadedLogCount > 0)
                {
                    // This runs before any clearing below, and only when a punch was stored, so a
                    // run with nothing new leaves the stored date alone.
                    objDevice.UpdateDeviceLastLogDownloadDate(DeviceId.ToString(), dtNewestLogDate.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                // Clearing depends only on the setting, not on the count, so it also runs when
                // nothing new was stored. A null settings object means no clearing.
                if (objDataCollectorService2 != null && Convert.ToBoolean(objDataCollectorService2.IsClearAfterDownload))
                {
                    objZKeeper.ClearGLog(1);
                    log.Info("{" + DateTime.Now + "}DownLoadLogs-Device -" + DeviceName + " logs cleared.");
                }
            }
            else
            {
                int ErrorCode = 0;
                // A failed read that reports error code 0 is not logged here; only the count line
                // below reports that run.
                objZKeeper.GetLastError(ref ErrorCode);
                if (ErrorCode != 0)
                {
                    log.Info("{" + DateTime.Now + "}DownLoadLogs-Device -" + DeviceName + " Reading logs failed, ErrorCode=" + ErrorCode);
                }
            }
            objZKeeper.EnableDevice(1, true);
            // The count is logged even when it is 0 or the read failed.
            log.Info("{" + DateTime.Now + "}DownLoadLogs-Device -" + DeviceName + " " + DownloadedLogCount + " new logs stored.");
        }

        /// <summary>
        /// Reads the door controllers' events from the controller database named in
        /// FetchControllerLogs (table and column names mapped there) and stores each one as a
        /// device log of the device whose short name is the event's door (event_point_name).
        /// Events named in event_nameExcluded, events without a user and events at or before the
        /// device's last download are skipped. A failure is logged and the download goes on.
        /// </summary>
        private void InsertControllerLogs()
        {
            try
            {
                Data_Access_Layler.SettingsManagement objSettings = new Data_Access_Layler.SettingsManagement();
                ClassObj.FetchControllerLogs objFetchControllerLogs = objSettings.GetFetchControllerLogs();
                // With the setting off, the method returns before writing any log line.
                if (!objFetchControllerLogs.IsFetchContLogs)
                {
                    return;
                }
                log.Info("{" + DateTime.Now + "}InsertControllerLogs Started.");
                string sqlConnection = "";
                // Only "SQL Server" and "MS Access" build a connection string. Any other type
                // leaves it empty, so Open throws and the outer catch logs the error.
                if (objFetchControllerLogs.DatabaseType == "SQL Server")
                {
                    // Windows Authentication connects as the identity the service runs under;
                    // otherwise the configured user name and password go into the string.
                    sqlConnection = objFetchControllerLogs.Authentication == "Windows Authentication"
                        ? "Provider=SQLOLEDB;Data Source=" + objFetchControllerLogs.DatabaseServer + ";Initial Catalog=" + objFetchControllerLogs.DatabaseName + ";Integrated Security=SSPI;"
                        : "Provider=SQLOLEDB;Data Source=" + objFetchControllerLogs.DatabaseServer + ";Initial Catalog=" + objFetchControllerLogs.DatabaseName + ";User ID=" + objFetchControllerLogs.UserName + ";Password=" + objFetchControllerLogs.DatabasePassword + ";";
                }
                else if (objFetchControllerLogs.DatabaseType == "MS Access")
                {
                    // For MS Access, DatabaseServer holds the database file path given to the Jet
                    // provider.
                    sqlConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + objFetchControllerLogs.DatabaseServer;
                }
                // Table and column names come from settings and are joined into the SQL as they
                // are. The loop reads the five columns by position: 0 user, 1 time, 2 state, 3
                // door name, 4 event name. Ordering by time stores the rows oldest first.
                string sqlquery = "Select " + objFetchControllerLogs.pin + "," + objFetchControllerLogs.time + "," + objFetchControllerLogs.state + "," + objFetchControllerLogs.event_point_name + "," + objFetchControllerLogs.event_name
                    + " from " + objFetchControllerLogs.acc_monitor_log + " order by " + objFetchControllerLogs.time;
                DataTable objControllerLogs = new DataTable();
                // The whole table is filled into memory, and the using block closes the connection
                // before any row is stored.
                using (OleDbConnection objConnection = new OleDbConnection(sqlConnection))
                {
                    objConnection.Open();
                    new OleDbDataAdapter(new OleDbCommand(sqlquery, objConnection)).Fill(objControllerLogs);
                }

                // Commas around the list make the match whole-name: "A,B" becomes ",A,B,", so
                // event "A" matches ",A," while "AB" does not. Entries are not trimmed, so "A, B"
                // does not match event "B". A null list becomes ",,", which no non-empty event
                // name matches.
                string ExcludedEvents = "," + (objFetchControllerLogs.event_nameExcluded ?? "") + ",";
                Data_Access_Layler.DeviceManagement objDevice = new Data_Access_Layler.DeviceManagement();
                int StoredCount = 0;
                foreach (DataRow objRow in objControllerLogs.Rows)
                {
                    // Both values are trimmed, so " 12 " and "12" store the same user id.
                    string UserId = objRow[0].ToString().Trim();
                    string EventName = objRow[4].ToString().Trim();
                    if (UserId == "" || UserId == "0" || (EventName != "" && ExcludedEvents.Contains("," + EventName + ",")))
                    {
                        continue;
                    }
                    // Each row looks its device up again by short name, so each row costs a
                    // database call. A returned DeviceId of 0 is what the code treats as no match,
                    // and such rows are dropped.
                    ClassObj.Device objTDevice = objDevice.GetDeviceDetailsByDeviceSName(objRow[3].ToString());
                    if (objTDevice.DeviceId == 0)
                    {
                        continue;
                    }
                    // A DBNull or unparseable time cell throws here, which ends the whole run
                    // through the outer catch; rows stored before it remain.
                    DateTime LogDate = Convert.ToDateTime(objRow[1]);
                    // A device with no stored date takes every row. The compared date comes from
                    // the lookup just made for this row.
                    if (!string.IsNullOrWhiteSpace(objTDevice.LastLogDownloadDate) && LogDate <= Convert.ToDateTime(objTDevice.LastLogDownloadDate))
                    {
                        continue;
                    }
                    // Reader state 1 is the exit reader, any other the entry reader.
                    string Direction = objRow[2].ToString().Trim() == "1" ? "out" : "in";
                    // Unlike DownLoadLogs, only "In Device" and "Out Device" override the
                    // direction here; any other setting, the alternate one included, keeps the
                    // reader's direction. No StatusCode, WorkCode or VerificationMode keys are
                    // added.
                    Hashtable htDeviceLog = new Hashtable();
                    htDeviceLog.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    htDeviceLog.Add("DeviceId", objTDevice.DeviceId.ToString());
                    htDeviceLog.Add("UserId", UserId);
                    htDeviceLog.Add("LogDate", LogDate.ToString("yyyy-MM-dd HH:mm:ss"));
                    htDeviceLog.Add("Direction", Direction);
                    htDeviceLog.Add("AttDirection", objTDevice.DeviceDirection == "In Device" ? "in" : objTDevice.DeviceDirection == "Out Device" ? "out" : Direction);
                    htDeviceLog.Add("SMSFlag", "0");
                    htDeviceLog.Add("IsApproved", "1");
                    // StoredCount runs across all devices, so the index is not per device.
                    objDevice.AddDeviceLogs(htDeviceLog, StoredCount);
                    StoredCount++;
                }
                log.Info("{" + DateTime.Now + "}InsertControllerLogs End, " + StoredCount + " new logs stored.");
            }
            catch (Exception ex)
            {
                // Only the message is logged, and rows stored before the failure stay stored.
                log.Info("{" + DateTime.Now + "}InsertControllerLogs Error - " + ex.Message);
            }
        }
        #endregion

        #region * Attendance Report Helpers *
        /// <summary>
        /// Writes the report text (one line a row, fields joined with the attendance field
        /// separator) as a spreadsheet in Excel's XML format, one cell a field.
        /// </summary>
        private void StringBuilderToXLS(string FilePath, string FileText)
        {
            // The setting names the separator (Comma, Tab, Space) or is the separator text itself.
            string FieldSeparator = new Data_Access_Layler.SettingsManagement().GetDataCollectorServiceDetails().AttFieldSeparator;
            // Example: "Tab" becomes "\t", while a setting of ";" is kept as ";".
            FieldSeparator = FieldSeparator == "Comma" ? "," : FieldSeparator == "Tab" ? "\t" : FieldSeparator == "Space" ? " " : FieldSeparator;
            StringBuilder SB = new StringBuilder();
            SB.AppendLine("<?xml version=\"1.0\"?>");
            SB.AppendLine("<?mso-application progid=\"Excel.Sheet\"?>");
            SB.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            SB.AppendLine("<Worksheet ss:Name=\"AttendanceLogs\"><Table>");
            // Splitting on both "\r\n" and "\n" accepts either line ending. Blank lines, such as
            // the one after a final newline, are skipped rather than written as empty rows.
            foreach (string Line in FileText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                if (Line == "")
                {
                    continue;
                }
                SB.Append("<Row>");
                // With no separator, each line becomes one cell. Otherwise every separator splits
                // the line, with no quoting, so a field that itself contains the separator becomes
                // two cells.
                foreach (string Field in string.IsNullOrEmpty(FieldSeparator) ? new string[] { Line } : Line.Split(new string[] { FieldSeparator }, StringSplitOptions.None))
                {
                    // SecurityElement.Escape turns <, >, &, " and ' into XML entities. Every cell
                    // is typed String, so numbers and times stay text in the sheet.
                    SB.Append("<Cell><Data ss:Type=\"String\">" + System.Security.SecurityElement.Escape(Field) + "</Data></Cell>");
                }
                SB.AppendLine("</Row>");
            }
            SB.AppendLine("</Table></Worksheet></Workbook>");
            // Overwrites any existing file at FilePath.
            File.WriteAllText(FilePath, SB.ToString());
        }

        /// <summary>
        /// Minutes as the report's "HH:mm" duration text, as the attendance calculation writes it.
        /// </summary>
        private string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            return Data_Access_Layler.CalculateAttendance.ConvertMinuteToProperFormat(minuteInDouble);
        }
        #endregion
    }
}
