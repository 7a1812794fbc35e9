/*
 * Holds one attendance row as get/set properties over backing fields, with no logic, no validation
 * and no links between fields. Ids, flags and counts are int or long, fractional amounts are
 * double, and times, statuses and punch lists are text. A caller fills it field by field and
 * nothing recomputes related values, so keeping them consistent falls to whoever writes them.
 */
using System;
using System.Collections.Generic;

namespace ralroNor.ClassObj
{
    // Its texts start empty (LeaveStatus, a number, at "0"): the attendance calculation appends to them and
    // reads them without null checks.
    public class AttendanceLogs
    {
        /// <summary>
        /// Absent and Present are double, so they can hold fractions such as 0.5. Nothing ties the
        /// two together or checks their sum.
        /// </summary>
        private double _Absent;

        public double Absent
        {
            get { return _Absent; }
            set { _Absent = value; }
        }
        private string _ApplicableSession = "";

        public string ApplicableSession
        {
            get { return _ApplicableSession; }
            set { _ApplicableSession = value; }
        }
        /// <summary>
        /// The only reference field with no initializer, so it starts null. A caller must assign a
        /// list before calling Add on it, or a NullReferenceException follows.
        /// </summary>
        private List<DateTime> _AttCalculationPunch;

        public List<DateTime> AttCalculationPunch
        {
            get { return _AttCalculationPunch; }
            set { _AttCalculationPunch = value; }
        }
        private string _AttendanceDate = "";

        public string AttendanceDate
        {
            get { return _AttendanceDate; }
            set { _AttendanceDate = value; }
        }
        /// <summary>
        /// AttendanceLogId is a long while EmployeeId and the device ids are int, so assigning it
        /// to an int needs an explicit cast that can overflow.
        /// </summary>
        private long _AttendanceLogId;

        public long AttendanceLogId
        {
            get { return _AttendanceLogId; }
            set { _AttendanceLogId = value; }
        }
        /// <summary>
        /// BeginTime and EndTime are free text; the object neither parses them nor checks that one
        /// comes before the other.
        /// </summary>
        private string _BeginTime = "";

        public string BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }
        private double _CompOff;

        public double CompOff
        {
            get { return _CompOff; }
            set { _CompOff = value; }
        }
        /// <summary>
        /// DailyEarlyLOP and DailyLateLOP are double, unlike the int counters around them, so they
        /// can carry fractions.
        /// </summary>
        private double _DailyEarlyLOP;

        public double DailyEarlyLOP
        {
            get { return _DailyEarlyLOP; }
            set { _DailyEarlyLOP = value; }
        }
        private double _DailyLateLOP;

        public double DailyLateLOP
        {
            get { return _DailyLateLOP; }
            set { _DailyLateLOP = value; }
        }
        private int _DeductedBreakDuration;

        public int DeductedBreakDuration
        {
            get { return _DeductedBreakDuration; }
            set { _DeductedBreakDuration = value; }
        }
        /// <summary>
        /// DetailedStatus and DetailedStatusCode are independent texts; setting one leaves the
        /// other as it was.
        /// </summary>
        private string _DetailedStatus = "";

        public string DetailedStatus
        {
            get { return _DetailedStatus; }
            set { _DetailedStatus = value; }
        }
        private string _DetailedStatusCode = "";

        public string DetailedStatusCode
        {
            get { return _DetailedStatusCode; }
            set { _DetailedStatusCode = value; }
        }
        /// <summary>
        /// Duration, TotalDuration and TotalDurationInHHMM are three separate fields, and rewriting
        /// one does not update the others.
        /// </summary>
        private int _Duration;

        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }
        /// <summary>
        /// EarlyBy, EarlyByAdjustment, LateBy, LateByAdjustment and LateComEarlygoingAdjustment are
        /// plain ints. Nothing stops a negative value, and none of them is derived from another.
        /// </summary>
        private int _EarlyBy;

        public int EarlyBy
        {
            get { return _EarlyBy; }
            set { _EarlyBy = value; }
        }
        private int _EarlyByAdjustment;

        public int EarlyByAdjustment
        {
            get { return _EarlyByAdjustment; }
            set { _EarlyByAdjustment = value; }
        }
        /// <summary>
        /// EarlyComingInHHMM and LateGoingInHHMM hold text and are not computed from the int
        /// fields.
        /// </summary>
        private string _EarlyComingInHHMM = "";

        public string EarlyComingInHHMM
        {
            get { return _EarlyComingInHHMM; }
            set { _EarlyComingInHHMM = value; }
        }
        private int _EmployeeId;

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        private string _EndTime = "";

        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        /// <summary>
        /// Holiday, WeeklyOff and the Is* fields are int rather than bool, so any value is
        /// accepted, not just 0 and 1. A fresh object has all of them at 0.
        /// </summary>
        private int _Holiday;

        public int Holiday
        {
            get { return _Holiday; }
            set { _Holiday = value; }
        }
        /// <summary>
        /// InDeviceId and OutDeviceId default to 0, and nothing here checks that a device with that
        /// id exists.
        /// </summary>
        private int _InDeviceId;

        public int InDeviceId
        {
            get { return _InDeviceId; }
            set { _InDeviceId = value; }
        }
        /// <summary>
        /// InTime and InTimeDateTime are separate strings. The object does not parse or compare
        /// them, so their formats are whatever the writer used.
        /// </summary>
        private string _InTime = "";

        public string InTime
        {
            get { return _InTime; }
            set { _InTime = value; }
        }
        private string _InTimeDateTime = "";

        public string InTimeDateTime
        {
            get { return _InTimeDateTime; }
            set { _InTimeDateTime = value; }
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
        private int _IsOnRestrictedHoliday;

        public int IsOnRestrictedHoliday
        {
            get { return _IsOnRestrictedHoliday; }
            set { _IsOnRestrictedHoliday = value; }
        }
        private int _IsonSpecialOff;

        public int IsonSpecialOff
        {
            get { return _IsonSpecialOff; }
            set { _IsonSpecialOff = value; }
        }
        private int _IsPartialDay;

        public int IsPartialDay
        {
            get { return _IsPartialDay; }
            set { _IsPartialDay = value; }
        }
        private int _IsPreserveAttendance;

        public int IsPreserveAttendance
        {
            get { return _IsPreserveAttendance; }
            set { _IsPreserveAttendance = value; }
        }
        private int _LateBy;

        public int LateBy
        {
            get { return _LateBy; }
            set { _LateBy = value; }
        }
        private int _LateByAdjustment;

        public int LateByAdjustment
        {
            get { return _LateByAdjustment; }
            set { _LateByAdjustment = value; }
        }
        private int _LateComEarlygoingAdjustment;

        public int LateComEarlygoingAdjustment
        {
            get { return _LateComEarlygoingAdjustment; }
            set { _LateComEarlygoingAdjustment = value; }
        }
        private string _LateGoingInHHMM = "";

        public string LateGoingInHHMM
        {
            get { return _LateGoingInHHMM; }
            set { _LateGoingInHHMM = value; }
        }
        /// <summary>
        /// LeaveDuration is int while Present and Absent are double. LeaveType and LeaveTypeId are
        /// kept apart and not checked against each other.
        /// </summary>
        private int _LeaveDuration;

        public int LeaveDuration
        {
            get { return _LeaveDuration; }
            set { _LeaveDuration = value; }
        }
        private string _LeaveRemarks = "";

        public string LeaveRemarks
        {
            get { return _LeaveRemarks; }
            set { _LeaveRemarks = value; }
        }
        private string _LeaveStatus = "0";

        public string LeaveStatus
        {
            get { return _LeaveStatus; }
            set { _LeaveStatus = value; }
        }
        private string _LeaveType = "";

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
        /// <summary>
        /// MissedInPunch and MissedOutPunch are ints starting at 0, set independently.
        /// </summary>
        private int _MissedInPunch;

        public int MissedInPunch
        {
            get { return _MissedInPunch; }
            set { _MissedInPunch = value; }
        }
        private int _MissedOutPunch;

        public int MissedOutPunch
        {
            get { return _MissedOutPunch; }
            set { _MissedOutPunch = value; }
        }
        private int _OutDeviceId;

        public int OutDeviceId
        {
            get { return _OutDeviceId; }
            set { _OutDeviceId = value; }
        }
        private string _OutDoorType = "";

        public string OutDoorType
        {
            get { return _OutDoorType; }
            set { _OutDoorType = value; }
        }
        private string _OutTime = "";

        public string OutTime
        {
            get { return _OutTime; }
            set { _OutTime = value; }
        }
        private string _OutTimeDateTime = "";

        public string OutTimeDateTime
        {
            get { return _OutTimeDateTime; }
            set { _OutTimeDateTime = value; }
        }
        /// <summary>
        /// OverTime, OverTimeE, OverTime1 and OverTime2 are four independent ints, and none is a
        /// sum of the others.
        /// </summary>
        private int _OverTime;

        public int OverTime
        {
            get { return _OverTime; }
            set { _OverTime = value; }
        }
        private int _OverTimeE;

        public int OverTimeE
        {
            get { return _OverTimeE; }
            set { _OverTimeE = value; }
        }
        private int _OverTime1;

        public int OverTime1
        {
            get { return _OverTime1; }
            set { _OverTime1 = value; }
        }
        private int _OverTime2;

        public int OverTime2
        {
            get { return _OverTime2; }
            set { _OverTime2 = value; }
        }
        private double _Present;

        public double Present
        {
            get { return _Present; }
            set { _Present = value; }
        }
        private string _PreserveRemarks = "";

        public string PreserveRemarks
        {
            get { return _PreserveRemarks; }
            set { _PreserveRemarks = value; }
        }
        /// <summary>
        /// PunchDevicesName, PunchDirections and PunchRecords are separate texts; nothing here
        /// keeps their entries aligned in count or order.
        /// </summary>
        private string _PunchDevicesName = "";

        public string PunchDevicesName
        {
            get { return _PunchDevicesName; }
            set { _PunchDevicesName = value; }
        }
        private string _PunchDirections = "";

        public string PunchDirections
        {
            get { return _PunchDirections; }
            set { _PunchDirections = value; }
        }
        private string _PunchRecords = "";

        public string PunchRecords
        {
            get { return _PunchRecords; }
            set { _PunchRecords = value; }
        }
        /// <summary>
        /// P1Status, P2Status and P3Status are three fixed slots rather than a list, so a fourth
        /// value has no field.
        /// </summary>
        private string _P1Status = "";

        public string P1Status
        {
            get { return _P1Status; }
            set { _P1Status = value; }
        }
        private string _P2Status = "";

        public string P2Status
        {
            get { return _P2Status; }
            set { _P2Status = value; }
        }
        private string _P3Status = "";

        public string P3Status
        {
            get { return _P3Status; }
            set { _P3Status = value; }
        }
        private string _Remarks = "";

        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        /// <summary>
        /// ReportPunchRecords is separate from PunchRecords, so a change to one does not show in
        /// the other.
        /// </summary>
        private string _ReportPunchRecords = "";

        public string ReportPunchRecords
        {
            get { return _ReportPunchRecords; }
            set { _ReportPunchRecords = value; }
        }
        /// <summary>
        /// ShiftDuration is a short, with range -32768 to 32767. An int assigned to it needs a
        /// cast, and an unchecked cast wraps: for example, (short)40000 is -25536.
        /// </summary>
        private short _ShiftDuration;

        public short ShiftDuration
        {
            get { return _ShiftDuration; }
            set { _ShiftDuration = value; }
        }
        private int _ShiftId;

        public int ShiftId
        {
            get { return _ShiftId; }
            set { _ShiftId = value; }
        }
        /// <summary>
        /// SpecialOffDuration, SpecialOffRemark and SpecialOffType stand apart from the
        /// IsonSpecialOff flag, so setting the duration does not set the flag.
        /// </summary>
        private int _SpecialOffDuration;

        public int SpecialOffDuration
        {
            get { return _SpecialOffDuration; }
            set { _SpecialOffDuration = value; }
        }
        private string _SpecialOffRemark = "";

        public string SpecialOffRemark
        {
            get { return _SpecialOffRemark; }
            set { _SpecialOffRemark = value; }
        }
        private string _SpecialOffType = "";

        public string SpecialOffType
        {
            get { return _SpecialOffType; }
            set { _SpecialOffType = value; }
        }
        /// <summary>
        /// Status and StatusCode are independent texts, like DetailedStatus and DetailedStatusCode.
        /// </summary>
        private string _Status = "";

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private string _StatusCode = "";

        public string StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }
        private int _TotalDuration;

        public int TotalDuration
        {
            get { return _TotalDuration; }
            set { _TotalDuration = value; }
        }
        private string _TotalDurationInHHMM = "";

        public string TotalDurationInHHMM
        {
            get { return _TotalDurationInHHMM; }
            set { _TotalDurationInHHMM = value; }
        }
        private int _WeeklyOff;

        public int WeeklyOff
        {
            get { return _WeeklyOff; }
            set { _WeeklyOff = value; }
        }
    }
}
