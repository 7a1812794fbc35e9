using System;
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using ralroNor.Data_Access_Layler;

namespace ralroNor
{
    /// <summary>
    /// Helpers shared by the data layer, the pages and the service: date arithmetic, code and
    /// number checks, the reversible password encryption, and mail.
    /// </summary>
    public static class CommonFunction
    {
        /// <summary>
        /// Counts the interval boundaries crossed from startDate to endDate: 23:59 to 00:01 the
        /// next day is 2 minutes. Day counts the days begun (23:59 to 00:01 is 1 day, 09:00 to
        /// 09:01 the next day is 2), so the service's daily jobs, which run when the days since
        /// their last slot are more than 1, run once a day. PreciseDay gives the exact span in
        /// days. Negative when endDate is earlier.
        /// </summary>
        public static double DateDiff(DateInterval interval, DateTime startDate, DateTime endDate)
        {
            switch (interval)
            {
                case DateInterval.Second:
                    return Math.Floor(endDate.Ticks / (double)TimeSpan.TicksPerSecond) - Math.Floor(startDate.Ticks / (double)TimeSpan.TicksPerSecond);
                case DateInterval.Minute:
                    return Math.Floor(endDate.Ticks / (double)TimeSpan.TicksPerMinute) - Math.Floor(startDate.Ticks / (double)TimeSpan.TicksPerMinute);
                case DateInterval.Hour:
                    return Math.Floor(endDate.Ticks / (double)TimeSpan.TicksPerHour) - Math.Floor(startDate.Ticks / (double)TimeSpan.TicksPerHour);
                case DateInterval.Day:
                    return Math.Ceiling((endDate - startDate).TotalDays);
                case DateInterval.PreciseDay:
                    return (endDate - startDate).TotalDays;
                case DateInterval.Month:
                    return (endDate.Year - startDate.Year) * 12 + endDate.Month - startDate.Month;
                default:
                    return endDate.Year - startDate.Year;
            }
        }

        public static double DateDiff(DateInterval interval, string startDate, string endDate)
        {
            return DateDiff(interval, Convert.ToDateTime(startDate), Convert.ToDateTime(endDate));
        }

        public static int DateDiff_int(DateInterval interval, string startDate, string endDate)
        {
            return Convert.ToInt32(DateDiff(interval, startDate, endDate));
        }

        /// <summary>
        /// The days of leave from fromDate to toDate, both counted, each worth leaveStatus (1 for
        /// a full day, 0.5 for a half day).
        /// </summary>
        public static double GetLeaveDays(string fromDate, string toDate, string leaveStatus)
        {
            return (DateDiff(DateInterval.Day, fromDate, toDate) + 1) * Convert.ToDouble(leaveStatus);
        }

        /// <summary>
        /// Splits a code into the text before its trailing digits and those digits: "EMP0042"
        /// gives "EMP" and "0042". A code without trailing digits gives numericPart "0".
        /// </summary>
        public static void BreakStringIntoStringandNumber(string code, ref string stringPart, ref string numericPart)
        {
            code = code ?? "";
            int start = code.Length;
            while (start > 0 && char.IsDigit(code[start - 1]))
            {
                start--;
            }
            stringPart = code.Substring(0, start);
            numericPart = start < code.Length ? code.Substring(start) : "0";
        }

        /// <summary>
        /// The custom status code stored for statusCode in CustomizeStatusCode, or statusCode
        /// itself when none is stored.
        /// </summary>
        public static string GetCustomizeStatusCode(string statusCode)
        {
            DataTable dtStatusCode = new CustomizeStatusCodeManagement().getCustomizeStatusCode();
            foreach (DataRow dr in dtStatusCode.Rows)
            {
                if (dr["MainStatusCode"].ToString() == statusCode && dr["CustomStatusCode"].ToString() != "")
                {
                    return dr["CustomStatusCode"].ToString();
                }
            }
            return statusCode;
        }

        public static bool IsValidDateTime(string value)
        {
            DateTime dt;
            return DateTime.TryParse(value, out dt);
        }

        public static bool IsValidNumeric(string value)
        {
            double number;
            return double.TryParse(value, out number);
        }

        /// <summary>
        /// True when format is a date format whose text reads back as the same day, such as
        /// "yyyyMMdd" or "dd-MM-yyyy HH mm"; false for plain text such as a fixed file name.
        /// </summary>
        public static bool IsValidDateTimeFormat(string format)
        {
            if (string.IsNullOrWhiteSpace(format))
            {
                return false;
            }
            try
            {
                DateTime sample = new DateTime(1999, 12, 31, 23, 58, 59);
                DateTime dt;
                return DateTime.TryParseExact(sample.ToString(format), format, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt) && dt.Date == sample.Date;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        static readonly byte[] PasswordSalt = Encoding.ASCII.GetBytes("ralroNor.CommonFunction");

        static SymmetricAlgorithm PasswordCipher()
        {
            Aes aes = Aes.Create();
            Rfc2898DeriveBytes key = new Rfc2898DeriveBytes("ralroNor stored passwords", PasswordSalt, 1000);
            aes.Key = key.GetBytes(32);
            aes.IV = key.GetBytes(16);
            return aes;
        }

        /// <summary>
        /// Encrypts text for storage (passwords, the trial date) as Base64; Decrypt reverses it.
        /// </summary>
        public static string Encrypt(string plainText)
        {
            using (SymmetricAlgorithm aes = PasswordCipher())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(plainText ?? "");
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// Reverses Encrypt. Empty text stays empty; text that Encrypt did not make throws.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return "";
            }
            using (SymmetricAlgorithm aes = PasswordCipher())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        static SmtpClient CreateSmtpClient(string host, int port, bool enableSSL, string userName, string password)
        {
            SmtpClient client = new SmtpClient(host, port);
            client.EnableSsl = enableSSL;
            if (!string.IsNullOrEmpty(userName))
            {
                client.Credentials = new NetworkCredential(userName, password);
            }
            return client;
        }

        /// <summary>
        /// Sends one mail from fromAddress to toAddress (several may be given, separated by
        /// commas) through the SMTP server. Failures throw.
        /// </summary>
        public static void SendMail(string fromAddress, string host, string port, bool enableSSL, string userName, string password, string toAddress, string subject, string body)
        {
            using (SmtpClient client = CreateSmtpClient(host, Convert.ToInt32(port), enableSSL, userName, password))
            using (MailMessage message = new MailMessage(fromAddress, toAddress, subject, body))
            {
                client.Send(message);
            }
        }

        /// <summary>
        /// Sends one mail like SendMail, and answers with a line that says whether it was sent
        /// or why not, instead of throwing. With sendInBackground the mail goes out on another
        /// thread and the answer only says that it was queued.
        /// </summary>
        public static string SendmailString_Async(string fromAddress, string host, int port, bool enableSSL, string userName, string password, string toAddress, string subject, string body, bool isBodyHtml, bool sendInBackground)
        {
            if (sendInBackground)
            {
                Task.Run(() => SendmailString_Async(fromAddress, host, port, enableSSL, userName, password, toAddress, subject, body, isBodyHtml, false));
                return "Mail queued to " + toAddress;
            }
            try
            {
                using (SmtpClient client = CreateSmtpClient(host, port, enableSSL, userName, password))
                using (MailMessage message = new MailMessage(fromAddress, toAddress, subject, body))
                {
                    message.IsBodyHtml = isBodyHtml;
                    client.Send(message);
                }
                return "Mail sent to " + toAddress;
            }
            catch (Exception ex)
            {
                return "Mail not sent to " + toAddress + ": " + ex.Message;
            }
        }
    }
}
