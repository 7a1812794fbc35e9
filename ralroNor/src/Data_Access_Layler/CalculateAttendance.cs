/*
 * Holds the working state for attendance calculation on a class derived from
 * eTimeMate.DatabaseGlobal. The state has three kinds of field: public DataTables for master and
 * per-employee records, private DataRow, DataView and DataTable holders, and private scalars for
 * the applied shift, category settings, master settings and the current employee. None of these
 * fields is readonly, so any member of this partial class can overwrite them. A value set for one
 * employee or day stays until it is reassigned. Most fields have no initializer and start at the
 * language default: null for tables, strings and arrays, 0 for numbers, false for flags,
 * DateTime.MinValue for dates.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        #region TableDeclaration
        /// <summary>
        /// The tables are public, so code outside the class can assign or replace them; each one
        /// stays null until something assigns it.
        /// </summary>
        public DataTable Master_EmployeeOverrideAttendance;
        public DataTable Master_CompanyDetails;
        public DataTable Master_CompanyDepartmentDetails;
        public DataTable Master_CategoryDetails;
        public DataTable Master_DepartmentShiftDetails;
        public DataTable Master_ShiftRosterDetails;
        public DataTable Master_DeviceDetails;
        public DataTable Master_HolidayDetails;
        public DataTable Master_LeaveTypeDetails;
        public DataTable Master_MasterSettingsDetails;
        public DataTable Master_ShiftDetails;
        public DataTable Master_FlexibleShiftDetails;
        public DataTable Master_ShiftGroupDetails;
        public DataTable Master_ShiftRotationMasterShiftDetails;
        public DataTable Master_DailyLOPSettings;
        public DataTable Master_EmployeeAttendanceEntry;

        /// <summary>
        /// The Employee_ tables are separate instances from the Master_ tables with similar names,
        /// so filling one leaves the other null.
        /// </summary>
        public DataTable Employee_DailyLOPSettings;
        public DataTable Employee_EmployeeSpecialDetails;
        public DataTable Employee_EmployeeOverrideAttendance;
        public DataTable Employee_DeviceLogsDetails;
        public DataTable Employee_DepartmentShiftDetails;
        public DataTable Local_DeviceLogsDetails;
        public DataTable Employee_EmployeeShift;
        public DataTable Employee_EmployeeLeaveDetails;
        public DataTable Employee_AttendanceLogsDetails;
        public DataTable Employee_AttendanceLogsDetailsForContinuousLate;
        /// <summary>
        /// Unlike the tables above, this row, view and table have no access modifier and so are
        /// private to the class.
        /// </summary>
        DataRow objEmployeeDataRow;
        DataView objAttCalculationPunchDataView;
        DataTable objAttCalculationPunchForFlexishift;
        /// <summary>
        /// Until assigned this array is null, so reading its Length or indexing it first throws a
        /// NullReferenceException.
        /// </summary>
        public string[] AttendanceCalculationStatus;

        #endregion

        #region Global Shift Variables

        /// <summary>
        /// The explicit false matches the default a bool field gets anyway, so the initializer has
        /// no effect on the starting value.
        /// </summary>
        bool IsShiftCalculatedFromAutoShift = false;
        int App_Shift_ShiftId;
        /// <summary>
        /// Unassigned DateTime fields hold DateTime.MinValue, so a shift time that was never set
        /// compares earlier than any real punch time.
        /// </summary>
        DateTime App_Shift_BeginTime;
        DateTime App_Shift_EndTime;
        DateTime App_Shift_BeginTimeHalfDayLeave;
        DateTime App_Shift_EndTimeHalfDayLeave;
        bool App_Shift_Break1;
        DateTime App_Shift_Break1BeginTime;
        DateTime App_Shift_Break1EndTime;
        bool App_Shift_Break2;
        DateTime App_Shift_Break2BeginTime;
        DateTime App_Shift_Break2EndTime;
        /// <summary>
        /// These duration and offset values are plain ints that start at 0, so a shift whose values
        /// were never loaded has zero-length durations.
        /// </summary>
        int App_Shift_ShiftDuration;
        int App_Shift_Break1Duration;
        int App_Shift_FlexiShiftBreakDuration;
        /// <summary>
        /// As a string this can also be null or hold a value other than the two codes listed, and
        /// nothing here restricts it.
        /// </summary>
        string App_Shift_ShiftScheduleType; // W - Weekends, D - Daily
        bool App_Shift_IsFlexiShiftEndNextDay;
        DateTime App_Shift_FlexiShiftNextDayEndTime;
        int App_Shift_Break2Duration;
        int App_Shift_PunchBeginDuration;
        int App_Shift_PunchEndDuration;
        bool App_Shift_IsPunchBeginDuration;
        bool App_Shift_IsPunchEndDuration;
        bool App_Shift_IsGraceTimeApplicable;
        int App_Shift_GraceTime;
        bool App_Shift_IsPartialDay;
        bool App_Shift_IsPartialDayApplicable;
        string App_Shift_PartialDay;
        string App_Shift_HalfDayDays;
        bool App_Shift_IsPartialDay2Applicable;
        string App_Shift_PartialDay2;
        string App_Shift_HalfDay2Days;
        bool App_Shift_IsMarkHalfDayTime;
        bool App_Shift_IsMarkHalfEarlyBy;
        bool App_Shift_IsFoundFromAutoShift;
        DateTime App_Shift_MarkHalfDayTime;
        DateTime App_Shift_MarkHalfEarlyTime;
        DateTime App_Shift_HalfDayStartFrom;
        int App_Shift_HalfDayGraceTime;
        int App_Shift_Break1PunchBeginBefore;
        int App_Shift_Break1PunchEndAfter;
        int App_Shift_MinBreak1Duration;
        DateTime App_Shift_PartialDayBeginTime;
        DateTime App_Shift_PartialDayEndTime;
        /// <summary>
        /// Starts false, so a shift counts as ending on the same day until this is set.
        /// </summary>
        bool App_Shift_IsEndOnNextDay;
        #endregion

        #region Global Variables

        /// <summary>
        /// The only field in this region, and it starts false like the other flags.
        /// </summary>
        bool App_Global_IsMarkedAsLOP;
        #endregion

        #region Category Master Settings

        /// <summary>
        /// Declared nullable unlike the other category integers, so it can hold no value at all,
        /// which is distinct from a minimum of 0. Reading .Value while it is null throws
        /// InvalidOperationException.
        /// </summary>
        int? App_Category_MinOT;
        /// <summary>
        /// A plain int that starts at 0, while App_Category_IsMaxOT further down starts false.
        /// </summary>
        int App_Category_MaxOT;
        int App_Category_GraceTimeForLateComing;
        int App_Category_GracetimeForEarlyGoing;
        int App_Category_CalculateHalfForLessWorkDurationMins;
        int App_Category_CalculateAbsentWorkdurationisLessThanMins;
        int App_Category_CalculateHalfForLessWorkDurationMins_PartialDay;
        int App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay;
        int App_Category_LateDay; //For How many times they always Late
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
        bool App_Category_SetMissedPunchStatus;
        bool App_Category_SetMEStatus;
        bool App_Category_IsConMissPunchInPrAb; // If Punch Days will treated Present or Absent
        bool App_Category_IsCheckTillLastOut;
        bool App_Category_IsConLeaveInSandwitch;
        bool App_Category_IsConIntrPunchInBreak;
        bool App_Category_IsConsiderFirstAndLastPunch;
        bool App_Category_IsCheckMissPunchForAll;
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
        bool App_Category_IsMark;
        bool App_Category_IsMarkHalfDay_LateBy;
        bool App_Category_IsMarkHalfDay_EarlyGoing;
        bool App_Category_ConsiderWP_HPInOT;
        bool App_Category_IsDeductBreakDuInOTWOHP;
        bool App_Category_IsCalLateEarlyForAbsent;
        bool App_Category_IsMarkWOPHOP;
        bool App_Category_IsMarkLaEaInWOHO;
        bool App_Category_IsCalculateHalfCompOff;
        bool App_Category_IsCalculateNoCompOff;
        bool App_Category_IsRoundOTtoNearestHour;
        bool App_Category_IsDeductCon_Le_Ab_LateByDays;
        bool App_Category_IsDeduct_Le_Ab_LateByMins;
        bool App_Category_IsDeduct_Le_Ab_EarlByMins;
        bool App_Category_IsPerformSameConsecutiveLate;
        bool App_Category_IsPerformSameConsecutiveEarly;
        bool App_Category_IsDeductContiLateLeave;
        bool App_Category_IsDeductLateByLeave;
        bool App_Category_IsDeductEarlyByLeave;
        bool App_Category_IsAdjustLateComWithEarly;
        bool App_Category_IsContiLateByWithEarlyBy;
        bool App_Category_IsMarkWOAHOAforLDur;
        bool App_Category_IsUseHHmmss;
        bool App_Category_IsLateEarlyInStatus;
        /// <summary>
        /// These flags and counters have explicit initializers. The flags start at false and the
        /// counters at 0, the same as the defaults, so they begin clean for each new instance. They
        /// only reset when code assigns them.
        /// </summary>
        bool IsAlreadyContinuousLatePunished = false;
        bool IsAlreadyContinuousEarlyPunished = false;
        bool IsCheckAttRecalculation = false;
        bool App_Category_IsForwardContiLateNextMonth = false;
        /// <summary>
        /// The monthly late and early totals are doubles, so they can hold fractional minutes. The
        /// counters next to them are ints and count whole occurrences.
        /// </summary>
        double LateByMonthMins = 0;
        double EarlyByMonthMins = 0;
        int LateByCount = 0;
        int EarlyByCount = 0;
        /// <summary>
        /// The formula and weekly-off strings start as null, not as empty strings, so string
        /// methods called on them before assignment throw.
        /// </summary>
        string App_Category_OTFormula;
        string App_Category_WorkDurationFormula;
        string App_Category_TotalDurationFormula;
        string App_Category_WeeklyOff1Day;
        string App_Category_WeeklyOff2Day;
        string App_Category_WeeklyOff2days;
        string App_Category_AbsentType;
        string App_Category_ForSinglePunch;
        string App_Category_DeductContiLateLeaveDay;
        string App_Category_LateEarlyRecurringType;
        string App_Category_DeductLateByLeaveDay;
        string App_Category_DeductEarlyByLeaveDay;
        /// <summary>
        /// The consecutive-early settings mirror the late-coming deduction fields above, using the
        /// same mix of int counts and leave types, bool switches and string day values.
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

        #region Global MasterSettings Variables

        int App_MasterSettings_PunchBeginDuration; // How many minutes befor shift begin punch will be considered
        int App_MasterSettings_MinDiffBetweenTwoPunch; // How many minutes between Punch in and Punch out
        /// <summary>
        /// The default shift begin and end times are held as strings rather than DateTime, unlike
        /// the App_Shift_ times, so they must be parsed before any time comparison.
        /// </summary>
        string App_MasterSettings_ShiftBeginTime;
        string App_MasterSettings_ShiftEndTime;
        /// <summary>
        /// The attendance-year start month and date are also strings and start as null.
        /// </summary>
        string App_MasterSettings_AttendanceYearStartMonth;
        string App_MasterSettings_AttendanceYearStartDate;
        bool App_MasterSettings_IsFixedShift;
        bool App_MasterSettings_IsDeviceCodeSame;
        bool App_MasterSettings_IsAutoShift;
        /// <summary>
        /// The lock setting and the quarter-day leave duration are ints starting at 0.
        /// </summary>
        int App_MasterSettings_AttendanceLockOn;
        int App_MasterSettings_QuarterDayLeaveDuration;
        bool App_MasterSettings_ChpredayshiftForNS;
        string App_MasterSettings_OptionalHolidayType;
        string App_MasterSettings_CalcAutoShiftAsPer;
        bool App_MasterSettings_IsSingleAttTable;
        bool App_MasterSettings_IsSDNameInPRecords;
        bool App_MasterSettings_CDiffDaySBeginInTime;
        /// <summary>
        /// The only string here with an initializer, so it starts as an empty string rather than
        /// null and can be appended to or checked for length without a null check.
        /// </summary>
        string DeviceIds = "";
        #endregion

        #region Global Employee Variables

        /// <summary>
        /// The employee's company, department, category, rotation and group ids are ints that start
        /// at 0 until a record is loaded. The device code is a string and starts as null.
        /// </summary>
        int App_Employee_CategoryId;
        string App_Employee_EmployeeCodeInDevice;
        int App_Employee_CompanyId;
        int App_Employee_DepartmentId;
        int App_Employee_ShiftRotationMasterId;
        int App_Employee_HolidayGroup;
        int App_Employee_ShiftGroupId;
        /// <summary>
        /// Starts at DateTime.MinValue until assigned, which is earlier than any real assignment
        /// date.
        /// </summary>
        DateTime App_Employee_ShiftPatternAssignedOn;
        #endregion
    }
}
