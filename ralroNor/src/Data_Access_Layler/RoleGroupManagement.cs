/*
 * Maintains role groups and their member employees across the RoleGroup and RoleGroupEmployees
 * tables. Saving validates the name, writes the group row, then rebuilds the membership from a
 * comma-separated list of employee ids. Loading returns the group with its members joined back
 * into that same comma-separated form, so a loaded value can be saved again unchanged.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Data;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class RoleGroupManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Reaching the writes means validation has already parsed RoleGroupId as an integer, so
        /// its text parses as a number where it is concatenated into the SQL.
        /// </summary>
        public string AddRoleGroup(string RoleGroupId, string RoleGroupName, string Description, string EmployeeIds)
        {
            string res = validateRoleGroup(RoleGroupId, RoleGroupName);
            string strSQL = "";
            if (res == "")
            {
                // An id above 0 updates the group; otherwise a new row is inserted.
                if (Convert.ToInt32(RoleGroupId) > 0)
                {
                    strSQL = "Update RoleGroup set RoleGroupName='" + EscapeSql(RoleGroupName) + "',Description='" + EscapeSql(Description) + "' where RoleGroupId=" + RoleGroupId;
                    eTime_ExecuteNonQuery(strSQL);
                }
                else
                {
                    strSQL = "Insert into RoleGroup(RoleGroupName,Description) values('" + EscapeSql(RoleGroupName) + "','" + EscapeSql(Description) + "')";
                    eTime_ExecuteNonQuery(strSQL);
                    // The new id is looked up by name. The name matches only one row because
                    // validation rejected any existing group with that name.
                    strSQL = "select RoleGroupId from RoleGroup where RoleGroupName='" + EscapeSql(RoleGroupName) + "'";
                    RoleGroupId = eTime_ExecuteScalar(strSQL).ToString();
                }

                // Membership is replaced, not merged. Every existing row for the group is deleted
                // before the list is re-inserted, so an empty list leaves the group with no
                // members.
                strSQL = "Delete from RoleGroupEmployees   where RoleGroupId=" + RoleGroupId;
                eTime_ExecuteNonQuery(strSQL);
                // EmployeeIds must not be null. "3,7,,12," splits into five entries; the two
                // blanks are skipped and rows for 3, 7 and 12 are inserted. A repeated id is
                // inserted once per occurrence.
                string[] arrEmployees = EmployeeIds.Split(',');
                for (int i = 0; i < arrEmployees.Length; i++)
                {
                    string strEmployeeId = arrEmployees[i];
                    if (!string.IsNullOrWhiteSpace (strEmployeeId))
                    {
                        strSQL = "Insert into RoleGroupEmployees(RoleGroupId,EmployeeId) values('" + RoleGroupId + "','" + EscapeSql(strEmployeeId) + "')";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                }
            }
            else
                return res;
            
            return "Saved Successfully."; 
        }

        /// <summary>
        /// The name is checked first. A blank name returns before RoleGroupId is parsed, and a null
        /// name throws on Trim. The duplicate count ignores the group's own id, so resaving a group
        /// under its current name passes.
        /// </summary>
        public string validateRoleGroup(string RoleGroupId, string RoleGroupName)
        {
            if (RoleGroupName.Trim() == "")
            {
                return "Please enter the RoleGroupName.";
            }
            else
            {
                string strSQL = "SELECT Count(*) from RoleGroup where RoleGroupName='" + EscapeSql(RoleGroupName) + "' and RoleGroupId<>" + Convert.ToInt32(RoleGroupId);
                int count = Convert.ToInt32(eTime_ExecuteScalar(strSQL));
                if (count > 0)
                {
                    return "RoleGroupName is already exists";
                }
                else
                    return "";
            }

        }

        /// <summary>
        /// Deletes the group row and then its membership rows, as two separate statements.
        /// </summary>
        public string DeleteRoleGroup(int RoleGroupId)
        {
            string strSQL = "Delete from RoleGroup where RoleGroupId=" + RoleGroupId.ToString();
            string strSQL1 = "Delete from RoleGroupEmployees where RoleGroupId=" + RoleGroupId.ToString();
            eTime_ExecuteNonQuery(strSQL);
            eTime_ExecuteNonQuery(strSQL1);
            return "RoleGroup Deleted Successfully.";
        }

        /// <summary>
        /// The group row is read through a data reader and its members are filled into a DataTable.
        /// With no group row, the default object is returned and the fetched members go unused.
        /// RoleGroupId is read as Int16, so a value outside that range throws.
        /// </summary>
        public EmployeesRoleGroup GetRoleGroupDetails(int RoleGroupId)
        {
            EmployeesRoleGroup objEmployeesRoleGroup = new EmployeesRoleGroup();
            string strSQL = "select * from RoleGroup where RoleGroupId=" + RoleGroupId.ToString();
            string strSQLEmployess = "select * from RoleGroupEmployees where RoleGroupId=" + RoleGroupId.ToString();
            OleDbDataReader dr =
                        eTime_ExecuteReader(strSQL);
            DataTable dt = new DataTable();
            eTime_FillDataTable(strSQLEmployess, "", dt);
            if (dr.Read())
            {
                objEmployeesRoleGroup.RoleGroupId = Convert.ToInt16(dr["RoleGroupId"]);
                objEmployeesRoleGroup.RoleGroupName = dr["RoleGroupName"].ToString();
                objEmployeesRoleGroup.Description = dr["Description"].ToString();
                string EmployeeIds = "";
                foreach (DataRow dr1 in dt.Rows)
                    EmployeeIds = EmployeeIds + dr1["EmployeeId"].ToString() + ",";
                objEmployeesRoleGroup.EmployeeIds = EmployeeIds;
            }
            dr.Close();
            return objEmployeesRoleGroup;
        }

        /// <summary>
        /// Doubles single quotes for quoted SQL text; null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
