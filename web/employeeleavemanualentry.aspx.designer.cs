public partial class EmployeeLeaveManualEntry
{
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;

    protected global::System.Web.UI.WebControls.Label lbl_EmployeeCode;

    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode;

    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;

    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeName;

    protected global::System.Web.UI.WebControls.Button btn_Filter;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeLeaveManualEntry;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
