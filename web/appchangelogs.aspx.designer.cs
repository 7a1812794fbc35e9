public partial class AppChangeLogs
{
    protected global::Telerik.Web.UI.RadGrid Grid_AppChangeLog;
}
