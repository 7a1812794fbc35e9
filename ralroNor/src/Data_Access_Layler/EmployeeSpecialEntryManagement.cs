/*
 * Records special entries for an employee over an inclusive date range and, for approved ones,
 * mirrors each day as a pair of in and out rows in DeviceLogs. AssignEmployeeSpecialEntry
 * refreshes attendance for the range and stops with a message if AttMonthManagement reports the
 * range locked. It then replaces older entries that share the dates and either time, inserts the
 * Hashtable as a new row, and rewrites the DeviceLogs rows at the begin and end moments under the
 * employee's device code. DeleteEmployeeSpecialEntry clears the same DeviceLogs rows and then the
 * entry itself. Both return an empty string on success, or a message when blocked.
 */
using System;
using System.Windows.Forms;
using eTimeMate;
using ralroNor.ClassObj;
using System.Data.OleDb;
using System.Collections;

namespace ralroNor.Data_Access_Layler
{
    public class EmployeeSpecialEntryManagement : DatabaseGlobal
    {
        /// <summary>
        /// Audit logger shared by the add and delete paths.
        /// </summary>
        LoggingManagement objLoggingManagement = new LoggingManagement();

        /// <summary>
        /// The Hashtable keys EmployeeId, SpecialEntryDate, ToDate, BeginTime, EndTime, IsApproved,
        /// Duration and Remarks must all be present, because ToString on a missing key throws. The
        /// whole table goes to generateInsertCommand, so its keys serve as column names.
        /// </summary>
        public string AssignEmployeeSpecialEntry(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement   objAAttendanceLogManagement = new AttendanceLogManagement();
            // The refresh runs before the lock check, so it happens even when the method then
            // returns the lock message.
            objAAttendanceLogManagement.UpdateAttendanceEntryDateRange(objHashtable["EmployeeId"].ToString(), objHashtable["SpecialEntryDate"].ToString(), objHashtable["ToDate"].ToString());

            AttMonthManagement objAttMonthManagement = new AttMonthManagement();

            bool result = objAttMonthManagement.IsAttendanceLocked(objHashtable["SpecialEntryDate"].ToString(), objHashtable["ToDate"].ToString());
            if (result)
                return "Attendance has been locked for the given date range.";

            string str = "";
            // Two separate deletes remove an earlier entry with the same dates when it shares
            // either the begin time or the end time. For example, an entry from 09:00 to 17:00 is
            // replaced by a new 09:00 to 13:00 entry.
            str = "Delete from EmployeeSpecialEntries where SpecialEntryDate=#" + DateText(objHashtable["SpecialEntryDate"].ToString()) + "# and ToDate=#" + DateText(objHashtable["ToDate"].ToString()) + "# and BeginTime='" + SqlText(objHashtable["BeginTime"].ToString()) + "' and EmployeeId=" + Convert.ToInt64(objHashtable["EmployeeId"]);
            // existing  Special entries are deleted.
            eTime_ExecuteNonQuery(str);

            str = "Delete from EmployeeSpecialEntries where SpecialEntryDate=#" + DateText(objHashtable["SpecialEntryDate"].ToString()) + "# and ToDate=#" + DateText(objHashtable["ToDate"].ToString()) + "# and EndTime='" + SqlText(objHashtable["EndTime"].ToString()) + "' and EmployeeId=" + Convert.ToInt64(objHashtable["EmployeeId"]);
            // existing  Special entries are deleted.
            eTime_ExecuteNonQuery(str);

            // The OutDoorType default below is set only after this insert, so it affects the
            // device-log step and not the stored row.
            str = generateInsertCommand("EmployeeSpecialEntries", objHashtable);
            eTime_ExecuteNonQuery(str);
            objLoggingManagement.InserLog("Added New  EmployeeSpecialEntries for  -" + objHashtable["EmployeeId"].ToString());

            string EmployeeCodeInDevice;

            str = "SELECT EmployeeCodeInDevice from Employees where EmployeeId=" + Convert.ToInt64(objHashtable["EmployeeId"]);
            EmployeeCodeInDevice = eTime_ExecuteScalar(str).ToString();

            if (objHashtable["OutDoorType"] == null || objHashtable["OutDoorType"].ToString().Trim() == "")
            {
                objHashtable["OutDoorType"] = "Official";
            }

            // Entries of type "Out of Station" skip the DeviceLogs step entirely, and any device
            // rows already at those moments stay in place.
            if (objHashtable["OutDoorType"].ToString() != "Out of Station")
            {
                // Begin Time entry in device
                DateTime fDate = Convert.ToDateTime(objHashtable["SpecialEntryDate"]);
                DateTime eDate = Convert.ToDateTime(objHashtable["ToDate"]);

                // The loop is inclusive of both ends, with one pass per day: a range from day 3 to
                // day 5 runs three times.
                while (fDate <= eDate)
                {
                    // Each moment is the day's yyyy-MM-dd text plus the stored time text, for
                    // example the day followed by " 09:00". DeleteEmployeeSpecialEntry must build
                    // the same text to find these rows.
                    string BeginTime = fDate.ToString("yyyy-MM-dd") + " " + objHashtable["BeginTime"].ToString();
                    string EndTime = fDate.ToString("yyyy-MM-dd") + " " + objHashtable["EndTime"].ToString();

                    // These deletes run whether or not the entry is approved, so saving an
                    // unapproved entry clears device rows written earlier at the same moments.
                    str = "Delete from DeviceLogs where LogDate = #" + DateText(BeginTime) + "#  and  UserId='" + SqlText(EmployeeCodeInDevice) + "' and DeviceId=2";
                    eTime_ExecuteNonQuery(str);

                    // End Time entry
                    str = "Delete from DeviceLogs where LogDate = #" + DateText(EndTime) + "#  and  UserId='" + SqlText(EmployeeCodeInDevice) + "' and DeviceId=2";
                    eTime_ExecuteNonQuery(str);

                    // Only IsApproved text "1" writes rows: an 'in' row at the begin moment and an
                    // 'out' row at the end moment, both under DeviceId 2 and dated with today's
                    // date.
                    if (objHashtable["IsApproved"].ToString() == "1")
                    {
                        string Command = string.Empty;
                        Command = "insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,AttDirection,Direction,Duration,Remarks) values(#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "#,'2','" + SqlText(EmployeeCodeInDevice) + "',#" + DateText(BeginTime) + "#,'in','in','" + SqlText(objHashtable["Duration"].ToString()) + "','" + objHashtable["Remarks"].ToString().Replace("'", "''") + "')";
                        eTime_ExecuteNonQuery(Command);

                        Command = "insert into DeviceLogs(DownloadDate,DeviceId,UserId,LogDate,AttDirection,Direction,Duration,Remarks) values(#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "#,'2','" + SqlText(EmployeeCodeInDevice) + "',#" + DateText(EndTime) + "#,'out','out','" + SqlText(objHashtable["Duration"].ToString()) + "','" + objHashtable["Remarks"].ToString().Replace("'", "''") + "')";
                        eTime_ExecuteNonQuery(Command);
                    }
                    
                    fDate = fDate.AddDays(1);
                }

            }
            // An empty string tells the caller that the entry was saved.
            return "";
            
        }

        /// <summary>
        /// Both date strings are parsed first, so a bad date throws before anything changes. The
        /// refresh uses the device code instead of the employee id. DeviceLogs rows are removed for
        /// every day whatever OutDoorType the entry had, and the entry row is removed last.
        /// </summary>
        public string DeleteEmployeeSpecialEntry(long SpecialEntryId, string SpecialEntryDate, string ToDate,   string BeginTime, string EndTime, string EmployeeCodeInDevice)
        {
            string str = "";
            DateTime fDate = Convert.ToDateTime(SpecialEntryDate);
            DateTime eDate = Convert.ToDateTime(ToDate);

            AttendanceLogManagement objAAttendanceLogManagement = new AttendanceLogManagement();
            objAAttendanceLogManagement.UpdateAttendanceEntryDateRangeByEmployeeCodeInDevice(EmployeeCodeInDevice, SpecialEntryDate, ToDate);

            AttMonthManagement objAttMonthManagement = new AttMonthManagement();

            bool result = objAttMonthManagement.IsAttendanceLocked(SpecialEntryDate, ToDate);
            if (result)
                return "Attendance has been locked for the given date range.";

            // This mirrors the add loop's timestamp text, so only rows at exactly the begin and
            // end moments of each day are deleted.
            while (fDate <= eDate)
            {
                string BeginTimes = fDate.ToString("yyyy-MM-dd") + " " + BeginTime;
                string EndTimes = fDate.ToString("yyyy-MM-dd") + " " + EndTime;

                str = "Delete from DeviceLogs where LogDate = #" + DateText(BeginTimes) + "#  and  UserId='" + SqlText(EmployeeCodeInDevice) + "' and DeviceId=2";
                eTime_ExecuteNonQuery(str);

                str = "Delete from DeviceLogs where LogDate = #" + DateText(EndTimes) + "#  and  UserId='" + SqlText(EmployeeCodeInDevice) + "' and DeviceId=2";
                eTime_ExecuteNonQuery(str);

                fDate = fDate.AddDays(1);
            }// end of while (fDate <= eDate)

            str = "Delete from EmployeeSpecialEntries where EmployeeSpecialEntryId=" + SpecialEntryId.ToString();
            eTime_ExecuteNonQuery(str);
            objLoggingManagement.InserLog(" EmployeeSpecialEntries Deleted ");
            return "";
         }

        /// <summary>
        /// Read's result is not checked, so a missing id makes the column access throw. Duration
        /// and IsApproved are converted directly and fail on null. ApplicableSession, OutDoorType
        /// and ManagerRemarks fall back to "All", "Official" and "" when null.
        /// </summary>
        public EmployeeSpecialEntry GetEmployeeSpecialEntryDetails(long EmployeeSpecialEntryId)
        {
            EmployeeSpecialEntry objEmployeeSpecialEntry = new EmployeeSpecialEntry();

            string str = "SELECT EmployeeSpecialEntryId,EmployeeSpecialEntries.EmployeeId, Duration, SpecialEntryDate,ToDate,ManagerRemarks, BeginTime, EndTime,OutDoorType,ApplicableSession, IsApproved, ApprovedBy, EmployeeSpecialEntries.LastModifiedBy,EmployeeSpecialEntries.Remarks, EmployeeName, EmployeeCode,EmployeeCodeInDevice FROM EmployeeSpecialEntries INNER JOIN Employees ON EmployeeSpecialEntries.EmployeeId = Employees.EmployeeId where EmployeeSpecialEntryId=" + EmployeeSpecialEntryId;
            OleDbDataReader objReader = eTime_ExecuteReader(str);
            objReader.Read();

            objEmployeeSpecialEntry.EmployeeId = Convert.ToInt32(objReader["EmployeeId"].ToString());
            objEmployeeSpecialEntry.Duration = Convert.ToInt32(objReader["Duration"].ToString());
            objEmployeeSpecialEntry.IsApproved = Convert.ToInt32(objReader["IsApproved"]);

            objEmployeeSpecialEntry.SpecialEntryDate = objReader["SpecialEntryDate"].ToString();
            objEmployeeSpecialEntry.ToDate = objReader["ToDate"].ToString();
            objEmployeeSpecialEntry.BeginTime = objReader["BeginTime"].ToString();
            objEmployeeSpecialEntry.EndTime = objReader["EndTime"].ToString();
            objEmployeeSpecialEntry.ApprovedBy = objReader["ApprovedBy"].ToString();

            objEmployeeSpecialEntry.Remarks = objReader["Remarks"].ToString();
            objEmployeeSpecialEntry.LastModifiedBy = objReader["LastModifiedBy"].ToString();
            objEmployeeSpecialEntry.EmployeeCode = objReader["EmployeeCode"].ToString();
            objEmployeeSpecialEntry.EmployeeCodeInDevice = objReader["EmployeeCodeInDevice"].ToString();
            objEmployeeSpecialEntry.EmployeeName = objReader["EmployeeName"].ToString();
            objEmployeeSpecialEntry.ApplicableSession = objReader["ApplicableSession"] == DBNull.Value? "All": objReader["ApplicableSession"].ToString();
            objEmployeeSpecialEntry.ApplicableSession = objReader["ApplicableSession"] == DBNull.Value ? "All" : objReader["ApplicableSession"].ToString();
            objEmployeeSpecialEntry.OutDoorType = objReader["OutDoorType"] == DBNull.Value? "Official": objReader["OutDoorType"].ToString();
            objEmployeeSpecialEntry.ManagerRemarks = objReader["ManagerRemarks"] == DBNull.Value ? "" : objReader["ManagerRemarks"].ToString();
            

            objReader.Close();
            return objEmployeeSpecialEntry;
        }

        /// <summary>
        /// Any failure, including a non-numeric id or no matching row, is swallowed, and "" is
        /// returned.
        /// </summary>
        public string getEmployeeRemarksByEmployeeSpecialEntryId(string EmployeeSpecialEntryId)
        {
            string str;

            string Remarks = "";
            try
            {
                str = "SELECT Remarks FROM EmployeeSpecialEntries where EmployeeSpecialEntryId=" + Convert.ToInt64(EmployeeSpecialEntryId);

                Remarks = eTime_ExecuteScalar(str).ToString();

            }
            catch (Exception)
            {

            }

         
            return Remarks;

        }

        /// <summary>
        /// Doubles single quotes so a value cannot end the quoted SQL literal early. Null passes
        /// through.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Strips '#' so a value stays inside its #...# date literal.
        /// </summary>
        private static string DateText(string value)
        {
            return value == null ? null : value.Replace("#", "");
        }

    }
}
