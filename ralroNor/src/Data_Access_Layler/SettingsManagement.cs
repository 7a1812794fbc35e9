/*
 * Reads and writes the application's settings tables through query helpers inherited from
 * DatabaseGlobal. Each getter runs a select, reads the first row from an OleDbDataReader, copies
 * its columns into a model object (substituting defaults for NULL in many columns), and closes the
 * reader. Several getters call Read without checking its result, so their tables must already hold
 * a row; CheckExcludeSMSDefaultValue provides one for ExcludeSMSDays. Setters build UPDATE or
 * INSERT text by concatenation and pass it to the inherited execute helpers;
 * SaveDataCollectorServiceDetails also uses one parameterized command. Every select written out
 * here except the LOP one has no WHERE clause, so each table is treated as one settings row.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;



namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Declares no fields of its own, so it keeps no state between calls. Every method builds its
    /// SQL text or reader from scratch and uses the inherited eTime_ helpers, plus the inherited
    /// objOleDbConnection in one place. Methods can therefore be called in any order, except that
    /// the readers that skip the Read check need their table to already contain a row.
    /// </summary>
    public class SettingsManagement : DatabaseGlobal 
    {
        #region Update Settings
        /// <summary>
        /// Writes a settings hashtable into TableName, then mirrors two of its keys into other
        /// tables. Whenever it completes it returns the same success message, so a failure only
        /// appears as an exception from one of the execute calls. Statements that ran before the
        /// failing one stay applied.
        /// </summary>
        public string UpdateSettings(Hashtable objHashtable, string TableName)
        {
            // UpdateAttendanceEntryForMasterChanges runs before any settings statement is
            // executed. Anything it reads from the database therefore still holds the previous
            // settings; moving the call below the update would change what it sees.
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            // An empty string is passed as the third argument to generateUpdateCommand. The
            // generated text is executed at once, before the hashtable is checked for the keys
            // mirrored below.
            string strSQL = generateUpdateCommand(TableName, objHashtable, "");
            eTime_ExecuteNonQuery(strSQL);
            // This check runs for every TableName, not only MasterSettings. Whenever the hashtable
            // carries RestrictedHolidayLimit, the leave type with LeaveTypeId 1 receives that
            // value as its YearlyLimit.
            if (objHashtable["RestrictedHolidayLimit"] != null)
            {
                // Builds the first day of the current year as yyyy-01-01 text from
                // DateTime.Now.Year. The new limit therefore counts from January first of the year
                // in which the setting is saved, not from the day it is saved.
                string YearStartDate = DateTime.Now.Year + "-01-01";
                // The limit is concatenated without quotes, so the hashtable value must be numeric
                // text for YearlyLimit to accept it. The date is wrapped in single quotes.
                strSQL = "Update LeaveTypes set YearlyLimit=" + objHashtable["RestrictedHolidayLimit"].ToString() +
                         ",LeaveTypeEffFrom='" + YearStartDate + "' where LeaveTypeId=1";
                eTime_ExecuteNonQuery(strSQL);
            }
            // The Shifts row is touched only when the target table is MasterSettings and both
            // shift times are in the hashtable. With only one of the two times present, the Shifts
            // row is left as it was. Only the shift with ShiftId 2 follows these master times.
            if (TableName.Equals("MasterSettings") && objHashtable["ShiftBeginTime"] != null && objHashtable["ShiftEndTime"] != null)
            {
                // Both times are placed inside single quotes exactly as they arrive from the
                // hashtable. GetMasterSettingsDetails later turns dots into colons when it reads
                // the master copy, but this statement copies the raw text into Shifts.
                strSQL = "Update Shifts set BeginTime='" + objHashtable["ShiftBeginTime"].ToString() +
                         "',EndTime='" + objHashtable["ShiftEndTime"].ToString() + "' where ShiftId=2";
                eTime_ExecuteNonQuery(strSQL);
            }
            return "Details Updated Successfully.";
        }

        /// <summary>
        /// Follows the same hashtable-to-UPDATE path as UpdateSettings but has none of its side
        /// effects: no attendance refresh before the write and no LeaveTypes or Shifts mirroring
        /// after it.
        /// </summary>
        public string UpdateSMSSettings(Hashtable objHashtable, string TableName)
        {
            string strSQL = generateUpdateCommand(TableName, objHashtable, "");
            // Unlike UpdateSettings, the generated text goes through
            // eTime_ExecuteNonQueryWithOutFilter rather than eTime_ExecuteNonQuery.
            eTime_ExecuteNonQueryWithOutFilter(strSQL);
            return "Details Updated Successfully.";
        }
        #endregion
        #region Fetch Controller Logs
        /// <summary>
        /// Returns the connection and column-mapping settings from the first FetchControllerLogs
        /// row. When the table is empty, Read returns false and the caller gets a fresh object with
        /// its default property values instead of an error.
        /// </summary>
        public FetchControllerLogs GetFetchControllerLogs()
        {
            FetchControllerLogs objFetchControllerLogs = new FetchControllerLogs();
            string strSQL = "select * from FetchControllerLogs";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            if (dr.Read())
            {
                // The text columns use ToString on the reader value; DBNull.ToString returns an
                // empty string, so a NULL server name, password or port arrives as empty text
                // rather than null.
                objFetchControllerLogs.DatabaseType = dr["DatabaseType"].ToString();
                objFetchControllerLogs.Authentication = dr["Authentication"].ToString();
                objFetchControllerLogs.DatabaseServer = dr["DatabaseServer"].ToString();
                objFetchControllerLogs.DatabaseName = dr["DatabaseName"].ToString();
                objFetchControllerLogs.UserName = dr["UserName"].ToString();
                objFetchControllerLogs.DatabasePassword = dr["DatabasePassword"].ToString();
                objFetchControllerLogs.PortNumber = dr["PortNumber"].ToString();
                objFetchControllerLogs.acc_monitor_log = dr["acc_monitor_log"].ToString();
                objFetchControllerLogs.time = dr["time"].ToString();
                objFetchControllerLogs.state = dr["state"].ToString();
                objFetchControllerLogs.event_point_name = dr["event_point_name"].ToString();
                objFetchControllerLogs.event_name = dr["event_name"].ToString();
                objFetchControllerLogs.event_nameExcluded = dr["event_nameExcluded"].ToString();
                objFetchControllerLogs.pin = dr["pin"].ToString();
                // IsFetchContLogs has no NULL guard. Convert.ToBoolean throws InvalidCastException
                // on DBNull, so a row with this column NULL makes the method throw instead of
                // returning.
                objFetchControllerLogs.IsFetchContLogs = Convert.ToBoolean(dr["IsFetchContLogs"]);
            }
            // Reached after both the row and the no-row path. The returned object holds only the
            // converted values, so nothing depends on the reader after this point.
            dr.Close();
            return objFetchControllerLogs;
        }
        #endregion
        #region Device Settings
        /// <summary>
        /// Reads the single DeviceSettings row. Read is called without checking its result, so on
        /// an empty table the first column access throws InvalidOperationException to the caller.
        /// </summary>
        public DeviceSettings GetDeviceSettingsDetails()
        {
            DeviceSettings objDeviceSettings = new DeviceSettings();
            string strSQL = "select * from DeviceSettings";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objDeviceSettings.IsAutoDownLoading = Convert.ToInt16(dr["IsAutoDownLoading"]);
            objDeviceSettings.IsAutoClearLogs = Convert.ToInt16(dr["IsAutoClearLogs"]);
            // IsParallelDatabaseDownload is the only column here that tolerates NULL, mapping it
            // to 0. The other flags and DownloadInterval go straight through Convert.ToInt16,
            // which throws on DBNull and on values above 32767.
            objDeviceSettings.IsParallelDatabaseDownload = dr["IsParallelDatabaseDownload"] != DBNull.Value ? Convert.ToInt16(dr["IsParallelDatabaseDownload"]) : 0;
            objDeviceSettings.IsDownLoadingFromBegining = Convert.ToInt16(dr["IsDownLoadingFromBegining"]);
            objDeviceSettings.DownloadInterval = Convert.ToInt16(dr["DownloadInterval"]);
            // CheckedDeviceIds is copied as one text value, so NULL comes back as an empty string.
            // The same column name is also read from DataCollectorService, as a separate value.
            objDeviceSettings.CheckedDeviceIds = dr["CheckedDeviceIds"].ToString();
            dr.Close();
            return objDeviceSettings;
        }
        #endregion
        #region Master Settings Flags
        /// <summary>
        /// Returns the AttendanceLockOn value from MasterSettings as an int, with three outcomes. A
        /// stored 10 comes back as 10. A NULL column or an absent value comes back as 1. A query
        /// that throws leaves the initial 0 in place.
        /// </summary>
        public int GetAttendanceLockOnDay()
        {
            string strSQL = "select AttendanceLockOn from MasterSettings";
            // Starting at 0 is what separates a failed query from an unset column: an exception
            // skips both reassignments, so the caller sees 0 rather than the NULL fallback of 1.
            object objValue = 0;
            try
            {
                objValue = eTime_ExecuteScalar(strSQL);
                // DBNull arrives when the column is NULL. Null arrives when the helper returns
                // nothing at all, as ADO.NET ExecuteScalar does for an empty result. Both cases
                // are mapped to 1.
                if (objValue == DBNull.Value)
                    objValue = 1;
                else if (objValue == null)
                    objValue = 1;
            }
            catch (Exception) { }
            // The conversion sits outside the try. A stored value that is not numeric, or is above
            // 32767, therefore throws to the caller instead of falling back.
            return Convert.ToInt16(objValue);
        }

        /// <summary>
        /// Reads the IsLockAttendance flag. Any exception from the query or from the conversion is
        /// caught, including a NULL column (DBNull cannot convert to bool), and the method then
        /// answers false.
        /// </summary>
        public bool IsLockAttendance()
        {
            string strSQL = "select IsLockAttendance from MasterSettings";
            bool IsLock = false;
            try
            {
                IsLock = Convert.ToBoolean(eTime_ExecuteScalar(strSQL));
            }
            catch (Exception) { }
            return IsLock;
        }

        /// <summary>
        /// Uses the same false-on-failure pattern for IsUsePushDataCollectorService.
        /// GetMasterSettingsDetails reads the same column and also maps NULL to false, so both
        /// paths agree on an unset row.
        /// </summary>
        public bool IsUsePushDataCollectorService()
        {
            string strSQL = "select IsUsePushDataCollectorService from MasterSettings";
            bool IsUsePush = false;
            try
            {
                IsUsePush = Convert.ToBoolean(eTime_ExecuteScalar(strSQL));
            }
            catch (Exception) { }
            return IsUsePush;
        }

        /// <summary>
        /// Uses the same false-on-failure pattern for IsBackgroundLeaveRunning. A caller cannot
        /// tell a stored false from a failed read.
        /// </summary>
        public bool IsBackgroundLeaveRunning()
        {
            string strSQL = "select IsBackgroundLeaveRunning from MasterSettings";
            bool IsRunning = false;
            try
            {
                IsRunning = Convert.ToBoolean(eTime_ExecuteScalar(strSQL));
            }
            catch (Exception) { }
            return IsRunning;
        }
        #endregion
        #region Exclude SMS Days
        /// <summary>
        /// Reads the ExcludeSMSDays row after an unchecked Read, so the table must already hold a
        /// row; CheckExcludeSMSDefaultValue inserts one when the table is empty. The six flags have
        /// no NULL guard. ExcludeDays goes through Convert.ToString, which turns DBNull into an
        /// empty string.
        /// </summary>
        public ExcludeSMSDays GetExcludeSMSDaysDetails()
        {
            ExcludeSMSDays objExcludeSMSDays = new ExcludeSMSDays();
            string strSQL = "select * from ExcludeSMSDays";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objExcludeSMSDays.IsFirstIn = Convert.ToInt16(dr["IsFirstIn"]);
            objExcludeSMSDays.IsLastOut = Convert.ToInt16(dr["IsLastOut"]);
            objExcludeSMSDays.IsAllInOut = Convert.ToInt16(dr["IsAllInOut"]);
            objExcludeSMSDays.IsNoPunch = Convert.ToInt16(dr["IsNoPunch"]);
            objExcludeSMSDays.IsPresent = Convert.ToInt16(dr["IsPresent"]);
            objExcludeSMSDays.IsAbsent = Convert.ToInt16(dr["IsAbsent"]);
            objExcludeSMSDays.ExcludeDays = Convert.ToString(dr["ExcludeDays"]);
            dr.Close();
            return objExcludeSMSDays;
        }
        #endregion
        #region Customize Format Settings
        /// <summary>
        /// Maps the CustomizeFormatSettings row after an unchecked Read. Most text columns use
        /// ToString, which yields an empty string for NULL, so only the numeric and date columns
        /// need explicit guards.
        /// </summary>
        public CustomizeFormatSettingsReport GetCustomizeFormatSettingsReportDetails()
        {
            CustomizeFormatSettingsReport objCFSReport = new CustomizeFormatSettingsReport();
            string strSQL = "select * from CustomizeFormatSettings";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            // IsEtimeTrackLiteFormat, ShowHeader and IsPrefix are converted without a NULL check
            // and throw InvalidCastException if the column is NULL.
            objCFSReport.IsEtimeTrackLiteFormat = Convert.ToInt16(dr["IsEtimeTrackLiteFormat"]);
            // The nine DataField slots are read in four parallel blocks (value, Header, Format and
            // PrefixText) and are linked only by their number. For example, DataField3 pairs with
            // DataField3Header, DataField3Format and DataField3PrefixText.
            objCFSReport.DataField1 = dr["DataField1"].ToString();
            objCFSReport.DataField2 = dr["DataField2"].ToString();
            objCFSReport.DataField3 = dr["DataField3"].ToString();
            objCFSReport.DataField4 = dr["DataField4"].ToString();
            objCFSReport.DataField5 = dr["DataField5"].ToString();
            objCFSReport.DataField6 = dr["DataField6"].ToString();
            objCFSReport.DataField7 = dr["DataField7"].ToString();
            objCFSReport.DataField8 = dr["DataField8"].ToString();
            objCFSReport.DataField9 = dr["DataField9"].ToString();
            objCFSReport.DataField1Header = dr["DataField1Header"].ToString();
            objCFSReport.DataField2Header = dr["DataField2Header"].ToString();
            objCFSReport.DataField3Header = dr["DataField3Header"].ToString();
            objCFSReport.DataField4Header = dr["DataField4Header"].ToString();
            objCFSReport.DataField5Header = dr["DataField5Header"].ToString();
            objCFSReport.DataField6Header = dr["DataField6Header"].ToString();
            objCFSReport.DataField7Header = dr["DataField7Header"].ToString();
            objCFSReport.DataField8Header = dr["DataField8Header"].ToString();
            objCFSReport.DataField9Header = dr["DataField9Header"].ToString();
            objCFSReport.DataField1Format = dr["DataField1Format"].ToString();
            objCFSReport.DataField2Format = dr["DataField2Format"].ToString();
            objCFSReport.DataField3Format = dr["DataField3Format"].ToString();
            objCFSReport.DataField4Format = dr["DataField4Format"].ToString();
            objCFSReport.DataField5Format = dr["DataField5Format"].ToString();
            objCFSReport.DataField6Format = dr["DataField6Format"].ToString();
            objCFSReport.DataField7Format = dr["DataField7Format"].ToString();
            objCFSReport.DataField8Format = dr["DataField8Format"].ToString();
            objCFSReport.DataField9Format = dr["DataField9Format"].ToString();
            objCFSReport.DataField1PrefixText = dr["DataField1PrefixText"].ToString();
            objCFSReport.DataField2PrefixText = dr["DataField2PrefixText"].ToString();
            objCFSReport.DataField3PrefixText = dr["DataField3PrefixText"].ToString();
            objCFSReport.DataField4PrefixText = dr["DataField4PrefixText"].ToString();
            objCFSReport.DataField5PrefixText = dr["DataField5PrefixText"].ToString();
            objCFSReport.DataField6PrefixText = dr["DataField6PrefixText"].ToString();
            objCFSReport.DataField7PrefixText = dr["DataField7PrefixText"].ToString();
            objCFSReport.DataField8PrefixText = dr["DataField8PrefixText"].ToString();
            objCFSReport.DataField9PrefixText = dr["DataField9PrefixText"].ToString();
            // The In, Out, BreakIn and BreakOut labels are copied as text; a NULL label reads as
            // empty.
            objCFSReport.InText = dr["InText"].ToString();
            objCFSReport.OutText = dr["OutText"].ToString();
            objCFSReport.BreakInText = dr["BreakInText"].ToString();
            objCFSReport.BreakOutText = dr["BreakOutText"].ToString();
            objCFSReport.ShowHeader = Convert.ToInt16(dr["ShowHeader"]);
            // CreateFileLastDownload reads 0 when NULL. Any other stored value must fit in Int16.
            objCFSReport.CreateFileLastDownload = dr["CreateFileLastDownload"] != DBNull.Value ? Convert.ToInt16(dr["CreateFileLastDownload"]) : 0;
            // A NULL LastLogDownloadDate becomes a fixed minimum literal. Otherwise the stored
            // value is reformatted as yyyy-MM-dd HH:mm:ss on a 24-hour clock, so a stored time of
            // 2:05:09 pm prints as 14:05:09 after the date. The NULL literal has no seconds part,
            // so callers parsing this text must accept both shapes.
            objCFSReport.LastLogDownloadDate = dr["LastLogDownloadDate"] == DBNull.Value ? "1900-01-01 00:00" : Convert.ToDateTime(dr["LastLogDownloadDate"]).ToString("yyyy-MM-dd HH:mm:ss");
            objCFSReport.FileNameFormat = dr["FileNameFormat"].ToString();
            objCFSReport.IsPrefix = Convert.ToInt16(dr["IsPrefix"]);
            objCFSReport.PrefixText = dr["PrefixText"].ToString();
            objCFSReport.FileExtension = dr["FileExtension"].ToString();
            objCFSReport.FieldSeparator = dr["FieldSeparator"].ToString();
            // Both suffix texts map NULL to empty text, and IsCoFirstLatPunch maps NULL to 0, so a
            // row with these columns unset still maps without throwing.
            objCFSReport.EmpCodeSuffixText = dr["EmpCodeSuffixText"] == DBNull.Value ? "" : dr["EmpCodeSuffixText"].ToString();
            objCFSReport.EmpDCodeSuffixText = dr["EmpDCodeSuffixText"] == DBNull.Value ? "" : dr["EmpDCodeSuffixText"].ToString();
            objCFSReport.IsCoFirstLatPunch = dr["IsCoFirstLatPunch"] != DBNull.Value ? Convert.ToInt16(dr["IsCoFirstLatPunch"]) : 0;
            dr.Close();
            return objCFSReport;
        }
        #endregion
        #region ESS Option Count Scaler
        /// <summary>
        /// Sets IsVisible on the row of TableName whose ScreenName equals FieldName. FieldValue is
        /// placed without quotes, so it must be a literal that IsVisible accepts. For example,
        /// FieldName Leave and FieldValue 1 give: Update T set IsVisible=1 where
        /// ScreenName='Leave'.
        /// </summary>
        public void UpdateESSOptionRowScaler(string TableName, string FieldName, string FieldValue)
        {
            string strSQL = "Update " + TableName + " set  IsVisible=" + FieldValue + " where ScreenName='" + FieldName + "'";
            eTime_ExecuteNonQuery(strSQL);
        }
        #endregion
        #region Settings Scaler
        /// <summary>
        /// Writes one column of TableName with no WHERE clause, so every row of that table receives
        /// the value.
        /// </summary>
        public void UpdateSettingsScaler(string TableName, string FieldName, string FieldValue)
        {
            string strSQL = "";
            // LastLogDownloadDate is the one column whose value is spliced in without quotes, so
            // the caller passes a complete literal with whatever delimiters the date needs. Any
            // other column is wrapped in single quotes; for example, PrefixText with ABC becomes
            // set PrefixText='ABC'.
            if (FieldName == "LastLogDownloadDate")
                strSQL = "Update " + TableName + " set " + FieldName + "=" + FieldValue;
            else
                strSQL = "Update " + TableName + " set " + FieldName + "='" + FieldValue + "'";
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Returns one column of TableName as text; there is no try here. A NULL column becomes an
        /// empty string through DBNull.ToString. If the helper returns null, the ToString call
        /// throws NullReferenceException to the caller.
        /// </summary>
        public string GetSettingsScaler(string TableName, string FieldName)
        {
            // Both names are spliced in as identifiers, so FieldName PrefixText with TableName
            // CustomizeFormatSettings runs: Select PrefixText from CustomizeFormatSettings.
            string strSQL = "Select " + FieldName + " from " + TableName;
            string FieldValue = eTime_ExecuteScalar(strSQL).ToString();
            return FieldValue;
        }

        #endregion
        #region ESSOpSettings Details
        /// <summary>
        /// This function gets the settings  details
        /// </summary>
        public MasterDetail GetESSOpSettingsDetails()
        {
            // Any exception from running or reading the view query is caught, and the caller still
            // receives the MasterDetail created here.
            MasterDetail objESSOptions = new MasterDetail();
            try
            {
                // The query text comes from the inherited vw_VisibleInvisibleOpESS member rather
                // than from a literal in this method.
                string strSQL = vw_VisibleInvisibleOpESS;
                OleDbDataReader dr = eTime_ExecuteReader(strSQL);
                dr.Read();

                dr.Close();
            }
            catch (Exception ex)
            {
            }
            return objESSOptions;
        }
        #endregion
        #region Master Settings Details



        /// <summary>
        /// This function gets the master settings  details
        /// </summary>
        public MasterDetail GetMasterSettingsDetails()
        {
            // All mapping runs inside one try, so an exception at any column, such as a NULL in an
            // unguarded conversion, stops the copy there. Properties assigned before that column
            // hold database values, and the rest keep their MasterDetail defaults. The caller gets
            // this partial object with no error signalled.
            MasterDetail objSettingsDetail = new MasterDetail();
            try
            {
                string strSQL = "select * from MasterSettings";
                OleDbDataReader dr = eTime_ExecuteReader(strSQL);
                // With no MasterSettings row, Read returns false and the first column access
                // throws. The catch absorbs this, so the caller receives an all-default
                // MasterDetail.
                dr.Read();
                // IsDeviceCodeSame, IsFixedShift and IsAutoShift are converted with no NULL guard,
                // so a NULL in any of them ends the mapping at that column.
                objSettingsDetail.IsDeviceCodeSame = Convert.ToInt16(dr["IsDeviceCodeSame"]);
                objSettingsDetail.IsFixedShift = Convert.ToInt16(dr["IsFixedShift"]);
                
                // Dots in the stored shift time become colons, so 09.30 reads as 09:30. A time
                // already stored with colons passes through unchanged; the same rule applies to
                // ShiftEndTime.
                objSettingsDetail.ShiftBeginTime = dr["ShiftBeginTime"].ToString().Replace(".", ":");

                objSettingsDetail.ShiftEndTime = dr["ShiftEndTime"].ToString().Replace(".", ":");

                objSettingsDetail.AttendanceYearStartOn = dr["AttendanceYearStartOn"].ToString();
                objSettingsDetail.PunchBeginDuration = dr["PunchBeginDuration"].ToString();
                objSettingsDetail.MinDiffBetweenTwoPunch = dr["MinDiffBetweenTwoPunch"].ToString();
                objSettingsDetail.IsAutoShift = Convert.ToInt16(dr["IsAutoShift"]);
                objSettingsDetail.LiecenceKey = dr["LiecenceKey"].ToString();
                objSettingsDetail.Version = dr["Version"].ToString();
                // A NULL limit reads as 5. This fallback exists only on the returned object and is
                // never written back, so LeaveTypes keeps whatever UpdateSettings last stored.
                objSettingsDetail.RestrictedHolidayLimit =dr["RestrictedHolidayLimit"]!=DBNull.Value ? Convert.ToInt16(dr["RestrictedHolidayLimit"]):5;
                objSettingsDetail.MemoAbsentSubject = dr["MemoAbsentSubject"].ToString();
                objSettingsDetail.MemoLateEarlySubject = dr["MemoLateEarlySubject"].ToString();
                objSettingsDetail.MemoMissedPunchSubject = dr["MemoMissedPunchSubject"].ToString();
                objSettingsDetail.MemoSignature = dr["MemoSignature"].ToString();
                objSettingsDetail.MemoAbsentText = dr["MemoAbsentText"].ToString();
                objSettingsDetail.MemoLateEarlyText = dr["MemoLateEarlyText"].ToString();
                objSettingsDetail.MemoMissedPunchText = dr["MemoMissedPunchText"].ToString();
                objSettingsDetail.MemoHalfDayForLateEarlySubject = dr["MemoHalfDayForLateEarlySubject"].ToString();
                objSettingsDetail.MemoHalfDayForLateEarlyText = dr["MemoHalfDayForLateEarlyText"].ToString();
                // IsAutoBackUp reads 0 when NULL. The backup path, days, last date and repository
                // folders that follow use ToString or Convert.ToString, both of which give an
                // empty string for NULL.
                objSettingsDetail.IsAutoBackUp = dr["IsAutoBackUp"] != DBNull.Value ? Convert.ToInt16(dr["IsAutoBackUp"]) : 0;
                objSettingsDetail.AutoBackuppath = dr["AutoBackuppath"].ToString();
                objSettingsDetail.BackupDays = Convert.ToString(dr["BackupDays"]);                
                objSettingsDetail.LastBackUpDate = Convert.ToString(dr["LastBackUpDate"]);                
                objSettingsDetail.EmployeePhotoRepository = Convert.ToString(dr["EmployeePhotoRepository"]);                
                objSettingsDetail.EmployeeDocumentRepository = Convert.ToString(dr["EmployeeDocumentRepository"]);
                // Boolean columns in this method follow two NULL rules. Columns written as !=
                // DBNull && ToBoolean, like this one, read NULL as false. Columns written as ==
                // DBNull || ToBoolean, used for the provision and payroll flags below, read NULL
                // as true. Swapping the operator flips the default for every unset row.
                objSettingsDetail.IsUsePushDataCollectorService = dr["IsUsePushDataCollectorService"] != DBNull.Value && Convert.ToBoolean(dr["IsUsePushDataCollectorService"]);
                // Numeric fallbacks for NULL in this block are 5 for ODAppliedBeforeDays, 1 for
                // AttendanceLockOn and 1000 for QuarterDayLeaveDuration. A stored value above
                // 32767 still throws in Convert.ToInt16.
                objSettingsDetail.ODAppliedBeforeDays =dr["ODAppliedBeforeDays"]!=DBNull.Value ? Convert.ToInt16(dr["ODAppliedBeforeDays"]):5;
                // Defaults to 1, the same fallback GetAttendanceLockOnDay uses for NULL, so both
                // readers agree on an unset column.
                objSettingsDetail.AttendanceLockOn = dr["AttendanceLockOn"] != DBNull.Value ? Convert.ToInt16(dr["AttendanceLockOn"]) : 1;
                objSettingsDetail.QuarterDayLeaveDuration = dr["QuarterDayLeaveDuration"]!=DBNull.Value ? Convert.ToInt16(dr["QuarterDayLeaveDuration"]):1000;
                // OptionalHolidayType falls back to the text HolidayGroup when NULL.
                objSettingsDetail.OptionalHolidayType = dr["OptionalHolidayType"]==DBNull.Value?"HolidayGroup":Convert.ToString(dr["OptionalHolidayType"]);
                objSettingsDetail.IsAutoGenerateEmpCode = dr["IsAutoGenerateEmpCode"]!=DBNull.Value && Convert.ToBoolean(dr["IsAutoGenerateEmpCode"]);
                objSettingsDetail.EmpCodePrefix = dr["EmpCodePrefix"] == DBNull.Value ? "" : Convert.ToString(dr["EmpCodePrefix"]);
                objSettingsDetail.Prefix = dr["Prefix"] == DBNull.Value ? "" : Convert.ToString(dr["Prefix"]);
                // Length falls back to the text 0 rather than empty, so code that parses it as a
                // number gets 0 for an unset column.
                objSettingsDetail.Length = dr["Length"] == DBNull.Value ? "0" : Convert.ToString(dr["Length"]);
                // The three daily and three monthly custom report names default to empty text, and
                // the six matching IsShow flags below default to 0, so an unset report is both
                // nameless and hidden.
                objSettingsDetail.DailyCustomizeReport1Name = dr["DailyCustomizeReport1Name"] == DBNull.Value? "" : Convert.ToString(dr["DailyCustomizeReport1Name"]);
                objSettingsDetail.DailyCustomizeReport2Name = dr["DailyCustomizeReport2Name"] == DBNull.Value ? "" : Convert.ToString(dr["DailyCustomizeReport2Name"]);
                objSettingsDetail.DailyCustomizeReport3Name = dr["DailyCustomizeReport3Name"] == DBNull.Value ? "" : Convert.ToString(dr["DailyCustomizeReport3Name"]);
                objSettingsDetail.MonthlyCustomizeReport1Name = dr["MonthlyCustomizeReport1Name"] == DBNull.Value ? "" : Convert.ToString(dr["MonthlyCustomizeReport1Name"]);
                objSettingsDetail.MonthlyCustomizeReport2Name = dr["MonthlyCustomizeReport2Name"] == DBNull.Value ? "" : Convert.ToString(dr["MonthlyCustomizeReport2Name"]);
                objSettingsDetail.MonthlyCustomizeReport3Name = dr["MonthlyCustomizeReport3Name"] == DBNull.Value ? "" : Convert.ToString(dr["MonthlyCustomizeReport3Name"]);
                objSettingsDetail.IsShowDailyCustomReport1 = dr["IsShowDailyCustomReport1"] != DBNull.Value ? Convert.ToInt16(dr["IsShowDailyCustomReport1"]) : 0;
                objSettingsDetail.IsShowDailyCustomReport2 = dr["IsShowDailyCustomReport2"] != DBNull.Value ? Convert.ToInt16(dr["IsShowDailyCustomReport2"]) : 0;
                objSettingsDetail.IsShowDailyCustomReport3 = dr["IsShowDailyCustomReport3"] != DBNull.Value ? Convert.ToInt16(dr["IsShowDailyCustomReport3"]) : 0;
                objSettingsDetail.IsShowMonthlyCustomReport1 = dr["IsShowMonthlyCustomReport1"] != DBNull.Value ? Convert.ToInt16(dr["IsShowMonthlyCustomReport1"]) : 0; 
                objSettingsDetail.IsShowMonthlyCustomReport2 = dr["IsShowMonthlyCustomReport2"] != DBNull.Value ? Convert.ToInt16(dr["IsShowMonthlyCustomReport2"]) : 0; 
                objSettingsDetail.IsShowMonthlyCustomReport3 = dr["IsShowMonthlyCustomReport3"] != DBNull.Value ? Convert.ToInt16(dr["IsShowMonthlyCustomReport3"]) : 0; 
                // CalcAutoShiftAsPer falls back to the text ShiftBeginTime when NULL.
                objSettingsDetail.CalcAutoShiftAsPer = dr["CalcAutoShiftAsPer"] == DBNull.Value ? "ShiftBeginTime":Convert.ToString( dr["CalcAutoShiftAsPer"]);
                // From here through ProfessionalTax, each feature flag uses the NULL-or form: an
                // unset column enables the feature, and only a stored false turns it off.
                objSettingsDetail.SMSprovision = dr["SMSprovision"] == DBNull.Value || Convert.ToBoolean(dr["SMSprovision"]);
                objSettingsDetail.RestrictedHolidayprovision = dr["RestrictedHolidayprovision"] == DBNull.Value|| Convert.ToBoolean(dr["RestrictedHolidayprovision"]);
                objSettingsDetail.CompOffprovision = dr["CompOffprovision"] == DBNull.Value || Convert.ToBoolean(dr["CompOffprovision"]);
                objSettingsDetail.MultiShift = dr["MultiShift"] == DBNull.Value || Convert.ToBoolean(dr["MultiShift"]);
                objSettingsDetail.ShiftRoster = dr["ShiftRoster"] == DBNull.Value || Convert.ToBoolean(dr["ShiftRoster"]);
                objSettingsDetail.LabourWelfarFundProvision = dr["LabourWelfarFundProvision"] == DBNull.Value || Convert.ToBoolean(dr["LabourWelfarFundProvision"]);
                objSettingsDetail.EmployeeLoan = dr["EmployeeLoan"] == DBNull.Value || Convert.ToBoolean(dr["EmployeeLoan"]);
                objSettingsDetail.EmployeeAdvance = dr["EmployeeAdvance"] == DBNull.Value || Convert.ToBoolean(dr["EmployeeAdvance"]);
                objSettingsDetail.EmployeeBonus = dr["EmployeeBonus"] == DBNull.Value || Convert.ToBoolean(dr["EmployeeBonus"]);
                objSettingsDetail.EmployeeVOLPF = dr["EmployeeVOLPF"] == DBNull.Value || Convert.ToBoolean(dr["EmployeeVOLPF"]);
                objSettingsDetail.EmployeeReimbrusment = dr["EmployeeReimbrusment"] == DBNull.Value || Convert.ToBoolean(dr["EmployeeReimbrusment"]);
                objSettingsDetail.EmployeeArrear = dr["EmployeeArrear"] == DBNull.Value || Convert.ToBoolean(dr["EmployeeArrear"]);
                objSettingsDetail.EmployeeLeaveEncashment = dr["EmployeeLeaveEncashment"] == DBNull.Value || Convert.ToBoolean(dr["EmployeeLeaveEncashment"]);
                objSettingsDetail.EmployeeGratuity = dr["EmployeeGratuity"] == DBNull.Value || Convert.ToBoolean(dr["EmployeeGratuity"]);
                objSettingsDetail.ProfessionalTax = dr["ProfessionalTax"] == DBNull.Value || Convert.ToBoolean(dr["ProfessionalTax"]);
                // IsDeluserMaAsDeorResi, IsAddUserInDevice and IsResignEmpNotPFor use the NULL-and
                // form and stay off when unset. IsNewUserInDefault, between them, uses the NULL-or
                // form and is on when unset.
                objSettingsDetail.IsDeluserMaAsDeorResi = dr["IsDeluserMaAsDeorResi"] != DBNull.Value && Convert.ToBoolean(dr["IsDeluserMaAsDeorResi"]);
                objSettingsDetail.IsNewUserInDefault = dr["IsNewUserInDefault"] == DBNull.Value || Convert.ToBoolean(dr["IsNewUserInDefault"]);
                objSettingsDetail.IsAddUserInDevice = dr["IsAddUserInDevice"] != DBNull.Value && Convert.ToBoolean(dr["IsAddUserInDevice"]);
                objSettingsDetail.IsResignEmpNotPFor = dr["IsResignEmpNotPFor"] != DBNull.Value && Convert.ToBoolean(dr["IsResignEmpNotPFor"]);
                // NotPresentDays defaults to 30 and LeaveCreditDay to 1 when the column is NULL.
                objSettingsDetail.NotPresentDays = dr["NotPresentDays"] != DBNull.Value? Convert.ToInt16(dr["NotPresentDays"]) : 30;
                objSettingsDetail.CCMailId = dr["CCMailId"] == DBNull.Value ? "" : Convert.ToString(dr["CCMailId"]);
                objSettingsDetail.IsIncludeManagerInCC = dr["IsIncludeManagerInCC"] != DBNull.Value && Convert.ToBoolean(dr["IsIncludeManagerInCC"]);         
                objSettingsDetail.LeaveCreditDay =dr["LeaveCreditDay"] != DBNull.Value? Convert.ToInt16(dr["LeaveCreditDay"]):1;
                objSettingsDetail.CloudCompanyName = dr["CloudCompanyName"] ==DBNull.Value?"":Convert.ToString(dr["CloudCompanyName"]);
                objSettingsDetail.CloudURL = dr["CloudURL"] == DBNull.Value ? "" : Convert.ToString(dr["CloudURL"]);
                objSettingsDetail.IsGenerateCompanyWise = dr["IsGenerateCompanyWise"] != DBNull.Value ? Convert.ToInt16(dr["IsGenerateCompanyWise"]) : 0;

                // The report flags from WeeklyAttendance to AdvanceCategory have no NULL guard. A
                // NULL in any of them throws InvalidCastException, the catch below absorbs it, and
                // every property after that column keeps its default.
                objSettingsDetail.WeeklyAttendance = Convert.ToBoolean(dr["WeeklyAttendance"]);
                objSettingsDetail.YearlySummaryReport = Convert.ToBoolean(dr["YearlySummaryReport"]);
                objSettingsDetail.RestrictedHolidayReport = Convert.ToBoolean(dr["RestrictedHolidayReport"]);
                objSettingsDetail.LeaveEntryReport = Convert.ToBoolean(dr["LeaveEntryReport"]);
                objSettingsDetail.CompOffEntryReport = Convert.ToBoolean(dr["CompOffEntryReport"]);
                objSettingsDetail.WeeklyOffHolidayPresentReport = Convert.ToBoolean(dr["WeeklyOffHolidayPresentReport"]);
                objSettingsDetail.OutDoorEntryReport = Convert.ToBoolean(dr["OutDoorEntryReport"]);
                objSettingsDetail.LeaveSummaryReport = Convert.ToBoolean(dr["LeaveSummaryReport"]);
                objSettingsDetail.GenerateMemo = Convert.ToBoolean(dr["GenerateMemo"]);
                objSettingsDetail.RandomCheckReport = Convert.ToBoolean(dr["RandomCheckReport"]);
                objSettingsDetail.FlatFileFormat = Convert.ToBoolean(dr["FlatFileFormat"]);
                objSettingsDetail.AbnormalityReport = Convert.ToBoolean(dr["AbnormalityReport"]);
                objSettingsDetail.EmployeeDetailsReport = Convert.ToBoolean(dr["EmployeeDetailsReport"]);
                objSettingsDetail.CustomizeReport = Convert.ToBoolean(dr["CustomizeReport"]);
                objSettingsDetail.ExportToExcel = Convert.ToBoolean(dr["ExportToExcel"]);
                objSettingsDetail.AdvanceCategory = Convert.ToBoolean(dr["AdvanceCategory"]);
                // MemoAllEmpSubject, MemoAllEmpText and APIKey map NULL to empty text. They are
                // reached only if every unguarded conversion above succeeded.
                objSettingsDetail.MemoAllEmpSubject = dr["MemoAllEmpSubject"] == DBNull.Value ? "" : dr["MemoAllEmpSubject"].ToString();
                objSettingsDetail.MemoAllEmpText = dr["MemoAllEmpText"] == DBNull.Value ?"":dr["MemoAllEmpText"].ToString();
                objSettingsDetail.APIKey = dr["APIKey"] == DBNull.Value ? "" : dr["APIKey"].ToString();

                dr.Close();
            }
            catch (Exception ex)
            {

            }
            return objSettingsDetail;
        }

        /// <summary>
        /// Inserts one ExcludeSMSDays row, with all six flags 0 and an empty ExcludeDays, when the
        /// count is null or zero. A count of 1 or more leaves the table untouched, so repeated
        /// calls never take the row count above what was there or above one.
        /// </summary>
        public void CheckExcludeSMSDefaultValue()
        {
            string strSQL = "select count(*) from ExcludeSMSDays";
            object objCount = eTime_ExecuteScalar(strSQL);
            // A null scalar is handled exactly like a count of 0, and both branches insert the
            // same default row.
            if (objCount == null)
            {
                strSQL = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) " +
                    "values(0,0,0,0,0,0,'')";
                eTime_ExecuteNonQuery(strSQL);
            }
            else if (Convert.ToInt16(objCount) == 0)
            {
                strSQL = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) " +
                    "values(0,0,0,0,0,0,'')";
                eTime_ExecuteNonQuery(strSQL);
            }
        }


        #endregion
        #region Daily LOP Setting Details



        /// <summary>
        /// This function gets the daily LOP settings  details
        /// </summary>
        public DailyLOPSettings GetDailyLOPSettingsDetails(int CategoryId)
        {
            // Reads the late and early deduction bands for one category. The id is an int, so it
            // is concatenated as a bare number; CategoryId 4 gives where CategoryId=4. If that
            // category has no row, Read returns false, the first column access throws, and the
            // catch returns an empty DailyLOPSettings.
            DailyLOPSettings objSettingsDetail = new DailyLOPSettings();
            try
            {
                string strSQL = "select * from PRoll_DailyLOPSettings where CategoryId=" + CategoryId;
                OleDbDataReader dr = eTime_ExecuteReader(strSQL);
                dr.Read();
                // There are four late bands and four early bands, each with a Min, a Max and a
                // DeductionPer. The bounds are read as Int32 and the deduction as double, so a
                // stored 12.5 keeps its fraction. None of these columns is NULL-guarded, so a NULL
                // stops the mapping at that column.
                objSettingsDetail.IsDailyLateEarlySettings = Convert.ToInt16(dr["IsDailyLateEarlySettings"]);
                objSettingsDetail.LateDuration1Min = Convert.ToInt32(dr["LateDuration1Min"]);
                objSettingsDetail.LateDuration1Max = Convert.ToInt32(dr["LateDuration1Max"]);
                objSettingsDetail.LateDuration1DeductionPer = Convert.ToDouble(dr["LateDuration1DeductionPer"]);
                objSettingsDetail.LateDuration2Min = Convert.ToInt32(dr["LateDuration2Min"]);
                objSettingsDetail.LateDuration2Max = Convert.ToInt32(dr["LateDuration2Max"]);
                objSettingsDetail.LateDuration2DeductionPer = Convert.ToDouble(dr["LateDuration2DeductionPer"]);
                objSettingsDetail.LateDuration3Min = Convert.ToInt32(dr["LateDuration3Min"]);
                objSettingsDetail.LateDuration3Max = Convert.ToInt32(dr["LateDuration3Max"]);
                objSettingsDetail.LateDuration3DeductionPer = Convert.ToDouble(dr["LateDuration3DeductionPer"]);
                objSettingsDetail.LateDuration4Min = Convert.ToInt32(dr["LateDuration4Min"]);
                objSettingsDetail.LateDuration4Max = Convert.ToInt32(dr["LateDuration4Max"]);
                objSettingsDetail.LateDuration4DeductionPer = Convert.ToDouble(dr["LateDuration4DeductionPer"]);
                objSettingsDetail.EarlyDuration1Min = Convert.ToInt32(dr["EarlyDuration1Min"]);
                objSettingsDetail.EarlyDuration1Max = Convert.ToInt32(dr["EarlyDuration1Max"]);
                objSettingsDetail.EarlyDuration1DeductionPer = Convert.ToDouble(dr["EarlyDuration1DeductionPer"]);
                objSettingsDetail.EarlyDuration2Min = Convert.ToInt32(dr["EarlyDuration2Min"]);
                objSettingsDetail.EarlyDuration2Max = Convert.ToInt32(dr["EarlyDuration2Max"]);
                objSettingsDetail.EarlyDuration2DeductionPer = Convert.ToDouble(dr["EarlyDuration2DeductionPer"]);
                objSettingsDetail.EarlyDuration3Min = Convert.ToInt32(dr["EarlyDuration3Min"]);
                objSettingsDetail.EarlyDuration3Max = Convert.ToInt32(dr["EarlyDuration3Max"]);
                objSettingsDetail.EarlyDuration3DeductionPer = Convert.ToDouble(dr["EarlyDuration3DeductionPer"]);
                objSettingsDetail.EarlyDuration4Min = Convert.ToInt32(dr["EarlyDuration4Min"]);
                objSettingsDetail.EarlyDuration4Max = Convert.ToInt32(dr["EarlyDuration4Max"]);
                objSettingsDetail.EarlyDuration4DeductionPer = Convert.ToDouble(dr["EarlyDuration4DeductionPer"]);
                // SalaryHeadIds is the only guarded column in this row and reads as empty text
                // when NULL.
                objSettingsDetail.SalaryHeadIds = dr["SalaryHeadIds"] == DBNull.Value ? "" :  Convert.ToString(dr["SalaryHeadIds"]);
                dr.Close();
            }
            catch (Exception ex)
            {

            }
            return objSettingsDetail;
        }


        #endregion
        #region Weekly Setting Details



        /// <summary>
        /// This function gets the weekly settings  details
        /// </summary>
        public WeeklySettings GetWeeklySettingsDetails()
        {
            // Maps five week slots, each with a Min and Max duration, a LOP day count and a
            // ConsiderWeeklyOffHolidayWork flag. An empty table or a NULL column ends the mapping
            // inside the try, and the caller receives a default or partly filled WeeklySettings.
            WeeklySettings objSettingsDetail = new WeeklySettings();
            try
            {
                // The table is named with its dbo schema prefix, unlike the other selects in this
                // class, which use bare table names.
                string strSQL = "select * from dbo.PRoll_WeeklySettings";
                OleDbDataReader dr = eTime_ExecuteReader(strSQL);
                dr.Read();
                // Every numeric value goes through Convert.ToInt16, so a duration above 32767
                // throws; the mapping then stops and the catch returns whatever was filled.
                objSettingsDetail.IsWeekly =Convert.ToInt16(dr["IsWeekly"]);
                objSettingsDetail.FirstWeekMinDuration = Convert.ToInt16(dr["FirstWeekMinDuration"]);
                objSettingsDetail.FirstWeekMaxDuration = Convert.ToInt16(dr["FirstWeekMaxDuration"]);
                objSettingsDetail.FirstWeekLOPDays = Convert.ToInt16(dr["FirstWeekLOPDays"]);
                objSettingsDetail.SecondWeekMinDuration = Convert.ToInt16(dr["SecondWeekMinDuration"]);
                objSettingsDetail.SecondWeekMaxDuration = Convert.ToInt16(dr["SecondWeekMaxDuration"]);
                objSettingsDetail.SecondWeekLOPDays = Convert.ToInt16(dr["SecondWeekLOPDays"]);
                objSettingsDetail.ThirdWeekMinDuration = Convert.ToInt16(dr["ThirdWeekMinDuration"]);
                objSettingsDetail.ThirdWeekMaxDuration = Convert.ToInt16(dr["ThirdWeekMaxDuration"]);
                objSettingsDetail.ThirdWeekLOPDays = Convert.ToInt16(dr["ThirdWeekLOPDays"]);
                objSettingsDetail.FourthWeekMinDuration = Convert.ToInt16(dr["FourthWeekMinDuration"]);
                objSettingsDetail.FourthWeekMaxDuration = Convert.ToInt16(dr["FourthWeekMaxDuration"]);
                objSettingsDetail.FourthWeekLOPDays = Convert.ToInt16(dr["FourthWeekLOPDays"]);
                objSettingsDetail.FifthWeekMinDuration = Convert.ToInt16(dr["FifthWeekMinDuration"]);
                objSettingsDetail.FifthWeekMaxDuration = Convert.ToInt16(dr["FifthWeekMaxDuration"]);
                objSettingsDetail.FifthWeekLOPDays = Convert.ToInt16(dr["FifthWeekLOPDays"]);
                // The ConsiderWeeklyOffHolidayWork flags are plain Convert.ToBoolean calls, so a
                // NULL for one week leaves that week and all later weeks at their defaults.
                objSettingsDetail.FirstWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean( dr["FirstWeekConsiderWeeklyOffHolidayWork"]);
                objSettingsDetail.SecondWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(dr["SecondWeekConsiderWeeklyOffHolidayWork"]);
                objSettingsDetail.ThirdWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(dr["ThirdWeekConsiderWeeklyOffHolidayWork"]);
                objSettingsDetail.FourthWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(dr["FourthWeekConsiderWeeklyOffHolidayWork"]);
                objSettingsDetail.FifthWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(dr["FifthWeekConsiderWeeklyOffHolidayWork"]);
                
                dr.Close();
            }
            catch (Exception ex)
            {

            }
            return objSettingsDetail;
        }

        #endregion
        #region Mail Settings



        /// <summary>
        /// This function gets the mail settings  details
        /// </summary>
        public Maildetail GetMailSettingsDetails()
        {
            // Reads the MailDetails row inside a try. An empty table or a conversion failure
            // returns a Maildetail holding only what was set before the failure.
            Maildetail objMailDetail = new Maildetail();
            try
            {
                string strSQL = "select * from MailDetails";
                OleDbDataReader dr = eTime_ExecuteReader(strSQL);
                dr.Read();

                // EnableSSL is numeric (Int16) while Port stays text. A NULL EnableSSL throws
                // first, leaving every mail field at its default.
                objMailDetail.EnableSSL = Convert.ToInt16(dr["EnableSSL"]);
                objMailDetail.email = dr["email"].ToString();
                objMailDetail.SMTPHost = dr["SMTPHost"].ToString();
                objMailDetail.Port = dr["Port"].ToString();
				objMailDetail.SMTPUserName = dr["SMTPUserName"].ToString();
				// The stored SMTPPassword is passed through CommonFunction.Decrypt before it
				// reaches the object, so callers get the value after that call. An exception from
				// Decrypt is caught below and leaves DisplayName unset.
				objMailDetail.SMTPPassword = CommonFunction.Decrypt(dr["SMTPPassword"].ToString());
                objMailDetail.DisplayName = (dr["DisplayName"].ToString()==null?"": dr["DisplayName"].ToString());
                
                dr.Close();
            }
            catch (Exception ex)
            {

            }
            return objMailDetail;
        }




        
        
        #endregion
        #region DataCollector Service Settings

        /// <summary>
        /// This function gets the DataCollector Service Settings
        /// </summary>
        public DataCollectorService GetDataCollectorServiceDetails()
        {
            // Maps the single DataCollectorService row when one exists; with no row the caller
            // gets a DataCollectorService with default values. Every column here is NULL-guarded,
            // so a partly filled row maps without throwing as long as the stored values convert.
            DataCollectorService objDataCollectorService = new DataCollectorService();
            string strSQL = "select * from DataCollectorService";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            if (dr.Read())
            {
                // Flags and counters read 0 when NULL. Schedule times read 00:00, and paths, names
                // and separators read empty text.
                objDataCollectorService.IsExportLogs = dr["IsExportLogs"]!=DBNull.Value? Convert.ToInt16(dr["IsExportLogs"]):0;
                objDataCollectorService.IsCollectDeviceLogs = dr["IsCollectDeviceLogs"]!=DBNull.Value? Convert.ToInt16(dr["IsCollectDeviceLogs"]):0;
                objDataCollectorService.IsFTPUpload = dr["IsFTPUpload"]!=DBNull.Value? Convert.ToInt16(dr["IsFTPUpload"]):0;
                objDataCollectorService.IsProxyEnable = dr["IsProxyEnable"]!=DBNull.Value? Convert.ToInt16(dr["IsProxyEnable"]):0;
                objDataCollectorService.IsPrefix = dr["IsPrefix"]!=DBNull.Value? Convert.ToInt16(dr["IsPrefix"]):0;
                objDataCollectorService.CreateFileLastDownload = dr["CreateFileLastDownload"]!=DBNull.Value? Convert.ToInt16(dr["CreateFileLastDownload"]):0;
                objDataCollectorService.IsDownloadOnCloud = dr["IsDownloadOnCloud"]!=DBNull.Value? Convert.ToInt16(dr["IsDownloadOnCloud"]):0;
                objDataCollectorService.IsCaptureLogs = dr["IsCaptureLogs"]!=DBNull.Value? Convert.ToInt16(dr["IsCaptureLogs"]):0;
                objDataCollectorService.DeviceLogsScheduledTime = dr["DeviceLogsScheduledTime"]==DBNull.Value?"00:00":dr["DeviceLogsScheduledTime"].ToString();
                // DeviceLogsLastRun is not reformatted like the other LastRun columns: it is
                // copied as stored and defaults to 00:00. The save method writes it back in single
                // quotes rather than # delimiters.
                objDataCollectorService.DeviceLogsLastRun = dr["DeviceLogsLastRun"] == DBNull.Value ? "00:00" : dr["DeviceLogsLastRun"].ToString();
                // DeviceLogsInterval is kept as text and defaults to the text 0. SendSMSInterval
                // and SyncEmpInterval below are Int16 instead.
                objDataCollectorService.DeviceLogsInterval = dr["DeviceLogsInterval"] == DBNull.Value? "0" :  dr["DeviceLogsInterval"].ToString();
                objDataCollectorService.ExportDevicelogsPath = dr["ExportDevicelogsPath"] == DBNull.Value ? "" : dr["ExportDevicelogsPath"].ToString();
                objDataCollectorService.FTPDeviceLogsPath = dr["FTPDeviceLogsPath"] == DBNull.Value ? "" : dr["FTPDeviceLogsPath"].ToString();
                objDataCollectorService.FTPAttendanceLogsPath = dr["FTPAttendanceLogsPath"] == DBNull.Value ? "" : dr["FTPAttendanceLogsPath"].ToString();
                objDataCollectorService.FTPProxyServer = dr["FTPProxyServer"] == DBNull.Value ? "" : dr["FTPProxyServer"].ToString();
                objDataCollectorService.FTPProxyPort = dr["FTPProxyPort"] == DBNull.Value ? "" : dr["FTPProxyPort"].ToString();
                objDataCollectorService.FTPUserName = dr["FTPUserName"] == DBNull.Value ? "" : dr["FTPUserName"].ToString();
                objDataCollectorService.FileNameFormat = dr["FileNameFormat"] == DBNull.Value ? "" : dr["FileNameFormat"].ToString();
                objDataCollectorService.PrefixText = dr["PrefixText"] == DBNull.Value ? "" : dr["PrefixText"].ToString();
                objDataCollectorService.FileExtension = dr["FileExtension"] == DBNull.Value ? "" : dr["FileExtension"].ToString();
                objDataCollectorService.FieldSeparator = dr["FieldSeparator"] == DBNull.Value ? "" : dr["FieldSeparator"].ToString();
                objDataCollectorService.CheckedDeviceIds = dr["CheckedDeviceIds"] == DBNull.Value ? "" : dr["CheckedDeviceIds"].ToString();
                objDataCollectorService.CheckMisedLogsDays = dr["CheckMisedLogsDays"] == DBNull.Value ? "" : dr["CheckMisedLogsDays"].ToString();
                objDataCollectorService.FTPPassword = dr["FTPPassword"] == DBNull.Value ? "" : dr["FTPPassword"].ToString();
                objDataCollectorService.SendSMSIsFirstIn = dr["SendSMSIsFirstIn"] != DBNull.Value ? Convert.ToInt16(dr["SendSMSIsFirstIn"]) : 0;
                objDataCollectorService.SendSMSIsLastOut = dr["SendSMSIsLastOut"] != DBNull.Value ? Convert.ToInt16(dr["SendSMSIsLastOut"]) : 0;
                objDataCollectorService.SendSMSIsNoPunches = dr["SendSMSIsNoPunches"] != DBNull.Value ? Convert.ToInt16(dr["SendSMSIsNoPunches"]) : 0;
                objDataCollectorService.SendSMSAllInOut = dr["SendSMSAllInOut"] != DBNull.Value ? Convert.ToInt16(dr["SendSMSAllInOut"]) : 0;
                objDataCollectorService.SendSMSFirstInScheduledTime = dr["SendSMSFirstInScheduledTime"] == DBNull.Value ? "00:00" : dr["SendSMSFirstInScheduledTime"].ToString();
                objDataCollectorService.SendSMSLastOutScheduledTime = dr["SendSMSLastOutScheduledTime"] == DBNull.Value ? "00:00" : dr["SendSMSLastOutScheduledTime"].ToString();
                objDataCollectorService.SendSMSNoPunchScheduledTime = dr["SendSMSNoPunchScheduledTime"] == DBNull.Value ? "00:00" : dr["SendSMSNoPunchScheduledTime"].ToString();
                objDataCollectorService.SendSMSInterval = dr["SendSMSInterval"] != DBNull.Value ? Convert.ToInt16(dr["SendSMSInterval"]) : 0;
                // Each of these LastRun columns maps NULL to a fixed minimum literal and otherwise
                // reformats the stored DateTime as yyyy-MM-dd HH:mm:ss on a 24-hour clock, so a
                // run at 6:30 pm appears as 18:30:00. SaveDataCollectorServiceDetails writes these
                // strings back inside # delimiters, so the text produced here has to stay
                // parseable as a date.
                objDataCollectorService.SendSMSForFirstInLastRun = dr["SendSMSForFirstInLastRun"] == DBNull.Value ?"1900-01-01" : Convert.ToDateTime(dr["SendSMSForFirstInLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.SendSMSForLastOutLastRun = dr["SendSMSForLastOutLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["SendSMSForLastOutLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.SendSMSForNoPunchLastRun = dr["SendSMSForNoPunchLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["SendSMSForNoPunchLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.SendSMSForAllInOutLastRun = dr["SendSMSForAllInOutLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["SendSMSForAllInOutLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.SendMailLateEarlySchTime = dr["SendMailLateEarlySchTime"] == DBNull.Value ? "00:00" : dr["SendMailLateEarlySchTime"].ToString();
                objDataCollectorService.SendMailAbsentSchTime = dr["SendMailAbsentSchTime"] == DBNull.Value ? "00:00" : dr["SendMailAbsentSchTime"].ToString();
                objDataCollectorService.SendMailLateEarly = dr["SendMailLateEarly"] != DBNull.Value ? Convert.ToInt16(dr["SendMailLateEarly"]) : 0;
                objDataCollectorService.SendMailAbsent = dr["SendMailAbsent"] != DBNull.Value ? Convert.ToInt16(dr["SendMailAbsent"]) : 0;
                objDataCollectorService.SendMailLateEarlyLastRun = dr["SendMailLateEarlyLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["SendMailLateEarlyLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.SendMailAbsentLastRun = dr["SendMailAbsentLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["SendMailAbsentLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.IsClearAfterDownload = dr["IsClearAfterDownload"] != DBNull.Value ? Convert.ToInt16(dr["IsClearAfterDownload"]) : 0;
                objDataCollectorService.SendMailAll = dr["SendMailAll"] != DBNull.Value ? Convert.ToInt16(dr["SendMailAll"]) : 0;
                objDataCollectorService.SendMailAllLastRun = dr["SendMailAllLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["SendMailAllLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.SendMailAllSchedule = dr["SendMailAllSchedule"] == DBNull.Value ? "00:00" : dr["SendMailAllSchedule"].ToString();
                objDataCollectorService.SendAttendanceLogs = dr["SendAttendanceLogs"] != DBNull.Value ?Convert.ToInt16( dr["SendAttendanceLogs"]) : 0;
                objDataCollectorService.SendAttLogLastRun = dr["SendAttLogLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["SendAttLogLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.SendAttLogSchedule = dr["SendAttLogSchedule"] == DBNull.Value ? "00:00" : dr["SendAttLogSchedule"].ToString();
                // The attendance-log export has its own defaults: a comma for AttFieldSeparator
                // and yyyy-MM-dd for AttFileNameFormat. The device-log FieldSeparator and
                // FileNameFormat above default to empty instead.
                objDataCollectorService.AttFieldSeparator = dr["AttFieldSeparator"] == DBNull.Value ?",":Convert.ToString(dr["AttFieldSeparator"]);
                objDataCollectorService.AttFileNameFormat = dr["AttFileNameFormat"] == DBNull.Value ? "yyyy-MM-dd" : Convert.ToString(dr["AttFileNameFormat"]);
                objDataCollectorService.AttIsPrefix =dr["AttIsPrefix"]!=DBNull.Value? Convert.ToInt16(dr["AttIsPrefix"]):0;
                objDataCollectorService.AttPrefixText = dr["AttPrefixText"] == DBNull.Value ? "" : Convert.ToString(dr["AttPrefixText"]);
                objDataCollectorService.AttFileExtension = dr["AttFileExtension"] == DBNull.Value ? "" : Convert.ToString(dr["AttFileExtension"]);
                objDataCollectorService.ExportAttlogsPath = dr["ExportAttlogsPath"] == DBNull.Value ? "" : Convert.ToString(dr["ExportAttlogsPath"]);
                objDataCollectorService.StartFromLastRunForAttLogs = dr["StartFromLastRunForAttLogs"]!=DBNull.Value? Convert.ToInt16(dr["StartFromLastRunForAttLogs"]):0;
                objDataCollectorService.SyncEmployeeBio = dr["SyncEmployeeBio"] != DBNull.Value ? Convert.ToInt16(dr["SyncEmployeeBio"]) : 0;
                objDataCollectorService.SyncEmpBioLastRun = dr["SyncEmpBioLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["SyncEmpBioLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.SyncEmpInterval = dr["SyncEmpInterval"] != DBNull.Value ? Convert.ToInt16(dr["SyncEmpInterval"]) :0;
                objDataCollectorService.IsResetCommand = dr["IsResetCommand"] != DBNull.Value ? Convert.ToInt16(dr["IsResetCommand"]) : 0;
                objDataCollectorService.ResetCommandLastRun = dr["ResetCommandLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["ResetCommandLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.ResetCommandScheduleTime = dr["ResetCommandScheduleTime"] == DBNull.Value ? "00:00" : dr["ResetCommandScheduleTime"].ToString();
                // The late-by and early-by SMS settings are read here. When saving, the early-by
                // trio is written separately by the parameterized command at the end of
                // SaveDataCollectorServiceDetails.
                objDataCollectorService.SendSMSIsLateBy = dr["SendSMSIsLateBy"] != DBNull.Value ? Convert.ToInt16(dr["SendSMSIsLateBy"]) : 0;
                objDataCollectorService.SendSMSLateLastRun = dr["SendSMSLateLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["SendSMSLateLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.SendSMSLateByScheduledTime = dr["SendSMSLateByScheduledTime"] == DBNull.Value ? "00:00" : dr["SendSMSLateByScheduledTime"].ToString();
                objDataCollectorService.SendSMSIsEarlyBy = dr["SendSMSIsEarlyBy"] != DBNull.Value ? Convert.ToInt16(dr["SendSMSIsEarlyBy"]) : 0;
                objDataCollectorService.SendSMSEarlyLastRun = dr["SendSMSEarlyLastRun"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(dr["SendSMSEarlyLastRun"]).ToString("yyyy-MM-dd HH:mm:ss");
                objDataCollectorService.SendSMSEarlyByScheduledTime = dr["SendSMSEarlyByScheduledTime"] == DBNull.Value ? "00:00" : dr["SendSMSEarlyByScheduledTime"].ToString();

                
            }
            // Reached after both the row and the no-row path.
            dr.Close();
            return objDataCollectorService;
        }
        /// <summary>
        /// This function saves the DataCollector Service Settings
        /// </summary>
        public void SaveDataCollectorServiceDetails(DataCollectorService objDataCollectorService)
        {
            // Blank LastRun strings are replaced first because each one is spliced into a date
            // literal, and an empty value would leave nothing between the delimiters. The late and
            // early SMS fields get a different fallback literal from the seven above.
            // SendSMSEarlyLastRun must hold a date string by the end of the method, where it goes
            // through Convert.ToDateTime.
            if(String.IsNullOrEmpty(objDataCollectorService.DeviceLogsLastRun)) objDataCollectorService.DeviceLogsLastRun = "2017-02-10";
            if(String.IsNullOrEmpty(objDataCollectorService.SendSMSForFirstInLastRun)) objDataCollectorService.SendSMSForFirstInLastRun = "2017-02-10";
            if(String.IsNullOrEmpty(objDataCollectorService.SendSMSForLastOutLastRun)) objDataCollectorService.SendSMSForLastOutLastRun = "2017-02-10";
            if(String.IsNullOrEmpty(objDataCollectorService.SendSMSForNoPunchLastRun)) objDataCollectorService.SendSMSForNoPunchLastRun = "2017-02-10";
            if(String.IsNullOrEmpty(objDataCollectorService.SendSMSForAllInOutLastRun)) objDataCollectorService.SendSMSForAllInOutLastRun = "2017-02-10";
            if (String.IsNullOrEmpty(objDataCollectorService.SendMailLateEarlyLastRun)) objDataCollectorService.SendMailLateEarlyLastRun = "2017-02-10";
            if(String.IsNullOrEmpty(objDataCollectorService.SendMailAbsentLastRun)) objDataCollectorService.SendMailAbsentLastRun = "2017-02-10";
            if(String.IsNullOrEmpty(objDataCollectorService.SendSMSLateLastRun)) objDataCollectorService.SendSMSLateLastRun="1900-01-01";
            if(String.IsNullOrEmpty(objDataCollectorService.SendSMSEarlyLastRun)) objDataCollectorService.SendSMSEarlyLastRun="1900-01-01";

            string strSQL;
            // The two UPDATE texts are identical except that this one leaves FTPPassword out. A
            // blank or whitespace-only password from the form therefore keeps the stored password
            // instead of clearing it; the else branch writes the new one.
            if (String.IsNullOrWhiteSpace(objDataCollectorService.FTPPassword))
            {
                // Numeric flags are concatenated bare, times and text inside single quotes, and
                // the SMS and mail LastRun values inside # delimiters, which this SQL dialect uses
                // for date literals. Free-text paths, names, prefixes and extensions pass through
                // EscapeSqlText. The statement has no WHERE clause, so every DataCollectorService
                // row receives these values.
                strSQL = "Update DataCollectorService set IsExportLogs=" + objDataCollectorService.IsExportLogs +
                                            ",IsCollectDeviceLogs=" + objDataCollectorService.IsCollectDeviceLogs +
                                            ",IsFTPUpload=" + objDataCollectorService.IsFTPUpload +
                                             ",IsProxyEnable=" + objDataCollectorService.IsProxyEnable +
                                            ",IsPrefix=" + objDataCollectorService.IsPrefix +
                                            ",IsClearAfterDownload=" + objDataCollectorService.IsClearAfterDownload +
                                             ",CreateFileLastDownload=" + objDataCollectorService.CreateFileLastDownload +
                                            ",IsDownloadOnCloud=" + objDataCollectorService.IsDownloadOnCloud +                                           
                                            ",IsCaptureLogs=" + objDataCollectorService.IsCaptureLogs +
                                            ",DeviceLogsScheduledTime='" + objDataCollectorService.DeviceLogsScheduledTime +
                                            "',DeviceLogsLastRun='" + objDataCollectorService.DeviceLogsLastRun +
                                            "',DeviceLogsInterval='" + objDataCollectorService.DeviceLogsInterval +
                                            "',ExportDevicelogsPath='" + EscapeSqlText(objDataCollectorService.ExportDevicelogsPath) +
                                            "',FTPDeviceLogsPath='" + EscapeSqlText(objDataCollectorService.FTPDeviceLogsPath) +
                                            "',FTPAttendanceLogsPath='" + EscapeSqlText(objDataCollectorService.FTPAttendanceLogsPath) +
                                            "',FTPProxyServer='" + EscapeSqlText(objDataCollectorService.FTPProxyServer) +
                                            "',FTPProxyPort='" + EscapeSqlText(objDataCollectorService.FTPProxyPort) +
                                            "',FTPUserName='" + EscapeSqlText(objDataCollectorService.FTPUserName) +
                                             "',FileNameFormat='" + EscapeSqlText(objDataCollectorService.FileNameFormat) +
                                            "',PrefixText='" + EscapeSqlText(objDataCollectorService.PrefixText) +
                                            "',FileExtension='" + EscapeSqlText(objDataCollectorService.FileExtension) +
                                            "',FieldSeparator='" + objDataCollectorService.FieldSeparator +
                                             "',CheckedDeviceIds='" + objDataCollectorService.CheckedDeviceIds +
                                       "',CheckMisedLogsDays='" + objDataCollectorService.CheckMisedLogsDays +
                                       "',SendSMSIsFirstIn=" + objDataCollectorService.SendSMSIsFirstIn +
                                       ",SendSMSIsLastOut=" + objDataCollectorService.SendSMSIsLastOut +
                                       ",SendSMSIsNoPunches=" + objDataCollectorService.SendSMSIsNoPunches +
                                       ",SendSMSAllInOut=" + objDataCollectorService.SendSMSAllInOut +
                                       ",SendSMSIsLateBy=" + objDataCollectorService.SendSMSIsLateBy +
                                       ",SendSMSInterval=" + objDataCollectorService.SendSMSInterval +
                                       ",SendSMSFirstInScheduledTime='" + objDataCollectorService.SendSMSFirstInScheduledTime +
                                       "',SendSMSLateByScheduledTime='"+objDataCollectorService.SendSMSLateByScheduledTime+
                                       "',SendSMSLastOutScheduledTime='" + objDataCollectorService.SendSMSLastOutScheduledTime +
                                       "',SendSMSNoPunchScheduledTime='" + objDataCollectorService.SendSMSNoPunchScheduledTime +
                                       "',SendSMSForFirstInLastRun=#" + objDataCollectorService.SendSMSForFirstInLastRun +
                                       "#,SendSMSForLastOutLastRun=#" + objDataCollectorService.SendSMSForLastOutLastRun +
                                       "#,SendSMSForNoPunchLastRun=#" + objDataCollectorService.SendSMSForNoPunchLastRun +
                                       "#,SendSMSForAllInOutLastRun=#" + objDataCollectorService.SendSMSForAllInOutLastRun +
                                        "#,SendSMSLateLastRun=#" + objDataCollectorService.SendSMSLateLastRun +
                                       "#,SendMailLateEarly=" + objDataCollectorService.SendMailLateEarly +
                                       ",SendMailAbsent=" + objDataCollectorService.SendMailAbsent +
                                       ",SendMailLateEarlySchTime='" + objDataCollectorService.SendMailLateEarlySchTime +
                                       "',SendMailAbsentSchTime='" + objDataCollectorService.SendMailAbsentSchTime +
                                       "',SendMailLateEarlyLastRun=#" + objDataCollectorService.SendMailLateEarlyLastRun +
                                       "#,SendMailAbsentLastRun=#" + objDataCollectorService.SendMailAbsentLastRun +
                                           "#,SendAttendanceLogs=" + objDataCollectorService.SendAttendanceLogs +
                                       ",SendAttLogLastRun=#" + objDataCollectorService.SendAttLogLastRun +
                                       "#,SendAttLogSchedule='" + objDataCollectorService.SendAttLogSchedule +
                                       "',AttFieldSeparator='" + objDataCollectorService.AttFieldSeparator +
                                       "',AttFileNameFormat='" + EscapeSqlText(objDataCollectorService.AttFileNameFormat) +
                                       "',AttPrefixText='" + EscapeSqlText(objDataCollectorService.AttPrefixText) +
                                       "',AttFileExtension='" + EscapeSqlText(objDataCollectorService.AttFileExtension) +
                                       "',ExportAttlogsPath='" + EscapeSqlText(objDataCollectorService.ExportAttlogsPath) +
                                       "',StartFromLastRunForAttLogs='" + objDataCollectorService.StartFromLastRunForAttLogs +
                                       "',AttIsPrefix='" + objDataCollectorService.AttIsPrefix +
                                       "'";
                this.eTime_ExecuteNonQuery(strSQL);
            }
            else
            {
                // This is the same statement as the other branch plus FTPPassword, which is
                // escaped like the other text fields. Any change to one branch's column list has
                // to be repeated in the other, or the two save paths will write different sets of
                // columns.
                strSQL = "Update DataCollectorService set IsExportLogs=" + objDataCollectorService.IsExportLogs +
                                            ",IsCollectDeviceLogs=" + objDataCollectorService.IsCollectDeviceLogs +
                                            ",IsFTPUpload=" + objDataCollectorService.IsFTPUpload +
                                            ",IsProxyEnable=" + objDataCollectorService.IsProxyEnable +
                                            ",IsPrefix=" + objDataCollectorService.IsPrefix +
                                            ",IsClearAfterDownload=" + objDataCollectorService.IsClearAfterDownload +
                                            ",CreateFileLastDownload=" + objDataCollectorService.CreateFileLastDownload +
                                            ",IsDownloadOnCloud=" + objDataCollectorService.IsDownloadOnCloud +                                           
                                            ",IsCaptureLogs=" + objDataCollectorService.IsCaptureLogs +
                                            ",DeviceLogsScheduledTime='" + objDataCollectorService.DeviceLogsScheduledTime +
                                            "',DeviceLogsLastRun='" + objDataCollectorService.DeviceLogsLastRun +
                                            "',DeviceLogsInterval='" + objDataCollectorService.DeviceLogsInterval +
                                            "',ExportDevicelogsPath='" + EscapeSqlText(objDataCollectorService.ExportDevicelogsPath) +
                                            "',FTPDeviceLogsPath='" + EscapeSqlText(objDataCollectorService.FTPDeviceLogsPath) +
                                            "',FTPAttendanceLogsPath='" + EscapeSqlText(objDataCollectorService.FTPAttendanceLogsPath) +
                                            "',FTPProxyServer='" + EscapeSqlText(objDataCollectorService.FTPProxyServer) +
                                            "',FTPProxyPort='" + EscapeSqlText(objDataCollectorService.FTPProxyPort) +
                                            "',FTPUserName='" + EscapeSqlText(objDataCollectorService.FTPUserName) +
                                             "' ,FTPPassword='" + EscapeSqlText(objDataCollectorService.FTPPassword) +
                                            "',FileNameFormat='" + EscapeSqlText(objDataCollectorService.FileNameFormat) +
                                            "',PrefixText='" + EscapeSqlText(objDataCollectorService.PrefixText) +
                                            "',FileExtension='" + EscapeSqlText(objDataCollectorService.FileExtension) +
                                            "',FieldSeparator='" + objDataCollectorService.FieldSeparator +
                                             "',CheckedDeviceIds='" + objDataCollectorService.CheckedDeviceIds +
                                       "',CheckMisedLogsDays='" + objDataCollectorService.CheckMisedLogsDays +
                                       "',SendSMSIsFirstIn=" + objDataCollectorService.SendSMSIsFirstIn +
                                       ",SendSMSIsLastOut=" + objDataCollectorService.SendSMSIsLastOut +
                                       ",SendSMSIsNoPunches=" + objDataCollectorService.SendSMSIsNoPunches +
                                       ",SendSMSAllInOut=" + objDataCollectorService.SendSMSAllInOut +
                                        ",SendSMSIsLateBy=" + objDataCollectorService.SendSMSIsLateBy +
                                       ",SendSMSInterval=" + objDataCollectorService.SendSMSInterval +
                                       ",SendSMSFirstInScheduledTime='" + objDataCollectorService.SendSMSFirstInScheduledTime +
                                       "',SendSMSLateByScheduledTime='" + objDataCollectorService.SendSMSLateByScheduledTime +
                                       "',SendSMSLastOutScheduledTime='" + objDataCollectorService.SendSMSLastOutScheduledTime +
                                       "',SendSMSNoPunchScheduledTime='" + objDataCollectorService.SendSMSNoPunchScheduledTime +
                                       "',SendSMSForFirstInLastRun=#" + objDataCollectorService.SendSMSForFirstInLastRun +
                                       "#,SendSMSForLastOutLastRun=#" + objDataCollectorService.SendSMSForLastOutLastRun +
                                       "#,SendSMSForNoPunchLastRun=#" + objDataCollectorService.SendSMSForNoPunchLastRun +
                                       "#,SendSMSForAllInOutLastRun=#" + objDataCollectorService.SendSMSForAllInOutLastRun +
                                        "#,SendSMSLateLastRun=#" + objDataCollectorService.SendSMSLateLastRun +
                                       "#,SendMailLateEarly=" + objDataCollectorService.SendMailLateEarly +
                                       ",SendMailAbsent=" + objDataCollectorService.SendMailAbsent +
                                       ",SendMailLateEarlySchTime='" + objDataCollectorService.SendMailLateEarlySchTime +
                                       "',SendMailAbsentSchTime='" + objDataCollectorService.SendMailAbsentSchTime +
                                       "',SendMailLateEarlyLastRun=#" + objDataCollectorService.SendMailLateEarlyLastRun +
                                       "#,SendMailAbsentLastRun=#" + objDataCollectorService.SendMailAbsentLastRun +
                                       "#,SendAttendanceLogs=" + objDataCollectorService.SendAttendanceLogs +
                                       ",SendAttLogLastRun=#" + objDataCollectorService.SendAttLogLastRun +
                                       "#,SendAttLogSchedule='" + objDataCollectorService.SendAttLogSchedule +
                                       "',AttFieldSeparator='" + objDataCollectorService.AttFieldSeparator +
                                       "',AttFileNameFormat='" + EscapeSqlText(objDataCollectorService.AttFileNameFormat) +
                                       "',AttPrefixText='" + EscapeSqlText(objDataCollectorService.AttPrefixText) +
                                       "',AttFileExtension='" + EscapeSqlText(objDataCollectorService.AttFileExtension) +
                                       "',ExportAttlogsPath='" + EscapeSqlText(objDataCollectorService.ExportAttlogsPath) +
                                       "',StartFromLastRunForAttLogs='" + objDataCollectorService.StartFromLastRunForAttLogs +
                                       "',AttIsPrefix='" + objDataCollectorService.AttIsPrefix +
                                       "'";
                this.eTime_ExecuteNonQuery(strSQL);
            }
            // The early-by SMS settings, which the page sets beside the late-by ones.
            using (OleDbCommand objOleDbCommand = new OleDbCommand("Update DataCollectorService set SendSMSIsEarlyBy=?,SendSMSEarlyByScheduledTime=?,SendSMSEarlyLastRun=?", objOleDbConnection))
            {
                // OleDb binds ? placeholders by position, not by name. These three AddWithValue
                // calls must therefore stay in the same order as the ? marks in the statement; the
                // @ names serve only as labels.
                objOleDbCommand.Parameters.AddWithValue("@SendSMSIsEarlyBy", objDataCollectorService.SendSMSIsEarlyBy);
                // A null schedule time is sent as 00:00, the same default the reader applies to
                // NULL.
                objOleDbCommand.Parameters.AddWithValue("@SendSMSEarlyByScheduledTime", objDataCollectorService.SendSMSEarlyByScheduledTime ?? "00:00");
                // Convert.ToDateTime parses the string using the current culture and throws
                // FormatException for text it cannot parse. The blank case was already replaced by
                // a fallback literal at the top of the method.
                objOleDbCommand.Parameters.AddWithValue("@SendSMSEarlyLastRun", Convert.ToDateTime(objDataCollectorService.SendSMSEarlyLastRun));
                // Runs on the inherited objOleDbConnection directly rather than through an eTime_
                // helper, so that connection must already be open; OleDbCommand throws
                // InvalidOperationException otherwise. It runs after the main UPDATE, so if that
                // statement throws, the early-by settings are not saved either.
                objOleDbCommand.ExecuteNonQuery();
            }
        }

        // Doubles each apostrophe, so a typed path or name stays inside its quoted literal.
        private static string EscapeSqlText(string value)
        {
            // For example, a path typed as D:\Team's Logs is written as D:\Team''s Logs inside the
            // literal, and a null value becomes an empty string instead of throwing.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Sets one LastRun column on every DataCollectorService row, since there is no WHERE
        /// clause.
        /// </summary>
        public void ChangeLastRunField(string ColumnName,string LastRunDate)
        {
            // ColumnName is spliced in as an identifier and LastRunDate between # delimiters, so
            // SendMailAbsentLastRun with a date string gives set SendMailAbsentLastRun=#…#. The
            // caller must pass an existing date column and a date text the database can parse.
            string strSQL = "Update DataCollectorService set " + ColumnName + "=#" + LastRunDate + "#";
            this.eTime_ExecuteNonQuery(strSQL);
        }

        #endregion     
  

        #region SMSSettings Details
        /// <summary>
        /// Returns AppStatus from SMSSettings as text. It returns 0 when the query throws or when
        /// the helper returns null, because ToString on null throws NullReferenceException inside
        /// the try. A NULL column yields an empty string rather than 0.
        /// </summary>
        public string GetBlockAppStatus()
        {
            string statusValue = "0";
            try
            {
                 statusValue= eTime_ExecuteScalar("select AppStatus from SMSSettings").ToString();
            }
            catch (Exception ex) { }
            return statusValue;
        }


        /// <summary>
        /// Maps the SMSSettings row after an unchecked Read, so an empty table throws to the
        /// caller. IsSMSRequired is the only numeric column and has no NULL guard; the URL,
        /// credentials and per-event message templates are copied as text.
        /// </summary>
        public SMSSettings GetSMSSettingsDetails()
        {
            SMSSettings objSMSDetails = new SMSSettings();
            string strSQL = "select * from SMSSettings";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objSMSDetails.IsSMSRequired = Convert.ToInt16(dr["IsSMSRequired"]);
            objSMSDetails.SMSPassword = dr["SMSPassword"].ToString();
            objSMSDetails.SenderId = dr["SenderId"].ToString();
            objSMSDetails.UserName = dr["UserName"].ToString();
            objSMSDetails.SMSURL = dr["SMSURL"].ToString();
            objSMSDetails.FirstInText = dr["FirstInText"].ToString();
            objSMSDetails.LastOutText = dr["LastOutText"].ToString();
            objSMSDetails.AllInOutText = dr["AllInOutText"].ToString();
            objSMSDetails.NoPunchesText = dr["NoPunchesText"].ToString();
            objSMSDetails.PresentText = dr["PresentText"].ToString();
            objSMSDetails.AbsentText = dr["AbsentText"].ToString();
            objSMSDetails.LateByText = dr["LateByText"].ToString();
            objSMSDetails.EarlyByText = dr["EarlyByText"].ToString();
            // SuccessStatusValue carries an explicit NULL check, but the plain ToString used on
            // the other columns gives the same empty text for DBNull.
            objSMSDetails.SuccessStatusValue = dr["SuccessStatusValue"]==DBNull.Value?"":dr["SuccessStatusValue"].ToString();
            dr.Close();
            return objSMSDetails;
        }



        #endregion


        #region Parallel Database Export Details

        /// <summary>
        /// Maps the parallel-export connection and column mapping when a row exists. The Int16
        /// columns from IsEmployeeCodePrefix onward read 0 when NULL, while
        /// IsParallelDatabaseExport has no guard and throws on NULL.
        /// </summary>
        public ParallelDatabaseExport GetParallelDatabaseExportDetails()
        {
            var objPDED = new ParallelDatabaseExport();
            var strSQL = "select * from ParallelDatabaseExportDetails";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            if (dr.Read())
            {
                objPDED.IsParallelDatabaseExport = Convert.ToInt16(dr["IsParallelDatabaseExport"]);
                objPDED.DatabaseType = dr["DatabaseType"].ToString();
                objPDED.Authentication = dr["Authentication"].ToString();
                objPDED.DatabaseServer = dr["DatabaseServer"].ToString();
                objPDED.DatabaseName = dr["DatabaseName"].ToString();
                objPDED.UserName = dr["UserName"].ToString();
                objPDED.DatabasePassword = dr["DatabasePassword"].ToString();
                objPDED.ServiceName = dr["ServiceName"].ToString();
                objPDED.PortNumber = dr["PortNumber"].ToString();
                objPDED.FilePath = dr["FilePath"].ToString();
                // Each MappedField column is copied as text beside its Format or Value partner
                // where one exists, and NULL becomes empty text through ToString.
                objPDED.TableNameMappedField = dr["TableNameMappedField"].ToString();
                objPDED.EmployeeCodeMappedField = dr["EmployeeCodeMappedField"].ToString();
                objPDED.EmployeeCodeLength = dr["EmployeeCodeLength"].ToString();
                objPDED.IsEmployeeCodePrefix = dr["IsEmployeeCodePrefix"]!=DBNull.Value ?Convert.ToInt16(dr["IsEmployeeCodePrefix"]):0;
                objPDED.EmployeeCodePrefixText = dr["EmployeeCodePrefixText"].ToString();
                objPDED.LogDateMappedField = dr["LogDateMappedField"].ToString();
                objPDED.LogDateFormat = dr["LogDateFormat"].ToString();
                objPDED.PunchDirectionMappedField = dr["PunchDirectionMappedField"].ToString();
                objPDED.PunchDirectionInName = dr["PunchDirectionInName"].ToString();
                objPDED.PunchDirectionOutName = dr["PunchDirectionOutName"].ToString();
                objPDED.WorkCodeMappedField = dr["WorkCodeMappedField"].ToString();
                objPDED.DownloadDateMappedField = dr["DownloadDateMappedField"].ToString();
                objPDED.DownloadDateFormat = dr["DownloadDateFormat"].ToString();
                objPDED.ReservedField1MappedField = dr["ReservedField1MappedField"].ToString();
                objPDED.ReservedField1MappedFieldValue = dr["ReservedField1MappedFieldValue"].ToString();
                objPDED.ReservedField2MappedField = dr["ReservedField2MappedField"].ToString();
                objPDED.ReservedField2MappedFieldValue = dr["ReservedField2MappedFieldValue"].ToString();
                objPDED.ReservedField3MappedField = dr["ReservedField3MappedField"].ToString();
                objPDED.ReservedField3MappedFieldValue = dr["ReservedField3MappedFieldValue"].ToString();
                objPDED.LogTimeMappedField = dr["LogTimeMappedField"].ToString();
                objPDED.LogTimeFormat = dr["LogTimeFormat"].ToString();
                objPDED.RFIDMappedField = dr["RFIDMappedField"].ToString();
                objPDED.LogDateTimeMappedField = dr["LogDateTimeMappedField"].ToString();
                objPDED.LogDateTimeFormat = dr["LogDateTimeFormat"].ToString();
                objPDED.DeviceNameMappedField = dr["DeviceNameMappedField"].ToString();
                objPDED.DeviceIdMappedField = dr["DeviceIdMappedField"].ToString();
                objPDED.DeviceIdPrefixLength =dr["DeviceIdPrefixLength"]!=DBNull.Value ? Convert.ToInt16(dr["DeviceIdPrefixLength"]):0;
                objPDED.DeviceIdPrefixText = dr["DeviceIdPrefixText"].ToString();
                objPDED.EmpCodeFieldName = dr["EmpCodeFieldName"].ToString();
                objPDED.EmpCodePrefixLength = dr["EmpCodePrefixLength"].ToString();
                objPDED.IsEmpCodePrefixText = dr["IsEmpCodePrefixText"]!=DBNull.Value ? Convert.ToInt16(dr["IsEmpCodePrefixText"]):0;
                objPDED.EmpCodePrefixText = dr["EmpCodePrefixText"].ToString();
                objPDED.RFIDNoWithIssueNoMappedField = dr["RFIDNoWithIssueNoMappedField"].ToString();
                objPDED.RFIDIssueNoMappedField = dr["RFIDIssueNoMappedField"].ToString();
                objPDED.IsEmpDeviceCodeUnique = dr["IsEmpDeviceCodeUnique"]!=DBNull.Value ?  Convert.ToInt16(dr["IsEmpDeviceCodeUnique"]) :0;
                objPDED.IsEmpCodeUnique = dr["IsEmpCodeUnique"]!=DBNull.Value ?  Convert.ToInt16(dr["IsEmpCodeUnique"]) :0;
                objPDED.IsLogDateUnique = dr["IsLogDateUnique"]!=DBNull.Value ?  Convert.ToInt16(dr["IsLogDateUnique"]) :0;
                objPDED.IsLogTimeUnique = dr["IsLogTimeUnique"]!=DBNull.Value ?  Convert.ToInt16(dr["IsLogTimeUnique"]) :0;
                objPDED.IsLogDateTimeUnique = dr["IsLogDateTimeUnique"] != DBNull.Value ? Convert.ToInt16(dr["IsLogDateTimeUnique"]) : 0;
                objPDED.IsRFIDUnique = dr["IsRFIDUnique"] != DBNull.Value ? Convert.ToInt16(dr["IsRFIDUnique"]) : 0;
                objPDED.IsRFIDNoWithIssueNoUnique = dr["IsRFIDNoWithIssueNoUnique"] != DBNull.Value ? Convert.ToInt16(dr["IsRFIDNoWithIssueNoUnique"]) : 0;
                // SerialNumber and DeviceFName are read inside their own try, so a table without
                // those columns still maps. The IndexOutOfRangeException from the indexer is
                // caught and both keep their defaults; a missing SerialNumber column also skips
                // DeviceFName.
                try
                {
                    objPDED.SerialNumber = dr["SerialNumber"].ToString() == null ? "" : dr["SerialNumber"].ToString();
                    objPDED.DeviceFName = dr["DeviceFName"].ToString() == null ? "" : dr["DeviceFName"].ToString();
                }
                catch (Exception ) { }
                
            }
            // Runs whether or not a row was read, so both lengths leave this method as non-blank
            // text. Null, empty or whitespace becomes 0, and with an empty table both come back as
            // 0.
            if (String.IsNullOrWhiteSpace(objPDED.EmployeeCodeLength)) objPDED.EmployeeCodeLength = "0";
            if (String.IsNullOrWhiteSpace(objPDED.EmpCodePrefixLength)) objPDED.EmpCodePrefixLength = "0";
            dr.Close();
            return objPDED;
        }



        #endregion



        #region Memo Settings Details



        /// <summary>
        /// This function gets the memo settings  details
        /// </summary>
        public MemoDetails GetMemoSettingsDetails()
        {
            // Reads only the memo columns of MasterSettings, the table GetMasterSettingsDetails
            // maps in full. It also reads the separate late and early subjects and texts, which
            // the full mapping does not copy. With no row, the caller gets an empty MemoDetails.
            MemoDetails objMemoDetail = new MemoDetails();
            string strSQL = "select * from MasterSettings";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            if (dr.Read())
            {
                objMemoDetail.MemoSignature = dr["MemoSignature"].ToString();
                objMemoDetail.MemoAbsentSubject = dr["MemoAbsentSubject"].ToString();
                objMemoDetail.MemoAbsentText = dr["MemoAbsentText"].ToString();
                objMemoDetail.MemoLateEarlySubject = dr["MemoLateEarlySubject"].ToString();
                objMemoDetail.MemoLateEarlyText = dr["MemoLateEarlyText"].ToString();
                objMemoDetail.MemoMissedPunchSubject = dr["MemoMissedPunchSubject"].ToString();
                objMemoDetail.MemoMissedPunchText = dr["MemoMissedPunchText"].ToString();
                objMemoDetail.MemoHalfDayForLateEarlySubject = dr["MemoHalfDayForLateEarlySubject"].ToString();
                // CCMailId maps NULL to empty text and IsIncludeManagerInCC maps NULL to false,
                // the same rules GetMasterSettingsDetails applies. The four late and early columns
                // below have no guard, but they use ToString, so NULL still reads as empty text.
                objMemoDetail.CCMailId = dr["CCMailId"] == DBNull.Value ? "" : Convert.ToString(dr["CCMailId"]);
                objMemoDetail.IsIncludeManagerInCC = dr["IsIncludeManagerInCC"] != DBNull.Value && Convert.ToBoolean(dr["IsIncludeManagerInCC"]);  
                objMemoDetail.MemoLateSubject = dr["MemoLateSubject"].ToString();
                objMemoDetail.MemoLateText = dr["MemoLateText"].ToString();
                objMemoDetail.MemoEarlySubject = dr["MemoEarlySubject"].ToString();
                objMemoDetail.MemoEarlyText = dr["MemoEarlyText"].ToString();
            }
            dr.Close();
            return objMemoDetail;
        }
        #endregion

        #region WebSMS Setting
        /// <summary>
        /// Maps the WebSMSSettings row after an unchecked Read. The three Is flags are converted
        /// with no NULL guard and throw on NULL. The status, schedule and LastRun values are copied
        /// as raw text, without the date reformatting used for DataCollectorService.
        /// </summary>
        public WebSMSSettings GetWebSMSSettings()
        {
            var objWebSMSSettings = new WebSMSSettings();
            var strSQL = "select * from WebSMSSettings";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objWebSMSSettings.IsAllInOut = Convert.ToBoolean(dr["IsAllInOut"]);
            objWebSMSSettings.IsPresent = Convert.ToBoolean(dr["IsPresent"]);
            objWebSMSSettings.IsAbsent = Convert.ToBoolean(dr["IsAbsent"]);
            objWebSMSSettings.AllInOutStatus = dr["AllInOutStatus"].ToString();
            objWebSMSSettings.AllInOutLastRun = dr["AllInOutLastRun"].ToString();
            objWebSMSSettings.PresentScheduleTime = dr["PresentScheduleTime"].ToString();
            objWebSMSSettings.PresentCurrentStatus = dr["PresentCurrentStatus"].ToString();
            objWebSMSSettings.PresentLastRun = dr["PresentLastRun"].ToString();
            objWebSMSSettings.AbsentScheduleTime = dr["AbsentScheduleTime"].ToString();
            objWebSMSSettings.AbsentCurrentStatus = dr["AbsentCurrentStatus"].ToString();
            objWebSMSSettings.AbsenttLastRun = dr["AbsenttLastRun"].ToString();
            dr.Close();
            return objWebSMSSettings;
        }
        #endregion

        #region Custamize Report Details



        /// <summary>
        /// This function gets the customize report settings  details
        /// </summary>
        public CustomizeReport GetCustomizeReportSettingsDetails()
        {
            // Copies the two group columns and the thirty-one field columns of CustomizeReport as
            // text, with NULL becoming empty text. The unchecked Read means an empty table throws
            // InvalidOperationException to the caller.
            CustomizeReport objCRDetail = new CustomizeReport();
            string strSQL = "select * from CustomizeReport";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objCRDetail.Group1 = dr["Group1"].ToString();
            objCRDetail.Group2 = dr["Group2"].ToString();
            objCRDetail.Field1 = dr["Field1"].ToString();
            objCRDetail.Field2 = dr["Field2"].ToString();
            objCRDetail.Field3 = dr["Field3"].ToString();
            objCRDetail.Field4 = dr["Field4"].ToString();
            objCRDetail.Field5 = dr["Field5"].ToString();
            objCRDetail.Field6 = dr["Field6"].ToString();
            objCRDetail.Field7 = dr["Field7"].ToString();
            objCRDetail.Field8 = dr["Field8"].ToString();
            objCRDetail.Field9 = dr["Field9"].ToString();
            objCRDetail.Field10 = dr["Field10"].ToString();
            objCRDetail.Field11 = dr["Field11"].ToString();
            objCRDetail.Field12 = dr["Field12"].ToString();
            objCRDetail.Field13 = dr["Field13"].ToString();
            objCRDetail.Field14 = dr["Field14"].ToString();
            objCRDetail.Field15 = dr["Field15"].ToString();
            objCRDetail.Field16 = dr["Field16"].ToString();
            objCRDetail.Field17 = dr["Field17"].ToString();
            objCRDetail.Field18 = dr["Field18"].ToString();
            objCRDetail.Field19 = dr["Field19"].ToString();
            objCRDetail.Field20 = dr["Field20"].ToString();
            objCRDetail.Field21 = dr["Field21"].ToString();
            objCRDetail.Field22 = dr["Field22"].ToString();
            objCRDetail.Field23 = dr["Field23"].ToString();
            objCRDetail.Field24 = dr["Field24"].ToString();
            objCRDetail.Field25 = dr["Field25"].ToString();
            objCRDetail.Field26 = dr["Field26"].ToString();
            objCRDetail.Field27 = dr["Field27"].ToString();
            objCRDetail.Field28 = dr["Field28"].ToString();
            objCRDetail.Field29 = dr["Field29"].ToString();
            objCRDetail.Field30 = dr["Field30"].ToString();
            objCRDetail.Field31 = dr["Field31"].ToString();
            dr.Close();
            return objCRDetail;
        }
        #endregion
        #region Attendance Custamize Report Details



        /// <summary>
        /// This function gets the attendance logs customize report settings  details
        /// </summary>
        public ExcelAttendanceLogs_Report GetAttendanceCustomizeReportSettingsDetails()
        {
            // Maps the attendance-log export layout, forty-one field slots plus file naming, after
            // an unchecked Read. The optional columns further down each sit in their own try, so
            // the method still works on a table that lacks them.
            ExcelAttendanceLogs_Report objCRDetail = new ExcelAttendanceLogs_Report();
            string strSQL = "select * from ExcelAttendanceLogs_Report";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objCRDetail.Field1 = dr["Field1"].ToString();
            objCRDetail.Field2 = dr["Field2"].ToString();
            objCRDetail.Field3 = dr["Field3"].ToString();
            objCRDetail.Field4 = dr["Field4"].ToString();
            objCRDetail.Field5 = dr["Field5"].ToString();
            objCRDetail.Field6 = dr["Field6"].ToString();
            objCRDetail.Field7 = dr["Field7"].ToString();
            objCRDetail.Field8 = dr["Field8"].ToString();
            objCRDetail.Field9 = dr["Field9"].ToString();
            objCRDetail.Field10 = dr["Field10"].ToString();
            objCRDetail.Field11 = dr["Field11"].ToString();
            objCRDetail.Field12 = dr["Field12"].ToString();
            objCRDetail.Field13 = dr["Field13"].ToString();
            objCRDetail.Field14 = dr["Field14"].ToString();
            objCRDetail.Field15 = dr["Field15"].ToString();
            objCRDetail.Field16 = dr["Field16"].ToString();
            objCRDetail.Field17 = dr["Field17"].ToString();
            objCRDetail.Field18 = dr["Field18"].ToString();
            objCRDetail.Field19 = dr["Field19"].ToString();
            objCRDetail.Field20 = dr["Field20"].ToString();
            objCRDetail.Field21 = dr["Field21"].ToString();
            objCRDetail.Field22 = dr["Field22"].ToString();
            objCRDetail.Field23 = dr["Field23"].ToString();
            objCRDetail.Field24 = dr["Field24"].ToString();
            objCRDetail.Field25 = dr["Field25"].ToString();
            objCRDetail.Field26 = dr["Field26"].ToString();
            objCRDetail.Field27 = dr["Field27"].ToString();
            objCRDetail.Field28 = dr["Field28"].ToString();
            objCRDetail.Field29 = dr["Field29"].ToString();
            objCRDetail.Field30 = dr["Field30"].ToString();
            objCRDetail.Field31 = dr["Field31"].ToString();
            objCRDetail.Field32 = dr["Field32"].ToString();
            objCRDetail.Field33 = dr["Field33"].ToString();
            objCRDetail.Field34 = dr["Field34"].ToString();
            objCRDetail.Field35 = dr["Field35"].ToString();
            objCRDetail.Field36 = dr["Field36"].ToString();
            objCRDetail.Field37 = dr["Field37"].ToString();
            objCRDetail.Field38 = dr["Field38"].ToString();
            objCRDetail.Field39 = dr["Field39"].ToString();
            objCRDetail.Field40 = dr["Field40"].ToString();
            objCRDetail.Field41 = dr["Field41"].ToString();
            objCRDetail.FileNameFormat = dr["FileNameFormat"].ToString();
            try
            {
                // IsPrefixText falls back to false when the column is NULL (Convert.ToBoolean
                // throws on DBNull), is missing, or holds text that is not a boolean.
                objCRDetail.IsPrefixText = Convert.ToBoolean(dr["IsPrefixText"]);
            }
            catch(Exception ex) 
            {
                objCRDetail.IsPrefixText = false;
            }
            
            objCRDetail.PrefixText = dr["PrefixText"].ToString();
            objCRDetail.FileExtension = dr["FileExtension"].ToString();
            try
            {
                // AttDateFormat defaults to dd-MMM-yyyy (day, abbreviated month name, four-digit
                // year) when the column is NULL. The same default applies when the column is
                // absent, because the indexer then throws and the catch takes over.
                objCRDetail.AttDateFormat = dr["AttDateFormat"]==DBNull.Value ? "dd-MMM-yyyy" : dr["AttDateFormat"].ToString();
            }
            catch(Exception ex)
            {
                objCRDetail.AttDateFormat = "dd-MMM-yyyy";
            }
            try
            {
                // The In and Out date-time formats default to dd-MM-yyyy HH:mm:ss, all numeric on
                // a 24-hour clock, under the same NULL-or-missing rule as AttDateFormat.
                objCRDetail.InDateTimeFormat = dr["InDateTimeFormat"]==DBNull.Value ? "dd-MM-yyyy HH:mm:ss" : dr["InDateTimeFormat"].ToString();
            }
            catch (Exception ex)
            {
                objCRDetail.InDateTimeFormat = "dd-MM-yyyy HH:mm:ss";
            }
            try
            {
                objCRDetail.OutDateTimeFormat = dr["OutDateTimeFormat"] == DBNull.Value ? "dd-MM-yyyy HH:mm:ss" : dr["OutDateTimeFormat"].ToString();
            }
            catch (Exception ex)
            {
                objCRDetail.OutDateTimeFormat = "dd-MM-yyyy HH:mm:ss";
            }
            dr.Close();
            return objCRDetail;
        }
        #endregion

        #region DeviceLogs Custamize Report Details


        /// <summary>
        /// This function gets the device logs customize report settings  details
        /// </summary>
        public ExcelDeviceLogs_Report GetDeviceLogsCustomizeReportSettingsDetails()
        {
            // Follows the same layout as the attendance-log version but with twelve field slots,
            // and IsPrefixText has the same false fallback. PrefixText, FileExtension and the
            // separator are read outside any try, so those columns must exist.
            ExcelDeviceLogs_Report objDLogCRDetail = new ExcelDeviceLogs_Report();
            string strSQL = "select * from ExcelDeviceLogs_Report";
            OleDbDataReader dr = eTime_ExecuteReader(strSQL);
            dr.Read();
            objDLogCRDetail.Field1 = dr["Field1"].ToString();
            objDLogCRDetail.Field2 = dr["Field2"].ToString();
            objDLogCRDetail.Field3 = dr["Field3"].ToString();
            objDLogCRDetail.Field4 = dr["Field4"].ToString();
            objDLogCRDetail.Field5 = dr["Field5"].ToString();
            objDLogCRDetail.Field6 = dr["Field6"].ToString();
            objDLogCRDetail.Field7 = dr["Field7"].ToString();
            objDLogCRDetail.Field8 = dr["Field8"].ToString();
            objDLogCRDetail.Field9 = dr["Field9"].ToString();
            objDLogCRDetail.Field10 = dr["Field10"].ToString();
            objDLogCRDetail.Field11 = dr["Field11"].ToString();
            objDLogCRDetail.Field12 = dr["Field12"].ToString();
            objDLogCRDetail.FileNameFormat = dr["FileNameFormat"].ToString();
            try
            {
                objDLogCRDetail.IsPrefixText = Convert.ToBoolean(dr["IsPrefixText"]);
            }
            catch (Exception ex)
            {
                objDLogCRDetail.IsPrefixText = false;
            }

            objDLogCRDetail.PrefixText = dr["PrefixText"].ToString();
            objDLogCRDetail.FileExtension = dr["FileExtension"].ToString();
            // The FieldSeparator property is filled from the column spelled FieldSeprator.
            // Renaming either side breaks this mapping, because the indexer throws
            // IndexOutOfRangeException for a column name the reader does not have.
            objDLogCRDetail.FieldSeparator = dr["FieldSeprator"].ToString();
            dr.Close();
            return objDLogCRDetail;
        }
        #endregion

        /// <summary>
        /// A public pass-through to the inherited eTime_ExecuteNonQuery, so callers outside this
        /// class can run a statement with the same helper the setters here use.
        /// </summary>
        public void ExecuteNonQuery(string strSQL)
        {
            eTime_ExecuteNonQuery(strSQL);
        }
    }
}
