/*
 * Pulls user records and fingerprint templates from each device that the collector settings list,
 * and stores them through the device data layer: one row per template, or one row for a user with
 * no template. backgroundWorker_SyncEmployeeBio_DoWork splits the settings' comma list of device
 * ids and loads each device. It sets that device's key on one shared SDK object, connects, and
 * hands the connected object to DownloadUsers. DownloadUsers walks the users held in SDK memory
 * and passes each row to AddUsersBioForWeb, then saves SyncEmpBioLastRun. Separately,
 * backgroundWorker_ResetTransStamp_DoWork queues a pending command for each device that pinged
 * within two days and saves ResetCommandLastRun.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Timers;
using System.Configuration;
using Microsoft.Win32;

using System.Data;

namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {
        private void backgroundWorker_SyncEmployeeBio_DoWork()
        {
            // The flag is raised before any device is touched and lowered only after the last one,
            // so code reading it sees one busy span for the whole pass.
            IsDownloadLogsRunning = true;

            // One SDK instance is shared by every device in the loop below, and it is
            // disconnected after each device.
            zkemkeeper.CZKEMClass ax_torrania = new zkemkeeper.CZKEMClass();

            log.Info("{" + DateTime.Now + "}Collect SyncEmployeeBio Started.");
            ralroNor.Data_Access_Layler.SettingsManagement sm = new ralroNor.Data_Access_Layler.SettingsManagement();
            ralroNor.ClassObj.DataCollectorService dcs = sm.GetDataCollectorServiceDetails();

            string checkedvalue = dcs.CheckedDeviceIds;
            // Only one trailing comma goes: "3,7," becomes "3,7", while "3,7,," becomes "3,7," and
            // its empty last piece is skipped by the whitespace check below.
            if (checkedvalue != null && checkedvalue.EndsWith(","))
            {
                checkedvalue = checkedvalue.Remove(checkedvalue.LastIndexOf(","));
            }
            bool IsSyncEmployeeBio = Convert.ToBoolean(dcs.SyncEmployeeBio);
            string SyncEmpBioLastRun = dcs.SyncEmpBioLastRun;
            string SyncEmpinterval = Convert.ToString(dcs.SyncEmpInterval);


            if (string.IsNullOrWhiteSpace(SyncEmpBioLastRun))
            {
                SyncEmpBioLastRun = "2016-04-01";
            }
            if (!string.IsNullOrEmpty(checkedvalue))
            {

                // The list is split again on every pass; with "3,7" the loop runs for k = 0 and 1,
                // taking "3" and then "7".
                for (int k = 0; k < checkedvalue.Split(',').Length; k++)
                {
                    string checkeddeviceid = checkedvalue.Split(',')[k];
                    if (!string.IsNullOrWhiteSpace(checkeddeviceid))
                    {
                        // Each piece must parse as a 16-bit integer, and the result is widened to
                        // int for the lookup and for every stored row.
                        int DeviceId = Convert.ToInt16(checkeddeviceid);
                        ralroNor.Data_Access_Layler.DeviceManagement dm = new ralroNor.Data_Access_Layler.DeviceManagement();
                        ralroNor.ClassObj.Device dev = dm.GetDeviceDetails(DeviceId);
                        string DeviceDirection = dev.DeviceDirection;
                        string LastLogDownloadDate = dev.LastLogDownloadDate;
                        string ipAddress = dev.IpAddress; string DeviceSName = dev.DeviceSName; string Commkey = dev.CommKey;
                        // "0" stands for no communication key; it is set too, so that a keyless
                        // device does not get the key of the device before it.
                        if (string.IsNullOrWhiteSpace(Commkey)) { Commkey = "0"; }

                        // A device with a blank address is skipped without any log entry.
                        if (ipAddress.Trim() != "")
                        {
                            log.Info("{" + DateTime.Now + "}IPAddress-Device -" + DeviceSName + " - " + ipAddress);
                            // The real key is never logged; only "0" is shown as it is.
                            log.Info("{" + DateTime.Now + "}CommKey-Device -" + DeviceSName + " - " + (Commkey == "0" ? "0" : "******"));

                            // The key is set before Connect_Net so that this device's connection
                            // uses its own key.
                            ax_torrania.SetCommPassword(Convert.ToInt32(Commkey));
                            log.Info("{" + DateTime.Now + "}CommKey-Device set successfully.");


                            // A failed connection is only logged, and the loop moves on to the
                            // next device without downloading anything.
                            if (ax_torrania.Connect_Net(ipAddress, 4370))
                            {
                                log.Info("{" + DateTime.Now + "}SyncEmployeeBio-Device -" + DeviceSName + " connected successfully.");
                                log.Info("{" + DateTime.Now + "}SyncEmployeeBios-Device -" + DeviceSName+" Users Downloaded Started.");
                                // DownloadUsers needs the object already connected, and it saves
                                // SyncEmpBioLastRun once for each device it finishes.
                                DownloadUsers(DeviceId, DeviceSName, ax_torrania);
                                log.Info("{" + DateTime.Now + "}SyncEmployeeBio-Device -" + DeviceSName + " Users Downloaded Completed.");
                                ax_torrania.RefreshData(1);
                                // Disconnecting frees the shared object for the next device's
                                // Connect_Net.
                                ax_torrania.Disconnect();
                            }
                            else
                            {
                                log.Info("{" + DateTime.Now + "}CollectAndExportDeviceLogs-Device -" + DeviceSName + " Unable to connect.");
                            }
                        }


                    }
                }
            }

            IsDownloadLogsRunning = false;
        }

        /// <summary>
        /// Queues one command per recently pinged device. The config flag stays false when its key
        /// is absent.
        /// </summary>
        private void backgroundWorker_ResetTransStamp_DoWork()
        {
            bool IsUseDonwloadSpecifcDate = false;
            if (ConfigurationManager.AppSettings["IsUseDonwloadSpecifcDate"] != null)
            {
                IsUseDonwloadSpecifcDate = Convert.ToBoolean(ConfigurationManager.AppSettings["IsUseDonwloadSpecifcDate"]);
            }
            var frm = new ralroNor.Data_Access_Layler.DataGridManagement();
            DataTable dt = new DataTable();
            frm.getDataGridRecords("Device", "", ref dt);
            // Without the flag every device gets "CHECK". With it, the command asks for attendance
            // logs from 00:00 ten days before today to 23:59 today, with a tab between the two
            // parts.
            string deviceCommand = "CHECK";
            if (IsUseDonwloadSpecifcDate)
            {
                deviceCommand = "DATA QUERY ATTLOG StartTime=" + System.DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd") + " 00:00\tEndTime=" + System.DateTime.Now.ToString("yyyy-MM-dd") + " 23:59";
            }
            log.Info("{" + DateTime.Now + "}backgroundWorker_ResetTransStamp_DoWork Started.");
            foreach (DataRow row in dt.Rows)
            {
                var Title = "Reset Transaction Stamp for Device-" + row["DeviceSName"].ToString();
                if (IsUseDonwloadSpecifcDate)
                {
                    Title = "Download Att logs for Device-" + row["DeviceSName"] + " and Employee-";
                }

                // A fresh table is needed for each row, because Hashtable.Add throws on a key that
                // is already present.
                Hashtable htthread = new Hashtable();

                // A missing or unparseable LastPing leaves this far-past value, which lies outside
                // the two-day window, so such a device gets no command.
                DateTime PingDate = Convert.ToDateTime("1900-01-01");
                try
                {
                    PingDate = row["LastPing"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(row["LastPing"]);
                }
                catch (Exception)
                { }
                // Only devices whose last ping DateDiff_int puts at most two days back, counted in
                // Day units, get a command.
                if (ralroNor.CommonFunction.DateDiff_int(ralroNor.DateInterval.Day, PingDate.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) <= 2)
                {
                    htthread.Add("Title", Title);
                    htthread.Add("DeviceCommand", deviceCommand);
                    htthread.Add("SerialNumber", row["SerialNumber"].ToString());
                    htthread.Add("Status", "Pending");
                    htthread.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The command is stored as Pending, with the same far-past value standing in
                    // for its execution date.
                    htthread.Add("ExecutionDate", "1900-01-01");
                    log.Info("{" + DateTime.Now + "}backgroundWorker_ResetTransStamp_DoWork Command Generated for -" + row["SerialNumber"].ToString());
                    ralroNor.Data_Access_Layler.DeviceManagement dm = new ralroNor.Data_Access_Layler.DeviceManagement();
                    dm.AddDeviceCommand(htthread, "");
                }
            }
            // The last-run time is saved even when no device qualified.
            SaveLastRunSettings("ResetCommandLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        /// <summary>
        /// Everything uses machine number 1. The caller owns the connection and disconnects it
        /// afterwards.
        /// </summary>
        public void DownloadUsers(int DeviceId, string DeviceName, zkemkeeper.CZKEMClass ax_torrania)
        {
            string ssr_dwMachineNumber1 = "";
            // The fingerprint algorithm version read here goes into every row as BioVersion.
            ax_torrania.GetSysOption(1, "~ZKFPVersion", out ssr_dwMachineNumber1);
            ax_torrania.ReadAllUserID(1);//read all the user information to the memory
            ax_torrania.ReadAllTemplate(1);//read all the users' fingerprint templates to the memory
            bool IstftMachine = false;
            // TFT devices use the SSR_ calls with string enrollment ids; the others use integer
            // ids.
            IstftMachine = ax_torrania.IsTFTMachine(1);
            string version = "6.50";
            if (IstftMachine && ax_torrania.GetFirmwareVersion(1, ref version))
            {

                // A version such as "Ver 6.60" becomes "6.60", and its first four characters parse
                // as 6.6.
                double TFtVersion = Convert.ToDouble(version.Replace("Ver ", "").Substring(0, 4));
            }
            bool NewDataExists = true;

            // Each pass reads the next user from SDK memory, and the loop ends when the SDK
            // reports no more users.
            while (NewDataExists)
            {
                // These are declared inside the loop, so a user never inherits the card, template
                // or ids of the user before.
                string DWEnrollNumber1 = ""; int DWEnrollNumber = 0;
                string Name = "";
                string Password = "";
                int Privilege = 0;
                bool Flag = false;
                string ssr_CardNumber = "";

                string tmpData = ""; int tmplength = 0;
                int flag = 0;

                bool HasBackupFlag = false;

                if (IstftMachine)
                {
                    NewDataExists = ax_torrania.SSR_GetAllUserInfo(1, out DWEnrollNumber1, out Name, out Password, out Privilege, out Flag);

                }
                else
                {
                    NewDataExists = ax_torrania.GetAllUserInfo(1, ref DWEnrollNumber, ref Name, ref Password, ref Privilege, ref Flag);
                }



                if (!NewDataExists) { break; }

                // Fetches the card number of the user just read.
                ax_torrania.GetStrCardNumber(out ssr_CardNumber);

                for (int i = 0; i < 10; i++)//finger finger print counts
                {
                    bool HasTemplate = false;


                    if (IstftMachine == false)
                    {
                        if (ax_torrania.GetUserTmpStr(1, DWEnrollNumber, i, ref tmpData, ref tmplength))
                        {
                            HasTemplate = true;
                        }
                    }
                    else
                    {
                        // On TFT devices the extended template call is tried first, and the SSR
                        // call only when that one fails.
                        if (ax_torrania.GetUserTmpExStr(1, DWEnrollNumber1, i, out flag, out tmpData, out tmplength))
                        {
                            HasTemplate = true;
                        }
                        else if (ax_torrania.SSR_GetUserTmpStr(1, DWEnrollNumber1, i, out tmpData, out tmplength))
                        {
                            HasTemplate = true;
                        }
                    }

                    if (HasTemplate)
                    {
                        if (IstftMachine)
                        {
                            AddUsersBioForWeb(DWEnrollNumber1, Name, Password, ssr_CardNumber, ssr_dwMachineNumber1, Privilege, i, tmpData, DeviceId);
                        }
                        else
                        {
                            AddUsersBioForWeb(DWEnrollNumber.ToString(), Name, Password, ssr_CardNumber, ssr_dwMachineNumber1, Privilege, i, tmpData, DeviceId);
                        }
                        // Marks that at least one template row was stored for this user.
                        HasBackupFlag = true;
                    }
                }
                // A user whose fingers 0 and 6 hold templates gets two rows, bioId 0 and 6. A user
                // with none gets a single row, with bioId -1 and an empty Bio.
                if (!HasBackupFlag)
                {
                    if (IstftMachine)
                    {
                        AddUsersBioForWeb(DWEnrollNumber1, Name, Password, ssr_CardNumber, ssr_dwMachineNumber1, Privilege, -1, "", DeviceId);
                    }
                    else
                    {
                        AddUsersBioForWeb(DWEnrollNumber.ToString(), Name, Password, ssr_CardNumber, ssr_dwMachineNumber1, Privilege, -1, "", DeviceId);
                    }
                }
            }
            // The time is kept too: the tick counts the interval's minutes from it.
            SaveLastRunSettings("SyncEmpBioLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        /// <summary>
        /// Packs one user or template row into a hashtable whose keys name the stored fields, and
        /// hands it to AddEmployeeBioForWeb. A new DeviceManagement is created for every row.
        /// </summary>
        public void AddUsersBioForWeb(string EmployeeCodeInDevice, string EmployeeName, string Password, string CardNumber,
            string BioVersion, int Privilege, int bioId, string Bio, int DeviceId
            )
        {
            ralroNor.Data_Access_Layler.DeviceManagement dm = new ralroNor.Data_Access_Layler.DeviceManagement();
            Hashtable htEmp = new Hashtable();
            htEmp.Add("EmployeeCodeInDevice", EmployeeCodeInDevice);
            htEmp.Add("EmployeeName", EmployeeName);
            htEmp.Add("BioPassword", Password);
            htEmp.Add("CardNumber", CardNumber);
            htEmp.Add("BioVersion", BioVersion);
            htEmp.Add("BioId", bioId);
            htEmp.Add("Bio", Bio);
            htEmp.Add("Privilege", Privilege);
            htEmp.Add("DeviceId", DeviceId);
            dm.AddEmployeeBioForWeb(htEmp);
        }
    }
}
