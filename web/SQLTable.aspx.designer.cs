public partial class SQLTable
{
    protected global::System.Web.UI.WebControls.TextBox txt_Query;
    protected global::Telerik.Web.UI.RadGrid Grid_DeviceCommand;
}
