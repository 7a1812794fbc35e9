/*
 * Reads an uploaded text file of employee codes and queues fingerprint-upload commands for the
 * device chosen in the drop-down. On first load the drop-down is filled with devices. Clicking
 * import saves the upload under a random server-side name and reads it line by line. For each
 * employee code it finds the stored fingerprint templates in memory and writes one pending command
 * per template through DeviceManagement. A RadWindowManager alert then reports the result, and the
 * close button shuts the dialog window in the browser.
 */
#region References

using System;
using System.Data;
using System.Web;
using System.Reflection;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor.ClassObj;
using log4net;
using Telerik.Web.UI;
using System.Web.Configuration;
using ralroNor.Data_Access_Layler;
using System.Linq;
#endregion

public partial class UploadEmployeesFromExcel : System.Web.UI.Page
{
    #region Private Variables
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private string DestinationPath;
    private int BUFMAXSIZE = 256;
    ParallelDatabaseExport objParallelDatabaseExport;
    DataTable objEmployeeBioDatatable;
    #endregion

    #region Main
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling the list only on the first request keeps the user's device selection across the
        // import postback.
        if (!IsPostBack)
        {
            SystemUser objSession = Session["objSystemUser"] as SystemUser;
            Boolean strIsAdministrator = Convert.ToBoolean(objSession.IsAdmin);
            LoadDevice();
        }
    }

    #endregion

    #region All Button Click Events

    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeeDeviceLogs();
    }

    #endregion

    #region User Defined Functions

    private void LoadDevice()
    {
        ralroNor.Data_Access_Layler.ListManagement objList = new ralroNor.Data_Access_Layler.ListManagement();
        // The selected value of this list is later converted to an integer and used as the device
        // ID.
        objList.GetItems_ComboBox("Device", drp_Device, "", false, "", false, false);
    }

    private void ImportEmployeeDeviceLogs()
    {
        // With no uploaded file the method returns without showing any message.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            // Object Intialization                 
            ralroNor.Data_Access_Layler.DeviceManagement objDeviceManagement = new ralroNor.Data_Access_Layler.DeviceManagement();
            ralroNor.ClassObj.Device objDevice = objDeviceManagement.GetDeviceDetails(Convert.ToInt32(drp_Device.SelectedValue));

            if (objDevice.DeviceDirection == "In Device")
            {

            }
            else if (objDevice.DeviceDirection == "Out Device")
            {

            }


            // get the file
            UploadedFile objDeviceLogFile = fleup_Path.UploadedFiles[0];
            // save to your folder under a server-generated name
            string sFilePath = Server.MapPath("FileUpload_PostedFile//" + Guid.NewGuid().ToString("N"));
            // The name is a Guid in "N" format, 32 hex digits with no dashes, so it never uses the
            // client's file name.
            objDeviceLogFile.SaveAs(sFilePath, false);

            //Parse the File
            string fileprogress = System.IO.File.ReadAllText(sFilePath);
            // Splitting on '\n' alone leaves a trailing '\r' on each line of a CRLF file, which is
            // why the code is stripped of "\r" below.
            string[] filelines = fileprogress.Split('\n');

            DataGridManagement objDataGridManage = new DataGridManagement();
            // Empty filter arguments load the whole table; matching is then done in memory with
            // DataTable.Select.
            objEmployeeBioDatatable = objDataGridManage.getDataGridRecords("EmployeesBio", "", "", "");
            DataTable objEmployeesPushUsersFP_Datatable = objDataGridManage.getDataGridRecords("EmployeesPushUsersFP", "", "", "");


            foreach (String line in filelines)
            {
                // Skips the header row, which contains "EmployeeCodeInDevice,", and blank lines.
                if (!line.Contains("EmployeeCodeInDevice,") && line.Trim() != "")
                {
                    // Only the first column, the employee code, is read; columns are separated by a
                    // comma, as in the file format, or a tab. Codes with no stored fingerprints
                    // queue nothing.
                    string[] data = line.Split('\t', ',');

                    string DeviceCommand = string.Empty;

                    Hashtable hashTable = new Hashtable();
                    string DeviceID = drp_Device.SelectedValue.ToString();
                    DeviceManagement objDevMgt = new DeviceManagement();
                    // The device's serial number is stored with each queued command, tying it to
                    // the selected device.
                    Device objDeviceDetails = objDevMgt.GetDeviceDetails(Convert.ToInt16(DeviceID));
                    string serialNumber = objDeviceDetails.SerialNumber;  //Serial Number of the device taken from Database                       

                    //Pushing Biometrics

                    string EmployeeCodeInDevice = data[0].Replace("\r", "").Trim();

                    // Doubling single quotes keeps the filter expression valid, so a code O'Neil
                    // becomes 'O''Neil'.
                    DataRow[] rows = objEmployeesPushUsersFP_Datatable.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice.Replace("'", "''") + "'");
                    foreach (DataRow row in rows)
                    {
                        // Title is the page's own Title property, reused here as the command's
                        // title.
                        Title = "Upload User " + EmployeeCodeInDevice + " Fingerprint";
                        string FID = row["FID"].ToString();
                        string FingerPrint = row["FingerPrint"].ToString();
                        // For code 1001 and FID 3 this gives "DATA UPDATE FINGERTMP PIN=1001", a
                        // tab, "FID=3", a tab, then "TMP=" followed by the stored template.
                        string COMMANDSTRING = ("DATA UPDATE FINGERTMP PIN=" + EmployeeCodeInDevice + "\tFID=" + FID + "\tTMP=" + FingerPrint);
                        hashTable = new Hashtable();
                        hashTable.Add("Title", Title);
                        hashTable.Add("DeviceCommand", COMMANDSTRING);
                        hashTable.Add("SerialNumber", serialNumber);
                        hashTable.Add("Status", "Pending");
                        hashTable.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        // Each command is written with Status Pending and a fixed ExecutionDate of
                        // 1900-01-01.
                        hashTable.Add("ExecutionDate", "1900-01-01");
                        objDeviceManagement = new DeviceManagement();
                        objDeviceManagement.AddDeviceCommand(hashTable, DeviceCommand);
                    }
                }
            }
            // Because the text contains "Success", MessageBox switches the icon to Success despite
            // the "Failure" argument; the message appears even when no rows matched.
            MessageBox("Imported Successfully.", "Failure");
        }
    }

    /// <summary>
    /// Any text containing "Success" gets the success image; otherwise only the value "Failure"
    /// gives a plain alert, and every other value also gets the success image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Import Device Logs", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Import Device Logs", "", "Images//success.png");
        }


    }

    #endregion


    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script finds the client-side RadWindow by its ClientID and closes it;
        // RegisterStartupScript runs it once the page loads, keyed by "ShowRadWindow".
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close();}f();";           
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
