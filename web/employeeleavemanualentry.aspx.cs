/*
 * Lists manual leave-credit entries in a Telerik grid, filtered by credited-date range and
 * optional employee code or name, and deletes the selected rows. The filter button and the delete
 * handler call Rebind, which raises NeedDataSource; that handler builds the filter string from the
 * page controls, loads the table and relabels the column headers from app settings. The date
 * pickers must hold values before the filter is built, so the first request sets both to today.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;
using System.Web.Profile;
using System.Web;

public partial class EmployeeLeaveManualEntry : System.Web.UI.Page
{
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        // Only on first load, so dates the user picks survive later postbacks.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {

        // Runs on every request, postbacks included, so the labels always follow the current
        // settings.
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
    }

    protected void Grid_EmployeeLeaveManualEntry_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        
        // Called whenever the grid needs data, including after each Rebind, so the headers are
        // rewritten on every reload.
        PopulateDataGrid();
        SetCustomText();
    }

    private void SetCustomText()
    {
        string CompanyCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn column in Grid_EmployeeLeaveManualEntry.Columns)
        {
            // Replace works on substrings, so a header such as "Company Name" becomes the custom
            // company text followed by " Name"; a missing setting is null, and String.Replace with
            // null removes the matched words.
            column.HeaderText = column.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }

        

    }

    public void PopulateDataGrid()
    {
       
        DataGridManagement dataGridManagement = new DataGridManagement();
        String searchNames = "0";
        String filterExpression = GenerateFilterExpression();

        // The hard-coded "0" is passed as the integer 0, with two empty strings after it.
        DataTable Dt = dataGridManagement.getDataGridRecordsWithMaxRecords("EmployeeLeaveManualEntry", Convert.ToString(filterExpression), Convert.ToInt32(searchNames), "", "");
        Grid_EmployeeLeaveManualEntry.DataSource = Dt;

    }

    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {
        Grid_EmployeeLeaveManualEntry.Rebind();
    }

    public string GenerateFilterExpression()
    {
        string filterExpression = "";

        // The range covers whole days, from 00:00 on the start date to 23:59 on the end date;
        // Value needs both pickers set. Each clause ends in "and" so the next one can follow.
        filterExpression = " CreditedDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# and "; 

        if (txt_EmployeeCode.Text.Trim() != "")
        {
            // Single quotes are doubled to fit inside the quoted literal. For code A'1 and an
            // empty name the result is "CreditedDate between #from 00:00# and #to 23:59# and
            // EmployeeCode like '%A''1%' and EmployeeLeaveManualEntryId>0", allowing for extra
            // spaces.
            filterExpression = filterExpression + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";

        }

        if (txt_EmployeeName.Text.Trim() != "")
        {
            filterExpression = filterExpression + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";

        }

        // Closes the chain of trailing "and"s, so the expression is complete whatever the text
        // boxes hold.
        filterExpression += " EmployeeLeaveManualEntryId>0 ";

        return filterExpression;
    }


    

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            int recordCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            Dictionary<string, string> pagingItems = new Dictionary<string, string>()
            {
                {"10","10"},
                {"50","50"},
                {"100","100"},
                {"500","500"},
                {"1000","1000"},
                {"5000","5000"}
            };

            // The pager combo is cleared and refilled with six fixed sizes each time a pager item
            // is created.
            PageSizeCombo.Items.Clear();

            foreach (KeyValuePair<string, string> item in pagingItems)
            {
                RadComboBoxItem comboItem = new RadComboBoxItem()
                {
                    Text = item.Key,
                    Value = item.Value
                };

                // Ties each option to its table view through the view's client ID.
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(comboItem);
            }

            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;

        }
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {

        this.RadWindowManager1.RadAlert(str, 400, 40, "SMS Logs", "");

    }


    protected void DeleteSelectedemployees_click(object sender, EventArgs e)
    {
        int cnt = 0;
        foreach (GridDataItem dataItem in Grid_EmployeeLeaveManualEntry.SelectedItems)
        {
            cnt++;

            // The cells are read as text, so each value must parse as a number or date or the
            // Convert call throws. The year of the credited date is passed along with the entry,
            // leave type, employee and amount.
            int EmployeeLeaveManualEntryId = Convert.ToInt32(dataItem["EmployeeLeaveManualEntryId"].Text);
            double Credited = Convert.ToDouble(dataItem["Credited"].Text);
            int EmployeeId= Convert.ToInt32(dataItem["EmployeeId"].Text);
            int LeaveTypeId = Convert.ToInt32(dataItem["LeaveTypeId"].Text);
            DateTime CreditedDate = Convert.ToDateTime(dataItem["CreditedDate"].Text);
            EmployeeLeaveEntryManagement EmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
            EmployeeLeaveEntryManagement.DeleteEmployeeLeaveManualEntry(EmployeeLeaveManualEntryId, LeaveTypeId, EmployeeId, Credited, CreditedDate.Year);

        }
        // Rebinding reloads the grid through NeedDataSource, so deleted rows vanish. The message
        // reports how many selected rows were processed.
        Grid_EmployeeLeaveManualEntry.Rebind();
        MessageBox(cnt + " Leave Manual Entry Deleted Successfully.");
    }

}
