/*
 * Computes late and early arrival figures from in-memory attendance history tables and turns
 * configured penalties into automatic leave deductions. GetEmployeeLateEarlyCountForMonth scans
 * rows from the start of the current lock window up to the day before a given date. It returns
 * nothing and leaves its results in shared fields: late and early day counts, summed late and
 * early minutes, and two already-punished flags. DeductLeaveAsPerCategorySettings charges a half
 * or full day against up to three configured leave types in turn, or sets
 * App_Global_IsMarkedAsLOP, and writes the outcome back into the attendance record passed by
 * reference. Two smaller lookups read the status code or a walked-back shift id for a date from
 * Local_AttendanceLogsDetails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;

using eTimeMate;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using DocumentFormat.OpenXml.Spreadsheet;
namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : DatabaseGlobal
    {
        /// <summary>
        /// Rows are looked up by AttendanceDate alone.
        /// </summary>
        /// <summary>
        /// Holds the history used for the lock-window counts. The filters read AttendanceDate,
        /// LateBy, EarlyBy, DetailedStatusCode and the adjustment columns.
        /// </summary>


        /// <summary>
        /// A day of month. Attendance counting windows start on this day.
        /// </summary>
        /// <summary>
        /// Returns the StatusCode of the first row for the date, or "" when there is none. The date
        /// string must match how AttendanceDate is compared in the table filter, and only the date
        /// is filtered.
        /// </summary>
        public string GetEmployeeStatusDateWise(int EmployeeId, string AttendanceDate)
        {
            // The date is placed inside quotes in a DataTable filter expression; EmployeeId takes
            // no part in the filter, so the result depends only on which rows the table holds.
            DataRow[] Drow = Local_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            string retVAl = "";
            if (Drow.Length > 0)
            {
                // When several rows share the date, only the first row returned by Select is read.
                retVAl = Drow[0]["StatusCode"].ToString();
            }
            return retVAl;
        }

        /// <summary>
        /// Returns 3 when no row exists for the date. A day whose ShiftId is 1, 3 or 4 is skipped
        /// and the day before it is tried.
        /// </summary>
        public int GetEmployeePreviousDayShift(int EmployeeId, string AttendanceDate)
        {
            // Same date-only filter as the status lookup; EmployeeId is passed down the recursion
            // but never enters the filter.
            DataRow[] Drow = Local_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            int retVAl = 3;
            if (Drow.Length > 0)
            {
                retVAl = Convert.ToInt16(Drow[0]["ShiftId"]);
                // Walking back stops at the first day that has no row, which yields 3, or whose
                // ShiftId is outside 1, 3 and 4. Example: day D has ShiftId 4, D-1 has ShiftId 1
                // and D-2 has ShiftId 2, so the result is 2 after three calls; if D-2 had no row
                // the result would be 3.
                if (retVAl == 1 || retVAl == 3 || retVAl == 4)
                {
                    // The previous day is re-formatted as yyyy-MM-dd so the next filter compares
                    // it the same way.
                    retVAl = GetEmployeePreviousDayShift(EmployeeId, Convert.ToDateTime(AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd"));
                }
            }
            return retVAl;
        }

        /// <summary>
        /// Recomputes the lock-window figures and stores them in LateByCount, EarlyByCount,
        /// LateByMonthMins, EarlyByMonthMins and the two IsAlreadyContinuous...Punished fields, so
        /// callers read those fields after the call. Every query sorts by AttendanceDate
        /// descending, so index 0 is the latest match. Every query ends at yesterday, so the day
        /// being processed never counts toward its own totals.
        /// </summary>
        public void GetEmployeeLateEarlyCountForMonth(int EmployeeId, string AttendanceDate)
        {
            // Clearing the flags first stops a value from an earlier call from surviving when no
            // penalty row is found this time.
            IsAlreadyContinuousLatePunished = false;
            IsAlreadyContinuousEarlyPunished = false;
            int M_Startmonth = Convert.ToDateTime(AttendanceDate).Month;
            int M_Startyear = Convert.ToDateTime(AttendanceDate).Year;
            int Startdate = 1;
            // Both branches set Startdate to the lock day; only the month differs. Example: lock
            // day 26 and a date on day 10 of month 3 give a start of month 2, day 26. A date on
            // day 28 of month 3 gives month 3, day 26. Day 10 of month 1 gives month 12 of the
            // previous year.
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(AttendanceDate).Day)
            {
                Startdate = App_MasterSettings_AttendanceLockOn;
                M_Startmonth -= 1;
                // Month 0 wraps to 12 and the year drops by one, keeping the start a valid date.
                if (M_Startmonth == 0) { M_Startmonth = 12; M_Startyear -= 1; }
            }
            else
            {
                Startdate = App_MasterSettings_AttendanceLockOn;
            }
            //YesterDay
            DateTime YesterDay = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            //CHEKC IF IN CONTI LATE  ALREADY HAS PUNISHED ITEM
            string SDAte = M_Startyear.ToString() + "-" + M_Startmonth + "-" + Startdate;
            // SDAte is built as year-month-day without zero padding. The AttendanceDate column
            // holds DateTime values, so the filter compares it as a date. This query finds rows in
            // the window carrying one of the three penalty codes.
            DataRow[] LatePun11 = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='"
                + SDAte + "' and AttendanceDate<='" + YesterDay.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','ACL','L_CL')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (LatePun11.Length > 0)
            {
                IsAlreadyContinuousLatePunished = true;
                // When the latest penalty row falls after the window start, counting restarts from
                // that row's date (inclusive), so late days before it are not counted again.
                if ((DateTime)LatePun11[0]["AttendanceDate"] > Convert.ToDateTime(SDAte))
                    SDAte = LatePun11[0]["AttendanceDate"].ToString();
            }
            //get lateCount
            DataRow[] LatePun = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='"
                + SDAte + "' and AttendanceDate<='" + YesterDay.ToString("yyyy-MM-dd")
                + "' and LateBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            // LateByCount is the number of days from the possibly moved start to yesterday with
            // LateBy above zero, leaving out rows whose DetailedStatusCode is in the excluded
            // list.
            LateByCount = LatePun.Length;
            //CHEKC IF IN CONTI LATE  ALREADY HAS PUNISHED ITEM
            YesterDay = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            // The start is rebuilt from the lock window so the early count does not inherit the
            // start moved by the late lookup. It can then move again through the same penalty-code
            // query below.
            SDAte = M_Startyear.ToString() + "-" + M_Startmonth + "-" + Startdate;
            DataRow[] EarlyPun11 = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='"
                + SDAte + "' and AttendanceDate<='" + YesterDay.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','ACL','L_CL')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (EarlyPun11.Length > 0)
            {
                IsAlreadyContinuousEarlyPunished = true;
                if ((DateTime)EarlyPun11[0]["AttendanceDate"] > Convert.ToDateTime(SDAte))
                    SDAte = EarlyPun11[0]["AttendanceDate"].ToString();
            }
            //get earlyCount
            DataRow[] EarlyPun = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='"
                + SDAte + "' and AttendanceDate<='" + YesterDay.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            // EarlyByCount counts days with EarlyBy above zero over the early range, with the same
            // exclusion list as the late count.
            EarlyByCount = EarlyPun.Length;


            // When the category combines the two, the early days are added to the late count. This
            // query matches the early count's query, including the start moved by the early
            // lookup, so the result is LateByCount + EarlyByCount: 3 late days and 2 early days
            // give 5. A day that is both late and early inside both ranges adds two.
            if (App_Category_IsContiLateByWithEarlyBy)
            {
                DataRow[] EarlyPun1 = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='"
                + SDAte + "' and AttendanceDate<='" + YesterDay.ToString("yyyy-MM-dd")
                + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
                LateByCount += EarlyPun1.Length;


            }
            // The already-punished flags stay true only when the matching category setting is on
            // and a penalty row was found; otherwise they are forced off here.
            if (!App_Category_IsPerformSameConsecutiveLate)
            {
                IsAlreadyContinuousLatePunished = false;
            }
            if (!App_Category_IsPerformSameConsecutiveEarly)
            {
                IsAlreadyContinuousEarlyPunished = false;
            }
            // Minute totals restart at zero, and each pass below rebuilds the window start from
            // the lock day before looking for its own reset row.
            LateByMonthMins = 0;
            EarlyByMonthMins = 0;
            int LateByAdj = 0;
            int EarlyByAdj = 0;

            //LateByMins
            YesterDay = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            SDAte = M_Startyear.ToString() + "-" + M_Startmonth + "-" + Startdate;
            // The latest row in the window with code ½PL or L_MIL marks where late minutes start
            // being summed again.
            DataRow[] LastRecord = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='"
                + SDAte + "' and AttendanceDate<='" + YesterDay.ToString("yyyy-MM-dd")
                + "' and DetailedStatusCode in ('½PL','L_MIL')", "AttendanceDate desc", DataViewRowState.CurrentRows);

            if (LastRecord.Length > 0)
            {
                // That row's LateByAdjustment carries into the total, with DBNull read as 0, and
                // the start moves to its date.
                LateByAdj = LastRecord[0]["LateByAdjustment"] != DBNull.Value ? Convert.ToInt16(LastRecord[0]["LateByAdjustment"]) : 0;
                if ((DateTime)LastRecord[0]["AttendanceDate"] > Convert.ToDateTime(SDAte))
                    SDAte = LastRecord[0]["AttendanceDate"].ToString();
            }

            // The exclusion list holds ½PL and L_MIL, so the row that moved the start contributes
            // through its adjustment and not its LateBy. Re-parsing the start and formatting it as
            // yyyy-MM-dd gives the filter the same shape whether or not it was moved.
            DataRow[] Drow = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='"
                + Convert.ToDateTime(SDAte).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + YesterDay.ToString("yyyy-MM-dd")
                + "' and LateBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            // CopyToDataTable throws on an empty row set, which is why the length is checked
            // first.
            if (Drow.Length > 0)
            {
                DataTable dtcopied = Drow.CopyToDataTable();
                DataRow[] DrowLate = dtcopied.Select("LateBy>0");
                foreach (DataRow dr in DrowLate)
                {
                    LateByMonthMins += Convert.ToDouble(dr["LateBy"]);
                }
            }
            // Example: an adjustment of 15 on the last ½PL row and later late days of 10 and 20
            // minutes give LateByMonthMins = 45. With no such row the adjustment stays 0 and the
            // sum covers the whole window.
            LateByMonthMins += LateByAdj;
            YesterDay = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            SDAte = M_Startyear.ToString() + "-" + M_Startmonth + "-" + Startdate;
            // Same pattern for early minutes, keyed on ½PE or E_MIL and on EarlyByAdjustment,
            // starting again from the lock-window start.
            DataRow[] LastRecord1 = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='"
                + SDAte + "' and AttendanceDate<='" + YesterDay.ToString("yyyy-MM-dd")
                + "' and DetailedStatusCode in ('½PE','E_MIL')", "AttendanceDate desc", DataViewRowState.CurrentRows);


            if (LastRecord1.Length > 0)
            {
                EarlyByAdj = LastRecord1[0]["EarlyByAdjustment"] != DBNull.Value ? Convert.ToInt16(LastRecord1[0]["EarlyByAdjustment"]) : 0;
                if ((DateTime)LastRecord1[0]["AttendanceDate"] > Convert.ToDateTime(SDAte))
                    SDAte = LastRecord1[0]["AttendanceDate"].ToString();
            }
            //earlly mins
            DataRow[] Drow1 = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='"
                + Convert.ToDateTime(SDAte).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + YesterDay.ToString("yyyy-MM-dd")
                + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','E_MIL','½PE','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            // In this filter, E_MIL and ½PE take the place of L_MIL and ½PL in the exclusion list,
            // so the early reset row adds only its adjustment.
            if (Drow1.Length > 0)
            {
                DataTable dtcopied1 = Drow1.CopyToDataTable();
                DataRow[] Drow2 = dtcopied1.Select("EarlyBy>0 ");
                foreach (DataRow dr in Drow2)
                {
                    // Every code tested here is already in the filter's exclusion list, so each
                    // row that reaches this check adds its EarlyBy.
                    if (dr["DetailedStatusCode"].ToString() != "½PE" && dr["DetailedStatusCode"].ToString() != "ALD" && dr["DetailedStatusCode"].ToString() != "½PPLD" && dr["DetailedStatusCode"].ToString() != "APLD" && dr["DetailedStatusCode"].ToString() != "E_MIL" && dr["DetailedStatusCode"].ToString() != "½PE" && dr["DetailedStatusCode"].ToString() != "½A+½A")
                        EarlyByMonthMins += Convert.ToDouble(dr["EarlyBy"]);
                }
            }
            // Example: no reset row (adjustment 0) and early days of 5 and 12 minutes give
            // EarlyByMonthMins = 17.
            EarlyByMonthMins += EarlyByAdj;
        }


        /// <summary>
        /// Applies the penalty named by DeductionDueTo: "ContinuousLate", "ContinuousEarly",
        /// "LateByMins" or "EarlyByMins". Any other value returns false with no change. Returns
        /// true when a leave was assigned, or when a configured type equal to 100 was reached; in
        /// that case only App_Global_IsMarkedAsLOP is set to true, and this method never sets it
        /// back to false.
        /// </summary>
        public bool DeductLeaveAsPerCategorySettings(string DeductionDueTo, ref AttendanceLogs objAttendanceLogs, string EmployeeId)
        {
            EmployeeLeaveEntryManagement objLeaveEntryMgMt = new EmployeeLeaveEntryManagement();
            EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();

            // The entry is a one-day leave on the attendance date, marked approved and
            // auto-deducted. The single EmployeeId string goes into both the id list and the code
            // list.
            objEmployeeLeaveEntry.LeaveDate = objAttendanceLogs.AttendanceDate;
            objEmployeeLeaveEntry.ToDate = objAttendanceLogs.AttendanceDate;
            objEmployeeLeaveEntry.IsApproved = 1;
            objEmployeeLeaveEntry.ApprovedBy = "";
            objEmployeeLeaveEntry.LastModifiedBy = "";
            // The modification stamp uses local time in yyyy-MM-dd HH:mm.
            objEmployeeLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            objEmployeeLeaveEntry.LeaveDuration = 0;
            objEmployeeLeaveEntry.EmployeeIds = new ArrayList();
            objEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
            objEmployeeLeaveEntry.IsAutoDeduct = 1;
            objEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId);
            objEmployeeLeaveEntry.EmployeeCodes.Add(EmployeeId);

            if (DeductionDueTo == "ContinuousLate")
            {
                // A setting of exactly "Half Day" gives 0.5 with session Session1; any other value
                // gives 1 with session All. LeaveStatus carries the same number as text.
                double Status = App_Category_DeductContiLateLeaveDay == "Half Day" ? 0.5 : 1;
                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to Continuous Late";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to Continuous Late";
                objEmployeeLeaveEntry.ApplicableSession = Status == 0.5 ? "Session1" : "All";
                objEmployeeLeaveEntry.LeaveStatus = Status.ToString();
                // A leave type id of 100 ends the search before any balance lookup or leave
                // assignment.
                if (App_Category_DeductContiLateLeaveType1 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                // The balance is requested for the calendar year of the attendance date.
                double LeaveBal = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                // Operator precedence groups this as (balance at least 0.5 and half day) or
                // (balance at least 1 and full day). Example: a full-day penalty with a balance of
                // 0.5 falls through to type 2.
                if (LeaveBal >= 0.5 && Status == 0.5 || LeaveBal >= 1 && Status == 1)
                {

                    objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiLateLeaveType1;
                    // Success is detected only by the result text. If assignment fails here
                    // despite enough balance, the other leave types are not tried and the method
                    // returns false.
                    string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                    if (Result.Contains("Leave Assigned Successfully"))
                    {
                        // The attendance record passed by ref is changed only after the leave is
                        // assigned, so the caller sees the leave status, IsOnLeave = 1 and the
                        // type actually used.
                        objAttendanceLogs.LeaveStatus = Status.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType1;
                        return true;
                    }
                }
                else
                {
                    // Type 2 is reached only when type 1 lacked balance.
                    if (App_Category_DeductContiLateLeaveType2 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                    double LeaveBal1 = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if (LeaveBal1 >= 0.5 && Status == 0.5 || LeaveBal1 >= 1 && Status == 1)
                    {
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiLateLeaveType2;
                        string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                        if (Result.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = Status.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        // Type 3 is reached only when type 2 also lacked balance. If it lacks
                        // balance too, nothing is deducted and the method returns false.
                        if (App_Category_DeductContiLateLeaveType3 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                        double LeaveBal2 = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if (LeaveBal2 >= 0.5 && Status == 0.5 || LeaveBal2 >= 1 && Status == 1)
                        {
                            objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiLateLeaveType3;
                            string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                            if (Result.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = Status.ToString();
                                objAttendanceLogs.IsOnLeave = 1;
                                objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType3;
                                return true;
                            }

                        }

                    }
                }

            }
            else if (DeductionDueTo == "ContinuousEarly")
            {
                // Same three-step fallback as the continuous-late branch, driven by the ContiEarly
                // day and type settings.
                double Status = App_Category_DeductContiEarlyLeaveDay == "Half Day" ? 0.5 : 1;
                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to Continuous Early";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to Continuous Early";
                objEmployeeLeaveEntry.ApplicableSession = Status == 0.5 ? "Session1" : "All";
                objEmployeeLeaveEntry.LeaveStatus = Status.ToString();

                // As above, a type of 100 sets App_Global_IsMarkedAsLOP and returns true without
                // touching the attendance record.
                if (App_Category_DeductContiEarlyLeaveType1 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                double LeaveBal = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if (LeaveBal >= 0.5 && Status == 0.5 || LeaveBal >= 1 && Status == 1)
                {
                    objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiEarlyLeaveType1;
                    string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                    if (Result.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus = Status.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType1;
                        return true;
                    }

                }
                else
                {
                    if (App_Category_DeductContiEarlyLeaveType2 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                    double LeaveBal1 = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if (LeaveBal1 >= 0.5 && Status == 0.5 || LeaveBal1 >= 1 && Status == 1)
                    {
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiEarlyLeaveType2;
                        string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                        if (Result.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = Status.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        if (App_Category_DeductContiEarlyLeaveType3 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                        double LeaveBal2 = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if (LeaveBal2 >= 0.5 && Status == 0.5 || LeaveBal2 >= 1 && Status == 1)
                        {
                            objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductContiEarlyLeaveType3;
                            string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                            if (Result.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = Status.ToString();
                                objAttendanceLogs.IsOnLeave = 1;
                                objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType3;
                                return true;
                            }

                        }

                    }
                }

            }

            else if (DeductionDueTo == "LateByMins")
            {
                // Same fallback, driven by the LateBy settings, for penalties based on accumulated
                // late minutes.
                double Status = App_Category_DeductLateByLeaveDay == "Half Day" ? 0.5 : 1;
                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to LateBy Mins";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to LateBy Mins";
                objEmployeeLeaveEntry.ApplicableSession = Status == 0.5 ? "Session1" : "All";
                objEmployeeLeaveEntry.LeaveStatus = Status.ToString();

                if (App_Category_DeductLateByLeaveType1 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                double LeaveBal = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if (LeaveBal >= 0.5 && Status == 0.5 || LeaveBal >= 1 && Status == 1)
                {
                    objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductLateByLeaveType1;
                    string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                    if (Result.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus = Status.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType1;
                        return true;
                    }

                }
                else
                {
                    if (App_Category_DeductLateByLeaveType2 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                    double LeaveBal1 = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if (LeaveBal1 >= 0.5 && Status == 0.5 || LeaveBal1 >= 1 && Status == 1)
                    {
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductLateByLeaveType2;
                        string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                        if (Result.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = Status.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        if (App_Category_DeductLateByLeaveType3 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                        double LeaveBal2 = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if (LeaveBal2 >= 0.5 && Status == 0.5 || LeaveBal2 >= 1 && Status == 1)
                        {
                            objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductLateByLeaveType3;
                            string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                            if (Result.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = Status.ToString();
                                objAttendanceLogs.IsOnLeave = 1;
                                objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType3;
                                return true;
                            }

                        }

                    }
                }

            }
            else if (DeductionDueTo == "EarlyByMins")
            {
                // Same fallback, driven by the EarlyBy settings, for penalties based on
                // accumulated early minutes.
                double Status = App_Category_DeductEarlyByLeaveDay == "Half Day" ? 0.5 : 1;
                objEmployeeLeaveEntry.Remarks = "Auto Deduct Leave due to EarlyBy Mins";
                objEmployeeLeaveEntry.Reason = "Auto Deduct Leave due to EarlyBy Mins";
                objEmployeeLeaveEntry.ApplicableSession = Status == 0.5 ? "Session1" : "All";
                objEmployeeLeaveEntry.LeaveStatus = Status.ToString();

                if (App_Category_DeductEarlyByLeaveType1 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                double LeaveBal = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if (LeaveBal >= 0.5 && Status == 0.5 || LeaveBal >= 1 && Status == 1)
                {
                    objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductEarlyByLeaveType1;
                    string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                    if (Result.Contains("Leave Assigned Successfully"))
                        if (Result.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = Status.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType1;
                            return true;
                        }

                }
                else
                {
                    if (App_Category_DeductEarlyByLeaveType2 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                    double LeaveBal1 = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if (LeaveBal1 >= 0.5 && Status == 0.5 || LeaveBal1 >= 1 && Status == 1)
                    {
                        objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductEarlyByLeaveType2;
                        string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                        if (Result.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = Status.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        if (App_Category_DeductEarlyByLeaveType3 == 100) { App_Global_IsMarkedAsLOP = true; return true; }
                        double LeaveBal2 = objLeaveEntryMgMt.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if (LeaveBal2 >= 0.5 && Status == 0.5 || LeaveBal2 >= 1 && Status == 1)
                        {
                            objEmployeeLeaveEntry.LeaveTypeId = App_Category_DeductEarlyByLeaveType3;
                            string Result = objLeaveEntryMgMt.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
                            if (Result.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = Status.ToString();
                                objAttendanceLogs.IsOnLeave = 1;
                                objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType3;
                                return true;
                            }

                        }

                    }
                }

            }
            // Reached when DeductionDueTo matched no branch, when no tried type had enough
            // balance, or when an assignment's result text lacked the success message.
            return false;
        }


    }
}
