/*
 * Holds one shift definition as a plain data object: names and codes, begin and end times, two
 * breaks, grace and punch windows, half-day and partial-day settings, and flexi-shift values.
 * Every property is a direct get/set over its backing field, with no defaults, conversion or
 * validation. Times are kept as strings and durations as ints, and nothing here keeps the two
 * forms consistent. For example, BeginTime and EndTime can disagree with ShiftDuration. Yes/no
 * options are int fields named with an "Is" prefix, each set apart from the value it goes with.
 */
namespace ralroNor.ClassObj
{
    public class Shift
    {

        /// <summary>
        /// A new Shift has every int field at 0, so each "Is" flag starts at 0 and every duration
        /// and id reads 0 until set.
        /// </summary>
        private int _ShiftId;
        private int _Break1;
        private int _Break2;
        private int _ShiftDuration;
        private int _Break1Duration;
        private int _Break2Duration;
        private int _RecordStatus;
        private int _PunchBeginDuration;
        private int _Break1PunchBeginBefore;
        private int _Break1PunchEndAfter;
        private int _MinBreak1Duration;
        private int _PunchEndDuration;
        /// <summary>
        /// Flags are plain ints with no range check: any integer, not just 0 or 1, is stored and
        /// returned as given.
        /// </summary>
        private int _IsGraceTimeApplicable;
        private int _IsPartialDayApplicable;
        private int _IsPunchBeginDuration;
        private int _IsPunchEndDuration;
        private int _IsMarkHalfDayTime;
        private int _IsFlexiShiftEndNextDay;
        private int _HalfDayGraceTime;
        private int _TimeGroupId;
        private int _IsMarkHalfEarlyBy;

        /// <summary>
        /// String fields start as null and, unlike the fallbacks in EmployeeSpecialEntry, are
        /// returned as null if never set.
        /// </summary>
        private string _ShiftName;
        private string _ShiftCode;
        /// <summary>
        /// Clock times for the shift and its breaks are strings, and their format is left entirely
        /// to the caller.
        /// </summary>
        private string _BeginTime;
        private string _EndTime;

        private string _Break1BeginTime;
        private string _Break2BeginTime;
        private string _Break1EndTime;
        private string _Break2EndTime;
        private string _ShiftType;

        /// <summary>
        /// Grace time is a string here, while HalfDayGraceTime is an int, so the two are set and
        /// read in different forms.
        /// </summary>
        private string _GraceTime;

        /// <summary>
        /// The partial-day string values are independent of IsPartialDayApplicable, and setting one
        /// does not change the other.
        /// </summary>
        private string _PartialDay;
        private string _PartialDayBeginTime;
        private string _PartialDayEndTime;
        /// <summary>
        /// Exposed through the HalfDayDays property, whose name differs in case from this field.
        /// </summary>
        private string _HalfDaydays;
        private string _MarkHalfDayTime;
        private string _HalfDayStartFrom;
        private string _MarkHalfEarlyTime;

        // purpose for 2 partial day

        private int _IsPartialDay2Applicable;
        /// <summary>
        /// Only the day value and half-day days get a second copy; begin and end times exist once,
        /// in PartialDayBeginTime and PartialDayEndTime.
        /// </summary>
        private string _PartialDay2;
        private string _HalfDay2Days;

        private string _ShiftScheduleType;

        /// <summary>
        /// Flexi durations are ints, while the next-day end time below is a string, matching the
        /// split used for the regular shift.
        /// </summary>
        private int _FlexiShiftDuration;
        private int _FlexiShiftBreakDuration;
        private string _FlexiShiftNextDayEndTime;
        /// <summary>
        /// The numeric key of the shift; it reads 0 until assigned.
        /// </summary>
        public int ShiftId
        {
            get { return _ShiftId; }

            set { _ShiftId = value; }
        }
        /// <summary>
        /// Break1 and Break1Duration are separate ints, and neither property reads or updates the
        /// other.
        /// </summary>
        public int Break1
        {
            get { return _Break1; }

            set { _Break1 = value; }
        }

        /// <summary>
        /// IsMarkHalfDayTime is the flag and MarkHalfDayTime the string value; each is stored on
        /// its own.
        /// </summary>
        public int IsMarkHalfDayTime
        {
            get { return _IsMarkHalfDayTime; }

            set { _IsMarkHalfDayTime = value; }
        }

        public int IsMarkHalfEarlyBy
        {
            get { return _IsMarkHalfEarlyBy; }

            set { _IsMarkHalfEarlyBy = value; }
        }

        /// <summary>
        /// IsFlexiShiftEndNextDay and FlexiShiftNextDayEndTime are stored separately, so the end
        /// time keeps whatever was set even when the flag is 0.
        /// </summary>
        public int IsFlexiShiftEndNextDay
        {
            get { return _IsFlexiShiftEndNextDay; }

            set { _IsFlexiShiftEndNextDay = value; }
        }
        public string FlexiShiftNextDayEndTime
        {
            get { return _FlexiShiftNextDayEndTime; }

            set { _FlexiShiftNextDayEndTime = value; }
        }

        /// <summary>
        /// IsPunchBeginDuration and PunchBeginDuration are independent fields; the same holds for
        /// the punch-end pair below.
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

        public int Break2
        {
            get { return _Break2; }

            set { _Break2 = value; }
        }
        /// <summary>
        /// Stored as given, not computed from BeginTime, EndTime or the break durations.
        /// </summary>
        public int ShiftDuration
        {
            get { return _ShiftDuration; }

            set { _ShiftDuration = value; }
        }

        public int HalfDayGraceTime
        {
            get { return _HalfDayGraceTime; }

            set { _HalfDayGraceTime = value; }
        }

        public int TimeGroupId
        {
            get { return _TimeGroupId; }

            set { _TimeGroupId = value; }
        }

        public int Break1Duration
        {
            get { return _Break1Duration; }

            set { _Break1Duration = value; }
        }

        public int Break2Duration
        {
            get { return _Break2Duration; }

            set { _Break2Duration = value; }
        }
        public int PunchBeginDuration
        {
            get { return _PunchBeginDuration; }

            set { _PunchBeginDuration = value; }
        }

        /// <summary>
        /// The break-1 punch window and minimum duration are three separate ints, with no check
        /// between them.
        /// </summary>
        public int Break1PunchBeginBefore
        {
            get { return _Break1PunchBeginBefore; }

            set { _Break1PunchBeginBefore = value; }
        }

        public int Break1PunchEndAfter
        {
            get { return _Break1PunchEndAfter; }

            set { _Break1PunchEndAfter = value; }
        }

        public int MinBreak1Duration
        {
            get { return _MinBreak1Duration; }

            set { _MinBreak1Duration = value; }
        }
        public int PunchEndDuration
        {
            get { return _PunchEndDuration; }

            set { _PunchEndDuration = value; }
        }

        /// <summary>
        /// Flag for the string GraceTime value; the two are set separately.
        /// </summary>
        public int IsGraceTimeApplicable
        {
            get { return _IsGraceTimeApplicable; }

            set { _IsGraceTimeApplicable = value; }
        }

        public int IsPartialDayApplicable
        {
            get { return _IsPartialDayApplicable; }

            set { _IsPartialDayApplicable = value; }
        }
        public string ShiftName
        {
            get { return _ShiftName; }

            set { _ShiftName = value; }
        }

        public string ShiftCode
        {
            get { return _ShiftCode; }

            set { _ShiftCode = value; }
        }

        public string BeginTime
        {
            get { return _BeginTime; }

            set { _BeginTime = value; }
        }

        public string EndTime
        {
            get { return _EndTime; }

            set { _EndTime = value; }
        }

        public string Break1BeginTime
        {
            get { return _Break1BeginTime; }

            set { _Break1BeginTime = value; }
        }

        public string Break2BeginTime
        {
            get { return _Break2BeginTime; }

            set { _Break2BeginTime = value; }
        }

        public string Break1EndTime
        {
            get { return _Break1EndTime; }

            set { _Break1EndTime = value; }
        }

        public string Break2EndTime
        {
            get { return _Break2EndTime; }

            set { _Break2EndTime = value; }
        }

        public string ShiftType
        {
            get { return _ShiftType; }

            set { _ShiftType = value; }
        }

        public string GraceTime
        {
            get { return _GraceTime; }

            set { _GraceTime = value; }
        }

        public string PartialDay
        {
            get { return _PartialDay; }

            set { _PartialDay = value; }
        }

        public string PartialDayBeginTime
        {
            get { return _PartialDayBeginTime; }

            set { _PartialDayBeginTime = value; }
        }

        public string PartialDayEndTime
        {
            get { return _PartialDayEndTime; }

            set { _PartialDayEndTime = value; }
        }

        /// <summary>
        /// Maps to the field _HalfDaydays; the property name is capitalised differently from its
        /// field.
        /// </summary>
        public string HalfDayDays
        {
            get { return _HalfDaydays; }

            set { _HalfDaydays = value; }
        }

        /// <summary>
        /// Flag for the second partial-day values, PartialDay2 and HalfDay2Days, which are set
        /// independently of it.
        /// </summary>
        public int IsPartialDay2Applicable
        {
            get { return _IsPartialDay2Applicable; }

            set { _IsPartialDay2Applicable = value; }
        }

        public string PartialDay2
        {
            get { return _PartialDay2; }

            set { _PartialDay2 = value; }
        }

        public string HalfDay2Days
        {
            get { return _HalfDay2Days; }

            set { _HalfDay2Days = value; }
        }

        public string MarkHalfDayTime
        {
            get { return _MarkHalfDayTime; }

            set { _MarkHalfDayTime = value; }
        }

        public string MarkHalfEarlyTime
        {
            get { return _MarkHalfEarlyTime; }

            set { _MarkHalfEarlyTime = value; }
        }

        public string HalfDayStartFrom
        {
            get { return _HalfDayStartFrom; }

            set { _HalfDayStartFrom = value; }
        }

        /// <summary>
        /// Independent of ShiftDuration; both can be set and are returned separately.
        /// </summary>
        public int FlexiShiftDuration
        {
            get { return _FlexiShiftDuration; }

            set { _FlexiShiftDuration = value; }
        }

        public int FlexiShiftBreakDuration
        {
            get { return _FlexiShiftBreakDuration; }

            set { _FlexiShiftBreakDuration = value; }
        }

        /// <summary>
        /// Free-form string, returned exactly as set.
        /// </summary>
        public string ShiftScheduleType
        {
            get { return _ShiftScheduleType; }

            set { _ShiftScheduleType = value; }
        }
    }
}
