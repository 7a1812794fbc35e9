/*
 * Manages the Departments table: validation, add-or-edit, soft delete, one-row lookup and the list
 * of active ids. AddorEditDepartment calls validateDepartment first and writes only when it
 * returns an empty string. The returned strings are user messages, not codes. Deletion is refused
 * while shifts or active employees refer to the department; otherwise the row is marked inactive
 * and its short name is renamed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public class DocumentTemplateManagement : eTimeMate.DatabaseGlobal
    {

        #region Department

        /// <summary>
        /// One logger per instance; the add, update and delete paths each write a log line through
        /// it.
        /// </summary>
        LoggingManagement objLoggingManagement = new LoggingManagement();
        //Added / Update / Delete -Departments
        public string AddorEditDepartment(Hashtable objHashtable, string FilterExpression)
        {
            //Check all Business Rule Violations
            string errorMessage = validateDepartment(objHashtable);
            string strSQLCmd = "";
            // An id above 0 means update through FilterExpression, which must select the row. An
            // id of 0, a negative id or a missing key (Convert.ToInt32 of null gives 0) means
            // insert. DepartmentId is removed only after validation because validateDepartment
            // reads it, and the removal changes the caller's hashtable.
            if (errorMessage == "")
            {
                //Data Saving Operation
                if (Convert.ToInt32(objHashtable["DepartmentId"]) > 0)
                {
                    //Update
                    objHashtable.Remove("DepartmentId");
                    strSQLCmd = generateUpdateCommand("Departments", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQLCmd);
                    objLoggingManagement.InserLog(" Update Departments-" + objHashtable["DepartmentSName"].ToString());
                    return "Department Updated Successfully.";
                }
                else
                {
                    //Insert
                    objHashtable.Remove("DepartmentId");
                    strSQLCmd = generateInsertCommand("Departments", objHashtable);
                    eTime_ExecuteNonQuery(strSQLCmd);
                    objLoggingManagement.InserLog(" Added New Record in  Departments -" + objHashtable["DepartmentSName"].ToString());
                    return "Department Added Successfully.";
                }
            }
            else
            {
                //Business Rule Exception
                return errorMessage;
            }
        }

        /// <summary>
        /// Checks run in order and the first failure message is returned: empty short name, empty
        /// full name, short name longer than 50 after trimming, then a duplicate short name. Both
        /// name keys must be present, since ToString on a missing entry throws.
        /// </summary>
        public string validateDepartment(Hashtable objHashtable)
        {
            //Check for Business Rule Violations
            if (objHashtable["DepartmentSName"].ToString().Trim() == "")
            {
                return "Please enter the Department name.";
            }
            else if (objHashtable["DepartmentFName"].ToString().Trim() == "")
            {
                return "Please enter the Department Full Name.";
            }
            else if (objHashtable["DepartmentSName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Department name with less than 50 character.";
            }
            else
            {
                // The id filter leaves out the row being edited. Editing id 5 named HR counts only
                // other rows named HR, and a new record (id 0) is compared with every row. Deleted
                // rows are counted too, which is why deletion renames them.
                string strSQLCmd = "SELECT Count(*) from Departments where DepartmentSName='" + objHashtable["DepartmentSName"].ToString().Replace("'", "''") + "' and DepartmentId<>" + Convert.ToInt32(objHashtable["DepartmentId"]).ToString();
                int cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQLCmd));
                if (cnt > 0)
                {
                    return "Department Name is already exists";
                }
            }
            return "";
        }

        /// <summary>
        /// Shift assignments block deletion whatever their status, but employees block it only when
        /// RecordStatus is 1. The shift check runs first, so its message wins when both apply.
        /// </summary>
        public string DeleteDepartment(int DepartmentId)
        {
            string strSQLCmd = "SELECT Count(*) from DepartmentShifts where DepartmentId=" + DepartmentId.ToString();
            string strSQLCmd1 = "SELECT Count(*) from Employees where DepartmentId=" + DepartmentId.ToString() + " and RecordStatus=1";
            // Soft delete: the Del_ prefix frees the short name for the duplicate check, which has
            // no RecordStatus filter. For example, HR becomes Del_HR and a new HR can then be
            // added.
            string strFilterExp = "Update Departments set DepartmentSName='Del_'+DepartmentSName, RecordStatus=0 where DepartmentId=" + DepartmentId.ToString();
            int cnt = 0;
            cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQLCmd));
            if (cnt > 0)
            {
                return "Department shifts exists in this department, You can not delete";
            }
            else
            {
                cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQLCmd1));
                if (cnt > 0)
                {
                    return "Employee exists in this department, You can not delete";
                }
                else
                {
                    eTime_ExecuteNonQuery(strFilterExp);
                    objLoggingManagement.InserLog("Department Deleted -" + DepartmentId.ToString());
                    return "Department Deleted Successfully.";
                }
            }
        }

        public Department GetDepartmentDetails(int DepartmentId)
        {
            Department dept = new Department();
            string strSQLCmd = "select * from Departments where DepartmentId=" + DepartmentId.ToString();
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQLCmd);

            // The Read result is not checked, so an unknown id makes the next column access throw
            // instead of returning an empty Department.
            objOleDbDataReader.Read();
            dept.DepartmentFName = objOleDbDataReader["DepartmentFName"].ToString();
            dept.DepartmentSName = objOleDbDataReader["DepartmentSName"].ToString();
            dept.Description = objOleDbDataReader["Description"].ToString(); 
            objOleDbDataReader.Close();

            return dept;
        }

        public IList<string> GetDistinctDepartmentIds()
        {
            IList<string> objArrList = new List<string>();
            string strSQLCmd = string.Empty;
            // Only active departments (RecordStatus=1) are listed, as strings; if there are none
            // the list is empty.
            strSQLCmd = "select DepartmentId from Departments where RecordStatus=1";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQLCmd);
            while (objOleDbDataReader.Read())
            {
                objArrList.Add(objOleDbDataReader["DepartmentId"].ToString());
            }
            objOleDbDataReader.Close();
            return objArrList;
        }

        #endregion
    }
}
