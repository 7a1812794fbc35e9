/*
 * Lists employees with a summary of their device biometrics in a paged grid, and queues device
 * commands that push the selected employees to the selected devices. Grid_Users_NeedDataSource
 * calls LoadUsers. LoadUsers joins the employee, company, department and bio tables into one row
 * per employee and cuts the result to the current page. On upload, each selected device is paired
 * with each selected user row, and the row's displayed cell text becomes a USERINFO command, plus
 * optional fingerprint and face template commands, all with status Pending. Oracle databases go
 * through UploadCommandToNonSQL, which saves each command as soon as it is built; other databases
 * collect the commands in a DataTable and save them in one bulk insert.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using ralroNor;
using ralroNor.Data_Access_Layler;
public partial class UploadUserstoDevice : System.Web.UI.Page
{
    /// <summary>
    /// Runs only on the first request and reads the signed-in user from Session["objSystemUser"].
    /// The as-cast yields null when the entry is missing or has another type, and the IsAdmin read
    /// then throws NullReferenceException.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
       
        if (!IsPostBack)
        {          

            ralroNor.ClassObj.SystemUser oSystemUser = (Session["objSystemUser"]) as ralroNor.ClassObj.SystemUser;
           var IsAdmin = oSystemUser.IsAdmin;
        }
    }

    /// <summary>
    /// Binds the device grid from the Device records and then relabels the user grid's column
    /// headers, so the user headers are rewritten each time the device grid asks for data.
    /// </summary>
    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        DataGridManagement obj = new DataGridManagement();
        String DevicesPerPage = "0";
        DataTable dt;
        dt = obj.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt16(DevicesPerPage), "", "");
        Grid_Device.DataSource = dt;

        SetCustomText();
    }
    /// <summary>
    /// Rewrites Grid_Users header text by plain substring replacement with the configured labels.
    /// The replacements run in order, so "Employee Code" and "Employee Name" are handled before any
    /// shorter word. A missing app setting passes null to String.Replace, which removes the word
    /// from the header rather than changing it.
    /// </summary>
    void SetCustomText()
    {
        String EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];

        foreach (GridColumn col in Grid_Users.Columns)
        {
            // Example: a header "Employee Code" with EmployeeCodeCustomText set to "Staff No"
            // becomes "Staff No".
            col.HeaderText = col.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }

    }
    /// <summary>
    /// The user grid's data comes only from LoadUsers, which also sets the virtual item count used
    /// for paging.
    /// </summary>
    protected void Grid_Users_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        LoadUsers();
    }
    /// <summary>
    /// Appends one line to Log.txt at the application root, prefixed with the current day in
    /// dd-MMM-yyyy form inside braces, followed by a dash.
    /// </summary>
    void writeMessage(string strmsg)
    {
        string Path = Server.MapPath("~") + "\\Log.txt";
        System.IO.File.AppendAllText(Path, "{" + DateTime.Now.ToString("dd-MMM-yyyy") + "}-" + strmsg + Environment.NewLine);
    }
    /// <summary>
    /// Builds one display row per distinct EmployeeCodeInDevice on the current page and binds the
    /// result to Grid_Users. Employee rows are filtered by the grid's filter expression and counted
    /// for VirtualItemCount. They are then cut to one page before the per-row lookups, so the
    /// company, department and bio lookups run only for that page.
    /// </summary>
    private void LoadUsers()
    {
        DataGridManagement objDm = new DataGridManagement();
        // Bio rows supply device name, privilege, card number and password for each employee;
        // usersfp rows supply each template's FID and BioType for counting.
        DataTable dtBioData = objDm.getDataGridRecords("EmployeesPushDeviceBio", "", "", "");
        DataTable bioDataWithFID = objDm.getDataGridRecordsWithSQL("select EmployeeCodeInDevice,FID,BioType from usersfp");
        DataTable dtEmployeeSource = new DataTable();
        DatabaseSettingsManagement dm = new DatabaseSettingsManagement();
        String DBType = dm.GetDatabaseType();
        // On Oracle the grid's FilterExpression is applied in memory through DataTable.Select; for
        // other databases it is passed to getDataGridRecords.
        if (DBType == "Oracle")
        {
            dtEmployeeSource = objDm.getDataGridRecords("Employee", "", "", "");
            var query = dtEmployeeSource.Select(Grid_Users.MasterTableView.FilterExpression);
            // CopyToDataTable throws InvalidOperationException on an empty sequence, so it is only
            // called when Select matched rows.
            if (query.Length > 0)
            {
                dtEmployeeSource = query.CopyToDataTable();
            }
        }
        else
            dtEmployeeSource = objDm.getDataGridRecords("Employee", Grid_Users.MasterTableView.FilterExpression, "", "");
        // The full filtered count goes to VirtualItemCount, so the pager shows every page while
        // the grid only receives one page of rows.
        Grid_Users.VirtualItemCount = dtEmployeeSource.Rows.Count;
        Grid_Users.MasterTableView.VirtualItemCount = dtEmployeeSource.Rows.Count;

        // Example: CurrentPageIndex 2 with PageSize 50 gives StartIndex 100, and Take then keeps
        // rows 100 to 149, or fewer on the last page.
        int StartIndex = Grid_Users.CurrentPageIndex * Grid_Users.PageSize;

        // Despite its name, this is the row count passed to Take, not an index.
        int EndIndex = Grid_Users.PageSize;

        DataTable dtCompanies = objDm.getDataGridRecords("Company", "", "", "");
        DataTable dtDepartments = objDm.getDataGridRecords("CompanyDepartment", "", "", "");
        // When StartIndex is at or past the row count, Clone returns an empty table with the same
        // columns, because CopyToDataTable cannot be called on no rows.
        dtEmployeeSource = dtEmployeeSource.Rows.Count > StartIndex ? dtEmployeeSource.AsEnumerable().Skip(StartIndex).Take(EndIndex).CopyToDataTable() : dtEmployeeSource.Clone();

        // Display table for the grid. Every column is a string column, so FPCount is stored in its
        // text form.
        DataTable dtEmployee = new DataTable();
        dtEmployee.Columns.Add("EmployeeCodeInDevice");
        dtEmployee.Columns.Add("EmployeeCode");
        dtEmployee.Columns.Add("EmployeeName");
        dtEmployee.Columns.Add("EmployeeDeviceName");
        dtEmployee.Columns.Add("CompanySName");
        dtEmployee.Columns.Add("DepartmentSName");
        dtEmployee.Columns.Add("Location");
        dtEmployee.Columns.Add("Privilege");
        dtEmployee.Columns.Add("DetailedPrivilege");
        dtEmployee.Columns.Add("FPCount");
        dtEmployee.Columns.Add("IsPassword");
        dtEmployee.Columns.Add("CardNumber");
        dtEmployee.Columns.Add("BioPassword");
        dtEmployee.Columns.Add("FPs");
        dtEmployee.Columns.Add("FPIndexes");
        dtEmployee.Columns.Add("BioVersion");
        dtEmployee.Columns.Add("IsFaceTmp");
        dtEmployee.Columns.Add("FaceTmp");

        DataView dv = dtEmployeeSource.DefaultView;
        bool isDistinctDataForDropDown = Boolean.Parse("true");
        // ToTable with distinct set to true keeps one row per EmployeeCodeInDevice value.
        // Duplicate codes on the page collapse, and only the first matching employee row below is
        // used.
        DataTable dt = dv.ToTable(isDistinctDataForDropDown, "EmployeeCodeInDevice");
        string EmployeeCodeInDevice;
        int FPCount;
        string DetailedPrivilege;
        string EmployeeName;
        string EmployeeCode;
        string Location;
        string CompanyName;
        string DepartmentName;
        string EmployeeDeviceName;
        string Privilege;
        string CardNumber;
        string BioPassword;
        string FPIndexes;
        string BioVersion;
        string IsFaceTmp;
        if (ConfigurationManager.AppSettings["IsConvertToHex"] != null)
        {
            Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHex"]);
        }
        // Each code that matches an employee row yields exactly one output row. All per-row values
        // are reset first so nothing carries over from the previous employee.
        foreach (DataRow row in dt.Rows)
        {
            EmployeeCodeInDevice = row["EmployeeCodeInDevice"].ToString();
            FPCount = 0;
            EmployeeName = "";
            EmployeeDeviceName = "";
            EmployeeCode = "";
            CompanyName = "";
            DepartmentName = "";
            Location = "";
            Privilege = "";
            DetailedPrivilege = "";
            CardNumber = "";
            BioPassword = "";
            FPIndexes = "";
            BioVersion = "";
            IsFaceTmp = "";
            // The code is quoted inside the Select filter, so it is compared as text.
            DataRow drEmployee = dtEmployeeSource.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'").FirstOrDefault();

            if (drEmployee != null)
            {
                EmployeeName = drEmployee["EmployeeName"].ToString();

                EmployeeCode = drEmployee["EmployeeCode"].ToString();
                Location = drEmployee["Location"].ToString();
                // Company and department names stay empty when no lookup row matches the
                // employee's id.
                DataRow dr = dtCompanies.Select("CompanyId=" + drEmployee["CompanyId"].ToString()).FirstOrDefault();
                if (dr != null)
                {
                    CompanyName = dr["CompanySName"].ToString();
                }
                dr = dtDepartments.Select("DepartmentId=" + drEmployee["DepartmentId"].ToString()).FirstOrDefault();
                if (dr != null)
                {
                    DepartmentName = dr["DepartmentSName"].ToString();
                }


                DataRow NewRow = dtEmployee.NewRow();
                NewRow["EmployeeCodeInDevice"] = EmployeeCodeInDevice;

                // dr2 is the first bio row and supplies the base values; dr1 holds every bio row
                // for the same code, so later rows can fill in card and password.
                DataRow dr2 = dtBioData.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'").FirstOrDefault();
                DataRow[] dr1 = dtBioData.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'");
                StringBuilder strFP = new StringBuilder();

                String IsPassword = "";
                IsFaceTmp = "No";
                // Without a bio row, privilege, card and password stay empty, FPCount stays 0,
                // IsPassword stays empty and IsFaceTmp is No.
                if (dr2 != null)
                {
                    // usersfp rows are split by FID: rows with any FID other than 50 are counted
                    // as templates below, and any row with FID 50 sets IsFaceTmp to Yes.
                    DataRow[] drfpCount = bioDataWithFID.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and FID<>50");
                    DataRow drfaceCount = bioDataWithFID.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and FID=50").FirstOrDefault();
                    EmployeeDeviceName = dr2["EmployeeDeviceName"].ToString();
                    Privilege = dr2["Privilege"].ToString();
                    // Privilege codes map to labels: 0 is Common User, 1 is Administrator, 2 is
                    // Enroller, and 3 and 14 are Super Administrator. Any other value leaves
                    // DetailedPrivilege empty, while Privilege keeps the raw code.
                    if (dr2["Privilege"].ToString() == "0")
                    {
                        DetailedPrivilege = "Common User";
                    }
                    else if (dr2["Privilege"].ToString() == "1")
                    {
                        DetailedPrivilege = "Administrator";
                    }
                    else if (dr2["Privilege"].ToString() == "2")
                    {
                        DetailedPrivilege = "Enroller";
                    }
                    else if (dr2["Privilege"].ToString() == "3")
                    {
                        DetailedPrivilege = "Super Administrator";
                    }
                    else if (dr2["Privilege"].ToString() == "14")
                    {
                        DetailedPrivilege = "Super Administrator";
                    }
                    CardNumber = dr2["CardNumber"].ToString();
                    BioPassword = dr2["BioPassword"].ToString().Trim();
                    // A later bio row replaces the card when its card is non-blank and contains no
                    // run of five zeros, and replaces the password when its password is non-blank;
                    // the last qualifying row wins. Example: cards 0000012345 then 8812345 give
                    // 8812345.
                    foreach (DataRow drRow in dr1)
                    {
                        if (!string.IsNullOrWhiteSpace(drRow["CardNumber"].ToString()) && !drRow["CardNumber"].ToString().Contains("00000"))
                        {
                            CardNumber = drRow["CardNumber"].ToString();
                        }
                        if (!string.IsNullOrWhiteSpace(drRow["BioPassword"].ToString()))
                        {
                            BioPassword = drRow["BioPassword"].ToString().Trim();
                        }
                    }

                    // Counting Bio Data
                    IsPassword = BioPassword == "" ? "No" : "Yes";
                    IsFaceTmp = drfaceCount != null ? "Yes" : "No";
                    List<int> fidlst = new List<int>();
                    // Counts distinct FIDs among rows that are not of type Face. Example: FIDs 0,
                    // 1, 1 and 6 give FPCount 3 and FPIndexes 0$1$6$. A row with BioType Face only
                    // sets IsFaceTmp, and a null BioType counts as FP.
                    foreach (DataRow drFP in drfpCount)
                    {
                        // A null FID is tracked as 0 in fidlst but is not counted, because DBNull
                        // converts to an empty string in the check below.
                        int FID = (drFP["FID"] != DBNull.Value ? Convert.ToInt16(drFP["FID"]) : 0);
                        string type = (drFP["BioType"] == DBNull.Value ? "FP" : Convert.ToString(drFP["BioType"]));
                        if (type == "Face")
                        {
                            IsFaceTmp = "Yes";
                        }
                        else
                        {
                            if (fidlst.IndexOf(FID) < 0)
                            {
                                fidlst.Add(FID);
                                if (drFP["FID"].ToString() != "")
                                {
                                    FPCount = FPCount + 1;
                                    FPIndexes = FPIndexes + drFP["FID"].ToString() + "$";

                                }

                            }
                        }
                    }

                }

                NewRow["EmployeeName"] = EmployeeName;
                NewRow["EmployeeCode"] = EmployeeCode;
                NewRow["CompanySName"] = CompanyName;
                NewRow["DepartmentSName"] = DepartmentName;
                NewRow["EmployeeDeviceName"] = EmployeeDeviceName;
                NewRow["Location"] = Location;
                NewRow["Privilege"] = Privilege;
                NewRow["DetailedPrivilege"] = DetailedPrivilege;
                NewRow["FPCount"] = FPCount;
                NewRow["IsPassword"] = IsPassword;
                NewRow["CardNumber"] = CardNumber;
                NewRow["BioPassword"] = BioPassword;
                NewRow["FPs"] = "";
                NewRow["FPIndexes"] = "";
                NewRow["BioVersion"] = BioVersion;
                NewRow["IsFaceTmp"] = IsFaceTmp;

                dtEmployee.Rows.Add(NewRow);
            }
        }

        // Only the current page's rows are bound; the paging total comes from the VirtualItemCount
        // set above.
        Grid_Users.DataSource = dtEmployee;

    }

    /// <summary>
    /// Rebuilds the pager's page size combo for the user grid with the sizes 10, 50, 100, 500 and
    /// 800, tagging each item with the client id of the owning table view.
    /// </summary>
    protected void Grid_UIsers_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox drp = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            var DataSourceCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> drpPageSize = new Dictionary<string, string>() 
            { 
                { "10","10"},					  			  
                { "50","50"},					           
                { "100","100"},					
                { "500","500"},					
                { "800","800"}               
             };

            drp.Items.Clear();
            foreach (KeyValuePair<string, string> p in drpPageSize)
            {
                RadComboBoxItem item = new RadComboBoxItem()
                {
                    Text = p.Key,
                    Value = p.Value
                };

                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);

                drp.Items.Add(item);
            }

            // Selects the entry for the current page size. FindItemByValue returns null when
            // PageSize is not one of the five values, so the grid's page size must stay within
            // this list.
            drp.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    /// <summary>
    /// Oracle path of the upload. For each selected device and each selected user it builds the
    /// same commands as btn_Upload_OnClick, but saves each one immediately through
    /// AddDeviceCommand. Example: 2 devices and 3 users give 6 USERINFO commands, plus one command
    /// per template when the fingerprint or face box is checked.
    /// </summary>
    private void UploadCommandToNonSQL()
    {
        string Title = "";
        string DeviceCommand = "";
        string SerialNumber = "";
        DeviceManagement objDeviceManagement ;
        Hashtable hsList;
        int TotalPushCount = 0;
        int TotalEmployeeCount = 0;
        // Defaults used when an app setting is absent: hex card conversion on, privilege upload
        // on, ZK-style conversion off. A setting that is present but not a boolean makes
        // Convert.ToBoolean throw FormatException.
        bool isConvertToHex = true;
        bool isUploadPriviledge = true;
        bool isConvertToHexZKLogic = false;
        if (ConfigurationManager.AppSettings["IsConvertToHex"] != null)
        {
            isConvertToHex = Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHex"]);
        }
        if (ConfigurationManager.AppSettings["IsUploadPrivilege"] != null)
        {
            isUploadPriviledge = Convert.ToBoolean(ConfigurationManager.AppSettings["IsUploadPrivilege"]);
        }
        if (ConfigurationManager.AppSettings["IsConvertToHexZKLogic"] != null)
        {
            isConvertToHexZKLogic = Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHexZKLogic"]);
        }
        // TotalPushCount counts devices, while TotalEmployeeCount counts device and user pairs, so
        // it stays zero when no user is selected even if devices are.
        foreach (GridDataItem items in Grid_Device.SelectedItems)
        {
            TotalPushCount = TotalPushCount + 1;

            // The serial number is read from the device grid's cell text and tags every command
            // queued for this device.
            SerialNumber = ((GridDataItem)items)["SerialNumber"].Text;
            foreach (GridDataItem item in Grid_Users.SelectedItems)
            {
                TotalEmployeeCount = TotalEmployeeCount + 1;
                String EmployeeName = ((GridDataItem)item)["EmployeeName"].Text;
                Title = "Upload User " + EmployeeName;
                // Pri is added only when the privilege cell has a value and IsUploadPrivilege is
                // not false; an empty grid cell reads back as &nbsp;.
                if (((GridDataItem)item)["Privilege"].Text != "&nbsp;" && isUploadPriviledge != false)
                {
                    // Fields are separated by tab characters, for example DATA UPDATE USERINFO
                    // PIN=101, a tab, Name=Test, a tab, Pri=0.
                    DeviceCommand = "DATA UPDATE USERINFO PIN=" + ((GridDataItem)item)["EmployeeCodeInDevice"].Text + "\tName=" + ((GridDataItem)item)["EmployeeName"].Text + "\tPri=" + ((GridDataItem)item)["Privilege"].Text;

                }
                else
                {
                    DeviceCommand = "DATA UPDATE USERINFO PIN=" + ((GridDataItem)item)["EmployeeCodeInDevice"].Text + "\tName=" + ((GridDataItem)item)["EmployeeName"].Text;

                }
                // The password is sent only when LoadUsers found one, which it marks with the
                // IsPassword cell text Yes.
                if (((GridDataItem)item)["IsPassword"].Text == "Yes")
                {
                    DeviceCommand = DeviceCommand + "\tPasswd=" + ((GridDataItem)item)["BioPassword"].Text;

                }
                // With the card box checked and a non-empty card cell, the card text is sent
                // unchanged unless one of the conversion settings applies.
                if (chk_IsCard.Checked )
                {
                    if (((GridDataItem)item)["CardNumber"].Text != "&nbsp;")
                    {
                        String CardNumber = ((GridDataItem)item)["CardNumber"].Text;
                        String cardvalue = CardNumber;


                        if (CardNumber.Trim() != "")
                        {
                            if (isConvertToHex == true)
                            {
                                // Hex conversion applies only to values longer than six characters
                                // that contain no letters and no brackets; a bracketed or shorter
                                // value is sent unchanged. Example: 1234567 becomes [87d6120000]
                                // through ConvertToHex.
                                if (!CardNumber.Contains("[") && !CardNumber.Contains("]") && !Regex.IsMatch(CardNumber, "[a-zA-Z]") && CardNumber.Length > 6)
                                {
                                    ConvertToHex(Convert.ToInt64(CardNumber), ref cardvalue);
                                }
                                else
                                {
                                    cardvalue = CardNumber;
                                }
                            }
                            
                        }
                        if (CardNumber.Trim() != "")
                        {
                            // The ZK conversion runs after the hex step and replaces its result.
                            // Example: 1234567 is hex 12D687, and its pairs 12, D6, 87 are
                            // reversed and padded to [87D6120000]. The number must fit in Int32
                            // and produce at least six hex digits, that is be 1048576 or more, for
                            // the Substring calls to succeed.
                            if (isConvertToHexZKLogic == true)
                            {
                                CardNumber = ((GridDataItem)item)["CardNumber"].Text;
                                cardvalue = Convert.ToInt32(CardNumber).ToString("X2");
                                string strHact1 = cardvalue.Substring(0, 2);
                                string strHact2 = cardvalue.Substring(2, 2);
                                cardvalue = cardvalue.Substring(4, 2) + strHact2 + strHact1 + "0000";
                                cardvalue = "[" + cardvalue + "]";
                            }
                        }

                        DeviceCommand = DeviceCommand + "\tCard=" + cardvalue;
                    }
                }
                string PushToDevice = String.Empty;

                // Each command row is queued with status Pending, the current time as its creation
                // date and a fixed execution date string.
                hsList = new Hashtable();
                hsList.Add("Title", Title);
                hsList.Add("DeviceCommand", DeviceCommand);
                hsList.Add("SerialNumber", SerialNumber);
                hsList.Add("Status", "Pending");
                hsList.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                hsList.Add("ExecutionDate", "1900-01-01");


                objDeviceManagement = new DeviceManagement();
                objDeviceManagement.AddDeviceCommand(hsList, PushToDevice);

                // GetEmployeeTemplates fills strEvent and strFID as $-separated lists. Entry i of
                // strFID goes into TMP and entry i of strEvent into FID, so strEvent needs at
                // least as many entries as strFID or the index throws IndexOutOfRangeException.
                // Blank entries are skipped, including the empty one left after a trailing $.
                if (chk_IsFinger.Checked)
                {
                    EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                    String strEvent = "";
                    String strFID = "";

                    objEmployeeManagement.GetEmployeeTemplates(((GridDataItem)item)["EmployeeCodeInDevice"].Text.Trim(), ref strEvent, ref strFID);
                    string[] tmpstring = strFID.Split('$');
                    string[] Sfdfids = strEvent.Split('$');


                    for (var i = 0; i < tmpstring.Length; i++)
                    {
                        if (tmpstring[i] != "&nbsp;" && tmpstring[i] != "" && !string.IsNullOrWhiteSpace(Sfdfids[i]) && !string.IsNullOrWhiteSpace(tmpstring[i]))
                        {
                            Title = "Upload User " + EmployeeName + " Fingerprint";
                            DeviceCommand = "DATA UPDATE FINGERTMP PIN=" + ((GridDataItem)item)["EmployeeCodeInDevice"].Text + "\tFID=" + Sfdfids[i] + "\tTMP=" + tmpstring[i].Trim();

                            hsList = new Hashtable();
                            hsList.Add("Title", Title);
                            hsList.Add("DeviceCommand", DeviceCommand);
                            hsList.Add("SerialNumber", SerialNumber);
                            hsList.Add("Status", "Pending");
                            hsList.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            hsList.Add("ExecutionDate", "1900-01-01");

                            PushToDevice = string.Empty;

                            objDeviceManagement = new DeviceManagement();
                            objDeviceManagement.AddDeviceCommand(hsList, PushToDevice);
                        }

                    }




                }
                // Face templates follow the same pattern through GetEmployeeTemplatesFace and
                // produce DATA UPDATE FACE commands.
                if (chk_Face.Checked)
                {
                    EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                    String faceEvent = "";
                    String strFID = "";

                    objEmployeeManagement.GetEmployeeTemplatesFace(((GridDataItem)item)["EmployeeCodeInDevice"].Text.Trim(), ref faceEvent, ref strFID);
                    string[] faceFid = strFID.Split('$');
                    string[] faceEventList = faceEvent.Split('$');


                    for (var i = 0; i < faceFid.Length; i++)
                    {
                        if (faceFid[i] != "&nbsp;" && faceFid[i] != "" && !string.IsNullOrWhiteSpace(faceEventList[i]) && !string.IsNullOrWhiteSpace(faceFid[i]))
                        {
                            Title = "Upload User " + EmployeeName + " Face";
                            DeviceCommand = "DATA UPDATE FACE PIN=" + ((GridDataItem)item)["EmployeeCodeInDevice"].Text + "\tFID=" + faceEventList[i] + "\tTMP=" + faceFid[i].Trim();

                            hsList = new Hashtable();
                            hsList.Add("Title", Title);
                            hsList.Add("DeviceCommand", DeviceCommand);
                            hsList.Add("SerialNumber", SerialNumber);
                            hsList.Add("Status", "Pending");
                            hsList.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            hsList.Add("ExecutionDate", "1900-01-01");

                            PushToDevice = string.Empty;

                            objDeviceManagement = new DeviceManagement();
                            objDeviceManagement.AddDeviceCommand(hsList, PushToDevice);
                        }

                    }
                }

            }
        }
        // These checks run after the loops: with no device selected, or with devices but no users,
        // nothing was queued.
        if (TotalPushCount == 0)
        {
            MessageBox("Please select atleast one Device.", "Failure");
            return;
        }
        if (TotalEmployeeCount == 0)
        {
            MessageBox("Please select atleast one Employee.", "Failure");
            return;
        }

        // The text contains Success, so MessageBox shows the success image even though Failure is
        // passed.
        MessageBox("Command has been submitted to Device Successfully.", "Failure");
    }
    /// <summary>
    /// Oracle databases are handed to UploadCommandToNonSQL. Every other database type builds all
    /// commands into one DataTable and writes them into DeviceCommands with a single
    /// AddDeviceCommandBulkInsert call.
    /// </summary>
    protected void btn_Upload_OnClick(object sender, EventArgs e)
    {

       
        DatabaseSettingsManagement dm = new DatabaseSettingsManagement();
        String DBType = dm.GetDatabaseType();
        if (DBType.Equals("Oracle"))
        {
            UploadCommandToNonSQL();
            return;
        }

        String Title = "";
        String DeviceCommand = "";
        string SerialNumber = "";
        DeviceManagement objDeviceManagement = new DeviceManagement();
        int TotalPushCount = 0;
        int TotalEmployeeCount = 0;

        bool isConvertToHex = true;
        bool isUploadPriviledge = true;
        bool isConvertToHexZKLogic = false;

        // The columns mirror the Hashtable keys used by AddDeviceCommand. CreationDate and
        // ExecutionDate are typed DateTime, so the date strings added with each row are converted
        // when the row is added.
        DataTable dt = new DataTable();
        dt.Columns.Add("Title", typeof(string));
        dt.Columns.Add("DeviceCommand", typeof(string));
        dt.Columns.Add("SerialNumber", typeof(string));
        dt.Columns.Add("Status", typeof(string));
        dt.Columns.Add("CreationDate", typeof(DateTime));
        dt.Columns.Add("ExecutionDate", typeof(DateTime));
        // Each of the six dt column names maps to itself; the map is passed to the bulk insert
        // together with the DeviceCommands table name.
        Hashtable ht = new Hashtable();
        ht.Add("Title", "Title");
        ht.Add("DeviceCommand", "DeviceCommand");
        ht.Add("SerialNumber", "SerialNumber");
        ht.Add("Status", "Status");
        ht.Add("CreationDate", "CreationDate");
        ht.Add("ExecutionDate", "ExecutionDate");

        if (ConfigurationManager.AppSettings["IsConvertToHex"] != null)
        {
            isConvertToHex = Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHex"]);
        }
        if (ConfigurationManager.AppSettings["IsUploadPrivilege"] != null)
        {
            isUploadPriviledge = Convert.ToBoolean(ConfigurationManager.AppSettings["IsUploadPrivilege"]);
        }
        if (ConfigurationManager.AppSettings["IsConvertToHexZKLogic"] != null)
        {
            isConvertToHexZKLogic = Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHexZKLogic"]);
        }
        foreach (GridDataItem items in Grid_Device.SelectedItems)
        {
            TotalPushCount = TotalPushCount + 1;

            SerialNumber = ((GridDataItem)items)["SerialNumber"].Text;
            foreach (GridDataItem item in Grid_Users.SelectedItems)
            {
                TotalEmployeeCount = TotalEmployeeCount + 1;
                String EmployeeName = ((GridDataItem)item)["EmployeeName"].Text;
                Title = "Upload User " + EmployeeName;
                if (((GridDataItem)item)["Privilege"].Text != "&nbsp;" && isUploadPriviledge != false)
                {
                    DeviceCommand = "DATA UPDATE USERINFO PIN=" + ((GridDataItem)item)["EmployeeCodeInDevice"].Text + "\tName=" + ((GridDataItem)item)["EmployeeName"].Text + "\tPri=" + ((GridDataItem)item)["Privilege"].Text;

                }
                else
                {
                    DeviceCommand = "DATA UPDATE USERINFO PIN=" + ((GridDataItem)item)["EmployeeCodeInDevice"].Text + "\tName=" + ((GridDataItem)item)["EmployeeName"].Text;

                }
                if (((GridDataItem)item)["IsPassword"].Text == "Yes")
                {
                    DeviceCommand = DeviceCommand + "\tPasswd=" + ((GridDataItem)item)["BioPassword"].Text;

                }
                if (chk_IsCard.Checked )
                {
                    if (((GridDataItem)item)["CardNumber"].Text != "&nbsp;")
                    {
                        String CardNumber = ((GridDataItem)item)["CardNumber"].Text;
                        String cardvalue = CardNumber;


                        if (CardNumber.Trim() != "")
                        {
                            if (isConvertToHex == true)
                            {
                                if (!CardNumber.Contains("[") && !CardNumber.Contains("]") && !Regex.IsMatch(CardNumber, "[a-zA-Z]") && CardNumber.Length > 6)
                                {
                                    ConvertToHex(Convert.ToInt64(CardNumber), ref cardvalue);
                                }
                                else
                                {
                                    cardvalue = CardNumber;
                                }
                            }
                            
                        }
                        if (CardNumber.Trim() != "")
                        {
                            if (isConvertToHexZKLogic == true)
                            {
                                CardNumber = ((GridDataItem)item)["CardNumber"].Text;
                                cardvalue = Convert.ToInt32(CardNumber).ToString("X2");
                                string strHact1 = cardvalue.Substring(0, 2);
                                string strHact2 = cardvalue.Substring(2, 2);
                                cardvalue = cardvalue.Substring(4, 2) + strHact2 + strHact1 + "0000";
                                cardvalue = "[" + cardvalue + "]";
                            }
                        }

                        DeviceCommand = DeviceCommand + "\tCard=" + cardvalue;
                    }
                }


                // The user row is added before its template rows, so for each device and user pair
                // the USERINFO command comes before its fingerprint and face commands in dt.
                dt.Rows.Add(Title, DeviceCommand, SerialNumber, "Pending", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01");


                objDeviceManagement = new DeviceManagement();


                if (chk_IsFinger.Checked)
                {
                    EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                    String strEvent = "";
                    String strFID = "";

                    objEmployeeManagement.GetEmployeeTemplates(((GridDataItem)item)["EmployeeCodeInDevice"].Text.Trim(), ref strEvent, ref strFID);
                    string[] tmpstring = strFID.Split('$');
                    string[] Sfdfids = strEvent.Split('$');


                    for (var i = 0; i < tmpstring.Length; i++)
                    {
                        if (tmpstring[i] != "&nbsp;" && tmpstring[i] != "" && !string.IsNullOrWhiteSpace(Sfdfids[i]) && !string.IsNullOrWhiteSpace(tmpstring[i]))
                        {
                            Title = "Upload User " + EmployeeName + " Fingerprint";
                            DeviceCommand = "DATA UPDATE FINGERTMP PIN=" + ((GridDataItem)item)["EmployeeCodeInDevice"].Text + "\tFID=" + Sfdfids[i] + "\tTMP=" + tmpstring[i].Trim();


                            dt.Rows.Add(Title, DeviceCommand, SerialNumber, "Pending", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01");



                        }

                    }




                }
                if (chk_Face.Checked)
                {
                    EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                    String faceEvent = "";
                    String strFID = "";

                    objEmployeeManagement.GetEmployeeTemplatesFace(((GridDataItem)item)["EmployeeCodeInDevice"].Text.Trim(), ref faceEvent, ref strFID);
                    string[] faceFid = strFID.Split('$');
                    string[] faceEventList = faceEvent.Split('$');


                    for (var i = 0; i < faceFid.Length; i++)
                    {
                        if (faceFid[i] != "&nbsp;" && faceFid[i] != "" && !string.IsNullOrWhiteSpace(faceEventList[i]) && !string.IsNullOrWhiteSpace(faceFid[i]))
                        {
                            Title = "Upload User " + EmployeeName + " Face";
                            DeviceCommand = "DATA UPDATE FACE PIN=" + ((GridDataItem)item)["EmployeeCodeInDevice"].Text + "\tFID=" + faceEventList[i] + "\tTMP=" + faceFid[i].Trim();



                            dt.Rows.Add(Title, DeviceCommand, SerialNumber, "Pending", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01");
                        }

                    }
                }

            }
        }
        // One bulk insert carries every command built for this request.
        objDeviceManagement.AddDeviceCommandBulkInsert(dt, "DeviceCommands", ht);
        dt.Dispose();
        if (TotalPushCount == 0)
        {
            MessageBox("Please select atleast one Device.", "Failure");
            return;
        }
        if (TotalEmployeeCount == 0)
        {
            MessageBox("Please select atleast one Employee.", "Failure");
            return;
        }

        MessageBox("Command has been submitted to Device Successfully.", "Failure");
    }
    /// <summary>
    /// Writes the number as lowercase hex, reverses the order of its two-digit pairs, pads it with
    /// zeros on the right to ten characters and wraps it in brackets. Example: 1234567 is 12d687;
    /// the pairs 87, d6, 12 give 87d612, which is padded to [87d6120000].
    /// </summary>
    public void ConvertToHex(long strDec, ref string strHex)
    {

        strHex = strDec.ToString("x");

        string strHact = "";
        char[] c;
        c = strHex.ToCharArray();
        // Walks back two characters at a time from the last character and stops once i drops below
        // zero.
        for (int i = c.Length - 1; i <= c.Length - 1 & i > -1; i = i - 2)
        {
            // With an odd digit count, the final step has i equal to 0, so c[i - 1] throws, the
            // exception is caught, and only c[0] is added. Example: hex 12345 becomes 45231 before
            // padding.
            try
            {

                strHact = strHact + c[i - 1];
            }
            catch (Exception)
            {
            }

            strHact = strHact + c[i];
        }

        // No padding is added once the text has ten or more characters.
        for (int i = 10 - strHact.Length; i > 0; i--)
        {
            strHact = strHact + '0';
        }

        strHex = "[" + strHact + "]";
    }

    /// <summary>
    /// Returns DarkGreen when the minutes since LastCheckDate are within TimeOut, and Red
    /// otherwise; an empty TimeOut means 300 minutes. Example: with the default, a last check 330
    /// minutes ago gives Red. Any exception while parsing the date or the timeout also gives Red.
    /// </summary>
    public Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        Color ColorVal;
        try
        {

            if (string.IsNullOrEmpty(TimeOut))
            {
                TimeOut = "300";
            }
            // CommonFunction.DateDiff receives both times as formatted strings, and TimeOut must
            // fit in Int16 for Convert.ToInt16 to succeed.
            if (CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt16(TimeOut))
            {
                ColorVal = Color.Red;
            }
            else
                ColorVal = Color.DarkGreen;
        }
        catch (Exception)
        {
            ColorVal = Color.Red;
        }
        return ColorVal;
    }
    /// <summary>
    /// Builds the same page size combo as Grid_UIsers_ItemCreated for any grid wired to this
    /// handler. The grid's PageSize must be one of the listed values, or the selection finds no
    /// item.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox drp = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            var DataSourceCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> drpPageSize = new Dictionary<string, string>() 
            { 
                { "10","10"},					  			  
                { "50","50"},					           
                { "100","100"},					
                { "500","500"},					
                { "800","800"}               
             };

            drp.Items.Clear();
            foreach (KeyValuePair<string, string> p in drpPageSize)
            {
                RadComboBoxItem item = new RadComboBoxItem()
                {
                    Text = p.Key,
                    Value = p.Value
                };

                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);

                drp.Items.Add(item);
            }

            drp.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;

        }
    }
    /// <summary>
    /// Shows a RadAlert titled Upload Users to Device, with the word Employee replaced by the
    /// EmployeeCustomText setting. Text containing Success switches to the success image, whatever
    /// icon is passed.
    /// </summary>
    void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, "Upload Users to Device", "");

        else
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, "Upload Users to Device", "", "Images//success.png");
    }
    /// <summary>
    /// Paging needs no work here: LoadUsers slices by CurrentPageIndex when the grid next asks for
    /// data.
    /// </summary>
    protected void Grid_Users_PageIndexChanged(object sender, GridPageChangedEventArgs e)
    {
    }
}
