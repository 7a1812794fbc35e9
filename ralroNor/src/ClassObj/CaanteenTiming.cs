/*
 * Holds one named time window: BeginTime and EndTime as text, a name and a short name, and an int
 * StatusId. Strings start null, and nothing checks that BeginTime precedes EndTime, so a window
 * crossing midnight is stored exactly as given.
 */
namespace ralroNor.ClassObj
{
    public class CaanteenTiming
    {
        private string _BeginTime;

        public string BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }
        private string _CanteenTimingName;

        public string CanteenTimingName
        {
            get { return _CanteenTimingName; }
            set { _CanteenTimingName = value; }
        }
        private string _CanteenTimingShortName;

        public string CanteenTimingShortName
        {
            get { return _CanteenTimingShortName; }
            set { _CanteenTimingShortName = value; }
        }
        private string _EndTime;

        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        private int _StatusId;

        public int StatusId
        {
            get { return _StatusId; }
            set { _StatusId = value; }
        }
    }
}
