/*
 * Groups settings by three kinds, absent, present and all in-out: each has an on/off flag, a
 * current status and a last-run time, while only absent and present also carry a schedule time.
 * Every member is a plain property with no checks.
 */
namespace ralroNor.ClassObj
{
    public class WebSMSSettings
    {
        private string _AbsentCurrentStatus;

        public string AbsentCurrentStatus
        {
            get { return _AbsentCurrentStatus; }
            set { _AbsentCurrentStatus = value; }
        }
        /// <summary>
        /// Times and statuses are plain strings; no format is checked or parsed here, so a bad time
        /// only shows up where it is read.
        /// </summary>
        private string _AbsentScheduleTime;

        public string AbsentScheduleTime
        {
            get { return _AbsentScheduleTime; }
            set { _AbsentScheduleTime = value; }
        }
        private string _AbsenttLastRun;

        public string AbsenttLastRun
        {
            get { return _AbsenttLastRun; }
            set { _AbsenttLastRun = value; }
        }
        /// <summary>
        /// The all in-out group has no schedule time, unlike the absent and present groups, so code
        /// that treats the three alike must allow for that.
        /// </summary>
        private string _AllInOutLastRun;

        public string AllInOutLastRun
        {
            get { return _AllInOutLastRun; }
            set { _AllInOutLastRun = value; }
        }
        private string _AllInOutStatus;

        public string AllInOutStatus
        {
            get { return _AllInOutStatus; }
            set { _AllInOutStatus = value; }
        }
        /// <summary>
        /// The three flags are independent bools that default to false, so any mix of them can be
        /// on at once.
        /// </summary>
        private bool _IsAbsent;

        public bool IsAbsent
        {
            get { return _IsAbsent; }
            set { _IsAbsent = value; }
        }
        private bool _IsAllInOut;

        public bool IsAllInOut
        {
            get { return _IsAllInOut; }
            set { _IsAllInOut = value; }
        }
        private bool _IsPresent;

        public bool IsPresent
        {
            get { return _IsPresent; }
            set { _IsPresent = value; }
        }
        private string _PresentCurrentStatus;

        public string PresentCurrentStatus
        {
            get { return _PresentCurrentStatus; }
            set { _PresentCurrentStatus = value; }
        }
        private string _PresentLastRun;

        public string PresentLastRun
        {
            get { return _PresentLastRun; }
            set { _PresentLastRun = value; }
        }
        private string _PresentScheduleTime;

        public string PresentScheduleTime
        {
            get { return _PresentScheduleTime; }
            set { _PresentScheduleTime = value; }
        }
    }
}
