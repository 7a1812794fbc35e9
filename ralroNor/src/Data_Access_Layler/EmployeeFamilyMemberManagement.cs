/*
 * Saves, deletes and loads rows of the EmployeeFamilyMember table using the SQL helpers inherited
 * from DatabaseGlobal, and logs each write through LoggingManagement.
 * AddorEditEmployeeFamilyMember chooses update or insert from the id in the hashtable and builds
 * the SQL with the inherited command generators. GetEmployeeFamilyMemberDetails reads one row back
 * into an EmployeeFamilyMember object, column by column.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Collections;


using ralroNor.ClassObj;
using eTimeMate;


namespace ralroNor.Data_Access_Layler
{
    public class EmployeeFamilyMemberManagement : DatabaseGlobal
    {
        /// <summary>
        /// One logger per instance, shared by both write methods; InserLog is reached only after
        /// eTime_ExecuteNonQuery has returned.
        /// </summary>
        LoggingManagement objLoggingManagement = new LoggingManagement();
        /// <summary>
        /// The hashtable maps column names to values and needs EmployeeFamilyMemberId and
        /// EmployeeId keys; FilterExpression is used only on the update path. An id above zero
        /// means update. Zero, a negative id or a missing key means insert, since Convert.ToInt32
        /// turns null into 0.
        /// </summary>
        public string AddorEditEmployeeFamilyMember(Hashtable objHashtable, string FilterExpression)
        {          
            String strCommand = "";            
            if (Convert.ToInt32(objHashtable["EmployeeFamilyMemberId"]) > 0)
            {
                // The id is taken out so it is not written as a column; FilterExpression alone
                // picks the row to change. The caller's hashtable is changed by this removal.
                objHashtable.Remove("EmployeeFamilyMemberId");
                strCommand = generateUpdateCommand("EmployeeFamilyMember", objHashtable, FilterExpression);
                eTime_ExecuteNonQuery(strCommand);
                // EmployeeId must still be present here, or ToString on null throws after the
                // update has already run.
                objLoggingManagement.InserLog("Modified EmployeeFamilyMember for  -" + objHashtable["EmployeeId"].ToString());
                return "EmployeeFamilyMember Saved Successfully.";
            }
            else
            {
                // With the id removed, {EmployeeFamilyMemberId:0, EmployeeId:7, Name:...} inserts
                // only EmployeeId and Name, so the id must come from the table itself.
                objHashtable.Remove("EmployeeFamilyMemberId");
                strCommand = generateInsertCommand("EmployeeFamilyMember", objHashtable);
                eTime_ExecuteNonQuery(strCommand);
                objLoggingManagement.InserLog("Added New  EmployeeFamilyMember for  -" + objHashtable["EmployeeId"].ToString());
                return "EmployeeFamilyMember Saved Successfully.";
            }
        }

        /// <summary>
        /// Deletes by primary key. The log entry does not include the id, and the same message is
        /// returned whatever the command affected.
        /// </summary>
        public string DeleteEmployeeFamilyMember(int EmployeeFamilyMemberId)
        {
            String strCommand = "Delete from EmployeeFamilyMember where EmployeeFamilyMemberId=" + EmployeeFamilyMemberId.ToString();               
                eTime_ExecuteNonQuery(strCommand);
                objLoggingManagement.InserLog("Deleted  EmployeeFamilyMember ");
                return "EmployeeFamilyMember Deleted Successfully.";
           
        }


        /// <summary>
        /// Expects a row for the given id and uses only the first row read. Flag columns go through
        /// Convert.ToInt32, and DateOfBirth is kept in the column's text form.
        /// </summary>
        public EmployeeFamilyMember GetEmployeeFamilyMemberDetails(int EmployeeFamilyMemberId)
        {
            EmployeeFamilyMember objEmployeeFamilyMember = new EmployeeFamilyMember();
            string qry = "select * from EmployeeFamilyMember where EmployeeFamilyMemberId=" + EmployeeFamilyMemberId.ToString();
            OleDbDataReader objDataReader = eTime_ExecuteReader(qry);

             objDataReader.Read();
             objEmployeeFamilyMember.EmployeeFamilyMemberId = Convert.ToInt32(objDataReader["EmployeeFamilyMemberId"].ToString());

             objEmployeeFamilyMember.EmployeeId = Convert.ToInt32(objDataReader["EmployeeId"].ToString());
             objEmployeeFamilyMember.Name = objDataReader["Name"].ToString();
             objEmployeeFamilyMember.IsNominated = Convert.ToInt32(objDataReader["IsNominated"].ToString());
             objEmployeeFamilyMember.DateOfBirth = objDataReader["DateOfBirth"].ToString();
             objEmployeeFamilyMember.Nationality = objDataReader["Nationality"].ToString();
             objEmployeeFamilyMember.Gender = objDataReader["Gender"].ToString();
             objEmployeeFamilyMember.BloodGroup = objDataReader["BloodGroup"].ToString();
             objEmployeeFamilyMember.Profession = objDataReader["Profession"].ToString();
             objEmployeeFamilyMember.Relationship = objDataReader["Relationship"].ToString();
             // Unlike the other flags, IsDependent is converted straight from the column value
             // rather than from its string form.
             objEmployeeFamilyMember.IsDependent = Convert.ToInt32(objDataReader["IsDependent"]);
             objEmployeeFamilyMember.IsCoveredUnderMediclaim = Convert.ToInt32(objDataReader["IsCoveredUnderMediclaim"].ToString());
             objEmployeeFamilyMember.MedicalHistory = objDataReader["MedicalHistory"].ToString();

            objDataReader.Close();

            return objEmployeeFamilyMember;
        }

    }

}
