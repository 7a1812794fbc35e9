using System;
using System.Web;

namespace ASP
{
    /// <summary>
    /// The application class the pages name: their ApplicationInstance property casts the running
    /// application to it. Global.asax inherits Global below, which derives from this class, so the
    /// class ASP.NET compiles from Global.asax at run time is one of these.
    /// </summary>
    public class global_asax : HttpApplication
    {
    }
}

namespace eTimeMate.Web
{
    /// <summary>
    /// The code of Global.asax.
    /// </summary>
    public class Global : ASP.global_asax
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // The library reads the signed-in user from the session only in a web application.
            eTimeMate.DatabaseGlobal.IsWebApplication = true;
            // Pages log through log4net with the <log4net> section of Web.config.
            log4net.Config.XmlConfigurator.Configure();
        }
    }
}
