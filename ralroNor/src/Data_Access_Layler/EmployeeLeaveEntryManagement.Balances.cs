/*
 * Reads and changes per-employee leave balances, one EmployeesLeavesBalance row per employee,
 * leave type and year, through SQL text run by the inherited eTime_ExecuteScalar,
 * eTime_ExecuteNonQuery and eTime_ExecuteReader. Every public method first passes its inputs
 * through the four private helpers, which check or reshape each value before it is joined into a
 * query. Most writers follow the same order: find the employee id (from the code where needed),
 * count the matching balance row, then insert or update it. Afterwards they append an audit row to
 * EmployeeLeaveCreditHistory, EmployeeLeaveManualEntry or both. No state is kept between calls;
 * everything lives in the database tables.
 */
#region NameSpaces

using System;
using System.Data.OleDb;
using System.Globalization;

#endregion NameSpaces

namespace ralroNor.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryManagement : eTimeMate.DatabaseGlobal
    {
        #region For Leave Credit

        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and joining null into the query gives an empty literal
        /// ''.
        /// </summary>
        private static string EscapeLeaveSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses as a long with invariant rules only to check the text; the original string is
        /// returned, not the parsed number. NumberStyles.Integer allows surrounding spaces and a
        /// leading sign, so " 7 " and "-5" pass unchanged. Null, empty, "7.0" or "abc" throw
        /// FormatException.
        /// </summary>
        private static string RequireLeaveSqlInteger(string value)
        {
            long number;
            if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                throw new FormatException("A whole number was expected.");
            return value;
        }

        /// <summary>
        /// Accepts text that parses as a number in either the current or the invariant culture, so
        /// "2,5" passes where comma is the decimal mark; the value is returned in invariant form.
        /// </summary>
        private static string RequireLeaveSqlNumber(string value)
        {
            double number;
            // Current culture is tried first, so when both parse the current-culture reading wins.
            // NumberStyles.Float allows an exponent but no group separators, so "1e3" becomes 1000
            // and "1,000" fails under a period-decimal culture.
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number) &&
                !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                throw new FormatException("A number was expected.");
            // "R" keeps enough digits to read the same double back, and the invariant culture
            // writes a period with no grouping, so the text fits straight into SQL.
            return number.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only rejects a '#', because callers wrap this value in #...# date delimiters and a '#'
        /// inside would end the literal early. It does not check that the text is a date, and null
        /// passes.
        /// </summary>
        private static string RequireLeaveSqlDate(string value)
        {
            if (value != null && value.IndexOf('#') >= 0)
                throw new FormatException("A date was expected.");
            return value;
        }

        /// <summary>
        /// Returns the LeaveLapse of the first row for an active match of code, type and year as
        /// text. It returns "0" when no row matches or the column is DBNull. Only one row is read
        /// even if several match.
        /// </summary>
        public string getemployeeLeaveLapseByLeaveTypeId(string EmployeeCode, string LeaveTypeId, string Year)
        {
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            Year = RequireLeaveSqlInteger(Year);
            string _resultStr = "0";

            string strQuery = "SELECT LeaveTypeId, LeaveLapse, EmployeeLeaveBalanceId, Employees.EmployeeId, EmployeeCode, EmployeeName FROM EmployeesLeavesBalance INNER JOIN Employees ON EmployeesLeavesBalance.EmployeeId = Employees.EmployeeId where LeaveTypeId=" + LeaveTypeId + " and EmployeeCode='" + EscapeLeaveSqlText(EmployeeCode) + "' and LeaveYear=" + Year + " and RecordStatus=1 ";

            OleDbDataReader dr = eTime_ExecuteReader(strQuery);
            if (dr.Read())
            {
                _resultStr = dr["LeaveLapse"] == System.DBNull.Value ? "0" : System.Convert.ToString(dr["LeaveLapse"]);
            }
            // The reader is closed before returning so the connection behind it is freed for later
            // calls.
            dr.Close();

            return _resultStr;
        }

        // Import Leaves Balance For Calender Year
        public void ImportEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, double LeaveBalance, string Year, bool IsOverride = false, bool IsUpdateLeaveManualentry = true)
        {
            // The balance as the SQL below writes it, with a period as the decimal mark.
            string strLeaveBalance = LeaveBalance.ToString(CultureInfo.InvariantCulture);
            // Finds the active employee by code; an unknown or inactive code makes the method
            // write nothing. With no balance row for type and year, it inserts one with LeaveLapse
            // 0. Otherwise IsOverride picks between replacing and adding: stored 4 with 2.5
            // imported gives 2.5 when overriding and 6.5 when not. Each path logs the imported
            // amount to the credit history.
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            Year = RequireLeaveSqlInteger(Year);
            string EmployeeId = "";

            string strQuery = "SELECT EmployeeId from Employees where EmployeeCode='" + EscapeLeaveSqlText(EmployeeCode) + "'  and RecordStatus=1";
            object ObjEmpId = eTime_ExecuteScalar(strQuery);

            strQuery = "SELECT LeaveTypeEffFrom from LeaveTypes where LeaveTypeId=" + LeaveTypeId + "  and RecordStatus=1";
            DateTime LeaveTypeEffFrom = Convert.ToDateTime(eTime_ExecuteScalar(strQuery));

            if (ObjEmpId != null)
            {
                EmployeeId = ObjEmpId.ToString();

                strQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year + "";
                // count(*) is narrowed to Int16; only zero versus non-zero matters below.
                int LeaveCount = Convert.ToInt16(eTime_ExecuteScalar(strQuery));

                if (LeaveCount == 0)
                {
                    strQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + strLeaveBalance + "'," + Year + ",0)";
                    eTime_ExecuteNonQuery(strQuery);

                    // The history row is stamped with the current time to the second, while its
                    // cycle is the fixed 1900-01-01 marker rather than a date in Year.
                    strQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + strLeaveBalance + ")";

                    eTime_ExecuteNonQuery(strQuery);
                }
                else
                {
                    if (IsOverride)
                    {
                        strQuery = "Update EmployeesLeavesBalance set LeaveBalance=" + strLeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
                    }
                    else
                    {
                        strQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + strLeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
                    }

                    // A single update covers both the override and the add form, since they differ
                    // only in the SET expression.
                    eTime_ExecuteNonQuery(strQuery);

                    strQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + strLeaveBalance + ")";
                    eTime_ExecuteNonQuery(strQuery);

                }

                // Delete then insert keeps at most one manual entry per employee, type and cycle
                // #Year-01-01#, so importing again replaces the earlier entry instead of adding
                // one.
                if (IsUpdateLeaveManualentry)
                {
                    strQuery = "Delete from   EmployeeLeaveManualEntry  where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle=#" + Year + "-01-01#";
                    eTime_ExecuteNonQuery(strQuery);

                    // CreditedDate is today with no time part; the remark marks the row as coming
                    // from an import.
                    strQuery = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,Remarks)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + strLeaveBalance + ",'Imported From Excel')";
                    eTime_ExecuteNonQuery(strQuery);
                }
            }
        }

        // Import Leaves Balance For Financial Year
        public void CarryForwardEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, double LeaveBalance, string Year, string CreditedCycle, bool IsOverride)
        {
            // Same insert-or-update shape as the import, but the manual entry's cycle comes from
            // the caller rather than January 1 of Year, no credit history row is written, and the
            // manual entry is always replaced. CreditedCycle must be date text that fits between #
            // delimiters; only a '#' inside it is rejected.
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            Year = RequireLeaveSqlInteger(Year);
            CreditedCycle = RequireLeaveSqlDate(CreditedCycle);
            string EmployeeId = "";

            string strQuery = "SELECT EmployeeId from Employees where EmployeeCode='" + EscapeLeaveSqlText(EmployeeCode) + "'  and RecordStatus=1";
            object ObjEmpId = eTime_ExecuteScalar(strQuery);

            strQuery = "SELECT LeaveTypeEffFrom from LeaveTypes where LeaveTypeId=" + LeaveTypeId + "  and RecordStatus=1";
            DateTime LeaveTypeEffFrom = Convert.ToDateTime(eTime_ExecuteScalar(strQuery));

            if (ObjEmpId != null)
            {
                EmployeeId = ObjEmpId.ToString();

                strQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year + "";


                // Zero means no balance row exists yet for this employee, type and year.
                int LeaveCount = Convert.ToInt16(eTime_ExecuteScalar(strQuery));

                if (LeaveCount == 0)
                {
                    // A new row starts with LeaveLapse 0 whatever the carried amount is.
                    strQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
                    eTime_ExecuteNonQuery(strQuery);
                }
                else
                {
                    if (IsOverride)
                    {
                        strQuery = "Update EmployeesLeavesBalance set LeaveBalance=" + (LeaveBalance) + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
                    }
                    else
                    {
                        strQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + (LeaveBalance) + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
                    }

                    eTime_ExecuteNonQuery(strQuery);
                }

                // Leave Manual Entry
                strQuery = "Delete from   EmployeeLeaveManualEntry  where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle=#" + CreditedCycle + "#";
                // Removing any entry for the same cycle first keeps one closing-balance manual
                // entry per employee, type and cycle when the carry-forward runs again.
                eTime_ExecuteNonQuery(strQuery);

                // The remark marks the row as a carried-forward closing balance; Credited holds
                // the same amount applied to the balance above.
                strQuery = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,Remarks)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + CreditedCycle + "#," + LeaveBalance.ToString() + ",'Previous Year Closing Balance')";
                eTime_ExecuteNonQuery(strQuery);

            }
        }

        //Credit Employee Leave Balance For Calender Year
        public void CreditEmployeeLeaveBalanceByEmployeeId(string EmployeeId, string LeaveTypeId, double LeaveBalance, string Year1, string AutoAllotedOn, string CreditedCycle)
        {
            // Credits leave by employee id and always adds, never overwrites. If
            // OveEmpLeavesBalance has a value for this employee, type and cycle, that value
            // replaces the LeaveBalance argument: passing 1.5 while it holds 3 credits and logs 3.
            // The target LeaveYear is the year part of CreditedCycle. AutoAllotedOn is then stored
            // as the last automatic allotment date for this employee and type.
            EmployeeId = RequireLeaveSqlInteger(EmployeeId);
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            AutoAllotedOn = RequireLeaveSqlDate(AutoAllotedOn);
            CreditedCycle = RequireLeaveSqlDate(CreditedCycle);
            // Here CreditedCycle is compared as a quoted text literal, not as a #date#, so it is
            // escaped for quotes as well.
            string strQuery = "select LeaveBalance from OveEmpLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle='" + EscapeLeaveSqlText(CreditedCycle) + "'";

            object objResult = eTime_ExecuteScalar(strQuery);
            // Only a missing row keeps the caller's amount.
            if (objResult != null) LeaveBalance = Convert.ToDouble(objResult);

            // Convert.ToDateTime reads CreditedCycle with current-culture rules; text that is not
            // a date throws here, before anything is written.
            strQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Convert.ToDateTime(CreditedCycle).Year + "";
            int LeaveCount = Convert.ToInt16(eTime_ExecuteScalar(strQuery));
            if (LeaveCount == 0)
            {
                strQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Convert.ToDateTime(CreditedCycle).Year + ",0)";
                eTime_ExecuteNonQuery(strQuery);
            }
            else
            {
                strQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + (LeaveBalance) + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Convert.ToDateTime(CreditedCycle).Year + "";
                eTime_ExecuteNonQuery(strQuery);
            }

            // The history row uses the possibly replaced amount, so the log matches what was added
            // to the balance.
            strQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + CreditedCycle + "#," + LeaveBalance.ToString() + ")";

            eTime_ExecuteNonQuery(strQuery);

            // EmpAutoLeaveAllotHistory keeps one row per employee and type: inserted the first
            // time, afterwards only its AutoAllotedOn is moved.
            strQuery = "select count(*) from EmpAutoLeaveAllotHistory where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            LeaveCount = Convert.ToInt16(eTime_ExecuteScalar(strQuery));
            if (LeaveCount == 0)
            {
                strQuery = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + AutoAllotedOn + "#)";
                eTime_ExecuteNonQuery(strQuery);
            }
            else
            {
                strQuery = "Update  EmpAutoLeaveAllotHistory set AutoAllotedOn=#" + AutoAllotedOn + "# where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + "";
                eTime_ExecuteNonQuery(strQuery);
            }

        }

        // Update LeaveBalance By Employee and LeaveTypeId
        public void UpdateEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, double LeaveBalance, string Year)
        {
            // Sets the balance to an absolute value for one employee's type and year. Without a
            // matching balance row nothing changes, because no row is inserted. The code lookup
            // has no RecordStatus filter, so inactive employees match too. No history is written.
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            Year = RequireLeaveSqlInteger(Year);
            string EmployeeId = "";

            string strQuery = "SELECT EmployeeId from Employees where EmployeeCode='" + EscapeLeaveSqlText(EmployeeCode) + "'";
            EmployeeId = eTime_ExecuteScalar(strQuery).ToString();

            // Update Employee Leave Balance
            strQuery = "Update EmployeesLeavesBalance set LeaveBalance=" + (LeaveBalance) + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
            eTime_ExecuteNonQuery(strQuery);
        }

        // Update LeaveBalance By LeaveTypeId
        public void UpdateLeaveBalanceByLeaveTypeId(string LeaveTypeId, double LeaveBalance, string Year)
        {
            // Sets the same balance on every employee's row for this type and year and clears
            // IsLeaveCarryForwarded, so a later carry-forward deduction can flag those rows again.
            // No history is written.
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            Year = RequireLeaveSqlInteger(Year);
            // Update Employee Leave Balance
            string strQuery = "Update EmployeesLeavesBalance set LeaveBalance=" + (LeaveBalance) + ",IsLeaveCarryForwarded=0 where LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year + "";
            eTime_ExecuteNonQuery(strQuery);
        }

        // Update LeaveBalance By Employee and LeaveTypeId
        public void UpdateEmployeeLeaveBalanceByEmployeeIds(string EmployeeIds, string LeaveTypeId, double LeaveBalance, string Year)
        {
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            Year = RequireLeaveSqlInteger(Year);
            string strQuery = "";
            // EmployeeIds is a comma-separated list, and each item is checked on its own, so " 7"
            // passes with its space. An empty item, as from a trailing comma, throws partway
            // through and leaves the employees before it already written.
            string[] Employees = EmployeeIds.Split(',');
            for (int i = 0; i < Employees.Length; i++)
            {
                string EmployeeId = RequireLeaveSqlInteger(Employees[i]);
                strQuery = "Select Count(*) From EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                int LeaveCount = Convert.ToInt16(eTime_ExecuteScalar(strQuery));
                if (LeaveCount > 0)
                {
                    // IN with a single value acts as an equality test, so only this employee's row
                    // is set to the given value.
                    strQuery = "Update EmployeesLeavesBalance set LeaveBalance=" + (LeaveBalance) + " where LeaveTypeId in (" + LeaveTypeId + ") and EmployeeId in (" + EmployeeId + ") and LeaveYear=" + Year + "";
                    eTime_ExecuteNonQuery(strQuery);
                }
                else
                {
                    // The new row leaves LeaveLapse to the column default, unlike the other
                    // inserts, which write 0.
                    strQuery = "Insert Into EmployeesLeavesBalance(EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear) values(" + EmployeeId + "," + LeaveTypeId + "," + (LeaveBalance) + "," + Year + ")";
                    eTime_ExecuteNonQuery(strQuery);
                }

                strQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ")";

                eTime_ExecuteNonQuery(strQuery);

                // Manual entries are appended without deleting earlier ones, so each edit for the
                // same cycle adds another row.
                strQuery = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,Remarks)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ",'Edit Leave Balance')";

                eTime_ExecuteNonQuery(strQuery);
            }
        }

        // Update LeaveBalance By Employee and LeaveTypeId
        public void DeductEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, string LeaveBalance, double LeaveLapse, string Year)
        {
            // When no row exists, LeaveBalance (normalized to invariant text) becomes the new
            // balance. When one exists, only LeaveLapse is used: it is subtracted, stored as
            // LeaveLapse, and the row is flagged as carried forward. Balance 10 with LeaveLapse 3
            // gives 7, LeaveLapse 3 and IsLeaveCarryForwarded 1.
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            LeaveBalance = RequireLeaveSqlNumber(LeaveBalance);
            Year = RequireLeaveSqlInteger(Year);
            string EmployeeId = "";

            string strQuery = "SELECT EmployeeId from Employees where EmployeeCode='" + EscapeLeaveSqlText(EmployeeCode) + "'";
            // The lookup has no RecordStatus filter, so an inactive employee's code still
            // resolves.
            EmployeeId = eTime_ExecuteScalar(strQuery).ToString();

            strQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year + "";
            int LeaveCount = Convert.ToInt16(eTime_ExecuteScalar(strQuery));

            if (LeaveCount == 0)
            {
                strQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
                eTime_ExecuteNonQuery(strQuery);

            }
            else
            {
                // Update Employee Leave Balance
                strQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + (LeaveLapse) + ",LeaveLapse=" + LeaveLapse + ",IsLeaveCarryForwarded=1 where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
                eTime_ExecuteNonQuery(strQuery);
            }
        }

        // Update LeaveBalance  By EmployeeId
        public void ZeroEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string Year)
        {
            // Sets one employee's balance to zero and logs a history row with Credited 0, using
            // the current time for both CreditedDate and CreditedCycle.
            EmployeeId = RequireLeaveSqlInteger(EmployeeId);
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            Year = RequireLeaveSqlInteger(Year);
            // Update Employee Leave Balance
            string strQuery = "Update EmployeesLeavesBalance set LeaveBalance=0 where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
            eTime_ExecuteNonQuery(strQuery);

            //Record In History
            strQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,0)";
            eTime_ExecuteNonQuery(strQuery);
        }

        // Deduct LeaveBalance By EmployeeCode
        public void DeductEmployeeLeaveBalanceForFinancialYear(string EmployeeCode, string LeaveTypeId, string LeaveBalance, double LeaveLapse, string Year)
        {
            // Only LeaveLapse drives this update: it is subtracted, stored and flagged as carried
            // forward, as in the overload above, but no row is inserted when none exists. The
            // history row records 0 at the current time.
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            Year = RequireLeaveSqlInteger(Year);
            string EmployeeId = "";

            string strQuery = "SELECT EmployeeId from Employees where EmployeeCode='" + EscapeLeaveSqlText(EmployeeCode) + "'";
            EmployeeId = eTime_ExecuteScalar(strQuery).ToString();

            // Update Employee Leave Balance
            strQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + (LeaveLapse) + ",LeaveLapse=" + LeaveLapse + ",IsLeaveCarryForwarded=1 where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
            eTime_ExecuteNonQuery(strQuery);

            //Record In History
            strQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,0)";
            eTime_ExecuteNonQuery(strQuery);
        }

        // Deduct LeaveBalance By EmployeeId Only
        public void DeductEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string LeaveBalance, string Year)
        {
            // This overload takes the employee id directly and is told apart by its four string
            // parameters. It subtracts LeaveBalance from the year's row. When no row exists it
            // inserts the amount negated, so "2.5" is stored as -2.5.
            EmployeeId = RequireLeaveSqlInteger(EmployeeId);
            LeaveTypeId = RequireLeaveSqlInteger(LeaveTypeId);
            LeaveBalance = RequireLeaveSqlNumber(LeaveBalance);
            Year = RequireLeaveSqlInteger(Year);
            string strQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year + "";
            int LeaveCount = Convert.ToInt16(eTime_ExecuteScalar(strQuery));

            if (LeaveCount == 0)
            {
                strQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','-" + LeaveBalance + "'," + Year + ",0)";
                eTime_ExecuteNonQuery(strQuery);

            }
            else
            {
                // Update Employee Leave Balance
                strQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + (LeaveBalance) + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
                eTime_ExecuteNonQuery(strQuery);
            }

            //Record In History
            strQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,-" + LeaveBalance.ToString() + ")";
            eTime_ExecuteNonQuery(strQuery);

        }

        #endregion For Leave Credit
    }
}
