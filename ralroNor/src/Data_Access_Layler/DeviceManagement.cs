/*
 * Keeps attendance devices and their data in the database that DatabaseType names. That data is
 * the Devices table, punch logs split into month tables named DeviceLogs_month_year, the
 * DeviceCommands queue read per device serial number, and the EmployeesBio and UsersFP tables of
 * user records and fingerprint or face templates. All SQL is built as text and run through query
 * helpers inherited from DatabaseGlobal, with SQL Server, MS Access and Oracle branches where the
 * syntax differs. Before inserting, the log writers count for an existing log of the same user at
 * the same time; when the database reports the month table missing, the catch creates it with its
 * indexes (and, on Oracle, an id trigger). Writers that meet an unknown device code mostly add a
 * placeholder employee first, then either allot its leave through AddEmployeeLeaveSummary or flag
 * it for AllotLeaveForEmployeeAddedFromService. Master changes and log writes call
 * AttendanceLogManagement before they change data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.IO;
using System.Data;
using System.Windows.Forms;
using eTimeMate;
using ralroNor.ClassObj;
using System.Management;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Relies on members inherited from DatabaseGlobal. DatabaseType picks the SQL dialect
    /// branches, and objOleDbConnection carries the Oracle DDL and the parameterised command.
    /// strLogedInUserCompanyIds, IsWebApplication, vw_Devices and vw_LeaveAllotmentByCategory feed
    /// the export and leave code. The class holds no state of its own apart from the logger below.
    /// </summary>
    public class DeviceManagement:DatabaseGlobal
    {
        /// <summary>
        /// One logger per instance. Only AddorEditDevice and ImportDevice write to it, each after
        /// its SQL has run, so a statement that throws leaves no log line.
        /// </summary>
        private LoggingManagement objLoggingManagement = new LoggingManagement();

        #region AddorEditDevice
        /// <summary>
        /// Saves a device from form values. A DeviceId above zero updates the row picked by
        /// FilterExpression; any other value inserts a new row. Returns the first validation
        /// message or a success text, and callers can tell the outcome only by that text. The
        /// hashtable is changed in place (DeviceId removed, LastLogDownloadDate replaced on
        /// insert), so a caller that reuses it sees those edits.
        /// </summary>
        public string AddorEditDevice(Hashtable objHashtable,string oldDeviceDirection,string FilterExpression)
        {           
            // validateDevice needs the DeviceId key still present, because its duplicate queries
            // exclude the device's own row; that is why the key is removed only later. An empty
            // string means every check passed.
            string str = validateDevice(objHashtable);
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            // The attendance refresh runs before the validation result is looked at, so it happens
            // even when the save is then rejected.
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string strSQL = "";
            if (str == "")
            {
                // Convert.ToInt16 turns a missing key (null) into 0, which takes the insert
                // branch. A value above 32767 throws OverflowException before anything is written.
                if (Convert.ToInt16(objHashtable["DeviceId"]) > 0)
                {
                    string DeviceId =objHashtable["DeviceId"].ToString();
                    // A direction change is detected by exact, case-sensitive comparison with the
                    // caller's old value. When they differ, existing logs of this device are
                    // rewritten first in the plain DeviceLogs table, then in the month tables, and
                    // only then does the Devices row change.
                    if (oldDeviceDirection!=objHashtable["DeviceDirection"].ToString())
                    {
                        UpdateLogDirectionByChangingDeviceDirection(objHashtable["DeviceId"].ToString(), objHashtable["DeviceDirection"].ToString());
                        UpdateLogDirectionByChangingDeviceDirectionforMonthWiseTable(objHashtable["DeviceId"].ToString(), objHashtable["DeviceDirection"].ToString());
                    }

                    // Removing DeviceId keeps it out of the column list handed to
                    // generateUpdateCommand. The row to change is chosen by FilterExpression
                    // alone, so that filter must point at the same device.
                    objHashtable.Remove("DeviceId");

                    strSQL = generateUpdateCommand("Devices", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);

                    // DeviceSName is read after the update has already run. If the key is absent,
                    // the update stays but the call throws instead of returning the success text.
                    objLoggingManagement.InserLog(" Updated Device -" + objHashtable["DeviceSName"].ToString());
                    return "Device Updated Successfully.";
                }
                else
                {
                    // On insert, the key and any incoming download date are dropped and
                    // LastLogDownloadDate is set to 1900-01-01, so a new device starts with no
                    // download history. Remove must come before Add because Hashtable.Add throws
                    // ArgumentException on a key that is already present.
                    objHashtable.Remove("DeviceId");
                    objHashtable.Remove("LastLogDownloadDate");
                    objHashtable.Add("LastLogDownloadDate", "1900-01-01");
                    strSQL = generateInsertCommand("Devices", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    objLoggingManagement.InserLog(" Inserted Device -" + objHashtable["DeviceSName"].ToString());
                    return "Device Added Successfully.";
                }
            }
            else
            {
                return str;
            }
           
        }
        #endregion

        #region ImportDevice
        /// <summary>
        /// Imports one device row, matching an existing device by SerialNumber rather than by
        /// DeviceId. Validation skips the uniqueness queries, because a known serial number is the
        /// update case here, not an error. Returns a validation message or a success text, as
        /// AddorEditDevice does.
        /// </summary>
        public string ImportDevice(Hashtable objHashtable)
        {
            string str = validateImportDevice(objHashtable);
            string strSQL = "";
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            if (str == "")
            {
                // ExecuteScalar yields the first column of the first row, so if several devices
                // share the serial only the first id found is used.
                strSQL = "Select DeviceId from Devices where SerialNumber='" + objHashtable["SerialNumber"].ToString() + "'";
                int OldDeviceId=0;
                try
                {
                    // A null result converts to 0; a DBNull or an id above 32767 throws and is
                    // swallowed. In each case OldDeviceId stays 0 and the import inserts a new
                    // row.
                    OldDeviceId = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                }
                catch (Exception EX)
                {
                }
                if ( OldDeviceId > 0)
                {
                    // For an existing device the two stamps and the download date are taken out of
                    // the update, so the stored TransactionStamp, OpStamp and LastLogDownloadDate
                    // stay as they are. Every other imported column overwrites the row.
                    objHashtable.Remove("TransactionStamp");
                    objHashtable.Remove("OpStamp");
                    objHashtable.Remove("LastLogDownloadDate");
                    strSQL = generateUpdateCommand("Devices", objHashtable, "DeviceId=" + OldDeviceId);
                    eTime_ExecuteNonQuery(strSQL);
                    objLoggingManagement.InserLog(" Import Device -" + objHashtable["DeviceSName"].ToString());
                    
                    return "Device Updated Successfully.";
                }
                else
                {
                    // A new device keeps every imported column, including any stamps and
                    // LastLogDownloadDate. AddorEditDevice, by contrast, resets the download date
                    // on insert.
                    strSQL = generateInsertCommand("Devices", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    objLoggingManagement.InserLog(" Import Device -" + objHashtable["DeviceSName"].ToString());
                    return "Device Added Successfully.";
                }
            }
            else
            {
                return str;
            }

        }
        #endregion
        /// <summary>
        /// Runs the caller's statement text unchanged; its content and dialect are the caller's.
        /// </summary>
        public void UpdateDevicePushDetails(string StrSQL)
        {
            eTime_ExecuteNonQuery(StrSQL);
        }

        /// <summary>
        /// Records a device operation log unless a row with the same serial number and execution
        /// time already exists. The code is not part of that match, so a second code at the same
        /// time is dropped.
        /// </summary>
        public void AddDeviceOperationLogs(int DeviceOperationLogCode, string DeviceOperationLogExecutedOn, string SerialNumber)
        {
            string StrSQL = "Select 1 from DeviceOperationLogs where SerialNumber='" + SerialNumber + "' and DeviceOperationLogExecutedOn='" + DeviceOperationLogExecutedOn + "'";
            // A result of 0 is taken as "no such row"; any other value means the operation was
            // already recorded.
            int FonundColumn=eTime_ExecuteScalarInt(StrSQL);
            if (FonundColumn == 0)
            {
                // The code is written unquoted as a number; the time and serial go in as quoted
                // text exactly as received.
                StrSQL = "Insert into DeviceOperationLogs(DeviceOperationLogCode, DeviceOperationLogExecutedOn, SerialNumber) values(" + DeviceOperationLogCode + ",'" + DeviceOperationLogExecutedOn + "','" + SerialNumber + "')";
                eTime_ExecuteNonQuery(StrSQL);
            }
        }

        #region UpdateDeviceLastLogDownloadDate
        /// <summary>
        /// Sets one device's download watermark. The date text goes between # delimiters as given
        /// and DeviceId is appended unquoted, so the caller must pass date text the database parses
        /// and a numeric id.
        /// </summary>
        public void UpdateDeviceLastLogDownloadDate(string DeviceId,string LastLogDownloadDate)
        {
            string strSQL = "update Devices set LastLogDownloadDate=#" + LastLogDownloadDate + "# where DeviceId=" + DeviceId;
            eTime_ExecuteNonQuery(strSQL);
        }
        /// <summary>
        /// Stamps LastPing with the local machine time in yyyy-MM-dd HH:mm:ss form, e.g. 2024-03-05
        /// 08:30:00, using # delimiters.
        /// </summary>
        public void UpdateDeviceLastPingByDeviceId(string DeviceId)
        {
            string strSQL = "Update Devices  set LastPing=#"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"# where DeviceId="+DeviceId;
            eTime_ExecuteNonQuery(strSQL);
        }
        #endregion

        #region validateDevice
        /// <summary>
        /// Checks form values in a fixed order and returns the first failing message, or an empty
        /// string. Required keys are DeviceSName, DeviceFName, SerialNumber, ConnectionType and
        /// DeviceId, plus IpAddress unless ConnectionType is USB. A missing key makes ToString
        /// throw; the catch below swallows that and the method returns an empty string, so a
        /// missing key passes as valid.
        /// </summary>
        public string validateDevice(Hashtable objHashtable)
        {
            try
            {
                if (objHashtable["DeviceSName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceSName.";
                }
                if (objHashtable["DeviceFName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceFName.";
                }

                if (objHashtable["SerialNumber"].ToString().Trim() == "")
                {
                    return "Please enter the Device SerialNumber.";
                }

                // Only the exact text USB skips the IP address check; usb or Usb still requires an
                // address.
                if (objHashtable["ConnectionType"].ToString() != "USB")
                {
                    if (objHashtable["IpAddress"].ToString().Trim() == "")
                    {
                        return "Please enter the IP Address.";
                    }
                }

                // The limit applies to the trimmed length: a name of exactly 50 characters passes
                // and 51 fails. This check runs after the emptiness checks, so an over-long name
                // is reported only once the other required fields are filled.
                if (objHashtable["DeviceSName"].ToString().Trim().Length > 50)
                {
                    return "Please enter the DeviceSName with less than 50 character.";
                }

                // Excluding the device's own DeviceId lets an edit keep its current name. For a
                // new device the caller passes 0 or less, so any stored device with a positive id
                // is compared. DeviceId is appended unquoted; a non-numeric value makes the query
                // fail, and through the catch the form passes validation.
                string strSQL = "SELECT Count(*) from Devices where DeviceSName='" + objHashtable["DeviceSName"].ToString() + "' and DeviceId<>" + objHashtable["DeviceId"].ToString();
                int intCount = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                if (intCount > 0)
                {
                    return "Device Name is already exists";
                }

                // Serial numbers get the same self-excluding uniqueness check as names.
                strSQL = "SELECT Count(*) from Devices where SerialNumber='" + objHashtable["SerialNumber"].ToString() + "' and DeviceId<>" + objHashtable["DeviceId"].ToString();
                intCount = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                if (intCount > 0)
                {
                    return "Device SerialNumber is already exists";
                }
            }
            catch (Exception)
            {

            }
            // Reached both when all checks pass and when any check threw; callers cannot tell the
            // two apart.
            return "";
        }
        #endregion
      
        #region IsDeviceExists
      
        /// <summary>
        /// Reports whether any Devices row has this serial number, using the reader's HasRows, so
        /// no row is actually read. The reader is closed before returning so it is not left open.
        /// </summary>
        public bool IsDeviceExists(string SerialNumber)
        {
            string condition = string.Empty;
            condition = "select 1 from Devices where SerialNumber='" + SerialNumber + "'";
            
            OleDbDataReader objReader = eTime_ExecuteReader(condition);
            bool IsExists = objReader.HasRows;
            objReader.Close();
            return IsExists;
        }
        /// <summary>
        /// Loads the first device whose DeviceSName matches. When none matches, the Device is
        /// returned as its constructor left it, with none of these fields read; a caller can tell
        /// only from a field such as DeviceId. Text columns that are null come back as empty
        /// strings, because DBNull.ToString() gives an empty string.
        /// </summary>
        public Device GetDeviceDetailsByDeviceSName(string DeviceSName)
        {
            Device objDevice = new Device();
            string condition = "select * from Devices where DeviceSName='" + DeviceSName.ToString() + "'";
            OleDbDataReader objReader = eTime_ExecuteReader(condition);
            if (objReader.Read())
            {
                objDevice.BaudRate = objReader["BaudRate"].ToString();
                objDevice.CommKey = objReader["CommKey"].ToString();
                objDevice.ComPort = objReader["ComPort"].ToString();
                objDevice.ConnectionType = objReader["ConnectionType"].ToString();
                objDevice.DeviceDirection = objReader["DeviceDirection"].ToString();
                objDevice.DeviceFName = objReader["DeviceFName"].ToString();
                objDevice.LastLogDownloadDate = objReader["LastLogDownloadDate"].ToString();
                // DeviceId is read with Convert.ToInt16, so an id above 32767 throws
                // OverflowException here.
                objDevice.DeviceId = Convert.ToInt16(objReader["DeviceId"]);
                objDevice.DeviceLocation = objReader["DeviceLocation"].ToString();
                objDevice.DeviceSName = objReader["DeviceSName"].ToString();
                objDevice.DeviceType = objReader["DeviceType"].ToString();
                objDevice.DownLoadType = objReader["DownLoadType"].ToString();
                objDevice.IpAddress = objReader["IpAddress"].ToString();
                objDevice.DeviceVendor = objReader["DeviceVendor"].ToString();
                objDevice.OpStamp = objReader["OpStamp"].ToString();
                objDevice.SerialNumber = objReader["SerialNumber"].ToString();
                objDevice.TimeOut = objReader["TimeOut"].ToString();
                objDevice.Timezone = objReader["Timezone"].ToString();
                objDevice.TransactionStamp = objReader["TransactionStamp"].ToString();

                // When the stored value is null: IsRealTime, CompanyId and MasterDeviceId get 0,
                // TransInterval gets "0", TransTimes an empty string, and TransFlag a string of
                // ten zeros.
                objDevice.IsRealTime = objReader["IsRealTime"] == DBNull.Value ? 0 : Convert.ToInt16(objReader["IsRealTime"]); ;
                objDevice.CompanyId = objReader["CompanyId"] == DBNull.Value ? 0 : Convert.ToInt16(objReader["CompanyId"]);
                objDevice.MasterDeviceId = objReader["MasterDeviceId"] == DBNull.Value ? 0 : Convert.ToInt16(objReader["MasterDeviceId"]);
                objDevice.TransInterval = objReader["TransInterval"] == DBNull.Value ? "0" : objReader["TransInterval"].ToString();
                objDevice.TransTimes = objReader["TransTimes"] == DBNull.Value ? "" : objReader["TransTimes"].ToString();
                objDevice.TransFlag = objReader["TransFlag"] == DBNull.Value ? "0000000000" : objReader["TransFlag"].ToString();

            }
            objReader.Close();
            return objDevice;
        }

        /// <summary>
        /// Import-time variant of validateDevice. It runs the same first five checks in the same
        /// order and swallows missing keys the same way, but makes no uniqueness queries, because
        /// ImportDevice treats a known serial number as an update. DeviceId is not read, so the
        /// import table need not carry it.
        /// </summary>
        public string validateImportDevice(Hashtable objHashtable)
        {
            try
            {
                if (objHashtable["DeviceSName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceSName.";
                }

                if (objHashtable["DeviceFName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceFName.";
                }

                if (objHashtable["SerialNumber"].ToString().Trim() == "")
                {
                    return "Please enter the Device SerialNumber.";
                }

                if (objHashtable["ConnectionType"].ToString() != "USB")
                {
                    if (objHashtable["IpAddress"].ToString().Trim() == "")
                    {
                        return "Please enter the IP Address.";
                    }
                }

                if (objHashtable["DeviceSName"].ToString().Trim().Length > 50)
                {
                    return "Please enter the DeviceSName with less than 50 character.";
                }
            }
            catch (Exception)
            {

            }
            return "";
        }
        #endregion

        #region DeleteDevice
        /// <summary>
        /// Deletes a device by id and returns a refusal text or a success text. Only the month
        /// tables in the window below are searched: a log older or newer than that window, or one
        /// held only in the plain DeviceLogs table, does not stop the delete.
        /// </summary>
        public string DeleteDevice(int DeviceId)
        {
            // A device with logs in the month-wise tables is not deleted
            #region Check whether device logs exist
            AttendanceLogManagement objAttendanceManagement = new AttendanceLogManagement();
            // The attendance refresh runs before the log check, so it happens even when the delete
            // is then refused.
            objAttendanceManagement.UpdateAttendanceEntryForMasterChanges();
            // The window runs month by month from nine months back to three months ahead. Example:
            // run on 15 March 2024, StartDate is 15 June 2023 and EndDate 15 June 2024, so
            // thirteen tables are checked, DeviceLogs_6_2023 through DeviceLogs_6_2024. AddMonths
            // clamps a day the target month lacks (31 January minus nine months is 30 April),
            // which does not change the set of months visited.
            DateTime StartDate = DateTime.Now.AddMonths(-9);
            DateTime EndDate =  DateTime.Now.AddMonths(3);
            for (; StartDate <= EndDate; StartDate = StartDate.AddMonths(1))
            {
                // Month and year are written without padding, e.g. DeviceLogs_3_2024 for March
                // 2024, the same naming the insert methods use. No dbo. prefix is added here,
                // whatever the database type.
                string AttnDataTablename = "DeviceLogs_" + StartDate.Month + "_" + StartDate.Year;
                string newattstrSQL = "Select count(*) from " + AttnDataTablename + " where DeviceId=" + DeviceId;
                try
                {
                    // A month whose table does not exist throws; the catch below treats it as
                    // holding no logs and moves on to the next month.
                    object objAttgetValue = eTime_ExecuteScalar(newattstrSQL);
                    // Convert.ToInt64 accepts the count whatever numeric type the provider returns
                    // it as.
                    if (Convert.ToInt64(objAttgetValue) > 0)
                    {
                        return "Device Logs exists for this device, You can not delete";
                    }
                }
                catch (Exception ex)
                {
                }
            }
            #endregion
            // Reached only when every scanned month either had no rows for the device or could not
            // be queried.
            string strSQL = "Delete from Devices  where DeviceId=" + DeviceId.ToString();
            eTime_ExecuteNonQuery(strSQL);
            return "Device Deleted Successfully.";
        }
        #endregion

        #region DeleteDeviceBySerialNumber
        /// <summary>
        /// Same refusal rule as DeleteDevice, but keyed by serial number. The check goes through
        /// the AttCalculation_DeviceLogsDetails grid query over eight months back to three months
        /// ahead, a narrower window than DeleteDevice's nine.
        /// </summary>
        public string DeleteDeviceBySerialNumber(string SerialNumber)
        {
            DataGridManagement objDataGridManagement = new DataGridManagement();
            string DeviceId = "0";
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            DeviceManagement objObject = new DeviceManagement();
            Device obj = new Device();
            // The serial is resolved to a DeviceId first. For an unknown serial the Device keeps
            // its constructed DeviceId, and both the log check and the delete use that value.
            obj = objObject.GetDeviceDetailsbySerialNumber(SerialNumber);
            DeviceId = obj.DeviceId.ToString();
            // The condition is written against DeviceLogs.DeviceId and handed to
            // getDataGridRecords together with the date range as yyyy-MM-dd text.
            string newattstrcondition1 = " DeviceLogs.DeviceId=" + DeviceId;
            DataTable newattdt = objDataGridManagement.getDataGridRecords("AttCalculation_DeviceLogsDetails", newattstrcondition1, DateTime.Now.AddMonths(-8).ToString("yyyy-MM-dd"), DateTime.Now.AddMonths(3).ToString("yyyy-MM-dd"));
            // Built before the check but executed only when no logs were found.
            string strSQL1 = "Delete from Devices  where DeviceId=" + DeviceId.ToString();

            int objValue = 0;
            try
            {
                // A null table makes Rows throw; the catch leaves objValue at 0, so the device is
                // deleted as if it had no logs.
                objValue = newattdt.Rows.Count;
            }
            catch (Exception ex)
            { 
            }
            if (objValue > 0)
            {
                return "Device Logs exists for this device, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(strSQL1);
                return "Device Deleted Successfully.";
            }
        }
        #endregion

        #region IsDeviceLogsExistsBySerialNumber
        /// <summary>
        /// Read-only form of the check in DeleteDeviceBySerialNumber, with the same window and the
        /// same treatment of a null result as no logs. Returns true when the grid query returned at
        /// least one row.
        /// </summary>
        public bool IsDeviceLogsExistsBySerialNumber(string SerialNumber)
        {
            DataGridManagement objDataGridManagement = new DataGridManagement();
            string DeviceId = "0";
            DeviceManagement objObject = new DeviceManagement();
            Device obj = new Device();
            obj = objObject.GetDeviceDetailsbySerialNumber(SerialNumber);
            DeviceId = obj.DeviceId.ToString();

            string newattstrcondition1 = " DeviceLogs.DeviceId=" + DeviceId;
            DataTable newattdt = objDataGridManagement.getDataGridRecords("AttCalculation_DeviceLogsDetails", newattstrcondition1, DateTime.Now.AddMonths(-8).ToString("yyyy-MM-dd"), DateTime.Now.AddMonths(3).ToString("yyyy-MM-dd"));
            int objValue = 0;
            try
            {
                objValue = newattdt.Rows.Count;
            }
            catch (Exception ex)
            {
            }
            if (objValue > 0)
            {
                return true;
            }
            else
                return false;
        }
        #endregion

        #region IsPushDeviceExists
        /// <summary>
        /// Answers the same question as IsDeviceExists, but with COUNT(*) through ExecuteScalar;
        /// any count above zero means the serial is registered.
        /// </summary>
        public bool IsPushDeviceExists(string SerialNumber)
        {
            string strSQL = "SELECT Count(*) from Devices where SerialNumber='" + SerialNumber + "'";
            int intCount = 0;
            intCount = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
            if (intCount > 0)
            {
                return true;
            }
            else
                return false;
        }
        #endregion

        #region ExportDeviceDetails
        /// <summary>
        /// Returns the visible devices as comma-separated text: a header line, then one line per
        /// device. AppendLine ends each line with Environment.NewLine.
        /// </summary>
        public string ExportDeviceDetails()
        {
            DataTable objDataTable = new DataTable();
            string strSQL = "";
            string strCondition1 = "";
            SystemUser objSystemUser;
            #region Get Allowed Companies
            // IsWebApplication is tested first, so HttpContext.Current is not touched outside a
            // web request. For a non-admin user with companies assigned, the ids are joined with
            // commas and closed with 0, so the list never ends in a comma; e.g. ids 2 and 5 give
            // 2,5,0. The strSQL variable holds this id list, not a statement.
            if (IsWebApplication && System.Web.HttpContext.Current.Session["objSystemUser"] != null)
            {
                objSystemUser = (System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                if (!Convert.ToBoolean(objSystemUser.IsAdmin))
                {
                    if (objSystemUser.CompanyIds.Count > 0)
                    {
                        foreach (object objCompanyId in objSystemUser.CompanyIds)
                        {
                            strSQL = strSQL + objCompanyId.ToString() + ",";
                        }
                        strSQL = strSQL + "0"; 
                    }
                }
            }
            #endregion
            // The inherited strLogedInUserCompanyIds takes precedence over the session list. With
            // both empty, the condition stays empty and no company condition is passed to the
            // fill.
            if (strLogedInUserCompanyIds != "")
                strCondition1 = " Companies.CompanyId in (" + strLogedInUserCompanyIds + ")";
            else if (strSQL != "")
                strCondition1 = " Companies.CompanyId in (" + strSQL + ")";

            eTime_FillDataTable(vw_Devices, strCondition1, objDataTable);

            StringBuilder objSQLStringBuilder = new StringBuilder();
            // The header names six columns, but each data line ends with a comma, so a data line
            // splits into seven fields, the last one empty.
            string s = "DeviceFName,DeviceSName,DeviceDirection,SerialNumber,IpAddress,DeviceLocation";
            objSQLStringBuilder.AppendLine(s);
            foreach (DataRow objRow in objDataTable.Rows)
            {
                string strValues = "";
                strValues = strValues + objRow["DeviceFName"].ToString().Trim() + ",";
                // Single quotes are stripped from the short name, serial, IP address and location,
                // but not from the full name or direction; commas inside a value are written as
                // they are.
                strValues = strValues + objRow["DeviceSName"].ToString().Replace("'", "").Trim() + ",";
                strValues = strValues + objRow["DeviceDirection"].ToString().Trim() + ",";
                strValues = strValues + objRow["SerialNumber"].ToString().Replace("'", "").Trim() + ",";
                strValues = strValues + objRow["IpAddress"].ToString().Replace("'", "").Trim() + ",";
                strValues = strValues + objRow["DeviceLocation"].ToString().Replace("'", "").Trim() + ",";
                objSQLStringBuilder.AppendLine(strValues);
            }
            return objSQLStringBuilder.ToString();
        }
        #endregion


        #region GetPushDeviceDetails
        /// <summary>
        /// Loads the few columns the push path reads for a device found by serial number. Null
        /// stamps and DeviceInfo come back as "0", a null MasterDeviceId as 0 and a null short name
        /// as an empty string. An unknown serial returns the Device as constructed.
        /// </summary>
        public Device GetPushDeviceDetails(string SerialNumber)
        {
            Device objDevice = new Device();
            string condition = "SELECT * from Devices where SerialNumber='" + SerialNumber + "'";
            OleDbDataReader objReader = eTime_ExecuteReader(condition);
            if (objReader.Read())
            {
                objDevice.DeviceId = Convert.ToInt16(objReader["DeviceId"]);
                objDevice.OpStamp = objReader["OpStamp"] == DBNull.Value ? "0" : objReader["OpStamp"].ToString();
                objDevice.TransactionStamp = objReader["TransactionStamp"] == DBNull.Value ? "0" : objReader["TransactionStamp"].ToString();
                objDevice.operationStamp = objReader["operationStamp"] == DBNull.Value ? "0" : objReader["operationStamp"].ToString();
                objDevice.LastLogDownloadDate = objReader["LastLogDownloadDate"].ToString();
                objDevice.DeviceDirection = objReader["DeviceDirection"].ToString();
                objDevice.DeviceInfo = objReader["DeviceInfo"] == DBNull.Value ? "0" : objReader["DeviceInfo"].ToString();
                objDevice.MasterDeviceId = objReader["MasterDeviceId"] == DBNull.Value ? 0 : Convert.ToInt16(objReader["MasterDeviceId"]);
                objDevice.DeviceSName = objReader["DeviceSName"] == DBNull.Value ? "" : Convert.ToString(objReader["DeviceSName"]);

            }
            objReader.Close();
            return objDevice;
        }
        #endregion

        /// <summary>
        /// Returns, as a string, the direction text of the first device with this serial number.
        /// </summary>
        public string GetPushDeviceDirection(string SerialNumber)
        {
            string strsql = "SELECT DeviceDirection from Devices where SerialNumber='" + SerialNumber + "'";
            string strvalue = eTime_ExecuteScalar(strsql).ToString();
            return strvalue;
        }

        #region GetCompanyIdByDeviceId

        /// <summary>
        /// Picks the company for employees created from a device. When the MasterSettings value
        /// IsNewUserInDefault is set, the answer is 1 without looking at the device. Otherwise it
        /// is the device's CompanyId, and a null, missing or zero value also gives 1.
        /// </summary>
        public int GetCompanyIdByDeviceId(int DeviceId)
        {
            SettingsManagement objSettingsManagement = new SettingsManagement();
            string strIsNewUserInDefaultCompany = objSettingsManagement.GetSettingsScaler("MasterSettings", "IsNewUserInDefault");
            // The setting text is parsed as a short and then turned into a bool. So "1" (or any
            // non-zero number) means true, "0" means false, and non-numeric or empty text throws
            // FormatException.
            bool IsNewUserInDefaultCompany = Convert.ToBoolean(Convert.ToInt16(strIsNewUserInDefaultCompany));
            if (IsNewUserInDefaultCompany)
                return 1;
            
            // DeviceId is written inside quotes, e.g. DeviceId='5', leaving the conversion to the
            // database.
            string strGetCompanyId = "SELECT CompanyId from Devices where DeviceId='" + DeviceId + "'";
            object Branchvalue = eTime_ExecuteScalar(strGetCompanyId);
            if (Branchvalue == DBNull.Value)
                return 1;
            else if (Branchvalue == null)
                return 1;
            else if (Convert.ToInt16(Branchvalue) == 0)
                return 1;
            else
                return Convert.ToInt16(Branchvalue);
        }

        #endregion
       

        #region GetDeviceLogsDetails
        /// <summary>
        /// Reads one log by id from the plain DeviceLogs table only. Month tables number their rows
        /// with their own identity or trigger, so their ids are not looked at here. An unknown id
        /// returns the DeviceLogs object as constructed.
        /// </summary>
        public DeviceLogs GetDeviceLogsDetails(string DeviceLogId)
        {
            DeviceLogs objDeviceLogs = new DeviceLogs();
            string condition = "SELECT * from DeviceLogs where DeviceLogId=" + DeviceLogId;
            OleDbDataReader objReader = eTime_ExecuteReader(condition);
            if (objReader.Read())
            {
                // DeviceId is read with Convert.ToInt16; the other fields keep their ToString
                // form, so date columns come back in the current culture's DateTime text.
                objDeviceLogs.DeviceId = Convert.ToInt16(objReader["DeviceId"]);
                objDeviceLogs.AttDirection = objReader["AttDirection"].ToString();
                objDeviceLogs.DownloadDate = objReader["DownloadDate"].ToString();
                objDeviceLogs.LogDate = objReader["LogDate"].ToString();
                objDeviceLogs.UserId = objReader["UserId"].ToString();
                objDeviceLogs.WorkCode = objReader["WorkCode"].ToString();
            }
            objReader.Close();
            return objDeviceLogs;

        }
        #endregion

        #region Get Device Log Details by employee code and log date
        /// <summary>
        /// Finds a log by device user code and exact time in the month table named after LogDate.
        /// The same LogDate text is parsed with Convert.ToDateTime in the current culture to pick
        /// the table, and is also pasted between # delimiters in the query, so it must read
        /// correctly both ways. Example: 2024-03-05 08:59:12 is looked up in DeviceLogs_3_2024.
        /// </summary>
        public DeviceLogs GetDeviceLogsDetails(string UserId, string LogDate)
        {
            DeviceLogs objDeviceLogs = new DeviceLogs();
            string strMonthWiseTableName = "DeviceLogs_" + Convert.ToDateTime(LogDate).Month + "_" + Convert.ToDateTime(LogDate).Year;
            string condition = "SELECT * from " + strMonthWiseTableName + " where UserId='" + UserId + "' and LogDate=#" + LogDate + "#";
            OleDbDataReader objReader = eTime_ExecuteReader(condition);
            if (objReader.Read())
            {
                objDeviceLogs.DeviceId = Convert.ToInt16(objReader["DeviceId"]);
                objDeviceLogs.AttDirection = objReader["AttDirection"].ToString();
                objDeviceLogs.DownloadDate = objReader["DownloadDate"].ToString();
                objDeviceLogs.LogDate = objReader["LogDate"].ToString();
                objDeviceLogs.UserId = objReader["UserId"].ToString();
                objDeviceLogs.WorkCode = objReader["WorkCode"].ToString();
                // Unlike the other fields, IsApproved goes through Convert.ToInt16, which throws
                // InvalidCastException when the column is null.
                objDeviceLogs.IsApproved = Convert.ToInt16(objReader["IsApproved"]);
            }
            objReader.Close();
            return objDeviceLogs;

        }
        #endregion

        #region GetDeviceDetails
        /// <summary>
        /// Loads every device column the editor uses, by DeviceId. Null handling matches
        /// GetDeviceDetailsByDeviceSName, with MachineId added (empty string when null) and
        /// IsFaceDevice (0 when null). An unknown id returns the Device as constructed.
        /// </summary>
        public Device GetDeviceDetails(int DeviceId)
        {
            Device objDevice = new Device();
            string condition = "select * from Devices where DeviceId=" + DeviceId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(condition);
            if (objReader.Read())
            {
                objDevice.BaudRate = objReader["BaudRate"].ToString();
                objDevice.CommKey = objReader["CommKey"].ToString();
                objDevice.ComPort = objReader["ComPort"].ToString();
                objDevice.ConnectionType = objReader["ConnectionType"].ToString();
                objDevice.DeviceDirection = objReader["DeviceDirection"].ToString();
                objDevice.DeviceFName = objReader["DeviceFName"].ToString();
                objDevice.LastLogDownloadDate = objReader["LastLogDownloadDate"].ToString();
                objDevice.DeviceId = Convert.ToInt16(objReader["DeviceId"]);
                objDevice.DeviceLocation = objReader["DeviceLocation"].ToString();
                objDevice.DeviceSName = objReader["DeviceSName"].ToString();
                objDevice.DeviceType = objReader["DeviceType"].ToString();
                objDevice.DownLoadType = objReader["DownLoadType"].ToString();
                objDevice.IpAddress = objReader["IpAddress"].ToString();
                objDevice.DeviceVendor = objReader["DeviceVendor"].ToString();
                objDevice.OpStamp = objReader["OpStamp"].ToString();
                objDevice.SerialNumber = objReader["SerialNumber"].ToString();
                objDevice.TimeOut = objReader["TimeOut"].ToString();
                objDevice.Timezone = objReader["Timezone"].ToString();
                objDevice.TransactionStamp = objReader["TransactionStamp"].ToString();

                objDevice.IsRealTime = objReader["IsRealTime"] == DBNull.Value ? 0 : Convert.ToInt16(objReader["IsRealTime"]); ;
                objDevice.CompanyId = objReader["CompanyId"] == DBNull.Value ? 0 : Convert.ToInt16(objReader["CompanyId"]) ;               
                objDevice.MasterDeviceId = objReader["MasterDeviceId"] == DBNull.Value ? 0 : Convert.ToInt16(objReader["MasterDeviceId"]);
                objDevice.TransInterval = objReader["TransInterval"] == DBNull.Value ? "0" : objReader["TransInterval"].ToString();
                objDevice.TransTimes = objReader["TransTimes"] == DBNull.Value ? "" : objReader["TransTimes"].ToString();
                objDevice.TransFlag = objReader["TransFlag"] == DBNull.Value ? "0000000000" : objReader["TransFlag"].ToString();
                objDevice.MachineId = objReader["MachineId"] == DBNull.Value ? "" : objReader["MachineId"].ToString();
                objDevice.IsFaceDevice = objReader["IsFaceDevice"] == DBNull.Value ? 0 : Convert.ToInt16(objReader["IsFaceDevice"]);
                // email and AdminId are read inside their own try. If either column is missing
                // from the result, the reader indexer throws IndexOutOfRangeException and AdminId
                // is set to 14; a null AdminId gives 16. A missing email column therefore leaves
                // email unset, while a null email becomes an empty string.
                try
                {
                    objDevice.email = (objReader["email"].ToString()==null) ?"" : objReader["email"].ToString();
                    objDevice.AdminId = objReader["AdminId"] == DBNull.Value ? 16 : Convert.ToInt16(objReader["AdminId"]);
                }
                catch(Exception)
                {
                    objDevice.AdminId = 14;
                }

            }
            objReader.Close();
            return objDevice;

        }
        #endregion

        #region GetDeviceDetailsbySerialNumber
        /// <summary>
        /// Serial-number counterpart of GetDeviceDetails with a smaller column set: CompanyId,
        /// MasterDeviceId, MachineId and email are not read. TransTimes, TransInterval and
        /// TransFlag use plain ToString, so nulls come back as empty strings rather than the "0"
        /// and ten-zero defaults of the id lookup. AdminId is read without a fallback, so a Devices
        /// table lacking that column makes this call throw.
        /// </summary>
        public Device GetDeviceDetailsbySerialNumber(string SerialNumber)
        {
            Device objDevice = new Device();
            string condition = "select * from Devices where SerialNumber='" + SerialNumber+"'";
            OleDbDataReader objReader = eTime_ExecuteReader(condition);
            if (objReader.Read())
            {
                objDevice.BaudRate = objReader["BaudRate"].ToString();
                objDevice.CommKey = objReader["CommKey"].ToString();
                objDevice.ComPort = objReader["ComPort"].ToString();
                objDevice.ConnectionType = objReader["ConnectionType"].ToString();
                objDevice.DeviceDirection = objReader["DeviceDirection"].ToString();
                objDevice.DeviceFName = objReader["DeviceFName"].ToString();
                objDevice.LastLogDownloadDate = objReader["LastLogDownloadDate"].ToString();
                objDevice.DeviceId = Convert.ToInt16(objReader["DeviceId"]);
                objDevice.DeviceLocation = objReader["DeviceLocation"].ToString();
                objDevice.DeviceSName = objReader["DeviceSName"].ToString();
                objDevice.DeviceType = objReader["DeviceType"].ToString();
                objDevice.DownLoadType = objReader["DownLoadType"].ToString();
                objDevice.IpAddress = objReader["IpAddress"].ToString();
                objDevice.DeviceVendor = objReader["DeviceVendor"].ToString();
                objDevice.OpStamp = objReader["OpStamp"].ToString();
                objDevice.SerialNumber = objReader["SerialNumber"].ToString();
                objDevice.TimeOut = objReader["TimeOut"].ToString();
                objDevice.Timezone = objReader["Timezone"].ToString();
                objDevice.TransactionStamp = objReader["TransactionStamp"].ToString();
                objDevice.TransTimes = objReader["TransTimes"].ToString();
                objDevice.TransInterval = objReader["TransInterval"].ToString();
                objDevice.IsRealTime = objReader["IsRealTime"] == DBNull.Value ? 0 : Convert.ToInt16(objReader["IsRealTime"]);
                objDevice.TransFlag = objReader["TransFlag"].ToString();
                objDevice.AdminId = objReader["AdminId"] == DBNull.Value ? 16 : Convert.ToInt16(objReader["AdminId"]);
                objDevice.IsFaceDevice= objReader["IsFaceDevice"] == DBNull.Value ? 0 : Convert.ToInt16(objReader["IsFaceDevice"]);
            }
            objReader.Close();
            return objDevice;

        }
        #endregion

        #region AddDeviceLogs
        /// <summary>
        /// Stores one downloaded punch. objHashtable must hold UserId, LogDate and DeviceId, and
        /// every key in it becomes a column of the month-table insert. The method first makes sure
        /// an active employee exists for the device code. It then writes the log into the month
        /// table unless the same user already has a log at that exact time, creating the month
        /// table when the database reports it missing. This overload also stamps LastPing and moves
        /// LastLogDownloadDate to this log's time, even for a duplicate.
        /// </summary>
        public void AddDeviceLogs(Hashtable objHashtable,int DownloadedLogCount)
        {

            try
            {
                #region code for if employee id exist or not

                string condition = string.Empty;
                string strMonthWiseTableName = "";
                // Only employees with RecordStatus 1 count, so a code that belongs only to
                // inactive employees gets a new placeholder employee.
                string employeesql = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["UserId"] + "' and RecordStatus=1";
                int strcount = 0;
                strcount = Convert.ToInt16(eTime_ExecuteScalar(employeesql));
                if (strcount == 0)
                {
                    string EmpcodeId = string.Empty;
                    string empPrefixNum = "0";
                    // BreakStringIntoStringandNumber fills the two ref variables, which go into
                    // StringCode and NumericCode; empPrefixNum keeps "0" if the call leaves it
                    // unchanged.
                    CommonFunction.BreakStringIntoStringandNumber(objHashtable["UserId"].ToString(), ref EmpcodeId, ref empPrefixNum);

                    // The placeholder employee uses the device code as EmployeeCode, EmployeeName
                    // and EmployeeCodeInDevice. Department, company and category are 1, joining
                    // and confirmation dates 1900-01-01, and the leaving date 3000-01-01. Dates
                    // sit between # delimiters.
                    string neweemployeeinserrtsql = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode) Values('',"
                    + 1 + "," + 1 + "," + 1 + ",'Working','',#" + "1900-01-01" + "#,'','','" + objHashtable["UserId"].ToString() + "',#" + "3000-01-01" + "#,#" + "1900-01-01" + "#,'Male','','','','" + objHashtable["UserId"].ToString() + "','','" + string.Empty + "',#" + "1900-01-01" + "#,'','" + objHashtable["UserId"].ToString() + "','Permanent','',0,0,-1,'','','Single Shift in a Day','1','" + EmpcodeId + "','" + empPrefixNum + "')";
                    eTime_ExecuteNonQuery(neweemployeeinserrtsql);

                    // Employee leave balance
                    string empLeavesql = "Select CategoryId,EmployeeId,Gender,DOJ,DOC from Employees where EmployeeCode='" + objHashtable["UserId"] + "'";

                    // The new row is found again by EmployeeCode, which was set to the device code
                    // above, to get its EmployeeId for leave allotment. Read's result is not
                    // checked: if no row matches, the field access throws and the outer catch
                    // rethrows it.
                    OleDbDataReader newobjemployeeReader = eTime_ExecuteReader(empLeavesql);
                    newobjemployeeReader.Read();
                    // Leave is allotted while this reader is still open; the reader is closed only
                    // after the audit insert.
                    AddEmployeeLeaveSummary(newobjemployeeReader["CategoryId"].ToString(), newobjemployeeReader["EmployeeId"].ToString(), newobjemployeeReader["Gender"].ToString(), newobjemployeeReader["DOJ"].ToString(), newobjemployeeReader["DOC"].ToString());

                    // Insert the data into the EmployeesAudit table
                    string newempaudittablestring = "Insert into EmployeesAudit(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,LastUpdatedOn,EffectiveFrom) Values('',"
                    + 1 + "," + 1 + "," + 1 + ",'Working','',#" + "1900-01-01" + "#,'','','" + objHashtable["UserId"].ToString() + "',#" + "3000-01-01" + "#,#" + "1900-01-01" + "#,'Male','','','','" + objHashtable["UserId"].ToString() + "','','" + string.Empty + "',#" + "1900-01-01" + "#,'','" + objHashtable["UserId"].ToString() + "','Permanent','',0,0,-1,'','','Single Shift in a Day','1','" + EmpcodeId + "','" + empPrefixNum + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#)";
                    // The audit copy repeats the placeholder values, with LastUpdatedOn set to now
                    // and EffectiveFrom 1900-01-01. This overload does not write EmployeeId into
                    // it, unlike the bool overload below.
                    eTime_ExecuteNonQuery(newempaudittablestring);
                    newobjemployeeReader.Close();
                    newobjemployeeReader.Dispose();
                }

                #endregion

                #region Common Code
                try
                {
                    // SQL Server tables get the dbo. prefix. The catch below depends on it: it
                    // recognises a missing SQL Server table by the text Invalid object name
                    // 'dbo.DeviceLogs_ in the error message.
                    if (DatabaseType == "SQL Server")
                    {
                        strMonthWiseTableName = "dbo." + "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }
                    else
                    {
                        strMonthWiseTableName = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }

                    // Duplicates are judged on the pair UserId and LogDate, the same pair the
                    // create statements below put a unique index on. LogDate is pasted as the
                    // caller's text, so it must match the stored time exactly, seconds included.
                    condition = "Select count(*) from " + strMonthWiseTableName + " where UserId='" + objHashtable["UserId"].ToString() + "' and LogDate=#" + objHashtable["LogDate"].ToString() + "#";
                    // The count query goes through FilterCommand before running; the inserts below
                    // do not.
                    string strSQL = FilterCommand(condition);
                    int intCount = 0;
                    intCount = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                    // LastPing is stamped on every call that gets this far, whether or not the log
                    // is new. If the count query threw, this line is skipped.
                    eTime_ExecuteNonQuery("Update Devices set LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where DeviceId=" + objHashtable["DeviceId"].ToString());

                    if (intCount == 0)
                    {
                        AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                        // For a new log, the attendance entry for this code and date is flagged
                        // first, with 1 as the last argument; only then is the log inserted.
                        objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);

                        condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                        eTime_ExecuteNonQuery(condition);
                    }
                    // The watermark becomes this log's time, even for a duplicate and even when it
                    // is older than the stored value. Fed logs of 08:00, 12:00 and 09:00 in that
                    // order, the device ends at 09:00.
                    eTime_ExecuteNonQuery("Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString());
                }
                catch (Exception ex)
                {
                    // SQL Server path for a missing month table. It creates the table with an
                    // identity key, a covering index on UserId, LogDate and IsApproved, and a
                    // unique index on UserId and LogDate with IGNORE_DUP_KEY = ON; under that
                    // option SQL Server drops a duplicate row with a warning instead of failing
                    // the insert. The log is then inserted and the watermark moved. The attendance
                    // call of the normal path is not made here.
                    if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && DatabaseType == "SQL Server")
                    {
                        condition = "CREATE TABLE " + strMonthWiseTableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL,Lattitude varchar(50),Longitude varchar(50),NetworkLattitude varchar(50),NetworkLongitude varchar(50),NetworkLocation  varchar(500))";
                        eTime_ExecuteNonQuery(condition);

                        condition = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + strMonthWiseTableName.Replace("dbo.", "") + " ON " + strMonthWiseTableName + " (UserId ASC,LogDate ASC,IsApproved ASC) INCLUDE (AttDirection,DeviceId)";
                        eTime_ExecuteNonQuery(condition);
                        condition = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + strMonthWiseTableName.Replace("dbo.", "") + " ON " + strMonthWiseTableName + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                        eTime_ExecuteNonQuery(condition);

                        condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                        eTime_ExecuteNonQuery(condition);
                        eTime_ExecuteNonQuery("Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString());

                    }
                    else if (ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") && DatabaseType == "MS Access")
                    {
                        // MS Access path, recognised by its "cannot find the input table or query"
                        // message. The table gets an AUTOINCREMENT primary key and a unique index
                        // on UserId and LogDate, then the log is inserted and the watermark moved.
                        string tblTemp = strMonthWiseTableName;
                        condition = "CREATE TABLE " + tblTemp + " (DeviceLogId AUTOINCREMENT Not Null,AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,LogRecordLocation Text(200) NULL,ManagerRemarks Text(200) NULL,AttMarkAndroidIMEINo Text(50) NULL,Lattitude Text(50),Longitude Text(50),NetworkLattitude Text(50),NetworkLongitude Text(50),NetworkLocation  Text(200),Constraint " + tblTemp + "_PK Primary Key (DeviceLogId))";
                        eTime_ExecuteNonQuery(condition);
                        condition = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + tblTemp + " (UserId ASC, LogDate ASC)";
                        eTime_ExecuteNonQuery(condition);
                        condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                        eTime_ExecuteNonQuery(condition);
                        eTime_ExecuteNonQuery("Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString());
                    }
                    else if (ex.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
                    {
                        // Oracle path, recognised by "does not exist" in the lower-cased message.
                        // The DDL runs directly on the inherited objOleDbConnection, which is
                        // opened first if it is closed or broken.
                        if (objOleDbConnection.State == ConnectionState.Broken || objOleDbConnection.State == ConnectionState.Closed)
                        {
                            objOleDbConnection.Open();
                        }
                        // Upper-casing gives the table, trigger and index names the form Oracle
                        // stores unquoted identifiers in, e.g. DEVICELOGS_3_2024.
                        strMonthWiseTableName = strMonthWiseTableName.ToUpper();
                        condition = "CREATE TABLE " + strMonthWiseTableName + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,ATTENNDANCEMARKINGTYPE VARCHAR2(50) NULL,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NULL,ATTDIRECTION VARCHAR2(10) NULL,ALTERNATEATTDIRECTION VARCHAR2(20) NULL,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LOGRECORDLOCATION VARCHAR2(200) NULL,MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL,LATTITUDE VARCHAR2(50),LONGITUDE VARCHAR2(50),NETWORKLATTITUDE VARCHAR2(50),NETWORKLONGITUDE VARCHAR2(50),NETWORKLOCATION  VARCHAR2(500),CONSTRAINT " + strMonthWiseTableName + "_PK PRIMARY KEY(DEVICELOGID))";
                        System.Data.OleDb.OleDbCommand objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                        // The table has no identity column, so a BEFORE INSERT trigger fills
                        // DEVICELOGID with the current maximum plus one when the insert leaves it
                        // null; for an empty table that is NVL(NULL,0)+1, which is 1.
                        condition = "CREATE OR REPLACE TRIGGER  TGR_" + strMonthWiseTableName + "  BEFORE insert on " + strMonthWiseTableName + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + strMonthWiseTableName + ") INTO :new.DEVICELOGID FROM   dual; end;";
                        objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                        condition = "ALTER TRIGGER TGR_" + strMonthWiseTableName + " ENABLE";
                        objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                        // This branch ends after the unique index: this call does not insert the
                        // log that found the table missing and does not move the watermark.
                        condition = "create unique index UIDX_" + strMonthWiseTableName + " ON " + strMonthWiseTableName + "(USERID,LOGDATE)";
                        objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                    }
                    else
                    {
                        // Any other error is rethrown as a plain Exception that carries only the
                        // message, so the original type and stack trace are lost. The outer catch
                        // does the same again.
                        throw new Exception(ex.Message);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors from the employee step arrive here directly and leave carrying only their
                // message.
                throw new Exception(ex.Message);
            }

        }
        #endregion

        #region AddDeviceLogs
        /// <summary>
        /// Second overload of the punch writer. It differs from the one above in four ways: the
        /// placeholder employee is created only when IsCreateEmployee is true, its audit row
        /// carries the new EmployeeId, LastPing is not touched, and LastLogDownloadDate moves only
        /// when a new log is inserted. A call with one argument or a bool second argument resolves
        /// to this overload; an int second argument resolves to the one above.
        /// </summary>
        public void AddDeviceLogs(Hashtable objHashtable, bool IsCreateEmployee=true)
        {

            try
            {
                #region code for if employee id exist or not

                string condition = string.Empty;
                string strMonthWiseTableName = "";
                string employeesql = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["UserId"] + "' and RecordStatus=1";
                int strcount = 0;
                strcount = Convert.ToInt16(eTime_ExecuteScalar(employeesql));
                // With IsCreateEmployee false, an unknown code gets no employee, but the log is
                // still stored under that code.
                if (strcount == 0 && IsCreateEmployee== true)
                {
                    string EmpcodeId = string.Empty;
                    string empPrefixNum = "0";
                    CommonFunction.BreakStringIntoStringandNumber(objHashtable["UserId"].ToString(), ref EmpcodeId, ref empPrefixNum);

                    string neweemployeeinserrtsql = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode) Values('',"
                    + 1 + "," + 1 + "," + 1 + ",'Working','',#" + "1900-01-01" + "#,'','','" + objHashtable["UserId"].ToString() + "',#" + "3000-01-01" + "#,#" + "1900-01-01" + "#,'Male','','','','" + objHashtable["UserId"].ToString() + "','','" + string.Empty + "',#" + "1900-01-01" + "#,'','" + objHashtable["UserId"].ToString() + "','Permanent','',0,0,-1,'','','Single Shift in a Day','1','" + EmpcodeId + "','" + empPrefixNum + "')";
                    eTime_ExecuteNonQuery(neweemployeeinserrtsql);

                    // Employee leave balance
                    string empLeavesql = "Select CategoryId,EmployeeId,Gender,DOJ,DOC from Employees where EmployeeCode='" + objHashtable["UserId"] + "'";

                    OleDbDataReader newobjemployeeReader = eTime_ExecuteReader(empLeavesql);
                    newobjemployeeReader.Read();
                    AddEmployeeLeaveSummary(newobjemployeeReader["CategoryId"].ToString(), newobjemployeeReader["EmployeeId"].ToString(), newobjemployeeReader["Gender"].ToString(), newobjemployeeReader["DOJ"].ToString(), newobjemployeeReader["DOC"].ToString());

                    // Insert the data into the EmployeesAudit table
                    string newempaudittablestring = "Insert into EmployeesAudit(EmployeeId,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,LastUpdatedOn,EffectiveFrom) Values(" + newobjemployeeReader["EmployeeId"].ToString() + ",'',"
                    + 1 + "," + 1 + "," + 1 + ",'Working','',#" + "1900-01-01" + "#,'','','" + objHashtable["UserId"].ToString() + "',#" + "3000-01-01" + "#,#" + "1900-01-01" + "#,'Male','','','','" + objHashtable["UserId"].ToString() + "','','" + string.Empty + "',#" + "1900-01-01" + "#,'','" + objHashtable["UserId"].ToString() + "','Permanent','',0,0,-1,'','','Single Shift in a Day','1','" + EmpcodeId + "','" + empPrefixNum + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#)";
                    // EmployeeId is read from the still-open reader, so the audit row links to the
                    // employee just created.
                    eTime_ExecuteNonQuery(newempaudittablestring);
                    newobjemployeeReader.Close();
                    newobjemployeeReader.Dispose();
                }

                #endregion

                #region Common Code
                try
                {
                    if (DatabaseType == "SQL Server")
                    {
                        strMonthWiseTableName = "dbo." + "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }
                    else
                    {
                        strMonthWiseTableName = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }

                    condition = "Select count(*) from " + strMonthWiseTableName + " where UserId='" + objHashtable["UserId"].ToString() + "' and LogDate=#" + objHashtable["LogDate"].ToString() + "#";
                    string strSQL = FilterCommand(condition);
                    int intCount = 0;
                    intCount = Convert.ToInt16(eTime_ExecuteScalar(strSQL));

                    // Unlike the int overload, the download watermark moves only when the log is
                    // new, so duplicates leave it where it was.
                    if (intCount == 0)
                    {
                        AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                        objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);

                        condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                        eTime_ExecuteNonQuery(condition);
                        eTime_ExecuteNonQuery("Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString());
                   
                    }

                }
                catch (Exception ex)
                {
                    // The missing-table branches repeat those of the int overload. That includes
                    // the Oracle branch, which creates the table without storing this log.
                    if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && DatabaseType == "SQL Server")
                    {
                        condition = "CREATE TABLE " + strMonthWiseTableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL,Lattitude varchar(50),Longitude varchar(50),NetworkLattitude varchar(50),NetworkLongitude varchar(50),NetworkLocation  varchar(500))";
                        eTime_ExecuteNonQuery(condition);
                        condition = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + strMonthWiseTableName.Replace("dbo.", "") + " ON " + strMonthWiseTableName + " (UserId ASC,LogDate ASC,IsApproved ASC) INCLUDE (AttDirection,DeviceId)";
                        eTime_ExecuteNonQuery(condition);
                        condition = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + strMonthWiseTableName.Replace("dbo.", "") + " ON " + strMonthWiseTableName + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                        eTime_ExecuteNonQuery(condition);

                        condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                        eTime_ExecuteNonQuery(condition);
                        eTime_ExecuteNonQuery("Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString());

                    }
                    else if (ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") && DatabaseType == "MS Access")
                    {
                        string tblTemp = strMonthWiseTableName;
                        condition = "CREATE TABLE " + tblTemp + " (DeviceLogId AUTOINCREMENT Not Null,AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,LogRecordLocation Text(200) NULL,ManagerRemarks Text(200) NULL,AttMarkAndroidIMEINo Text(50) NULL,Lattitude Text(50),Longitude Text(50),NetworkLattitude Text(50),NetworkLongitude Text(50),NetworkLocation  Text(200),Constraint " + tblTemp + "_PK Primary Key (DeviceLogId))";
                        eTime_ExecuteNonQuery(condition);
                        condition = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + tblTemp + " (UserId ASC, LogDate ASC)";
                        eTime_ExecuteNonQuery(condition);
                        condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                        eTime_ExecuteNonQuery(condition);
                        eTime_ExecuteNonQuery("Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString());
                    }
                    else if (ex.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
                    {
                        if (objOleDbConnection.State == ConnectionState.Broken || objOleDbConnection.State == ConnectionState.Closed)
                        {
                            objOleDbConnection.Open();
                        }
                        strMonthWiseTableName = strMonthWiseTableName.ToUpper();
                        condition = "CREATE TABLE " + strMonthWiseTableName + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,ATTENNDANCEMARKINGTYPE VARCHAR2(50) Null,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NULL,ATTDIRECTION VARCHAR2(10) NULL,ALTERNATEATTDIRECTION VARCHAR2(20) NULL,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LOGRECORDLOCATION VARCHAR2(200) NULL,MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL,LATTITUDE VARCHAR2(50),LONGITUDE VARCHAR2(50),NETWORKLATTITUDE VARCHAR2(50),NETWORKLONGITUDE VARCHAR2(50),NETWORKLOCATION  VARCHAR2(500),CONSTRAINT " + strMonthWiseTableName + "_PK PRIMARY KEY(DEVICELOGID))";
                        System.Data.OleDb.OleDbCommand objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                        condition = "CREATE OR REPLACE TRIGGER  TGR_" + strMonthWiseTableName + "  BEFORE insert on " + strMonthWiseTableName + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + strMonthWiseTableName + ") INTO :new.DEVICELOGID FROM   dual; end;";
                        objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                        condition = "ALTER TRIGGER TGR_" + strMonthWiseTableName + " ENABLE";
                        objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                        condition = "create unique index UIDX_" + strMonthWiseTableName + " ON " + strMonthWiseTableName + "(USERID,LOGDATE)";
                        objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                    }
                    else
                    {
                        throw new Exception(ex.Message);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any error whose message mentions IsProrated, wherever it arose in the steps
                // above, adds an IsProrated Number column to LeaveTypes. The call then ends
                // without storing the log, so the log is stored only if the call is repeated.
                if (ex.Message.Contains("IsProrated"))
                {
                    string strsql = "ALTER TABLE LeaveTypes ADD IsProrated Number";
                    eTime_ExecuteNonQuery(strsql);
                }
                else
                {
                    throw new Exception(ex.Message);
                }
            }

        }
        #endregion


        #region AddDeviceLogsManualEantry
        /// <summary>
        /// Stores a punch entered by hand and creates no employee. On the normal path it refuses
        /// with a message when attendance is locked for the log's date. It returns an empty string
        /// after storing the log or when the log already exists. The month-table creation branches
        /// match AddDeviceLogs and do not check the lock.
        /// </summary>
        public string AddDeviceLogsManualEantry(Hashtable objHashtable)
        {

            try
            {
                #region code for if employee id exist or not

                string condition = string.Empty;
                string strMonthWiseTableName = "";
                string employeesql = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["UserId"] + "' and RecordStatus=1";
                int strcount = 0;

                #endregion

                #region Common Code
                try
                {
                    if (DatabaseType == "SQL Server")
                    {
                        strMonthWiseTableName = "dbo." + "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }
                    else
                    {
                        strMonthWiseTableName = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }

                    condition = "Select count(*) from " + strMonthWiseTableName + " where UserId='" + objHashtable["UserId"].ToString() + "' and LogDate=#" + objHashtable["LogDate"].ToString() + "#";
                    string strSQL = FilterCommand(condition);
                    int intCount = 0;
                    intCount = Convert.ToInt16(eTime_ExecuteScalar(strSQL));

                    if (intCount == 0)
                    {
                        AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                        // The attendance entry is flagged before the lock check, so the flag is
                        // set even for a date whose log is then refused.
                        objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);
                        AttMonthManagement objAttmanagement = new AttMonthManagement();
                        // The same date is passed as both ends of the range, so only the log's own
                        // day is checked for a lock.
                        bool Attndancelock = objAttmanagement.IsAttendanceLocked(objHashtable["LogDate"].ToString(), objHashtable["LogDate"].ToString());
                        if (Attndancelock == true)
                            return "Attendance has been locked for the given date range.";

                        condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                        eTime_ExecuteNonQuery(condition);
                        eTime_ExecuteNonQuery("Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && DatabaseType == "SQL Server")
                    {
                        condition = "CREATE TABLE " + strMonthWiseTableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL,Lattitude varchar(50),Longitude varchar(50),NetworkLattitude varchar(50),NetworkLongitude varchar(50),NetworkLocation  varchar(500))";
                        eTime_ExecuteNonQuery(condition);
                        condition = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + strMonthWiseTableName.Replace("dbo.", "") + " ON " + strMonthWiseTableName + " (UserId ASC,LogDate ASC,IsApproved ASC) INCLUDE (AttDirection,DeviceId)";
                        eTime_ExecuteNonQuery(condition);
                        condition = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + strMonthWiseTableName.Replace("dbo.", "") + " ON " + strMonthWiseTableName + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                        eTime_ExecuteNonQuery(condition);

                        condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                        eTime_ExecuteNonQuery(condition);
                        eTime_ExecuteNonQuery("Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString());

                    }
                    else if (ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") && DatabaseType == "MS Access")
                    {
                        string tblTemp = strMonthWiseTableName;
                        condition = "CREATE TABLE " + tblTemp + " (DeviceLogId AUTOINCREMENT Not Null,AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,LogRecordLocation Text(200) NULL,ManagerRemarks Text(200) NULL,AttMarkAndroidIMEINo Text(50) NULL,Lattitude Text(50),Longitude Text(50),NetworkLattitude Text(50),NetworkLongitude Text(50),NetworkLocation  Text(200),Constraint " + tblTemp + "_PK Primary Key (DeviceLogId))";
                        eTime_ExecuteNonQuery(condition);
                        condition = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + tblTemp + " (UserId ASC, LogDate ASC)";
                        eTime_ExecuteNonQuery(condition);
                        condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                        eTime_ExecuteNonQuery(condition);
                        eTime_ExecuteNonQuery("Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString());
                    }
                    else if (ex.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
                    {
                        if (objOleDbConnection.State == ConnectionState.Broken || objOleDbConnection.State == ConnectionState.Closed)
                        {
                            objOleDbConnection.Open();
                        }
                        strMonthWiseTableName = strMonthWiseTableName.ToUpper();
                        condition = "CREATE TABLE " + strMonthWiseTableName + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,ATTENNDANCEMARKINGTYPE VARCHAR2(50) Null,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NULL,ATTDIRECTION VARCHAR2(10) NULL,ALTERNATEATTDIRECTION VARCHAR2(20) NULL,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LOGRECORDLOCATION VARCHAR2(200) NULL,MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL,LATTITUDE VARCHAR2(50),LONGITUDE VARCHAR2(50),NETWORKLATTITUDE VARCHAR2(50),NETWORKLONGITUDE VARCHAR2(50),NETWORKLOCATION  VARCHAR2(500),CONSTRAINT " + strMonthWiseTableName + "_PK PRIMARY KEY(DEVICELOGID))";
                        System.Data.OleDb.OleDbCommand objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                        condition = "CREATE OR REPLACE TRIGGER  TGR_" + strMonthWiseTableName + "  BEFORE insert on " + strMonthWiseTableName + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + strMonthWiseTableName + ") INTO :new.DEVICELOGID FROM   dual; end;";
                        objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                        condition = "ALTER TRIGGER TGR_" + strMonthWiseTableName + " ENABLE";
                        objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                        condition = "create unique index UIDX_" + strMonthWiseTableName + " ON " + strMonthWiseTableName + "(USERID,LOGDATE)";
                        objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                        objCmd.ExecuteNonQuery();
                    }
                    else
                    {
                        throw new Exception(ex.Message);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
                
            }
            // Reached after a stored log, a duplicate, or a missing-table branch; an empty string
            // means nothing was refused.
            return "";

        }
        #endregion

        #region AddESSDeviceLogs
        /// <summary>
        /// Stores a punch submitted through self-service. It creates no employee and touches
        /// neither LastPing nor LastLogDownloadDate of the device.
        /// </summary>
        public void AddESSDeviceLogs(Hashtable objHashtable)
        {
            string condition = string.Empty;
            int intCount = 0;
            string strMonthWiseTableName = "";
            string strSQL;
            try
            {
                if (DatabaseType == "SQL Server")
                {
                    strMonthWiseTableName = "dbo." + "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                }
                else
                {
                    strMonthWiseTableName = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                }

                // As in AddDeviceLogs, duplicates are judged on UserId and the exact LogDate text.
                condition = "Select count(*) from " + strMonthWiseTableName + " where UserId='" + objHashtable["UserId"].ToString() + "' and LogDate=#" + objHashtable["LogDate"].ToString() + "#";
                strSQL = FilterCommand(condition);
             
                intCount = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                
                if (intCount == 0)
                {
                  
                    AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                    // Attendance is flagged only for a log not already in the month table.
                    objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);
                    condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                    eTime_ExecuteNonQuery(condition);
                }
            }
            catch (Exception ex)
            {
                // Only the SQL Server and Oracle missing-table cases are handled. There is no
                // final else, so any other error, a missing MS Access table included, ends the
                // call without storing the log and without an exception.
                if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && DatabaseType == "SQL Server")
                {
                    condition = "CREATE TABLE " + strMonthWiseTableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL,Lattitude varchar(50),Longitude varchar(50),NetworkLattitude varchar(50),NetworkLongitude varchar(50),NetworkLocation  varchar(500))";
                    eTime_ExecuteNonQuery(condition);
                    condition = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + strMonthWiseTableName.Replace("dbo.", "") + " ON " + strMonthWiseTableName + " (UserId ASC,LogDate ASC,IsApproved ASC) INCLUDE (AttDirection,DeviceId)";
                    eTime_ExecuteNonQuery(condition);
                    condition = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + strMonthWiseTableName.Replace("dbo.", "") + " ON " + strMonthWiseTableName + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                    eTime_ExecuteNonQuery(condition);

                    condition = generateInsertCommand(strMonthWiseTableName, objHashtable);
                    eTime_ExecuteNonQuery(condition);

                }               
                else if (ex.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
                {
                    if (objOleDbConnection.State == ConnectionState.Broken || objOleDbConnection.State == ConnectionState.Closed)
                    {
                        objOleDbConnection.Open();
                    }
                    strMonthWiseTableName = strMonthWiseTableName.ToUpper();
                    // This Oracle DDL makes DIRECTION, ATTDIRECTION and ALTERNATEATTDIRECTION NOT
                    // NULL, where the AddDeviceLogs version allows null in them. As there, this
                    // branch does not insert the log.
                    condition = "CREATE TABLE " + strMonthWiseTableName + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,ATTENNDANCEMARKINGTYPE VARCHAR2(50) NULL,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE,ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LOGRECORDLOCATION VARCHAR2(200) NULL,MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL,LATTITUDE VARCHAR2(50),LONGITUDE VARCHAR2(50),NETWORKLATTITUDE VARCHAR2(50),NETWORKLONGITUDE VARCHAR2(50),NETWORKLOCATION  VARCHAR2(500),CONSTRAINT " + strMonthWiseTableName + "_PK PRIMARY KEY(DEVICELOGID))";
                    System.Data.OleDb.OleDbCommand objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                    objCmd.ExecuteNonQuery();
                    condition = "CREATE OR REPLACE TRIGGER  TGR_" + strMonthWiseTableName + "  BEFORE insert on " + strMonthWiseTableName + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + strMonthWiseTableName + ") INTO :new.DEVICELOGID FROM   dual; end;";
                    objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                    objCmd.ExecuteNonQuery();
                    condition = "ALTER TRIGGER TGR_" + strMonthWiseTableName + " ENABLE";
                    objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                    objCmd.ExecuteNonQuery();
                    condition = "create unique index UIDX_" + strMonthWiseTableName + " ON " + strMonthWiseTableName + "(USERID,LOGDATE)";
                    objCmd = new System.Data.OleDb.OleDbCommand(condition, objOleDbConnection);
                    objCmd.ExecuteNonQuery();
                }
            }
        }
        #endregion

        #region UpdateESSDeviceLogs
        /// <summary>
        /// Sets IsApproved on one self-service log found by user code and exact time. The month
        /// table name carries no dbo. prefix and the table is not created if missing. IsApproved is
        /// appended unquoted, so it must be numeric text.
        /// </summary>
        public void UpdateESSDeviceLogs(string UserId, string LogDate, string IsApproved)
        {
            string condition = string.Empty;
            string strMonthWiseTableName = "DeviceLogs_" + Convert.ToDateTime(LogDate).Month + "_" + Convert.ToDateTime(LogDate).Year;
            condition = "Update " + strMonthWiseTableName + " set IsApproved=" + IsApproved + " where UserId='" + UserId + "' and LogDate=#" + LogDate + "#";
            eTime_ExecuteNonQuery(condition);
        }
        #endregion

        #region Update Device Logs
        /// <summary>
        /// Updates rows of the plain DeviceLogs table chosen by FilterExpression; the month tables
        /// are not touched.
        /// </summary>
        public String UpdateDeviceLogs(Hashtable objHashtable, string FilterExpression)
        {
            string strSQL = generateUpdateCommand("DeviceLogs", objHashtable, FilterExpression);
            eTime_ExecuteNonQuery(strSQL);
            return "Device Logs Updated Successfully.";
        }
        #endregion

       
        /// <summary>
        /// Moves one punch to a new time. It deletes the punch from the month table of the old
        /// time, then inserts objHashtable into the month table of the new time, which may be a
        /// different month. The success text is returned whatever happens in the catch.
        /// </summary>
        public string UpdateDeviceLogs(Hashtable objHashtable, string EmployeeCodeInDevice, string NewLogDateTime, string OldLogDateTime)
        {
            string condition = "";
            string strSQL = "";
            try
            {
                // Delete the Attendance Log from old collection
                if (DatabaseType == "SQL Server")
                    condition = "dbo." + "DeviceLogs_" + Convert.ToDateTime(OldLogDateTime).Month.ToString() + "_" + Convert.ToDateTime(OldLogDateTime).Year.ToString();
                else
                    condition = "DeviceLogs_" + Convert.ToDateTime(OldLogDateTime).Month.ToString() + "_" + Convert.ToDateTime(OldLogDateTime).Year.ToString();
                // The old time is re-formatted as yyyy-MM-dd HH:mm:ss, so the caller may pass it
                // in any form Convert.ToDateTime parses in the current culture.
                strSQL = "Delete from " + condition + " where UserId='" + EmployeeCodeInDevice + "' and LogDate=#" + Convert.ToDateTime(OldLogDateTime).ToString("yyyy-MM-dd HH:mm:ss") + "#";
                eTime_ExecuteNonQuery(strSQL);

                // Insert the Attendance Log into the new collection
                condition = (DatabaseType == "SQL Server" ? "dbo." : "") + "DeviceLogs_" + Convert.ToDateTime(NewLogDateTime).Month.ToString() + "_" + Convert.ToDateTime(NewLogDateTime).Year.ToString();
                // condition now names the new month's table; if the insert fails, the catch works
                // on this table.
                strSQL = generateInsertCommand(condition, objHashtable);
                eTime_ExecuteNonQuery(strSQL);
            }
            catch (Exception ex)
            {
                // condition holds the table of whichever statement failed: the old month's if the
                // delete threw, the new month's if the insert threw. The branches create that
                // table and insert the new log into it. Tables created here lack the
                // LogRecordLocation, ManagerRemarks and AttMarkAndroidIMEINo columns that the
                // other create statements add.
                if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && DatabaseType == "SQL Server")
                {
                    strSQL = "CREATE TABLE " + condition + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,Lattitude varchar(50),Longitude varchar(50),NetworkLattitude varchar(50),NetworkLongitude varchar(50),NetworkLocation  varchar(500))";
                    eTime_ExecuteNonQuery(strSQL);
                    strSQL = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + condition.Replace("dbo.", "") + " ON " + condition + " (UserId ASC,LogDate ASC,IsApproved ASC) INCLUDE (AttDirection,DeviceId)";
                    eTime_ExecuteNonQuery(strSQL);
                    strSQL = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + condition.Replace("dbo.", "") + " ON " + condition + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                    eTime_ExecuteNonQuery(strSQL);

                    strSQL = generateInsertCommand(condition, objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                }                
                else if (ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") && DatabaseType == "MS Access")
                {
                    strSQL = "CREATE TABLE " + condition + " (DeviceLogId AUTOINCREMENT Not Null,AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Lattitude Text(50),Longitude Text(50),NetworkLattitude Text(50),NetworkLongitude Text(50),NetworkLocation  Text(200),Constraint " + condition + "_PK Primary Key (DeviceLogId))";
                    eTime_ExecuteNonQuery(strSQL);
                    strSQL = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + condition + " (UserId ASC, LogDate ASC)";
                    eTime_ExecuteNonQuery(strSQL);
                    
                    strSQL = generateInsertCommand(condition, objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                }
                else if (ex.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
                {
                    // The Oracle branch creates the table, trigger and index but inserts nothing.
                    // Other errors are swallowed. In both cases the success text is still
                    // returned.
                    if (objOleDbConnection.State == ConnectionState.Broken || objOleDbConnection.State == ConnectionState.Closed)
                    {
                        objOleDbConnection.Open();
                    }
                    condition = condition.ToUpper();
                    strSQL = "CREATE TABLE " + condition + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,ATTENNDANCEMARKINGTYPE VARCHAR2(50) NULL,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE,ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LATTITUDE VARCHAR2(50),LONGITUDE VARCHAR2(50),NETWORKLATTITUDE VARCHAR2(50),NETWORKLONGITUDE VARCHAR2(50),NETWORKLOCATION  VARCHAR2(500),CONSTRAINT " + condition + "_PK PRIMARY KEY(DEVICELOGID))";
                    System.Data.OleDb.OleDbCommand objCmd = new System.Data.OleDb.OleDbCommand(strSQL, objOleDbConnection);
                    objCmd.ExecuteNonQuery();
                    strSQL = "CREATE OR REPLACE TRIGGER  TGR_" + condition + "  BEFORE insert on " + condition + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + condition + ") INTO :new.DEVICELOGID FROM   dual; end;";
                    objCmd = new System.Data.OleDb.OleDbCommand(strSQL, objOleDbConnection);
                    objCmd.ExecuteNonQuery();
                    strSQL = "ALTER TRIGGER TGR_" + condition + " ENABLE";
                    objCmd = new System.Data.OleDb.OleDbCommand(strSQL, objOleDbConnection);
                    objCmd.ExecuteNonQuery();
                    strSQL = "create unique index UIDX_" + condition + " ON " + condition + "(USERID,LOGDATE)";
                    objCmd = new System.Data.OleDb.OleDbCommand(strSQL, objOleDbConnection);
                    objCmd.ExecuteNonQuery();
                }
            }
            return "Device Logs Updated Successfully.";
        }

        #region UpdateDeviceLogSMSFlag
        /// <summary>
        /// Sets SMSFlag on a punch in the plain DeviceLogs table, then in its month table. An error
        /// in the first update propagates; an error in the month update, such as a missing table,
        /// is swallowed.
        /// </summary>
        public void UpdateDeviceLogSMSFlag(string EmployeeCodeInDevice, string LogDateTime, string SMSFlag)
        {
            // Normalising to yyyy-MM-dd HH:mm:ss first lets both updates match the stored time in
            // one form, whatever form Convert.ToDateTime accepted in the current culture.
            LogDateTime = Convert.ToDateTime(LogDateTime).ToString("yyyy-MM-dd HH:mm:ss");
            string strSQL = "Update DeviceLogs set SMSFlag=" + SMSFlag + " where UserId='" + EmployeeCodeInDevice + "' and LogDate=#" + LogDateTime + "#";
            eTime_ExecuteNonQuery(strSQL);
            try
            {
                // The month table name has no dbo. prefix, whatever the database type.
                string strMonthWiseTableName = "DeviceLogs_" + Convert.ToDateTime(LogDateTime).Month.ToString() + "_" + Convert.ToDateTime(LogDateTime).Year.ToString();
                strSQL = "Update " + strMonthWiseTableName + " set SMSFlag=" + SMSFlag + " where UserId='" + EmployeeCodeInDevice + "' and LogDate=#" + Convert.ToDateTime(LogDateTime).ToString("yyyy-MM-dd HH:mm:ss") + "#";
                eTime_ExecuteNonQuery(strSQL);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region UpdateAttendanceLogSMSFlag
        /// <summary>
        /// Sets SMSFlag on an attendance log by id in AttendanceLogs. When a date is given, it also
        /// sets it in that month's AttendanceLogs_month_year table.
        /// </summary>
        public void UpdateAttendanceLogSMSFlag(string AttendanceLogId, string SMSFlag, string AttendanceDate = "")
        {
            string strSQL = "Update AttendanceLogs set SMSFlag=" + SMSFlag + " where AttendanceLogId=" + AttendanceLogId;
            eTime_ExecuteNonQuery(strSQL);
            // The row may sit in its month's table, as the attendance calculation keeps it.
            if (AttendanceDate != "")
            {
                try
                {
                    // OleDb binds ? placeholders by position and ignores parameter names, so the
                    // two AddWithValue calls must stay in placeholder order: SMSFlag first, then
                    // AttendanceLogId. Both values are bound as strings.
                    strSQL = "Update AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month + "_" + Convert.ToDateTime(AttendanceDate).Year + " set SMSFlag=? where AttendanceLogId=?";
                    // The command uses the inherited objOleDbConnection directly. If that
                    // connection is not open, ExecuteNonQuery throws and the empty catch swallows
                    // it, just as it does a missing month table.
                    System.Data.OleDb.OleDbCommand objCmd = new System.Data.OleDb.OleDbCommand(FilterCommand(strSQL), objOleDbConnection);
                    objCmd.Parameters.AddWithValue("@SMSFlag", SMSFlag);
                    objCmd.Parameters.AddWithValue("@AttendanceLogId", AttendanceLogId);
                    objCmd.ExecuteNonQuery();
                    objCmd.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region InsertEmployeeNoPunchSMSDetails
        /// <summary>
        /// Keeps one no-punch SMS row per employee and date by deleting any existing row before
        /// inserting. The delete matches the date between # delimiters, while the insert writes it
        /// as quoted text.
        /// </summary>
        public void InsertEmployeeNoPunchSMSDetails(string EmployeeId, string LogDate, string SMSFlag)
        {
            string strSQL = "Delete From EmployeeNoPunchSMSDetails where EmployeeId=" + EmployeeId + " and LogDate =#" + LogDate + "#";
            eTime_ExecuteNonQuery(strSQL);
            strSQL = "insert into EmployeeNoPunchSMSDetails(EmployeeId,LogDate,SMSFlag) values(" + EmployeeId + ",'" + LogDate + "'," + SMSFlag + ")";
            eTime_ExecuteNonQuery(strSQL);
        }
        #endregion

        #region UpdateLogDirectionByChangingDeviceDirectionforMonthWiseTable
        // Updates the log direction of a device in the month-wise tables
        public void UpdateLogDirectionByChangingDeviceDirectionforMonthWiseTable(string DeviceId, string DeviceDirection)
        { 
            // Another attendance refresh. When reached from AddorEditDevice it is the third in one
            // save, after the ones there and in UpdateLogDirectionByChangingDeviceDirection.
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string strSQL = string.Empty;
            // The window runs from ten months back to two months ahead, thirteen tables in all.
            // Example: on 15 March 2024 it covers DeviceLogs_5_2023 through DeviceLogs_5_2024;
            // months outside it keep their old directions.
            DateTime FromDate = DateTime.Now.AddMonths(-10);
            DateTime ToDate = DateTime.Now.AddMonths(2);
            string strMonthWiseTableName="";            
            for (; FromDate <= ToDate; FromDate = FromDate.AddMonths(1))
            { 
             strMonthWiseTableName = "DeviceLogs_" + FromDate.Month + "_" + FromDate.Year;
             // A missing month table throws and the empty catch skips it, so the loop continues
             // with the next month.
             try
             {
                 // Matching is exact. In Device sets in and Out Device sets out. The alternate
                 // setting (text with one backslash, Alternate In\Out Device) empties
                 // AttDirection, and the system setting copies each row's Direction. Any other
                 // text leaves the rows as they are.
                 if (DeviceDirection.Equals("In Device"))
                 {
                     strSQL = "Update " + strMonthWiseTableName + " set AttDirection='in'  where DeviceId=" + DeviceId;
                     eTime_ExecuteNonQuery(strSQL);
                 }
                 else if (DeviceDirection.Equals("Out Device"))
                 {
                     strSQL = "Update " + strMonthWiseTableName + " set AttDirection='out'  where DeviceId=" + DeviceId;
                     eTime_ExecuteNonQuery(strSQL);
                 }
                 else if (DeviceDirection.Equals("Alternate In\\Out Device"))
                 {
                     strSQL = "Update " + strMonthWiseTableName + " set AttDirection=''  where DeviceId=" + DeviceId;
                     eTime_ExecuteNonQuery(strSQL);
                 }
                 else if (DeviceDirection.Equals("System Direction(In\\Out Device)"))
                 {
                     strSQL = "Update " + strMonthWiseTableName + " set AttDirection=Direction  where DeviceId=" + DeviceId;
                     eTime_ExecuteNonQuery(strSQL);
                 }
             }
             catch (Exception ex)
             {
             }
            }
        }
        #endregion


        #region UpdateLogDirectionByChangingDeviceDirection
        /// <summary>
        /// Same mapping as the month-table version, applied once to the plain DeviceLogs table.
        /// Errors here are not caught.
        /// </summary>
        public void UpdateLogDirectionByChangingDeviceDirection(string DeviceId, string DeviceDirection)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string strSQL = string.Empty;
            if (DeviceDirection.Equals("In Device"))
            {
                strSQL = "Update DeviceLogs set AttDirection='in'  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(strSQL);
            }
            else if (DeviceDirection.Equals("Out Device"))
            {
                strSQL = "Update DeviceLogs set AttDirection='out'  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(strSQL);

            }
            else if (DeviceDirection.Equals("Alternate In\\Out Device"))
            {
                strSQL = "Update DeviceLogs set AttDirection=''  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(strSQL);
            }
            else if (DeviceDirection.Equals("System Direction(In\\Out Device)"))
            {
                strSQL = "Update DeviceLogs set AttDirection=Direction  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(strSQL);
            }
        }
        #endregion
        /// <summary>
        /// Push-device variant on the plain DeviceLogs table. For the alternate setting it copies
        /// AlternateAttDirection, the in/out pattern SetAlternateAttDirection computes, instead of
        /// clearing AttDirection. It has no system-direction case.
        /// </summary>
        public void UpdatePushLogDirectionByChangingDeviceDirection(string DeviceId, string DeviceDirection)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string strSQL = string.Empty;
            if (DeviceDirection.Equals("In Device"))
            {
                strSQL = "Update DeviceLogs set AttDirection='in'  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(strSQL);
            }
            else if (DeviceDirection.Equals("Out Device"))
            {
                strSQL = "Update DeviceLogs set AttDirection='out'  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(strSQL);

            }
            if (DeviceDirection.Equals("Alternate In\\Out Device"))
            {
                strSQL = "Update DeviceLogs set AttDirection=AlternateAttDirection  where DeviceId=" + DeviceId;
                eTime_ExecuteNonQuery(strSQL);
            }
        }
        #region SetAlternateAttDirection
        /// <summary>
        /// Numbers each user's punches per day on one device and marks them alternately. The 1st,
        /// 3rd, 5th and so on become in and the 2nd, 4th and so on become out in
        /// AlternateAttDirection, and also in AttDirection when the device is set to alternate.
        /// Example: punches at 09:00, 13:00, 14:00 and 18:00 become in, out, in, out; a day with
        /// three punches ends on in. Only the plain DeviceLogs table is read and updated.
        /// </summary>
        public void SetAlternateAttDirection(string DeviceId, string DeviceDirection, DateTime FromLogDate, DateTime ToLogDate)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string strSQL = string.Empty;
            List<string> EmployeeCodelist = new List<string>();
            DataTable objDataTable = new DataTable();
            // The window covers whole days, from FromLogDate 00:00 to ToLogDate 23:59, so a punch
            // after 23:59:00 on the last day is left out. ORDER BY LogDate gives the rows the time
            // order the numbering below relies on.
            strSQL = "Select * from DeviceLogs where DeviceId=" + DeviceId + " and LogDate between #" + FromLogDate.ToString("yyyy-MM-dd") + " 00:00 # and #" + ToLogDate.ToString("yyyy-MM-dd") + " 23:59# order by LogDate";
            objDataTable = new DataTable();
            eTime_FillDataTable(strSQL, "", objDataTable);
            DataTable distinctCodeValues = new DataTable();
            try
            {
                // If the rows have no UserId column, ToTable throws ArgumentException and the
                // distinct list is built from EmployeeCode instead.
                distinctCodeValues = objDataTable.DefaultView.ToTable(true, "UserId");
            }
            catch (Exception ex)
            {
                distinctCodeValues = objDataTable.DefaultView.ToTable(true, "EmployeeCode");
            }
            string InOddNumberedRow = "";
            string OutEvenNumberedRow = "";
            // FromLogDate itself is advanced one day per pass as the day counter. The outer loop
            // is days and the inner loop users, so numbering restarts at 1 for each user on each
            // day.
            for (; FromLogDate <= ToLogDate; FromLogDate = FromLogDate.AddDays(1))
            {
                foreach (DataRow dtdistcodevalues in distinctCodeValues.Rows)
                {
                    // The lower bound is a DateTime rendered by its current-culture ToString and
                    // the upper bound fixed yyyy-MM-dd 23:59 text; DataTable.Select parses both. A
                    // punch between 23:59:00 and midnight matches no day's filter.
                    DataRow[] foundRows;
                    try
                    {
                        // Don't remove Hard Coding                      
                        foundRows = objDataTable.Select("LogDate >= '" + Convert.ToDateTime(FromLogDate.ToString("yyyy-MM-dd") + " 00:00") + "' and LogDate <='" + FromLogDate.ToString("yyyy-MM-dd") + " 23:59' and UserId='" + dtdistcodevalues["UserId"] + "'");                        
                    }
                    catch (Exception ex)
                    {
                        // Don't remove Hard Coding
                        foundRows = objDataTable.Select("LogDate >= '" + Convert.ToDateTime(FromLogDate.ToString("yyyy-MM-dd") + " 00:00") + "' and LogDate <='" + FromLogDate.ToString("yyyy-MM-dd") + " 23:59' and EmployeeCode='" + dtdistcodevalues["EmployeeCode"] + "'");
                    }
                    // When the table has no primary key, Select returns rows in the order they
                    // were added, which is the LogDate order of the fill query, so i counts the
                    // day's punches in time order.
                    int i = 1;
                    foreach (DataRow row in foundRows)
                    {
                        // Even positions collect as out and odd ones as in. Ids build up as
                        // comma-terminated text, e.g. 11,14, giving one IN list per direction for
                        // all users and days.
                        if (i % 2 == 0)
                        {
                            OutEvenNumberedRow = OutEvenNumberedRow + row["DeviceLogId"].ToString() + ",";
                        }
                        else
                        {
                            InOddNumberedRow = InOddNumberedRow + row["DeviceLogId"].ToString() + ",";
                        }
                        i++;
                    }
                }
            }
            if (InOddNumberedRow != "")
            {
                // The final comma is cut off before the list goes into IN (...): 11,14, becomes
                // 11,14.
                InOddNumberedRow = InOddNumberedRow.Remove(InOddNumberedRow.LastIndexOf(","));
                strSQL = "Update DeviceLogs set AlternateAttDirection='in'  where DeviceLogId in (" + InOddNumberedRow + ")";
                eTime_ExecuteNonQuery(strSQL);
            }
            if (OutEvenNumberedRow != "")
            {
                OutEvenNumberedRow = OutEvenNumberedRow.Remove(OutEvenNumberedRow.LastIndexOf(","));
                strSQL = "Update DeviceLogs set AlternateAttDirection='out'  where DeviceLogId in (" + OutEvenNumberedRow + ")";
                eTime_ExecuteNonQuery(strSQL);
            }
            // Only a device set to alternate gets AttDirection overwritten as well. Other devices
            // keep their AttDirection and only gain the computed AlternateAttDirection.
            if (DeviceDirection.Equals("Alternate In\\Out Device"))
            {
                if (InOddNumberedRow != "")
                {
                    strSQL = "Update DeviceLogs set AttDirection='in'  where DeviceLogId in (" + InOddNumberedRow + ")";
                    eTime_ExecuteNonQuery(strSQL);
                }
                if (OutEvenNumberedRow != "")
                {
                    strSQL = "Update DeviceLogs set AttDirection='out'  where DeviceLogId in (" + OutEvenNumberedRow + ")";
                    eTime_ExecuteNonQuery(strSQL);
                }
            }
        }
        #endregion
        #region Device Commands
       

        /// <summary>
        /// Queues one command by inserting the hashtable's keys and values as a DeviceCommands row.
        /// </summary>
        public String AddDeviceCommand(Hashtable objHashtable, string FilterExpression)
        {
            string strSQL = "";
              strSQL = generateInsertCommand("DeviceCommands", objHashtable); 
            eTime_ExecuteNonQuery(strSQL);
            return "Device Command Added Successfully.";
        }

        /// <summary>
        /// Queues many commands at once. eTime_BulkInsert receives the rows, the target table name
        /// and a hashtable mapping, and the success text follows once it returns.
        /// </summary>
        public String AddDeviceCommandBulkInsert(DataTable objDataTable, string DBTableName, Hashtable objMappingHashTable)
        {
            eTime_BulkInsert(objDataTable, DBTableName, objMappingHashTable);
            return "Device Command Added Successfully.";
        }

        /// <summary>
        /// Queues one command from separate values. Every value, the two dates included, is written
        /// as quoted text, so the dates must be in a form the database reads from a string.
        /// </summary>
        public string InsertDeviceCommand(string Title, string DeviceCommand, string SerialNumber, string Status, string CreationDate, string ExecutionDate)
        {
            string strSQL = "";
            strSQL = "insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate)values('" + Title + "','" + DeviceCommand + "','" + SerialNumber + "','" + Status + "','" + CreationDate + "','" + ExecutionDate + "')";
            eTime_ExecuteNonQuery(strSQL);
            return "Device Command Added Successfully.";
        }

        /// <summary>
        /// Removes one queued command by id, whatever its status.
        /// </summary>
        public string DeleteDeviceCommand(long DeviceCommandId)
        {
            string strSQL = "Delete from DeviceCommands where DeviceCommandId=" + DeviceCommandId.ToString();
            eTime_ExecuteNonQuery(strSQL);
            return "Device Command Deleted Successfully.";
        }

        /// <summary>
        /// Stamps LastPing with the local time on every device row with this serial number.
        /// </summary>
        public void UpdateDeviceLastPing(string SerialNumber)
        {
            string strSQL = "Update Devices  set LastPing=#"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"# where SerialNumber='"+SerialNumber+"'";
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Same stamp as UpdateDeviceLastPing plus the device's info text, with the time between #
        /// delimiters.
        /// </summary>
        public void UpdateDeviceLastPingAndDeviceInfo(string SerialNumber,string DeviceInfo)
        {
            string strSQL = "Update Devices  set LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,DeviceInfo='" + DeviceInfo + "' where SerialNumber='" + SerialNumber + "'";
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Same update as the method above, except that the time is written in single quotes rather
        /// than # delimiters.
        /// </summary>
        public void UpdateDeviceInfoAndLastPing(string SerialNumber, string DeviceInfo)
        {
            string strSQL = "Update Devices  set LastPing='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',DeviceInfo='" + DeviceInfo + "' where SerialNumber='" + SerialNumber + "'";
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Records a device's answer to a command. For successful user commands it then mirrors the
        /// change into the local EmployeesBio and UsersFP tables when the MasterSettings flag
        /// IsMasterClient or IsUploadDBFrmCmd is "1". The master-client flag wins when both are
        /// set; only that branch also mirrors fingerprint templates and removes fingerprints on
        /// user delete. Any error after the status update is appended to Log.txt and not rethrown,
        /// so the status change stands even when mirroring fails.
        /// </summary>
        public void UpdateDeviceCommandStatus(string DeviceCommandId, string Status, string SerialNumber, string ReturnValue)
        {
            string strSQL = "Update DeviceCommands  set Status='" + Status + "', ExecutionDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',ReturnValue='" + ReturnValue + "' where DeviceCommandId=" + DeviceCommandId;
            eTime_ExecuteNonQuery(strSQL);

            try
            {
                SettingsManagement objSettingsManagement = new SettingsManagement();

                // Mirror successful user commands back into the local bio tables
                object objIsMasterClient = objSettingsManagement.GetSettingsScaler("MasterSettings", "IsMasterClient");
                object objIsUploadDBFrmCmd = objSettingsManagement.GetSettingsScaler("MasterSettings", "IsUploadDBFrmCmd");
                // The status must be exactly Success. The command text is then read back from
                // DeviceCommands, since the method receives only the command's id.
                if (Status == "Success" && objIsMasterClient.ToString() == "1")
                {
                    strSQL = "select DeviceCommand from  DeviceCommands where DeviceCommandId=" + DeviceCommandId;
                    string strDeviceCommand = eTime_ExecuteScalar(strSQL).ToString();
                    strSQL = "select DeviceId,MasterDeviceId from  Devices where SerialNumber='" + SerialNumber + "'";
                    OleDbDataReader objReader = eTime_ExecuteReader(strSQL);
                    // Read's result is not checked: an unknown serial number makes the field
                    // access throw, and the catch logs it.
                    objReader.Read();
                    string DeviceId = objReader["DeviceId"].ToString();
                    string MasterDeviceId = objReader["MasterDeviceId"].ToString();
                    objReader.Close();
                    // After the prefix, the command text is tab-separated key=value fields read at
                    // fixed positions: 0 PIN, 1 Name, 2 Pri, 3 Passwd, and the last one Card.
                    // Example: PIN=7, Name=Guest, Pri=0, Passwd=12, Grp=1 and Card=99 joined by
                    // tabs give code 7, name Guest, privilege 0, password 12, card 99 and
                    // IsUserBlock 0.
                    if (strDeviceCommand.Contains("DATA UPDATE USERINFO"))
                    {
                        strDeviceCommand = strDeviceCommand.Replace("DATA UPDATE USERINFO ", "");
                        string[] DeviceCommandValue = strDeviceCommand.Split('\t');
                        string Pri = "", Passwd = "", Card = "";
                        int isuserblock = 0;
                        // Grp=5 marks the user blocked and Grp=1 unblocked. The test is Contains,
                        // so Grp=50 also counts as 5, and any other Grp value leaves 0.
                        if (strDeviceCommand.Contains("Grp=5"))
                            isuserblock = 1;
                        else if (strDeviceCommand.Contains("Grp=1"))
                            isuserblock = 0;
                        // With no Grp field, the block flag already stored for this user and
                        // device is kept; a result of 0 is taken when no row is stored.
                        if ( !strDeviceCommand.Contains("Grp="))
                        {
                            strSQL = "select IsUserBlock from EmployeesBio where EmployeeCodeInDevice='" + DeviceCommandValue[0].Replace("PIN=", "") + "' and DeviceId=" + DeviceId ;
                            isuserblock = eTime_ExecuteScalarInt(strSQL);
                        }
                        // Pri and Passwd are taken from positions 2 and 3 whenever their keys
                        // appear anywhere in the text. The fields must therefore arrive in this
                        // order for each value to land in its own column.
                        if (strDeviceCommand.Contains("Pri="))
                            Pri = DeviceCommandValue[2].Replace("Pri=", "");
                        if (strDeviceCommand.Contains("Passwd="))
                            Passwd = DeviceCommandValue[3].Replace("Passwd=", "");
                        if (strDeviceCommand.Contains("Card="))
                            Card = DeviceCommandValue[DeviceCommandValue.Length - 1].Replace("Card=", "");
                        // Delete then insert replaces this user's row for this device only; rows
                        // for the same PIN on other devices stay. The inserted row has the fixed
                        // values BioVersion 9, BioId 1 and a Bio of two spaces.
                        strSQL = "Delete from EmployeesBio where EmployeeCodeInDevice='" + DeviceCommandValue[0].Replace("PIN=", "") + "' and DeviceId=" + DeviceId ;
                        eTime_ExecuteNonQuery(strSQL);
                        strSQL = "insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId,IsUserBlock) values('" + DeviceCommandValue[0].Replace("PIN=", "") + "','" + DeviceCommandValue[1].Replace("Name=", "") + "','" + Pri + "','9','1','  ','" + Passwd + "','" + Card + "'," + DeviceId + "," + isuserblock + ")";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    else if (strDeviceCommand.Contains("DATA UPDATE FINGERTMP"))
                    {

                        // Fingerprint command with fields 0 PIN, 1 FID and 2 TMP. The template
                        // replaces any UsersFP row with the same PIN, FID and device.
                        strDeviceCommand = strDeviceCommand.Replace("DATA UPDATE FINGERTMP ", "");
                        string[] DeviceCommandValue = strDeviceCommand.Split('\t');
                        strSQL = "Delete from UsersFP where EmployeeCodeInDevice='" + DeviceCommandValue[0].Replace("PIN=", "") + "' and FID=" + DeviceCommandValue[1].Replace("FID=", "") + " and DeviceId=" + DeviceId ;
                        eTime_ExecuteNonQuery(strSQL);
                        strSQL = "insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint,DeviceId) values('" + DeviceCommandValue[0].Replace("PIN=", "") + "','9','" + DeviceCommandValue[1].Replace("FID=", "") + "','" + DeviceCommandValue[2].Replace("TMP=", "") + "'," + DeviceId + ")";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    else if (strDeviceCommand.Contains("Data DELETE USERINFO"))
                    {
                        // The delete command is matched case-sensitively as Data DELETE USERINFO.
                        // Everything after its prefix, with PIN= removed, is taken as the device
                        // code.
                        strDeviceCommand = strDeviceCommand.Replace("Data DELETE USERINFO ", "");
                        string NDeviceCode = strDeviceCommand.Replace("PIN=", "");
                        strSQL = "Delete from EmployeesBio where EmployeeCodeInDevice='" + NDeviceCode + "' and DeviceId=" + DeviceId ;
                        eTime_ExecuteNonQuery(strSQL);
                        // Fingerprints are removed for this code on every device, while
                        // EmployeesBio loses only this device's row.
                        strSQL = "Delete from UsersFP where EmployeeCodeInDevice='" + NDeviceCode + "'";
                        eTime_ExecuteNonQuery(strSQL);
                    }

                }
                else if (Status == "Success" && objIsUploadDBFrmCmd.ToString() == "1")
                {
                    // Upload branch: the same user update, without the master-client fingerprint
                    // handling. Here Read is checked, so an unknown serial leaves DeviceId "0".
                    strSQL = "select DeviceCommand from  DeviceCommands where DeviceCommandId=" + DeviceCommandId;
                    string strDeviceCommand = eTime_ExecuteScalar(strSQL).ToString();
                    strSQL = "select DeviceId from  Devices where SerialNumber='" + SerialNumber + "'";
                    OleDbDataReader objReader = eTime_ExecuteReader(strSQL);
                    string DeviceId = "0";
                    if (objReader.Read())
                    {
                        DeviceId = objReader["DeviceId"].ToString();
                    }
                    objReader.Close();
                    if (strDeviceCommand.Contains("DATA UPDATE USERINFO"))
                    {
                        strDeviceCommand = strDeviceCommand.Replace("DATA UPDATE USERINFO ", "");
                        string[] DeviceCommandValue = strDeviceCommand.Split('\t');
                        string Pri = "", Passwd = "", Card = "";
                        int isuserblock = 0;
                        if (strDeviceCommand.Contains("Grp=5"))
                            isuserblock = 1;
                        else if (strDeviceCommand.Contains("Grp=1"))
                            isuserblock = 0;
                        if (!strDeviceCommand.Contains("Grp="))
                        {
                            strSQL = "select IsUserBlock from EmployeesBio where EmployeeCodeInDevice='" + DeviceCommandValue[0].Replace("PIN=", "") + "' and DeviceId=" + DeviceId;
                            isuserblock = eTime_ExecuteScalarInt(strSQL);
                        }
                        if (strDeviceCommand.Contains("Pri="))
                            Pri = DeviceCommandValue[2].Replace("Pri=", "");
                        if (strDeviceCommand.Contains("Passwd="))
                            Passwd = DeviceCommandValue[3].Replace("Passwd=", "");
                        if (strDeviceCommand.Contains("Card="))
                            Card = DeviceCommandValue[DeviceCommandValue.Length - 1].Replace("Card=", "");
                        strSQL = "Delete from EmployeesBio where EmployeeCodeInDevice='" + DeviceCommandValue[0].Replace("PIN=", "") + "' and DeviceId=" + DeviceId;
                        eTime_ExecuteNonQuery(strSQL);
                        strSQL = "insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId,IsUserBlock) values('" + DeviceCommandValue[0].Replace("PIN=", "") + "','" + DeviceCommandValue[1].Replace("Name=", "") + "','" + Pri + "','9','1','  ','" + Passwd + "','" + Card + "'," + DeviceId + "," + isuserblock + ")";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    else if (strDeviceCommand.Contains("Data DELETE USERINFO"))
                    {
                        // In this branch a user delete removes only this device's EmployeesBio
                        // row; UsersFP is left as it is.
                        strDeviceCommand = strDeviceCommand.Replace("Data DELETE USERINFO ", "");
                        string NDeviceCode = strDeviceCommand.Replace("PIN=", "");
                        strSQL = "Delete from EmployeesBio where EmployeeCodeInDevice='" + NDeviceCode + "' and DeviceId=" + DeviceId;
                        eTime_ExecuteNonQuery(strSQL);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to Log.txt in the application's base folder, prefixed with the local
                // time; nothing is rethrown.
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", DateTime.Now.ToString() + "-" + ex.Message);
            }
        }

        /// <summary>
        /// Records a command's answer without mirroring anything into the bio tables.
        /// </summary>
        public void UpdateDeviceCommandStatusOnly(string DeviceCommandId, string Status, string SerialNumber, string ReturnValue)
        {
            string  strSQL = "Update DeviceCommands  set Status='" + Status + "', ExecutionDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',ReturnValue='" + ReturnValue + "' where DeviceCommandId=" + DeviceCommandId;
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Returns up to 200 pending commands for a device as lines of the form C:id:command, e.g.
        /// C:41: followed by the command text and a newline. Oracle caps the rows with ROWNUM, the
        /// other databases with TOP. With no ORDER BY, which 200 come back when more are pending is
        /// left to the database. Commands stay Pending until UpdateDeviceCommandStatus or
        /// UpdateDeviceCommandStatusOnly changes them, so a second call before that returns them
        /// again.
        /// </summary>
        public string GetDeviceCommand(string SerialNumber)
        {
            StringBuilder strReturnValue = new StringBuilder();
            string strSQL = "";
            if (DatabaseType == "Oracle")
            {
                strSQL = "select  DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = '" + SerialNumber + "' and Status = 'Pending' and  ROWNUM <= 200 ";
            }
            else
            {
                strSQL = "select top 200 DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = '" + SerialNumber + "' and Status = 'Pending' ";
            }
            DataTable objTable = new DataTable();
            eTime_FillDataTable(strSQL,"" ,objTable);
            foreach (DataRow objRow in objTable.Rows)
            {
                strReturnValue.Append("C:" + objRow["DeviceCommandId"] + ":" + objRow["DeviceCommand"] + "\n");
            }
            return strReturnValue.ToString();
        }
        #endregion

        #region Device Commands
        /// <summary>
        /// Same selection as GetDeviceCommand, with Title added, returned as a DataTable instead of
        /// text.
        /// </summary>
        public DataTable GetDeviceCommandDataTable(string SerialNumber)
        {
            string strSQLNew = "";
            if (DatabaseType == "Oracle")
            {
                strSQLNew = "select  DeviceCommandId,DeviceCommand,Title from DeviceCommands where SerialNumber = '" + SerialNumber + "' and Status = 'Pending' and  ROWNUM <= 200 ";
            }
            else
            {
                strSQLNew = "select top 200 DeviceCommandId,DeviceCommand,Title from DeviceCommands where SerialNumber = '" + SerialNumber + "' and Status = 'Pending' ";
            }
            DataTable objTable = new DataTable();
            eTime_FillDataTable(strSQLNew, "", objTable);            
            return objTable;
        }
        #endregion
        #region AddPushDeviceLogs
        /// <summary>
        /// Stores a batch of pushed punches on a connection of its own, opened from
        /// GetConnectionstring, then moves the device's download watermark and transaction stamp
        /// once for the whole batch. Each line of objSQLStringBuilder is comma-separated: 0
        /// DeviceId, 1 DownloadDate, 2 UserId, 3 LogDate, 4 Direction, 5 AttDirection, 6 WorkCode,
        /// 7 StatusCode, 8 VerificationMode. SQL Server gets an insert-if-absent batch per line;
        /// every other type takes the To_Date branch. Returns true when it completes; failures
        /// leave as exceptions.
        /// </summary>
        public bool AddPushDeviceLogs(StringBuilder objSQLStringBuilder,string LastLogDownloadDate,string DeviceId,string TransactionStamp)
        {
            string connString = GetConnectionstring();
            string strModifiedLastLogDownloadDate=LastLogDownloadDate;
            // The watermark arrives with dashes in its time part. Only the part after the first
            // space has them turned into colons, e.g. 2024-03-05 08-30-00 becomes 2024-03-05
            // 08:30:00. Text without a space makes Split(' ')[1] throw IndexOutOfRangeException
            // before any log is stored.
            LastLogDownloadDate = strModifiedLastLogDownloadDate.Split(' ')[0]+" "+LastLogDownloadDate.Split(' ')[1].Replace("-",":");

            string strMonthWiseTableName = "";
            OleDbConnection objCn = null;
            OleDbCommand objCmd = null;
            string query = "";
            string condition = "";
            objCn = new OleDbConnection(connString);
            objCn.Open();
            // Lines are split on \n alone, so text with \r\n endings leaves \r on each line's last
            // field. A bare \r or an empty line is skipped.
            string[] logarray = objSQLStringBuilder.ToString().Split('\n');

            for (int i = 0; i < logarray.Length; i++)
            {
                string strlog = logarray[i];
                if (strlog.Equals("\r") || strlog.Equals(""))
                {
                    continue;
                }
                string[] arylogline = strlog.Split(',');
                #region Add DeviceLogs with month wise
                if (DatabaseType == "SQL Server")
                {
                    // The month table comes from the log time in field 3, so one batch can write
                    // into several month tables. E.g. a line at 2024-02-29 23:59:50 goes to
                    // DeviceLogs_2_2024 and one at 2024-03-01 00:00:10 to DeviceLogs_3_2024.
                    strMonthWiseTableName = "dbo." + "DeviceLogs_" + Convert.ToDateTime(arylogline[3]).Month + "_" + Convert.ToDateTime(arylogline[3]).Year;
                }
                else
                {
                    strMonthWiseTableName = "DeviceLogs_" + Convert.ToDateTime(arylogline[3]).Month + "_" + Convert.ToDateTime(arylogline[3]).Year;
                }

                query = "";
                AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();

                // Attendance is flagged for every line, before it is known whether the log is new.
                objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(arylogline[2], arylogline[3], 1);

                string employeesql = "";
                #region To find the Employee Id if not exists and add the new employee

                // Question marks are stripped from the code for the employee lookup and the
                // placeholder. The attendance call above and the log insert below use field 2
                // unchanged.
                string n_EmployeeCode = arylogline[2].Replace("?", "");
                string newemployeesql = "Select EmployeeId from Employees where EmployeeCodeInDevice='" + n_EmployeeCode + "' and RecordStatus=1";
                OleDbCommand newobjCmd = new OleDbCommand(newemployeesql, objCn);
                object newemployeeid = newobjCmd.ExecuteScalar();

                // A null scalar means no active employee has this code, and the marker "0"
                // triggers the placeholder insert.
                if (newemployeeid == null)
                    employeesql = "0";
                else
                    employeesql = Convert.ToString(newemployeeid);
                if (employeesql == "0")
                {
                    string EmpcodeId = "";
                    string empPrefixNum = "";
                    if (n_EmployeeCode != "")
                    {
                        // For a non-empty code the split fills StringCode and NumericCode, with
                        // NumericCode falling back to "0" when the split gives nothing; an empty
                        // code leaves both empty.
                        CommonFunction.BreakStringIntoStringandNumber(n_EmployeeCode, ref EmpcodeId, ref empPrefixNum);
                        if (empPrefixNum == "")
                            empPrefixNum = "0";
                    }
                    // EmployeeAddedFromService = 1 marks this placeholder for
                    // AllotLeaveForEmployeeAddedFromService, which allots its leave later; no
                    // leave is allotted here.
                    string neweemployeeinserrtsql = "Insert into Employees(StringCode,NumericCode,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,"
                        + "LoginName,LoginPassword,ShiftType,RecordStatus,EmployeeAddedFromService) Values('" + EmpcodeId + "','" + empPrefixNum + "','',"
                    + 1 + "," + 1 + "," + 1 + ",'Working','',#" + "1900-01-01" + "#,'','','" + n_EmployeeCode + "',#" + "3000-01-01" + "#,#" + "1900-01-01" + "#,'Male','','','','" + n_EmployeeCode + "','','" + string.Empty + "',#" + "1900-01-01" + "#,'','" + n_EmployeeCode + "','Permanent','',0,0,-1,'','','Single Shift in a Day','1','1')";
                    if (DatabaseType == "SQL Server")
                    {
                        // This statement runs on the batch's own OleDbCommand, so the # date
                        // delimiters are rewritten here: to single quotes for SQL Server, and to
                        // To_Date(...) calls for every other type.
                        neweemployeeinserrtsql = neweemployeeinserrtsql.Replace("#", "'");
                    }
                    else
                    {
                        neweemployeeinserrtsql = neweemployeeinserrtsql.Replace(",#", ",To_Date('");
                        neweemployeeinserrtsql = neweemployeeinserrtsql.Replace("#,", "', 'YYYY-MM-DD')");
                    }

                    newobjCmd = new OleDbCommand(neweemployeeinserrtsql, objCn);
                    newobjCmd.ExecuteNonQuery();
                    newobjCmd.Dispose();
                }

                #endregion


                if (DatabaseType == "SQL Server")
                {
                    // Insert only a log that does not exist yet
                    try
                    {
                        // One SQL Server batch tests for the same UserId and LogDate and inserts
                        // only if the log is absent, so a resent line is skipped without an error.
                        // Single quotes in the fields are doubled so each stays a valid literal.
                        // IsApproved is set to 1.
                        condition = "if not exists(select 1 from " + strMonthWiseTableName + " where UserId='" + arylogline[2].Replace("'", "''") + "' and LogDate='" + arylogline[3].Replace("'", "''") + "') begin INSERT INTO " + strMonthWiseTableName + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,WorkCode,StatusCode,VerificationMode,IsApproved)";
                        condition = condition + " values( '" + arylogline[0].Replace("'", "''") + "','" + arylogline[1].Replace("'", "''") + "','" + arylogline[2].Replace("'", "''") + "','" + arylogline[3].Replace("'", "''") + "','" + arylogline[4].Replace("'", "''") + "','" + arylogline[5].Trim().Replace("'", "''") + "','" + arylogline[6].Replace("'", "''") + "','" + arylogline[7].Replace("'", "''") + "','" + arylogline[8].Replace("'", "''") + "','1' ); end";
                        objCmd = new OleDbCommand(condition, objCn);
                        objCmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // A missing month table is created with the same indexes as in
                        // AddDeviceLogs, then the same batch runs again, so the line that found
                        // the table missing is still stored.
                        if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && DatabaseType == "SQL Server")
                        {
                            string strCreateSQL = "CREATE TABLE " + strMonthWiseTableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,\tDownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(500) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL,Lattitude varchar(50) NULL,Longitude varchar(50) NULL,NetworkLattitude varchar(50),NetworkLongitude varchar(50),NetworkLocation  varchar(500))";
                            objCmd = new OleDbCommand(strCreateSQL, objCn);
                            objCmd.ExecuteNonQuery();
                            strCreateSQL = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + strMonthWiseTableName.Replace("dbo.", "") + " ON " + strMonthWiseTableName + " (UserId ASC,LogDate ASC,IsApproved ASC) INCLUDE (AttDirection,DeviceId)";
                            objCmd = new OleDbCommand(strCreateSQL, objCn);
                            objCmd.ExecuteNonQuery();
                            strCreateSQL = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + strMonthWiseTableName.Replace("dbo.", "") + " ON " + strMonthWiseTableName + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                            objCmd = new OleDbCommand(strCreateSQL, objCn);
                            objCmd.ExecuteNonQuery();

                            objCmd = new OleDbCommand(condition, objCn);
                            objCmd.ExecuteNonQuery();
                        }
                        else if (ex.Message.ToUpper().Contains("LOGRECORDLOCATION"))
                        {

                            // This branch and the next ones handle a message that names a column:
                            // they add that column to the month table. The line that hit the error
                            // is not retried, so this call does not store it.
                            strMonthWiseTableName = strMonthWiseTableName.ToUpper();
                            condition = "Alter TABLE " + strMonthWiseTableName + " Add LOGRECORDLOCATION VARCHAR(200) NULL";
                            if (DatabaseType == "Oracle")
                                condition = "Alter TABLE " + strMonthWiseTableName + " Add (LOGRECORDLOCATION VARCHAR2(200) NULL)";
                            eTime_ExecuteNonQuery(condition);
                        }
                        else if (ex.Message.ToUpper().Contains("LATTITUDE"))
                        {

                            strMonthWiseTableName = strMonthWiseTableName.ToUpper();
                            condition = "Alter TABLE " + strMonthWiseTableName + " Add Lattitude VARCHAR(200) NULL";
                            if (DatabaseType == "Oracle")
                                condition = "Alter TABLE " + strMonthWiseTableName + " Add (Lattitude VARCHAR(200) NULL)";
                            eTime_ExecuteNonQuery(condition);
                        }
                        else if (ex.Message.ToUpper().Contains("LONGITUDE"))
                        {

                            strMonthWiseTableName = strMonthWiseTableName.ToUpper();
                            condition = "Alter TABLE " + strMonthWiseTableName + " Add Longitude VARCHAR(200) NULL";
                            if (DatabaseType == "Oracle")
                                condition = "Alter TABLE " + strMonthWiseTableName + " Add (Longitude VARCHAR(200) NULL)";
                            eTime_ExecuteNonQuery(condition);
                        }
                        else if (ex.Message.ToUpper().Contains("NETWORKLATTITUDE"))
                        {

                            strMonthWiseTableName = strMonthWiseTableName.ToUpper();
                            condition = "Alter TABLE " + strMonthWiseTableName + " Add NetworkLattitude varchar(50),NetworkLongitude varchar(50),NetworkLocation  varchar(500)";
                            if (DatabaseType == "Oracle")
                                condition = "Alter TABLE " + strMonthWiseTableName + " Add (NETWORKLATTITUDE VARCHAR2(50),NETWORKLONGITUDE VARCHAR2(50),NETWORKLOCATION  VARCHAR2(500))";
                            eTime_ExecuteNonQuery(condition);
                        }
                        else
                        {
                            throw new Exception(ex.Message);
                        }
                    }
                }
                else
                {
                    try
                    {
                        // The non-SQL Server branch counts for the log first and inserts only when
                        // the count is 0. Its To_Date masks are YYYY-MM-DD HH24:MI:SS, so fields 1
                        // and 3 must be in yyyy-MM-dd HH:mm:ss form.
                        condition = "select count(*) from " + strMonthWiseTableName + " where userid='" + arylogline[2] + "' and logdate=To_Date('" + arylogline[3] + "', 'YYYY-MM-DD HH24:MI:SS')";
                        objCmd = new OleDbCommand(condition, objCn);
                        long value = Convert.ToInt64(objCmd.ExecuteScalar());
                        if (value == 0)
                        {
                            condition = "INSERT INTO " + strMonthWiseTableName + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved,LogRecordLocation,Lattitude,Longitude)";
                            // Field 8 loses the trailing \r left by splitting on \n only.
                            // AlternateAttDirection is a single space, LogRecordLocation,
                            // Lattitude and Longitude are empty, and IsApproved is 1.
                            condition = condition + " values( '" + arylogline[0] + "',To_Date('" + arylogline[1] + "', 'YYYY-MM-DD HH24:MI:SS'),'" + arylogline[2] + "',To_Date('" + arylogline[3] + "', 'YYYY-MM-DD HH24:MI:SS'),'" + arylogline[4] + "','" + arylogline[5] + "',' ','" + arylogline[6] + "','" + arylogline[7] + "','" + arylogline[8].Replace("\r", "") + "',1,'','','' )";


                            objCmd = new OleDbCommand(condition, objCn);
                            objCmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Oracle missing table: the table is created, then its trigger and a plain
                        // (not unique) index on USERID and LOGDATE. The same count-then-insert is
                        // then repeated, this time without the three location columns.
                        if (ex.Message.Contains("does not exist") && DatabaseType == "Oracle")
                        {
                            if (objCn.State == ConnectionState.Broken || objCn.State == ConnectionState.Closed)
                            {
                                objCn.Open();
                            }
                            strMonthWiseTableName = strMonthWiseTableName.ToUpper();
                            condition = "CREATE TABLE " + strMonthWiseTableName + "(DEVICELOGID \t NUMBER(10,0) NOT NULL ENABLE,ATTENNDANCEMARKINGTYPE VARCHAR2(50) NULL,\tDOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE,ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,LOGRECORDLOCATION VARCHAR2(500) NULL,ISAPPROVED NUMBER(10,0)  NULL,MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL,LATTITUDE VARCHAR2(50) NULL,LONGITUDE VARCHAR2(50) NULL,NETWORKLATTITUDE VARCHAR2(50),NETWORKLONGITUDE VARCHAR2(50),NETWORKLOCATION  VARCHAR2(500),CONSTRAINT " + strMonthWiseTableName + "_PK PRIMARY KEY(DEVICELOGID))";
                            objCmd = new OleDbCommand(condition, objCn);
                            objCmd.ExecuteNonQuery();
                            condition = "CREATE OR REPLACE TRIGGER  TGR_" + strMonthWiseTableName + "  BEFORE insert on " + strMonthWiseTableName + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + strMonthWiseTableName + ") INTO :new.DEVICELOGID FROM   dual; end;";
                            objCmd = new OleDbCommand(condition, objCn);
                            objCmd.ExecuteNonQuery();
                            condition = "ALTER TRIGGER TGR_" + strMonthWiseTableName + " ENABLE";
                            objCmd = new OleDbCommand(condition, objCn);
                            objCmd.ExecuteNonQuery();
                            condition = "create  index UIDX_" + strMonthWiseTableName + " ON " + strMonthWiseTableName + "(USERID,LOGDATE)";
                            objCmd = new OleDbCommand(condition, objCn);
                            objCmd.ExecuteNonQuery();

                            condition = "select count(*) from " + strMonthWiseTableName + " where userid='" + arylogline[2] + "' and logdate=To_Date('" + arylogline[3] + "', 'YYYY-MM-DD HH24:MI:SS')";
                            objCmd = new OleDbCommand(condition, objCn);
                            long value = Convert.ToInt64(objCmd.ExecuteScalar());
                            if (value == 0)
                            {
                                condition = "INSERT INTO " + strMonthWiseTableName + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved)";
                                condition = condition + " values( '" + arylogline[0] + "',To_Date('" + arylogline[1] + "', 'YYYY-MM-DD HH24:MI:SS'),'" + arylogline[2] + "',To_Date('" + arylogline[3] + "', 'YYYY-MM-DD HH24:MI:SS'),'" + arylogline[4] + "','" + arylogline[5] + "',' ','" + arylogline[6] + "','" + arylogline[7] + "','" + arylogline[8].Replace("\r", "") + "',1 )";

                                objCmd = new OleDbCommand(condition, objCn);
                                objCmd.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            throw new Exception(ex.Message);
                        }
                    }
                }
                #endregion
            }
            // After the loop, the watermark and transaction stamp are set once from the caller's
            // values, not from the logs just stored. SQL Server takes the text in quotes; other
            // types take it through To_Date.
            if (DatabaseType == "SQL Server")
            {
                query = "Update Devices set LastLogDownloadDate='" + LastLogDownloadDate + "',TransactionStamp='" + TransactionStamp + "' where DeviceId=" + DeviceId;
            }
            else
            {
                query = "Update Devices set LastLogDownloadDate=To_Date('" + LastLogDownloadDate + "', 'YYYY-MM-DD HH24:MI:SS'),TransactionStamp='" + TransactionStamp + "' where DeviceId=" + DeviceId;
            }
            objCmd = new OleDbCommand(query, objCn);
            objCmd.ExecuteNonQuery();

            // These lines run only when no line of the batch threw; an exception from the loop
            // leaves the method before them.
            objCmd.Dispose();
            objCn.Close();
            return true;
        }
        #endregion

        // Allots leave for all employees added from the service
        public void AllotLeaveForEmployeeAddedFromService()
        {
            // Picks up every employee still flagged as added from the service, such as the
            // placeholders made by AddPushDeviceLogs and AddEmployeeBioForWeb.
            string strEmployees = "Select EmployeeId,CategoryId,Gender from Employees where EmployeeAddedFromService=1";
            DataTable dt = new DataTable();
            eTime_FillDataTable(strEmployees,"",dt);
            string strEmployeeId, query;
            foreach (DataRow dr in dt.Rows)
            {
                strEmployeeId = dr["EmployeeId"].ToString();
                // Leave is allotted with 1900-01-01 as both joining and confirmation date, not the
                // stored dates. AddEmployeeLeaveSummary skips an employee who already has any
                // leave balance row.
                AddEmployeeLeaveSummary(dr["CategoryId"].ToString(), strEmployeeId, dr["Gender"].ToString(), "1900-01-01", "1900-01-01");
                // The flag is cleared one employee at a time, after that employee's allotment, so
                // if the loop stops on an error the rest stay flagged for the next run.
                query = "Update Employees set  EmployeeAddedFromService=0 where EmployeeId=" + strEmployeeId;
                eTime_ExecuteNonQuery(query);
            }
        }

        #region GetDeviceIdByDeviceSName
        /// <summary>
        /// Returns, as text, the DeviceId of the first device with this short name.
        /// </summary>
        public String GetDeviceIdByDeviceSName(string DeviceSName)
        {
            string condition = string.Empty;
            condition = "select DeviceId from Devices where DeviceSName='" + DeviceSName + "'";
            string str = "";
            str = eTime_ExecuteScalar(condition).ToString();
            return str;
        }
        #endregion

        #region DeleteDeviceLogs
        /// <summary>
        /// Removes one punch from the plain DeviceLogs table and from its month table, after
        /// flagging that day's attendance for the user. The month-table delete is not guarded, so a
        /// missing table throws after the plain delete has already run.
        /// </summary>
        public void DeleteDeviceLogs(string UserId, DateTime LogDate)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(UserId, LogDate.ToString("yyyy-MM-dd"), 1);

            string strSQL;
            // Both deletes match the time to the second, formatted yyyy-MM-dd HH:mm:ss.
            strSQL = "Delete from DeviceLogs where UserId='" + UserId + "' and LogDate=#" + LogDate.ToString("yyyy-MM-dd HH:mm:ss") + "#";
            eTime_ExecuteNonQuery(strSQL);
            string strMonthWiseTableName;
            strMonthWiseTableName = "DeviceLogs_" + LogDate.Month + "_" + LogDate.Year;
            strSQL = "Delete from " + strMonthWiseTableName + " where UserId='" + UserId + "' and LogDate=#" + LogDate.ToString("yyyy-MM-dd HH:mm:ss") + "#";
            eTime_ExecuteNonQuery(strSQL);
        }

        #endregion
        /// <summary>
        /// Sets TransactionStamp on every device row with this serial number.
        /// </summary>
        public void UpdatePushDeviceTransactionStamp(string SerialNumber, string TransactionStamp)
        {
            string strSQL = "update Devices set TransactionStamp='" + TransactionStamp + "' where SerialNumber='" + SerialNumber + "'";
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Writes a new IP address, as quoted text, for one device id.
        /// </summary>
        public void UpdateDeviceIPAddress(string DeviceId, string IpAddress)
        {
            string strSQL = "update Devices set IpAddress='" + IpAddress + "' where DeviceId=" + DeviceId;
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Sets OpStamp on every device row with this serial number.
        /// </summary>
        public void UpdatePushDeviceOPStamp(string SerialNumber, string OPStamp)
        {
            string strSQL = "update Devices set OpStamp='" + OPStamp + "' where SerialNumber='" + SerialNumber + "'";
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Sets operationStamp, the separate column GetPushDeviceDetails reads back, by serial
        /// number.
        /// </summary>
        public void UpdatePushDeviceOPerationStampAndroidDevice(string SerialNumber, string OperationStamp)
        {
            string strSQL = "update Devices set operationStamp='" + OperationStamp + "' where SerialNumber='" + SerialNumber + "'";
            eTime_ExecuteNonQuery(strSQL);
        }

        #region DeleteDeviceLogs
        /// <summary>
        /// Deletes logs matching FilterExpression within a time range, from the plain DeviceLogs
        /// table and from each month table the range touches. Attendance is flagged once per month
        /// visited.
        /// </summary>
        public void DeleteDeviceLogs(string FilterExpression, DateTime DateTimeFromDate, DateTime DateTimeToDate)
        {

            string strSQL;
            // FilterExpression is placed directly before "and" with no space, so it must end in a
            // space: "DeviceId=3 " gives ...where DeviceId=3 and LogDate between '...'. The bounds
            // are quoted text in yyyy-MM-dd HH:mm:ss form.
            strSQL = "Delete from DeviceLogs where " + FilterExpression + "and LogDate between '" + DateTimeFromDate.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + DateTimeToDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            eTime_ExecuteNonQuery(strSQL);
            // Delete in the month-wise tables as well
            AttendanceLogManagement objAttendanceLogManagement;
            string strMonthWiseTableName;
            string strMonthWiseSQL;
            // Within one year the loop visits each month from the start month to the end month;
            // the year test in its condition stops it at December.
            if (DateTimeFromDate.Year == DateTimeToDate.Year)
            {
                for (; DateTimeFromDate.Month <= DateTimeToDate.Month && DateTimeFromDate.Year == DateTimeToDate.Year; DateTimeFromDate = DateTimeFromDate.AddMonths(1))
                {
                    objAttendanceLogManagement = new AttendanceLogManagement();
                    // An empty employee code is passed, with the date of the month being visited,
                    // e.g. 2024-01-15 when the range started on the 15th.
                    objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice("", DateTimeFromDate.ToString("yyyy-MM-dd"), 1);
                    try
                    {
                        strMonthWiseTableName = "DeviceLogs_" + DateTimeFromDate.Month.ToString() + "_" + DateTimeFromDate.Year.ToString();
                        // The month statement is made by replacing every occurrence of DeviceLogs
                        // in the text, including in the filter. A filter naming
                        // DeviceLogs.DeviceId therefore follows the table: for March 2024 it
                        // becomes DeviceLogs_3_2024.DeviceId. Missing month tables throw and are
                        // skipped.
                        strMonthWiseSQL = strSQL.Replace("DeviceLogs", strMonthWiseTableName);
                        eTime_ExecuteNonQuery(strMonthWiseSQL);
                    }
                    catch (Exception exdel)
                    {
                    }
                }
            }
            else if (DateTimeToDate.Year > DateTimeFromDate.Year)
            {
                // Across years, the loop runs until it passes the end month of the end year.
                // Example: 15 November 2023 to 10 February 2024 visits DeviceLogs_11_2023,
                // DeviceLogs_12_2023, DeviceLogs_1_2024 and DeviceLogs_2_2024, and the between
                // bounds keep only rows inside the exact range. An end year before the start year
                // runs neither loop, so only the plain table is cleared.
                for (; DateTimeFromDate.Year < DateTimeToDate.Year || (DateTimeFromDate.Year == DateTimeToDate.Year && DateTimeFromDate.Month <= DateTimeToDate.Month); DateTimeFromDate = DateTimeFromDate.AddMonths(1))
                {
                    objAttendanceLogManagement = new AttendanceLogManagement();
                    objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice("", DateTimeFromDate.ToString("yyyy-MM-dd"), 1);
                    try
                    {
                        strMonthWiseTableName = "DeviceLogs_" + DateTimeFromDate.Month.ToString() + "_" + DateTimeFromDate.Year.ToString();
                        strMonthWiseSQL = strSQL.Replace("DeviceLogs", strMonthWiseTableName);
                        eTime_ExecuteNonQuery(strMonthWiseSQL);
                    }
                    catch (Exception exdel)
                    {
                    }
                }
            }
        }
        #endregion

        #region AddEmployeeBio
        /// <summary>
        /// Stores a biometric record for an employee code, replacing any row with the same code and
        /// BioId on any device. It first removes the BioId -1 rows that
        /// AddEmployeeBioPasswordandCardDetails and AddEmployeeCardDetails insert. If no active
        /// employee has the code, it creates one and allots its leave.
        /// </summary>
        public void AddEmployeeBio(Hashtable objHashtable)
        {
            //Delete Pending Employee Bio Status from EmployeesBio Table
            string condition = "Delete from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString() + "' and BioId=-1";
            eTime_ExecuteNonQuery(condition);

            // Add the employee if missing
            string employeesql = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"] + "' and RecordStatus=1";
            int strcount = 0;
            strcount = Convert.ToInt16(eTime_ExecuteScalar(employeesql));
            if (strcount == 0)
            {
                // An empty name is replaced by the device code in the hashtable itself, so the
                // EmployeesBio insert below also carries the code as the name.
                if (objHashtable["EmployeeName"].ToString().Trim() == "")
                    objHashtable["EmployeeName"] = objHashtable["EmployeeCodeInDevice"];
                string EmpcodeId=string.Empty;
                string empPrefixNum = "0";
                CommonFunction.BreakStringIntoStringandNumber(objHashtable["EmployeeCodeInDevice"].ToString(), ref EmpcodeId, ref empPrefixNum);
                // Here NumericCode is written unquoted, so the numeric part of the split goes in
                // as a number; "0" stays if the split leaves it unchanged.
                string neweemployeeinserrtsql = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,"
                + "LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode) Values('',"
                + 1 + "," + 1 + "," + 1 + ",'Working','',#" + "1900-01-01" + "#,'','','" + objHashtable["EmployeeCodeInDevice"].ToString() + "',#" + "3000-01-01" + "#,#" + "1900-01-01" + "#,'Male','','','','" + objHashtable["EmployeeName"].ToString() + "','','" + string.Empty + "',#" + "1900-01-01" + "#,'','" + objHashtable["EmployeeCodeInDevice"].ToString() + "','Permanent','',0,0,-1,'','','Single Shift in a Day','1','"+ EmpcodeId + "',"+ empPrefixNum + ")";
                eTime_ExecuteNonQuery(neweemployeeinserrtsql);
                string empLeavesql = "Select EmployeeId,CategoryId,Gender from Employees where EmployeeCode='" + objHashtable["EmployeeCodeInDevice"] + "'";
                OleDbDataReader newobjemployeeReader = eTime_ExecuteReader(empLeavesql);
                newobjemployeeReader.Read();
                // Leave is allotted with 1900-01-01 as both joining and confirmation date.
                AddEmployeeLeaveSummary(newobjemployeeReader["CategoryId"].ToString(), newobjemployeeReader["EmployeeId"].ToString(), newobjemployeeReader["Gender"].ToString(), "1900-01-01", "1900-01-01");
                newobjemployeeReader.Close();
                newobjemployeeReader.Dispose();
            }

            // The replacement matches code and BioId on every device, since DeviceId is not in the
            // filter.
            condition = "Delete from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString()
                 + "' and BioId=" + objHashtable["BioId"].ToString();
            eTime_ExecuteNonQuery(condition);
            string strfpbio = objHashtable["Bio"].ToString();
            // On Oracle, a Bio longer than 4000 characters is written to
            // EmployeeFaceBio/<code>.txt under the application folder, and the column gets the
            // marker text FaceBio. If the write fails, for instance because that folder does not
            // exist (File.WriteAllText then throws DirectoryNotFoundException), the catch keeps
            // the full Bio in the hashtable and it is inserted as it is.
            if (DatabaseType.ToLower() == "oracle" && strfpbio.Length > 4000)
            {
                try
                {
                    System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "EmployeeFaceBio//"+ objHashtable["EmployeeCodeInDevice"] + ".txt", strfpbio);
                    objHashtable["Bio"] = "FaceBio";
                }
                catch (Exception ex)
                {

                }
            }
            condition = generateInsertCommand("EmployeesBio", objHashtable);
            eTime_ExecuteNonQuery(condition);
        }
        #endregion

        #region AddEmployeeBioForWeb
        /// <summary>
        /// Web variant of AddEmployeeBio. A missing employee is created flagged
        /// EmployeeAddedFromService = 1, for later leave allotment, instead of having leave
        /// allotted now. The EmployeesBio row and the UsersFP template are added only where none
        /// exists yet, and existing rows are never overwritten.
        /// </summary>
        public void AddEmployeeBioForWeb(Hashtable objHashtable)
        {
        // Add the employee if missing
        string employeesql = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"] + "' and RecordStatus=1";
        int strcount = 0;
        strcount = Convert.ToInt16(eTime_ExecuteScalar(employeesql));
        if (strcount == 0)
        {
            // As in AddEmployeeBio, an empty name becomes the device code in the hashtable, which
            // the bio insert below then uses.
            if (objHashtable["EmployeeName"].ToString().Trim() == "")
                objHashtable["EmployeeName"] = objHashtable["EmployeeCodeInDevice"];
            string EmpNewid = string.Empty;
            string empPrefixNum = "0";
            CommonFunction.BreakStringIntoStringandNumber(objHashtable["EmployeeCodeInDevice"].ToString(), ref EmpNewid, ref empPrefixNum);
            string neweemployeeinserrtsql = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,"
                               + "LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,EmployeeAddedFromService) Values('',"

                               + 1 + "," + 1 + "," + 1 + ",'Working','',#" + "1900-01-01" + "#,'','','" + objHashtable["EmployeeCodeInDevice"].ToString() + "',#" + "3000-01-01" + "#,#" + "1900-01-01" + "#,'Male','','','','" + objHashtable["EmployeeName"].ToString() + "','','" + string.Empty + "',#" + "1900-01-01" + "#,'','" + objHashtable["EmployeeCodeInDevice"].ToString() + "','Permanent','',0,0,-1,'','','Single Shift in a Day','1','" + EmpNewid + "'," + empPrefixNum + ",1)";
            eTime_ExecuteNonQuery(neweemployeeinserrtsql);
        }

        string condition = "Select 1 from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString()
                + "' and DeviceId=" + objHashtable["DeviceId"].ToString();
        // The bio row is added only when none exists for this code and device; an existing row
        // keeps its name, privilege, password and card. A new row gets BioVersion 9, BioId 0 and a
        // Bio of one space.
        int ret = eTime_ExecuteScalarInt(condition);
        if (ret == 0)
        {
            condition = "Insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioPassword,CardNumber,DeviceId,BioVersion,BioId,Bio) Values('"
                + objHashtable["EmployeeCodeInDevice"].ToString() + "','" + objHashtable["EmployeeName"].ToString()
                + "','" + objHashtable["Privilege"].ToString() + "','" + objHashtable["BioPassword"].ToString()
                + "','" + objHashtable["CardNumber"].ToString() + "','" + objHashtable["DeviceId"].ToString()
                + "','9','0',' ')";
            eTime_ExecuteNonQuery(condition);
        }
        // Each fingerprint of the user is kept, not only the one that came with the new user.
            condition = "Select 1 from UsersFP where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString()
                + "' and DeviceId=" + objHashtable["DeviceId"].ToString()
                 + " and FID='" + objHashtable["BioId"].ToString() + "'";
            ret = eTime_ExecuteScalarInt(condition);
            string fpbio = objHashtable["Bio"].ToString();
            // A template is added only when none exists for this code, device and FID and the Bio
            // is not blank. A blank Bio still lets the EmployeesBio row above be created.
            if (ret == 0 && !string.IsNullOrWhiteSpace(fpbio))
            {
                condition = "Insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint,DeviceId) values('"
                    + objHashtable["EmployeeCodeInDevice"].ToString() + "','"
                + objHashtable["BioVersion"].ToString() + "','" + objHashtable["BioId"].ToString() + "','"
                + objHashtable["Bio"].ToString() + "'," + objHashtable["DeviceId"].ToString() + ")";
                eTime_ExecuteNonQuery(condition);
            }
        }
        #endregion

        #region InsertParallelDatabaseLogs
        /// <summary>
        /// Copies one punch into an external table described by the parallel export settings, if
        /// that export is switched on. Column names, date formats, padding and duplicate rules all
        /// come from the settings object, and the punch is inserted only when the configured
        /// uniqueness check finds no match. The connection is opened and closed within this call.
        /// </summary>
        public void InsertParallelDatabaseLogs(string EmployeeCode, string LogDate, string DownloadDate, string punchDirection, string WorkCode, string DeviceId, string DeviceName)
        {
            SettingsManagement objSettingsManagement = new SettingsManagement();
            ParallelDatabaseExport objParallelDatabaseExport = objSettingsManagement.GetParallelDatabaseExportDetails();
            if (!Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                return;
            string strSQL = "", strSQL_Condition = "";
            string strLogDate;
            if (objParallelDatabaseExport.DatabaseType == "Oracle")
            {
                // For Oracle the date part is wrapped in To_Date with a fixed YYYY-MM-DD mask, so
                // a custom LogDateFormat must still produce that shape; other databases get the
                // date in quotes with 00:00 appended. Example: LogDate 2024-03-05 08:59:12 with no
                // format set gives To_Date('2024-03-05','YYYY-MM-DD') or '2024-03-05 00:00'.
                strLogDate = "To_Date('" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + "','YYYY-MM-DD')";
            }
            else
            {
                strLogDate = "'" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + " 00:00'";
            }
            // The time part defaults to HH:mm:ss, e.g. 08:59:12, and both the insert and the
            // duplicate check put it in quotes.
            string strLogTime = Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogTimeFormat.Trim() == "" ? "HH:mm:ss" : objParallelDatabaseExport.LogTimeFormat);
            string strLogDateTime;
            if (objParallelDatabaseExport.DatabaseType == "Oracle")
            {
                strLogDateTime = "To_Date('" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "','YYYY-MM-DD HH24:MI:SS')";
            }
            else
            {
                strLogDateTime = "'" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "'";
            }
            string strDownloadDate;
            if (objParallelDatabaseExport.DatabaseType == "Oracle")
            {
                strDownloadDate = "To_Date('" + Convert.ToDateTime(DateTime.Now).ToString(objParallelDatabaseExport.DownloadDateFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.DownloadDateFormat) + "','YYYY-MM-DD HH24:MI:SS')";
            }
            else
            {
                strDownloadDate = "'" + Convert.ToDateTime(DateTime.Now).ToString(objParallelDatabaseExport.DownloadDateFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.DownloadDateFormat) + "'";
            }
            // The DownloadDate argument is replaced by the current time, rendered in the
            // configured download format or yyyy-MM-dd HH:mm:ss.
            DownloadDate = strDownloadDate;
            // The RFID card and issue number are fixed: a single space and 1, so the
            // card-with-issue value is 1 followed by a space.
            string punchRFIDCard = " ";
            string punchRFIDIssueNo = "1";
            string strEmpFieldvalue = " ";
            string conn = string.Empty;
            // The connection string is built from the settings for SQL Server (Windows or SQL
            // authentication), MS Access and Oracle. Any other DatabaseType leaves it empty, and
            // Open then throws InvalidOperationException.
            if (objParallelDatabaseExport.DatabaseType == "SQL Server")
            {
                if (objParallelDatabaseExport.Authentication == "Windows Authentication")
                {
                    conn = "Provider=SQLOLEDB;Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";Integrated Security=SSPI;";
                }
                else
                {
                    conn = "Provider=SQLOLEDB;Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";User ID=" + objParallelDatabaseExport.UserName + ";Password=" + objParallelDatabaseExport.DatabasePassword + ";";
                }
            }
            else if (objParallelDatabaseExport.DatabaseType == "MS Access")
            {
                conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + objParallelDatabaseExport.FilePath;
            }
            else if (objParallelDatabaseExport.DatabaseType == "Oracle")
            {
                conn = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelDatabaseExport.DatabaseServer + ")(PORT = " + objParallelDatabaseExport.PortNumber + ")))(CONNECT_DATA = (SERVICE_NAME = " + objParallelDatabaseExport.ServiceName + "))); User Id =" + objParallelDatabaseExport.UserName + "; Password = " + objParallelDatabaseExport.DatabasePassword + ";";
            }
            OleDbConnection objCn = new OleDbConnection(conn);
            objCn.Open();

            // strEmpFieldvalue starts as one space, and PadLeft only lengthens it: length 4 with
            // prefix character 0 gives 000 followed by the space. Convert.ToChar on a string needs
            // exactly one character, so a longer or empty prefix text throws FormatException.
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodePrefixText))
            {
                strEmpFieldvalue = strEmpFieldvalue.PadLeft(Convert.ToInt16(objParallelDatabaseExport.EmpCodePrefixLength), Convert.ToChar(objParallelDatabaseExport.EmpCodePrefixText));
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmployeeCodePrefix))
            {
                // The employee code is left-padded to the configured length, e.g. 105 with length
                // 6 and prefix 0 becomes 000105; a code already that long is unchanged.
                EmployeeCode = EmployeeCode.PadLeft(Convert.ToInt16(objParallelDatabaseExport.EmployeeCodeLength), Convert.ToChar(objParallelDatabaseExport.EmployeeCodePrefixText));
            }

            if (objParallelDatabaseExport.DeviceIdPrefixText != "")
            {
                // The device id is padded the same way whenever a device prefix character is
                // configured.
                DeviceId = DeviceId.PadLeft(Convert.ToInt16(objParallelDatabaseExport.DeviceIdPrefixLength), Convert.ToChar(objParallelDatabaseExport.DeviceIdPrefixText));
            }
            if (objParallelDatabaseExport.PunchDirectionInName != "")
            {
                // Direction codes are mapped to the configured names in two passes: first 0, 3, 4
                // and in take the In name, then 1, 2, 3, 5 and out take the Out name. Code 3 is in
                // both lists, so it ends as the In name when one is configured, and as the Out
                // name only when the In name is empty.
                if (punchDirection == "0" || punchDirection == "3" || punchDirection == "4" || punchDirection == "in")
                {
                    punchDirection = objParallelDatabaseExport.PunchDirectionInName;
                }
            }
            if (objParallelDatabaseExport.PunchDirectionOutName != "")
            {
                if (punchDirection == "1" || punchDirection == "2" || punchDirection == "3" || punchDirection == "5" || punchDirection == "out")
                {
                    punchDirection = objParallelDatabaseExport.PunchDirectionOutName;
                }
            }
            // Columns are appended in a fixed order, each only when its mapped field name is set.
            // The values below follow the same order and the same conditions, so the two lists
            // line up.
            strSQL = "Insert into " + objParallelDatabaseExport.TableNameMappedField.Trim() + "(";
            if (objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.EmployeeCodeMappedField.Trim() + ",";
            if (objParallelDatabaseExport.EmpCodeFieldName.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.EmpCodeFieldName.Trim() + ",";
            if (objParallelDatabaseExport.LogDateMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.LogDateMappedField.Trim() + ",";
            if (objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.LogDateTimeMappedField.Trim() + ",";
            if (objParallelDatabaseExport.LogTimeMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.LogTimeMappedField.Trim() + ",";
            if (objParallelDatabaseExport.RFIDMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.RFIDMappedField.Trim() + ",";
            if (objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() + ",";
            if (objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() + ",";
            if (objParallelDatabaseExport.DeviceNameMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.DeviceNameMappedField.Trim() + ",";
            if (objParallelDatabaseExport.DeviceIdMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.DeviceIdMappedField.Trim() + ",";
            if (objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.PunchDirectionMappedField.Trim() + ",";
            if (objParallelDatabaseExport.WorkCodeMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.WorkCodeMappedField.Trim() + ",";
            if (objParallelDatabaseExport.DownloadDateMappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.DownloadDateMappedField.Trim() + ",";
            if (objParallelDatabaseExport.ReservedField1MappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.ReservedField1MappedField.Trim() + ",";
            if (objParallelDatabaseExport.ReservedField2MappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.ReservedField2MappedField.Trim() + ",";
            if (objParallelDatabaseExport.ReservedField3MappedField.Trim() != "")
                strSQL = strSQL + objParallelDatabaseExport.ReservedField3MappedField.Trim() + ",";

            // The trailing comma is cut before the closing parenthesis. If no field is mapped at
            // all, LastIndexOf finds no comma and returns -1, and Remove throws
            // ArgumentOutOfRangeException.
            strSQL = strSQL.Remove(strSQL.LastIndexOf(","));
            strSQL = strSQL + ") Values(";
            if (objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "")
                strSQL = strSQL + "'" + EmployeeCode + "',";
            if (objParallelDatabaseExport.EmpCodeFieldName.Trim() != "")
                strSQL = strSQL + "'" + strEmpFieldvalue + "',";
            if (objParallelDatabaseExport.LogDateMappedField.Trim() != "")
                strSQL = strSQL + strLogDate + ",";
            if (objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "")
                strSQL = strSQL + strLogDateTime + ",";
            if (objParallelDatabaseExport.LogTimeMappedField.Trim() != "")
                strSQL = strSQL + "'" + strLogTime + "',";
            if (objParallelDatabaseExport.RFIDMappedField.Trim() != "")
                strSQL = strSQL + "'" + punchRFIDCard + "',";
            if (objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "")
                strSQL = strSQL + "'" + punchRFIDIssueNo + punchRFIDCard + "',";
            if (objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "")
                strSQL = strSQL + "'" + punchRFIDIssueNo + "',";
            if (objParallelDatabaseExport.DeviceNameMappedField.Trim() != "")
                strSQL = strSQL + "'" + DeviceName + "',";
            if (objParallelDatabaseExport.DeviceIdMappedField.Trim() != "")
                strSQL = strSQL + "'" + DeviceId + "',";
            if (objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "")
                strSQL = strSQL + "'" + punchDirection + "',";
            if (objParallelDatabaseExport.WorkCodeMappedField.Trim() != "")
                strSQL = strSQL + "'" + WorkCode + "',";
            if (objParallelDatabaseExport.DownloadDateMappedField.Trim() != "")
                strSQL = strSQL + DownloadDate + ",";
            if (objParallelDatabaseExport.ReservedField1MappedField.Trim() != "")
                strSQL = strSQL + "'" + objParallelDatabaseExport.ReservedField1MappedFieldValue + "',";
            if (objParallelDatabaseExport.ReservedField2MappedField.Trim() != "")
                strSQL = strSQL + "'" + objParallelDatabaseExport.ReservedField2MappedFieldValue + "',";
            if (objParallelDatabaseExport.ReservedField3MappedField.Trim() != "")
            {
                strSQL = strSQL + "'" + objParallelDatabaseExport.ReservedField3MappedFieldValue + "',";
            }

            strSQL = strSQL.Remove(strSQL.LastIndexOf(","));
            strSQL = strSQL + ")";

            // The duplicate check joins one equality per enabled uniqueness flag, each followed by
            // "and". E.g. the employee-code and date-time flags give Select 1 from T where
            // EmpCol='000105' and DateCol='2024-03-05 08:59:12' once the trailing "and" is
            // trimmed.
            strSQL_Condition = "Select 1 from " + objParallelDatabaseExport.TableNameMappedField + " where ";
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpDeviceCodeUnique))
                strSQL_Condition = strSQL_Condition +objParallelDatabaseExport.EmployeeCodeMappedField + "='" + EmployeeCode + "' and ";
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodeUnique))
                strSQL_Condition = strSQL_Condition + objParallelDatabaseExport.EmpCodeFieldName + "='" + strEmpFieldvalue + "' and ";
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogDateUnique))
                strSQL_Condition = strSQL_Condition + objParallelDatabaseExport.LogDateMappedField + "=" + strLogDate + " and ";
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogTimeUnique))
                strSQL_Condition = strSQL_Condition + objParallelDatabaseExport.LogTimeMappedField + "='" + strLogTime + "' and ";
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogDateTimeUnique))
                strSQL_Condition = strSQL_Condition + objParallelDatabaseExport.LogDateTimeMappedField + "=" + strLogDateTime + " and ";
            if (Convert.ToBoolean(objParallelDatabaseExport.IsRFIDUnique))
                strSQL_Condition = strSQL_Condition + objParallelDatabaseExport.RFIDMappedField + "='" + punchRFIDCard + "' and ";

            string sNo = punchRFIDIssueNo.ToString() + punchRFIDCard.ToString();
            if (Convert.ToBoolean(objParallelDatabaseExport.IsRFIDNoWithIssueNoUnique))
                strSQL_Condition = strSQL_Condition + objParallelDatabaseExport.RFIDNoWithIssueNoMappedField + "='" + sNo + "' and ";


            // With no flag enabled the text still ends in "where", which is cut off, and the query
            // is not run at all: objReader stays null and the punch is inserted.
            bool blnHasUniqueCondition = !strSQL_Condition.EndsWith("where ");
            if (!blnHasUniqueCondition)
            {
                strSQL_Condition = strSQL_Condition.Remove(strSQL_Condition.LastIndexOf("where"));
            }

            if (strSQL_Condition.EndsWith("and "))
            {
                strSQL_Condition = strSQL_Condition.Remove(strSQL_Condition.LastIndexOf("and"));
            }
            OleDbCommand objcommand = new OleDbCommand(strSQL_Condition, objCn);
            object objReader = blnHasUniqueCondition ? objcommand.ExecuteScalar() : null;
            // A null scalar means no matching row, so the insert runs; a match returns 1 from
            // Select 1 and skips it.
            if (objReader == null)
            {
                objcommand = new OleDbCommand(strSQL, objCn);
                objcommand.ExecuteNonQuery();
            }
            else if (objReader != null)
            {
                if (Convert.ToInt16(objReader) == 0)
                {
                    objcommand = new OleDbCommand(strSQL, objCn);
                    objcommand.ExecuteNonQuery();
                }
            }
            
            
            objcommand.Dispose();
            objCn.Close();
        }
        #endregion

        #region AddEmployeeFingerPrintFromSensor
        /// <summary>
        /// Inserts or updates a sensor-captured template keyed by code, BioVersion and BioId. A new
        /// row gets the code as its name, privilege 0, empty password and card, and DeviceId 0.
        /// </summary>
        public void AddEmployeeFingerPrintFromSensor(string EmployeeCodeInDevice, string BioVersion, string BioId, string Bio)
        {
            string strSQL = "";
            strSQL = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and BioVersion='" + BioVersion + "' and BioId=" + BioId;
            int intCount = 0;
            intCount = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
            if (intCount == 0)
            {
                strSQL = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) Values('" + EmployeeCodeInDevice + "','" + EmployeeCodeInDevice + "',0,'" + BioVersion + "','" + BioId + "','" + Bio + "','','',0)";
                eTime_ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "Update EmployeesBio set BioVersion='" + BioVersion + "',BioId=" + BioId + ",Bio='" + Bio + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and BioVersion='" + BioVersion + "' and BioId=" + BioId;
                eTime_ExecuteNonQuery(strSQL);
            }
        }
        #endregion

        #region AddEmployeeBioPasswordandCardDetails
        /// <summary>
        /// When the code has no EmployeesBio row on any device, inserts one with BioId -1 and
        /// DeviceId 0 to hold the password and card. Otherwise it updates password, card and issue
        /// count on every row of the code, across all devices. AddEmployeeBio later removes such -1
        /// rows when a real template arrives.
        /// </summary>
        public void AddEmployeeBioPasswordandCardDetails(string EmployeeCodeInDevice, string BioPassword, string RFIDCard, String RFIDIssuedNoOfTimes)
        {
            string strSQL;
            strSQL = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            int intCount = 0;
            intCount = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
            if (intCount == 0)
            {
                strSQL = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId,RFIDIssuedNoOfTimes) Values('"
                    + EmployeeCodeInDevice + "','','0','9','-1','','" + BioPassword + "','" + RFIDCard + "','0','" + RFIDIssuedNoOfTimes + "')";
                eTime_ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "Update EmployeesBio set BioPassword='" + BioPassword + "',CardNumber='" + RFIDCard 
                    + "',RFIDIssuedNoOfTimes='" + RFIDIssuedNoOfTimes + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
                eTime_ExecuteNonQuery(strSQL);
            }        
        }
        #endregion

        #region AddEmployeeCardDetails
        /// <summary>
        /// Card-only version of the method above: the same -1 placeholder row when none exists,
        /// otherwise the card is set on every row of the code.
        /// </summary>
        public void AddEmployeeCardDetails(string EmployeeCodeInDevice, string RFIDCard)
        {
            string strSQL;
            strSQL = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            int intCount = 0;
            intCount = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
            if (intCount == 0)
            {
                strSQL = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) Values('" + EmployeeCodeInDevice + "','','0','9','-1','','','" + RFIDCard + "','0')";
                eTime_ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "Update EmployeesBio set CardNumber='" + RFIDCard + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
                eTime_ExecuteNonQuery(strSQL);
            }
        }
        #endregion

        #region AddPushEmployeeBioBasicInformation
        /// <summary>
        /// Stores the user record a push device sends. A missing employee is created in the
        /// device's company with leave allotted; then this device's EmployeesBio row for the code
        /// is replaced with the hashtable's values.
        /// </summary>
        public void AddPushEmployeeBioBasicInformation(Hashtable objHashtable)
        {
            // Add the employee if missing
            string employeesql = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"] + "' and RecordStatus=1";
            int strcount = 0;
            strcount = Convert.ToInt16(eTime_ExecuteScalar(employeesql));
            long empsd = 0;
            // The company is resolved before the existence check, so the setting and the device
            // row are read even for a known employee. A DeviceId above 32767 overflows
            // Convert.ToInt16.
            int devidnew = Convert.ToInt16(objHashtable["DeviceId"]);
            int ScompanyIdNew = 1;
            ScompanyIdNew = GetCompanyIdByDeviceId(devidnew);

            if (strcount == 0)
            {
                string EmployeeName = objHashtable["EmployeeName"].ToString().Trim();
                if (EmployeeName == "")
                {
                    EmployeeName = objHashtable["EmployeeCodeInDevice"].ToString();
                }
                // This placeholder carries no StringCode or NumericCode, unlike the ones made by
                // AddDeviceLogs and AddEmployeeBio.
                string neweemployeeinserrtsql = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,"
                + "LoginName,LoginPassword,ShiftType,RecordStatus) Values('',"
                + 1 + "," + ScompanyIdNew + "," + 1 + ",'Working','',#" + "1900-01-01" + "#,'','','" + objHashtable["EmployeeCodeInDevice"].ToString() + "',#" + "3000-01-01" + "#,#" + "1900-01-01" + "#,'Male','','','','" + EmployeeName + "','','" + string.Empty + "',#" + "1900-01-01" + "#,'','" + objHashtable["EmployeeCodeInDevice"].ToString() + "','Permanent','',0,0,-1,'','','Single Shift in a Day','1')";
                eTime_ExecuteNonQuery(neweemployeeinserrtsql);

                string empLeavesql = "Select EmployeeId,CategoryId,Gender from Employees where EmployeeCode='" + objHashtable["EmployeeCodeInDevice"] + "'";
                OleDbDataReader newobjemployeeReader = eTime_ExecuteReader(empLeavesql);
                newobjemployeeReader.Read();
                empsd = Convert.ToInt64(newobjemployeeReader["EmployeeId"]);
                AddEmployeeLeaveSummary(newobjemployeeReader["CategoryId"].ToString(), newobjemployeeReader["EmployeeId"].ToString(), newobjemployeeReader["Gender"].ToString(), "1900-01-01", "1900-01-01");
                newobjemployeeReader.Close();
                newobjemployeeReader.Dispose();
            }
            // Delete the existing records of this device so the same PIN can exist on different devices
            string condition = "";
            condition = "Delete from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString()
                     + "' and DeviceId=" + objHashtable["DeviceId"].ToString();
            eTime_ExecuteNonQuery(condition);

            // Every hashtable key becomes an EmployeesBio column, so the caller's keys must match
            // that table.
            condition = generateInsertCommand("EmployeesBio", objHashtable);
            eTime_ExecuteNonQuery(condition);
        }
        #endregion

        #region AddSlaveDevicePushEmployeeBioBasicInformation
        /// <summary>
        /// Same replacement of this device's EmployeesBio row as the method above, but no employee
        /// is created.
        /// </summary>
        public void AddSlaveDevicePushEmployeeBioBasicInformation(Hashtable objHashtable)
        {
            // Delete the existing records of this device so the same PIN can exist on different devices
            string condition = "";
            condition = "Delete from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString()
                     + "' and DeviceId=" + objHashtable["DeviceId"].ToString();
            eTime_ExecuteNonQuery(condition);

            condition = generateInsertCommand("EmployeesBio", objHashtable);
            eTime_ExecuteNonQuery(condition);
        }
        #endregion

        #region AddEmployeeLeaveSummary
        /// <summary>
        /// Gives a newly created employee their leave records, doing nothing if any
        /// EmployeesLeavesBalance row already exists for them. Otherwise each active leave type for
        /// All or the employee's gender gets an auto-allotment history row, or, for yearly types
        /// counted from joining, an immediate credit. UpdateEmployeeLeaveBalanceByEmployeeId then
        /// runs once with the joining and confirmation dates.
        /// </summary>
        private void AddEmployeeLeaveSummary(string CategoryId, string EmployeeId, string Gender, string DOJ, string DOC)
        {

            string strSQL = "Select count(*) from EmployeesLeavesBalance where EmployeeId=" + EmployeeId;

            object value = eTime_ExecuteScalar(strSQL);
            // A null count or a count of zero leads to the allotment; any positive count skips it.
            if (value != null && Convert.ToDouble(value) > 0)
            {
            }
            else
            {
                DataTable objLeaveAllotmentCategory = new DataTable();
                // The category allotment view is loaded once and searched per leave type with
                // DataTable.Select. CategoryId is pasted unquoted, so it must be numeric.
                eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", objLeaveAllotmentCategory);

                strSQL = "Select * from LeaveTypes where (Gender='All' or Gender='" + Gender + "') and RecordStatus=1";
                using (OleDbDataReader objReader = eTime_ExecuteReader(strSQL))
                {
                DateTime dtDate=DateTime.MinValue;
                while (objReader.Read())
                {
                    dtDate = DateTime.MinValue;
                    // The base date is the joining or the confirmation date, as AllotFrom says;
                    // any other AllotFrom value leaves DateTime.MinValue.
                    if (objReader["AllotFrom"].ToString() == "JoiningDate")
                    {
                        dtDate = Convert.ToDateTime(DOJ);
                    }
                    else if (objReader["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        dtDate = Convert.ToDateTime(DOC);
                    }
                    // A base date before 1 January of the current year moves into January of this
                    // year, keeping its day. A joining date of 1900-01-01 becomes 2024-01-01 in
                    // 2024, and one on the 31st becomes 31 January, which January always has.
                    // MinValue also passes this test but matches neither inner branch, so it stays
                    // MinValue.
                    if (Convert.ToDateTime(dtDate) < Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-01")) 
                    {
                        if (objReader["AllotFrom"].ToString() == "JoiningDate")
                        {                            
                            dtDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-" + Convert.ToDateTime(DOJ).ToString("dd"));
                        }
                        else if (objReader["AllotFrom"].ToString() == "ConfirmationDate")
                        {                            
                            dtDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-" + Convert.ToDateTime(DOC).ToString("dd"));
                        }
                        
                    }                    
                    if(dtDate==DateTime.MinValue)
                    {
                        // A base date still at MinValue is replaced by 3000-01-01.
                        dtDate = Convert.ToDateTime("3000-01-01");
                    }
                    // The date then steps back one period: from 2024-01-01, Monthly gives
                    // 2023-12-01, Quarterly 2023-10-01, Half Yearly 2023-07-01 and Yearly
                    // 2023-01-01.
                    if (objReader["AllotmentType"].ToString() == "Monthly")
                        dtDate = dtDate.AddMonths(-1);
                    else if (objReader["AllotmentType"].ToString() == "Quarterly")
                        dtDate = dtDate.AddMonths(-3);
                    else if (objReader["AllotmentType"].ToString() == "Half Yearly")
                        dtDate = dtDate.AddMonths(-6);
                    else if (objReader["AllotmentType"].ToString() == "Yearly")
                        dtDate = dtDate.AddMonths(-12);
                    // A matching category row, when present, supplies the YearlyLimit for the
                    // joining-date yearly credit below; otherwise the leave type's own limit is
                    // used.
                    DataRow obRow = objLeaveAllotmentCategory.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + objReader["LeaveTypeId"].ToString()).FirstOrDefault();
                    if (objReader["AllotmentType"].ToString()!="Yearly")
                    {
                        // For every non-yearly type the history row records the stepped-back date.
                        strSQL = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + objReader["LeaveTypeId"].ToString() + "',#" + dtDate.ToString("yyyy-MM-dd") + "#)";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    else
                    {
                        // Yearly types counted from anything other than the joining date record
                        // LeaveTypeEffFrom minus one year. The stepped-back date above plays no
                        // part for yearly types.
                        if (objReader["AllotFrom"].ToString() != "JoiningDate")
                        {
                            strSQL = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + objReader["LeaveTypeId"].ToString() + "',#" + Convert.ToDateTime(objReader["LeaveTypeEffFrom"]).AddYears(-1).ToString("yyyy-MM-dd") + "#)";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            // The joining-date yearly type is credited now only if today is on or
                            // after this year's month and day of LastLeaveCreditedOn; with 04-01
                            // stored, a run on 15 March credits nothing. A stored 29 February
                            // makes the date text invalid in a non-leap year, and
                            // Convert.ToDateTime throws.
                            if (DateTime.Now.Date >= Convert.ToDateTime(DateTime.Now.Year + "-" + Convert.ToDateTime(objReader["LastLeaveCreditedOn"]).ToString("MM-dd")))
                            {

                                EmployeeLeaveEntryManagement objEmpLeaveEntryObj = new EmployeeLeaveEntryManagement();
                                if (obRow == null)
                                {
                                    // The credit is for the current year and passes this year's
                                    // month and day of LeaveTypeEffFrom as both dates.
                                    objEmpLeaveEntryObj.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, objReader["LeaveTypeId"].ToString(), Convert.ToDouble(objReader["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" +  Convert.ToDateTime(objReader["LeaveTypeEffFrom"]).ToString("MM-dd"), DateTime.Now.Year + "-" + Convert.ToDateTime(objReader["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                }
                                else
                                {
                                    objEmpLeaveEntryObj.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, obRow["LeaveTypeId"].ToString(), Convert.ToDouble(obRow["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" +  Convert.ToDateTime(objReader["LeaveTypeEffFrom"]).ToString("MM-dd"), DateTime.Now.Year + "-" + Convert.ToDateTime(objReader["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                }
                            }
                        }
                    }

                }

                objReader.Close();
                }

                EmployeeLeaveEntryManagement objEmployeeLeaveEntryObj = new EmployeeLeaveEntryManagement();
                // Runs after every leave type has been handled. DOJ and DOC are parsed with
                // Convert.ToDateTime, so both must be valid date text.
                objEmployeeLeaveEntryObj.UpdateEmployeeLeaveBalanceByEmployeeId(EmployeeId, Convert.ToDateTime(DOJ), Convert.ToDateTime(DOC), Gender);
            }
        }
        #endregion

        #region AddPushEmployeeBioFingPrintInformation
        /// <summary>
        /// Replaces one fingerprint template; the delete treats a null BioType as FP, so older
        /// untyped rows are replaced too. FID is appended unquoted and must be numeric, and every
        /// hashtable key becomes a UsersFP column.
        /// </summary>
        public void AddPushEmployeeBioFingerPrintInformation(Hashtable objHashtable)
        {
            // Delete the existing fingerprint of the employee on this device
            string condition = "Delete from UsersFP where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString()
                     + "' and (BioType='FP' or BioType is null ) and BioVersion='" + objHashtable["BioVersion"].ToString() + "' and FID=" + objHashtable["FID"].ToString() + " and DeviceId=" + objHashtable["DeviceId"].ToString();
            eTime_ExecuteNonQuery(condition);
            condition = generateInsertCommand("UsersFP", objHashtable);
            eTime_ExecuteNonQuery(condition);
        }
        #endregion

        #region AddPushEmployeeBioFPFaceInformation
        /// <summary>
        /// Face counterpart: only rows whose BioType is exactly Face are replaced, so FP and
        /// untyped rows with the same FID stay.
        /// </summary>
        public void AddPushEmployeeBioFaceInformation(Hashtable objHashtable)
        {
            // Delete the existing face template of the employee on this device
            string condition = "Delete from UsersFP where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString()
                     + "' and BioType='Face' and BioVersion='" + objHashtable["BioVersion"].ToString() + "' and FID=" + objHashtable["FID"].ToString() + " and DeviceId=" + objHashtable["DeviceId"].ToString();
            eTime_ExecuteNonQuery(condition);
            condition = generateInsertCommand("UsersFP", objHashtable);
            eTime_ExecuteNonQuery(condition);
        }
        #endregion

        #region DeleteEmployeeBioUserFpsByEmployeeCodeInDevice
        /// <summary>
        /// Removes a user's templates and bio row on one device; DeviceId is written in quotes
        /// here.
        /// </summary>
        public void DeleteEmployeeBioUserFpsByEmployeeCodeInDevice(string EmployeeCodeInDevice, string DeviceId)
        {
            //Delete Pending Employee Bio from UsersFP Table
            string condition = "Delete from UsersFP where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and DeviceId='" + DeviceId + "'";
            eTime_ExecuteNonQuery(condition);
            condition = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and DeviceId='" + DeviceId + "'";
            eTime_ExecuteNonQuery(condition);
        }
        #endregion

        #region DeleteEmployeeBioUserFpsByEmpCodeInDevice
        /// <summary>
        /// Removes a user's templates and bio rows on every device.
        /// </summary>
        public void DeleteEmployeeBioUserFpsByEmpCodeInDevice(string EmployeeCodeInDevice)
        {
            //Delete Pending Employee Bio from UsersFP Table
            string condition = "Delete from UsersFP where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            eTime_ExecuteNonQuery(condition);
            condition = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            eTime_ExecuteNonQuery(condition);
        }
        #endregion

        #region ExcuteCommand
        /// <summary>
        /// Runs the caller's statement text unchanged.
        /// </summary>
        public void ExcuteCommand(string str)
        {
            eTime_ExecuteNonQuery(str);
        }

        /// <summary>
        /// Passes the helper's integer through Convert.ToInt16, so a result outside -32768 to 32767
        /// throws OverflowException.
        /// </summary>
        public int ExcuteSCommand(string str)
        {
            int intValue = Convert.ToInt16(eTime_ExecuteScalarInt(str));
            return intValue;
        }
        #endregion
    }

}
