/*
 * Declares the shared instance state of a partial class derived from eTimeMate.DatabaseGlobal:
 * public DataTable fields, one DataView, a string array, and many private scalars grouped into
 * shift, calculation, settings, employee and early-by-days regions. No methods appear here. Other
 * parts of the partial class see the same fields, so a value set through one part is what the
 * others read until it is reassigned. Fields without an initializer start at the C# defaults: null
 * for tables, views, strings and arrays, 0 for int, false for bool, DateTime.MinValue for
 * DateTime, and no value for int?.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// These public tables can be read or replaced from outside the class, and any one not yet
        /// assigned is null when read.
        /// </summary>
        public DataTable Global_EmployeeDetails;
        public DataTable Global_EmployeeAuditDetails;
        public DataTable Global_CompanyDetails;
        public DataTable Global_CompanyDepartmentDetails;
        public DataTable Global_CategoryDetails;
        public DataTable Global_DepartmentShiftDetails;
        public DataTable Global_ShiftRosterDetails;
        public DataTable Global_DeviceLogsDetails;
        public DataTable Global_DeviceDetails;
        public DataTable Global_HolidayDetails;
        public DataTable Global_LeaveTypeDetails;
        public DataTable Global_MasterSettingsDetails;
        public DataTable Global_ShiftDetails;
        public DataTable Global_FlexibleShiftDetails;
        public DataTable Global_ShiftGroupDetails;
        public DataTable Global_EmployeeShift;
        public DataTable Global_ShiftRotationMasterShiftDetails;
        public DataTable Global_EmployeeLeaveDetails;
        public DataTable Global_EmployeeSpecialDetails;
        public DataTable Global_AttendanceLogsDetails;
        public DataTable Global_AttendanceLogsDetailsForContinuousLate;
        public DataTable Employee_DeviceLogsDetails;

        /// <summary>
        /// Local_DepartmentShiftDetails, Local_DeviceLogsDetails, Local_EmployeeShift,
        /// Local_EmployeeLeaveDetails and the two Local_AttendanceLogs tables share names with
        /// Global_ fields but are separate fields, so assigning one leaves its Global_ counterpart
        /// unchanged.
        /// </summary>
        public DataTable Local_DepartmentShiftDetails;
        public DataTable Local_DeviceLogsDetails;
        /// <summary>
        /// A DataView shows the rows of an underlying DataTable through its own filter and sort
        /// settings, so changes to that table's rows appear through the view without copying.
        /// </summary>
        DataView objAttCalculationPunchDataView;
        DataTable objAttCalculationPunchForFlexishift;
        public DataTable Local_EmployeeShift;
        public DataTable Local_EmployeeLeaveDetails;
        public DataTable Local_AttendanceLogsDetails;
        public DataTable Local_AttendanceLogsDetailsForContinuousLate;
        /// <summary>
        /// Null until assigned; its length is set by whatever array is stored here.
        /// </summary>
        public string[] AttendanceCalculationStatus;

        #region Variables_Shift
        /// <summary>
        /// The explicit false here, and on the two break flags below, matches the default a bool
        /// already has.
        /// </summary>
        bool IsShiftCalculatedFromAutoShift = false;
        int App_Shift_ShiftId;
        /// <summary>
        /// Reading these DateTime fields before assignment gives DateTime.MinValue rather than an
        /// error, so an unset time cannot be told apart from that value by type alone.
        /// </summary>
        DateTime App_Shift_BeginTime;
        DateTime App_Shift_EndTime;
        bool App_Shift_Break1 = false;
        DateTime App_Shift_Break1BeginTime;
        DateTime App_Shift_Break1EndTime;
        bool App_Shift_Break2 = false;
        DateTime App_Shift_Break2BeginTime;
        DateTime App_Shift_Break2EndTime;
        int App_Shift_ShiftDuration;
        int App_Shift_Break1Duration;
        int App_Shift_FlexiShiftBreakDuration;
        string App_Shift_ShiftScheduleType;
        bool App_Shift_IsFlexiShiftEndNextDay;
        DateTime App_Shift_FlexiShiftNextDayEndTime;
        int App_Shift_Break2Duration;
        int App_Shift_PunchBeginDuration;
        int App_Shift_PunchEndDuration;
        bool App_Shift_IsPunchBeginDuration;
        bool App_Shift_IsPunchEndDuration;
        bool App_Shift_IsGraceTimeApplicable;
        int App_Shift_GraceTime;
        /// <summary>
        /// Starts true, unlike every other bool in this region, which starts false.
        /// </summary>
        bool App_Shift_IsPartialDay = true;
        bool App_Shift_IsPartialDayApplicable;
        string App_Shift_PartialDay;
        string App_Shift_HalfDayDays;
        bool App_Shift_IsPartialDay2Applicable;
        string App_Shift_PartialDay2;
        string App_Shift_HalfDay2Days;
        bool App_Shift_IsMarkHalfDayTime;
        DateTime App_Shift_MarkHalfDayTime;
        DateTime App_Shift_HalfDayStartFrom;
        int App_Shift_HalfDayGraceTime;
        DateTime App_Shift_PartialDayBeginTime;
        DateTime App_Shift_PartialDayEndTime;
        bool App_Shift_IsEndOnNextDay;
        #endregion

        #region Variables_Calculation
        bool App_Global_IsMarkedAsLOP = false;
        /// <summary>
        /// The only nullable field in the class: until assigned it has no value, so an unset
        /// minimum can be told apart from 0, which the plain int App_Category_MaxOT below cannot
        /// do.
        /// </summary>
        int? App_Category_MinOT;
        int App_Category_MaxOT;
        int App_Category_GraceTimeForLateComing;
        int App_Category_GracetimeForEarlyGoing;

        int App_Category_CalculateHalfForLessWorkDurationMins;
        int App_Category_CalculateAbsentWorkdurationisLessThanMins;

        int App_Category_CalculateHalfForLessWorkDurationMins_PartialDay;
        int App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay;

        int App_Category_LateDay;
        int App_Category_MarkHalfDay_LateByMins;
        int App_Category_MarkHalfDay_EarlyGoing;

        int App_Category_CalculateHalfCompOffMins;
        int App_Category_CalculateNoCompOffMins;

        int App_Category_DeductContiLateLeaveType1;
        int App_Category_DeductContiLateLeaveType2;
        int App_Category_DeductContiLateLeaveType3;
        int App_Category_DeductContiLateLeaveLateFor;

        int App_Category_DeductLateByLeaveType1;
        int App_Category_DeductLateByLeaveType2;
        int App_Category_DeductLateByLeaveType3;
        int App_Category_DeductLateByLeaveLateFor;

        int App_Category_DeductEarlyByLeaveType1;
        int App_Category_FlexiShiftId;
        int App_Category_DeductEarlyByLeaveType2;
        int App_Category_DeductEarlyByLeaveType3;
        int App_Category_DeductEarlyByLeaveEarlyFor;

        int App_Category_AdjustLateComWithEarlyDays;

        bool App_Category_IsMaxOT;
        bool App_Category_IsConsiderFirstAndLastPunch;
        bool App_Category_IsNeglectLastInPunch;
        bool App_Category_IsWeeklyOff1;
        bool App_Category_IsWeeklyOff2;
        bool App_Category_IsConsiderEarlyComingPunch;
        bool App_Category_IsConsiderLateGoingPunch;
        bool App_Category_IsDeductBreakHourFromWorkDuration;

        bool App_Category_IsCalculateHalfForLessWorkDuration;
        bool App_Category_IsCalculateAbsentWorkdurationisLessThan;

        bool App_Category_IsCalculateHalfForLessWorkDuration_PartialDay;
        bool App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay;

        bool App_Category_IsPrefixMarkWOAndHAbsent;
        bool App_Category_IsSuffixMarkWOAndHAbsent;
        bool App_Category_IsBothMarkWOAndHAbsent;

        /// <summary>
        /// These string settings are null until assigned, so comparing or parsing them before
        /// assignment works on null.
        /// </summary>
        string App_Category_OTFormula;
        string App_Category_WeeklyOff1Day;
        string App_Category_WeeklyOff2Day;
        string App_Category_WeeklyOff2days;
        string App_Category_AbsentType;

        bool App_Category_IsMark;
        string App_Category_ForSinglePunch;
        bool App_Category_IsMarkHalfDay_LateBy;
        bool App_Category_IsMarkHalfDay_EarlyGoing;

        bool App_Category_ConsiderWP_HPInOT;
        bool App_Category_IsDeductBreakDuInOTWOHP;

        bool App_Category_IsCalculateHalfCompOff;
        bool App_Category_IsCalculateNoCompOff;

        bool App_Category_IsDeductCon_Le_Ab_LateByDays;
        bool App_Category_IsDeduct_Le_Ab_LateByMins;
        bool App_Category_IsDeduct_Le_Ab_EarlByMins;
        bool App_Category_IsPerformSameConsecutiveLate;
        bool App_Category_IsPerformSameConsecutiveEarly;
        /// <summary>
        /// These flags and running totals are initialized once, when the instance is created; they
        /// keep their values across repeated use of the same instance unless code resets them.
        /// </summary>
        bool IsAlreadyContinuousLatePunished = false;
        bool IsAlreadyContinuousEarlyPunished = false;
        /// <summary>
        /// The minute totals are double and the counts are int, so totals can hold fractional
        /// minutes while counts stay whole.
        /// </summary>
        double LateByMonthMins = 0;
        double EarlyByMonthMins = 0;
        int LateByCount = 0;
        int EarlyByCount = 0;
        string App_Category_DeductContiLateLeaveDay;
        bool App_Category_IsDeductContiLateLeave;
        bool App_Category_IsDeductLateByLeave;
        bool App_Category_IsDeductEarlyByLeave;
        bool App_Category_IsAdjustLateComWithEarly;
        bool App_Category_IsContiLateByWithEarlyBy;
        string App_Category_LateEarlyRecurringType;
        string App_Category_DeductLateByLeaveDay;
        string App_Category_DeductEarlyByLeaveDay;
        #endregion

        #region Variables_Settings
        /// <summary>
        /// Shift begin and end times here are strings, unlike the DateTime fields of the shift
        /// region, so they must be parsed before any time arithmetic.
        /// </summary>
        int App_MasterSettings_PunchBeginDuration;
        int App_MasterSettings_MinDiffBetweenTwoPunch;
        string App_MasterSettings_ShiftBeginTime;
        string App_MasterSettings_ShiftEndTime;
        string App_MasterSettings_AttendanceYearStartMonth;
        string App_MasterSettings_AttendanceYearStartDate;
        bool App_MasterSettings_IsFixedShift;
        bool App_MasterSettings_IsDeviceCodeSame;
        /// <summary>
        /// The explicit false on IsAutoShift and the 0 on QuarterDayLeaveDuration match the
        /// defaults for their types.
        /// </summary>
        bool App_MasterSettings_IsAutoShift = false;
        int App_MasterSettings_AttendanceLockOn;
        int App_MasterSettings_QuarterDayLeaveDuration = 0;
        string App_MasterSettings_OptionalHolidayType;
        #endregion

        #region Variables_Employee
        /// <summary>
        /// The explicit 0 on each employee id matches the int default; an id of 0 is what an
        /// instance holds before any employee values are assigned.
        /// </summary>
        int App_Employee_CategoryId = 0;
        int App_Employee_CompanyId = 0;
        int App_Employee_DepartmentId = 0;
        int App_Employee_ShiftRotationMasterId = 0;
        int App_Employee_HolidayGroup = 0;
        int App_Employee_ShiftGroupId = 0;
        /// <summary>
        /// Has no initializer, so it holds DateTime.MinValue until set.
        /// </summary>
        DateTime App_Employee_ShiftPatternAssignedOn;
        #endregion

        #region Var_Con_Ear_byDays
        /// <summary>
        /// This region mirrors the continuous-late fields of the calculation region with
        /// early-going counterparts (day count, three leave types, a duration, flags, a day string
        /// and an absent type), all uninitialized and so at their type defaults.
        /// </summary>
        int App_Category_ConEarlyDay;
        int App_Category_DeductContiEarlyLeaveType1;
        int App_Category_DeductContiEarlyLeaveType2;
        int App_Category_DeductContiEarlyLeaveType3;
        int App_Category_DeductContiEarlyLeaveEarlyFor;
        bool App_Category_IsDeductCon_Le_Ab_EarlyByDays;
        bool App_Category_IsMarkConEarly;
        bool App_Category_IsDeductContiEarlyLeave;
        string App_Category_DeductContiEarlyLeaveDay;
        string App_Category_AbsentTypeConEarly;
        #endregion
    }
}
