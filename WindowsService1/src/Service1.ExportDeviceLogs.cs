/*
 * Downloads punch logs from each checked device over the network and then, when exporting is on,
 * writes stored logs to text files in a column layout kept in the database. Device ids and dates
 * come from the data collector record, and the layout comes from the custom format record:
 * separator, up to nine fields with headers, prefixes and widths. Both records are read through
 * one SettingsManagement object. Each device is handled in turn on one shared CZKEM object:
 * password, connect, DownLoadLogs, refresh, disconnect. Export then takes one of two paths: a
 * day-by-day pass from the last run to today that sets alternating in/out directions and can keep
 * only first and last punches, or a single file of every punch newer than a stored mark, which is
 * then moved forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceProcess;
using System.Configuration;
using System.IO;
using zkemkeeper;
using log4net;
using System.Data;
using ralroNor;
using Data_Access_Layler = ralroNor.Data_Access_Layler;
using ClassObj = ralroNor.ClassObj;


namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {
        #region * Export Logs *
        /// <summary>
        /// Runs one full pass in order: device download, then at most one of two export paths, then
        /// the last-run save. Every step is synchronous, so the pass lasts as long as all device
        /// connections, table reads and file writes together. Only the per-day export code catches
        /// exceptions. An exception anywhere else leaves the method early, before
        /// IsDownloadLogsRunning is reset and before DeviceLogsLastRun is saved.
        /// </summary>
        private void backgroundWorker_ExportDeviceLogs_DoWork()
        {
            // Raised before any device or database work and lowered only on the method's last
            // lines, so it stays true for the whole pass, including both export paths.
            IsDownloadLogsRunning = true;
            // A single CZKEM instance serves every device in turn. Each device gets its password
            // set, a connect, the download and a disconnect on this same object, so the steps for
            // one device must finish before the next device begins.
            CZKEM objZKeeper = new CZKEM();

            log.Info("{" + DateTime.Now + "}Collect and ExportDeviceLogs Started.");

            // objTSettings is kept for the whole pass. It also supplies the custom format settings
            // after the download, and in the second export path it stores the new
            // LastLogDownloadDate mark.
            Data_Access_Layler.SettingsManagement objTSettings = new Data_Access_Layler.SettingsManagement();
            ClassObj.DataCollectorService objDataCollectorService = objTSettings.GetDataCollectorServiceDetails();
            string CheckedDeviceIds = objDataCollectorService.CheckedDeviceIds;

            // The checked list is a comma-separated string of device ids. Remove with LastIndexOf
            // cuts from the final comma to the end, so only one trailing comma goes: "3,7,"
            // becomes "3,7", while "3,7,," becomes "3,7,". The blank piece that leaves is skipped
            // by the whitespace check in the loop.
            if (CheckedDeviceIds != null && CheckedDeviceIds.EndsWith(","))
            {
                CheckedDeviceIds = CheckedDeviceIds.Remove(CheckedDeviceIds.LastIndexOf(","));
            }

            string FieldSeparator = objDataCollectorService.FieldSeparator;
         
            // This format string is checked in the daily path for file names that are not a valid
            // date format. It chooses between appending from the first day and replacing on the
            // first day. The file names themselves are built from the custom format record's own
            // FileNameFormat.
            string FileNameFormat = objDataCollectorService.FileNameFormat;

            int IsPrefix = objDataCollectorService.IsPrefix; IsPrefix.ToString();
            string PrefixText = objDataCollectorService.PrefixText;
            string FileExtension = objDataCollectorService.FileExtension;
            // ExportDevicelogsPath may list several folders separated by ';'. The daily path
            // writes one copy of each day's file into each listed folder, but only when the custom
            // file name format is a valid date format; elsewhere the whole string is used as one
            // folder.
            string ExportDevicelogsPath = objDataCollectorService.ExportDevicelogsPath;
            // When IsExportLogs is false both export paths are skipped, and the pass only
            // downloads from devices and saves the last-run time.
            bool IsExportLogs = Convert.ToBoolean(objDataCollectorService.IsExportLogs);
            string DeviceLogsLastRun = objDataCollectorService.DeviceLogsLastRun;
            // With DaysBeforeExportFile set, the start of the daily export is pulled back that
            // many days and cut to midnight, so days already exported are written again. Example:
            // a last run at 18:45 with the setting 3 starts the export at 00:00 three days before
            // that run's day. The setting is parsed as Int16, so a non-numeric value throws and
            // ends the pass before any device is contacted.
            if (ConfigurationManager.AppSettings["DaysBeforeExportFile"] != null)
            {
                DateTime dtTmpdate = Convert.ToDateTime(DeviceLogsLastRun);
                dtTmpdate = dtTmpdate.AddDays(-Convert.ToInt16(ConfigurationManager.AppSettings["DaysBeforeExportFile"]));
                DeviceLogsLastRun = dtTmpdate.ToString("yyyy-MM-dd");
            }
            string DeviceLogsInterval = Convert.ToString(objDataCollectorService.DeviceLogsInterval);
            string DeviceLogsScheduledTime = objDataCollectorService.DeviceLogsScheduledTime;

            // A blank stored last run is replaced by a fixed early start. The daily export then
            // walks every day from that start up to today, writing or appending one day at a time,
            // which can make such a run long.
            if (string.IsNullOrWhiteSpace(DeviceLogsLastRun))
            {
                DeviceLogsLastRun = "2016-04-01";
            }

            // blnIsDownloadFromLastRun only changes the first day's filter: when true, that day
            // starts at the last-run clock time instead of midnight. Later days start at midnight
            // either way, because the loop cuts dtFromDate to a date when it advances.
            bool blnIsDownloadFromLastRun = Convert.ToBoolean(objDataCollectorService.IsDownloadFromLastRun);
            // These two values bound the daily loop, both ends inclusive. dtToDate is taken once
            // here, but each day's filter runs to 23:59:59 of that day, so punches stored later
            // today are still picked up. The second export path replaces both values with its own
            // range.
            DateTime dtFromDate = Convert.ToDateTime(DeviceLogsLastRun);
            DateTime dtToDate = DateTime.Now;

            // Called once per pass, before any device is contacted and whether or not any device
            // ids are checked.
            InsertControllerLogs();

            // With no checked devices the download stage is skipped, but the export below still
            // runs over the logs already stored.
            if (CheckedDeviceIds != "")
            {
                // Each piece of the split list is treated as one device id, in the order listed.
                // Devices are handled one after another, never in parallel.
                for (int Id = 0; Id < CheckedDeviceIds.Split(',').Length; Id++)
                {
                    string StrDevId = CheckedDeviceIds.Split(',')[Id];
                    if (!string.IsNullOrWhiteSpace(StrDevId))
                    {

                        // The id is parsed as Int16. A non-numeric piece, or one outside that
                        // range, throws; this stage has no catch, so the whole pass stops there,
                        // before export.
                        int DeviceId = Convert.ToInt16(StrDevId);
                        Data_Access_Layler.DeviceManagement objDevice = new Data_Access_Layler.DeviceManagement();
                        ClassObj.Device objTDeviceDetail = objDevice.GetDeviceDetails(DeviceId);
                        string DeviceDirection = objTDeviceDetail.DeviceDirection;
                        // LastLogDownloadDate is passed on to DownLoadLogs as it stands, as a
                        // string from the device record.
                        string LastLogDownloadDate = objTDeviceDetail.LastLogDownloadDate;
                        string IpAddress = objTDeviceDetail.IpAddress;
                        string DeviceName = objTDeviceDetail.DeviceSName;
                        string CommKey = objTDeviceDetail.CommKey;

                        // An empty key is treated as "0", which means the device has no
                        // communication password.
                        if (string.IsNullOrWhiteSpace(CommKey))
                        {
                            CommKey = "0";
                        }
                        // A device whose stored address is blank is skipped without a log line or
                        // a connection attempt.
                        if (IpAddress.Trim() != "")
                        {
                            log.Info("{" + DateTime.Now + "}IPAddress-Device -" + DeviceName + " - " + IpAddress);
                            log.Info("{" + DateTime.Now + "}CommKey-Device -" + DeviceName + " - " + CommKey);
                            // The password must be set before Connect_Net for the device to accept
                            // the connection. The same CZKEM object is reused for every device, so
                            // "0" (no password) is set too.
                            objZKeeper.SetCommPassword(Convert.ToInt32(CommKey));
                            log.Info("{" + DateTime.Now + "}CommKey-Device set successfully.");

                            // Connect_Net returns false when the device can't be reached. That
                            // device is then logged as unreachable, and the loop moves to the next
                            // id without downloading or disconnecting.
                            if (objZKeeper.Connect_Net(IpAddress, 4370))
                            {
                                log.Info("{" + DateTime.Now + "}CollectAndExportDeviceLogs-Device -" + DeviceName + " connected successfully.");
                                log.Info("{" + DateTime.Now + "}CollectAndExportDeviceLogs-Device -" + DeviceName + " Logs Downloaded Started.");

                                // DownLoadLogs works over the connection opened above, so it has
                                // to run after Connect_Net and before RefreshData and Disconnect.
                                // It gets the device's id, name, direction and stored last
                                // download date together with the shared CZKEM object.
                                DownLoadLogs(DeviceId, DeviceName, DeviceDirection, LastLogDownloadDate, objZKeeper);

                                log.Info("{" + DateTime.Now + "}CollectAndExportDeviceLogs-Device -" + DeviceName + " Logs Downloaded Completed.");

                                // RefreshData is sent while the connection is still open.
                                // Disconnect then releases the shared CZKEM object so the next
                                // device can connect on it.
                                objZKeeper.RefreshData(1);
                                objZKeeper.Disconnect();
                            }
                            else
                            {
                                log.Info("{" + DateTime.Now + "}CollectAndExportDeviceLogs-Device -" + DeviceName + " Unable to connect.");
                            }
                        }
                    }
                }
            }

            // The custom format settings are read once, after every device has been handled, so
            // both export paths use one field layout for the whole pass.
            ClassObj.CustomizeFormatSettingsReport objTCustomizeFormatSettingsReport = objTSettings.GetCustomizeFormatSettingsReportDetails();
            // This flag is the switch for both export paths below: when it is false, no file is
            // written in this pass.
            bool IsEtimeTrackLiteFormat = Convert.ToBoolean(objTCustomizeFormatSettingsReport.IsEtimeTrackLiteFormat);
            #region CustomizeFormat
            // ShowHeader controls only whether the header row is written; the rows themselves are
            // built the same way either way.
            bool ShowHeader = Convert.ToBoolean(objTCustomizeFormatSettingsReport.ShowHeader);
            #region ExportDeviceLogs for CustomizeFormat
            // This daily path needs IsExportLogs and the custom format flag true, with
            // CreateFileLastDownload false. The else branch covers IsExportLogs with both the
            // format flag and CreateFileLastDownload true, and any other mix writes no file. The
            // daily path exports whole days from the last run; the other exports only punches
            // newer than a stored mark.
            if (IsExportLogs && IsEtimeTrackLiteFormat != false && !Convert.ToBoolean(objTCustomizeFormatSettingsReport.CreateFileLastDownload))
            {
                log.Info("{" + DateTime.Now + "}ExportDeviceLogs started for CustomizeFormat.");
                // The separator name maps to one character. Any name other than Comma, Tab or
                // Space leaves it empty, so fields are written side by side with nothing between
                // them and the trailing-separator trims below are skipped.
                string StrFieldSeparator = "";
                if (objTCustomizeFormatSettingsReport.FieldSeparator == "Comma")
                {
                    StrFieldSeparator = ",";
                }
                else if (objTCustomizeFormatSettingsReport.FieldSeparator == "Tab")
                {
                    StrFieldSeparator = "\t";
                }
                else if (objTCustomizeFormatSettingsReport.FieldSeparator == "Space")
                {
                    StrFieldSeparator = " ";
                }

                // The header is built from the header text of each field not set to None, in field
                // order 1 to 9, matching the order rows use. Each entry is followed by the
                // separator, and the final one is trimmed below.
                string ReportHeader = "";
                if (objTCustomizeFormatSettingsReport.DataField1 != "None")
                {
                    ReportHeader += objTCustomizeFormatSettingsReport.DataField1Header + StrFieldSeparator;
                }
                if (objTCustomizeFormatSettingsReport.DataField2 != "None")
                {
                    ReportHeader += objTCustomizeFormatSettingsReport.DataField2Header + StrFieldSeparator;
                }
                if (objTCustomizeFormatSettingsReport.DataField3 != "None")
                {
                    ReportHeader += objTCustomizeFormatSettingsReport.DataField3Header + StrFieldSeparator;
                }
                if (objTCustomizeFormatSettingsReport.DataField4 != "None")
                {
                    ReportHeader += objTCustomizeFormatSettingsReport.DataField4Header + StrFieldSeparator;
                }
                if (objTCustomizeFormatSettingsReport.DataField5 != "None")
                {
                    ReportHeader += objTCustomizeFormatSettingsReport.DataField5Header + StrFieldSeparator;
                }
                if (objTCustomizeFormatSettingsReport.DataField6 != "None")
                {
                    ReportHeader += objTCustomizeFormatSettingsReport.DataField6Header + StrFieldSeparator;
                }
                if (objTCustomizeFormatSettingsReport.DataField7 != "None")
                {
                    ReportHeader += objTCustomizeFormatSettingsReport.DataField7Header + StrFieldSeparator;
                }
                if (objTCustomizeFormatSettingsReport.DataField8 != "None")
                {
                    ReportHeader += objTCustomizeFormatSettingsReport.DataField8Header + StrFieldSeparator;
                }
                if (objTCustomizeFormatSettingsReport.DataField9 != "None")
                {
                    ReportHeader += objTCustomizeFormatSettingsReport.DataField9Header + StrFieldSeparator;
                }

                // LastIndexOf finds the separator the header ends with, and Remove drops it, so
                // "Name,Code," becomes "Name,Code". The empty-separator check keeps this from
                // running when no separator is set, since every string ends with an empty string.
                if (ReportHeader.EndsWith(StrFieldSeparator) && StrFieldSeparator != "")
                {
                    ReportHeader = ReportHeader.Remove(ReportHeader.LastIndexOf(StrFieldSeparator));
                }

                // The header line ends with CRLF so the first data row starts on its own line.
                ReportHeader += "\r\n";

                // With ShowHeader off, the header and its line break both become empty, so files
                // start directly with data rows.
                if (!ShowHeader)
                {
                    ReportHeader = "";
                }
                bool IsValidDateTimeFormat = false;
                // The result picks how each day is written. True means one file per day, replaced
                // each time. False means the day's text is appended, with the header only in the
                // first write of this pass.
                IsValidDateTimeFormat = ralroNor.CommonFunction.IsValidDateTimeFormat(objTCustomizeFormatSettingsReport.FileNameFormat);
                // The upload switch comes from the collector record, not from the custom format
                // record.
                bool IsFTPUpload = Convert.ToBoolean(objDataCollectorService.IsFTPUpload);
                // FilePath and WriteHeaderRow live outside the day loop. WriteHeaderRow remembers
                // that the header was already written in this pass, and FilePath keeps the last
                // path written so the upload after the loop can use it.
                string FilePath = "";
                bool WriteHeaderRow = false;
                Data_Access_Layler.DataGridManagement objTDataGridManagement = new Data_Access_Layler.DataGridManagement();

                // The device and employee lists are read once, unfiltered, and reused for every
                // day of the loop; only the punch logs are read per day.
                DataTable objDeviceDataTable = objTDataGridManagement.getDataGridRecords("Device", "", "", "");
                DataTable objEmployeesDataTable = objTDataGridManagement.getDataGridRecords("Employees", "", "", "");
                log.Info("ReportHeader-" + ReportHeader);
                // Walks one day per iteration, both ends inclusive. Example: a start at 14:20 on
                // day D, with now at 09:00 on day D+2, gives three iterations. Day D starts from
                // 14:20 or midnight depending on the filter case, and D+1 and D+2 start from
                // midnight. If the start lies after now, nothing is written.
                while (dtFromDate <= dtToDate)
                {
                    // Each day has its own try, so a failing day is logged and skipped while later
                    // days still export.
                    try
                    {
                        log.Info("{" + DateTime.Now + "}ExportDeviceLogs started for Date-." + dtFromDate);

                        string StrReport = "";
                        string ReportStr = "";

                        // The file name is the folder, the optional prefix, then the day's date
                        // joined with the current hour and minute and formatted by FileNameFormat,
                        // then a dot and the extension. A format with only date parts gives one
                        // name per day. One with hour and minute parts also carries the time of
                        // this run, so a later run on the same day writes a different file.
                        FilePath = ExportDevicelogsPath + "\\" + (Convert.ToBoolean(objTCustomizeFormatSettingsReport.IsPrefix) ? objTCustomizeFormatSettingsReport.PrefixText : "")
                                    + Convert.ToDateTime(dtFromDate.Date.ToString("yyyy-MM-dd") +" "+ DateTime.Now.ToString("HH:mm")).ToString(objTCustomizeFormatSettingsReport.FileNameFormat) + "." + objTCustomizeFormatSettingsReport.FileExtension;
                        string FilterExpression = "";

                        // The ToLower check finds "hh mm" in any letter case. This case and the
                        // next start the filter at dtFromDate's clock time, and the last case
                        // starts at midnight. Only the first day can carry a clock time, so on
                        // later days all three filters cover the whole day.
                        if (objTCustomizeFormatSettingsReport.FileNameFormat.ToLower().Contains("hh mm"))
                        {
                            FilterExpression = "LogDate between #" + dtFromDate.ToString("yyyy-MM-dd HH:mm:ss") + "# and #" + dtFromDate.ToString("yyyy-MM-dd") + " 23:59:59# order by LogDate";

                        }
                        else if (blnIsDownloadFromLastRun)
                        {
                            FilterExpression = "LogDate between #" + dtFromDate.ToString("yyyy-MM-dd HH:mm:ss") + "# and #" + dtFromDate.ToString("yyyy-MM-dd") + " 23:59:59# order by LogDate";

                        }
                        else
                        {
                            // Example: for day D this gives LogDate between #D 00:00# and #D
                            // 23:59:59#, ordered by LogDate.
                            FilterExpression = "LogDate between #" + dtFromDate.ToString("yyyy-MM-dd") + " 00:00# and #" + dtFromDate.ToString("yyyy-MM-dd") + " 23:59:59# order by LogDate";

                        }
                        log.Info("{" + DateTime.Now + "}got FilterExpression " + FilterExpression);

                        // The filter string uses '#'-delimited date literals and an order clause;
                        // the same day is also passed as both range arguments.
                        DataTable objDeviceLogDataTable = objTDataGridManagement.getDataGridRecords("DeviceLog", FilterExpression, dtFromDate.ToString("yyyy-MM-dd"), dtFromDate.ToString("yyyy-MM-dd"));
                        log.Info("Total Data fro Date-" + dtFromDate.ToString("yyyy-MM-dd") + " - " + objDeviceLogDataTable.Rows.Count);

                        log.Info("Total Employeecount For Date-" + dtFromDate.ToString("yyyy-MM-dd") + " - " + objEmployeesDataTable.Rows.Count);
                        log.Info("Total Device For Date-" + dtFromDate.ToString("yyyy-MM-dd") + " - " + objDeviceDataTable.Rows.Count);
                        // A new builder per day, so each day's text holds only that day's rows.
                        StringBuilder SB = new StringBuilder();
                        // This loop rewrites punches in memory before any text is built:
                        // AttDirection for punches on alternating devices and, when enabled,
                        // removal of middle punches. The device loop runs inside the employee
                        // loop, so the work grows with employees times devices.
                        foreach (DataRow objRow in objEmployeesDataTable.Rows)
                        {
                            // EmployeeId, not the device code, links punches to the employee in
                            // both steps below.
                            string EmployeeId = objRow["EmployeeId"].ToString();
                            string EmployeeCode = objRow["EmployeeCode"].ToString();
                            WriteCompleteLogs(" objEmployeesDataTable Loop");
                            foreach (DataRow objDevicerow in objDeviceDataTable.Rows)
                            {
                                string DeviceId = objDevicerow["DeviceId"].ToString();
                                string DeviceDirection = objDevicerow["DeviceDirection"].ToString();
                                WriteCompleteLogs(" objDeviceDataTable Loop");
                                // Only devices whose direction text matches exactly, backslash
                                // included, get alternating directions. Punches on other devices
                                // keep the AttDirection already stored.
                                if (DeviceDirection == "Alternate In\\Out Device")
                                {
                                    WriteCompleteLogs("  set Alternate inout Logs for Alternate inout Device");
                                    // The punches for one employee on one device are taken in the
                                    // order Select returns them. RowCounter restarts for each
                                    // device, so alternation never carries over between devices.
                                    DataRow[] drdl = objDeviceLogDataTable.Select("DeviceId=" + DeviceId + " and EmployeeId=" + EmployeeId);
                                    int RowCounter = 0;
                                    foreach (DataRow dr in drdl)
                                    {
                                        RowCounter = RowCounter + 1;
                                        string dldevicelogid = dr["DeviceLogId"].ToString();
                                        // The direction is written into objDeviceLogDataTable
                                        // itself, so the text built below reads the new value.
                                        DataRow drnewupdate = objDeviceLogDataTable.Select("DeviceLogId=" + dldevicelogid).FirstOrDefault();
                                        if (drnewupdate != null)
                                        {
                                            // Odd positions become "in" and even ones "out".
                                            // Example: three punches become in, out, in, and a
                                            // lone punch is "in".
                                            if (RowCounter % 2 == 0)
                                            {
                                                drnewupdate["AttDirection"] = "out";
                                            }
                                            else
                                            {
                                                drnewupdate["AttDirection"] = "in";
                                            }
                                        }
                                    }
                                }
                            }
                            // With this option on, only each employee's first and last punch of
                            // the day are kept, across all devices. Example: four punches at
                            // positions 0 to 3 lose positions 1 and 2, while one or two punches
                            // lose nothing. It runs after the direction step, so the kept punches
                            // keep the direction they got there.
                            if (Convert.ToBoolean(objTCustomizeFormatSettingsReport.IsCoFirstLatPunch))
                            {
                                DataRow[] adrdl = objDeviceLogDataTable.Select(" EmployeeId=" + EmployeeId);
                                for (int i = 0, loopTo = adrdl.Length; i < loopTo; i++)
                                {
                                    string adldevicelogid = adrdl[i]["DeviceLogId"].ToString();
                                    // i counts from 0 over this employee's punches on all devices,
                                    // so first and last follow the order Select returns them.
                                    DataRow drnewupdate = objDeviceLogDataTable.Select("DeviceLogId=" + adldevicelogid).FirstOrDefault();
                                    if (drnewupdate != null && i > 0 && i < adrdl.Length - 1)
                                    {
                                        // Delete only marks the row as deleted. The DataView used
                                        // below shows current rows by default, so marked rows are
                                        // left out of the sorted copy.
                                        drnewupdate.Delete();
                                    }
                                }
                            }
                            WriteCompleteLogs("  end set Alternate inout Logs for Alternate inout Device");
                        }
                        // An exception while building any row ends the row loop for this day. The
                        // catch logs it, and the rows already in SB are still written to the file.
                        try
                        {
                            var dview = objDeviceLogDataTable.DefaultView;
                            // Rows are written in ascending EmployeeCodeInDevice order. ToTable
                            // builds a new table in that order, and the writing loop reads from
                            // it.
                            dview.Sort = "EmployeeCodeInDevice asc";
                            var sorteddt = dview.ToTable();

                            foreach (DataRow objDlogRow in sorteddt.Rows)
                            {
                                StrReport = "";
                                // A punch with a blank device code produces no row.
                                if (!string.IsNullOrWhiteSpace(objDlogRow["EmployeeCodeInDevice"].ToString()))
                                {
                                    // The device is looked up in the list read before the day
                                    // loop; a DeviceId not in that list leaves the punch out.
                                    DataRow drowDevice = objDeviceDataTable.Select("DeviceId=" + objDlogRow["DeviceId"].ToString()).FirstOrDefault();
                                    if (drowDevice != null)
                                    {
                                        string DeviceDirection = drowDevice["DeviceDirection"].ToString();
                                        #region DataField1
                                        // Each field appends either one column plus the separator
                                        // or nothing. LogDate and DownloadDate append the prefix
                                        // text, then the date written with DataField1Format as a
                                        // .NET date format string. Direction appends InText when
                                        // AttDirection is "in" and OutText for any other value,
                                        // blank included. In the remaining cases DataField1Format
                                        // is a width and is parsed as Int16.
                                        if (objTCustomizeFormatSettingsReport.DataField1 != "None")
                                        {
                                            WriteCompleteLogs("  checking DataField1");
                                            if (objTCustomizeFormatSettingsReport.DataField1 == "LogDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField1PrefixText;
                                                // Example: a format of "yyyy-MM-dd HH:mm" writes the
                                                // punch date with its time to the minute, after any
                                                // prefix text.
                                                StrReport +=Convert.ToDateTime( objDlogRow["LogDate"]).ToString( objTCustomizeFormatSettingsReport.DataField1Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField1 == "DownloadDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField1PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField1Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField1 == "Direction")
                                            {
                                                string strdirection = objDlogRow["AttDirection"].ToString();
                                                StrReport += (strdirection == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField1 == "ReservedField1")
                                            {
                                                // ReservedField1 prints the prefix text itself as a
                                                // fixed column, zero-padded on the left to the width
                                                // in the format. Example: prefix "7" with format "3"
                                                // gives "007".
                                                StrReport += objTCustomizeFormatSettingsReport.DataField1PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField1Format), '0') + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField1Format != "")
                                            {
                                                // Employee codes can be filled on the right with a
                                                // chosen character instead of zeros on the left.
                                                // Example: code "123", width "6" and suffix "X" give
                                                // "123XXX". Convert.ToChar needs a suffix of exactly
                                                // one character; anything else throws and ends this
                                                // day's row loop.
                                                if (objTCustomizeFormatSettingsReport.DataField1 == "EmployeeCode" && objTCustomizeFormatSettingsReport.EmpCodeSuffixText != "")
                                                {
                                                    StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField1].ToString().PadRight(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField1Format),Convert.ToChar(objTCustomizeFormatSettingsReport.EmpCodeSuffixText)) + StrFieldSeparator;
                                                }
                                                else if (objTCustomizeFormatSettingsReport.DataField1 == "EmployeeCodeInDevice" && objTCustomizeFormatSettingsReport.EmpDCodeSuffixText != "")
                                                {
                                                    StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField1].ToString().PadRight(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField1Format), Convert.ToChar(objTCustomizeFormatSettingsReport.EmpDCodeSuffixText)) + StrFieldSeparator;
                                                }
                                                else
                                                {
                                                    // Default padding puts zeros on the left, so "123"
                                                    // with width "6" gives "000123". PadLeft never cuts,
                                                    // so a value longer than the width is written whole.
                                                    StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField1].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField1Format), '0') + StrFieldSeparator;
                                                }
                                            }
                                        }
                                        else if (objTCustomizeFormatSettingsReport.DataField1 == "None" && objTCustomizeFormatSettingsReport.DataField1PrefixText != "")
                                        {
                                            StrReport += objTCustomizeFormatSettingsReport.DataField1PrefixText + StrFieldSeparator;
                                        }
                                        #endregion

                                        #region DataField2
                                        // Field 2 follows field 1's rules with its own format and
                                        // prefix. Fields are appended in number order, so its
                                        // column always follows whatever field 1 wrote.
                                        if (objTCustomizeFormatSettingsReport.DataField2 != "None")
                                        {
                                            WriteCompleteLogs("  checking DataField2");
                                            if (objTCustomizeFormatSettingsReport.DataField2 == "LogDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField2PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField2Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField2 == "DownloadDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField2PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField2Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField2 == "Direction")
                                            {
                                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField2 == "ReservedField1")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField2PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField2Format), '0') + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField2Format != "")
                                            {
                                                if (objTCustomizeFormatSettingsReport.DataField2 == "EmployeeCode" && objTCustomizeFormatSettingsReport.EmpCodeSuffixText != "")
                                                {
                                                    StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField2].ToString().PadRight(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField2Format), Convert.ToChar(objTCustomizeFormatSettingsReport.EmpCodeSuffixText)) + StrFieldSeparator;
                                                }
                                                else if (objTCustomizeFormatSettingsReport.DataField2 == "EmployeeCodeInDevice" && objTCustomizeFormatSettingsReport.EmpDCodeSuffixText != "")
                                                {
                                                    StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField2].ToString().PadRight(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField2Format), Convert.ToChar(objTCustomizeFormatSettingsReport.EmpDCodeSuffixText)) + StrFieldSeparator;
                                                }
                                                else
                                                {
                                                    StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField2].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField2Format), '0') + StrFieldSeparator;
                                                }
                                            }
                                        }
                                        else if (objTCustomizeFormatSettingsReport.DataField2 == "None" && objTCustomizeFormatSettingsReport.DataField2PrefixText != "")
                                        {
                                            StrReport += objTCustomizeFormatSettingsReport.DataField2PrefixText + StrFieldSeparator;
                                        }
                                        #endregion

                                        #region DataField3
                                        // Field 3 is the last field with the suffix-fill choice
                                        // for employee codes. From field 4 on, every width-based
                                        // column is zero-padded on the left.
                                        if (objTCustomizeFormatSettingsReport.DataField3 != "None")
                                        {
                                            WriteCompleteLogs("  checking DataField3");
                                            if (objTCustomizeFormatSettingsReport.DataField3 == "LogDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField3PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField3Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField3 == "DownloadDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField3PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField3Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField3 == "Direction")
                                            {
                                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField3 == "ReservedField1")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField3PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField3Format), '0') + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField3Format != "")
                                            {
                                                if (objTCustomizeFormatSettingsReport.DataField3 == "EmployeeCode" && objTCustomizeFormatSettingsReport.EmpCodeSuffixText != "")
                                                {
                                                    StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField3].ToString().PadRight(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField3Format), Convert.ToChar(objTCustomizeFormatSettingsReport.EmpCodeSuffixText)) + StrFieldSeparator;
                                                }
                                                else if (objTCustomizeFormatSettingsReport.DataField3 == "EmployeeCodeInDevice" && objTCustomizeFormatSettingsReport.EmpDCodeSuffixText != "")
                                                {
                                                    StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField3].ToString().PadRight(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField3Format), Convert.ToChar(objTCustomizeFormatSettingsReport.EmpDCodeSuffixText)) + StrFieldSeparator;
                                                }
                                                else
                                                {
                                                    StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField3].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField3Format), '0') + StrFieldSeparator;
                                                }
                                            }
                                        }
                                        else if (objTCustomizeFormatSettingsReport.DataField3 == "None" && objTCustomizeFormatSettingsReport.DataField3PrefixText != "")
                                        {
                                            StrReport += objTCustomizeFormatSettingsReport.DataField3PrefixText + StrFieldSeparator;
                                        }
                                        #endregion

                                        #region DataField4
                                        if (objTCustomizeFormatSettingsReport.DataField4 != "None")
                                        {
                                            WriteCompleteLogs("  checking DataField4");
                                            if (objTCustomizeFormatSettingsReport.DataField4 == "LogDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField4PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField4Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField4 == "DownloadDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField4PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField4Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField4 == "Direction")
                                            {
                                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField4 == "ReservedField1")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField4PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField4Format), '0') + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField4Format != "")
                                            {
                                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField4].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField4Format), '0') + StrFieldSeparator;
                                            }
                                        }
                                        else if (objTCustomizeFormatSettingsReport.DataField4 == "None" && objTCustomizeFormatSettingsReport.DataField4PrefixText != "")
                                        {
                                            StrReport += objTCustomizeFormatSettingsReport.DataField4PrefixText + StrFieldSeparator;
                                        }
                                        #endregion

                                        #region DataField5
                                        if (objTCustomizeFormatSettingsReport.DataField5 != "None")
                                        {
                                            WriteCompleteLogs("  checking DataField5");
                                            if (objTCustomizeFormatSettingsReport.DataField5 == "LogDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField5PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField5Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField5 == "DownloadDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField5PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField5Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField5 == "Direction")
                                            {
                                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField5 == "ReservedField1")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField5PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField5Format), '0') + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField5Format != "")
                                            {
                                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField5].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField5Format), '0') + StrFieldSeparator;
                                            }
                                        }
                                        else if (objTCustomizeFormatSettingsReport.DataField5 == "None" && objTCustomizeFormatSettingsReport.DataField5PrefixText != "")
                                        {
                                            StrReport += objTCustomizeFormatSettingsReport.DataField5PrefixText + StrFieldSeparator;
                                        }
                                        #endregion

                                        #region DataField6
                                        // Fields 6 to 9 have no branch for None with prefix text,
                                        // so setting them to None writes nothing at all.
                                        if (objTCustomizeFormatSettingsReport.DataField6 != "None")
                                        {
                                            WriteCompleteLogs("  checking DataField6");
                                            if (objTCustomizeFormatSettingsReport.DataField6 == "LogDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField6PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField6Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField6 == "DownloadDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField6PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField6Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField6 == "Direction")
                                            {
                                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField6 == "ReservedField1")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField6PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField6Format), '0') + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField6Format != "")
                                            {
                                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField6].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField6Format), '0') + StrFieldSeparator;
                                            }
                                        }
                                        #endregion
                                        #region DataField7
                                        if (objTCustomizeFormatSettingsReport.DataField7 != "None")
                                        {
                                            WriteCompleteLogs("  checking DataField7");
                                            if (objTCustomizeFormatSettingsReport.DataField7 == "LogDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField7PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField7Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField7 == "DownloadDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField7PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField7Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField7 == "Direction")
                                            {
                                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField7 == "ReservedField1")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField7PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField7Format), '0') + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField7Format != "")
                                            {
                                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField7].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField7Format), '0') + StrFieldSeparator;
                                            }
                                        }
                                        #endregion
                                        #region DataField8
                                        if (objTCustomizeFormatSettingsReport.DataField8 != "None")
                                        {
                                            WriteCompleteLogs("  checking DataField8");
                                            if (objTCustomizeFormatSettingsReport.DataField8 == "LogDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField8PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField8Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField8 == "DownloadDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField8PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField8Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField8 == "Direction")
                                            {
                                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField8 == "ReservedField1")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField8PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField8Format), '0') + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField8Format != "")
                                            {
                                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField8].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField8Format), '0') + StrFieldSeparator;
                                            }
                                        }
                                        #endregion
                                        #region DataField9
                                        if (objTCustomizeFormatSettingsReport.DataField9 != "None")
                                        {
                                            // Field 9 traces through log.Info, unlike the
                                            // WriteCompleteLogs calls of the other fields, so its
                                            // line goes to the main log.
                                            log.Info("{" + DateTime.Now + "}  checking DataField9");
                                            if (objTCustomizeFormatSettingsReport.DataField9 == "LogDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField9PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField9Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField9 == "DownloadDate")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField9PrefixText;
                                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField9Format) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField9 == "Direction")
                                            {
                                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField9 == "ReservedField1")
                                            {
                                                StrReport += objTCustomizeFormatSettingsReport.DataField9PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField9Format), '0') + StrFieldSeparator;
                                            }
                                            else if (objTCustomizeFormatSettingsReport.DataField9Format != "")
                                            {
                                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField9].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField9Format), '0') + StrFieldSeparator;
                                            }
                                        }
                                        #endregion

                                        // The last field leaves a separator at the end, and it is
                                        // removed so "A,B," becomes "A,B". With an empty separator
                                        // nothing is trimmed.
                                        if (StrFieldSeparator != "" && StrReport.EndsWith(StrFieldSeparator))
                                        {
                                            StrReport = StrReport.Remove(StrReport.LastIndexOf(StrFieldSeparator));
                                        }

                                        // AppendLine ends each row with Environment.NewLine, which
                                        // is CRLF on Windows, the same line end the header uses.
                                        SB.AppendLine(StrReport);
                                    }
                                }

                            }

                        }
                        catch(Exception EX)
                        {
                            log.Info("Error-" + EX.Message);
                        }
                        // SB holds the day's records, and ReportStr is the full day's text with
                        // its header.
                        ReportStr = ReportHeader + SB.ToString();

                        // For valid date-format names, each day's file is replaced, not appended.
                        // With several ';'-separated folders, missing folders are created and each
                        // gets its own copy. FilePath ends up pointing at the last folder's copy,
                        // which is the one uploaded.
                        if (IsValidDateTimeFormat)
                        {
                            if (ExportDevicelogsPath.Contains(";"))
                            {
                                string[] ArryExportDevicelogsPath = ExportDevicelogsPath.Split(';');
                                foreach (string Path in ArryExportDevicelogsPath)
                                {
                                    if (!string.IsNullOrWhiteSpace(Path))
                                    {
                                        if (!Directory.Exists(Path))
                                        {
                                            Directory.CreateDirectory(Path);
                                        }
                                        // The name is rebuilt from the same parts as before the
                                        // filter, with this folder in place of the whole path
                                        // string.
                                        FilePath = Path + "\\" + (Convert.ToBoolean(objTCustomizeFormatSettingsReport.IsPrefix) ? objTCustomizeFormatSettingsReport.PrefixText : "")
                                    + Convert.ToDateTime(dtFromDate.Date.ToString("yyyy-MM-dd") + " " + DateTime.Now.ToString("HH:mm")).ToString(objTCustomizeFormatSettingsReport.FileNameFormat) + "." + objTCustomizeFormatSettingsReport.FileExtension;
                                        // File.WriteAllText creates the file when absent and
                                        // replaces it when present.
                                        File.WriteAllText(FilePath, ReportStr);
                                    }
                                }

                            }
                            else
                            {
                                File.WriteAllText(FilePath, ReportStr);
                            }
                        }
                        else if (FileNameFormat.ToLower().Contains("hh mm"))
                        {
                            if (WriteHeaderRow)
                            {
                                // Only the rows go in, because an earlier day of this pass already
                                // wrote the header.
                                File.AppendAllText(FilePath, SB.ToString());
                            }
                            else
                            {
                                File.AppendAllText(FilePath, ReportStr);
                                WriteHeaderRow = true;
                            }
                        }
                        else
                        {
                            // Otherwise the first day of this pass replaces any existing file with
                            // header and rows, and later days append their rows only.
                            if (WriteHeaderRow)
                            {

                                File.AppendAllText(FilePath, SB.ToString());
                            }
                            else
                            {
                                File.WriteAllText(FilePath, ReportStr);
                                WriteHeaderRow = true;
                            }
                        }

                        log.Info("{" + DateTime.Now + "}  End Exported Local");
                        // When enabled, the upload follows every day's write, whichever write mode
                        // was used.
                        if (IsFTPUpload)
                        {
                            UploadLogsFileToFTP(FilePath, "FTPDeviceLogsPath");
                        }
                        log.Info("{" + DateTime.Now + "}ExportDeviceLogs End for Date-." + dtFromDate);
                        // Advances to midnight of the next day, which is why only the first day
                        // can start at a clock time.
                        dtFromDate = dtFromDate.Date.AddDays(1);
                    }
                    catch (Exception EX)
                    {
                        log.Info("{" + DateTime.Now + "}exception ExportDeviceLogs-." + EX.Message);
                        // The catch advances the date too; without it, a day that always fails
                        // would repeat and the loop would never end.
                        dtFromDate = dtFromDate.Date.AddDays(1);
                    }
                }
                // For names that are not a valid date format, the last path written is uploaded
                // once more after the loop, on top of the per-day uploads.
                if (IsFTPUpload && !IsValidDateTimeFormat)
                {
                    UploadLogsFileToFTP(FilePath, "FTPDeviceLogsPath");
                }
                log.Info("{" + DateTime.Now + "}ExportDeviceLogs End for CustomizeFormat.");
            }
            #endregion

            else if (IsExportLogs)
            {
                
                // This path exports every punch newer than a stored mark into one file named by
                // the current time, then moves the mark to the newest punch exported.
                if (IsEtimeTrackLiteFormat && Convert.ToBoolean(objTCustomizeFormatSettingsReport.CreateFileLastDownload))
                {
                    log.Info("{" + DateTime.Now + "}ExportDeviceLogs started for CustomizeFormat as per CreateFileLastDownload .");
                    // The separator and header below follow the same rules as in the daily path.
                    string StrFieldSeparator = "";
                    if (objTCustomizeFormatSettingsReport.FieldSeparator == "Comma")
                    {
                        StrFieldSeparator = ",";
                    }
                    else if (objTCustomizeFormatSettingsReport.FieldSeparator == "Tab")
                    {
                        StrFieldSeparator = "\t";
                    }
                    else if (objTCustomizeFormatSettingsReport.FieldSeparator == "Space")
                    {
                        StrFieldSeparator = " ";
                    }

                    string ReportHeader = "";
                    if (objTCustomizeFormatSettingsReport.DataField1 != "None")
                    {
                        ReportHeader += objTCustomizeFormatSettingsReport.DataField1Header + StrFieldSeparator;
                    }
                    if (objTCustomizeFormatSettingsReport.DataField2 != "None")
                    {
                        ReportHeader += objTCustomizeFormatSettingsReport.DataField2Header + StrFieldSeparator;
                    }
                    if (objTCustomizeFormatSettingsReport.DataField3 != "None")
                    {
                        ReportHeader += objTCustomizeFormatSettingsReport.DataField3Header + StrFieldSeparator;
                    }
                    if (objTCustomizeFormatSettingsReport.DataField4 != "None")
                    {
                        ReportHeader += objTCustomizeFormatSettingsReport.DataField4Header + StrFieldSeparator;
                    }
                    if (objTCustomizeFormatSettingsReport.DataField5 != "None")
                    {
                        ReportHeader += objTCustomizeFormatSettingsReport.DataField5Header + StrFieldSeparator;
                    }
                    if (objTCustomizeFormatSettingsReport.DataField6 != "None")
                    {
                        ReportHeader += objTCustomizeFormatSettingsReport.DataField6Header + StrFieldSeparator;
                    }
                    if (objTCustomizeFormatSettingsReport.DataField7 != "None")
                    {
                        ReportHeader += objTCustomizeFormatSettingsReport.DataField7Header + StrFieldSeparator;
                    }
                    if (objTCustomizeFormatSettingsReport.DataField8 != "None")
                    {
                        ReportHeader += objTCustomizeFormatSettingsReport.DataField8Header + StrFieldSeparator;
                    }
                    if (objTCustomizeFormatSettingsReport.DataField9 != "None")
                    {
                        ReportHeader += objTCustomizeFormatSettingsReport.DataField9Header + StrFieldSeparator;
                    }

                    if (ReportHeader.EndsWith(StrFieldSeparator) && StrFieldSeparator != "")
                    {
                        ReportHeader = ReportHeader.Remove(ReportHeader.LastIndexOf(StrFieldSeparator));
                    }

                    ReportHeader += "\r\n";

                    if (!ShowHeader)
                    {
                        ReportHeader = "";
                    }
                    bool IsValidDateTimeFormat = false;
                    // Here the check decides both the write mode and whether the file is uploaded.
                    IsValidDateTimeFormat = ralroNor.CommonFunction.IsValidDateTimeFormat(objTCustomizeFormatSettingsReport.FileNameFormat);
                    bool IsFTPUpload = Convert.ToBoolean(objDataCollectorService.IsFTPUpload);
                    string FilePath = "";
                    // This WriteHeaderRow is declared fresh in this path, separate from the daily
                    // path's variable.
                    bool WriteHeaderRow = false;
                    Data_Access_Layler.DataGridManagement objTDataGridManagement = new Data_Access_Layler.DataGridManagement();

                    // The range comes from the format record's LastLogDownloadDate, not from
                    // DeviceLogsLastRun, so DaysBeforeExportFile and the blank-start default don't
                    // affect this path.
                    dtFromDate = Convert.ToDateTime( objTCustomizeFormatSettingsReport.LastLogDownloadDate);
                    dtToDate = DateTime.Now;

                    // StrReport collects every row of the one file, and ReportStr adds the header
                    // in front.
                    string StrReport = "";
                    string ReportStr = "";

                    // The file name uses the current time formatted by FileNameFormat, not a log
                    // date. With a format holding only date parts, every run on the same day gets
                    // the same name, so the valid-format write below replaces the earlier file of
                    // that day.
                    FilePath = ExportDevicelogsPath + "\\" + (Convert.ToBoolean(objTCustomizeFormatSettingsReport.IsPrefix) ? objTCustomizeFormatSettingsReport.PrefixText : "")
                                + DateTime.Now.ToString(objTCustomizeFormatSettingsReport.FileNameFormat) + "." + objTCustomizeFormatSettingsReport.FileExtension;
                        

                    // The lower bound is strict, so the punch saved as the mark last time, which
                    // has exactly that time, isn't exported again. The upper bound is the end of
                    // today.
                    string FilterExpression = "LogDate > #" + dtFromDate.ToString("yyyy-MM-dd HH:mm:ss") + "# and LogDate <= #" + dtToDate.ToString("yyyy-MM-dd") + " 23:59:59# order by LogDate";
                    // The exact start time, seconds included, and today's date are passed as the
                    // range.
                    DataTable objDeviceLogDataTable = objTDataGridManagement.getDataGridRecords("DeviceLog", FilterExpression, dtFromDate.ToString("yyyy-MM-dd HH:mm:ss"), dtToDate.ToString("yyyy-MM-dd"));
                    log.Info("{" + DateTime.Now + "}ExportDeviceLogs started for CustomizeFormat as per CreateFileLastDownload ReportHeader is - " + ReportHeader);
                    log.Info("{" + DateTime.Now + "}ExportDeviceLogs started for CustomizeFormat as per CreateFileLastDownload total RecordCount is - " + objDeviceLogDataTable.Rows.Count);
                    // Rows are written in the order the table holds them, without the daily path's
                    // steps: no sort, no in/out alternation, no first/last trimming, no skip of
                    // blank device codes and no device lookup. Width-based fields are always
                    // zero-padded here, EmployeeCode included.
                    foreach (DataRow objDlogRow in objDeviceLogDataTable.Rows)
                    {
                        #region DataField1
                        // StrReport is not reset per row; it collects every row of the file, each
                        // ending in CRLF.
                        if (objTCustomizeFormatSettingsReport.DataField1 != "None")
                        {
                            if (objTCustomizeFormatSettingsReport.DataField1 == "LogDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField1PrefixText;
                                // Date fields use the same format strings as in the daily path, so
                                // both paths write the same text for one punch.
                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField1Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField1 == "DownloadDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField1PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField1Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField1 == "Direction")
                            {
                                // Direction reads AttDirection as stored, since this path assigns
                                // none; any value other than "in" prints OutText.
                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField1 == "ReservedField1")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField1PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField1Format), '0') + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField1Format != "")
                            {
                                // A blank format drops the column here too. A non-blank one must
                                // parse as Int16, and this path has no catch, so a bad width ends
                                // the whole pass before the mark moves.
                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField1].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField1Format), '0') + StrFieldSeparator;
                            }
                        }
                        else if (objTCustomizeFormatSettingsReport.DataField1 == "None" && objTCustomizeFormatSettingsReport.DataField1PrefixText != "")
                        {
                            StrReport += objTCustomizeFormatSettingsReport.DataField1PrefixText + StrFieldSeparator;
                        }
                        #endregion

                        #region DataField2
                        if (objTCustomizeFormatSettingsReport.DataField2 != "None")
                        {
                            if (objTCustomizeFormatSettingsReport.DataField2 == "LogDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField2PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField2Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField2 == "DownloadDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField2PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField2Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField2 == "Direction")
                            {
                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField2 == "ReservedField1")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField2PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField2Format), '0') + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField2Format != "")
                            {
                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField2].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField2Format), '0') + StrFieldSeparator;
                            }
                        }
                        else if (objTCustomizeFormatSettingsReport.DataField2 == "None" && objTCustomizeFormatSettingsReport.DataField2PrefixText != "")
                        {
                            StrReport += objTCustomizeFormatSettingsReport.DataField2PrefixText + StrFieldSeparator;
                        }
                        #endregion

                        #region DataField3
                        if (objTCustomizeFormatSettingsReport.DataField3 != "None")
                        {
                            if (objTCustomizeFormatSettingsReport.DataField3 == "LogDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField3PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField3Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField3 == "DownloadDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField3PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField3Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField3 == "Direction")
                            {
                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField3 == "ReservedField1")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField3PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField3Format), '0') + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField3Format != "")
                            {
                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField3].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField3Format), '0') + StrFieldSeparator;
                            }
                        }
                        else if (objTCustomizeFormatSettingsReport.DataField3 == "None" && objTCustomizeFormatSettingsReport.DataField3PrefixText != "")
                        {
                            StrReport += objTCustomizeFormatSettingsReport.DataField3PrefixText + StrFieldSeparator;
                        }
                        #endregion

                        #region DataField4
                        if (objTCustomizeFormatSettingsReport.DataField4 != "None")
                        {
                            if (objTCustomizeFormatSettingsReport.DataField4 == "LogDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField4PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField4Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField4 == "DownloadDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField4PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField4Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField4 == "Direction")
                            {
                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField4 == "ReservedField1")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField4PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField4Format), '0') + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField4Format != "")
                            {
                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField4].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField4Format), '0') + StrFieldSeparator;
                            }
                        }
                        else if (objTCustomizeFormatSettingsReport.DataField4 == "None" && objTCustomizeFormatSettingsReport.DataField4PrefixText != "")
                        {
                            StrReport += objTCustomizeFormatSettingsReport.DataField4PrefixText + StrFieldSeparator;
                        }
                        #endregion

                        #region DataField5
                        if (objTCustomizeFormatSettingsReport.DataField5 != "None")
                        {
                            if (objTCustomizeFormatSettingsReport.DataField5 == "LogDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField5PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField5Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField5 == "DownloadDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField5PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField5Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField5 == "Direction")
                            {
                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField5 == "ReservedField1")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField5PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField5Format), '0') + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField5Format != "")
                            {
                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField5].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField5Format), '0') + StrFieldSeparator;
                            }
                        }
                        else if (objTCustomizeFormatSettingsReport.DataField5 == "None" && objTCustomizeFormatSettingsReport.DataField5PrefixText != "")
                        {
                            StrReport += objTCustomizeFormatSettingsReport.DataField5PrefixText + StrFieldSeparator;
                        }
                        #endregion

                        #region DataField6
                        // As in the daily path, fields 6 to 9 set to None write nothing here.
                        if (objTCustomizeFormatSettingsReport.DataField6 != "None")
                        {
                            if (objTCustomizeFormatSettingsReport.DataField6 == "LogDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField6PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField6Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField6 == "DownloadDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField6PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField6Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField6 == "Direction")
                            {
                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField6 == "ReservedField1")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField6PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField6Format), '0') + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField6Format != "")
                            {
                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField6].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField6Format), '0') + StrFieldSeparator;
                            }
                        }
                        #endregion
                        #region DataField7
                        if (objTCustomizeFormatSettingsReport.DataField7 != "None")
                        {
                            if (objTCustomizeFormatSettingsReport.DataField7 == "LogDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField7PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField7Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField7 == "DownloadDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField7PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField7Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField7 == "Direction")
                            {
                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField7 == "ReservedField1")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField7PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField7Format), '0') + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField7Format != "")
                            {
                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField7].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField7Format), '0') + StrFieldSeparator;
                            }
                        }
                        #endregion
                        #region DataField8
                        if (objTCustomizeFormatSettingsReport.DataField8 != "None")
                        {
                            if (objTCustomizeFormatSettingsReport.DataField8 == "LogDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField8PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField8Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField8 == "DownloadDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField8PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField8Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField8 == "Direction")
                            {
                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField8 == "ReservedField1")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField8PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField8Format), '0') + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField8Format != "")
                            {
                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField8].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField8Format), '0') + StrFieldSeparator;
                            }
                        }
                        #endregion
                        #region DataField9
                        if (objTCustomizeFormatSettingsReport.DataField9 != "None")
                        {
                            if (objTCustomizeFormatSettingsReport.DataField9 == "LogDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField9PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["LogDate"]).ToString(objTCustomizeFormatSettingsReport.DataField9Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField9 == "DownloadDate")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField9PrefixText;
                                StrReport += Convert.ToDateTime(objDlogRow["DownloadDate"]).ToString(objTCustomizeFormatSettingsReport.DataField9Format) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField9 == "Direction")
                            {
                                StrReport += (objDlogRow["AttDirection"].ToString() == "in" ? objTCustomizeFormatSettingsReport.InText : objTCustomizeFormatSettingsReport.OutText) + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField9 == "ReservedField1")
                            {
                                StrReport += objTCustomizeFormatSettingsReport.DataField9PrefixText.PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField9Format), '0') + StrFieldSeparator;
                            }
                            else if (objTCustomizeFormatSettingsReport.DataField9Format != "")
                            {
                                StrReport += objDlogRow[objTCustomizeFormatSettingsReport.DataField9].ToString().PadLeft(Convert.ToInt16(objTCustomizeFormatSettingsReport.DataField9Format), '0') + StrFieldSeparator;
                            }
                        }
                        #endregion

                        // StrReport ends with the current row, so EndsWith and LastIndexOf only
                        // touch that row's trailing separator. Earlier rows end in CRLF and stay
                        // as they are.
                        if (StrFieldSeparator != "" && StrReport.EndsWith(StrFieldSeparator))
                        {
                            StrReport = StrReport.Remove(StrReport.LastIndexOf(StrFieldSeparator));
                        }

                        // Each row ends with CRLF written directly, matching the header's line
                        // end.
                        StrReport += "\r\n";
                    }
                    // The header goes once at the top of the whole text.
                    ReportStr = ReportHeader + StrReport;
                    dtFromDate = dtFromDate.Date.AddDays(1);
                    log.Info("{" + DateTime.Now + "}ExportDeviceLogs started for CustomizeFormat as per CreateFileLastDownload Reportstr collected");
                    // A file is written only if some text was built. When no punches are found, no
                    // file is created, and the mark below stays where it is.
                    if (IsValidDateTimeFormat && StrReport.Trim() != "")
                    {
                        File.WriteAllText(FilePath, ReportStr);
                    }
                    else if (StrReport.Trim() != "")
                    {
                        // WriteHeaderRow starts false in this path and there is one write per
                        // pass, so each run appends its header together with its rows.
                        if (WriteHeaderRow)
                        {
                            File.AppendAllText(FilePath, StrReport);
                        }
                        else
                        {
                            File.AppendAllText(FilePath, ReportStr);
                            WriteHeaderRow = true;
                        }
                    }
                    // With no punch read, the stored mark is left unchanged and the next run
                    // starts from the same point.
                    if (objDeviceLogDataTable.Rows.Count > 0)
                    {
                        // This relies on "order by LogDate" so that the last row is the newest
                        // punch. The value is stored wrapped in '#' and is saved only once the
                        // file is written, so punches whose write failed are exported again.
                        string blnValue = "#" + Convert.ToDateTime( objDeviceLogDataTable.Rows[objDeviceLogDataTable.Rows.Count - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "#";
                        // Stored in the CustomizeFormatSettings record, the same field this path
                        // read its start from.
                        objTSettings.UpdateSettingsScaler("CustomizeFormatSettings", "LastLogDownloadDate", blnValue);
                    }
                    log.Info("{" + DateTime.Now + "}FTP Upload Initiated");

                    if (!IsValidDateTimeFormat)
                    {
                        log.Info("{" + DateTime.Now + "}FileNameFormat is not valid DateFormat-" + objTCustomizeFormatSettingsReport.FileNameFormat);
                    }


                    // In this path only files with a valid date-format name are uploaded; an
                    // appended file stays local.
                    if (IsFTPUpload)
                    {
                        if (IsValidDateTimeFormat)
                        {
                            UploadLogsFileToFTP(FilePath, "FTPDeviceLogsPath");
                        }

                    }
                }
            }

            #endregion
            // Cleared once both stages have run; an exception earlier in the pass skips this line.
            IsDownloadLogsRunning = false;

            // Saves the time at the end of the pass under the same name that is read at the start.
            // The next run's daily export therefore begins here, moved back by
            // DaysBeforeExportFile if that is set.
            SaveLastRunSettings("DeviceLogsLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            
        }
        #endregion
    }
}
