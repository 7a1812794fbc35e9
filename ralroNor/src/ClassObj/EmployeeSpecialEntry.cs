/*
 * Holds one employee's special entry request as a plain data object: identifiers, a date range,
 * begin and end times, approval state, remarks and employee details, each behind a get/set
 * property. Values are stored exactly as given, and nothing here checks how they relate to each
 * other. Three getters differ from the rest: AppliedDate and ApprovedDeclinedDate fall back to a
 * fixed date string, and ManagerRemarks falls back to an empty string. Each fallback is written
 * into its backing field the first time it is read.
 */
namespace ralroNor.ClassObj
{
    public class EmployeeSpecialEntry
    {
        /// <summary>
        /// Integer fields read as 0 until they are set, so an unsaved entry reports
        /// EmployeeSpecialEntryId 0.
        /// </summary>
        private int _EmployeeId;
        private int _EmployeeSpecialEntryId;
        private int _Duration;
        /// <summary>
        /// Approval is held as an int with no range check, so any integer set here is returned
        /// unchanged.
        /// </summary>
        private int _IsApproved;

        /// <summary>
        /// Dates and times are kept as strings and are never parsed here, so their format is
        /// whatever the caller supplies.
        /// </summary>
        private string _SpecialEntryDate;
        private string _ToDate;
        private string _BeginTime;
        private string _EndTime;
        private string _ApprovedBy;
        private string _Remarks;
        private string _LastModifiedBy;
        private string _EmployeeName;
        private string _EmployeeCode;
        private string _EmployeeCodeInDevice;
        private string _ApplicableSession;
        private string _LastModifiedDate;

        private string _OutDoorType;

        private string _AppliedDate;
        private string _ApprovedDeclinedDate;
        private string _ManagerRemarks;

        /// <summary>
        /// On a null or empty value the getter stores "1900-01-01" and returns it; setting "" and
        /// then reading gives "1900-01-01", and the field keeps that value afterwards.
        /// </summary>
        public string AppliedDate
        {
            get
            {
                if (string.IsNullOrEmpty(_AppliedDate))
                {
                    _AppliedDate = "1900-01-01";
                }
                return _AppliedDate;

            }
            set { _AppliedDate = value; }
        }
        /// <summary>
        /// Same fallback as AppliedDate: an unset or empty value reads back as "1900-01-01" and is
        /// stored into the field.
        /// </summary>
        public string ApprovedDeclinedDate
        {
            get
            {
                if (string.IsNullOrEmpty(_ApprovedDeclinedDate))
                {
                    _ApprovedDeclinedDate = "1900-01-01";
                }
                return _ApprovedDeclinedDate;
            }
            set { _ApprovedDeclinedDate = value; }
        }

        /// <summary>
        /// Never returns null: a null value becomes "" and is stored, so callers can use the result
        /// without a null check.
        /// </summary>
        public string ManagerRemarks
        {
            get
            {
                if (string.IsNullOrEmpty(_ManagerRemarks))
                {
                    _ManagerRemarks = "";
                }
                return _ManagerRemarks;
            }
            set { _ManagerRemarks = value; }
        }

        public int EmployeeId
        {
            get { return _EmployeeId; }

            set { _EmployeeId = value; }
        }

        public int EmployeeSpecialEntryId
        {
            get { return _EmployeeSpecialEntryId; }

            set { _EmployeeSpecialEntryId = value; }
        }

        public int Duration
        {
            get { return _Duration; }

            set { _Duration = value; }
        }
        /// <summary>
        /// This and the remaining string properties have no fallback and return null if they were
        /// never set.
        /// </summary>
        public string ApplicableSession
        {
            get { return _ApplicableSession; }

            set { _ApplicableSession = value; }
        }

        public int IsApproved
        {
            get { return _IsApproved; }

            set { _IsApproved = value; }
        }

        public string SpecialEntryDate
        {
            get { return _SpecialEntryDate; }

            set { _SpecialEntryDate = value; }
        }

        public string ToDate
        {
            get { return _ToDate; }

            set { _ToDate = value; }
        }

        public string BeginTime
        {
            get { return _BeginTime; }

            set { _BeginTime = value; }
        }
        public string EmployeeName
        {
            get { return _EmployeeName; }

            set { _EmployeeName = value; }
        }

        public string EmployeeCode
        {
            get { return _EmployeeCode; }

            set { _EmployeeCode = value; }
        }

        public string EmployeeCodeInDevice
        {
            get { return _EmployeeCodeInDevice; }

            set { _EmployeeCodeInDevice = value; }
        }

        public string EndTime
        {
            get { return _EndTime; }

            set { _EndTime = value; }
        }

        public string ApprovedBy
        {
            get { return _ApprovedBy; }

            set { _ApprovedBy = value; }
        }

        public string LastModifiedDate
        {
            get { return _LastModifiedDate; }

            set { _LastModifiedDate = value; }
        }

        public string Remarks
        {
            get { return _Remarks; }

            set { _Remarks = value; }
        }

        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }

            set { _LastModifiedBy = value; }
        }

        public string OutDoorType
        {
            get { return _OutDoorType; }

            set { _OutDoorType = value; }
        }
    }
}
