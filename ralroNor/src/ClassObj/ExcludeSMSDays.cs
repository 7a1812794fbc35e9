/*
 * Holds a day-exclusion string and six short flags as plain properties with no checks. Each flag
 * reads 0 until set and keeps whatever short value a caller assigns.
 */
namespace ralroNor.ClassObj
{
    public class ExcludeSMSDays
    {
        private string _ExcludeDays;

        /// <summary>
        /// No format is imposed on this string, so how days are written into it is decided by the
        /// code that writes and reads it.
        /// </summary>
        public string ExcludeDays
        {
            get { return _ExcludeDays; }
            set { _ExcludeDays = value; }
        }
        private short _IsAbsent;

        /// <summary>
        /// A short rather than a bool, so comparing it with true does not compile and readers must
        /// test it against a number.
        /// </summary>
        public short IsAbsent
        {
            get { return _IsAbsent; }
            set { _IsAbsent = value; }
        }
        private short _IsAllInOut;

        public short IsAllInOut
        {
            get { return _IsAllInOut; }
            set { _IsAllInOut = value; }
        }
        private short _IsFirstIn;

        public short IsFirstIn
        {
            get { return _IsFirstIn; }
            set { _IsFirstIn = value; }
        }
        private short _IsLastOut;

        public short IsLastOut
        {
            get { return _IsLastOut; }
            set { _IsLastOut = value; }
        }
        private short _IsNoPunch;

        public short IsNoPunch
        {
            get { return _IsNoPunch; }
            set { _IsNoPunch = value; }
        }
        private short _IsPresent;

        public short IsPresent
        {
            get { return _IsPresent; }
            set { _IsPresent = value; }
        }
    }
}
