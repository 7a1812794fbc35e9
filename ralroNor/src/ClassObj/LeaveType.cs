/*
 * Holds the settings of one leave type: eligibility by gender and category, allotment timing,
 * carry-forward, negative balance, encashment and per-instance limits. Every member is a property
 * over its own field with no checks, so limits are stored here but not applied. Amounts that may
 * be fractional are doubles, flags are ints, and dates are strings, except LastLeaveCreditedOn,
 * which is the one DateTime.
 */
using System;

namespace ralroNor.ClassObj
{
    public class LeaveType
    {
        private int _LeaveTypeId;

        public int LeaveTypeId
        {
            get { return _LeaveTypeId; }
            set { _LeaveTypeId = value; }
        }

        private int _CategoryId;

        public int CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }

        private string _LeaveTypeName;

        public string LeaveTypeName
        {
            get { return _LeaveTypeName; }
            set { _LeaveTypeName = value; }
        }
        private string _LeaveTypeCode;

        public string LeaveTypeCode
        {
            get { return _LeaveTypeCode; }
            set { _LeaveTypeCode = value; }
        }
        private string _Gender;

        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        /// <summary>
        /// YearlyLimit is a string while CarryForwardLimit is an int, so numeric use of YearlyLimit
        /// needs parsing, and non-numeric text is kept as given.
        /// </summary>
        private string _YearlyLimit;

        public string YearlyLimit
        {
            get { return _YearlyLimit; }
            set { _YearlyLimit = value; }
        }
        private int _CarryForwardLimit;

        public int CarryForwardLimit
        {
            get { return _CarryForwardLimit; }
            set { _CarryForwardLimit = value; }
        }
        /// <summary>
        /// IsAllowNegativeBalance and the other Is members are ints, so any integer is accepted and
        /// nothing here limits them to 0 and 1.
        /// </summary>
        private int _IsAllowNegativeBalance;

        public int IsAllowNegativeBalance
        {
            get { return _IsAllowNegativeBalance; }
            set { _IsAllowNegativeBalance = value; }
        }
        private string _Description;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private int _RecordStatus;

        public int RecordStatus
        {
            get { return _RecordStatus; }
            set { _RecordStatus = value; }
        }

        /// <summary>
        /// AllotOnMonthDay, AllotmentType, AllotFrom, AvailFrom and LeaveTypeEffFrom are free
        /// strings whose allowed values and formats are not checked here.
        /// </summary>
        private string _AllotOnMonthDay;

        public string AllotOnMonthDay
        {
            get { return _AllotOnMonthDay; }
            set { _AllotOnMonthDay = value; }
        }
        private string _AllotmentType;

        public string AllotmentType
        {
            get { return _AllotmentType; }
            set { _AllotmentType = value; }
        }
        private string _AllotFrom;

        public string AllotFrom
        {
            get { return _AllotFrom; }
            set { _AllotFrom = value; }
        }
        private string _AvailFrom;

        public string AvailFrom
        {
            get { return _AvailFrom; }
            set { _AvailFrom = value; }
        }
        private string _LeaveTypeEffFrom;

        public string LeaveTypeEffFrom
        {
            get { return _LeaveTypeEffFrom; }
            set { _LeaveTypeEffFrom = value; }
        }

        /// <summary>
        /// AllotAfterDaysEmployment, AvailAfterDaysEmployment and the two grace-day values are
        /// ints, and nothing here rejects a negative value.
        /// </summary>
        private int _AllotAfterDaysEmployment;

        public int AllotAfterDaysEmployment
        {
            get { return _AllotAfterDaysEmployment; }
            set { _AllotAfterDaysEmployment = value; }
        }
        private int _IsLeaveEncashment;

        public int IsLeaveEncashment
        {
            get { return _IsLeaveEncashment; }
            set { _IsLeaveEncashment = value; }
        }
        /// <summary>
        /// The encashment values are doubles, so a half day such as 0.5 fits, and nothing checks
        /// that LeaveEncashmentMinBalance stays at or below LeaveEncashmentMaxEncash.
        /// </summary>
        private double _LeaveEncashmentMinBalance;

        public double LeaveEncashmentMinBalance
        {
            get { return _LeaveEncashmentMinBalance; }
            set { _LeaveEncashmentMinBalance = value; }
        }
        private double _LeaveEncashmentMaxEncash;

        public double LeaveEncashmentMaxEncash
        {
            get { return _LeaveEncashmentMaxEncash; }
            set { _LeaveEncashmentMaxEncash = value; }
        }
        private int _IsLossOfPay;

        public int IsLossOfPay
        {
            get { return _IsLossOfPay; }
            set { _IsLossOfPay = value; }
        }

        private int _IsProrated;

        public int IsProrated
        {
            get { return _IsProrated; }
            set { _IsProrated = value; }
        }
        private int _EmploymentCompleted;

        public int EmploymentCompleted
        {
            get { return _EmploymentCompleted; }
            set { _EmploymentCompleted = value; }
        }
        private int _AvailAfterDaysEmployment;

        public int AvailAfterDaysEmployment
        {
            get { return _AvailAfterDaysEmployment; }
            set { _AvailAfterDaysEmployment = value; }
        }
        private int _GraceDaysForConfirmation;

        public int GraceDaysForConfirmation
        {
            get { return _GraceDaysForConfirmation; }
            set { _GraceDaysForConfirmation = value; }
        }
        private int _GraceDaysEmploymentCompleted;

        public int GraceDaysEmploymentCompleted
        {
            get { return _GraceDaysEmploymentCompleted; }
            set { _GraceDaysEmploymentCompleted = value; }
        }
        /// <summary>
        /// As a DateTime it cannot be null, so an instance never assigned reads DateTime.MinValue,
        /// year 1, rather than an empty value.
        /// </summary>
        private DateTime _LastLeaveCreditedOn;

        public DateTime LastLeaveCreditedOn
        {
            get { return _LastLeaveCreditedOn; }
            set { _LastLeaveCreditedOn = value; }
        }
        /// <summary>
        /// IncreaseLeaveBy and the limits below are doubles that default to 0.0, so an unset limit
        /// reads as zero, the same as an explicit zero.
        /// </summary>
        private double _IncreaseLeaveBy;

        public double IncreaseLeaveBy
        {
            get { return _IncreaseLeaveBy; }
            set { _IncreaseLeaveBy = value; }
        }
        private double _MaxTakePerMonth;

        public double MaxTakePerMonth
        {
            get { return _MaxTakePerMonth; }
            set { _MaxTakePerMonth = value; }
        }
        private double _MaxNegativeBalance;

        public double MaxNegativeBalance
        {
            get { return _MaxNegativeBalance; }
            set { _MaxNegativeBalance = value; }
        }

        private double _MinLeaveAvailPerInst;

        public double MinLeaveAvailPerInst
        {
            get { return _MinLeaveAvailPerInst; }
            set { _MinLeaveAvailPerInst = value; }
        }
        private double _MaxLeaveAvailPerInst;

        public double MaxLeaveAvailPerInst
        {
            get { return _MaxLeaveAvailPerInst; }
            set { _MaxLeaveAvailPerInst = value; }
        }
        /// <summary>
        /// MinGapBwTwoInst and MaxAllowInstYear are doubles as well, so a fractional value such as
        /// 2.5 is accepted as given.
        /// </summary>
        private double _MinGapBwTwoInst;

        public double MinGapBwTwoInst
        {
            get { return _MinGapBwTwoInst; }
            set { _MinGapBwTwoInst = value; }
        }
        private double _MaxAllowInstYear;

        public double MaxAllowInstYear
        {
            get { return _MaxAllowInstYear; }
            set { _MaxAllowInstYear = value; }
        }
       

    }
}
