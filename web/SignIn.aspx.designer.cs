public partial class SignIn
{
    protected global::System.Web.UI.WebControls.TextBox txt_LoginName;
    protected global::System.Web.UI.WebControls.TextBox txt_Password;
    protected global::System.Web.UI.WebControls.Button btn_SignIn;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
}
