/*
 * Reshapes an employee's other leave entries so they stop overlapping the LeaveDate..ToDate range
 * of the entry being saved, and keeps EmployeesLeavesBalance in step. Each public method runs four
 * passes in a fixed order, and each pass reads its matching rows and issues an update, delete or
 * insert per row. Rows lying inside the range are deleted, rows crossing its start are cut to end
 * the day before it, rows crossing its end are moved to start the day after it, and rows covering
 * the whole range are split in two around it. Approved days a row loses are credited back to the
 * balance row for its leave type, employee and start year, and the cut-at-start pass can also
 * debit or credit when it copies the new entry's approval onto the row. Three private helpers turn
 * values into text for the concatenated SQL.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using eTimeMate;

namespace ralroNor
{
    namespace Data_Access_Layler
    {

        public partial class EmployeeLeaveEntryManagement : DatabaseGlobal
        {
            /// <summary>
            /// The entry's own EmployeeLeaveEntryId is excluded from every pass, so it never trims
            /// itself. The passes must stay in this order because each later query sees rows as
            /// earlier passes left them. For example, with a new range of days 10 to 15, a row from
            /// day 8 to 15 is cut by pass two to end on day 9 and then no longer matches the split
            /// pass. Without that cut, the split pass would insert a tail running from day 16 to
            /// day 15.
            /// </summary>
            public void CheckEmployeeLeaveEntry(ClassObj.EmployeeLeaveEntry objEmployeeLeaveEntry)
            {
                // Pass one selects rows lying wholly inside the new range, for example days 11 to
                // 13 against 10 to 15.
                string query = "select * from EmployeeLeaveEntries where LeaveDate>=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and ToDate<=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
                    ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId);
                // When the new entry's LeaveStatus converts to exactly 0.5, the query is narrowed
                // to rows of the new entry's LeaveTypeId, so rows of other types are left as they
                // are. Every pass in this method repeats the same narrowing.
                if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == 0.5)
                {
                    query = "select * from EmployeeLeaveEntries where LeaveDate>=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and ToDate<=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
                    ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId) + " and LeaveTypeId=" + ToSqlNumber(objEmployeeLeaveEntry.LeaveTypeId);
                }
                // Each row is handled on its own: the refund is issued first and the delete
                // second, so the refund still uses the row's own dates and status.
                OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(query);

                while (objOleDbDataReader.Read())
                {
                    bool isApproved = Convert.ToBoolean(objOleDbDataReader["IsApproved"]);
                    if (isApproved)
                    {
                        // The refund is what GetLeaveDays counts for the row's full
                        // LeaveDate..ToDate at its own LeaveStatus. It goes to the balance row
                        // matched by the row's type, its employee and the calendar year of its
                        // LeaveDate, so a row crossing a year end is refunded entirely to its
                        // start year.
                        double leaveDays = CommonFunction.GetLeaveDays(objOleDbDataReader["LeaveDate"].ToString(), objOleDbDataReader["ToDate"].ToString(), objOleDbDataReader["LeaveStatus"].ToString());
                        // Invariant culture keeps a value such as 1.5 written as 1.5 rather than
                        // 1,5 under cultures that use a comma decimal separator. The type,
                        // employee and year are concatenated exactly as the reader returns them.
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                            + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }

                    // Approved and unapproved rows are both deleted; only approved ones change the
                    // balance.
                    query = "Delete From EmployeeLeaveEntries Where EmployeeLeaveEntryId=" + objOleDbDataReader["EmployeeLeaveEntryId"];
                    eTime_ExecuteNonQuery(query);
                }
                // The reader is closed before the variable is reassigned to the next pass's
                // reader.
                objOleDbDataReader.Close();


                // Pass two selects rows that start on or before the new LeaveDate and end inside
                // the new range, for example days 8 to 12 against 10 to 15. A row starting exactly
                // on the new LeaveDate and ending inside the range was already deleted in pass
                // one.
                query = "select * from EmployeeLeaveEntries where ToDate>=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and LeaveDate<=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and ToDate<=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
                ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId);
                if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == 0.5)
                {
                    query = "select * from EmployeeLeaveEntries where ToDate>=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and LeaveDate<=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and ToDate<=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
                       ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId) + " and LeaveTypeId=" + ToSqlNumber(objEmployeeLeaveEntry.LeaveTypeId);
                }
                objOleDbDataReader = eTime_ExecuteReader(query);
                while (objOleDbDataReader.Read())
                {
                    // The row is cut to end the day before the new start (8..12 becomes 8..9) and
                    // takes the new entry's approval flag. The bool is concatenated as True or
                    // False. The reader still holds the pre-update values used below.
                    string query1 = "Update EmployeeLeaveEntries set ToDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd") + "' , IsApproved=" + Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) + " Where EmployeeLeaveEntryId=" + objOleDbDataReader["EmployeeLeaveEntryId"];
                    eTime_ExecuteNonQuery(query1);
                    // The old approval state is read from the reader, which still holds the values
                    // from before the update. Days are counted from the old start to the day before
                    // the request's LeaveDate. If approval turns on, that count is debited. If
                    // approval turns off, it is credited. The days cut off are credited whenever
                    // the entry was approved.
                    if (!Convert.ToBoolean(objOleDbDataReader["IsApproved"]) && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        double leaveDays = CommonFunction.GetLeaveDays(objOleDbDataReader["LeaveDate"].ToString(), Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd"), objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                            + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }
                    else if (Convert.ToBoolean(objOleDbDataReader["IsApproved"]) && !Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        double leaveDays = CommonFunction.GetLeaveDays(objOleDbDataReader["LeaveDate"].ToString(), Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd"), objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                            + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }
                    // Example: an approved row 8..12 and an approved new entry 10..15 leave the
                    // flag unchanged, so neither branch above runs, and only 10..12 is credited
                    // here. If the new entry is unapproved, the branch above credits 8..9 and this
                    // credits 10..12, so the row's whole old span is returned.
                    if (Convert.ToBoolean(objOleDbDataReader["IsApproved"]))
                    {
                        // The cut-off part runs from the new LeaveDate, passed as is, to the row's
                        // old ToDate from the reader.
                        double leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objOleDbDataReader["ToDate"].ToString(), objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                            + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }
                }
                objOleDbDataReader.Close();

                // Pass three selects rows starting inside the new range. Rows fully inside it are
                // gone after pass one, so the remaining matches run past the new ToDate, for
                // example days 13 to 18 against 10 to 15.
                query = "select * from EmployeeLeaveEntries where LeaveDate>=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and LeaveDate<=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
             ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId);
                if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == 0.5)
                {
                    query = "select * from EmployeeLeaveEntries where LeaveDate>=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and LeaveDate<=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
                       ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId) + " and LeaveTypeId=" + ToSqlNumber(objEmployeeLeaveEntry.LeaveTypeId);
                }
                objOleDbDataReader = eTime_ExecuteReader(query);
                while (objOleDbDataReader.Read())
                {
                    // The row is moved to start the day after the new end (13..18 becomes 16..18).
                    // Its ToDate and approval are kept.
                    string query1 = "Update EmployeeLeaveEntries set LeaveDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).AddDays(+1).ToString("yyyy-MM-dd") + "' Where EmployeeLeaveEntryId=" + objOleDbDataReader["EmployeeLeaveEntryId"];
                    eTime_ExecuteNonQuery(query1);
                    // Only an approved row changes the balance here, since an unapproved row's
                    // days were never debited by this code.
                    if (Convert.ToBoolean(objOleDbDataReader["IsApproved"]))
                    {
                        // The credit runs from the row's old LeaveDate, still held by the reader,
                        // to the new ToDate: 13..15 in the example. The year still comes from the
                        // old LeaveDate, not from the moved start.
                        double leaveDays = CommonFunction.GetLeaveDays(objOleDbDataReader["LeaveDate"].ToString(), objEmployeeLeaveEntry.ToDate, objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                           + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }
                }
                objOleDbDataReader.Close();
                // Pass four selects rows covering the whole new range, for example days 5 to 20
                // against 10 to 15. Rows that also met an earlier pass's condition were reshaped
                // there: one ending exactly on ToDate was cut by pass two, and one starting
                // exactly on LeaveDate was moved by pass three. Those rows no longer match here.
                query = "select * from EmployeeLeaveEntries where LeaveDate<=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and ToDate>=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
                  ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId);

                if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == 0.5)
                {
                    query = "select * from EmployeeLeaveEntries where LeaveDate<=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and ToDate>=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
                       ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId) + " and LeaveTypeId=" + ToSqlNumber(objEmployeeLeaveEntry.LeaveTypeId);
                }
                objOleDbDataReader = eTime_ExecuteReader(query);
                while (objOleDbDataReader.Read())
                {
                    // The row's old end is kept for the tail copy, because the row itself is cut
                    // to end before the new range.
                    String d1 = Convert.ToDateTime(objOleDbDataReader["ToDate"]).ToString("yyyy-MM-dd");
                    // The approval flag goes into the insert as the text 1 or 0.
                    String IsApproved = Convert.ToBoolean(objOleDbDataReader["IsApproved"]) ? "1" : "0";
                    // A null LeaveSubCategory is written as an empty string.
                    String LeaveSubCategory = objOleDbDataReader["LeaveSubCategory"] == System.DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["LeaveSubCategory"]);

                    // The insert creates the tail segment, running from the day after the new
                    // ToDate to the row's old end (16..20 in the example). It copies the row's
                    // type, status, duration, approval, approver, application status and
                    // subcategory. EmployeeId, Remarks, LastModifiedBy and ApplicableSession come
                    // from the new entry instead, with single quotes doubled.
                    String query1 = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,ApplicableSession,LeaveApplicationStatus,LeaveSubCategory)values('"
                        + ToSqlText(objOleDbDataReader["LeaveTypeId"]) + "','" + ToSqlText(objOleDbDataReader["LeaveStatus"]) + "','" + ToSqlText(objOleDbDataReader["LeaveDuration"]) + "','"
                        + ToSqlText(objEmployeeLeaveEntry.EmployeeId) + "',#" + Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "#,#"
                        + d1 + "#,'" + IsApproved + "','"
                        + ToSqlText(objOleDbDataReader["ApprovedBy"]) + "','" + Convert.ToString((object)objEmployeeLeaveEntry.Remarks).Replace("'", "''") + "','" + Convert.ToString((object)objEmployeeLeaveEntry.LastModifiedBy).Replace("'", "''")
                        + "','" + Convert.ToString((object)objEmployeeLeaveEntry.ApplicableSession).Replace("'", "''") + "','" + ToSqlText(objOleDbDataReader["LeaveApplicationStatus"]) + "','" + ToSqlText(LeaveSubCategory) + "')";
                    eTime_ExecuteNonQuery(query1);
                    // This head trim turns 5..20 into 5..9. It is only built here and runs at the
                    // end of the row's handling, after the balance change.
                    query1 = "Update EmployeeLeaveEntries set ToDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd") + "' where EmployeeLeaveEntryId="
                        + objOleDbDataReader["EmployeeLeaveEntryId"];
                    // Both branches credit the same amount: GetLeaveDays over the new range at the
                    // row's status, 10..15 in the example, whichever approval the new entry
                    // carries. An unapproved row changes nothing. The tail keeps the row's
                    // approval, so the head and tail days stay debited.
                    if (Convert.ToBoolean(objOleDbDataReader["IsApproved"]) && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        double leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                       + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }
                    else if (Convert.ToBoolean(objOleDbDataReader["IsApproved"]) && !Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        double leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                               + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }

                    // The head trim built above runs here.
                    eTime_ExecuteNonQuery(query1);
                }
                objOleDbDataReader.Close();
            }

            /// <summary>
            /// Runs the same four passes as CheckEmployeeLeaveEntry, with two differences. The
            /// first pass reads EmployeeLeaveEntryApprovals. No pass is narrowed by LeaveTypeId,
            /// whatever the LeaveStatus is.
            /// </summary>
            public void CheckEmployeeLeaveEntryMultiAproval(ClassObj.EmployeeLeaveEntry objEmployeeLeaveEntry)
            {
                // Rows are matched on LeaveFromDate and LeaveToDate lying inside the new range for
                // the same employee. Unlike the other passes, this query has no
                // EmployeeLeaveEntryId filter.
                string query = "select * from EmployeeLeaveEntryApprovals where LeaveFromDate>=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and LeaveToDate<=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId);
                OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(query);

                while (objOleDbDataReader.Read())
                {
                    bool isApproved = Convert.ToBoolean(objOleDbDataReader["IsApproved"]);
                    if (isApproved)
                    {
                        // The refund uses the approval row's own LeaveFromDate, LeaveToDate and
                        // LeaveStatus, and the balance row for the year of LeaveFromDate.
                        double leaveDays = CommonFunction.GetLeaveDays(objOleDbDataReader["LeaveFromDate"].ToString(), objOleDbDataReader["LeaveToDate"].ToString(), objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                            + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveFromDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }

                    // The delete targets EmployeeLeaveEntries, found by the EmployeeLeaveEntryId
                    // column of the approval row being read. The approval row itself is not
                    // removed by this method.
                    query = "Delete From EmployeeLeaveEntries Where EmployeeLeaveEntryId=" + objOleDbDataReader["EmployeeLeaveEntryId"];
                    eTime_ExecuteNonQuery(query);
                }
                objOleDbDataReader.Close();


                // Passes two to four work on EmployeeLeaveEntries exactly as in
                // CheckEmployeeLeaveEntry, with the saved entry's own id excluded, but they cover
                // every leave type.
                query = "select * from EmployeeLeaveEntries where ToDate>=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and LeaveDate<=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and ToDate<=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
                ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId);
                objOleDbDataReader = eTime_ExecuteReader(query);
                while (objOleDbDataReader.Read())
                {
                    // The row is cut to end the day before the new start and takes the new
                    // approval flag. The balance rules that follow match pass two of
                    // CheckEmployeeLeaveEntry: a flag change debits or credits the kept part, and
                    // an approved row has its cut-off part credited.
                    string query1 = "Update EmployeeLeaveEntries set ToDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd") + "' , IsApproved=" + Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) + " Where EmployeeLeaveEntryId=" + objOleDbDataReader["EmployeeLeaveEntryId"];
                    eTime_ExecuteNonQuery(query1);
                    if (!Convert.ToBoolean(objOleDbDataReader["IsApproved"]) && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        double leaveDays = CommonFunction.GetLeaveDays(objOleDbDataReader["LeaveDate"].ToString(), Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd"), objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                            + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }
                    else if (Convert.ToBoolean(objOleDbDataReader["IsApproved"]) && !Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        double leaveDays = CommonFunction.GetLeaveDays(objOleDbDataReader["LeaveDate"].ToString(), Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd"), objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                            + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }
                    if (Convert.ToBoolean(objOleDbDataReader["IsApproved"]))
                    {
                        double leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objOleDbDataReader["ToDate"].ToString(), objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                            + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }
                }
                objOleDbDataReader.Close();

                // Rows starting inside the new range are moved to begin the day after its end. If
                // such a row was approved, the days from its old start through the new ToDate are
                // credited.
                query = "select * from EmployeeLeaveEntries where LeaveDate>=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and LeaveDate<=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
             ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId);
                objOleDbDataReader = eTime_ExecuteReader(query);
                while (objOleDbDataReader.Read())
                {
                    string query1 = "Update EmployeeLeaveEntries set LeaveDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).AddDays(+1).ToString("yyyy-MM-dd") + "' Where EmployeeLeaveEntryId=" + objOleDbDataReader["EmployeeLeaveEntryId"];
                    eTime_ExecuteNonQuery(query1);
                    if (Convert.ToBoolean(objOleDbDataReader["IsApproved"]))
                    {
                        double leaveDays = CommonFunction.GetLeaveDays(objOleDbDataReader["LeaveDate"].ToString(), objEmployeeLeaveEntry.ToDate, objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                           + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }
                }
                objOleDbDataReader.Close();
                // Rows covering the whole new range are split: a tail copy is inserted after the
                // new ToDate and the original is trimmed to end before the new LeaveDate.
                query = "select * from EmployeeLeaveEntries where LeaveDate<=#" + ToSqlDate(objEmployeeLeaveEntry.LeaveDate) + "# and ToDate>=#" + ToSqlDate(objEmployeeLeaveEntry.ToDate) + "# and EmployeeId=" + ToSqlNumber(objEmployeeLeaveEntry.EmployeeId) + " and EmployeeLeaveEntryId<>" +
                  ToSqlNumber(objEmployeeLeaveEntry.EmployeeLeaveEntryId);

                objOleDbDataReader = eTime_ExecuteReader(query);
                while (objOleDbDataReader.Read())
                {
                    String d1 = Convert.ToDateTime(objOleDbDataReader["ToDate"]).ToString("yyyy-MM-dd");
                    String IsApproved = Convert.ToBoolean(objOleDbDataReader["IsApproved"]) ? "1" : "0";
                    String LeaveSubCategory = objOleDbDataReader["LeaveSubCategory"] == System.DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["LeaveSubCategory"]);

                    String query1 = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,ApplicableSession,LeaveApplicationStatus,LeaveSubCategory)values('"
                        + ToSqlText(objOleDbDataReader["LeaveTypeId"]) + "','" + ToSqlText(objOleDbDataReader["LeaveStatus"]) + "','" + ToSqlText(objOleDbDataReader["LeaveDuration"]) + "','"
                        + ToSqlText(objEmployeeLeaveEntry.EmployeeId) + "',#" + Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "#,#"
                        + d1 + "#,'" + IsApproved + "','"
                        + ToSqlText(objOleDbDataReader["ApprovedBy"]) + "','" + Convert.ToString((object)objEmployeeLeaveEntry.Remarks).Replace("'", "''") + "','" + Convert.ToString((object)objEmployeeLeaveEntry.LastModifiedBy).Replace("'", "''")
                        + "','" + Convert.ToString((object)objEmployeeLeaveEntry.ApplicableSession).Replace("'", "''") + "','" + ToSqlText(objOleDbDataReader["LeaveApplicationStatus"]) + "','" + ToSqlText(LeaveSubCategory) + "')";
                    eTime_ExecuteNonQuery(query1);
                    query1 = "Update EmployeeLeaveEntries set ToDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd") + "' where EmployeeLeaveEntryId="
                        + objOleDbDataReader["EmployeeLeaveEntryId"];
                    // If the row was approved, the days of the new range are credited, whichever
                    // approval the new entry carries.
                    if (Convert.ToBoolean(objOleDbDataReader["IsApproved"]) && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        double leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                       + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }
                    else if (Convert.ToBoolean(objOleDbDataReader["IsApproved"]) && !Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        double leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objOleDbDataReader["LeaveStatus"].ToString());
                        string queryReverseLeave = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) + " where LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString() + " and EmployeeId=" + objOleDbDataReader["EmployeeId"].ToString()
                               + " and LeaveYear=" + Convert.ToDateTime(objOleDbDataReader["LeaveDate"]).Year;
                        eTime_ExecuteNonQuery(queryReverseLeave);
                    }

                    // The head trim runs last, after the insert and the balance change.
                    eTime_ExecuteNonQuery(query1);
                }
                objOleDbDataReader.Close();
            }

            /// <summary>
            /// Doubles single quotes so the value can sit inside a quoted SQL literal.
            /// Convert.ToString turns null and DBNull into an empty string.
            /// </summary>
            private static string ToSqlText(object value)
            {
                return Convert.ToString(value).Replace("'", "''");
            }

            /// <summary>
            /// Parses with Convert.ToDateTime, which reads strings in the current culture, and
            /// formats the result as yyyy-MM-dd for the #…# date literals. A null value becomes
            /// DateTime.MinValue, which is written as 0001-01-01.
            /// </summary>
            private static string ToSqlDate(object value)
            {
                return Convert.ToDateTime(value).ToString("yyyy-MM-dd");
            }

            /// <summary>
            /// Returns a long, so only a number reaches the SQL text. A null value gives 0, text
            /// that is not a whole number throws FormatException, and a double is rounded to a
            /// whole number.
            /// </summary>
            private static long ToSqlNumber(object value)
            {
                return Convert.ToInt64(value);
            }
        }
    }
}
