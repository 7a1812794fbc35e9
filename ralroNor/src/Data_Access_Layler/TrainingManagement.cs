/*
 * Manages training courses and their assignment to employees. It validates and saves Training
 * rows, saves EmployeeTraining rows without validation, deletes a course together with its
 * assignments, and loads one course into a Training object. Both save methods choose update or
 * insert from the id key in the Hashtable and remove that key before building SQL with the
 * inherited generators. Add and edit return the same message, so the text does not tell a caller
 * which one happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using ralroNor.ClassObj;
using System.Collections;

namespace ralroNor.Data_Access_Layler
{
    public class TrainingManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Validation runs first, and nothing is written unless it returns "". TrainingId above 0
        /// selects an update with the caller's FilterExpression.
        /// </summary>
        public string AddorEditTraining(Hashtable objHashtable, string FilterExpression)
        {
            string ErrorString = validateTraining(objHashtable);
            string QueryString = "";
            if (ErrorString == "")
            {
                if (Convert.ToInt32(objHashtable["TrainingId"]) > 0)
                {
                    objHashtable.Remove("TrainingId");
                    QueryString = generateUpdateCommand("Training", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(QueryString);
                    return "Training Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("TrainingId");
                    QueryString = generateInsertCommand("Training", objHashtable);
                    eTime_ExecuteNonQuery(QueryString);
                    return "Training Saved Successfully.";
                }
            }
            else
            {
                return ErrorString;
            }
        }

        /// <summary>
        /// Saves an assignment with no validation at all. EmployeeTrainingId above 0 updates
        /// through FilterExpression, anything else inserts.
        /// </summary>
        public string AddorEditEmployeeTraining(Hashtable objHashtable, string FilterExpression)
        {             
            string QueryString = "";
           
                if (Convert.ToInt32(objHashtable["EmployeeTrainingId"]) > 0)
                {
                    objHashtable.Remove("EmployeeTrainingId");
                    QueryString = generateUpdateCommand("EmployeeTraining", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(QueryString);
                    return "Training Assigned Successfully.";
                }
                else
                {
                    objHashtable.Remove("EmployeeTrainingId");
                    QueryString = generateInsertCommand("EmployeeTraining", objHashtable);
                    eTime_ExecuteNonQuery(QueryString);
                    return "Training Assigned Successfully.";
                }
            
        }

        /// <summary>
        /// Checks in order: CourseName is non-blank and at most 50 characters after trimming, then
        /// TrainingTime likewise, then Location is non-blank. After that comes the duplicate check.
        /// Description and Status are not checked.
        /// </summary>
        public string validateTraining(Hashtable objHashtable)
        {
            if (objHashtable["CourseName"].ToString().Trim() == "")
            {
                return "Please enter the CourseName.";
            }
            else if (objHashtable["CourseName"].ToString().Trim().Length > 50)
            {
                return "Please enter the CourseName name with less than 50 character.";
            }
            if (objHashtable["TrainingTime"].ToString().Trim() == "")
            {
                return "Please enter the TrainingTimee.";
            }
            else if (objHashtable["TrainingTime"].ToString().Trim().Length > 50)
            {
                return "Please enter the TrainingTime with less than 50 character.";
            }
            else if (objHashtable["Location"].ToString().Trim() == "")
            {
                return "Please enter the Training Location.";
            }
             
            else
            {  
                // A duplicate means the same CourseName at exactly the same DateSchedule, to the
                // second. The same course at 09:00 and at 14:00 on one day is accepted. TrainingId
                // goes through Convert.ToInt32, so a missing key reads as 0 and every row is
                // compared. DateSchedule must be parseable, or Convert.ToDateTime throws.
                string  QueryString="SELECT Count(*) from Training where CourseName='"+
                    objHashtable["CourseName"].ToString().Replace("'", "''")+"' and TrainingId<>"+
                    Convert.ToInt32(objHashtable["TrainingId"]).ToString ()+" and DateSchedule=#" + Convert.ToDateTime(objHashtable["DateSchedule"]).ToString("yyyy-MM-dd HH:mm:ss") + "#"; 
                int Count=Convert.ToInt32(eTime_ExecuteScalar(QueryString));
                if (Count > 0)
                {
                    return "Training Name is already exists on the Schedule Date.";
                }
                
                
                return "";
            }
        }
      
      
        /// <summary>
        /// Assignments are deleted before the course, so no EmployeeTraining row is left pointing
        /// at a removed TrainingId. The two statements run separately.
        /// </summary>
        public string DeleteTraining(int TrainingId)
        {
            string QueryString1 = "Delete From EmployeeTraining where TrainingId=" + TrainingId.ToString();
            string QueryString2 = "Delete From Training where TrainingId=" + TrainingId.ToString();
            eTime_ExecuteNonQuery(QueryString1);
            eTime_ExecuteNonQuery(QueryString2);
            return "Training Deleted Successfully.";
        }


        /// <summary>
        /// Read's result is checked, so an unknown id returns a Training with default members
        /// instead of failing. CompanyId and CoordinatorId must be non-null numbers for
        /// Convert.ToInt32.
        /// </summary>
        public Training GetTrainingDetails(int TrainingId)
        {
            Training Department = new Training();

            string QueryString = "select * from Training where TrainingId=" + TrainingId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(QueryString);
            if (objReader.Read())
            {
                Department.CourseName = objReader["CourseName"].ToString();
                Department.DateSchedule = objReader["DateSchedule"].ToString();
                Department.Status = objReader["Status"].ToString();
                Department.TrainingTime = objReader["TrainingTime"].ToString();
                Department.Location = objReader["Location"].ToString();
                Department.Description = objReader["Description"].ToString();
                Department.TrainingId = Convert.ToInt32(objReader["TrainingId"]);
                Department.CompanyId = Convert.ToInt32(objReader["CompanyId"]);
                Department.CoordinatorId = Convert.ToInt32(objReader["CoordinatorId"]); 
            }
            objReader.Close();
            return Department;
        }


        

    }
}
