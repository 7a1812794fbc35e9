/*
 * Carries one department's row of shift assignments: a department id, nine separately numbered
 * shift ids and a shift date, each set and read through a plain property with no checks or side
 * effects.
 */
namespace ralroNor.ClassObj
{
    public class MultiShiftDepartmentShift
    {
        private int _DepartmentId;

        public int DepartmentId
        {
            get { return _DepartmentId; }
            set { _DepartmentId = value; }
        }
        /// <summary>
        /// The nine shift ids are separate int fields rather than a list, so code that fills or
        /// reads them must name each of MultiShiftId1 to MultiShiftId9; an id never set reads as 0.
        /// </summary>
        private int _MultiShiftId1;

        public int MultiShiftId1
        {
            get { return _MultiShiftId1; }
            set { _MultiShiftId1 = value; }
        }
        private int _MultiShiftId2;

        public int MultiShiftId2
        {
            get { return _MultiShiftId2; }
            set { _MultiShiftId2 = value; }
        }
        private int _MultiShiftId3;

        public int MultiShiftId3
        {
            get { return _MultiShiftId3; }
            set { _MultiShiftId3 = value; }
        }
        private int _MultiShiftId4;

        public int MultiShiftId4
        {
            get { return _MultiShiftId4; }
            set { _MultiShiftId4 = value; }
        }
        private int _MultiShiftId5;

        public int MultiShiftId5
        {
            get { return _MultiShiftId5; }
            set { _MultiShiftId5 = value; }
        }
        private int _MultiShiftId6;

        public int MultiShiftId6
        {
            get { return _MultiShiftId6; }
            set { _MultiShiftId6 = value; }
        }
        private int _MultiShiftId7;

        public int MultiShiftId7
        {
            get { return _MultiShiftId7; }
            set { _MultiShiftId7 = value; }
        }
        private int _MultiShiftId8;

        public int MultiShiftId8
        {
            get { return _MultiShiftId8; }
            set { _MultiShiftId8 = value; }
        }
        private int _MultiShiftId9;

        public int MultiShiftId9
        {
            get { return _MultiShiftId9; }
            set { _MultiShiftId9 = value; }
        }
        /// <summary>
        /// The date is held as text and never parsed here, so a value that is not a date is
        /// accepted, and it stays null until set.
        /// </summary>
        private string _Shiftdate;

        public string Shiftdate
        {
            get { return _Shiftdate; }
            set { _Shiftdate = value; }
        }
    }
}
