using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace eTimeMate.Tests.Web
{
    /// <summary>
    /// A browser on the running site (web/site start): keeps the session cookie and posts a page's
    /// form back with the hidden fields (__VIEWSTATE, __EVENTVALIDATION, ...) of the page it got last.
    /// The site is at ETM_WEB_URL, else http://127.0.0.1:ETM_WEB_PORT/ (8080 as web/site).
    /// </summary>
    public class WebSession
    {
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("ETM_WEB_URL")
            ?? "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("ETM_WEB_PORT") ?? "8080") + "/";

        private readonly CookieContainer cookies = new CookieContainer();

        public int Status { get; private set; }
        public string Html { get; private set; }
        /// <summary>The last response's body as it came, and the file name a download names.</summary>
        public byte[] Body { get; private set; }
        public string FileName { get; private set; }

        public string Get(string page)
        {
            return Send((HttpWebRequest)WebRequest.Create(BaseUrl + page), null);
        }

        /// <summary>Posts the last page's hidden fields plus the given fields (a button's name and text clicks it).</summary>
        public string PostBack(string page, IDictionary<string, string> fields)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html ?? "", "<input type=\"hidden\" name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
            {
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            }
            foreach (var field in fields)
            {
                form[field.Key] = field.Value;
            }
            var body = new StringBuilder();
            foreach (var field in form)
            {
                body.Append(body.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value));
            }
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + page);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            return Send(request, Encoding.UTF8.GetBytes(body.ToString()));
        }

        private string Send(HttpWebRequest request, byte[] body)
        {
            request.CookieContainer = cookies;
            request.Timeout = 120000;
            if (body != null)
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (var buffer = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(buffer);
                Status = (int)response.StatusCode;
                Body = buffer.ToArray();
                Html = Encoding.UTF8.GetString(Body);
                FileName = Regex.Match(response.Headers["Content-Disposition"] ?? "", "filename=\"?([^\"]*)").Groups[1].Value;
            }
            return Html;
        }
    }
}
