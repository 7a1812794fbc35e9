/*
 * Checks license keys by comparing a number carried in the key with activation codes computed from
 * the current database and machine. Each generator builds an identity string from DatabaseType:
 * @@ServerName plus database name for SQL Server, server host plus database name for Oracle, or
 * machine name for MS Access. Some variants add a MAC address or OS serial number. The UTF-8 bytes
 * of that string are summed, the sum is doubled for web installs, and type codes, end codes and a
 * fixed prefix are spliced in. ValidateLicenseKey accepts either of two codes, and
 * ValidatePayrollLicenseKey accepts only the payroll code.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;

using ralroNor.ClassObj;
using eTimeMate;
using Microsoft.Win32;
using System.Management;
using System.Net.NetworkInformation;

namespace ralroNor.Data_Access_Layler
{
    public class LicenseManagement : DatabaseGlobal
    {
        /// <summary>
        /// The key is split on '-', and its fifth part (index 4) must parse as a decimal long. That
        /// number is rewritten as lowercase hex with "00" in front, so a fifth part of 255 becomes
        /// "00ff". Fewer than five parts throws IndexOutOfRangeException, and a non-numeric part
        /// throws FormatException.
        /// </summary>
        public bool ValidateLicenseKey(string LicenseKey)
        {
            bool isvalid = false;
            string[] sLicenseKey = LicenseKey.Split('-');
            string enteredActivationCode = "00" + Convert.ToString(Convert.ToInt64(sLicenseKey[4]), 16);

            // Both codes are computed on every call, so their database queries run even if the
            // first code would have matched.
            string actualActivationcode = GetActivationcode();
            string NewLogicActualActivationcode = GetNewLogicActivationcode();
            writeLogFile("LicensedActivationCode-" + enteredActivationCode);
            writeLogFile("ActualActivationcode-" + actualActivationcode);
            writeLogFile("NewLogicActualActivationcode-" + NewLogicActualActivationcode);

            // The two codes differ only for SQL Server, where the new one mixes the OS serial
            // number into the identity. For Oracle and MS Access the identities are the same, so
            // both codes are equal.
            if (enteredActivationCode.Equals(actualActivationcode))
                isvalid = true;
            else if (enteredActivationCode.Equals(NewLogicActualActivationcode))
                isvalid = true;


            return isvalid;
        }
        /// <summary>
        /// Parses the key the same way as ValidateLicenseKey, but accepts only the code from
        /// GetNewLogicActivationcodeForPayroll.
        /// </summary>
        public bool ValidatePayrollLicenseKey(string LicenseKey)
        {
            bool isvalid = false;
            string[] sLicenseKey = LicenseKey.Split('-');

            string enteredActivationCode = "00" + Convert.ToString(Convert.ToInt64(sLicenseKey[4]), 16);

            string NewLogicActualActivationcode = GetNewLogicActivationcodeForPayroll();
            if (enteredActivationCode.Equals(NewLogicActualActivationcode))
                isvalid = true;


            return isvalid;
        }
        /// <summary>
        /// For SQL Server the identity is server name + MAC address + ":" + database name, and for
        /// MS Access it is machine name + "-" + MAC address. The Oracle identity has no MAC, so its
        /// code matches the other two generators. If the connection is null or DatabaseType matches
        /// none of the three types, the identity stays empty and the sum is 0.
        /// </summary>
        public string GetNewLogicActivationcodeForPayroll()
        {
            string actualActivationcode = "";
            string serverName = "";
            // DatabaseType is matched by exact, case-sensitive string comparison, here and in
            // every branch below.
            if (DatabaseType.Equals("SQL Server"))
            {
                if (objOleDbConnection != null)
                {
                    serverName = eTime_ExecuteScalar("select @@ServerName").ToString();
                    actualActivationcode = serverName + GetSystemMacAddress() + ":" + objOleDbConnection.Database;
                }
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                if (objOleDbConnection != null)
                {
                    // If either Oracle query throws, a fixed identity string is used instead, so a
                    // code is still produced.
                    try
                    {
                        actualActivationcode = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception ex)
                    {
                        actualActivationcode = "dbhost:dbname";
                    }
                }
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                actualActivationcode = System.Environment.MachineName + "-" + GetSystemMacAddress();
            }


            // The sum ignores character order: "AB" gives 65+66 = 131, and so does "BA". A
            // non-ASCII character adds each of its UTF-8 bytes.
            long asciiValuesSum = 0;
            byte[] ascii = System.Text.Encoding.UTF8.GetBytes(actualActivationcode.ToCharArray());
            foreach (byte letter in ascii)
            {
                asciiValuesSum += letter;
            }

            // Web installs get a different sum from desktop installs on the same identity; for
            // example, 131 becomes 262.
            if (IsWebApplication)
            {
                asciiValuesSum *= 2;
            }
            // PadLeft only widens short sums: 131 becomes "0131", while 12345 stays "12345". The
            // padding ensures index 2 exists for the first Insert.
            actualActivationcode = asciiValuesSum.ToString().PadLeft(4, '0');

            #region DatabaseCode
            if (DatabaseType.Equals("SQL Server"))
            {
                // Type code 1 goes after the first two digits, and code 2 is inserted at index 5
                // of that result (index 6 for MS Access). With "0131" and a one-character code1 X,
                // the first insert gives "01X31".
                actualActivationcode = actualActivationcode.Insert(2, SQLDataAbseTypecode1);
                actualActivationcode = actualActivationcode.Insert(5, SQLDataAbseTypecode2);

            }
            else if (DatabaseType.Equals("Oracle"))
            {
                actualActivationcode = actualActivationcode.Insert(2, OracleDataAbseTypecode1);
                actualActivationcode = actualActivationcode.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                actualActivationcode = actualActivationcode.Insert(2, MSAccessDataAbseTypecode1);
                actualActivationcode = actualActivationcode.Insert(6, MSAccessDataAbseTypecode2);
            }
            #endregion

            #region DatabaseEndCode
            // End codes are appended only for web installs on SQL Server or Oracle; MS Access
            // codes never get one.
            if (DatabaseType.Equals("SQL Server") && IsWebApplication)
            {
                actualActivationcode = actualActivationcode + SQLDatabaseEndCode;
            }
            else if (DatabaseType.Equals("Oracle") && IsWebApplication)
            {
                actualActivationcode = actualActivationcode + OracleDatabaseEndCode;
            }
            #endregion

            // Because ValidateLicenseKey puts "00" in front of the key's hex, the hex of the key's
            // fifth part must begin with "11" to match this prefix.
            return "0011" + actualActivationcode;
        }
        /// <summary>
        /// Returns the physical address of the interface that GetAllNetworkInterfaces lists first,
        /// as uppercase hex with no separators. The result is empty if there are no interfaces, and
        /// a fixed string if an exception is thrown. A change in adapter order can therefore change
        /// the payroll code.
        /// </summary>
        public string GetSystemMacAddress()
        {
            try
            {
                string physicalAddress = "";
                NetworkInterface[] nice = NetworkInterface.GetAllNetworkInterfaces();

                // Uses the first network interface found.
                if (nice.Length > 0)
                    physicalAddress = nice[0].GetPhysicalAddress().ToString();
                return physicalAddress;
            }
            catch (Exception ex)
            {
                return "123456";
            }
        }
        private void writeLogFile(string strMessage)
        {
        }

        /// <summary>
        /// Same steps as GetNewLogicActivationcodeForPayroll, except that the SQL Server and MS
        /// Access identities use the OS serial number instead of the MAC address.
        /// </summary>
        public string GetNewLogicActivationcode()
        {
            string actualActivationcode = "";
            string serverName = "";
            if (DatabaseType.Equals("SQL Server"))
            {
                if (objOleDbConnection != null)
                {
                    serverName = eTime_ExecuteScalar("select @@ServerName").ToString();
                    actualActivationcode = serverName + GetOSSerialNumber() + ":" + objOleDbConnection.Database;
                }
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                if (objOleDbConnection != null)
                {
                    try
                    {
                        actualActivationcode = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception ex)
                    {
                        actualActivationcode = "dbhost:dbname";
                    }
                }
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                actualActivationcode = System.Environment.MachineName + "-" + GetOSSerialNumber();
            }


            long asciiValuesSum = 0;
            byte[] ascii = System.Text.Encoding.UTF8.GetBytes(actualActivationcode.ToCharArray());
            foreach (byte letter in ascii)
            {
                asciiValuesSum += letter;
            }

            if (IsWebApplication)
            {
                asciiValuesSum *= 2;
            }
            actualActivationcode = asciiValuesSum.ToString().PadLeft(4, '0');

            #region DatabaseCode
            if (DatabaseType.Equals("SQL Server"))
            {
                actualActivationcode = actualActivationcode.Insert(2, SQLDataAbseTypecode1);
                actualActivationcode = actualActivationcode.Insert(5, SQLDataAbseTypecode2);

            }
            else if (DatabaseType.Equals("Oracle"))
            {
                actualActivationcode = actualActivationcode.Insert(2, OracleDataAbseTypecode1);
                actualActivationcode = actualActivationcode.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                actualActivationcode = actualActivationcode.Insert(2, MSAccessDataAbseTypecode1);
                actualActivationcode = actualActivationcode.Insert(6, MSAccessDataAbseTypecode2);
            }
            #endregion

            #region DatabaseEndCode
            if (DatabaseType.Equals("SQL Server") && IsWebApplication)
            {
                actualActivationcode = actualActivationcode + SQLDatabaseEndCode;
            }
            else if (DatabaseType.Equals("Oracle") && IsWebApplication)
            {
                actualActivationcode = actualActivationcode + OracleDatabaseEndCode;
            }
            #endregion

            return "0011" + actualActivationcode;
        }
        /// <summary>
        /// Like GetNewLogicActivationcode, but the SQL Server identity is only server name + ":" +
        /// database name. The MS Access identity still includes the OS serial number.
        /// </summary>
        public string GetActivationcode()
        {
            string actualActivationcode = ""; 
            string serverName = "";
            if (DatabaseType.Equals("SQL Server"))
            {
                if (objOleDbConnection != null)
                {
                    serverName = eTime_ExecuteScalar("select @@ServerName").ToString();
                    actualActivationcode = serverName + ":" + objOleDbConnection.Database;
                }
            }
            else if (DatabaseType.Equals("Oracle"))
            {
                if (objOleDbConnection != null)
                {
                    try
                    {
                        actualActivationcode = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception ex)
                    {
                        actualActivationcode = "dbhost:dbname";
                    }
                }
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                actualActivationcode = System.Environment.MachineName + "-" + GetOSSerialNumber();
            }


            long asciiValuesSum = 0;
            byte[] ascii = System.Text.Encoding.UTF8.GetBytes(actualActivationcode.ToCharArray());
            foreach (byte letter in ascii)
            {
                asciiValuesSum += letter;
            }

            if (IsWebApplication)
            {
                asciiValuesSum *= 2;
            }
            actualActivationcode = asciiValuesSum.ToString().PadLeft(4, '0');

            #region DatabaseCode
            if (DatabaseType.Equals("SQL Server"))
            {
                actualActivationcode = actualActivationcode.Insert(2, SQLDataAbseTypecode1);
                actualActivationcode = actualActivationcode.Insert(5, SQLDataAbseTypecode2);

            }
            else if (DatabaseType.Equals("Oracle"))
            {
                actualActivationcode = actualActivationcode.Insert(2, OracleDataAbseTypecode1);
                actualActivationcode = actualActivationcode.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseType.Equals("MS Access"))
            {
                actualActivationcode = actualActivationcode.Insert(2, MSAccessDataAbseTypecode1);
                actualActivationcode = actualActivationcode.Insert(6, MSAccessDataAbseTypecode2);
            }
            #endregion

            #region DatabaseEndCode
            if (DatabaseType.Equals("SQL Server") && IsWebApplication)
            {
                actualActivationcode = actualActivationcode + SQLDatabaseEndCode;
            }
            else if (DatabaseType.Equals("Oracle") && IsWebApplication)
            {
                actualActivationcode = actualActivationcode + OracleDatabaseEndCode;
            }
            #endregion

            return "0011" + actualActivationcode;
        }
        /// <summary>
        /// Queries WMI's Win32_OperatingSystem class and returns the first SerialNumber that is not
        /// the empty string; a null value also counts and is returned as null. An empty result set
        /// returns "", and any exception returns a fixed string.
        /// </summary>
        public string GetOSSerialNumber()
        {
            try
            {
                string systemSerialNumber = "";
                SelectQuery q1 = new SelectQuery("Select SerialNumber from  Win32_operatingSystem ");
                ManagementObjectSearcher s1 = new ManagementObjectSearcher(q1);
                ManagementObjectCollection c = s1.Get();
                foreach (ManagementObject o in c)
                {
                    systemSerialNumber = (String)o["SerialNumber"];
                    if (systemSerialNumber != "")
                    {
                        return systemSerialNumber;
                    }
                }


                return systemSerialNumber;
            }
            catch (Exception ex)
            {
                return "123456";
            }
        }

    }
}
