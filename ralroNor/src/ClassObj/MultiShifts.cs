/*
 * Describes one shift in a multi-shift setup. It holds an id, a name and a code, begin and end
 * times as text, a duration, punch-window durations each paired with an int on/off value, and
 * grace time settings. Each property reads or writes one private field, and none derives its value
 * from another, so the duration is not computed from the begin and end times.
 */
namespace ralroNor.ClassObj
{
    public class MultiShifts
    {
        private int _MultiShiftId;
        private string _MultiShiftName;
        private string _MultiShiftCode;
        private string _MultiShiftBeginTime;
        private string _MultiShiftEndTime;
        /// <summary>
        /// MultiShiftDuration is an int set by the caller, and it is not kept in step with the
        /// begin and end time strings.
        /// </summary>
        private int _MultiShiftDuration;
        private int _RecordStatus;

        private int _PunchBeginDuration;
        private int _PunchEndDuration;
        private int _IsGraceTimeApplicable;
        private string _GraceTime;
        private int _IsPunchBeginDuration;
        private int _IsPunchEndDuration;

        public int MultiShiftId
        {
            get { return _MultiShiftId; }
            set { _MultiShiftId = value; }
        }

        public string MultiShiftName
        {
            get { return _MultiShiftName; }
            set { _MultiShiftName = value; }
        }

        public string MultiShiftCode
        {
            get { return _MultiShiftCode; }
            set { _MultiShiftCode = value; }
        }

        public string MultiShiftBeginTime
        {
            get { return _MultiShiftBeginTime; }
            set { _MultiShiftBeginTime = value; }
        }

        public string MultiShiftEndTime
        {
            get { return _MultiShiftEndTime; }
            set { _MultiShiftEndTime = value; }
        }

        public int MultiShiftDuration
        {
            get { return _MultiShiftDuration; }
            set { _MultiShiftDuration = value; }
        }
        /// <summary>
        /// IsPunchBeginDuration and IsPunchEndDuration are stored separately from
        /// PunchBeginDuration and PunchEndDuration, so a duration can hold a value while its
        /// companion int is 0.
        /// </summary>
        public int IsPunchBeginDuration
        {
            get { return _IsPunchBeginDuration; }
            set { _IsPunchBeginDuration = value; }
        }
        public int IsPunchEndDuration
        {
            get { return _IsPunchEndDuration; }
            set { _IsPunchEndDuration = value; }
        }

        public int PunchBeginDuration
        {
            get { return _PunchBeginDuration; }
            set { _PunchBeginDuration = value; }
        }
        public int PunchEndDuration
        {
            get { return _PunchEndDuration; }
            set { _PunchEndDuration = value; }
        }


        public int IsGraceTimeApplicable
        {
            get { return _IsGraceTimeApplicable; }
            set { _IsGraceTimeApplicable = value; }
        }
        /// <summary>
        /// GraceTime is text while IsGraceTimeApplicable is an int, and neither accessor converts
        /// or checks the other.
        /// </summary>
        public string GraceTime
        {
            get { return _GraceTime; }
            set { _GraceTime = value; }
        }

    }
}
