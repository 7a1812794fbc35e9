/*
 * Manages the MultiShiftGroups table: validation, add-or-edit, hard delete, one-row lookup and a
 * count of working employees in a group. AddorEditMultiShiftGroup writes only when
 * validateMultiShiftGroup returns an empty string, and it returns the same message for insert and
 * update. Successful writes are logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public class MultiShiftGroupManagement : eTimeMate.DatabaseGlobal
    {
        LoggingManagement objLoggingManagement = new LoggingManagement();
        //Added / Update / Delete - Multi ShiftGroup
        public string AddorEditMultiShiftGroup(Hashtable objHashtable, string FilterExpression)
        {
            //Check all Business Rule Violations
            string errorMessage = validateMultiShiftGroup(objHashtable);
            string strSQLCmd = "";
            // An id above 0 updates the row FilterExpression selects; 0 or a missing key inserts.
            // The id is removed after validation, which reads it, so the caller's hashtable loses
            // that key.
            if (errorMessage == "")
            {
                //Data Saving Operation
                if (Convert.ToInt32(objHashtable["MultiShiftGroupId"]) > 0)
                {
                    //Update
                    objHashtable.Remove("MultiShiftGroupId");
                    strSQLCmd = generateUpdateCommand("MultiShiftGroups", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQLCmd);
                    objLoggingManagement.InserLog("Modified  MultiShiftGroup for  -" + objHashtable["MultiShiftGroupSName"].ToString());
                    return "MultiShiftGroup Saved Successfully.";
                }
                else
                {
                    //Insert
                    objHashtable.Remove("MultiShiftGroupId");
                    strSQLCmd = generateInsertCommand("MultiShiftGroups", objHashtable);
                    eTime_ExecuteNonQuery(strSQLCmd);
                    objLoggingManagement.InserLog("Added  MultiShiftGroup for  -" + objHashtable["MultiShiftGroupSName"].ToString());
                    return "MultiShiftGroup Saved Successfully.";
                }
            }
            else
            {
                //Business Rule Exception
                return errorMessage;
            }
        }

        /// <summary>
        /// The first failure wins, in order: empty short name, short name over 50, empty full name,
        /// full name over 50 (lengths measured after trimming), then a duplicate short name. Both
        /// name keys must exist, since ToString on a missing entry throws.
        /// </summary>
        public string validateMultiShiftGroup(Hashtable objHashtable)
        {
            //Check for Business Rule Violations
            if (objHashtable["MultiShiftGroupSName"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftGroup Short name.";
            }
            else if (objHashtable["MultiShiftGroupSName"].ToString().Trim().Length > 50)
            {
                return "Please enter the MultiShiftGroup Short name with less than 50 character.";
            }
            else if (objHashtable["MultiShiftGroupFName"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftGroup full name.";
            }
            else if (objHashtable["MultiShiftGroupFName"].ToString().Trim().Length > 50)
            {
                return "Please enter the MultiShiftGroup full name with less than 50 character.";
            }
            else
            {
                // The group's own id is excluded, so saving an unchanged group passes; a new group
                // (id 0) is compared with every row.
                string strSQLCmd = "SELECT Count(*) from MultiShiftGroups where MultiShiftGroupSName='" + objHashtable["MultiShiftGroupSName"].ToString().Replace("'", "''") + "' and MultiShiftGroupId<>" + Convert.ToInt32(objHashtable["MultiShiftGroupId"]).ToString();
                int cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQLCmd));
                if (cnt > 0)
                {
                    return "MultiShiftGroup Name is already exists";
                }
            }
            return "";
        }

        /// <summary>
        /// Hard delete, refused only while active employees (RecordStatus=1) reference the group;
        /// inactive employee rows do not block it.
        /// </summary>
        public string DeleteMultiShiftGroup(int MultiShiftGroupId)
        {
            string strSQLCmd = "SELECT Count(*) from Employees where MultiShiftGroupId=" + MultiShiftGroupId.ToString() + " and RecordStatus=1";
            string strSQLCmd1 = "Delete from MultiShiftGroups where MultiShiftGroupId=" + MultiShiftGroupId.ToString();
            int cnt = 0;
            cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQLCmd));
            if (cnt > 0)
            {
                return "Employees exists in this MultiShiftGroup, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(strSQLCmd1);
                objLoggingManagement.InserLog("Deleted MultiShiftGroup  ");
                return "MultiShiftGroup Deleted Successfully.";
            }
        }

        public MultiShiftGroup GetMultiShiftGroupDetails(int MultiShiftGroupId)
        {
            MultiShiftGroup multishiftgroup = new MultiShiftGroup();
            string strSQLCmd = "select * from MultiShiftGroups where MultiShiftGroupId=" + MultiShiftGroupId.ToString();
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQLCmd);

            // The Read result is not checked, so an unknown id makes the following column reads
            // throw.
            objOleDbDataReader.Read();
            multishiftgroup.MultiShiftGroupId = Convert.ToInt32(objOleDbDataReader["MultiShiftGroupID"]);
            // ShiftIds is returned as the stored text, without parsing.
            multishiftgroup.ShiftIds = objOleDbDataReader["ShiftIds"].ToString();
            multishiftgroup.MultiShiftGroupSName = objOleDbDataReader["MultiShiftGroupSName"].ToString();
            multishiftgroup.MultiShiftGroupFName = objOleDbDataReader["MultiShiftGroupFName"].ToString();
            objOleDbDataReader.Close();

            return multishiftgroup;
        }

        /// <summary>
        /// The id arrives as text and is converted to int first, so non-numeric input throws before
        /// the query. Only employees with RecordStatus 1 and Status 'Working' are counted, while
        /// the delete check ignores Status.
        /// </summary>
        public int getEmployeeCountMultiShiftGroupWise(string MultiShiftGroupId)
        {
            string strSQLCmd = "select count(*) from Employees where MultiShiftGroupId="+ Convert.ToInt32(MultiShiftGroupId) + " and RecordStatus=1 and Status='Working'";

            int cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQLCmd));
            return cnt;

        }

    }
}
