/*
 * Turns an entity name into a query, runs it with a caller-supplied filter and returns the rows as
 * a DataView. The query is either a literal written here or a string field inherited from
 * eTimeMate.DatabaseGlobal. Loading is left to the inherited eTime_FillDataTable, so the class
 * keeps no state between calls.
 */
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Drawing;
using ralroNor;

namespace ralroNor.Data_Access_Layler
{
    class DataViewManagement : eTimeMate.DatabaseGlobal
    {
       
        /// <summary>
        /// EntityName is matched by an exact, case-sensitive string comparison, so "employee" does
        /// not select the Employee query.
        /// </summary>
        public DataView GetDataView(string EntityName, string FilterExpression)
        {
            // A new table on each call means each returned view has its own rows. Sorting or
            // filtering one view leaves views from earlier calls untouched.
            DataTable dtbl = new DataTable();
            string strQry = string.Empty;

            switch (EntityName)
            {

                case "SystemUser":
                    strQry = vw_SystemUsers;
                    break;
                
                // Company and Category are the only cases written inline. Both keep only rows
                // whose RecordStatus is 1, the same flag DeleteDepartment sets to 0 when it
                // retires a department.
                case "Company":
                    strQry = "Select * from Companies where RecordStatus=1";
                    break;

                case "Category":
                    strQry = "select * from Categories where RecordStatus=1";
                    break;



                case "CompanyDepartment":
                    strQry = vw_Departments;
                    break;

                case "Employee":
                    strQry = vw_Employees;
                    break;

                case "Device":
                    strQry = vw_Devices;
                    break;

                case "DeviceLog":
                    strQry = vw_DeviceLogs;
                    break;

                case "CanteenItem":
                    strQry = vw_CanteenItem;
                    break;

                case "CanteenTiming":
                    strQry = vw_CanteenTimings;
                    break;

                case "EmployeesBio":
                    strQry = vw_EmployeesBios;
                    break;

                case "LeaveType":
                    strQry = vw_LeaveType;
                    break;

                case "Shift":
                    strQry = vw_Shift;
                    break;

                case "Holiday":
                    strQry = vw_Holidays;
                    break;

                case "CompanyDepartmentShift":
                    strQry = vw_DepartmentShift;
                    break;
                case "EmployeeShift":
                    strQry = vw_EmployeeShift;
                    break;

                case "EmployeeLeaveEntry":
                    strQry = vw_EmployeeLeaveEntry;
                    break;

                case "EmployeeSpecialEntry":
                    strQry = vw_SpecialEntry;
                    break;

            }
            // FilterExpression is passed through unchanged next to the query, and how it is
            // applied is up to eTime_FillDataTable. dtbl must be filled in place, because its
            // DefaultView is what gets returned.
            eTime_FillDataTable(strQry,FilterExpression, dtbl);
                
            return dtbl.DefaultView;
        }
        
    }
}
