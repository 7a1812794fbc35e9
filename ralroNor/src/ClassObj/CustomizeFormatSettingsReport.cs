/*
 * Stores a report format's settings as plain get/set properties over private fields, with no logic
 * between them. Nine numbered data-field slots each use four parallel string properties (the
 * value, Format, Header and PrefixText), matched only by the digit in their names. The rest covers
 * texts, separator, file naming and numeric flags. Nothing links one property to another, so a
 * caller must fill every related property itself; unset strings read as null and numbers as 0.
 */
namespace ralroNor.ClassObj
{
    public class CustomizeFormatSettingsReport
    {
        /// <summary>
        /// BreakInText, BreakOutText, InText and OutText are four independent strings; each setter
        /// writes only its own field, so assigning one never changes another, and each stays null
        /// until set.
        /// </summary>
        private string _BreakInText;

        public string BreakInText
        {
            get { return _BreakInText; }
            set { _BreakInText = value; }
        }
        private string _BreakOutText;

        public string BreakOutText
        {
            get { return _BreakOutText; }
            set { _BreakOutText = value; }
        }
        /// <summary>
        /// An int, not a bool: any integer is stored as given, and a fresh instance reads 0.
        /// </summary>
        private int _CreateFileLastDownload;

        public int CreateFileLastDownload
        {
            get { return _CreateFileLastDownload; }
            set { _CreateFileLastDownload = value; }
        }
        /// <summary>
        /// Slot 1 of nine; DataField1 through DataField9 follow one pattern, and the slot number
        /// lives only in the property name, so code that fills slots by index must map each number
        /// to its property.
        /// </summary>
        private string _DataField1;

        public string DataField1
        {
            get { return _DataField1; }
            set { _DataField1 = value; }
        }
        private string _DataField2;

        public string DataField2
        {
            get { return _DataField2; }
            set { _DataField2 = value; }
        }
        private string _DataField3;

        public string DataField3
        {
            get { return _DataField3; }
            set { _DataField3 = value; }
        }
        private string _DataField4;

        public string DataField4
        {
            get { return _DataField4; }
            set { _DataField4 = value; }
        }
        private string _DataField5;

        public string DataField5
        {
            get { return _DataField5; }
            set { _DataField5 = value; }
        }
        private string _DataField6;

        public string DataField6
        {
            get { return _DataField6; }
            set { _DataField6 = value; }
        }
        private string _DataField7;

        public string DataField7
        {
            get { return _DataField7; }
            set { _DataField7 = value; }
        }
        private string _DataField8;

        public string DataField8
        {
            get { return _DataField8; }
            set { _DataField8 = value; }
        }
        private string _DataField9;

        public string DataField9
        {
            get { return _DataField9; }
            set { _DataField9 = value; }
        }
        /// <summary>
        /// The format for each slot is held apart from its DataFieldN value; setting DataField1
        /// leaves DataField1Format null, so the two must be assigned together wherever both are
        /// needed.
        /// </summary>
        private string _DataField1Format;

        public string DataField1Format
        {
            get { return _DataField1Format; }
            set { _DataField1Format = value; }
        }
        private string _DataField2Format;

        public string DataField2Format
        {
            get { return _DataField2Format; }
            set { _DataField2Format = value; }
        }
        private string _DataField3Format;

        public string DataField3Format
        {
            get { return _DataField3Format; }
            set { _DataField3Format = value; }
        }
        private string _DataField4Format;

        public string DataField4Format
        {
            get { return _DataField4Format; }
            set { _DataField4Format = value; }
        }
        private string _DataField5Format;

        public string DataField5Format
        {
            get { return _DataField5Format; }
            set { _DataField5Format = value; }
        }
        private string _DataField6Format;

        public string DataField6Format
        {
            get { return _DataField6Format; }
            set { _DataField6Format = value; }
        }
        private string _DataField7Format;

        public string DataField7Format
        {
            get { return _DataField7Format; }
            set { _DataField7Format = value; }
        }
        private string _DataField8Format;

        public string DataField8Format
        {
            get { return _DataField8Format; }
            set { _DataField8Format = value; }
        }
        private string _DataField9Format;

        public string DataField9Format
        {
            get { return _DataField9Format; }
            set { _DataField9Format = value; }
        }
        /// <summary>
        /// Header strings run parallel to the slots: DataField4Header pairs with DataField4 only by
        /// name, and an unassigned header reads as null rather than as an empty string.
        /// </summary>
        private string _DataField1Header;

        public string DataField1Header
        {
            get { return _DataField1Header; }
            set { _DataField1Header = value; }
        }
        private string _DataField2Header;

        public string DataField2Header
        {
            get { return _DataField2Header; }
            set { _DataField2Header = value; }
        }
        private string _DataField3Header;

        public string DataField3Header
        {
            get { return _DataField3Header; }
            set { _DataField3Header = value; }
        }
        private string _DataField4Header;

        public string DataField4Header
        {
            get { return _DataField4Header; }
            set { _DataField4Header = value; }
        }
        private string _DataField5Header;

        public string DataField5Header
        {
            get { return _DataField5Header; }
            set { _DataField5Header = value; }
        }
        private string _DataField6Header;

        public string DataField6Header
        {
            get { return _DataField6Header; }
            set { _DataField6Header = value; }
        }
        private string _DataField7Header;

        public string DataField7Header
        {
            get { return _DataField7Header; }
            set { _DataField7Header = value; }
        }
        private string _DataField8Header;

        public string DataField8Header
        {
            get { return _DataField8Header; }
            set { _DataField8Header = value; }
        }
        private string _DataField9Header;

        public string DataField9Header
        {
            get { return _DataField9Header; }
            set { _DataField9Header = value; }
        }
        /// <summary>
        /// The per-slot prefix texts are separate from the single PrefixText below; assigning
        /// PrefixText fills no DataFieldNPrefixText, and assigning any of these leaves PrefixText
        /// unchanged.
        /// </summary>
        private string _DataField1PrefixText;

        public string DataField1PrefixText
        {
            get { return _DataField1PrefixText; }
            set { _DataField1PrefixText = value; }
        }
        private string _DataField2PrefixText;

        public string DataField2PrefixText
        {
            get { return _DataField2PrefixText; }
            set { _DataField2PrefixText = value; }
        }
        private string _DataField3PrefixText;

        public string DataField3PrefixText
        {
            get { return _DataField3PrefixText; }
            set { _DataField3PrefixText = value; }
        }
        private string _DataField4PrefixText;

        public string DataField4PrefixText
        {
            get { return _DataField4PrefixText; }
            set { _DataField4PrefixText = value; }
        }
        private string _DataField5PrefixText;

        public string DataField5PrefixText
        {
            get { return _DataField5PrefixText; }
            set { _DataField5PrefixText = value; }
        }
        private string _DataField6PrefixText;

        public string DataField6PrefixText
        {
            get { return _DataField6PrefixText; }
            set { _DataField6PrefixText = value; }
        }
        private string _DataField7PrefixText;

        public string DataField7PrefixText
        {
            get { return _DataField7PrefixText; }
            set { _DataField7PrefixText = value; }
        }
        private string _DataField8PrefixText;

        public string DataField8PrefixText
        {
            get { return _DataField8PrefixText; }
            set { _DataField8PrefixText = value; }
        }
        private string _DataField9PrefixText;

        public string DataField9PrefixText
        {
            get { return _DataField9PrefixText; }
            set { _DataField9PrefixText = value; }
        }
        /// <summary>
        /// EmpCodeSuffixText and EmpDCodeSuffixText are two unrelated fields despite their similar
        /// names; each setter writes only its own backing field.
        /// </summary>
        private string _EmpCodeSuffixText;

        public string EmpCodeSuffixText
        {
            get { return _EmpCodeSuffixText; }
            set { _EmpCodeSuffixText = value; }
        }
        private string _EmpDCodeSuffixText;

        public string EmpDCodeSuffixText
        {
            get { return _EmpDCodeSuffixText; }
            set { _EmpDCodeSuffixText = value; }
        }
        /// <summary>
        /// Any string is accepted, including an empty or multi-character one; this class checks
        /// neither length nor content.
        /// </summary>
        private string _FieldSeparator;

        public string FieldSeparator
        {
            get { return _FieldSeparator; }
            set { _FieldSeparator = value; }
        }
        /// <summary>
        /// Stored exactly as assigned, so whether it carries a leading dot is up to the caller;
        /// nothing here adds or strips one.
        /// </summary>
        private string _FileExtension;

        public string FileExtension
        {
            get { return _FileExtension; }
            set { _FileExtension = value; }
        }
        /// <summary>
        /// Held as raw text that the class neither parses nor validates, so a malformed pattern is
        /// stored without error.
        /// </summary>
        private string _FileNameFormat;

        public string FileNameFormat
        {
            get { return _FileNameFormat; }
            set { _FileNameFormat = value; }
        }
        private string _InText;

        public string InText
        {
            get { return _InText; }
            set { _InText = value; }
        }
        /// <summary>
        /// This flag is an int while the three flags below are short; here the full int range is
        /// accepted, whereas a value above 32767 would not fit those short fields.
        /// </summary>
        private int _IsCoFirstLatPunch;

        public int IsCoFirstLatPunch
        {
            get { return _IsCoFirstLatPunch; }
            set { _IsCoFirstLatPunch = value; }
        }
        /// <summary>
        /// Short, so it holds -32768 to 32767; an unchecked cast of 40000 to short stores -25536,
        /// so an out-of-range int changes value silently when cast in.
        /// </summary>
        private short _IsEtimeTrackLiteFormat;

        public short IsEtimeTrackLiteFormat
        {
            get { return _IsEtimeTrackLiteFormat; }
            set { _IsEtimeTrackLiteFormat = value; }
        }
        /// <summary>
        /// Another short flag; nothing restricts it to 0 or 1, and it is stored independently of
        /// PrefixText.
        /// </summary>
        private short _IsPrefix;

        public short IsPrefix
        {
            get { return _IsPrefix; }
            set { _IsPrefix = value; }
        }
        /// <summary>
        /// A date kept as a string: no date type or format is enforced, so any text, including an
        /// empty one, is stored unchanged.
        /// </summary>
        private string _LastLogDownloadDate;

        public string LastLogDownloadDate
        {
            get { return _LastLogDownloadDate; }
            set { _LastLogDownloadDate = value; }
        }
        private string _OutText;

        public string OutText
        {
            get { return _OutText; }
            set { _OutText = value; }
        }
        /// <summary>
        /// The single PrefixText, distinct from the nine per-slot DataFieldNPrefixText values
        /// above.
        /// </summary>
        private string _PrefixText;

        public string PrefixText
        {
            get { return _PrefixText; }
            set { _PrefixText = value; }
        }
        /// <summary>
        /// Short flag that reads 0 on a new instance; any other short value is stored as given,
        /// with no check that it is 0 or 1.
        /// </summary>
        private short _ShowHeader;

        public short ShowHeader
        {
            get { return _ShowHeader; }
            set { _ShowHeader = value; }
        }
    }
}
