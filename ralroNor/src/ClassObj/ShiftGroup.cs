/*
 * Holds a shift group keyed by a text code instead of a number, with a name, a description and its
 * shift ids as one string.
 */
namespace ralroNor.ClassObj
{
    public class ShiftGroup
    {
        private string _Description;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private string _ShiftGroupCode;

        public string ShiftGroupCode
        {
            get { return _ShiftGroupCode; }
            set { _ShiftGroupCode = value; }
        }
        private string _ShiftGroupName;

        public string ShiftGroupName
        {
            get { return _ShiftGroupName; }
            set { _ShiftGroupName = value; }
        }
        /// <summary>
        /// Stored as one string; nothing here splits or checks it.
        /// </summary>
        private string _ShiftIds;

        public string ShiftIds
        {
            get { return _ShiftIds; }
            set { _ShiftIds = value; }
        }
    }
}
