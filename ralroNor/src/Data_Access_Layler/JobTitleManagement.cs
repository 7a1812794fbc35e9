/*
 * Adds, edits, validates, deletes and loads job titles in the JobTitles table, using SQL strings
 * run through the inherited DatabaseGlobal helpers. AddorEditJobTitle calls validateJobTitle first
 * and writes only when it returns an empty string. It then picks an insert or an update from
 * JobTitleId. DeleteJobTitle refuses to delete while any vacancy still references the title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using eTimeMate;
using System.Data.OleDb;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class JobTitleManagement : DatabaseGlobal
    {
        public string AddorEditJobTitle(Hashtable objHashtable, string FilterExpression)
        {

            string msg = validateJobTitle(objHashtable);
            string sbmtCmd = "";
            if (msg == "")
            {
                // Convert.ToInt32 turns a missing (null) id into 0, so a missing id or an id of 0
                // gives an insert; an id of 7 gives an update limited by the caller's
                // FilterExpression.
                if (Convert.ToInt32(objHashtable["JobTitleId"]) > 0)
                {
                    // The key is removed only after validation, which still needs it for the
                    // duplicate check, and before the table is handed to the command builder.
                    objHashtable.Remove("JobTitleId");

                    sbmtCmd = generateUpdateCommand("JobTitles", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(sbmtCmd);
                    return "JobTitle Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("JobTitleId");
                    sbmtCmd = generateInsertCommand("JobTitles", objHashtable);
                    eTime_ExecuteNonQuery(sbmtCmd);
                    return "JobTitle Added Successfully.";
                }
            }
            else
                return msg;
        }

        public string validateJobTitle(Hashtable objHashtable)
        {
            // The table must hold a JobTitleName entry; the name is trimmed before each length
            // test.
            if (objHashtable["JobTitleName"].ToString().Trim() == "")
            {
                return "Please enter the JobTitle name.";
            }
            // A trimmed name of 51 characters is rejected, while exactly 50 passes.
            if (objHashtable["JobTitleName"].ToString().Trim().Length > 50)
            {
                return "Please enter the JobTitle name with less than 50 character.";
            }
            
            // Single quotes are doubled so that a name such as O'Neil stays inside the literal.
            // Excluding the record's own id lets an edit keep its unchanged name.
            string sqlCAt = "SELECT Count(*) from JobTitles where JobTitleName='" + objHashtable["JobTitleName"].ToString().Replace("'", "''") + "' and JobTitleId<>" +
                Convert.ToInt32(objHashtable["JobTitleId"]).ToString();

            int sdf = Convert.ToInt32(eTime_ExecuteScalar(sqlCAt));
            if (sdf > 0)
            {
                return "JobTitle Name is already exists";
            }

            return "";
        }

        public string DeleteJobTitle(int JobTitleId)
        {
            // The Vacancies count is read before the delete runs, so a referenced title is kept
            // and the refusal text is returned.
            string delCat = "SELECT Count(*) from Vacancies where JobTitleId=" + JobTitleId.ToString();
            string strDel = "Delete from JobTitles where JobTitleId=" + JobTitleId.ToString();
            int count = 0;
            count = Convert.ToInt32(eTime_ExecuteScalar(delCat));
            if (count > 0)
                return "Vacancies exists in this JobTitle, You can not delete";
            eTime_ExecuteNonQuery(strDel);
            return "JobTitle Deleted Successfully.";
        }


        public JobTitle GetJobTitleDetails(int JobTitleId)
        {
            JobTitle objHashtable = new JobTitle();
            string str = "select * from JobTitles where JobTitleId=" + JobTitleId.ToString();
            OleDbDataReader rs = eTime_ExecuteReader(str);
            // When no row matches, the new JobTitle is returned with its fields unset, and the
            // reader is closed in both cases.
            if (rs.Read())
            {
                objHashtable.JobTitleName = rs["JobTitleName"].ToString();
                objHashtable.Description = rs["Description"].ToString();
            }
            rs.Close();
            return objHashtable;
        }
    }
}
