/*
 * Assigns one leave request to many employees at once and keeps the related approval rows in step,
 * building SQL text and running it through the base class's eTime_ helpers. Each Assign method
 * walks objEmployeeLeaveEntry.EmployeeIds and writes each id into the shared entry object in turn.
 * It checks that employee's yearly balance row, compares the stored balance with the day count
 * from CommonFunction.GetLeaveDays, and inserts an EmployeeLeaveEntries row. The upload-only
 * variant has no balance deduction step, and the migration variant creates a missing balance row
 * instead of refusing. One status line per employee is appended to a single string returned to the
 * caller. The multi-approval update moves approval rows to a new date range and marks approval
 * levels for role groups that list the employee.
 */
using System;
using System.Linq;
using System.Data;
using ralroNor;
using ralroNor.Data_Access_Layler;

namespace ralroNor.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryManagement :eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// For each employee id, finds the leave approval workflow for the employee's location. If
        /// the range changed, it moves that employee's approval rows from the old dates to the new
        /// ones. It then sets IsApproved=1 on the rows of each of the workflow's three role-group
        /// levels whose member list contains the employee, but only when the entry itself is
        /// approved.
        /// </summary>
        public void AssignEmployeeLeaveEntryForMultiApprovalUpdate(ClassObj.EmployeeLeaveEntry objEmployeeLeaveEntry)
        {
            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            DefineWorkFlowManagement objDefineWorkFlowManagement = new DefineWorkFlowManagement();
            RoleGroupManagement objRoleGroupManagement = new RoleGroupManagement();
            // Every id is a string and must parse as an Int32, or Convert throws partway through
            // the list after earlier employees have already been updated.
            foreach (string employeeid in objEmployeeLeaveEntry.EmployeeIds)
            {
                // This must be set before the role-group membership tests below, because they read
                // EmployeeId rather than the loop variable.
                objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(employeeid);
                ClassObj.Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(employeeid));
                // The workflow id comes back as a string and is later passed through
                // Convert.ToInt16, so it must be numeric and fit in a short.
                string workflowid = objEmployeeManagement.GetLeaveApprovalWorkFlowId(objEmployee.Location);
                // Rows are re-dated only when either end of the range differs from the previous
                // one; otherwise the stored rows already carry the current dates.
                if (objEmployeeLeaveEntry.LeaveDate != objEmployeeLeaveEntry.OlderFromDate || objEmployeeLeaveEntry.ToDate != objEmployeeLeaveEntry.OlderToDate)
                {
                    // The #...# form is the Access SQL date literal, so the dates are written in
                    // whatever text form their ToString produces.
                    string strSql = "select * from EmployeeLeaveEntryApprovals where  EmployeeId=" + employeeid + " and LeaveFromDate=#" + objEmployeeLeaveEntry.OlderFromDate + "# and ToDate=#" + objEmployeeLeaveEntry.OlderToDate + "#";
                    DataTable dt = new DataTable();
                    eTime_FillDataTable(strSql, "", dt);
                    // The update matches all old-dated rows at once, so the loop only decides
                    // whether it runs. With no rows nothing happens; with rows, the first pass
                    // moves them all and later passes match nothing.
                    foreach (DataRow row in dt.Rows)
                    {
                        strSql = "Update EmployeeLeaveEntryApprovals set LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "#,ToDate=#" + objEmployeeLeaveEntry.ToDate + "#"
                                  + "  where  EmployeeId=" + employeeid + " and LeaveFromDate=#" + objEmployeeLeaveEntry.OlderFromDate + "# and ToDate=#" + objEmployeeLeaveEntry.OlderToDate + "#";
                        eTime_ExecuteNonQuery(strSql);
                    }
                }
                // The workflow supplies up to three role group ids; a level with an id of zero or
                // less is skipped and stays not approved.
                ClassObj.ApprovalWorkFlow objApprovalWorkFlow = objDefineWorkFlowManagement.GetApprovalWorkFlowDetails(Convert.ToInt16(workflowid));
                int roleGroup1Id = 0;
                int roleGroup2Id = 0;
                int roleGroup3Id = 0;
                roleGroup1Id = objApprovalWorkFlow.RoleGroup1Id;
                roleGroup2Id = objApprovalWorkFlow.RoleGroup2Id;
                roleGroup3Id = objApprovalWorkFlow.RoleGroup3Id;
                bool isApproved1 = false;
                bool isApproved2 = false;
                bool isApproved3 = false;
                // The group's EmployeeIds is a comma-separated string. Adding a leading comma and
                // searching for ",id," matches whole ids only. For the list "5,12," employee 12
                // finds ",12," in ",5,12,", while employee 2 finds no ",2,". The last id in the
                // list matches only if the list ends with a comma.
                if (roleGroup1Id > 0)
                {
                    ClassObj.EmployeesRoleGroup objEmployeesRoleGroup = objRoleGroupManagement.GetRoleGroupDetails(roleGroup1Id);
                    if (("," + objEmployeesRoleGroup.EmployeeIds).Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                        isApproved1 = true;
                }
                if (roleGroup2Id > 0)
                {
                    ClassObj.EmployeesRoleGroup objEmployeesRoleGroup = objRoleGroupManagement.GetRoleGroupDetails(roleGroup2Id);
                    if (("," + objEmployeesRoleGroup.EmployeeIds).Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                        isApproved2 = true;
                }
                if (roleGroup3Id > 0)
                {
                    ClassObj.EmployeesRoleGroup objEmployeesRoleGroup = objRoleGroupManagement.GetRoleGroupDetails(roleGroup3Id);
                    if (("," + objEmployeesRoleGroup.EmployeeIds).Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                        isApproved3 = true;
                }
                // This reads the rows under the new dates and the leave type, so it has to come
                // after the re-dating step above, or moved rows would not be found.
                string sqlCommand = "select * from EmployeeLeaveEntryApprovals where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + employeeid + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "#";
                DataTable dt1 = new DataTable();
                eTime_FillDataTable(sqlCommand, "", dt1);
                // As above, each pass issues the same updates, narrowed by RoleGroupId to one
                // level each, so the loop only gates them on rows existing.
                foreach (DataRow row in dt1.Rows)
                {
                    // A level is set approved only when the entry is approved and the employee
                    // belongs to that level's group; nothing here ever sets IsApproved back to 0.
                    if (isApproved1 && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        sqlCommand = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + employeeid + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId="+roleGroup1Id+"";
                        eTime_ExecuteNonQuery(sqlCommand);
                    }
                    if (isApproved2 && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        sqlCommand = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + employeeid + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + roleGroup2Id + "";
                        eTime_ExecuteNonQuery(sqlCommand);
                    }
                    if (isApproved3 && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        sqlCommand = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + employeeid + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + roleGroup3Id + "";
                        eTime_ExecuteNonQuery(sqlCommand);
                    }
                }
            }
        }


        /// <summary>
        /// Validates and inserts the leave entry for each employee, then deducts approved days from
        /// that year's balance. It returns one newline-terminated message per outcome, naming the
        /// employee code where one applies.
        /// </summary>
        public string AssignEmployeeLeaveEntry(ClassObj.EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression)
        {
            string strSql = "";
            string strMessage = "";
            bool isAllowNegativeBalance;
            double leaveBalance = 0;
            // Balance rows are keyed by this year, taken from the start date, so a range running
            // from December into January is checked and charged against the start year.
            string year = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Year.ToString();
            double leaveDays=0.0;
            leaveDays = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus);

            #region Check IsAllowNagativeBalance

            // The leave type is the same for every employee, so this is read once. It decides both
            // whether a missing balance row blocks an employee and whether a request larger than
            // the balance is still accepted.
            strSql = "select IsAllowNegativeBalance from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString();
            isAllowNegativeBalance = Convert.ToBoolean(eTime_ExecuteScalar(strSql));

            #endregion
            // index picks the matching code from EmployeeCodes for the messages, so EmployeeCodes
            // has to be ordered in step with EmployeeIds.
            int index = 0;
            AttendanceLogManagement objAttendanceLogManagement;
            AttMonthManagement objAttMonthManagement;
            bool islocked;
            int intValue;
            double totalLeaveDays;
            foreach (string employeeid in objEmployeeLeaveEntry.EmployeeIds)
            {
                objAttendanceLogManagement = new AttendanceLogManagement();
                // Attendance entries for this employee and range are updated through
                // AttendanceLogManagement before any of the checks below are made.
                objAttendanceLogManagement.UpdateAttendanceEntryDateRange(employeeid, objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);
                objAttMonthManagement = new AttMonthManagement();
                // The lock test takes only the date range, not the employee; when it reports
                // locked, the employee gets a message and no entry is written.
                islocked = objAttMonthManagement.IsAttendanceLocked(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);
                if (islocked)
                {
                    strMessage += "Attendance has been locked for the given date range." + System.Environment.NewLine;
                }
                else
                {
                    // This must be set before the queries below, which read EmployeeId; because
                    // the same entry object is reused, it holds the last processed id once the
                    // loop ends.
                    objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(employeeid);
                    #region Check Existing Balance In EmployeeLeaveBalance

                    strSql = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() +
                            " and LeaveTypeId = " + objEmployeeLeaveEntry.LeaveTypeId.ToString()+" and LeaveYear="+year;

                    intValue = Convert.ToInt16(eTime_ExecuteScalar(strSql));

                    // Without a balance row for this type and year the employee is refused, unless
                    // the type allows a negative balance; in that case processing continues and
                    // the final test admits the employee through isAllowNegativeBalance.
                    if (intValue == 0 && isAllowNegativeBalance == false)
                    {
                        strMessage += "No Leave Balance for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[index].ToString() + System.Environment.NewLine;
                        index++;
                        continue;

                    }  
                    #endregion
                    #region Check Auto Ded leaves are present in between the dates or not
                    // Between includes both ends, so any auto-deducted entry on the first day, the
                    // last day or any day between blocks this employee.
                    strSql = "select count(*) from EmployeeLeaveEntries where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() +
                                                                               " and LeaveDate Between #" + objEmployeeLeaveEntry.LeaveDate
                                                                             + "# and #" + objEmployeeLeaveEntry.ToDate + "# and IsAutoDeduct=1";
                    intValue = Convert.ToInt16(eTime_ExecuteScalar(strSql));
                    if (intValue > 0)
                    {
                        strMessage += "Auto Deduct Leaves are present between these dates for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[index].ToString() + System.Environment.NewLine;
                        index++;
                        continue;
                    }
                    #endregion
                    // This runs only for employees who passed both checks above, and before their
                    // balance is read.
                    CheckEmployeeLeaveEntry(objEmployeeLeaveEntry);
                    #region Get Leave Balance From EmployeesLeavesBalance
                    strSql = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + employeeid+" and LeaveYear="+year;
                    leaveBalance = Convert.ToDouble(eTime_ExecuteScalar(strSql));
                    #endregion
                    // This day count, derived from the range and LeaveStatus, is the figure both
                    // compared with the balance and subtracted from it.
                    totalLeaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus);
             
                    // If the balance is 3 and the request is 2.5 days, the request is admitted and
                    // later leaves 0.5. A balance of 0 refuses even a zero-day request, because
                    // the balance must be positive. When the type allows a negative balance, any
                    // request is admitted.
                    if ((leaveBalance > 0 && leaveBalance >= totalLeaveDays) || isAllowNegativeBalance)
                    {
                        #region Insert In EmployeeLeaveEntries

                        // Quoted text values pass through EscapeSqlText. EmployeeId is an int, the
                        // two date columns use # literals, and IsAutoDeduct is written unquoted,
                        // so its text form must be something the column accepts.
                        strSql = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus," +
                                    " LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession,LastModifiedDate,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,ManagerRemarks,IsAutoDeduct,LeaveSubCategory)" +
                                  "values('" + EscapeSqlText(objEmployeeLeaveEntry.LeaveTypeId) + "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveStatus) +
                                    "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveDuration) + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveDate) + "','" + EscapeSqlText(objEmployeeLeaveEntry.ToDate) + "','" + EscapeSqlText(objEmployeeLeaveEntry.IsApproved) + "','" + EscapeSqlText(objEmployeeLeaveEntry.ApprovedBy) + "','" + EscapeSqlText(objEmployeeLeaveEntry.Remarks) + "','" + EscapeSqlText(objEmployeeLeaveEntry.LastModifiedBy) + "',"
                                   + "'" + EscapeSqlText(objEmployeeLeaveEntry.Reason) + "','" + EscapeSqlText(objEmployeeLeaveEntry.ContactNumber) + "','" + EscapeSqlText(objEmployeeLeaveEntry.ApplicableSession) + "','" + EscapeSqlText(objEmployeeLeaveEntry.LastModifiedDate) + "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveApplicationStatus) + "',#" + objEmployeeLeaveEntry.AppliedDate + "#,#" + objEmployeeLeaveEntry.ApprovedDeclinedDate + "#,'" + EscapeSqlText(objEmployeeLeaveEntry.ManagerRemarks) + "'," + objEmployeeLeaveEntry.IsAutoDeduct + ",'" + EscapeSqlText(objEmployeeLeaveEntry.LeaveSubCategory) + "')";

                        eTime_ExecuteNonQuery(strSql);

                        #endregion

                        #region Update EmployeesLeavesBalance

                         // Only approved entries reduce the balance, and pending ones are stored
                         // without touching it. The invariant culture keeps the decimal point as a
                         // period, so 1.5 days is written as 1.5 rather than 1,5.
                         if (Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                        {
                            strSql = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + totalLeaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                                                       " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString()
                                                        + " and EmployeeId=" + employeeid+" and LeaveYear="+year; 

                            eTime_ExecuteNonQuery(strSql);
                        }

                        #endregion

                        strMessage += "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[index].ToString() + System.Environment.NewLine;
                    }
                    else
                    {
                        strMessage += "No more leaves are available for this leave type for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[index].ToString() + System.Environment.NewLine;
                    }
                    // The index moves on once per employee that reached the balance comparison,
                    // whichever branch ran, so the next code lines up with the next id.
                    index++;
                }
            }
            return strMessage;
        }


        /// <summary>
        /// Follows the same steps as AssignEmployeeLeaveEntry with two differences: a missing
        /// balance row always refuses the employee, and no balance is subtracted after the insert.
        /// </summary>
        public string AssignEmployeeLeaveEntryUploadOnly(ClassObj.EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression)
        {
            string strSql = "";
            string strMessage = "";
            bool isAllowNegativeBalance;
            double leaveBalance = 0;
            string year = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Year.ToString();
            double leaveDays = 0.0;
            leaveDays = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus);

            #region Check IsAllowNagativeBalance

            strSql = "select IsAllowNegativeBalance from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString();
            isAllowNegativeBalance = Convert.ToBoolean(eTime_ExecuteScalar(strSql));

            #endregion
            int index = 0;
            AttendanceLogManagement objAttendanceLogManagement;
            AttMonthManagement objAttMonthManagement;
            bool islocked;
            int intValue;
            double totalLeaveDays;
            foreach (string employeeid in objEmployeeLeaveEntry.EmployeeIds)
            {
                objAttendanceLogManagement = new AttendanceLogManagement();
                objAttendanceLogManagement.UpdateAttendanceEntryDateRange(employeeid, objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);
                objAttMonthManagement = new AttMonthManagement();
                islocked = objAttMonthManagement.IsAttendanceLocked(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);
                if (islocked)
                {
                    strMessage += "Attendance has been locked for the given date range." + System.Environment.NewLine;
                }
                else
                {
                    
                    objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(employeeid);
                    #region Check Existing Balance In EmployeeLeaveBalance

                    strSql = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() +
                            " and LeaveTypeId = " + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + year;

                    intValue = Convert.ToInt16(eTime_ExecuteScalar(strSql));

                    // Unlike AssignEmployeeLeaveEntry, there is no negative-balance bypass here:
                    // the balance row must exist even for types that allow a negative balance.
                    if (intValue == 0)
                    {
                        strMessage += "No Leave Balance for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[index].ToString() + System.Environment.NewLine;
                        index++;
                        continue;

                    }
                    #endregion
                    #region Check Auto Ded leaves are present in between the dates or not
                    strSql = "select count(*) from EmployeeLeaveEntries where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() +
                                                                               " and LeaveDate Between #" + objEmployeeLeaveEntry.LeaveDate
                                                                             + "# and #" + objEmployeeLeaveEntry.ToDate + "# and IsAutoDeduct=1";
                    intValue = Convert.ToInt16(eTime_ExecuteScalar(strSql));
                    if (intValue > 0)
                    {
                        strMessage += "Auto Deduct Leaves are present between these dates for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[index].ToString() + System.Environment.NewLine;
                        index++;
                        continue;
                    }
                    #endregion
                    CheckEmployeeLeaveEntry(objEmployeeLeaveEntry);
                    #region Get Leave Balance From EmployeesLeavesBalance
                    strSql = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + employeeid + " and LeaveYear=" + year;
                    leaveBalance = Convert.ToDouble(eTime_ExecuteScalar(strSql));
                    #endregion
                    totalLeaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus);

                    // A type that allows a negative balance still admits requests larger than the
                    // stored balance, as long as the row exists.
                    if ((leaveBalance > 0 && leaveBalance >= totalLeaveDays) || isAllowNegativeBalance)
                    {
                        #region Insert In EmployeeLeaveEntries

                        strSql = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus," +
                                    " LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession,LastModifiedDate,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,ManagerRemarks,IsAutoDeduct,LeaveSubCategory)" +
                                  "values('" + EscapeSqlText(objEmployeeLeaveEntry.LeaveTypeId) + "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveStatus) +
                                    "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveDuration) + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveDate) + "','" + EscapeSqlText(objEmployeeLeaveEntry.ToDate) + "','" + EscapeSqlText(objEmployeeLeaveEntry.IsApproved) + "','" + EscapeSqlText(objEmployeeLeaveEntry.ApprovedBy) + "','" + EscapeSqlText(objEmployeeLeaveEntry.Remarks) + "','" + EscapeSqlText(objEmployeeLeaveEntry.LastModifiedBy) + "',"
                                   + "'" + EscapeSqlText(objEmployeeLeaveEntry.Reason) + "','" + EscapeSqlText(objEmployeeLeaveEntry.ContactNumber) + "','" + EscapeSqlText(objEmployeeLeaveEntry.ApplicableSession) + "','" + EscapeSqlText(objEmployeeLeaveEntry.LastModifiedDate) + "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveApplicationStatus) + "',#" + objEmployeeLeaveEntry.AppliedDate + "#,#" + objEmployeeLeaveEntry.ApprovedDeclinedDate + "#,'" + EscapeSqlText(objEmployeeLeaveEntry.ManagerRemarks) + "'," + objEmployeeLeaveEntry.IsAutoDeduct + ",'" + EscapeSqlText(objEmployeeLeaveEntry.LeaveSubCategory) + "')";

                        // In this variant the insert is the final write, and
                        // EmployeesLeavesBalance is left unchanged whatever IsApproved holds.
                        eTime_ExecuteNonQuery(strSql);

                        #endregion

                        strMessage += "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[index].ToString() + System.Environment.NewLine;
                    }
                    else
                    {
                        strMessage += "No more leaves are available for this leave type for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[index].ToString() + System.Environment.NewLine;
                    }
                    index++;
                }
            }
            return strMessage;
        }

        /// <summary>
        /// Migration path with no attendance-lock check and no auto-deduct check. A missing yearly
        /// balance row is created from the leave type's YearlyLimit, and the entry is then inserted
        /// with a smaller column set before the approved days are deducted.
        /// </summary>
        public string AssignEmployeeLeaveEntryForMigration(ClassObj.EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression)
        {
            string strSql = "";
            string strMessage = "";
            bool isAllowNegativeBalance;
            double leaveBalance = 0;
            string year = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Year.ToString();
            double leaveDays = 0.0;
            leaveDays = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus);

            #region Check IsAllowNagativeBalance

            strSql = "select IsAllowNegativeBalance from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString();
            isAllowNegativeBalance = Convert.ToBoolean(eTime_ExecuteScalar(strSql));

            #endregion
            int index = 0;
            foreach (string employeeid in objEmployeeLeaveEntry.EmployeeIds)
            {
                
                #region Adjust Attendance For Applied Leaves
                // With no lock check on this path, attendance is updated for every employee in the
                // list.
                AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                objAttendanceLogManagement.UpdateAttendanceEntryDateRange(employeeid, objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);
                #endregion

                objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(employeeid);
                #region Check Existing Balance In EmployeeLeaveBalance

                strSql = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() +
                        " and LeaveTypeId = " + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + year;

                int intValue = Convert.ToInt16(eTime_ExecuteScalar(strSql));
                #endregion

                // The new row's LeaveBalance is the type's YearlyLimit, read as text and inserted
                // in quotes. For a limit of 12 and an approved 2-day entry, the row starts at 12
                // and is then reduced to 10 below.
                if (intValue == 0)
                {
                    string limit = "";
                    strSql = "select YearlyLimit from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString();
                    limit = Convert.ToString(eTime_ExecuteScalar(strSql));
                    strSql = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear)"
                              + "values('" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveTypeId) + "','" + EscapeSqlText(limit) + "'," + year + ")";

                    eTime_ExecuteNonQuery(strSql);
                    // Setting the count to 1 lets the block below run for the employee whose row
                    // was just created.
                    intValue = 1;
                }
                // At this point the count is always nonzero, since a count is never negative and
                // zero was replaced by 1 above.
                if (intValue != 0)
                {

                    CheckEmployeeLeaveEntry(objEmployeeLeaveEntry);
                    #region Get Leave Balance From EmployeesLeavesBalance
                    strSql = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + employeeid + " and LeaveYear=" + year;
                    leaveBalance = Convert.ToDouble(eTime_ExecuteScalar(strSql));
                    #endregion

                    double totalLeaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus);

                    if ((leaveBalance > 0 && leaveBalance >= totalLeaveDays) || isAllowNegativeBalance)
                    {
                        #region Insert In EmployeeLeaveEntries

                        // Only 13 columns are filled here. Reason takes the Remarks value and
                        // ContactNumber an empty string, and the date, status and auto-deduct
                        // columns written by the other variants are left out.
                        strSql = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus," +
                                    " LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession)" +
                                  "values('" + EscapeSqlText(objEmployeeLeaveEntry.LeaveTypeId) + "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveStatus) +
                                    "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveDuration) + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" + EscapeSqlText(objEmployeeLeaveEntry.LeaveDate) + "','" + EscapeSqlText(objEmployeeLeaveEntry.ToDate) + "','" + EscapeSqlText(objEmployeeLeaveEntry.IsApproved) + "','" + EscapeSqlText(objEmployeeLeaveEntry.ApprovedBy) + "','" + EscapeSqlText(objEmployeeLeaveEntry.Remarks) + "','" + EscapeSqlText(objEmployeeLeaveEntry.LastModifiedBy) + "',"
                                   + "'" + EscapeSqlText(objEmployeeLeaveEntry.Remarks) + "','','" + EscapeSqlText(objEmployeeLeaveEntry.ApplicableSession) + "')";

                        eTime_ExecuteNonQuery(strSql);

                        #endregion

                        #region Update EmployeesLeavesBalance

                        if (Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                        {
                            strSql = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + totalLeaveDays.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                                                       " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString()
                                                        + " and EmployeeId=" + employeeid + " and LeaveYear=" + year;

                            eTime_ExecuteNonQuery(strSql);
                        }

                        #endregion

                        strMessage += "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[index].ToString() + System.Environment.NewLine;
                    }
                    else
                    {
                        strMessage += "No more leaves are available for this leave type for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[index].ToString() + System.Environment.NewLine;
                    }
                    index++;
                }
            }
            return strMessage;
        }

        /// <summary>
        /// Converts any value to text and doubles each single quote so it stays inside a quoted SQL
        /// literal; for example, it's becomes it''s. A null value becomes an empty string through
        /// Convert.ToString.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

    }
}
