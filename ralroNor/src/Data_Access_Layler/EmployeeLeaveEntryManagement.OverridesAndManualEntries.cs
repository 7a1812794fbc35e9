/*
 * Maintains per-employee leave data in an OleDb database by building SQL text from caller input.
 * The data covers override rows for a credited cycle, manual credit entries and one yearly balance
 * row per employee, leave type and year. AsInteger and AsNumber check strings before they are
 * concatenated into queries, throwing FormatException so nothing is written on bad input. Setting
 * an override writes the override row first, then swaps the old credit for the new value in the
 * yearly balance row, creating that row when it is missing. Deleting a manual entry takes its
 * credit off the same yearly row, and the current year's manual entries are summed and passed to
 * ImportEmployeeLeaveBalance.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using eTimeMate;
using ralroNor.ClassObj;
using System.Web;

namespace ralroNor.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryManagement : DatabaseGlobal
    {
        LoggingManagement objLoggingManagement = new LoggingManagement();

        /// <summary>
        /// Only checks the value: the caller's string is returned as given, not the parsed number,
        /// once it parses as a whole number within the long range.
        /// </summary>
        private static string AsInteger(string value)
        {
            long number;
            if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                throw new FormatException("Value is not a whole number.");
            return value;
        }

        private static string AsNumber(string value)
        {
            double number;
            // Accepts either the invariant or the current culture's decimal separator. The
            // number is returned in invariant form, so the SQL always gets a period separator.
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                && !double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                throw new FormatException("Value is not a number.");
            // The "R" format keeps the parsed double exact; for example, "2,5" under a
            // comma-decimal current culture fails the invariant parse and comes back as "2.5".
            return number.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An OveEmpLeavesBalanceId of "0" inserts a new override for the cycle. Any other value
        /// must be a whole number, and only that row's balance and remarks are updated; its stored
        /// cycle, employee and type stay as they are.
        /// </summary>
        public void overrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId, string LeaveBalance, string CreditedCycle, string EmployeeId, string LeaveTypeId, string Remarks)
        {
            string sQueryIns = "";
            Object oCredited;
            Object oPrevious = null;
            // Doubling single quotes keeps the remarks inside the quoted SQL literal; a null
            // remark is concatenated as empty text.
            if (Remarks != null) Remarks = Remarks.Replace("'", "''");
            EmployeeId = AsInteger(EmployeeId);
            LeaveTypeId = AsInteger(LeaveTypeId);
            LeaveBalance = AsNumber(LeaveBalance);
            // Throws a FormatException before anything is written when the cycle isn't a date;
            // the SQL gets the date in yyyy-MM-dd form.
            CreditedCycle = Convert.ToDateTime(CreditedCycle).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (OveEmpLeavesBalanceId != "0")
            {
                // Read before the update below overwrites it, so the yearly balance can take out
                // the value this override last put in.
                oPrevious = eTime_ExecuteScalar("select LeaveBalance from OveEmpLeavesBalance where OveEmpLeavesBalanceId=" + AsInteger(OveEmpLeavesBalanceId));
                sQueryIns = "Update OveEmpLeavesBalance set LeaveBalance='" + LeaveBalance + "',Remarks='" + Remarks + "' where OveEmpLeavesBalanceId=" + AsInteger(OveEmpLeavesBalanceId);
            }
            else
            {
                sQueryIns = "insert into OveEmpLeavesBalance(CreditedCycle,EmployeeId,LeaveTypeId,LeaveBalance,Remarks) values('" + CreditedCycle + "','" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "','" + Remarks + "')";
            }
            eTime_ExecuteNonQuery(sQueryIns);

            // Looks up the credit history row for the same employee, leave type and cycle date,
            // with # delimiting the date literal.
            sQueryIns = "select Credited from EmployeeLeaveCreditHistory where EmployeeId=" + EmployeeId + " and CreditedCycle=#" + CreditedCycle + "# and LeaveTypeId=" + LeaveTypeId;
            oCredited = eTime_ExecuteScalar(sQueryIns);
            // With no history row, the value taken out equals the new balance, so an existing
            // yearly row nets to no change.
            if (oCredited == null) oCredited = LeaveBalance;
            // An existing override already replaced the credit, so its value is what is swapped out.
            else if (oPrevious != null && oPrevious != DBNull.Value) oCredited = oPrevious;

            // The yearly row is keyed by the calendar year of the cycle date.
            sQueryIns = "select count(*) from EmployeesLeavesBalance where EmployeeId=" + EmployeeId + " and LeaveYear=" + Convert.ToDateTime(CreditedCycle).Year + " and LeaveTypeId=" + LeaveTypeId;
            int iCnt = eTime_ExecuteScalarInt(sQueryIns);

            if (iCnt == 0)
            {
                // A missing yearly row is created with the override value as its whole balance and
                // LeaveLapse 0.
                sQueryIns = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)"
                           + "values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Convert.ToDateTime(CreditedCycle).Year + ",0)";
                eTime_ExecuteNonQuery(sQueryIns);
            }
            else
            {
                // Example: history credit 2, new override 3, yearly balance 10 gives 10 - 2 + 3 =
                // 11. Overriding the same row to 1 later uses the previous 3, giving 11 - 3 + 1 =
                // 9.
                sQueryIns = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + Convert.ToDouble(oCredited, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + "+" + LeaveBalance + "  where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Convert.ToDateTime(CreditedCycle).Year;
                eTime_ExecuteNonQuery(sQueryIns);
            }

        }

        public void DeleteoverrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId)
        {
            // Removes only the override row, by its checked id.
            string sQuery = "Delete from OveEmpLeavesBalance where OveEmpLeavesBalanceId=" + AsInteger(OveEmpLeavesBalanceId);

            eTime_ExecuteNonQuery(sQuery);
        }

        public OverrideEmpLeaveBalance GetoverrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId)
        {
            string sQuery = "Select * from OveEmpLeavesBalance where OveEmpLeavesBalanceId=" + AsInteger(OveEmpLeavesBalanceId);
            OleDbDataReader oDbTables = eTime_ExecuteReader(sQuery);

            OverrideEmpLeaveBalance objOverrideEmpLeaveBalance = new OverrideEmpLeaveBalance();
            // With no matching row, the returned object keeps its default property values instead
            // of being null.
            if (oDbTables.Read())
            {
                // Convert.ToInt16 throws OverflowException for ids above 32767.
                objOverrideEmpLeaveBalance.OveEmpLeavesBalanceId = Convert.ToInt16(oDbTables["OveEmpLeavesBalanceId"]);
                objOverrideEmpLeaveBalance.LeaveBalance = oDbTables["LeaveBalance"].ToString();
                objOverrideEmpLeaveBalance.CreditedCycle = oDbTables["CreditedCycle"].ToString();
                objOverrideEmpLeaveBalance.EmployeeId = oDbTables["EmployeeId"].ToString();
                objOverrideEmpLeaveBalance.LeaveTypeId = oDbTables["LeaveTypeId"].ToString();
                objOverrideEmpLeaveBalance.Remarks = oDbTables["Remarks"].ToString();
            }
            oDbTables.Close();
            return objOverrideEmpLeaveBalance;
        }

        /// <summary>
        /// The parameters are typed, so they go into the SQL without string checks.
        /// </summary>
        public void DeleteEmployeeLeaveManualEntry(int EmployeeLeaveManualEntryId, int LeaveTypeId, int EmployeeId, double Credited, int Year)
        {
            string sQuery = string.Empty;

            sQuery = "DELETE FROM EmployeeLeaveManualEntry where EmployeeLeaveManualEntryId=" + EmployeeLeaveManualEntryId;

            eTime_ExecuteNonQuery(sQuery);

            // Takes the removed entry's credit off that year's balance; for example, a balance of
            // 12 with a credit of 1.5 becomes 10.5. When no yearly row matches, nothing changes.
            sQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + Credited.ToString(CultureInfo.InvariantCulture) + " where LeaveTypeId=" + LeaveTypeId
                    + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
            eTime_ExecuteNonQuery(sQuery);
        }

        public void UpdateManualEmployeeLeaveAssignment(string EmployeeId, string LeaveTypeId, bool IsUpdateLeaveManualentry = true)
        {
            // The window runs from January 1 of the current year through today, both as yyyy-MM-dd
            // text.
            string dtFrom = Convert.ToString(DateTime.Now.Year) + @"-01-01";
            string dtTo = DateTime.Now.ToString("yyyy-MM-dd");

            string sQuery = "select * from EmployeeLeaveManualEntry where EmployeeId=" + AsInteger(EmployeeId) + " and LeaveTypeId=" + AsInteger(LeaveTypeId) + " and CreditedCycle between #" + dtFrom + "# and #" + dtTo + "#";
            DataTable dtEmployeesLeavesBalance = new DataTable();
            eTime_FillDataTable(sQuery, "", dtEmployeesLeavesBalance);

            double Credited = 0;
            string CreditedYear = "";
            // CreditedYear takes the year of the last row read, and the window keeps every row
            // within the current year.
            foreach (DataRow dr in dtEmployeesLeavesBalance.Rows)
            {
                Credited += Convert.ToDouble(dr["Credited"]);
                CreditedYear = Convert.ToDateTime(dr["CreditedCycle"]).Year.ToString();
            }
            // Zero or negative totals, including an empty result, skip the import. The import is
            // keyed by employee code, which is looked up from the id.
            if (Credited > 0)
            {
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                string employeeCode = objEmployeeManagement.GetEmployeeCodeByEmployeeId(EmployeeId);
                ImportEmployeeLeaveBalance(employeeCode, LeaveTypeId, Credited, CreditedYear, false, IsUpdateLeaveManualentry);
            }

        }
    }
}
