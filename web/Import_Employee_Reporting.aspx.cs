/*
 * Imports employee-to-reporting-manager pairs from an uploaded CSV file. The Import button saves
 * the first uploaded file on the server, reads it line by line and sends each employee code and
 * manager code to the data layer, then shows the number of rows in an alert. The Close button
 * closes the dialog window on the client through a startup script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public class ImportEmployeeReportingManager : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected HyperLink lnk_FileFormat;
    protected Telerik.Web.UI.RadAsyncUpload fleup_Path;
    protected Label Label1;
    protected Telerik.Web.UI.RadButton btn_Import;
    protected Telerik.Web.UI.RadButton btn_Close;
    protected Telerik.Web.UI.RadWindow ImportDialog;
    protected Telerik.Web.UI.RadProgressManager RadProgressManager1;
    protected Telerik.Web.UI.RadProgressArea RadProgressArea1;
    protected HtmlGenericControl RadProgess;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeeReportingManagerDetails();
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script is wrapped in a function that runs at once, and it uses ImportDialog.ClientID
        // so that $find can locate the rendered window.
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); }f();";
        Telerik.Web.UI.RadScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }

    private void ImportEmployeeReportingManagerDetails()
    {
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            Telerik.Web.UI.UploadedFile file = fleup_Path.UploadedFiles[0];
            // The extension is always replaced, so an upload named "staff.txt" is saved as
            // "staff.csv".
            string fileName = Path.GetFileNameWithoutExtension(Path.GetFileName(file.GetName())) + ".csv";
            string savedPath = Server.MapPath("FileUpload_PostedFile//" + fileName);
            // Passing true overwrites any earlier upload with the same name.
            file.SaveAs(savedPath, true);
            string line = File.ReadAllText(savedPath);
            string[] abc = line.Split('\n');
            int count = 0;
            foreach (var item in abc)
            {
                // The header row is found by its "EmployeeCode," text, and blank lines are
                // skipped.
                if (!item.Contains("EmployeeCode,") && item.Trim() != "")
                {
                    count = count + 1;
                    string[] values = item.Split(',');
                    var EmployeeCode = values[0];
                    // The second column is not read. For the row "E01,Name,'M07'", this gives
                    // employee E01 and manager M07.
                    var ReportingManagerCode = values[2].Replace("'", "");

                    ralroNor.Data_Access_Layler.EmployeeManagement objEve = new ralroNor.Data_Access_Layler.EmployeeManagement();
                    objEve.ImportReportingManager(EmployeeCode, ReportingManagerCode);
                }
            }
            // The count covers the rows sent to the data layer, not results it reports back.
            MessageBox("Total " + count + " Employees Reporting Manager Imported Successfully.");
        }       
    }
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Reporting Manager", "");
    }
}
