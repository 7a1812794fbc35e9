/*
 * Holds one company's record as independent get/set properties, each reading and writing only its
 * own private field with no checks or side effects. A new instance reads null for strings and 0
 * for numbers until a caller assigns them.
 */
namespace ralroNor.ClassObj
{
    public class Company
    {
        private string _CompanyAddress;

        public string CompanyAddress
        {
            get { return _CompanyAddress; }
            set { _CompanyAddress = value; }
        }
        private string _CompanyeMail;

        public string CompanyeMail
        {
            get { return _CompanyeMail; }
            set { _CompanyeMail = value; }
        }
        private string _CompanyFName;

        public string CompanyFName
        {
            get { return _CompanyFName; }
            set { _CompanyFName = value; }
        }
        /// <summary>
        /// Plain int that reads 0 on a new instance, so this class alone cannot tell an unassigned
        /// id from an id of 0.
        /// </summary>
        private int _CompanyId;

        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
        private string _CompanyIsVisible;

        public string CompanyIsVisible
        {
            get { return _CompanyIsVisible; }
            set { _CompanyIsVisible = value; }
        }
        private string _CompanySName;

        public string CompanySName
        {
            get { return _CompanySName; }
            set { _CompanySName = value; }
        }
        private string _CompanyWebsite;

        public string CompanyWebsite
        {
            get { return _CompanyWebsite; }
            set { _CompanyWebsite = value; }
        }
        private string _EmpCodePrefix;

        public string EmpCodePrefix
        {
            get { return _EmpCodePrefix; }
            set { _EmpCodePrefix = value; }
        }
        /// <summary>
        /// Stored as int rather than bool, so any integer is accepted; nothing here limits it to 0
        /// or 1.
        /// </summary>
        private int _IsAutoGenerateEmpCode;

        public int IsAutoGenerateEmpCode
        {
            get { return _IsAutoGenerateEmpCode; }
            set { _IsAutoGenerateEmpCode = value; }
        }
        private int _IsMetro;

        public int IsMetro
        {
            get { return _IsMetro; }
            set { _IsMetro = value; }
        }
        /// <summary>
        /// Length is kept as text, not a number, so "5" and "05" are stored as distinct values and
        /// no numeric parse or range check happens in this class.
        /// </summary>
        private string _Length;

        public string Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
        private string _Prefix;

        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }
    }
}
