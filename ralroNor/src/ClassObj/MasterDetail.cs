/*
 * Gathers application-wide settings in one object of public fields. These cover licence flags and
 * counts, employee code rules, shift and punch settings, memo texts, backup options, and on/off
 * switches for modules, reports and pages. There are no methods, so other code sets and reads
 * every value directly, and the initial state comes only from the field initializers. Most bool
 * switches start false, but IsNewUserInDefault and every switch from ApplyLeave onward start true,
 * and NotPresentDays starts at 30. Fields without initializers start at 0, null or
 * DateTime.MinValue.
 */
using System;

namespace ralroNor.ClassObj
{
    public class MasterDetail
    {
        /// <summary>
        /// The IsValid and Expired flags all default to false, so a fresh instance reports an
        /// invalid but unexpired licence until something sets them, since the two states are
        /// independent fields.
        /// </summary>
        public bool IsTrialVersion = false;
        public bool IsValidLicenseKey = false;
        public bool IsValidPayrollLicenseKey = false;
        public bool IsValidEmployeeCount = false;
        public bool IsValidDeviceCount = false;
        public bool IsValidPayrollEmployeeCount = false;
        public bool IsValidPayrollDeviceCount = false;

        public bool IsAttendanceLicenseExpired = false;
        public bool IsPayrollLicenseExpired = false;

        /// <summary>
        /// IsAlphaNumericEmployeeCode is a string, unlike the bool and int flags around it, so it
        /// holds whatever text is assigned.
        /// </summary>
        public string IsAlphaNumericEmployeeCode;

        public int IsFixedShift;
        public int RestrictedHolidayLimit;

        public string ShiftBeginTime;
        public string ShiftEndTime;

        public int IsDeviceCodeSame;
        public string AttendanceYearStartOn;

        public bool IsUsePushDataCollectorService = false;
        public bool IsAutoGenerateEmpCode = false;

        public string ExtraHourShiftExpires;
        public string PunchBeginDuration;

        public string TrialStartDate;
        public string CustomerId;
        public string APIKey;

        /// <summary>
        /// ExpiredDate has no initializer, so it reads DateTime.MinValue until assigned.
        /// </summary>
        public DateTime ExpiredDate;
        /// <summary>
        /// LiecenceKey and EncryptedLiecenceKey are separate fields, and nothing in this class
        /// derives one from the other.
        /// </summary>
        public string LiecenceKey;
        public string EncryptedLiecenceKey;
        public string EmpCodePrefix;

        public string PyrollLicenseKey;

        /// <summary>
        /// These licensed counts and the totals below are longs starting at 0, and any comparison
        /// between a total and its licensed limit is left to other code.
        /// </summary>
        public long LicensedDeviceCount = 0;
        public long LicensedEmployeeCount = 0;
        public long PayrollLicensedDeviceCount = 0;
        public long PayrollLicensedEmployeeCount = 0;

        public long TotalEmployeeCount = 0;
        public long TotalDeviceCount = 0;


        public string DailyCustomizeReport1Name;
        public string DailyCustomizeReport2Name;
        public string DailyCustomizeReport3Name;
        public string MonthlyCustomizeReport1Name;
        public string MonthlyCustomizeReport2Name;
        public string MonthlyCustomizeReport3Name;

        /// <summary>
        /// Prefix and Length are strings, so a numeric Length needs parsing before use.
        /// </summary>
        public string Prefix;
        public string Length;

        /// <summary>
        /// The IsShow ints pair with the report name strings above only by their numbering, for
        /// example IsShowDailyCustomReport2 with DailyCustomizeReport2Name, and nothing links them
        /// in code.
        /// </summary>
        public int IsShowDailyCustomReport1;
        public int IsShowDailyCustomReport2;
        public int IsShowDailyCustomReport3;
        public int IsShowMonthlyCustomReport1;
        public int IsShowMonthlyCustomReport2;
        public int IsShowMonthlyCustomReport3;

        public string Activationcode;
        public string PayrollActivationcode;

        public string Version;

        public bool IsLastMonthPaymentDone;
        public string CalcAutoShiftAsPer;
        public string CloudCompanyName;
        public string CloudURL;
        /// <summary>
        /// These module switches start false, so each module reads as off until something sets it
        /// true.
        /// </summary>
        public bool SMSprovision = false;
        public bool RestrictedHolidayprovision = false;
        public bool CompOffprovision = false;
        public bool LabourWelfarFundProvision = false;
        public bool EmployeeLoan = false;
        public bool EmployeeAdvance = false;
        public bool EmployeeBonus = false;
        public bool EmployeeVOLPF = false;
        public bool EmployeeReimbrusment = false;
        public bool EmployeeArrear = false;
        public bool EmployeeLeaveEncashment = false;
        public bool EmployeeGratuity = false;
        public bool ProfessionalTax = false;
        public bool MultiShift = false;
        public bool ShiftRoster = false;
        public int IsAutoBackUp;
        public string AutoBackuppath;
        public string BackupDays;
        public string LastBackUpDate;
        public bool IsDeluserMaAsDeorResi = false;
        /// <summary>
        /// IsNewUserInDefault is the only switch in this group that starts true.
        /// </summary>
        public bool IsNewUserInDefault = true;
        public bool IsAddUserInDevice = false;
        public bool IsResignEmpNotPFor = false;
        /// <summary>
        /// NotPresentDays starts at 30 rather than 0, so that value applies until it is
        /// overwritten.
        /// </summary>
        public int NotPresentDays = 30;
        public bool IsIncludeManagerInCC = false;
        /// <summary>
        /// MinDiffBetweenTwoPunch is a string, so its unit and format are not fixed here.
        /// </summary>
        public string MinDiffBetweenTwoPunch;
        public int IsAutoShift;

        //For Reports
        public bool WeeklyAttendance = false;
        /// <summary>
        /// These switches, like WeeklyAttendance above, all start false, so each reads as off on a
        /// fresh instance.
        /// </summary>
        public bool YearlySummaryReport = false;
        public bool RestrictedHolidayReport = false;
        public bool LeaveEntryReport = false;
        public bool CompOffEntryReport = false;
        public bool WeeklyOffHolidayPresentReport = false;
        public bool OutDoorEntryReport = false;
        public bool LeaveSummaryReport = false;
        public bool GenerateMemo = false;
        public bool RandomCheckReport = false;
        public bool FlatFileFormat = false;
        public bool AbnormalityReport = false;
        public bool EmployeeDetailsReport = false;
        public bool CustomizeReport = false;
        public bool ExportToExcel = false;
        public bool AdvanceCategory = false;


        /// <summary>
        /// The memo subjects and texts are plain strings, and no placeholder substitution happens
        /// in this class.
        /// </summary>
        public string MemoAbsentSubject;
        public string MemoLateEarlySubject;
        public string MemoMissedPunchSubject;
        public string MemoSignature;
        public string MemoAbsentText;
        public string MemoLateEarlyText;
        public string MemoMissedPunchText;

        public string EmployeePhotoPath;
        public string MemoHalfDayForLateEarlySubject;
        public string MemoHalfDayForLateEarlyText;
        public string EmployeePhotoRepository;
        public string EmployeeDocumentRepository;
        public int ODAppliedBeforeDays;
        /// <summary>
        /// AttendanceLockOn, QuarterDayLeaveDuration, LeaveCreditDay and the other ints here start
        /// at 0 when not set, which cannot be told apart from an explicit 0.
        /// </summary>
        public int AttendanceLockOn;
        public int QuarterDayLeaveDuration;
        public string OptionalHolidayType;
        public string CCMailId;
        public int LeaveCreditDay;
        public int IsGenerateCompanyWise;
        public string MemoAllEmpSubject;
        public string MemoAllEmpText;

        /// <summary>
        /// From here every switch starts true, the opposite of the report and module switches
        /// above, so these read as on until something turns them off.
        /// </summary>
        public bool ApplyLeave = true;
        public bool ApplyCompOffGrant = true;
        public bool ApplyCompOff = true;
        public bool EmployeeLeaveEntries = true;
        public bool EmployeeLeaveCreditHistory = true;
        public bool CancelEmployeeLeaveEntries = true;
        public bool EmployeeDocumentManager = true;
        public bool ApplyEmployeeLeave = true;
        public bool ApplyOutDoor = true;
        public bool EmployeeOutDoorEntries = true;
        public bool CancelEmployeeOutDoorEntries = true;
        public bool PublicHolidayList = true;
        public bool ApplyAttendanceRegularization = true;
        public bool AttendanceInfo = true;
        public bool SwipeDetails = true;
        public bool AssignDelegate = true;
        public bool ManagerDetailsEmployeeAttendanceDetails = true;
        public bool ManagerDetailsEmployeeWeeklyAttendance = true;
        public bool ManagerDetailsEmployeeDeviceLogs = true;
        public bool ManagerDetailsEmployeeOutDoorEntries = true;
        public bool ManagerDetailsEmployeeLeaveEntries = true;
        public bool ManagerDetailsEmployeeCompOffAccrual = true;
        public bool ManagerDetailsPendingApprovals = true;

    }
}
