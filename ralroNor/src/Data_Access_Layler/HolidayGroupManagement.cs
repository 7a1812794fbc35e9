/*
 * Manages the HolidayGroups table: validation, add-or-edit, hard delete and one-row lookup.
 * Add/edit and delete first call AttendanceLogManagement.UpdateAttendanceEntryForMasterChanges.
 * They then validate or check references and write only when those pass. Results are user-facing
 * messages, and successful writes are logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using ralroNor.ClassObj;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public class HolidayGroupManagement : eTimeMate.DatabaseGlobal
    {
        LoggingManagement objLoggingManagement = new LoggingManagement();
        //Added / Update / Delete - HolidayGroups
        public string AddorEditHolidayGroup(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            // This runs before validation, so it happens even when the save is then rejected.
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            //Check all Business Rule Violations
            string errorMessage = validateHolidayGroup(objHashtable);
            string strSQLCmd = "";
            // An id above 0 updates the row FilterExpression selects; 0 or a missing key inserts.
            // The id is removed after validation, which reads it, and the removal changes the
            // caller's hashtable.
            if (errorMessage == "")
            {
                //Data Saving Operation
                if (Convert.ToInt32(objHashtable["HolidayGroupId"]) > 0)
                {
                    //Update
                    objHashtable.Remove("HolidayGroupId");
                    strSQLCmd = generateUpdateCommand("HolidayGroups", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQLCmd);
                    objLoggingManagement.InserLog("Modified HolidayGroup -" + objHashtable["HolidayGroupCode"].ToString());
                    return "HolidayGroup Updated Successfully.";
                }
                else
                {
                    //Insert
                    objHashtable.Remove("HolidayGroupId");
                    strSQLCmd = generateInsertCommand("HolidayGroups", objHashtable);
                    eTime_ExecuteNonQuery(strSQLCmd);
                    objLoggingManagement.InserLog("Added New HolidayGroup -" + objHashtable["HolidayGroupCode"].ToString());
                    return "HolidayGroup Added Successfully.";
                }
            }
            else
            {
                //Business Rule Exception
                return errorMessage;
            }
        }

        /// <summary>
        /// Returns the first failure, in order: empty code, empty name, name longer than 50 after
        /// trimming, duplicate code. An empty string means valid. Both keys must exist, since
        /// ToString on a missing entry throws.
        /// </summary>
        public string validateHolidayGroup(Hashtable objHashtable)
        {
            //Check for Business Rule Violations
            if (objHashtable["HolidayGroupCode"].ToString().Trim() == "")
            {
                return "Please enter the Holiday Group Code.";
            }
            else if (objHashtable["HolidayGroupName"].ToString().Trim() == "")
            {
                return "Please enter the Holiday Group Name.";
            }
            else if (objHashtable["HolidayGroupName"].ToString().Trim().Length > 50)
            {
                return "Please enter the HolidayGroup Name with less than 50 character.";
            }
            else
            {
                // Uniqueness is on HolidayGroupCode and excludes the group's own id, so re-saving
                // an unchanged group passes. A new group (id 0) is compared with every row.
                string strSQLCmd = "SELECT Count(*) from HolidayGroups where HolidayGroupCode='" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "' and HolidayGroupId<>" + Convert.ToInt32(objHashtable["HolidayGroupId"]).ToString();
                int cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQLCmd));
                if (cnt > 0)
                {
                    return "HolidayGroup Name is already exists";
                }
            }
            return "";
        }

        /// <summary>
        /// Hard delete, refused while any Holidays row references the group. The attendance update
        /// at the top runs even when deletion is refused.
        /// </summary>
        public string DeleteHolidayGroup(int HolidayGroupId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string strSQLCmd = "SELECT Count(*) from Holidays where HolidayGroupId=" + HolidayGroupId.ToString();
            string strSQLCmd1 = "Delete from HolidayGroups where HolidayGroupId=" + HolidayGroupId.ToString();
            int cnt = 0;
            cnt = Convert.ToInt32(eTime_ExecuteScalar(strSQLCmd));
            if (cnt > 0)
            {
                return "Holidays exists in this HolidayGroup, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(strSQLCmd1);
                objLoggingManagement.InserLog("HolidayGroup Deleted HolidayGroupId-" + HolidayGroupId);
                return "HolidayGroup Deleted Successfully.";
            }
        }

        public HolidayGroup GetHolidayGroupDetails(int HolidayGroupId)
        {
            HolidayGroup holidaygroup = new HolidayGroup();
            string strSQLCmd = "select * from HolidayGroups where HolidayGroupId=" + HolidayGroupId.ToString();
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQLCmd);

            // An unknown id leaves the HolidayGroup with its default values instead of throwing.
            if (objOleDbDataReader.Read())
            {

                holidaygroup.HolidayGroupCode = objOleDbDataReader["HolidayGroupCode"].ToString();
                holidaygroup.HolidayGroupName = objOleDbDataReader["HolidayGroupName"].ToString();
                holidaygroup.Description = objOleDbDataReader["Description"].ToString();
            }
            objOleDbDataReader.Close();
            return holidaygroup;
        }
    }
}
