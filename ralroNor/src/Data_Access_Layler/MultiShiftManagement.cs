/*
 * Maintains MultiShifts definitions. It validates them and inserts or updates them from a
 * Hashtable of column values, and loads one into a MultiShifts object. Deletion is soft:
 * RecordStatus is set to 0, and only when no employee or department schedule refers to the shift
 * in any of its nine slots. Uniqueness checks count only rows with RecordStatus=1, so the name or
 * code of a soft-deleted shift can be reused. The count methods consider only ids above 3.
 * GetMultiShiftCountByEmployeeId narrows the count to the shift list of the employee's group when
 * a group is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using ralroNor.ClassObj;
using System.Collections;

namespace ralroNor.Data_Access_Layler
{
    public class MultiShiftManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Follows the validate-then-save flow: a MultiShiftId above 0 selects update with the
        /// caller's FilterExpression, otherwise insert. The id key is removed from the Hashtable
        /// first. Add and edit are logged with MultiShiftCode, which stays in the table.
        /// </summary>
        public string AddorEditMultiShift(Hashtable objHashtable, string FilterExpression)
        {
            string ErrorString = validateMultiShift(objHashtable);
            string QueryString = "";
            if (ErrorString == "")
            {
                if (Convert.ToInt32(objHashtable["MultiShiftId"]) > 0)
                {
                    objHashtable.Remove("MultiShiftId");
                    QueryString = generateUpdateCommand("MultiShifts", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(QueryString);
                    this.objLoggingManagement.InserLog("Modified  MultiShift for  -" + objHashtable["MultiShiftCode"].ToString());
                    return "MultiShift Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("MultiShiftId");
                    QueryString = generateInsertCommand("MultiShifts", objHashtable);
                    eTime_ExecuteNonQuery(QueryString);
                    this.objLoggingManagement.InserLog("Assigned New MultiShift  -" + objHashtable["MultiShiftCode"].ToString());
                    return "MultiShift Added Successfully.";
                }
            }
            else
            {
                return ErrorString;
            }
        }

        /// <summary>
        /// Name, code, begin time and end time must each be non-blank after trimming, checked in
        /// that order. Then name and code must each be unused by any other active row. The first
        /// failure's message is returned, or "" when all pass. There is no length limit here.
        /// </summary>
        public string validateMultiShift(Hashtable objHashtable)
        {
            if (objHashtable["MultiShiftName"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftName.";
            }
            if (objHashtable["MultiShiftCode"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftCode.";
            }
            else if (objHashtable["MultiShiftBeginTime"].ToString().Trim() == "")
            {
                return "Please enter the MultiBeginTime.";
            }
            else if (objHashtable["MultiShiftEndTime"].ToString().Trim() == "")
            {
                return "Please enter the MultiEndTime.";
            }
            else
            {
                string QueryString;
                int Count;
                // Excluding the row's own MultiShiftId lets an edit keep its name. Single quotes
                // are doubled inside the literal.
                QueryString = "SELECT Count(*) from MultiShifts where MultiShiftName='" +
                    objHashtable["MultiShiftName"].ToString().Replace("'", "''") + "' and MultiShiftId<>" +
                    objHashtable["MultiShiftId"].ToString() + " and RecordStatus=1";
                Count = Convert.ToInt32(eTime_ExecuteScalar(QueryString));
                if (Count > 0)
                {
                    return "MultiShiftName is already exists";
                }

                QueryString = "SELECT Count(*) from MultiShifts where MultiShiftCode='" +
                    objHashtable["MultiShiftCode"].ToString().Replace("'", "''") + "' and MultiShiftId<>" +
                    objHashtable["MultiShiftId"].ToString() + " and RecordStatus=1";
                Count = Convert.ToInt32(eTime_ExecuteScalar(QueryString));
                if (Count > 0)
                {
                    return "MultiShiftCode is already exists";
                }
                else
                {
                    return "";
                }

            }
        }


        /// <summary>
        /// Both reference counts are built up front, and each tests the id against all nine slot
        /// columns. Employee assignments are checked before department assignments. The shift is
        /// retired only when both counts are 0, and no log entry is written.
        /// </summary>
        public string DeleteMultiShift(int MultiShiftId)
        {
            string QueryString, QueryString1, QueryString2;
            int Count;
            QueryString = "SELECT Count(*) from MultiShiftEmployeeShift where (MultiShiftId1=" + MultiShiftId.ToString() + " or MultiShiftId1=" + MultiShiftId.ToString() +
                                                                          " or MultiShiftId2=" + MultiShiftId.ToString() + " or MultiShiftId3=" + MultiShiftId.ToString() +
                                                                          " or MultiShiftId4=" + MultiShiftId.ToString() + " or MultiShiftId5=" + MultiShiftId.ToString() +
                                                                          " or MultiShiftId6=" + MultiShiftId.ToString() + " or MultiShiftId7=" + MultiShiftId.ToString() +
                                                                          " or MultiShiftId8=" + MultiShiftId.ToString() + " or MultiShiftId9=" + MultiShiftId.ToString() + ")";

            QueryString1 = "SELECT Count(*) from MultiShiftDepartmentShift where (MultiShiftId1=" + MultiShiftId.ToString() + " or MultiShiftId1=" + MultiShiftId.ToString() +
                                                                        " or MultiShiftId2=" + MultiShiftId.ToString() + " or MultiShiftId3=" + MultiShiftId.ToString() +
                                                                        " or MultiShiftId4=" + MultiShiftId.ToString() + " or MultiShiftId5=" + MultiShiftId.ToString() +
                                                                        " or MultiShiftId6=" + MultiShiftId.ToString() + " or MultiShiftId7=" + MultiShiftId.ToString() +
                                                                        " or MultiShiftId8=" + MultiShiftId.ToString() + " or MultiShiftId9=" + MultiShiftId.ToString() + ")";


            // The row stays in the table with RecordStatus 0. GetMultiShiftDetails does not filter
            // on status, so it can still load it.
            QueryString2 = "update MultiShifts set RecordStatus=0 where MultiShiftId=" + MultiShiftId.ToString();
                      
            Count = 0;
            Count = Convert.ToInt32(eTime_ExecuteScalar(QueryString));

            if (Count > 0)
            {
                return "Employee Shift exists for this shift, You can not delete";
            }
            else
            {
                Count = Convert.ToInt32(eTime_ExecuteScalar(QueryString1));
                if (Count > 0)
                {
                    return "Department Shift exists for this shift, You can not delete";
                }
                else
                {
                    eTime_ExecuteNonQuery(QueryString2);
                    return "Shift Deleted Successfully.";
                }
               
            }
        }

        /// <summary>
        /// The logger used by AddorEditMultiShift.
        /// </summary>
        LoggingManagement objLoggingManagement = new LoggingManagement();

        /// <summary>
        /// Reads the first row with this id, whatever its RecordStatus. The numeric columns go
        /// through Convert.ToInt32, which throws on DBNull. Only IsPunchBeginDuration and
        /// IsPunchEndDuration fall back to 0 when null.
        /// </summary>
        public MultiShifts GetMultiShiftDetails(int MultiShiftId)
        {
            MultiShifts Shift = new MultiShifts();

            string QueryString = "select * from MultiShifts where MultiShiftId=" + MultiShiftId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(QueryString);
            objReader.Read();
            Shift.MultiShiftId = Convert.ToInt32(objReader["MultiShiftId"]);
            Shift.MultiShiftBeginTime = objReader["MultiShiftBeginTime"].ToString ();
            Shift.MultiShiftEndTime = objReader["MultiShiftEndTime"].ToString();
            Shift.GraceTime = objReader["GraceTime"].ToString();
            Shift.MultiShiftCode = objReader["MultiShiftCode"].ToString();
            Shift.MultiShiftName = objReader["MultiShiftName"].ToString();
            Shift.IsGraceTimeApplicable = Convert.ToInt32(objReader["IsGraceTimeApplicable"]);
            Shift.PunchBeginDuration = Convert.ToInt32(objReader["PunchBeginDuration"]);
            Shift.PunchEndDuration = Convert.ToInt32(objReader["PunchEndDuration"]);
            Shift.MultiShiftDuration = Convert.ToInt32(objReader["MultiShiftDuration"]);
            Shift.IsPunchBeginDuration = objReader["IsPunchBeginDuration"] == DBNull.Value ? 0 : Convert.ToInt32(objReader["IsPunchBeginDuration"]); 
            Shift.IsPunchEndDuration = objReader["IsPunchEndDuration"] == DBNull.Value ? 0 : Convert.ToInt32(objReader["IsPunchEndDuration"]);

            objReader.Close();


            return Shift;
        }

        public int GetMultiShiftCount()
        {
            int Count = 0;
            // Counts every row with MultiShiftId above 3, soft-deleted rows included.
            string QueryString = "select count(*) from MultiShifts where MultiShiftId>3";
            
            Count = Convert.ToInt32(eTime_ExecuteScalar(QueryString));

            return Count;
        }


        /// <summary>
        /// Count first holds the employee's MultiShiftGroupId. A missing or inactive employee, a
        /// null group or a group of 0 falls back to the global count of ids above 3. Otherwise the
        /// group's comma-separated ShiftIds are counted, skipping blank entries: "4, 7,,9" gives 3.
        /// </summary>
        public int GetMultiShiftCountByEmployeeId(int EmployeeId)
        {
            int Count = 0;
            int Products = 0;
            string QueryString;
            QueryString = "select MultiShiftGroupId from Employees where RecordStatus=1 and EmployeeId=" + EmployeeId;
            object retVal = eTime_ExecuteScalar(QueryString);

            // ExecuteScalar can return DBNull for a null column or null when no employee row
            // matches. Both leave the group id at 0.
            if (retVal != DBNull.Value)
            {
                if (retVal != null)
                    Count = Convert.ToInt32(retVal);
            }

            if (Count == 0)
            {
                Products = Convert.ToInt32(eTime_ExecuteScalar("select count(*) from MultiShifts where MultiShiftId>3"));
                return Products;
            }
            QueryString = "Select ShiftIds from MultiShiftGroups where MultiShiftGroupId=" + Count;
            // A group id with no MultiShiftGroups row gives null here, which Convert.ToString
            // turns into "". That splits into one blank entry, so the result is 0.
            string s = Convert.ToString(eTime_ExecuteScalar(QueryString));
            string[] list = s.Split(new char[] { ',' });

            foreach (string item in list)
            {
                if (item.Trim() != "")
                {
                    Products++;
                }
            }

            return Products;
        }
        
    }
}
