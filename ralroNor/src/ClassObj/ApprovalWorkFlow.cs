/*
 * Holds one workflow record as plain get/set properties over private fields, with no checks and no
 * behaviour of its own; any meaning of the values comes from the code that fills and reads them.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ralroNor.ClassObj
{
    public class ApprovalWorkFlow
    {
        int _ApprovalWorkFlowId;
        string _WorkFlowName;
        /// <summary>
        /// There are exactly three separate integer role-group ids rather than a collection, so a
        /// fourth would need its own field and property, and an id that was never set reads as 0.
        /// </summary>
        int _RoleGroup1Id;
        int _RoleGroup2Id;
        int _RoleGroup3Id;
        string _WorkFlowDescription;
        string _EntityType;

        public int ApprovalWorkFlowId
        {
            get { return this._ApprovalWorkFlowId; }
            set { this._ApprovalWorkFlowId = value; }
        }

        public string WorkFlowName
        {
            get { return this._WorkFlowName; }
            set { this._WorkFlowName = value; }
        }

        public int RoleGroup1Id
        {
            get { return this._RoleGroup1Id; }
            set { this._RoleGroup1Id = value; }
        }

        public int RoleGroup2Id
        {
            get { return this._RoleGroup2Id; }
            set { this._RoleGroup2Id = value; }
        }

        public int RoleGroup3Id
        {
            get { return this._RoleGroup3Id; }
            set { this._RoleGroup3Id = value; }
        }

        public string WorkFlowDescription
        {
            get { return this._WorkFlowDescription; }
            set { this._WorkFlowDescription = value; }
        }

        public string EntityType
        {
            get { return this._EntityType; }
            set { this._EntityType = value; }
        }
    }
}
