/*
 * Carries a set of data-collection settings as public auto-properties. These cover exporting and
 * collecting device logs, FTP upload with an optional proxy, export file naming, SMS and mail
 * alerts, sending attendance logs, employee sync and a reset command, most of them with schedule
 * and last-run values. The class holds no logic, so all parsing of times and intervals and every
 * decision based on the switches happen in the code that reads it. On a new instance every int
 * property starts at 0 and every string property at null.
 */
#region namespace
using System.Data.Common;
using System.Security.Principal;
using System.Security.Cryptography;
#endregion

namespace ralroNor.ClassObj
{
    public class DataCollectorService
    {
        /// <summary>
        /// Switches are ints rather than bools, so the class itself places no limit on the values
        /// they hold.
        /// </summary>
        public int IsExportLogs { get; set; }
        public int IsCollectDeviceLogs { get; set; }
        /// <summary>
        /// Schedule, last-run and interval values are kept as text; no format is checked here, so
        /// an empty or malformed value reaches the reader unchanged.
        /// </summary>
        public string DeviceLogsScheduledTime { get; set; }
        public string DeviceLogsLastRun { get; set; }
        public string DeviceLogsInterval { get; set; }
        public string  ExportDevicelogsPath { get; set; }
        public int IsFTPUpload { get; set; }
        public string FTPDeviceLogsPath { get; set; }
        public string FTPAttendanceLogsPath { get; set; }
        public int IsProxyEnable { get; set; }
        public string FTPProxyServer { get; set; }
        /// <summary>
        /// The port is a string, so it is neither parsed nor range-checked here.
        /// </summary>
        public string FTPProxyPort { get; set; }
        public string FTPUserName { get; set; }
        public string FTPPassword { get; set; }
        public string FileNameFormat { get; set; }
        public int IsPrefix { get; set; }
        public string PrefixText { get; set; }
        public string FileExtension { get; set; }
        /// <summary>
        /// The separator is any string, so it may be empty or longer than one character.
        /// </summary>
        public string FieldSeparator { get; set; }
        public int CreateFileLastDownload { get; set; }
        public string CheckedDeviceIds { get; set; }
        public int IsDownloadOnCloud { get; set; }
        public int IsCaptureLogs { get; set; }
        public string CheckMisedLogsDays { get; set; }
        public int SendSMSIsFirstIn { get; set; }
        public int SendSMSIsLastOut { get; set; }
        public int SendSMSIsNoPunches { get; set; }
        public int SendSMSAllInOut { get; set; }
        public int SendSMSIsLateBy { get; set; }
        public int SendSMSIsEarlyBy { get; set; }
        
        public string SendSMSFirstInScheduledTime { get; set; }
        public string SendSMSLateByScheduledTime { get; set; }
        public string SendSMSEarlyByScheduledTime { get; set; }
        public string SendSMSLastOutScheduledTime { get; set; }
        public string SendSMSNoPunchScheduledTime { get; set; }
        /// <summary>
        /// This interval is an int while DeviceLogsInterval is a string, so code that uses both
        /// must handle them differently.
        /// </summary>
        public int SendSMSInterval { get; set; }           
        
        public string SendSMSForFirstInLastRun { get; set; }
        public string SendSMSForLastOutLastRun { get; set; }
        public string SendSMSForNoPunchLastRun { get; set; }
        public string SendSMSForAllInOutLastRun { get; set; }

        public string SendMailLateEarlySchTime { get; set; }
        public string SendMailAbsentSchTime { get; set; }
        public int SendMailLateEarly { get; set; }
        public int SendMailAbsent { get; set; }

        public string SendMailLateEarlyLastRun { get; set; }
        public string SendSMSEarlyLastRun { get; set; }
        public string SendSMSLateLastRun { get; set; }
        public string SendMailAbsentLastRun { get; set; }

        public int SendMailAll { get; set; }
        public string SendMailAllLastRun { get; set; }
        public string SendMailAllSchedule { get; set; }
        public int IsClearAfterDownload { get; set; }

        public int SendAttendanceLogs { get; set; }
        public string SendAttLogLastRun { get; set; }
        public string SendAttLogSchedule { get; set; }

        /// <summary>
        /// These Att-prefixed naming settings parallel FieldSeparator, FileNameFormat, IsPrefix,
        /// PrefixText and FileExtension above but are separate values, so changing one set leaves
        /// the other as it was.
        /// </summary>
        public string AttFieldSeparator { get; set; }
        public string AttFileNameFormat { get; set; }
        public int AttIsPrefix { get; set; }
        public string AttPrefixText { get; set; }
        public string AttFileExtension { get; set; }
        public string ExportAttlogsPath { get; set; }
        /// <summary>
        /// Both flags are ints like the other switches; the class does not relate them to each
        /// other or to any last-run value.
        /// </summary>
        public int IsDownloadFromLastRun { get; set; }
        public int StartFromLastRunForAttLogs { get; set; }

        public int SyncEmployeeBio { get; set; }
        public int SyncEmpInterval { get; set; }
        public string SyncEmpBioLastRun { get; set; }

        public int IsResetCommand { get; set; }
        public string ResetCommandLastRun { get; set; }
        public string ResetCommandScheduleTime { get; set; }
    }
}
