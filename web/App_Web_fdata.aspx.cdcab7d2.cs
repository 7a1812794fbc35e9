/*
 * Logs a device request's serial number and full URL, reads the whole request body and re-encodes
 * it from code page 936 to UTF-8 text. A static lock makes requests to this page run one at a
 * time.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using log4net;
using System.Reflection;
using System.Text;
using System.Web.Caching;
using System.Web.SessionState;


public partial class fdata : System.Web.UI.Page
{
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// Static, so one lock object is shared by every instance of the page.
    /// </summary>
    private static object thisLock = new object();

    protected void Page_Load(object sender, EventArgs e)
    {
        lock (thisLock)
        {

            Response.ContentType = "text/plain";

            log.Info("{" + DateTime.Now + "}Entered cdata.aspx Device Serial Number-" + Request.Params["SN"]);
            log.Info("{" + DateTime.Now + "} complete requested url for Device Serial Number-" + Request.Url.ToString());
            int count = Request.TotalBytes;
            // Reads the entire body, sized by TotalBytes, into memory in one call.
            byte[] buf = Request.BinaryRead(count);
            Encoding lo, to;
            lo = Encoding.UTF8;
            to = Encoding.GetEncoding(936);
            // The source encoding comes first, so the bytes are decoded as code page 936 and
            // written back as UTF-8.
            byte[] buffer = Encoding.Convert(to, lo, buf);

            //to UTF-8
            string MyString = Encoding.UTF8.GetString(buffer);

        }
    }
}
