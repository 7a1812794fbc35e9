/*
 * Credits leave to a single employee by walking each active leave type from its last credit date
 * up to today. Both methods first load everything into DataTables: the leave types, this
 * employee's row from the allotment-employee view, the auto-allotment history and the per-category
 * allotment rows. Per leave type, they pick a start date, skip employees who are not eligible, and
 * post yearly, monthly or quarterly credits through CreditEmployeeLeaveBalanceByEmployeeId. After
 * every credit they stamp LeaveTypes.LastLeaveCreditedOn, and DeductEmployeeLeaveBalance runs last
 * when availed leave was counted.
 */
using eTimeMate;
using System;
using System.Data;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class EmployeeLeaveEntryManagement : DatabaseGlobal
    {
        /// <summary>
        /// Runs over every active leave type. The DOJ parameter, rather than the view row's DOJ, is
        /// what the quarterly branch uses for its service-increment test.
        /// </summary>
        public void UpdateEmployeeLeaveBalanceByEmployeeId(string EmployeeId, DateTime DOJ, DateTime DOC, string Gender)
        {
            // Each row drives one pass and supplies AllotFrom, AllotmentType, LeaveTypeEffFrom,
            // Gender, YearlyLimit, EmploymentCompleted, IncreaseLeaveBy and LastLeaveCreditedOn.
            string query = "Select * from LeaveTypes where RecordStatus=1";
            DataTable dtLeaveType = new DataTable();
            eTime_FillDataTable(query, "", dtLeaveType);

            DataTable dtEmployee = new DataTable();
            // The whole view is loaded and then filtered in memory. If no row matches, the method
            // returns before any credit or deduction.
            eTime_FillDataTable(vw_LeaveAllotmentEmployees, "", dtEmployee);
            if (dtEmployee.Select("EmployeeId=" + EmployeeId).Length == 0)
                return;
            // EmployeeId goes into the filter expression unquoted, so it has to be a value the
            // column can compare against directly. After this line dtEmployee holds only this
            // employee's rows.
            dtEmployee = dtEmployee.Select("EmployeeId=" + EmployeeId).CopyToDataTable();
            // Taken from the first matching row and used to look up a category-specific allotment
            // for each leave type.
            string CategoryId = dtEmployee.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"].ToString();
            DataTable dtEmpAvailedHistory = new DataTable();
            // Searched later per employee and leave type, newest AutoAllotedOn first. When a row
            // exists, it replaces the leave type's global last-credit date as the starting point.
            eTime_FillDataTable(vw_EmpAutoLeaveAllotHistory, "", dtEmpAvailedHistory);

            DataTable dtLeaveAllotmentByCategory = new DataTable();
            // A match on CategoryId and LeaveTypeId overrides the leave type's YearlyLimit,
            // EmploymentCompleted and IncreaseLeaveBy values.
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtLeaveAllotmentByCategory);
            foreach (DataRow lv in dtLeaveType.Rows)
            {
                // Convert.ToInt16 throws OverflowException for ids above 32767.
                int LeaveTypeId = Convert.ToInt16(lv["LeaveTypeId"]);
                string AllotFrom = lv["AllotFrom"].ToString();
                string LeaveTypeEffFrom = Convert.ToDateTime(lv["LeaveTypeEffFrom"]).ToString("yyyy-MM-dd");
                // A null IsProrated counts as false, so the yearly branch then credits the full
                // limit.
                bool IsProrated = (lv["IsProrated"] != DBNull.Value && Convert.ToBoolean(lv["IsProrated"])) ? true : false;
                foreach (DataRow emp in dtEmployee.Rows)
                {
                    double AvailedLeave = 0;
                    bool HasAvailedLeaves = false;
                    // When this is null, the leave type row's own limit and increment columns are
                    // used.
                    DataRow DistCrLv = dtLeaveAllotmentByCategory.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + LeaveTypeId).FirstOrDefault();
                    // CrOn starts as the leave type's shared last-credit date and becomes the date
                    // the next period is counted from.
                    DateTime CrOn = Convert.ToDateTime(lv["LastLeaveCreditedOn"]);
                    DataRow distLeaveHist = dtEmpAvailedHistory.Select("EmployeeId=" + emp["EmployeeId"].ToString() + " and LeaveTypeId=" + lv["LeaveTypeId"].ToString(), "AutoAllotedOn desc").FirstOrDefault();
                    DateTime FromDate = DateTime.MinValue;
                    // FromDate comes from AllotFrom. Any other AllotFrom value leaves it at
                    // DateTime.MinValue, which lets the yearly "today >= FromDate" test pass.
                    if (lv["AllotFrom"].ToString() == "LeaveDate")
                    {
                        // A missing LeaveCreditFromDate becomes the year 3000, which keeps the
                        // employee out of the yearly branch.
                        FromDate = (emp["LeaveCreditFromDate"]==DBNull.Value)? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(emp["LeaveCreditFromDate"]);
                    }
                    else if (lv["AllotFrom"].ToString() == "JoiningDate")
                    {
                        FromDate = Convert.ToDateTime(emp["DOJ"]);
                    }
                    else if (lv["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        FromDate = Convert.ToDateTime(emp["DOC"]);
                    }

                    DateTime ALLOTEDTHISYEAR = DateTime.MinValue;
                    // With history, the next credit follows the employee's own last
                    // auto-allotment. ALLOTEDTHISYEAR keeps that date for the
                    // once-per-calendar-year test.
                    if (distLeaveHist != null)
                    {
                        CrOn = Convert.ToDateTime(distLeaveHist["AutoAllotedOn"]);
                        ALLOTEDTHISYEAR = CrOn;
                    }
                    else
                    {
                        // No history means this is the employee's first auto-allotment. Leave
                        // already taken since CrOn is counted here and deducted after the credits
                        // are posted.
                        int currYear = CrOn.Year;
                        AvailedLeave= GetEmployeeAvailedLeaveCountFromDate(emp["EmployeeId"].ToString(), LeaveTypeId.ToString(), CrOn.ToString("yyyy-MM-dd"));
                        if (AvailedLeave > 0)
                            HasAvailedLeaves = true;
                        // A start date before January 1 of CrOn's year is pulled forward to CrOn.
                        // For example, if CrOn is April 1 of some year and DOJ falls in an earlier
                        // year, FromDate becomes that April 1.
                        if (Convert.ToDateTime(FromDate) < Convert.ToDateTime(CrOn.Year.ToString()+"-01-01"))
                        {
                            FromDate = CrOn;
                        }
                        ALLOTEDTHISYEAR = FromDate;
                        // CrOn is moved back one period so that the step forward further down
                        // lands on FromDate. Yearly types instead go back 12 months from
                        // LeaveTypeEffFrom, so the first yearly date is LeaveTypeEffFrom.
                        if (lv["AllotmentType"].ToString() == "Monthly")
                            CrOn = FromDate.AddMonths(-1);
                        else if (lv["AllotmentType"].ToString() == "Quarterly")
                            CrOn = FromDate.AddMonths(-3);
                        else if (lv["AllotmentType"].ToString() == "Yearly")
                            CrOn = Convert.ToDateTime(lv["LeaveTypeEffFrom"]).AddMonths(-12);
                    }
                    // Any CrOn before 1901 falls back to the leave type's LastLeaveCreditedOn.
                    if (CrOn < Convert.ToDateTime("1901-01-01"))
                    {
                        CrOn = Convert.ToDateTime(lv["LastLeaveCreditedOn"]);
                    }
                    // When the next monthly date is still in the future, nothing is due. The
                    // continue also skips the availed-leave deduction for this employee and leave
                    // type.
                    if (lv["AllotmentType"].ToString() == "Monthly" && CrOn.Date.AddMonths(1) > DateTime.Now.Date)
                        continue;
                    // Same rule for yearly types with a 12-month step. Quarterly types have no
                    // early exit here; their loop just does not run when nothing is due.
                    if (lv["AllotmentType"].ToString() == "Yearly" && CrOn.Date.AddMonths(12) > DateTime.Now.Date)
                        continue;
                    DateTime DateOfJoining = Convert.ToDateTime(emp["DOJ"]);
                    // Exact string match on gender. The value "All" on the leave type admits every
                    // employee.
                    if (emp["Gender"].ToString() != lv["Gender"].ToString() && lv["Gender"].ToString() != "All")
                        continue;
                    // DateOfJoining becomes the eligibility start used by the monthly and
                    // quarterly loops. A confirmation date still in the future skips this leave
                    // type.
                    if (AllotFrom == "ConfirmationDate")
                    {
                        DateOfJoining = Convert.ToDateTime(emp["DOC"]);
                        if (Convert.ToDateTime(emp["DOC"]).Date > (DateTime.Now.Date))
                            continue;
                    }
                    else if (AllotFrom == "LeaveDate")
                    {
                        // A null LeaveCreditFromDate maps to the year 3000. The check below then
                        // always skips such employees.
                        DateOfJoining = (emp["LeaveCreditFromDate"] == DBNull.Value)? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(emp["LeaveCreditFromDate"]);
                        if (Convert.ToDateTime(emp["LeaveCreditFromDate"]== DBNull.Value ? "3000-01-01" : emp["LeaveCreditFromDate"]).Date > (DateTime.Now.Date))
                            continue;
                    }
                    // Steps one period past CrOn to reach the first date a credit is due.
                    if (lv["AllotmentType"].ToString() == "Monthly")
                        CrOn = CrOn.AddMonths(1);
                    else if (lv["AllotmentType"].ToString() == "Quarterly")
                        CrOn = CrOn.AddMonths(3);
                    else if (lv["AllotmentType"].ToString() == "Yearly")
                        CrOn = CrOn.AddMonths(12);
                    // createdOn is the cursor that the credit loops move forward. CrOn itself is
                    // not changed after this point.
                    DateTime createdOn = CrOn;
                    double LeaveBalance = 0;
                    // A yearly credit happens at most once per run, and only after FromDate is
                    // reached and when the last allotment fell in an earlier calendar year. When
                    // ALLOTEDTHISYEAR is still MinValue, its year 1 always passes.
                    if (lv["AllotmentType"].ToString() == "Yearly" && DateTime.Now.Date>= FromDate.Date)
                    {
                        if (ALLOTEDTHISYEAR.Year < DateTime.Now.Year)
                        {
                            if (DistCrLv == null)
                            {
                                LeaveBalance = Convert.ToDouble(lv["YearlyLimit"]);
                                // Proration pays the per-day rate for each day employed when DOJ
                                // is under 360 days ago. For example, a YearlyLimit of 12 with 73
                                // days gives 12/365*73 = 2.4.
                                double ONEDAYLEAVEBALANCE = (LeaveBalance / 365);
                                // Day count from DOJ to today, taken from
                                // CommonFunction.DateDiff_int with a day interval.
                                int days = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(emp["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd"));
                                if (days < 360 && IsProrated)
                                    LeaveBalance = (ONEDAYLEAVEBALANCE * days);
                                // The service increment is added once DOJ plus EmploymentCompleted
                                // months is on or before the credit date. For example, with 24
                                // months and IncreaseLeaveBy 2, an employee who joined two years
                                // before createdOn receives 2 extra.
                                if (Convert.ToDateTime(emp["DOJ"]).AddMonths(Convert.ToInt16(lv["EmploymentCompleted"])).Date <= createdOn)
                                {
                                    LeaveBalance += Convert.ToDouble(lv["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                // Same computation as above, but every figure comes from the
                                // category allotment row.
                                LeaveBalance = Convert.ToDouble(DistCrLv["YearlyLimit"]);
                                double ONEDAYLEAVEBALANCE = (LeaveBalance / 365);
                                int days = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(emp["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd"));
                                if (days < 360 && IsProrated)
                                    LeaveBalance = (ONEDAYLEAVEBALANCE * days);
                                if (Convert.ToDateTime(emp["DOJ"]).AddMonths(Convert.ToInt16(DistCrLv["EmploymentCompleted"])).Date <= createdOn)
                                {
                                    LeaveBalance += Convert.ToDouble(DistCrLv["IncreaseLeaveBy"]);
                                }
                            }
                            // The amount is rounded to two decimals and booked to the current
                            // year. The first date is the current year combined with createdOn's
                            // month and day; the second is createdOn as it is.
                            CreditEmployeeLeaveBalanceByEmployeeId(emp["EmployeeId"].ToString(), LeaveTypeId.ToString(), Math.Round(LeaveBalance,2), DateTime.Now.Year.ToString(),(DateTime.Now.Year+"-"+createdOn.ToString("MM-dd")), createdOn.ToString("yyyy-MM-dd"));
                            // The WHERE clause filters only on LeaveTypeId, so this stamp moves
                            // the starting date for every employee who has no history row. The #
                            // marks delimit the date literal.
                            query = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + createdOn.ToString("MM-dd") + "# where LeaveTypeId="+LeaveTypeId;
                            eTime_ExecuteNonQuery(query);
                        }
                    }
                    // Each pass either skips a month before eligibility or before
                    // LeaveTypeEffFrom, or it credits. Both branches advance createdOn by one
                    // month, so the loop ends once createdOn passes today.
                    while (lv["AllotmentType"].ToString() == "Monthly" && DateTime.Now.Date >= createdOn)
                    {
                        if (DateOfJoining > createdOn || Convert.ToDateTime(lv["LeaveTypeEffFrom"]).Date > createdOn)
                        {
                            createdOn = createdOn.AddMonths(1);
                        }
                        else
                        {
                            if (DistCrLv == null)
                            {
                                // Every monthly credit posts the full YearlyLimit value plus any
                                // earned increment, not a twelfth of it.
                                LeaveBalance = Convert.ToDouble(lv["YearlyLimit"]);
                                if (Convert.ToDateTime(emp["DOJ"]).AddMonths(Convert.ToInt16(lv["EmploymentCompleted"])).Date <= createdOn)
                                {
                                    LeaveBalance += Convert.ToDouble(lv["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                LeaveBalance = Convert.ToDouble(DistCrLv["YearlyLimit"]);
                                if (Convert.ToDateTime(emp["DOJ"]).AddMonths(Convert.ToInt16(DistCrLv["EmploymentCompleted"])).Date <= createdOn)
                                {
                                    LeaveBalance += Convert.ToDouble(DistCrLv["IncreaseLeaveBy"]);
                                }
                            }
                            // Booked to the year of the credit date, so a catch-up that crosses a
                            // year boundary splits its credits across years. Nothing is rounded
                            // here beyond Math.Round to two decimals.
                            CreditEmployeeLeaveBalanceByEmployeeId(emp["EmployeeId"].ToString(), LeaveTypeId.ToString(), Math.Round(LeaveBalance,2), createdOn.Year.ToString(),(createdOn.Year+"-"+createdOn.ToString("MM-dd")), createdOn.ToString("yyyy-MM-dd"));
                            // The stamp is moved forward after each monthly credit. If a later
                            // credit fails, the date of the last one that succeeded remains.
                            query = "Update LeaveTypes set LastLeaveCreditedOn=#" + createdOn.Year + "-" + createdOn.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                            eTime_ExecuteNonQuery(query);
                            // Inside the monthly loop only the Monthly arm can run, moving the
                            // cursor one month ahead.
                            if (lv["AllotmentType"].ToString() == "Monthly")
                                createdOn = createdOn.AddMonths(1);
                            else if (lv["AllotmentType"].ToString() == "Quarterly")
                                createdOn = createdOn.AddMonths(3);
                        }
                    }
                    // Same pattern in three-month steps. Because the type is Quarterly, each pass
                    // adds three months, so the loop ends.
                    while (lv["AllotmentType"].ToString() == "Quarterly" && DateTime.Now.Date >= createdOn)
                    {
                        if (DateOfJoining > createdOn || Convert.ToDateTime(lv["LeaveTypeEffFrom"]).Date > createdOn)
                        {
                            if (lv["AllotmentType"].ToString() == "Monthly")
                                createdOn = createdOn.AddMonths(1);
                            else if (lv["AllotmentType"].ToString() == "Quarterly")
                                createdOn = createdOn.AddMonths(3);
                            else if (lv["AllotmentType"].ToString() == "Half Yearly")
                                createdOn = createdOn.AddMonths(6);
                        }
                        else
                        {
                            if (DistCrLv == null)
                            {
                                LeaveBalance = Convert.ToDouble(lv["YearlyLimit"]);
                                // The eligibility increment here is measured from the DOJ
                                // parameter, not from the view row.
                                if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(lv["EmploymentCompleted"])).Date <= createdOn)
                                {
                                    LeaveBalance += Convert.ToDouble(lv["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                LeaveBalance = Convert.ToDouble(DistCrLv["YearlyLimit"]);
                                if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(DistCrLv["EmploymentCompleted"])).Date <= createdOn)
                                {
                                    LeaveBalance += Convert.ToDouble(DistCrLv["IncreaseLeaveBy"]);
                                }
                            }
                            // In the Quarterly branch, both date arguments are built from the
                            // credit's own year, month and day.
                            CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, LeaveTypeId.ToString(), Math.Round(LeaveBalance,2), createdOn.Year.ToString(), (createdOn.Year + "-" + createdOn.ToString("MM-dd")), (createdOn.Year + "-" + createdOn.ToString("MM-dd")));
                            // Stamps the shared last-credit date for the leave type after each
                            // quarterly credit.
                            query = "Update LeaveTypes set LastLeaveCreditedOn=#" + createdOn.Year + "-" + createdOn.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                            eTime_ExecuteNonQuery(query);
                            // Only the Quarterly arm applies inside this loop, so the step is
                            // always three months.
                            if (lv["AllotmentType"].ToString() == "Monthly")
                                createdOn = createdOn.AddMonths(1);
                            else if (lv["AllotmentType"].ToString() == "Quarterly")
                                createdOn = createdOn.AddMonths(3);
                            else if (lv["AllotmentType"].ToString() == "Half Yearly")
                                createdOn = createdOn.AddMonths(6);
                        }
                    }
                    // True only on the no-history path when leave was taken since CrOn. The
                    // deduction is passed as a string and charged to the current year.
                    if (HasAvailedLeaves)
                    {                        
                        DeductEmployeeLeaveBalance(emp["EmployeeId"].ToString(), LeaveTypeId.ToString(), AvailedLeave.ToString(), DateTime.Now.Year.ToString());
                    }
                }
            }
            // Releases the tables loaded at the start. Nothing here depends on their contents
            // afterwards.
            dtLeaveType.Dispose();
            dtEmployee.Dispose();
            dtEmpAvailedHistory.Dispose();
        }


        /// <summary>
        /// Same crediting for a single leave type. Availed leave is read only when history exists,
        /// counted from January 1 of the current year. Without history, CrOn stays at
        /// LastLeaveCreditedOn and FromDate is not clamped. Credits are posted unrounded.
        /// </summary>
        public void UpdateEmployeeLeaveBalanceByEmployeeIdLeaveTypeId(string EmployeeId, DateTime DOJ, DateTime DOC, string Gender,int LeaveTypeId)
        {
            // LeaveTypeId is an int, so the filter is numeric. If that type is inactive or
            // missing, the loop body never runs and nothing is credited or deducted.
            string query = "Select * from LeaveTypes where RecordStatus=1 and LeaveTypeId=" + LeaveTypeId;
            DataTable dtLeaveType = new DataTable();
            eTime_FillDataTable(query, "", dtLeaveType);

            DataTable dtEmployee = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentEmployees, "", dtEmployee);
            // The method returns before any work when the employee is not in the allotment view.
            if (dtEmployee.Select("EmployeeId=" + EmployeeId).Length == 0)
                return;
            dtEmployee = dtEmployee.Select("EmployeeId=" + EmployeeId).CopyToDataTable();
            // The employee's category, used to look up the override row for this leave type.
            string CategoryId = dtEmployee.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"].ToString();
            DataTable dtEmpAvailedHistory = new DataTable();
            eTime_FillDataTable(vw_EmpAutoLeaveAllotHistory, "", dtEmpAvailedHistory);

            DataTable dtLeaveAllotmentByCategory = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtLeaveAllotmentByCategory);
            foreach (DataRow lv in dtLeaveType.Rows)
            {
                string AllotFrom = lv["AllotFrom"].ToString();
                string LeaveTypeEffFrom = Convert.ToDateTime(lv["LeaveTypeEffFrom"]).ToString("yyyy-MM-dd");
                bool IsProrated = (lv["IsProrated"] != DBNull.Value && Convert.ToBoolean(lv["IsProrated"])) ? true : false;
                foreach (DataRow emp in dtEmployee.Rows)
                {
                    double AvailedLeave = 0;
                    bool HasAvailedLeaves = false;
                    // A null result means the leave type row's own limit and increment are used.
                    DataRow DistCrLv = dtLeaveAllotmentByCategory.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + LeaveTypeId).FirstOrDefault();
                    // Starts from the leave type's shared last-credit date. A history row replaces
                    // it below.
                    DateTime CrOn = Convert.ToDateTime(lv["LastLeaveCreditedOn"]);
                    DataRow distLeaveHist = dtEmpAvailedHistory.Select("EmployeeId=" + emp["EmployeeId"].ToString() + " and LeaveTypeId=" + lv["LeaveTypeId"].ToString(), "AutoAllotedOn desc").FirstOrDefault();
                    DateTime FromDate = DateTime.MinValue;
                    // Same mapping of AllotFrom as in the all-types method. An unrecognised value
                    // leaves FromDate at MinValue.
                    if (lv["AllotFrom"].ToString() == "JoiningDate")
                    {
                        FromDate = Convert.ToDateTime(emp["DOJ"]);
                    }
                    else if (lv["AllotFrom"].ToString() == "LeaveDate")
                    {
                        FromDate = (emp["LeaveCreditFromDate"] ==DBNull.Value)? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(emp["LeaveCreditFromDate"]);
                    }
                    else if (lv["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        FromDate = Convert.ToDateTime(emp["DOC"]);
                    }

                    DateTime ALLOTEDTHISYEAR = DateTime.MinValue;
                    // Only in this method does the history path count availed leave, and it counts
                    // from January 1 of the current year rather than from the last allotment.
                    if (distLeaveHist != null)
                    {
                        CrOn = Convert.ToDateTime(distLeaveHist["AutoAllotedOn"]);
                        ALLOTEDTHISYEAR = CrOn;
                        int currYear = CrOn.Year;
                        AvailedLeave = GetEmployeeAvailedLeaveCountFromDate(emp["EmployeeId"].ToString(), LeaveTypeId.ToString(), DateTime.Now.Year + "-01-01");
                        if (AvailedLeave > 0)
                            HasAvailedLeaves = true;
                    }
                    // Any date before 1901 falls back to the leave type's stored last-credit date.
                    if (CrOn < Convert.ToDateTime("1901-01-01"))
                    {
                        CrOn = Convert.ToDateTime(lv["LastLeaveCreditedOn"]);
                    }
                    // Nothing is due before a full month has passed since CrOn. The continue also
                    // skips any pending deduction.
                    if (lv["AllotmentType"].ToString() == "Monthly" && CrOn.Date.AddMonths(1) > DateTime.Now.Date)
                        continue;
                    if (lv["AllotmentType"].ToString() == "Yearly" && CrOn.Date.AddMonths(12) > DateTime.Now.Date)
                        continue;
                    DateTime DateOfJoining = Convert.ToDateTime(emp["DOJ"]);
                    // Exact gender match, or "All" on the leave type admits everyone.
                    if (emp["Gender"].ToString() != lv["Gender"].ToString() && lv["Gender"].ToString() != "All")
                        continue;
                    // A null LeaveCreditFromDate maps to the year 3000, so such employees are
                    // always skipped here.
                    if (AllotFrom == "LeaveDate")
                    {
                        DateOfJoining = (emp["LeaveCreditFromDate"] == DBNull.Value)? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(emp["LeaveCreditFromDate"]);
                        if (Convert.ToDateTime(emp["LeaveCreditFromDate"]== DBNull.Value ? "3000-01-01": emp["LeaveCreditFromDate"]).Date > (DateTime.Now.Date))
                            continue;
                    }
                    else if (AllotFrom == "ConfirmationDate")
                    {
                        DateOfJoining = Convert.ToDateTime(emp["DOC"]);
                        if (Convert.ToDateTime(emp["DOC"]).Date > (DateTime.Now.Date))
                            continue;
                    }
                    // Advances CrOn to the first date a credit is due for the allotment period.
                    if (lv["AllotmentType"].ToString() == "Monthly")
                        CrOn = CrOn.AddMonths(1);
                    else if (lv["AllotmentType"].ToString() == "Quarterly")
                        CrOn = CrOn.AddMonths(3);
                    else if (lv["AllotmentType"].ToString() == "Yearly")
                        CrOn = CrOn.AddMonths(12);
                    DateTime createdOn = CrOn;
                    double LeaveBalance = 0;
                    // The once-per-year test is folded into one condition. ALLOTEDTHISYEAR stays
                    // at MinValue without history, so a yearly credit can then be posted.
                    if (lv["AllotmentType"].ToString() == "Yearly" && DateTime.Now.Date >= FromDate.Date && ALLOTEDTHISYEAR.Year < DateTime.Now.Year)
                    {
                        if (DistCrLv == null)
                        {
                            LeaveBalance = Convert.ToDouble(lv["YearlyLimit"]);
                            // For example, YearlyLimit 15 and 146 days employed with proration on
                            // gives 15/365*146 = 6.
                            double ONEDAYLEAVEBALANCE = (LeaveBalance / 365);
                            int days = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(emp["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd"));
                            if (days < 360 && IsProrated)
                                LeaveBalance = (ONEDAYLEAVEBALANCE * days);
                            if (Convert.ToDateTime(emp["DOJ"]).AddMonths(Convert.ToInt16(lv["EmploymentCompleted"])).Date <= createdOn)
                            {
                                LeaveBalance += Convert.ToDouble(lv["IncreaseLeaveBy"]);
                            }
                        }
                        else
                        {
                            LeaveBalance = Convert.ToDouble(DistCrLv["YearlyLimit"]);
                            double ONEDAYLEAVEBALANCE = (LeaveBalance / 365);
                            int days = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(emp["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd"));
                            if (days < 360 && IsProrated)
                                LeaveBalance = (ONEDAYLEAVEBALANCE * days);
                            if (Convert.ToDateTime(emp["DOJ"]).AddMonths(Convert.ToInt16(DistCrLv["EmploymentCompleted"])).Date <= createdOn)
                            {
                                LeaveBalance += Convert.ToDouble(DistCrLv["IncreaseLeaveBy"]);
                            }
                        }
                        // Posted without rounding, unlike in the all-types method. The stamp below
                        // applies to every employee on this leave type.
                        CreditEmployeeLeaveBalanceByEmployeeId(emp["EmployeeId"].ToString(), LeaveTypeId.ToString(), LeaveBalance, DateTime.Now.Year.ToString(), (DateTime.Now.Year + "-" + createdOn.ToString("MM-dd")), createdOn.ToString("yyyy-MM-dd"));
                        query = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + createdOn.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                        eTime_ExecuteNonQuery(query);
                    }

                    // Skipped months advance by one, and credited months advance through the
                    // Monthly arm, so the cursor always moves forward.
                    while (lv["AllotmentType"].ToString() == "Monthly" && DateTime.Now.Date >= createdOn)
                    {
                        if (DateOfJoining > createdOn || Convert.ToDateTime(lv["LeaveTypeEffFrom"]).Date > createdOn)
                        {
                            createdOn = createdOn.AddMonths(1);
                        }
                        else
                        {
                            if (DistCrLv == null)
                            {
                                LeaveBalance = Convert.ToDouble(lv["YearlyLimit"]);
                                if (Convert.ToDateTime(emp["DOJ"]).AddMonths(Convert.ToInt16(lv["EmploymentCompleted"])).Date <= createdOn)
                                {
                                    LeaveBalance += Convert.ToDouble(lv["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                LeaveBalance = Convert.ToDouble(DistCrLv["YearlyLimit"]);
                                if (Convert.ToDateTime(emp["DOJ"]).AddMonths(Convert.ToInt16(DistCrLv["EmploymentCompleted"])).Date <= createdOn)
                                {
                                    LeaveBalance += Convert.ToDouble(DistCrLv["IncreaseLeaveBy"]);
                                }
                            }
                            // Each month's credit is booked to that credit date's own year.
                            CreditEmployeeLeaveBalanceByEmployeeId(emp["EmployeeId"].ToString(), LeaveTypeId.ToString(), LeaveBalance, createdOn.Year.ToString(), (createdOn.Year + "-" + createdOn.ToString("MM-dd")), createdOn.ToString("yyyy-MM-dd"));
                            query = "Update LeaveTypes set LastLeaveCreditedOn=#" + createdOn.Year + "-" + createdOn.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                            eTime_ExecuteNonQuery(query);
                            if (lv["AllotmentType"].ToString() == "Monthly")
                                createdOn = createdOn.AddMonths(1);
                            else if (lv["AllotmentType"].ToString() == "Quarterly")
                                createdOn = createdOn.AddMonths(3);
                        }
                    }
                    // The quarterly loop uses three-month steps. The increment is measured from
                    // the DOJ parameter and the credit uses the EmployeeId parameter.
                    while (lv["AllotmentType"].ToString() == "Quarterly" && DateTime.Now.Date >= createdOn)
                    {
                        if (DateOfJoining > createdOn || Convert.ToDateTime(lv["LeaveTypeEffFrom"]).Date > createdOn)
                        {
                            if (lv["AllotmentType"].ToString() == "Monthly")
                                createdOn = createdOn.AddMonths(1);
                            else if (lv["AllotmentType"].ToString() == "Quarterly")
                                createdOn = createdOn.AddMonths(3);
                            else if (lv["AllotmentType"].ToString() == "Half Yearly")
                                createdOn = createdOn.AddMonths(6);
                        }
                        else
                        {
                            if (DistCrLv == null)
                            {
                                LeaveBalance = Convert.ToDouble(lv["YearlyLimit"]);
                                if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(lv["EmploymentCompleted"])).Date <= createdOn)
                                {
                                    LeaveBalance += Convert.ToDouble(lv["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                LeaveBalance = Convert.ToDouble(DistCrLv["YearlyLimit"]);
                                if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(DistCrLv["EmploymentCompleted"])).Date <= createdOn)
                                {
                                    LeaveBalance += Convert.ToDouble(DistCrLv["IncreaseLeaveBy"]);
                                }
                            }
                            // Both date arguments are the credit date, rebuilt from its year,
                            // month and day.
                            CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, LeaveTypeId.ToString(), LeaveBalance, createdOn.Year.ToString(), (createdOn.Year + "-" + createdOn.ToString("MM-dd")), (createdOn.Year + "-" + createdOn.ToString("MM-dd")));
                            query = "Update LeaveTypes set LastLeaveCreditedOn=#" + createdOn.Year + "-" + createdOn.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                            eTime_ExecuteNonQuery(query);
                            if (lv["AllotmentType"].ToString() == "Monthly")
                                createdOn = createdOn.AddMonths(1);
                            else if (lv["AllotmentType"].ToString() == "Quarterly")
                                createdOn = createdOn.AddMonths(3);
                            else if (lv["AllotmentType"].ToString() == "Half Yearly")
                                createdOn = createdOn.AddMonths(6);
                        }
                    }
                    // True only when history existed and leave was taken this calendar year. The
                    // deduction is charged to the current year after all credits.
                    if (HasAvailedLeaves)
                    {
                        DeductEmployeeLeaveBalance(emp["EmployeeId"].ToString(), LeaveTypeId.ToString(), AvailedLeave.ToString(), DateTime.Now.Year.ToString());
                    }
                }
            }
            // The loaded tables are disposed once every leave type and employee row has been
            // processed.
            dtLeaveType.Dispose();
            dtEmployee.Dispose();
            dtEmpAvailedHistory.Dispose();
        }
    }
}
