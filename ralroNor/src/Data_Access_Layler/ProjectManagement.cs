/*
 * Validates and saves project rows passed as a Hashtable of column values, deletes projects by id,
 * and loads one into a Project object. Saving follows the validate-then-insert-or-update flow on
 * ProjectId, with no logging. Project names must be unique only within their customer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using ralroNor.ClassObj;
using System.Collections;

namespace ralroNor.Data_Access_Layler
{
    public class ProjectManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// ProjectId above 0 selects an update through the caller's FilterExpression, otherwise an
        /// insert. Only ProjectId is removed from the Hashtable, so CustomerId is still written as
        /// a column.
        /// </summary>
        public string AddorEditProject(Hashtable objHashtable, string FilterExpression)
        {
            string ErrorString = validateProject(objHashtable);
            string QueryString = "";
            if (ErrorString == "")
            {
                if (Convert.ToInt32(objHashtable["ProjectId"]) > 0)
                {
                    objHashtable.Remove("ProjectId");
                    QueryString = generateUpdateCommand("Projects", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(QueryString);
                    return "Project Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("ProjectId");
                    QueryString = generateInsertCommand("Projects", objHashtable);
                    eTime_ExecuteNonQuery(QueryString);
                    return "Project Added Successfully.";
                }
            }
            else
            {
                return ErrorString;
            }
        }

        /// <summary>
        /// The name is trimmed, must be non-blank, and may be at most 50 characters: 50 passes, 51
        /// fails. The duplicate check is scoped by CustomerId, so the same name under two customers
        /// is accepted. The Hashtable must contain ProjectId and CustomerId keys, since both are
        /// read with ToString.
        /// </summary>
        public string validateProject(Hashtable objHashtable)
        {
            if (objHashtable["ProjectName"].ToString().Trim() == "")
            {
                return "Please enter the Project name.";
            }
            else if (objHashtable["ProjectName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Project name with less than 50 character.";
            }
            
            else
            {  
                string  QueryString="SELECT Count(*) from Projects where ProjectName='"+
                    objHashtable["ProjectName"].ToString().Replace("'", "''")+"' and ProjectId<>"+
                    objHashtable["ProjectId"].ToString()+ " and CustomerId=" +
                    objHashtable["CustomerId"].ToString();
                int Count=Convert.ToInt32(eTime_ExecuteScalar(QueryString));
                if (Count > 0)
                {
                    return "Project Name is already exists for this Customer";
                }
                
                
                return "";
            }
        }
      
        
        /// <summary>
        /// Deletes without checking for referencing rows, and returns the same message whether or
        /// not a row matched.
        /// </summary>
        public string DeleteProject(int ProjectId)
        {
            string QueryString1 = "Delete From Projects where ProjectId=" + ProjectId.ToString();
            eTime_ExecuteNonQuery(QueryString1);
            return "Project Deleted Successfully.";
        }

    
        /// <summary>
        /// Reads the first matching row. CustomerId and ProjectAdminId must hold numbers, because
        /// Convert.ToInt32 throws on DBNull.
        /// </summary>
        public Project GetProjectDetails(int ProjectId)
        {
            Project project = new Project();

            string QueryString = "select * from Projects where ProjectId=" + ProjectId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(QueryString);
            objReader.Read();
            project.ProjectName = objReader["ProjectName"].ToString();
            project.Description = objReader["Description"].ToString();
            project.CustomerId = Convert.ToInt32(objReader["CustomerId"]);
            project.ProjectAdminId = Convert.ToInt32(objReader["ProjectAdminId"]); 
           
            objReader.Close();


            return project;
        }


        

    }
}
