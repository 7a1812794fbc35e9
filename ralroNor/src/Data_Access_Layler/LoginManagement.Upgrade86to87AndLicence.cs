/*
 * Upgrades the stored schema from version 8.6 to 8.7, moves device logs into one table per month,
 * and works out license, trial and activation state for a MasterDetail object. OfficueSuite86to87
 * reads the Version column of MasterSettings and acts only on the exact 8.6 string: it adds
 * columns using the SQL dialect for the current DatabaseType, then writes the 8.7 string both to
 * the table and to the caller's object. CheckLicenseKey fills the same MasterDetail from
 * MasterSettings. It reads the stored keys, the trial date and the live counts, splits each key on
 * dashes, and compares the key's activation part with codes built by GetActivationcode and its
 * sibling generators. All database access goes through the inherited eTime_ helpers, the shared
 * DatabaseType and the shared connection, and progress lines are appended to Error.txt in the
 * application base directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Data.OleDb;
using System.Windows.Forms;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
       /// <summary>
       /// Every path returns an empty string. The real effect is the schema change plus the new
       /// Version value written into objMasterDetail, which is passed by ref.
       /// </summary>
       private string OfficueSuite86to87(ref  ClassObj.MasterDetail objMasterDetail)
       {
           #region Updating Version OfficueSuite86to87
            string strCommandText = string.Empty;
            string strCurrentVersion = "";
            strCommandText = "Select Version from MasterSettings";
           strCurrentVersion =  eTime_ExecuteScalar(strCommandText).ToString ();
           writeErrorLogFile("begin Updating Version OfficueSuite86to87");
           writeErrorLogFile("Begin version OfficueSuite86to87 and Current version - " + strCurrentVersion);

           // The match is exact and case-sensitive, so any other text, trailing spaces included,
           // leaves the database alone. A second run finds the 8.7 string and skips everything,
           // which makes the step repeatable.
           if (strCurrentVersion.Equals("Pelvalio Smart Office Suite 8.6"))
           {
             
               // Access and SQL Server are matched case-sensitively, while Oracle is matched after
               // lowercasing. A DatabaseType that matches none of them adds no columns but still
               // has its version raised below.
               if (DatabaseType == "MS Access")
               {
                   strCommandText = "  Alter table EmployeeLeaveEntries Add AttachmentFileName Text(200)";
                   eTime_ExecuteNonQueryWithTryCatch(strCommandText);

                   strCommandText = "  Alter table mastersettings Add MailApprovalURL Text(200)";
                   eTime_ExecuteNonQueryWithTryCatch ( strCommandText);


                    strCommandText = "  Alter table Devices Add MachineId Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strCommandText);
                    strCommandText = "  Alter table Devices Add IsFaceDevice int";
                    eTime_ExecuteNonQueryWithTryCatch(strCommandText);                  
                    // Field45 and the issingleatttable setting share one try block with an empty
                    // catch. If the ALTER throws, the setting update is skipped, yet the version
                    // is still raised afterwards.
                    try
                   {
                       strCommandText = "  Alter table ExcelAttendanceLogs_CustomizeReport Add  Field45 Text(50)";
                       eTime_ExecuteNonQuery (strCommandText);

                       // Web installs get issingleatttable=0 and desktop installs get 1. The
                       // UPDATE has no WHERE clause, so it changes every MasterSettings row.
                       if (DatabaseGlobal.IsWebApplication )
                      { 
                       strCommandText = "  Update  MasterSettings set  issingleatttable=0";
                       eTime_ExecuteNonQuery(strCommandText);
                      }
                       else 
                       {
                           strCommandText = "  Update  MasterSettings set  issingleatttable=1";
                          eTime_ExecuteNonQuery(strCommandText);
                       }
                   }
                   catch (Exception ex)
                   { }
                    
               }
               else if (DatabaseType == "SQL Server")
               {
                   strCommandText = "  Alter table mastersettings Add MailApprovalURL varchar(200)";
                   eTime_ExecuteNonQueryWithTryCatch ( strCommandText);

                   strCommandText = "  Alter table EmployeeLeaveEntries Add AttachmentFileName varchar(200)";
                   eTime_ExecuteNonQueryWithTryCatch ( strCommandText);

                    strCommandText = "Alter table Devices Add MachineId varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strCommandText);

                    strCommandText = "  Alter table Devices Add IsFaceDevice int";
                    eTime_ExecuteNonQueryWithTryCatch(strCommandText);
                   // Follows the Access branch, but targets ExcelAttendanceLogs_Report and uses
                   // varchar column types.
                   try
                   {
                       strCommandText = "  Alter table ExcelAttendanceLogs_Report Add  Field45 varchar(50)";
                       eTime_ExecuteNonQuery(strCommandText);
                       if (DatabaseGlobal.IsWebApplication )
                       {
                           strCommandText = "  Update  MasterSettings set  issingleatttable=0";
                           eTime_ExecuteNonQuery(strCommandText);
                       }
                       else
                       {
                           strCommandText = "  Update  MasterSettings set  issingleatttable=1";
                           eTime_ExecuteNonQuery(strCommandText);
                       }
                   }
                   catch (Exception ex)
                   { }
               }
               else if (DatabaseType.ToLower()  == "oracle")
               {
                   // Oracle needs the parenthesised ADD form and uses NUMBER(10,0) for the flag.
                   // This branch adds no Field45 column and leaves issingleatttable unchanged.
                   strCommandText = "  ALTER TABLE MASTERSETTINGS ADD (MAILAPPROVALURL VARCHAR2(200))";
                   eTime_ExecuteNonQueryWithTryCatch ( strCommandText);

                   strCommandText = "  ALTER TABLE EMPLOYEELEAVEENTRIES ADD (ATTACHMENTFILENAME VARCHAR2(200))";
                   eTime_ExecuteNonQueryWithTryCatch(strCommandText);

                    strCommandText = "ALTER TABLE DEVICES ADD(MACHINEID VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strCommandText);

                    strCommandText = "  ALTER TABLE DEVICES ADD (ISFACEDEVICE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strCommandText);                    
                }

               // The version is written last. An exception that escapes the steps above therefore
               // leaves the 8.6 string stored, and the whole step runs again on the next call.
               strCommandText = "Update MasterSettings set Version='Pelvalio Smart Office Suite 8.7'";
                       eTime_ExecuteNonQuery(strCommandText);

               // Keeps the caller's in-memory copy in step with the row just written.
               objMasterDetail.Version = "Pelvalio Smart Office Suite 8.7";
               writeErrorLogFile("end Updating Version OfficueSuite86to87");
           }
            return "";
        #endregion

        }

        /// <summary>
        /// Moves every DeviceLogs row into tables named by month and year. It walks one month per
        /// pass, from the month of the earliest log up to the latest log.
        /// </summary>
        private void TransferLogstoMonthWiseTable()
        {
            #region Transfer Logs to Month wise Table
            // On an empty DeviceLogs table both aggregates come back as DBNull. The check below
            // uses that to do nothing.
            string strSql = "Select max(LogDate) as MaxLogDate,Min(LogDate) as MinLogDate from DeviceLogs";
            OleDbDataReader objRecord = eTime_ExecuteReader(strSql);
            if (objRecord.Read())
            {
                if (objRecord["MaxLogDate"] != DBNull.Value)
                {
                   DateTime srtMaxLogDate =  Convert .ToDateTime  ( objRecord["MaxLogDate"]);
                   // Only the Month and Year of the loop date are used, so stepping with AddMonths
                   // from the first day of the earliest log's month visits one month per pass.
                   DateTime dtFirstLogDate = Convert.ToDateTime(objRecord["MinLogDate"]);
                   for (DateTime srtMinLogDate = new DateTime(dtFirstLogDate.Year, dtFirstLogDate.Month, 1); srtMinLogDate <= srtMaxLogDate; srtMinLogDate = srtMinLogDate.AddMonths(1))
                    {

                        // The month is not zero-padded. Month 3 gives DeviceLogs_3_ followed by
                        // the four-digit year, and month 12 gives DeviceLogs_12_ followed by the
                        // year.
                        string strMonthWiseTable = "DeviceLogs_" + srtMinLogDate.Month  + "_" + srtMinLogDate.Year ;
                        string strDate1 = srtMinLogDate.Year.ToString() + "-" + srtMinLogDate.Month.ToString() + "-01 00:00";
                        // The range runs from day 01 at 00:00 to the last day given by DaysInMonth
                        // at 23:59, so a leap-year February ends on day 29.
                        string strDate2 = srtMinLogDate.Year.ToString() + "-" + srtMinLogDate.Month.ToString() + "-" + DateTime.DaysInMonth(srtMinLogDate.Year, srtMinLogDate.Month).ToString() + " 23:59";
                        // The #...# delimiters are the Access date-literal form. The same two
                        // bounds are reused for the count, the copy and the delete.
                        string strsql1 = "select count(*) from DeviceLogs where LogDate between #" + strDate1 + "# and #" + strDate2 + "#";
                        long lngCnt = Convert.ToInt64(eTime_ExecuteScalar(strsql1));
                        // A month with no logs creates no table, so a table exists only for a
                        // month that had rows.
                        if (lngCnt > 0)
                        {
                            if
                                (DatabaseType == "SQL Server")
                            {
                                // SQL Server gets an identity key and a lookup index on LogDate,
                                // UserId and DeviceId. It also gets a unique UserId and LogDate
                                // index with IGNORE_DUP_KEY on, so a duplicate pair in the insert
                                // is dropped with a warning instead of failing the statement.
                                strsql1 = "CREATE TABLE dbo." + strMonthWiseTable + "(DeviceLogId int IDENTITY(1,1) NOT NULL,	DownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL)";
                                eTime_ExecuteNonQuery(strsql1);                                

                                strsql1 = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + strMonthWiseTable + " ON " + strMonthWiseTable + " (LogDate ASC,UserId ASC,DeviceId ASC)";
                                eTime_ExecuteNonQuery(strsql1);

                                strsql1 = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + strMonthWiseTable + " ON " + strMonthWiseTable + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                                eTime_ExecuteNonQuery(strsql1);                               
                            }
                            else if (DatabaseType == "MS Access")
                            {
                                // The Access table gets an AUTOINCREMENT primary key named after
                                // the table, plus a unique index on UserId and LogDate.
                                strsql1 = "CREATE TABLE " + strMonthWiseTable + " (DeviceLogId AUTOINCREMENT Not Null, DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Constraint " + strMonthWiseTable + "_PK Primary Key (DeviceLogId))";
                                eTime_ExecuteNonQuery(strsql1);

                                strsql1 = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + strMonthWiseTable + " (UserId ASC, LogDate ASC)";
                                eTime_ExecuteNonQuery(strsql1);
                            }

                            //COPY FROM DEVICELOGS TO MONTH WISE TABLES
                            string strsql3 = "Insert into " + strMonthWiseTable + " select DownloadDate, DeviceId, UserId, LogDate, Direction, AttDirection, AlternateAttDirection, StatusCode, WorkCode, Duration, Remarks, SMSFlag, VerificationMode, IsApproved from DeviceLogs where LogDate between #" + strDate1 + "# and #" + strDate2 + "#";
                            eTime_ExecuteNonQuery(strsql3);

                            //DELETE FROM DEVICELOGS TABLE
                            strsql3 = "Delete from DeviceLogs where LogDate between #" + strDate1 + "# and #" + strDate2 + "#";
                            eTime_ExecuteNonQuery(strsql3);
                        }
                    }
                }
                objRecord.Close();
            }
            #endregion
        }

        /// <summary>
        /// Fills objMasterDetail with counts, trial dates, activation codes and validity flags. The
        /// key-validity, trial and expiry flags are only ever set to true here, so their starting
        /// values on the caller's object decide the other outcome.
        /// </summary>
        public void CheckLicenseKey(ref ClassObj.MasterDetail objMasterDetail)
        {
            string strSql=string.Empty;
            string strLicenceKey = "";
            string strPayrollLiecenceKey = "";
            string strVersion = "";
            string strTrialDate = "";

            writeErrorLogFile("Enter 1");
            objMasterDetail.PyrollLicenseKey = "";
            strSql = "Select LiecenceKey from MasterSettings";
            // Each read has its own empty catch. A failed query leaves that key as an empty
            // string, which later code treats as no key.
            try
            {
                strLicenceKey = eTime_ExecuteScalar(strSql).ToString();
            }
            catch (Exception ex)
            {

            }
            strSql = "Select PyrollLicenseKey from MasterSettings";
            try
            {
                strPayrollLiecenceKey = eTime_ExecuteScalar(strSql).ToString();
            }
            catch (Exception ex)
            {

            }
            try{
            objMasterDetail.PyrollLicenseKey = strPayrollLiecenceKey;
            objMasterDetail.EncryptedLiecenceKey = strLicenceKey;
            }
            catch (Exception ex)
            {
            }
            try
            {
                strSql = "Select Version from MasterSettings";
                strVersion = eTime_ExecuteScalar(strSql).ToString();
                // The stored product name in the version text is replaced with a display name
                // before the caller sees it.
                objMasterDetail.Version = strVersion.Replace("Pelvalio", "SmartOffice");
            }
            catch (Exception ex)
            {

            }
            writeErrorLogFile("Enter 2");
            //Writing data for Trail version.
            try
            {
                strSql = "Select TrialDate from MasterSettings";
                string strEncriptedTrialDate = "";

                strEncriptedTrialDate =  eTime_ExecuteScalar(strSql).ToString();
                // This fixed stored value marks a trial date that has not been set. It is replaced
                // with today's date, encrypted through CommonFunction.Encrypt and written back, so
                // the trial starts at the first check.
                if (strEncriptedTrialDate == "Haxs4CNuKCY=")
                {
                    DateTime dtTrialStrtDate = DateTime.Now;
                    strEncriptedTrialDate = CommonFunction.Encrypt(dtTrialStrtDate.ToString ("yyyy-MM-dd"));

                    strSql = "update MasterSettings set TrialDate='" + strEncriptedTrialDate + "'";
                    eTime_ExecuteNonQuery(strSql);
                }

               
                    // If decryption yields an empty string, the trial start is taken as ten days
                    // ago. With the 14-day window below, that leaves four days, since now minus 10
                    // plus 14 is now plus 4.
                    strTrialDate = CommonFunction.Decrypt(strEncriptedTrialDate);
                if (strTrialDate == "")
                {
                    DateTime dtTrialStrtDate = DateTime.Now;
                    dtTrialStrtDate = dtTrialStrtDate.AddDays(-10);
                    strTrialDate = dtTrialStrtDate.ToString ("yyyy-MM-dd");
                }
                objMasterDetail.TrialStartDate = strTrialDate;
                                    
                //Decrypting data for Trail version.
                if (!CommonFunction.IsValidDateTime(strTrialDate))
                {
                    DateTime dtTrialStrtDate = DateTime.Now;
                    objMasterDetail.ExpiredDate = dtTrialStrtDate.AddDays(-1);
                }
                else
                {
                    DateTime dtTrialStrtDate = Convert.ToDateTime(strTrialDate);
                    objMasterDetail.ExpiredDate = dtTrialStrtDate.AddDays(14);   
                }
            
            }
            catch (Exception ex)
            {
                // Any exception from the trial block, such as a failed query or a failed decrypt,
                // also gives an expiry of yesterday.
                DateTime dtTrialStrtDate = DateTime.Now;
                objMasterDetail.ExpiredDate = dtTrialStrtDate.AddDays(-1);
            }
            writeErrorLogFile("Enter 3");
            string strEmployeeCount="0";
            string strDeviceCount="0";

            long lngDeviceCnt=0;
            long lngEmpCnt=0;

            string strActivationCode="";

            long lngPayrollDeviceCnt=0;
            long lngPayrollEmpCnt=0;

            string strPayrollActivationCode="";

            // These defaults apply when no key is stored: 5 devices, and 200 employees for web or
            // 500 for desktop. The trial checks near the end enforce the same limits.
            if (eTimeMate.DatabaseGlobal.IsWebApplication )
            {
                lngDeviceCnt = 5;
                lngEmpCnt = 200;

            }
            else
            {
                lngDeviceCnt = 5;
                lngEmpCnt = 500;
            }

            //Counting No. of Employees and device.
            writeErrorLogFile("Enter 4");
            // Only employees with RecordStatus 1 and status Working count against the limit.
            strSql = "Select count(*) from Employees where RecordStatus=1 and Status= 'Working'";
            strEmployeeCount = eTime_ExecuteScalar(strSql).ToString();
            writeErrorLogFile("Enter 4a");
            // Devices with ids of 5 or below are not counted.
            strSql = "Select count(*) from Devices where DeviceId>5";
            strDeviceCount = eTime_ExecuteScalar(strSql).ToString();
            writeErrorLogFile("Enter 4b");
            string strEmpPhotoRepository = "";
            SettingsManagement objSettings = new SettingsManagement ();
            strEmpPhotoRepository = objSettings.GetSettingsScaler ( "MasterSettings","EmployeePhotoRepository");
            writeErrorLogFile("Enter 4c");
            // If the configured photo folder does not exist, the setting is pointed at Employee
            // Photos under the application base directory. Single quotes in the path are doubled
            // for the SQL literal. This code only updates the setting and does not create the
            // folder.
            if (System.IO.Directory.Exists(strEmpPhotoRepository) == false)
            { 
            strSql="Update MasterSettings Set EmployeePhotoRepository='" + AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "Employee Photos'";
            eTime_ExecuteNonQuery ( strSql );
            }

            strEmpPhotoRepository = "";
           
            // The same variable is reused to check the documents folder setting in the same way.
            strEmpPhotoRepository = objSettings.GetSettingsScaler("MasterSettings", "EmployeeDocumentRepository");

            if (System.IO.Directory.Exists(strEmpPhotoRepository) == false)
            {
                strSql = "Update MasterSettings Set EmployeeDocumentRepository='" + AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "EmployeesDocuments'";
                eTime_ExecuteNonQuery(strSql);
            }
            writeErrorLogFile("Enter 4d");
            objMasterDetail.TotalDeviceCount  = Convert.ToInt64 (strDeviceCount);
            objMasterDetail.TotalEmployeeCount = Convert.ToInt64(strEmployeeCount); 
           writeErrorLogFile("Enter 5");
           // Key layout, as built by GenerateLicenseKey: part 2 is the employee count in binary
           // followed by 101, part 3 is the device count in binary followed by 01, and part 4 is
           // the activation code as a decimal number. Removing the last 3 or 2 characters strips
           // those suffixes. For example, part 2 = 1010101 leaves 1010, which is 10 employees.
           if (strLicenceKey.Trim() != "")  {
            lngDeviceCnt = Convert.ToInt64(strLicenceKey.Split('-')[3].Remove(strLicenceKey.Split('-')[3].Length - 2), 2);
            lngEmpCnt = Convert.ToInt64(strLicenceKey.Split('-')[2].Remove(strLicenceKey.Split('-')[2].Length - 3), 2);
                // Turning the decimal part back into hex drops the leading zeros of a code such as
                // 0011..., so the 00 prefix restores them for comparison with the generated codes.
                // Hex letters come back in lower case.
                strActivationCode="00"+Convert.ToString(Convert.ToInt64(strLicenceKey.Split('-')[4]), 16);
                // An optional sixth part holds an expiry: a decimal number whose hexadecimal
                // digits spell yyyyMMddHHmm or yyyyMMdd. If both formats fail, the second
                // ParseExact throws out of this method.
                if (strLicenceKey.Split('-').Length > 5)
                {

                   string strExpiryDate = Convert.ToString(Convert.ToInt64(strLicenceKey.Split('-')[5]), 16);
                   DateTime strPayrollExpDate = System.Convert.ToDateTime("1900-01-01");
                   try
                   {
                       strPayrollExpDate = DateTime.ParseExact(strExpiryDate, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);
                   }
                   catch (Exception ex)
                   {
                       strPayrollExpDate = DateTime.ParseExact(strExpiryDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                   }

                    // The expired flag is set once the current time passes the expiry, and nothing
                    // here resets it.
                    if (DateTime.Now > strPayrollExpDate) objMasterDetail.IsAttendanceLicenseExpired = true;
                }

                objMasterDetail.LicensedDeviceCount = lngDeviceCnt;
                objMasterDetail.LicensedEmployeeCount = lngEmpCnt;
            } //if (strLicenceKey.Trim() != "")  { 

            if (strPayrollLiecenceKey.Trim() != "")
            {
                  // The payroll key is parsed with the same layout. Its sixth part accepts only
                  // yyyyMMdd, and a value that does not parse gives an expiry one year from today
                  // instead of throwing.
                  lngPayrollDeviceCnt = Convert.ToInt64(strPayrollLiecenceKey.Split('-')[3].Remove(strPayrollLiecenceKey.Split('-')[3].Length - 2), 2);
                  lngPayrollEmpCnt = Convert.ToInt64(strPayrollLiecenceKey.Split('-')[2].Remove(strPayrollLiecenceKey.Split('-')[2].Length - 3), 2);
                  strPayrollActivationCode = "00" + Convert.ToString(Convert.ToInt64(strPayrollLiecenceKey.Split('-')[4]), 16);
                    if (strPayrollLiecenceKey.Split('-').Length > 5)
                    {
                        string strExpiryDate = Convert.ToString(Convert.ToInt64(strPayrollLiecenceKey.Split('-')[5]), 16);
                        DateTime strPayrollExpDate = DateTime.MinValue;
                        try
                        {
                        strPayrollExpDate = DateTime.ParseExact(strExpiryDate, "yyyyMMdd",  System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (Exception ex)
                        {
                            strPayrollExpDate=DateTime.Now.Date.AddYears(1);
                        }
                        
                        if (DateTime.Now > strPayrollExpDate) objMasterDetail.IsPayrollLicenseExpired = true;
                    }

                    objMasterDetail.PayrollLicensedDeviceCount  = lngPayrollDeviceCnt;
                    objMasterDetail.PayrollLicensedEmployeeCount = lngPayrollEmpCnt;
            }
            writeErrorLogFile("Enter 6");
            // All generator results are computed before any comparison. The web variant runs only
            // for desktop installs and stays empty otherwise. The empty check below stops an empty
            // activation code from matching it.
            string strGeneratededActivationCode = GetActivationcode();
            string strNewLogicActivationcode = GetNewLogicActivationcode();

            string strWebNewLogicActivationcode = "";
            if (eTimeMate.DatabaseGlobal.IsWebApplication == false)
                strWebNewLogicActivationcode = GetWebNewLogicActivationcode();

            string strNewLogicActivationcodeForPayroll = GetNewLogicActivationcodeForPayroll();

            // If the key's code does not match the first generator, the code passed to the caller
            // becomes the new-logic one. The validity check below then compares against that, so a
            // key matching either generator is accepted.
            if (!strActivationCode.Equals(strGeneratededActivationCode))
                strGeneratededActivationCode = strNewLogicActivationcode;

            objMasterDetail.Activationcode = strGeneratededActivationCode;
            objMasterDetail.PayrollActivationcode = strNewLogicActivationcodeForPayroll;
            objMasterDetail.LiecenceKey = strLicenceKey;
            writeErrorLogFile("Enter 7");
            // Trial means no attendance key is stored, whether or not a payroll key exists. An
            // empty key leaves strActivationCode empty, and it cannot equal the generated codes,
            // which all start with 0011.
            if (strLicenceKey.Equals ("") )
                 objMasterDetail.IsTrialVersion  = true;

            if (strActivationCode.Equals(strGeneratededActivationCode)) 
             {
                objMasterDetail.IsValidLicenseKey = true;
            }
           else if (strActivationCode != "" && strActivationCode.Equals(strWebNewLogicActivationcode))
           {
               objMasterDetail.IsValidLicenseKey = true;
           }
            else
            {
                // A key whose hex code matches the previous-logic generator is migrated. Its
                // binary parts are read without stripping suffixes, a new key is built for the
                // current code and saved, and the counts are read back from it. For example, 1010
                // devices becomes part 3 = 101001, which reads back as 10.
                if (strLicenceKey != "")
                {
                    if (Convert.ToString(Convert.ToInt64(strLicenceKey.Split('-')[4]), 16).Equals(GetPreviousLogicActivationcode()))
                    {
                        lngDeviceCnt = Convert.ToInt64(strLicenceKey.Split('-')[3], 2);                      
                        lngEmpCnt = Convert.ToInt64(strLicenceKey.Split('-')[2], 2);
                        objMasterDetail.LiecenceKey = GenerateLicenseKey(strGeneratededActivationCode, lngDeviceCnt.ToString(), lngEmpCnt.ToString());
                        strSql = "update MasterSettings set LiecenceKey='" + objMasterDetail.LiecenceKey + "'";
                        eTime_ExecuteNonQuery(strSql);

                        // The counts are re-read from the rewritten key.
                        lngDeviceCnt = Convert.ToInt64(objMasterDetail.LiecenceKey.Split('-')[3].Remove(objMasterDetail.LiecenceKey.Split('-')[3].Length - 2), 2);
                        lngEmpCnt = Convert.ToInt64(objMasterDetail.LiecenceKey.Split('-')[2].Remove(objMasterDetail.LiecenceKey.Split('-')[2].Length - 3), 2);

                        objMasterDetail.IsValidLicenseKey = true;
                    }
                }
            }
            // Payroll validity depends only on the payroll generator's code; the other generators
            // play no part.
            if (strPayrollActivationCode.Equals(strNewLogicActivationcodeForPayroll))
            {
                objMasterDetail.IsValidPayrollLicenseKey = true;
            }
           

            writeErrorLogFile("Enter 8");
            
            // For a desktop trial with 600 employees, 600 <= 500 fails, so the flag is not set
            // here and the trial check below forces it to false. This covers a caller that already
            // held true.
            if (Convert.ToInt64(strEmployeeCount) <= lngEmpCnt)
                objMasterDetail.IsValidEmployeeCount = true;
            if (Convert.ToInt64(strDeviceCount) <= lngDeviceCnt)
                objMasterDetail.IsValidDeviceCount = true;

            if (DatabaseGlobal.IsWebApplication && objMasterDetail.IsTrialVersion && Convert.ToInt64(strEmployeeCount) > 200)
                objMasterDetail.IsValidEmployeeCount = false;

            if (DatabaseGlobal.IsWebApplication && objMasterDetail.IsTrialVersion && Convert.ToInt64(strDeviceCount) > 5)
                 objMasterDetail.IsValidDeviceCount = false;

             if (!DatabaseGlobal.IsWebApplication && objMasterDetail.IsTrialVersion && Convert.ToInt64(strEmployeeCount) > 500)
                objMasterDetail.IsValidEmployeeCount = false;

             if (!DatabaseGlobal.IsWebApplication && objMasterDetail.IsTrialVersion && Convert.ToInt64(strDeviceCount) > 5)
                 objMasterDetail.IsValidDeviceCount = false;

            // With no payroll key the payroll limits stay 0, so any count above zero leaves the
            // payroll count flags unset.
            if (Convert.ToInt64(strEmployeeCount) <= lngPayrollEmpCnt)
                objMasterDetail.IsValidPayrollEmployeeCount  = true;
            if (Convert.ToInt64(strDeviceCount) <= lngPayrollDeviceCnt)
                objMasterDetail.IsValidPayrollDeviceCount  = true;

            writeErrorLogFile("Enter 9");
        }

        void writeLogFile(string strMessage)
        {
        }
        /// <summary>
        /// Appends a timestamped line to Error.txt, which AppendAllText creates if needed. An IO
        /// failure propagates, so the upgrade and license checks stop if the file cannot be
        /// written.
        /// </summary>
        void writeErrorLogFile(string strMessage)
        {
            System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Error.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "-" + strMessage + Environment.NewLine);
        }
        #region Handling of License Modules

        /// <summary>
        /// Builds the five-part key that CheckLicenseKey parses. The first two parts are the counts
        /// divided by four using integer division, padded to four digits. For example, 10 devices
        /// and 40 staff give 0002-0010-101000101-101001-, followed by the decimal value of the hex
        /// code. A code that is not valid hex throws a FormatException.
        /// </summary>
        public string GenerateLicenseKey(string ActivationCode, string DeviceCount, string StaffCount)
        {

            long lngDeviceCnt = Convert.ToInt64(DeviceCount);
            long lngEmpCnt = Convert.ToInt64(StaffCount);

            string strSeriel = "";           
            strSeriel = ((lngDeviceCnt / 4).ToString()).PadLeft(4, '0') + "-" + ((lngEmpCnt / 4).ToString()).PadLeft(4, '0') + "-" + Convert.ToString(lngEmpCnt, 2).ToString() + "101-" + Convert.ToString(lngDeviceCnt, 2).ToString() + "01-" + Convert.ToInt64(ActivationCode, 16).ToString();
            return strSeriel;
        }

        /// <summary>
        /// The identity is the server name and database for SQL Server, the host and database name
        /// for Oracle, or the machine name and OS serial for Access. An unmatched type or a null
        /// connection leaves the identity empty, which gives a sum of 0 and the digits 0000 before
        /// any codes are inserted.
        /// </summary>
        public string GetActivationcode()
        {
            string strComponent = "";
            if (DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    string strServerName = eTime_ExecuteScalar("select @@ServerName").ToString();
                    strComponent = strServerName + ":" + DatabaseGlobal.objOleDbConnection.Database;
                }
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        strComponent = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception ex)
                    {
                        // If either Oracle query fails, a fixed identity is used, so every such
                        // install sums the same bytes.
                        strComponent = "dbhost:pelvalio";
                    }
                }
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                strComponent = Environment.MachineName + "-" + GetOSSerialNumber();
            }

            long intActivationcode = 0;
            // ASCIIEncoding.UTF8 is the static Encoding.UTF8, so a non-ASCII character adds more
            // than one byte to the sum. For example, AB:C gives 65+66+58+67 = 256, padded to 0256,
            // or 512 for a web install.
            byte[] buf1 = ASCIIEncoding.UTF8.GetBytes(strComponent.ToCharArray());
            foreach (byte intPropValue in buf1)
                intActivationcode += intPropValue;

            if (DatabaseGlobal.IsWebApplication)
            {
                intActivationcode = intActivationcode * 2;
            }

            // The second Insert counts positions in the string after the first code has gone in.
            // Access inserts at 6 rather than 5.
            string strActivationOddKey = intActivationcode.ToString().PadLeft(4, '0');

            if (DatabaseType.Equals("SQL Server"))
            {
                strActivationOddKey = strActivationOddKey.Insert(2, SQLDataAbseTypecode1);
                strActivationOddKey = strActivationOddKey.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                strActivationOddKey = strActivationOddKey.Insert(2, OracleDataAbseTypecode1);
                strActivationOddKey = strActivationOddKey.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                strActivationOddKey = strActivationOddKey.Insert(2, MSAccessDataAbseTypecode1);
                strActivationOddKey = strActivationOddKey.Insert(6, MSAccessDataAbseTypecode2);
            }

            if (DatabaseType.Equals("SQL Server") && DatabaseGlobal.IsWebApplication)
            {
                strActivationOddKey = strActivationOddKey + SQLDatabaseEndCode;
            }
            else if (DatabaseType.Equals("Oracle") && DatabaseGlobal.IsWebApplication)
            {
                strActivationOddKey = strActivationOddKey + OracleDatabaseEndCode;
            }

            // The 0011 prefix is the part that CheckLicenseKey's 00 restore step depends on, since
            // the hex round-trip drops these leading zeros.
            return "0011" + strActivationOddKey;
        }

        /// <summary>
        /// Same as GetActivationcode, except the end code is added for SQL Server and Oracle even
        /// when the install is not a web application.
        /// </summary>
        public string GetWebActivationcode()
        {
            string strComponent = "";
            if (DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    string strServerName = eTime_ExecuteScalar("select @@ServerName").ToString();
                    strComponent = strServerName + ":" + DatabaseGlobal.objOleDbConnection.Database;
                }
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        strComponent = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception ex)
                    {
                        strComponent = "dbhost:pelvalio";
                    }
                }
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                strComponent = Environment.MachineName + "-" + GetOSSerialNumber();
            }

            long intActivationcode = 0;
            byte[] buf1 = ASCIIEncoding.UTF8.GetBytes(strComponent.ToCharArray());
            foreach (byte intPropValue in buf1)
                intActivationcode += intPropValue;
            if (DatabaseGlobal.IsWebApplication)
            {
                intActivationcode = intActivationcode * 2;
            }

            string strActivationOddKey = intActivationcode.ToString().PadLeft(4, '0');

            if (DatabaseType.Equals("SQL Server"))
            {
                strActivationOddKey = strActivationOddKey.Insert(2, SQLDataAbseTypecode1);
                strActivationOddKey = strActivationOddKey.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                strActivationOddKey = strActivationOddKey.Insert(2, OracleDataAbseTypecode1);
                strActivationOddKey = strActivationOddKey.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                strActivationOddKey = strActivationOddKey.Insert(2, MSAccessDataAbseTypecode1);
                strActivationOddKey = strActivationOddKey.Insert(6, MSAccessDataAbseTypecode2);
            }

            if (DatabaseType.Equals("SQL Server"))
            {
                strActivationOddKey = strActivationOddKey + SQLDatabaseEndCode;
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                strActivationOddKey = strActivationOddKey + OracleDatabaseEndCode;
            }

            return "0011" + strActivationOddKey;
        }

        /// <summary>
        /// Differs from GetActivationcode only for SQL Server web installs, where
        /// GetOSSerialNumber's result is joined to the server name in the identity before the bytes
        /// are summed.
        /// </summary>
        public string GetNewLogicActivationcode()
        {
            string strComponent = "";
            if (DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    string strServerName = eTime_ExecuteScalar("select @@ServerName").ToString();
                    if (DatabaseGlobal.IsWebApplication)
                        strComponent = strServerName + GetOSSerialNumber() + ":" + DatabaseGlobal.objOleDbConnection.Database;
                    else
                        strComponent = strServerName + ":" + DatabaseGlobal.objOleDbConnection.Database;

                }
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        strComponent = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception ex)
                    {
                        strComponent = "dbhost:pelvalio";
                    }
                }
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                strComponent = Environment.MachineName + "-" + GetOSSerialNumber();
            }

            long intActivationcode = 0;
            byte[] buf1 = ASCIIEncoding.UTF8.GetBytes(strComponent.ToCharArray());
            foreach (byte intPropValue in buf1)
                intActivationcode += intPropValue;
            if (DatabaseGlobal.IsWebApplication)
            {
                intActivationcode = intActivationcode * 2;
            }

            string strActivationOddKey = intActivationcode.ToString().PadLeft(4, '0');

            if (DatabaseType.Equals("SQL Server"))
            {
                strActivationOddKey = strActivationOddKey.Insert(2, SQLDataAbseTypecode1);
                strActivationOddKey = strActivationOddKey.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                strActivationOddKey = strActivationOddKey.Insert(2, OracleDataAbseTypecode1);
                strActivationOddKey = strActivationOddKey.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                strActivationOddKey = strActivationOddKey.Insert(2, MSAccessDataAbseTypecode1);
                strActivationOddKey = strActivationOddKey.Insert(6, MSAccessDataAbseTypecode2);
            }

            // As in GetActivationcode, the end code is added only for web installs. That is why a
            // desktop key may need the separate web comparison in CheckLicenseKey.
            if (DatabaseType.Equals("SQL Server") && DatabaseGlobal.IsWebApplication)
            {
                strActivationOddKey = strActivationOddKey + SQLDatabaseEndCode;
            }
            else if (DatabaseType.Equals("Oracle") && DatabaseGlobal.IsWebApplication)
            {
                strActivationOddKey = strActivationOddKey + OracleDatabaseEndCode;
            }

            return "0011" + strActivationOddKey;
        }
        #endregion
    }
}
