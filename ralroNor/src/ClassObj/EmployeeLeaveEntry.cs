/*
 * Carries one leave application as mutable properties, most of which just store and return their
 * backing field. Three getters substitute a value when their field is null or empty. AppliedDate
 * and ApprovedDeclinedDate return "1900-01-01", and ManagerRemarks returns an empty string, so
 * readers of those three never receive null. EmployeeIds and EmployeeCodes let one object carry
 * several employees alongside the single EmployeeId and EmployeeCode, with nothing keeping the two
 * forms consistent.
 */
using System.Collections;


namespace ralroNor.ClassObj
{
    public  class EmployeeLeaveEntry
    {
        private int _EmployeeLeaveEntryId;

        public int EmployeeLeaveEntryId
        {
            get { return _EmployeeLeaveEntryId; }
            set { _EmployeeLeaveEntryId = value; }
        }
        private int _LeaveTypeId;

        public int LeaveTypeId
        {
            get { return _LeaveTypeId; }
            set { _LeaveTypeId = value; }
        }
        private int _EmployeeId;

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        /// <summary>
        /// ArrayList is untyped, so any object can be added and items need a cast when read. The
        /// list is null until a caller assigns one.
        /// </summary>
        private ArrayList _EmployeeIds;

        public ArrayList EmployeeIds
        {
            get { return _EmployeeIds; }
            set { _EmployeeIds = value; }
        }
        /// <summary>
        /// EmployeeCodes is a separate list from EmployeeIds, so nothing keeps the two the same
        /// length or in the same order.
        /// </summary>
        private ArrayList _EmployeeCodes;

        public ArrayList EmployeeCodes
        {
            get { return _EmployeeCodes; }
            set { _EmployeeCodes = value; }
        }

        private string _EmployeeName;
        public string EmployeeName
        {
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }
        private string _EmployeeCode;

        public string EmployeeCode
        {
            get { return _EmployeeCode; }
            set { _EmployeeCode = value; }
        }
        /// <summary>
        /// LeaveDuration is an int, so it cannot hold a fractional count, and how its value maps to
        /// days or sessions is not defined here.
        /// </summary>
        private int _LeaveDuration;

        public int LeaveDuration
        {
            get { return _LeaveDuration; }
            set { _LeaveDuration = value; }
        }

        /// <summary>
        /// LeaveDate and ToDate are unparsed strings, so the class does not check that ToDate falls
        /// on or after LeaveDate.
        /// </summary>
        private string _LeaveDate;

        public string LeaveDate
        {
            get { return _LeaveDate; }
            set { _LeaveDate = value; }
        }
        private string _ToDate;

        public string ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }
        private string _LastModifiedDate;

        public string LastModifiedDate
        {
            get { return _LastModifiedDate; }
            set { _LastModifiedDate = value; }
        }

        /// <summary>
        /// IsApproved is an int, while LeaveStatus and LeaveApplicationStatus are separate strings,
        /// so setting one does not update the others.
        /// </summary>
        private int _IsApproved;

        public int IsApproved
        {
            get { return _IsApproved; }
            set { _IsApproved = value; }
        }
        private int _IsAutoDeduct;

        public int IsAutoDeduct
        {
            get { return _IsAutoDeduct; }
            set { _IsAutoDeduct = value; }
        }
        private string _LeaveStatus;

        public string LeaveStatus
        {
            get { return _LeaveStatus; }
            set { _LeaveStatus = value; }
        }
        private string _ApprovedBy;

        public string ApprovedBy
        {
            get { return _ApprovedBy; }
            set { _ApprovedBy = value; }
        }
       
        private string _Remarks;

        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }

        private string _Reason;

        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }
        private string _LastModifiedBy;

        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }
       
        private string _ContactNumber;

        public string ContactNumber
        {
            get { return _ContactNumber; }
            set { _ContactNumber = value; }
        }
        private string _ApplicableSession;

        public string ApplicableSession
        {
            get { return _ApplicableSession; }
            set { _ApplicableSession = value; }
        }

        private string _AppliedDate;

        public string AppliedDate
        {
            get {
                // The fallback is returned but not stored. After setting "", the getter yields
                // "1900-01-01" while the field stays "", and a later non-empty set replaces it
                // normally.
                if (string.IsNullOrEmpty(_AppliedDate))
                {
                    return "1900-01-01";
                }
                return _AppliedDate;
            }
            set { _AppliedDate = value; }
        }
        private string _ApprovedDeclinedDate;

        public string ApprovedDeclinedDate
        {
            get
            {
                // The same rule as AppliedDate applies: null or "" reads back as "1900-01-01", but
                // a whitespace-only string is not empty and is returned as given.
                if (string.IsNullOrEmpty(_ApprovedDeclinedDate))
                {
                    return "1900-01-01";
                }
                return _ApprovedDeclinedDate;
            }
            set { _ApprovedDeclinedDate = value; }
        }
        private string _LeaveApplicationStatus;

        public string LeaveApplicationStatus
        {
            get { return _LeaveApplicationStatus; }
            set { _LeaveApplicationStatus = value; }
        }

        /// <summary>
        /// OlderFromDate and OlderToDate are public fields separate from LeaveDate and ToDate, and
        /// nothing here copies the current dates into them.
        /// </summary>
        public string OlderFromDate;
        public string OlderToDate;
        public int LastModifiedByEmployeeId;

        private string _ManagerRemarks;

        public string ManagerRemarks
        {
            get {
                // Null is turned into "" on read, so callers can concatenate or compare without a
                // null check, although the stored field may still be null.
                if (string.IsNullOrEmpty(_ManagerRemarks))
                {
                    return "";
                }
                return _ManagerRemarks;
            }
            set { _ManagerRemarks = value; }
        }
        private string _LeaveSubCategory;

        public string LeaveSubCategory
        {
            get { return _LeaveSubCategory; }
            set { _LeaveSubCategory = value; }
        }
    }
}
