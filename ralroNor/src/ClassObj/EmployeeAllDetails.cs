/*
 * Carries one employee's full record: numeric ids for the employee, company, department, category,
 * shift group and shift roster, plus personal, contact, device, login and organisational details
 * as text. Each public property passes straight through to its own private field, so reading or
 * writing one never affects another, and no value is validated, trimmed or converted. There is no
 * constructor, so a new instance has every id at 0 and every text value at null until a caller
 * fills it in.
 */
namespace ralroNor.ClassObj
{
    public class EmployeeAllDetails
    {
       /// <summary>
       /// The six int ids default to 0, and the class keeps no separate has-value flag, so an id
       /// never assigned looks the same as one set to 0.
       /// </summary>
       private int _EmployeeId;
       private int _CompanyId;
       private int _DepartmentId;
       private int _CategoryId   ;
       private int _ShiftGroupId ;
       private int _ShiftRosterId ;
       /// <summary>
       /// Every string field starts as null, so reading a property that was never set gives null
       /// rather than an empty string.
       /// </summary>
       private string _EmployeeName ;
       private string _EmployeeCode ;
       /// <summary>
       /// StringCode and NumericCode are both text, and NumericCode is never parsed, so leading
       /// zeros or non-digit characters survive unchanged.
       /// </summary>
       private string _StringCode ;
       private string _NumericCode;
       private string _Gender    ;
       private string _Designation ;
       /// <summary>
       /// The device code, RFID number, device password and device group are kept as strings, so
       /// their length and characters depend only on what the caller assigns.
       /// </summary>
       private string _EmployeeCodeInDevice;
       private string _EmployeeRFIDNumber ;
       private string _EmployementType;
       private string _Status      ;
       /// <summary>
       /// The setter stores this password text exactly as given, and neither accessor hashes or
       /// masks it.
       /// </summary>
       private string _EmployeeDevicePassword ;
       private string _EmployeeDeviceGroup ;
       private string _FatherName    ;
       private string _MotherName ;
       private string _ResidentialAddress ;
       private string _PermanentAddress  ;
       private string _ContactNo ;
       private string _Email     ;
       /// <summary>
       /// DOB, DOJ, DOR and DOC are strings, not DateTime values, so this class neither parses them
       /// nor checks a date format, and each comes back exactly as it was assigned.
       /// </summary>
       private string _DOB;
       private string _DOJ;
       private string _DOR;
       private string _DOC ;
       private string _PlaceOfBirth;
       private string _Nomenee1;
       private string _Nomenee2 ;
       private string _Remarks ;
       private string _Location  ;
       private string _BloodGroup;
       private string _WorkPlace;
       private string _ExtensionNo;
       private string _LoginName;
       /// <summary>
       /// Like EmployeeDevicePassword, this is held as raw text and its accessors do not transform
       /// it.
       /// </summary>
       private string _LoginPassword;
       private string _Grade;
       private string _Team;
       /// <summary>
       /// IsRecieveNotification is text rather than bool, so readers must compare against whatever
       /// token a caller wrote, because nothing here converts it to true or false.
       /// </summary>
       private string _IsRecieveNotification;
       private string _HolidayGroup;
       private string _LastModifiedBy;
       /// <summary>
       /// These four text fields sit beside CompanyId, DepartmentId and CategoryId but are filled
       /// separately, and nothing here keeps them in step with those ids.
       /// </summary>
       private string _CategorySName;
       private string _CompanyFName;
       private string _CompanySName;
       private string _DepartmentSName;
    
       /// <summary>
       /// Like every property below, the getter returns the backing field and the setter overwrites
       /// it with no range check, so zero and negative ids are accepted.
       /// </summary>
       public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
    
    
       /// <summary>
       /// Changing CompanyId does not update CompanySName or CompanyFName, so a caller that needs
       /// them to match must set each one.
       /// </summary>
       public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
    
    
       public int DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }
    
    
       public int CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }
    
    
       public int ShiftGroupId
        {
            get { return _ShiftGroupId; }
            set { _ShiftGroupId = value; }
        }
    
    
       public int ShiftRosterId
        {
            get { return _ShiftRosterId; }
            set { _ShiftRosterId = value; }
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
    
    
       public string StringCode
        {
            get { return _StringCode; }
            set { _StringCode = value; }
        }
    
    
       public string NumericCode
        {
            get { return _NumericCode; }
            set { _NumericCode = value; }
        }
    
    
       public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }
    
    
       public string Designation
        {
            get { return _Designation; }
            set { _Designation = value; }
        }
    
    
       public string EmployeeCodeInDevice
        {
            get { return _EmployeeCodeInDevice; }
            set { _EmployeeCodeInDevice = value; }
        }
    
    
       public string EmployeeRFIDNumber
        {
            get { return _EmployeeRFIDNumber; }
            set { _EmployeeRFIDNumber = value; }
        }
    
    
       public string EmployementType
        {
            get { return _EmployementType; }
            set { _EmployementType = value; }
        }
    
    
       public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    
    
       public string EmployeeDevicePassword
        {
            get { return _EmployeeDevicePassword; }
            set { _EmployeeDevicePassword = value; }
        }
    
    
       public string EmployeeDeviceGroup
        {
            get { return _EmployeeDeviceGroup; }
            set { _EmployeeDeviceGroup = value; }
        }
    
    
       public string FatherName
        {
            get { return _FatherName; }
            set { _FatherName = value; }
        }
    
    
       public string MotherName
        {
            get { return _MotherName; }
            set { _MotherName = value; }
        }
    
    
       public string ResidentialAddress
        {
            get { return _ResidentialAddress; }
            set { _ResidentialAddress = value; }
        }
    
    
       public string PermanentAddress
        {
            get { return _PermanentAddress; }
            set { _PermanentAddress = value; }
        }
    
    
       public string ContactNo
        {
            get { return _ContactNo; }
            set { _ContactNo = value; }
        }
    
    
       public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
    
    
       /// <summary>
       /// Returns the stored text unchanged, so an empty or malformed date passes through as it is.
       /// </summary>
       public string DOB
        {
            get { return _DOB; }
            set { _DOB = value; }
        }
    
    
       public string DOJ
        {
            get { return _DOJ; }
            set { _DOJ = value; }
        }
    
    
       public string DOR
        {
            get { return _DOR; }
            set { _DOR = value; }
        }
    
    
       public string DOC
        {
            get { return _DOC; }
            set { _DOC = value; }
        }
    
    
       public string PlaceOfBirth
        {
            get { return _PlaceOfBirth; }
            set { _PlaceOfBirth = value; }
        }
    
    
       /// <summary>
       /// There are two separate nominee slots, and the class requires neither, so either one can
       /// stay null.
       /// </summary>
       public string Nomenee1
        {
            get { return _Nomenee1; }
            set { _Nomenee1 = value; }
        }
    
    
       public string Nomenee2
        {
            get { return _Nomenee2; }
            set { _Nomenee2 = value; }
        }
    
    
       public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
    
    
       public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
    
    
       public string BloodGroup
        {
            get { return _BloodGroup; }
            set { _BloodGroup = value; }
        }
    
    
       public string WorkPlace
        {
            get { return _WorkPlace; }
            set { _WorkPlace = value; }
        }
    
    
       public string ExtensionNo
        {
            get { return _ExtensionNo; }
            set { _ExtensionNo = value; }
        }
    
    
       public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }
    
    
       public string LoginPassword
        {
            get { return _LoginPassword; }
            set { _LoginPassword = value; }
        }
    
    
       public string Grade
        {
            get { return _Grade; }
            set { _Grade = value; }
        }
    
    
       public string Team
        {
            get { return _Team; }
            set { _Team = value; }
        }
    
    
       /// <summary>
       /// Returns whatever text was set, so callers must not assume it holds only a true or false
       /// style value.
       /// </summary>
       public string IsRecieveNotification
        {
            get { return _IsRecieveNotification; }
            set { _IsRecieveNotification = value; }
        }
    
    
       public string HolidayGroup
        {
            get { return _HolidayGroup; }
            set { _HolidayGroup = value; }
        }
    
    
       public string DepartmentSName
        {
            get { return _DepartmentSName; }
            set { _DepartmentSName = value; }
        }
    
    
       public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }
    
    
       public string CompanySName
        {
            get { return _CompanySName; }
            set { _CompanySName = value; }
        }
    
    
       public string CompanyFName
        {
            get { return _CompanyFName; }
            set { _CompanyFName = value; }
        }
    
    
       /// <summary>
       /// CategorySName, like the other text counterparts of the ids, is only ever set by callers
       /// and is never computed from CategoryId.
       /// </summary>
       public string CategorySName
        {
            get { return _CategorySName; }
            set { _CategorySName = value; }
        }
    
    
 
    
    }
}
