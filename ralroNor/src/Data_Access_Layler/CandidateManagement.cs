/*
 * Saves, validates, deletes and loads candidate rows in the Candidates table. Writes go through
 * one add-or-edit entry point that checks the required fields first. It then picks UPDATE or
 * INSERT from the CandidateId entry of a column hashtable and builds the SQL with the inherited
 * generators. Loading maps one row onto a Candidate object and closes the reader before returning.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Collections;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class CandidateManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// A CandidateId above 0 updates the rows that FilterExpression selects; 0 or null inserts.
        /// In both branches the id key is removed from the caller's hashtable before the SQL is
        /// generated, so it is never among the written columns, and the caller sees the table
        /// changed.
        /// </summary>
        public string AddorEditCandidate(Hashtable objHashtable,String FilterExpression)
        {
            string res = validateCandidate(objHashtable);
            string strSQL = "";
            if (res == "")
            {
                if (Convert.ToInt32(objHashtable["CandidateId"]) > 0)
                {
                    objHashtable.Remove("CandidateId");
                    strSQL = generateUpdateCommand("Candidates", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                    return "Candidate Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("CandidateId");
                    strSQL = generateInsertCommand("Candidates", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    return "Candidate Added Successfully.";
                }
            }
            else
                return res;
        }

        /// <summary>
        /// Checks run in a fixed order and return the first failure's message, so a record missing
        /// both name and city reports only the name. Each checked key must be present, because a
        /// missing key yields null and ToString then throws. Names are trimmed before their length
        /// is measured, and one of exactly 50 characters passes. Fields outside this list, such as
        /// Country and ZipCode, are accepted without checks.
        /// </summary>
        public string validateCandidate(Hashtable objHashtable)
        {
            if (objHashtable["CandidateName"].ToString().Trim() == "")
            {
                return "Please enter the Candidate name.";
            }
            else if (objHashtable["CandidateName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Candidate name with less than 50 character.";
            }
            else if (objHashtable["Address"].ToString().Trim() == "")
            {
                return "Please enter the Address.";
            }
            else if (objHashtable["City"].ToString().Trim() == "")
            {
                return "Please enter the City.";
            }
            else if (objHashtable["State"].ToString().Trim() == "")
            {
                return "Please enter the State.";
            }
            else if (objHashtable["MobileNumber"].ToString().Trim() == "")
            {
                return "Please enter the MobileNumber.";
            }
            else if (objHashtable["eMail"].ToString().Trim() == "")
            {
                return "Please enter the eMail.";
            }
            else if (objHashtable["DateOfApplication"].ToString().Trim() == "")
            {
                return "Please enter the DateOfApplication.";
            }
            return "";
        }

        public String DeleteCandidate(int CandidateId)
        {
            // Deletes by id alone and reports success whatever matched.
            string strSQL = "Delete from Candidates where CandidateId=" + CandidateId.ToString();
            eTime_ExecuteNonQuery(strSQL);
            return "Candidate Deleted Successfully.";
        }
        
        public Candidate GetCandidateDetails(int CandidateId)
        {
            Candidate objCandidate = new Candidate();
            string strSQL = "select * from Candidates where CandidateId=" + CandidateId.ToString();
            OleDbDataReader dr = 
                        eTime_ExecuteReader(strSQL);
            // Only the first row is read; with no match, the default Candidate comes back.
            if (dr.Read())
            {
                // ToString turns a database null into an empty string for each text field here.
                objCandidate.Address = dr["Address"].ToString();
                objCandidate.CandidateName = dr["CandidateName"].ToString();
                objCandidate.CandidateStatus = dr["CandidateStatus"].ToString();
                objCandidate.City = dr["City"].ToString();
                objCandidate.Comment = dr["Comment"].ToString();
                objCandidate.Country = dr["Country"].ToString();
                objCandidate.DateOfApplication = dr["DateOfApplication"].ToString();
                objCandidate.eMail = dr["eMail"].ToString();
                objCandidate.Keywords = dr["Keywords"].ToString();
                objCandidate.MaritialStatus = dr["MaritialStatus"].ToString();
                objCandidate.MobileNumber = dr["MobileNumber"].ToString();
                objCandidate.State = dr["State"].ToString();
                objCandidate.ZipCode = dr["ZipCode"].ToString();
                // Unlike the text fields, the two ids go through Convert.ToInt32, which throws on
                // a database null, so VacancyId must be set in the row.
                objCandidate.VacancyId = Convert.ToInt32 (dr["VacancyId"]);
                objCandidate.CandidateId = Convert.ToInt32(dr["CandidateId"]);
            }
            dr.Close();
            return objCandidate;
        }
    }
}
