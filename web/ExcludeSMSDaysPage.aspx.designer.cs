public partial class ExcludeSMSDaysPage
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected global::System.Web.UI.WebControls.CheckBox chk_FirstIn;
    protected global::System.Web.UI.WebControls.CheckBox chk_LastOut;
    protected global::System.Web.UI.WebControls.CheckBox chk_NoPunch;
    protected global::System.Web.UI.WebControls.CheckBox chk_AllInOut;
    protected global::Telerik.Web.UI.RadDatePicker dtp_ExcludeDate;
    protected global::Telerik.Web.UI.RadButton RadButton2;
    protected global::Telerik.Web.UI.RadButton RadButton1;
    protected global::Telerik.Web.UI.RadButton btn_Close;
    protected global::Telerik.Web.UI.RadGrid Grid_ExludeSMSDays;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
