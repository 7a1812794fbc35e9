/*
 * Shows device operation log records in a Telerik grid, loading the table from the data layer on
 * the first request and again whenever the grid raises NeedDataSource.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;
public partial class DeviceOperationLogs : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip this load and rely on the NeedDataSource handler instead.
        if (!IsPostBack)
        {
            PopulateGrid();
        }
    }

    private void PopulateGrid()
    {
        DataGridManagement objdatagridmgnt = new DataGridManagement();
        System.Data.DataTable dt;
        dt = objdatagridmgnt.getDataGridRecords("DeviceOperationLogs", "", "", "");
        this.Grid_DeviceOperationLogs.DataSource = dt;
    }

    protected void Grid_DeviceOperationLogs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // The grid binds to the DataSource set during this event, so the table is fetched again
        // each time it fires.
        PopulateGrid();
    }
}
