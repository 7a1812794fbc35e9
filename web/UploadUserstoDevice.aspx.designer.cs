public partial class UploadUserstoDevice
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::Telerik.Web.UI.RadGrid Grid_Device;
    protected global::Telerik.Web.UI.RadGrid Grid_Users;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsCard;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsFinger;
    protected global::System.Web.UI.WebControls.CheckBox chk_Face;
}
