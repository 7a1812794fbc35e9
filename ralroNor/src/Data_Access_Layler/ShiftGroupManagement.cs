/*
 * Manages the ShiftGroups table: validation, add-or-edit, hard delete and one-row lookup. Add/edit
 * and delete first call AttendanceLogManagement.UpdateAttendanceEntryForMasterChanges, then write
 * only after validation or the reference check passes. Results are user-facing messages, and
 * successful writes are logged.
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
    public class ShiftGroupManagement : eTimeMate.DatabaseGlobal
    {
        LoggingManagement objLoggingManagement = new LoggingManagement();

        //Added / Update / Delete - ShiftGroups
        public string AddorEditShiftGroup(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            // This runs before validation, so it happens even when the save is rejected.
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            //Check all Business Rule Violations
            string errorMessage = validateShiftGroup(objHashtable);
            string strSQLCmd = "";
            // An id above 0 updates the row FilterExpression selects; 0 or a missing key inserts.
            // The id is removed only after validation has read it, which also changes the caller's
            // hashtable.
            if (errorMessage == "")
            {
                //Data Saving Operation
                if (Convert.ToInt32(objHashtable["ShiftGroupId"]) > 0)
                {
                    //Update
                    objHashtable.Remove("ShiftGroupId");
                    strSQLCmd = generateUpdateCommand("ShiftGroups", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQLCmd);
                    objLoggingManagement.InserLog(" Upadated ShiftGroups -" + objHashtable["ShiftGroupCode"].ToString());
                    return "ShiftGroup Updated Successfully.";
                }
                else
                {
                    //Insert
                    objHashtable.Remove("ShiftGroupId");
                    strSQLCmd = generateInsertCommand("ShiftGroups", objHashtable);
                    eTime_ExecuteNonQuery(strSQLCmd);
                    objLoggingManagement.InserLog(" Added ShiftGroups -" + objHashtable["ShiftGroupCode"].ToString());
                    return "ShiftGroup Added Successfully.";
                }
            }
            else
            {
                //Business Rule Exception
                return errorMessage;
            }
        }

        /// <summary>
        /// Returns the first failure: empty code, empty name, name over 50 after trimming,
        /// duplicate code. An empty string means valid. Only the name length is limited, and both
        /// keys must be present or ToString throws.
        /// </summary>
        public string validateShiftGroup(Hashtable objHashtable)
        {
            //Check for Business Rule Violations
            if (objHashtable["ShiftGroupCode"].ToString().Trim() == "")
            {
                return "Please enter the Shift Group Code.";
            }
            else if (objHashtable["ShiftGroupName"].ToString().Trim() == "")
            {
                return "Please enter the Shift Group Name.";
            }
            else if (objHashtable["ShiftGroupName"].ToString().Trim().Length > 50)
            {
                return "Please enter the ShiftGroup Name with less than 50 character.";
            }
            else
            {
                // The group's own id is excluded, so re-saving passes; a new group (id 0) is
                // compared with every row.
                string strSQLCmd = "SELECT Count(*) from ShiftGroups where ShiftGroupCode='" + objHashtable["ShiftGroupCode"].ToString().Replace("'", "''") + "' and ShiftGroupId<>" + Convert.ToInt32(objHashtable["ShiftGroupId"]).ToString();
                int cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQLCmd));
                if (cnt > 0)
                {
                    return "ShiftGroup Name is already exists";
                }
            }
            return "";
        }

        public string DeleteShiftGroup(int ShiftGroupId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            // Any Employees row referencing the group blocks deletion whatever its RecordStatus,
            // unlike the multi-shift group check, which counts only active employees.
            string strSQLCmd = "SELECT Count(*) from Employees where ShiftGroupId=" + ShiftGroupId.ToString();
            string strSQLCmd1 = "Delete from ShiftGroups where ShiftGroupId=" + ShiftGroupId.ToString();
            int cnt = 0;
            cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQLCmd));
            if (cnt > 0)
            {
                return "Employees exists in this ShiftGroup, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(strSQLCmd1);
                objLoggingManagement.InserLog(" Deleted ShiftGroups -" + ShiftGroupId);
                return "ShiftGroup Deleted Successfully.";
            }
        }

        public ShiftGroup GetShiftGroupDetails(int ShiftGroupId)
        {
            ShiftGroup shiftgroup = new ShiftGroup();
            string strSQLCmd = "select * from ShiftGroups where ShiftGroupId=" + ShiftGroupId.ToString();
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQLCmd);

            // An unknown id returns a ShiftGroup with default values rather than throwing;
            // ShiftIds stays as the stored text.
            if (objOleDbDataReader.Read())
            {

                shiftgroup.ShiftGroupCode = objOleDbDataReader["ShiftGroupCode"].ToString();
                shiftgroup.ShiftGroupName = objOleDbDataReader["ShiftGroupName"].ToString();
                shiftgroup.Description = objOleDbDataReader["Description"].ToString();
                shiftgroup.ShiftIds = objOleDbDataReader["ShiftIds"].ToString();
            }
            objOleDbDataReader.Close();
            return shiftgroup;
        }
    }
}
