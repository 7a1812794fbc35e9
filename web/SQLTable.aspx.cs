/*
 * Runs the text typed into txt_Query through DataGridManagement and binds the returned DataTable
 * to a Telerik grid. Clicking the fetch button calls Rebind, which raises NeedDataSource and
 * reloads the data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;
using System.Data;

public partial class SQLTable : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void btn_Fetch_Click(object sender, EventArgs e)
    {
        Grid_DeviceCommand.Rebind();
    }

    protected void Grid_DeviceCommand_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    private void PopulateDataGrid()
    {
        // A blank or whitespace-only query skips the database call and leaves DataSource unset.
        if (!String.IsNullOrWhiteSpace(txt_Query.Text))
        {
            DataGridManagement ObjDataGridManagment = new DataGridManagement();
            DataTable ObjDataTable = new DataTable();
            ObjDataTable = ObjDataGridManagment.getDataGridRecordsWithSQL(txt_Query.Text);
            Grid_DeviceCommand.DataSource = ObjDataTable;
        }
    }
}
