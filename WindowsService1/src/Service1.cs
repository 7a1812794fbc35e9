/*
 * Runs a timer-driven Windows service that, on each tick, reads the collector settings and decides
 * which scheduled jobs and notifications are due. OnStart reads restart options from the app
 * config, loads the two settings objects and starts timer1. timer1_Elapsed holds a lock for the
 * whole tick and reloads the settings when either object is null. It then calls at most one of
 * four job methods before falling through to an SMS and mail step. Whether a job is due is judged
 * from last-run text kept in the settings, using either a minute interval or a daily scheduled
 * time. SendDailySMS rereads the settings and walks each day from the last run up to today,
 * calling per-date senders that pick each working employee's first or last punch and save a new
 * last-run time.
 */
using System.ServiceProcess;
using System.Data;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using ralroNor;
using log4net;
using System.Threading;
using System.Configuration;
using System.Timers;
using System;
using System.Linq;
using log4net.Config;


namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {
        #region "Variable Declaration"
        /// <summary>
        /// Filled by LoadDataCollectorAndParallelDatabaseSettings; a null here makes the next tick
        /// reload both settings objects.
        /// </summary>
        ParallelDatabaseExport objParallelDatabaseExport;
        DataTable objEmployeeBioDatatable;
        /// <summary>
        /// Holds the collector schedule: enable flags, intervals, scheduled times and last-run text
        /// for every job and notification. Once loaded, the tick reads it without refreshing it, so
        /// its last-run values stay as they were at load time, apart from a blank
        /// SendSMSLateLastRun being filled in.
        /// </summary>
        DataCollectorService objDataCollectorService2;

        /// <summary>
        /// Each holds excluded days as text. The day loops skip a date when its yyyy-MM-dd form
        /// appears anywhere in the string for that kind.
        /// </summary>
        string FirstInExludeDays = "";
        string LastOutExludeDays = "";
        string AllInOutExludeDays = "";
        string NoPunchExludeDays = "";
        string PresentExludeDays = "";
        string AbsentExludeDays = "";

        /// <summary>
        /// A tick does nothing while this is true; OnStart and the tick's catch set it back to
        /// false.
        /// </summary>
        bool IsDownloadLogsRunning = false;

        /// <summary>
        /// Guards the notification step. It is set true on entering the step and false at the
        /// step's end, or in the tick's catch, so a throw inside the step does not leave it stuck.
        /// </summary>
        bool IsSMSServiceRunning = false;

        ralroNor.Data_Access_Layler.MessageLogManagement objMessageLogManagement;

        /// <summary>
        /// Both values are read from the app config by SetVaraiblesValues. When restarting is
        /// enabled, a tick whose current time formatted as HH:mm equals ServiceRestartTime as text
        /// ends the process. The setting must therefore be written in that form, such as 03:00, to
        /// match.
        /// </summary>
        bool IsRestartTheService = false;
        string ServiceRestartTime = "03:00:00";

        private System.ComponentModel.IContainer components;
        private System.Timers.Timer timer1;
        #endregion

        #region "Constructor"
        public Service1()
        {
            InitializeComponent();
        }
        #endregion

        #region "Win Services Events"


        /// <summary>
        /// A failure while loading settings is logged and both settings objects are cleared. The
        /// timer is then started anyway, so a later tick can reload the settings.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                objEmployeeBioDatatable = new DataTable();
                // Config is read before settings are loaded. A non-boolean IsRestartTheService
                // value makes Convert.ToBoolean throw, which lands in the catch below and leaves
                // both settings objects null.
                SetVaraiblesValues();
                IsDownloadLogsRunning = false;

                LoadDataCollectorAndParallelDatabaseSettings();


                log.Info("{" + System.DateTime.Now + "} Service started.");
                timer1.Start();
            }
            catch (System.Exception ex)
            {
                log.Info("{" + System.DateTime.Now + "}Error - " + ex.Message);

                // Both are cleared even if only the second read failed, so a tick never works from
                // a half-loaded pair.
                objDataCollectorService2 = null;
                objParallelDatabaseExport = null;
                timer1.Start();
            }
        }

        /// <summary>
        /// Keeps the field defaults for any key missing from appSettings. A present but non-boolean
        /// IsRestartTheService value throws FormatException to the caller.
        /// </summary>
        private void SetVaraiblesValues()
        {
            if (ConfigurationManager.AppSettings["IsRestartTheService"] != null)
            {
                IsRestartTheService = Convert.ToBoolean(ConfigurationManager.AppSettings["IsRestartTheService"]);
            }
            if (ConfigurationManager.AppSettings["ServiceRestartTime"] != null)
            {
                ServiceRestartTime = Convert.ToString(ConfigurationManager.AppSettings["ServiceRestartTime"]);
            }
        }

        /// <summary>
        /// Stop only halts further Elapsed events; a tick already running inside the lock carries
        /// on to its end.
        /// </summary>
        protected override void OnStop()
        {
            timer1.Stop();
        }

        /// <summary>
        /// Loads the parallel-export details first, then the collector details, through a fresh
        /// SettingsManagement. Exceptions go to the caller. Both callers null the two fields in
        /// their catch, so a partial load, such as the empty object assigned here before a failing
        /// read, does not survive.
        /// </summary>
        private void LoadDataCollectorAndParallelDatabaseSettings()
        {
            SettingsManagement objSettingsManagement = new SettingsManagement();
            objDataCollectorService2 = new ralroNor.ClassObj.DataCollectorService();
            objParallelDatabaseExport = objSettingsManagement.GetParallelDatabaseExportDetails();
            objDataCollectorService2 = objSettingsManagement.GetDataCollectorServiceDetails();

            log.Info("{" + System.DateTime.Now + "}object initialize successfully.");
        }

        /// <summary>
        /// The lock on thisLock lets only one tick run the body at a time; a tick that arrives
        /// while a long job runs waits for it instead of overlapping.
        /// </summary>
        private void timer1_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {
                    if (IsDownloadLogsRunning == false)
                    {
                        if (IsRestartTheService == true)
                        {
                            // The exact text match is on the minute, so the exit can only happen
                            // on ticks that fall within that minute. Environment.Exit(1) ends the
                            // whole process from inside the lock.
                            if (DateTime.Now.ToString("HH:mm") == ServiceRestartTime)
                            {
                                Environment.Exit(1);
                            }
                        }

                        // Either settings object missing triggers a reload.
                        if ((objDataCollectorService2 == null) || (objParallelDatabaseExport == null))
                        {
                            try
                            {
                                LoadDataCollectorAndParallelDatabaseSettings();
                            }
                            catch (System.Exception ex)
                            {
                                log.Info("{" + System.DateTime.Now + "}Error - " + ex.Message);

                                // A failed reload is logged and both fields are cleared so the
                                // next tick tries again. The rest of this tick is skipped because
                                // the collector object is null.
                                objDataCollectorService2 = null;
                                objParallelDatabaseExport = null;
                            }
                        }
                        // With no collector object, for example after a failed reload, the tick
                        // does nothing more.
                        if (objDataCollectorService2 != null)
                        {
                            string DeviceLogsLastRun = objDataCollectorService2.DeviceLogsLastRun;
                            string DeviceLogsInterval = objDataCollectorService2.DeviceLogsInterval;
                            string DeviceLogsScheduledTime = objDataCollectorService2.DeviceLogsScheduledTime;
                            // Builds the daily compare point. It takes the date part of the last
                            // run, with the "Last Run at " prefix stripped or a fixed fallback
                            // date when blank, and joins it with the scheduled time of day in
                            // yyyy-MM-dd HH:mm form. For example, a last run on day D at 17:42
                            // with a schedule of 09:00 gives D 09:00. The day test then measures
                            // from that day's slot rather than from the actual run time.
                            string DeviceLogsScheduledTimeToCompare = Convert.ToDateTime(Convert.ToDateTime((string.IsNullOrWhiteSpace(DeviceLogsLastRun) ? "2016-04-01" : DeviceLogsLastRun).Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.DeviceLogsScheduledTime).ToString("yyyy-MM-dd HH:mm");
                            
                            string SyncEmpBioLastRun = objDataCollectorService2.SyncEmpBioLastRun;
                            int SyncEmpBioInterval = objDataCollectorService2.SyncEmpInterval;

                            string SendAttLogSchedule = objDataCollectorService2.SendAttLogSchedule;
                            // Unlike the device-log value, these have no blank fallback. A null or
                            // unparsable SendAttLogLastRun or ResetCommandLastRun throws here, and
                            // the outer catch logs it and ends the tick before any job runs.
                            string SendAttLogScheduleTimeToCompare = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.SendAttLogLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.SendAttLogSchedule).ToString("yyyy-MM-dd HH:mm");
                            string ResetCommandScheduleTimeToCompare = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.ResetCommandLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.ResetCommandScheduleTime).ToString("yyyy-MM-dd HH:mm");

                            
                            // These fallbacks feed the minute-interval tests below. The device-log
                            // one repeats the fallback already applied inside the compare string
                            // above.
                            if (string.IsNullOrWhiteSpace(DeviceLogsLastRun))
                            {
                                DeviceLogsLastRun = "2016-04-01";
                            }
                            if (string.IsNullOrWhiteSpace(SyncEmpBioLastRun))
                            {
                                SyncEmpBioLastRun = "2016-04-01";
                            }

                            #region "Step 1. Collect Device Logs"
                            // Steps 1 to 4 are tried in this order, and each one that runs jumps
                            // to AfterRun. At most one of these jobs therefore runs per tick, and
                            // a due earlier job pushes later ones to following ticks. In interval
                            // mode, with DeviceLogsInterval not "0", the job runs once the minute
                            // difference from the last run exceeds the interval. With an interval
                            // of 30, a difference of 31 runs it and 30 does not.
                            if ((Convert.ToBoolean(objDataCollectorService2.IsCollectDeviceLogs) ) || (Convert.ToBoolean(objDataCollectorService2.IsExportLogs)))
                            {
                                if (DeviceLogsInterval != "0")
                                {
                                    DateTime LastRunDate1 = Convert.ToDateTime(DeviceLogsLastRun);
                                    // The interval is text parsed with Convert.ToInt16, so a
                                    // non-numeric value or one above 32767 throws into the outer
                                    // catch.
                                    if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Minute, LastRunDate1, System.DateTime.Now) > Convert.ToInt16(DeviceLogsInterval))
                                    {
                                        backgroundWorker_ExportDeviceLogs_DoWork();
                                        goto AfterRun;
                                    }
                                }
                            }

                            // Schedule mode is tried when interval mode did not run the job,
                            // including when the interval is "0". Convert.ToDateTime on a
                            // time-only string yields that time today. The job is therefore
                            // eligible only from the scheduled time on, and only when the day
                            // difference from the last run's scheduled slot exceeds 1.
                            if ((Convert.ToBoolean(objDataCollectorService2.IsCollectDeviceLogs) ) || (Convert.ToBoolean(objDataCollectorService2.IsExportLogs)))
                            {
                                if (System.DateTime.Now >= Convert.ToDateTime(DeviceLogsScheduledTime))
                                {
                                    DateTime LastRunDate1 = Convert.ToDateTime(DeviceLogsScheduledTimeToCompare);
                                    if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                    {
                                        backgroundWorker_ExportDeviceLogs_DoWork();
                                        goto AfterRun;
                                    }
                                }
                            }
                            #endregion

                            #region "Step 2. Send Device Logs"

                            // Same schedule test as the device-log schedule mode, using the
                            // attendance-log schedule and its compare point.
                            if (Convert.ToBoolean(objDataCollectorService2.SendAttendanceLogs))
                            {
                                if (System.DateTime.Now >= Convert.ToDateTime(SendAttLogSchedule))
                                {
                                    DateTime LastRunDate1 = Convert.ToDateTime(SendAttLogScheduleTimeToCompare);
                                    if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                    {
                                        backgroundWorker_AttendanceLogs_DoWork();
                                        goto AfterRun;
                                    }
                                }
                            }

                            #endregion

                            #region "Step 3. Send Employee Bio"

                            // Interval test like the device-log one, but SyncEmpInterval is
                            // already an int. Because this job has no schedule mode, 0 turns it
                            // off entirely.
                            if (Convert.ToBoolean(objDataCollectorService2.SyncEmployeeBio))
                            {
                                if (SyncEmpBioInterval != 0)
                                {
                                    DateTime LastRunDate1 = Convert.ToDateTime(SyncEmpBioLastRun);
                                    if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Minute, LastRunDate1, System.DateTime.Now) > SyncEmpBioInterval)
                                    {
                                        backgroundWorker_SyncEmployeeBio_DoWork();
                                        goto AfterRun;
                                    }
                                }
                            }
                            #endregion

                            #region "Step 4. Send Reset Command"

                            // Schedule test with the reset command's time and compare point. As
                            // the last of the four, it runs only on a tick where none of steps 1
                            // to 3 was due.
                            if (Convert.ToBoolean(objDataCollectorService2.IsResetCommand))
                            {
                                if (System.DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.ResetCommandScheduleTime))
                                {
                                    DateTime LastRunDate1 = Convert.ToDateTime(ResetCommandScheduleTimeToCompare);
                                    if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                    {
                                        backgroundWorker_ResetTransStamp_DoWork();
                                        goto AfterRun;
                                    }
                                }
                            }

                            #endregion

                        // Reached both by falling through and by each goto, so the notification
                        // step is considered on every tick that has a collector object, whichever
                        // job ran.
                        AfterRun:

                            #region "Step 5. Send SMS"
                            if (IsSMSServiceRunning == false)
                            {
                                IsSMSServiceRunning = true;
                                // A blank late-by last run is filled in on the in-memory settings
                                // object before its compare point is built. The other SMS and mail
                                // last-run values have no fallback, so a null or unparsable one
                                // throws into the outer catch before any notification is sent.
                                if (string.IsNullOrWhiteSpace(objDataCollectorService2.SendSMSLateLastRun))
                                {
                                    objDataCollectorService2.SendSMSLateLastRun = "1900-01-01";
                                }
                                // Daily compare points are built as in the job steps: the last
                                // run's date plus that kind's scheduled time.
                                DateTime SendSMSForFirstInLastRunToCompare = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.SendSMSForFirstInLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.SendSMSFirstInScheduledTime);
                                DateTime SendSMSForLastOutLastRunToCompare = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.SendSMSForLastOutLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.SendSMSLastOutScheduledTime);
                                DateTime SendSMSForNoPunchLastRunToCompare = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.SendSMSForNoPunchLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.SendSMSNoPunchScheduledTime);
                                // Unlike the other comparisons, all-in-out uses its last-run
                                // timestamp plus its interval (SendSMSInterval minutes), with no
                                // scheduled time of day added.
                                DateTime SendSMSForAllInOutLastRunToCompare = Convert.ToDateTime(objDataCollectorService2.SendSMSForAllInOutLastRun.Replace("Last Run at ", "")).AddMinutes(objDataCollectorService2.SendSMSInterval);
                                DateTime CompareSendSMSForLateByLastRun = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.SendSMSLateLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.SendSMSLateByScheduledTime);
                                // The two mail compare points use the last-run timestamp itself,
                                // with no scheduled time, so their day test counts from the actual
                                // run time.
                                DateTime CompareSendMailLateEarlyLastRun = Convert.ToDateTime(objDataCollectorService2.SendMailLateEarlyLastRun.Replace("Last Run at ", ""));
                                DateTime CompareSendMailAbsentLastRun = Convert.ToDateTime(objDataCollectorService2.SendMailAbsentLastRun.Replace("Last Run at ", ""));
                                
                                // These tests use the settings held in the field, while
                                // SendDailySMS rereads the settings and repeats its own test for
                                // every SMS kind. One call can therefore send more than the kind
                                // that triggered it, and a tick can call SendDailySMS up to four
                                // times.
                                if (Convert.ToBoolean(objDataCollectorService2.SendSMSIsFirstIn))
                                {
                                    if (System.DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendSMSFirstInScheduledTime))
                                    {
                                        DateTime LastRunDate1 = Convert.ToDateTime(SendSMSForFirstInLastRunToCompare);
                                        if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                        {
                                            SendDailySMS();
                                        }
                                    }
                                }

                                if (Convert.ToBoolean(objDataCollectorService2.SendSMSIsLastOut))
                                {
                                    if (System.DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendSMSLastOutScheduledTime))
                                    {
                                        DateTime LastRunDate1 = Convert.ToDateTime(SendSMSForLastOutLastRunToCompare);
                                        if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                        {
                                            SendDailySMS();
                                        }
                                    }
                                }

                                if (Convert.ToBoolean(objDataCollectorService2.SendSMSIsNoPunches))
                                {
                                    if (System.DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendSMSNoPunchScheduledTime))
                                    {
                                        DateTime LastRunDate1 = Convert.ToDateTime(SendSMSForNoPunchLastRunToCompare);
                                        if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                        {
                                            SendDailySMS();
                                        }
                                    }
                                }

                                if (Convert.ToBoolean(objDataCollectorService2.SendSMSAllInOut))
                                {
                                    // All-in-out has no day-gap test. It fires whenever the
                                    // current time is at or past the last run plus the interval;
                                    // an interval of 0 makes that every tick.
                                    if (System.DateTime.Now >= SendSMSForAllInOutLastRunToCompare)
                                    {
                                        SendDailySMS();
                                    }
                                }

                                // Late-by and early-by go through SendSMSLateEarlyComing, with
                                // true for late and false for early, rather than through
                                // SendDailySMS.
                                if (Convert.ToBoolean(objDataCollectorService2.SendSMSIsLateBy))
                                {
                                    if (System.DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendSMSLateByScheduledTime))
                                    {
                                        DateTime LastRunDate1 = Convert.ToDateTime(CompareSendSMSForLateByLastRun);
                                        if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                        {
                                            SendSMSLateEarlyComing(true);
                                        }
                                    }
                                }

                                // The early-by SMS is started as the late-by one is, from its own
                                // flag, time and last run.
                                if (Convert.ToBoolean(objDataCollectorService2.SendSMSIsEarlyBy))
                                {
                                    if (System.DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendSMSEarlyByScheduledTime))
                                    {
                                        // The early-by compare point is built inline here rather
                                        // than with the others above, from SendSMSEarlyLastRun's
                                        // date plus the early-by time.
                                        DateTime LastRunDate1 = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.SendSMSEarlyLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + objDataCollectorService2.SendSMSEarlyByScheduledTime);
                                        if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                        {
                                            SendSMSLateEarlyComing(false);
                                        }
                                    }
                                }

                                // The mail kinds follow the same scheduled-time and day-difference
                                // pattern, each calling its own method.
                                if (Convert.ToBoolean(objDataCollectorService2.SendMailLateEarly))
                                {
                                    if (System.DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendMailLateEarlySchTime))
                                    {
                                        DateTime LastRunDate1 = Convert.ToDateTime(CompareSendMailLateEarlyLastRun);
                                        if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                        {
                                            SendMailLateComingEarlyGoing();
                                        }
                                    }
                                }

                                if (Convert.ToBoolean(objDataCollectorService2.SendMailAbsent))
                                {
                                    if (System.DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendMailAbsentSchTime))
                                    {
                                        DateTime LastRunDate1 = Convert.ToDateTime(CompareSendMailAbsentLastRun);
                                        if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                        {
                                            SendMailToAbsentees();
                                        }
                                    }
                                }

                                // The mail to all employees is started as the absent mail is, from
                                // its own flag, schedule and last run.
                                if (Convert.ToBoolean(objDataCollectorService2.SendMailAll))
                                {
                                    if (System.DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendMailAllSchedule))
                                    {
                                        DateTime LastRunDate1 = Convert.ToDateTime(objDataCollectorService2.SendMailAllLastRun.Replace("Last Run at ", ""));
                                        if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                                        {
                                            SendMailToAllEmployees();
                                        }
                                    }
                                }

                                // Only reached when no notification throws; otherwise the catch
                                // below clears the flag.
                                IsSMSServiceRunning = false;
                            }
                            #endregion

                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception in the tick, including parse failures of settings text, is
                    // logged with its stack trace. Both running flags are then reset so the next
                    // tick starts clean, and the timer keeps running.
                    string exceptionname = ex.Message + System.Environment.NewLine + ex.StackTrace;
                    log.Info("{Error " + System.DateTime.Now + "}" + exceptionname);
                    IsDownloadLogsRunning = false;
                    IsSMSServiceRunning = false;
                }
            }
        }

        /// <summary>
        /// Rereads the collector settings rather than using the field, so the tests below use
        /// whatever last-run values the settings store holds at call time. It then handles
        /// first-in, last-out, all-in-out and no-punch in that order. For each kind that is due, it
        /// walks one day at a time from the date of the last run to today inclusive, skipping
        /// excluded dates and sending for the rest.
        /// </summary>
        private void SendDailySMS()
        {
            SettingsManagement objSettingsManagement = new SettingsManagement();
            DataCollectorService CollectorSettings = objSettingsManagement.GetDataCollectorServiceDetails();
            DateTime SendSMSForFirstInLastRun = Convert.ToDateTime(CollectorSettings.SendSMSForFirstInLastRun.Replace("Last Run at ", ""));
            DateTime SendSMSForFirstInDate = SendSMSForFirstInLastRun.Date;
            DateTime SendSMSForFirstInLastRunToCompare = Convert.ToDateTime(SendSMSForFirstInDate.ToString("yyyy-MM-dd") + " " + CollectorSettings.SendSMSFirstInScheduledTime);
            DateTime SendSMSForLastOutLastRun = Convert.ToDateTime(CollectorSettings.SendSMSForLastOutLastRun.Replace("Last Run at ", ""));
            DateTime SendSMSForLastOutDate = SendSMSForLastOutLastRun.Date;
            DateTime SendSMSForLastOutLastRunToCompare = Convert.ToDateTime(SendSMSForLastOutDate.ToString("yyyy-MM-dd") + " " + CollectorSettings.SendSMSLastOutScheduledTime);
            DateTime SendSMSForNoPunchLastRun = Convert.ToDateTime(CollectorSettings.SendSMSForNoPunchLastRun.Replace("Last Run at ", ""));
            DateTime SendSMSForNoPunchDate = SendSMSForNoPunchLastRun.Date;
            DateTime SendSMSForNoPunchLastRunToCompare = Convert.ToDateTime(SendSMSForNoPunchDate.ToString("yyyy-MM-dd") + " " + CollectorSettings.SendSMSNoPunchScheduledTime);
            DateTime SendSMSForAllInOutLastRunToCompare = Convert.ToDateTime(CollectorSettings.SendSMSForAllInOutLastRun.Replace("Last Run at ", ""));

            log.Info("SendSMSForFirstInLastRun - " + SendSMSForFirstInLastRunToCompare);
            log.Info("SendSMSForLastOutLastRun - " + SendSMSForLastOutLastRunToCompare);
            log.Info("SendSMSForNoPunchLastRun - " + SendSMSForNoPunchLastRunToCompare);
            log.Info("SendSMSForAllInOutLastRun - " + SendSMSForAllInOutLastRunToCompare);
            // SMS settings and master details are read once and passed to every per-date call.
            SettingsManagement SettingsManagement = new SettingsManagement();
            SMSSettings objSMSSettings = SettingsManagement.GetSMSSettingsDetails();
            MasterDetail objMasterDetail = SettingsManagement.GetMasterSettingsDetails();
            // Today's date at midnight is the loop's upper bound, so today is always included in a
            // walk.
            DateTime SendSMSFromDate = DateTime.Now.Date;
            
            
            
            // Runs before the day loops, which read FirstInExludeDays and the other exclude
            // fields.
            SetValueForExcludeDays();


            if (Convert.ToBoolean(CollectorSettings.SendSMSIsFirstIn))
            {
                if (System.DateTime.Now >= Convert.ToDateTime(CollectorSettings.SendSMSFirstInScheduledTime))
                {
                    DateTime LastRunDate1 = Convert.ToDateTime(SendSMSForFirstInLastRunToCompare);
                    if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                    {
                        log.Info("{" + System.DateTime.Now + "}FirstIn  Started.");
                        // For example, a compare point two days ago gives three iterations (that
                        // day, yesterday and today), minus any day whose yyyy-MM-dd text appears
                        // in FirstInExludeDays. A compare point dated after today gives none.
                        DateTime ToDate = SendSMSForFirstInLastRunToCompare.Date;
                        ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, ToDate, SendSMSFromDate);
                        log.Info("FirstInExludeDays-" + FirstInExludeDays);
                        while (ToDate <= SendSMSFromDate)
                        {
                            
                            // Contains is a substring test on the whole string, so any occurrence
                            // of the date text excludes the day. ToDate must advance before
                            // continue, or the loop would never end.
                            if(FirstInExludeDays.Contains(ToDate.ToString("yyyy-MM-dd")))
                            {
                                ToDate = ToDate.AddDays(1);
                                continue;
                            }
                            SendSMSAsPerDateForFirstIn(ToDate, objSMSSettings, objMasterDetail, SendSMSForFirstInLastRunToCompare);
                            ToDate = ToDate.AddDays(1);
                        }
                        
                        log.Info("{" + System.DateTime.Now + "}FirstIn  Ended.");
                    }
                }
            }
            log.Info("LastOutExludeDays-" + LastOutExludeDays);
            if (Convert.ToBoolean(CollectorSettings.SendSMSIsLastOut))
            {
                if (System.DateTime.Now >= Convert.ToDateTime(CollectorSettings.SendSMSLastOutScheduledTime))
                {
                    DateTime LastRunDate1 = Convert.ToDateTime(SendSMSForLastOutLastRunToCompare);
                    if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                    {
                        log.Info("{" + System.DateTime.Now + "}LastOut  Started.");
                        // Same day walk as first-in, logging each date before sending.
                        DateTime ToDate = SendSMSForLastOutLastRunToCompare.Date;
                        ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, ToDate, SendSMSFromDate);
                        while (ToDate <= SendSMSFromDate)
                        {
                            if (LastOutExludeDays.Contains(ToDate.ToString("yyyy-MM-dd")))
                            {
                                ToDate = ToDate.AddDays(1);
                                continue;
                            }
                            log.Info("{" + System.DateTime.Now + "}LastOut  Started for Date - ." + ToDate );
                            SendSMSAsPerDateForLastOut(ToDate, objSMSSettings, objMasterDetail, SendSMSForLastOutLastRunToCompare);
                            ToDate = ToDate.AddDays(1);
                        }

                        log.Info("{" + System.DateTime.Now + "}LastOut  Ended.");
                    }
                }
            }
            log.Info("AllInOutExludeDays-" + AllInOutExludeDays);
            if (Convert.ToBoolean(CollectorSettings.SendSMSAllInOut))
            {
                // This mirrors the caller: there is no scheduled-time check and no day-gap test,
                // only the comparison with the last run plus the interval.
                if (System.DateTime.Now >= SendSMSForAllInOutLastRunToCompare.AddMinutes(CollectorSettings.SendSMSInterval))
                {
                        log.Info("{" + System.DateTime.Now + "}AllInOut  Started.");
                        // The walk starts at the date of the raw last-run time. Because all-in-out
                        // can fire after every interval, each run walks again from that date to
                        // today.
                        DateTime ToDate = SendSMSForAllInOutLastRunToCompare.Date;
                        ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, ToDate, SendSMSFromDate);
                        while (ToDate <= SendSMSFromDate)
                        {
                            if (AllInOutExludeDays.Contains(ToDate.ToString("yyyy-MM-dd")))
                            {
                                ToDate = ToDate.AddDays(1);
                                continue;
                            }
                            SendSMSAsPerDateForAllInOut(ToDate, objSMSSettings, objMasterDetail, SendSMSForAllInOutLastRunToCompare);
                            ToDate = ToDate.AddDays(1);
                        }

                        log.Info("{" + System.DateTime.Now + "}AllInOut  Ended.");
                }
            }
            log.Info("NoPunchExludeDays-" + NoPunchExludeDays);
            log.Info("NoPunchesText-" + objSMSSettings.NoPunchesText);
            log.Info("NoPunchesText-" + SendSMSForNoPunchLastRunToCompare);
            if (Convert.ToBoolean(CollectorSettings.SendSMSIsNoPunches))
            {
                if (System.DateTime.Now >= Convert.ToDateTime(CollectorSettings.SendSMSNoPunchScheduledTime))
                {
                    DateTime LastRunDate1 = Convert.ToDateTime(SendSMSForNoPunchLastRunToCompare);
                    if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, LastRunDate1, System.DateTime.Now) > 1)
                    {
                        log.Info("{" + System.DateTime.Now + "}NoPunch  Started.");
                        // Same day walk for no-punch, starting from the date of the no-punch
                        // compare point.
                        DateTime ToDate = SendSMSForNoPunchLastRunToCompare.Date;
                        ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, ToDate, SendSMSFromDate);
                        while (ToDate <= SendSMSFromDate)
                        {
                            if (NoPunchExludeDays.Contains(ToDate.ToString("yyyy-MM-dd")))
                            {
                                ToDate = ToDate.AddDays(1);
                                continue;
                            }
                            SendSMSAsPerDateForNoPunch(ToDate, objSMSSettings, objMasterDetail, SendSMSForNoPunchLastRunToCompare);
                            ToDate = ToDate.AddDays(1);
                        }

                        log.Info("{" + System.DateTime.Now + "}NoPunch  Ended.");
                    }
                }
            }
            
        }

        /// <summary>
        /// Sends the first-in SMS for one date. It loads that day's device logs and all active
        /// working employees; for each employee with at least one log, it takes the earliest log
        /// and sends when that log's SMSFlag is not set. The exclude check repeats the caller's, so
        /// an excluded date is also a no-op when the method is called directly.
        /// </summary>
        private void SendSMSAsPerDateForFirstIn(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail, DateTime SendSMSForFirstInLastRun)
        {
            if (FirstInExludeDays.Contains(FromDate.ToString("yyyy-MM-dd")))
            {
                return;
            }

            log.Info("{" + System.DateTime.Now + "}Entered in SendSMSAsPerDateForFirstIn.");
            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            DataTable objEmployeeDataTable = new DataTable();
            DataGridManagement objDataGridManagement = new DataGridManagement();

            // Uses #-delimited date literals covering 00:00 through 23:59 of FromDate; the same
            // date is also passed as both range bounds.
            string Devicelogs_filterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
            string Employees_filterExpression = "Employees.RecordStatus=1 and Status='Working'";

            log.Info("{" + System.DateTime.Now + "}Devicelogs_filterExpression - ." + Devicelogs_filterExpression);
            log.Info("{" + System.DateTime.Now + "}EmployeesFilterExpression - ." + Employees_filterExpression);
            DataTable DBDataTable = objDataGridManagement.getDataGridRecords("DeviceLog", Devicelogs_filterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"));
            // Empty range arguments are passed because the employee query is not bound to a date.
            DataTable EmployeeData = objDataGridManagement.getDataGridRecords("Employee", Employees_filterExpression, "", "");

            log.Info("{" + System.DateTime.Now + "}Devicelogs Records Count - ." + DBDataTable.Rows.Count);
            log.Info("{" + System.DateTime.Now + "}Employees Records Count - ." + EmployeeData.Rows.Count);

            foreach (DataRow objdataRow in EmployeeData.Rows)
            {
                // Single quotes in the code are doubled so the value stays inside the quoted
                // literal of the Select filter. Sorting by LogDate ascending puts the day's
                // earliest punch at index 0.
                DataRow[] Rows = DBDataTable.Select("EmployeeCode='" + objdataRow["EmployeeCode"].ToString().Replace("'", "''") + "'", "LogDate asc");


                if (Rows.Length > 0)
                {
                    // A DBNull SMSFlag prints as an empty string, so the first test catches it
                    // before Convert.ToBoolean, which would throw on DBNull. A true flag skips the
                    // send.
                    if ((Rows[0]["SMSFlag"].ToString() == "") || (Rows[0]["SMSFlag"] == null) || !Convert.ToBoolean(Rows[0]["SMSFlag"]))
                    {
                        SendSMS("FirstIn", objSMSSettings, Rows[0]["DeviceLogId"].ToString(), objdataRow["ContactNo"].ToString(), objdataRow["EmployeeId"].ToString(), objdataRow["EmployeeCode"].ToString(), objdataRow["EmployeeCodeInDevice"].ToString(), objdataRow["EmployeeName"].ToString(), Rows[0]["LogDate"].ToString(), Rows[0]["AttDirection"].ToString());
                    }
                }
                // Saved with the current time on every employee row, including rows with no log,
                // so the value passed last is the time of the final row processed.
                SaveLastRunSettings("SendSMSForFirstInLastRun", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            }
        }

        /// <summary>
        /// Same shape as the first-in sender, but picks each employee's latest punch of the day.
        /// </summary>
        private void SendSMSAsPerDateForLastOut(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail, DateTime SendSMSForLastOutLastRun)
        {
            if (LastOutExludeDays.Contains(FromDate.ToString("yyyy-MM-dd")))
            {
                return;
            }

            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            DataTable objEmployeeDataTable = new DataTable();
            DataGridManagement objDataGridManagement = new DataGridManagement();

            string Devicelogs_filterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
            string Employees_filterExpression = "Employees.RecordStatus=1 and Status='Working'";
            log.Info("{" + System.DateTime.Now + "}Devicelogs_filterExpression - ." + Devicelogs_filterExpression);
            log.Info("{" + System.DateTime.Now + "}EmployeesFilterExpression- ." + Employees_filterExpression);
            DataTable DBDataTable = objDataGridManagement.getDataGridRecords("DeviceLog", Devicelogs_filterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"));
            DataTable EmployeeData = objDataGridManagement.getDataGridRecords("Employee", Employees_filterExpression, "", "");
            log.Info("{" + System.DateTime.Now + "}LastOut   Total EmployeeCount - ." + EmployeeData.Rows.Count);
            log.Info("{" + System.DateTime.Now + "}LastOut   Total DeviceLogsCount - ." + DBDataTable.Rows.Count);

            foreach (DataRow objdataRow in EmployeeData.Rows)
            {
                // Descending sort puts the latest punch first. FirstOrDefault is null when there
                // are no rows, and it is only used inside the length check below.
                DataRow[] Rows = DBDataTable.Select("EmployeeCode='" + objdataRow["EmployeeCode"].ToString().Replace("'", "''") + "'", "LogDate desc");
                DataRow lastRecord = Rows.FirstOrDefault();
                if (Rows.Length > 0)
                {
                    // Same flag test as first-in: an empty or DBNull value, or false, allows the
                    // send.
                    if ((lastRecord["SMSFlag"].ToString() == "") || (lastRecord["SMSFlag"] == null) || !Convert.ToBoolean(lastRecord["SMSFlag"]))
                    {
                        log.Info("{" + System.DateTime.Now + "}LastOut   entered LogDate and  - AttDirection and SMSFlag" + lastRecord["LogDate"].ToString() + "," + lastRecord["AttDirection"].ToString() + "," + lastRecord["SMSFlag"].ToString());
                        SendSMS("LastOut", objSMSSettings, lastRecord["DeviceLogId"].ToString(), objdataRow["ContactNo"].ToString(), objdataRow["EmployeeId"].ToString(), objdataRow["EmployeeCode"].ToString(), objdataRow["EmployeeCodeInDevice"].ToString(), objdataRow["EmployeeName"].ToString(), lastRecord["LogDate"].ToString(), lastRecord["AttDirection"].ToString());
                    }
                }
                // As with first-in, the last-run setting is saved on every employee row.
                SaveLastRunSettings("SendSMSForLastOutLastRun", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            }
        } 
        #endregion
    }
}
