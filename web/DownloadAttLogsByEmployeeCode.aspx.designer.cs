public partial class DownloadAttLogsByEmployeeCode
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected global::System.Web.UI.WebControls.DropDownList drp_EmployeeDeviceCode;
    protected global::Telerik.Web.UI.RadGrid Grid_Device;
}
