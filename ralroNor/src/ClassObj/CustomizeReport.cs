namespace ralroNor.ClassObj
{
    /// <summary>
    /// A customised report's columns (the layout fields of ExcelAttendanceLogs_Report) and its two
    /// grouping columns.
    /// </summary>
    public class CustomizeReport : ExcelAttendanceLogs_Report
    {
        private string _Group1;

        public string Group1
        {
            get { return _Group1; }
            set { _Group1 = value; }
        }
        private string _Group2;

        public string Group2
        {
            get { return _Group2; }
            set { _Group2 = value; }
        }
    }
}
