/*
 * Takes an uploaded comma-separated file of users and, for each data row, queues a pending device
 * command that sets the user's group according to the block or unblock choice. The import button
 * saves the first uploaded file under FileUpload_PostedFile with a .csv extension, overwriting any
 * same-named file, then reads it whole and splits it into rows. Blank rows and rows containing the
 * header text are skipped. Each other row supplies PIN, name and device serial number from its
 * first three fields. An alert follows the loop, and the close button emits a startup script that
 * closes the dialog in the browser.
 */
using System;
using System.Collections;
using System.Web.UI;
using Telerik.Web.UI;
using ralroNor;

public partial class ImportBlockUnblockUser : System.Web.UI.Page
{
    # region properties

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        { return (System.Web.Profile.DefaultProfile)(this.Context.Profile); }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        { return (ASP.global_asax)(this.Context.ApplicationInstance); }
    }

    #endregion


    protected void Page_Load(object sender, EventArgs e)
    {

    }

  protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportOutDoorEntries();
    }

    private void ImportOutDoorEntries()
    {
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile file = fleup_Path.UploadedFiles[0];
            // Keeps the uploaded base name but forces the extension, so "staff.txt" is stored as
            // "staff.csv".
            string storedFileName = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileName(file.GetName())) + ".csv";
            string targetFilePath = Server.MapPath("FileUpload_PostedFile//" + storedFileName);
            file.SaveAs(targetFilePath, true);

            // Splitting on '\n' alone leaves a trailing '\r' on Windows rows; the Trim on each
            // field removes it.
            string[] allEmployeeInfo = System.IO.File.ReadAllText(targetFilePath).Split('\n');
            System.Globalization.CultureInfo cultureInfo = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            cultureInfo.DateTimeFormat.ShortDatePattern = "";
            System.Text.StringBuilder strb = new System.Text.StringBuilder();
            foreach (var eInfo in allEmployeeInfo)
            {
                if (!eInfo.Contains("EmployeeCodeInDevice,") && eInfo.Trim() != "")
                {

                    // A non-blank row with fewer than three fields throws here, which stops the
                    // import before the success alert.
                    string[] ary = eInfo.Split(',');
                    string b = "5";
                    // Any selection other than "UnBlock" gives group 5. For example, row
                    // "101,A,S1" with UnBlock yields "DATA UPDATE USERINFO PIN=101\tName=A\tGrp=1"
                    // for serial S1.
                    if (drp_BlockStatus.SelectedItem.Text == "UnBlock")
                    {
                        b = "1";
                    }
                    string strCommand = "DATA UPDATE USERINFO PIN=" + ary[0].ToString().Trim() + "\tName=" + ary[1].ToString().Trim() + "\tGrp=" + b;
                     string strTitle = drp_BlockStatus.SelectedItem.Text+" User " + ary[1].ToString().Trim();

                    Hashtable _objCmndCmdParams = new Hashtable();
                    _objCmndCmdParams.Add("Title", strTitle);
                    _objCmndCmdParams.Add("DeviceCommand", strCommand);
                    _objCmndCmdParams.Add("SerialNumber", ary[2].ToString().Trim());
                    _objCmndCmdParams.Add("Status", "Pending");
                    _objCmndCmdParams.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    _objCmndCmdParams.Add("ExecutionDate", "1900-01-01");
                    ralroNor.Data_Access_Layler.DeviceManagement _objDevice = new ralroNor.Data_Access_Layler.DeviceManagement();
                    _objDevice.AddDeviceCommand(_objCmndCmdParams, "");
                }
            }
            MessageBox("imported successfully.");
        }
    }


    private void MessageBox(string str)
    {
        // Turns newlines into ".</br>" so that multi-line text shows on separate lines in the
        // RadAlert.
        str = str.Replace(Environment.NewLine, ".</br>");
        RadWindowManager1.RadAlert(str, 400, 40, ("Import Employee OutDoor Entries"), "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // $find looks up the client-side RadWindow object by its ClientID.
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); ";
        script += "}f();";

        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
