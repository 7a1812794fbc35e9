/*
 * Checks the sign-in page end to end through a WebSession against the shared database fixture. It
 * signs in by loading the form and posting it back, checks the message the page writes, then
 * requests a page that reads the signed-in user from the session.
 */
using System.Collections.Generic;
using Xunit;

namespace eTimeMate.Tests.Web
{
    /// <summary>The sign-in stand-in (web/SignIn.aspx) against the administrator of db/schema.sql.</summary>
    public class SignInTests : IClassFixture<CleanDatabase>
    {
        private static WebSession SignIn(string loginName, string password)
        {
            // Loading the page first gives PostBack the hidden fields it needs to post along with
            // the typed login name, password and button.
            var web = new WebSession();
            web.Get("SignIn.aspx");
            web.PostBack("SignIn.aspx", new Dictionary<string, string>
            {
                { "txt_LoginName", loginName }, { "txt_Password", password }, { "btn_SignIn", "Sign in" }
            });
            return web;
        }

        [Fact]
        public void SignedInUserOpensAPageThatReadsTheUser()
        {
            // The name is typed as "Admin" but the message shows the stored "admin", so the login
            // name is matched without regard to case.
            WebSession web = SignIn("Admin", "admin123");
            Assert.Contains("Signed in as admin.", web.Html);

            // The page reads Session["objSystemUser"].IsAdmin on load and lists the devices.
            web.Get("UploadEmployeesFromExcel.aspx");
            Assert.Equal(200, web.Status);
            Assert.Contains("<select name=\"drp_Device\" id=\"drp_Device\">", web.Html);
            Assert.Contains("type=\"file\" name=\"fleup_Path\"", web.Html);
            Assert.Contains("name=\"btn_Import\"", web.Html);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            WebSession web = SignIn("admin", "Admin123");
            Assert.Contains("Invalid login name or password.", web.Html);

            // With no user put in the session, the page that reads it on load answers 500.
            web.Get("UploadEmployeesFromExcel.aspx");
            Assert.Equal(500, web.Status);
        }
    }
}
