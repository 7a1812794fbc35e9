/*
 * Carries one attendance row for an employee and date, with room for up to nine shift slots. Each
 * slot is spread across fourteen parallel property groups: id, duration, early and late values, in
 * and out devices, in and out times, status, status code, detailed status, detailed status code,
 * punch records and remarks. No member computes or checks a value; every property stores what a
 * caller assigns, so the fields of one slot agree only if the code filling them makes them agree.
 * Because slots are numbered properties rather than arrays, code that walks all nine must name
 * each member, and a tenth slot would need one new property in every group.
 */
namespace ralroNor.ClassObj
{
    public class MultiShiftAttendanceLogs
    {
        /// <summary>
        /// Absent, Holiday, IsOnCompOff, IsOnLeave, IsonSpecialOff and WeeklyOff are ints, so
        /// nothing limits them to 0 and 1. Each reads 0 until set.
        /// </summary>
        private int _Absent;

        public int Absent
        {
            get { return _Absent; }
            set { _Absent = value; }
        }
        /// <summary>
        /// The date is a string, so no parsing happens here. Sorting rows by it compares text,
        /// which matches date order only when the format puts the year first with fixed-width
        /// parts. A day-first format sorts by day before month.
        /// </summary>
        private string _AttendanceDate;

        public string AttendanceDate
        {
            get { return _AttendanceDate; }
            set { _AttendanceDate = value; }
        }
        /// <summary>
        /// The class does not override Equals or GetHashCode, so two instances with the same
        /// EmployeeId and AttendanceDate are still different objects to Equals, to a Dictionary and
        /// to a HashSet.
        /// </summary>
        private int _EmployeeId;

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        private int _Holiday;

        public int Holiday
        {
            get { return _Holiday; }
            set { _Holiday = value; }
        }
        private int _IsOnCompOff;

        public int IsOnCompOff
        {
            get { return _IsOnCompOff; }
            set { _IsOnCompOff = value; }
        }
        private int _IsOnLeave;

        public int IsOnLeave
        {
            get { return _IsOnLeave; }
            set { _IsOnLeave = value; }
        }
        /// <summary>
        /// Unlike IsOnLeave, IsOnCompOff and IsonSpecialOff, which are ints, this is a bool and so
        /// holds only true or false.
        /// </summary>
        private bool _IsOnRestrictedHoliday;

        public bool IsOnRestrictedHoliday
        {
            get { return _IsOnRestrictedHoliday; }
            set { _IsOnRestrictedHoliday = value; }
        }
        /// <summary>
        /// Note the lowercase o in the name. Reflection matches property names by case by default,
        /// so a lookup must spell it IsonSpecialOff exactly.
        /// </summary>
        private int _IsonSpecialOff;

        public int IsonSpecialOff
        {
            get { return _IsonSpecialOff; }
            set { _IsonSpecialOff = value; }
        }
        /// <summary>
        /// An int with no unit fixed by this class. It is separate from each slot's duration and
        /// from SpecialOffDuration, and nothing here sums or compares them.
        /// </summary>
        private int _LeaveDuration;

        public int LeaveDuration
        {
            get { return _LeaveDuration; }
            set { _LeaveDuration = value; }
        }
        private string _LeaveRemarks;

        public string LeaveRemarks
        {
            get { return _LeaveRemarks; }
            set { _LeaveRemarks = value; }
        }
        /// <summary>
        /// Free text. A comparison with == is ordinal and case-sensitive, so callers matching a
        /// status must use the same spelling and case the writer used.
        /// </summary>
        private string _LeaveStatus;

        public string LeaveStatus
        {
            get { return _LeaveStatus; }
            set { _LeaveStatus = value; }
        }
        /// <summary>
        /// LeaveType text and LeaveTypeId are stored side by side with no link, so setting one does
        /// not update the other.
        /// </summary>
        private string _LeaveType;

        public string LeaveType
        {
            get { return _LeaveType; }
            set { _LeaveType = value; }
        }
        private int _LeaveTypeId;

        public int LeaveTypeId
        {
            get { return _LeaveTypeId; }
            set { _LeaveTypeId = value; }
        }
        private bool _MissedInPunch;

        /// <summary>
        /// MissedInPunch and MissedOutPunch are set by the caller, not derived from the slot in and
        /// out times. A row can therefore mark an out punch as missing while an out time is filled.
        /// </summary>
        public bool MissedInPunch
        {
            get { return _MissedInPunch; }
            set { _MissedInPunch = value; }
        }
        private bool _MissedOutPunch;

        public bool MissedOutPunch
        {
            get { return _MissedOutPunch; }
            set { _MissedOutPunch = value; }
        }
        private int _MultiShiftId1;

        /// <summary>
        /// Slot 1 of nine. An id that was never set reads 0, and the class offers no other way to
        /// tell an unset slot from one whose id is 0.
        /// </summary>
        public int MultiShiftId1
        {
            get { return _MultiShiftId1; }
            set { _MultiShiftId1 = value; }
        }
        private int _MultiShiftId2;

        public int MultiShiftId2
        {
            get { return _MultiShiftId2; }
            set { _MultiShiftId2 = value; }
        }
        private int _MultiShiftId3;

        public int MultiShiftId3
        {
            get { return _MultiShiftId3; }
            set { _MultiShiftId3 = value; }
        }
        private int _MultiShiftId4;

        public int MultiShiftId4
        {
            get { return _MultiShiftId4; }
            set { _MultiShiftId4 = value; }
        }
        private int _MultiShiftId5;

        public int MultiShiftId5
        {
            get { return _MultiShiftId5; }
            set { _MultiShiftId5 = value; }
        }
        private int _MultiShiftId6;

        public int MultiShiftId6
        {
            get { return _MultiShiftId6; }
            set { _MultiShiftId6 = value; }
        }
        private int _MultiShiftId7;

        public int MultiShiftId7
        {
            get { return _MultiShiftId7; }
            set { _MultiShiftId7 = value; }
        }
        private int _MultiShiftId8;

        public int MultiShiftId8
        {
            get { return _MultiShiftId8; }
            set { _MultiShiftId8 = value; }
        }
        private int _MultiShiftId9;

        /// <summary>
        /// Last slot. There is no property counting the slots in use, so a reader finds the highest
        /// filled slot by checking ids or times itself.
        /// </summary>
        public int MultiShiftId9
        {
            get { return _MultiShiftId9; }
            set { _MultiShiftId9 = value; }
        }
        private int _MultiShiftId1Duration;

        /// <summary>
        /// Per-slot durations are ints with no unit fixed here. They are not derived from the
        /// slot's in and out times and are not totalled anywhere in this class.
        /// </summary>
        public int MultiShiftId1Duration
        {
            get { return _MultiShiftId1Duration; }
            set { _MultiShiftId1Duration = value; }
        }
        private int _MultiShiftId2Duration;

        public int MultiShiftId2Duration
        {
            get { return _MultiShiftId2Duration; }
            set { _MultiShiftId2Duration = value; }
        }
        private int _MultiShiftId3Duration;

        public int MultiShiftId3Duration
        {
            get { return _MultiShiftId3Duration; }
            set { _MultiShiftId3Duration = value; }
        }
        private int _MultiShiftId4Duration;

        public int MultiShiftId4Duration
        {
            get { return _MultiShiftId4Duration; }
            set { _MultiShiftId4Duration = value; }
        }
        private int _MultiShiftId5Duration;

        public int MultiShiftId5Duration
        {
            get { return _MultiShiftId5Duration; }
            set { _MultiShiftId5Duration = value; }
        }
        private int _MultiShiftId6Duration;

        public int MultiShiftId6Duration
        {
            get { return _MultiShiftId6Duration; }
            set { _MultiShiftId6Duration = value; }
        }
        private int _MultiShiftId7Duration;

        public int MultiShiftId7Duration
        {
            get { return _MultiShiftId7Duration; }
            set { _MultiShiftId7Duration = value; }
        }
        private int _MultiShiftId8Duration;

        public int MultiShiftId8Duration
        {
            get { return _MultiShiftId8Duration; }
            set { _MultiShiftId8Duration = value; }
        }
        private int _MultiShiftId9Duration;

        public int MultiShiftId9Duration
        {
            get { return _MultiShiftId9Duration; }
            set { _MultiShiftId9Duration = value; }
        }
        private int _MultiShiftId1EarlyBy;

        /// <summary>
        /// The EarlyBy and LateBy values of each slot are independent ints. Nothing keeps them
        /// non-negative or stops both from being nonzero for the same slot.
        /// </summary>
        public int MultiShiftId1EarlyBy
        {
            get { return _MultiShiftId1EarlyBy; }
            set { _MultiShiftId1EarlyBy = value; }
        }
        private int _MultiShiftId2EarlyBy;

        public int MultiShiftId2EarlyBy
        {
            get { return _MultiShiftId2EarlyBy; }
            set { _MultiShiftId2EarlyBy = value; }
        }
        private int _MultiShiftId3EarlyBy;

        public int MultiShiftId3EarlyBy
        {
            get { return _MultiShiftId3EarlyBy; }
            set { _MultiShiftId3EarlyBy = value; }
        }
        private int _MultiShiftId4EarlyBy;

        public int MultiShiftId4EarlyBy
        {
            get { return _MultiShiftId4EarlyBy; }
            set { _MultiShiftId4EarlyBy = value; }
        }
        private int _MultiShiftId5EarlyBy;

        public int MultiShiftId5EarlyBy
        {
            get { return _MultiShiftId5EarlyBy; }
            set { _MultiShiftId5EarlyBy = value; }
        }
        private int _MultiShiftId6EarlyBy;

        public int MultiShiftId6EarlyBy
        {
            get { return _MultiShiftId6EarlyBy; }
            set { _MultiShiftId6EarlyBy = value; }
        }
        private int _MultiShiftId7EarlyBy;

        public int MultiShiftId7EarlyBy
        {
            get { return _MultiShiftId7EarlyBy; }
            set { _MultiShiftId7EarlyBy = value; }
        }
        private int _MultiShiftId8EarlyBy;

        public int MultiShiftId8EarlyBy
        {
            get { return _MultiShiftId8EarlyBy; }
            set { _MultiShiftId8EarlyBy = value; }
        }
        private int _MultiShiftId9EarlyBy;

        public int MultiShiftId9EarlyBy
        {
            get { return _MultiShiftId9EarlyBy; }
            set { _MultiShiftId9EarlyBy = value; }
        }
        private int _MultiShiftId1InDeviceId;

        /// <summary>
        /// Each slot keeps separate device ids for its in and out punch, so the two ends of a slot
        /// can name different devices. An id that was never set reads 0.
        /// </summary>
        public int MultiShiftId1InDeviceId
        {
            get { return _MultiShiftId1InDeviceId; }
            set { _MultiShiftId1InDeviceId = value; }
        }
        private int _MultiShiftId2InDeviceId;

        public int MultiShiftId2InDeviceId
        {
            get { return _MultiShiftId2InDeviceId; }
            set { _MultiShiftId2InDeviceId = value; }
        }
        private int _MultiShiftId3InDeviceId;

        public int MultiShiftId3InDeviceId
        {
            get { return _MultiShiftId3InDeviceId; }
            set { _MultiShiftId3InDeviceId = value; }
        }
        private int _MultiShiftId4InDeviceId;

        public int MultiShiftId4InDeviceId
        {
            get { return _MultiShiftId4InDeviceId; }
            set { _MultiShiftId4InDeviceId = value; }
        }
        private int _MultiShiftId5InDeviceId;

        public int MultiShiftId5InDeviceId
        {
            get { return _MultiShiftId5InDeviceId; }
            set { _MultiShiftId5InDeviceId = value; }
        }
        private int _MultiShiftId6InDeviceId;

        public int MultiShiftId6InDeviceId
        {
            get { return _MultiShiftId6InDeviceId; }
            set { _MultiShiftId6InDeviceId = value; }
        }
        private int _MultiShiftId7InDeviceId;

        public int MultiShiftId7InDeviceId
        {
            get { return _MultiShiftId7InDeviceId; }
            set { _MultiShiftId7InDeviceId = value; }
        }
        private int _MultiShiftId8InDeviceId;

        public int MultiShiftId8InDeviceId
        {
            get { return _MultiShiftId8InDeviceId; }
            set { _MultiShiftId8InDeviceId = value; }
        }
        private int _MultiShiftId9InDeviceId;

        public int MultiShiftId9InDeviceId
        {
            get { return _MultiShiftId9InDeviceId; }
            set { _MultiShiftId9InDeviceId = value; }
        }
        private string _MultiShiftId1InTime;

        /// <summary>
        /// Slot times are strings, so no parsing happens here. Working out a span from a slot's in
        /// and out time requires the caller to parse both in a format it knows.
        /// </summary>
        public string MultiShiftId1InTime
        {
            get { return _MultiShiftId1InTime; }
            set { _MultiShiftId1InTime = value; }
        }
        private string _MultiShiftId2InTime;

        public string MultiShiftId2InTime
        {
            get { return _MultiShiftId2InTime; }
            set { _MultiShiftId2InTime = value; }
        }
        private string _MultiShiftId3InTime;

        public string MultiShiftId3InTime
        {
            get { return _MultiShiftId3InTime; }
            set { _MultiShiftId3InTime = value; }
        }
        private string _MultiShiftId4InTime;

        public string MultiShiftId4InTime
        {
            get { return _MultiShiftId4InTime; }
            set { _MultiShiftId4InTime = value; }
        }
        private string _MultiShiftId5InTime;

        public string MultiShiftId5InTime
        {
            get { return _MultiShiftId5InTime; }
            set { _MultiShiftId5InTime = value; }
        }
        private string _MultiShiftId6InTime;

        public string MultiShiftId6InTime
        {
            get { return _MultiShiftId6InTime; }
            set { _MultiShiftId6InTime = value; }
        }
        private string _MultiShiftId7InTime;

        public string MultiShiftId7InTime
        {
            get { return _MultiShiftId7InTime; }
            set { _MultiShiftId7InTime = value; }
        }
        private string _MultiShiftId8InTime;

        public string MultiShiftId8InTime
        {
            get { return _MultiShiftId8InTime; }
            set { _MultiShiftId8InTime = value; }
        }
        private string _MultiShiftId9InTime;

        public string MultiShiftId9InTime
        {
            get { return _MultiShiftId9InTime; }
            set { _MultiShiftId9InTime = value; }
        }
        private int _MultiShiftId1LateBy;

        /// <summary>
        /// LateBy is stored with no reference to InTime, so changing a slot's in time leaves its
        /// late value as it was until the caller resets it.
        /// </summary>
        public int MultiShiftId1LateBy
        {
            get { return _MultiShiftId1LateBy; }
            set { _MultiShiftId1LateBy = value; }
        }
        private int _MultiShiftId2LateBy;

        public int MultiShiftId2LateBy
        {
            get { return _MultiShiftId2LateBy; }
            set { _MultiShiftId2LateBy = value; }
        }
        private int _MultiShiftId3LateBy;

        public int MultiShiftId3LateBy
        {
            get { return _MultiShiftId3LateBy; }
            set { _MultiShiftId3LateBy = value; }
        }
        private int _MultiShiftId4LateBy;

        public int MultiShiftId4LateBy
        {
            get { return _MultiShiftId4LateBy; }
            set { _MultiShiftId4LateBy = value; }
        }
        private int _MultiShiftId5LateBy;

        public int MultiShiftId5LateBy
        {
            get { return _MultiShiftId5LateBy; }
            set { _MultiShiftId5LateBy = value; }
        }
        private int _MultiShiftId6LateBy;

        public int MultiShiftId6LateBy
        {
            get { return _MultiShiftId6LateBy; }
            set { _MultiShiftId6LateBy = value; }
        }
        private int _MultiShiftId7LateBy;

        public int MultiShiftId7LateBy
        {
            get { return _MultiShiftId7LateBy; }
            set { _MultiShiftId7LateBy = value; }
        }
        private int _MultiShiftId8LateBy;

        public int MultiShiftId8LateBy
        {
            get { return _MultiShiftId8LateBy; }
            set { _MultiShiftId8LateBy = value; }
        }
        private int _MultiShiftId9LateBy;

        public int MultiShiftId9LateBy
        {
            get { return _MultiShiftId9LateBy; }
            set { _MultiShiftId9LateBy = value; }
        }
        private int _MultiShiftId1OutDeviceId;

        public int MultiShiftId1OutDeviceId
        {
            get { return _MultiShiftId1OutDeviceId; }
            set { _MultiShiftId1OutDeviceId = value; }
        }
        private int _MultiShiftId2OutDeviceId;

        public int MultiShiftId2OutDeviceId
        {
            get { return _MultiShiftId2OutDeviceId; }
            set { _MultiShiftId2OutDeviceId = value; }
        }
        private int _MultiShiftId3OutDeviceId;

        public int MultiShiftId3OutDeviceId
        {
            get { return _MultiShiftId3OutDeviceId; }
            set { _MultiShiftId3OutDeviceId = value; }
        }
        private int _MultiShiftId4OutDeviceId;

        public int MultiShiftId4OutDeviceId
        {
            get { return _MultiShiftId4OutDeviceId; }
            set { _MultiShiftId4OutDeviceId = value; }
        }
        private int _MultiShiftId5OutDeviceId;

        public int MultiShiftId5OutDeviceId
        {
            get { return _MultiShiftId5OutDeviceId; }
            set { _MultiShiftId5OutDeviceId = value; }
        }
        private int _MultiShiftId6OutDeviceId;

        public int MultiShiftId6OutDeviceId
        {
            get { return _MultiShiftId6OutDeviceId; }
            set { _MultiShiftId6OutDeviceId = value; }
        }
        private int _MultiShiftId7OutDeviceId;

        public int MultiShiftId7OutDeviceId
        {
            get { return _MultiShiftId7OutDeviceId; }
            set { _MultiShiftId7OutDeviceId = value; }
        }
        private int _MultiShiftId8OutDeviceId;

        public int MultiShiftId8OutDeviceId
        {
            get { return _MultiShiftId8OutDeviceId; }
            set { _MultiShiftId8OutDeviceId = value; }
        }
        private int _MultiShiftId9OutDeviceId;

        public int MultiShiftId9OutDeviceId
        {
            get { return _MultiShiftId9OutDeviceId; }
            set { _MultiShiftId9OutDeviceId = value; }
        }
        private string _MultiShiftId1OutTime;

        /// <summary>
        /// An out time is stored even when the matching in time is null, and nothing checks that it
        /// falls after the in time.
        /// </summary>
        public string MultiShiftId1OutTime
        {
            get { return _MultiShiftId1OutTime; }
            set { _MultiShiftId1OutTime = value; }
        }
        private string _MultiShiftId2OutTime;

        public string MultiShiftId2OutTime
        {
            get { return _MultiShiftId2OutTime; }
            set { _MultiShiftId2OutTime = value; }
        }
        private string _MultiShiftId3OutTime;

        public string MultiShiftId3OutTime
        {
            get { return _MultiShiftId3OutTime; }
            set { _MultiShiftId3OutTime = value; }
        }
        private string _MultiShiftId4OutTime;

        public string MultiShiftId4OutTime
        {
            get { return _MultiShiftId4OutTime; }
            set { _MultiShiftId4OutTime = value; }
        }
        private string _MultiShiftId5OutTime;

        public string MultiShiftId5OutTime
        {
            get { return _MultiShiftId5OutTime; }
            set { _MultiShiftId5OutTime = value; }
        }
        private string _MultiShiftId6OutTime;

        public string MultiShiftId6OutTime
        {
            get { return _MultiShiftId6OutTime; }
            set { _MultiShiftId6OutTime = value; }
        }
        private string _MultiShiftId7OutTime;

        public string MultiShiftId7OutTime
        {
            get { return _MultiShiftId7OutTime; }
            set { _MultiShiftId7OutTime = value; }
        }
        private string _MultiShiftId8OutTime;

        public string MultiShiftId8OutTime
        {
            get { return _MultiShiftId8OutTime; }
            set { _MultiShiftId8OutTime = value; }
        }
        private string _MultiShiftId9OutTime;

        public string MultiShiftId9OutTime
        {
            get { return _MultiShiftId9OutTime; }
            set { _MultiShiftId9OutTime = value; }
        }
        private string _MultiShift1DetailedStatus;

        /// <summary>
        /// Each slot has four separate status strings: Status, StatusCode, DetailedStatus and
        /// DetailedStatusCode. None is derived from another, so a caller that changes one must
        /// update the others itself.
        /// </summary>
        public string MultiShift1DetailedStatus
        {
            get { return _MultiShift1DetailedStatus; }
            set { _MultiShift1DetailedStatus = value; }
        }
        private string _MultiShift2DetailedStatus;

        public string MultiShift2DetailedStatus
        {
            get { return _MultiShift2DetailedStatus; }
            set { _MultiShift2DetailedStatus = value; }
        }
        private string _MultiShift3DetailedStatus;

        public string MultiShift3DetailedStatus
        {
            get { return _MultiShift3DetailedStatus; }
            set { _MultiShift3DetailedStatus = value; }
        }
        private string _MultiShift4DetailedStatus;

        public string MultiShift4DetailedStatus
        {
            get { return _MultiShift4DetailedStatus; }
            set { _MultiShift4DetailedStatus = value; }
        }
        private string _MultiShift5DetailedStatus;

        public string MultiShift5DetailedStatus
        {
            get { return _MultiShift5DetailedStatus; }
            set { _MultiShift5DetailedStatus = value; }
        }
        private string _MultiShift6DetailedStatus;

        public string MultiShift6DetailedStatus
        {
            get { return _MultiShift6DetailedStatus; }
            set { _MultiShift6DetailedStatus = value; }
        }
        private string _MultiShift7DetailedStatus;

        public string MultiShift7DetailedStatus
        {
            get { return _MultiShift7DetailedStatus; }
            set { _MultiShift7DetailedStatus = value; }
        }
        private string _MultiShift8DetailedStatus;

        public string MultiShift8DetailedStatus
        {
            get { return _MultiShift8DetailedStatus; }
            set { _MultiShift8DetailedStatus = value; }
        }
        private string _MultiShift9DetailedStatus;

        public string MultiShift9DetailedStatus
        {
            get { return _MultiShift9DetailedStatus; }
            set { _MultiShift9DetailedStatus = value; }
        }
        private string _MultiShift1DetailedStatusCode;

        /// <summary>
        /// A string code, so any equality test a caller makes is sensitive to case and to
        /// surrounding spaces.
        /// </summary>
        public string MultiShift1DetailedStatusCode
        {
            get { return _MultiShift1DetailedStatusCode; }
            set { _MultiShift1DetailedStatusCode = value; }
        }
        private string _MultiShift2DetailedStatusCode;

        public string MultiShift2DetailedStatusCode
        {
            get { return _MultiShift2DetailedStatusCode; }
            set { _MultiShift2DetailedStatusCode = value; }
        }
        private string _MultiShift3DetailedStatusCode;

        public string MultiShift3DetailedStatusCode
        {
            get { return _MultiShift3DetailedStatusCode; }
            set { _MultiShift3DetailedStatusCode = value; }
        }
        private string _MultiShift4DetailedStatusCode;

        public string MultiShift4DetailedStatusCode
        {
            get { return _MultiShift4DetailedStatusCode; }
            set { _MultiShift4DetailedStatusCode = value; }
        }
        private string _MultiShift5DetailedStatusCode;

        public string MultiShift5DetailedStatusCode
        {
            get { return _MultiShift5DetailedStatusCode; }
            set { _MultiShift5DetailedStatusCode = value; }
        }
        private string _MultiShift6DetailedStatusCode;

        public string MultiShift6DetailedStatusCode
        {
            get { return _MultiShift6DetailedStatusCode; }
            set { _MultiShift6DetailedStatusCode = value; }
        }
        private string _MultiShift7DetailedStatusCode;

        public string MultiShift7DetailedStatusCode
        {
            get { return _MultiShift7DetailedStatusCode; }
            set { _MultiShift7DetailedStatusCode = value; }
        }
        private string _MultiShift8DetailedStatusCode;

        public string MultiShift8DetailedStatusCode
        {
            get { return _MultiShift8DetailedStatusCode; }
            set { _MultiShift8DetailedStatusCode = value; }
        }
        private string _MultiShift9DetailedStatusCode;

        public string MultiShift9DetailedStatusCode
        {
            get { return _MultiShift9DetailedStatusCode; }
            set { _MultiShift9DetailedStatusCode = value; }
        }
        private string _MultiShift1PunchRecords;

        /// <summary>
        /// All punches for slot 1 in one string, with no separator or layout defined here, so
        /// splitting it is left to the reader.
        /// </summary>
        public string MultiShift1PunchRecords
        {
            get { return _MultiShift1PunchRecords; }
            set { _MultiShift1PunchRecords = value; }
        }
        private string _MultiShift2PunchRecords;

        public string MultiShift2PunchRecords
        {
            get { return _MultiShift2PunchRecords; }
            set { _MultiShift2PunchRecords = value; }
        }
        private string _MultiShift3PunchRecords;

        public string MultiShift3PunchRecords
        {
            get { return _MultiShift3PunchRecords; }
            set { _MultiShift3PunchRecords = value; }
        }
        private string _MultiShift4PunchRecords;

        public string MultiShift4PunchRecords
        {
            get { return _MultiShift4PunchRecords; }
            set { _MultiShift4PunchRecords = value; }
        }
        private string _MultiShift5PunchRecords;

        public string MultiShift5PunchRecords
        {
            get { return _MultiShift5PunchRecords; }
            set { _MultiShift5PunchRecords = value; }
        }
        private string _MultiShift6PunchRecords;

        public string MultiShift6PunchRecords
        {
            get { return _MultiShift6PunchRecords; }
            set { _MultiShift6PunchRecords = value; }
        }
        private string _MultiShift7PunchRecords;

        public string MultiShift7PunchRecords
        {
            get { return _MultiShift7PunchRecords; }
            set { _MultiShift7PunchRecords = value; }
        }
        private string _MultiShift8PunchRecords;

        public string MultiShift8PunchRecords
        {
            get { return _MultiShift8PunchRecords; }
            set { _MultiShift8PunchRecords = value; }
        }
        private string _MultiShift9PunchRecords;

        public string MultiShift9PunchRecords
        {
            get { return _MultiShift9PunchRecords; }
            set { _MultiShift9PunchRecords = value; }
        }
        private string _MultiShift1Remarks;

        /// <summary>
        /// Per-slot remarks kept apart from the row-level Remarks property. A report showing both
        /// must read each one.
        /// </summary>
        public string MultiShift1Remarks
        {
            get { return _MultiShift1Remarks; }
            set { _MultiShift1Remarks = value; }
        }
        private string _MultiShift2Remarks;

        public string MultiShift2Remarks
        {
            get { return _MultiShift2Remarks; }
            set { _MultiShift2Remarks = value; }
        }
        private string _MultiShift3Remarks;

        public string MultiShift3Remarks
        {
            get { return _MultiShift3Remarks; }
            set { _MultiShift3Remarks = value; }
        }
        private string _MultiShift4Remarks;

        public string MultiShift4Remarks
        {
            get { return _MultiShift4Remarks; }
            set { _MultiShift4Remarks = value; }
        }
        private string _MultiShift5Remarks;

        public string MultiShift5Remarks
        {
            get { return _MultiShift5Remarks; }
            set { _MultiShift5Remarks = value; }
        }
        private string _MultiShift6Remarks;

        public string MultiShift6Remarks
        {
            get { return _MultiShift6Remarks; }
            set { _MultiShift6Remarks = value; }
        }
        private string _MultiShift7Remarks;

        public string MultiShift7Remarks
        {
            get { return _MultiShift7Remarks; }
            set { _MultiShift7Remarks = value; }
        }
        private string _MultiShift8Remarks;

        public string MultiShift8Remarks
        {
            get { return _MultiShift8Remarks; }
            set { _MultiShift8Remarks = value; }
        }
        private string _MultiShift9Remarks;

        public string MultiShift9Remarks
        {
            get { return _MultiShift9Remarks; }
            set { _MultiShift9Remarks = value; }
        }
        private string _MultiShift1Status;

        public string MultiShift1Status
        {
            get { return _MultiShift1Status; }
            set { _MultiShift1Status = value; }
        }
        private string _MultiShift2Status;

        public string MultiShift2Status
        {
            get { return _MultiShift2Status; }
            set { _MultiShift2Status = value; }
        }
        private string _MultiShift3Status;

        public string MultiShift3Status
        {
            get { return _MultiShift3Status; }
            set { _MultiShift3Status = value; }
        }
        private string _MultiShift4Status;

        public string MultiShift4Status
        {
            get { return _MultiShift4Status; }
            set { _MultiShift4Status = value; }
        }
        private string _MultiShift5Status;

        public string MultiShift5Status
        {
            get { return _MultiShift5Status; }
            set { _MultiShift5Status = value; }
        }
        private string _MultiShift6Status;

        public string MultiShift6Status
        {
            get { return _MultiShift6Status; }
            set { _MultiShift6Status = value; }
        }
        private string _MultiShift7Status;

        public string MultiShift7Status
        {
            get { return _MultiShift7Status; }
            set { _MultiShift7Status = value; }
        }
        private string _MultiShift8Status;

        public string MultiShift8Status
        {
            get { return _MultiShift8Status; }
            set { _MultiShift8Status = value; }
        }
        private string _MultiShift9Status;

        public string MultiShift9Status
        {
            get { return _MultiShift9Status; }
            set { _MultiShift9Status = value; }
        }
        private string _MultiShift1StatusCode;

        /// <summary>
        /// Null until set, so a caller that calls an instance method on it, such as Trim or Equals,
        /// must check for null first or the call throws.
        /// </summary>
        public string MultiShift1StatusCode
        {
            get { return _MultiShift1StatusCode; }
            set { _MultiShift1StatusCode = value; }
        }
        private string _MultiShift2StatusCode;

        public string MultiShift2StatusCode
        {
            get { return _MultiShift2StatusCode; }
            set { _MultiShift2StatusCode = value; }
        }
        private string _MultiShift3StatusCode;

        public string MultiShift3StatusCode
        {
            get { return _MultiShift3StatusCode; }
            set { _MultiShift3StatusCode = value; }
        }
        private string _MultiShift4StatusCode;

        public string MultiShift4StatusCode
        {
            get { return _MultiShift4StatusCode; }
            set { _MultiShift4StatusCode = value; }
        }
        private string _MultiShift5StatusCode;

        public string MultiShift5StatusCode
        {
            get { return _MultiShift5StatusCode; }
            set { _MultiShift5StatusCode = value; }
        }
        private string _MultiShift6StatusCode;

        public string MultiShift6StatusCode
        {
            get { return _MultiShift6StatusCode; }
            set { _MultiShift6StatusCode = value; }
        }
        private string _MultiShift7StatusCode;

        public string MultiShift7StatusCode
        {
            get { return _MultiShift7StatusCode; }
            set { _MultiShift7StatusCode = value; }
        }
        private string _MultiShift8StatusCode;

        public string MultiShift8StatusCode
        {
            get { return _MultiShift8StatusCode; }
            set { _MultiShift8StatusCode = value; }
        }
        private string _MultiShift9StatusCode;

        public string MultiShift9StatusCode
        {
            get { return _MultiShift9StatusCode; }
            set { _MultiShift9StatusCode = value; }
        }
        private string _PunchDevicesName;

        /// <summary>
        /// The row-level punch fields PunchDevicesName, PunchDirections, PunchRecords and
        /// ReportPunchRecords sit beside the per-slot punch records and are not built from them.
        /// Nothing keeps the row and slot copies in agreement.
        /// </summary>
        public string PunchDevicesName
        {
            get { return _PunchDevicesName; }
            set { _PunchDevicesName = value; }
        }
        private string _PunchDirections;

        /// <summary>
        /// A single string with no fixed layout. Pairing its entries with those in PunchRecords or
        /// PunchDevicesName works only if the writer used the same order and separator in each.
        /// </summary>
        public string PunchDirections
        {
            get { return _PunchDirections; }
            set { _PunchDirections = value; }
        }
        private string _PunchRecords;

        public string PunchRecords
        {
            get { return _PunchRecords; }
            set { _PunchRecords = value; }
        }
        private string _Remarks;

        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        private string _ReportPunchRecords;

        /// <summary>
        /// A second punch string kept next to PunchRecords. Setting one leaves the other unchanged.
        /// </summary>
        public string ReportPunchRecords
        {
            get { return _ReportPunchRecords; }
            set { _ReportPunchRecords = value; }
        }
        private int _SpecialOffDuration;

        /// <summary>
        /// Linked to IsonSpecialOff and SpecialOffRemark only by name, so setting the flag does not
        /// fill in the duration or the remark.
        /// </summary>
        public int SpecialOffDuration
        {
            get { return _SpecialOffDuration; }
            set { _SpecialOffDuration = value; }
        }
        private string _SpecialOffRemark;

        public string SpecialOffRemark
        {
            get { return _SpecialOffRemark; }
            set { _SpecialOffRemark = value; }
        }
        private int _WeeklyOff;

        /// <summary>
        /// Reads 0 until set. Nothing here makes it exclusive with Absent, Holiday or IsOnLeave, so
        /// several day markers can be nonzero on the same row.
        /// </summary>
        public int WeeklyOff
        {
            get { return _WeeklyOff; }
            set { _WeeklyOff = value; }
        }
    }
}
