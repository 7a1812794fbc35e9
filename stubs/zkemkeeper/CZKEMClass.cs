// Stand-in for zkemkeeper, the biometric terminals' COM SDK, which can't be had here. It has only
// the members the service calls, and it opens no network connection: each device is a folder
//   <DeviceStandInFolder>/<ip>_<port>/
// (appSetting DeviceStandInFolder, relative to the program's folder or absolute; default
// "DeviceStandIn") holding the device's data as comma-separated files, each with a header line:
//   users.csv      EnrollNumber,Name,Password,Privilege,Enabled,CardNumber
//   templates.csv  EnrollNumber,FingerIndex,Flag,Template
//   punches.csv    EnrollNumber,LogDate (yyyy-MM-dd HH:mm:ss),VerifyMode,InOutMode,WorkCode
//   options.txt    optional Name=Value lines: ~ZKFPVersion, FirmwareVersion, IsTFTMachine (1/0),
//                  CommKey (the device's communication password)
// Connect_Net succeeds only for an address whose folder has users.csv or punches.csv.
// GetLastError codes: -1 not connected or no such device, -2 wrong communication password,
// 0 no data.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;

namespace zkemkeeper
{
    public class CZKEMClass
    {
        private string deviceFolder;
        private int commPassword;
        private int lastError;
        private Dictionary<string, string> options = new Dictionary<string, string>();
        private List<string[]> users = new List<string[]>();
        private List<string[]> templates = new List<string[]>();
        private List<string[]> punches = new List<string[]>();
        private int userIndex;
        private int punchIndex;
        private string[] currentUser;

        public bool SetCommPassword(int CommKey)
        {
            commPassword = CommKey;
            return true;
        }

        public bool Connect_Net(string IPAdd, int Port)
        {
            deviceFolder = null;
            string folder = ConfigurationManager.AppSettings["DeviceStandInFolder"];
            if (string.IsNullOrWhiteSpace(folder)) { folder = "DeviceStandIn"; }
            folder = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder), IPAdd + "_" + Port);
            if (!File.Exists(Path.Combine(folder, "users.csv")) && !File.Exists(Path.Combine(folder, "punches.csv")))
            {
                lastError = -1;
                return false;
            }
            options = new Dictionary<string, string>();
            if (File.Exists(Path.Combine(folder, "options.txt")))
            {
                foreach (string line in File.ReadAllLines(Path.Combine(folder, "options.txt")))
                {
                    if (line.Contains("=")) { options[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim(); }
                }
            }
            if (options.ContainsKey("CommKey") && options["CommKey"] != commPassword.ToString())
            {
                lastError = -2;
                return false;
            }
            deviceFolder = folder;
            lastError = 0;
            return true;
        }

        public bool RefreshData(int dwMachineNumber)
        {
            return deviceFolder != null;
        }

        public bool EnableDevice(int dwMachineNumber, bool bFlag)
        {
            return deviceFolder != null;
        }

        public bool GetLastError(ref int dwErrorCode)
        {
            dwErrorCode = lastError;
            return true;
        }

        public bool GetSysOption(int dwMachineNumber, string Option, out string Value)
        {
            Value = Option == "~ZKFPVersion" ? "10" : "";
            if (deviceFolder == null) { lastError = -1; return false; }
            if (options.ContainsKey(Option)) { Value = options[Option]; }
            return true;
        }

        public bool IsTFTMachine(int dwMachineNumber)
        {
            return !options.ContainsKey("IsTFTMachine") || options["IsTFTMachine"] != "0";
        }

        public bool GetFirmwareVersion(int dwMachineNumber, ref string strVersion)
        {
            if (deviceFolder == null) { lastError = -1; return false; }
            strVersion = options.ContainsKey("FirmwareVersion") ? options["FirmwareVersion"] : "Ver 6.60";
            return true;
        }

        public bool ReadAllUserID(int dwMachineNumber)
        {
            users = ReadRows("users.csv");
            userIndex = 0;
            return deviceFolder != null;
        }

        public bool ReadAllTemplate(int dwMachineNumber)
        {
            templates = ReadRows("templates.csv");
            return deviceFolder != null;
        }

        public bool SSR_GetAllUserInfo(int dwMachineNumber, out string dwEnrollNumber, out string Name, out string Password, out int Privilege, out bool Enabled)
        {
            dwEnrollNumber = ""; Name = ""; Password = ""; Privilege = 0; Enabled = false;
            if (userIndex >= users.Count) { currentUser = null; return false; }
            currentUser = users[userIndex++];
            dwEnrollNumber = Field(currentUser, 0);
            Name = Field(currentUser, 1);
            Password = Field(currentUser, 2);
            Privilege = ToInt(Field(currentUser, 3));
            Enabled = Field(currentUser, 4) != "0";
            return true;
        }

        public bool GetAllUserInfo(int dwMachineNumber, ref int dwEnrollNumber, ref string Name, ref string Password, ref int Privilege, ref bool Enabled)
        {
            string enrollNumber;
            if (!SSR_GetAllUserInfo(dwMachineNumber, out enrollNumber, out Name, out Password, out Privilege, out Enabled)) { return false; }
            dwEnrollNumber = ToInt(enrollNumber);
            return true;
        }

        public bool GetStrCardNumber(out string ACardNumber)
        {
            ACardNumber = currentUser == null ? "" : Field(currentUser, 5);
            return currentUser != null;
        }

        public bool GetUserTmpExStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out int Flag, out string TmpData, out int TmpLength)
        {
            Flag = 0; TmpData = ""; TmpLength = 0;
            foreach (string[] row in templates)
            {
                if (Field(row, 0) == dwEnrollNumber && ToInt(Field(row, 1)) == dwFingerIndex)
                {
                    Flag = ToInt(Field(row, 2));
                    TmpData = Field(row, 3);
                    TmpLength = TmpData.Length;
                    return true;
                }
            }
            return false;
        }

        public bool SSR_GetUserTmpStr(int dwMachineNumber, string dwEnrollNumber, int dwFingerIndex, out string TmpData, out int TmpLength)
        {
            int flag;
            return GetUserTmpExStr(dwMachineNumber, dwEnrollNumber, dwFingerIndex, out flag, out TmpData, out TmpLength);
        }

        public bool GetUserTmpStr(int dwMachineNumber, int dwEnrollNumber, int dwFingerIndex, ref string TmpData, ref int TmpLength)
        {
            int flag;
            return GetUserTmpExStr(dwMachineNumber, dwEnrollNumber.ToString(), dwFingerIndex, out flag, out TmpData, out TmpLength);
        }

        public bool ReadGeneralLogData(int dwMachineNumber)
        {
            punches = ReadRows("punches.csv");
            punchIndex = 0;
            if (deviceFolder == null) { lastError = -1; return false; }
            lastError = 0;
            return punches.Count > 0;
        }

        public bool SSR_GetGeneralLogData(int dwMachineNumber, out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, ref int dwWorkCode)
        {
            dwEnrollNumber = ""; dwVerifyMode = 0; dwInOutMode = 0;
            dwYear = 0; dwMonth = 0; dwDay = 0; dwHour = 0; dwMinute = 0; dwSecond = 0;
            if (punchIndex >= punches.Count) { return false; }
            string[] row = punches[punchIndex++];
            DateTime logDate = DateTime.ParseExact(Field(row, 1), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            dwEnrollNumber = Field(row, 0);
            dwVerifyMode = ToInt(Field(row, 2));
            dwInOutMode = ToInt(Field(row, 3));
            dwYear = logDate.Year; dwMonth = logDate.Month; dwDay = logDate.Day;
            dwHour = logDate.Hour; dwMinute = logDate.Minute; dwSecond = logDate.Second;
            dwWorkCode = ToInt(Field(row, 4));
            return true;
        }

        public bool GetGeneralLogDataStr(int dwMachineNumber, ref int dwEnrollNumber, ref int dwVerifyMode, ref int dwInOutMode, ref string TimeStr)
        {
            string enrollNumber;
            int year, month, day, hour, minute, second, workCode = 0;
            if (!SSR_GetGeneralLogData(dwMachineNumber, out enrollNumber, out dwVerifyMode, out dwInOutMode, out year, out month, out day, out hour, out minute, out second, ref workCode)) { return false; }
            dwEnrollNumber = ToInt(enrollNumber);
            TimeStr = new DateTime(year, month, day, hour, minute, second).ToString("yyyy-MM-dd HH:mm:ss");
            return true;
        }

        /// <summary>
        /// Empties the device's punch file, keeping its header line.
        /// </summary>
        public bool ClearGLog(int dwMachineNumber)
        {
            if (deviceFolder == null) { lastError = -1; return false; }
            string file = Path.Combine(deviceFolder, "punches.csv");
            string header = File.Exists(file) ? (File.ReadAllLines(file).Length > 0 ? File.ReadAllLines(file)[0] : "") : "EnrollNumber,LogDate,VerifyMode,InOutMode,WorkCode";
            File.WriteAllText(file, header + Environment.NewLine);
            punches = new List<string[]>();
            return true;
        }

        private List<string[]> ReadRows(string fileName)
        {
            List<string[]> rows = new List<string[]>();
            if (deviceFolder == null || !File.Exists(Path.Combine(deviceFolder, fileName))) { return rows; }
            string[] lines = File.ReadAllLines(Path.Combine(deviceFolder, fileName));
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim() != "") { rows.Add(lines[i].Split(',')); }
            }
            return rows;
        }

        private static string Field(string[] row, int index)
        {
            return index < row.Length ? row[index].Trim() : "";
        }

        private static int ToInt(string value)
        {
            int result;
            int.TryParse(value, out result);
            return result;
        }
    }

    /// <summary>
    /// The SDK's coclass interface, which the service also constructs with new.
    /// </summary>
    public class CZKEM : CZKEMClass
    {
    }
}
