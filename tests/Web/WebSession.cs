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
        public string ContentType { get; private set; }
        /// <summary>The last response's body as it came, and the file name a download names.</summary>
        public byte[] Body { get; private set; }
        public string FileName { get; private set; }

        public string Get(string page)
        {
            return Send((HttpWebRequest)WebRequest.Create(BaseUrl + page), null);
        }

        /// <summary>Posts the last page's hidden fields plus the given fields (a button's name and text clicks it;
        /// a name given twice, such as two ticked rows, is posted twice). With a file it posts multipart/form-data, the file under fileField.</summary>
        public string PostBack(string page, IEnumerable<KeyValuePair<string, string>> fields, string fileField = null, string fileName = null, byte[] file = null)
        {
            var form = new List<KeyValuePair<string, string>>(fields);
            foreach (Match m in Regex.Matches(Html ?? "", "<input type=\"hidden\" name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
            {
                if (!form.Exists(f => f.Key == m.Groups[1].Value))
                {
                    form.Add(new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value)));
                }
            }
            var body = new StringBuilder();
            if (fileField == null)
            {
                foreach (var field in form)
                {
                    body.Append(body.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value));
                }
                return Post(page, "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(body.ToString()));
            }
            string boundary = "----etm" + Guid.NewGuid().ToString("N");
            foreach (var field in form)
            {
                body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
            }
            body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: text/csv\r\n\r\n");
            var bytes = new List<byte>(Encoding.UTF8.GetBytes(body.ToString()));
            bytes.AddRange(file);
            bytes.AddRange(Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n"));
            return Post(page, "multipart/form-data; boundary=" + boundary, bytes.ToArray());
        }

        /// <summary>Posts a raw body, as a device does.</summary>
        public string Post(string page, string contentType, byte[] body)
        {
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + page);
            request.Method = "POST";
            request.ContentType = contentType;
            return Send(request, body);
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
                ContentType = response.ContentType;
                Body = buffer.ToArray();
                Html = Encoding.UTF8.GetString(Body);
                FileName = Regex.Match(response.Headers["Content-Disposition"] ?? "", "filename=\"?([^\"]*)").Groups[1].Value;
            }
            return Html;
        }
    }
}
