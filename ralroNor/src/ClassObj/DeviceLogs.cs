/*
 * Holds one device log record as a plain data object, where each public property reads and writes
 * its own private field with no checks or conversion.
 */
using System;
using System.Data.Common;


using System.Web;
using System.Windows.Forms;


namespace ralroNor.ClassObj
{
    public class DeviceLogs
    {
        #region Class Variable
        private Int32 _DeviceLogId;
        private Int32 _DeviceId;       
        /// <summary>
        /// Kept as an Int32 rather than a bool, so any integer is accepted; nothing here gives
        /// meaning to particular values.
        /// </summary>
        private Int32 _IsApproved;
        /// <summary>
        /// Dates are stored as strings with no parsing, so their format and validity depend
        /// entirely on whoever assigns them.
        /// </summary>
        private string _DownloadDate;
        private string _UserId;
        private string _LogDate;
        /// <summary>
        /// Direction and AttDirection are independent fields; nothing here derives one from the
        /// other.
        /// </summary>
        private string _Direction;
        private string _AttDirection;
        private string _WorkCode;
        #endregion;

        #region Property

        /// <summary>
        /// Setters store values unchanged and raise no notification, so other code sees updates
        /// only by reading again.
        /// </summary>
        public Int32 DeviceLogId
        {
            get { return _DeviceLogId; }
            set { _DeviceLogId = value; }
        }
        public Int32 IsApproved
        {
            get { return _IsApproved; }
            set { _IsApproved = value; }
        }
        public Int32 DeviceId
        {
            get { return _DeviceId; }
            set { _DeviceId = value; }
        }
        public string DownloadDate
        {
            get { return _DownloadDate; }
            set { _DownloadDate = value; }
        }
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        public string LogDate
        {
            get { return _LogDate; }
            set { _LogDate = value; }
        }
        public string Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
        public string AttDirection
        {
            get { return _AttDirection; }
            set { _AttDirection = value; }
        }
        /// <summary>
        /// Until assigned, the string properties read as null and the Int32 ones as zero, so
        /// readers must handle unset values.
        /// </summary>
        public string WorkCode
        {
            get { return _WorkCode; }
            set { _WorkCode = value; }
        }

        #endregion
        

    }
}
