/*
 * Carries one department's id, two name strings and a description as get/set properties backed by
 * private fields, with no checks on the values.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class Department
    {
        int _DepartmentId;
        /// <summary>
        /// DepartmentFName and DepartmentSName are independent strings; nothing here ties one to
        /// the other, and both start as null.
        /// </summary>
        string _DepartmentFName;
        string _DepartmentSName;
        string _Description;

        public int DepartmentId
        {
            get { return this._DepartmentId; }
            set { this._DepartmentId = value; }
        }

        public string DepartmentFName
        {
            get { return this._DepartmentFName; }
            set { this._DepartmentFName = value; }
        }

        public string DepartmentSName
        {
            get { return this._DepartmentSName; }
            set { this._DepartmentSName = value; }
        }

        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }
    }
}
