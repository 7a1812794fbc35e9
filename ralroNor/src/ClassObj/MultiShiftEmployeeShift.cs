/*
 * Carries one employee's shift assignment: the employee's code, id and name, a long record id,
 * nine shift ids, a shift date and a to date, plus who last changed it. An ArrayList of employee
 * ids sits beside the single EmployeeId, so one object holds both a single id and a list of ids,
 * and nothing here keeps the two in step. Every property is a plain get and set over its field
 * with no checks, and nothing ties the fields together, so callers keep them consistent.
 */
using System.Collections;

namespace ralroNor.ClassObj
{
    public class MultiShiftEmployeeShift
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
        /// <summary>
        /// Null until assigned. The ArrayList is untyped, so its elements come back as object and
        /// must be cast when read, and nothing checks what is put in.
        /// </summary>
        private ArrayList _EmployeeIds;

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
        private string _LastModifiedBy;

        public string LastModifiedBy
        {
            get { return _LastModifiedBy; }
            set { _LastModifiedBy = value; }
        }
        /// <summary>
        /// The record id is a long while every other id here is an int, so it cannot be stored in
        /// them without a cast.
        /// </summary>
        private long _MultiShiftEmployeeShiftId;

        public long MultiShiftEmployeeShiftId
        {
            get { return _MultiShiftEmployeeShiftId; }
            set { _MultiShiftEmployeeShiftId = value; }
        }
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
        /// Both dates are strings that are neither parsed nor compared here, so nothing makes
        /// ToDate fall on or after Shiftdate.
        /// </summary>
        private string _Shiftdate;

        public string Shiftdate
        {
            get { return _Shiftdate; }
            set { _Shiftdate = value; }
        }
        private string _ToDate;

        public string ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }
    }
}
