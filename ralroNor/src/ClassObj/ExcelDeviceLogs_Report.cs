namespace ralroNor.ClassObj
{
    /// <summary>
    /// Layout of an exported device-logs report: the attendance report's layout fields, with the
    /// field separator of the text file.
    /// </summary>
    public class ExcelDeviceLogs_Report : ExcelAttendanceLogs_Report
    {
        private string _FieldSeparator;

        public string FieldSeparator
        {
            get { return _FieldSeparator; }
            set { _FieldSeparator = value; }
        }
    }
}
