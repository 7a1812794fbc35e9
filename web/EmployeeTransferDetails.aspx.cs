/*
 * Fills the employee transfer grid: when the Telerik grid asks for data, the handler loads the
 * "EmployeeTransfer" records through the data access layer and assigns the table as the grid's
 * source. Page load does no work.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Odbc;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;
using System.Data.OleDb;
using ralroNor.Data_Access_Layler;

public partial class EmployeeTransferDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Grid_EmployeeTransfer_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        DataGridManagement DGM = new DataGridManagement();
        string MaxRecords = "0";
        System.Data.DataTable dt;
        dt = DGM.getDataGridRecordsWithMaxRecords("EmployeeTransfer", "", Convert.ToInt32 (MaxRecords), "", "");
        // No DataBind call is needed here, because the grid binds the assigned source itself after
        // this event.
        Grid_EmployeeTransfer.DataSource = dt;
    }


}
