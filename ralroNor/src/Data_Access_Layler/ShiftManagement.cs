/*
 * Stores, checks, soft-deletes and reads shift definitions in the Shifts table. It builds SQL text
 * and runs it through the inherited eTime_ExecuteNonQuery, eTime_ExecuteScalar and
 * eTime_ExecuteReader helpers. Callers pass column values in a Hashtable keyed by column name.
 * AddorEditShift runs validateShift on that table first, which may also overwrite some of its flag
 * entries, and then removes ShiftId before the insert or update command is generated.
 * AddorEditShift and DeleteShift both call UpdateAttendanceEntryForMasterChanges on a new
 * AttendanceLogManagement before anything else, and each completed write is logged through the
 * shared LoggingManagement field. Results come back as user-facing message strings, and an empty
 * string from validateShift means the input passed.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Collections;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Inherits the query helpers and the generateInsertCommand and generateUpdateCommand builders
    /// from eTimeMate.DatabaseGlobal; every public method here turns its inputs into SQL text and
    /// runs it through them.
    /// </summary>
    public class ShiftManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// One logger per instance, shared by AddorEditShift and DeleteShift to record each
        /// completed write.
        /// </summary>
        LoggingManagement objLoggingManagement = new LoggingManagement();
        /// <summary>
        /// A non-empty message from validateShift is returned unchanged, and nothing is written.
        /// The Hashtable must hold every key validateShift reads (ShiftName, ShiftCode, BeginTime,
        /// EndTime, Break1, Break2, ShiftScheduleType), because a missing key yields null and its
        /// ToString call throws. FilterExpression is used only on the update path and is passed to
        /// the builder as given.
        /// </summary>
        public string AddorEditShift(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            // Runs before validation, so it happens even when the input is then rejected.
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            
            string ret = validateShift(objHashtable);
            string qry = "";
            if (ret == "")
            {
                // Example: a ShiftId of "7" converts to 7 and takes the update branch; "0", a
                // negative value, or a missing key (Convert.ToInt32 of null is 0) takes the insert
                // branch.
                if (Convert.ToInt32(objHashtable["ShiftId"]) > 0)
                {
                    // Removed before the command is built so ShiftId is not handed to the builder
                    // as a column value; the target row is picked by FilterExpression instead.
                    objHashtable.Remove("ShiftId");
                    qry = generateUpdateCommand("Shifts", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(qry);
                    objLoggingManagement.InserLog(" Update Shift -" + objHashtable["ShiftCode"].ToString());
                    return "Shift Updated Successfully.";
                }
                else
                {
                    // Dropped on insert as well, so the generated insert does not carry the
                    // caller's 0 or negative ShiftId.
                    objHashtable.Remove("ShiftId");
                    qry = generateInsertCommand("Shifts", objHashtable);
                    eTime_ExecuteNonQuery(qry);
                    objLoggingManagement.InserLog(" Added Shift -" + objHashtable["ShiftCode"].ToString());
                    return "Shift Added Successfully.";
                }
            }
            else
            {
                return ret;
            }
        }

        /// <summary>
        /// Returns the matching row's ShiftId as text, or "0" when nothing usable comes back.
        /// Single quotes are doubled so a code such as A'B still forms one string literal. A null
        /// code concatenates as empty text, so the query then looks for ShiftCode=''.
        /// </summary>
        public string GetShiftIdByShiftCode(string ShiftCode)
        {
            Shift objShift = new Shift();
            string sqlQuery = "select ShiftId from Shifts where ShiftCode='" + (ShiftCode == null ? null : ShiftCode.Replace("'", "''")) + "'";
            string ShiftId = "0";
            object execValue = eTime_ExecuteScalar(sqlQuery);
            // The scalar result is checked for both null and DBNull, and either case keeps the "0"
            // default.
            if (execValue != DBNull.Value && execValue != null)
            {
                ShiftId = execValue.ToString();
            }
            return ShiftId;
        }
        /// <summary>
        /// The first failing check returns its message, in this order: required text fields, then
        /// break windows, then name and code uniqueness. An empty string means every check passed.
        /// The method also changes the caller's Hashtable: for a Flexible schedule it sets six
        /// flags to "0", and AddorEditShift then saves those values.
        /// </summary>
        public string validateShift(Hashtable objHashtable)
        {
            // A blank or all-space value fails; only a missing key throws instead of returning a
            // message.
            if (objHashtable["ShiftName"].ToString().Trim() == "")
            {
                return "Please enter the ShiftName.";
            }
            else if (objHashtable["ShiftCode"].ToString().Trim() == "")
            {
                return "Please enter the ShiftCode.";
            }
            else if (objHashtable["BeginTime"].ToString().Trim() == "")
            {
                return "Please enter the BeginTime.";
            }
            else if (objHashtable["EndTime"].ToString().Trim() == "")
            {
                return "Please enter the EndTime.";
            }
            else
            {

                // Each break that is "1" is checked, Break1 first.
                if (objHashtable["Break1"].ToString() == "1")
                {
                    DateTime Break1BeginTime = Convert.ToDateTime(objHashtable["Break1BeginTime"].ToString());
                    DateTime Break1EndTime = Convert.ToDateTime(objHashtable["Break1EndTime"].ToString());
                    DateTime BeginTime = Convert.ToDateTime(objHashtable["BeginTime"].ToString());
                    DateTime EndTime = Convert.ToDateTime(objHashtable["EndTime"].ToString());
                    // Breaks are only checked when the parsed shift begin is earlier than its end.
                    // A shift such as 22:00 to 06:00 parses both times onto the same date, so
                    // 22:00 > 06:00 and the Break1 checks are skipped entirely.
                    if (BeginTime < EndTime)
                    {
                        // The bounds are strict. With a 09:00 to 18:00 shift, a break starting at
                        // exactly 09:00 is rejected, while one starting at 09:30 passes.
                        if (!(Break1BeginTime > BeginTime && Break1BeginTime < EndTime))
                            return "Break1 Begin Time should be between Shift Begin Time and Shift End Time";
                        if (!(Break1EndTime > BeginTime && Break1EndTime < EndTime))
                            return "Break1 End Time should be between Shift Begin Time and Shift End Time";
                        // Only a begin after the end fails, so equal times (a zero-length break)
                        // are accepted.
                        if (Break1BeginTime > Break1EndTime)
                            return "Break1 End Time should be greater than Break1 Begin Time ";
                    }
                }
                // Break2 gets the same three checks, with the same strict bounds and the same skip
                // when the shift does not begin before it ends.
                if (objHashtable["Break2"].ToString() == "1")
                {

                    DateTime Break2BeginTime = Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString());
                    DateTime Break2EndTime = Convert.ToDateTime(objHashtable["Break2EndTime"].ToString());
                    DateTime BeginTime = Convert.ToDateTime(objHashtable["BeginTime"].ToString());
                    DateTime EndTime = Convert.ToDateTime(objHashtable["EndTime"].ToString());
                    if (BeginTime < EndTime)
                    {
                        if (!(Break2BeginTime > BeginTime && Break2BeginTime < EndTime))
                            return "Break2 Begin Time should be between Shift Begin Time and Shift End Time";
                        else if (!(Break2EndTime > BeginTime && Break2EndTime < EndTime))
                            return "Break2 End Time should be between Shift Begin Time and Shift End Time";
                        else if (Break2BeginTime > Break2EndTime)
                            return "Break2 End Time should be greater than Break2 Begin Time ";
                    }
                }
                else if (objHashtable["Break1"].ToString() != "1")
                {
                    if (!(Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) > Convert.ToDateTime(objHashtable["BeginTime"].ToString())) && Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) < Convert.ToDateTime(objHashtable["EndTime"].ToString()) && objHashtable["Break2"].ToString() == "-1")
                        return "Break2 Begin Time should be between Shift Begin Time and Shift End Time";
                    else if (Convert.ToDateTime(objHashtable["Break2BeginTime"].ToString()) > Convert.ToDateTime(objHashtable["Break2EndTime"].ToString()) && objHashtable["Break2"].ToString() == "-1")
                        return "Break2 End Time should be greater than Break2 Begin Time ";
                }

                {
                    // The uniqueness queries exclude the row being edited through ShiftId<>. For a
                    // new shift the id is 0, so every existing row counts. Example: editing shift
                    // 7 named Night fails only if a row other than 7 is also named Night.
                    string qry = "SELECT Count(*) from Shifts where ShiftName='" + objHashtable["ShiftName"].ToString().Replace("'", "''") + "' and ShiftId<>" + Convert.ToInt32(objHashtable["ShiftId"]).ToString();
                    int count = Convert.ToInt32(eTime_ExecuteScalar(qry));
                    if (count > 0)
                    {
                        return "Shift Name is already exists";
                    }

                    // ShiftCode is checked after ShiftName, so a clash on both reports only the
                    // name.
                    qry = "SELECT Count(*) from Shifts where ShiftCode='" + objHashtable["ShiftCode"].ToString().Replace("'", "''") + "' and ShiftId<>" + Convert.ToInt32(objHashtable["ShiftId"]).ToString();
                    count = Convert.ToInt32(eTime_ExecuteScalar(qry));
                    if (count > 0)
                    {
                        return "Shift Code is already exists";
                    }
                }

                // For a Flexible schedule, the punch-window, grace, partial-day and half-day flags
                // are forced to "0" in the caller's table. This is reached only after every other
                // check passes, so a rejected input leaves the table unchanged.
                if (objHashtable["ShiftScheduleType"].ToString() == "Flexible")
                {
                    objHashtable["IsPunchBeginDuration"] = "0"; objHashtable["IsPunchEndDuration"] = "0"; objHashtable["IsGraceTimeApplicable"] = "0"; objHashtable["IsPartialDayApplicable"] = "0";
                    objHashtable["IsMarkHalfDayTime"] = "0"; objHashtable["IsPartialDay2Applicable"] = "0"; 
                }
                return "";
            }

        }

        /// <summary>
        /// Refuses to delete while the shift is referenced in EmployeeShift, DepartmentShifts or
        /// Categories.FlexiShiftId, checked in that order, and returns the first matching message.
        /// Otherwise the row is kept, its RecordStatus is set to 0, and the ShiftId is logged.
        /// </summary>
        public string DeleteShift(int ShiftId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string qry = "SELECT Count(*) from EmployeeShift where ShiftId=" + ShiftId.ToString();
            string qry1 = "SELECT Count(*) from DepartmentShifts where ShiftId=" + ShiftId.ToString();
            string qry2 = "update Shifts set RecordStatus=0 where ShiftId=" + ShiftId.ToString();
            string qry3 = "SELECT Count(*) from Categories where FlexiShiftId=" + ShiftId.ToString();
            Int64 dt = 0;
            dt = Convert.ToInt64(eTime_ExecuteScalar(qry));
            if (dt > 0)
            {
                return "Employee Shift exists for this shift, You can not delete";
            }

            dt = Convert.ToInt64(eTime_ExecuteScalar(qry1));
            if (dt > 0)
            {
                return "Department Shift exists for this shift, You can not delete";
            }

            // qry3, the Categories check, runs third even though it is built fourth; any positive
            // count blocks the delete.
            dt = Convert.ToInt64(eTime_ExecuteScalar(qry3));
            if (dt > 0)
            {
                return "Category Flexi Shift exists for this shift, You can not delete";
            }

            // Reached only when all three counts are 0.
            eTime_ExecuteNonQuery(qry2);
            objLoggingManagement.InserLog(" Deleted Shift -" + ShiftId);
            return "Shift Deleted Successfully.";
        }
        /// <summary>
        /// Reads the first row for ShiftId into a new Shift. When no row exists, the Shift comes
        /// back with its default values rather than null, and the reader is closed in both cases.
        /// Columns read with a plain Convert.ToInt32 (ShiftId, Break1, Break1Duration, Break2,
        /// Break2Duration and the two applicability flags) throw on a null value. Plain ToString
        /// columns turn null into an empty string.
        /// </summary>
        public Shift GetShiftDetails(int ShiftId)
        {
            Shift objShift = new Shift();

            string qry = "select * from Shifts where ShiftId=" + ShiftId.ToString();
            OleDbDataReader dr = eTime_ExecuteReader(qry);
            if (dr.Read())
            {
                objShift.ShiftId = Convert.ToInt32(dr["ShiftId"]);
                objShift.BeginTime = dr["BeginTime"].ToString();
                objShift.Break1BeginTime = dr["Break1BeginTime"].ToString();
                objShift.Break1EndTime = dr["Break1EndTime"].ToString();
                objShift.Break2BeginTime = dr["Break2BeginTime"].ToString();
                objShift.Break2EndTime = dr["Break2EndTime"].ToString();
                objShift.EndTime = dr["EndTime"].ToString();
                objShift.GraceTime = dr["GraceTime"].ToString();
                objShift.PartialDay = dr["PartialDay"].ToString();
                objShift.PartialDayBeginTime = dr["PartialDayBeginTime"].ToString();
                objShift.PartialDayEndTime = dr["PartialDayEndTime"].ToString();
                objShift.ShiftCode = dr["ShiftCode"].ToString();
                objShift.ShiftName = dr["ShiftName"].ToString();
                objShift.ShiftType = dr["ShiftType"].ToString();
                objShift.Break1 = Convert.ToInt32(dr["Break1"]);
                objShift.Break1Duration = Convert.ToInt32(dr["Break1Duration"]);
                objShift.Break2 = Convert.ToInt32(dr["Break2"]);
                objShift.Break2Duration = Convert.ToInt32(dr["Break2Duration"]);
                objShift.IsGraceTimeApplicable = Convert.ToInt32(dr["IsGraceTimeApplicable"]);
                objShift.IsPartialDayApplicable = Convert.ToInt32(dr["IsPartialDayApplicable"]);
                // From here on, null columns fall back to a default: 0 for numbers, an empty
                // string for day lists and type text, or a fixed time.
                objShift.PunchBeginDuration = (dr["PunchBeginDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PunchBeginDuration"]));
                objShift.PunchEndDuration = (dr["PunchEndDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PunchEndDuration"]));
                objShift.ShiftDuration = (dr["ShiftDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ShiftDuration"]));
                objShift.PunchEndDuration = (dr["PunchEndDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PunchEndDuration"]));
                objShift.IsPunchBeginDuration = (dr["IsPunchBeginDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsPunchBeginDuration"]));
                objShift.IsPunchEndDuration = (dr["IsPunchEndDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsPunchEndDuration"]));
                objShift.HalfDayDays = (dr["HalfDayDays"] == DBNull.Value ? "" : Convert.ToString(dr["HalfDayDays"]));
                objShift.IsMarkHalfDayTime = (dr["IsMarkHalfDayTime"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsMarkHalfDayTime"]));
                // A null MarkHalfDayTime reads as "11:00", as MarkHalfEarlyTime does below, while
                // HalfDayStartFrom and FlexiShiftNextDayEndTime fall back to "00:00".
                objShift.MarkHalfDayTime = (dr["MarkHalfDayTime"] == DBNull.Value ? "11:00" : Convert.ToString(dr["MarkHalfDayTime"]));
                objShift.HalfDayStartFrom = (dr["HalfDayStartFrom"] == DBNull.Value ? "00:00" : Convert.ToString(dr["HalfDayStartFrom"]));
                objShift.HalfDayGraceTime = (dr["HalfDayGraceTime"] == DBNull.Value ? 0 : Convert.ToInt32(dr["HalfDayGraceTime"]));
                objShift.ShiftScheduleType = (dr["ShiftScheduleType"] == DBNull.Value ? "" : Convert.ToString(dr["ShiftScheduleType"]));
                objShift.FlexiShiftDuration = (dr["FlexiShiftDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FlexiShiftDuration"]));
                objShift.FlexiShiftBreakDuration = (dr["FlexiShiftBreakDuration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FlexiShiftBreakDuration"]));
                objShift.IsPartialDay2Applicable = (dr["IsPartialDay2Applicable"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsPartialDay2Applicable"]));
                objShift.PartialDay2 = (dr["PartialDay2"] == DBNull.Value ? "" : Convert.ToString(dr["PartialDay2"]));
                objShift.HalfDay2Days = (dr["HalfDay2Days"] == DBNull.Value ? "" : Convert.ToString(dr["HalfDay2Days"]));
                objShift.FlexiShiftNextDayEndTime = (dr["FlexiShiftNextDayEndTime"] == DBNull.Value ? "00:00" : Convert.ToString(dr["FlexiShiftNextDayEndTime"]));
                objShift.IsFlexiShiftEndNextDay = (dr["IsFlexiShiftEndNextDay"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsFlexiShiftEndNextDay"]));
                objShift.TimeGroupId = (dr["TimeGroupId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TimeGroupId"]));
                objShift.IsMarkHalfEarlyBy = (dr["IsMarkHalfEarlyBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsMarkHalfEarlyBy"]));
                objShift.MarkHalfEarlyTime = (dr["MarkHalfEarlyTime"] == DBNull.Value ? "11:00" : Convert.ToString(dr["MarkHalfEarlyTime"]));
                objShift.Break1PunchBeginBefore = (dr["Break1PunchBeginBefore"] == DBNull.Value ? 0 : Convert.ToInt32(dr["Break1PunchBeginBefore"]));
                objShift.Break1PunchEndAfter = (dr["Break1PunchEndAfter"] == DBNull.Value ? 0 : Convert.ToInt32(dr["Break1PunchEndAfter"]));
                objShift.MinBreak1Duration = (dr["MinBreak1Duration"] == DBNull.Value ? 0 : Convert.ToInt32(dr["MinBreak1Duration"]));
            }
            dr.Close();
            return objShift;
        }

        /// <summary>
        /// Returns TimeGroupId as text; a DBNull column value converts to an empty string rather
        /// than "0".
        /// </summary>
        public string GetTimeGroupIdByShiftId(int ShiftId)
        {
            Shift objShift = new Shift();

            string qry = "select TimeGroupId from Shifts where ShiftId=" + ShiftId.ToString();
            object dt = eTime_ExecuteScalar(qry);

            return dt.ToString();
        }

        /// <summary>
        /// The value from eTime_ExecuteScalarInt goes through Convert.ToInt16, so a duration above
        /// 32767 throws OverflowException instead of being returned; a null result converts to 0.
        /// </summary>
        public int GetPunchEndDurationByShiftId(int ShiftId)
        {
            string qry = "select PunchEndDuration from Shifts where ShiftId=" + ShiftId.ToString();

            object ds = eTime_ExecuteScalarInt(qry);
            return Convert.ToInt16(ds);
        }


        /// <summary>
        /// Same lookup and the same Int16 range limit as GetPunchEndDurationByShiftId, applied to
        /// PunchBeginDuration.
        /// </summary>
        public int GetBeginBeforedDurationByShiftId(int ShiftId)
        {
            string qry = "select PunchBeginDuration from Shifts where ShiftId=" + ShiftId.ToString();

            object ds = eTime_ExecuteScalarInt(qry);
            return Convert.ToInt16(ds);
        }

    }
}
