/*
 * Describes a system user: login name and password, role, employee id, an admin flag and lists of
 * company and permission ids, with strCompanyIds turning the company list into comma-separated
 * text.
 */
using System.Collections;

namespace ralroNor.ClassObj
{
    public class SystemUser
    {
        private ArrayList _CompanyIds;

        public ArrayList CompanyIds
        {
            get { return _CompanyIds; }
            set { _CompanyIds = value; }
        }
        private int _EmployeeId;

        public int EmployeeId
        {
            get { return _EmployeeId; }
            set { _EmployeeId = value; }
        }
        /// <summary>
        /// IsAdmin is a short, not a bool, so callers test it against numbers; which values it
        /// takes is not defined here.
        /// </summary>
        private short _IsAdmin;

        public short IsAdmin
        {
            get { return _IsAdmin; }
            set { _IsAdmin = value; }
        }
        private string _LoginName;

        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }
        /// <summary>
        /// Held exactly as assigned; the class neither encrypts nor checks it.
        /// </summary>
        private string _LoginPassword;

        public string LoginPassword
        {
            get { return _LoginPassword; }
            set { _LoginPassword = value; }
        }
        private ArrayList _PermissionIds;

        public ArrayList PermissionIds
        {
            get { return _PermissionIds; }
            set { _PermissionIds = value; }
        }
        private string _RoleName;

        public string RoleName
        {
            get { return _RoleName; }
            set { _RoleName = value; }
        }

        /// <summary>
        /// The user's company ids joined by commas ("3,7"), as the pages put them into
        /// "CompanyId in (...)"; empty when the user has none.
        /// </summary>
        public string strCompanyIds
        {
            // ToArray copies the list before the join, and string.Join writes each element through
            // its own ToString, so a company list of 3 and 7 becomes "3,7".
            get { return _CompanyIds == null ? "" : string.Join(",", _CompanyIds.ToArray()); }
        }
    }
}
