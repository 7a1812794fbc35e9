/*
 * Holds one candidate's record as a plain data object. Each property reads and writes its own
 * private backing field, with no validation, conversion or change notification, so whatever a
 * caller assigns is returned unchanged.
 */
namespace ralroNor.ClassObj
{
    public class Candidate
    {
         
        /// <summary>
        /// Starts at 0 on a new instance until a caller assigns an id; nothing here checks that it
        /// is unique.
        /// </summary>
        private int _CandidateId;


        public int CandidateId
        {
            get { return _CandidateId; }
            set { _CandidateId = value; }
        }

        /// <summary>
        /// Also defaults to 0; the class does not check that this id refers to any vacancy.
        /// </summary>
        private int _VacancyId;

        public int VacancyId
        {
            get { return _VacancyId; }
            set { _VacancyId = value; }
        }
        private string _CandidateStatus;

        /// <summary>
        /// Free text, so any status string, including null or empty, is accepted.
        /// </summary>
        public string CandidateStatus
        {
            get { return _CandidateStatus; }
            set { _CandidateStatus = value; }
        }
        private string _CandidateName;

        public string CandidateName
        {
            get { return _CandidateName; }
            set { _CandidateName = value; }
        }
        private string _Address;

        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        private string _City;

        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        private string _ZipCode;

        /// <summary>
        /// ZipCode, MobileNumber and eMail are plain strings too, so no format is enforced and
        /// leading zeros or separators stay as assigned.
        /// </summary>
        public string ZipCode
        {
            get { return _ZipCode; }
            set { _ZipCode = value; }
        }
        private string _State;

        public string State
        {
            get { return _State; }
            set { _State = value; }
        }

        private string _Country;

        public string Country
        {
            get { return _Country; }
            set { _Country = value; }
        }
        private string _MobileNumber;

        public string MobileNumber
        {
            get { return _MobileNumber; }
            set { _MobileNumber = value; }
        }
        private string _eMail;

        public string eMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }
        private string _Keywords;

        public string Keywords
        {
            get { return _Keywords; }
            set { _Keywords = value; }
        }
        private string _Comment;

        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }
        /// <summary>
        /// Stored as a string rather than a date, so no parsing or format check happens here; code
        /// that needs a date value must convert it itself.
        /// </summary>
        private string _DateOfApplication;

        public string DateOfApplication
        {
            get { return _DateOfApplication; }
            set { _DateOfApplication = value; }
        }
        private string _MaritialStatus;

        /// <summary>
        /// The name stands as spelled; renaming it changes the public member that callers use.
        /// </summary>
        public string MaritialStatus
        {
            get { return _MaritialStatus; }
            set { _MaritialStatus = value; }
        }



    }
}
