/*
 * Maintains shift rosters, each made of a ShiftRoster header row plus dated ShiftRosterShifts rows
 * that assign a ShiftId to a date. AddorEditShiftRotationMaster validates the header and inserts
 * or updates it. It then looks the id up again by name, deletes all of that roster's dated rows,
 * and re-inserts one row per entry of two parallel lists through AddShiftRosterShift.
 * DeleteShiftRoster refuses while any employee references the roster, then removes the child rows
 * before the header. The add/edit and roster-delete paths first call
 * UpdateAttendanceEntryForMasterChanges, and a separate method deletes
 * PRoll_EmployeeFinalSettlementDetails rows by id.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Collections;
using System.Globalization;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public class ShiftRosterManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// One logger per instance, used by the roster methods to record each write.
        /// </summary>
        LoggingManagement objLoggingManagement = new LoggingManagement();
        /// <summary>
        /// objShiftDateArrayList and objShiftIdsArrayList are parallel: entry i of each forms one
        /// roster day. The loop counts by the date list, so the id list must be at least as long.
        /// Each date must be convertible by Convert.ToDateTime under the current culture. Example:
        /// two dates with ids 3 and 5 produce two ShiftRosterShifts rows. Validation failure
        /// returns the message before any write.
        /// </summary>
        public string AddorEditShiftRotationMaster(Hashtable objHashtable, string FilterExpression, System.Collections.ArrayList objShiftDateArrayList, System.Collections.ArrayList objShiftIdsArrayList)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string ret = validateShiftRotationMaster(objHashtable);
            string qry = "";
            if (ret == "")
            {
                // An id above 0 updates the rows FilterExpression selects; 0, a negative value or
                // a missing key inserts a new header.
                if (Convert.ToInt32(objHashtable["ShiftRotationMasterId"]) > 0)
                {
                    objHashtable.Remove("ShiftRotationMasterId");
                    qry = generateUpdateCommand("ShiftRoster", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(qry);
                    objLoggingManagement.InserLog(" Update ShiftRoster -" + objHashtable["ShiftRotationMasterName"].ToString());
                }
                else
                {
                    objHashtable.Remove("ShiftRotationMasterId");
                    qry = generateInsertCommand("ShiftRoster", objHashtable);
                    eTime_ExecuteNonQuery(qry);

                    objLoggingManagement.InserLog(" Added ShiftRoster -" + objHashtable["ShiftRotationMasterName"].ToString());

                }

                // The id is fetched by name after the write because the insert path has no id.
                // This relies on names being unique, which validateShiftRotationMaster enforces.
                qry = "select ShiftRotationMasterId from ShiftRoster where ShiftRotationMasterName='" + objHashtable["ShiftRotationMasterName"].ToString().Replace("'", "''") + "'";
                String ShiftRotationMasterId = eTime_ExecuteScalar(qry).ToString();
                // All dated rows are cleared first, so afterwards the roster holds exactly the
                // entries passed in; empty lists leave it with no dated rows.
                qry = "Delete From ShiftRosterShifts where ShiftRotationMasterId=" + ShiftRotationMasterId;
                eTime_ExecuteNonQuery(qry);

                objLoggingManagement.InserLog(" Delete ShiftRosterShifts -" + ShiftRotationMasterId);

                for (int i = 0; i < objShiftDateArrayList.Count; i++)
                {
                    // Each date is turned into yyyy-MM-dd text in the invariant culture, which
                    // AddShiftRosterShift parses back with that same culture.
                    AddShiftRosterShift(ShiftRotationMasterId, Convert.ToDateTime(objShiftDateArrayList[i]).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), objShiftIdsArrayList[i].ToString());
                }
                return "Shift Roster Saved Successfully.";
            }
            else
            {

                return ret;
            }
        }

        /// <summary>
        /// Returns the first failure: a blank name, a name over 50 characters, or a name already
        /// used by another roster. The length test counts untrimmed characters, so 49 letters plus
        /// two trailing spaces (51) fail. The duplicate query excludes the roster's own id, and an
        /// id of 0 compares against every row.
        /// </summary>
        public string validateShiftRotationMaster(Hashtable objHashtable)
        {
            if (objHashtable["ShiftRotationMasterName"].ToString().Trim() == "")
            {
                return "Please enter the ShiftRoster Name.";
            }
            else if (objHashtable["ShiftRotationMasterName"].ToString().Length > 50)
            {
                return "Please enter the ShiftRoster Name with less than 50 characters.";
            }
            else
            {
                string qry = "SELECT Count(*) from ShiftRoster where ShiftRotationMasterName='" + objHashtable["ShiftRotationMasterName"].ToString().Replace("'", "''") + "' and ShiftRotationMasterId<>" + Convert.ToInt32(objHashtable["ShiftRotationMasterId"]).ToString();
                int count = Convert.ToInt32(eTime_ExecuteScalar(qry));
                if (count > 0)
                    return "Shift Roster is already exists";
                return "";
            }

        }


        /// <summary>
        /// Deletes one row by id and reports success whether or not a row existed; nothing is
        /// logged and no attendance update runs.
        /// </summary>
        public string DeleteEmployeeFinalSettlementDetails(int EmployeeFinalSettlementDetailsId)
        {
            string qry = "Delete from PRoll_EmployeeFinalSettlementDetails where EmployeeFinalSettlementDetailsId=" + EmployeeFinalSettlementDetailsId.ToString();
            eTime_ExecuteNonQuery(qry);
            return "EmployeeFinalSettlementDetails Deleted Successfully.";
        }



        /// <summary>
        /// Blocks the delete when any Employees row points at the roster. Dated ShiftRosterShifts
        /// rows are removed before the ShiftRoster row so none is left referring to a missing
        /// header, and each delete is logged.
        /// </summary>
        public string DeleteShiftRoster(int ShiftRotationMasterId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string qry = "SELECT Count(*) from Employees where ShiftRotationMasterId=" + ShiftRotationMasterId.ToString();
            int count = 0;
            count = Convert.ToInt32(eTime_ExecuteScalar(qry));
            if (count > 0)
                return "This Shift Roster is assigned to employees, you cannot delete.";

            qry = "Delete From ShiftRosterShifts where ShiftRotationMasterId=" + ShiftRotationMasterId;
            eTime_ExecuteNonQuery(qry);
            objLoggingManagement.InserLog(" Delete ShiftRosterShifts -" + ShiftRotationMasterId);

            qry = "Delete From ShiftRoster where ShiftRotationMasterId=" + ShiftRotationMasterId;
            eTime_ExecuteNonQuery(qry);
            objLoggingManagement.InserLog(" Delete ShiftRoster -" + ShiftRotationMasterId);

            return "Shift Roster Deleted Successfully.";
        }

        /// <summary>
        /// ShiftDate must parse in the invariant culture. It is written back as yyyy-MM-dd between
        /// # signs, the date-literal delimiter of Access SQL over OleDb. Both ids pass through
        /// Convert.ToInt32, so non-numeric text throws before any SQL runs.
        /// </summary>
        public void AddShiftRosterShift(string ShiftRotationMasterId, string ShiftDate, string ShiftId)
        {
            string qry = "insert into ShiftRosterShifts(ShiftRotationMasterId,ShiftDate,ShiftId)values(" + Convert.ToInt32(ShiftRotationMasterId).ToString() + ",#" + DateTime.Parse(ShiftDate, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "#," + Convert.ToInt32(ShiftId).ToString() + ")";
            eTime_ExecuteNonQuery(qry);
            objLoggingManagement.InserLog(" Added ShiftRosterShifts -" + ShiftRotationMasterId);
        }


        /// <summary>
        /// Assumes the row exists: the result of Read is ignored, so a missing id makes the first
        /// column access throw. Only ShiftId28 to ShiftId31 tolerate null, reading it as 0. The
        /// weekday, ShiftId1 to ShiftId27 and WeeklyOff1/WeeklyOff2 columns throw on null, while
        /// the text columns turn it into an empty string.
        /// </summary>
        public ShiftRoster GetShiftRosterDetails(int ShiftRotationMasterId)
        {
            ShiftRoster objShiftRoster = new ShiftRoster();

            string qry = "select * from ShiftRoster where ShiftRotationMasterId=" + ShiftRotationMasterId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(qry);
            dr.Read();
            objShiftRoster.ShiftRotationMasterName = dr["ShiftRotationMasterName"].ToString();
            objShiftRoster.BeginDay = dr["BeginDay"].ToString();
            objShiftRoster.EndDay = dr["EndDay"].ToString();
            objShiftRoster.SHIFTROTATIONTYPE = dr["SHIFTROTATIONTYPE"].ToString();
            objShiftRoster.MondayShiftId = Convert.ToInt32(dr["MondayShiftId"]);
            objShiftRoster.TuesdayShiftId = Convert.ToInt32(dr["TuesdayShiftId"]);
            objShiftRoster.WednesdayShiftId = Convert.ToInt32(dr["WednesdayShiftId"]);
            objShiftRoster.ThursdayShiftId = Convert.ToInt32(dr["ThursdayShiftId"]);
            objShiftRoster.FridayShiftId = Convert.ToInt32(dr["FridayShiftId"]);
            objShiftRoster.SaturdayShiftId = Convert.ToInt32(dr["SaturdayShiftId"]);
            objShiftRoster.SundayShiftId = Convert.ToInt32(dr["SundayShiftId"]);
            objShiftRoster.ShiftId1 = Convert.ToInt32(dr["ShiftId1"]);
            objShiftRoster.ShiftId2 = Convert.ToInt32(dr["ShiftId2"]);
            objShiftRoster.ShiftId3 = Convert.ToInt32(dr["ShiftId3"]);
            objShiftRoster.ShiftId4 = Convert.ToInt32(dr["ShiftId4"]);
            objShiftRoster.ShiftId5 = Convert.ToInt32(dr["ShiftId5"]);
            objShiftRoster.ShiftId6 = Convert.ToInt32(dr["ShiftId6"]);
            objShiftRoster.ShiftId7 = Convert.ToInt32(dr["ShiftId7"]);
            objShiftRoster.ShiftId8 = Convert.ToInt32(dr["ShiftId8"]);
            objShiftRoster.ShiftId9 = Convert.ToInt32(dr["ShiftId9"]);
            objShiftRoster.ShiftId10 = Convert.ToInt32(dr["ShiftId10"]);
            objShiftRoster.ShiftId11 = Convert.ToInt32(dr["ShiftId11"]);
            objShiftRoster.ShiftId12 = Convert.ToInt32(dr["ShiftId12"]);
            objShiftRoster.ShiftId13 = Convert.ToInt32(dr["ShiftId13"]);
            objShiftRoster.ShiftId14 = Convert.ToInt32(dr["ShiftId14"]);
            objShiftRoster.ShiftId15 = Convert.ToInt32(dr["ShiftId15"]);
            objShiftRoster.ShiftId16 = Convert.ToInt32(dr["ShiftId16"]);
            objShiftRoster.ShiftId17 = Convert.ToInt32(dr["ShiftId17"]);
            objShiftRoster.ShiftId18 = Convert.ToInt32(dr["ShiftId18"]);
            objShiftRoster.ShiftId19 = Convert.ToInt32(dr["ShiftId19"]);
            objShiftRoster.ShiftId20 = Convert.ToInt32(dr["ShiftId20"]);
            objShiftRoster.ShiftId21 = Convert.ToInt32(dr["ShiftId21"]);
            objShiftRoster.ShiftId22 = Convert.ToInt32(dr["ShiftId22"]);
            objShiftRoster.ShiftId23 = Convert.ToInt32(dr["ShiftId23"]);
            objShiftRoster.ShiftId24 = Convert.ToInt32(dr["ShiftId24"]);
            objShiftRoster.ShiftId25 = Convert.ToInt32(dr["ShiftId25"]);
            objShiftRoster.ShiftId26 = Convert.ToInt32(dr["ShiftId26"]);
            objShiftRoster.ShiftId27 = Convert.ToInt32(dr["ShiftId27"]);
            objShiftRoster.ShiftId28 = (dr["ShiftId28"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ShiftId28"]));
            objShiftRoster.ShiftId29 = (dr["ShiftId29"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ShiftId29"]));
            objShiftRoster.ShiftId30 = (dr["ShiftId30"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ShiftId30"]));
            objShiftRoster.ShiftId31 = (dr["ShiftId31"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ShiftId31"]));
            objShiftRoster.WeeklyOff1 = Convert.ToInt32(dr["WeeklyOff1"]);
            objShiftRoster.WeeklyOff2 = Convert.ToInt32(dr["WeeklyOff2"]);
            objShiftRoster.WeeklyOff1Day = dr["WeeklyOff1Day"].ToString();
            objShiftRoster.WeeklyOff2Day = dr["WeeklyOff2Day"].ToString();
            objShiftRoster.WeeklyOff2Occurrence = dr["WeeklyOff2Occurrence"].ToString();

            dr.Close();
            return objShiftRoster;
        }

    }
}
