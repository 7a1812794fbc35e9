/*
 * Holds a card number, ten independent boolean flags, a password string and a counter as plain
 * properties with no checks or conversions. Every flag reads false and the counter 0 until a
 * caller assigns them, since there is no constructor or initializer.
 */
namespace ralroNor.ClassObj
{
    public class EmployeeBioDetails
    {
        private string _CardNumber;

        /// <summary>
        /// A string rather than a number, so leading zeros and non-digit characters are kept
        /// exactly as assigned.
        /// </summary>
        public string CardNumber
        {
            get { return _CardNumber; }
            set { _CardNumber = value; }
        }
        private bool _IsFP1;

        /// <summary>
        /// The ten flags are separate properties, not an array, so code that loops over them must
        /// name each of IsFP1 through IsFP10. Nothing here keeps the flags consistent with one
        /// another or with CardNumber.
        /// </summary>
        public bool IsFP1
        {
            get { return _IsFP1; }
            set { _IsFP1 = value; }
        }
        private bool _IsFP2;

        public bool IsFP2
        {
            get { return _IsFP2; }
            set { _IsFP2 = value; }
        }
        private bool _IsFP3;

        public bool IsFP3
        {
            get { return _IsFP3; }
            set { _IsFP3 = value; }
        }
        private bool _IsFP4;

        public bool IsFP4
        {
            get { return _IsFP4; }
            set { _IsFP4 = value; }
        }
        private bool _IsFP5;

        public bool IsFP5
        {
            get { return _IsFP5; }
            set { _IsFP5 = value; }
        }
        private bool _IsFP6;

        public bool IsFP6
        {
            get { return _IsFP6; }
            set { _IsFP6 = value; }
        }
        private bool _IsFP7;

        public bool IsFP7
        {
            get { return _IsFP7; }
            set { _IsFP7 = value; }
        }
        private bool _IsFP8;

        public bool IsFP8
        {
            get { return _IsFP8; }
            set { _IsFP8 = value; }
        }
        private bool _IsFP9;

        public bool IsFP9
        {
            get { return _IsFP9; }
            set { _IsFP9 = value; }
        }
        private bool _IsFP10;

        public bool IsFP10
        {
            get { return _IsFP10; }
            set { _IsFP10 = value; }
        }
        private string _Password;

        /// <summary>
        /// The value is stored and returned as assigned, with no transformation inside this class.
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        private int _RFIDIssuedNoOfTimes;

        /// <summary>
        /// Plain int with no increment method or bounds, so a caller that counts up must read the
        /// value, add to it and set it back itself.
        /// </summary>
        public int RFIDIssuedNoOfTimes
        {
            get { return _RFIDIssuedNoOfTimes; }
            set { _RFIDIssuedNoOfTimes = value; }
        }
    }
}
