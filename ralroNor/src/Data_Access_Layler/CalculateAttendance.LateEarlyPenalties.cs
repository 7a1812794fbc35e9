/*
 * Supports the attendance calculation with per-day lookups and late/early penalty rules, all
 * working on the in-memory tables and App_* settings that CalculateAttendance holds. The date-wise
 * getters each read the first row of Employee_AttendanceLogsDetails for a date, and the shift
 * lookup walks backwards one day at a time. GetEmployeeLateEarlyCountForMonth reads
 * Employee_AttendanceLogsDetailsForContinuousLate over a window that runs from the attendance lock
 * day up to the day before the given date. It writes counts, minute totals and already-punished
 * flags into shared fields for the caller to read. DeductLeaveAsPerCategorySettings turns a chosen
 * penalty into an approved one-day leave entry, or into the LOP flag, trying up to three
 * configured leave types in turn. GetDailyLOPSettings_LateBy maps one day's LateBy to a deduction
 * fraction taken from four configured bands.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        #region Get Employee AttendanceLogs Data For Period

        /// <summary>
        /// Returns the StatusCode of the first row in Employee_AttendanceLogsDetails whose
        /// AttendanceDate equals the given string, or an empty string when no row matches. The
        /// filter matches on the date alone, so the result comes from whatever rows that table
        /// holds for that date. AttendanceDate is placed inside the quoted literal as given, so it
        /// must be a date text the DataTable filter can compare against the column.
        /// </summary>
        public string GetEmployeeStatusDateWise(int EmployeeId, string AttendanceDate)
        {
            DataRow[] Rows = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            string sStatus = "";
            if (Rows.Length > 0)
            {
                // Only the first match is read, so if the table holds several rows for the date,
                // the others are ignored.
                sStatus = Rows[0]["StatusCode"].ToString();
            }
            return sStatus;
        }
        /// <summary>
        /// Same date lookup as GetEmployeeStatusDateWise, but returns the IsOnLeave column
        /// converted to bool, and false when the date has no row.
        /// </summary>
        public bool GetEmployeeLeaveStatusDateWise(int EmployeeId, string AttendanceDate)
        {
            DataRow[] Rows = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            bool sLeaveStatus = false;
            if (Rows.Length > 0)
            {
                // Convert.ToBoolean accepts a bool or numeric column value, where 0 gives false
                // and any other number gives true. A DBNull value would make the conversion throw.
                sLeaveStatus = Convert.ToBoolean(Rows[0]["IsOnLeave"]);
            }
            return sLeaveStatus;
        }
        /// <summary>
        /// Starts at AttendanceDate itself and walks backwards one day per recursive call while the
        /// ShiftId found is 4 or less. It returns the first ShiftId above 4, or 3 as soon as a date
        /// has no row. Example: if 10 March has ShiftId 2 and 9 March has ShiftId 7, the call for
        /// 10 March recurses once and returns 7. If 9 March had no row, it would return 3.
        /// </summary>
        public int GetEmployeePreviousDayShift(int EmployeeId, string AttendanceDate)
        {
            DataRow[] Rows = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            // The default of 3 is what comes back whenever the date being looked at has no row,
            // including during the backward walk.
            int iPreviousShift = 3;

            if (Rows.Length > 0)
            {
                iPreviousShift = Convert.ToInt32(Rows[0]["ShiftId"]);
                // Recursion depth equals the number of consecutive days with ShiftId of 4 or less.
                // The walk only ends at a ShiftId above 4 or at a date with no row.
                if (iPreviousShift <= 4)
                {
                    DateTime PreviousDate = Convert.ToDateTime(AttendanceDate);
                    PreviousDate = PreviousDate.AddDays(-1);
                    // The previous date is re-formatted as yyyy-MM-dd, so every recursive lookup
                    // uses that form whatever form the caller passed in.
                    iPreviousShift = GetEmployeePreviousDayShift(EmployeeId, PreviousDate.ToString("yyyy-MM-dd"));
                }
            }
            return iPreviousShift;
        }
        /// <summary>
        /// Fills the shared fields LateByCount, EarlyByCount, LateByMonthMins, EarlyByMonthMins,
        /// IsAlreadyContinuousLatePunished and IsAlreadyContinuousEarlyPunished from
        /// Employee_AttendanceLogsDetailsForContinuousLate. Each window ends on the day before
        /// AttendanceDate, so the given day itself is never counted. Each window starts at the
        /// lock-day date, or later when a punishment or carry-forward row moves the start forward.
        /// The caller must load that table before calling this method.
        /// </summary>
        public void GetEmployeeLateEarlyCountForMonth(int EmployeeId, string AttendanceDate)
        {
            // With no table loaded the method returns before any field is reset, so all six output
            // fields keep whatever values an earlier call left in them.
            if (Employee_AttendanceLogsDetailsForContinuousLate == null) return;

            IsAlreadyContinuousLatePunished = false;
            IsAlreadyContinuousEarlyPunished = false;

            int Month = Convert.ToDateTime(AttendanceDate).Month;
            int Day = 1;
            // Picks the period start from App_MasterSettings_AttendanceLockOn. Before the lock day
            // of the month, the period began on the lock day of the previous month. Example with
            // lock 21: for 10 March, Day is 21 and Month becomes 2, so the start is 21 February.
            // For 25 March, Day is 21 and Month stays 3, so the start is 21 March. January rolls
            // back to December.
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(AttendanceDate).Day)
            {
                Day = App_MasterSettings_AttendanceLockOn;
                if (Month == 1) Month = 12; else Month--;
            }
            else
            {
                Day = App_MasterSettings_AttendanceLockOn;
            }

            // FromDate is the inclusive upper bound of every window, the day before
            // AttendanceDate. Despite its name, FromDateString holds the lower bound.
            DateTime FromDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            string FromDateString = "";
            // When this category setting is on, Month moves back one more month, which widens
            // every window below by a month. From January this can make Month 0, and the next
            // checks handle that.
            if (App_Category_IsForwardContiLateNextMonth) Month--;

            //Get Exact Date from Continuous Leave Punished
            FromDateString = Convert.ToDateTime(AttendanceDate).Year.ToString() + "-" + Month + "-" + Day;
            // Month 0 only arises from the extra decrement above, and is rewritten as December of
            // the previous year. Example: 25 January with lock 21 and the setting on gives Month
            // 0, so the start becomes 21 December of last year.
            if (Month == 0)
            {
                FromDateString = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + 12 + "-" + Day;
            }
            // A January date before the lock day already has Month set to 12 (or 11 with the
            // setting on), so the previous year is used. Example: 10 January 2024 with lock 21
            // gives 2023-12-21. The string is not zero-padded, for example 2024-3-21, and the
            // filter compares it with the DateTime AttendanceDate column.
            if (Convert.ToDateTime(AttendanceDate).Month == 1 && Convert.ToDateTime(AttendanceDate).Day < App_MasterSettings_AttendanceLockOn)
            {
                FromDateString = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + Month + "-" + Day;
            }
            // Looks for a row already punished for continuous late (status '½PCL', 'ACL' or
            // 'L_CL') inside the window. The rows are sorted newest first, so element 0 is the
            // most recent punishment.
            DataRow[] PresentConCont = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDateString + "' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','ACL','L_CL')", "AttendanceDate desc", DataViewRowState.CurrentRows);

            if (PresentConCont.Length > 0)
            {
                IsAlreadyContinuousLatePunished = true;
                // Counting then restarts from the latest punishment date, so only lates after (and
                // on) the last punishment count toward the next one. The >= bound means the
                // punishment day itself is included if it qualifies.
                if ((DateTime)PresentConCont[0]["AttendanceDate"] > Convert.ToDateTime(FromDateString))
                    FromDateString = PresentConCont[0]["AttendanceDate"].ToString();
            }

            //Count Continuous Late By
            DataRow[] PresentCont = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDateString + "' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A','A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            // LateByCount is the number of days in the window with LateBy above zero, excluding
            // rows whose DetailedStatusCode is in the listed set.
            LateByCount = PresentCont.Length;

            //Count Continuous Early By
            FromDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            // The window start is rebuilt from scratch, since the late section may have moved
            // FromDateString to a punishment date. The early count therefore starts again from the
            // lock-day date.
            FromDateString = Convert.ToDateTime(AttendanceDate).Year.ToString() + "-" + Month + "-" + Day;
            if (Month == 0)
            {
                FromDateString = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + 12 + "-" + Day;
            }
            if (Convert.ToDateTime(AttendanceDate).Month == 1 && Convert.ToDateTime(AttendanceDate).Day < App_MasterSettings_AttendanceLockOn)
            {
                FromDateString = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + Month + "-" + Day;
            }
            // The early section looks for the same three punishment codes as the late section, so
            // a punished row of that set moves the start of the early window too.
            PresentConCont = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDateString + "' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','ACL','L_CL')", "AttendanceDate desc", DataViewRowState.CurrentRows);

            if (PresentConCont.Length > 0)
            {
                IsAlreadyContinuousEarlyPunished = true;
                if ((DateTime)PresentConCont[0]["AttendanceDate"] > Convert.ToDateTime(FromDateString))
                    FromDateString = PresentConCont[0]["AttendanceDate"].ToString();
            }
            PresentCont = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDateString + "' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A','A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            // EarlyByCount uses the same excluded status set as the late count, applied to rows
            // with EarlyBy above zero.
            EarlyByCount = PresentCont.Length;

            // With this category setting on, early-leaving days are also added to LateByCount.
            // They come from the early window, which starts at the early-adjusted FromDateString.
            // Example: 3 late days and 2 early days give LateByCount 5.
            if (App_Category_IsContiLateByWithEarlyBy)
            {
                PresentCont = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDateString + "' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A','A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
                LateByCount = LateByCount + PresentCont.Length;
            }

            // The already-punished flags survive only when the matching "perform same consecutive"
            // setting is on, and otherwise are always reported as false.
            if (!App_Category_IsPerformSameConsecutiveLate)
            {
                IsAlreadyContinuousLatePunished = false;
            }
            if (!App_Category_IsPerformSameConsecutiveEarly)
            {
                IsAlreadyContinuousEarlyPunished = false;
            }

            // Minute totals are reset here, after the early-return check, so a call that gets past
            // the null test never adds to totals from an earlier call.
            LateByMonthMins = 0;
            EarlyByMonthMins = 0;
            int LateByCarry = 0, EarlyByCarry = 0;

            {
                // The minute window is rebuilt again. The year comes from the day before
                // AttendanceDate, not from AttendanceDate itself, and the January checks below
                // override it in the January cases they cover.
                FromDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
                FromDateString = FromDate.Year.ToString() + "-" + Month + "-" + Day;
                if (Month == 0)
                {
                    FromDateString = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + 12 + "-" + Day;
                }
                if (Convert.ToDateTime(AttendanceDate).Month == 1 && Convert.ToDateTime(AttendanceDate).Day < App_MasterSettings_AttendanceLockOn)
                {
                    FromDateString = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + Month + "-" + Day;
                }
                // Finds the latest row with status '½PL' or 'L_MIL'. That row's LateByAdjustment
                // becomes a carry-in, and the minute sum restarts from its date.
                DataRow[] CarryForwardChecking = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDateString + "' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PL','L_MIL')", "AttendanceDate desc", DataViewRowState.CurrentRows);

                if (CarryForwardChecking.Length > 0)
                {
                    int LateAdjust;
                    // A DBNull adjustment counts as 0. Convert.ToInt16 throws OverflowException
                    // for values outside the short range.
                    if (CarryForwardChecking[0]["LateByAdjustment"] != System.DBNull.Value)
                        LateAdjust = Convert.ToInt16(CarryForwardChecking[0]["LateByAdjustment"]);
                    else
                        LateAdjust = 0;

                    LateByCarry = LateAdjust;
                    // The start only moves forward. If the carry row falls on the window start
                    // itself, FromDateString keeps its built form.
                    if ((DateTime)CarryForwardChecking[0]["AttendanceDate"] > Convert.ToDateTime(FromDateString))
                        FromDateString = CarryForwardChecking[0]["AttendanceDate"].ToString();
                }
            }
            {
                // FromDateString may be either the built date or a DateTime.ToString value from a
                // row, so it is parsed and re-formatted as yyyy-MM-dd before filtering. The
                // excluded set leaves out '½PL' and 'L_MIL' rows, so the carry row's own LateBy is
                // not summed.
                PresentCont = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + Convert.ToDateTime(FromDateString).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A','A')", "AttendanceDate desc", DataViewRowState.CurrentRows);

                if (PresentCont.Length > 0)
                {
                    // The matched rows are copied into a new table and LateBy>0 is applied again,
                    // so each copied row with a positive LateBy adds its minutes once.
                    DataTable TempDT = PresentCont.CopyToDataTable();
                    DataRow[] LateBytdr = TempDT.Select("LateBy>0");
                    foreach (DataRow DR in LateBytdr)
                    {
                        LateByMonthMins += Convert.ToDouble(DR["LateBy"]);
                    }
                }
                // Example: a carry of 15 and two later days with LateBy 10 and 20 give
                // LateByMonthMins 45. With no carry row, the carry stays 0 and only the daily
                // minutes are summed.
                LateByMonthMins = LateByMonthMins + LateByCarry;
            }

            {
                // Same window rebuild as the late-minute section, done again here so the late
                // carry-forward row does not move the start of the early window.
                FromDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
                FromDateString = FromDate.Year.ToString() + "-" + Month + "-" + Day;
                if (Month == 0)
                {
                    FromDateString = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + 12 + "-" + Day;
                }
                if (Convert.ToDateTime(AttendanceDate).Month == 1 && Convert.ToDateTime(AttendanceDate).Day < App_MasterSettings_AttendanceLockOn)
                {
                    FromDateString = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + Month + "-" + Day;
                }
                // The early carry-forward row is the latest with status '½PE' or 'E_MIL', and its
                // EarlyByAdjustment is the carry-in. DBNull counts as 0.
                DataRow[] CarryForwardChecking = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDateString + "' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PE','E_MIL')", "AttendanceDate desc", DataViewRowState.CurrentRows);

                if (CarryForwardChecking.Length > 0)
                {
                    int EarlyAdjust;
                    if (CarryForwardChecking[0]["EarlyByAdjustment"] != System.DBNull.Value)
                        EarlyAdjust = Convert.ToInt16(CarryForwardChecking[0]["EarlyByAdjustment"]);
                    else
                        EarlyAdjust = 0;

                    EarlyByCarry = EarlyAdjust;
                    if ((DateTime)CarryForwardChecking[0]["AttendanceDate"] > Convert.ToDateTime(FromDateString))
                        FromDateString = CarryForwardChecking[0]["AttendanceDate"].ToString();

                }
            }
            {
                // The early exclusion set swaps 'L_MIL' and '½PL' for 'E_MIL' and '½PE', so the
                // early carry row's own EarlyBy is left out, while late-side codes no longer
                // exclude a row here.
                PresentCont = Employee_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + Convert.ToDateTime(FromDateString).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','E_MIL','½PE','½A+½A','A')", "AttendanceDate desc", DataViewRowState.CurrentRows);


                if (PresentCont.Length > 0)
                {
                    DataTable NewDT = PresentCont.CopyToDataTable();
                    // Rows are copied and filtered on EarlyBy>0 again before summing.
                    DataRow[] EarlyByDR = NewDT.Select("EarlyBy>0 ");

                    foreach (DataRow DR in EarlyByDR)
                    {
                        // EarlyBy is added only for a row whose DetailedStatusCode is none of the
                        // listed codes.
                        if (DR["DetailedStatusCode"].ToString() != "½PE" && DR["DetailedStatusCode"].ToString() != "ALD" && DR["DetailedStatusCode"].ToString() != "½PPLD" && DR["DetailedStatusCode"].ToString() != "APLD" && DR["DetailedStatusCode"].ToString() != "E_MIL" && DR["DetailedStatusCode"].ToString() != "½PE" && DR["DetailedStatusCode"].ToString() != "½A+½A")
                        EarlyByMonthMins += Convert.ToDouble(DR["EarlyBy"]);
                    }
                }
                // Example: a carry of 5 plus days with EarlyBy 12 and 8 gives EarlyByMonthMins 25.
                EarlyByMonthMins = EarlyByMonthMins + EarlyByCarry;
            }

        }

        #endregion Get Employee AttendanceLogs Data For Period

        #region Deduct Leave As Per Category Settings

        /// <summary>
        /// Applies a penalty chosen by DeductionDueTo, one of "ContinuousLate", "ContinuousEarly",
        /// "LateByMins" or "EarlyByMins", to the attendance day in objAttendanceLogs. It tries the
        /// configured leave types 1, 2 and 3 in order and stops at the first that applies. It
        /// returns true when the LOP flag is set or a leave is assigned, and false for any other
        /// DeductionDueTo value or when every step fails. On a successful assignment the attendance
        /// record, passed by ref, is updated in place.
        /// </summary>
        public bool DeductLeaveAsPerCategorySettings(string DeductionDueTo, ref ralroNor.ClassObj.AttendanceLogs objAttendanceLogs, string EmployeeId)
        {
            ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement();
            ralroNor.ClassObj.EmployeeLeaveEntry objLeaveEntry = new ralroNor.ClassObj.EmployeeLeaveEntry();
            // The leave entry covers exactly one day, from and to AttendanceDate. It is created
            // already approved and marked as an automatic deduction.
            objLeaveEntry.LeaveDate = objAttendanceLogs.AttendanceDate;
            objLeaveEntry.ToDate = objAttendanceLogs.AttendanceDate;
            objLeaveEntry.IsApproved = 1;
            objLeaveEntry.ApprovedBy = "";
            objLeaveEntry.LastModifiedBy = "";
            objLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            objLeaveEntry.LeaveDuration = 0;
            objLeaveEntry.EmployeeIds = new System.Collections.ArrayList();
            objLeaveEntry.EmployeeCodes = new System.Collections.ArrayList();
            objLeaveEntry.IsAutoDeduct = 1;
            // The same EmployeeId string is added to both the id list and the code list of the
            // entry.
            objLeaveEntry.EmployeeIds.Add(EmployeeId);
            objLeaveEntry.EmployeeCodes.Add(EmployeeId);
            double Balance;
            if (DeductionDueTo == "ContinuousLate")
            {
                // "Half Day" in the category setting gives 0.5 day, taken as Session1. Any other
                // value gives a full day taken as "All". LeaveStatus records the same amount as
                // text.
                double UsedLeave = App_Category_DeductContiLateLeaveDay == "Half Day" ? .5 : 1;
                objLeaveEntry.Remarks = "Auto Deduct Leave due to Continuous Late";
                objLeaveEntry.Reason = "Auto Deduct Leave due to Continuous Late";
                objLeaveEntry.ApplicableSession = UsedLeave == 0.5 ? "Session1" : "All";
                objLeaveEntry.LeaveStatus = UsedLeave.ToString();
                // A leave type configured as 100 sets App_Global_IsMarkedAsLOP and returns true at
                // once, with no balance check and no leave entry. The attendance record is left
                // unchanged.
                if (App_Category_DeductContiLateLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                // The balance is read for the calendar year of the attendance date.
                Balance = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                // Example: a full-day deduction with a balance of 0.5 fails this test and moves on
                // to leave type 2. A half-day deduction with a balance of 0.5 passes.
                if (Balance >= 0.5 && UsedLeave == 0.5 || Balance >= 1 && UsedLeave == 1)
                {
                    objLeaveEntry.LeaveTypeId = App_Category_DeductContiLateLeaveType1;
                    // If the balance test passed but the result text lacks the success phrase, the
                    // method does not try the next leave type. It falls through and returns false.
                    string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                    if (sResult.Contains("Leave Assigned Successfully"))
                    {
                        // These three updates reach the caller through the ref parameter, marking
                        // the day as on leave of the type that was charged.
                        objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType1;
                        return true;
                    }
                }
                else
                {
                    // Reached only when type 1 had too little balance. Type 2 follows the same
                    // rules: 100 means LOP, otherwise the balance is checked and the leave
                    // assigned.
                    if (App_Category_DeductContiLateLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }
                    double Balance1 = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if (Balance1 >= 0.5 && UsedLeave == 0.5 || Balance1 >= 1 && UsedLeave == 1)
                    {
                        objLeaveEntry.LeaveTypeId = App_Category_DeductContiLateLeaveType2;
                        string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                        if (sResult.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        // Last fallback for continuous late. If type 3 also lacks balance, nothing
                        // is assigned and the method returns false.
                        if (App_Category_DeductContiLateLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        double Balance2 = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if (Balance2 >= 0.5 && UsedLeave == 0.5 || Balance2 >= 1 && UsedLeave == 1)
                        {
                            objLeaveEntry.LeaveTypeId = App_Category_DeductContiLateLeaveType3;
                            string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                            if (sResult.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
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
                // Continuous-early branch: the same three-step fallback as continuous late, driven
                // by the ContiEarly category settings.
                double UsedLeave = App_Category_DeductContiEarlyLeaveDay == "Half Day" ? .5 : 1;
                objLeaveEntry.Remarks = "Auto Deduct Leave due to Continuous Early";
                objLeaveEntry.Reason = "Auto Deduct Leave due to Continuous Early";
                objLeaveEntry.ApplicableSession = UsedLeave == 0.5 ? "Session1" : "All";
                objLeaveEntry.LeaveStatus = UsedLeave.ToString();
                if (App_Category_DeductContiEarlyLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                Balance = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if (Balance >= 0.5 && UsedLeave == 0.5 || Balance >= 1 && UsedLeave == 1)
                {
                    objLeaveEntry.LeaveTypeId = App_Category_DeductContiEarlyLeaveType1;
                    string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                    if (sResult.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType1;
                        return true;
                    }
                }
                else
                {
                    // Type 2 is tried only when the type 1 balance was too small, and not when the
                    // assignment itself failed.
                    if (App_Category_DeductContiEarlyLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }
                    double Balance1 = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if (Balance1 >= 0.5 && UsedLeave == 0.5 || Balance1 >= 1 && UsedLeave == 1)
                    {
                        objLeaveEntry.LeaveTypeId = App_Category_DeductContiEarlyLeaveType2;
                        string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                        if (sResult.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        // Third and last leave type for continuous early. Too little balance here
                        // ends in a false return.
                        if (App_Category_DeductContiEarlyLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        double Balance2 = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if (Balance2 >= 0.5 && UsedLeave == 0.5 || Balance2 >= 1 && UsedLeave == 1)
                        {
                            objLeaveEntry.LeaveTypeId = App_Category_DeductContiEarlyLeaveType3;
                            string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                            if (sResult.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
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
                // Late-minutes branch: the same fallback chain, using the LateBy day length and
                // leave-type settings.
                double UsedLeave = App_Category_DeductLateByLeaveDay == "Half Day" ? .5 : 1;
                objLeaveEntry.Remarks = "Auto Deduct Leave due to LateBy Mins";
                objLeaveEntry.Reason = "Auto Deduct Leave due to LateBy Mins";
                objLeaveEntry.ApplicableSession = UsedLeave == 0.5 ? "Session1" : "All";
                objLeaveEntry.LeaveStatus = UsedLeave.ToString();
                if (App_Category_DeductLateByLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                Balance = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if (Balance >= 0.5 && UsedLeave == 0.5 || Balance >= 1 && UsedLeave == 1)
                {
                    objLeaveEntry.LeaveTypeId = App_Category_DeductLateByLeaveType1;
                    string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                    if (sResult.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType1;
                        return true;
                    }
                }
                else
                {
                    // Fallback to the second late-minutes leave type after too small a balance on
                    // the first.
                    if (App_Category_DeductLateByLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }
                    double Balance1 = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if (Balance1 >= 0.5 && UsedLeave == 0.5 || Balance1 >= 1 && UsedLeave == 1)
                    {
                        objLeaveEntry.LeaveTypeId = App_Category_DeductLateByLeaveType2;
                        string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                        if (sResult.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        // Final late-minutes fallback. Without enough balance and without the 100
                        // setting, no deduction is made.
                        if (App_Category_DeductLateByLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        double Balance2 = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if (Balance2 >= 0.5 && UsedLeave == 0.5 || Balance2 >= 1 && UsedLeave == 1)
                        {
                            objLeaveEntry.LeaveTypeId = App_Category_DeductLateByLeaveType3;
                            string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                            if (sResult.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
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
                // Early-minutes branch: the same fallback chain, using the EarlyBy day length and
                // leave-type settings.
                double UsedLeave = App_Category_DeductEarlyByLeaveDay == "Half Day" ? .5 : 1;
                objLeaveEntry.Remarks = "Auto Deduct Leave due to EarlyBy Mins";
                objLeaveEntry.Reason = "Auto Deduct Leave due to EarlyBy Mins";
                objLeaveEntry.ApplicableSession = UsedLeave == 0.5 ? "Session1" : "All";
                objLeaveEntry.LeaveStatus = UsedLeave.ToString();
                if (App_Category_DeductEarlyByLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                Balance = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if (Balance >= 0.5 && UsedLeave == 0.5 || Balance >= 1 && UsedLeave == 1)
                {
                    objLeaveEntry.LeaveTypeId = App_Category_DeductEarlyByLeaveType1;
                    string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                    // The attendance record is updated only when the result reports success.
                    if (sResult.Contains("Leave Assigned Successfully"))
                        if (sResult.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType1;
                            return true;
                        }
                }
                else
                {
                    // Fallback to the second early-minutes leave type after too small a balance on
                    // the first.
                    if (App_Category_DeductEarlyByLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }
                    double Balance1 = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if (Balance1 >= 0.5 && UsedLeave == 0.5 || Balance1 >= 1 && UsedLeave == 1)
                    {
                        objLeaveEntry.LeaveTypeId = App_Category_DeductEarlyByLeaveType2;
                        string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                        if (sResult.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        // Final early-minutes fallback, with the same 100-means-LOP check before
                        // the balance check.
                        if (App_Category_DeductEarlyByLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        double Balance2 = objEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if (Balance2 >= 0.5 && UsedLeave == 0.5 || Balance2 >= 1 && UsedLeave == 1)
                        {
                            objLeaveEntry.LeaveTypeId = App_Category_DeductEarlyByLeaveType3;
                            string sResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objLeaveEntry, "");
                            if (sResult.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = UsedLeave.ToString();
                                objAttendanceLogs.IsOnLeave = 1;
                                objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType3;
                                return true;
                            }
                        }
                    }
                }
            }

            // Reached for an unknown DeductionDueTo, or when the balance test passed but the
            // assignment did not report success. Also reached when type 3 lacked balance.
            return false;
        }
        /// <summary>
        /// Returns the fraction of a day to deduct for one day's LateBy minutes, from the first row
        /// of Employee_DailyLOPSettings. It returns 0 when that table is empty, when daily settings
        /// are switched off, or when LateBy is zero or less.
        /// </summary>
        private double GetDailyLOPSettings_LateBy(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            if (Employee_DailyLOPSettings.Rows.Count == 0) return 0;
            DataRow ldr = Employee_DailyLOPSettings.Rows[0];
            double Deduct = 0;
            // The switch is read as a number and treated as on when it is not zero.
            // Convert.ToInt16 throws if the column holds DBNull.
            int Chk = Convert.ToInt16(ldr["IsDailyLateEarlySettings"]);

            if (Convert.ToBoolean(Chk) && objAttendanceLogs.LateBy > 0)
            {
                int L1Min = Convert.ToInt32(ldr["LateDuration1Min"]);
                int L1Max = Convert.ToInt32(ldr["LateDuration1Max"]);
                double L1DeductPer = Convert.ToDouble(ldr["LateDuration1DeductionPer"]);

                int L2Min = Convert.ToInt32(ldr["LateDuration2Min"]);
                int L2Max = Convert.ToInt32(ldr["LateDuration2Max"]);
                double L2DeductPer = Convert.ToDouble(ldr["LateDuration2DeductionPer"]);

                int L3Min = Convert.ToInt32(ldr["LateDuration3Min"]);
                int L3Max = Convert.ToInt32(ldr["LateDuration3Max"]);
                double L3DeductPer = Convert.ToDouble(ldr["LateDuration3DeductionPer"]);

                int L4Min = Convert.ToInt32(ldr["LateDuration4Min"]);
                int L4Max = Convert.ToInt32(ldr["LateDuration4Max"]);
                double L4DeductPer = Convert.ToDouble(ldr["LateDuration4DeductionPer"]);

                if (objAttendanceLogs.LateBy > 0)
                {
                    // The bands are tested in order 1 to 4, both ends inclusive, and the first
                    // match wins, so overlapping bands resolve to the lower-numbered one. Example:
                    // with band 1 from 1 to 15 minutes at 25, a LateBy of 10 gives 0.25.
                    if (objAttendanceLogs.LateBy >= L1Min && objAttendanceLogs.LateBy <= L1Max)
                    {
                        Deduct = L1DeductPer / 100;
                    }
                    else if (objAttendanceLogs.LateBy >= L2Min && objAttendanceLogs.LateBy <= L2Max)
                    {
                        Deduct = L2DeductPer / 100;
                    }
                    else if (objAttendanceLogs.LateBy >= L3Min && objAttendanceLogs.LateBy <= L3Max)
                    {
                        Deduct = L3DeductPer / 100;
                    }
                    else if (objAttendanceLogs.LateBy >= L4Min && objAttendanceLogs.LateBy <= L4Max)
                    {
                        Deduct = L4DeductPer / 100;
                    }
                }
            }
                // A LateBy outside all four bands leaves Deduct at 0.
                return Deduct;
        }

        #endregion Deduct Leave As Per Category Settings
    }
}
