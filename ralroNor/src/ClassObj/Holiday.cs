/*
 * Holds one holiday entry as plain properties that store and return their fields unchanged.
 * HolidayDate is a string, so it is not parsed or checked here. CompanyId and HolidayGroupId are
 * ints that read 0 until set, and no link to any other record is enforced.
 */
namespace ralroNor.ClassObj
{
    public class Holiday
    {
        private int _HolidayId;

        public int HolidayId
        {
            get { return _HolidayId; }
            set { _HolidayId = value; }
        }
        private int _CompanyId;

        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
        private int _HolidayGroupId;

        public int HolidayGroupId
        {
            get { return _HolidayGroupId; }
            set { _HolidayGroupId = value; }
        }
        private string _HolidayName;

        public string HolidayName
        {
            get { return _HolidayName; }
            set { _HolidayName = value; }
        }
        private string _HolidayType;

        public string HolidayType
        {
            get { return _HolidayType; }
            set { _HolidayType = value; }
        }
        private string _HolidayDate;

        public string HolidayDate
        {
            get { return _HolidayDate; }
            set { _HolidayDate = value; }
        }
        private string _Description;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
