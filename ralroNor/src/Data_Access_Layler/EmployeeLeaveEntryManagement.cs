/*
 * Books leave for a list of employees against leave-year balances and sets up role-group approval
 * rows for existing leave entries. SplitDateWithWOAndHO walks a date range, marks the employee's
 * weekly offs and mandatory holidays, and cuts the range into working stretches, using
 * GetDateForWeekDay for the week-of-month index. AssignEmployeeLeaveEntryForFinalcialYear checks
 * the lock and balance for each employee and inserts the entry through EscapeSql and DateLiteral.
 * For approved leave it then draws the days from the year before the leave date's year first.
 * AssignEmployeeLeaveEntryForMultiApproval needs the leave entry to exist already, and creates or
 * marks one approval row per role group in the employee's workflow.
 */
using System;
using System.Data;
using System.Collections;
using ralroNor.ClassObj;
namespace ralroNor.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns "start,end" strings in yyyy-MM-dd form, one per run of consecutive days in
        /// FromDate..ToDate that are neither weekly off nor mandatory holiday, both ends inclusive.
        /// Example: days 1 to 7, with day 3 a holiday and day 7 a weekly off, give "day1,day2" and
        /// "day4,day6". With no weekly-off row for the employee, no day (not even a holiday) is
        /// marked and the whole range comes back as one pair. When FromDate is after ToDate the
        /// list is empty.
        /// </summary>
        public ArrayList SplitDateWithWOAndHO(string EmployeeId, DateTime FromDate, DateTime ToDate)
        {
            string Sqlstr = "";
            string strAllWoDates = "";
            string strAllHDates=""; 

            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
            
           
            // Only the first row of this table is read. It gives the two weekly-off day names,
            // their on/off flags and, in WeeklyOff2days, the weeks of the month in which the
            // second off day applies.
            DataTable dt = objEmployeeManagement.WeeklyOff1AndWeeklyOff2Day(EmployeeId);
            // Despite their names, dtToDate holds the start and dtFromDate the end, so the marking
            // loop runs from the first day to the last inclusive.
            DateTime dtToDate = FromDate;
            DateTime dtFromDate = ToDate;
            if (dt.Rows.Count > 0)
            {

                for (DateTime d = dtToDate; d <= dtFromDate; d = d.AddDays(1))
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        string WeeklyOff1Day = dr["WeeklyOff1Day"].ToString();
                        string WeeklyOff2Day = dr["WeeklyOff2Day"].ToString();
                        string WeeklyOff2days = dr["WeeklyOff2days"].ToString();

                        // DayOfWeek.ToString gives the English day name, so the stored day names
                        // must match it exactly. The first off day applies every week. The second
                        // applies only in weeks whose GetDateForWeekDay index appears in
                        // WeeklyOff2days. Days already matched as weekly off are not checked
                        // against the holiday table.
                        if (Convert.ToBoolean(dr["IsWeeklyOff1"]) && d.DayOfWeek.ToString() == WeeklyOff1Day)
                            strAllWoDates += d.ToString("yyyy-MM-dd") + ",";
                        else if (Convert.ToBoolean(dr["IsWeeklyOff2"]) && d.DayOfWeek.ToString() == WeeklyOff2Day &&
                            (WeeklyOff2days.Contains(GetDateForWeekDay(d))))
                            strAllWoDates += d.ToString("yyyy-MM-dd") + ",";
                        else
                        {
                            // This query runs once for every day that is not a weekly off. A
                            // Mandatory holiday counts when its CompanyId is 0 or the employee's
                            // company and its HolidayGroupId is the employee's group. Any returned
                            // id above zero marks the day.
                            Sqlstr = "Select HolidayId from Holidays where HolidayDate=#" + d.ToString("yyyy-MM-dd") + "# and HolidayType='Mandatory'  and (CompanyId=0 or CompanyId=" + objEmployee.CompanyId + ") and HolidayGroupId=" + objEmployee.HolidayGroup + "";
                            int i = eTime_ExecuteScalarInt(Sqlstr);
                            if (i > 0)
                                strAllHDates += d.ToString("yyyy-MM-dd") + ",";
                        }
                    }
                }
            }


            // Marked days are kept as comma-joined yyyy-MM-dd text, so membership is a substring
            // test, and the fixed-width format stops one date matching part of another. FromDt
            // holds the start of the open working stretch.
            ArrayList arst = new ArrayList();
            string FromDt = FromDate.ToString("yyyy-MM-dd");
            while (FromDate <= ToDate)
            {


                // An off day closes the open stretch at the day before it. The pair is skipped
                // when the stretch would start on this same day, which happens with back-to-back
                // off days, so no empty pair is ever added.
                if (strAllWoDates.Contains(FromDate.ToString("yyyy-MM-dd")))
                {
                    if (FromDt != FromDate.ToString("yyyy-MM-dd"))
                        arst.Add(FromDt + "," + FromDate.AddDays(-1).ToString("yyyy-MM-dd"));
                    FromDt = FromDate.ToString("yyyy-MM-dd");
                }
                else if (strAllHDates.Contains(FromDate.ToString("yyyy-MM-dd")))
                {
                    if (FromDt != FromDate.ToString("yyyy-MM-dd"))
                        arst.Add(FromDt + "," + FromDate.AddDays(-1).ToString("yyyy-MM-dd"));
                    FromDt = FromDate.ToString("yyyy-MM-dd");
                }
                // When the stretch start is itself an off day, the start moves to the day after
                // the increment, so a stretch never begins on an off day. Trace: holiday on day 3
                // sets FromDt to day 3 above, then to day 4 here.
                bool test = false;
                if (strAllWoDates.Contains(FromDt) || strAllHDates.Contains(FromDt))
                    test = true;
                FromDate = FromDate.AddDays(1);
                if (test)
                    FromDt = FromDate.ToString("yyyy-MM-dd");

            }
            // After the loop FromDate is ToDate plus one day, and FromDt differs from it only
            // while a stretch is still open; that stretch then ends at ToDate. If the range ends
            // on an off day, FromDt was already moved past ToDate and nothing is added.
            if (FromDt != FromDate.ToString("yyyy-MM-dd"))
                arst.Add(FromDt + "," + ToDate.ToString("yyyy-MM-dd"));
            return arst;
        }
        /// <summary>
        /// Maps the day of the month to its week-of-month index as text. Days 1-7 give "1", 8-14
        /// give "2", 15-21 give "3", 22-28 give "4" and 29-31 give "5". Example: the 16th gives
        /// "3".
        /// </summary>
        private string GetDateForWeekDay(DateTime dtSat)
        {

            if (dtSat.Day >= 1 && dtSat.Day <= 7)
                return "1";
            else if (dtSat.Day >= 8 && dtSat.Day <= 14)
                return "2";
            else if (dtSat.Day >= 15 && dtSat.Day <= 21)
                return "3";
            else if (dtSat.Day >= 22 && dtSat.Day <= 28)
                return "4";
            else
                return "5";
        }

        /// <summary>
        /// Doubling single quotes keeps a value inside a quoted SQL literal from ending it early.
        /// Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns the text unchanged after checking it: non-empty text that Convert.ToDateTime
        /// cannot parse throws FormatException before the caller builds any SQL. Null or empty
        /// input passes through as an empty string.
        /// </summary>
        private static string DateLiteral(object value)
        {
            string text = value == null ? "" : value.ToString();
            if (text.Length > 0)
                Convert.ToDateTime(text);
            return text;
        }



        //Assign leave for next financial year

        public string AssignEmployeeLeaveEntryForFinalcialYear(EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression)
        {

            // The result holds one message line per employee for each outcome, each ending in
            // Environment.NewLine.
            string strQry = "";
            string AssignLeaveMsg = "";
            bool IsAllowNegativeBalance;
            double LeaveBalance = 0;
            string Year;
            // This is the calendar year of the leave's start date. The approved deduction further
            // down uses this year and the one before it, not the years chosen from today's date
            // below.
            Year = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Year.ToString();
            double LeaveDays = 0;
            LeaveDays = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus);
            DateTime dt1 = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate);
            DateTime dt2 = Convert.ToDateTime(objEmployeeLeaveEntry.ToDate);
            SettingsManagement objset = new SettingsManagement();
            // The AttendanceYearStartOn setting must parse as a date; only its month is used.
            string CurMonth = objset.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn");
            DateTime dtsset = Convert.ToDateTime(CurMonth);
            strQry = "select IsAllowNegativeBalance from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + "";
            IsAllowNegativeBalance = Convert.ToBoolean(eTime_ExecuteScalar(strQry));
            int j = 0;
            int LeaveYear2 = System.DateTime.Now.Year;
            int LeaveYear1 = System.DateTime.Now.Year - 1;
            // Chooses which leave years count toward availability, judged from today's month.
            // Example: start month 4 with today in month 2 gives last year and this year, and both
            // balances are added. With today in month 6, 4 >= 6 is false, both values become this
            // year and the second queries are skipped.
            if (dtsset.Month >= DateTime.Now.Month)
            {
                LeaveYear1 = System.DateTime.Now.Year - 1;
                LeaveYear2 = System.DateTime.Now.Year;
            }
            else
            {
                LeaveYear1 = System.DateTime.Now.Year;
                LeaveYear2 = System.DateTime.Now.Year;
            }
            // EmployeeCodes[j] supplies the code shown in each message. j is advanced only on the
            // paths that reach the balance check.
            foreach (string str in objEmployeeLeaveEntry.EmployeeIds)
            {
                ArrayList arst = SplitDateWithWOAndHO(str, Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate), Convert.ToDateTime(objEmployeeLeaveEntry.ToDate));
                AttendanceLogManagement objAti = new AttendanceLogManagement();
                // This attendance update runs for each employee before the lock check, so it
                // happens whether or not the range turns out to be locked.
                objAti.UpdateAttendanceEntryDateRange(str, objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);
                AttMonthManagement objAttMonthManagement = new AttMonthManagement();
                // The lock check depends only on the dates, so every employee gets the same
                // answer. When the range is locked, the locked message is repeated once per
                // employee.
                bool IsAttendanceLocked = objAttMonthManagement.IsAttendanceLocked(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);
                if (IsAttendanceLocked)
                {
                    AssignLeaveMsg += "Attendance has been locked for the given date range." + Environment.NewLine;
                }
                else
                {
                    objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(str);

                    strQry = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = " + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + LeaveYear1 + "";
                    // Counts balance rows in the chosen year or years. With no rows, and no
                    // negative balance allowed for the leave type, the employee gets a message and
                    // nothing is written.
                    int i = Convert.ToInt16(eTime_ExecuteScalar(strQry));

                    if (LeaveYear1 != LeaveYear2)
                    {
                        strQry = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = " + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + LeaveYear2 + "";
                        i = i + Convert.ToInt16(eTime_ExecuteScalar(strQry));
                    }
                    if (i == 0 && (!IsAllowNegativeBalance))
                    {
                        AssignLeaveMsg += "No Leave Balance for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[j].ToString() + Environment.NewLine;
                        j++;
                    }
                    else
                    {
                        CheckEmployeeLeaveEntry(objEmployeeLeaveEntry);

                        // The available balance is the sum over the chosen years. Example: 2 left
                        // last year and 10 this year give 12.
                        strQry = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + str + " and LeaveYear=" + LeaveYear1 + "";
                        LeaveBalance = Convert.ToDouble(eTime_ExecuteScalar(strQry));

                        if (LeaveYear1 != LeaveYear2)
                        {
                            strQry = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + str + " and LeaveYear=" + LeaveYear2 + "";
                            LeaveBalance += Convert.ToDouble(eTime_ExecuteScalar(strQry));
                        }

                        double dLeaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus);

                        // An unapproved entry is inserted without a balance check, without any
                        // deduction and without the LeaveSubCategory column.
                        if (!Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                        {
                            strQry = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession,LastModifiedDate,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,ManagerRemarks,IsAutoDeduct)values('" +
                                        EscapeSql(objEmployeeLeaveEntry.LeaveTypeId) + "','" + EscapeSql(objEmployeeLeaveEntry.LeaveStatus) + "','" + EscapeSql(objEmployeeLeaveEntry.LeaveDuration) + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" +
                                        EscapeSql(objEmployeeLeaveEntry.LeaveDate) + "','" + EscapeSql(objEmployeeLeaveEntry.ToDate) + "','" + EscapeSql(objEmployeeLeaveEntry.IsApproved) + "','" + EscapeSql(objEmployeeLeaveEntry.ApprovedBy) + "','" +
                                        EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + EscapeSql(objEmployeeLeaveEntry.LastModifiedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Reason) + "','" + EscapeSql(objEmployeeLeaveEntry.ContactNumber) + "','" + EscapeSql(objEmployeeLeaveEntry.ApplicableSession) + "','" + EscapeSql(objEmployeeLeaveEntry.LastModifiedDate) +
                                        "','" + EscapeSql(objEmployeeLeaveEntry.LeaveApplicationStatus) + "',#" + DateLiteral(objEmployeeLeaveEntry.AppliedDate) + "#,#" + DateLiteral(objEmployeeLeaveEntry.ApprovedDeclinedDate) + "#,'" + EscapeSql(objEmployeeLeaveEntry.ManagerRemarks) + "'," + objEmployeeLeaveEntry.IsAutoDeduct + ")";

                            eTime_ExecuteNonQuery(strQry);
                            objLoggingManagement.InserLog(" Added New Record in  EmployeeLeaveEntries for EmployeeId" + objEmployeeLeaveEntry.EmployeeId.ToString() + "in LeaveType" + objEmployeeLeaveEntry.LeaveTypeId + "");

                            AssignLeaveMsg += "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[j].ToString() + Environment.NewLine;
                        }
                        else if ((LeaveBalance > 0 && LeaveBalance >= dLeaveDays) || (IsAllowNegativeBalance))
                        {

                            // Approved leave is inserted only when the balance is positive and
                            // covers dLeaveDays, or when the type allows a negative balance.
                            // Otherwise the employee gets the no-more-leaves message and nothing
                            // is written.
                            strQry = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession,LastModifiedDate,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,ManagerRemarks,IsAutoDeduct,LeaveSubCategory)values('" +
                                      EscapeSql(objEmployeeLeaveEntry.LeaveTypeId) + "','" + EscapeSql(objEmployeeLeaveEntry.LeaveStatus) + "','" + EscapeSql(objEmployeeLeaveEntry.LeaveDuration) + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" +
                                      EscapeSql(objEmployeeLeaveEntry.LeaveDate) + "','" + EscapeSql(objEmployeeLeaveEntry.ToDate) + "','" + EscapeSql(objEmployeeLeaveEntry.IsApproved) + "','" + EscapeSql(objEmployeeLeaveEntry.ApprovedBy) + "','" +
                                      EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + EscapeSql(objEmployeeLeaveEntry.LastModifiedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Reason) + "','" + EscapeSql(objEmployeeLeaveEntry.ContactNumber) + "','" + EscapeSql(objEmployeeLeaveEntry.ApplicableSession) + "','" + EscapeSql(objEmployeeLeaveEntry.LastModifiedDate) + "','" +
                                      EscapeSql(objEmployeeLeaveEntry.LeaveApplicationStatus) + "',#" + DateLiteral(objEmployeeLeaveEntry.AppliedDate) + "#,#" + DateLiteral(objEmployeeLeaveEntry.ApprovedDeclinedDate) + "#,'" + EscapeSql(objEmployeeLeaveEntry.ManagerRemarks) + "'," + objEmployeeLeaveEntry.IsAutoDeduct + ",'" + EscapeSql(objEmployeeLeaveEntry.LeaveSubCategory) + "')";


                            eTime_ExecuteNonQuery(strQry);
                            objLoggingManagement.InserLog(" Added New Record in  EmployeeLeaveEntries for EmployeeId" + objEmployeeLeaveEntry.EmployeeId.ToString() + "in LeaveType" + objEmployeeLeaveEntry.LeaveTypeId + "");

                            // Only approved entries reach this branch, so this test always holds
                            // and every such entry is deducted.
                            if (Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                            {
                                // The deduction draws from the year before the leave date's year
                                // first, then from the leave date's year. Example: with 3 left in
                                // the previous year and 5 leave days, the previous year drops by 3
                                // to 0 and the current year by the remaining 2. With 0 or less in
                                // the previous year, all 5 come from the current year.
                                strQry = "select   LeaveBalance from EmployeesLeavesBalance  where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and EmployeeId=" + str + " and LeaveYear=" + (Convert.ToInt16(Year) - 1) + "";
                                double LeavBalance = Convert.ToDouble(eTime_ExecuteScalar(strQry));
                                if (LeavBalance >= dLeaveDays)
                                {
                                    strQry = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + dLeaveDays + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and EmployeeId=" + str + " and LeaveYear=" + (Convert.ToInt16(Year) - 1) + "";
                                    eTime_ExecuteNonQuery(strQry);
                                    objLoggingManagement.InserLog(" update EmployeesLeavesBalance for EmployeeId" + objEmployeeLeaveEntry.EmployeeId.ToString() + "in LeaveBalance" + dLeaveDays + "  LeaveYear=" + (Convert.ToInt16(Year) - 1) + "");
                                }
                                else if (LeavBalance > 0)
                                {
                                    strQry = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeavBalance + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and EmployeeId=" + str + " and LeaveYear=" + (Convert.ToInt16(Year) - 1) + "";
                                    eTime_ExecuteNonQuery(strQry);
                                    objLoggingManagement.InserLog(" update Employees previousYear  LeaveBalance for EmployeeId" + objEmployeeLeaveEntry.EmployeeId.ToString() + "in LeaveBalance" + LeavBalance);
                                    // The remainder still owed after the previous year's balance
                                    // has been used up.
                                    LeaveDays = dLeaveDays - LeavBalance;
                                    strQry = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveDays + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and EmployeeId=" + str + " and LeaveYear=" + Year + "";
                                    eTime_ExecuteNonQuery(strQry);
                                    objLoggingManagement.InserLog(" update Employees previousYear  LeaveBalance for EmployeeId" + objEmployeeLeaveEntry.EmployeeId.ToString() + "in LeaveBalance" + LeaveDays + " LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " LeaveYear=" + Year + "");
                                }
                                else
                                {
                                    LeaveDays = dLeaveDays;
                                    strQry = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveDays + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and EmployeeId=" + str + " and LeaveYear=" + Year + "";
                                    eTime_ExecuteNonQuery(strQry);
                                    objLoggingManagement.InserLog(" update EmployeesLeavesBalance for EmployeeId" + objEmployeeLeaveEntry.EmployeeId.ToString() + "in LeaveBalance" + LeaveDays + " LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " LeaveYear=" + Year + "");

                                }
                            }

                            AssignLeaveMsg += "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[j].ToString() + Environment.NewLine;
                        }
                        else
                        {
                            AssignLeaveMsg += "No more leaves are available for this leave type for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[j].ToString() + Environment.NewLine;
                        }
                        // Reached after each of the three outcomes above, so j moves on to the
                        // next employee's code.
                        j++;
                    }
                }
            }
            return AssignLeaveMsg;
        }


        /// <summary>
        /// Skips employees whose location gives workflow id "0", and those with no
        /// EmployeeLeaveEntries row for this type and exact date pair. For the rest it creates the
        /// approval rows if none exist. For approved entries it then marks the row of each role
        /// group that contains the employee.
        /// </summary>
        public void AssignEmployeeLeaveEntryForMultiApproval(EmployeeLeaveEntry objEmployeeLeaveEntry)
       {
           EmployeeManagement obEmp = new EmployeeManagement();
           DefineWorkFlowManagement objDefineWorkFlowManagement = new DefineWorkFlowManagement();
           RoleGroupManagement objRoleGroupManagement = new RoleGroupManagement();
           foreach (string str in objEmployeeLeaveEntry.EmployeeIds)
           {
               objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(str);
               Employee objEmployee = obEmp.GetEmployeeDetails(Convert.ToInt32(str));
               string LeaveApprovalWorkFlowId = obEmp.GetLeaveApprovalWorkFlowId(objEmployee.Location);
               if (LeaveApprovalWorkFlowId == "0")
                   continue;
               ApprovalWorkFlow objApprovalWorkFlow = objDefineWorkFlowManagement.GetApprovalWorkFlowDetails(Convert.ToInt16(LeaveApprovalWorkFlowId));
               int RoleGroup1Id = objApprovalWorkFlow.RoleGroup1Id;
               int RoleGroup2Id = objApprovalWorkFlow.RoleGroup2Id;
               int RoleGroup3Id = objApprovalWorkFlow.RoleGroup3Id;
               bool IsRole1 = false;
               bool IsRole2 = false;
               bool IsRole3 = false;

               // The results are discarded: these calls only make a non-date LeaveDate or ToDate
               // throw before those values are written into the queries below.
               DateLiteral(objEmployeeLeaveEntry.LeaveDate);
               DateLiteral(objEmployeeLeaveEntry.ToDate);

               string Sqlstr = "select count(*) from EmployeeLeaveEntries where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = " +
                                               objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "#";
               int i = Convert.ToInt16(eTime_ExecuteScalar(Sqlstr));
               if (i == 0)
                   continue;
               if (RoleGroup1Id > 0)
               {
                   EmployeesRoleGroup Roleg = objRoleGroupManagement.GetRoleGroupDetails(RoleGroup1Id);
                   // EmployeeIds is searched as comma-joined text. The added leading comma stops
                   // id 2 matching inside 12, and the search also needs a comma after the id.
                   // Example: "5,12," becomes ",5,12,", which contains ",12,".
                   if (("," + Roleg.EmployeeIds).Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                       IsRole1 = true;
               }
               if (RoleGroup2Id > 0)
               {
                   EmployeesRoleGroup Roleg = objRoleGroupManagement.GetRoleGroupDetails(RoleGroup2Id);
                   if (("," + Roleg.EmployeeIds).Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                       IsRole2 = true;
               }
               if (RoleGroup3Id > 0)
               {
                   EmployeesRoleGroup Roleg = objRoleGroupManagement.GetRoleGroupDetails(RoleGroup3Id);
                   if (("," + Roleg.EmployeeIds).Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                       IsRole3 = true;

               }




               Sqlstr = "select * from EmployeeLeaveEntryApprovals where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + str +
                   " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "#";
               DataTable dt1 = new DataTable();
               eTime_FillDataTable(Sqlstr, "", dt1);
               // Approval rows are created only once per leave, one per non-zero role group, all
               // unapproved. The inserts are run through eTime_FillDataTable, and the table is
               // then reloaded so the loop below sees the new rows.
               if (dt1.Rows.Count == 0)
               {
                   if (RoleGroup1Id != 0)
                   {
                       Sqlstr = "Insert into EmployeeLeaveEntryApprovals(LeaveTypeId,EmployeeId,LeaveFromDate,ToDate,RoleGroupId,IsApproved) values(" + objEmployeeLeaveEntry.LeaveTypeId + "," + str + ",#" + objEmployeeLeaveEntry.LeaveDate + "#,#" + objEmployeeLeaveEntry.ToDate + "#," + RoleGroup1Id + ",0)";
                       eTime_FillDataTable(Sqlstr, "", dt1);
                   }
                   if (RoleGroup2Id != 0)
                   {
                       Sqlstr = "Insert into EmployeeLeaveEntryApprovals(LeaveTypeId,EmployeeId,LeaveFromDate,ToDate,RoleGroupId,IsApproved) values(" + objEmployeeLeaveEntry.LeaveTypeId + "," + str + ",#" + objEmployeeLeaveEntry.LeaveDate + "#,#" + objEmployeeLeaveEntry.ToDate + "#," + RoleGroup2Id + ",0)";
                       eTime_FillDataTable(Sqlstr, "", dt1);
                   }
                   if (RoleGroup3Id != 0)
                   {
                       Sqlstr = "Insert into EmployeeLeaveEntryApprovals(LeaveTypeId,EmployeeId,LeaveFromDate,ToDate,RoleGroupId,IsApproved) values(" + objEmployeeLeaveEntry.LeaveTypeId + "," + str + ",#" + objEmployeeLeaveEntry.LeaveDate + "#,#" + objEmployeeLeaveEntry.ToDate + "#," + RoleGroup3Id + ",0)";
                       eTime_FillDataTable(Sqlstr, "", dt1);
                   }
                   Sqlstr = "select * from EmployeeLeaveEntryApprovals where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + str +
                 " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "#";
                   dt1 = new DataTable();
                   eTime_FillDataTable(Sqlstr, "", dt1);
               }
               // The updates do not read the row, so each applicable update runs once per approval
               // row with the same effect. With no rows, nothing is marked.
               foreach (DataRow dr in dt1.Rows)
               {
                   // A role group's row is marked approved only when the entry is approved and the
                   // employee belongs to that group.
                   if (IsRole1 && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                   {
                       Sqlstr = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + str + " and LeaveFromDate=#" +objEmployeeLeaveEntry.LeaveDate + "#"+" and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + RoleGroup1Id;
                       eTime_ExecuteNonQuery(Sqlstr);
                   }
                   if (IsRole2 && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                   {
                       Sqlstr = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + str + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + RoleGroup2Id;
                       eTime_ExecuteNonQuery(Sqlstr);
                   }
                   if (IsRole3 && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                   {
                       Sqlstr = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + str + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + RoleGroup3Id;
                       eTime_ExecuteNonQuery(Sqlstr);
                   }
               }

           }
       }
    }
}
