/*
 * Edits a stored list of excluded dates plus four on/off flags held in settings under the section
 * ExcludeSMSDays. The first request reads the settings, binds the date grid and sets the
 * checkboxes. Between requests the date list travels in ViewState["ExcludeDays"] as
 * comma-separated yyyy-MM-dd text, and GetListedDays splits it back into entries. Add rebinds the
 * grid from that list plus the picked date without saving. Save writes the flags and the list
 * together, while Delete removes the grid's selected dates and writes only the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor.ClassObj;
using Telerik.Web.UI;
using System.Data;

public partial class ExcludeSMSDaysPage : System.Web.UI.Page
{
    private ExcludeSMSDays objExcludeSMSDays;
    /// <summary>
    /// A new page instance is built for each request, so this starts false every time; only
    /// btn_Add_Click sets it, which makes PopulateDataGrid rebuild the list from view state instead
    /// of reloading settings.
    /// </summary>
    bool IsDirtyLoad;
    string ExcludeDays = "";
    string str = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on the first request only; postbacks depend on view state for the date list and the
        // checkbox states.
        if (!IsPostBack)
        {
            dtp_ExcludeDate.SelectedDate = DateTime.Now.Date;
            PopulateDataGrid();
            LoadValues();
        }
    }

    /// <summary>
    /// Reads the settings a second time after PopulateDataGrid and copies the four stored flags
    /// into the checkboxes.
    /// </summary>
    private void LoadValues()
    {
        ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new ralroNor.Data_Access_Layler.SettingsManagement();

        objExcludeSMSDays = objSettingsManagement.GetExcludeSMSDaysDetails();

        ExcludeDays = objExcludeSMSDays.ExcludeDays;

        chk_FirstIn.Checked = Convert.ToBoolean(objExcludeSMSDays.IsFirstIn);
        chk_LastOut.Checked = Convert.ToBoolean(objExcludeSMSDays.IsLastOut);
        chk_NoPunch.Checked = Convert.ToBoolean(objExcludeSMSDays.IsNoPunch);
        chk_AllInOut.Checked = Convert.ToBoolean(objExcludeSMSDays.IsAllInOut);
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int totalrow = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> record = new Dictionary<string, string>()
            {
                { "10", "10" },
                { "50", "50" },
                { "100", "100" },
                { "500", "500" },
                { "800", "800" }
            };
            // The pager combo is cleared and refilled each time the pager item is created, so it
            // offers just these five sizes.
            PageSizeCombo.Items.Clear();
            RadComboBoxItem rcbItem;
            RadComboBoxItem rcbItem2;
            foreach (KeyValuePair<string, string> entry in record)
            {
                rcbItem2 = new RadComboBoxItem
                {
                    Text = entry.Key,
                    Value = entry.Value
                };
                rcbItem = rcbItem2;
                rcbItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(rcbItem);
            }

            // Marks the size the table view is currently using as selected.
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        SaveExcludeDays();
    }
    private void SaveExcludeDays()
    {
        string Excludedays = "";
        // Each listed day is normalised to yyyy-MM-dd and appended with a trailing comma, so days
        // A and B give "A,B,"; an earlier copy is removed only where a comma stands before it.
        foreach (string day in GetListedDays())
        {
            String dtFormat = Convert.ToDateTime(day).ToString("yyyy-MM-dd");
            Excludedays = Excludedays.Replace("," + (dtFormat) + ",", ",");
            Excludedays += (dtFormat) + ",";
        }
        ExcludeDays = Excludedays;

        Hashtable ht = new Hashtable();

        // Flags are stored as the strings "1" and "0".
        ht.Add("IsFirstIn", chk_FirstIn.Checked ? "1" : "0");
        ht.Add("IsLastOut", chk_LastOut.Checked ? "1" : "0");
        ht.Add("IsNoPunch", chk_NoPunch.Checked ? "1" : "0");
        ht.Add("IsAllInOut", chk_AllInOut.Checked ? "1" : "0");
        ht.Add("ExcludeDays", ExcludeDays);

        ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new ralroNor.Data_Access_Layler.SettingsManagement();

        // One call writes all five keys under the ExcludeSMSDays section, so dates added but not
        // yet saved are persisted here.
        objSettingsManagement.UpdateSettings(ht, "ExcludeSMSDays");
        str = "Saved Successfully";
        MessageBox(str);
    }

    protected void btn_Add_Click(object sender, EventArgs e)
    {
        // Without a picked date nothing changes and the grid is not rebound.
        if (!dtp_ExcludeDate.SelectedDate.HasValue)
            return;
        // Makes PopulateDataGrid take its view-state branch for this request.
        IsDirtyLoad = true;
        string Excludedays = "";
        Excludedays = dtp_ExcludeDate.SelectedDate.Value.ToString("yyyy-MM-dd");

        if (Excludedays.Trim() != "")
        {
            if (String.IsNullOrWhiteSpace(ExcludeDays))
            {
                ExcludeDays = string.Empty;
            }
            ExcludeDays = ExcludeDays.Replace(Excludedays, "");
            ExcludeDays += Excludedays + ",";
        }

        PopulateDataGrid();
    }

    protected void Grid_ExludeSMSDays_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        string Excludedays = "";
        string SelExcludedays = "";
        foreach (string day in GetListedDays())
        {
            DateTime date = Convert.ToDateTime(day);
            string dtFormat = date.ToString("yyyy-MM-dd");
            Excludedays = Excludedays.Replace("," + (dtFormat) + ",", ",");
            Excludedays += (dtFormat) + ",";
        }
        foreach (GridDataItem item in Grid_ExludeSMSDays.SelectedItems)
        {
            // Reads the date from the row's ExcludeDays data key and normalises it to the same
            // format as the list, so the Replace below can match it.
            String dtFormat = Convert.ToDateTime(item.GetDataKeyValue("ExcludeDays")).ToString("yyyy-MM-dd");
            SelExcludedays = SelExcludedays.Replace("," + (dtFormat) + ",", ",");
            SelExcludedays += (dtFormat) + ",";
        }

        // Each selected date is removed from the list on its own, together with its comma.
        foreach (string sel in SelExcludedays.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            Excludedays = Excludedays.Replace(sel + ",", "");
        }
        ExcludeDays = Excludedays;
        ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new ralroNor.Data_Access_Layler.SettingsManagement();

        // Only the ExcludeDays value is written; the stored flags are left as they are.
        objSettingsManagement.UpdateSettingsScaler("ExcludeSMSDays", "ExcludeDays", ExcludeDays);
        PopulateDataGrid();
        str = "Deleted Successfully";
        MessageBox(str);
    }

    /// <summary>
    /// Binds the grid from the stored list on a normal load, or from the view-state list plus the
    /// picked date after Add, and stores whichever list it used back in view state.
    /// </summary>
    private void PopulateDataGrid()
    {
        string excludeDays = "";

        if (!IsDirtyLoad)
        {
            ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new ralroNor.Data_Access_Layler.SettingsManagement();
            objExcludeSMSDays = objSettingsManagement.GetExcludeSMSDaysDetails();

            ExcludeDays = objExcludeSMSDays.ExcludeDays;

            excludeDays = ExcludeDays;
        }
        else
        {
            string Excludedays = "";
            // The full list last bound to the grid is kept in view state, so the rebuilt list
            // keeps the dates of every page plus the new date.
            foreach (string day in GetListedDays())
            {
                DateTime date = Convert.ToDateTime(day);
                string dtFormat = date.ToString("yyyy-MM-dd");
                Excludedays = Excludedays.Replace("," + (dtFormat) + ",", ",");
                Excludedays += (dtFormat) + ",";
            }

            // With list "A,B," and picked date C this gives "A,B,,C"; the empty entry is skipped
            // when rows are built.
            excludeDays = Excludedays + "," + dtp_ExcludeDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        }

        ExcludeDays = excludeDays;
        // Later postbacks (Add, Save, Delete) read the list from here through GetListedDays.
        ViewState["ExcludeDays"] = ExcludeDays;

        DataTable dt = new DataTable(ExcludeDays);
        dt.Columns.Add("DayName");
        dt.Columns.Add("ExcludeDays");

        if (!string.IsNullOrWhiteSpace(ExcludeDays))
        {
            foreach (string str in (ExcludeDays).Split(','))
            {
                if (str != "")
                {
                    var dr = dt.NewRow();
                    // Each row holds the weekday name and the normalised date; parsing uses the
                    // current culture.
                    DateTime excdate = Convert.ToDateTime(str).Date;
                    dr["DayName"] = excdate.ToString("dddd");
                    dr["ExcludeDays"] = excdate.ToString("yyyy-MM-dd");
                    dt.Rows.Add(dr);
                }
            }
        }

        Grid_ExludeSMSDays.DataSource = dt;
        Grid_ExludeSMSDays.DataBind();

    }

    private string[] GetListedDays()
    {
        // Missing view state becomes an empty string and so an empty array, and empty entries from
        // doubled or trailing commas are dropped.
        return Convert.ToString(ViewState["ExcludeDays"]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
    }

    private void MessageBox(string str)
    {
        // Shows the text in a 400 by 40 alert; the Replace finds nothing, so the title stays
        // "ExcludeDays".
        RadWindowManager1.RadAlert(str, 400, 40, "ExcludeDays".Replace("CustomizeFormat", ""), "");

    }

}
