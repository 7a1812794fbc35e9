// Stand-in for the program's missing sign-in page: the pages read the signed-in user from
// Session["objSystemUser"], and no page of this program puts it there. This page checks a login
// name and password against SystemUsers as UserManagement stores them (the password encrypted
// with CommonFunction.Encrypt), loads the user with UserManagement.GetSystemUserDetails and puts
// it in the session.
using System;
using System.Data;
using System.Linq;
using ralroNor;
using ralroNor.Data_Access_Layler;

public partial class SignIn : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btn_SignIn_Click(object sender, EventArgs e)
    {
        // Active users (RecordStatus=1); the login name is compared without regard to case, as
        // SQL Server compares it.
        DataTable dtUsers = new DataGridManagement().getDataGridRecords("SystemUser", "", "", "");
        DataRow user = dtUsers.AsEnumerable().FirstOrDefault(dr => string.Equals(dr["LoginName"].ToString(), txt_LoginName.Text.Trim(), StringComparison.OrdinalIgnoreCase));
        if (user == null || user["LoginPassword"].ToString() != CommonFunction.Encrypt(txt_Password.Text))
        {
            Session.Remove("objSystemUser");
            lbl_Message.Text = "Invalid login name or password.";
            return;
        }
        Session["objSystemUser"] = new UserManagement().GetSystemUserDetails(Convert.ToInt32(user["UserId"]));
        lbl_Message.Text = "Signed in as " + user["LoginName"] + ".";
    }
}
