/*
 * Streams employee data to the browser as a downloaded file, picked by the ActionName query value.
 * "ExportEmployeeDetails" yields a CSV; any other value yields an .xlsx built from a DataTable.
 * Each export method gets its data from the EmployeeManagement data-access class and writes a temp
 * file with a GUID in its name under FileUpload_PostedFile. It then sends that file as an
 * attachment under a fixed download name, deletes it, and ends the response.
 */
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
        // The match is exact and case-sensitive, so "exportemployeedetails" falls through to the
        // Excel export.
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
        // Drops a single trailing newline; because the text ends with "\n", LastIndexOf finds that
        // final character, so "a\nb\n" becomes "a\nb".
        if (AllEmployeeDetails.EndsWith("\n"))
        {
            AllEmployeeDetails = AllEmployeeDetails.Remove(AllEmployeeDetails.LastIndexOf("\n"));
        }
        string[] Lines = AllEmployeeDetails.Split('\n');

        // Every export uses its own file name, so two users exporting at once don't share a file.
        string strCsvPath = Server.MapPath("FileUpload_PostedFile//") + "EmployeeDetails_" + Guid.NewGuid().ToString("N") + ".csv";
        File.WriteAllText(strCsvPath, AllEmployeeDetails);
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeDetails.csv\"");
        // Passing true reads the file into memory first, which is why the temp file can be deleted
        // on the next line.
        Response.WriteFile(strCsvPath, true);
        File.Delete(strCsvPath);
        // Ends the response here so no page markup is appended to the downloaded file.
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

        string strCsvPath = Server.MapPath("FileUpload_PostedFile//") + "EmployeeOtherDetails_" + Guid.NewGuid().ToString("N") + ".csv";
        // WriteAllLines adds the platform line terminator after every line, including the last.
        System.IO.File.WriteAllLines(strCsvPath, Lines);
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeOtherDetails.csv\"");
        Response.WriteFile(strCsvPath, true);
        File.Delete(strCsvPath);
        Response.End();
    }

    public void ExportEmployeeOtherDetailsDataTable()
    {
        ralroNor.Data_Access_Layler.EmployeeManagement EmpMgt = new ralroNor.Data_Access_Layler.EmployeeManagement();
        System.Data.DataTable dt = EmpMgt.ExportEmployeeOtherDetailsDatatable();
        string FileName = "EmployeeOtherDetails.xlsx";
        // The GUID prefix keeps the temp file unique on disk, while the header below still offers
        // the plain name.
        string Sourcefile = AppDomain.CurrentDomain.BaseDirectory + @"FileUpload_PostedFile\" + Guid.NewGuid().ToString("N") + FileName;
        ralroNor.CreateExcelFile.CreateExcelDocument(dt, Sourcefile);

        Response.Clear();
        Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + FileName + "\"");
        Response.WriteFile(Sourcefile, true);
        File.Delete(Sourcefile);
        Response.End();
    }
}
