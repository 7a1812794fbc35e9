/*
 * Holds one device's connection and status record as independent get/set properties over private
 * fields, with no logic, validation or links between them. Numeric-looking settings such as
 * BaudRate, TimeOut and the Trans* values are stored as strings, while ids and flags are int or
 * short. A new instance reads null for strings and 0 for numbers.
 */
namespace ralroNor.ClassObj
{
    public class Device
    {
        /// <summary>
        /// AdminId and CompanyId are plain ints defaulting to 0, so an unassigned id and an id of 0
        /// look the same.
        /// </summary>
        private int _AdminId;

        public int AdminId
        {
            get { return _AdminId; }
            set { _AdminId = value; }
        }
        /// <summary>
        /// Text, not a number: "9600" and " 9600" are stored as different values, and no parse or
        /// range check occurs here.
        /// </summary>
        private string _BaudRate;

        public string BaudRate
        {
            get { return _BaudRate; }
            set { _BaudRate = value; }
        }
        /// <summary>
        /// Stored as given, with no encoding or masking by this class; the getter returns the same
        /// string reference the setter received.
        /// </summary>
        private string _CommKey;

        public string CommKey
        {
            get { return _CommKey; }
            set { _CommKey = value; }
        }
        private int _CompanyId;

        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }
        private string _ComPort;

        public string ComPort
        {
            get { return _ComPort; }
            set { _ComPort = value; }
        }
        private string _ConnectionType;

        public string ConnectionType
        {
            get { return _ConnectionType; }
            set { _ConnectionType = value; }
        }
        private string _DeviceDirection;

        public string DeviceDirection
        {
            get { return _DeviceDirection; }
            set { _DeviceDirection = value; }
        }
        private string _DeviceFName;

        public string DeviceFName
        {
            get { return _DeviceFName; }
            set { _DeviceFName = value; }
        }
        /// <summary>
        /// Short, unlike the int MasterDeviceId: it holds -32768 to 32767, so assigning an int
        /// needs a cast, and an unchecked cast of 40000 stores -25536.
        /// </summary>
        private short _DeviceId;

        public short DeviceId
        {
            get { return _DeviceId; }
            set { _DeviceId = value; }
        }
        private string _DeviceInfo;

        public string DeviceInfo
        {
            get { return _DeviceInfo; }
            set { _DeviceInfo = value; }
        }
        private string _DeviceLocation;

        public string DeviceLocation
        {
            get { return _DeviceLocation; }
            set { _DeviceLocation = value; }
        }
        private string _DeviceSName;

        public string DeviceSName
        {
            get { return _DeviceSName; }
            set { _DeviceSName = value; }
        }
        private string _DeviceType;

        public string DeviceType
        {
            get { return _DeviceType; }
            set { _DeviceType = value; }
        }
        private string _DeviceVendor;

        public string DeviceVendor
        {
            get { return _DeviceVendor; }
            set { _DeviceVendor = value; }
        }
        private string _DownLoadType;

        public string DownLoadType
        {
            get { return _DownLoadType; }
            set { _DownLoadType = value; }
        }
        /// <summary>
        /// The property name is lower-case, so code that binds by exact, case-sensitive name must
        /// use email, not Email.
        /// </summary>
        private string _email;

        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        /// <summary>
        /// Any string is accepted; no address format is checked here.
        /// </summary>
        private string _IpAddress;

        public string IpAddress
        {
            get { return _IpAddress; }
            set { _IpAddress = value; }
        }
        /// <summary>
        /// IsFaceDevice and IsRealTime are int flags with no 0/1 restriction; any integer assigned
        /// is stored unchanged.
        /// </summary>
        private int _IsFaceDevice;

        public int IsFaceDevice
        {
            get { return _IsFaceDevice; }
            set { _IsFaceDevice = value; }
        }
        private int _IsRealTime;

        public int IsRealTime
        {
            get { return _IsRealTime; }
            set { _IsRealTime = value; }
        }
        /// <summary>
        /// A date held as text, independent of the same-named property on
        /// CustomizeFormatSettingsReport; updating one instance never changes the other.
        /// </summary>
        private string _LastLogDownloadDate;

        public string LastLogDownloadDate
        {
            get { return _LastLogDownloadDate; }
            set { _LastLogDownloadDate = value; }
        }
        private string _MachineId;

        public string MachineId
        {
            get { return _MachineId; }
            set { _MachineId = value; }
        }
        private int _MasterDeviceId;

        public int MasterDeviceId
        {
            get { return _MasterDeviceId; }
            set { _MasterDeviceId = value; }
        }
        /// <summary>
        /// operationStamp and OpStamp are two separate fields; setting one leaves the other
        /// untouched, so both must be written if both are read.
        /// </summary>
        private string _operationStamp;

        public string operationStamp
        {
            get { return _operationStamp; }
            set { _operationStamp = value; }
        }
        private string _OpStamp;

        public string OpStamp
        {
            get { return _OpStamp; }
            set { _OpStamp = value; }
        }
        private string _SerialNumber;

        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }
        private string _TimeOut;

        public string TimeOut
        {
            get { return _TimeOut; }
            set { _TimeOut = value; }
        }
        private string _Timezone;

        public string Timezone
        {
            get { return _Timezone; }
            set { _Timezone = value; }
        }
        /// <summary>
        /// TransactionStamp, TransFlag, TransInterval and TransTimes are all strings with no format
        /// check, so any interval or time text is kept exactly as given.
        /// </summary>
        private string _TransactionStamp;

        public string TransactionStamp
        {
            get { return _TransactionStamp; }
            set { _TransactionStamp = value; }
        }
        private string _TransFlag;

        public string TransFlag
        {
            get { return _TransFlag; }
            set { _TransFlag = value; }
        }
        private string _TransInterval;

        public string TransInterval
        {
            get { return _TransInterval; }
            set { _TransInterval = value; }
        }
        private string _TransTimes;

        public string TransTimes
        {
            get { return _TransTimes; }
            set { _TransTimes = value; }
        }
    }
}
