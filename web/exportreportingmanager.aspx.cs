using System; 
using System.IO; 
 
using ralroNor;
using ralroNor.Data_Access_Layler;

 
public partial class ExportReportingManager : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ExportReportingManagerDetails();

    }
    public void ExportReportingManagerDetails()
    {
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        string empdetails = objEmployeeManagement.ExportEmployeeReportingManagerDetails();

        //Removing \n For EOF file error
        if (empdetails.EndsWith("\n"))
        {
            empdetails = empdetails.Remove(empdetails.LastIndexOf("\n"));
        }

        // Every export uses its own file name, so two users exporting at once don't share a file.
        string strCsvPath = Server.MapPath("FileUpload_PostedFile//") + "EmployeeReportingManagerDetails_" + Guid.NewGuid().ToString("N") + ".csv";
        File.WriteAllText(strCsvPath, empdetails);

        //To Export
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeReportingManagerDetails.csv\"");
        Response.WriteFile(strCsvPath, true);
        File.Delete(strCsvPath);
        Response.End(); 
    }
}
