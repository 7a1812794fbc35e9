/*
 * Holds a set of device download options as plain properties over private fields, with no
 * validation and no link between them, so each value reads back exactly as it was last assigned.
 */
namespace ralroNor.ClassObj
{
    public class DeviceSettings
    {
        private string _CheckedDeviceIds;

        /// <summary>
        /// Kept as one string with no separator or format imposed here, so any splitting into
        /// separate values is done by the code that reads it.
        /// </summary>
        public string CheckedDeviceIds
        {
            get { return _CheckedDeviceIds; }
            set { _CheckedDeviceIds = value; }
        }
        private int _DownloadInterval;

        public int DownloadInterval
        {
            get { return _DownloadInterval; }
            set { _DownloadInterval = value; }
        }
        private int _IsAutoClearLogs;

        /// <summary>
        /// The Is… options are ints rather than bools, so any int is stored unchanged. An instance
        /// whose option is never set reads 0.
        /// </summary>
        public int IsAutoClearLogs
        {
            get { return _IsAutoClearLogs; }
            set { _IsAutoClearLogs = value; }
        }
        private int _IsAutoDownLoading;

        public int IsAutoDownLoading
        {
            get { return _IsAutoDownLoading; }
            set { _IsAutoDownLoading = value; }
        }
        private int _IsDownLoadingFromBegining;

        public int IsDownLoadingFromBegining
        {
            get { return _IsDownLoadingFromBegining; }
            set { _IsDownLoadingFromBegining = value; }
        }
        private int _IsParallelDatabaseDownload;

        public int IsParallelDatabaseDownload
        {
            get { return _IsParallelDatabaseDownload; }
            set { _IsParallelDatabaseDownload = value; }
        }
    }
}
