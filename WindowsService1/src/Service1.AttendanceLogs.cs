/*
 * Recalculates attendance for every employee id from the stored last-run date up to today, or up
 * to yesterday when configured, then writes one delimited report file per day and optionally
 * uploads each one by FTP. Settings read at the start drive every later step: the date window, the
 * separator, the file name pattern, the column list and the header flag. Recalculation for all
 * employees finishes before any file is built. Each day's export runs inside its own try, so one
 * failing day does not stop the others. At the end, the earliest failing day, or else the current
 * time, is saved as the next starting point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Configuration;
using System.IO;
using System.Configuration.Install;
using System.Data.SqlClient;
using log4net;
using System.Data;
using System.Data.OleDb;
using ralroNor;
using Data_Access_Layler = ralroNor.Data_Access_Layler;
using ClassObj = ralroNor.ClassObj;
namespace WindowsService1 {
    public partial class Service1 : ServiceBase {

        #region BackgroundWorker_AttendanceLogs

        /// <summary>
        /// Runs one full pass: recalculates attendance for every single-shift employee over the
        /// window from the stored last run up to today, writes one report file per day, uploads
        /// each file by FTP when enabled, and finally records the new last-run time.
        /// </summary>
        private void backgroundWorker_AttendanceLogs_DoWork() {
            Data_Access_Layler.SettingsManagement oDbMaster = new Data_Access_Layler.SettingsManagement();
            ClassObj.DataCollectorService oSettings = oDbMaster.GetDataCollectorServiceDetails();

            // The stored text may carry a "Last Run at " prefix. Replace strips it and leaves a
            // bare timestamp unchanged, so both the prefixed form and the plain form written at
            // the end parse. A value that does not parse makes Convert.ToDateTime throw before
            // anything is recalculated.
            string value = oSettings.SendAttLogLastRun.Replace("Last Run at ", "");
            log.Info("{" + DateTime.Now + "}Collect and Export Attendance Logs Started");

            // Only the date part is kept, so the window always starts at the beginning of the
            // last-run day, whatever time was stored.
            DateTime FromDate = Convert.ToDateTime(value).Date;
            DateTime DtToday = DateTime.Now.Date;

            // If the key is missing or false, the window ends today. If it is true, the window
            // ends yesterday, and today is left out of both the recalculation and the daily files.
            if (System.Configuration.ConfigurationManager.AppSettings["IsIncludeLastRun"] != null && Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsIncludeLastRun"]))
            {
                //Subtracting Today Date from 1 Day
                DtToday = DtToday.AddDays(-1);
            }

            // value and value1 now hold the window bounds as text, from the first day at 00:00:01
            // to the last day at 23:59:59. They are passed to the calculator here, and value1 is
            // reused later as the file contents buffer.
            value = FromDate.ToString("yyyy-MM-dd") + " 00:00:01";
            string value1 = DtToday.ToString("yyyy-MM-dd") + " 23:59:59";


            // This keeps the raw setting. The mapping below only overwrites it for the words
            // Comma, Tab and Space, so any other setting text is used literally as the separator.
            string AttFieldSeparator = oSettings.AttFieldSeparator;
            string AttFileNameFormat = oSettings.AttFileNameFormat;
            int AttIsPrefix = oSettings.AttIsPrefix;
            string AttPrefixText = oSettings.AttPrefixText;
            string AttFileExtension = oSettings.AttFileExtension;

            string ExportAttlogsPath = oSettings.ExportAttlogsPath;

            // Any nonzero scalar counts as true at the later Convert.ToBoolean check, so the
            // header line is written only when this is not zero.
            int IsShowHeader = Convert.ToInt16(oDbMaster.GetSettingsScaler("MasterSettings", "IsAttShowHeader"));


            Data_Access_Layler.EmployeeManagement objEmp = new Data_Access_Layler.EmployeeManagement();
            string employeeIds = "";
            string departmentIds = "";
            string designationIds = "";
            // Called with an empty filter; the three id lists come back through the ref
            // parameters. The employee list is split on commas below.
            objEmp.GetEmployeeIdsDepartmentIds("", ref employeeIds, ref departmentIds, ref designationIds);

            // The calculator is built once for the whole window and all departments, employees and
            // designations, and is then reused for each employee call.
            Data_Access_Layler.CalculateAttendance oClaAtt = new Data_Access_Layler.CalculateAttendance(value, value1, departmentIds, employeeIds, designationIds);

            List<string> tblEmployeeIds = new List<string>();
            // An empty id string still splits into one empty entry, which the loop below skips.
            tblEmployeeIds = employeeIds.Split(',').ToList();

            // Attendance is recalculated for each single-shift employee the calculator was built
            // for, before any file is built, so the daily reports read freshly calculated rows;
            // empty ids are skipped.
            foreach (string EmployeeId in tblEmployeeIds)
            {
                if (EmployeeId != "")
                {
                    oClaAtt.CalculateEmployeeAttendance(value, value1, EmployeeId, false);
                }
            }

            // Days are processed in ascending order, so the first failure recorded here is also
            // the earliest failing day.
            DateTime? firstFailedDate = null;
            // The flag is fixed at true, so the export block depends only on a non-empty export
            // path.
            bool isDownloadLogsEnabled = true;
            if (isDownloadLogsEnabled == true && ExportAttlogsPath != "")
            {
                //Creating Attendance Report
                log.Info("{" + DateTime.Now + "}Export to Excel AttendanceLogs started");

                if (oSettings.AttFieldSeparator == "Comma")
                {
                    AttFieldSeparator = ",";
                }
                else if (oSettings.AttFieldSeparator == "Tab")
                {
                    AttFieldSeparator = "\t";
                }
                else if (oSettings.AttFieldSeparator == "Space")
                {
                    AttFieldSeparator = " ";
                }

                // header collects the column titles and fieldsName collects the matching data
                // column names. Both are comma-joined in slot order, so position n in one matches
                // position n in the other.
                string header = "";
                string fieldsName = "";


                string strFileValue = "";


                // Each slot holds the header title of one enabled field; it is only used to build
                // header.
                string colField1 = "";
                string colField2 = "";
                string colField3 = "";
                string colField4 = "";
                string colField5 = "";
                string colField6 = "";
                string colField7 = "";
                string colField8 = "";
                string colField9 = "";
                string colField10 = "";
                string colField11 = "";
                string colField12 = "";
                string colField13 = "";
                string colField14 = "";
                string colField15 = "";
                string colField16 = "";
                string colField17 = "";
                string colField18 = "";
                string colField19 = "";
                string colField20 = "";
                string colField21 = "";
                string colField22 = "";
                string colField23 = "";
                string colField24 = "";
                string colField25 = "";
                string colField26 = "";
                string colField27 = "";
                string colField28 = "";
                string colField29 = "";
                string colField30 = "";
                string colField31 = "";
                string colField32 = "";
                string colField33 = "";
                string colField34 = "";

                // Returns 34 numbered field slots, plus the date and time formats used for the
                // date columns below.
                ClassObj.ExcelAttendanceLogs_Report cExcelLogReport = oDbMaster.GetAttendanceCustomizeReportSettingsDetails();

                // A slot is enabled when its lowercased text contains "true$". Segment 1 is the
                // data column name and segment 2 is the header title; for example
                // "True$LateBy$Late By" adds "Late By" to header and "LateBy" to fieldsName. An
                // enabled slot with fewer than three segments throws here, outside the per-day
                // try.
                if (cExcelLogReport.Field1.ToLower().Contains("true" + '$'))
                {
                    colField1 = cExcelLogReport.Field1.Split('$')[2].ToString();
                    string fieldName1 = cExcelLogReport.Field1.Split('$')[1].ToString();
                    header = header + colField1 + ",";
                    fieldsName = fieldsName + fieldName1 + ",";
                }
                if (cExcelLogReport.Field2.ToLower().Contains("true" + '$'))
                {
                    colField2 = cExcelLogReport.Field2.Split('$')[2].ToString();
                    string fieldName2 = cExcelLogReport.Field2.Split('$')[1].ToString();
                    header = header + colField2 + ",";
                    fieldsName = fieldsName + fieldName2 + ",";
                }
                if (cExcelLogReport.Field3.ToLower().Contains("true" + '$'))
                {
                    colField3 = cExcelLogReport.Field3.Split('$')[2].ToString();
                    string fieldName3 = cExcelLogReport.Field3.Split('$')[1].ToString();
                    header = header + colField3 + ",";
                    fieldsName = fieldsName + fieldName3 + ",";
                }
                if (cExcelLogReport.Field4.ToLower().Contains("true" + '$'))
                {
                    colField4 = cExcelLogReport.Field4.Split('$')[2].ToString();
                    string fieldName4 = cExcelLogReport.Field4.Split('$')[1].ToString();
                    header = header + colField4 + ",";
                    fieldsName = fieldsName + fieldName4 + ",";
                }
                if (cExcelLogReport.Field5.ToLower().Contains("true" + '$'))
                {
                    colField5 = cExcelLogReport.Field5.Split('$')[2].ToString();
                    string fieldName5 = cExcelLogReport.Field5.Split('$')[1].ToString();
                    header = header + colField5 + ",";
                    fieldsName = fieldsName + fieldName5 + ",";
                }
                if (cExcelLogReport.Field6.ToLower().Contains("true" + '$'))
                {
                    colField6 = cExcelLogReport.Field6.Split('$')[2].ToString();
                    string fieldName6 = cExcelLogReport.Field6.Split('$')[1].ToString();
                    header = header + colField6 + ",";
                    fieldsName = fieldsName + fieldName6 + ",";
                }
                if (cExcelLogReport.Field7.ToLower().Contains("true" + '$'))
                {
                    colField7 = cExcelLogReport.Field7.Split('$')[2].ToString();
                    string fieldName7 = cExcelLogReport.Field7.Split('$')[1].ToString();
                    header = header + colField7 + ",";
                    fieldsName = fieldsName + fieldName7 + ",";
                }
                if (cExcelLogReport.Field8.ToLower().Contains("true" + '$'))
                {
                    colField8 = cExcelLogReport.Field8.Split('$')[2].ToString();
                    string fieldName8 = cExcelLogReport.Field8.Split('$')[1].ToString();
                    header = header + colField8 + ",";
                    fieldsName = fieldsName + fieldName8 + ",";
                }
                if (cExcelLogReport.Field9.ToLower().Contains("true" + '$'))
                {
                    colField9 = cExcelLogReport.Field9.Split('$')[2].ToString();
                    string fieldName9 = cExcelLogReport.Field9.Split('$')[1].ToString();
                    header = header + colField9 + ",";
                    fieldsName = fieldsName + fieldName9 + ",";
                }
                if (cExcelLogReport.Field10.ToLower().Contains("true" + '$'))
                {
                    colField10 = cExcelLogReport.Field10.Split('$')[2].ToString();
                    string fieldName10 = cExcelLogReport.Field10.Split('$')[1].ToString();
                    header = header + colField10 + ",";
                    fieldsName = fieldsName + fieldName10 + ",";
                }
                if (cExcelLogReport.Field11.ToLower().Contains("true" + '$'))
                {
                    colField11 = cExcelLogReport.Field11.Split('$')[2].ToString();
                    string fieldName11 = cExcelLogReport.Field11.Split('$')[1].ToString();
                    header = header + colField11 + ",";
                    fieldsName = fieldsName + fieldName11 + ",";
                }
                if (cExcelLogReport.Field12.ToLower().Contains("true" + '$'))
                {
                    colField12 = cExcelLogReport.Field12.Split('$')[2].ToString();
                    string fieldName12 = cExcelLogReport.Field12.Split('$')[1].ToString();
                    header = header + colField12 + ",";
                    fieldsName = fieldsName + fieldName12 + ",";
                }
                if (cExcelLogReport.Field13.ToLower().Contains("true" + '$'))
                {
                    colField13 = cExcelLogReport.Field13.Split('$')[2].ToString();
                    string fieldName13 = cExcelLogReport.Field13.Split('$')[1].ToString();
                    header = header + colField13 + ",";
                    fieldsName = fieldsName + fieldName13 + ",";
                }
                if (cExcelLogReport.Field14.ToLower().Contains("true" + '$'))
                {
                    colField14 = cExcelLogReport.Field14.Split('$')[2].ToString();
                    string fieldName14 = cExcelLogReport.Field14.Split('$')[1].ToString();
                    header = header + colField14 + ",";
                    fieldsName = fieldsName + fieldName14 + ",";
                }
                if (cExcelLogReport.Field15.ToLower().Contains("true" + '$'))
                {
                    colField15 = cExcelLogReport.Field15.Split('$')[2].ToString();
                    string fieldName15 = cExcelLogReport.Field15.Split('$')[1].ToString();
                    header = header + colField15 + ",";
                    fieldsName = fieldsName + fieldName15 + ",";
                }
                if (cExcelLogReport.Field16.ToLower().Contains("true" + '$'))
                {
                    colField16 = cExcelLogReport.Field16.Split('$')[2].ToString();
                    string fieldName16 = cExcelLogReport.Field16.Split('$')[1].ToString();
                    header = header + colField16 + ",";
                    fieldsName = fieldsName + fieldName16 + ",";
                }
                if (cExcelLogReport.Field17.ToLower().Contains("true" + '$'))
                {
                    colField17 = cExcelLogReport.Field17.Split('$')[2].ToString();
                    string fieldName17 = cExcelLogReport.Field17.Split('$')[1].ToString();
                    header = header + colField17 + ",";
                    fieldsName = fieldsName + fieldName17 + ",";
                }
                if (cExcelLogReport.Field18.ToLower().Contains("true" + '$'))
                {
                    colField18 = cExcelLogReport.Field18.Split('$')[2].ToString();
                    string fieldName18 = cExcelLogReport.Field18.Split('$')[1].ToString();
                    header = header + colField18 + ",";
                    fieldsName = fieldsName + fieldName18 + ",";
                }
                if (cExcelLogReport.Field19.ToLower().Contains("true" + '$'))
                {
                    colField19 = cExcelLogReport.Field19.Split('$')[2].ToString();
                    string fieldName19 = cExcelLogReport.Field19.Split('$')[1].ToString();
                    header = header + colField19 + ",";
                    fieldsName = fieldsName + fieldName19 + ",";
                }
                if (cExcelLogReport.Field20.ToLower().Contains("true" + '$'))
                {
                    colField20 = cExcelLogReport.Field20.Split('$')[2].ToString();
                    string fieldName20 = cExcelLogReport.Field20.Split('$')[1].ToString();
                    header = header + colField20 + ",";
                    fieldsName = fieldsName + fieldName20 + ",";
                }
                if (cExcelLogReport.Field21.ToLower().Contains("true" + '$'))
                {
                    colField21 = cExcelLogReport.Field21.Split('$')[2].ToString();
                    string fieldName21 = cExcelLogReport.Field21.Split('$')[1].ToString();
                    header = header + colField21 + ",";
                    fieldsName = fieldsName + fieldName21 + ",";
                }
                if (cExcelLogReport.Field22.ToLower().Contains("true" + '$'))
                {
                    colField22 = cExcelLogReport.Field22.Split('$')[2].ToString();
                    string fieldName22 = cExcelLogReport.Field22.Split('$')[1].ToString();
                    header = header + colField22 + ",";
                    fieldsName = fieldsName + fieldName22 + ",";
                }
                if (cExcelLogReport.Field23.ToLower().Contains("true" + '$'))
                {
                    colField23 = cExcelLogReport.Field23.Split('$')[2].ToString();
                    string fieldName23 = cExcelLogReport.Field23.Split('$')[1].ToString();
                    header = header + colField23 + ",";
                    fieldsName = fieldsName + fieldName23 + ",";
                }
                if (cExcelLogReport.Field24.ToLower().Contains("true" + '$'))
                {
                    colField24 = cExcelLogReport.Field24.Split('$')[2].ToString();
                    string fieldName24 = cExcelLogReport.Field24.Split('$')[1].ToString();
                    header = header + colField24 + ",";
                    fieldsName = fieldsName + fieldName24 + ",";
                }
                if (cExcelLogReport.Field25.ToLower().Contains("true" + '$'))
                {
                    colField25 = cExcelLogReport.Field25.Split('$')[2].ToString();
                    string fieldName25 = cExcelLogReport.Field25.Split('$')[1].ToString();
                    header = header + colField25 + ",";
                    fieldsName = fieldsName + fieldName25 + ",";
                }
                if (cExcelLogReport.Field26.ToLower().Contains("true" + '$'))
                {
                    colField26 = cExcelLogReport.Field26.Split('$')[2].ToString();
                    string fieldName26 = cExcelLogReport.Field26.Split('$')[1].ToString();
                    header = header + colField26 + ",";
                    fieldsName = fieldsName + fieldName26 + ",";
                }
                if (cExcelLogReport.Field27.ToLower().Contains("true" + '$'))
                {
                    colField27 = cExcelLogReport.Field27.Split('$')[2].ToString();
                    string fieldName27 = cExcelLogReport.Field27.Split('$')[1].ToString();
                    header = header + colField27 + ",";
                    fieldsName = fieldsName + fieldName27 + ",";
                }
                if (cExcelLogReport.Field28.ToLower().Contains("true" + '$'))
                {
                    colField28 = cExcelLogReport.Field28.Split('$')[2].ToString();
                    string fieldName28 = cExcelLogReport.Field28.Split('$')[1].ToString();
                    header = header + colField28 + ",";
                    fieldsName = fieldsName + fieldName28 + ",";
                }
                if (cExcelLogReport.Field29.ToLower().Contains("true" + '$'))
                {
                    colField29 = cExcelLogReport.Field29.Split('$')[2].ToString();
                    string fieldName29 = cExcelLogReport.Field29.Split('$')[1].ToString();
                    header = header + colField29 + ",";
                    fieldsName = fieldsName + fieldName29 + ",";
                }
                if (cExcelLogReport.Field30.ToLower().Contains("true" + '$'))
                {
                    colField30 = cExcelLogReport.Field30.Split('$')[2].ToString();
                    string fieldName30 = cExcelLogReport.Field30.Split('$')[1].ToString();
                    header = header + colField30 + ",";
                    fieldsName = fieldsName + fieldName30 + ",";
                }
                if (cExcelLogReport.Field31.ToLower().Contains("true" + '$'))
                {
                    colField31 = cExcelLogReport.Field31.Split('$')[2].ToString();
                    string fieldName31 = cExcelLogReport.Field31.Split('$')[1].ToString();
                    header = header + colField31 + ",";
                    fieldsName = fieldsName + fieldName31 + ",";
                }
                if (cExcelLogReport.Field32.ToLower().Contains("true" + '$'))
                {
                    colField32 = cExcelLogReport.Field32.Split('$')[2].ToString();
                    string fieldName32 = cExcelLogReport.Field32.Split('$')[1].ToString();
                    header = header + colField32 + ",";
                    fieldsName = fieldsName + fieldName32 + ",";
                }
                if (cExcelLogReport.Field33.ToLower().Contains("true" + '$'))
                {
                    colField33 = cExcelLogReport.Field33.Split('$')[2].ToString();
                    string fieldName33 = cExcelLogReport.Field33.Split('$')[1].ToString();
                    header = header + colField33 + ",";
                    fieldsName = fieldsName + fieldName33 + ",";
                }
                // Slots are checked from 1 to 34, so that is the left-to-right column order in
                // every file.
                if (cExcelLogReport.Field34.ToLower().Contains("true" + '$'))
                {
                    colField34 = cExcelLogReport.Field34.Split('$')[2].ToString();
                    string fieldName34 = cExcelLogReport.Field34.Split('$')[1].ToString();
                    header = header + colField34 + ",";
                    fieldsName = fieldsName + fieldName34 + ",";
                }

                // Drops the trailing comma left by the last enabled slot, for example "Sr,Name,"
                // becomes "Sr,Name". If no slot is enabled, header is empty and ends up as just a
                // newline.
                if (header.EndsWith(","))
                {
                    header = header.Remove(header.LastIndexOf(","));
                }
                header = header + System.Environment.NewLine;

                // If no slot is enabled, fieldsName stays empty; its split yields one blank name,
                // which the row loop skips, so each row contributes only a line break.
                if (fieldsName.EndsWith(","))
                {
                    fieldsName = fieldsName.Remove(fieldsName.LastIndexOf(","));
                }

                // Both ends are inclusive. If the start day is after the end day, for example when
                // the last run was today and IsIncludeLastRun is on, no file is written, but the
                // last run is still saved below.
                DateTime Sttdate = FromDate;
                DateTime Enddate = DtToday;

                //Loop For days between selected dates
                Data_Access_Layler.DataGridManagement objDataGrid = new Data_Access_Layler.DataGridManagement();

                for (; Sttdate <= Enddate; Sttdate = Sttdate.AddDays(1))
                {
                    // The buffer is cleared per day, so each file holds only that day's rows.
                    // Within the day it grows row by row.
                    strFileValue = "";
                    value1 = "";
                    log.Info("{" + DateTime.Now + "}Export to Excel AttendanceLogs started for date-" + Sttdate);
                    // The row counter restarts each day, so SerialNumber begins at 1 in every
                    // file.
                    int TotalCount = 0;

                    // Declared before the try so the FTP step after the catch can still reach it
                    // when the export for that day fails.
                    string ExportlogsFileName = "";
                    try
                    {
                        // The report day is joined with the current hour and minute before
                        // formatting, so a name format with time parts shows the run time on the
                        // report day. The prefix is added only when AttIsPrefix is 1.
                        ExportlogsFileName = ExportAttlogsPath + "\\" + (AttIsPrefix == 1 ? AttPrefixText : "") + Convert.ToDateTime(Sttdate.Date.ToString("yyyy-MM-dd") + " " + DateTime.Now.ToString("HH:mm")).ToString(AttFileNameFormat) + "." + AttFileExtension;
                        // The filter spans the whole report day, from 00:00 to 23:59:59. The same
                        // day is also passed as both the start and end date arguments.
                        string AttDtFilter = "AttendanceDate between #" + Sttdate.ToString("yyyy-MM-dd") + " 00:00# and #" + Sttdate.ToString("yyyy-MM-dd") + " 23:59:59#";

                        DataTable dtLogsReport = objDataGrid.getDataGridRecords("AttendanceLogs", AttDtFilter,Sttdate.ToString("yyyy-MM-dd"), Sttdate.ToString("yyyy-MM-dd"));

                        log.Info("{" + DateTime.Now + "}Export to Excel AttendanceLogs Reports Columns are-" + fieldsName);

                        // Each row is appended in fieldsName order. Special columns are formatted
                        // below, and every other column is copied with commas removed.
                        foreach (DataRow rw in dtLogsReport.Rows)
                        {
                            TotalCount = TotalCount + 1;

                            System.Text.StringBuilder sbTabular = new System.Text.StringBuilder();
                            foreach (string fieldaValue in fieldsName.Split(','))
                            {
                                if (!string.IsNullOrWhiteSpace(fieldaValue))
                                {
                                    if (fieldaValue == "SerialNumber")
                                    {
                                        // This value is not read from the row: it is the running
                                        // row count for the day, so the third row gets 3.
                                        strFileValue = strFileValue + TotalCount.ToString() + ",";
                                    }
                                    else if (fieldaValue == "Duration")
                                    {
                                        strFileValue = strFileValue + ConvertMinuteToProperFormat(Convert.ToDouble(rw["Duration"])) + ",";
                                    }
                                    else if (fieldaValue == "LateBy")
                                    {
                                        strFileValue = strFileValue + ConvertMinuteToProperFormat(Convert.ToDouble(rw["LateBy"])) + ",";
                                    }
                                    else if (fieldaValue == "EarlyBy")
                                    {
                                        strFileValue = strFileValue + ConvertMinuteToProperFormat(Convert.ToDouble(rw["EarlyBy"])) + ",";
                                    }
                                    else if (fieldaValue == "AttendanceDate")
                                    {
                                        // Each date column uses its own format string from the
                                        // report settings, so dates and in/out times can be
                                        // formatted differently.
                                        strFileValue = strFileValue + Convert.ToDateTime(rw["AttendanceDate"]).ToString(cExcelLogReport.AttDateFormat) + ",";
                                    }
                                    else if (fieldaValue == "InTimeDateTime")
                                    {
                                        strFileValue = strFileValue + Convert.ToDateTime(rw["InTimeDateTime"]).ToString(cExcelLogReport.InDateTimeFormat) + ",";
                                    }
                                    else if (fieldaValue == "OutTimeDateTime")
                                    {
                                        strFileValue = strFileValue + Convert.ToDateTime(rw["OutTimeDateTime"]).ToString(cExcelLogReport.OutDateTimeFormat) + ",";
                                    }
                                    else if (fieldaValue == "EarlyIN")
                                    {
                                        // EarlyIN is not a stored column; it comes from the minute
                                        // difference between InTime and BeginTime. Only a positive
                                        // difference is formatted, and zero or negative is written
                                        // as 00:00.
                                        Double EarlyIN = CommonFunction.DateDiff(DateInterval.Minute, rw["InTime"].ToString(), rw["BeginTime"].ToString());
                                        string EarlyINStr = ConvertMinuteToProperFormat(EarlyIN);
                                        strFileValue = strFileValue + ((EarlyIN > 0) ? EarlyINStr.ToString() : "00:00") + ",";

                                    }
                                    else if (fieldaValue == "PunchRecords")
                                    {
                                        // Multi-value punch columns keep their item boundaries as
                                        // semicolons, so they survive the comma-to-separator swap.
                                        // For example "09:00,18:00" becomes "09:00;18:00".
                                        strFileValue = strFileValue + rw["PunchRecords"].ToString().Replace(",", ";") + ",";
                                    }
                                    else if (fieldaValue == "PunchDirections")
                                    {
                                        strFileValue = strFileValue + rw["PunchDirections"].ToString().Replace(",", ";") + ",";
                                    }
                                    else if (fieldaValue == "PunchDevicesName")
                                    {
                                        strFileValue = strFileValue + rw["PunchDevicesName"].ToString().Replace(",", ";") + ",";
                                    }
                                    else if (fieldaValue == "ReportPunchRecords")
                                    {
                                        strFileValue = strFileValue + rw["ReportPunchRecords"].ToString().Replace(",", ";") + ",";
                                    }
                                    else
                                    {
                                        // Other columns are trimmed, and quotes and commas are
                                        // removed rather than escaped. A field name missing from
                                        // the table makes the indexer throw, and the day then
                                        // fails.
                                        strFileValue = strFileValue + rw[fieldaValue].ToString().Trim().Replace("\"", "").Replace(",", "") + ",";
                                    }
                                }
                            }


                            // Only the trailing comma of the row just built is removed, because
                            // the buffer always ends with it at this point.
                            if (strFileValue.EndsWith(","))
                            {
                                strFileValue = strFileValue.Remove(strFileValue.LastIndexOf(","));
                            }

                            sbTabular.AppendLine(strFileValue);

                            // The line break is added only to the accumulated buffer, so the rows
                            // of a day are written one per line.
                            strFileValue = strFileValue + System.Environment.NewLine;

                        }

                        // Clearing header lasts for the rest of the pass, since header is not
                        // rebuilt inside the day loop.
                        if (!Convert.ToBoolean(IsShowHeader))
                        {
                            header = "";
                        }
                        value1 = header + strFileValue;

                        // The swap also affects the header titles. With Tab, "1,Emp01" becomes "1"
                        // followed by a tab and "Emp01".
                        value1 = value1.Replace(",", AttFieldSeparator);
                        // The extension check is a case-insensitive substring match, so both xls
                        // and xlsx go to StringBuilderToXLS. Any other extension is written as
                        // plain text, and an existing file with the same name is overwritten.
                        if (AttFileExtension.ToLower().Contains("xls"))
                        {
                            StringBuilderToXLS(
                                ExportlogsFileName,
                                value1
                                );
                        }
                        else
                        {
                            File.WriteAllText(ExportlogsFileName, value1);
                        }
                        log.Info("{" + DateTime.Now + "}Export to Excel AttendanceLogs end for date-" + Sttdate);
                    }
                    catch (Exception ex)
                    {
                        // The error is logged at Info level and the loop goes on to the next day.
                        // Only the first failing day is remembered, for the last-run date.
                        log.Info("Error Export to Excel AttendanceLogs- {" + DateTime.Now + "}" + ex.Message);
                        if (firstFailedDate == null)
                        {
                            firstFailedDate = Sttdate;
                        }
                    }

                    //Uploading To FTP
                    bool isFTPUploadEnabled = Convert.ToBoolean(oSettings.IsFTPUpload);
                    // The upload runs whether or not this day's export succeeded, and it uses
                    // whatever file name was built for the day.
                    if (isFTPUploadEnabled)
                    {
                        log.Info("{" + DateTime.Now + "}Export to Excel AttendanceLogs Upload to FTP started for date-" + Sttdate);
                        UploadLogsFileToFTP(ExportlogsFileName, "FTPAttendanceLogsPath");
                        log.Info("{" + DateTime.Now + "}Export to Excel AttendanceLogs Upload to FTP end for date-" + Sttdate);
                    }

                }

            }

            // This is reached only when nothing outside the per-day try throws, such as the date
            // parse or the field slot parsing above.
            IsDownloadLogsRunning = false;

            // This is the same settings key whose value was read at the start, so it sets the
            // first day of the next pass.
            string valueLastRun = "SendAttLogLastRun";
            DateTime getTodayDate = firstFailedDate ?? DateTime.Now;
            // The actual time of the run is stored, not the end of the window, unless a day failed,
            // in which case that day is stored. Because only the date part is read back, the next
            // pass starts again on that same day.
            SaveLastRunSettings(valueLastRun, getTodayDate.ToString("yyyy-MM-dd HH:mm:ss"));

            log.Info("{" + DateTime.Now + "}Collect and Export Attendance Logs End");

        }

        #endregion
    }
}
