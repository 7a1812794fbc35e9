/*
 * Maintains approval workflow rows: create or update with a unique-name check, delete by id, and
 * load one row into an ApprovalWorkFlow. The SQL is assembled by hand. Each text value passes
 * through EscapeSql before it is placed between quotes, while the role group ids are concatenated
 * directly. Validation queries the table, so in AddorEditWorkFlow it runs before each write.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class DefineWorkFlowManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// An id above 0 updates that row; 0 inserts a new one. The update writes the role group
        /// ids as bare numbers, while the insert wraps them in quotes. Either way, all six columns
        /// are written from the object.
        /// </summary>
        public string AddorEditWorkFlow(ApprovalWorkFlow objApprovalWorkFlow)
        {
            string res = validateWorkFlow(objApprovalWorkFlow.ApprovalWorkFlowId.ToString(),objApprovalWorkFlow.WorkFlowName);
            string strSQL = "";
            if (res == "")
            {
                if (Convert.ToInt32(objApprovalWorkFlow.ApprovalWorkFlowId) > 0)
                {
                    strSQL = "Update ApprovalWorkFlow set WorkFlowName='"+ EscapeSql(objApprovalWorkFlow.WorkFlowName) +"',WorkFlowDescription='"+ EscapeSql(objApprovalWorkFlow.WorkFlowDescription) +"',RoleGroup1Id="+ objApprovalWorkFlow.RoleGroup1Id +",RoleGroup2Id="+ objApprovalWorkFlow.RoleGroup2Id +",RoleGroup3Id="+ objApprovalWorkFlow.RoleGroup3Id +",EntityType='"+ EscapeSql(objApprovalWorkFlow.EntityType) +"' where ApprovalWorkFlowId="+ objApprovalWorkFlow.ApprovalWorkFlowId;
                    eTime_ExecuteNonQuery(strSQL);
                    return "Work Flow Updated Successfully.";
                }
                else
                {
                    strSQL = "Insert into ApprovalWorkFlow(WorkFlowName,WorkFlowDescription,RoleGroup1Id,RoleGroup2Id,RoleGroup3Id,EntityType) values('" + EscapeSql(objApprovalWorkFlow.WorkFlowName) + "','" + EscapeSql(objApprovalWorkFlow.WorkFlowDescription) + "','" + objApprovalWorkFlow.RoleGroup1Id + "','" + objApprovalWorkFlow.RoleGroup2Id + "','" + objApprovalWorkFlow.RoleGroup3Id + "','"+ EscapeSql(objApprovalWorkFlow.EntityType) +"')";
                    eTime_ExecuteNonQuery(strSQL);
                    return "Work Flow Added Successfully.";
                }
            }
            else
                return res;
        }

        /// <summary>
        /// A blank or whitespace name is rejected first, and a null name throws on Trim. Otherwise
        /// the code counts rows with the same name but a different id, so editing a workflow
        /// without renaming it does not clash with itself. For a new workflow with id 0, the count
        /// covers every row whose id is not 0.
        /// </summary>
        public string validateWorkFlow(string ApprovalWorkFlowId,string WorkFlowName)
        {
            if (WorkFlowName.Trim() == "")
            {
                return "Please enter the WorkFlowName.";
            }
            else 
            {
                // Convert.ToInt32 on the id string throws for non-numeric input before any SQL
                // runs.
                string strSQL = "SELECT Count(*) from ApprovalWorkFlow where WorkFlowName='" + EscapeSql(WorkFlowName) + "' and ApprovalWorkFlowId<>" + Convert.ToInt32(ApprovalWorkFlowId);
                int count = Convert.ToInt32(eTime_ExecuteScalar(strSQL));
                if (count > 0)
                {
                    return "WorkFlowName is already exists";
                }
                else
                    return "";
            }
           
        }

        public string DeleteWorkFlow(int ApprovalWorkFlowId)
        {
            // Only the workflow row itself is removed.
            string strSQL = "Delete from ApprovalWorkFlow where ApprovalWorkFlowId=" + ApprovalWorkFlowId.ToString();
            eTime_ExecuteNonQuery(strSQL);
            return "Work Flow Deleted Successfully.";
        }

        /// <summary>
        /// The id is not copied onto the result, and with no matching row the default object is
        /// returned. Role group ids are read as Int16, so a stored value outside that range throws
        /// on conversion.
        /// </summary>
        public ApprovalWorkFlow GetApprovalWorkFlowDetails(int ApprovalWorkFlowId)
        {
            ApprovalWorkFlow objApprovalWorkFlow = new ApprovalWorkFlow();
            string strSQL = "select * from ApprovalWorkFlow where ApprovalWorkFlowId=" + ApprovalWorkFlowId.ToString();
            OleDbDataReader dr =
                        eTime_ExecuteReader(strSQL);
            if (dr.Read())
            {
                objApprovalWorkFlow.WorkFlowName  = dr["WorkFlowName"].ToString();
                objApprovalWorkFlow.WorkFlowDescription = dr["WorkFlowDescription"].ToString();
                objApprovalWorkFlow.RoleGroup1Id = Convert.ToInt16(dr["RoleGroup1Id"]);
                objApprovalWorkFlow.RoleGroup2Id = Convert.ToInt16(dr["RoleGroup2Id"]);
                objApprovalWorkFlow.RoleGroup3Id = Convert.ToInt16(dr["RoleGroup3Id"]);
                objApprovalWorkFlow.EntityType = dr["EntityType"].ToString();
            }
            dr.Close();
            return objApprovalWorkFlow;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL string; O'Neil becomes
        /// O''Neil. A null stays null, and concatenating null into the SQL text gives an empty
        /// literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
