/*
 * Handles partner and end-user contact records and a stored login for a remote login endpoint. The
 * PartnerDetails and LMSUserLogin updates have no WHERE clause, so they rewrite every row, and
 * each table acts as one settings record. EndUserDetails gains a row per save and is read back
 * with TOP 1. SaveLMSLogin posts the credentials to the endpoint and stores them only when that
 * post completes. First-login tracking stores the current time when the stored value is empty or
 * equals either of two fixed literals.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using ralroNor.ClassObj;
using System.Net;
using System.Collections.Specialized;

namespace ralroNor.Data_Access_Layler
{
    public class PartnerManagement : eTimeMate.DatabaseGlobal
    {
        private LoggingManagement objLoggingManagement = new LoggingManagement();

        /// <summary>
        /// Validation runs first, and its message is returned when non-blank. LandlineNo is written
        /// but never validated, and PartnerWebSite is passed to validation without being checked
        /// there.
        /// </summary>
        public string UpdatePartner(string PartnerName, string PartnerEmailId, string PartnerAddress,
            string PartnerWebSite, string PartnerCompanyName, string MobileNumber, string Pincode,
            string City, string LandlineNo)
        {
            string res = validatePartner(PartnerName, PartnerEmailId, PartnerAddress,
             PartnerWebSite, PartnerCompanyName, MobileNumber, Pincode, City);
            if (!string.IsNullOrWhiteSpace(res))
                return res;

            // With no WHERE clause, this sets the same values on every PartnerDetails row.
            string strSQL = "Update PartnerDetails " +
                "set PartnerName='" + EscapeSql(PartnerName) + "', " +
                "PartnerEmailId='" + EscapeSql(PartnerEmailId) + "',  " +
                "PartnerAddress=" +
                "'" + EscapeSql(PartnerAddress) + "', " +
                "PartnerWebSite='" + EscapeSql(PartnerWebSite) + "', " +
                "PartnerCompanyName='" + EscapeSql(PartnerCompanyName) + "', " +
                "MobileNumber='" + EscapeSql(MobileNumber) + "', " +
                "PinCode='" + EscapeSql(Pincode) + "', " +
                "City='" + EscapeSql(City) + "',"+
                "LandlineNo='" + EscapeSql(LandlineNo) + "'";
            eTime_ExecuteNonQuery(strSQL);
            return "Partner Added Successfully.";
        }

        /// <summary>
        /// Only the first row is read; with an empty table, the default Partner is returned.
        /// </summary>
        public Partner GetPartnerDetails()
        {
            Partner objPartnerDetails = new Partner();
            string strSQL = "Select * from PartnerDetails";
            OleDbDataReader dr =
                        eTime_ExecuteReader(strSQL);
            if (dr.Read())
            {
                objPartnerDetails.PartnerName = dr["PartnerName"].ToString();
                objPartnerDetails.PartnerEmailId = dr["PartnerEmailId"].ToString();
                objPartnerDetails.PartnerAddress = dr["PartnerAddress"].ToString();
                objPartnerDetails.PartnerWebSite = dr["PartnerWebSite"].ToString(); ;
                objPartnerDetails.LandlineNo = dr["LandlineNo"].ToString();
                objPartnerDetails.PartnerCompanyName = dr["PartnerCompanyName"].ToString();
                objPartnerDetails.MobileNumber = dr["MobileNumber"].ToString();
                objPartnerDetails.City = dr["City"].ToString();
                objPartnerDetails.PinCode = dr["PinCode"].ToString();
            }
            dr.Close();
            return objPartnerDetails;
        }

        /// <summary>
        /// Returns the stored UserName as text through the inherited scalar helper.
        /// </summary>
        public string GetLMSLoginEmail()
        {
            Partner objPartnerDetails = new Partner();
            string strSQL = "Select UserName from LMSUserLogin";
            
            return eTime_ExecuteScalarStr(strSQL);
        }

        public string GetEndUserEmail()
        {
            Partner objPartnerDetails = new Partner();
            string strSQL = "Select Top 1 EndUserEMailId from EndUserDetails";

            return eTime_ExecuteScalarStr(strSQL);
        }

        /// <summary>
        /// Checks run in order: blank username, then a username lacking "@" or ".", then blank
        /// password. The address test only looks for both characters anywhere in the text, so
        /// "a.b@c" passes.
        /// </summary>
        public string SaveLMSLogin(string username, string password)
        {
            if (string.IsNullOrWhiteSpace(username))
                return "please enter email";
            if (!username.Contains("@") || !username.Contains("."))
                return "please enter valid email Address";
            if (string.IsNullOrWhiteSpace(password))
                return "please enter password";

            var client = new WebClient();
            string url = "http://lms.example/lead/index.php/login/user";
            // LMSUserLogin.LMSLoginURL, when set, names another address to post to.
            string strSettingUrl = eTime_ExecuteScalarStr("select top 1 LMSLoginURL from LMSUserLogin");
            // A non-blank LMSLoginURL replaces the built-in address; a blank or missing one keeps
            // it.
            if (!string.IsNullOrWhiteSpace(strSettingUrl)) url = strSettingUrl;
            NameValueCollection nvc = new NameValueCollection();
            byte[] responseBytes=null;
            nvc.Add("username",username);
            nvc.Add("password",password);
            try
            {
                 // A failed post, such as a network error or an error status from the server,
                 // throws. Control then jumps to the catch and nothing is stored. The response
                 // body is not examined.
                 responseBytes = client.UploadValues(url,
                "POST", nvc);
            

            // Runs only after the post succeeds. With no WHERE clause, it overwrites the
            // credentials on every LMSUserLogin row.
            string res = "Update LMSUserLogin set username='" + EscapeSql(username) + "',LMSPassword='"+ EscapeSql(password) +"'";
            eTime_ExecuteNonQuery(res);

            return "DetailsSaved Successfully.";
        }
            catch(Exception ex)
            {
                // The exception text becomes the user-facing result.
                return ex.Message;
            }
        }

        /// <summary>
        /// Inserts a new row on every call; nothing is updated or deduplicated.
        /// </summary>
        public void SaveEndUserDetails(string EndUserName, string EndUserCompanyName, string EndUserEMailId, string EndUserCity, string EndUserMobileNumber )
        {
            string res = "Insert into EndUserDetails(EndUserName,EndUserCompanyName,EndUserEMailId,EndUserCity,EndUserMobileNumber) values('" +
                EscapeSql(EndUserName) + "','" +
                 EscapeSql(EndUserCompanyName) + "','" +
                  EscapeSql(EndUserEMailId) + "','" +
                   EscapeSql(EndUserCity) + "','" +
                    EscapeSql(EndUserMobileNumber) + "')";
            eTime_ExecuteNonQuery(res);

        }

        /// <summary>
        /// Same query as GetEndUserEmail.
        /// </summary>
        public string GetEndUserEMailId()
        {
            string res =
                "Select top 1 EndUserEMailId from EndUserDetails";
            return eTime_ExecuteScalarStr(res);
        }

        /// <summary>
        /// An empty FirstTimeLogin is treated like the first literal. The time is written only when
        /// the stored text equals one of the two literals exactly. A value that the scalar helper
        /// renders in another date format will not match and is left as it is. Once a real time is
        /// stored, later calls change nothing.
        /// </summary>
        public void SaveLMSFirsttimeLogin()
        {
            string q1 = "select top 1 FirstTimeLogin from LMSUserLogin";
            string strDt = eTime_ExecuteScalarStr(q1);
            if (string.IsNullOrWhiteSpace(strDt))
                strDt = "1900-01-01";
            if (strDt.Equals("1900-01-01") || strDt.Equals("2000-01-01"))
            {
                q1 = "Update LMSUserLogin set FirstTimeLogin='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                eTime_ExecuteNonQuery(q1);
            }
        }

        /// <summary>
        /// An empty value maps to the default literal before parsing, and parsing uses the current
        /// culture.
        /// </summary>
        public DateTime GetLMSFirstTimeLogin()
        {

            string q1 = "select top 1 FirstTimeLogin from LMSUserLogin";
            string strDt = eTime_ExecuteScalarStr(q1);
            if (string.IsNullOrWhiteSpace(strDt))
                strDt = "1900-01-01";
            return Convert.ToDateTime(strDt);

        }
        /// <summary>
        /// Returns the message for the first blank field, in the order listed, or the empty string
        /// when all are filled. PartnerWebSite is accepted but not checked.
        /// </summary>
        public string validatePartner(string PartnerName, string PartnerEmailId, string PartnerAddress,
            string PartnerWebSite, string PartnerCompanyName, string MobileNumber, string PinCode,
            string City)
        {
            if (string.IsNullOrWhiteSpace(PartnerName))
                return "please enter PartnerName";
            if (string.IsNullOrWhiteSpace(PartnerEmailId))
                return "please enter PartnerEmailId";
            if (string.IsNullOrWhiteSpace(PartnerAddress))
                return "please enter PartnerAddress";
            if (string.IsNullOrWhiteSpace(PartnerCompanyName))
                return "please enter PartnerCompanyName";
            if (string.IsNullOrWhiteSpace(MobileNumber))
                return "please enter PartnerContactNumber";
            if (string.IsNullOrWhiteSpace(PinCode))
                return "please enter Pincode";
            if (string.IsNullOrWhiteSpace(City))
                return "please enter City";
                return "";
        }

        /// <summary>
        /// Each ' becomes '' so the value fits inside quoted SQL text; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
