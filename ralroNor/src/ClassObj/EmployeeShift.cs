/*
 * Holds employee, shift and date values as plain properties with no validation. One instance can
 * carry a single EmployeeId, a list in EmployeeIds, or both, and the class does not keep the two
 * in step.
 */
using System.Collections;

namespace ralroNor.ClassObj
{
    public class EmployeeShift
    {
        private string _EmployeeCode;

        public string EmployeeCode
        {
            get { return _EmployeeCode; }
            set { _EmployeeCode = value; }
        }
        private int _EmployeeId;

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        private ArrayList _EmployeeIds;

        /// <summary>
        /// A non-generic list, so its elements come back as object and must be cast. The getter
        /// returns the stored list itself, so additions made through it are seen by every holder of
        /// this instance. It reads null until assigned.
        /// </summary>
        public ArrayList EmployeeIds
        {
            get { return _EmployeeIds; }
            set { _EmployeeIds = value; }
        }
        private string _EmployeeName;

        public string EmployeeName
        {
            get { return _EmployeeName; }
            set { _EmployeeName = value; }
        }
        private long _EmployeeShiftId;

        /// <summary>
        /// A long, unlike the int ids beside it, so assigning it into an int needs an explicit
        /// cast.
        /// </summary>
        public long EmployeeShiftId
        {
            get { return _EmployeeShiftId; }
            set { _EmployeeShiftId = value; }
        }
        private string _LastModifiedBy;

        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }
        private string _Shiftdate;

        /// <summary>
        /// Both this and ToDate are strings, so nothing here parses them or checks that ToDate
        /// falls on or after Shiftdate. Format and order are left to the caller.
        /// </summary>
        public string Shiftdate
        {
            get { return _Shiftdate; }
            set { _Shiftdate = value; }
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
        private string _ToDate;

        public string ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }
    }
}
