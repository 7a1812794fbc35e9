/*
 * Derives numeric activation codes from the identity of the current database and machine. Each
 * code method builds an identity string according to DatabaseType, adds up its UTF-8 bytes, may
 * double the total, and pads it to at least four digits. It then splices per-database-type code
 * fragments into it and may append an end code. The three code methods differ in which machine
 * identifier they mix in (the OS serial number from WMI or the first network adapter's MAC
 * address), when they double and append, and whether they prefix "0011". Both identifier helpers
 * return a fixed fallback value when their lookup throws.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Always doubles the byte sum and always appends the end code for SQL Server and Oracle,
        /// whatever IsWebApplication is. It mixes the OS serial number into the SQL Server and MS
        /// Access identities, and the result carries the "0011" prefix.
        /// </summary>
        public string GetWebNewLogicActivationcode()
        {
            // Stays empty when DatabaseType matches none of the three names or there is no
            // connection, which makes the sum zero and the digits "0000".
            string databaseServerName = "";
            if(DatabaseType.Equals("SQL Server"))
            {
                if(objOleDbConnection != null)
                {
                    // The identity is the server name, the OS serial number, a colon and the
                    // connection's database name. Unlike the Oracle branch, a failing query here
                    // is not caught and propagates to the caller.
                    string fetchDatabaseServer = eTime_ExecuteScalar("select @@ServerName").ToString();
                    databaseServerName = fetchDatabaseServer + GetOSSerialNumber() + ":" + objOleDbConnection.Database;
                }
            }            
            else if(DatabaseType.Equals("Oracle"))
            {
                if(objOleDbConnection != null)
                {
                    // If either SYS_CONTEXT query throws, a fixed fallback identity is used so
                    // that a code can still be produced.
                    try
                    {
                        string fetchDatabaseServer = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString();
                        string currentDatabasenName = eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                        databaseServerName = fetchDatabaseServer + ":" + currentDatabasenName;
                    }
                    catch(Exception)
                    {
                        databaseServerName = "jdoe:sampledb";
                    }                    
                }
            }
            else if(DatabaseType.Equals("MS Access"))
            {
                databaseServerName = Environment.MachineName + "-" + GetOSSerialNumber();
            }
            // Sums UTF-8 byte values, so the code depends only on which bytes occur, not on their
            // order; for example, "AB" gives 65 + 66 = 131.
            long NoOfchar = 0;
            foreach(byte c in ASCIIEncoding.UTF8.GetBytes(databaseServerName.ToCharArray()))
                NoOfchar += c;

            // Continuing the example, 131 doubles to 262.
            NoOfchar = NoOfchar * 2;

            // PadLeft only sets a minimum width: 262 becomes "0262", while a sum above 9999 keeps
            // all its digits.
            string NoOfCharacterasFourDigit = NoOfchar.ToString().PadLeft(4, '0');

            if(DatabaseType.Equals("SQL Server"))
            {
                // The second Insert index counts positions in the string after the first insert,
                // so where fragment two lands depends on fragment one's length. With "0262",
                // fragment one goes between "02" and "62". Each index must not exceed the current
                // length or Insert throws.
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(2, SQLDataAbseTypecode1);
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(5, SQLDataAbseTypecode2);
            }
            else if(DatabaseType.Equals("Oracle"))
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(2, OracleDataAbseTypecode1);
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(5, OracleDataAbseTypecode2);
            }
            else if(DatabaseType.Equals("MS Access"))
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(2, MSAccessDataAbseTypecode1);
                // MS Access uses index 6 for its second fragment instead of 5.
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(6, MSAccessDataAbseTypecode2);
            }

            // Only SQL Server and Oracle get an end code; MS Access codes end after the spliced
            // digits.
            if(DatabaseType.Equals("SQL Server"))
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit + SQLDatabaseEndCode;
            }
            else if(DatabaseType.Equals("Oracle"))
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit + OracleDatabaseEndCode;
            }
            return "0011" + NoOfCharacterasFourDigit;
        }

        /// <summary>
        /// Runs the same steps as GetWebNewLogicActivationcode but uses the first adapter's MAC
        /// address instead of the OS serial number. It doubles the sum and appends the end code
        /// only when IsWebApplication is true, so without it the example "AB" stays 131 and pads to
        /// "0131".
        /// </summary>
        public string GetNewLogicActivationcodeForPayroll()
        {
            string databaseServerName = "";
            if(DatabaseType.Equals("SQL Server"))
            {
                if(objOleDbConnection != null)
                {
                    string fetchDatabaseServer = eTime_ExecuteScalar("select @@ServerName").ToString();
                    databaseServerName = fetchDatabaseServer + GetSystemMacAddress() + ":" + objOleDbConnection.Database;
                }                
            }            
            else if(DatabaseType.Equals("Oracle"))
            {
                if(objOleDbConnection != null)
                {
                    try
                    {
                        string fetchDatabaseServer = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString();
                        string currentDatabasenName = eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                        databaseServerName = fetchDatabaseServer + ":" + currentDatabasenName;
                    }
                    catch(Exception)
                    {
                        databaseServerName = "jdoe:sampledb";
                    }                    
                }
            }
            else if(DatabaseType.Equals("MS Access"))
            {
                databaseServerName = Environment.MachineName + "-" + GetSystemMacAddress();
            }
            long NoOfchar = 0;
            foreach(byte c in ASCIIEncoding.UTF8.GetBytes(databaseServerName.ToCharArray()))
                NoOfchar += c;
            // Doubling only for web applications means the same identity yields different digits
            // for web and desktop builds.
            if(IsWebApplication)
            {
            NoOfchar = NoOfchar * 2;
            }
            string NoOfCharacterasFourDigit = NoOfchar.ToString().PadLeft(4, '0');

            if(DatabaseType.Equals("SQL Server"))
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(2, SQLDataAbseTypecode1);
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(5, SQLDataAbseTypecode2);
            }
            else if(DatabaseType.Equals("Oracle"))
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(2, OracleDataAbseTypecode1);
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(5, OracleDataAbseTypecode2);
            }
            else if(DatabaseType.Equals("MS Access"))
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(2, MSAccessDataAbseTypecode1);
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(6, MSAccessDataAbseTypecode2);
            }
            // The end code is tied to IsWebApplication here, unlike in
            // GetWebNewLogicActivationcode, which appends it unconditionally.
            if(DatabaseType.Equals("SQL Server") && IsWebApplication)
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit + SQLDatabaseEndCode;
            }
            else if(DatabaseType.Equals("Oracle") && IsWebApplication)
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit + OracleDatabaseEndCode;
            }
            
            return "0011" + NoOfCharacterasFourDigit;
        }
        /// <summary>
        /// In this scheme the SQL Server identity has no machine identifier, MS Access uses the OS
        /// serial number alone, and the result has no "0011" prefix. Its codes are therefore four
        /// characters shorter than those of the other two methods.
        /// </summary>
        public string GetPreviousLogicActivationcode()
        {
            string databaseServerName = "";
            if(DatabaseType.Equals("SQL Server"))
            {
                if(objOleDbConnection != null)
                {
                    string fetchDatabaseServer = eTime_ExecuteScalar("select @@ServerName").ToString();
                    databaseServerName = fetchDatabaseServer + ":" + objOleDbConnection.Database;
                }                
            }            
            else if(DatabaseType.Equals("Oracle"))
            {
                if(objOleDbConnection != null)
                {
                    try
                    {
                        string fetchDatabaseServer = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString();
                        string currentDatabasenName = eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                        databaseServerName = fetchDatabaseServer + ":" + currentDatabasenName;
                    }
                    catch(Exception)
                    {
                        databaseServerName = "jdoe:sampledb";
                    }                    
                }
            }
            else if(DatabaseType.Equals("MS Access"))
            {
                // Without the machine name, two MS Access machines with the same OS serial number
                // produce the same identity.
                databaseServerName = GetOSSerialNumber();
            }
            long NoOfchar = 0;
            foreach(byte c in ASCIIEncoding.UTF8.GetBytes(databaseServerName.ToCharArray()))
                NoOfchar += c;
            if(IsWebApplication)
            {
                NoOfchar = NoOfchar * 2;
            }
            string NoOfCharacterasFourDigit = NoOfchar.ToString().PadLeft(4, '0');

            if(DatabaseType.Equals("SQL Server"))
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(2, SQLDataAbseTypecode1);
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(5, SQLDataAbseTypecode2);
            }
            else if(DatabaseType.Equals("Oracle"))
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(2, OracleDataAbseTypecode1);
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(5, OracleDataAbseTypecode2);
            }
            else if(DatabaseType.Equals("MS Access"))
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(2, MSAccessDataAbseTypecode1);
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit.Insert(6, MSAccessDataAbseTypecode2);
            }
            if(DatabaseType.Equals("SQL Server") && IsWebApplication)
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit + SQLDatabaseEndCode;
            }
            else if(DatabaseType.Equals("Oracle") && IsWebApplication)
            {
                NoOfCharacterasFourDigit = NoOfCharacterasFourDigit + OracleDatabaseEndCode;
            }
            // Returned without a prefix, so callers comparing against the other methods' codes
            // must account for the missing "0011".
            return NoOfCharacterasFourDigit;
        }

        /// <summary>
        /// Queries WMI for the operating system's SerialNumber and returns the first instance whose
        /// value is not an empty string. If no such instance is found, it returns the last value
        /// read, or an empty string when the query yields no instances.
        /// </summary>
        public string GetOSSerialNumber()
        {
            try
            {
                string serialNumber = "";
                // Win32_OperatingSystem normally has a single instance, so the loop usually runs
                // once.
                string queryString = "Select SerialNumber from  Win32_operatingSystem ";
                ManagementObjectSearcher objOquery = new ManagementObjectSearcher(queryString);
                ManagementObjectCollection objMreturn = objOquery.Get();

                foreach(ManagementObject mObj in objMreturn)
                {
                    serialNumber = (string)mObj["SerialNumber"];
                    if(serialNumber!="")
                    {
                        return serialNumber;
                    }
                }
                objOquery.Dispose();
                objMreturn.Dispose();
                return serialNumber;
            }
            catch(Exception)
            {
                // Any failure, such as WMI being unavailable, yields this fixed value, so the
                // activation code then depends only on the rest of the identity string.
                return "123456";
            }
        }

        /// <summary>
        /// Takes the physical address of the first interface in the order GetAllNetworkInterfaces
        /// returns, which PhysicalAddress.ToString renders as hex digits without separators. The
        /// result is empty when the machine reports no interfaces.
        /// </summary>
        public string GetSystemMacAddress()
        {
            string macAddress = "";
            try
            {
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

                // Which adapter comes first is up to the operating system, so the chosen address
                // can change if adapters are added, removed or reordered.
                if(nics.Length > 0)
                    macAddress = nics[0].GetPhysicalAddress().ToString();
                return macAddress;
            }
            catch(Exception)
            {
                // This is the same fallback value GetOSSerialNumber uses, returned when
                // enumerating the interfaces throws.
                return "123456";
            }
        }
    }
}
