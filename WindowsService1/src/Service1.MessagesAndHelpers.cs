/*
 * Runs the service's messaging and housekeeping jobs: late/early and missed-punch emails, late or
 * early SMS with per-number message logging, exclude-day settings, FTP upload of log files, and
 * saving of last-run markers. The email and SMS jobs share one flow. They read a last-run value
 * from the data collector settings, recalculate attendance for each employee over a date range,
 * and query AttendanceLogs for that range. They then notify each matching row and finally save a
 * new last-run value through SaveLastRunSettings. The log field and the settings objects are
 * shared by every method in this class.
 */
using System;
using System.Linq;
using System.Reflection;
using ralroNor.ClassObj;
using System.Data;

using ralroNor;
using System.Data.SqlClient;
using ralroNor.Data_Access_Layler;
using System.Net;
using System.ServiceProcess;
using log4net;
using System.IO;
using System.Threading;
using System.Net.Mail;

namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {
        #region Private Functions
        /// <summary>
        /// Emails employees about late arrival or early leaving and, when enabled in app settings,
        /// about missed punches, for every day from the last run through today. Nothing catches
        /// exceptions here, so a failure anywhere leaves the last-run marker unchanged and the next
        /// run covers the same days again.
        /// </summary>
        private void SendMailLateComingEarlyGoing()
        {
            log.Info("Sending Mail Started for LateComingEarlyGoing");
            EmployeeManagement objLoginManagement = new EmployeeManagement();
            SettingsManagement objSettingsManagement = new SettingsManagement();            

            DataCollectorService objDataCollectorSettings;
            objDataCollectorSettings = objSettingsManagement.GetDataCollectorServiceDetails();
            log.Info("Fetch Details for GetDataCollectorServiceDetails");
            string strEmployeeId = "";
            string strDepartmentId = "";
            string strCategoryId = "";

            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            // The stored value carries a "Last Run at " prefix, which is stripped before parsing
            // with the current culture's date rules.
            DateTime dtLast = Convert.ToDateTime(objDataCollectorSettings.SendMailLateEarlyLastRun.Replace("Last Run at ", ""));
            DateTime dtToday = DateTime.Now.Date;
            dtLast = Convert.ToDateTime(dtLast);
            // Recalculation starts one day before the last run. If the last run was day D,
            // attendance is rebuilt for D-1 through today, while mails go out only for D through
            // today.
            DateTime dtWorkingDays = dtLast.AddDays(-1);
            DateTime dtFrom = Convert.ToDateTime(dtWorkingDays);
            DateTime dtTo = DateTime.Now.Date;
            log.Info("Sending Mail for FromDate " + dtFrom.ToString("yyyy-MM-dd")+ " and toDate " + dtTo.ToString("yyyy-MM-dd"));
            // Fills comma-separated id lists for all employees, categories and departments; the
            // employee list drives the loop below.
            objLoginManagement.GetEmployeeIdsDepartmentIds("", ref strEmployeeId, ref strCategoryId, ref strDepartmentId);
            log.Info("Calculating Atterndance");
            CalculateAttendance objCalculateAttendance2 = new CalculateAttendance(dtFrom.ToString("yyyy-MM-dd") + " 00:00:01", dtTo.ToString("yyyy-MM-dd") + " 23:59:59", strCategoryId, strEmployeeId, strDepartmentId);
            foreach (string strEmp in strEmployeeId.Split(','))
            {
                // Splitting can yield empty entries, for example from a trailing comma; these are
                // skipped.
                if (strEmp != "")
                {
                    // Each employee is recalculated separately over the same range before any log
                    // rows are read, so the mails see fresh LateBy, EarlyBy and missed-punch
                    // values.
                    objCalculateAttendance2.CalculateEmployeeAttendance(dtFrom.ToString("yyyy-MM-dd"), dtTo.ToString("yyyy-MM-dd"), strEmp, false);
                }
            }
            log.Info("{" + DateTime.Now + "}" + "Attendance Calculated Successfully.");
            DataTable dtAttendanceLogs = new DataTable();
            {
                SettingsManagement objSettingsManagement2;               
                objSettingsManagement2 = new SettingsManagement();
                Maildetail objEmaildetail;   
                // Mail and master settings are read once and reused for every message in this run.
                objEmaildetail = objSettingsManagement2.GetMailSettingsDetails();


                MasterDetail objMaster;
                objMaster = objSettingsManagement2.GetMasterSettingsDetails();

                DataGridManagement objDataGridManagement = new DataGridManagement();
                {
                    {
                        {
                            {
                                {
                                    {

                                        // Both filters cover every day of the loop below, from
                                        // dtLast through today; the loop picks each day's rows.
                                        string str = "AttendanceDate between #" + dtLast.ToString("yyyy-MM-dd") + " 00:00# and #" + dtToday.ToString("yyyy-MM-dd") + " 23:59:59# and (LateBy>0 or EarlyBy>0) ";

                                        // Both tables are fetched once, before the day loop; the
                                        // loop only filters them in memory.
                                        DataTable dtAttendanceLogs2 = objDataGridManagement.getDataGridRecords("AttendanceLogs", str, dtLast.ToString("yyyy-MM-dd"), dtToday.ToString("yyyy-MM-dd"));

                                        string strMissedPunch = "AttendanceDate between #" + dtLast.ToString("yyyy-MM-dd") + " 00:00# and #" + dtToday.ToString("yyyy-MM-dd") + " 23:59:59# and (MissedOutPunch=1 or MissedInPunch=1) ";

                                        DataTable dtAttendanceLogsMissedPunch = objDataGridManagement.getDataGridRecords("AttendanceLogs", strMissedPunch, dtLast.ToString("yyyy-MM-dd"), dtToday.ToString("yyyy-MM-dd"));

                                        // dtLast itself is the loop variable and advances one day
                                        // at a time until it passes today.
                                        for (; dtLast <= dtToday; dtLast = dtLast.AddDays(1))
                                        {
                                            DataRow[] drAttendanceLogs = dtAttendanceLogs2.Select("AttendanceDate='" + dtLast.ToString("yyyy-MM-dd ") + " 00:00'");

                                            DataTable dtAttendanceLogsEmployee = new DataTable();
                                            // CopyToDataTable throws on an empty sequence, so when
                                            // a day has no rows the empty table from the line
                                            // above is kept and the loop body does nothing.
                                            if (drAttendanceLogs.Length > 0)
                                            {
                                                dtAttendanceLogsEmployee = drAttendanceLogs.CopyToDataTable<DataRow>();
                                            }
                                            foreach (DataRow dr in dtAttendanceLogsEmployee.Rows)
                                            {
                                                string strEmpId = dr["EmployeeId"].ToString();
                                                string strEmpCode = Convert.ToString(dr["EmployeeCode"]);
                                                string strEmpName = Convert.ToString(dr["EmployeeName"]);
                                                string bezchrCompanySName = Convert.ToString(dr["CompanySName"]);
                                                string strDepartmentSName = Convert.ToString(dr["DepartmentSName"]);
                                                string strCategorySName = Convert.ToString(dr["CategorySName"]);
                                                log.Info("{" + DateTime.Now + "}" + "SendMailLateComingEarlyGoing for EmployeeCode-" + strEmpCode + " FromDate " + dtLast + " to ToDate " + dtToday);

                                                // The address is looked up for each row, so an
                                                // employee late on several days is looked up once
                                                // per day.
                                                string strToMail = objLoginManagement.GetEmployeeeMailByEmployeeId(strEmpId);
                                                // The body is a date line followed by the master
                                                // template, with $$EmployeeCode$$ and
                                                // $$EmployeeName$$ filled in; the subject gets the
                                                // same substitutions.
                                                string strMsg = "Attendance Date:-" + dtLast.ToString("dd-MMM-yyyy") + System.Environment.NewLine + objMaster.MemoLateEarlyText.Replace("$$EmployeeCode$$", strEmpCode).Replace("$$EmployeeName$$", strEmpName);
                                                log.Info("{" + DateTime.Now + "}" + "Send MailLateComingEarlyGoing for EmployeeCode " + strEmpCode + " FromDate " + dtLast.Date.ToString("yyyy-MM-dd") + "to ToDate" + dtToday.Date.ToString("yyyy-MM-dd") +" and email Id - "+strToMail);
                                                if (!string.IsNullOrWhiteSpace(strToMail))
                                                {
                                                    // Port and EnableSSL are stored settings converted
                                                    // here; a value that cannot be converted throws and
                                                    // stops the whole run.
                                                    string strMessage = CommonFunction.SendmailString_Async(objEmaildetail.email, objEmaildetail.SMTPHost, Convert.ToInt32(objEmaildetail.Port), Convert.ToBoolean(objEmaildetail.EnableSSL), objEmaildetail.SMTPUserName, objEmaildetail.SMTPPassword, strToMail, objMaster.MemoLateEarlySubject.Replace("$$EmployeeCode$$", strEmpCode).Replace("$$EmployeeName$$", strEmpName), strMsg, true, false);
                                                    log.Info("{" + DateTime.Now + "}" + strMessage);
                                                }
                                            }
                                            // This switch is read from app settings on every day
                                            // of the loop. A missing value, or one that does not
                                            // parse as a boolean, leaves it false because the
                                            // exception is swallowed.
                                            bool IsSendMailMissedPunch = false;
                                            try
                                            {
                                                if (System.Configuration.ConfigurationManager.AppSettings["IsSendMailNotificationForMissedOutPunch"] != null)
                                                {
                                                    IsSendMailMissedPunch = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsSendMailNotificationForMissedOutPunch"]);

                                                }
                                            }
                                            catch (Exception)
                                            {


                                            }
                                            if (IsSendMailMissedPunch)
                                            {
                                                // Picks the current day's rows from the missed-punch
                                                // table, which covers MissedOutPunch or
                                                // MissedInPunch.
                                                DataRow[] drAttendanceLogsMail = dtAttendanceLogsMissedPunch.Select("AttendanceDate='" + dtLast.ToString("yyyy-MM-dd ") + " 00:00'");

                                                DataTable dtAttendanceLogsMailEmployee = new DataTable();
                                                if (drAttendanceLogsMail.Length > 0)
                                                {
                                                    dtAttendanceLogsMailEmployee = drAttendanceLogsMail.CopyToDataTable<DataRow>();
                                                }
                                                foreach (DataRow dr in dtAttendanceLogsMailEmployee.Rows)
                                                {
                                                    string strEmpId = dr["EmployeeId"].ToString();
                                                    string strEmpCode = Convert.ToString(dr["EmployeeCode"]);
                                                    string strEmpName = Convert.ToString(dr["EmployeeName"]);
                                                    string bezchrCompanySName = Convert.ToString(dr["CompanySName"]);
                                                    string strDepartmentSName = Convert.ToString(dr["DepartmentSName"]);
                                                    string strCategorySName = Convert.ToString(dr["CategorySName"]);


                                                    string strToMail = objLoginManagement.GetEmployeeeMailByEmployeeId(strEmpId);
                                                    // Uses the missed-punch template with the same
                                                    // placeholder replacements as the late/early mail.
                                                    string strMsg = "Attendance Date:-" + dtLast.ToString("dd-MMM-yyyy") + System.Environment.NewLine + objMaster.MemoMissedPunchText.Replace("$$EmployeeCode$$", strEmpCode).Replace("$$EmployeeName$$", strEmpName);

                                                    // Employees without an email address are skipped,
                                                    // as in the late/early mail.
                                                    if (!string.IsNullOrWhiteSpace(strToMail))
                                                    CommonFunction.SendMail(objEmaildetail.email, objEmaildetail.SMTPHost, objEmaildetail.Port, Convert.ToBoolean(objEmaildetail.EnableSSL), objEmaildetail.SMTPUserName, objEmaildetail.SMTPPassword, strToMail, objMaster.MemoMissedPunchSubject.Replace("$$EmployeeCode$$", strEmpCode).Replace("$$EmployeeName$$", strEmpName), strMsg);

                                                }
                                            }
                                        }
                                        // Only the date is saved, so the next run begins its day
                                        // loop at this same day.
                                        SaveLastRunSettings("SendMailLateEarlyLastRun", DateTime.Now.ToString("yyyy-MM-dd"));
                                        log.Info("{" + DateTime.Now + "}" + "SendMailLateComingEarlyGoing End");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// IsLateBy picks one of two parallel paths: true uses SendSMSLateLastRun, the LateBy
        /// filter, the LateBy template and saves SendSMSLateLastRun. False does the same with the
        /// Early counterparts.
        /// </summary>
        private void SendSMSLateEarlyComing(bool IsLateBy)
        {
            log.Info("Sending SMS Started for SendSMSLateEarlyComing");
            EmployeeManagement objLoginManagement = new EmployeeManagement();
            SettingsManagement objSettingsManagement = new SettingsManagement();
            
            DataCollectorService objDataCollectorSettings;
            objDataCollectorSettings = objSettingsManagement.GetDataCollectorServiceDetails();
            log.Info("Fetch Details for GetDataCollectorServiceDetails");

            ralroNor.ClassObj.SMSSettings objSMSSettings;
            // SMS settings, including the URL template and message texts, are read once and passed
            // to every send.
            objSMSSettings = objSettingsManagement.GetSMSSettingsDetails();

            string strEmployeeId = "";
            string strDepartmentId = "";
            string strCategoryId = "";
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            // Each kind reads the last run it saves below.
            DateTime dtLast = Convert.ToDateTime((IsLateBy ? objDataCollectorSettings.SendSMSLateLastRun : objDataCollectorSettings.SendSMSEarlyLastRun).Replace("Last Run at ", ""));
            DateTime dtToday = DateTime.Now.Date;
            dtLast = Convert.ToDateTime(dtLast);
            // The SMS range starts the day after the last run. The time part kept in the stored
            // value is dropped when dtFrom is formatted below.
            DateTime dtWorkingDays = dtLast.AddDays(1);
            DateTime dtFrom = Convert.ToDateTime(dtWorkingDays);
            DateTime dtTo = DateTime.Now.Date;
            log.Info("Sending SMS for FromDate " + dtFrom.ToString("yyyy-MM-dd") + " and toDate " + dtTo.ToString("yyyy-MM-dd"));
            string strSql = "Employees.RecordStatus=1 and Status='Working'";
            DataGridManagement objDataGridManagement = new DataGridManagement();
            // Active employees with Status 'Working' supply the EmployeeCode, name and ContactNo
            // used for each SMS.
            DataTable dtEmps = objDataGridManagement.getDataGridRecords("Employee", strSql,"","");

            objLoginManagement.GetEmployeeIdsDepartmentIds("", ref strEmployeeId, ref strCategoryId, ref strDepartmentId);
            log.Info("Calculating Atterndance");
            CalculateAttendance objCalculateAttendance2 = new CalculateAttendance(dtFrom.ToString("yyyy-MM-dd") + " 00:00:01", dtTo.ToString("yyyy-MM-dd") + " 23:59:59", strCategoryId, strEmployeeId, strDepartmentId);
            foreach (string strEmp in strEmployeeId.Split(','))
            {
                if (strEmp != "")
                {
                    objCalculateAttendance2.CalculateEmployeeAttendance(dtFrom.ToString("yyyy-MM-dd"), dtTo.ToString("yyyy-MM-dd"), strEmp, false);
                }
            }
            log.Info("{" + DateTime.Now + "}" + "Attendance Calculated Successfully.");
            DataTable dtAttendanceLogs = new DataTable();
            {
               
                {
                    {
                       // This covers the days just recalculated, from the day after the last
                       // run through today.
                       string strSql2 = "AttendanceDate between #" + dtFrom.ToString("yyyy-MM-dd") + " 00:00# and #" + dtToday.ToString("yyyy-MM-dd") + " 23:59:59# and LateBy>0 ";
                        if (!IsLateBy)
                        {
                            strSql2 = "AttendanceDate between #" + dtFrom.ToString("yyyy-MM-dd") + " 00:00# and #" + dtToday.ToString("yyyy-MM-dd") + " 23:59:59# and EarlyBy>0 ";
                        }
                        // Rows are fetched once for the whole range and then filtered per
                        // employee, ordered by AttendanceDate.
                        DataTable dtAttendanceLogs2; dtAttendanceLogs2 = objDataGridManagement.getDataGridRecords("AttendanceLogs", strSql2, dtFrom.ToString("yyyy-MM-dd"), dtToday.ToString("yyyy-MM-dd"));
                        foreach (DataRow dr in dtEmps.Rows)
                        {
                            // One SMS for each of the employee's matching days. An EmployeeCode
                            // containing a quote breaks the Select expression.
                            foreach (DataRow drAl in dtAttendanceLogs2.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "AttendanceDate"))
                            {
                                // The check order matters: a DBNull flag gives "" from ToString
                                // and counts as not sent, whereas Convert.ToBoolean on DBNull
                                // would throw. A flag of "1" means the row is skipped.
                                if (drAl["SMSFlag"].ToString() == "" || drAl["SMSFlag"] == null || !Convert.ToBoolean(drAl["SMSFlag"]))
                                {
                                    if (IsLateBy)
                                    {
                                        // AttendanceDate is passed as text and parsed again in
                                        // SendSMSAttendanceLog.
                                        SendSMSAttendanceLog("LateBy",objSMSSettings, drAl["AttendanceLogId"].ToString(), dr["ContactNo"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeName"].ToString(), drAl["AttendanceDate"].ToString());
                                    }
                                    else
                                    {
                                        SendSMSAttendanceLog("EarlyBy",objSMSSettings, drAl["AttendanceLogId"].ToString(), dr["ContactNo"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeName"].ToString(), drAl["AttendanceDate"].ToString());
                                    }
                                }
                            }
                            if (IsLateBy)
                            {
                                // The marker is saved with minutes after each employee's rows are
                                // handled, not once at the end. With no working employees, nothing
                                // is saved.
                                SaveLastRunSettings("SendSMSLateLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                            }
                            else
                            {
                                SaveLastRunSettings("SendSMSEarlyLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                            }
                        }
                        log.Info("{" + DateTime.Now + "}" + "SendSMSLateComing End");
                    }
                }
            }
          
        }
        /// <summary>
        /// Sends one SMS per comma-separated number by filling the URL template and issuing an HTTP
        /// GET. Each number's result is recorded in the message log, and the row's SMSFlag is
        /// updated.
        /// </summary>
        public void SendSMSAttendanceLog(string MessageType,SMSSettings objSMSSettings, string AttendanceLogId,string MobileNumber,string EmployeeCode,string EmployeeName,string LogDateTime)
        {
            // A new MessageLogManagement is stored in the class field on each call.
            objMessageLogManagement = new MessageLogManagement();
            string msg = "";

            // With a blank number only a warning is logged. No message log is written and SMSFlag
            // is left as it was, so the row stays eligible.
            if (MobileNumber != "")
            {
                DateTime Logdatetime = Convert.ToDateTime(LogDateTime);
                string strLogTime = Convert.ToDateTime(LogDateTime).ToString("HH:mm:ss");
                string strLogDate = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy");
                // LogDateTime is overwritten with a display form such as day-month-year-time. That
                // form fills $$LogDateTime$$ and appears in the error paths below.
                LogDateTime=Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy-HH:mm:ss");
                // The stored SMS password is decrypted before it is placed in the URL.
                string Password = CommonFunction.Decrypt(objSMSSettings.SMSPassword);
                string flag = "1";
                string messageText = string.Empty;
                
                // Any MessageType other than "LateBy" or "EarlyBy" leaves the text empty.
                if (MessageType=="LateBy")
                {
                    messageText = objSMSSettings.LateByText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", strLogDate).Replace("$$LogTime$$", strLogTime).Replace("$$LogDateTime$$", LogDateTime);
                }
                else if(MessageType=="EarlyBy")
                {
                    messageText = objSMSSettings.EarlyByText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", strLogDate).Replace("$$LogTime$$", strLogTime).Replace("$$LogDateTime$$", LogDateTime);
                }
                // Each number gets its own request, message log row and flag update, so the flag
                // written for the last number is the one that remains.
                foreach (string mobileNumber in MobileNumber.Split(','))
                {
                    try
                    {
                        // The values are inserted without URL encoding. The ## to & replacement
                        // runs last, so it also applies to the substituted values.
                        string URLString = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", Password).Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", mobileNumber).Replace("$$MessageText$$", messageText).Replace("##", "&");
                       
                        using (WebClient retEmp = new WebClient())
                        {
                            msg = retEmp.DownloadString(URLString);   
                          
                            int Status = 1;

                            flag = "1";

                            // The checks run in order, and any response containing "invalid" marks
                            // failure even if it also contains a success marker. A response
                            // matching none of the rules keeps Status 1 and flag "1".
                            if (msg.ToLower().Contains("invalid"))
                            {
                                flag = "0";
                                Status = 0;
                            }
                            else if (msg.Contains(objSMSSettings.SuccessStatusValue))
                            {
                                flag = "1";
                                Status = 1;
                            }
                            else if (msg.Contains("Status=0,"))
                            {
                                flag = "1";
                                Status = 1;
                            }
                            else if (msg.ToLower().Contains("success"))
                            {
                                flag = "1";
                                Status = 1;
                            }

                            // The success path logs the attendance date as yyyy-MM-dd together
                            // with the raw gateway response.
                            objMessageLogManagement.AddMessageLog(EmployeeCode, Logdatetime.ToString("yyyy-MM-dd"), messageText, msg, Status, mobileNumber);
                        }
                        DeviceManagement objDeviceManagement = new DeviceManagement();
                        // This runs after the request whether the response was judged success or
                        // failure; flag "0" leaves the row eligible for a later run.
                        objDeviceManagement.UpdateAttendanceLogSMSFlag(AttendanceLogId, flag, Logdatetime.ToString("yyyy-MM-dd"));                        

                        log.Info("{" + DateTime.Now + "}" + MessageType + " for Employee-" + EmployeeCode + " for AttendanceDate-" + strLogDate+".");
                    }
                    catch (System.Exception ex)
                    {
                        // An exception for one number is logged and the loop continues with the
                        // next number. When the request itself throws, SMSFlag is not updated.
                        log.Info("Error-" + "{" + DateTime.Now + "}" + MessageType + " for Employee-" + EmployeeCode + " for AttendanceDate-" + LogDateTime + ". Error-"+ex.Message);
                        try
                        {
                            // Apostrophes are removed from the error text. A failure in this
                            // logging is swallowed so it cannot escape the per-number loop.
                            objMessageLogManagement.AddMessageLog(EmployeeCode, LogDateTime, messageText, ex.Message.Replace("'", ""), 0, mobileNumber);
                        }
                        catch (System.Exception)
                        {
                            
                        }
                    }

                }
            }
            else
            {
                log.Info("Warn-" + "{" + DateTime.Now + "}" + MessageType + " for Employee-" + EmployeeCode + " for AttendanceDate-" + LogDateTime + " MobileNumber is Blank");
            }

        }
        /// <summary>
        /// One ExcludeDays value is copied into every kind whose flag is set. Kinds whose flag is
        /// false keep whatever value their field already held.
        /// </summary>
        private void SetValueForExcludeDays()
        {
            SettingsManagement objSettingsManagement = new SettingsManagement();
            ExcludeSMSDays objExcludeSMSDays = objSettingsManagement.GetExcludeSMSDaysDetails();
            if (Convert.ToBoolean(objExcludeSMSDays.IsFirstIn))
            {
                FirstInExludeDays = objExcludeSMSDays.ExcludeDays;
            }
            if (Convert.ToBoolean(objExcludeSMSDays.IsLastOut))
            {
                LastOutExludeDays = objExcludeSMSDays.ExcludeDays;
            }
            if (Convert.ToBoolean(objExcludeSMSDays.IsNoPunch))
            {
                NoPunchExludeDays = objExcludeSMSDays.ExcludeDays;
            }
            if (Convert.ToBoolean(objExcludeSMSDays.IsAllInOut))
            {
                AllInOutExludeDays = objExcludeSMSDays.ExcludeDays;
            }
            if (Convert.ToBoolean(objExcludeSMSDays.IsPresent))
            {
                PresentExludeDays = objExcludeSMSDays.ExcludeDays;
            }
            if (Convert.ToBoolean(objExcludeSMSDays.IsAbsent))
            {
                AbsentExludeDays = objExcludeSMSDays.ExcludeDays;
            }
        }
        /// <summary>
        /// Uploads one file to the FTP folder selected by ftpServerPath. The exact text
        /// "FTPDeviceLogsPath" picks the device logs path, and any other value picks the attendance
        /// logs path. Errors are logged and never thrown.
        /// </summary>
        private void UploadLogsFileToFTP(string sourcefilepath,string ftpServerPath)
        {
            try
            {
                string FTPURL = "";
                if (ftpServerPath=="FTPDeviceLogsPath")
                {
                    
                  FTPURL="ftp://"+ objDataCollectorService2.FTPDeviceLogsPath;
                }
                else{
                   
                    FTPURL="ftp://"+ objDataCollectorService2.FTPAttendanceLogsPath;
                }
                log.Info("{" + DateTime.Now + "}" + "FTP Upload Started with source path as -" + sourcefilepath + " and ftpurl as " + FTPURL);

                string username = objDataCollectorService2.FTPUserName;
                string password = objDataCollectorService2.FTPPassword;
                string strIsProxyEnable = objDataCollectorService2.FTPProxyServer;
                string proxyServer = objDataCollectorService2.FTPProxyPort;
                // When IsProxyEnable is true, the proxy address is built as
                // FTPProxyServer:FTPProxyPort and given the FTP credentials.
                bool isProxyEnable = Convert.ToBoolean(objDataCollectorService2.IsProxyEnable);

                string fileName = Path.GetFileName(sourcefilepath);
                // The target URL is the configured folder plus the source file's name.
                FTPURL = FTPURL + "//" + fileName;
                WebClient client = new WebClient();
                client.Credentials = new NetworkCredential(username, password);
                if (isProxyEnable)
                {
                    WebProxy proxy = new WebProxy(strIsProxyEnable + ":" + proxyServer, true);
                    proxy.Credentials = new NetworkCredential(username, password);
                    client.Proxy = proxy;
                }
                // Any existing remote file is deleted first so the upload replaces it. A delete
                // failure, such as when no file exists yet, is only logged. The proxy is set on
                // the upload client; the delete request gets credentials only.
                try
                {
                    FtpWebRequest getRequest = (FtpWebRequest)WebRequest.Create(FTPURL);
                    getRequest.Credentials = new NetworkCredential(username, password);
                    getRequest.Method = WebRequestMethods.Ftp.DeleteFile;
                    FtpWebResponse ftpWebResponse = (FtpWebResponse)getRequest.GetResponse();
                    ftpWebResponse.Close();
                }
                catch (Exception ex)
                {
                    log.Info("{" + DateTime.Now + "}" + "FTP Delete Error-" + ex.Message);
                }
                client.UploadFile(FTPURL, sourcefilepath);
                log.Info("{" + DateTime.Now + "}" + "FTP Upload End");
            }
            catch (Exception ex)
            {
                log.Info("Error-" + "{" + DateTime.Now + "}" + "FTP Upload Error " + ex.Message);
            }
        }
        /// <summary>
        /// Writes one scalar under the DataCollectorService settings and then calls
        /// LoadDataCollectorAndParallelDatabaseSettings, so every save is followed by that call.
        /// </summary>
        public void SaveLastRunSettings(string AppSettings,string LastrunDate)
        {
            SettingsManagement objSettingsManagement = new SettingsManagement();            
            objSettingsManagement.UpdateSettingsScaler("DataCollectorService",  AppSettings, LastrunDate);
            LoadDataCollectorAndParallelDatabaseSettings();
        }
        #endregion
        /// <summary>
        /// Logs the message only when IsCaptureLogs converts to true; it writes the same text as
        /// WriteCompleteLogs.
        /// </summary>
        private void WriteDownalodLogs(string strMessage)
        {
            if (Convert.ToBoolean(objDataCollectorService2.IsCaptureLogs) == true)
            {
                log.Info("{" + DateTime.Now + "}" + "CollectAndExportDeviceLogs-Device -" + strMessage);
            }
        }
        private void WriteCompleteLogs(string strMessage)
        {
            if (Convert.ToBoolean(objDataCollectorService2.IsCaptureLogs) == true)
            {
                log.Info("{" + DateTime.Now + "}" + "CollectAndExportDeviceLogs-Device -" + strMessage);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose and not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.timer1 = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000D;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            // 
            // Service1
            // 
            this.ServiceName = "Service1";
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();

        }

        #endregion
        /// <summary>
        /// A single logger named after Service1, shared by all instances and methods of the class.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// A static lock object shared by every Service1 instance.
        /// </summary>
        private static object thisLock = new object();
    }
}
