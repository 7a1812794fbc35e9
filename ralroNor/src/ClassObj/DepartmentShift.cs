/*
 * Holds one department's shift assignment as plain get/set properties over private fields, with
 * ids held as ints and dates as strings.
 */
namespace ralroNor.ClassObj
{
    public class DepartmentShift
    {
        private int _DepartmentId;

        public int DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }
        private string _LastModifiedDate;

        public string LastModifiedDate
        {
            get { return _LastModifiedDate; }
            set { _LastModifiedDate = value; }
        }
        /// <summary>
        /// ShiftDate and LastModifiedDate are plain strings, so no date format is checked and an
        /// unset value reads as null.
        /// </summary>
        private string _ShiftDate;

        public string ShiftDate
        {
            get { return _ShiftDate; }
            set { _ShiftDate = value; }
        }
        private int _ShiftId;

        public int ShiftId
        {
            get { return _ShiftId; }
            set { _ShiftId = value; }
        }
        private string _ShiftType;

        public string ShiftType
        {
            get { return _ShiftType; }
            set { _ShiftType = value; }
        }
    }
}
