/*
 * Declares the working state of a partial attendance class that derives from
 * eTimeMate.DatabaseGlobal and holds no logic of its own. It has public DataTable fields in Global
 * and Local groups, one private DataView, a public status array, and private scalar fields for
 * nine shift slots, category rules, master settings and employee identifiers. No field has an
 * initializer, so references start null, numbers 0, flags false and DateTime values
 * DateTime.MinValue. Because they are instance fields, each value stays on the object between
 * calls until something overwrites it.
 */
using System;
using System.Data;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        #region Global DataTables
        /// <summary>
        /// The Global_ tables are public, so any caller holding the instance can assign or replace
        /// them. Each starts null, so any code that reads rows from one needs it assigned first.
        /// </summary>
        public DataTable Global_EmployeeDetails;
        public DataTable Global_CompanyDetails;
        public DataTable Global_CompanyDepartmentDetails;
        public DataTable Global_CategoryDetails;
        public DataTable Global_DepartmentMultiShiftDetails;
        public DataTable Global_DeviceLogsDetails;
        public DataTable Global_DeviceDetails;
        public DataTable Global_HolidayDetails;
        public DataTable Global_LeaveTypeDetails;
        public DataTable Global_MasterSettingsDetails;
        public DataTable Global_MultiShiftDetails;
        public DataTable Global_ShiftGroupDetails;
        public DataTable Global_EmployeeMultiShiftDetails;
        public DataTable Global_ShiftRotationMasterShiftDetails;
        public DataTable Global_EmployeeLeaveDetails;

        /// <summary>
        /// These two Global_ tables sit apart from the fifteen above but are the same public,
        /// null-until-assigned kind of field.
        /// </summary>
        public DataTable Global_AttendanceLogsDetails;
        public DataTable Global_EmployeeSpecialDetails;
        #endregion
        #region Local DataTables

        /// <summary>
        /// The Local_ tables and Employee_DeviceLogsDetails are public like the Global_ ones, and
        /// share their name stems with several of them, such as DeviceLogsDetails,
        /// EmployeeMultiShiftDetails and EmployeeLeaveDetails.
        /// </summary>
        public DataTable Employee_DeviceLogsDetails;
        public DataTable Local_DeviceLogsDetails;
        public DataTable Local_AttendanceLogsDetails;
        public DataTable Local_EmployeeMultiShiftDetails;
        public DataTable Local_EmployeeLeaveDetails;

        #endregion

        #region  Local Data View
        /// <summary>
        /// Private, with no initializer, so it is null until assigned. A DataView filters and sorts
        /// the rows of one DataTable without copying them, so a change to that table shows through
        /// the view.
        /// </summary>
        DataView objAttCalculationPunchDataView;
        #endregion

        #region Properties

        /// <summary>
        /// Public string array that starts null. Its length and contents are fixed by whatever
        /// assigns it.
        /// </summary>
        public string[] AttendanceCalculationStatus;

        #region Basic Shift

        /// <summary>
        /// Slot 1 of nine slots. Each slot has the same eleven fields, told apart only by the
        /// trailing digit 1 to 9: an id, begin and end DateTime, four int durations and grace time,
        /// and four flags. Adding a field to one slot means adding it to all nine.
        /// </summary>
        int App_Shift_MultiShiftId1;
        DateTime App_Shift_MultiShiftBeginTime1;
        DateTime App_Shift_MultiShiftEndTime1;
        int App_MultiShift_Duration1;
        int App_MultiShift_PunchBeginDuration1;
        int App_MultiShift_PunchEndDuration1;
        bool App_MultiShift_IsPunchBeginDuration1;
        bool App_MultiShift_IsPunchEndDuration1;
        bool App_MultiShift_IsGraceTimeApplicable1;
        int App_MultiShift_GraceTime1;
        /// <summary>
        /// The next-day flag in each slot is spelled with an upper-case APP_ prefix, unlike the
        /// App_ prefix on its sibling fields. C# names are case-sensitive, so a search or reference
        /// has to match that exact spelling.
        /// </summary>
        bool APP_MultiShift_IsEndOnNextDay1;

        int App_Shift_MultiShiftId2;
        DateTime App_Shift_MultiShiftBeginTime2;
        DateTime App_Shift_MultiShiftEndTime2;
        int App_MultiShift_Duration2;
        int App_MultiShift_PunchBeginDuration2;
        int App_MultiShift_PunchEndDuration2;
        bool App_MultiShift_IsPunchBeginDuration2;
        bool App_MultiShift_IsPunchEndDuration2;
        bool App_MultiShift_IsGraceTimeApplicable2;
        int App_MultiShift_GraceTime2;
        bool APP_MultiShift_IsEndOnNextDay2;

        int App_Shift_MultiShiftId3;
        DateTime App_Shift_MultiShiftBeginTime3;
        DateTime App_Shift_MultiShiftEndTime3;
        int App_MultiShift_Duration3;
        int App_MultiShift_PunchBeginDuration3;
        int App_MultiShift_PunchEndDuration3;
        bool App_MultiShift_IsPunchBeginDuration3;
        bool App_MultiShift_IsPunchEndDuration3;
        bool App_MultiShift_IsGraceTimeApplicable3;
        int App_MultiShift_GraceTime3;
        bool APP_MultiShift_IsEndOnNextDay3;


        /// <summary>
        /// Slots 4 to 9 follow the same eleven-field pattern as slots 1 to 3. An unfilled slot
        /// keeps id 0, false flags and DateTime.MinValue times.
        /// </summary>
        int App_Shift_MultiShiftId4;
        DateTime App_Shift_MultiShiftBeginTime4;
        DateTime App_Shift_MultiShiftEndTime4;
        int App_MultiShift_Duration4;
        int App_MultiShift_PunchBeginDuration4;
        int App_MultiShift_PunchEndDuration4;
        bool App_MultiShift_IsPunchBeginDuration4;
        bool App_MultiShift_IsPunchEndDuration4;
        bool App_MultiShift_IsGraceTimeApplicable4;
        int App_MultiShift_GraceTime4;
        bool APP_MultiShift_IsEndOnNextDay4;

        int App_Shift_MultiShiftId5;
        DateTime App_Shift_MultiShiftBeginTime5;
        DateTime App_Shift_MultiShiftEndTime5;
        int App_MultiShift_Duration5;
        int App_MultiShift_PunchBeginDuration5;
        int App_MultiShift_PunchEndDuration5;
        bool App_MultiShift_IsPunchBeginDuration5;
        bool App_MultiShift_IsPunchEndDuration5;
        bool App_MultiShift_IsGraceTimeApplicable5;
        int App_MultiShift_GraceTime5;
        bool APP_MultiShift_IsEndOnNextDay5;

        int App_Shift_MultiShiftId6;
        DateTime App_Shift_MultiShiftBeginTime6;
        DateTime App_Shift_MultiShiftEndTime6;
        int App_MultiShift_Duration6;
        int App_MultiShift_PunchBeginDuration6;
        int App_MultiShift_PunchEndDuration6;
        bool App_MultiShift_IsPunchBeginDuration6;
        bool App_MultiShift_IsPunchEndDuration6;
        bool App_MultiShift_IsGraceTimeApplicable6;
        int App_MultiShift_GraceTime6;
        bool APP_MultiShift_IsEndOnNextDay6;


        int App_Shift_MultiShiftId7;
        DateTime App_Shift_MultiShiftBeginTime7;
        DateTime App_Shift_MultiShiftEndTime7;
        int App_MultiShift_Duration7;
        int App_MultiShift_PunchBeginDuration7;
        int App_MultiShift_PunchEndDuration7;
        bool App_MultiShift_IsPunchBeginDuration7;
        bool App_MultiShift_IsPunchEndDuration7;
        bool App_MultiShift_IsGraceTimeApplicable7;
        int App_MultiShift_GraceTime7;
        bool APP_MultiShift_IsEndOnNextDay7;

        int App_Shift_MultiShiftId8;
        DateTime App_Shift_MultiShiftBeginTime8;
        DateTime App_Shift_MultiShiftEndTime8;
        int App_MultiShift_Duration8;
        int App_MultiShift_PunchBeginDuration8;
        int App_MultiShift_PunchEndDuration8;
        bool App_MultiShift_IsPunchBeginDuration8;
        bool App_MultiShift_IsPunchEndDuration8;
        bool App_MultiShift_IsGraceTimeApplicable8;
        int App_MultiShift_GraceTime8;
        bool APP_MultiShift_IsEndOnNextDay8;


        /// <summary>
        /// Slot 9 is the last; there is no tenth set of fields.
        /// </summary>
        int App_Shift_MultiShiftId9;
        DateTime App_Shift_MultiShiftBeginTime9;
        DateTime App_Shift_MultiShiftEndTime9;
        int App_MultiShift_Duration9;
        int App_MultiShift_PunchBeginDuration9;
        int App_MultiShift_PunchEndDuration9;
        bool App_MultiShift_IsPunchBeginDuration9;
        bool App_MultiShift_IsPunchEndDuration9;
        bool App_MultiShift_IsGraceTimeApplicable9;
        int App_MultiShift_GraceTime9;
        bool APP_MultiShift_IsEndOnNextDay9;

        #endregion

        #region Category Property


        /// <summary>
        /// The only nullable int in the class. Null here means no value was set, which is kept
        /// apart from an explicit 0. Every other int field starts at 0 and cannot make that
        /// distinction.
        /// </summary>
        int? App_Category_MinOT;
        /// <summary>
        /// The remaining category minute values are plain ints. The late-coming and early-going
        /// grace fields differ in case, GraceTime against Gracetime, so references must copy each
        /// name exactly.
        /// </summary>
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


        /// <summary>
        /// Twenty category flags, all false by default. A rule guarded by one of them stays off
        /// until something sets it true.
        /// </summary>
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
        bool App_Category_IsMark;
        bool App_Category_IsMarkHalfDay_LateBy;
        bool App_Category_IsMarkHalfDay_EarlyGoing;
        bool App_Category_IsDeduct_Le_Ab_LateByMins;
        bool App_Category_IsDeduct_Le_Ab_EarlByMins;
        /// <summary>
        /// Category values kept as strings, including the OT formula and the weekly-off day values.
        /// Code that needs them as numbers or days has to parse them, and each starts null.
        /// </summary>
        string App_Category_OTFormula;
        string App_Category_WeeklyOff1Day;
        string App_Category_WeeklyOff2Day;
        string App_Category_WeeklyOff2days;
        string App_Category_AbsentType;
        string App_Category_ForSinglePunch;


        #endregion

        #region MasterSettings Property

        /// <summary>
        /// Master setting durations are ints defaulting to 0, while the begin and end settings
        /// below are strings, not DateTime like the per-slot times.
        /// </summary>
        int App_MasterSettings_PunchBeginDuration;
        int App_MasterSettings_MinDiffBetweenTwoPunch;
        /// <summary>
        /// Both shift bound settings and both attendance-year start settings are strings, so
        /// comparing them with the DateTime slot fields needs a parse step first.
        /// </summary>
        string App_MasterSettings_ShiftBeginTime;
        string App_MasterSettings_ShiftEndTime;
        string App_MasterSettings_AttendanceYearStartMonth;
        string App_MasterSettings_AttendanceYearStartDate;
        bool App_MasterSettings_IsFixedShift;
        bool App_MasterSettings_IsDeviceCodeSame;
        bool App_MasterSettings_IsAutoShift;

        /// <summary>
        /// Five employee ids, all 0 by default, so a 0 looks the same whether it was loaded or
        /// never set.
        /// </summary>
        int App_Employee_CategoryId;
        int App_Employee_CompanyId;
        int App_Employee_DepartmentId;
        int App_Employee_ShiftRotationMasterId;
        int App_Employee_ShiftGroupId;

        #endregion

        #endregion
    }
}
