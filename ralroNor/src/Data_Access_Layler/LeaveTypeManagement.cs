/*
 * Stores, validates, reads and retires leave type records, and resets leave credits when a leave
 * type's rules change. It builds OleDb SQL as strings and runs it through the eTime_ helpers
 * inherited from DatabaseGlobal. The add/edit methods first call
 * UpdateAttendanceEntryForMasterChanges and then validateLeaveType. On edit they write a
 * LeaveTypeHistory snapshot, update LeaveTypes and then overwrite LastLeaveCreditedOn. The
 * leave-cycle variants also delete auto-allotment history, balances and credit history from the
 * effective year onward, then re-run manual assignments through EmployeeLeaveEntryManagement.
 * Every string id or amount parameter passes ToSqlInteger or ToSqlNumber, and text spliced here
 * has its single quotes doubled.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data.OleDb;
using System.Globalization;
using ralroNor.ClassObj;
using System.Data;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// This class contains methods related to operation and storage of Leave Type.
    /// </summary>
    public class LeaveTypeManagement : eTimeMate.DatabaseGlobal
    {
#region ObjectDeclaration
        /// <summary>
        /// Logger shared by this instance; only AddorEditLeaveType writes log lines through it, one
        /// per successful add or edit.
        /// </summary>
        private LoggingManagement objLoggingManagement = new LoggingManagement();
#endregion ObjectDeclaration
        #region Methods

        /// <summary>
        /// Method to Add or Edit Leave Types
        /// </summary>
        /// <param name="objHashtable">Hashtable containing Leave Types data</param>
        /// <param name="FilterExpression">Filter For updation</param>
        /// <returns></returns>

        public string AddorEditLeaveType(Hashtable objHashtable, string FilterExpression)
        {
            // Runs before validation, so the attendance refresh happens even when the method ends
            // up returning a validation message.
            AttendanceLogManagement objAttendancelogmanagement = new AttendanceLogManagement();
            objAttendancelogmanagement.UpdateAttendanceEntryForMasterChanges();

            // validateLeaveType returns an empty string on success; any other value is the user
            // message, returned unchanged by the else branch.
            string ValidationError = validateLeaveType(objHashtable);
            string Command = "";
            if (ValidationError == "")
            {
                // Parsing here throws FormatException for a non-integer id, before any write to
                // LeaveTypes or LeaveTypeHistory.
                string leavetypeid = ToSqlInteger(objHashtable["LeaveTypeId"].ToString());
                string AllotmentType = objHashtable["AllotmentType"].ToString();
                // Convert.ToDateTime turns a missing (null) value into DateTime.MinValue instead
                // of throwing, so a missing key still gives a date for LastLeaveCreditedOn.
                DateTime dt = Convert.ToDateTime(objHashtable["LeaveTypeEffFromUpdated"]);
                // The key is removed so that generateUpdateCommand and generateInsertCommand never
                // receive it. Its value lives on only in dt.
                objHashtable.Remove("LeaveTypeEffFromUpdated");
                DateTime LeaveTypeEffFrom = dt;


                // An id above zero selects the edit path; zero or a negative id adds a new leave
                // type.
                if (Convert.ToInt32(objHashtable["LeaveTypeId"]) > 0)
                {



                    // Builds a readable "Name -value" snapshot of the submitted values, one per
                    // line. Each key read here must be present, or ToString on the null lookup
                    // throws NullReferenceException before anything is written.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("LeaveTypeName -" + objHashtable["LeaveTypeName"].ToString());
                    sb.AppendLine("LeaveTypeCode -" + objHashtable["LeaveTypeCode"].ToString());
                    sb.AppendLine("CarryForwardLimit -" + objHashtable["CarryForwardLimit"].ToString());

                    sb.AppendLine("YearlyLimit -" + objHashtable["YearlyLimit"].ToString());
                    sb.AppendLine("AllotOnMonthDay -" + objHashtable["AllotOnMonthDay"].ToString());
                    sb.AppendLine("AllotmentType -" + objHashtable["AllotmentType"].ToString());

                    sb.AppendLine("AllotFrom -" + objHashtable["AllotFrom"].ToString());
                    sb.AppendLine("IncreaseLeaveBy -" + objHashtable["IncreaseLeaveBy"].ToString());

                    sb.AppendLine("EmploymentCompleted -" + objHashtable["EmploymentCompleted"].ToString());

                    sb.AppendLine("AvailFrom -" + objHashtable["AvailFrom"].ToString());
                    sb.AppendLine("AvailAfterDaysEmployment -" + objHashtable["AvailAfterDaysEmployment"].ToString());

                    // The history records the LeaveTypeEffFrom key, which is separate from the
                    // removed LeaveTypeEffFromUpdated value that drives LastLeaveCreditedOn.
                    sb.AppendLine("LeaveTypeEffFrom -" + objHashtable["LeaveTypeEffFrom"].ToString());

                    // The snapshot is stored with quotes doubled, so a name such as O'Brien is
                    // stored as O''Brien in the literal. UpdatedOn is the current local time, down
                    // to seconds.
                    Command = "Insert into LeaveTypeHistory(LeaveTypeId,LeaveTypeDetails,UpdatedOn) values(" + leavetypeid + ",'" + sb.ToString().Replace("'", "''") + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
                    eTime_ExecuteNonQuery(Command);


                    // The id is dropped before the generic update, so the row is chosen only by
                    // FilterExpression. The later LastLeaveCreditedOn update uses the parsed
                    // leavetypeid instead.
                    objHashtable.Remove("LeaveTypeId");
                    Command = generateUpdateCommand("LeaveTypes", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(Command);
                    // LeaveTypeCode is still in the hashtable at this point, because only
                    // LeaveTypeId and LeaveTypeEffFromUpdated have been removed.
                    objLoggingManagement.InserLog("Modified LeaveTypes  for " + objHashtable["LeaveTypeCode"].ToString());

                    // Runs after the generic update, so LastLeaveCreditedOn always ends as the
                    // date part (yyyy-MM-dd) of LeaveTypeEffFromUpdated, whatever the hashtable
                    // held.
                    Command = "Update LeaveTypes set LastLeaveCreditedOn=#" + LeaveTypeEffFrom.ToString("yyyy-MM-dd") + "# where LeaveTypeId=" + leavetypeid;
                    eTime_ExecuteNonQuery(Command);
                  


                    return "LeaveType Updated Successfully.";

                }
                else
                {
                    // For a new row the id key is removed and LastLeaveCreditedOn is added as a
                    // yyyy-MM-dd string. It then goes out with the other columns in one insert.
                    objHashtable.Remove("LeaveTypeId");
                    objHashtable.Add("LastLeaveCreditedOn", LeaveTypeEffFrom.ToString("yyyy-MM-dd"));

                    Command = generateInsertCommand("LeaveTypes", objHashtable);
                    eTime_ExecuteNonQuery(Command);
                    objLoggingManagement.InserLog("Added New  LeaveType LastLeaveCreditedOn " + LeaveTypeEffFrom.ToString("yyyy-MM-dd") + " for LeaveTypeCode" + objHashtable["LeaveTypeCode"].ToString());

                    // Looks the new row up again by its code. validateLeaveType has already
                    // ensured that no other active row shares this code.
                    Command = "Select LeaveTypeId from LeaveTypes where LeaveTypeCode='" + objHashtable["LeaveTypeCode"].ToString().Replace("'", "''") + "'";
                    leavetypeid = eTime_ExecuteScalar(Command).ToString();

                    return "LeaveType Added Successfully.";
                }

            }
            else
            {
                return ValidationError;
            }
        }


        /// <summary>
        /// Method to Add or Edit Leave Types
        /// </summary>
        /// <param name="objHashtable">Hashtable containing Leave Types data</param>
        /// <param name="FilterExpression">Filter For updation</param>
        /// <returns></returns>
        public string AddorEditLeaveTypeForLeaveCycle(Hashtable objHashtable, string FilterExpression)
        {
        // Same flow as AddorEditLeaveType, plus a rebuild of credits from the effective year. No
        // log line is written on either path here.
        AttendanceLogManagement objAttendancelogmanagement = new AttendanceLogManagement();
        objAttendancelogmanagement.UpdateAttendanceEntryForMasterChanges();

            string ValidationError = validateLeaveType(objHashtable);
            string Command = "";
            if (ValidationError == "")
            {
                // Parsed before the LeaveTypeId key is removed further down; every later statement
                // in the edit path uses this parsed value.
                string leavetypeid1 = ToSqlInteger(objHashtable["LeaveTypeId"].ToString());
                string AllotmentType = objHashtable["AllotmentType"].ToString();

                // As in AddorEditLeaveType, a missing value becomes DateTime.MinValue. Its Year
                // then sets the first year of the reset loop below.
                DateTime dt = Convert.ToDateTime(objHashtable["LeaveTypeEffFromUpdated"]);
                objHashtable.Remove("LeaveTypeEffFromUpdated");
                DateTime LeaveTypeEffFrom = dt;

                if (Convert.ToInt32(objHashtable["LeaveTypeId"]) > 0)
                {



                    // Same snapshot as in AddorEditLeaveType, built from the submitted values
                    // before any change is made.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("LeaveTypeName -" + objHashtable["LeaveTypeName"].ToString());
                    sb.AppendLine("LeaveTypeCode -" + objHashtable["LeaveTypeCode"].ToString());
                    sb.AppendLine("CarryForwardLimit -" + objHashtable["CarryForwardLimit"].ToString());

                    sb.AppendLine("YearlyLimit -" + objHashtable["YearlyLimit"].ToString());
                    sb.AppendLine("AllotOnMonthDay -" + objHashtable["AllotOnMonthDay"].ToString());
                    sb.AppendLine("AllotmentType -" + objHashtable["AllotmentType"].ToString());

                    sb.AppendLine("AllotFrom -" + objHashtable["AllotFrom"].ToString());
                    sb.AppendLine("IncreaseLeaveBy -" + objHashtable["IncreaseLeaveBy"].ToString());

                    sb.AppendLine("EmploymentCompleted -" + objHashtable["EmploymentCompleted"].ToString());

                    sb.AppendLine("AvailFrom -" + objHashtable["AvailFrom"].ToString());
                    sb.AppendLine("AvailAfterDaysEmployment -" + objHashtable["AvailAfterDaysEmployment"].ToString());
                    sb.AppendLine("LeaveTypeEffFrom -" + objHashtable["LeaveTypeEffFrom"].ToString());

                    Command = "Insert into LeaveTypeHistory(LeaveTypeId,LeaveTypeDetails,UpdatedOn) values(" + leavetypeid1 + ",'" + sb.ToString().Replace("'", "''") + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
                    eTime_ExecuteNonQuery(Command);
           

                    objHashtable.Remove("LeaveTypeId");

                    // Clears auto-allotment history for this leave type across all years and
                    // employees, not only from the effective year.
                    Command = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + leavetypeid1;
                    eTime_ExecuteNonQuery(Command);


                    // Walks each year from the effective year up to the current year. If the
                    // effective year lies two years back, this runs three times; if it lies in the
                    // future, the loop body never runs.
                    for (int year = dt.Year; year <= DateTime.Now.Year; year++)
                    {
                       
                        // Removes only the balance rows whose LeaveYear equals this iteration's
                        // year.
                        Command = "Delete from EmployeesLeavesBalance where LeaveTypeId=" + leavetypeid1 + " and LeaveYear=" + year;
                        eTime_ExecuteNonQuery(Command);
                        // The >= filter removes credit history from January 1 of this year onward,
                        // so the first iteration already covers every later year.
                        Command = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + leavetypeid1 + " and CreditedDate>=#" + year + "-01-01#";
                        eTime_ExecuteNonQuery(Command);
                        // Collects manual entries whose CreditedCycle is January 1 of this year;
                        // each one is replayed below.
                        Command = "Select * from EmployeeLeaveManualEntry where LeaveTypeId=" + leavetypeid1 + " and CreditedCycle=#" + year + "-01-01#";
                        DataTable dtemplyeeleaveallotmentforhalfleavecreditcycle=new DataTable();
                        eTime_FillDataTable(Command, "",dtemplyeeleaveallotmentforhalfleavecreditcycle );

                        // Each manual entry row triggers one UpdateManualEmployeeLeaveAssignment
                        // call with false. An employee with several rows is processed once per
                        // row.
                        foreach (DataRow dr in dtemplyeeleaveallotmentforhalfleavecreditcycle.Rows)
                        {
                            EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
                            objEmployeeLeaveEntryManagement.UpdateManualEmployeeLeaveAssignment(dr["EmployeeId"].ToString(), dr["LeaveTypeId"].ToString(), false);
                        }

                    }


                    // The LeaveTypes row is updated only after all deletions and replays above,
                    // and the row is selected by FilterExpression.
                    Command = generateUpdateCommand("LeaveTypes", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(Command);

                    // Same override as the non-cycle method: LastLeaveCreditedOn is set to the
                    // effective date's yyyy-MM-dd form.
                    Command = "Update LeaveTypes set LastLeaveCreditedOn=#" + LeaveTypeEffFrom.ToString("yyyy-MM-dd") + "# where LeaveTypeId=" + leavetypeid1;
                    eTime_ExecuteNonQuery(Command);

                    return "LeaveType Updated Successfully.";

                }
                else
                {
                    // Adding a leave type does no credit reset, because no balances or history
                    // exist for it yet.
                    objHashtable.Remove("LeaveTypeId");
                    objHashtable.Add("LastLeaveCreditedOn", LeaveTypeEffFrom.ToString("yyyy-MM-dd"));


                    Command = generateInsertCommand("LeaveTypes", objHashtable);
                    eTime_ExecuteNonQuery(Command);

                    Command = "Select LeaveTypeId from LeaveTypes where LeaveTypeCode='" + objHashtable["LeaveTypeCode"].ToString().Replace("'", "''") + "'";
                   leavetypeid1 = eTime_ExecuteScalar(Command).ToString();

                    return "LeaveType Added Successfully.";
                }

            }
            else
            {
                return ValidationError;
            }
        }

        /// <summary>
        /// This method makes auto Leave allotment to the employees again for the
        /// current leave credit cycle of the given leave type.
        /// </summary>
        /// <param name="LeaveTypeId">LeaveTypeId</param>
        public void AddorEditLeaveTypeForLeaveCycleForRestrictedHoliday( string LeaveTypeId)
        {
        // Refreshes attendance first, then clears and replays credits for the current year only.
        // It passes true instead of false to UpdateManualEmployeeLeaveAssignment and leaves the
        // LeaveTypes row untouched.
        AttendanceLogManagement objAttendancelogmanagement = new AttendanceLogManagement();
        objAttendancelogmanagement.UpdateAttendanceEntryForMasterChanges();
     
            // Throws FormatException before any delete if the id is not an integer.
            LeaveTypeId = ToSqlInteger(LeaveTypeId);
            string Command = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(Command);


            // Start and end are both the current year, so the loop body runs exactly once.
            for (int year = DateTime.Now.Year; year <= DateTime.Now.Year; year++)
            {

                // Only this year's balances are removed; balances of earlier years remain.
                Command = "Delete from EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + year;
                eTime_ExecuteNonQuery(Command);
                Command = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + LeaveTypeId + " and CreditedDate>=#" + year + "-01-01#";
                eTime_ExecuteNonQuery(Command);
                // The credit cycle is compared as a # date literal, as in the edit path.
                Command = "Select * from EmployeeLeaveManualEntry where LeaveTypeId=" + LeaveTypeId + " and CreditedCycle=#" + year + "-01-01#";
                DataTable dtemplyeeleaveallotmentforhalfleavecreditcycle = new DataTable();
                eTime_FillDataTable(Command, "", dtemplyeeleaveallotmentforhalfleavecreditcycle);

                // Replays each manual entry of the current cycle with the flag set to true.
                foreach (DataRow dr in dtemplyeeleaveallotmentforhalfleavecreditcycle.Rows)
                {
                    EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
                    objEmployeeLeaveEntryManagement.UpdateManualEmployeeLeaveAssignment(dr["EmployeeId"].ToString(), dr["LeaveTypeId"].ToString(), true);
                }

            }



          
        }

        /// <summary>
        /// This method is used to add the leave balance for the current year of the employee.
        /// </summary>
        /// <param name="EmployeeId">EmployeeId</param>
        /// <param name="LeaveTypeId">LeaveTypeId</param>
        /// <param name="Year">Year</param>
        /// <param name="LeaveBalance">LeaveBalance</param>
        private void UpdateEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string Year, string LeaveBalance)
        {
            // All four inputs are normalised before use. A value that fails to parse throws before
            // the count query runs.
            EmployeeId = ToSqlInteger(EmployeeId);
            LeaveTypeId = ToSqlInteger(LeaveTypeId);
            Year = ToSqlInteger(Year);
            LeaveBalance = ToSqlNumber(LeaveBalance);
            string Command = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year;
            // Convert.ToInt16 throws OverflowException if the count exceeds 32767.
            Int16 i = Convert.ToInt16(eTime_ExecuteScalar(Command));
            // Zero rows means no balance exists for this employee, leave type and year. A row is
            // then created with LeaveLapse 0 and the amount as the opening balance.
            if (i == 0)
            {
                Command = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
                eTime_ExecuteNonQuery(Command);

                // Each credit also gets a history row stamped with the current time. Its
                // CreditedCycle is the fixed literal in the text, not the year being credited.
                Command = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(Command);

                // The manual entry ties the credit to the cycle starting January 1 of Year. These
                // are the rows that the cycle reset methods above search for and replay.
                Command = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(Command);
            }
            else
            {
                // An existing balance is increased instead of replaced; a current balance of 10
                // with an amount of 1.5 becomes 11.5. Both history inserts follow just as in the
                // insert branch.
                Command = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                eTime_ExecuteNonQuery(Command);
                 Command = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + LeaveBalance.ToString() + ")";
                
                eTime_ExecuteNonQuery(Command);
                Command = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(Command);
            }
        }

        /// <summary>
        /// Method to adjust the leave balances of a leave type by the change of its yearly limit
        /// </summary>
        /// <param name="YearlyLimitDiff">YearlyLimitDiff</param>
        /// <param name="LeaveTypeId">LeaveTypeId</param>
        public void AdjustYearlyLimit(string YearlyLimitDiff, string LeaveTypeId)
        {
            // NumberStyles.Float allows a leading minus, so lowering the limit by two arrives as
            // -2 and turns a balance of 12 into 10.
            YearlyLimitDiff = ToSqlNumber(YearlyLimitDiff);
            LeaveTypeId = ToSqlInteger(LeaveTypeId);
            // Touches every balance row of the leave type, for all employees and all LeaveYear
            // values.
            string Command = "Update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + YearlyLimitDiff + " where LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(Command);
        }

        /// <summary>
        /// Method to get the Leave sub categories 
        /// </summary>
        /// <param name="LeaveTypeId">LeaveTypeId</param>
        /// <returns></returns>
        public string GetLeaveSubCategories(string LeaveTypeId)
        {
            // The id is normalised, so a non-integer argument throws FormatException instead of
            // reaching the query.
            string Command = "select LeaveSubCategories from LeaveTypes where LeaveTypeId=" + ToSqlInteger(LeaveTypeId);
            object leavesubcat = eTime_ExecuteScalar(Command);

            return leavesubcat.ToString();
        }

        /// <summary>
        /// Method to Validate the Leave Type
        /// </summary>
        /// <param name="objHashtable">Hashtable containing Leave Types data</param>
        /// <returns></returns>
        public string validateLeaveType(Hashtable objHashtable)
        {
            // Checks run in this order and the first failure wins. A value that is only whitespace
            // counts as empty, and a missing key throws NullReferenceException.
            if (objHashtable["LeaveTypeName"].ToString().Trim() == "")
            {
                return "Please enter the LeaveType Name.";
            }
            else if (objHashtable["LeaveTypeCode"].ToString().Trim() == "")
            {
                return "Please enter the LeaveType Code.";
            }
            else if (objHashtable["CarryForwardLimit"].ToString().Trim() == "")
            {
                return "Please enter the CarryForwardLimit.";
            }
            else if (objHashtable["YearlyLimit"].ToString().Trim() == "")
            {
                return "Please enter the YearlyLimit.";
            }
            else
            {

                // The duplicate check looks only at active rows (RecordStatus=1) and excludes the
                // row being edited, so resaving a type under its own name passes. A new type uses
                // id 0 here.
                string Command = "SELECT Count(*) from LeaveTypes where LeaveTypeName='" + objHashtable["LeaveTypeName"].ToString().Replace("'", "''") + "' and LeaveTypeId<>" + ToSqlInteger(objHashtable["LeaveTypeId"].ToString()) + " and RecordStatus=1";
                int cnt = Convert.ToInt32(eTime_ExecuteScalar(Command));
                if (cnt > 0)
                {
                    return "Leave Type Name is already exists";
                }

                // The code check runs only when the name check passes, so at most one duplicate
                // message is returned.
                Command = "SELECT Count(*) from LeaveTypes where LeaveTypeCode='" + objHashtable["LeaveTypeCode"].ToString().Replace("'", "''") + "' and LeaveTypeId<>" + ToSqlInteger(objHashtable["LeaveTypeId"].ToString()) + " and RecordStatus=1";
                cnt = Convert.ToInt32(eTime_ExecuteScalar(Command));
                if (cnt > 0)
                {
                    return "Leave Type Code is already exists";
                }

                // An empty string is the success signal that both add/edit methods compare
                // against.
                return "";
            }
        }

        /// <summary>
        /// Method to Delete the Leave Type
        /// </summary>
        /// <param name="LeaveTypeId">LeaveTypeId</param>
        /// <returns></returns>
        public string DeleteLeaveType(int LeaveTypeId)
        {
            // The attendance refresh runs before the guards, so it also happens when the delete is
            // refused.
            AttendanceLogManagement objAttendancelogmanagement = new AttendanceLogManagement();
        objAttendancelogmanagement.UpdateAttendanceEntryForMasterChanges();

            #region Step2...write your SQL Query
            // Check whether any employee leave entry exists for this leavetype
            string Command1 = "SELECT Count(*) from EmployeeLeaveEntries inner join Employees on "+
                " EmployeeLeaveEntries.EmployeeId=Employees.EmployeeId where RecordStatus=1 and LeaveTypeId=" + LeaveTypeId.ToString();

            // Deletion is logical: the name gets a Del_ prefix and RecordStatus becomes 0. Since
            // validateLeaveType counts only active rows, the old name and code can then be reused.
            string Command3="Update LeaveTypes set LeaveTypeName='Del_'+LeaveTypeName, RecordStatus=0 where LeaveTypeId=" + LeaveTypeId.ToString();

            // Counts categories that name this leave type in any of the twelve late/early
            // deduction columns: continuous late, continuous early, late-by and early-by, three
            // each.
            string Command2 = "SELECT Count(*) from Categories where (DeductContiLateLeaveType1="
                + LeaveTypeId.ToString() + " or DeductContiLateLeaveType2="+ LeaveTypeId.ToString() + " or DeductContiLateLeaveType3="+ LeaveTypeId.ToString() + " or DeductContiEarlyLeaveType1="
                + LeaveTypeId.ToString() + " or DeductContiEarlyLeaveType2="+ LeaveTypeId.ToString() + " or DeductContiEarlyLeaveType3="+ LeaveTypeId.ToString() +
            " or DeductLateByLeaveType1=" + LeaveTypeId.ToString() + " or DeductLateByLeaveType2=" + LeaveTypeId.ToString() + " or DeductLateByLeaveType3=" + LeaveTypeId.ToString() + " or DeductEarlyByLeaveType1="
                + LeaveTypeId.ToString() + " or DeductEarlyByLeaveType2="+ LeaveTypeId.ToString() + " or DeductEarlyByLeaveType3="+ LeaveTypeId.ToString() + ")";

            int countErrors = 0;
            // Leave entries are checked before category references, and the first count above zero
            // returns its refusal message without running the update.
            countErrors = Convert.ToInt32(eTime_ExecuteScalar(Command1));
            if (countErrors > 0)
            {
                return "Employee leave entry exists for this LeaveType, You can not delete";
            }
            countErrors = Convert.ToInt32(eTime_ExecuteScalar(Command2));
            if (countErrors > 0)
            {
                return "This LeaveType is exists in Category Details, You can not delete";
            }
            // Reached only when both counts are zero; Command3 is built early but runs only here.
            eTime_ExecuteNonQuery(Command3);

            #endregion Step2...write your SQL Query

            #region Step3 - Returns success message

            return "Leave Type Deleted Successfully.";

            #endregion Step3 - Returns success message
        }

        /// <summary>
        /// Method to get Leave Type details
        /// </summary>
        /// <param name="LeaveTypeId">LeaveTypeId</param>
        /// <returns></returns>
        public LeaveType GetLeaveTypeDetails(int LeaveTypeId)
        {
            // When no active row has this id, the method returns this freshly constructed
            // LeaveType with none of the fields below set.
            LeaveType objLeaveType = new LeaveType();

            string Command = "select * from LeaveTypes where LeaveTypeId=" + LeaveTypeId.ToString()+"  and RecordStatus=1";
            OleDbDataReader objAttendanceScheduleReader = eTime_ExecuteReader(Command);

            // Only the first row is read; LeaveTypeId identifies at most one row.
            if (objAttendanceScheduleReader.Read())
            {
                objLeaveType.LeaveTypeId = Convert.ToInt32(objAttendanceScheduleReader["LeaveTypeId"]);
                objLeaveType.Description = objAttendanceScheduleReader["Description"].ToString();
                objLeaveType.Gender = objAttendanceScheduleReader["Gender"].ToString();
                objLeaveType.LeaveTypeCode = objAttendanceScheduleReader["LeaveTypeCode"].ToString();
                objLeaveType.LeaveTypeName = objAttendanceScheduleReader["LeaveTypeName"].ToString();
                objLeaveType.YearlyLimit = objAttendanceScheduleReader["YearlyLimit"].ToString();
                // CarryForwardLimit and IsAllowNegativeBalance have no DBNull check, so a null in
                // either column makes Convert throw InvalidCastException.
                objLeaveType.CarryForwardLimit = Convert.ToInt32(objAttendanceScheduleReader["CarryForwardLimit"]);
                objLeaveType.IsAllowNegativeBalance = Convert.ToInt32(objAttendanceScheduleReader["IsAllowNegativeBalance"]);
                objLeaveType.MaxNegativeBalance = objAttendanceScheduleReader["MaxNegativeBalance"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["MaxNegativeBalance"]);
                // Null defaults differ by column: "0" for AllotFrom and AvailFrom, "1" for
                // AllotOnMonthDay, "Yearly" for AllotmentType and 0 for the numeric settings.
                objLeaveType.AllotFrom = objAttendanceScheduleReader["AllotFrom"] == System.DBNull.Value ? "0" : objAttendanceScheduleReader["AllotFrom"].ToString();
                objLeaveType.AvailFrom = objAttendanceScheduleReader["AvailFrom"] == System.DBNull.Value ? "0" : objAttendanceScheduleReader["AvailFrom"].ToString();
                objLeaveType.AllotAfterDaysEmployment = objAttendanceScheduleReader["AllotAfterDaysEmployment"] == System.DBNull.Value ? 0 : Convert.ToInt32(objAttendanceScheduleReader["AllotAfterDaysEmployment"]);
                objLeaveType.EmploymentCompleted = objAttendanceScheduleReader["EmploymentCompleted"] == System.DBNull.Value ? 0 : Convert.ToInt32(objAttendanceScheduleReader["EmploymentCompleted"]);
                objLeaveType.AvailAfterDaysEmployment = objAttendanceScheduleReader["AvailAfterDaysEmployment"] == System.DBNull.Value ? 0 : Convert.ToInt32(objAttendanceScheduleReader["AvailAfterDaysEmployment"]);
                objLeaveType.IncreaseLeaveBy = objAttendanceScheduleReader["IncreaseLeaveBy"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["IncreaseLeaveBy"]);
                objLeaveType.MaxTakePerMonth = objAttendanceScheduleReader["MaxTakePerMonth"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["MaxTakePerMonth"]);
                objLeaveType.AllotOnMonthDay = objAttendanceScheduleReader["AllotOnMonthDay"] == System.DBNull.Value ? "1" : objAttendanceScheduleReader["AllotOnMonthDay"].ToString();
                objLeaveType.AllotmentType = objAttendanceScheduleReader["AllotmentType"] == System.DBNull.Value ? "Yearly" : objAttendanceScheduleReader["AllotmentType"].ToString();
                objLeaveType.LeaveEncashmentMinBalance = objAttendanceScheduleReader["LeaveEncashmentMinBalance"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["LeaveEncashmentMinBalance"]);
                objLeaveType.LeaveEncashmentMaxEncash = objAttendanceScheduleReader["LeaveEncashmentMaxEncash"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["LeaveEncashmentMaxEncash"]);
                // The flag columns are converted with Convert.ToUInt16, so a negative stored value
                // throws OverflowException.
                objLeaveType.IsLeaveEncashment = objAttendanceScheduleReader["IsLeaveEncashment"] != System.DBNull.Value ? Convert.ToUInt16(objAttendanceScheduleReader["IsLeaveEncashment"]) : 0;
                objLeaveType.IsLossOfPay = objAttendanceScheduleReader["IsLossOfPay"] != System.DBNull.Value ? Convert.ToUInt16(objAttendanceScheduleReader["IsLossOfPay"]) : 0;
                objLeaveType.IsProrated = objAttendanceScheduleReader["IsProrated"] != System.DBNull.Value ? Convert.ToUInt16(objAttendanceScheduleReader["IsProrated"]) : 0;
                objLeaveType.MinLeaveAvailPerInst = objAttendanceScheduleReader["MinLeaveAvailPerInst"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["MinLeaveAvailPerInst"]);
                objLeaveType.MaxLeaveAvailPerInst = objAttendanceScheduleReader["MaxLeaveAvailPerInst"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["MaxLeaveAvailPerInst"]);
                objLeaveType.MinGapBwTwoInst = objAttendanceScheduleReader["MinGapBwTwoInst"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["MinGapBwTwoInst"]);
                objLeaveType.MaxAllowInstYear = objAttendanceScheduleReader["MaxAllowInstYear"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["MaxAllowInstYear"]);
                try
                {
                    // A null or unconvertible LastLeaveCreditedOn throws here and is replaced by
                    // January 1 of the current year.
                    objLeaveType.LastLeaveCreditedOn = Convert.ToDateTime(objAttendanceScheduleReader["LastLeaveCreditedOn"]);
                }
                catch (Exception ex)
                {
                    objLeaveType.LastLeaveCreditedOn = System.Convert.ToDateTime(DateTime.Now.Year + "-01-01");
                }
                try
                {
                    // LeaveTypeEffFrom stays text. A blank value, or any exception while reading
                    // it, becomes January 1 of the current year in yyyy-01-01 form.
                    objLeaveType.LeaveTypeEffFrom = objAttendanceScheduleReader["LeaveTypeEffFrom"].ToString();
                    if (objLeaveType.LeaveTypeEffFrom.Trim() == "")
                    {
                        objLeaveType.LeaveTypeEffFrom = DateTime.Now.Year + "-01-01";
                    }

                }
                catch (Exception ex)
                {
                    objLeaveType.LeaveTypeEffFrom =  DateTime.Now.Year + "-01-01";
                }
            }
            // The reader is closed on both the found and not-found paths before the object is
            // returned.
            objAttendanceScheduleReader.Close();

            return objLeaveType;
        }

        /// <summary>
        /// Method to get leave type details by leavetypecode
        /// </summary>
        /// <param name="LeaveTypeCode">LeaveTypeCode</param>
        /// <returns></returns>
        public LeaveType GetLeaveTypeDetailsByLeaveTypecode(string LeaveTypeCode)
        {
            // Reads a smaller set of fields than GetLeaveTypeDetails. Fields such as
            // MaxNegativeBalance, MaxTakePerMonth and the per-instance limits keep whatever a new
            // LeaveType holds.
            LeaveType objLeaveType = new LeaveType();

            // A null code is treated as an empty string, and quotes are doubled before the code is
            // placed in the literal.
            string Command = "select * from LeaveTypes where LeaveTypeCode='" + (LeaveTypeCode ?? "").Replace("'", "''") + "' and RecordStatus=1";
            OleDbDataReader objAttendanceScheduleReader = eTime_ExecuteReader(Command);

            if (objAttendanceScheduleReader.Read())
            {
                objLeaveType.LeaveTypeId = Convert.ToInt32(objAttendanceScheduleReader["LeaveTypeId"]);
                objLeaveType.Description = objAttendanceScheduleReader["Description"].ToString();
                objLeaveType.Gender = objAttendanceScheduleReader["Gender"].ToString();
                objLeaveType.LeaveTypeCode = objAttendanceScheduleReader["LeaveTypeCode"].ToString();
                objLeaveType.LeaveTypeName = objAttendanceScheduleReader["LeaveTypeName"].ToString();
                objLeaveType.YearlyLimit = objAttendanceScheduleReader["YearlyLimit"].ToString();
                objLeaveType.CarryForwardLimit = Convert.ToInt32(objAttendanceScheduleReader["CarryForwardLimit"]);
                objLeaveType.IsAllowNegativeBalance = Convert.ToInt32(objAttendanceScheduleReader["IsAllowNegativeBalance"]);
                objLeaveType.AllotFrom = objAttendanceScheduleReader["AllotFrom"] == System.DBNull.Value ? "0" : objAttendanceScheduleReader["AllotFrom"].ToString();
                objLeaveType.AvailFrom = objAttendanceScheduleReader["AvailFrom"] == System.DBNull.Value ? "0" : objAttendanceScheduleReader["AvailFrom"].ToString();
                objLeaveType.AllotAfterDaysEmployment = objAttendanceScheduleReader["AllotAfterDaysEmployment"] == System.DBNull.Value ? 0 : Convert.ToInt32(objAttendanceScheduleReader["AllotAfterDaysEmployment"]);
                objLeaveType.EmploymentCompleted = objAttendanceScheduleReader["EmploymentCompleted"] == System.DBNull.Value ? 0 : Convert.ToInt32(objAttendanceScheduleReader["EmploymentCompleted"]);
                objLeaveType.AvailAfterDaysEmployment = objAttendanceScheduleReader["AvailAfterDaysEmployment"] == System.DBNull.Value ? 0 : Convert.ToInt32(objAttendanceScheduleReader["AvailAfterDaysEmployment"]);
                objLeaveType.IncreaseLeaveBy = objAttendanceScheduleReader["IncreaseLeaveBy"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["IncreaseLeaveBy"]);
                objLeaveType.AllotOnMonthDay = objAttendanceScheduleReader["AllotOnMonthDay"] == System.DBNull.Value ? "1" : objAttendanceScheduleReader["AllotOnMonthDay"].ToString();
                objLeaveType.AllotmentType = objAttendanceScheduleReader["AllotmentType"] == System.DBNull.Value ? "Yearly" : objAttendanceScheduleReader["AllotmentType"].ToString();
                objLeaveType.LeaveEncashmentMinBalance = objAttendanceScheduleReader["LeaveEncashmentMinBalance"] == System.DBNull.Value ? 0 : Convert.ToDouble(objAttendanceScheduleReader["LeaveEncashmentMinBalance"]);
                objLeaveType.IsLeaveEncashment = objAttendanceScheduleReader["IsLeaveEncashment"] != System.DBNull.Value ? Convert.ToUInt16(objAttendanceScheduleReader["IsLeaveEncashment"]) : 0;
                // Unlike GetLeaveTypeDetails, IsLossOfPay and LastLeaveCreditedOn have no null
                // handling or fallback here, so a null in either throws InvalidCastException.
                objLeaveType.IsLossOfPay = Convert.ToInt32(objAttendanceScheduleReader["IsLossOfPay"]);
                objLeaveType.LastLeaveCreditedOn = Convert.ToDateTime(objAttendanceScheduleReader["LastLeaveCreditedOn"]);
                // LeaveTypeEffFrom is copied as stored; a null column gives an empty string, with
                // no current-year fallback.
                objLeaveType.LeaveTypeEffFrom = objAttendanceScheduleReader["LeaveTypeEffFrom"].ToString( );
            }
            objAttendanceScheduleReader.Close();

            return objLeaveType;
        }

        /// <summary>
        /// Method to check wether any leave allocated from LeaveDate
        /// </summary>
        /// <returns></returns>
        public bool IsAnyLeaveAllotFromLeaveDay()
        {
            // The count has no RecordStatus filter, so logically deleted types with AllotFrom
            // 'LeaveDate' also make this return true.
            string Command = "Select count(*) from LeaveTypes where AllotFrom='LeaveDate'";
            object obj=eTime_ExecuteScalar(Command);
            if (Convert.ToInt16(obj) > 0)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Method to get LeaveTypeId by LeaveTypeCode
        /// </summary>
        /// <param name="LeaveTypeCode">LeaveTypeCode</param>
        /// <returns></returns>
        public string GetLeaveTypeIdByLeaveTypeCode(string LeaveTypeCode)
        {
            // Stays empty when no active row has the code, so callers get "" instead of an
            // exception.
            string LeaveTypeId = "";
            string Command = "select * from LeaveTypes where LeaveTypeCode='" + (LeaveTypeCode ?? "").Replace("'", "''") + "' and RecordStatus=1";
            OleDbDataReader objAttendanceScheduleReader = eTime_ExecuteReader(Command);


            // Only the first matching row is read. Within active rows, validateLeaveType keeps
            // codes unique when types are saved.
            if (objAttendanceScheduleReader.Read())
                LeaveTypeId = objAttendanceScheduleReader["LeaveTypeId"].ToString();


            objAttendanceScheduleReader.Close();
            return LeaveTypeId;
        }

        /// <summary>
        /// Method to get List of LeaveTypeId
        /// </summary>
        /// <returns></returns>
        public List<string> GetLeaveTypes()
        {
            // Collects the ids of all active leave types in the order the reader returns them; the
            // query has no ORDER BY.
            List<string> lstempidproleavebalance = new List<string>();
            string Command = string.Empty;

            Command = "select LeaveTypeId,LeaveTypeCode from LeaveTypes where RecordStatus=1";
            OleDbDataReader dr = eTime_ExecuteReader(Command);

            while (dr.Read())
            {
                // LeaveTypeCode is selected but not used; only the id goes into the list.
                lstempidproleavebalance.Add(dr["LeaveTypeId"].ToString());
            }

            dr.Close();

            return lstempidproleavebalance;
        }

        /// <summary>
        /// Method to get List of LeaveTypeId with LeaveTypeCode
        /// </summary>
        /// <returns></returns>
        public List<string> GetLeaveTypeswithLeaveTypecodes()
        {
            // Each entry has the form id$code, so id 7 with code CL gives "7$CL". A code that
            // itself contains $ would give more than two parts when split.
            List<string> lstempidproleavebalance = new List<string>();
            string Command = string.Empty;

            Command = "select LeaveTypeId,LeaveTypeCode from LeaveTypes where RecordStatus=1";
            OleDbDataReader dr = eTime_ExecuteReader(Command);

            while (dr.Read())
            {
                lstempidproleavebalance.Add(dr["LeaveTypeId"].ToString() + "$" + dr["LeaveTypeCode"].ToString());
            }

            dr.Close();

            return lstempidproleavebalance;
        }

        /// <summary>
        /// Update the LeaveAllotment settings by Category
        /// </summary>
        /// <param name="objLeaveTypeList">objLeaveTypeList</param>
        /// <param name="LeaveTypeId">LeaveTypeId</param>
        public void UpdateLeaveAllotmentByCateGory(List<LeaveType> objLeaveTypeList, string LeaveTypeId)
        {
            LeaveTypeId = ToSqlInteger(LeaveTypeId);

            // Clears this leave type's auto-allotment history for all years, but balances and
            // credit history only for the current year (credit history from January 1 onward).
            string Command = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(Command);
            Command = "Delete from EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + System.DateTime.Now.Year;
            eTime_ExecuteNonQuery(Command);
            Command = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + LeaveTypeId +  " and CreditedDate>=#" + System.DateTime.Now.Year + "-01-01#";
            eTime_ExecuteNonQuery(Command);
            // Every category setting of the leave type is deleted before the list is written, so
            // an empty list leaves the type with no category rows.
            Command = "Delete from LeaveAllotmentByCategoryId where LeaveTypeId="+LeaveTypeId;
            eTime_ExecuteNonQuery(Command);
            // Writes one LeaveAllotmentByCategoryId row for each list entry, in list order.
            // Duplicate CategoryId entries are inserted as separate rows.
            foreach (LeaveType objLeaveType in objLeaveTypeList)
            {
                // CategoryId and YearlyLimit pass through the invariant parsers. The fractional
                // fields are written in the invariant culture; the others are concatenated as they are.
                Command = "Insert into LeaveAllotmentByCategoryId(CategoryId,LeaveTypeId,IsLeaveEncashment,LeaveEncashmentMinBalance,IsLossOfPay,IncreaseLeaveBy,EmploymentCompleted,YearlyLimit,CarryForwardLimit)values("
                    + ToSqlInteger(Convert.ToString(objLeaveType.CategoryId, CultureInfo.InvariantCulture)) + "," + LeaveTypeId + "," + objLeaveType.IsLeaveEncashment 
                       + "," + Convert.ToString(objLeaveType.LeaveEncashmentMinBalance, CultureInfo.InvariantCulture) + "," + objLeaveType.IsLossOfPay + "," + Convert.ToString(objLeaveType.IncreaseLeaveBy, CultureInfo.InvariantCulture) + "," + objLeaveType.EmploymentCompleted + "," + ToSqlNumber(objLeaveType.YearlyLimit) + ","+ objLeaveType.CarryForwardLimit + ")";
                eTime_ExecuteNonQuery(Command);
            }
        }

        /// <summary>
        /// Method to Check wether a leave type is loss of pay leave type
        /// </summary>
        /// <param name="LeaveTypeId">LeaveTypeId</param>
        /// <returns></returns>
        public Boolean IsLossOfPayLeave(string LeaveTypeId)
        {
            // The id is normalised first. The result is whatever eTime_ExecuteScalarbool makes of
            // the IsLossOfPay value.
            string Command = "Select IsLossOfPay from LeaveTypes where LeaveTypeId=" + ToSqlInteger(LeaveTypeId);
            return eTime_ExecuteScalarbool(Command);
        }

        /// <summary>
        /// Normalises an integer text into digits with an optional leading minus.
        /// NumberStyles.Integer allows surrounding whitespace and a sign, so " 42 " becomes "42".
        /// "4.0" throws FormatException, null throws ArgumentNullException, and values beyond the
        /// long range throw OverflowException.
        /// </summary>
        private static string ToSqlInteger(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Normalises a decimal text with '.' as separator. NumberStyles.Float allows whitespace, a
        /// sign, a decimal point and an exponent, so "1e2" becomes "100" and "1.50" keeps its scale
        /// as "1.50". Thousands separators such as "1,5" throw FormatException.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        #endregion Methods
    }
}
