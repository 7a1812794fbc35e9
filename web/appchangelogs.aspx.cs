/*
 * Fills the app change log grid with rows fetched by table name through DataGridManagement. It
 * loads them on the first request and again whenever the grid raises NeedDataSource.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using ralroNor.Data_Access_Layler;
using System.Net.Mail;
using Telerik.Web.UI;

public partial class AppChangeLogs : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack) {
            PopulateGrid();
        }
    }

    private void PopulateGrid()
    {
        DataGridManagement d = new DataGridManagement();
        // Only the table name is given; the other three arguments are passed as empty strings.
        System.Data.DataTable dt = d.getDataGridRecords("AppChangeLog", "", "", "");
        Grid_AppChangeLog.DataSource = dt;
    }

    protected void Grid_AppChangeLog_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // The grid raises this itself when it needs rows on later postbacks, such as for paging or
        // sorting.
        PopulateGrid();
    }
}
