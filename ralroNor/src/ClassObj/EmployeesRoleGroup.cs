/*
 * Holds a role group's id, name, member employee ids and description as plain get/set properties,
 * with no logic beyond storing the values.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class EmployeesRoleGroup
    {
        int _RoleGroupId;
        string _RoleGroupName;
        /// <summary>
        /// The employee ids are kept as one string, not a list, so any splitting or joining is left
        /// to the callers.
        /// </summary>
        string _EmployeeIds;
        string _Description;

        public int RoleGroupId
        {
            get { return this._RoleGroupId; }
            set { this._RoleGroupId = value; }
        }

        public string RoleGroupName
        {
            get { return this._RoleGroupName; }
            set { this._RoleGroupName = value; }
        }

        public string EmployeeIds
        {
            get { return this._EmployeeIds; }
            set { this._EmployeeIds = value; }
        }

        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }
    }
}
