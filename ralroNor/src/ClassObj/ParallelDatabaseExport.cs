/*
 * Holds the connection settings and field-mapping values for a second database. These include the
 * server, credentials and file path, the column names that each log value maps to, the date and
 * time formats, prefix options, and per-field uniqueness ints. All members are public fields with
 * no logic: the int fields start at 0 and the strings start null.
 */
namespace ralroNor.ClassObj
{
   public class ParallelDatabaseExport
    {
        /// <summary>
        /// This and the other Is... fields are ints that start at 0, and no code here limits them
        /// to 0 or 1.
        /// </summary>
        public int IsParallelDatabaseExport = 0;
        public string DatabaseType;
        public string Authentication;
        public string DatabaseServer;
        public string DatabaseName;
        public string UserName;
        public string DatabasePassword;
        public string ServiceName;
        public string PortNumber;
        public string FilePath;
        public string TableNameMappedField;

        public string EmployeeCodeMappedField;
        /// <summary>
        /// EmployeeCodeLength and EmpCodePrefixLength are strings, while DeviceIdPrefixLength is an
        /// int, so the text lengths are not parsed here.
        /// </summary>
        public string EmployeeCodeLength;
        public int IsEmployeeCodePrefix = 0;
        public string EmployeeCodePrefixText;


        public string LogDateMappedField;
        public string LogDateFormat;

        public string PunchDirectionMappedField;
        public string PunchDirectionInName;
        public string PunchDirectionOutName;

        public string WorkCodeMappedField;

        public string DownloadDateMappedField;
        public string DownloadDateFormat;

        public string ReservedField1MappedField;
        public string ReservedField1MappedFieldValue;

        public string ReservedField2MappedField;
        public string ReservedField2MappedFieldValue;

        public string ReservedField3MappedField;
        public string ReservedField3MappedFieldValue;

        public string LogTimeMappedField;
        public string LogTimeFormat;

        public string LogDateTimeMappedField;
        public string LogDateTimeFormat;

        public string RFIDMappedField;

        public string DeviceNameMappedField;
        public string DeviceIdMappedField;
        public int  DeviceIdPrefixLength = 0;
        public string DeviceIdPrefixText;

        /// <summary>
        /// This EmpCode group of prefix settings is kept separately from the EmployeeCode group
        /// above, and neither group updates the other.
        /// </summary>
        public string EmpCodeFieldName;
        public int  IsEmpCodePrefixText = 0;
        public string EmpCodePrefixLength;
        public string EmpCodePrefixText;

        public string RFIDNoWithIssueNoMappedField;
        public string RFIDIssueNoMappedField;
        /// <summary>
        /// The uniqueness ints are independent of the mapped-field names, so a flag can be set for
        /// a field whose mapping is still null.
        /// </summary>
        public int IsEmpDeviceCodeUnique = 0;
        public int IsEmpCodeUnique = 0;
        public int IsLogDateUnique = 0;
        public int IsLogTimeUnique = 0;
        public int IsLogDateTimeUnique = 0;
        public int IsRFIDUnique = 0;
        public int IsRFIDNoWithIssueNoUnique = 0;
        public string SerialNumber;
        public string DeviceFName;

    }
}
