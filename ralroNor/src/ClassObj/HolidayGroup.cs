/*
 * Holds a holiday group's code, name and description as three plain string properties. Nothing
 * checks them, and each reads null until set.
 */
namespace ralroNor.ClassObj
{
    public class HolidayGroup
    {
        private string _Description;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _HolidayGroupCode;

        public string HolidayGroupCode
        {
            get { return _HolidayGroupCode; }
            set { _HolidayGroupCode = value; }
        }
        private string _HolidayGroupName;

        public string HolidayGroupName
        {
            get { return _HolidayGroupName; }
            set { _HolidayGroupName = value; }
        }
    }
}
