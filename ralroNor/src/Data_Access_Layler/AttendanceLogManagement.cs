/*
 * Reads and rewrites daily attendance rows for employees, where AttendanceLogs is read as one
 * table and most writes go to per-month tables named AttendanceLogs_{month}_{year}. Values from
 * callers are placed into SQL text through SqlText, SqlNumber and SqlDate, except filter
 * expressions and raw statements, which are used verbatim. An override writes the month table and
 * also keeps a PreserveEmployeeAttendance row per employee and date, whose non-null Remarks marks
 * the day as preserved. Those rows are what
 * GetEmployeeAttendanceLogsByEmployeeIdAttDateForMultiTable and IsAttendanceOverride read back.
 */
using System;
using System.Collections.Generic;
using ralroNor.ClassObj;
using eTimeMate;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;

namespace ralroNor.Data_Access_Layler
{
  public  class AttendanceLogManagement:DatabaseGlobal
    {
      #region Manual Attendance log editing 

        /// <summary>
        /// Runs the caller's complete statement unchanged, so the caller is responsible for
        /// building and quoting it.
        /// </summary>
        public  void UpdateAttendanceLogRemarks(string StrSQL)
      {
          eTime_ExecuteNonQuery(StrSQL);
      }

        #endregion


      public void UpdateAttendanceEntry(string EmployeeId, string AttendanceDate, int IsRecalRequired)
      {
      }

      public void UpdateAttendanceEntryDateRange(string EmployeeId, string FromDate, string ToDate)
      {
      }
      public void UpdateAttendanceEntryDateRangeByEmployeeCode(string EmployeeCode, string FromDate, string ToDate)
      {   
      }
      public void UpdateAttendanceEntryDateRangeByEmployeeCodeInDevice(string EmployeeCodeInDevice, string FromDate, string ToDate)
      {   
      }
      public void UpdateAttendanceEntryByDate(string EmployeeId, string FromDate)
      {
      }

      public void UpdateAttendanceEntryByEmployeeCode(string EmployeeCode, string AttendanceDate, int IsRecalRequired)
      {
      }

      public void UpdateAttendanceEntryByEmployeeCodeInDevice(string EmployeeCodeInDevice, string AttendanceDate, int IsRecalRequired)
      {
      }


      public void UpdateAttendanceEntryForMasterChanges()
      {
        
      }

      public void UpdateAttendanceEntryForMasterChangesByEmployeeId( string EmployeeId)
      {
      }


      #region Over TIme

      public void UpdateAttendanceLogOverTime(string EmployeeId, string AttendanceDate,string OverTimeE)
      {
          // The month is not zero-padded, so a date in March of year Y targets AttendanceLogs_3_Y.
          // That table must already exist for the date's month.
          string TableName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month + "_" + Convert.ToDateTime(AttendanceDate).Year;
          // Flags IsOverTimeOverride=1 along with the new value. Here the date is quoted as text,
          // while the read queries below wrap it in # delimiters.
          string strSQL = "Update " + TableName + " set OverTimeE='"+SqlText(OverTimeE)+"',IsOverTimeOverride=1 where AttendanceDate='"
            + SqlDate(AttendanceDate) + "' and EmployeeId=" + SqlNumber(EmployeeId);
          eTime_ExecuteNonQuery(strSQL);
      }
      #endregion

      public AttendanceLogManagement()
      {

      }

      /// <summary>
      /// Doubles each single quote so the value stays inside its quoted literal, so it's becomes
      /// it''s. A null value becomes empty text through Convert.ToString.
      /// </summary>
      private static string SqlText(object value)
      {
          return Convert.ToString(value).Replace("'", "''");
      }

      /// <summary>
      /// Forces the value through Int64, so non-integer text such as "12.5" or "abc" throws
      /// FormatException and out-of-range text throws OverflowException. The invariant culture
      /// keeps the digits free of group separators.
      /// </summary>
      private static string SqlNumber(object value)
      {
          return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// Only rejects the two characters that could end a '...' or #...# date literal. It does not
      /// check that the text is a valid date and returns the text unchanged.
      /// </summary>
      private static string SqlDate(object value)
      {
          string text = Convert.ToString(value);
          if (text.IndexOf('#') >= 0 || text.IndexOf('\'') >= 0)
              throw new FormatException("Invalid attendance date: " + text);
          return text;
      }
      #region Attendance Reports
      /// <summary>
      /// The filter is appended verbatim after WHERE and must be valid SQL for AttendanceLogs.
      /// </summary>
      public List<string> GetEmployeesIds( string Attendancelogs_filterExpression)
      {
          List<string> objList = new List<string>(); ;     
          string StrSQL = string.Empty;
          StrSQL = "select EmployeeId from AttendanceLogs where " + Attendancelogs_filterExpression;
          OleDbDataReader objAccessReader = eTime_ExecuteReader(StrSQL);
          // Adds one entry per matching row, so an employee with several matching days appears
          // several times in the list.
          while (objAccessReader.Read())
          {
              objList.Add(objAccessReader["EmployeeId"].ToString());
          }
          objAccessReader.Close();
          return objList;
      }
      public DataTable GetEmployees(string Attendancelogs_filterExpression)
      {
          DataTable dt = new DataTable();
          string StrSQL = string.Empty;
          // Uses inner joins throughout, so a log row is dropped when its employee's category,
          // company or department, its in or out device, or its shift has no match. Devices is
          // joined twice, with the alias Devices_1 supplying the Out* columns.
          StrSQL = "SELECT AttendanceLogId, AttendanceDate,Employees.EmployeeId,EmployeeName,CompanyAddress,BankAccountNumber,ESINo,PFNo,PANNo,Employees.Email as Email,SalaryStructureId, EmployeeCode,StringCode,ReportTo,NumericCode,Designation,EmployementType,Location,Grade,Team,UIDNo,InTimeDateTime,OutTimeDateTime,PANNo,UANNo,VoterIdNo,CategorySName,TotalDurationFormula,TotalDuration, InTime, OutTime,AttendanceLogs.ShiftDuration,IsPartialDay, Duration, LateBy, EarlyBy, IsOnLeave,IsOnCompOff,IsOnRestrictedHoliday,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks,LeaveStatus, IsonSpecialOff,IsOnRestrictedHoliday, SpecialOffType, SpecialOffRemark, WeeklyOff, Holiday,CompOff, PunchRecords,ReportPunchRecords,CompOff, PunchDirections,PunchDevicesName,Present, Absent,DailyLateLOP,DailyEarlyLOP, AttendanceLogs.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch,LateByAdjustment,LateComEarlygoingAdjustment,OverTime1,OverTime2,TotalDurationInHHMM,DeductedBreakDuration,LateGoingInHHMM,EarlyComingInHHMM,EarlyByAdjustment, AttendanceLogs.Remarks as AttRemarks,SMSFlag, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName,IsDeductBreakHourFromD, Devices.DeviceId as InDeviceId, Devices.DeviceSName as InDeviceName,Devices.DeviceLocation as InDeviceLocation, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName,Devices_1.DeviceLocation as OutDeviceLocation, Shifts.ShiftId,ShiftName,FlexiShiftDuration, ShiftCode,Shifts.BeginTime,Shifts.EndTime,PartialDayBeginTime,PartialDayEndTime,Break1,Break2,Break1BeginTime,Break2BeginTime,Break1EndTime,Break2EndTime, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Employees.Status, DOB, Employees.RecordStatus, Location, Grade, Team FROM ((((((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON AttendanceLogs.InDeviceId = Devices.DeviceId) INNER JOIN Devices Devices_1 ON AttendanceLogs.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON AttendanceLogs.ShiftId = Shifts.ShiftId where " + Attendancelogs_filterExpression;
          eTime_FillDataTable(StrSQL, "", dt);
          return dt;
      }

      #endregion

      #region Over ride Employee Attendance
      /// <summary>
      /// Reads the single AttendanceLogs table, not a month table. If no row matches, the returned
      /// object keeps its default values.
      /// </summary>
      public ClassObj.AttendanceLogs GetEmployeeAttendanceLogsByEmployeeIdAttDate(string EmployeeId, string AttendanceDate)
      {
          string StrSQL = string.Empty;
          ClassObj.AttendanceLogs objAttendanceLogs = new ralroNor.ClassObj.AttendanceLogs();
          

          StrSQL = "Select * from AttendanceLogs where EmployeeId=" + SqlNumber(EmployeeId) + " and AttendanceDate=#" + SqlDate(AttendanceDate) + "#";
          OleDbDataReader objAccessReader = eTime_ExecuteReader(StrSQL);
          // Only the first matching row is used.
          if (objAccessReader.Read())
          {
              objAttendanceLogs.Status = objAccessReader["Status"].ToString();
              objAttendanceLogs.StatusCode = objAccessReader["StatusCode"].ToString();
              objAttendanceLogs.DetailedStatus = objAccessReader["DetailedStatus"].ToString();
              objAttendanceLogs.DetailedStatusCode = objAccessReader["DetailedStatusCode"].ToString();
              objAttendanceLogs.WeeklyOff = Convert.ToInt32(objAccessReader["WeeklyOff"]);
              objAttendanceLogs.Holiday = Convert.ToInt32(objAccessReader["Holiday"]);
          }
          objAccessReader.Close();
          return objAttendanceLogs;
      }

      public ClassObj.AttendanceLogs GetEmployeeAttendanceLogsByEmployeeIdAttDateForMultiTable(string EmployeeId, string AttendanceDate)
      {
          string StrSQL = string.Empty;
          // Picks the month table the same way as UpdateAttendanceLogOverTime.
          string TableName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month + "_" + Convert.ToDateTime(AttendanceDate).Year;
          ClassObj.AttendanceLogs objAttendanceLogs = new ralroNor.ClassObj.AttendanceLogs();


          StrSQL = "Select * from " + TableName + " where EmployeeId=" + SqlNumber(EmployeeId) + " and AttendanceDate=#" + SqlDate(AttendanceDate) + "#";
          OleDbDataReader objAccessReader = eTime_ExecuteReader(StrSQL);
          if (objAccessReader.Read())
          {
              objAttendanceLogs.InTime = Convert.ToString(objAccessReader["InTime"]);
              objAttendanceLogs.OutTime = Convert.ToString(objAccessReader["OutTime"]);
              objAttendanceLogs.LateBy = Convert.ToInt32(objAccessReader["LateBy"]);
              objAttendanceLogs.EarlyBy = Convert.ToInt32(objAccessReader["EarlyBy"]);
              objAttendanceLogs.OverTimeE = Convert.ToInt32(objAccessReader["OverTimeE"]);
              objAttendanceLogs.Duration = Convert.ToInt32(objAccessReader["Duration"]);
              objAttendanceLogs.Status = objAccessReader["Status"].ToString();
              objAttendanceLogs.StatusCode = objAccessReader["StatusCode"].ToString();
              objAttendanceLogs.DetailedStatus = objAccessReader["DetailedStatus"].ToString();
              objAttendanceLogs.DetailedStatusCode = objAccessReader["DetailedStatusCode"].ToString();
              objAttendanceLogs.WeeklyOff = Convert.ToInt32(objAccessReader["WeeklyOff"]);
              objAttendanceLogs.Holiday = Convert.ToInt32(objAccessReader["Holiday"]);
          }
          objAccessReader.Close();
          // Runs even when no log row was found, so the preserve fields are always set.
          StrSQL = "Select Remarks from PreserveEmployeeAttendance where EmployeeId=" + SqlNumber(EmployeeId) + " and AttendanceDate=#" + SqlDate(AttendanceDate) + "#";
          object Remarks = eTime_ExecuteScalar(StrSQL);
          // Both null (no row) and DBNull (row with null Remarks) count as not preserved.
          // IsAttendanceOverride applies the same rule.
          if (Remarks == null || Remarks == DBNull.Value)
          {
              objAttendanceLogs.IsPreserveAttendance = 0;
              objAttendanceLogs.PreserveRemarks = "";
          }
          else
          {
              objAttendanceLogs.IsPreserveAttendance = 1;
              objAttendanceLogs.PreserveRemarks = Remarks.ToString();
          }
          return objAttendanceLogs;
      }

      

      /// <summary>
      /// Returns true only when a PreserveEmployeeAttendance row exists for the employee and date
      /// and its Remarks is not null.
      /// </summary>
      public bool IsAttendanceOverride(string EmployeeId, string AttendanceDate)
      {
          string StrSQL = "Select Remarks from PreserveEmployeeAttendance where EmployeeId=" + SqlNumber(EmployeeId) + " and AttendanceDate=#" + SqlDate(AttendanceDate) + "#";
          object Remarks = eTime_ExecuteScalar(StrSQL);
          if (Remarks == null || Remarks == DBNull.Value)
          {
              return false;
          }
          else
          {
              return true;
          }
      }

      public void OverrideEmployeeAttendance(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
      {
          // The update text is built before anything runs, so a bad date in Convert.ToDateTime or
          // SqlDate, or a bad id in SqlNumber, throws before any table is touched.
          string TableName = "AttendanceLogs_" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month + "_" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year;

          // Numeric fields such as LateBy and Duration are passed through SqlText and written as
          // quoted literals.
          string strUpdateSQL = "Update " + TableName + " set Status='"+SqlText(objAttendanceLogs.Status)
             + "',StatusCode='" + SqlText(objAttendanceLogs.StatusCode)
              + "',InTime='" + SqlText(objAttendanceLogs.InTime)
              + "',OutTime='" + SqlText(objAttendanceLogs.OutTime)
              + "',LateBy='" + SqlText(objAttendanceLogs.LateBy) 
              + "',EarlyBy='" + SqlText(objAttendanceLogs.EarlyBy)
              + "',OverTimeE='" +SqlText(objAttendanceLogs.OverTimeE)
              + "',Duration='" + SqlText(objAttendanceLogs.Duration)
              + "',Present='" + SqlText(objAttendanceLogs.Present)
              + "',Absent='" + SqlText(objAttendanceLogs.Absent)
              + "',Holiday='" + SqlText(objAttendanceLogs.Holiday)
              + "',WeeklyOff='" + SqlText(objAttendanceLogs.WeeklyOff)
              + "' where AttendanceDate='"+SqlDate(objAttendanceLogs.AttendanceDate) 
              + "' and EmployeeId=" + SqlNumber(objAttendanceLogs.EmployeeId);


          // Deleting first, then inserting only when requested, leaves at most one preserve row
          // from this method for the employee and date. It also clears the mark when
          // IsPreserveAttendance is 0.
          string strSQL = "Delete from PreserveEmployeeAttendance where AttendanceDate='"
            + SqlDate(objAttendanceLogs.AttendanceDate) + "' and EmployeeId=" + SqlNumber(objAttendanceLogs.EmployeeId);
          eTime_ExecuteNonQuery(strSQL);

          // Convert.ToBoolean treats any non-zero value as true.
          if (Convert.ToBoolean(objAttendanceLogs.IsPreserveAttendance))
          {
              strSQL = "Insert into PreserveEmployeeAttendance(AttendanceDate,EmployeeId,Remarks) values(#"
                  + SqlDate(objAttendanceLogs.AttendanceDate) + "# ," + SqlNumber(objAttendanceLogs.EmployeeId) +",'"+ (objAttendanceLogs.PreserveRemarks ?? "").Replace("'", "''")+"')";
              eTime_ExecuteNonQuery(strSQL);
          }
          // The log update runs last, after the preserve table has been changed.
          eTime_ExecuteNonQuery(strUpdateSQL);
      }


      /// <summary>
      /// Follows the same sequence as OverrideEmployeeAttendance, but only writes status,
      /// present/absent and holiday/weekly-off flags. In-time, out-time, late, early, overtime and
      /// duration values in the month table are left as they are.
      /// </summary>
      public void OverrideEmployeeAttendanceFromExcel(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
      {
          string TableName = "AttendanceLogs_" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month + "_" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year;
          string strUpdateSQL = "Update " + TableName + " set Status='" + SqlText(objAttendanceLogs.Status)
             + "',StatusCode='" + SqlText(objAttendanceLogs.StatusCode)
              + "',Present='" + SqlText(objAttendanceLogs.Present)
              + "',Absent='" + SqlText(objAttendanceLogs.Absent)
              + "',Holiday='" + SqlText(objAttendanceLogs.Holiday)
              + "',WeeklyOff='" + SqlText(objAttendanceLogs.WeeklyOff)
              + "' where AttendanceDate='" + SqlDate(objAttendanceLogs.AttendanceDate)
              + "' and EmployeeId=" + SqlNumber(objAttendanceLogs.EmployeeId);


          string strSQL = "Delete from PreserveEmployeeAttendance where AttendanceDate='"
            + SqlDate(objAttendanceLogs.AttendanceDate) + "' and EmployeeId=" + SqlNumber(objAttendanceLogs.EmployeeId);
          eTime_ExecuteNonQuery(strSQL);

          if (Convert.ToBoolean(objAttendanceLogs.IsPreserveAttendance))
          {
              strSQL = "Insert into PreserveEmployeeAttendance(AttendanceDate,EmployeeId,Remarks) values(#"
                  + SqlDate(objAttendanceLogs.AttendanceDate) + "# ," + SqlNumber(objAttendanceLogs.EmployeeId) + ",'" + (objAttendanceLogs.PreserveRemarks ?? "").Replace("'", "''") + "')";
              eTime_ExecuteNonQuery(strSQL);
          }
          eTime_ExecuteNonQuery(strUpdateSQL);
      }


      #endregion
      public double GetAbsentDaysByEmployeeIdAndMonth(string EmployeeId,string FromDate ,string ToDate)
      {
          string StrSQL = string.Empty;
          DataGridManagement objDataGridManagement = new DataGridManagement();
          // The date range and table are resolved by DataGridManagement.getDataGridRecords. The
          // Absent>0 filter limits the rows to days with some absence.
          DataTable dt = objDataGridManagement.getDataGridRecords("AttendanceLogs", "Employees.EmployeeId="
              + SqlNumber(EmployeeId) + " and Absent>0", FromDate,ToDate);
          double AbsentDays = 0;
          // Adds fractional values, so rows with Absent 1, 0.5 and 1 give 2.5. No matching rows
          // gives 0.
          foreach (DataRow row in dt.Rows)
          {
              AbsentDays = AbsentDays + Convert.ToDouble(row["Absent"]);       
          }
          return AbsentDays;
      }
    }
}
