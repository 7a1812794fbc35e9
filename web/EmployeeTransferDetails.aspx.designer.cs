public partial class EmployeeTransferDetails
{
    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeTransfer;
}
