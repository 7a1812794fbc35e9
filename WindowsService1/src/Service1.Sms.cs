/*
 * Sends attendance SMS messages for a single day. Two routines, one for all in/out punches and one
 * for days with no punches, load that day's device logs and the active employees, choose the
 * entries that still need a message, and pass each one to SendSMS. SendSMS fills a text template
 * and calls the configured HTTP gateway once for each comma-separated number. It logs each reply
 * and stores a sent flag so later runs skip that entry. Both routines return early for excluded
 * dates and save a last-run timestamp.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Data;
using log4net;
using System.Data.Common;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using System.Net;

namespace WindowsService1

{
    public partial class Service1 : ServiceBase
    {
        #region Read SMS Methods

        /// <summary>
        /// Labels the day's punches on alternating-direction devices as in or out, then sends an
        /// AllInOut message for every punch of an active employee whose SMS flag is not yet set.
        /// </summary>
        private void SendSMSAsPerDateForAllInOut(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail, DateTime SendSMSForAllInOutLastRun)
        {
            // AllInOutExludeDays holds dates as "yyyy-MM-dd" strings, so a day is skipped only
            // when the string matches exactly.
            if (this.AllInOutExludeDays.Contains(FromDate.ToString("yyyy-MM-dd")))
            {
                return;
            }
            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            DataTable dtDevices = new DataTable();
            DataGridManagement objDataGridManagement = new DataGridManagement();

            // Covers the whole of FromDate from 00:00 to 23:59. The same date is passed below as
            // both the from and to bounds, so only that one day's logs are loaded.
            string filterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
            string EmployeesFilterExpression = "Employees.RecordStatus=1 and Status='Working'";

            log.Info("{" + DateTime.Now + "}" + "Devicelogs_filterExpression - ." + filterExpression);
            log.Info("{" + DateTime.Now + "}" + "EmployeesFilterExpression- ." + EmployeesFilterExpression);

            DataTable dtDeviceLogRecords = objDataGridManagement.getDataGridRecords("DeviceLog", filterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"));
            // Only employees with RecordStatus 1 and Status 'Working' get messages. All devices
            // are loaded without a filter so each one's direction can be checked.
            DataTable dtEmployees = objDataGridManagement.getDataGridRecords("Employee", EmployeesFilterExpression, "", "");
            DataTable dtDevice = objDataGridManagement.getDataGridRecords("Device", "", "", "");

            log.Info("{" + DateTime.Now + "}" + "Devicelogs Records Count - ." + dtDeviceLogRecords.Rows.Count);
            log.Info("{" + DateTime.Now + "}" + "Employees Records Count - ." + dtEmployees.Rows.Count);
            log.Info("{" + DateTime.Now + "}" + "Device Records Count - ." + dtDevice.Rows.Count);

            //for each Date
            for (DateTime date = FromDate.Date; date <= DateTime.Now.Date; date = date.AddDays(1))
            {
                //for each Employee
                foreach (DataRow drEmpRow in dtEmployees.Rows)
                {
                    var EmployeeId = drEmpRow["EmployeeId"].ToString();
                    foreach (DataRow drDeviceRow in dtDevice.Rows)
                    {
                        var DeviceId = drDeviceRow["DeviceId"].ToString();
                        var DeviceDirection = drDeviceRow["DeviceDirection"].ToString();
                        if (DeviceDirection == "Alternate In\\Out Device")
                        {
                            // Picks this employee's rows on this device for the current day, in
                            // table order. The in/out label depends on each row's position in that
                            // order.
                            DataRow[] rows = dtDeviceLogRecords.Select("DeviceId=" + DeviceId + " and EmployeeId=" + EmployeeId + " and LogDate>='" + date.ToString("yyyy-MM-dd") + " 00:00:00' and LogDate<='" + date.ToString("yyyy-MM-dd") + " 23:59:59'");
                            // The counter starts at 0 and is increased before use. The first row
                            // gets i=1 (odd) and becomes "in", the second gets i=2 and becomes
                            // "out", the third becomes "in" again, and so on.
                            var i = 0;
                            foreach (DataRow drRow in rows)
                            {
                                i++;
                                var idx = drRow["DeviceLogId"].ToString();

                                // Looks the row up again by DeviceLogId so the label is written
                                // into dtDeviceLogRecords itself. The sending loop below reads
                                // AttDirection from that table.
                                DataRow grdRow = dtDeviceLogRecords.Select("DeviceLogId=" + idx).FirstOrDefault();
                                if (grdRow != null)
                                {
                                    if ((i % 2) == 0)
                                    {
                                        // row index is even
                                        grdRow["AttDirection"] = "out";
                                    }
                                    else
                                    {
                                        // row index is odd
                                        grdRow["AttDirection"] = "in";
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (DataRow drRow1 in dtEmployees.Rows)
            {
                // Rows are matched by EmployeeCode and sorted by LogDate ascending, so one
                // employee's messages go out in time order.
                var rows = dtDeviceLogRecords.Select("EmployeeCode='" + drRow1["EmployeeCode"] + "'", "LogDate asc");

                if (rows.Length > 0)
                {
                    foreach (DataRow drRow in rows)
                    {
                        // A DBNull flag turns into an empty string, so the first test catches it
                        // before Convert.ToBoolean runs. Only rows whose flag is blank or false
                        // are sent.
                        if (drRow["SMSFlag"].ToString() == "" || drRow["SMSFlag"] == null || Convert.ToBoolean(drRow["SMSFlag"]) == false)
                        {
                            // AttDirection is passed as it now stands. Rows on devices without
                            // alternating direction keep the value they were loaded with.
                            this.SendSMS("AllInOut", objSMSSettings, drRow["DeviceLogId"].ToString(), drRow1["ContactNo"].ToString(), drRow1["EmployeeId"].ToString(), drRow1["EmployeeCode"].ToString(), drRow1["EmployeeCodeInDevice"].ToString(), drRow1["EmployeeName"].ToString(), drRow["LogDate"].ToString(), drRow["AttDirection"].ToString());
                        }
                    }
                }
                // The last-run time is saved once for each employee, so it keeps moving forward
                // while the loop runs.
                this.SaveLastRunSettings("SendSMSForAllInOutLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            }
        }

        //This below function handle for "no punches" Type
        private void SendSMSAsPerDateForNoPunch(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail, DateTime SendSMSForNoPunchLastRun)
        {

            // Uses its own exclusion list, separate from the AllInOut one, so each message type
            // can skip different days.
            if (this.NoPunchExludeDays.Contains(FromDate.ToString("yyyy-MM-dd")))
            {
                return;
            }

            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            DataTable dtDevices = new DataTable();
            DataGridManagement objDataGridManagement = new DataGridManagement();

            string filterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
            string EmployeesFilterExpression = "Employees.RecordStatus=1 and Status='Working'";

            log.Info("{" + DateTime.Now + "}" + "Devicelogs_filterExpression - ." + filterExpression);
            log.Info("{" + DateTime.Now + "}" + "EmployeesFilterExpression- ." + EmployeesFilterExpression);

            // Only FromDate's logs are loaded. An employee with no row in this table has no punch
            // on that day.
            DataTable dtDeviceLogRecords = objDataGridManagement.getDataGridRecords("DeviceLog", filterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"));
            DataTable dtEmployees = objDataGridManagement.getDataGridRecords("Employee", EmployeesFilterExpression, "", "");

            log.Info("{" + DateTime.Now + "}" + "Devicelogs Records Count - ." + dtDeviceLogRecords.Rows.Count);
            log.Info("{" + DateTime.Now + "}" + "Employees Records Count - ." + dtEmployees.Rows.Count);

            foreach (DataRow drRow1 in dtEmployees.Rows)
            {
                var rows = dtDeviceLogRecords.Select("EmployeeCode='" + drRow1["EmployeeCode"] + "'", "LogDate asc");
                // Runs one query per employee to find any stored no-punch record for this employee
                // and date.
                var dtEmployeeNoPunchSMS = objDataGridManagement.getDataGridRecords("EmployeeNoPunchSMSDetails", "LogDate=#" + FromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + drRow1["EmployeeId"] + "", "", "");
                // A message is considered only when the employee has no punch. It is skipped when
                // a stored record exists and its flag is true.
                if (rows.Length == 0)
                {
                    if (dtEmployeeNoPunchSMS.Rows.Count > 0)
                    {
                        if (dtEmployeeNoPunchSMS.Rows[0]["SMSFlag"].ToString() == "" || dtEmployeeNoPunchSMS.Rows[0]["SMSFlag"] == null || Convert.ToBoolean(dtEmployeeNoPunchSMS.Rows[0]["SMSFlag"]) == false)
                        {
                            // No device log exists here, so DeviceLogId is "0" and AttDirection is
                            // empty. Because LogDateTime is only a date, LogTime in the template
                            // becomes 00:00:00.
                            this.SendSMS("NoPunches", objSMSSettings, "0", drRow1["ContactNo"].ToString(), drRow1["EmployeeId"].ToString(), drRow1["EmployeeCode"].ToString(), drRow1["EmployeeCodeInDevice"].ToString(), drRow1["EmployeeName"].ToString(), FromDate.ToString("yyyy-MM-dd"), "");
                        }
                    }
                    else
                    {
                        this.SendSMS("NoPunches", objSMSSettings, "0", drRow1["ContactNo"].ToString(), drRow1["EmployeeId"].ToString(), drRow1["EmployeeCode"].ToString(), drRow1["EmployeeCodeInDevice"].ToString(), drRow1["EmployeeName"].ToString(), FromDate.ToString("yyyy-MM-dd"), "");
                    }
                }
                this.SaveLastRunSettings("SendSMSForNoPunchLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            }
        }

        /// <summary>
        /// Builds the message for MessageType, sends it to each number in MobileNumber, and records
        /// the result both in the message log and as a per-entry flag.
        /// </summary>
        public void SendSMS(string MessageType, SMSSettings objSMSSettings, string DeviceLogId, string MobileNumber, string EmployeeId, string EmployeeCode, string EmployeeDeviceCode, string EmployeeName, string LogDateTime, string AttDirection)
        {
            // Keeps the original text because LogDateTime is reformatted below. The device-log
            // flag update needs the value exactly as it was passed in.
            string DBLogDateTime = LogDateTime;
            objMessageLogManagement = new MessageLogManagement();
            string str = "";
            // With an empty number the method only logs a warning and writes no flag, so the entry
            // counts as unsent on the next run.
            if (MobileNumber != "")
            {
                DateTime dtLogDateTime = Convert.ToDateTime(LogDateTime);
                string LogTime = "";
                string LogDate = "";
                if (LogDateTime != "")
                {
                    // For a log at 14:05:30, LogTime becomes "14:05:30", LogDate takes the
                    // "dd-MMM-yyyy" form, and LogDateTime joins both with a hyphen.
                    LogTime = Convert.ToDateTime(LogDateTime).ToString("HH:mm:ss");
                    LogDate = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy");
                    LogDateTime = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy-HH:mm:ss");

                }

                // The stored password is decrypted and then put into the gateway URL below.
                var Decsmspassword = CommonFunction.Decrypt(objSMSSettings.SMSPassword);
                string template = string.Empty;

                // Each of the four types has its own template with the same $$...$$ placeholders.
                // Any other MessageType leaves the template empty, and the blank check below stops
                // the send.
                if (MessageType == "FirstIn")
                {
                    template = objSMSSettings.FirstInText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$AttDirection$$", AttDirection).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
                }
                else if (MessageType == "LastOut")
                {
                    template = objSMSSettings.LastOutText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$AttDirection$$", AttDirection).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
                }
                else if (MessageType == "AllInOut")
                {
                    template = objSMSSettings.AllInOutText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$AttDirection$$", AttDirection).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
                }
                else if (MessageType == "NoPunches")
                {
                    template = objSMSSettings.NoPunchesText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$AttDirection$$", AttDirection).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
                }

                if (string.IsNullOrWhiteSpace(template))
                {
                    log.Info(MessageType + " template is blank, For blank template meessage cannot be sent.");
                    return;
                }

                // Each comma-separated number gets its own request inside its own try block, so a
                // failure for one number does not stop the rest.
                string[] multinumberArr = MobileNumber.Split(',');
                foreach (string IndividualMobileNumber in multinumberArr)
                {
                    try
                    {
                        // Fills the gateway URL template. Turning "##" into "&" happens after
                        // every substitution, so a "##" inside the message text also becomes "&".
                        string SMSForAll = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", Decsmspassword).Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", IndividualMobileNumber).Replace("$$MessageText$$", template).Replace("##", "&");

                        // Stays "1" unless the reply counts as invalid, so a reply that matches
                        // none of the checks still counts as success.
                        string status1 = "1";

                        using (WebClient wb = new WebClient())
                        {
                            // Makes a blocking HTTP GET. A network or HTTP error throws and goes
                            // to the catch below, and no flag is written for that number.
                            str = wb.DownloadString(SMSForAll);

                            var num = 1;
                            // The order of the checks matters. "invalid" anywhere in the reply, in
                            // any case, marks failure even if the reply also contains the success
                            // value.
                            if (str.ToLower().Contains("invalid"))
                            {
                                status1 = "0";
                                num = 0;
                            }
                            else if (str.Contains(objSMSSettings.SuccessStatusValue))
                            {
                                status1 = "1";
                                num = 1;
                            }
                            else if (str.Contains("Status=0,"))
                            {
                                status1 = "1";
                                num = 1;
                            }
                            else if (str.ToLower().Contains("success"))
                            {
                                status1 = "1";
                                num = 1;
                            }

                            log.Info(string.Format("EmployeeCode-{0},LogDate-{1},MessageText-{2},str-{3},IsSuccess-{4},IndividualMobileNumber-{5}", EmployeeCode, dtLogDateTime.ToString("yyyy-MM-dd HH:mm:ss"), template, str, num, IndividualMobileNumber));
                            // The log date is written in "yyyy-MM-dd HH:mm:ss" form, from
                            // dtLogDateTime rather than the reformatted display string.
                            objMessageLogManagement.AddMessageLog(EmployeeCode, dtLogDateTime.ToString("yyyy-MM-dd HH:mm:ss"), template, str, num, IndividualMobileNumber);
                        }

                        DeviceManagement objDeviceManagement = new DeviceManagement();

                        // No-punch results are stored per employee and date, which the no-punch
                        // routine checks later. Other types update the device log's flag using the
                        // employee's device code and the original log text.
                        if (MessageType == "NoPunches")
                        {
                            objDeviceManagement.InsertEmployeeNoPunchSMSDetails(EmployeeId, dtLogDateTime.ToString("yyyy-MM-dd"), status1);
                        }
                        else
                        {
                            // With several numbers this runs once per successful request, so the
                            // status from the last number processed is what remains.
                            objDeviceManagement.UpdateDeviceLogSMSFlag(EmployeeDeviceCode, DBLogDateTime, status1);
                        }

                        log.Info("{" + DateTime.Now + "}" + MessageType + " for Employee-" + EmployeeCode + " for LogDate-" + LogDateTime + ".");
                    }
                    catch (Exception exp)
                    {
                        // A failure is logged and no flag is written, so the same entry is tried
                        // again on a later run.
                        log.Error("Error-{" + DateTime.Now + "}" + MessageType + " for Employee-" + EmployeeCode + " for LogDate-" + LogDateTime + ". Error-" + exp.Message);

                        try
                        {
                            // Single quotes are removed from the error text before it is logged. A
                            // failure in this second logging attempt is silently ignored.
                            objMessageLogManagement.AddMessageLog(EmployeeCode, LogDateTime, template, exp.Message.Replace("'", ""), 0, IndividualMobileNumber);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            else
            {
                // Only a warning is written. Nothing is sent or flagged.
                log.Info("Warn-{" + DateTime.Now + "}" + MessageType + " for Employee-" + EmployeeCode + " for LogDate-" + LogDateTime + " MobileNumber is Blank");
            }
        }

        #endregion
    }
}
