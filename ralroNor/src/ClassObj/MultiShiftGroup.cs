/*
 * Holds a shift group: an int id, two name strings and its shift ids packed into one string, each
 * a plain property.
 */
namespace ralroNor.ClassObj
{
    public class MultiShiftGroup
    {
        private string _MultiShiftGroupFName;

        public string MultiShiftGroupFName
        {
            get { return _MultiShiftGroupFName; }
            set { _MultiShiftGroupFName = value; }
        }
        private int _MultiShiftGroupId;

        public int MultiShiftGroupId
        {
            get { return _MultiShiftGroupId; }
            set { _MultiShiftGroupId = value; }
        }
        private string _MultiShiftGroupSName;

        public string MultiShiftGroupSName
        {
            get { return _MultiShiftGroupSName; }
            set { _MultiShiftGroupSName = value; }
        }
        /// <summary>
        /// The shift ids are one string, not a list; any splitting is left to callers, and the
        /// value is null until set.
        /// </summary>
        private string _ShiftIds;

        public string ShiftIds
        {
            get { return _ShiftIds; }
            set { _ShiftIds = value; }
        }
    }
}
