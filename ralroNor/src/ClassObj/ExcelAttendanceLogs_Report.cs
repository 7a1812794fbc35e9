/*
 * Holds the settings for one attendance report layout: 44 column slots named Field1 to Field44,
 * file naming and extension options, optional prefix text, and format strings for dates and times.
 * All members are public fields, so callers read and write them directly with no checks.
 */
namespace ralroNor.ClassObj
{
    public class ExcelAttendanceLogs_Report
    {
        /// <summary>
        /// Set explicitly to 0, which matches the int default, so a new instance reports id 0 until
        /// a caller assigns one.
        /// </summary>
        public int ExcelAttendanceCustomizeReportId = 0;
        public string Field1;
        public string Field2;
        public string Field3;
        public string Field4;
        public string Field5;
        public string Field6;
        public string Field7;
        public string Field8;
        public string Field9;
        public string Field10;
        public string Field11;
        public string Field12;
        public string Field13;
        public string Field14;
        public string Field15;
        public string Field16;
        public string Field17;
        public string Field18;
        public string Field19;
        public string Field20;
        public string Field21;
        public string Field22;
        public string Field23;
        public string Field24;
        public string Field25;
        public string Field26;
        public string Field27;
        public string Field28;
        public string Field29;
        public string Field30;
        public string Field31;
        public string Field32;
        public string Field33;
        public string Field34;
        public string Field35;
        public string Field36;
        public string Field37;
        public string Field38;
        public string Field39;
        public string Field40;
        public string Field41;
        public string Field42;
        public string Field43;
        public string Field44;
        public string FileNameFormat;
        /// <summary>
        /// IsPrefixText starts false, and PrefixText is a separate field, so it can still hold text
        /// while the flag is false, because nothing here clears it.
        /// </summary>
        public bool IsPrefixText = false;
        public string PrefixText;
        public string FileExtension;
        /// <summary>
        /// The format fields are plain strings, and nothing here checks that they are valid date or
        /// time format patterns before they are used.
        /// </summary>
        public string AttDateFormat;
        public string InDateTimeFormat;
        public string OutDateTimeFormat;
        public string ShiftBeginDateTimeFormat;
        public string ShiftEndDateTimeFormat;
    }
}
