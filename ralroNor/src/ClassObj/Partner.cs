/*
 * Holds one partner's contact details as a plain data object whose string properties each read and
 * write a private backing field, with no validation or formatting.
 */
namespace ralroNor.ClassObj
{
    public class Partner
    {
        private string _PartnerName;

        public string PartnerName
        {
            get { return _PartnerName; }
            set { _PartnerName = value; }
        }
        /// <summary>
        /// E-mail, address and website values are free text; nothing here checks their form, and
        /// null or empty is accepted.
        /// </summary>
        private string _PartnerEmailId;

        public string PartnerEmailId
        {
            get { return _PartnerEmailId; }
            set { _PartnerEmailId = value; }
        }
        private string _PartnerAddress;

        public string PartnerAddress
        {
            get { return _PartnerAddress; }
            set { _PartnerAddress = value; }
        }
        private string _PartnerWebSite;

        public string PartnerWebSite
        {
            get { return _PartnerWebSite; }
            set { _PartnerWebSite = value; }
        }
        private string _PartnerCompanyName;

        public string PartnerCompanyName
        {
            get { return _PartnerCompanyName; }
            set { _PartnerCompanyName = value; }
        }
        private string _MobileNumber;

        public string MobileNumber
        {
            get { return _MobileNumber; }
            set { _MobileNumber = value; }
        }
        /// <summary>
        /// PinCode, MobileNumber and LandlineNo are strings, so digits are not parsed, and leading
        /// zeros or separators stay as assigned.
        /// </summary>
        private string _PinCode;

        public string PinCode
        {
            get { return _PinCode; }
            set { _PinCode = value; }
        }
        private string _City;

        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        /// <summary>
        /// Kept apart from MobileNumber, so either number can be set while the other stays null.
        /// </summary>
        private string _LandlineNo;

        public string LandlineNo
        {
            get { return _LandlineNo; }
            set { _LandlineNo = value; }
        } 
    }
}
