public partial class DeviceOperationLogs
{
    protected global::Telerik.Web.UI.RadGrid Grid_DeviceOperationLogs;
}
