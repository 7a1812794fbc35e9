/*
 * Adds, edits, validates, deletes and loads vacancies in the Vacancies table, following the same
 * pattern as the job title code. Validation checks the name, the position count and name
 * uniqueness in that order, and it stops at the first failure and returns its message. A non-empty
 * result blocks any write. A positive VacancyId selects an update, while 0 or a missing id selects
 * an insert. Deletion is blocked while candidates reference the vacancy, and loading copies the
 * row's columns into a Vacancy object.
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
    public class VacancyManagement : DatabaseGlobal
    {
        public string AddorEditVacancy(Hashtable objHashtable, string FilterExpression)
        {

            string msg = validateVacancy(objHashtable);
            string sbmtCmd = "";
            if (msg == "")
            {
                // Convert.ToInt32 maps a null id to 0, so new vacancies take the insert branch.
                if (Convert.ToInt32(objHashtable["VacancyId"]) > 0)
                {
                    // The id stays in the table until after validation, because validateVacancy
                    // reads it for the duplicate query.
                    objHashtable.Remove("VacancyId");
                    sbmtCmd = generateUpdateCommand("Vacancies", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(sbmtCmd);
                    return "Vacancy Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("VacancyId");
                    sbmtCmd = generateInsertCommand("Vacancies", objHashtable);
                    eTime_ExecuteNonQuery(sbmtCmd);
                    return "Vacancy Added Successfully.";
                }
            }
            else
                return msg;
                
        }

        public string validateVacancy(Hashtable objHashtable)
        {
            if (objHashtable["VacancyName"].ToString().Trim() == "")
            {
                return "Please enter the Vacancy name.";
            }
            // A trimmed length above 50 fails, so a name of exactly 50 characters is accepted.
            if (objHashtable["VacancyName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Vacancy name with less than 50 character.";
            }
            // The table must contain NumberOfPosition. A blank value gets its own message before
            // the numeric test runs.
            if (objHashtable["NumberOfPosition"].ToString().Trim() == "")
            {
                return "Please enter the NumberOfPosition.";
            }
            if (!CommonFunction.IsValidNumeric(objHashtable["NumberOfPosition"].ToString()))
            {
                return "Please enter the NumberOfPosition as numric value.";
            }
            // Doubling single quotes keeps names with apostrophes inside the SQL literal. The id
            // filter skips the record being edited, so saving it unchanged is not reported as a
            // duplicate.
            string sqlCAt = "SELECT Count(*) from Vacancies where VacancyName='" + objHashtable["VacancyName"].ToString().Replace("'", "''") + "' and VacancyId<>" +
                Convert.ToInt32(objHashtable["VacancyId"]).ToString();

            int sdf = Convert.ToInt32(eTime_ExecuteScalar(sqlCAt));
            if (sdf > 0)
            {
                return "Vacancy Name is already exists";
            }
           
            return "";
        }

        public string DeleteVacancy(int VacancyId)
        {
            // Candidates are counted first, so any vacancy with at least one candidate is never
            // deleted.
            string delCat = "SELECT Count(*) from Candidates where VacancyId=" + VacancyId.ToString();
            string strDel = "Delete from Vacancies where VacancyId=" + VacancyId.ToString();
            int count = 0;
            count = Convert.ToInt32(eTime_ExecuteScalar(delCat));
            if (count > 0)
                return "Candidates exists in this Vacancy, You can not delete";
            eTime_ExecuteNonQuery(strDel);
            return "Vacancy Deleted Successfully.";
        }

        public Vacancy GetVacancyDetails(int VacancyId)
        {
            Vacancy objHashtable = new Vacancy();
            string str = "select * from Vacancies where VacancyId=" + VacancyId.ToString();
            OleDbDataReader rs = eTime_ExecuteReader(str);
            // If no row is found, a fresh Vacancy is returned with default field values.
            if (rs.Read())
            {
                objHashtable.Description = rs["Description"].ToString();
                // Each integer column must hold a value, because Convert.ToInt32 throws on DBNull
                // rather than returning 0.
                objHashtable.HiringManagerId = Convert.ToInt32(rs["HiringManagerId"]);
                objHashtable.IsActive = Convert.ToInt32(rs["IsActive"]);
                objHashtable.JobTitleId = Convert.ToInt32(rs["JobTitleId"]);
                objHashtable.NumberOfPosition = Convert.ToInt32(rs["NumberOfPosition"]);
                objHashtable.VacancyId = Convert.ToInt32(rs["VacancyId"]);
                objHashtable.VacancyName = rs["VacancyName"].ToString();
            }
            // The reader is closed whether or not a row was read.
            rs.Close();
            return objHashtable;
        }
    }
}
