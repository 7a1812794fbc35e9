/*
 * Records audit messages for the signed-in web user and resolves client or machine addresses.
 * InserLog reads the SystemUser from the session and the caller's address from GetIP1, then
 * inserts one AppChangeLog row. GetIP instead finds the local outbound address, and ExcuteNonQuery
 * passes a statement straight to the inherited executor.
 */
using System;
using System.Configuration;
using System.Data.OleDb;
using ralroNor.ClassObj;
using System.Net;
using System.Net.Sockets;
using System.Web;

namespace ralroNor.Data_Access_Layler
{
    public class LoggingManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Nothing is written unless this is a web application whose session holds objSystemUser;
        /// otherwise the call returns silently. The timestamp is local server time in yyyy-MM-dd
        /// HH:mm:ss form.
        /// </summary>
        public void InserLog(String strMessage)
        {
            if (IsWebApplication && HttpContext.Current != null && HttpContext.Current.Session != null
                && HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
                string UserIp = GetIP1();
                string strSQL = "Insert into AppChangeLog(ChangeDate,Message,ModifiedBy,IPAddress) values('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','"+ EscapeSql(strMessage) + "','" + EscapeSql(objSystemUser.LoginName) + "','" + EscapeSql(UserIp) + "')";
                eTime_ExecuteNonQuery(strSQL);
            }
        }

        /// <summary>
        /// Connecting a UDP socket sends no packet. It only makes the OS pick the local interface
        /// that would route to the GetIPProbeAddress setting, and that interface's address is read
        /// back. The result is that address and the machine name, joined by a colon.
        /// </summary>
        public string GetIP()
        {

            string sIPAddress;
            string hostName = "";
           
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
                {

             socket.Connect(ConfigurationManager.AppSettings["GetIPProbeAddress"], 65530);
                    IPEndPoint endPoint = socket.LocalEndPoint as IPEndPoint;
                    sIPAddress = endPoint.Address.ToString();
                    hostName = Dns.GetHostName();
                }
          

            return (sIPAddress + ":" + hostName);
        }
        /// <summary>
        /// Requires HttpContext.Current. When present, the X-Forwarded-For header is returned as
        /// is, so it can hold several comma-separated addresses. Otherwise the connection's own
        /// address is returned, or an empty string.
        /// </summary>
        public string GetIP1()
        {
            HttpContext context = HttpContext.Current;
            string ipAddress = string.Empty;
            // try to retrieve the user ip in case hes behind proxy or is using some other ws
            // for connecting to the internet 
            if (context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] !=
                null)
                return ipAddress =
                    context.Request.ServerVariables
                    ["HTTP_X_FORWARDED_FOR"].ToString();
            else if (!String.IsNullOrWhiteSpace(context.Request.UserHostAddress))
                return ipAddress = context.Request.UserHostAddress;
            return "";
        }

        /// <summary>
        /// Runs the given statement unchanged and returns a fixed message regardless of its effect.
        /// </summary>
        public string ExcuteNonQuery(string strSQL)
        {
            eTime_ExecuteNonQuery(strSQL);
            return "Database Restored";
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }

}
