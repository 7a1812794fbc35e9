/*
 * Reads and writes employee master data in an OLE DB database. Each operation builds an SQL string
 * (Access-style, with dates between # signs) and runs it through the eTime_* helpers inherited
 * from DatabaseGlobal. The main flow starts in AddorEditEmployee or ImportEmployee: they validate
 * or resolve lookups, write the Employees row, add history and audit rows, queue device commands
 * through AddEmployeeInDevice, and then seed or rebuild leave allotments with
 * AddEmployeeLeaveSummary or UpdateEmployeeLeaveSummary. Other methods handle transfers, reporting
 * managers, master lists, CSV exports and one-off data migrations. Most writers change the
 * caller's Hashtable in place by removing and re-adding keys. Unset dates are stored as 1900-01-01
 * or 3000-01-01.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ralroNor.ClassObj;
using System.Collections;
using System.Web;
using eTimeMate;
using System.Linq;


using System.Data.OleDb;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Every method works through the SQL helpers of the DatabaseGlobal base and writes its audit
    /// messages through the shared objLoggingManagement field declared further down.
    /// </summary>
    public class EmployeeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns the validation message when validateEmployee rejects the data, otherwise a
        /// success text. A positive EmployeeId takes the update path: FilterExpression becomes the
        /// WHERE clause and PreviousEmployeeCodeInDevice is used to re-key bio rows. Any other id
        /// takes the insert path. The Hashtable must hold every key read below, such as
        /// EmployeeName, DOJ, DOC, DOR, Gender, Grade, Team and LeaveCreditFromDate. Missing keys
        /// make ToString throw a NullReferenceException.
        /// </summary>
        public string AddorEditEmployee(System.Collections.Hashtable objHashtable, string FilterExpression, string PreviousEmployeeCodeInDevice)
        {
            // Validation has to run while EmployeeId is still in the Hashtable, because the
            // duplicate-code queries in validateEmployee exclude the row with that id. Both
            // branches remove EmployeeId later.
            string strError = validateEmployee(objHashtable);
            string strSQL = "";
            if (strError == "")
            {
                // Convert.ToInt32 of 0, or of a missing value, gives 0 and so selects the insert
                // branch. That means a new employee must be passed with EmployeeId 0 rather than
                // left out.
                if (Convert.ToInt32(objHashtable["EmployeeId"]) > 0)
                {
                    // This call is made with the id before the Employees row is rewritten, so
                    // whatever AttendanceLogManagement does for master changes sees the employee
                    // as it was before the save.
                    AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                    objAttendanceLogManagement.UpdateAttendanceEntryForMasterChangesByEmployeeId(objHashtable["EmployeeId"].ToString());

                    string DOJ = "";
                    string DOC = "";
                    string LeaveFrom = "";
                    string ODCategory = "";
                    // Despite its name, this builder is filled from the incoming Hashtable values,
                    // so the EmployeeHistory text records the values being saved. Only DOJ,
                    // LeaveCreditFromDate, CategoryId and DOC are read from the stored row, and
                    // they are kept for the leave-recompute decision further down.
                    StringBuilder sbBefaoreUpdate = new StringBuilder();
                    string EmployeeId = objHashtable["EmployeeId"].ToString();
                    strSQL = "Select * from Employees where EmployeeId=" + EmployeeId;
                    OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSQL);
                    // When no stored row exists for the id, no history row is written, but the
                    // update, audit insert and leave checks below still run.
                    if (OleDbDataReaderEmployeeId.Read())
                    {
                        sbBefaoreUpdate.AppendLine("EmployeeName -" + objHashtable["EmployeeName"].ToString());
                        sbBefaoreUpdate.AppendLine("EmployeeCode -" + objHashtable["EmployeeCode"].ToString());
                        sbBefaoreUpdate.AppendLine("DepartmentId -" + objHashtable["DepartmentId"].ToString());
                        sbBefaoreUpdate.AppendLine("Designation -" + objHashtable["Designation"].ToString());
                        sbBefaoreUpdate.AppendLine("CategoryId -" + objHashtable["CategoryId"].ToString());

                        sbBefaoreUpdate.AppendLine("DOJ -" + Convert.ToDateTime(objHashtable["DOJ"]).ToString("dd-MMM-yyyy"));
                        // The stored DOJ is normalised to yyyy-MM-dd so it can be compared as text
                        // with the incoming DOJ. For example, stored 2023-04-01 and incoming
                        // "2023-04-01" are equal, but incoming "01-Apr-2023" counts as a change
                        // and triggers a leave rebuild.
                        DOJ = OleDbDataReaderEmployeeId["DOJ"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(OleDbDataReaderEmployeeId["DOJ"]).ToString("yyyy-MM-dd");
                        // A null LeaveCreditFromDate becomes 3000-01-01, the same marker
                        // SetEmployeeLeaveDay looks for when filling in a default leave-credit
                        // date.
                        LeaveFrom = OleDbDataReaderEmployeeId["LeaveCreditFromDate"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(OleDbDataReaderEmployeeId["LeaveCreditFromDate"]).ToString("yyyy-MM-dd"); ;
                        ODCategory = OleDbDataReaderEmployeeId["CategoryId"].ToString();

                        sbBefaoreUpdate.AppendLine("DOR -" + Convert.ToDateTime(objHashtable["DOR"]).ToString("dd-MMM-yyyy"));
                        sbBefaoreUpdate.AppendLine("DOC -" + Convert.ToDateTime(objHashtable["DOC"]).ToString("dd-MMM-yyyy"));
                        DOC = OleDbDataReaderEmployeeId["DOC"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(OleDbDataReaderEmployeeId["DOC"]).ToString("yyyy-MM-dd");

                        sbBefaoreUpdate.AppendLine("EmployementType -" + objHashtable["EmployementType"].ToString());
                        sbBefaoreUpdate.AppendLine("Status -" + objHashtable["Status"].ToString());

                        sbBefaoreUpdate.AppendLine("Grade -" + objHashtable["Grade"].ToString());
                        sbBefaoreUpdate.AppendLine("Team -" + objHashtable["Team"].ToString());

                        // Single quotes in the details text are doubled so they stay inside the
                        // SQL string literal. UpdatedOn is the local time between # delimiters.
                        strSQL = "Insert into EmployeeHistory(EmployeeId,EmployeeDetails,UpdatedOn) values(" + OleDbDataReaderEmployeeId["EmployeeId"].ToString() + ",'" + sbBefaoreUpdate.ToString().Replace("'", "''") + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    // The reader is closed before the update commands run, so the connection is
                    // not held by an open reader while they execute.
                    OleDbDataReaderEmployeeId.Close();
                    // EmployeeId is taken out so the generated UPDATE does not assign the key
                    // column. The row is chosen by FilterExpression alone.
                    objHashtable.Remove("EmployeeId");
                    strSQL = generateUpdateCommand("Employees", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                    objLoggingManagement.InserLog(" Modified Record in  Employees with EmployeeCodeInDevice" + objHashtable["EmployeeCodeInDevice"].ToString());



                    //to update Employee Audit table also for logging
                    objHashtable.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    objHashtable.Add("EmployeeId", EmployeeId);
                    strSQL = generateInsertCommand("EmployeesAudit", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    objHashtable.Remove("LastUpdatedOn");
                    objHashtable.Remove("EmployeeId");


                    // Bio rows are linked by device code, not by EmployeeId, so they are moved
                    // from the previous code to the current one. If the code did not change, the
                    // update rewrites the same value.
                    string strSQL4 = "Update EmployeesBio set EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString() + "' where EmployeeCodeInDevice='" + PreviousEmployeeCodeInDevice + "'";
                    eTime_ExecuteNonQuery(strSQL4);
                    objLoggingManagement.InserLog(" Update  EmployeesBio for EmployeeCodeInDevice" + objHashtable["EmployeeCodeInDevice"].ToString());

                    // Only the first detected change triggers a leave rebuild, checked in the
                    // order LeaveCreditFromDate, DOJ, DOC, Category. For example, if both DOJ and
                    // CategoryId changed, only the "DOJ" rebuild runs. The comparisons are plain
                    // text, so they depend on the caller passing yyyy-MM-dd dates.
                    if (LeaveFrom != objHashtable["LeaveCreditFromDate"].ToString())
                    {
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), DOJ, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "LeaveDate");
                    }
                    else if (DOJ != objHashtable["DOJ"].ToString())
                    {
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), DOJ, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "DOJ");
                    }
                    else if (DOC != objHashtable["DOC"].ToString())
                    {
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), DOC, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "DOC");
                    }
                    else if (ODCategory != objHashtable["CategoryId"].ToString())
                    {
                        // "Category" matches none of the skip filters in
                        // UpdateEmployeeLeaveSummary, so a category change rebuilds the allotments
                        // of every leave type that applies to the employee's gender.
                        UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), EmployeeId.ToString(), objHashtable["Gender"].ToString(), DOC, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "Category");
                    }
                    return "Employee Updated Successfully.";
                }
                else
                {
                    // EmployeeId is removed so the generated INSERT does not name an EmployeeId
                    // column.
                    objHashtable.Remove("EmployeeId");
                    strSQL = generateInsertCommand("Employees", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    objLoggingManagement.InserLog(" Added New Record in  Employees with EmployeeId" + objHashtable["EmployeeCodeInDevice"].ToString());
                    // The new row is read back by EmployeeCode to get its id, Gender, DOJ and DOC.
                    // This relies on validateEmployee having rejected a duplicate code among
                    // active rows. Deleted rows carry a Del_ prefix, as DeleteEmployee sets it.
                    strSQL = "Select EmployeeId,Gender,DOJ,DOC from Employees where EmployeeCode='" + objHashtable["EmployeeCode"] + "'";

                    OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSQL);
                    // The return value of Read is not checked; the column reads below assume the
                    // insert produced a row.
                    OleDbDataReaderEmployeeId.Read();

                    // Device commands are queued before leave seeding, using the database copy of
                    // the employee that GetEmployeeDetails loads.
                    AddEmployeeInDevice(Convert.ToInt32(OleDbDataReaderEmployeeId["EmployeeId"]));

                    // DOJ and DOC come from the stored row as reader text and are converted back
                    // to dates inside AddEmployeeLeaveSummary. LeaveCreditFromDate comes straight
                    // from the Hashtable.
                    AddEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), OleDbDataReaderEmployeeId["EmployeeId"].ToString(), OleDbDataReaderEmployeeId["Gender"].ToString(), OleDbDataReaderEmployeeId["DOJ"].ToString(), OleDbDataReaderEmployeeId["DOC"].ToString(), objHashtable["LeaveCreditFromDate"].ToString());

                    //to update Employee Audit table also for logging
                    objHashtable.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Unlike the update branch, EmployeeId is left in the Hashtable after this
                    // insert, holding the new id as text. Only LastUpdatedOn is removed.
                    objHashtable.Add("EmployeeId", OleDbDataReaderEmployeeId["EmployeeId"].ToString());
                    strSQL = generateInsertCommand("EmployeesAudit", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    objHashtable.Remove("LastUpdatedOn");

                    // The read-back reader stays open through the device and leave calls and is
                    // closed only here.
                    OleDbDataReaderEmployeeId.Close();
                    OleDbDataReaderEmployeeId.Dispose();

                    return "Employee Added Successfully.";
                }
            }
            else
            {
                return strError;
            }
        }



        #region Transfer

        /// <summary>
        /// Removes one transfer record by id. The id is spliced into the SQL as text, so it must be
        /// numeric.
        /// </summary>
        public void DeleteEmployeeTransfer(string EmployeeTransferId)
        {
            string strQuery = "Delete from EmployeeTransfer where EmployeeTransferId=" + EmployeeTransferId;
            eTime_ExecuteNonQuery(strQuery);
        }

        /// <summary>
        /// Records a transfer and applies it to the employee row. The Hashtable must contain
        /// EmployeeId and EffectiveFrom plus the transfer columns. Every key except EmployeeId,
        /// EffectiveFrom included, is then written to Employees.
        /// </summary>
        public string TransferAndEditEmployee(System.Collections.Hashtable objHashtable)
        {
            Employee objEmployee = new Employee();

            // The baseline snapshot is dated the last day of the month before the transfer. For
            // example, EffectiveFrom 2024-03-15 gives Month 2024-02-15, and DaysInMonth gives 29,
            // so FromDate is "2024-02-29".
            DateTime Month = Convert.ToDateTime(objHashtable["EffectiveFrom"]).AddMonths(-1);
            string FromDate = Month.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(Month.Year, Month.Month);

            // The snapshot is taken from the employee row as it is now, before the Employees
            // update at the end of this method changes it.
            objEmployee = GetEmployeeDetails(Convert.ToInt32(objHashtable["EmployeeId"]));

            System.Collections.Hashtable objHashtabl = new System.Collections.Hashtable();
            objHashtabl.Add("EmployeeId", objEmployee.EmployeeId);
            objHashtabl.Add("CompanyId", objEmployee.CompanyId);
            objHashtabl.Add("CategoryId", objEmployee.CategoryId);
            objHashtabl.Add("DepartmentId", objEmployee.DepartmentId);
            objHashtabl.Add("Designation", objEmployee.Designation);
            objHashtabl.Add("Location", objEmployee.Location);
            objHashtabl.Add("EffectiveFrom", FromDate);

            // A count of 0 here means the employee has no transfer history yet.
            string strSQL = "Select 1 from EmployeeTransfer where EmployeeId=" + Convert.ToInt32(objHashtable["EmployeeId"]);

            int i = eTime_ExecuteScalarInt(strSQL);

            // The first transfer also stores the pre-transfer assignment, so
            // GetTransferedEmployeeByEmployeeId still finds a row for dates before the new
            // EffectiveFrom. Later transfers skip this, because the earlier rows already cover
            // that period.
            if (i == 0)
            {
                strSQL = generateInsertCommand("EmployeeTransfer", objHashtabl);
                eTime_ExecuteNonQuery(strSQL);
            }
            // The caller's own row is inserted with its EffectiveFrom, and it becomes the latest
            // entry the date lookups return.
            strSQL = generateInsertCommand("EmployeeTransfer", objHashtable);
            eTime_ExecuteNonQuery(strSQL);
            // The filter is built before EmployeeId is removed, because the update must not assign
            // the key column.
            string FilterExpression = "EmployeeId=" + objHashtable["EmployeeId"].ToString();
            objHashtable.Remove("EmployeeId");
            strSQL = generateUpdateCommand("Employees", objHashtable, FilterExpression);
            eTime_ExecuteNonQuery(strSQL);

            return "Employee Transfered Successfully";
        }
        /// <summary>
        /// Returns the employee's assignment as of a date: the newest EmployeeTransfer row whose
        /// EffectiveFrom is on or before that date, joined to the category, company and department
        /// short names. The time of day is dropped from EffectiveFrom. With no matching row, an
        /// empty Employee is returned.
        /// </summary>
        public Employee GetTransferedEmployeeByEmployeeId(string EmployeeId, object EffectiveFrom)
        {
            Employee objEmoloyee = new Employee();
            string FromDate = Convert.ToDateTime(EffectiveFrom).ToString("yyyy-MM-dd");
            // The INNER JOINs drop a transfer row whose category, company or department no longer
            // exists, so such a row is skipped in favour of an older one.
            string strSQL = "SELECT Top 1 Employees.EmployeeName, Employees.EmployeeCode, EmployeeTransfer.Location, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, EmployeeTransfer.Designation, EmployeeTransfer.EffectiveFrom,EmployeeTransfer.CompanyId,EmployeeTransfer.DepartmentId,EmployeeTransfer.CategoryId FROM (((EmployeeTransfer INNER JOIN Employees ON EmployeeTransfer.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON EmployeeTransfer.CategoryId = Categories.CategoryId) INNER JOIN Companies ON EmployeeTransfer.CompanyId = Companies.CompanyId) INNER JOIN Departments ON EmployeeTransfer.DepartmentId = Departments.DepartmentId where EmployeeTransfer.EffectiveFrom<=#" + FromDate + "# and Employees.EmployeeId=" + EmployeeId + " order by EmployeeTransfer.EffectiveFrom desc";
            DataTable dt = new DataTable();
            eTime_FillDataTable(strSQL, "", dt);
            if (dt.Rows.Count > 0)
            {
                objEmoloyee.EmployeeCode = Convert.ToString(dt.Rows[0]["EmployeeCode"]);
                objEmoloyee.EmployeeName = Convert.ToString(dt.Rows[0]["EmployeeName"]);
                objEmoloyee.Location = Convert.ToString(dt.Rows[0]["Location"]);
                objEmoloyee.CategorySName = Convert.ToString(dt.Rows[0]["CategorySName"]);
                objEmoloyee.CompanySName = Convert.ToString(dt.Rows[0]["CompanySName"]);
                objEmoloyee.DepartmentSName = Convert.ToString(dt.Rows[0]["DepartmentSName"]);
                objEmoloyee.Designation = Convert.ToString(dt.Rows[0]["Designation"]);
                // Ids are read with Convert.ToInt16, so values above 32767 throw an
                // OverflowException.
                objEmoloyee.CompanyId = Convert.ToInt16(dt.Rows[0]["CompanyId"]);
                objEmoloyee.DepartmentId = Convert.ToInt16(dt.Rows[0]["DepartmentId"]);
                objEmoloyee.CategoryId = Convert.ToInt16(dt.Rows[0]["CategoryId"]);
            }

            return objEmoloyee;
        }
        /// <summary>
        /// Same lookup as GetTransferedEmployeeByEmployeeId, but matched on EmployeeCode. There is
        /// no RecordStatus condition, so a deleted employee, whose code carries the Del_ prefix, is
        /// matched only by that prefixed code.
        /// </summary>
        public Employee GetTransferedEmployeeByEmployeeCode(string EmployeeCode, object EffectiveFrom)
        {
            Employee objEmoloyee = new Employee();
            string FromDate = Convert.ToDateTime(EffectiveFrom).ToString("yyyy-MM-dd");
            string strSQL = "SELECT Top 1 Employees.EmployeeName, Employees.EmployeeCode, EmployeeTransfer.Location, Categories.CategorySName, Companies.CompanySName, Departments.DepartmentSName, EmployeeTransfer.Designation, EmployeeTransfer.EffectiveFrom,EmployeeTransfer.CompanyId,EmployeeTransfer.DepartmentId,EmployeeTransfer.CategoryId FROM (((EmployeeTransfer INNER JOIN Employees ON EmployeeTransfer.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON EmployeeTransfer.CategoryId = Categories.CategoryId) INNER JOIN Companies ON EmployeeTransfer.CompanyId = Companies.CompanyId) INNER JOIN Departments ON EmployeeTransfer.DepartmentId = Departments.DepartmentId where EmployeeTransfer.EffectiveFrom<=#" + FromDate + "# and Employees.EmployeeCode='" + EmployeeCode + "' order by EmployeeTransfer.EffectiveFrom desc";
            DataTable dt = new DataTable();
            eTime_FillDataTable(strSQL, "", dt);
            if (dt.Rows.Count > 0)
            {
                objEmoloyee.EmployeeCode = Convert.ToString(dt.Rows[0]["EmployeeCode"]);
                objEmoloyee.EmployeeName = Convert.ToString(dt.Rows[0]["EmployeeName"]);
                objEmoloyee.Location = Convert.ToString(dt.Rows[0]["Location"]);
                objEmoloyee.CategorySName = Convert.ToString(dt.Rows[0]["CategorySName"]);
                objEmoloyee.CompanySName = Convert.ToString(dt.Rows[0]["CompanySName"]);
                objEmoloyee.DepartmentSName = Convert.ToString(dt.Rows[0]["DepartmentSName"]);
                objEmoloyee.Designation = Convert.ToString(dt.Rows[0]["Designation"]);
                objEmoloyee.CompanyId = Convert.ToInt16(dt.Rows[0]["CompanyId"]);
                objEmoloyee.DepartmentId = Convert.ToInt16(dt.Rows[0]["DepartmentId"]);
                objEmoloyee.CategoryId = Convert.ToInt16(dt.Rows[0]["CategoryId"]);
            }

            return objEmoloyee;
        }

        #endregion

        /// <summary>
        /// Writes every key except EmployeeId to the Employees rows matching FilterExpression.
        /// EmployeeId is removed from the caller's Hashtable.
        /// </summary>
        public void UpdateEmployeeOtherDetails(System.Collections.Hashtable objHashtable, string FilterExpression)
        {

            objHashtable.Remove("EmployeeId");
            string strSQL = generateUpdateCommand("Employees", objHashtable, FilterExpression);
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// get category weekoff1 ,weekoff1,weeklyoff2, weeklyoff day for employee
        /// </summary>
        /// <param name="EmployeeId"></param>
        /// <returns></returns>
        public DataTable WeeklyOff1AndWeeklyOff2Day(string EmployeeId)
        {
            // The category is found through the employee row; TOP 1 keeps the subquery to a single
            // value. An unknown EmployeeId gives an empty table. The tabs in the string are only
            // whitespace in the SQL.
            string sql = "Select IsWeeklyOff1,WeeklyOff1Day,\tIsWeeklyOff2,\tWeeklyOff2Day,\tWeeklyOff2days from categories where CategoryId=(select top 1 CategoryId from Employees where EmployeeId=" + EmployeeId + ")";
            DataTable dt = new DataTable();
            eTime_FillDataTable(sql, "", dt);
            return dt;
        }
        /// <summary>
        /// Segregate the EmployeeCodeInto NumericCode and String Code and update in the Employee Master
        /// </summary>
        public void SegregateEmployeeCode()
        {
            SettingsManagement objSettingsManagement = new SettingsManagement();
            // The split runs only when the master setting turns on automatic codes, because
            // GenerateNewCode reads Max(NumericCode) to pick the next number.
            MasterDetail objMD = objSettingsManagement.GetMasterSettingsDetails();
            if (objMD.IsAutoGenerateEmpCode)
            {
                // get all employess 
                string strSQL = "Select EmployeeId,EmployeeCode from Employees where RecordStatus=1";
                DataGridManagement objDataGridManagement = new DataGridManagement();
                DataTable dt = new DataTable();
                objDataGridManagement.getDataGridRecordsWithSQL(strSQL, ref dt);
                // Each row is handled in its own try block, so a code that fails to split or
                // update is skipped and the loop moves on.
                foreach (DataRow dr in dt.Rows)
                {
                    try
                    {
                        string Code = dr["EmployeeCode"].ToString();
                        string EmployeeId = dr["EmployeeId"].ToString();
                        string StrCode = "", NumCode = "";

                        // CommonFunction.BreakStringIntoStringandNumber fills StrCode and NumCode
                        // by reference; both start as empty strings in case it leaves them unset.
                        CommonFunction.BreakStringIntoStringandNumber(Code, ref StrCode, ref NumCode);
                        string strSQLUpdate = "Update Employees set  StringCode='" + StrCode + "',NumericCode='" + NumCode + "' where EmployeeId=" + EmployeeId;
                        eTime_ExecuteNonQuery(strSQLUpdate);
                    }
                    catch (Exception er)
                    {
                    }
                }
            }

        }
        /// <summary>
        /// Update DOR fromdefault value to 3000 so that employee considered as workign
        /// and update the defalt value to 3000 for ExitInterviewDate,ResignationSubmittedOn, Tentative leaving date, PFDOJ, PFDOE
        /// </summary>
        public void UpdateEmployeeDOR()
        {
            // Working employees with a DOR on or before 1901-01-01 get the 3000-01-01 marker. This
            // update is outside the try block, so its failure reaches the caller.
            string strSQL = "Update Employees set DOR='3000-01-01' where status='working' and DOR<=#1901-01-01#";
            eTime_ExecuteNonQuery(strSQL);
            // The following updates share one try block: the first one that fails stops the rest,
            // and the error is discarded.
            try
            {
                strSQL = "update Employees set ExitInterviewDate='3000-01-01' where ExitInterviewDate is null";
                eTime_ExecuteNonQuery(strSQL);
                strSQL = "update Employees set ResignationSubmittedOn='3000-01-01' where ResignationSubmittedOn is null";
                eTime_ExecuteNonQuery(strSQL);
                strSQL = "update Employees set TentativeLeavingDate='3000-01-01' where TentativeLeavingDate is null";
                eTime_ExecuteNonQuery(strSQL);
                strSQL = "update Employees set DateOfJoiningPF='3000-01-01' where DateOfJoiningPF is null";
                eTime_ExecuteNonQuery(strSQL);
                strSQL = "update Employees set DateOfExitPF='3000-01-01' where DateOfExitPF is null";
                eTime_ExecuteNonQuery(strSQL);
            }
            catch (Exception er)
            {
            }
        }
        /// <summary>
        /// reporting man from "," seperated employee Ids to Employee ReportingManager Table
        /// </summary>
        public void MigrateReportingManagerToNewTable()
        {
            // vw_EmployeesDetails is an SQL text inherited from the base class. It must return
            // EmployeeId and a ReportTo column holding comma-separated manager ids.
            string strSQL = vw_EmployeesDetails;
            DataTable dt = new DataTable();
            eTime_FillDataTable(strSQL, "", dt);
            foreach (DataRow dr in dt.Rows)
            {

                string ReportTo = dr["ReportTo"] == DBNull.Value ? "" : Convert.ToString(dr["ReportTo"]);
                string EmployeeId = Convert.ToString(dr["EmployeeId"]);
                // Splitting on commas gives empty pieces for leading or trailing commas, which the
                // check below skips. For example, ",12,15," gives the manager ids 12 and 15.
                foreach (string RtoId in ReportTo.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(RtoId))
                    {
                        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                        try
                        {
                            // Logging is off for the bulk migration.
                            // UpdateEmployeeReportingManager deletes before inserting, so running
                            // the migration again leaves no duplicate pairs, and a failing pair is
                            // ignored.
                            objEmployeeManagement.UpdateEmployeeReportingManager(EmployeeId, RtoId, false);
                        }
                        catch (Exception Er)
                        {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// for payroll some realted columns were nullable. update all null columns to 0 if null
        /// </summary>
        public void ConvertNullToZeroForPayroll()
        {
            // The four updates share one try block, so the first failure skips the rest and is
            // discarded.
            try
            {
                string strSQL = " update PRoll_ActualEmployeePF_ESI_PT_Deductions set SupplementaryEmployeePFAmount=0 where SupplementaryEmployeePFAmount is null";
                eTime_ExecuteNonQuery(strSQL);
                strSQL = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set SupplementaryVOLPF=0 where SupplementaryVOLPF is null";
                eTime_ExecuteNonQuery(strSQL);
                strSQL = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set SupplementaryEmployeeESIAmount=0 where SupplementaryEmployeeESIAmount is null";
                eTime_ExecuteNonQuery(strSQL);
                strSQL = "update PRoll_ActualEmployeePF_ESI_PT_Deductions set OneTimeTax=0 where OneTimeTax is null";
                eTime_ExecuteNonQuery(strSQL);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// for newely addded employees , if the leavecreditfromdate are not added then default value is '3000-01-01'.
        /// inorder to replace the leavecreditfromdate with the leave day mentioned in mastersettings
        /// </summary>
        public void SetEmployeeLeaveDay()
        {
            bool IsAnyLeaveAllotFromLeaveDay = false;
            LeaveTypeManagement objLeaveTypeManagement = new LeaveTypeManagement();
            // Nothing is done unless at least one leave type allots from the leave day, since
            // LeaveCreditFromDate has no other use here.
            IsAnyLeaveAllotFromLeaveDay = objLeaveTypeManagement.IsAnyLeaveAllotFromLeaveDay();

            if(IsAnyLeaveAllotFromLeaveDay==false)
                return ; // if no allotment from Leave Day then no need to execute anything.



            SettingsManagement objSettingsManagement = new SettingsManagement();
            MasterDetail objMasterDetails = objSettingsManagement.GetMasterSettingsDetails();
            // Only active, working employees are examined.
            string strSQL = "Select EmployeeId,LeaveCreditFromDate,DOJ from Employees where RecordStatus=1 and Status='Working'";
            DataGridManagement objDataGridManagement = new DataGridManagement();
            DataTable dt = new DataTable();
            objDataGridManagement.getDataGridRecordsWithSQL(strSQL, ref dt);
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    // A null LeaveCreditFromDate is treated like the 3000-01-01 marker, so it is
                    // filled in below.
                    string LeaveCreditFromDate = dr["LeaveCreditFromDate"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(dr["LeaveCreditFromDate"]).ToString("yyyy-MM-dd");
                    string DOJ = dr["DOJ"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd");
                    string EmployeeId = dr["EmployeeId"].ToString();
                    // A 1900 DOJ marks an unknown joining date and is moved to 3000, so the
                    // derived leave date also lands in 3000.
                    if (DOJ.Contains("1900"))
                    {
                        DOJ = "3000-01-01";
                    }
                    // Rows already holding a real leave date are left alone; only the 3000 marker
                    // is replaced.
                    if (LeaveCreditFromDate.Contains("3000"))
                    {
                        string LeaveCreditFromDate_New = "";
                        {
                            // The year and month come from DOJ and the day from the master
                            // setting. For example, DOJ 2023-07-19 with LeaveCreditDay 5 gives
                            // "2023-07-5".
                            LeaveCreditFromDate_New = Convert.ToDateTime(DOJ).ToString("yyyy-MM") + "-" + objMasterDetails.LeaveCreditDay;
                            string strSQL_Update = "Update Employees set  LeaveCreditFromDate='" + LeaveCreditFromDate_New + "' where EmployeeId=" + EmployeeId;
                            eTime_ExecuteNonQuery(strSQL_Update);
                        }
                    }
                }
                catch (Exception er)
                {
                }
            }

        }


        /// <summary>
        /// Returns the next employee code when automatic codes are on, first at the MasterSettings
        /// level, then at the company level, and otherwise returns an empty string. CompanyId
        /// defaults to 0, which is used only by the company-level branch.
        /// </summary>
        public string GenerateNewCode(int CompanyId = 0)
        {
            string strQuery = "Select * from MasterSettings";
            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strQuery);

            // The first MasterSettings row supplies the settings; the result of Read is not
            // checked.
            OleDbDataReaderEmployeeId.Read();


            bool IsAutoGenerateEmpCode = (OleDbDataReaderEmployeeId["IsAutoGenerateEmpCode"] != DBNull.Value) && Convert.ToBoolean(OleDbDataReaderEmployeeId["IsAutoGenerateEmpCode"]);
            string EmployeeCode = "";
            string EmpCodePrefix = OleDbDataReaderEmployeeId["EmpCodePrefix"] == DBNull.Value ? "" : Convert.ToString(OleDbDataReaderEmployeeId["EmpCodePrefix"]);
            // Prefix is the padding character: Convert.ToChar needs it to be a one-character
            // string wherever it is used for padding.
            string Prefix = OleDbDataReaderEmployeeId["Prefix"] == DBNull.Value ? "" : Convert.ToString(OleDbDataReaderEmployeeId["Prefix"]);
            string Length = OleDbDataReaderEmployeeId["EmpCodePrefix"] == DBNull.Value ? "0" : Convert.ToString(OleDbDataReaderEmployeeId["Length"]);

            if (IsAutoGenerateEmpCode)
            {
                string er = "Select Max(NumericCode) From Employees where RecordStatus=1";
                object NumericCode = eTime_ExecuteScalar(er);
                // With no numbered employees yet, the prefix plus "1" is padded as a whole. For
                // example, EmpCodePrefix "E", Prefix "0" and Length 4 give "00E1".
                if (NumericCode == null || NumericCode == DBNull.Value)
                    return (EmpCodePrefix + "1").PadLeft(Convert.ToInt16(Length), Convert.ToChar(Prefix));
                else
                {
                    // Otherwise only the number is padded and the prefix goes in front. With the
                    // same settings and a maximum NumericCode of 41, the result is "E" + "0042" =
                    // "E0042". With no Prefix, no padding is applied: "E42".
                    if (!string.IsNullOrEmpty(Prefix))
                        return EmpCodePrefix + (Convert.ToInt64(NumericCode) + 1).ToString().PadLeft(Convert.ToInt16(Length), Convert.ToChar(Prefix));
                    else
                        return EmpCodePrefix + (Convert.ToInt64(NumericCode) + 1).ToString();
                }
            }
            else
            {
                // The company row supplies the same settings for that company, and the maximum
                // number is taken among that company's active employees.
                string strQuery1 = "Select * from Companies where CompanyId=" + CompanyId;
                OleDbDataReaderEmployeeId = eTime_ExecuteReader(strQuery1);
                OleDbDataReaderEmployeeId.Read();



                IsAutoGenerateEmpCode = (OleDbDataReaderEmployeeId["IsAutoGenerateEmpCode"] != DBNull.Value) && Convert.ToBoolean(OleDbDataReaderEmployeeId["IsAutoGenerateEmpCode"]);

                EmployeeCode = "";
                EmpCodePrefix = OleDbDataReaderEmployeeId["EmpCodePrefix"] == DBNull.Value ? "" : Convert.ToString(OleDbDataReaderEmployeeId["EmpCodePrefix"]);
                Prefix = OleDbDataReaderEmployeeId["Prefix"] == DBNull.Value ? "" : Convert.ToString(OleDbDataReaderEmployeeId["Prefix"]);
                Length = OleDbDataReaderEmployeeId["EmpCodePrefix"] == DBNull.Value ? "0" : Convert.ToString(OleDbDataReaderEmployeeId["Length"]);
                if (IsAutoGenerateEmpCode)
                {
                    string er = "Select Max(NumericCode) From Employees where RecordStatus=1 and CompanyId=" + CompanyId;
                    object NumericCode = eTime_ExecuteScalar(er);
                    if (NumericCode == null || NumericCode == DBNull.Value)
                        return (EmpCodePrefix + "1").PadLeft(Convert.ToInt16(Length), Convert.ToChar(Prefix));
                    else
                    {
                        if (!string.IsNullOrEmpty(Prefix))
                            return EmpCodePrefix + (Convert.ToInt64(NumericCode) + 1).ToString().PadLeft(Convert.ToInt16(Length), Convert.ToChar(Prefix));
                        else
                            return EmpCodePrefix + (Convert.ToInt64(NumericCode) + 1).ToString();
                    }
                }
                else
                {
                    return EmployeeCode;
                }
            }
        }

        /// <summary>
        /// One logging object per EmployeeManagement instance, shared by every method that calls
        /// InserLog.
        /// </summary>
        LoggingManagement objLoggingManagement = new LoggingManagement();

        /// <summary>
        /// Queues a "DATA UPDATE USERINFO" command for each device of the employee's company or of
        /// company 0. It does nothing unless the MasterSettings flag IsAddUserInDevice is set. The
        /// flag is read as text and passed through Convert.ToInt16, so "0" means off, other numbers
        /// mean on, and non-numeric text throws.
        /// </summary>
        public void AddEmployeeInDevice(int EmployeeId)
        {
            SettingsManagement objSettingsManagement = new SettingsManagement();
            string IsAddUserInDevice = objSettingsManagement.GetSettingsScaler("MasterSettings", "IsAddUserInDevice");
            bool hasAdd = Convert.ToBoolean(Convert.ToInt16(IsAddUserInDevice));
            if (hasAdd)
            {
                string strCompanyId = "Select CompanyId from Employees where EmployeeId=" + EmployeeId;

                Employee objEmployee = GetEmployeeDetails(EmployeeId);
                // Bio details are looked up by the employee's device code; the card number they
                // give is added to the command.
                EmployeeBioDetails objEmployeeBioDetails = GetEmployeeBioDetailsByEmployeeId(objEmployee.EmployeeCodeInDevice);
                object intCompanyId = eTime_ExecuteScalar(strCompanyId);
                int CompanyId = 1;
                // A null, DBNull or 0 company id is treated as company 1, so such an employee is
                // pushed to company 1's devices and to company 0's devices.
                if (intCompanyId == null)
                    CompanyId = 1;
                else if (intCompanyId == DBNull.Value)
                    CompanyId = 1;
                else if (Convert.ToInt16(intCompanyId) == 0)
                    CompanyId = 1;
                else
                    CompanyId = Convert.ToInt16(intCompanyId);

                DataGridManagement objDataGridManagement = new DataGridManagement();
                DataTable dt = new DataTable();
                string strCondition = string.Empty;
                strCondition = "Select * from Devices where CompanyId=" + CompanyId + " or CompanyId=0";
                objDataGridManagement.getDataGridRecordsWithSQL(strCondition, ref dt);
                foreach (DataRow drow in dt.Rows)
                {
                    string SerialNumber = drow["SerialNumber"].ToString();
                    int DeviceId= Convert.ToInt16(drow["DeviceId"].ToString());
                    // Commands are queued only for devices whose DeviceId is above 5.
                    if (DeviceId > 5)
                    {
                        string Title = "Upload User " + objEmployee.EmployeeName;
                        string DeviceCommand = "";
                        // The card field is added only when a non-blank card number other than "0"
                        // exists. Fields are separated by tabs, for example
                        // "PIN=101\tName=...\tCard=...".
                        if (!string.IsNullOrWhiteSpace(objEmployeeBioDetails.CardNumber)&&objEmployeeBioDetails.CardNumber.Trim()!="0")
                            DeviceCommand = "DATA UPDATE USERINFO PIN=" + objEmployee.EmployeeCodeInDevice + "\tName=" + objEmployee.EmployeeName + "\tCard=" + objEmployeeBioDetails.CardNumber;
                        else
                            DeviceCommand = "DATA UPDATE USERINFO PIN=" + objEmployee.EmployeeCodeInDevice + "\tName=" + objEmployee.EmployeeName;

                        Hashtable objHashtable = new Hashtable();
                        objHashtable.Add("Title", Title);
                        objHashtable.Add("DeviceCommand", DeviceCommand);
                        objHashtable.Add("SerialNumber", SerialNumber);
                        objHashtable.Add("Status", "Pending");
                        objHashtable.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        // New commands start as Pending with the 1900-01-01 unset marker as their
                        // execution date.
                        objHashtable.Add("ExecutionDate", "1900-01-01");

                        DeviceManagement objDeviceManagement = new DeviceManagement();
                        objDeviceManagement.AddDeviceCommand(objHashtable, "");
                    }
                }
            }
        }
        /// <summary>
        /// Renames a device code in EmployeesBio, UsersFP and the monthly DeviceLogs tables from
        /// six months ago through the current month. It does not touch the Employees row.
        /// </summary>
        public void UpdateEmployeeDeviceCode(string OldDeviceCode, string NewDeviceCode)
        {
            string strSQL = "Update EmployeesBio set EmployeeCodeInDevice='" + NewDeviceCode + "' where EmployeeCodeInDevice='" + OldDeviceCode + "'";
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog(" Update EmployeesBio From EmployeeCodeInDevice -" + OldDeviceCode + " To  EmployeeCodeInDevice " + NewDeviceCode);

            strSQL = "Update UsersFP set EmployeeCodeInDevice='" + NewDeviceCode + "' where EmployeeCodeInDevice='" + OldDeviceCode + "'";
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog(" Update UsersFP From  OldEmployeeCodeInDevice -" + OldDeviceCode + " To  NewEmployeeCodeInDevice " + NewDeviceCode);


            DateTime CopyYearMonth = DateTime.Now.AddMonths(-6);
            DateTime ToYearMonth = DateTime.Now;
            // Seven monthly tables are visited. For example, if it is now 2024-08-31, the loop
            // starts at 2024-02-29 and runs through August.
            for (; CopyYearMonth <= ToYearMonth; CopyYearMonth = CopyYearMonth.AddMonths(1))
            {
                //Generate Table Name
                string CurrentTableName = "DeviceLogs_" + CopyYearMonth.ToString("M_yyyy");

                strSQL = "Update " + CurrentTableName + " set UserId='" + NewDeviceCode + "' where UserId='" + OldDeviceCode + "'";

                // A month whose table does not exist throws; the error is ignored so the remaining
                // months still get updated.
                try
                {
                    eTime_ExecuteNonQuery(strSQL);
                }
                catch (Exception er)
                { }
            }


        }
        /// <summary>
        /// Renames an employment status, or adds one when OldStatus is empty. The old status row is
        /// deleted, employees holding it are moved to the new status, and the new row is inserted.
        /// With an empty OldStatus, employees with an empty Status are moved to the new one.
        /// </summary>
        public void AddEmploymentStatus(string Status, string OldStatus)
        {

            string strSQL = "Delete from EmploymentStatus where Status='" + OldStatus + "'";
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog(" Delete EmploymentStatus From  OldStatus -" + OldStatus + " To  NewStatus " + Status);
            strSQL = "Update Employees set Status='" + Status + "' where Status='" + OldStatus + "'";
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog(" Update Employees From  OldStatus -" + OldStatus + " To  NewStatus " + Status);
            strSQL = "Insert into EmploymentStatus(Status)values('" + Status + "')";
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog(" Added EmploymentStatus  Status -" + Status);

        }
        /// <summary>
        /// Refuses when any Employees row, deleted or not, holds the status; otherwise deletes it
        /// and returns a confirmation.
        /// </summary>
        public string DeleteEmploymentStatus(string Status)
        {
            string strSQL = "Select Count(*) from Employees where Status='" + Status + "'";
            long i = Convert.ToInt64(eTime_ExecuteScalar(strSQL));
            if (i > 0)
            {
                return "Employee is already exists with that status, you cannot delete it.";
            }
            else
            {
                strSQL = "Delete from EmploymentStatus where Status='" + Status + "'";
                eTime_ExecuteNonQuery(strSQL);
                objLoggingManagement.InserLog(" Deleted EmploymentStatus  -" + Status);
                return "EmploymentStatus Deleted Successfully.";
            }


        }
        /// <summary>
        /// Adds missing master rows for the given location and designation, using the name as the
        /// code as well. It runs for whatever text is passed, including empty text.
        /// </summary>
        private void AddLocationDesignation(string Location, string Designation)
        {
            int iLocation = 0, iDesignation = 0;
            string strSQL = "select count(*) from Locations where LocationName='" + Location + "'";
            object objCount = eTime_ExecuteScalar(strSQL);
            // A null count leaves the counter at 0, which leads to an insert.
            if (objCount != null)
                iLocation = Convert.ToInt16(objCount);
            if (iLocation == 0)
            {
                strSQL = "insert into Locations(LOCATIONNAME,LOCATIONCODE) values('" + Location + "','" + Location + "')";

                eTime_ExecuteNonQuery(strSQL);
                objLoggingManagement.InserLog(" Added Locations  -" + Location);
            }


            strSQL = "select count(*) from Designations where DesignationsName='" + Designation + "'";
            object objCountDesignation = eTime_ExecuteScalar(strSQL);
            if (objCountDesignation != null)
                iDesignation = Convert.ToInt16(objCountDesignation);
            if (iDesignation == 0)
            {
                strSQL = "insert into Designations(DESIGNATIONSNAME,DESIGNATIONCODE,NORMALNOTICEPERIODREQUIRED,PROBATIONNOTICEPERIODREQUIRED) values('" + Designation + "','" + Designation + "',0,0)";
                eTime_ExecuteNonQuery(strSQL);

                objLoggingManagement.InserLog(" Added Designations  -" + Designation);
            }

        }

        /// <summary>
        /// Accepts either an id or a name: numeric input is resolved to the designation code, and
        /// anything else is returned unchanged.
        /// </summary>
        public string GetDesignationById(string DesignationId)
        {
            if (CommonFunction.IsValidNumeric(DesignationId))
            {
                string strSQL = "select DesignationCode from Designations where DesignationId=" + DesignationId;

                return eTime_ExecuteScalarStr(strSQL);
            }
            else return DesignationId;
        }
        /// <summary>
        /// The id is spliced into the SQL as text, so it must be numeric.
        /// </summary>
        private string GetLocationById(string LocationId)
        {
            string strSQL = "select LOCATIONNAME from Locations where LocationId=" + LocationId;

            return eTime_ExecuteScalarStr(strSQL);
        }

        /// <summary>
        /// Counts rows whose Status is 'working'. The query has no RecordStatus condition, so
        /// deleted rows with that status are counted too.
        /// </summary>
        public int GetActiveEmployeeCount()
        {
            string strSQL = "select count(*) from employees where Status='working'";
            return Convert.ToInt32(eTime_ExecuteScalar(strSQL));
        }

        /// <summary>
        /// Seeds leave data for an employee who has no EmployeesLeavesBalance rows yet, and does
        /// nothing if one exists. For each active leave type matching the gender or 'All', it works
        /// out the allotment start date. Non-yearly types get an auto-allot history row; yearly
        /// types get a history row or an immediate credit. At the end, balances are recalculated
        /// from DOJ and DOC.
        /// </summary>
        private void AddEmployeeLeaveSummary(string CategoryId, string EmployeeId, string Gender, string DOJ, string DOC, string LeaveDate)
        {

            string strSQL = "Select count(*) from EmployeesLeavesBalance where EmployeeId=" + EmployeeId;
            object objCount = eTime_ExecuteScalar(strSQL);
            if (objCount != null && Convert.ToDouble(objCount) > 0)
            {

            }
            else
            {
                DataTable dt = new DataTable();
                // vw_LeaveAllotmentByCategory is an inherited SQL text for per-category leave
                // limits. It is loaded once and searched in memory for each leave type.
                eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dt);
                strSQL = "Select * from LeaveTypes where (Gender='All' or Gender='" + Gender + "') and RecordStatus=1";


                using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
                {
                    while (dr.Read())
                    {
                        DateTime AllotFrom = DateTime.MinValue;

                        // AllotFrom picks the base date: the leave-credit date, DOJ or DOC. Any
                        // other value leaves DateTime.MinValue.
                        if (dr["AllotFrom"].ToString() == "LeaveDate")
                        {

                            AllotFrom = Convert.ToDateTime(LeaveDate);
                        }
                        else if (dr["AllotFrom"].ToString() == "JoiningDate")
                        {
                            AllotFrom = Convert.ToDateTime(DOJ);
                        }
                        else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            AllotFrom = Convert.ToDateTime(DOC);
                        }

                        // Joining- and confirmation-based dates from past years move to January of
                        // the current year, keeping the day. For example, DOJ 2019-06-17 in 2024
                        // becomes 2024-01-17. A LeaveDate base is not moved.
                        if (Convert.ToDateTime(AllotFrom) < Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-01"))
                        {
                            // if leave date/doj/doc less than current year then we shud assign the leave from the beginning of yr. this check is added
                            if (dr["AllotFrom"].ToString() == "JoiningDate")
                            {
                                AllotFrom = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-" + Convert.ToDateTime(DOJ).ToString("dd"));
                            }
                            else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                            {
                                AllotFrom = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-" + Convert.ToDateTime(DOC).ToString("dd"));
                            }
                        }

                        // The date is moved back by one allotment period, so the history row looks
                        // as if the last allotment was one period ago. For example, Monthly from
                        // 2024-01-17 gives 2023-12-17.
                        if (dr["AllotmentType"].ToString() == "Monthly")
                            AllotFrom = AllotFrom.AddMonths(-1);
                        else if (dr["AllotmentType"].ToString() == "Quarterly")
                            AllotFrom = AllotFrom.AddMonths(-3);
                        else if (dr["AllotmentType"].ToString() == "Half Yearly")
                            AllotFrom = AllotFrom.AddMonths(-6);
                        else if (dr["AllotmentType"].ToString() == "Yearly")
                            AllotFrom = AllotFrom.AddMonths(-12);

                        // The category-specific row for this leave type, or null when the category
                        // has none. The ids are spliced into a DataTable filter, so they must be
                        // numeric.
                        DataRow _ODLeaveMonth = dt.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString()).FirstOrDefault();

                        if (dr["AllotmentType"].ToString() != "Yearly")
                        {
                            // Non-yearly types only get a history row here; the credit itself is
                            // left to whatever reads EmpAutoLeaveAllotHistory.
                            strSQL = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + AllotFrom.ToString("yyyy-MM-dd") + "#)";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            if (dr["AllotFrom"].ToString() != "JoiningDate")
                            {
                                // Yearly types not based on joining are recorded one year before
                                // LeaveTypeEffFrom.
                                strSQL = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).AddYears(-1).ToString("yyyy-MM-dd") + "#)";
                                eTime_ExecuteNonQuery(strSQL);
                            }
                            else
                            {
                                // Yearly joining-based types are credited now if today is on or
                                // after this year's LastLeaveCreditedOn month and day. For
                                // example, LastLeaveCreditedOn 2023-04-01 is compared with
                                // 2024-04-01 in 2024.
                                if (DateTime.Now.Date >= Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + Convert.ToDateTime(dr["LastLeaveCreditedOn"]).ToString("MM-dd")))
                                {
                                    EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();

                                    // The yearly limit comes from the category row when one
                                    // exists, otherwise from the leave type. The credit date is
                                    // this year's LeaveTypeEffFrom month and day.
                                    if (_ODLeaveMonth == null)
                                        objEmployeeLeaveEntryManagement.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, dr["LeaveTypeId"].ToString(), Convert.ToDouble(dr["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                    else
                                        objEmployeeLeaveEntryManagement.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, _ODLeaveMonth["LeaveTypeId"].ToString(), Convert.ToDouble(_ODLeaveMonth["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                }
                            }


                        }
                    }



                    dr.Close();
                }

                EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagementmn = new EmployeeLeaveEntryManagement();

                // Runs after the reader loop, so balances are recalculated once all history rows
                // and credits are in place.
                objEmployeeLeaveEntryManagementmn.UpdateEmployeeLeaveBalanceByEmployeeId(EmployeeId, Convert.ToDateTime(DOJ), Convert.ToDateTime(DOC), Gender);
            }

        }
        /// <summary>
        /// Rebuilds this year's allotment for the leave types affected by a change. ChangedItem
        /// "LeaveDate", "DOJ" or "DOC" limits the work to types allotting from that date, and any
        /// other value covers every type. Unlike AddEmployeeLeaveSummary it does not check for
        /// existing balances: it deletes this year's balance and credit rows and all auto-allot
        /// history for each type, then seeds them again.
        /// </summary>
        private void UpdateEmployeeLeaveSummary(string CategoryId, string EmployeeId, string Gender, string OldDOJ_DOC, DateTime NewDOJ, DateTime NewDOC, DateTime NewLeaveDate, string ChangedItem)
        {

            DataTable dt = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dt);
            string strSQL = "Select * from LeaveTypes where (Gender='All' or Gender='" + Gender + "') and RecordStatus=1";

            using (OleDbDataReader dr = eTime_ExecuteReader(strSQL))
            {
                while (dr.Read())
                {
                    DateTime AllotFrom = DateTime.MinValue;
                    // These three filters skip leave types whose base date did not change, so
                    // their balances and history stay as they are.
                    if (ChangedItem == "LeaveDate" && dr["AllotFrom"].ToString() != "LeaveDate")
                    { continue; }

                    if (ChangedItem == "DOJ" && dr["AllotFrom"].ToString() != "JoiningDate")
                    { continue; }

                    if (ChangedItem == "DOC" && dr["AllotFrom"].ToString() != "ConfirmationDate")
                    { continue; }


                    if (dr["AllotFrom"].ToString() == "LeaveDate")
                    {
                        AllotFrom = NewLeaveDate;
                    }
                    else if (dr["AllotFrom"].ToString() == "JoiningDate")
                    {
                        AllotFrom = NewDOJ;
                    }
                    else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        AllotFrom = NewDOC;
                    }


                    // As in AddEmployeeLeaveSummary, joining- or confirmation-based dates from
                    // past years move to January of this year, keeping the day of the new date.
                    if (Convert.ToDateTime(AllotFrom) < Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-01"))
                    {
                        // if leave date/doj/doc less than current year then we shud assign the leave from the beginning of yr. this check is added
                        if (dr["AllotFrom"].ToString() == "JoiningDate")
                        {
                            AllotFrom = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-" + Convert.ToDateTime(NewDOJ).ToString("dd"));
                        }
                        else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            AllotFrom = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-" + Convert.ToDateTime(NewDOC).ToString("dd"));
                        }
                    }


                    if (dr["AllotmentType"].ToString() == "Monthly")
                        AllotFrom = AllotFrom.AddMonths(-1);
                    else if (dr["AllotmentType"].ToString() == "Quarterly")
                        AllotFrom = AllotFrom.AddMonths(-3);
                    else if (dr["AllotmentType"].ToString() == "Half Yearly")
                        AllotFrom = AllotFrom.AddMonths(-6);
                    else if (dr["AllotmentType"].ToString() == "Yearly")
                        AllotFrom = AllotFrom.AddMonths(-12);


                    // Only the current LeaveYear balance and credits dated from 1 January this
                    // year are deleted; the auto-allot history for the type is deleted in full
                    // before the new row is inserted.
                    strSQL = "Delete from EmployeesLeavesBalance where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString() + " and LeaveYear=" + DateTime.Now.Year;
                    eTime_ExecuteNonQuery(strSQL);
                    strSQL = "Delete from   EmpAutoLeaveAllotHistory where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString();
                    eTime_ExecuteNonQuery(strSQL);
                    strSQL = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + dr["LeaveTypeId"].ToString() + " and CreditedDate>=#" + DateTime.Now.Year + "-01-01#" + " and EmployeeId=" + EmployeeId;
                    eTime_ExecuteNonQuery(strSQL);

                    DataRow _ODLeaveMonth = dt.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString()).FirstOrDefault();


                    if (dr["AllotmentType"].ToString() != "Yearly")
                    {
                        strSQL = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + AllotFrom.ToString("yyyy-MM-dd") + "#)";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    else
                    {
                        if (dr["AllotFrom"].ToString() != "JoiningDate")
                        {
                            strSQL = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).AddYears(-1).ToString("yyyy-MM-dd") + "#)";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            if (DateTime.Now.Date >= Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + Convert.ToDateTime(dr["LastLeaveCreditedOn"]).ToString("MM-dd")))
                            {
                                EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
                                if (_ODLeaveMonth == null)
                                    objEmployeeLeaveEntryManagement.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, dr["LeaveTypeId"].ToString(), Convert.ToDouble(dr["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                else
                                    objEmployeeLeaveEntryManagement.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, _ODLeaveMonth["LeaveTypeId"].ToString(), Convert.ToDouble(_ODLeaveMonth["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                            }
                        }
                    }
                    // Balances are recalculated for each leave type inside the loop, and manual
                    // assignments for the type are reapplied after the automatic rebuild.
                    EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement1 = new EmployeeLeaveEntryManagement();
                    objEmployeeLeaveEntryManagement1.UpdateEmployeeLeaveBalanceByEmployeeIdLeaveTypeId(EmployeeId, NewDOJ, NewDOC, Gender, Convert.ToInt16(dr["LeaveTypeId"]));
                    objEmployeeLeaveEntryManagement1.UpdateManualEmployeeLeaveAssignment(EmployeeId, dr["LeaveTypeId"].ToString(), true);

                }
                dr.Close();
            }

        }

        #region Imports

        /// <summary>
        /// Runs the caller's SQL exactly as given.
        /// </summary>
        public void UpdateEmployeeDropDownValues(string StrSQL)
        {
            eTime_ExecuteNonQuery(StrSQL);
        }
        /// <summary>
        /// Deletes the pair before inserting it, so repeated calls leave a single
        /// EmployeeReportingManagers row for the employee and manager. Both ids are spliced in
        /// unquoted and must be numeric.
        /// </summary>
        public void UpdateEmployeeReportingManager(string EmployeeId, string ReportingManagerId, bool IsLogging)
        {
            string strSQL = "Delete from EmployeeReportingManagers where EmployeeId=" + EmployeeId + " and ReportingManagerId=" + ReportingManagerId;

            eTime_ExecuteNonQuery(strSQL);
            strSQL = "Insert into EmployeeReportingManagers(EmployeeId,ReportingManagerId) values(" + EmployeeId + "," + ReportingManagerId + ")";
            eTime_ExecuteNonQuery(strSQL);
            if (IsLogging)
                objLoggingManagement.InserLog(" ReportingManager Updated for EmployeeId -" + EmployeeId + " To ManagerId - " + ReportingManagerId);
        }

        public void DeleteEmployeeReportingManager(string EmployeeId, string ReportingManagerId)
        {
            string strSQL = "Delete from EmployeeReportingManagers where EmployeeId=" + EmployeeId + " and ReportingManagerId=" + ReportingManagerId;
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog(" ReportingManager Deleted for EmployeeId -" + EmployeeId + " To ManagerId - " + ReportingManagerId);
        }
        
        /// <summary>
        /// Reads the ReportTo column of the employee row. Any exception, for example when the
        /// scalar result is null so ToString fails, returns an empty string.
        /// </summary>
        public string GetEmployeeReportingManager(string EmployeeId)
        {
            try
            {
                string strSQL = "select ReportTo from Employees where EmployeeId=" + EmployeeId;
                string ReportTo = eTime_ExecuteScalar(strSQL).ToString();
                return ReportTo;
            }
            catch (Exception er)
            {
                return "";
            }
        }
        
        /// <summary>
        /// The scalar query returns the first matching manager id, even when the employee has
        /// several managers; failures return an empty string.
        /// </summary>
        public string GetEmployeeReportingManager2(string EmployeeId)
        {
            try
            {
                string strSQL = "select ReportingManagerId from EmployeeReportingManagers where EmployeeId=" + EmployeeId;
                string ReportTo = eTime_ExecuteScalar(strSQL).ToString();
                return ReportTo;
            }
            catch (Exception er)
            {
                return "";
            }
        }
        
        /// <summary>
        /// Returns the ids of working, active employees reporting to the manager as a
        /// comma-terminated list, for example "4,9,". With no reports the result is "".
        /// </summary>
        public string GetReportingEmployeesByManagerId(string ManagerId)
        {
            string ReportingEmployeesIds = "";
            DataTable dtManagers = new DataTable();
            string strSQL = "select EmployeeReportingManagers.EmployeeId,EmployeeReportingManagers.ReportingManagerId from EmployeeReportingManagers INNER JOIN  Employees ON EmployeeReportingManagers.EmployeeId = Employees.EmployeeId where ReportingManagerId=" + ManagerId + " and Status='Working' and RecordStatus=1";

            eTime_FillDataTable(strSQL, "", dtManagers);
            foreach (DataRow dr in dtManagers.Rows)
            {
                ReportingEmployeesIds = ReportingEmployeesIds + dr["EmployeeId"].ToString() + ",";
            }
            return ReportingEmployeesIds;
        }

        /// <summary>
        /// Imports one employee row from a Hashtable keyed by column names. It creates missing
        /// holiday groups, shift groups, companies, departments, categories, locations and
        /// designations, then inserts or updates the employee, matched by device code. Reporting
        /// managers and the card number are written afterwards. Location, Designation, Department,
        /// Company, EmployeeCode, DOC, DOJ and CardNumber must be present; a missing one throws.
        /// </summary>
        public void ImportEmployee(System.Collections.Hashtable objHashtable, string FilterExpression)
        {

            #region Limit String To Size


            if (!string.IsNullOrWhiteSpace(objHashtable["Location"].ToString()))
            {
                string temp = objHashtable["Location"].ToString();
                // Text longer than 48 characters is cut to its first 47 characters. For example, a
                // 50-character location becomes 47 characters, while a 48-character one is kept as
                // it is.
                if (temp.Length > 48)
                    objHashtable["Location"] = temp.Remove(47);
            }

            if (!string.IsNullOrWhiteSpace(objHashtable["Designation"].ToString()))
            {
                string temp = objHashtable["Designation"].ToString();
                if (temp.Length > 48)
                    objHashtable["Designation"] = temp.Remove(47);
            }
            if (!string.IsNullOrWhiteSpace(objHashtable["Department"].ToString()))
            {
                string temp = objHashtable["Department"].ToString();
                if (temp.Length > 48)
                    objHashtable["Department"] = temp.Remove(47);
            }
            if (!string.IsNullOrWhiteSpace(objHashtable["Company"].ToString()))
            {
                string temp = objHashtable["Company"].ToString();
                if (temp.Length > 48)
                    objHashtable["Company"] = temp.Remove(47);
            }
            #endregion
            // A row with a blank EmployeeCode is ignored completely.
            if (objHashtable["EmployeeCode"].ToString().Trim() != "")
            {
                object EmployeeId = 0;
                object CompanyId = 1;
                object DepartmentId = 1;
                object CategoryId = 1;
                object HGroupId = 0;
                object ShiftGroupId = 0;



                // DOC, DOJ and CardNumber are copied first because the Hashtable is changed below.
                // CardNumber is removed so it does not reach the Employees insert or update and is
                // written to EmployeesBio at the end.
                string DOC = objHashtable["DOC"].ToString(), DOJ = objHashtable["DOJ"].ToString(), CardNumber = objHashtable["CardNumber"].ToString();


                objHashtable.Remove("CardNumber");

                // A DOB key that is absent or null gets the 1900-01-01 unset marker.
                if (objHashtable["DOB"] == null)
                    objHashtable["DOB"] = "1900-01-01";
                writlog("entrred 1");




                #region Define Holiday group And Shiftgroup
                string strSQLHG;
                // A holiday group code that is not found is created with the code as its name and
                // then read again to get the new id. A blank or absent code leaves the id at 0.
                if (objHashtable["HolidayGroupCode"] != null && objHashtable["HolidayGroupCode"].ToString().Trim() != "")
                {

                    strSQLHG = "Select HolidayGroupId from HolidayGroups where HolidayGroupCode='" + objHashtable["HolidayGroupCode"] + "'";
                    HGroupId = eTime_ExecuteScalar(strSQLHG);

                    // A null scalar result, meaning no such group, is turned into 0 so the
                    // Convert.ToInt16 check below does not fail.
                    if (HGroupId == null) HGroupId = 0;
                    if (Convert.ToInt16(HGroupId) == 0)
                    {
                        string strInsertHG = "Insert into HolidayGroups(HolidayGroupCode,Description,HolidayGroupName) Values('" + objHashtable["HolidayGroupCode"].ToString() + "','','" + objHashtable["HolidayGroupCode"].ToString() + "')";
                        eTime_ExecuteNonQuery(strInsertHG);
                        objLoggingManagement.InserLog(" imported HolidayGroups -" + objHashtable["HolidayGroupCode"].ToString());
                        HGroupId = Convert.ToInt16(eTime_ExecuteScalar(strSQLHG));
                    }
                }
                string strSQLSG;
                if (objHashtable["ShiftGroupCode"] != null && objHashtable["ShiftGroupCode"].ToString().Trim() != "")
                {

                    strSQLSG = "Select ShiftGroupId from ShiftGroups where ShiftGroupCode='" + objHashtable["ShiftGroupCode"] + "'";
                    ShiftGroupId = eTime_ExecuteScalar(strSQLSG);

                    if (ShiftGroupId == null) ShiftGroupId = 0;
                    if (Convert.ToInt16(ShiftGroupId) == 0)
                    {

                        string strInsertSG = "Insert into ShiftGroups(ShiftGroupCode,Description,ShiftGroupName) Values('" + objHashtable["ShiftGroupCode"].ToString() + "','','" + objHashtable["ShiftGroupCode"].ToString() + "')";
                        eTime_ExecuteNonQuery(strInsertSG);
                        objLoggingManagement.InserLog(" imported ShiftGroups -" + objHashtable["ShiftGroupCode"].ToString());
                        ShiftGroupId = Convert.ToInt16(eTime_ExecuteScalar(strSQLSG));
                    }
                }

                // The code keys are replaced by id keys, so the later generated update sets
                // HolidayGroup and ShiftGroupId rather than columns named after the codes.
                if (objHashtable["HolidayGroupCode"] != null)
                    objHashtable.Remove("HolidayGroupCode");
                if (objHashtable["ShiftGroupCode"] != null)
                    objHashtable.Remove("ShiftGroupCode");
                objHashtable.Add("HolidayGroup", HGroupId);
                objHashtable.Add("ShiftGroupId", ShiftGroupId);

                #endregion
                writlog("entrred 2");

                #region Define Company
                // Companies are matched by short name, with single quotes doubled. A new company
                // gets the name as both its full and short name and empty contact fields.
                string strSQLComp = "Select CompanyId from Companies where CompanySName='" + objHashtable["Company"].ToString().Replace("'", "''") + "'";
                CompanyId = eTime_ExecuteScalar(strSQLComp);
                if (CompanyId == null) CompanyId = 0;
                if (Convert.ToInt16(CompanyId) == 0)
                {
                    string strInsertComp = "Insert into Companies(CompanyAddress,CompanyeMail,CompanyFName,CompanyWebsite,CompanySName,RecordStatus) Values('','','" + objHashtable["Company"].ToString().Replace("'", "''") + "','','" + objHashtable["Company"].ToString().Replace("'", "''") + "',1)";

                    eTime_ExecuteNonQuery(strInsertComp);
                    objLoggingManagement.InserLog(" imported Company -" + objHashtable["Company"].ToString());
                    CompanyId = Convert.ToInt16(eTime_ExecuteScalar(strSQLComp));
                }
                #endregion
                objHashtable.Remove("Company");
                objHashtable.Add("CompanyId", CompanyId);
                writlog("entrred 3");



                #region Define Department
                // Departments are matched and created the same way, with the name used as both
                // full and short name.
                string strSQLDepartment = "Select DepartmentId from Departments where DepartmentSName='" + objHashtable["Department"].ToString().Replace("'", "''") + "'";
                DepartmentId = eTime_ExecuteScalar(strSQLDepartment);
                if (DepartmentId == null) DepartmentId = 0;
                if (Convert.ToInt16(DepartmentId) == 0)
                {
                    string strInsertDepartment = "Insert into Departments(Description,DepartmentFName,DepartmentSName,RecordStatus) Values('','" + objHashtable["Department"].ToString().Replace("'", "''") + "','" + objHashtable["Department"].ToString().Replace("'", "''") + "',1)";

                    eTime_ExecuteNonQuery(strInsertDepartment);
                    objLoggingManagement.InserLog(" imported Departments -" + objHashtable["Department"].ToString());
                    DepartmentId = Convert.ToInt16(eTime_ExecuteScalar(strSQLDepartment));
                }
                #endregion
                objHashtable.Remove("Department");
                objHashtable.Add("DepartmentId", DepartmentId);

                #region Define Category
                // A category that does not exist yet is created with a fixed set of default
                // attendance rules in the statement below, and its new id is read back.
                string strSQLCategory = "Select CategoryId from Categories where CategorySName='" + objHashtable["Category"] + "'";
                CategoryId = eTime_ExecuteScalar(strSQLCategory);
                if (CategoryId == null) CategoryId = 0;
                if (Convert.ToInt16(CategoryId) == 0)
                {
                    string strInsertCategory = "Insert Into Categories(CategoryName,CategorySName,OTFormula,MinOT,IsMaxOT,MaxOT,IsConsiderFirstAndLastPunch,GraceTimeForLateComing,GracetimeForEarlyGoing,IsNeglectLastInPunch,IsWeeklyOff1,WeeklyOff1Day,IsWeeklyOff2,WeeklyOff2Day,WeeklyOff2days,IsConsiderEarlyComingPunch,IsConsiderLateGoingPunch,IsDeductBreakHourFromD,IsCHalfForLessD,CHalfForLessDMins,IsCAbsentDisLessThan,CAbsentDisLessThanMins,IsCHalfForLessD_P,CHalfForLessDMins_P,IsCAbsentDisLessThan_P,CAbsentDisLessThanMins_P,IsPrefixMarkWOAndHAbsent,IsSuffixMarkWOAndHAbsent,IsBothMarkWOAndHAbsent,IsMark,AbsentType,LateDay,IsMarkHalfDay_LateBy,MarkHalfDay_LateByMins,IsMarkHalfDay_EarlyGoing,MarkHalfDay_EarlyGoing,RecordStatus,ForSinglePunch,ConsiderWP_HPInOT) values('" + objHashtable["Category"].ToString() + "','" + objHashtable["Category"].ToString() + "','Total Duration - Shift Hours','10',False,'20',False,'10','20',False,False,'Saturday',False,'Sunday','1,2,3,4,5,',False,False,False,False,'0',False,'0',False,'0',False,'0',False,False,False,False,'Half Day','3',False,'0',False,'0','1','In punch + 1 mins',False)";
                    eTime_ExecuteNonQuery(strInsertCategory);
                    objLoggingManagement.InserLog(" imported Categories -" + objHashtable["Category"].ToString());
                    CategoryId = Convert.ToInt16(eTime_ExecuteScalar(strSQLCategory));

                }
                #endregion
                objHashtable.Remove("Category");
                objHashtable.Add("CategoryId", CategoryId);
                // Makes sure the location and designation text exist in their master tables before
                // the employee row refers to them.
                AddLocationDesignation(objHashtable["Location"].ToString(), objHashtable["Designation"].ToString());
                // The existing employee is found by device code among active rows, not by
                // EmployeeCode. A match means update; no match means insert.
                strSQLComp = "Select EmployeeId from Employees where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"] + "' and RecordStatus=1";
                EmployeeId = eTime_ExecuteScalar(strSQLComp);
                if (EmployeeId == null) EmployeeId = 0;

                // The manager list, a semicolon-separated list of employee codes, is set aside and
                // removed so it does not reach the generated update; it is applied after the
                // employee is saved.
                string reportingmanagerids = "";
                if (objHashtable["ReportingManagerList"] != null && objHashtable["ReportingManagerList"].ToString().Trim() != "")
                {
                    reportingmanagerids = objHashtable["ReportingManagerList"].ToString();
                }
                if (objHashtable["ReportingManagerList"] != null)
                    objHashtable.Remove("ReportingManagerList");




                // New employee: the two INSERT statements below differ only in whether a
                // LoginPassword column is written.
                if (Convert.ToInt32(EmployeeId) == 0)
                {
                    
                    string StrCode = string.Empty;
                    string NumCode = "0";
                    // NumCode starts at "0", so a code with no digits still stores NumericCode 0
                    // if the split leaves it unset.
                    CommonFunction.BreakStringIntoStringandNumber(objHashtable["EmployeeCode"].ToString(), ref StrCode, ref NumCode);
                    string strLocation = "";
                    if (objHashtable["Location"] != null && objHashtable["Location"].ToString().Trim() != "")
                    {
                        strLocation = objHashtable["Location"].ToString().Trim();
                    }
                    string strSQL = "";
                    if (objHashtable["LoginPassword"] == null)
                    {
                        // Columns not supplied by the import get fixed values: empty nominee,
                        // parent, address, blood-group and email fields, ShiftRotationMasterId 0,
                        // ReportTo 0, IsRecieveNotification -1, single-shift type and RecordStatus
                        // 1. DOB is written between # signs as a date.
                        strSQL = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Grade,Nomenee1,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,ShiftType,RecordStatus,StringCode,NumericCode,UIDNo,PANNo,VoterIdNo,HolidayGroup,Location,ShiftGroupId) Values('"
                            + "'," + DepartmentId
                            + "," + CompanyId
                            + "," + CategoryId
                            + ",'" + objHashtable["Status"].ToString()
                            + "','','" + objHashtable["DOC"].ToString()
                            + "','" + objHashtable["Grade"].ToString()
                            + "','','" + objHashtable["EmployeeCodeInDevice"].ToString()
                            + "','" + objHashtable["DOR"].ToString()
                            + "','" + objHashtable["DOJ"].ToString()
                            + "','" + objHashtable["Gender"].ToString()
                            + "','','','','" + objHashtable["EmployeeName"].ToString()
                            + "','','" + objHashtable["Designation"].ToString()
                            + "',#" + objHashtable["DOB"].ToString()
                            + "#,'" + objHashtable["Team"].ToString()
                            + "','" + objHashtable["EmployeeCode"].ToString()
                            + "','" + objHashtable["EmployementType"].ToString()
                            + "','',0,0,-1,'" + objHashtable["LoginName"].ToString()
                            + "','Single Shift in a Day','1','"
                            + StrCode + "','"
                            + NumCode + "','" +
                            objHashtable["UIDNo"].ToString() + "','" +
                            objHashtable["PANNo"].ToString() + "','" +
                            objHashtable["VoterIdNo"].ToString() + "'," + HGroupId +
                            ",'"+strLocation +
                            "'," + ShiftGroupId + ")";
                    }
                    else
                    {
                        strSQL = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Grade,Nomenee1,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,UIDNo,PANNo,VoterIdNo,HolidayGroup,Location,ShiftGroupId) Values('"
                            + "'," + DepartmentId
                            + "," + CompanyId
                            + "," + CategoryId
                            + ",'" + objHashtable["Status"].ToString()
                            + "','','" + objHashtable["DOC"].ToString()
                            + "','" + objHashtable["Grade"].ToString()
                            + "','','" + objHashtable["EmployeeCodeInDevice"].ToString()
                            + "','" + objHashtable["DOR"].ToString()
                            + "','" + objHashtable["DOJ"].ToString()
                            + "','" + objHashtable["Gender"].ToString()
                            + "','','','','" + objHashtable["EmployeeName"].ToString()
                            + "','','" + objHashtable["Designation"].ToString()
                            + "',#" + objHashtable["DOB"].ToString()
                            + "#,'" + objHashtable["Team"].ToString()
                            + "','" + objHashtable["EmployeeCode"].ToString()
                            + "','" + objHashtable["EmployementType"].ToString()
                            + "','',0,0,-1,'" + objHashtable["LoginName"].ToString()
                            + "','" + objHashtable["LoginPassword"].ToString()
                            + "','Single Shift in a Day','1','"
                            + StrCode + "','"
                            + NumCode + "','" +
                            objHashtable["UIDNo"].ToString() + "','" +
                            objHashtable["PANNo"].ToString() + "','" +
                            objHashtable["VoterIdNo"].ToString() + "'," + HGroupId +",'"+strLocation+ "'," + ShiftGroupId + ")";
                    }
                    eTime_ExecuteNonQuery(strSQL);
                    objLoggingManagement.InserLog(" imported Employees -" + objHashtable["EmployeeName"].ToString());

                    // The new row is read back by EmployeeCode to get its id for the audit row,
                    // the device push and the leave seeding.
                    strSQLComp = "Select EmployeeId,Gender from Employees where EmployeeCode='" + objHashtable["EmployeeCode"] + "'";

                    OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSQLComp);
                    OleDbDataReaderEmployeeId.Read();
                    EmployeeId = OleDbDataReaderEmployeeId["EmployeeId"];


                    // The audit row records Status 'Working', DOR 3000-01-01, DOB 1900-01-01, an
                    // empty Grade and a blank password, whatever was imported, and uses DOJ as
                    // EffectiveFrom.
                    strSQL = "Insert into EmployeesAudit(EmployeeId,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,LastUpdatedOn,EffectiveFrom) Values("
                    + OleDbDataReaderEmployeeId["EmployeeId"].ToString()
                    + ",'',"
                    + DepartmentId
                    + "," + CompanyId
                    + "," + CategoryId
                    + ",'Working','','" + DOC
                    + "','','','" + objHashtable["EmployeeCodeInDevice"].ToString()
                    + "','3000-01-01','" + DOJ
                    + "','" + objHashtable["Gender"].ToString()
                    + "','','','','" + objHashtable["EmployeeName"].ToString()
                    + "','','" + objHashtable["Designation"].ToString()
                    + "',#1900-01-01#,'','" + objHashtable["EmployeeCode"].ToString()
                    + "','" + objHashtable["EmployementType"].ToString()
                    + "','',0,0,-1,'" + objHashtable["LoginName"].ToString()
                    + "',' ','Single Shift in a Day','1','"
                    + StrCode + "','"
                    + NumCode + "',#"
                    + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                    + "#,#" + DOJ
                    + "#)";
                    eTime_ExecuteNonQuery(strSQL);
                    objLoggingManagement.InserLog(" imported EmployeesAudit -" + objHashtable["EmployeeName"].ToString());
                    writlog("entrred 4");
                    AddEmployeeInDevice(Convert.ToInt32(OleDbDataReaderEmployeeId["EmployeeId"]));
                    // The leave-credit date passed is the 3000-01-01 marker, so LeaveDate-based
                    // allotments start in 3000 until SetEmployeeLeaveDay or an edit replaces the
                    // date.
                    AddEmployeeLeaveSummary(CategoryId.ToString(), OleDbDataReaderEmployeeId["EmployeeId"].ToString(), OleDbDataReaderEmployeeId["Gender"].ToString(), DOJ, DOC, "3000-01-01");
                    writlog("entrred 5");
                    OleDbDataReaderEmployeeId.Close();
                    OleDbDataReaderEmployeeId.Dispose();

                }
                else
                {

                    // Existing employee: attendance is handled for the master change before the
                    // Employees row is rewritten, the same order AddorEditEmployee uses.
                    AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                    objAttendanceLogManagement.UpdateAttendanceEntryForMasterChangesByEmployeeId(EmployeeId.ToString());

                    if (objHashtable["HolidayGroupCode"] != null)
                        objHashtable.Remove("HolidayGroupCode");

                    string strSQL = string.Empty;
                    objHashtable.Remove("EmployeeId");
                    // FilterExpression is rebuilt from the matched id, so the value the caller
                    // passed is not used.
                    FilterExpression = " EmployeeId=" + EmployeeId;
                    // A blank imported password is dropped so the stored password is kept rather
                    // than cleared.
                    if (objHashtable["LoginPassword"] != null && string.IsNullOrWhiteSpace(objHashtable["LoginPassword"].ToString()))
                        objHashtable.Remove("LoginPassword");
                    strSQL = generateUpdateCommand("Employees", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                    AddEmployeeInDevice(Convert.ToInt32(EmployeeId));
                    objLoggingManagement.InserLog(" imported Employees -" + objHashtable["EmployeeName"].ToString());
                    writlog("entrred 6");



                    //to update Employee Audit table also for logging
                    objHashtable.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The audit update uses the same filter and values, plus LastUpdatedOn, and
                    // then LastUpdatedOn is removed from the Hashtable again.
                    strSQL = generateUpdateCommand("EmployeesAudit", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                    objLoggingManagement.InserLog(" imported EmployeesAudit -" + objHashtable["EmployeeName"].ToString());
                    objHashtable.Remove("LastUpdatedOn");

                }


                // Each code in the semicolon list is resolved among active employees; unknown
                // codes resolve to "" and are skipped. EmployeeId here is the new id after an
                // insert or the matched id after an update.
                if (!string.IsNullOrWhiteSpace(reportingmanagerids))
                {
                    foreach (string rptmgrempcode in reportingmanagerids.Split(';'))
                    {
                        string rptmgremployeeid = GetEmployeeIdByEmployeeCode(rptmgrempcode);
                        
                        if (!string.IsNullOrWhiteSpace(rptmgremployeeid) && rptmgremployeeid != "0")
                        {
                            UpdateEmployeeReportingManager(EmployeeId.ToString(), rptmgremployeeid, true);
                        }
                    }
                }

                // A card number other than blank or "0" updates every bio row of the device code,
                // or, when there are none, inserts one bio row with default privilege and bio
                // fields on device 1.
                if (CardNumber != "" && CardNumber != "0")
                {
                    string strSQLs = "Select Count(*) from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString() + "'";
                    object objC = eTime_ExecuteScalar(strSQLs);
                    if (objC != null && Convert.ToInt16(objC) > 0)
                    {
                        strSQLs = "Update EmployeesBio set CardNumber='" + CardNumber + "' where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString() + "'";
                        eTime_ExecuteNonQuery(strSQLs);
                        objLoggingManagement.InserLog(" imported EmployeesBio for EmployeeCodeInDevice" + objHashtable["EmployeeCodeInDevice"].ToString() + " -CardNumber" + CardNumber);
                    }
                    else
                    {
                        strSQLs = "Insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) values('" + objHashtable["EmployeeCodeInDevice"] + "','','0','9','0','','','" + CardNumber + "','1')";
                        eTime_ExecuteNonQuery(strSQLs);
                        objLoggingManagement.InserLog(" imported EmployeesBio for EmployeeCodeInDevice" + objHashtable["EmployeeCodeInDevice"].ToString() + " -CardNumber" + CardNumber);
                    }
                    writlog("entrred 7");
                }
            }
        }





        /// <summary>
        /// The body is empty, so the writlog calls in ImportEmployee write nothing.
        /// </summary>
        private void writlog(string strmessage)
        {
        }
        /// <summary>
        /// Finds the employee by EmployeeCode, active or not, and writes every Hashtable key,
        /// EmployeeCode included, to that row. Returns false when no row matches.
        /// </summary>
        public Boolean ImportEmployeeOtherDetails(System.Collections.Hashtable objHashtable)
        {
            object EmployeeId = 0;
            string strSQL = "Select EmployeeId from Employees where EmployeeCode='" + objHashtable["EmployeeCode"] + "'";
            EmployeeId = eTime_ExecuteScalar(strSQL);
            if (EmployeeId != null)
            {
                string FilterExpression = " EmployeeId=" + EmployeeId.ToString();
                string strSQL2 = generateUpdateCommand("Employees", objHashtable, FilterExpression);
                eTime_ExecuteNonQuery(strSQL2);
                objLoggingManagement.InserLog("Import Employee Other Details for" + EmployeeId);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Same lookup as ImportEmployeeOtherDetails, but the update goes through
        /// ExecuteUpdateParametrizeCommand, with EmployeeId in a second Hashtable as the row
        /// condition.
        /// </summary>
        public bool ImportEmployeeOtherDetails_SpecialCharacter(System.Collections.Hashtable objHashtable)
        {
            object EmployeeId = 0;
            string strSQL = "Select EmployeeId from Employees where EmployeeCode='" + objHashtable["EmployeeCode"] + "'";
            EmployeeId = eTime_ExecuteScalar(strSQL);
            if (EmployeeId != null)
            {
                Hashtable hashtable = new Hashtable();
                hashtable.Add("EmployeeId", EmployeeId.ToString());
                
                ExecuteUpdateParametrizeCommand("Employees", objHashtable, hashtable);
                return true;

            }
            else
                return false;   
        }

        #endregion

        #region Export
        /// <summary>
        /// Builds the employee CSV whose columns match those read by ImportEmployee, with the
        /// manager list joined by semicolons as ImportEmployee splits it. Rows are limited to the
        /// companies the current user may see.
        /// </summary>
        public string ExportEmployeeDetails()
        {
            DataTable dtEmployees = new DataTable();
            string strCompanyRestrictIds = "";
            string CompanyIds = "";
            // A non-admin web user with company ids gets a comma list ending in 0. For example,
            // companies 2 and 5 give "2,5,0", which keeps company-0 rows in view.
            if (IsWebApplication && HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
                if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                {

                    foreach (object item in objSystemUser.CompanyIds)
                    {
                        CompanyIds = CompanyIds + item.ToString() + ",";
                    }
                    CompanyIds = CompanyIds + "0";
                }
            }
            // A non-empty inherited strLogedInUserCompanyIds takes precedence over the
            // session-derived list.
            if (strLogedInUserCompanyIds != "")
                strCompanyRestrictIds = " Companies.CompanyId in (" + strLogedInUserCompanyIds + ")";
            else if (CompanyIds != "")
                strCompanyRestrictIds = " Companies.CompanyId in (" + CompanyIds + ")";

            // vw_Employees is an inherited SQL text; the company restriction is passed as its
            // filter.
            eTime_FillDataTable(vw_Employees, strCompanyRestrictIds, dtEmployees);
            #region Write Log

            writeErrorLogFile("Employee details");
            #endregion
            StringBuilder csv = new StringBuilder();
            HolidayGroupManagement objHolidayGroupManagement = new HolidayGroupManagement();
            ShiftGroupManagement objShiftGroupManagement = new ShiftGroupManagement();
            string strHeader = "EmployeeCode,EmployeeName,DeviceCode,Company,Department,Location,Designation,Grade,Team,Category,EmploymentType,Gender,DOJ,DOC,DOB,LoginName,LoginPassword,RFID,UIDNo,PANNo,VoterIdNo,Status,DOR,HolidayGroup,ShiftGroupCode,ReportingManagerList";
            csv.AppendLine(strHeader);
            foreach (DataRow dr in dtEmployees.Rows)
            {
                try
                {
                    string Data = "";
                    {
                        // Double quotes and commas are stripped from each field so no value can
                        // shift the CSV columns.
                        Data = Data + (dr["EmployeeCode"] == DBNull.Value ? "" : dr["EmployeeCode"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["EmployeeName"] == DBNull.Value ? "" : dr["EmployeeName"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["EmployeeCodeInDevice"] == DBNull.Value ? "" : dr["EmployeeCodeInDevice"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["CompanySName"] == DBNull.Value ? "" : dr["CompanySName"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["DepartmentSName"] == DBNull.Value ? "" : dr["DepartmentSName"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["Location"] == DBNull.Value ? "" : dr["Location"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["Designation"] == DBNull.Value ? "" : dr["Designation"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["Grade"] == DBNull.Value ? "" : dr["Grade"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["Team"] == DBNull.Value ? "" : dr["Team"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["CategorySName"] == DBNull.Value ? "" : dr["CategorySName"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["EmployementType"] == DBNull.Value ? "" : dr["EmployementType"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["Gender"] == DBNull.Value ? "" : dr["Gender"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["DOJ"] == DBNull.Value ? "" : Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd").Trim()) + ",";
                        Data = Data + (dr["DOC"] == DBNull.Value ? "" : Convert.ToDateTime(dr["DOC"]).ToString("yyyy-MM-dd").Trim()) + ",";
                        Data = Data + (dr["DOB"] == DBNull.Value ? "" : Convert.ToDateTime(dr["DOB"]).ToString("yyyy-MM-dd").Trim()) + ",";
                        Data = Data + (dr["LoginName"] == DBNull.Value ? "" : dr["LoginName"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        // The LoginPassword column is always written as a single space.
                        Data = Data + " " + ",";
                        // The RFID column comes from EmployeesBio through getRFID, one query per
                        // employee.
                        Data = Data + getRFID(dr["EmployeeCodeInDevice"].ToString()).Trim().Replace("\"", "").Replace(",", "") + ",";
                        Data = Data + (dr["UIDNo"] == DBNull.Value ? "" : dr["UIDNo"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["PANNo"] == DBNull.Value ? "" : dr["PANNo"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["VoterIdNo"] == DBNull.Value ? "" : dr["VoterIdNo"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["Status"] == DBNull.Value ? "" : dr["Status"].ToString().Trim().Replace("\"", "").Replace(",", "")) + ",";
                        Data = Data + (dr["DOR"] == DBNull.Value ? "" : Convert.ToDateTime(dr["DOR"]).ToString("yyyy-MM-dd").Trim()) + ",";
                        int HGroupCode = 0, ShiftGroupCode = 0;
                        // Holiday and shift group ids are turned into their codes so the file can
                        // be imported again by code; an id of 0 or a blank value gives an empty
                        // field.
                        HGroupCode = !string.IsNullOrWhiteSpace(dr["HolidayGroup"].ToString()) ? Convert.ToInt16(dr["HolidayGroup"]) : 0;
                        ShiftGroupCode = !string.IsNullOrWhiteSpace(dr["ShiftGroupId"].ToString()) ? Convert.ToInt16(dr["ShiftGroupId"]) : 0;


                        Data = Data + (HGroupCode != 0 ? objHolidayGroupManagement.GetHolidayGroupDetails(HGroupCode).HolidayGroupCode.Replace("'", "").Replace(",", "") : "").Replace("\"", "").Replace(",", "") + ",";
                        Data = Data + (ShiftGroupCode != 0 ? objShiftGroupManagement.GetShiftGroupDetails(ShiftGroupCode).ShiftGroupCode.Replace("'", "").Replace(",", "") : "") + ",";

                    }
                    // Manager ids become semicolon-separated employee codes; ids with no code,
                    // shown as "0" or blank, are left out.
                    string strReportTo = GetReportToIds(dr["EmployeeId"].ToString());
                    string strCode = "";
                    foreach (string id in strReportTo.Split(','))
                    {
                        if (!string.IsNullOrWhiteSpace(id))
                        {
                            string code = "";
                            try
                            {
                                code = GetEmployeeCodeByEmployeeId(id);
                            }
                            catch (Exception er)
                            {
                            }
                            if (!string.IsNullOrWhiteSpace(code) && code != "0")
                                strCode = strCode + code + ";";
                        }
                    }
                    Data = Data + strCode + ",";

                    Data = Data + "" + ",";
                    csv.AppendLine(Data);
                }
                catch (Exception er)
                {
                    writeErrorLogFile(er.Message);
                }
            }

            return csv.ToString();



        }
        /// <summary>
        /// Appends a time-stamped line to Error.txt in the application's base directory.
        /// </summary>
        private void writeErrorLogFile(string strMessage)
        {
            System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Error.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "-" + strMessage + Environment.NewLine);
        }
        /// <summary>
        /// Builds a CSV with each distinct employee code, its name, and the semicolon-separated
        /// codes and names of its reporting managers, using the same company restriction as
        /// ExportEmployeeDetails.
        /// </summary>
        public string ExportEmployeeReportingManagerDetails()
        {
            DataTable dtEmployees = new DataTable();
            string strCompanyRestrictIds = "";
            string CompanyIds = "";
            if (IsWebApplication && HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
                if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                {

                    foreach (object item in objSystemUser.CompanyIds)
                    {
                        CompanyIds = CompanyIds + item.ToString() + ",";
                    }
                    CompanyIds = CompanyIds + "0";
                }
            }
            if (strLogedInUserCompanyIds != "")
                strCompanyRestrictIds = " Companies.CompanyId in (" + strLogedInUserCompanyIds + ")";
            else if (CompanyIds != "")
                strCompanyRestrictIds = " Companies.CompanyId in (" + CompanyIds + ")";

            eTime_FillDataTable(vw_Employees, strCompanyRestrictIds, dtEmployees);

            StringBuilder csv = new StringBuilder();
            HolidayGroupManagement objHolidayGroupManagement = new HolidayGroupManagement();
            ShiftGroupManagement objShiftGroupManagement = new ShiftGroupManagement();
            string strHeader = "EmployeeCode,EmployeeName,ReportToEmployeeCode,ReportToEmployeeName";
            csv.AppendLine(strHeader);
            // Distinct codes keep one output line per code even if the query returns a code on
            // several rows; the first matching row supplies the details.
            DataTable dtEmployeeCodes = dtEmployees.DefaultView.ToTable(true, new string[] { "EmployeeCode" });
            foreach (DataRow drEmployee in dtEmployeeCodes.Rows)
            {
                DataRow objEmployee = dtEmployees.Select("EmployeeCode='" + drEmployee["EmployeeCode"].ToString() + "'").FirstOrDefault();

                string Data = "";
                if (objEmployee != null)
                {

                    Data = Data + objEmployee["EmployeeCode"].ToString().Trim() + ",";
                    Data = Data + objEmployee["EmployeeName"].ToString().Trim().Replace("'", "") + ",";
                    string strReportTo = GetReportToIds(objEmployee["EmployeeId"].ToString().Trim());
                    string ReportToCode = "";
                    string ReportToName = "";
                    foreach (string id in strReportTo.Split(','))
                    {
                        if (!string.IsNullOrWhiteSpace(id))
                        {
                            string code = "";
                            string name = "";
                            // Managers are looked up in the exported table itself, so a manager
                            // outside the visible companies adds an empty entry, giving for
                            // example "E1;;" for two managers.
                            DataRow objReportingEmployee = dtEmployees.Select("EmployeeId=" + id).FirstOrDefault();
                            if (objReportingEmployee != null)
                            {
                                code = objReportingEmployee["EmployeeCode"].ToString().Trim();
                                name = objReportingEmployee["EmployeeName"].ToString().Trim();
                            }
                            ReportToCode = ReportToCode + code + ";";
                            ReportToName = ReportToName + name + ";";
                        }
                    }
                    Data = Data + ReportToCode + ",";
                    Data = Data + ReportToName;
                }
                csv.AppendLine(Data);

            }
            return csv.ToString();



        }

        /// <summary>
        /// Returns the employee's manager ids from EmployeeReportingManagers as a comma-terminated
        /// list, for example "12,15,", or "" when there are none.
        /// </summary>
        private string GetReportToIds(string EmployeeId)
        {
            string ReportingManagerIds = "";
            string strSQL = "Select * from EmployeeReportingManagers where EmployeeId=" + EmployeeId;
            DataTable dtReportTo = new DataTable();
            eTime_FillDataTable(strSQL, "", dtReportTo);
            foreach (DataRow drow in dtReportTo.Rows)
            {
                ReportingManagerIds = ReportingManagerIds + drow["ReportingManagerId"].ToString() + ",";
            }
            return ReportingManagerIds;
        }

        /// <summary>
        /// EmployeeId can be a comma list, since it is placed inside IN(...). Only working, active
        /// employees are included, and DISTINCT merges repeated manager and email pairs.
        /// </summary>
        public DataTable GetDistinctReportToIdsEmailDataTable(string EmployeeId)
        {
            string strSQL = "SELECT distinct ReportingManagerId, Email FROM EmployeeReportingManagers INNER JOIN Employees ON EmployeeReportingManagers.EmployeeId = Employees.EmployeeId where Employees.EmployeeId in(" + EmployeeId + ") and  Status='Working' and RecordStatus=1";
            DataTable dtReportTo = new DataTable();
            eTime_FillDataTable(strSQL, "", dtReportTo);
            return dtReportTo;
        }

        /// <summary>
        /// Returns the first card number stored for the device code, trimmed, or "" when none is
        /// found.
        /// </summary>
        public string getRFID(string EmployeeCodeInDevice)
        {
            string strSql = "Select CardNumber from EmployeesBio where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            string Temp = "";
            Temp = Convert.ToString(eTime_ExecuteScalar(strSql));
            if (string.IsNullOrWhiteSpace(Temp))
                return "";
            else
                return Temp.Trim();
        }
        /// <summary>
        /// The password is encrypted with CommonFunction.Encrypt, which matches the
        /// CommonFunction.Decrypt that GetEmployeeDetails applies when reading it back.
        /// </summary>
        public void ChangePassword(string NewPassword, string EmployeeId)
        {
            string strNewPassword = CommonFunction.Encrypt(NewPassword);
            string strSQL = "update Employees set LoginPassword='" + strNewPassword + "' where EmployeeId=" + EmployeeId;
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog("updated Employees " + EmployeeId + " LoginPassword");
        }

        /// <summary>
        /// Builds a newline-separated CSV of personal details for active employees, with the same
        /// company restriction as the other exports. Commas in names, addresses, email, DOB, place
        /// of birth and remarks become spaces, and single quotes are removed.
        /// </summary>
        public string ExportEmployeeOtherDetails()
        {
            string CompanyIds = "";
            string strSQL = "select * from Employees where RecordStatus=1";
            if (IsWebApplication && HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
                if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                {

                    foreach (object item in objSystemUser.CompanyIds)
                    {
                        CompanyIds = CompanyIds + item.ToString() + ",";
                    }
                    CompanyIds = CompanyIds + "0";
                }
            }
            if (strLogedInUserCompanyIds != "")
                strSQL = strSQL + " and CompanyId in (" + strLogedInUserCompanyIds + ")";
            else if (CompanyIds != "")
                strSQL = strSQL + " and CompanyId in (" + CompanyIds + ")";
            DataTable dtEmployees = new DataTable();

            eTime_FillDataTable(strSQL, "", dtEmployees);
            string strEmployees = "EmployeeCode,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nominee1,Nominee2,Remarks,BloodGroup\n";
            foreach (DataRow dr in dtEmployees.Rows)
            {
                string Query = "";
                Query = Query + dr["EmployeeCode"].ToString().Trim() + ",";
                Query = Query + dr["FatherName"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                Query = Query + dr["MotherName"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                Query = Query + dr["ResidentialAddress"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                Query = Query + dr["PermanentAddress"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                Query = Query + dr["ContactNo"].ToString().Trim() + ",";
                Query = Query + dr["Email"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                Query = Query + dr["DOB"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                Query = Query + dr["PlaceOfBirth"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                Query = Query + dr["Nomenee1"].ToString().Trim().Replace("'", "") + ",";
                Query = Query + dr["Nomenee2"].ToString().Trim().Replace("'", "") + ",";
                Query = Query + dr["Remarks"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                Query = Query + dr["BloodGroup"].ToString().Trim();
                strEmployees = strEmployees + Query + "\n";
            }
            return strEmployees;
        }
        /// <summary>
        /// Returns the same fields as ExportEmployeeOtherDetails as a DataTable of trimmed strings
        /// with no character replacement, so the caller decides how to render them.
        /// </summary>
        public DataTable ExportEmployeeOtherDetailsDatatable()
        {
            string CompanyIds = "";
            string strSQL = "select * from Employees where RecordStatus=1";
            DataTable dtret = new DataTable();
            dtret.Columns.Add("EmployeeCode");
            dtret.Columns.Add("FatherName");

            dtret.Columns.Add("MotherName");
            dtret.Columns.Add("ResidentialAddress");
            dtret.Columns.Add("PermanentAddress");
            dtret.Columns.Add("ContactNo");
            dtret.Columns.Add("Email");
            dtret.Columns.Add("DOB");
            dtret.Columns.Add("PlaceOfBirth");
            dtret.Columns.Add("Nomenee1");
            dtret.Columns.Add("Nomenee2");

            dtret.Columns.Add("Remarks");
            dtret.Columns.Add("BloodGroup");
            if (IsWebApplication && HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
                if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                {

                    foreach (object item in objSystemUser.CompanyIds)
                    {
                        CompanyIds = CompanyIds + item.ToString() + ",";
                    }
                    CompanyIds = CompanyIds + "0";
                }
            }
            if (strLogedInUserCompanyIds != "")
                strSQL = strSQL + " and CompanyId in (" + strLogedInUserCompanyIds + ")";
            else if (CompanyIds != "")
                strSQL = strSQL + " and CompanyId in (" + CompanyIds + ")";
            DataTable dtEmployees = new DataTable();

            eTime_FillDataTable(strSQL, "", dtEmployees);

            foreach (DataRow dr in dtEmployees.Rows)
            {

                dtret.Rows.Add(

                    dr["EmployeeCode"].ToString().Trim(),

                        dr["FatherName"].ToString().Trim(),
                        dr["MotherName"].ToString().Trim(),
                        dr["ResidentialAddress"].ToString().Trim(),
                        dr["PermanentAddress"].ToString().Trim(),
                         dr["ContactNo"].ToString().Trim(),
                        dr["Email"].ToString().Trim(),
                         dr["DOB"].ToString().Trim(),
                        dr["PlaceOfBirth"].ToString().Trim(),
                        dr["Nomenee1"].ToString().Trim(),
                        dr["Nomenee2"].ToString().Trim(),
                        dr["Remarks"].ToString().Trim(),

                        dr["BloodGroup"].ToString().Trim()


                    );


            }
            return dtret;
        }

        #endregion

        #region Advance


        /// <summary>
        /// Returns the first failing rule as a message, or "" when the data passes. The text checks
        /// come first, then DOJ must not be after DOC, a Resigned status needs a DOR no later than
        /// today, and last come the duplicate checks against the database.
        /// </summary>
        public string validateEmployee(System.Collections.Hashtable objHashtable)
        {
            if (objHashtable["EmployeeName"].ToString().Trim() == "")
            {
                return "Please enter the Employee Name.";
            }

            else if (objHashtable["EmployeeCode"].ToString().Trim() == "")
            {
                return "Please enter the Employee Code.";
            }

            else if (objHashtable["EmployeeCodeInDevice"].ToString().Trim() == "")
            {
                return "Please enter the EmployeeCodeInDevice.";
            }

            else if (objHashtable["EmployeeName"].ToString().Trim().Length > 50)
            {
                return "Please enter the EmployeeName with less than 50 character.";
            }

            else if (objHashtable["UIDNo"].ToString().Trim().Length > 16)
            {
                return "UID No Should not be more than 16 digit.";
            }

            else if (Convert.ToDateTime(objHashtable["DOJ"]).Date > Convert.ToDateTime(objHashtable["DOC"]).Date)
            {
                return "Date of Confirmation should be greater than or equal to Date of Joining.";
            }
            else
            {
                DateTime DOR = Convert.ToDateTime(objHashtable["DOR"]).Date;
                string Status = objHashtable["Status"].ToString();
                if (Status == "Resigned" && DOR > DateTime.Now.Date)
                {
                    return "If status is resigned then Employee DOR should be less than Current Date";
                }
                


                string strSQL = "";
                int i = 0;

                // Rows with the same id are excluded, so an employee being edited does not clash
                // with itself. A new employee has EmployeeId 0, so every active row is checked.
                strSQL = "SELECT Count(*) from Employees where EmployeeCode='" + objHashtable["EmployeeCode"].ToString() + "' and EmployeeId<>" + objHashtable["EmployeeId"] + " and RecordStatus=1";
                i = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                if (i > 0)
                {
                    return "Employee Code is already exists";
                }
                strSQL = "SELECT Count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString() + "' and EmployeeId<>" + objHashtable["EmployeeId"] + " and RecordStatus=1";
                i = Convert.ToInt16(eTime_ExecuteScalar(strSQL));
                if (i > 0)
                {
                    return "Device Code is already exists";
                }

                // Login names are checked for uniqueness only when one is given, so many employees
                // may have an empty login name.
                if (objHashtable["LoginName"].ToString().Trim() != "")
                {
                    strSQL = "SELECT Count(*) from Employees where LoginName='" + objHashtable["LoginName"].ToString() + "' and EmployeeId<>" + objHashtable["EmployeeId"] + " and RecordStatus=1";
                    i = Convert.ToInt16(eTime_ExecuteScalar(strSQL));

                    if (i > 0)
                    {
                        return "Login Name is already exists";
                    }
                }
                return "";
            }
        }
        /// <summary>
        /// When the master setting is on, every employee whose summed Absent value over the last 60
        /// days reaches NotPresentDays is marked resigned. Employees with no attendance rows in
        /// that window are left alone. One exception ends the whole run.
        /// </summary>
        public void ResignEmployeeNotPresentForNNoDays()
        {
            try
            {
                bool isGenerateLeave = false;
                SettingsManagement objSettingsManagement = new SettingsManagement();
                MasterDetail objMasterDetail = objSettingsManagement.GetMasterSettingsDetails();
                if (objMasterDetail.IsResignEmpNotPFor)
                {
                    string FromDate = DateTime.Now.AddDays(-60).ToString("yyyy-MM-dd");
                    string ToDate = DateTime.Now.ToString("yyyy-MM-dd");
                    string strFilterExpression = "";

                    strFilterExpression = " AttendanceDate between #" + FromDate + "# and #" + ToDate + "#  order by AttendanceLogs.EmployeeId,AttendanceDate";

                    DataGridManagement objDataGridManagement = new DataGridManagement();
                    DataTable dtAttendance = objDataGridManagement.getDataGridRecordsWithMaxRecords("AttendanceLogs", strFilterExpression, 0, FromDate, ToDate);
                    DataTable dtEmployee = objDataGridManagement.getDataGridRecords("Employees", "", "", "");


                    foreach (DataRow dr in dtEmployee.Rows)
                    {
                        string EmployeeId = dr["EmployeeId"].ToString();
                        DataRow[] drEmployee = dtAttendance.Select("EmployeeId=" + EmployeeId);

                        if (drEmployee.Length > 0)
                        {
                            int NoOfDays = objMasterDetail.NotPresentDays;
                            // Absent is summed over the employee's rows. For example, 12 absent
                            // days with NotPresentDays 10 marks the employee resigned.
                            object TotalAb = drEmployee.CopyToDataTable().Compute("Sum(Absent)", "");
                            if (Convert.ToInt16(TotalAb) >= NoOfDays)
                            {
                                DeleteEmployeeFromDevice(dr["EmployeeCodeInDevice"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
            }
        }
        /// <summary>
        /// Sets Status to Resigned with today's DOR. When the IsDeluserMaAsDeorResi setting is not
        /// "0", it also queues a delete command for each device listed for that code in
        /// DeleteEmployeesPushDeviceBio.
        /// </summary>
        private void DeleteEmployeeFromDevice(string EmployeeCodeInDevice)
        {
            string strSql = "Update Employees set Status='Resigned',DOR='" + DateTime.Now.ToString("yyyy-MM-dd") + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            eTime_ExecuteNonQuery(strSql);
            objLoggingManagement.InserLog("Delete Employee from Device - " + EmployeeCodeInDevice);
            SettingsManagement objSettingsManagement = new SettingsManagement();
            string IsDeluserMaAsDeorResi = objSettingsManagement.GetSettingsScaler("MasterSettings", "IsDeluserMaAsDeorResi");
            
            if (IsDeluserMaAsDeorResi != "0")
            {
                DataGridManagement objDataGridManagement = new DataGridManagement();
                DataTable dt = new DataTable();
                objDataGridManagement.getDataGridRecords("DeleteEmployeesPushDeviceBio", "EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'", ref dt);
                foreach (DataRow drow in dt.Rows)
                {
                    Hashtable objHashtable = new Hashtable();
                    string DeviceCommand = "Data DELETE USERINFO PIN=" + EmployeeCodeInDevice;
                    objHashtable.Add("Title", "Delete User " + EmployeeCodeInDevice);
                    objHashtable.Add("DeviceCommand", DeviceCommand);
                    objHashtable.Add("SerialNumber", drow["SerialNumber"].ToString());
                    objHashtable.Add("Status", "Pending");
                    objHashtable.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    objHashtable.Add("ExecutionDate", "1900-01-01");

                    DeviceManagement objDeviceManagement = new DeviceManagement();
                    objDeviceManagement.AddDeviceCommand(objHashtable, "");
                }

            }
        }
        /// <summary>
        /// Soft-deletes the employee: the code and device code get a Del_ prefix, which frees them
        /// for reuse under the active-row duplicate checks, and RecordStatus becomes 0. The bio
        /// rows are then deleted using the device code as passed in, so the prefix does not affect
        /// that delete.
        /// </summary>
        public string DeleteEmployee(int EmployeeId, string EmployeeCodeInDevice)
        {
            string strSQL = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";

            string strSQLE = "Update Employees set EmployeeCode='Del_'+EmployeeCode ,EmployeeCodeInDevice='Del_'+EmployeeCodeInDevice ,RecordStatus=0 where EmployeeId=" + EmployeeId.ToString();
            eTime_ExecuteNonQuery(strSQLE);
            objLoggingManagement.InserLog("Delete EmployeesBio - " + EmployeeCodeInDevice);
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog("Delete Employee - " + EmployeeId);
            return "Employee Deleted Successfully.";

        }


        /// <summary>
        /// Loads one employee row, any RecordStatus, into an Employee, filling nulls with defaults:
        /// empty text, 1900-01-01 for DOB, DOC and DOJ, 3000-01-01 for DOR and LeaveCreditFromDate,
        /// DOJ for EffectiveFrom, ",0," for ReportTo and "Male" for Gender. An unknown id returns a
        /// new, empty Employee.
        /// </summary>
        public Employee GetEmployeeDetails(long EmployeeId)
        {
            Employee objEmoloyee = new Employee();
            string strSql = string.Empty;
            strSql = "select * from Employees where EmployeeId=" + EmployeeId.ToString();
            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);
            if (OleDbDataReaderEmployeeId.Read())
            {
                objEmoloyee.BloodGroup = OleDbDataReaderEmployeeId["BloodGroup"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["BloodGroup"].ToString();
                // CategoryId, CompanyId and DepartmentId are converted without a null check, so
                // they must hold values.
                objEmoloyee.CategoryId = Convert.ToInt16(OleDbDataReaderEmployeeId["CategoryId"]);
                objEmoloyee.CompanyId = Convert.ToInt16(OleDbDataReaderEmployeeId["CompanyId"]);
                objEmoloyee.ShiftRotationMasterId = (OleDbDataReaderEmployeeId["ShiftRotationMasterId"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["ShiftRotationMasterId"]) : 0;
                objEmoloyee.ContactNo = OleDbDataReaderEmployeeId["ContactNo"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["ContactNo"].ToString();
                objEmoloyee.DepartmentId = Convert.ToInt16(OleDbDataReaderEmployeeId["DepartmentId"]);
                objEmoloyee.ShiftGroupId = (OleDbDataReaderEmployeeId["ShiftGroupId"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["ShiftGroupId"]) : 0;
                
                objEmoloyee.MultiShiftGroupId = (OleDbDataReaderEmployeeId["MultiShiftGroupId"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["MultiShiftGroupId"]) : 0;

                objEmoloyee.IsRecieveNotification = (OleDbDataReaderEmployeeId["IsRecieveNotification"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["IsRecieveNotification"]) : 0;

                objEmoloyee.ReportTo = OleDbDataReaderEmployeeId["ReportTo"] == DBNull.Value ? ",0," : Convert.ToString(OleDbDataReaderEmployeeId["ReportTo"]);
                objEmoloyee.Designation = OleDbDataReaderEmployeeId["Designation"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["Designation"].ToString();
                objEmoloyee.DOB = OleDbDataReaderEmployeeId["DOB"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(OleDbDataReaderEmployeeId["DOB"]).ToString("yyyy-MM-dd");
                objEmoloyee.DOC = OleDbDataReaderEmployeeId["DOC"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(OleDbDataReaderEmployeeId["DOC"]).ToString("yyyy-MM-dd");
                objEmoloyee.DOJ = OleDbDataReaderEmployeeId["DOJ"] == DBNull.Value ? "1900-01-01" : Convert.ToDateTime(OleDbDataReaderEmployeeId["DOJ"]).ToString("yyyy-MM-dd"); ;
                objEmoloyee.EffectiveFrom = OleDbDataReaderEmployeeId["EffectiveFrom"] == DBNull.Value ? objEmoloyee.DOJ : Convert.ToDateTime(OleDbDataReaderEmployeeId["EffectiveFrom"]).ToString("yyyy-MM-dd"); ;
                objEmoloyee.LeaveCreditFromDate = OleDbDataReaderEmployeeId["LeaveCreditFromDate"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(OleDbDataReaderEmployeeId["LeaveCreditFromDate"]).ToString("yyyy-MM-dd"); ;
                objEmoloyee.DOR = OleDbDataReaderEmployeeId["DOR"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(OleDbDataReaderEmployeeId["DOR"]).ToString("yyyy-MM-dd"); ;
                objEmoloyee.Email = OleDbDataReaderEmployeeId["Email"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["Email"].ToString();
                objEmoloyee.EmployeeCode = OleDbDataReaderEmployeeId["EmployeeCode"].ToString();
                objEmoloyee.LoginName = OleDbDataReaderEmployeeId["LoginName"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["LoginName"].ToString();
                // Stored passwords are decrypted with CommonFunction.Decrypt, so the column is
                // expected to hold text written by CommonFunction.Encrypt; empty stays empty.
                objEmoloyee.LoginPassword = OleDbDataReaderEmployeeId["LoginPassword"].ToString() != "" ? CommonFunction.Decrypt(OleDbDataReaderEmployeeId["LoginPassword"].ToString()) : "";
                objEmoloyee.EmployeeCodeInDevice = OleDbDataReaderEmployeeId["EmployeeCodeInDevice"].ToString();
                objEmoloyee.EmployeeDeviceGroup = OleDbDataReaderEmployeeId["EmployeeDeviceGroup"].ToString();
                objEmoloyee.EmployeeDevicePassword = OleDbDataReaderEmployeeId["EmployeeDevicePassword"].ToString();
                objEmoloyee.EmployeeId = Convert.ToInt32(OleDbDataReaderEmployeeId["EmployeeId"]);
                objEmoloyee.EmployeeName = OleDbDataReaderEmployeeId["EmployeeName"].ToString();
                objEmoloyee.EmployeeRFIDNumber = OleDbDataReaderEmployeeId["EmployeeRFIDNumber"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["EmployeeRFIDNumber"].ToString();
                objEmoloyee.EmployementType = OleDbDataReaderEmployeeId["EmployementType"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["EmployementType"].ToString();
                objEmoloyee.FatherName = OleDbDataReaderEmployeeId["FatherName"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["FatherName"].ToString();
                objEmoloyee.Gender = OleDbDataReaderEmployeeId["Gender"] == DBNull.Value ? "Male" : OleDbDataReaderEmployeeId["Gender"].ToString();
                objEmoloyee.MotherName = OleDbDataReaderEmployeeId["MotherName"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["MotherName"].ToString();
                objEmoloyee.Nomenee1 = OleDbDataReaderEmployeeId["Nomenee1"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["Nomenee1"].ToString();
                objEmoloyee.Nomenee2 = OleDbDataReaderEmployeeId["Nomenee2"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["Nomenee2"].ToString();
                objEmoloyee.PermanentAddress = OleDbDataReaderEmployeeId["PermanentAddress"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["PermanentAddress"].ToString();
                objEmoloyee.PlaceOfBirth = OleDbDataReaderEmployeeId["PlaceOfBirth"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["PlaceOfBirth"].ToString();
                objEmoloyee.Remarks = OleDbDataReaderEmployeeId["Remarks"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["Remarks"].ToString();
                objEmoloyee.ResidentialAddress = OleDbDataReaderEmployeeId["ResidentialAddress"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["ResidentialAddress"].ToString();
                objEmoloyee.Status = OleDbDataReaderEmployeeId["Status"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["Status"].ToString();
                objEmoloyee.Team = OleDbDataReaderEmployeeId["Team"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["Team"].ToString();
                objEmoloyee.Grade = OleDbDataReaderEmployeeId["Grade"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["Grade"].ToString();
                objEmoloyee.Location = OleDbDataReaderEmployeeId["Location"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["Location"].ToString();
                objEmoloyee.WorkPlace = OleDbDataReaderEmployeeId["WorkPlace"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["WorkPlace"].ToString();
                objEmoloyee.ShiftType = OleDbDataReaderEmployeeId["ShiftType"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["ShiftType"] == DBNull.Value ? "Single Shift in a Day" : OleDbDataReaderEmployeeId["ShiftType"].ToString();

                objEmoloyee.OfficialPhone = OleDbDataReaderEmployeeId["OfficialPhone"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["OfficialPhone"].ToString();
                objEmoloyee.ExtensionNo = OleDbDataReaderEmployeeId["ExtensionNo"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["ExtensionNo"].ToString();
                objEmoloyee.OfficialMobile = OleDbDataReaderEmployeeId["OfficialMobile"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["OfficialMobile"].ToString();
                objEmoloyee.PersonaleMailID = OleDbDataReaderEmployeeId["PersonaleMailID"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["PersonaleMailID"].ToString();
                objEmoloyee.ShiftGroupId = (OleDbDataReaderEmployeeId["ShiftGroupId"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["ShiftGroupId"]) : 0;

                objEmoloyee.UIDNo = OleDbDataReaderEmployeeId["UIDNo"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["UIDNo"].ToString();
                objEmoloyee.PANNo = OleDbDataReaderEmployeeId["PANNo"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["PANNo"].ToString();
                objEmoloyee.VoterIdNo = OleDbDataReaderEmployeeId["VoterIdNo"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["VoterIdNo"].ToString();
                objEmoloyee.HolidayGroup = (OleDbDataReaderEmployeeId["HolidayGroup"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["HolidayGroup"]) : 0;
                objEmoloyee.IsMarkAndroidWebAttendance = OleDbDataReaderEmployeeId["IsMarkAndroidWebAttendance"] != DBNull.Value ? Convert.ToInt16(OleDbDataReaderEmployeeId["IsMarkAndroidWebAttendance"]) : 0;
                objEmoloyee.AndroidDeviceIMEINo = OleDbDataReaderEmployeeId["AndroidDeviceIMEINo"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["AndroidDeviceIMEINo"].ToString();
                objEmoloyee.IsSendApproveDeclineSMS = (OleDbDataReaderEmployeeId["IsSendApproveDeclineSMS"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["IsSendApproveDeclineSMS"]) : 0;
                objEmoloyee.CTakeUnlimitedLe = (OleDbDataReaderEmployeeId["CTakeUnlimitedLe"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["CTakeUnlimitedLe"]) : 0;

                // Null duration and expiry dates keep whatever default the Employee object starts
                // with.
                objEmoloyee.DurationOfEmpFromDate = OleDbDataReaderEmployeeId["DurationOfEmpFromDate"] == DBNull.Value ? objEmoloyee.DurationOfEmpFromDate : Convert.ToDateTime(OleDbDataReaderEmployeeId["DurationOfEmpFromDate"]).ToString("yyyy-MM-dd");
                objEmoloyee.DurationOfEmpToDate = OleDbDataReaderEmployeeId["DurationOfEmpToDate"] == DBNull.Value ? objEmoloyee.DurationOfEmpToDate : Convert.ToDateTime(OleDbDataReaderEmployeeId["DurationOfEmpToDate"]).ToString("yyyy-MM-dd");
                objEmoloyee.IsContractEmployeeAtt = (OleDbDataReaderEmployeeId["IsContractEmployeeAtt"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["IsContractEmployeeAtt"]) : 0;
                objEmoloyee.DutiesAndResponsibilities = OleDbDataReaderEmployeeId["DutiesAndResponsibilities"] == DBNull.Value ? "" : Convert.ToString(OleDbDataReaderEmployeeId["DutiesAndResponsibilities"]);
                objEmoloyee.Nationality = OleDbDataReaderEmployeeId["Nationality"] == DBNull.Value ? "" : Convert.ToString(OleDbDataReaderEmployeeId["Nationality"]);
                objEmoloyee.PassportExpireOn = OleDbDataReaderEmployeeId["PassportExpireOn"] == DBNull.Value ? objEmoloyee.PassportExpireOn : Convert.ToDateTime(OleDbDataReaderEmployeeId["PassportExpireOn"]).ToString("yyyy-MM-dd");
                objEmoloyee.FRINExpireOn = OleDbDataReaderEmployeeId["FRINExpireOn"] == DBNull.Value ? objEmoloyee.FRINExpireOn : Convert.ToDateTime(OleDbDataReaderEmployeeId["FRINExpireOn"]).ToString("yyyy-MM-dd");

            }
            OleDbDataReaderEmployeeId.Close();
            return objEmoloyee;
        }
        /// <summary>
        /// Returns code, name and company and department short names. An employee whose company or
        /// department row does not exist is dropped by the INNER JOINs and comes back empty.
        /// </summary>
        public Employee GetEmployeeDetailWithCompanyDepartment(int EmployeeId)
        {
            Employee objEmoloyee = new Employee();
            string strSql = string.Empty;
            strSql = "select EmployeeCode,EmployeeName,CompanySName,DepartmentSName FROM (Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.EmployeeId=" + EmployeeId.ToString();
            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);
            if (OleDbDataReaderEmployeeId.Read())
            {
                objEmoloyee.CompanySName = OleDbDataReaderEmployeeId["CompanySName"].ToString();
                objEmoloyee.DepartmentSName = OleDbDataReaderEmployeeId["DepartmentSName"].ToString();
                objEmoloyee.EmployeeCode = OleDbDataReaderEmployeeId["EmployeeCode"].ToString();
                objEmoloyee.EmployeeName = OleDbDataReaderEmployeeId["EmployeeName"].ToString();
            }
            OleDbDataReaderEmployeeId.Close();
            return objEmoloyee;
        }

        /// <summary>
        /// True when an active employee has the code.
        /// </summary>
        public bool IsEmployeeCodeExists(string EmployeeCode)
        {
            string strSql = string.Empty;
            strSql = "select 1 from Employees where EmployeeCode='" + EmployeeCode + "' and RecordStatus=1";

            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);
            bool b = OleDbDataReaderEmployeeId.HasRows;
            OleDbDataReaderEmployeeId.Close();
            return b;
        }

        /// <summary>
        /// False for null, DBNull or no active row; otherwise the stored value is converted with
        /// Convert.ToBoolean.
        /// </summary>
        public bool IsCTakeUnlimitedLe(string EmployeeId)
        {
            string strSql = string.Empty;
            strSql = "select CTakeUnlimitedLe from Employees where EmployeeId='" + EmployeeId + "' and RecordStatus=1";
            object objE = eTime_ExecuteScalar(strSql);

            if (objE == DBNull.Value)
                return false;
            else if (objE == null)
                return false;
            return Convert.ToBoolean(objE);
        }


        /// <summary>
        /// Points the photo and document folders at directories under the application's base
        /// directory.
        /// </summary>
        public void UpdatePhotoAndDocRepositary()
        {
            string strSQL = "Update MasterSettings Set EmployeePhotoRepository='" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos',EmployeeDocumentRepository='" + AppDomain.CurrentDomain.BaseDirectory + "EmployeesDocuments'";
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Active-row lookup by code. Unlike GetEmployeeDetails, most fields are read without null
        /// defaults, so DOB, DOC, DOJ, DOR and the three ids must be non-null, or the conversions
        /// throw.
        /// </summary>
        public Employee GetEmployeeDetailsByEmployeeCode(string EmployeeCode)
        {
            Employee objEmoloyee = new Employee();
            string strSql = string.Empty;
            strSql = "select * from Employees where EmployeeCode='" + EmployeeCode + "' and RecordStatus=1";
            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);
            if (OleDbDataReaderEmployeeId.Read())
            {
                objEmoloyee.BloodGroup = OleDbDataReaderEmployeeId["BloodGroup"].ToString();
                objEmoloyee.CategoryId = Convert.ToInt16(OleDbDataReaderEmployeeId["CategoryId"]);
                objEmoloyee.CompanyId = Convert.ToInt16(OleDbDataReaderEmployeeId["CompanyId"]);
                objEmoloyee.ShiftRotationMasterId = (OleDbDataReaderEmployeeId["ShiftRotationMasterId"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["ShiftRotationMasterId"]) : 0;
                objEmoloyee.ContactNo = OleDbDataReaderEmployeeId["ContactNo"].ToString();
                objEmoloyee.DepartmentId = Convert.ToInt16(OleDbDataReaderEmployeeId["DepartmentId"]);
                objEmoloyee.IsRecieveNotification = (OleDbDataReaderEmployeeId["IsRecieveNotification"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["IsRecieveNotification"]) : 0;

                objEmoloyee.ReportTo = OleDbDataReaderEmployeeId["ReportTo"] == DBNull.Value ? ",0," : Convert.ToString(OleDbDataReaderEmployeeId["ReportTo"]);
                objEmoloyee.Designation = OleDbDataReaderEmployeeId["Designation"].ToString();
                objEmoloyee.DOB = Convert.ToDateTime(OleDbDataReaderEmployeeId["DOB"]).ToString("yyyy-MM-dd");
                objEmoloyee.DOC = Convert.ToDateTime(OleDbDataReaderEmployeeId["DOC"]).ToString("yyyy-MM-dd");
                objEmoloyee.DOJ = Convert.ToDateTime(OleDbDataReaderEmployeeId["DOJ"]).ToString("yyyy-MM-dd"); ;
                objEmoloyee.DOR = Convert.ToDateTime(OleDbDataReaderEmployeeId["DOR"]).ToString("yyyy-MM-dd"); ;
                objEmoloyee.Email = OleDbDataReaderEmployeeId["Email"].ToString();
                objEmoloyee.EmployeeCode = OleDbDataReaderEmployeeId["EmployeeCode"].ToString();
                objEmoloyee.LoginName = OleDbDataReaderEmployeeId["LoginName"].ToString();
                objEmoloyee.LoginPassword = OleDbDataReaderEmployeeId["LoginPassword"].ToString() != "" ? CommonFunction.Decrypt(OleDbDataReaderEmployeeId["LoginPassword"].ToString()) : "";
                objEmoloyee.EmployeeCodeInDevice = OleDbDataReaderEmployeeId["EmployeeCodeInDevice"].ToString();
                objEmoloyee.EmployeeDeviceGroup = OleDbDataReaderEmployeeId["EmployeeDeviceGroup"].ToString();
                objEmoloyee.EmployeeDevicePassword = OleDbDataReaderEmployeeId["EmployeeDevicePassword"].ToString();
                objEmoloyee.EmployeeId = Convert.ToInt32(OleDbDataReaderEmployeeId["EmployeeId"]);
                objEmoloyee.EmployeeName = OleDbDataReaderEmployeeId["EmployeeName"].ToString();
                objEmoloyee.EmployeeRFIDNumber = OleDbDataReaderEmployeeId["EmployeeRFIDNumber"].ToString();
                objEmoloyee.EmployementType = OleDbDataReaderEmployeeId["EmployementType"].ToString();
                objEmoloyee.FatherName = OleDbDataReaderEmployeeId["FatherName"].ToString();
                objEmoloyee.Gender = OleDbDataReaderEmployeeId["Gender"].ToString();
                objEmoloyee.MotherName = OleDbDataReaderEmployeeId["MotherName"].ToString();
                objEmoloyee.Nomenee1 = OleDbDataReaderEmployeeId["Nomenee1"].ToString();
                objEmoloyee.Nomenee2 = OleDbDataReaderEmployeeId["Nomenee2"].ToString();
                objEmoloyee.PermanentAddress = OleDbDataReaderEmployeeId["PermanentAddress"].ToString();
                objEmoloyee.PlaceOfBirth = OleDbDataReaderEmployeeId["PlaceOfBirth"].ToString();
                objEmoloyee.Remarks = OleDbDataReaderEmployeeId["Remarks"].ToString();
                objEmoloyee.ResidentialAddress = OleDbDataReaderEmployeeId["ResidentialAddress"].ToString();
                objEmoloyee.Status = OleDbDataReaderEmployeeId["Status"].ToString();
                objEmoloyee.Team = OleDbDataReaderEmployeeId["Team"].ToString();
                objEmoloyee.Grade = OleDbDataReaderEmployeeId["Grade"].ToString();
                objEmoloyee.WorkPlace = OleDbDataReaderEmployeeId["WorkPlace"].ToString();
                objEmoloyee.ShiftType = OleDbDataReaderEmployeeId["ShiftType"] == DBNull.Value ? "Single Shift in a Day" : OleDbDataReaderEmployeeId["ShiftType"].ToString();

                objEmoloyee.OfficialPhone = OleDbDataReaderEmployeeId["OfficialPhone"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["OfficialPhone"].ToString();
                objEmoloyee.ExtensionNo = OleDbDataReaderEmployeeId["ExtensionNo"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["ExtensionNo"].ToString();
                objEmoloyee.OfficialMobile = OleDbDataReaderEmployeeId["OfficialMobile"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["OfficialMobile"].ToString();
                objEmoloyee.PersonaleMailID = OleDbDataReaderEmployeeId["PersonaleMailID"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["PersonaleMailID"].ToString();
                objEmoloyee.ShiftGroupId = (OleDbDataReaderEmployeeId["ShiftGroupId"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeId["ShiftGroupId"]) : 0;

                objEmoloyee.UIDNo = OleDbDataReaderEmployeeId["UIDNo"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["UIDNo"].ToString();
                objEmoloyee.PANNo = OleDbDataReaderEmployeeId["PANNo"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["PANNo"].ToString();
                objEmoloyee.VoterIdNo = OleDbDataReaderEmployeeId["VoterIdNo"] == DBNull.Value ? "" : OleDbDataReaderEmployeeId["VoterIdNo"].ToString();

            }
            OleDbDataReaderEmployeeId.Close();
            return objEmoloyee;
        }
        /// <summary>
        /// Gathers an employee's bio rows by device code. Password, card number and RFID count come
        /// from the last row read. Rows whose BioId is not "-1" set IsFP1, IsFP2 and so on in
        /// reading order, up to ten. For example, three rows with one BioId of -1 set IsFP1 and
        /// IsFP2.
        /// </summary>
        public EmployeeBioDetails GetEmployeeBioDetailsByEmployeeId(string EmployeeCodeInDevice)
        {
            EmployeeBioDetails objEmployeeBioDetails = new EmployeeBioDetails();
            string strSql = string.Empty;
            strSql = "select * from EmployeesBio where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            OleDbDataReader OleDbDataReaderEmployeeBio = eTime_ExecuteReader(strSql);
            int i = 0;
            while (OleDbDataReaderEmployeeBio.Read())
            {
                objEmployeeBioDetails.Password = OleDbDataReaderEmployeeBio["BioPassword"].ToString();
                objEmployeeBioDetails.CardNumber = OleDbDataReaderEmployeeBio["CardNumber"].ToString();
                objEmployeeBioDetails.RFIDIssuedNoOfTimes = (OleDbDataReaderEmployeeBio["RFIDIssuedNoOfTimes"] != DBNull.Value) ? Convert.ToInt16(OleDbDataReaderEmployeeBio["RFIDIssuedNoOfTimes"]) : 1;

                if (OleDbDataReaderEmployeeBio["BioId"].ToString() != "-1")
                {
                    i = i + 1;
                    if (i == 1)
                    {
                        objEmployeeBioDetails.IsFP1 = true;
                    }
                    else if (i == 2)
                    {
                        objEmployeeBioDetails.IsFP2 = true;
                    }
                    else if (i == 3)
                    {
                        objEmployeeBioDetails.IsFP3 = true;
                    }
                    else if (i == 4)
                    {
                        objEmployeeBioDetails.IsFP4 = true;
                    }
                    else if (i == 5)
                    {
                        objEmployeeBioDetails.IsFP5 = true;
                    }
                    else if (i == 6)
                    {
                        objEmployeeBioDetails.IsFP6 = true;
                    }
                    else if (i == 7)
                    {
                        objEmployeeBioDetails.IsFP7 = true;
                    }
                    else if (i == 8)
                    {
                        objEmployeeBioDetails.IsFP8 = true;
                    }
                    else if (i == 9)
                    {
                        objEmployeeBioDetails.IsFP9 = true;
                    }
                    else if (i == 10)
                    {
                        objEmployeeBioDetails.IsFP10 = true;
                    }
                }
            }
            OleDbDataReaderEmployeeBio.Close();
            return objEmployeeBioDetails;
        }

        /// <summary>
        /// Active employee details with category, company and department names. A missing joined
        /// row or an inactive employee returns an empty object.
        /// </summary>
        public EmployeeAllDetails GetEmployeeInnerJoinDetailsByEmployeeId(int EmployeeId)
        {
            EmployeeAllDetails objEmoloyee = new EmployeeAllDetails();
            string strSql = string.Empty;
            strSql = "select * from (SELECT EmployeeId, EmployeeName, EmployeeCode, Designation,ShiftGroupId,ShiftRotationMasterId, EmployeeCodeInDevice,StringCode,NumericCode,HolidayGroup,DOB, EmployementType,ReportTo, Status,Location,Grade,Team,LoginName,Gender,DOJ,DOC,ContactNo,UIDNo,PANNo,VoterIdNo,DOR, CategorySName, Categories.CategoryId,TotalDurationFormula,IsDeductBreakHourFromD, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1) a where EmployeeId=" + EmployeeId.ToString();

            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);
            if (OleDbDataReaderEmployeeId.Read())
            {
                objEmoloyee.CategoryId = Convert.ToInt16(OleDbDataReaderEmployeeId["CategoryId"]);
                objEmoloyee.CompanyId = Convert.ToInt16(OleDbDataReaderEmployeeId["CompanyId"]);
                objEmoloyee.DepartmentId = Convert.ToInt16(OleDbDataReaderEmployeeId["DepartmentId"]);
                objEmoloyee.Designation = OleDbDataReaderEmployeeId["Designation"].ToString();
                objEmoloyee.EmployeeCode = OleDbDataReaderEmployeeId["EmployeeCode"].ToString();
                objEmoloyee.EmployeeCodeInDevice = OleDbDataReaderEmployeeId["EmployeeCodeInDevice"].ToString();
                objEmoloyee.EmployeeId = Convert.ToInt32(OleDbDataReaderEmployeeId["EmployeeId"]);
                objEmoloyee.EmployeeName = OleDbDataReaderEmployeeId["EmployeeName"].ToString();
                objEmoloyee.EmployementType = OleDbDataReaderEmployeeId["EmployementType"].ToString();
                objEmoloyee.Gender = OleDbDataReaderEmployeeId["Gender"].ToString();
                objEmoloyee.Status = OleDbDataReaderEmployeeId["Status"].ToString();
                objEmoloyee.Team = OleDbDataReaderEmployeeId["Team"].ToString();
                objEmoloyee.Grade = OleDbDataReaderEmployeeId["Grade"].ToString(); ;
                objEmoloyee.CategorySName = OleDbDataReaderEmployeeId["CategorySName"].ToString();
                objEmoloyee.CompanyFName = OleDbDataReaderEmployeeId["CompanyFName"].ToString();
                objEmoloyee.CompanySName = OleDbDataReaderEmployeeId["CompanySName"].ToString();
                objEmoloyee.DepartmentSName = OleDbDataReaderEmployeeId["DepartmentSName"].ToString();

            }
            OleDbDataReaderEmployeeId.Close();
            return objEmoloyee;
        }
        /// <summary>
        /// Returns "0" when no row matches.
        /// </summary>
        public string GetEmployeeCodeByEmployeeId(string EmployeeId)
        {
            string Code = "";
            string strSql = string.Empty;

            strSql = "select EmployeeCode from Employees where EmployeeId=" + EmployeeId;
            object objEmployeeCode = eTime_ExecuteScalar(strSql);
            if (objEmployeeCode == null)
                return "0";
            else
            {
                Code = eTime_ExecuteScalar(strSql).ToString();
                return Code;
            }


        }
        /// <summary>
        /// Returns the codes for a comma list of ids as quoted, comma-terminated text, for example
        /// "'E1','E2',", ready to be placed inside an SQL IN list once the trailing comma is
        /// trimmed.
        /// </summary>
        public string GetEmployeeCodesByEmployeeIds(string ReportingEmployeesIds)
        {
            string Code = "";
            DataTable dt = new DataTable();
            
            string strSql = "select EmployeeCode from Employees where EmployeeId in (" + ReportingEmployeesIds + ")";
            eTime_FillDataTable(strSql, "", dt);
            foreach (DataRow dr in dt.Rows)
            {
                Code = Code + "'" + dr["EmployeeCode"].ToString() + "',";
            }
            return Code;
        }

        /// <summary>
        /// Appends the ids of active employees matching the filter to EmployeeIds, each followed by
        /// a comma. Whatever the caller passed in is kept in front.
        /// </summary>
        public void GetEmployeeIds(string filterExpression, ref string EmployeeIds)
        {
            string strSql = string.Empty;
            if (filterExpression != "")
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and " + filterExpression;
            }
            else
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";

            }

            OleDbDataReader OleDbDataReadergetEmployeeIds = eTime_ExecuteReader(strSql);
            while (OleDbDataReadergetEmployeeIds.Read())
            {
                EmployeeIds = EmployeeIds + OleDbDataReadergetEmployeeIds["EmployeeId"].ToString() + ",";
            }
            OleDbDataReadergetEmployeeIds.Close();

        }
        /// <summary>
        /// Returns the active employee's id as text, or "" when none matches.
        /// </summary>
        public string GetEmployeeIdByEmployeeCode(string EmployeeCode)
        {
            string EmployeeIds = string.Empty;

            string strSql = string.Empty;
            string str = "";
            strSql = "select EmployeeId from Employees where RecordStatus=1 and EmployeeCode='" + EmployeeCode + "'";
            object objEmployeeId = eTime_ExecuteScalar(strSql);
            if (objEmployeeId == null || objEmployeeId == DBNull.Value)
                str = "";

            else
                str = Convert.ToString(objEmployeeId);


            return str;

        }
        /// <summary>
        /// Same as GetEmployeeIdByEmployeeCode, but matched on the device code.
        /// </summary>
        public string GetEmployeeIdByEmployeeCodeInDevice(string EmployeeCodeInDevice)
        {
            string EmployeeIds = string.Empty;

            string strSql = string.Empty;
            string str = "";
            strSql = "select EmployeeId from Employees where RecordStatus=1 and EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            object objEmployeeId = eTime_ExecuteScalar(strSql);
            if (objEmployeeId == null || objEmployeeId == DBNull.Value)
                str = "";

            else
                str = Convert.ToString(objEmployeeId);


            return str;

        }

        /// <summary>
        /// Returns 0 when no active employee has the code.
        /// </summary>
        public int GetEmployeeIdByEmployeeCodeReportingManager(string EmployeeCode)
        {
            string EmployeeIds = string.Empty;

            string strSql = string.Empty;
            int str = 0;
            strSql = "select EmployeeId from Employees where RecordStatus=1 and EmployeeCode='" + EmployeeCode + "'";
            object objEmployeeId = eTime_ExecuteScalar(strSql);
            if (objEmployeeId == null || objEmployeeId == DBNull.Value)
                str = 0;

            else
                str = Convert.ToInt32(objEmployeeId);


            return str;

        }
        /// <summary>
        /// Returns "" when no active employee has the code.
        /// </summary>
        public string GetEmployeeCodeInDeviceByEmployeeCode(string EmployeeCode)
        {
            string EmployeeIds = string.Empty;

            string strSql = string.Empty;
            string str = "";
            strSql = "select EmployeeCodeInDevice from Employees where RecordStatus=1 and EmployeeCode='" + EmployeeCode + "'";
            object objEmployeeId = eTime_ExecuteScalar(strSql);
            if (objEmployeeId == null || objEmployeeId == DBNull.Value)
                str = "";

            else
                str = Convert.ToString(objEmployeeId);


            return str;

        }
        /// <summary>
        /// Returns the active employee's email for the login name, or "" when the result is null.
        /// </summary>
        public string GetEmployeeeMailByLogin(string LoginName)
        {
            string EmployeeIds = string.Empty;
            string str = "";
            string strSql = string.Empty;
            strSql = "select Email from Employees where RecordStatus=1 and LoginName='" + LoginName + "'";


            object objEmployeeId = eTime_ExecuteScalar(strSql);
            if (objEmployeeId != null)
            {
                str = objEmployeeId.ToString();
            }

            return str;

        }
        /// <summary>
        /// Stores Password as given, with single quotes doubled. Unlike ChangePassword it is not
        /// encrypted here, so callers must pass the stored form.
        /// </summary>
        public void UpdateEmployeeePassword(string LoginName, string Password)
        {
            string strSql = "Update Employees set LoginPassword='" + Password.Replace("'", "''") + "' where RecordStatus=1 and LoginName='" + LoginName.Replace("'", "''") + "'";
            eTime_ExecuteNonQuery(strSql);
            objLoggingManagement.InserLog("Updated Employee LoginPassword By -" + LoginName);
        }
        /// <summary>
        /// A null scalar result makes ToString throw, so the code must belong to an active
        /// employee.
        /// </summary>
        public string GetEmployeeContactNumberByEmployeeCode(string EmployeeCode)
        {
            string EmployeeIds = string.Empty;

            string strSql = string.Empty;
            string str = "";
            strSql = "select ContactNo from Employees where RecordStatus=1 and EmployeeCode='" + EmployeeCode + "'";
            str = eTime_ExecuteScalar(strSql).ToString();
            return str;

        }
        /// <summary>
        /// Ids of all active employees, as strings.
        /// </summary>
        public List<string> GetDistinctEmployeeIds()
        {
            List<string> result = new List<string>();

            string strSql = string.Empty;

            strSql = "select EmployeeId from Employees where RecordStatus=1";

            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);

            while (OleDbDataReaderEmployeeId.Read())
            {
                result.Add(OleDbDataReaderEmployeeId["EmployeeId"].ToString());

            }
            OleDbDataReaderEmployeeId.Close();
            return result;

        }
        /// <summary>
        /// Ids of active, working employees. A non-empty filter is joined with " and ".
        /// </summary>
        public List<string> GetDistinctEmployeewithFilterIds(string strFilterExpression)
        {
            List<string> result = new List<string>();

            string strSql = string.Empty;
            if (strFilterExpression != "")
                strSql = "select EmployeeId from Employees where RecordStatus=1 and Status='Working' and " + strFilterExpression;
            else
                strSql = "select EmployeeId from Employees where RecordStatus=1 and Status='Working'";

            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);

            while (OleDbDataReaderEmployeeId.Read())
            {
                result.Add(OleDbDataReaderEmployeeId["EmployeeId"].ToString());

            }
            OleDbDataReaderEmployeeId.Close();
            return result;

        }
        /// <summary>
        /// The filter is appended directly, without " and ", so a non-empty filter must begin with
        /// its own " and ...".
        /// </summary>
        public List<string> GetDistinctEmployeeCodeInDeviceswithFilterIds(string strFilterExpression)
        {
            List<string> result = new List<string>();

            string strSql = string.Empty;
            if (strFilterExpression != "")
                strSql = "select EmployeeCodeInDevice from Employees where RecordStatus=1 and Status='Working' " + strFilterExpression;
            else
                strSql = "select EmployeeCodeInDevice from Employees where RecordStatus=1 and Status='Working' ";

            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);

            while (OleDbDataReaderEmployeeId.Read())
            {
                result.Add(OleDbDataReaderEmployeeId["EmployeeCodeInDevice"].ToString());

            }
            OleDbDataReaderEmployeeId.Close();
            return result;

        }
        /// <summary>
        /// Codes of all active employees.
        /// </summary>
        public List<string> GetDistinctEmployeeCodes()
        {
            List<string> result = new List<string>();

            string strSql = string.Empty;

            strSql = "select EmployeeCode from Employees where RecordStatus=1";

            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);

            while (OleDbDataReaderEmployeeId.Read())
            {
                result.Add(OleDbDataReaderEmployeeId["EmployeeCode"].ToString());

            }
            OleDbDataReaderEmployeeId.Close();
            return result;

        }
        /// <summary>
        /// Appends ids and department ids of active single-shift employees, each followed by a
        /// comma, to the caller's strings. The two lists stay in step row by row.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string strSql = string.Empty;
            if (filterExpression != "")
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression;
            }
            else
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";

            }
            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);
            while (OleDbDataReaderEmployeeId.Read())
            {
                EmployeeIds = EmployeeIds + OleDbDataReaderEmployeeId["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + OleDbDataReaderEmployeeId["DepartmentId"].ToString() + ",";
            }
            OleDbDataReaderEmployeeId.Close();
        }
        /// <summary>
        /// Same as GetEmployeeIdsDepartmentIds but without the shift-type condition.
        /// </summary>
        public void GetEmployeeIdsDepartmentIdsForLeave(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {


            string strSql = string.Empty;
            if (filterExpression != "")
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and " + filterExpression;
            }
            else
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";
            }

            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);
            while (OleDbDataReaderEmployeeId.Read())
            {
                EmployeeIds = EmployeeIds + OleDbDataReaderEmployeeId["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + OleDbDataReaderEmployeeId["DepartmentId"].ToString() + ",";
            }
            OleDbDataReaderEmployeeId.Close();

        }

        #region Masters
        /// <summary>
        /// Saves a designation by deleting the old row, moving employees from the old name to the
        /// new one, and inserting the new row. "&amp;nbsp;", as an empty grid cell, counts as no
        /// old name, in which case only the delete of empty-named rows and the insert run.
        /// </summary>
        public void AddDesignation(string DesignationsName, string DesignationCode, int NormalNoticePeriodRequired, int ProbationNoticePeriodRequired, string OldDesignationsName)
        {
            if (OldDesignationsName == "&nbsp;")
            {
                OldDesignationsName = "";
            }
            string strSQL = "Delete from Designations where DesignationsName='" + OldDesignationsName + "'";
            eTime_ExecuteNonQuery(strSQL);
            if (OldDesignationsName != "")
            {
                strSQL = "Update Employees set Designation='" + DesignationsName + "' where Designation='" + OldDesignationsName + "'";
                eTime_ExecuteNonQuery(strSQL);
            }
            strSQL = "Insert into Designations(DesignationsName,DesignationCode,NormalNoticePeriodRequired,ProbationNoticePeriodRequired)values('" + DesignationsName + "','" + DesignationCode + "'," + NormalNoticePeriodRequired + "," + ProbationNoticePeriodRequired + ")";
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog("Added Designation -" + DesignationsName);
        }

        /// <summary>
        /// Refuses when any Employees row, deleted or not, uses the designation; "&amp;nbsp;" is
        /// treated as empty.
        /// </summary>
        public string DeleteDesignation(string DesignationsName)
        {
            if (DesignationsName == "&nbsp;")
            {
                DesignationsName = "";
            }
            string strSQL = "Select Count(*) from Employees where Designation='" + DesignationsName + "'";
            long i = Convert.ToInt64(eTime_ExecuteScalar(strSQL));
            if (i > 0)
            {
                return "Employee is already exists with that Designation, you cannot delete it.";
            }
            else
            {
                strSQL = "Delete from Designations where DesignationsName='" + DesignationsName + "'";
                eTime_ExecuteNonQuery(strSQL);
                objLoggingManagement.InserLog("Deleted Designation -" + DesignationsName);
                return "Designation Deleted Successfully.";
            }


        }

        /// <summary>
        /// Saves a location the same way as AddDesignation: delete the old row, rename it on
        /// employees, insert the new row.
        /// </summary>
        public void AddLocation(string LocationName, string LocationCode, string OldLocationsName)
        {
            if (OldLocationsName == "&nbsp;")
            {
                OldLocationsName = "";
            }
            string strSQL = "Delete from Locations where LocationName='" + OldLocationsName + "'";
            eTime_ExecuteNonQuery(strSQL);
            if (OldLocationsName != "")
            {
                strSQL = "Update Employees set Location='" + LocationName + "' where Location='" + OldLocationsName + "'";
                eTime_ExecuteNonQuery(strSQL);
            }
            strSQL = "Insert into Locations(LocationName,LocationCode)values('" + LocationName + "','" + LocationCode + "')";
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog("Added Location -" + LocationName);
        }
        /// <summary>
        /// As the three-argument AddLocation, but it also stores the approval workflow ids. These
        /// are spliced unquoted, so they must be numeric.
        /// </summary>
        public void AddLocation(string LocationName, string LocationCode, string OldLocationsName, string LeaveApprovalWorkFlowId, string OdApprovalWorkFlowId, string AttRegularizeApprovalWorkFlowId)
        {
            if (OldLocationsName == "&nbsp;")
            {
                OldLocationsName = "";
            }
            string strSQL = "Delete from Locations where LocationName='" + OldLocationsName + "'";
            eTime_ExecuteNonQuery(strSQL);
            if (OldLocationsName != "")
            {
                strSQL = "Update Employees set Location='" + LocationName + "' where Location='" + OldLocationsName + "'";
                eTime_ExecuteNonQuery(strSQL);
            }
            strSQL = "Insert into Locations(LocationName,LocationCode,LeaveApprovalWorkFlowId,OdApprovalWorkFlowId,AttRegularizeApprovalWorkFlowId)values('" + LocationName + "','" + LocationCode + "'," + LeaveApprovalWorkFlowId + ","+ OdApprovalWorkFlowId + ","+ AttRegularizeApprovalWorkFlowId + ")";
            eTime_ExecuteNonQuery(strSQL);
            objLoggingManagement.InserLog(" Added New  Locations " + LocationName);
        }
        /// <summary>
        /// Refuses when any Employees row, deleted or not, uses the location.
        /// </summary>
        public string DeleteLocation(string LocationsName)
        {
            if (LocationsName == "&nbsp;")
            {
                LocationsName = "";
            }
            string strSQL = "Select Count(*) from Employees where Location='" + LocationsName + "'";
            long i = Convert.ToInt64(eTime_ExecuteScalar(strSQL));
            if (i > 0)
            {
                return "Employee is already exists with that Location, you cannot delete it.";
            }
            else
            {
                strSQL = "Delete from Locations where LocationName='" + LocationsName + "'";
                eTime_ExecuteNonQuery(strSQL);
                objLoggingManagement.InserLog("Delete Location -" + LocationsName);
                return "Location Deleted Successfully.";
            }


        }
        /// <summary>
        /// An unknown location gives a null scalar result, and ToString then throws, unlike
        /// GetLeaveApprovalWorkFlowId, which returns "0".
        /// </summary>
        public string GetOdApprovalWorkFlowId(string LocationsName)
        {
            string OdApprovalWorkFlowId = "0";
            string strSQL = "Select OdApprovalWorkFlowId from Locations where LocationName='" + LocationsName + "'";
            OdApprovalWorkFlowId = eTime_ExecuteScalar(strSQL).ToString();
            return OdApprovalWorkFlowId;

        }
        public string GetAttRegularizeApprovalWorkFlowId(string LocationsName)
        {
            string AttRegularizeApprovalWorkFlowId = "0";
            string strSQL = "Select AttRegularizeApprovalWorkFlowId from Locations where LocationName='" + LocationsName + "'";
            AttRegularizeApprovalWorkFlowId = eTime_ExecuteScalar(strSQL).ToString();
            return AttRegularizeApprovalWorkFlowId;

        }
        /// <summary>
        /// Falls back to "0" when the location is not found.
        /// </summary>
        public string GetLeaveApprovalWorkFlowId(string LocationsName)
        {
            string LeaveApprovalWorkFlowId = "0";
            string strSQL = "Select LeaveApprovalWorkFlowId from Locations where LocationName='" + LocationsName + "'";
            object objE = eTime_ExecuteScalar(strSQL);
            if (objE != null)
                LeaveApprovalWorkFlowId = objE.ToString();
            return LeaveApprovalWorkFlowId;

        }
        #endregion masters

        #region advreport

        /// <summary>
        /// Also collects quoted device codes, for example "'101','102',". The "Departments." prefix
        /// is stripped from the filter so filters written for joined queries work on Employees
        /// alone.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds(string filterExpression, ref string EmployeeIds, ref string DepartmentIds, ref string EmployeeCodeInDevices)
        {
            string strSql = string.Empty;
            if (filterExpression != "")
            {
                strSql = "select EmployeeId,DepartmentId,EmployeeCodeInDevice from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression.Replace("Departments.", "");
            }
            else
            {
                strSql = "select EmployeeId,DepartmentId,EmployeeCodeInDevice from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";

            }
            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);

            while (OleDbDataReaderEmployeeId.Read())
            {
                EmployeeIds = EmployeeIds + OleDbDataReaderEmployeeId["EmployeeId"].ToString() + ",";
                EmployeeCodeInDevices = EmployeeCodeInDevices + "'" + OleDbDataReaderEmployeeId["EmployeeCodeInDevice"].ToString() + "',";
                DepartmentIds = DepartmentIds + OleDbDataReaderEmployeeId["DepartmentId"].ToString() + ",";
            }
            OleDbDataReaderEmployeeId.Close();
        }

        /// <summary>
        /// Active employees of any shift type.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds_ForAll(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string strSql = string.Empty;
            if (filterExpression != "")
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1  and " + filterExpression;
            }
            else
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";

            }

            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);

            while (OleDbDataReaderEmployeeId.Read())
            {
                EmployeeIds = EmployeeIds + OleDbDataReaderEmployeeId["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + OleDbDataReaderEmployeeId["DepartmentId"].ToString() + ",";
            }
            OleDbDataReaderEmployeeId.Close();

        }
        public void GetEmployeeIdsDepartmentIds_EmployeeLeaveSummary(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string strSql = string.Empty;
            if (filterExpression != "")
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and " + filterExpression;
            }
            else
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";

            }

            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);

            while (OleDbDataReaderEmployeeId.Read())
            {
                EmployeeIds = EmployeeIds + OleDbDataReaderEmployeeId["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + OleDbDataReaderEmployeeId["DepartmentId"].ToString() + ",";
            }
            OleDbDataReaderEmployeeId.Close();

        }
        /// <summary>
        /// Same as GetEmployeeIdsDepartmentIds, but for multiple-shift employees.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds_MultiShift(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string strSql = string.Empty;
            if (filterExpression != "")
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Multiple Shifts in a Day' and " + filterExpression;
            }
            else
            {
                strSql = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Multiple Shifts in a Day'";

            }
            OleDbDataReader OleDbDataReaderEmployeeId = eTime_ExecuteReader(strSql);

            while (OleDbDataReaderEmployeeId.Read())
            {
                EmployeeIds = EmployeeIds + OleDbDataReaderEmployeeId["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + OleDbDataReaderEmployeeId["DepartmentId"].ToString() + ",";
            }
            OleDbDataReaderEmployeeId.Close();

        }

        /// <summary>
        /// Returns "" when the scalar result is null, because Convert.ToString is used.
        /// </summary>
        public string GetEmployeeeMailByEmployeeId(string EmployeeId)
        {
            Employee objEmoloyee = new Employee();
            string strSql = string.Empty;
            string m = "";
            strSql = "select Email from Employees where EmployeeId=" + EmployeeId;

            m = Convert.ToString(eTime_ExecuteScalar(strSql));

            return m;

        }
        #endregion
        #region Save_Delete Document

        /// <summary>
        /// Inserts the document row, then finds its id by the UploadedDate value from the
        /// Hashtable, so that timestamp must identify the new row.
        /// </summary>
        public string AddEditDocument(System.Collections.Hashtable objHashtable)
        {

            string strSql = "";

            strSql = generateInsertCommand("EmployeeDocuments", objHashtable);
            eTime_ExecuteNonQuery(strSql);
            objLoggingManagement.InserLog("Added Employee Documents for -" + objHashtable["EmployeeId"].ToString());
            strSql = "select EmployeeDocumentId from EmployeeDocuments where UploadedDate=#" + objHashtable["UploadedDate"].ToString() + "#;";
            return eTime_ExecuteScalar(strSql).ToString();



        }

        /// <summary>
        /// Splits the semicolon-separated manager codes and links each to the employee. A code that
        /// matches no active employee resolves to 0, and that 0 is passed on as the manager id.
        /// Nothing happens when the employee code itself is unknown.
        /// </summary>
        public void ImportReportingManager(string EmployeeCode, string ReportTo)
        {
            EmployeeCode = EmployeeCode.Trim();
            ReportTo = ReportTo.Trim();
            int EmployeeId = GetEmployeeIdByEmployeeCodeReportingManager(EmployeeCode);
            if (EmployeeId > 0)
            {
                string strTemp;
                int iTemp;
                foreach (string str in ReportTo.Split(';'))
                {
                    strTemp = str;
                    if (!string.IsNullOrWhiteSpace(strTemp))
                    {
                        iTemp = GetEmployeeIdByEmployeeCodeReportingManager(strTemp);
                        UpdateEmployeeReportingManager(EmployeeId.ToString(), iTemp.ToString(), Convert.ToBoolean(true));
                       
                    }
                }
                objLoggingManagement.InserLog("imported Employee Reporting Manager -" + EmployeeCode + " ReportingTo  -" + ReportTo);
                
            }

        }

        /// <summary>
        /// Deletes one document row by id.
        /// </summary>
        public void DeleteDocument(string EmployeeDocumentId)
        {
            string strSql = "Delete from EmployeeDocuments where EmployeeDocumentId=" + EmployeeDocumentId;
            eTime_ExecuteNonQuery(strSql);
            objLoggingManagement.InserLog("Delete Employee Documents  -" + EmployeeDocumentId);
        }

        #endregion

        #region UpdateAllEmployeePeriodicleyAfterSummaryGenerate

        /// <summary>
        /// Runs the caller's SQL as it is.
        /// </summary>
        public void ExecuteSQL(string strSQL)
        {
            eTime_ExecuteNonQuery(strSQL);
        }
        #endregion

        #region IMPORT

        /// <summary>
        /// get the fingureprints of a users. 
        /// return values are referenced bioid and templates seperated by $
        /// </summary>
        /// <param name="EmployeeCodeInDevice"></param>
        /// <param name="BioIds"></param>
        /// <param name="FPs"></param>
        public void GetEmployeeTemplates(string EmployeeCodeInDevice, ref string BioIds, ref string FPs)
        {
            // Template rows are reduced to one per FID, keeping the first. A null FID counts as 0.
            // For example, FIDs 6, 6, 8 give BioIds "6$8$" and two template lines.
            List<int> lstFID = new List<int>();
            string strSql = string.Empty;
            strSql = "select * from UsersFP where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and (BioType='FP' or BioType is null)";// get only fp
            

            DataTable dt = new DataTable();
            eTime_FillDataTable(strSql, "", dt);
            StringBuilder sbFP = new StringBuilder();
            foreach (DataRow dr in dt.Rows)
            {
                int i = ((dr["FID"]) == DBNull.Value) ? 0 : Convert.ToInt16(dr["FID"]);
                if (lstFID.IndexOf(i) < 0)
                {                    
                    lstFID.Add(i);
                    if (dr["FingerPrint"].ToString() != "")
                    {
                        // Each template goes on its own line ending in "$"; rows with an empty
                        // template add no line but still add their FID.
                        sbFP.AppendLine(dr["FingerPrint"].ToString() + "$");
                    }
                    if (dr["FID"].ToString() != "")
                    {
                        BioIds = BioIds + dr["FID"].ToString() + "$";
                    }
                }
            }
            FPs = sbFP.ToString();
        }



        /// <summary>
        /// get the face templates of a users. 
        /// return values are referenced bioid and templates seperated by $
        /// </summary>
        /// <param name="EmployeeCodeInDevice"></param>
        /// <param name="BioIds"></param>
        /// <param name="FPs"></param>
        public void GetEmployeeTemplatesFace(string EmployeeCodeInDevice, ref string BioIds, ref string FPs)
        {
            // Same collection as GetEmployeeTemplates, but only for rows with BioType 'Face'.
            List<int> lstFID = new List<int>();
            string strSql = string.Empty;
            strSql = "select * from UsersFP where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and BioType='Face'";

            DataTable dt = new DataTable();
            eTime_FillDataTable(strSql, "", dt);
            StringBuilder sbFP = new StringBuilder();


            foreach (DataRow dr in dt.Rows)
            {
                int i = ((dr["FID"]) == DBNull.Value) ? 0 : Convert.ToInt16(dr["FID"]);
                if (lstFID.IndexOf(i) < 0)
                {
                    lstFID.Add(i);
                    if (dr["FingerPrint"].ToString() != "")
                    {
                        sbFP.AppendLine(dr["FingerPrint"].ToString() + "$");
                    }
                    if (dr["FID"].ToString() != "")
                    {
                        BioIds = BioIds + dr["FID"].ToString() + "$";
                    }
                }
            }
            FPs = sbFP.ToString();
        }

        #endregion

        #endregion
    }
}
