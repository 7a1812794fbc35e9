/*
 * Holds one employee record and one Bio record as plain mutable objects. Every property reads and
 * writes its own private backing field with no checks, conversion or side effects, so whatever a
 * caller assigns comes back unchanged. Dates, codes and identity numbers are kept as strings, so
 * their format is whatever the caller supplies, and yes/no style settings are kept as int.
 * Employee and EmployeeBio are linked only by both carrying an EmployeeId value, and the code that
 * fills them does the matching.
 */
namespace ralroNor.ClassObj
{
    /// <summary>
    /// There is no constructor logic, so properties can be set in any order, and a new instance
    /// reads 0 in every int member and null in every string member until assigned.
    /// </summary>
    public class Employee
    {
        /// <summary>
        /// An int cannot be null, so an unset EmployeeId reads as 0, and this class alone cannot
        /// tell that apart from an explicit 0.
        /// </summary>
        private int _EmployeeId;

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        /// <summary>
        /// CompanyId, DepartmentId, CategoryId and the shift ids that follow are plain ints with no
        /// check that they match any existing record, and each reads 0 until set.
        /// </summary>
        private int _CompanyId;

        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
        private int _DepartmentId;

        public int DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }
        private int _CategoryId;

        public int CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }
        private int _ShiftGroupId;

        public int ShiftGroupId
        {
            get { return _ShiftGroupId; }
            set { _ShiftGroupId = value; }
        }
        private int _MultiShiftGroupId;
        public int MultiShiftGroupId
        {
            get { return _MultiShiftGroupId; }
            set { _MultiShiftGroupId = value; }
        }
        private int _ShiftRotationMasterId;

        public int ShiftRotationMasterId
        {
            get { return _ShiftRotationMasterId; }
            set { _ShiftRotationMasterId = value; }
        }
        /// <summary>
        /// ReportTo is a string, not an int like the id properties above, so it holds whatever text
        /// the caller stores.
        /// </summary>
        private string _ReportTo;

        public string ReportTo
        {
            get { return _ReportTo; }
            set { _ReportTo = value; }
        }


       
        /// <summary>
        /// DepartmentSName and CompanySName are separate strings and are not derived from
        /// DepartmentId or CompanyId, so changing an id leaves these names as they were.
        /// </summary>
        private string _DepartmentSName;
        public string DepartmentSName
        {
            get { return _DepartmentSName; }
            set { _DepartmentSName = value; }
        }

        private string _CompanySName;
        public string CompanySName
        {
            get { return _CompanySName; }
            set { _CompanySName = value; }
        }



        /// <summary>
        /// UIDNo, PANNo, AndroidDeviceIMEINo and VoterIdNo are free strings with no length or
        /// format check, so a value with spaces or dashes is kept exactly as given.
        /// </summary>
        private string _UIDNo;

        public string UIDNo
        {
            get { return _UIDNo; }
            set { _UIDNo = value; }
        }
        private string _PANNo;

        public string PANNo
        {
            get { return _PANNo; }
            set { _PANNo = value; }
        }
        private string _AndroidDeviceIMEINo;

        public string AndroidDeviceIMEINo
        {
            get { return _AndroidDeviceIMEINo; }
            set { _AndroidDeviceIMEINo = value; }
        }
        private string _VoterIdNo;

        public string VoterIdNo
        {
            get { return _VoterIdNo; }
            set { _VoterIdNo = value; }
        }
        private string _EmployeeName;

        public string EmployeeName
        {
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }
        /// <summary>
        /// EmployeeCode, StringCode and NumericCode are independent strings, and setting one does
        /// not split, join or update the others.
        /// </summary>
        private string _EmployeeCode;

        public string EmployeeCode
        {
            get { return _EmployeeCode; }
            set { _EmployeeCode = value; }
        }

        private string _StringCode;

        public string StringCode
        {
            get { return _StringCode; }
            set { _StringCode = value; }
        }

        private string _NumericCode;

        public string NumericCode
        {
            get { return _NumericCode; }
            set { _NumericCode = value; }
        }


        private string _Gender;

        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        /// <summary>
        /// EffectiveFrom and LeaveCreditFromDate are strings, so no date parsing happens here and
        /// text that is not a valid date is stored as given.
        /// </summary>
        private string _EffectiveFrom;

        public string EffectiveFrom
        {
            get { return _EffectiveFrom; }
            set { _EffectiveFrom = value; }
        }
        private string _LeaveCreditFromDate;

        public string LeaveCreditFromDate
        {
            get { return _LeaveCreditFromDate; }
            set { _LeaveCreditFromDate = value; }
        }

        /// <summary>
        /// From here these members are public fields rather than properties, so code that lists
        /// members with reflection's GetProperties does not see them, and each starts as null.
        /// </summary>
        public string DutiesAndResponsibilities;
        public string Nationality;

        public string DurationOfEmpFromDate;
        public string DurationOfEmpToDate;
        public string PassportExpireOn;
        public string FRINExpireOn;

        private string _Designation;

        public string Designation
        {
            get { return _Designation; }
            set { _Designation = value; }
        }
        private string _ShiftType;

        public string ShiftType
        {
            get { return _ShiftType; }
            set { _ShiftType = value; }
        }
        /// <summary>
        /// EmployeeCodeInDevice, EmployeeRFIDNumber, EmployeeDevicePassword and EmployeeDeviceGroup
        /// are separate from EmployeeCode, LoginName and LoginPassword, and nothing here copies a
        /// value from one set to the other.
        /// </summary>
        private string _EmployeeCodeInDevice;

        public string EmployeeCodeInDevice
        {
            get { return _EmployeeCodeInDevice; }
            set { _EmployeeCodeInDevice = value; }
        }
        private string _EmployeeRFIDNumber;

        public string EmployeeRFIDNumber
        {
            get { return _EmployeeRFIDNumber; }
            set { _EmployeeRFIDNumber = value; }
        }
        private string _EmployementType;

        public string EmployementType
        {
            get { return _EmployementType; }
            set { _EmployementType = value; }
        }
        /// <summary>
        /// Status is free text, and this class does not limit it to a fixed set of values.
        /// </summary>
        private string _Status;

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private string _EmployeeDevicePassword;

        public string EmployeeDevicePassword
        {
            get { return _EmployeeDevicePassword; }
            set { _EmployeeDevicePassword = value; }
        }
        private string _EmployeeDeviceGroup;

        public string EmployeeDeviceGroup
        {
            get { return _EmployeeDeviceGroup; }
            set { _EmployeeDeviceGroup = value; }
        }
        /// <summary>
        /// FatherName, MotherName and the address and contact strings below are stored
        /// independently, with no format check on ContactNo or Email.
        /// </summary>
        private string _FatherName;

        public string FatherName
        {
            get { return _FatherName; }
            set { _FatherName = value; }
        }
        private string _MotherName;

        public string MotherName
        {
            get { return _MotherName; }
            set { _MotherName = value; }
        }
        private string _ResidentialAddress;

        public string ResidentialAddress
        {
            get { return _ResidentialAddress; }
            set { _ResidentialAddress = value; }
        }
        private string _PermanentAddress;

        public string PermanentAddress
        {
            get { return _PermanentAddress; }
            set { _PermanentAddress = value; }
        }
        private string _ContactNo;

        public string ContactNo
        {
            get { return _ContactNo; }
            set { _ContactNo = value; }
        }
        private string _Email;

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        private string _OfficialPhone;

        public string OfficialPhone
        {
            get { return _OfficialPhone; }
            set { _OfficialPhone = value; }
        }
        private string _OfficialMobile;

        public string OfficialMobile
        {
            get { return _OfficialMobile; }
            set { _OfficialMobile = value; }
        }
        private string _PersonaleMailID;

        public string PersonaleMailID
        {
            get { return _PersonaleMailID; }
            set { _PersonaleMailID = value; }
        }
        /// <summary>
        /// DOB, DOJ, DOR and DOC are strings, so the caller parses them before any date arithmetic;
        /// an ordinal string comparison orders them correctly only if every value uses the same
        /// year-first format.
        /// </summary>
        private string _DOB;

        public string DOB
        {
            get { return _DOB; }
            set { _DOB = value; }
        }
        private string _DOJ;

        public string DOJ
        {
            get { return _DOJ; }
            set { _DOJ = value; }
        }
        private string _DOR;

        public string DOR
        {
            get { return _DOR; }
            set { _DOR = value; }
        }
        private string _DOC;//Date Of Confirmation

        public string DOC
        {
            get { return _DOC; }
            set { _DOC = value; }
        }

        private string _PlaceOfBirth;

        public string PlaceOfBirth
        {
            get { return _PlaceOfBirth; }
            set { _PlaceOfBirth = value; }
        }
        /// <summary>
        /// Nomenee1 and Nomenee2 are two fixed slots, so this class holds at most two nominee
        /// values.
        /// </summary>
        private string _Nomenee1;

        public string Nomenee1
        {
            get { return _Nomenee1; }
            set { _Nomenee1 = value; }
        }
        private string _Nomenee2;

        public string Nomenee2
        {
            get { return _Nomenee2; }
            set { _Nomenee2 = value; }
        }
        private string _Remarks;

        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }

        private string _Location;
        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        private string _BloodGroup;

        public string BloodGroup
        {
            get { return _BloodGroup; }
            set { _BloodGroup = value; }
        }
        private string _WorkPlace;

        public string WorkPlace
        {
            get { return _WorkPlace; }
            set { _WorkPlace = value; }
        }
        private string _ExtensionNo;

        public string ExtensionNo
        {
            get { return _ExtensionNo; }
            set { _ExtensionNo = value; }
        }
        /// <summary>
        /// LoginPassword is stored and returned exactly as assigned, and this class applies no
        /// transformation to it.
        /// </summary>
        private string _LoginName;

        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }
        private string _LoginPassword;

        public string LoginPassword
        {
            get { return _LoginPassword; }
            set { _LoginPassword = value; }
        }
        private string _Grade;

        public string Grade
        {
            get { return _Grade; }
            set { _Grade = value; }
        }
        private string _Team;

        public string Team
        {
            get { return _Team; }
            set { _Team = value; }
        }
        /// <summary>
        /// IsRecieveNotification, IsMarkAndroidWebAttendance, CTakeUnlimitedLe and the Is members
        /// below are ints, not bools, so any integer is accepted and nothing here limits them to 0
        /// and 1.
        /// </summary>
        private int _IsRecieveNotification;

        public int IsRecieveNotification
        {
            get { return _IsRecieveNotification; }
            set { _IsRecieveNotification = value; }
        }
        private int _IsMarkAndroidWebAttendance;

        public int IsMarkAndroidWebAttendance
        {
            get { return _IsMarkAndroidWebAttendance; }
            set { _IsMarkAndroidWebAttendance = value; }
        }
        private int _CTakeUnlimitedLe;

        public int CTakeUnlimitedLe
        {
            get { return _CTakeUnlimitedLe; }
            set { _CTakeUnlimitedLe = value; }
        }
        private int _IsSendApproveDeclineSMS;

        public int IsSendApproveDeclineSMS
        {
            get { return _IsSendApproveDeclineSMS; }
            set { _IsSendApproveDeclineSMS = value; }
        }
        private int _IsContractEmployeeAtt;

        public int IsContractEmployeeAtt
        {
            get { return _IsContractEmployeeAtt; }
            set { _IsContractEmployeeAtt = value; }
        }


        private int _IsDirector;

        public int IsDirector
        {
            get { return _IsDirector; }
            set { _IsDirector = value; }
        }

        /// <summary>
        /// HolidayGroup is a plain int like Holiday.HolidayGroupId but has no Id suffix, and no
        /// link between the two is enforced here.
        /// </summary>
        private int _HolidayGroup;

        public int HolidayGroup
        {
            get { return _HolidayGroup; }
            set { _HolidayGroup = value; }
        }

        private string _LastModifiedBy;

        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }

        private int _ApprovalWorkFlowId;

        public int ApprovalWorkFlowId
        {
            get { return _ApprovalWorkFlowId; }
            set { _ApprovalWorkFlowId = value; }
        }
        /// <summary>
        /// CategorySName is a public field, unlike the DepartmentSName and CompanySName properties,
        /// and it is not derived from CategoryId.
        /// </summary>
        public string CategorySName;
    }

    /// <summary>
    /// EmployeeBio has no access modifier, so it is internal and visible only inside its own
    /// assembly. Its record belongs to an employee only through the EmployeeId int.
    /// </summary>
    class EmployeeBio
    {
        private int _EmployeeBioId;

        public int EmployeeBioId
        {
            get { return _EmployeeBioId; }
            set { _EmployeeBioId = value; }
        }
        /// <summary>
        /// This EmployeeId is a plain number, and nothing keeps it in step with any Employee
        /// instance.
        /// </summary>
        private int _EmployeeId;

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        /// <summary>
        /// BioId, BioType and BioVersion are set independently, and no check ties a version string
        /// to a type.
        /// </summary>
        private int _BioId;

        public int BioId
        {
            get { return _BioId; }
            set { _BioId = value; }
        }
        private string _BioType;

        public string BioType
        {
            get { return _BioType; }
            set { _BioType = value; }
        }
        private string _BioVersion;

        public string BioVersion
        {
            get { return _BioVersion; }
            set { _BioVersion = value; }
        }
        private string _Bio;

    }
}
