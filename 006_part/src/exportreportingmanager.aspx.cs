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

        if (File.Exists(Server.MapPath("FileUpload_PostedFile//") + "EmployeeReportingManagerDetails.csv"))
        {
            File.Delete(Server.MapPath("FileUpload_PostedFile//") + "EmployeeReportingManagerDetails.csv");
        }

        File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + "EmployeeReportingManagerDetails.csv", empdetails);

        //To Export
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeReportingManagerDetails.csv\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + "EmployeeReportingManagerDetails.csv");
        Response.End(); 
    }
}
