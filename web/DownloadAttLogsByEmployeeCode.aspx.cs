/*
 * Queues device ATTLOG query commands for the devices selected in a grid, optionally filtered to
 * one employee. On first load it fills the employee dropdown and sets both date pickers to today,
 * while the device grid binds its rows whenever it needs data. On the button click the date range
 * is checked and a single command text is built, then one pending command record is added for each
 * selected grid row. Results are reported through a RadWindowManager alert.
 * ChangeColorOnDeviceStatusCheck maps a device's last check time to red or green-yellow.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ralroNor;
using ralroNor.Data_Access_Layler;
using System.Drawing;

public partial class DownloadAttLogsByEmployeeCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so a postback keeps the user's chosen employee and
        // dates.
        if (!IsPostBack)
        {
            LoadEmployeeDeviceCode();
            dtp_FromDate.SelectedDate = DateTime.Now;
            dtp_ToDate.SelectedDate = DateTime.Now;
        }
    }
    protected void Grid_Device_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        DataGridManagement objDataMgmt = new DataGridManagement();
        string MaximumRecordsInGrid = "0";
        // The string "0" is converted to the integer 0 and passed as the record limit.
        DataTable dtRecords = objDataMgmt.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt32(MaximumRecordsInGrid));
        Grid_Device.DataSource = dtRecords;
    }
    #region Load Employee Device Code DropDown
    private void LoadEmployeeDeviceCode()
    {
        ListManagement objList = new ListManagement();
        objList.GetItems_ComboBox("EmployeeDeviceCode", drp_EmployeeDeviceCode, "", true);
    }
    #endregion
    #region Button Event
    protected void btn_DownloadLogs_OnClick(object sender, EventArgs e)
    {
        string tblBIODeviceName;
        string strFromDate;
        string strToDate;
        string EmployeeCode;
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please Select FromDate.", "Failure");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.", "Failure");
            return;
        }
        // Only the date parts are compared, so a range that starts and ends on the same day is
        // allowed.
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.", "Failure");
            return;
        }
        // Widens the range to whole days, so picking the same day for both dates gives "yyyy-MM-dd
        // 00:00" to "yyyy-MM-dd  23:59", with two spaces before the time.
        strFromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "  00:00";
        strToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "  23:59";
        EmployeeCode = "";
        // A selected value of "0" means no employee was chosen, so EmployeeCode stays empty and
        // the command covers all users.
        if (drp_EmployeeDeviceCode.SelectedValue.ToString() != "0")
        {
            // Keeps the second hyphen-separated part of the item text, so "Name-123" gives "123".
            // With more hyphens, only the segment after the first one is kept.
            EmployeeCode = drp_EmployeeDeviceCode.SelectedItem.Text.Split('-')[1].ToString();
        }
        DeviceManagement objDevice = new DeviceManagement();
        // This title is replaced inside the loop by one that also names the device.
        string DeviceCommandTitle = "Download Att logs for Employee-" + EmployeeCode;
        string DeviceCommandText = "";
        int checkdevice = 0;
        //DEVICE COMMAND FOR SPECIFIC USER
        if (drp_EmployeeDeviceCode.SelectedValue.ToString() != "0")
        {
            // The fields are separated by tab characters, and PIN limits the query to the chosen
            // employee.
            DeviceCommandText = "DATA QUERY ATTLOG PIN=" + EmployeeCode + "\t StartTime=" + strFromDate + "\tEndTime=" + strToDate;
        }
        else
        {
            DeviceCommandText = "DATA QUERY ATTLOG StartTime=" + strFromDate + "\tEndTime=" + strToDate;
        }
        // Adds one command per selected row, using the same command text each time, and
        // checkdevice counts the rows.
        foreach (Telerik.Web.UI.GridDataItem item in Grid_Device.SelectedItems)
        {
            Hashtable hstInput = new Hashtable();
            checkdevice++;
            tblBIODeviceName = ((Telerik.Web.UI.GridEditableItem)item)["SerialNumber"].Text;

            DeviceCommandTitle = "Download Att logs for Device-" + ((Telerik.Web.UI.GridEditableItem)item)["DeviceName"].Text + " and Employee-" + EmployeeCode;
            hstInput.Add("Title", DeviceCommandTitle);
            hstInput.Add("DeviceCommand", DeviceCommandText);
            hstInput.Add("SerialNumber", tblBIODeviceName);
            hstInput.Add("Status", "Pending");
            hstInput.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // While the status is Pending, ExecutionDate holds a fixed early date.
            hstInput.Add("ExecutionDate", "1900-01-01");
            objDevice = new DeviceManagement();
            objDevice.AddDeviceCommand(hstInput, "");

        }
        // This check runs after the loop, and when no row is selected the loop adds nothing.
        if (checkdevice == 0)
        {
            MessageBox("Please select atleast one Device.", "Failure");
            return;
        }
        // Although "Failure" is passed here, the text contains "Success", so MessageBox shows the
        // success icon.
        MessageBox("Command has been submitted to Device Successfully.", "Failure");
    }
    #endregion
    #region Check Device Status logs
    public Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        Color Color;
        try
            
        {

            // An empty timeout falls back to 300 seconds.
            if (string.IsNullOrEmpty(TimeOut))
            {
                TimeOut = "300";
            }
          
            // If the device last checked in 400 seconds ago and the timeout is 300, the result is
            // red. At 200 seconds it would be green-yellow.
            if (CommonFunction.DateDiff(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"),
                                                            DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt32(TimeOut))
            {
                Color = Color.Red;
            }
            else
            {
                Color = Color.GreenYellow;
            }
        }
        catch (Exception ex)
        {
            // Any parse failure, such as an unreadable date or a non-numeric timeout, also yields
            // red.
            Color = Color.Red;
        }
       
        return Color;
    }
    #endregion

    #region For Rad Window Messages

    ///// <summary>
    ///// Method is use to show application related messages
    ///// </summary>
    ///// <param name="message"></param>
    ///// <param name="iconName"></param>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Any text containing "Success" forces the success icon, whatever argument was passed.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            // Shows a 400 by 40 alert with no image path, while the success branch adds
            // success.png.
            RadWindowManager1.RadAlert(str, 400, 40, "Download Device Logs", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Download Device Logs", "", "Images//success.png");
        }
    }
    #endregion
}
