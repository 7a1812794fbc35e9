/*
 * Holds SMTP sending settings and the sender identity as properties that store values unchanged.
 * Port is a string and EnableSSL is an int, so a caller that needs a number or a bool converts
 * them, for example parsing "587" to 587. A non-numeric Port is not rejected here.
 */
namespace ralroNor.ClassObj
{
    public class Maildetail
    {
        private int _MaildetailsId;

        public int MaildetailsId
        {
            get { return _MaildetailsId; }
            set { _MaildetailsId = value; }
        }
        /// <summary>
        /// email and DisplayName are separate strings, and nothing here combines them into one
        /// address.
        /// </summary>
        private string _email;

        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        private string _SMTPHost;

        public string SMTPHost
        {
            get { return _SMTPHost; }
            set { _SMTPHost = value; }
        }
        private string _Port;

        public string Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        private int _EnableSSL;

        public int EnableSSL
        {
            get { return _EnableSSL; }
            set { _EnableSSL = value; }
        }
        private string _SMTPUserName;

        public string SMTPUserName
        {
            get { return _SMTPUserName; }
            set { _SMTPUserName = value; }
        }
        /// <summary>
        /// SMTPPassword is held exactly as assigned, with no transformation in this class.
        /// </summary>
        private string _SMTPPassword;

        public string SMTPPassword
        {
            get { return _SMTPPassword; }
            set { _SMTPPassword = value; }
        }


        private string _DisplayName;

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
    }
}
