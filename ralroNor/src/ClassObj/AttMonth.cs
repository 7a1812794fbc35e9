/*
 * Holds one payroll month's settings as plain properties with no checks: a short lock flag, a
 * begin date, an end date and a month as text, and a day count as double.
 */
namespace ralroNor.ClassObj
{
    public class AttMonth
    {
        private short _IsAttendanceLocked;

        public short IsAttendanceLocked
        {
            get { return _IsAttendanceLocked; }
            set { _IsAttendanceLocked = value; }
        }
        /// <summary>
        /// The dates are strings, so comparing them needs parsing first unless every caller uses a
        /// sortable form such as yyyy-MM-dd.
        /// </summary>
        private string _PayrollBeginDate;

        public string PayrollBeginDate
        {
            get { return _PayrollBeginDate; }
            set { _PayrollBeginDate = value; }
        }
        private string _PayrollEndDate;

        public string PayrollEndDate
        {
            get { return _PayrollEndDate; }
            set { _PayrollEndDate = value; }
        }
        private string _PayrollMonth;

        public string PayrollMonth
        {
            get { return _PayrollMonth; }
            set { _PayrollMonth = value; }
        }
        private double _SalaryCalendayDays;

        public double SalaryCalendayDays
        {
            get { return _SalaryCalendayDays; }
            set { _SalaryCalendayDays = value; }
        }
    }
}
