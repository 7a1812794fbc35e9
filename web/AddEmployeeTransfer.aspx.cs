/*
 * Page for moving an employee to a new company, category, department, designation or location from
 * an effective date. On the first request it fills the lookup combos and defaults the date to
 * today. The employee combo loads on demand from a text search, ten rows per request. Picking an
 * employee presets the lookup combos from that employee's record. The Change button gathers the
 * choices into a Hashtable and passes it to TransferAndEditEmployee, then either alerts the
 * returned message or runs the client-side CloseAndRebind script.
 */
using eTimeMate;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class AddEmployeeTransfer : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are filled only on the first request; refilling them on postback would discard the
        // user's selections.
        if (!IsPostBack)   
        {
            LoadDepartment();
            LoadCategory();
            LoadDesignation();
            LoadCompany();
            LoadLocation();
            dtp_RadDatePicker.SelectedDate = DateTime.Now;    
        }
    }

    protected void cmb_Employees_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
    {    
        // Each request runs the full search again and then takes only the slice this request
        // needs.
        DataTable dt_Datarecords = GetDataRecords(TableName: "Employees", ColumnValueField: "EmployeeId as Id", ColumnTextField: "EmployeeName +'-'+ EmployeeCode as Value", SearchText: e.Text, SearchColumnName: "EmployeeName");

        var numberOfItems = e.NumberOfItems;
        // With 25 matching rows: the first request (0 items) adds rows 0–9, the next (10) adds
        // 10–19, and the third (20) stops at 25 and sets EndOfItems to true.
        var endOffset = Math.Min(numberOfItems + 10, dt_Datarecords.Rows.Count);

        e.EndOfItems = endOffset == dt_Datarecords.Rows.Count;
        for (var i = numberOfItems; i < endOffset; i++)
        {
            cmb_Employees.Items.Add(new RadComboBoxItem(dt_Datarecords.Rows[i]["Value"].ToString(), dt_Datarecords.Rows[i]["Id"].ToString()));
        }
    }

    private DataTable GetDataRecords(string TableName, string ColumnValueField, string ColumnTextField, string SearchText, string SearchColumnName)
    {
        DataGridManagement dgMn = new DataGridManagement();
        DataTable dt = new DataTable();

        // Quotes are doubled, and the characters [, % and _ are bracketed, so LIKE matches them
        // literally.
        string safeSearchText = (SearchText ?? string.Empty).Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        string strSql = "Select " + ColumnValueField + "," + ColumnTextField + " from " + TableName + " where " + SearchColumnName + " like " + "'%" + safeSearchText + "%'";
        ((DatabaseGlobal)dgMn).eTime_FillDataTable(strSql, "", dt);
       
        return dt; 
    }

    protected void cmb_Employees_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        string EmployeeId = e.Value;
        // Depends on the lookup combos already holding their items from Page_Load, so the
        // SelectedValue assignments can match.
        LoadCommonValue(EmployeeId);       
    }

    private void LoadCommonValue(string EmployeeId)
    {
        EmployeeManagement em=new EmployeeManagement();
        // The combo value is the EmployeeId stored as the item value in
        // cmb_Employees_ItemsRequested.
        Employee emp = em.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
        cmb_Category.SelectedValue = emp.CategoryId.ToString();
        cmb_Company.SelectedValue = emp.CompanyId.ToString();
        cmb_Department.SelectedValue = emp.DepartmentId.ToString();
        cmb_Designation.SelectedValue = emp.Designation;
        // Location is assigned only when a matching item exists; the other combos are assigned
        // without that check.
        if (cmb_Location.Items.FindByValue(emp.Location) != null)
        {
            cmb_Location.SelectedValue = emp.Location;
        }
    }

    private void LoadCategory()
    {
        ListManagement ListManager = new ListManagement();
        ListManager.GetItems_ComboBox("Category", cmb_Category, "", false, "", false, false);
    }

    private void LoadCompany()
    {
        ListManagement ListManager = new ListManagement();
        ListManager.GetItems_ComboBox("Company", cmb_Company, "", false, "", false, false);
    }

    private void LoadDepartment()
    {
        ListManagement ListManager = new ListManagement();
        ListManager.GetItems_ComboBox("Department", cmb_Department, "", false, "", false, false);
    }

    private void LoadDesignation()
    {
        ListManagement ListManager = new ListManagement();
        ListManager.GetItems_ComboBox("Designation", cmb_Designation, "", false, "", false, false);
    }

    private void LoadLocation()
    {
        ListManagement ListManager = new ListManagement();
        ListManager.GetItems_ComboBox("EmployeeLocation", cmb_Location, "", false, "", false, false);
    }
    protected void btn_Change_Click(object sender, EventArgs e)
    {
        string strMsg= string.Empty;
        Hashtable htListRecords = new Hashtable();

        EmployeeManagement EmpMgt = new EmployeeManagement();

        htListRecords.Add("EmployeeId", cmb_Employees.SelectedValue);
        htListRecords.Add("CompanyId", cmb_Company.SelectedValue);
        htListRecords.Add("CategoryId", cmb_Category.SelectedValue);
        htListRecords.Add("DepartmentId", cmb_Department.SelectedValue);
        // Designation and Location are sent as the displayed text, while the other combos send
        // their selected value.
        htListRecords.Add("Designation", cmb_Designation.Text);
        htListRecords.Add("Location", cmb_Location.Text);
        // A message is shown if no effective date is picked, since SelectedDate is then null.
        if (!dtp_RadDatePicker.SelectedDate.HasValue)
        {
            MessageBox("Please select the effective date.");
            return;
        }
        // The date is passed as a yyyy-MM-dd string, not as a DateTime.
        htListRecords.Add("EffectiveFrom", dtp_RadDatePicker.SelectedDate.Value.ToString("yyyy-MM-dd"));

        strMsg = EmpMgt.TransferAndEditEmployee(htListRecords);

        // Success means the returned message contains "success" in any letter case; any other text
        // is shown as an error.
        if (!strMsg.ToLower().Contains("success"))
        {
            MessageBox(strMsg);           
            return;
        }
        // On success, the page calls a client function to close and refresh its caller.
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Employee Transfer Details", "");
    }
}
