/*
 * Credits leave balances in bulk: for each active leave type, or a single one, and each employee,
 * it works out when the next credit is due. It then catches up every Monthly or Quarterly period
 * missed up to today, or makes a Yearly credit when none is dated in the current year. Each credit
 * goes through CreditEmployeeLeaveBalanceByEmployeeId, and its date is written to
 * LeaveTypes.LastLeaveCreditedOn. The MasterSettings flag IsBackgroundLeaveRunning is set to 1
 * before this work and back to 0 after it. Rows from vw_LeaveAllotmentByCategory, when present,
 * replace the leave type's YearlyLimit, EmploymentCompleted and IncreaseLeaveBy. Two helpers read
 * EmployeeLeaveEntries with Access-style SQL, and three formatters shape numbers, dates and text
 * for that SQL.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// A MainLeaveTypeId of 0 or less selects every leave type with RecordStatus=1. All four
        /// tables are read once up front, so rows added during the run are not seen. There is no
        /// try/finally, so an exception leaves IsBackgroundLeaveRunning at 1.
        /// </summary>
        public void CreditEmployeeLeaveBalance(int MainLeaveTypeId = 0)
        {
            // The flag is raised first and cleared at the very end, so other code can tell that a
            // credit pass is under way.
            string SQL = "Update MasterSettings set IsBackgroundLeaveRunning=1";
            eTime_ExecuteNonQuery(SQL);
            SQL = "Select * from LeaveTypes where RecordStatus=1";
            if (MainLeaveTypeId > 0)
                SQL = "Select * from LeaveTypes where RecordStatus=1 and LeaveTypeId=" + MainLeaveTypeId;
            DataTable LeaveTypes = new DataTable();
            eTime_FillDataTable(SQL, "", LeaveTypes);
            DataTable dtEmployee = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentEmployees, "", dtEmployee);
            DataTable dtLastCreditTime = new DataTable();
            eTime_FillDataTable(vw_EmpAutoLeaveAllotHistory, "", dtLastCreditTime);
            // These rows are keyed by CategoryId and LeaveTypeId. Where no row matches, the leave
            // type's own settings apply.
            DataTable dtLeaveCategoryLeaveTypes = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtLeaveCategoryLeaveTypes);

            foreach (DataRow dr1 in LeaveTypes.Rows)
            {
                // Convert.ToInt16 throws OverflowException for a LeaveTypeId above 32767.
                int LeaveTypeId = Convert.ToInt16(dr1["LeaveTypeId"]);
                string AllotFrom = dr1["AllotFrom"].ToString();
                string LeaveTypeName = dr1["LeaveTypeName"].ToString();
                // A missing effective date becomes 3000-01-01. Every period then falls before it,
                // so no Monthly or Quarterly credit is made for that type.
                string EffDate = dr1["LeaveTypeEffFrom"] != DBNull.Value ? Convert.ToDateTime(dr1["LeaveTypeEffFrom"]).ToString("yyyy-MM-dd") : "3000-01-01";
                bool ProrateParameter = dr1["IsProrated"] != DBNull.Value && Convert.ToBoolean(dr1["IsProrated"]) == true;

                // The dates below are rebuilt for every employee, so one employee's dates never
                // carry over to the next.
                foreach (DataRow dr in dtEmployee.Rows)
                {
                    double EmployeeAvailedLeaveCount = 0;
                    bool IsEmployeeAvailedLeave = false;
                    string LeaveCategoryId = dr["CategoryId"].ToString();
                    // This is the category row for the employee's category, or null. CategoryId
                    // goes into the filter unquoted, so it must be numeric.
                    DataRow dr2 = dtLeaveCategoryLeaveTypes.Select("CategoryId=" + LeaveCategoryId + " and LeaveTypeId=" + LeaveTypeId).FirstOrDefault();
                    // This value is read fresh from the in-memory leave type row for every
                    // employee. The later UPDATEs to LeaveTypes change the database, not this row.
                    // 3000-01-01 stands for never credited.
                    DateTime LastLeaveCreditedOn = dr1["LastLeaveCreditedOn"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dr1["LastLeaveCreditedOn"]);
                    // This is the latest auto-allotment for this employee and leave type, newest
                    // AutoAllotedOn first. Null means none is recorded.
                    DataRow dr4 = dtLastCreditTime.Select("EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveTypeId=" + dr1["LeaveTypeId"].ToString()
                                                                , "AutoAllotedOn desc").FirstOrDefault();

                    string EmployeeCode = dr["EmployeeCode"].ToString();
                    DateTime LastCreditedOn = DateTime.MinValue;
                    // LastCreditedOn becomes the employee's anchor date, chosen by AllotFrom. Any
                    // other AllotFrom value leaves it at DateTime.MinValue.
                    if (dr1["AllotFrom"].ToString() == "LeaveDate")
                    {
                        LastCreditedOn = dr["LeaveCreditFromDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dr["LeaveCreditFromDate"]);
                    }
                    else if (dr1["AllotFrom"].ToString() == "JoiningDate")
                        LastCreditedOn = Convert.ToDateTime(dr["DOJ"]);
                    else if (dr1["AllotFrom"].ToString() == "ConfirmationDate")
                        LastCreditedOn = Convert.ToDateTime(dr["DOC"]);
                    DateTime LastMinus1YearCreditedDate = DateTime.MinValue;

                    // With history, the next due date is one period after the last auto-allotment.
                    // A year above 2990 is the 3000-01-01 placeholder, so the anchor date is used
                    // instead.
                    if (dr4 != null)
                    {
                        LastLeaveCreditedOn = Convert.ToDateTime(dr4["AutoAllotedOn"]);
                        if (LastLeaveCreditedOn.Year > 2990)
                            LastLeaveCreditedOn = LastCreditedOn;
                        LastMinus1YearCreditedDate = LastLeaveCreditedOn;
                    }
                    else
                    {
                        int Year1 = LastLeaveCreditedOn.Year;
                        // Without history, leave already taken since the leave type's
                        // LastLeaveCreditedOn is counted here. It is deducted at the end of this
                        // employee's pass, after the credits.
                        EmployeeAvailedLeaveCount = GetEmployeeAvailedLeaveCountFromDate(dr["EmployeeId"].ToString(), LeaveTypeId.ToString(), LastLeaveCreditedOn.ToString("yyyy-MM-dd"));
                        if (EmployeeAvailedLeaveCount > 0) IsEmployeeAvailedLeave = true;
                        // An anchor before 1 January of the leave type's last credit year is moved
                        // up to that last credit date, so older periods are not caught up.
                        // Example: DOJ 2020-03-01 and LastLeaveCreditedOn 2024-01-01 give an
                        // anchor of 2024-01-01.
                        if (Convert.ToDateTime(LastCreditedOn) < Convert.ToDateTime(LastLeaveCreditedOn.Year + "-01-01"))
                        {
                            LastCreditedOn = LastLeaveCreditedOn;
                        }

                        LastMinus1YearCreditedDate = LastCreditedOn.AddYears(-1);
                        // The date is set one period before the anchor because it is advanced by
                        // one period further down, so the first credit lands on the anchor itself.
                        // Example: anchor 2024-05-10, Monthly, gives 2024-04-10, later advanced to
                        // 2024-05-10. Yearly counts from LeaveTypeEffFrom instead.
                        if (dr1["AllotmentType"].ToString() == "Monthly")
                            LastLeaveCreditedOn = LastCreditedOn.AddMonths(-1);
                        else if (dr1["AllotmentType"].ToString() == "Quarterly")
                            LastLeaveCreditedOn = LastCreditedOn.AddMonths(-3);
                        else if (dr1["AllotmentType"].ToString() == "Yearly")
                        {
                            LastLeaveCreditedOn = Convert.ToDateTime(dr1["LeaveTypeEffFrom"]).AddMonths(-12);
                        }
                    }

                    // A date left near DateTime.MinValue, such as from an unknown AllotFrom, falls
                    // back to the leave type's own last credit date.
                    if (LastLeaveCreditedOn < Convert.ToDateTime("1901-01-01"))
                    {
                        LastLeaveCreditedOn = Convert.ToDateTime(dr1["LastLeaveCreditedOn"]);
                    }


                    // The date here is still the last credit, or one period before the anchor, so
                    // one added period must be on or before today. Example: a last Monthly credit
                    // of 2024-01-15 with today 2024-03-20 passes, since 2024-02-15 is not after
                    // today.
                    if (dr1["AllotmentType"].ToString() == "Monthly" && LastLeaveCreditedOn.Date.AddMonths(1) > DateTime.Now.Date)
                        continue;
                    if (dr1["AllotmentType"].ToString() == "Quarterly" && LastLeaveCreditedOn.Date.AddMonths(3) > DateTime.Now.Date)
                        continue;
                    if (dr1["AllotmentType"].ToString() == "Yearly" && LastLeaveCreditedOn.Date.AddMonths(12) > DateTime.Now.Date)
                        continue;
                    DateTime EmpDate = Convert.ToDateTime(dr["DOJ"]);
                    double CreditCount = 0;
                    // The employee's Gender must equal the leave type's Gender exactly, unless the
                    // leave type's is "All".
                    if (dr["Gender"].ToString() != dr1["Gender"].ToString() && dr1["Gender"].ToString() != "All")
                        continue;

                    // EmpDate is the earliest date a period may be credited for, and it stays DOJ
                    // for JoiningDate. An employee whose LeaveCreditFromDate or DOC is still in
                    // the future gets nothing this run.
                    if (dr1["AllotFrom"].ToString() == "LeaveDate")
                    {
                        EmpDate = dr["LeaveCreditFromDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dr["LeaveCreditFromDate"]);
                        if (Convert.ToDateTime(dr["LeaveCreditFromDate"] == DBNull.Value ? "3000-01-01" : dr["LeaveCreditFromDate"]).Date > DateTime.Now.Date)
                        {
                            continue;
                        }
                    }
                    else if (AllotFrom == "ConfirmationDate")
                    {
                        EmpDate = Convert.ToDateTime(dr["DOC"]);
                        if (Convert.ToDateTime(dr["DOC"]).Date > DateTime.Now.Date)
                        {
                            continue;
                        }
                    }
                    // This turns the last-credit date into the next due date. In the example
                    // above, 2024-01-15 becomes 2024-02-15.
                    if (dr1["AllotmentType"].ToString() == "Monthly")
                        LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(1);
                    else if (dr1["AllotmentType"].ToString() == "Quarterly")
                        LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(3);
                    else if (dr1["AllotmentType"].ToString() == "Yearly")
                        LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(12);

                    //=========Last Minus 1 year----------------
                    DateTime LastMinus1YearCreditedDate1 = LastLeaveCreditedOn;
                    double LastMinus1YearCreditedValue = 0;
                    // A Yearly credit is made when today has reached the anchor and the reference
                    // date lies in an earlier calendar year. The reference date is the last
                    // auto-allotment, or the anchor minus one year without history.
                    if (dr1["AllotmentType"].ToString() == "Yearly" && DateTime.Now.Date >= LastCreditedOn.Date)
                    {
                        if (LastMinus1YearCreditedDate.Year < DateTime.Now.Year)
                        {
                            if (dr2 == null)
                            {
                                LastMinus1YearCreditedValue = Convert.ToDouble(dr1["YearlyLimit"]);
                                // Proration applies only to an employee who joined in the current
                                // year and has fewer than 360 days to 31 December. A YearlyLimit
                                // of 12 with a 183-day result gives 12/365*183, rounded to 6.02.
                                double OneDayLeaveCount = LastMinus1YearCreditedValue / 365;
                                int NoOfDaysExctEmployment = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Year + "-12-31");
                                //=====For reducing the leave during the Financial year change, need to include the current year condition======
                                if (NoOfDaysExctEmployment < 360 && Convert.ToDateTime(dr["DOJ"]).Year == DateTime.Now.Date.Year)
                                {
                                    if (ProrateParameter)
                                        LastMinus1YearCreditedValue = Math.Round(OneDayLeaveCount * NoOfDaysExctEmployment, 2);
                                }
                                // IncreaseLeaveBy is added once DOJ plus EmploymentCompleted
                                // months falls on or before the due date. For example, DOJ
                                // 2022-03-01 with 24 months qualifies from 2024-03-01.
                                if (Convert.ToDateTime(dr["DOJ"]).AddMonths(Convert.ToInt16(dr1["EmploymentCompleted"])).Date <= LastMinus1YearCreditedDate1)
                                {
                                    LastMinus1YearCreditedValue += Convert.ToDouble(dr1["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                // This branch makes the same calculation with the category values.
                                LastMinus1YearCreditedValue = Convert.ToDouble(dr2["YearlyLimit"]);
                                double OneDayLeaveCount = LastMinus1YearCreditedValue / 365;
                                int NoOfDaysExctEmployment = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Year + "-12-31");
                                if (NoOfDaysExctEmployment < 360 && Convert.ToDateTime(dr["DOJ"]).Year == DateTime.Now.Date.Year)
                                {
                                    if (ProrateParameter)
                                        LastMinus1YearCreditedValue = Math.Round(OneDayLeaveCount * NoOfDaysExctEmployment, 2);
                                }
                                if (Convert.ToDateTime(dr["DOJ"]).AddMonths(Convert.ToInt16(dr2["EmploymentCompleted"])).Date <= LastMinus1YearCreditedDate1)
                                {
                                    LastMinus1YearCreditedValue += Convert.ToDouble(dr2["IncreaseLeaveBy"]);
                                }
                            }

                            // The credit is dated in the current year, using the month and day of
                            // the due date, and the full due date goes in the last argument.
                            // LeaveTypes then receives that current-year date.
                            CreditEmployeeLeaveBalanceByEmployeeId(dr["EmployeeId"].ToString(), LeaveTypeId.ToString(), Math.Round(LastMinus1YearCreditedValue, 2), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + LastMinus1YearCreditedDate1.ToString("MM-dd"), LastMinus1YearCreditedDate1.ToString("yyyy-MM-dd"));
                            SQL = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + LastMinus1YearCreditedDate1.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                            eTime_ExecuteNonQuery(SQL);
                        }
                    }

                    // Monthly catch-up makes one credit per month from the due date through today.
                    // In the example above, 2024-02-15 and 2024-03-15 are credited, and the loop
                    // stops at 2024-04-15.
                    if (dr1["AllotmentType"].ToString() == "Monthly")
                    {
                        while (DateTime.Now.Date >= LastLeaveCreditedOn)
                        {
                            // Months before the employee's start date or the leave type's
                            // effective date are stepped over without a credit.
                            if (EmpDate > LastLeaveCreditedOn || Convert.ToDateTime(EffDate).Date > LastLeaveCreditedOn)
                            {
                                LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(1);
                                continue;
                            }

                            if (dr2 == null)
                            {
                                // Each month is credited the full YearlyLimit value, with no
                                // division by 12 here. IncreaseLeaveBy is added once the tenure
                                // threshold is reached by that month.
                                CreditCount = Convert.ToDouble(dr1["YearlyLimit"]);
                                if (Convert.ToDateTime(dr["DOJ"]).AddMonths(Convert.ToInt16(dr1["EmploymentCompleted"])).Date <= LastLeaveCreditedOn)
                                {
                                    CreditCount += Convert.ToDouble(dr1["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                CreditCount = Convert.ToDouble(dr2["YearlyLimit"]);
                                if (Convert.ToDateTime(dr["DOJ"]).AddMonths(Convert.ToInt16(dr2["EmploymentCompleted"])).Date <= LastLeaveCreditedOn)
                                {
                                    CreditCount += Convert.ToDouble(dr2["IncreaseLeaveBy"]);
                                }
                            }
                            CreditEmployeeLeaveBalanceByEmployeeId(dr["EmployeeId"].ToString(), LeaveTypeId.ToString(), Math.Round(CreditCount, 2), DateTime.Now.Year.ToString(), LastLeaveCreditedOn.ToString("yyyy-MM-dd"), LastLeaveCreditedOn.ToString("yyyy-MM-dd"));
                            // This is overwritten on every credit, so after the run it holds the
                            // date last written for whichever employee was processed last.
                            SQL = "Update LeaveTypes set LastLeaveCreditedOn=#" + LastLeaveCreditedOn.ToString("yyyy-MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                            eTime_ExecuteNonQuery(SQL);
                            if (dr1["AllotmentType"].ToString() == "Monthly")
                                LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(1);
                            else if (dr1["AllotmentType"].ToString() == "Quarterly")
                                LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(3);
                        }
                    }
                    else if (dr1["AllotmentType"].ToString() == "Quarterly")
                    {
                        // Every missed quarter up to today is caught up in the same way. Here both
                        // dates passed to the credit call are the credit date itself.
                        while (DateTime.Now.Date >= LastLeaveCreditedOn)
                        {
                            string EmployeeId = dr["EmployeeId"].ToString();
                            string DOJ = Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd");

                            // Quarters before the employee's start date or the effective date are
                            // advanced past without a credit.
                            if (EmpDate > LastLeaveCreditedOn || Convert.ToDateTime(EffDate).Date > LastLeaveCreditedOn)
                            {
                                if (dr1["AllotmentType"].ToString() == "Monthly")
                                    LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(1);
                                else if (dr1["AllotmentType"].ToString() == "Quarterly")
                                    LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(3);
                                else if (dr1["AllotmentType"].ToString() == "Half Yearly")
                                    LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(6);
                            }
                            else
                            {
                                if (dr2 == null)
                                {
                                    CreditCount = Convert.ToDouble(dr1["YearlyLimit"]);
                                    if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(dr1["EmploymentCompleted"])).Date <= LastLeaveCreditedOn)
                                    {
                                        CreditCount += Convert.ToDouble(dr1["IncreaseLeaveBy"]);
                                    }
                                }
                                else
                                {
                                    CreditCount = Convert.ToDouble(dr2["YearlyLimit"]);
                                    if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(dr2["EmploymentCompleted"])).Date <= LastLeaveCreditedOn)
                                    {
                                        CreditCount += Convert.ToDouble(dr2["IncreaseLeaveBy"]);
                                    }
                                }
                                CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, LeaveTypeId.ToString(), Math.Round(CreditCount, 2), DateTime.Now.Year.ToString(), LastLeaveCreditedOn.ToString("yyyy-MM-dd"), LastLeaveCreditedOn.ToString("yyyy-MM-dd"));
                                SQL = "Update LeaveTypes set LastLeaveCreditedOn=#" + LastLeaveCreditedOn.ToString("yyyy-MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                                eTime_ExecuteNonQuery(SQL);
                                if (dr1["AllotmentType"].ToString() == "Monthly")
                                    LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(1);
                                else if (dr1["AllotmentType"].ToString() == "Quarterly")
                                    LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(3);
                                else if (dr1["AllotmentType"].ToString() == "Half Yearly")
                                    LastLeaveCreditedOn = LastLeaveCreditedOn.AddMonths(6);
                            }
                        }
                    }
                    // Deduction happens only on the no-history path, after all of this employee's
                    // credits, so the credits are applied before leave already taken is removed.
                    if (IsEmployeeAvailedLeave)
                    {
                        DeductEmployeeLeaveBalance(dr["EmployeeId"].ToString(), LeaveTypeId.ToString(), EmployeeAvailedLeaveCount.ToString(), DateTime.Now.Year.ToString());
                    }
                }
            }

            LeaveTypes.Dispose();
            dtEmployee.Dispose();
            dtLastCreditTime.Dispose();
            // The running flag is cleared only after every leave type and employee has been
            // processed.
            SQL = "Update MasterSettings set IsBackgroundLeaveRunning=0";
            eTime_ExecuteNonQuery(SQL);
        }

        /// <summary>
        /// This sums approved leave for one employee whose LeaveDate falls in the range. An entry
        /// that starts before FromDate is not counted, even if it runs into the range. Each row's
        /// days come from CommonFunction.GetLeaveDays, using its dates and LeaveStatus.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountByDate(string EmployeeId, string FromDate, string ToDate)
        {
            string SQL = "";
            double LeaveCount = 0;

            // The dates sit inside Access #...# literals, and BETWEEN includes both ends. An
            // EmployeeId that does not parse becomes NULL, which matches no row, so the result is
            // 0.
            SQL = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + LeaveSqlDateValue(FromDate) + "# and #" + LeaveSqlDateValue(ToDate) + "# and EmployeeId=" + LeaveSqlNumberValue(EmployeeId) + " and IsApproved=true";
            OleDbDataReader dr = eTime_ExecuteReader(SQL);
            while (dr.Read())
            {
                LeaveCount += CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return LeaveCount;
        }

        /// <summary>
        /// This reports whether any entry for the employee, approved or not, covers LeaveDate
        /// within its LeaveDate to ToDate range, both ends included.
        /// </summary>
        public bool IsEmployeeLeaveExistsBetweenDate(string EmployeeId, string LeaveDate)
        {
            string SQL = "";
            // LeaveDate is placed as a quoted text literal, with its single quotes doubled, rather
            // than as a #date# literal.
            SQL = "SELECT * FROM EmployeeLeaveEntries WHERE '" + LeaveSqlTextValue(LeaveDate) + "' between LeaveDate and ToDate and EmployeeId=" + LeaveSqlNumberValue(EmployeeId) + "";
            OleDbDataReader dr = eTime_ExecuteReader(SQL);
            // The reader is closed before returning.
            bool exists = dr.HasRows;
            dr.Close();
            if (exists) return true;
            else return false;
        }

        /// <summary>
        /// The parsed long is written back out, so only digits and a possible minus sign reach the
        /// SQL. Any other input, null or empty included, becomes the keyword NULL.
        /// </summary>
        private static string LeaveSqlNumberValue(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// Every # is removed so the value cannot close the surrounding Access date literal early,
        /// and null becomes an empty string.
        /// </summary>
        private static string LeaveSqlDateValue(string value)
        {
            return (value ?? "").Replace("#", "");
        }

        private static string LeaveSqlTextValue(string value)
        {
            // Each single quote is doubled so the value stays inside its '...' literal, and null
            // becomes an empty string.
            return (value ?? "").Replace("'", "''");
        }
    }
}
