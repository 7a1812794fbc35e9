/*
 * Manages login accounts in SystemUsers together with their company and permission links in
 * UserCompanies and UserPermissions. AddorEditUser validates with validateUser, clears the user's
 * existing links and encrypts any supplied password with CommonFunction.Encrypt. It then inserts
 * or updates the SystemUsers row, resolves a new user's id by LoginName, and re-inserts one link
 * row per company and permission id. ChangePassword and UpdateUserLastLogin each update a single
 * column. DeleteUser removes the links before the user row, and GetSystemUserDetails reads the row
 * and both link lists back into a SystemUser.
 */
using System;
using System.Collections.Generic;
using ralroNor;
using System.Data.OleDb;
using System.Collections;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class UserManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// UserId is read up front because the key is removed from the table before the write. The
        /// old links are deleted before the user row is saved; for a new user the id is still 0 at
        /// that point, so those deletes target id 0. The foreach loops cast each CompanyIds and
        /// PermissionIds element to string, so elements must be numeric strings.
        /// </summary>
        public string AddorEditUser(Hashtable objHashtable, string FilterExpression, ArrayList CompanyIds, ArrayList PermissionIds)
        {
            int UserId = Convert.ToInt32(objHashtable["UserId"]);
            string ret = validateUser(objHashtable);
            LoggingManagement objLoggingManagement = new LoggingManagement();
            string qry = "";
            if (ret == "")
            {
                string qrydel = "Delete from UserCompanies where UserId=" + UserId.ToString();
                string qrydel1 = "Delete from UserPermissions where UserId=" + UserId.ToString();
                eTime_ExecuteNonQuery(qrydel);
                eTime_ExecuteNonQuery(qrydel1);

                // A non-empty password is replaced by its encrypted form before either write.
                if (objHashtable["LoginPassword"].ToString() != "")
                    objHashtable["LoginPassword"] = CommonFunction.Encrypt(objHashtable["LoginPassword"].ToString());
                if (Convert.ToInt32(objHashtable["UserId"]) > 0)
                {
                    objHashtable.Remove("UserId");
                    // On edit, a blank password is dropped from the table so the stored password
                    // stays as it was; validateUser demands a password only when UserId is "0".
                    if (objHashtable["LoginPassword"].ToString() == "")
                        objHashtable.Remove("LoginPassword");
                    qry = generateUpdateCommand("SystemUsers", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(qry);
                    objLoggingManagement.InserLog("System User Updated- " + objHashtable["LoginName"].ToString());
                }
                else
                {
                    objHashtable.Remove("UserId");
                    qry = generateInsertCommand("SystemUsers", objHashtable);
                    eTime_ExecuteNonQuery(qry);

                    objLoggingManagement.InserLog("System User Added- " + objHashtable["LoginName"].ToString());

                }
                // A new user's id is found by LoginName after the insert; validateUser has already
                // rejected duplicate names.
                if (UserId == 0)
                {
                    qry = "SELECT UserId from SystemUsers where LoginName='" + objHashtable["LoginName"].ToString().Replace("'", "''") + "'";
                    UserId = Convert.ToInt32(eTime_ExecuteScalar(qry));
                }
                string qry1 = string.Empty;
                foreach (string companyid in CompanyIds)
                {
                    qry1 = "Insert into UserCompanies(UserId,CompanyId) values(" + UserId.ToString() + "," + Convert.ToInt32(companyid).ToString() + ")";
                    eTime_ExecuteNonQuery(qry1);

                    objLoggingManagement.InserLog("User Companies  Insert- " + objHashtable["LoginName"].ToString());

                }
                foreach (string Permid in PermissionIds)
                {
                    // PermissionId goes through Convert.ToInt16, so ids above 32767 throw, whereas
                    // CompanyId uses Convert.ToInt32.
                    qry1 = "Insert into UserPermissions(UserId,PermissionId) values(" + UserId.ToString() + "," + Convert.ToInt16(Permid) + ")";
                    eTime_ExecuteNonQuery(qry1);

                    objLoggingManagement.InserLog("User Permissions  Insert- " + objHashtable["LoginName"].ToString());

                }
                return "User Saved Successfully.";
            }
            else
            {
                return ret;
            }
        }


        /// <summary>
        /// Stores the encrypted NewPassword with single quotes doubled. UserId must be numeric
        /// text, or Convert.ToInt32 throws before the update runs.
        /// </summary>
        public void ChangePassword(string NewPassword, string UserId)
        {
            LoggingManagement objLoggingManagement = new LoggingManagement();
            String LoginPassword = CommonFunction.Encrypt(NewPassword);
            string qry = "update SystemUsers set LoginPassword='" + (LoginPassword == null ? null : LoginPassword.Replace("'", "''")) + "' where UserId=" + Convert.ToInt32(UserId).ToString();
            eTime_ExecuteNonQuery(qry);
            objLoggingManagement.InserLog("LoginPassword  Updated By- " + UserId);
        }
        /// <summary>
        /// Any exception, including a non-numeric UserId or a failed update or log write, is caught
        /// and ignored, so the caller never sees a failure here.
        /// </summary>
        public void UpdateUserLastLogin(string LastLogin, string UserId)
        {
            try
            {
                LoggingManagement objLoggingManagement = new LoggingManagement();
                string qry = "update SystemUsers set LastLogin='" + (LastLogin == null ? null : LastLogin.Replace("'", "''")) + "' where UserId=" + Convert.ToInt32(UserId).ToString();
                eTime_ExecuteNonQuery(qry);
                objLoggingManagement.InserLog("LastLogin By- UserId" + UserId);
            }
            catch (Exception)
            {
 
            }
        }
        /// <summary>
        /// Returns the first failure: a blank name, a blank password for a new user (UserId exactly
        /// "0"), a trimmed name over 50 characters, or a name used by another UserId. The new-user
        /// test compares text, so "00" counts as an existing user here even though Convert.ToInt32
        /// reads it as 0.
        /// </summary>
        public string validateUser(Hashtable objHashtable)
        {
            if (objHashtable["LoginName"].ToString().Trim() == "")
            {
                return "The specified Login name is not valid, because user name cannot be blank or duplicate.";
            }
            else if (objHashtable["UserId"].ToString() == "0" && objHashtable["LoginPassword"].ToString().Trim() == "")
            {
                return "The specified LoginPassword is not valid, because LoginPassword cannot be blank.";
            }
            else if (objHashtable["LoginName"].ToString().Trim().Length > 50)
            {
                return "Please enter the LoginName with less than 50 character.";
            }
            else
            {
                string qry = "";
                int count = 0;
                qry = "SELECT Count(*) from SystemUsers where LoginName='" + objHashtable["LoginName"].ToString().Replace("'", "''") + "' and UserId<>" + Convert.ToInt32(objHashtable["UserId"]).ToString();
                count = Convert.ToInt16(eTime_ExecuteScalar(qry));
                if (count > 0)
                {
                    return "The specified Login name is not valid, because user name cannot be blank or duplicate.";
                }
                return "";
            }

        }

        /// <summary>
        /// Link rows are deleted before the SystemUsers row; no existence check is made, and
        /// success is reported either way.
        /// </summary>
        public string DeleteUser(int UserId)
        {
            LoggingManagement objLoggingManagement = new LoggingManagement();
            string qry = "Delete from UserCompanies where UserId=" + UserId.ToString();
            string qry1 = "Delete from UserPermissions where UserId=" + UserId.ToString();
            string qry2 = "Delete from SystemUsers where UserId=" + UserId.ToString();
            eTime_ExecuteNonQuery(qry);
            eTime_ExecuteNonQuery(qry1);
            eTime_ExecuteNonQuery(qry2);

            objLoggingManagement.InserLog("Delete  from SystemUsers  By- " + UserId.ToString());

            return "User Deleted Successfully.";
        }
        /// <summary>
        /// Assumes the user row exists, since the result of the first Read is not checked. Each
        /// reader is closed before the next query opens one. Company and permission ids come back
        /// as boxed Int16 values, not the strings that AddorEditUser's loops cast to.
        /// </summary>
        public SystemUser GetSystemUserDetails(int SystemUserId)
        {
            SystemUser objSystemUser = new SystemUser();
            string qry = string.Empty;

            qry = "select * from SystemUsers where UserId=" + SystemUserId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(qry);
            dr.Read();
            objSystemUser.IsAdmin = Convert.ToInt16(dr["IsAdmin"]);
            objSystemUser.LoginName = dr["LoginName"].ToString();
            objSystemUser.LoginPassword = dr["LoginPassword"].ToString();
            objSystemUser.RoleName = dr["RoleName"].ToString();
            objSystemUser.EmployeeId = (dr["EmployeeId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployeeId"]));
            dr.Close();
            objSystemUser.CompanyIds = new ArrayList();
            qry = "select * from UserCompanies where UserId=" + SystemUserId.ToString();
            dr = eTime_ExecuteReader(qry);
            while (dr.Read())
            {
                objSystemUser.CompanyIds.Add(Convert.ToInt16(dr["CompanyId"]));
            }
            dr.Close();

            objSystemUser.PermissionIds = new ArrayList();
            qry = "select * from UserPermissions where UserId=" + SystemUserId.ToString();
            dr = eTime_ExecuteReader(qry);
            while (dr.Read())
            {
                objSystemUser.PermissionIds.Add(Convert.ToInt16(dr["PermissionId"]));
            }
            dr.Close();
            return objSystemUser;
        }

    }
}
