/*
 * Keeps the Departments table through validated add and edit, guarded soft deletion, and lookups
 * by short name or id. Field values arrive in a Hashtable keyed by column name and are turned into
 * SQL by the inherited generateInsertCommand and generateUpdateCommand. Each successful change
 * also writes a line through a LoggingManagement instance the class owns. Deletion renames the row
 * with a Del_ prefix and clears RecordStatus. Because the duplicate-name check ignores
 * RecordStatus, that rename is what lets a retired name be used again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;

namespace ralroNor.Data_Access_Layler
{
    public class DepartmentManagement : eTimeMate.DatabaseGlobal
    {
        private LoggingManagement objLoggingManagement = new LoggingManagement();

        /// <summary>
        /// Returns a user-facing message either way: validateDepartment's text when a check fails,
        /// otherwise a success text. An empty string from validation means "valid".
        /// </summary>
        public string AddorEditDepartment(Hashtable objHashtable, string FilterExpression)
        {
            string strValid = validateDepartment(objHashtable);


            string strQry = "";

            if (strValid == "")
            {
                // Convert.ToInt32 turns a null value into 0, so a missing DepartmentId key is
                // treated like 0 and leads to an insert. Any id above 0 leads to an update.
                if (Convert.ToInt32(objHashtable["DepartmentId"]) > 0)
                {
                    // Removing the key changes the caller's Hashtable, so DepartmentId is not
                    // written as a column. For an update, the target row is chosen only by
                    // FilterExpression.
                    objHashtable.Remove("DepartmentId");
                    strQry = generateUpdateCommand("Departments", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strQry);
                    objLoggingManagement.InserLog(" Update Department -" + objHashtable["DepartmentSName"].ToString());
                    return "Department Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("DepartmentId");
                    strQry = generateInsertCommand("Departments", objHashtable);
                    eTime_ExecuteNonQuery(strQry);
                    objLoggingManagement.InserLog(" Added Department -" + objHashtable["DepartmentSName"].ToString());
                    return "Department Added Successfully.";
                }
            }
            else
            {
                return strValid;
            }

        }

        /// <summary>
        /// Returns 0 when no active department has that short name. A null name is searched as
        /// empty, and single quotes are doubled, so O'Hara becomes O''Hara inside the literal.
        /// </summary>
        public int getDepartmentIdByDepartmentSName(string DepartmentSName)
        {
            string strQry = "select DepartmentId from Departments where DepartmentSName='" + (DepartmentSName ?? "").Replace("'", "''") + "' and RecordStatus=1";
            object objRetValue = eTime_ExecuteScalar(strQry);
            if (objRetValue == DBNull.Value || objRetValue == null)
                return 0;
            else
                return Convert.ToInt32(objRetValue);

        }

        /// <summary>
        /// Checks run in order and the first failure is returned: blank short name, blank full
        /// name, short name longer than 50 after trimming, then a duplicate. A trimmed 50-character
        /// name passes and 51 fails. The keys DepartmentSName and DepartmentFName must be present,
        /// since ToString is called on them directly.
        /// </summary>
        public string validateDepartment(Hashtable objHashtable)
        {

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
                // The count is not limited to active rows, so retired departments still block
                // their exact old name. DepartmentId<> leaves out the row being edited, which lets
                // an edit keep its own name.
                string strCmd = "SELECT Count(*) from Departments where DepartmentSName='" + objHashtable["DepartmentSName"].ToString().Replace("'", "''") + "' and DepartmentId<>" + Convert.ToInt32(objHashtable["DepartmentId"]).ToString();
                int Cnt = Convert.ToInt32(eTime_ExecuteScalar(strCmd));
                if (Cnt > 0)
                {
                    return "Department Name is already exists";
                }

            }

            return "";
        }

        /// <summary>
        /// Refuses while any DepartmentShifts row references the department, whatever its state. It
        /// also refuses while any active employee is assigned to it. Only when both counts are 0
        /// does it retire the row.
        /// </summary>
        public string DeleteDepartment(int DepartmentId)
        {

            string strQry = "SELECT Count(*) from DepartmentShifts where DepartmentId=" + DepartmentId.ToString();
            string strQry1 = "SELECT Count(*) from Employees where DepartmentId=" + DepartmentId.ToString() + " and RecordStatus=1";

            // The prefix turns "Sales" into "Del_Sales", so validateDepartment no longer finds
            // "Sales" and a new department may take that name.
            string strCmd = "Update Departments set DepartmentSName='Del_'+DepartmentSName, RecordStatus=0 where DepartmentId=" + DepartmentId.ToString();

            int Cnt = 0;
            Cnt = Convert.ToInt32(eTime_ExecuteScalar(strQry));
            if (Cnt > 0)
            {
                return "Department shifts exists in this department, You can not delete";
            }
            else
            {
                Cnt = Convert.ToInt32(eTime_ExecuteScalar(strQry1));
                if (Cnt > 0)
                {
                    return "Employee exists in this department, You can not delete";
                }
                else
                {
                    eTime_ExecuteNonQuery(strCmd);
                    objLoggingManagement.InserLog(" Department Department -" + DepartmentId);
                    return "Department Deleted Successfully.";
                }
            }

        }

        /// <summary>
        /// Reads only the first row returned, and RecordStatus is not filtered, so a retired
        /// department comes back with its Del_ name. The id is expected to exist.
        /// </summary>
        public ClassObj.Department GetDepartmentDetails(int DepartmentId)
        {
            ClassObj.Department objDepartment = new ClassObj.Department();
            string strQry = "select * from Departments where DepartmentId=" + DepartmentId.ToString();

            OleDbDataReader objSDR = (eTime_ExecuteReader(strQry));

            objSDR.Read();
            objDepartment.DepartmentFName = objSDR["DepartmentFName"].ToString();
            objDepartment.DepartmentSName = objSDR["DepartmentSName"].ToString();
            objDepartment.Description = objSDR["Description"].ToString();
           
            objSDR.Close();

            return objDepartment;
        }

        /// <summary>
        /// Ids are returned as strings, covering active departments only, in the order the database
        /// yields them.
        /// </summary>
        public IList<string> GetDistinctDepartmentIds()
        {

            IList<string> iList = new List<string>();
            string strQry = string.Empty;
            strQry = "select DepartmentId from Departments where RecordStatus=1";

            OleDbDataReader objSDR = (eTime_ExecuteReader(strQry));

            while (objSDR.Read())
            {
                iList.Add(objSDR["DepartmentId"].ToString());

            }
            objSDR.Close();

            return iList;
        }

    }
}
