/*
 * Maintains holidays and the holiday groups they belong to. Every write first calls
 * UpdateAttendanceEntryForMasterChanges. Add and import resolve a HolidayGroupCode into a
 * HolidayGroupId, creating the group when it is missing, and swap that key in the Hashtable before
 * generateInsertCommand or generateUpdateCommand turns the table into SQL. Deletion is soft: the
 * row stays with a "Del_" name prefix and RecordStatus 0. The duplicate check and the lookup by
 * date only consider rows with RecordStatus 1. Methods return the message text shown to the user.
 */
using System;
using System.Collections.Generic;
using eTimeMate;
using System.Data.OleDb;
using ralroNor.ClassObj;
using System.Collections;
using System.Windows.Forms;

namespace ralroNor.Data_Access_Layler
{
    public class HolidayManagement : DatabaseGlobal
    {
        /// <summary>
        /// Audit logger shared by all write paths.
        /// </summary>
        LoggingManagement objLoggingManagement = new LoggingManagement();

        /// <summary>
        /// Validation runs first, but its result is checked only after group resolution, so a new
        /// group can be created even when the holiday is then rejected. A HolidayId above 0 updates
        /// the row using FilterExpression; otherwise a new row is inserted.
        /// </summary>
        public string AddorEditHoliday(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement objAAttendanceLogManagement = new AttendanceLogManagement();
            objAAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string Results = "";
            Results = validateHoliday(objHashtable);

            string str = "";
            object result = 0;

            // Here a missing HolidayGroupCode key is tolerated; ImportHoliday requires it.
            if ((objHashtable["HolidayGroupCode"] != null) && objHashtable["HolidayGroupCode"].ToString() != "")
            {
                str = "Select HolidayGroupId from HolidayGroups where HolidayGroupCode='" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "'";
                result = eTime_ExecuteScalar(str);
                // A null scalar counts as "no such group", so the insert below runs.
                if (result == null)
                    result = 0;

                // Group ids pass through Int16, so an id above 32767 throws OverflowException.
                if (Convert.ToInt16(result) == 0)
                {
                    string Insert = "Insert into HolidayGroups(HolidayGroupCode,Description,HolidayGroupName) Values('" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "','','" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "')";

                    eTime_ExecuteNonQuery(Insert);
                    objLoggingManagement.InserLog("Added New Record in HolidayGroups -" + objHashtable["HolidayGroupCode"].ToString());

                    // Reruns the same lookup to get the id of the group just created.
                    result = Convert.ToInt16(eTime_ExecuteScalar(str));

                }

                // The code is swapped for the id so the Hashtable keys match Holidays columns. Add
                // throws if a HolidayGroupId key is already present.
                objHashtable.Remove("HolidayGroupCode");
                objHashtable.Add("HolidayGroupId", result);
            }

            if (Results == "")
            {
                // A missing HolidayId converts to 0 and takes the insert path. The key is removed
                // in both branches so it is never written as a column.
                if (Convert.ToInt16(objHashtable["HolidayId"]) > 0)
                {
                    objHashtable.Remove("HolidayId");
                    str = generateUpdateCommand("Holidays", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(str);
                    objLoggingManagement.InserLog("Updated   Holidays -" + objHashtable["HolidayDate"].ToString());
                    return "Holiday Updated Successfully.";

                }
                else
                {
                    objHashtable.Remove("HolidayId");
                    str = generateInsertCommand("Holidays", objHashtable);
                    eTime_ExecuteNonQuery(str);
                    objLoggingManagement.InserLog("Added New  Holidays -" + objHashtable["HolidayDate"].ToString());
                  
                    return "Holiday Added Successfully.";
                }

            }
            else
            {
                return Results;

            }

           
        }

        /// <summary>
        /// No name validation is done on import. HolidayGroupCode must be present, or ToString
        /// throws. When the code is empty, the result stays 0, and HolidayGroupId 0 is stored.
        /// </summary>
        public string ImportHoliday(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement objAAttendanceLogManagement = new AttendanceLogManagement();
            objAAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string InsertCommand;
            string DeleteCommand;

            string str = "";
            object result = 0;

            if (objHashtable["HolidayGroupCode"].ToString() != "")
            {
                str = "Select HolidayGroupId from HolidayGroups where HolidayGroupCode='" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "'";
                result = eTime_ExecuteScalar(str);
                if (result == null)
                    result = 0;

                if (Convert.ToInt16(result) == 0)
                {
                    string Insert = "Insert into HolidayGroups(HolidayGroupCode,Description,HolidayGroupName) Values('" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "','','" + objHashtable["HolidayGroupCode"].ToString().Replace("'", "''") + "')";

                    eTime_ExecuteNonQuery(Insert);
                    objLoggingManagement.InserLog("imported New  HolidayGroups -" + objHashtable["HolidayGroupCode"].ToString());


                    result = Convert.ToInt16(eTime_ExecuteScalar(str));
                }
            }
            objHashtable.Remove("HolidayGroupCode");
            objHashtable.Add("HolidayGroupId", result);

            // Deleting any holiday with the same date, company and group before the insert makes a
            // repeated import replace the row instead of duplicating it.
            DeleteCommand = "Delete from Holidays where HolidayDate=#" + DateText(objHashtable["HolidayDate"].ToString()) + "# and CompanyId=" + Convert.ToInt64(objHashtable["CompanyId"]) + " and HolidayGroupId=" + Convert.ToInt64(result);
            eTime_ExecuteNonQuery(DeleteCommand);

            InsertCommand = generateInsertCommand("Holidays", objHashtable);
            eTime_ExecuteNonQuery(InsertCommand);
            objLoggingManagement.InserLog("Imported New  Holidays -" + objHashtable["HolidayDate"].ToString());

            return "Holiday Added Successfully.";

        }

        /// <summary>
        /// Only an active holiday with the same name, company and date, and a different HolidayId,
        /// counts as a duplicate, so the same name on another date passes. A missing HolidayId
        /// converts to 0.
        /// </summary>
        public string validateHoliday(Hashtable objHashtable)
        {
            // validation for Name.
            if (objHashtable["HolidayName"].ToString().Trim() == "")
            {
                return "Please enter the HolidayName.";
            }
            else
            {
                string str = "SELECT Count(*) from Holidays where HolidayName='" + objHashtable["HolidayName"].ToString().Replace("'", "''") + "' and CompanyId=" + Convert.ToInt64(objHashtable["CompanyId"]) + " and HolidayId<>" + Convert.ToInt64(objHashtable["HolidayId"]) + " and HolidayDate=#" + DateText(objHashtable["HolidayDate"].ToString()) + "# and RecordStatus=1";
                int count = Convert.ToInt16(eTime_ExecuteScalar(str));
                if (count > 0)
                {
                    return "Holiday Name is already exists for this company.";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Only "Restricted" holidays are checked for use. The count covers every
        /// EmployeeLeaveEntries row with LeaveTypeId 1 on that date, for any employee or company.
        /// </summary>
        public string DeleteHoliday(int HolidayId,string HolidayType,string HolidayDate)
        {
            AttendanceLogManagement objAAttendanceLogManagement = new AttendanceLogManagement();
            objAAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string str;
            int count;

            if(HolidayType=="Restricted")
            {
                str = "SELECT Count(*) from EmployeeLeaveEntries where LeaveTypeId=1 and LeaveDate=#" + DateText(HolidayDate) + "#";
                count = 0;
                count = Convert.ToInt16(eTime_ExecuteScalar(str));

                if (count > 0)
                {
                    return "Employee Restricted Holiday is exists for this Restricted Holiday, You cannot delete";
                }
            }

            // Soft delete: RecordStatus 0 hides the row from date lookups and duplicate checks.
            // Deleting the same row again adds the prefix again, giving "Del_Del_".
            str = "Update Holidays set HolidayName='Del_'+HolidayName ,RecordStatus=0  where HolidayId=" + HolidayId;
            eTime_ExecuteNonQuery(str);
            objLoggingManagement.InserLog("Deleted Holidays -" + HolidayId);

            return "Holiday Deleted Successfully.";
        }

        /// <summary>
        /// There is no RecordStatus filter, so soft-deleted holidays are returned too. When no row
        /// matches, the default Holiday is returned. Ids pass through Int16.
        /// </summary>
        public Holiday GetHolidayDetails(int HolidayId)
        {
            Holiday objHoliday = new Holiday();

            string str = "select * from Holidays where HolidayId=" + HolidayId;

            OleDbDataReader objReader = eTime_ExecuteReader(str);
            if (objReader.Read())
            {
                objHoliday.Description = objReader["Description"].ToString();
                objHoliday.HolidayDate = objReader["HolidayDate"].ToString();
                objHoliday.HolidayType = objReader["HolidayType"].ToString();
                objHoliday.HolidayId = Convert.ToInt16(objReader["HolidayId"].ToString());
                objHoliday.HolidayName= objReader["HolidayName"].ToString();
                objHoliday.CompanyId = Convert.ToInt16(objReader["CompanyId"]);
                objHoliday.HolidayGroupId = Convert.ToInt16(objReader["HolidayGroupId"].ToString());

            }
             objReader.Close();
            return objHoliday;
        }

        /// <summary>
        /// Returns the first active holiday on that date from any company. HolidayGroupId is left
        /// at its default here.
        /// </summary>
        public Holiday GetHolidayDetailsByHolidayDate(string HolidayDate)
        {
            Holiday objHoliday = new Holiday();

            string str = "select * from Holidays where HolidayDate=#" + DateText(HolidayDate) + "# and RecordStatus=1";

            OleDbDataReader objReader = eTime_ExecuteReader(str);
            if (objReader.Read())
            {
                objHoliday.Description = objReader["Description"].ToString();
                objHoliday.HolidayDate = objReader["HolidayDate"].ToString();
                objHoliday.HolidayType = objReader["HolidayType"].ToString();
                objHoliday.HolidayId = Convert.ToInt16(objReader["HolidayId"].ToString());
                objHoliday.HolidayName = objReader["HolidayName"].ToString();
                objHoliday.CompanyId = Convert.ToInt16(objReader["CompanyId"]);

            }
            objReader.Close();
            return objHoliday;
        }

        /// <summary>
        /// Strips '#' so the value stays inside the #...# date literal.
        /// </summary>
        private static string DateText(string value)
        {
            return value == null ? null : value.Replace("#", "");
        }

    }
}
