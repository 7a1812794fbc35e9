using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.IO;

public partial class ExportEmployeeDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["ActionName"].Equals("ExportEmployeeDetails"))
        {
            ExportEmployeesDetails();
        }
        else
        {
            ExportEmployeeOtherDetailsDataTable();
        }
            
    }
    public void ExportEmployeesDetails()
    {
        ralroNor.Data_Access_Layler.EmployeeManagement EmpMgt = new ralroNor.Data_Access_Layler.EmployeeManagement();
        string AllEmployeeDetails = EmpMgt.ExportEmployeeDetails();
        if (AllEmployeeDetails.EndsWith("\n"))
        {
            AllEmployeeDetails = AllEmployeeDetails.Remove(AllEmployeeDetails.LastIndexOf("\n"));
        }
        string[] Lines = AllEmployeeDetails.Split('\n');

        if (File.Exists(Server.MapPath("FileUpload_PostedFile//") + "EmployeeDetails.csv"))
        {
            File.Delete(Server.MapPath("FileUpload_PostedFile//") + "EmployeeDetails.csv");
        }
        File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + "EmployeeDetails.csv", AllEmployeeDetails);
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeDetails.csv\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + "EmployeeDetails.csv");
        Response.End();
    }

    public void ExportEmployeeOtherDetails()
    {
        ralroNor.Data_Access_Layler.EmployeeManagement EmpMgt = new ralroNor.Data_Access_Layler.EmployeeManagement();
        string AllEmployeeDetails = EmpMgt.ExportEmployeeOtherDetails();
        if (AllEmployeeDetails.EndsWith("\n"))
        {
            AllEmployeeDetails = AllEmployeeDetails.Remove(AllEmployeeDetails.LastIndexOf("\n"));
        }
        string[] Lines = AllEmployeeDetails.Split(new char[] { '\n' }); 

        System.IO.File.WriteAllLines(Server.MapPath("FileUpload_PostedFile//") + "EmployeeOtherDetails.csv", Lines);
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeOtherDetails.csv\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + "EmployeeOtherDetails.csv");
        Response.End();
    }

    public void ExportEmployeeOtherDetailsDataTable()
    {
        ralroNor.Data_Access_Layler.EmployeeManagement EmpMgt = new ralroNor.Data_Access_Layler.EmployeeManagement();
        System.Data.DataTable dt = EmpMgt.ExportEmployeeOtherDetailsDatatable();
        string FileName = "EmployeeOtherDetails.csv";
        string Sourcefile = AppDomain.CurrentDomain.BaseDirectory + @"FileUpload_PostedFile\" + FileName;
        ralroNor.CreateExcelFile.CreateExcelDocument(dt, Sourcefile);

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeOtherDetails.csv\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + "EmployeeOtherDetails.csv");
        Response.End();
    }
}
