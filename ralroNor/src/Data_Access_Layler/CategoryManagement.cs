/*
 * Manages category master records by building SQL text and running it through the
 * eTime_ExecuteNonQuery, eTime_ExecuteScalar and eTime_ExecuteReader helpers inherited from
 * DatabaseGlobal. AddorEditCategory runs validateCategory first, then chooses insert or update
 * from the CategoryId entry and writes a log line through LoggingManagement. DeleteCategory
 * refuses while active employees still reference the category and otherwise marks the row deleted
 * instead of removing it. Both save and delete call
 * AttendanceLogManagement.UpdateAttendanceEntryForMasterChanges before anything else.
 * GetCategoryDetails maps one Categories row onto a Category model with a fixed fallback for each
 * NULL column, and AddCategoryDailyLOPSettings swaps out a category's PRoll_DailyLOPSettings rows
 * for a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralroNor.ClassObj;
using System.Collections;
using System.Data.OleDb;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Declares no fields, so every method depends only on its arguments and the inherited
    /// DatabaseGlobal command builders and execute helpers.
    /// </summary>
    public class CategoryManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns either a validation message or a success message, so callers have to compare the
        /// text to tell the outcomes apart. The hashtable is changed in place, because CategoryId
        /// is removed before the command is generated.
        /// </summary>
        public string AddorEditCategory(Hashtable objHashtable, String FilterExpression)
        {
            // An empty string means the input passed. Any other text is returned to the caller
            // unchanged, and nothing is written to Categories.
            String strError = validateCategory(objHashtable);
            String strCommandText = "";
            AttendanceLogManagement attendancelogmanagement = new AttendanceLogManagement();
            // This runs before the validation result is checked, so it also happens for input that
            // is then rejected.
            attendancelogmanagement.UpdateAttendanceEntryForMasterChanges();
            LoggingManagement logmanagement = new LoggingManagement();
            if (strError == "")
            {
                // Convert.ToInt32 turns a missing (null) entry into 0, so an absent or zero id
                // takes the insert branch. For example, CategoryId 3 updates and CategoryId 0
                // inserts.
                if (Convert.ToInt32(objHashtable["CategoryId"]) > 0)
                {
                    // With the id removed, only the other entries reach the generator, and
                    // FilterExpression alone decides which Categories row the update touches.
                    objHashtable.Remove("CategoryId");
                    strCommandText = generateUpdateCommand("Categories", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strCommandText);
                    // CategorySName is still in the hashtable after the id is removed, so the log
                    // line can name the category that was saved.
                    logmanagement.InserLog("Category Updated - " + objHashtable["CategorySName"].ToString());
                    return "Category Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("CategoryId");
                    // The insert is built without a CategoryId entry, so any id for the new row
                    // has to come from the database.
                    strCommandText = generateInsertCommand("Categories", objHashtable);
                    eTime_ExecuteNonQuery(strCommandText);
                    logmanagement.InserLog("Category Inserted - " + objHashtable["CategorySName"].ToString());
                    return "Category Added Successfully.";
                }
            }
            else
                return strError;
        }
        /// <summary>
        /// Replaces the settings for one category by deleting every existing PRoll_DailyLOPSettings
        /// row with that CategoryId and then inserting the hashtable as a single new row.
        /// FilterExpression takes no part in either command.
        /// </summary>
        public String AddCategoryDailyLOPSettings(Hashtable objHashtable, String FilterExpression)
        {
            String strCommandText = "";
            // The id goes through Convert.ToInt32 before it is put into SQL text, so "07" becomes
            // "7". A value that is not numeric throws FormatException here, before the delete
            // runs.
            String CategoryId = Convert.ToInt32(objHashtable["CategoryId"]).ToString();
            // The delete must come before the insert. In the other order the new row would be
            // removed along with the old ones.
            strCommandText = "Delete from PRoll_DailyLOPSettings where CategoryId=" + CategoryId;
            eTime_ExecuteNonQuery(strCommandText);
            // Unlike AddorEditCategory, this method leaves CategoryId in the hashtable, so the
            // inserted row carries the same id that was used in the delete.
            strCommandText = generateInsertCommand("PRoll_DailyLOPSettings", objHashtable);
            eTime_ExecuteNonQuery(strCommandText);
            return "Settings Saved Successfully.";
        }

        /// <summary>
        /// Applies its checks in order and returns the first failure message, or an empty string
        /// when every check passes. Both CategorySName and CategoryId must be present, because
        /// CategorySName.ToString() is called directly and a missing key would throw
        /// NullReferenceException.
        /// </summary>
        public String validateCategory(Hashtable objHashtable)
        {
            // Trimming first means a name made only of spaces counts as empty.
            if (objHashtable["CategorySName"].ToString().Trim() == "")
            {
                return "Please enter the Category name.";
            }
            else if (objHashtable["CategorySName"].ToString().Trim().Length > 50)
            {
                // The limit is applied to the trimmed length. A 50-character name passes and a
                // 51-character name gets this message.
                return "Please enter the Category name with less than 50 character.";
            }
            else
            {
                // Counts active rows (RecordStatus=1) with the same name and a different id. A
                // record saved under its own name therefore does not clash with itself, and
                // deleted rows are never counted. Single quotes are doubled, so "Day's" becomes
                // 'Day''s' in the SQL. This comparison uses the untrimmed name, while the earlier
                // checks use the trimmed one.
                String CommandText = @"SELECT Count(*) from " +
                                          @"Categories where CategorySName='" + objHashtable["CategorySName"].ToString().Replace("'", "''")
                                       + @"' and CategoryId<>" + Convert.ToInt32(objHashtable["CategoryId"]).ToString() + " and RecordStatus=1";

                // The scalar is converted with Convert.ToInt32. Any count above zero means another
                // active category already uses the name.
                int i = Convert.ToInt32(eTime_ExecuteScalar(CommandText));
                if (i > 0)
                        {
                            return "Category Name is already exists";
                        }
                        else
                            return "";
                
                
            }
        }
        /// <summary>
        /// Performs a soft delete: the row stays in Categories, its name gets the prefix Del_ and
        /// its RecordStatus is set to 0. The attendance update runs first, even when the delete is
        /// then refused.
        /// </summary>
        public string DeleteCategory(int CategoryId)
        {
            AttendanceLogManagement attendancelogmanagement = new AttendanceLogManagement();
            attendancelogmanagement.UpdateAttendanceEntryForMasterChanges();
            LoggingManagement logmanagement = new LoggingManagement();
            // Only active employees (RecordStatus=1) block the delete. Employees whose rows are
            // already marked deleted do not.
            String strCommandText = @"SELECT Count(*) from " +
                                     @"Employees where CategoryId=" + CategoryId.ToString() + " and RecordStatus=1";

            // After this update, for example, "Night" becomes "Del_Night". The row then falls
            // outside the RecordStatus=1 duplicate check in validateCategory, so a new category
            // can reuse the old name.
            String strCommandText1 = @"Update  " +
                                    @"Categories set CategorySName='Del_'+CategorySName,RecordStatus=0 where CategoryId=" + CategoryId.ToString();
            int j = 0;
            // The blocking check has to run before the update. strCommandText1 is only built here
            // and runs only when the count is zero.
            j = Convert.ToInt32(eTime_ExecuteScalar(strCommandText));
            if (j > 0)
            {
                return "Employee exists in this category, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(strCommandText1);
                // The log records the numeric id, not the name, because the name has already been
                // changed by the update.
                logmanagement.InserLog("Category Deleted for CategoryId- " + CategoryId);
                return "Category Deleted Successfully.";
                
            };

        }
        /// <summary>
        /// Reads a single Categories row and copies it onto a new Category. Most columns go through
        /// a NULL test that swaps in a fixed fallback, so older rows that lack newer settings still
        /// produce usable values.
        /// </summary>
        public Category GetCategoryDetails(int CategoryId)
        {
            Category category_model = new Category();
            String CommandText = "select * from Categories where CategoryId=" + CategoryId.ToString();
            OleDbDataReader dataReader = eTime_ExecuteReader(CommandText);
            // The result of Read() is not checked. If no row matches, the first column read inside
            // the try throws, and the model comes back with whatever values new Category() gave
            // it.
            dataReader.Read();
            try
            {
                // The id is read through ToString(), so a NULL id becomes an empty string, which
                // makes Convert.ToInt32 throw and skip the rest of the mapping.
                category_model.CategoryId = Convert.ToInt32(dataReader["CategoryId"].ToString());
                category_model.CategoryName = dataReader["CategoryName"].ToString();
                category_model.CategorySName = dataReader["CategorySName"].ToString();
                // The text settings fall back to descriptive strings rather than empty ones. A
                // NULL OTFormula, for example, is shown as "OT Not Applicable", and a NULL
                // TotalDurationFormula is shown as "WorkDuration+OT".
                category_model.OTFormula = (dataReader["OTFormula"] == DBNull.Value) ? "OT Not Applicable" : dataReader["OTFormula"].ToString();
                category_model.TotalDurationFormula = (dataReader["TotalDurationFormula"] == DBNull.Value) ? "WorkDuration+OT" : dataReader["TotalDurationFormula"].ToString();

                category_model.WorkDurationFormula = (dataReader["WorkDurationFormula"] == DBNull.Value) ? "Within Shift Worked Duration" : dataReader["WorkDurationFormula"].ToString();
                // Minute and threshold amounts such as MinOT and MaxOT are kept as strings and
                // fall back to "0" rather than to the integer 0.
                category_model.MinOT = (dataReader["MinOT"] == DBNull.Value) ? "0" : dataReader["MinOT"].ToString();
                // Flag columns are read as integers. Most of them become 0 when NULL, so a missing
                // setting reads as switched off.
                category_model.IsMaxOT = (dataReader["IsMaxOT"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsMaxOT"]);
                category_model.MaxOT = (dataReader["MaxOT"] == DBNull.Value) ? "0" : dataReader["MaxOT"].ToString();
                category_model.IsConsiderFirstAndLastPunch = (dataReader["IsConsiderFirstAndLastPunch"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsConsiderFirstAndLastPunch"]);
                category_model.GraceTimeForLateComing = (dataReader["GraceTimeForLateComing"] == DBNull.Value) ? "0" : dataReader["GraceTimeForLateComing"].ToString();
                category_model.GracetimeForEarlyGoing = (dataReader["GracetimeForEarlyGoing"] == DBNull.Value) ? "0" : dataReader["GracetimeForEarlyGoing"].ToString();
                category_model.IsNeglectLastInPunch = (dataReader["IsNeglectLastInPunch"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsNeglectLastInPunch"]);
                category_model.IsWeeklyOff1 = (dataReader["IsWeeklyOff1"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsWeeklyOff1"]);
                category_model.WeeklyOff1Day = (dataReader["WeeklyOff1Day"] == DBNull.Value) ? "" : dataReader["WeeklyOff1Day"].ToString();

                category_model.IsWeeklyOff2 = (dataReader["IsWeeklyOff2"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsWeeklyOff2"]);
                category_model.WeeklyOff2Day = (dataReader["WeeklyOff2Day"] == DBNull.Value) ? "" : dataReader["WeeklyOff2Day"].ToString();
                category_model.WeeklyOff2days = (dataReader["WeeklyOff2days"] == DBNull.Value) ? "" : dataReader["WeeklyOff2days"].ToString();
                category_model.IsDeductBreakHourFromD = (dataReader["IsDeductBreakHourFromD"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeductBreakHourFromD"]);
                category_model.IsCHalfForLessD = (dataReader["IsCHalfForLessD"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsCHalfForLessD"]);

                category_model.CHalfForLessDMins = (dataReader["CHalfForLessDMins"] == DBNull.Value) ? "0" : dataReader["CHalfForLessDMins"].ToString();
                category_model.IsCAbsentDisLessThan = (dataReader["IsCAbsentDisLessThan"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsCAbsentDisLessThan"]);
                category_model.CAbsentDisLessThanMins = (dataReader["CAbsentDisLessThanMins"] == DBNull.Value) ? "0" : dataReader["CAbsentDisLessThanMins"].ToString();


                category_model.IsDeductBreakHourFromD = (dataReader["IsDeductBreakHourFromD"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeductBreakHourFromD"]);

                category_model.ISCHALFFORLESSD_P = (dataReader["ISCHALFFORLESSD_P"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["ISCHALFFORLESSD_P"]);
                category_model.CHalfForLessDMins_P = (dataReader["CHalfForLessDMins_P"] == DBNull.Value) ? "0" : dataReader["CHalfForLessDMins_P"].ToString();
                category_model.IsCAbsentDisLessThan_P = (dataReader["IsCAbsentDisLessThan_P"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsCAbsentDisLessThan_P"]);
                category_model.CAbsentDisLessThanMins_P = (dataReader["CAbsentDisLessThanMins_P"] == DBNull.Value) ? "0" : dataReader["CAbsentDisLessThanMins_P"].ToString();


                category_model.IsPrefixMarkWOAndHAbsent = (dataReader["IsPrefixMarkWOAndHAbsent"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsPrefixMarkWOAndHAbsent"]);
                category_model.IsSuffixMarkWOAndHAbsent = (dataReader["IsSuffixMarkWOAndHAbsent"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsSuffixMarkWOAndHAbsent"]);
                category_model.IsBothMarkWOAndHAbsent = (dataReader["IsBothMarkWOAndHAbsent"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsBothMarkWOAndHAbsent"]);



                category_model.IsMark = (dataReader["IsMark"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsMark"]);
                category_model.AbsentType = (dataReader["AbsentType"] == DBNull.Value) ? "0" : dataReader["AbsentType"].ToString();
                category_model.LateDay = (dataReader["LateDay"] == DBNull.Value) ? "0" : dataReader["LateDay"].ToString();
                category_model.IsMarkHalfDay_LateBy = (dataReader["IsMarkHalfDay_LateBy"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsMarkHalfDay_LateBy"]);
                category_model.MarkHalfDay_LateByMins = (dataReader["MarkHalfDay_LateByMins"] == DBNull.Value) ? "0" : dataReader["MarkHalfDay_LateByMins"].ToString();

                category_model.IsMarkHalfDay_EarlyGoing = (dataReader["IsMarkHalfDay_EarlyGoing"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsMarkHalfDay_EarlyGoing"]);
                category_model.MarkHalfDay_EarlyGoing = (dataReader["MarkHalfDay_EarlyGoing"] == DBNull.Value) ? "0" : dataReader["MarkHalfDay_EarlyGoing"].ToString();

                // A NULL ForSinglePunch becomes the text "In punch + 1 mins" instead of an empty
                // string.
                category_model.ForSinglePunch = (dataReader["ForSinglePunch"] == DBNull.Value) ? "In punch + 1 mins" : dataReader["ForSinglePunch"].ToString();

                category_model.IsConLeaveInSandwitch = (dataReader["IsConLeaveInSandwitch"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsConLeaveInSandwitch"]);
                category_model.IsConIntrPunchInBreak = (dataReader["IsConIntrPunchInBreak"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsConIntrPunchInBreak"]);
                category_model.IsConsiderEarlyComingPunch = (dataReader["IsConsiderEarlyComingPunch"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsConsiderEarlyComingPunch"]);
                category_model.IsConsiderLateGoingPunch = (dataReader["IsConsiderLateGoingPunch"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsConsiderLateGoingPunch"]);
                category_model.ConsiderWP_HPInOT = (dataReader["ConsiderWP_HPInOT"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["ConsiderWP_HPInOT"]);

                category_model.IsRoundOTtoNearestHour = (dataReader["IsRoundOTtoNearestHour"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsRoundOTtoNearestHour"]);
                category_model.IsCalculateHalfCompOff = (dataReader["IsCalculateHalfCompOff"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsCalculateHalfCompOff"]);

                category_model.CalculateHalfCompOffMins = (dataReader["CalculateHalfCompOffMins"] == DBNull.Value) ? "0" : dataReader["CalculateHalfCompOffMins"].ToString();

                category_model.IsCalculateNoCompOff = (dataReader["IsCalculateNoCompOff"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsCalculateNoCompOff"]);

                category_model.CalculateNoCompOffMins = (dataReader["CalculateNoCompOffMins"] == DBNull.Value) ? "0" : dataReader["CalculateNoCompOffMins"].ToString();

                // This flag and IsCheckMissPunchForAll fall back to 1 rather than 0, so a NULL in
                // either column reads as switched on.
                category_model.IsConMissPunchInPrAb = (dataReader["IsConMissPunchInPrAb"] == DBNull.Value) ? 1 : Convert.ToInt32(dataReader["IsConMissPunchInPrAb"]);



                category_model.IsCheckMissPunchForAll = (dataReader["IsCheckMissPunchForAll"] == DBNull.Value) ? 1 : Convert.ToInt32(dataReader["IsCheckMissPunchForAll"]);

                category_model.IsSetMissedPunchStatus = (dataReader["IsSetMissedPunchStatus"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsSetMissedPunchStatus"]);

                category_model.IsSetMEStatus = (dataReader["IsSetMEStatus"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsSetMEStatus"]);

                category_model.IsDeductCon_Le_Ab_LateByDays = (dataReader["IsDeductCon_Le_Ab_LateByDays"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeductCon_Le_Ab_LateByDays"]);
                category_model.IsDeductContiLateLeave = (dataReader["IsDeductContiLateLeave"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeductContiLateLeave"]);
                category_model.DeductContiLateLeaveType1 = (dataReader["DeductContiLateLeaveType1"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductContiLateLeaveType1"]);


                category_model.DeductContiLateLeaveType2 = (dataReader["DeductContiLateLeaveType2"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductContiLateLeaveType2"]);


                category_model.DeductContiLateLeaveType3 = (dataReader["DeductContiLateLeaveType3"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductContiLateLeaveType3"]);

                category_model.DeductContiLateLeaveLateFor = (dataReader["DeductContiLateLeaveLateFor"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductContiLateLeaveLateFor"]);
                // The day amounts for deductions fall back to the text "Half Day". The same
                // fallback is used for AbsentTypeConEarly, DeductContiEarlyLeaveDay,
                // DeductLateByLeaveDay and DeductEarlyByLeaveDay.
                category_model.DeductContiLateLeaveDay = (dataReader["DeductContiLateLeaveDay"] == DBNull.Value) ? "Half Day" : dataReader["DeductContiLateLeaveDay"].ToString();
                //early going leave deduction
                category_model.IsDeductCon_Le_Ab_EarlyByDays = (dataReader["IsDeductCon_Le_Ab_EarlyByDays"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeductCon_Le_Ab_EarlyByDays"]);
                category_model.IsMarkConEarly = (dataReader["IsMarkConEarly"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsMarkConEarly"]);

                category_model.AbsentTypeConEarly = (dataReader["AbsentTypeConEarly"] == DBNull.Value) ? "Half Day" : dataReader["AbsentTypeConEarly"].ToString();
                // A NULL ConEarlyDay becomes the integer 1, not 0, unlike most of the other
                // numeric settings.
                category_model.ConEarlyDay = (dataReader["ConEarlyDay"] == DBNull.Value) ? 1 : Convert.ToInt32(dataReader["ConEarlyDay"]);
                category_model.IsPerformSameConsecutiveEarly = (dataReader["IsPerformSameConsecutiveEarly"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsPerformSameConsecutiveEarly"]);
                category_model.IsDeductContiEarlyLeave = (dataReader["IsDeductContiEarlyLeave"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeductContiEarlyLeave"]);

                category_model.DeductContiEarlyLeaveType1 = (dataReader["DeductContiEarlyLeaveType1"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductContiEarlyLeaveType1"]);

                category_model.DeductContiEarlyLeaveType2 = (dataReader["DeductContiEarlyLeaveType2"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductContiEarlyLeaveType2"]);

                category_model.DeductContiEarlyLeaveType3 = (dataReader["DeductContiEarlyLeaveType3"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductContiEarlyLeaveType3"]);

                category_model.DeductContiEarlyLeaveEarlyFor = (dataReader["DeductContiEarlyLeaveEarlyFor"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductContiEarlyLeaveEarlyFor"]);
                category_model.DeductContiEarlyLeaveDay = (dataReader["DeductContiEarlyLeaveDay"] == DBNull.Value) ? "Half Day" : dataReader["DeductContiEarlyLeaveDay"].ToString();
                category_model.IsPerformSameConsecutiveLate = (dataReader["IsPerformSameConsecutiveLate"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsPerformSameConsecutiveLate"]);
                // A NULL recurrence setting falls back to the text "Monthly Basis".
                category_model.LateEarlyRecurringType = (dataReader["LateEarlyRecurringType"] == DBNull.Value) ? "Monthly Basis" : dataReader["LateEarlyRecurringType"].ToString();
                //late duduction by mins
                category_model.IsDeduct_Le_Ab_LateByMins = (dataReader["IsDeduct_Le_Ab_LateByMins"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeduct_Le_Ab_LateByMins"]);
                category_model.IsDeductLateByLeave = (dataReader["IsDeductLateByLeave"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeductLateByLeave"]);
                category_model.DeductLateByLeaveDay = (dataReader["DeductLateByLeaveDay"] == DBNull.Value) ? "Half Day" : Convert.ToString(dataReader["DeductLateByLeaveDay"]);

                category_model.DeductLateByLeaveType1 = (dataReader["DeductLateByLeaveType1"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductLateByLeaveType1"]);

                category_model.DeductLateByLeaveType2 = (dataReader["DeductLateByLeaveType2"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductLateByLeaveType2"]);
                category_model.DeductLateByLeaveType3 = (dataReader["DeductLateByLeaveType3"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductLateByLeaveType3"]);
                category_model.DeductLateByLeaveLateFor = (dataReader["DeductLateByLeaveLateFor"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductLateByLeaveLateFor"]);
                //early by mins
                category_model.IsDeduct_Le_Ab_EarlByMins = (dataReader["IsDeduct_Le_Ab_EarlByMins"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeduct_Le_Ab_EarlByMins"]);
                category_model.IsDeductEarlyByLeave = (dataReader["IsDeductEarlyByLeave"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeductEarlyByLeave"]);
                category_model.DeductEarlyByLeaveDay = (dataReader["DeductEarlyByLeaveDay"] == DBNull.Value) ? "Half Day" : dataReader["DeductEarlyByLeaveDay"].ToString();

                category_model.DeductEarlyByLeaveType1 = (dataReader["DeductEarlyByLeaveType1"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductEarlyByLeaveType1"]);

                category_model.DeductEarlyByLeaveType2 = (dataReader["DeductEarlyByLeaveType2"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductEarlyByLeaveType2"]);
                category_model.DeductEarlyByLeaveType3 = (dataReader["DeductEarlyByLeaveType3"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductEarlyByLeaveType3"]);
                category_model.DeductEarlyByLeaveEarlyFor = (dataReader["DeductEarlyByLeaveEarlyFor"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["DeductEarlyByLeaveEarlyFor"]);
                category_model.IsAdjustLateComWithEarly = (dataReader["IsAdjustLateComWithEarly"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsAdjustLateComWithEarly"]);
                category_model.AdjustLateComWithEarlyDays = (dataReader["AdjustLateComWithEarlyDays"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["AdjustLateComWithEarlyDays"]);

                category_model.FlexiShiftId = (dataReader["FlexiShiftId"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["FlexiShiftId"]);

                category_model.IsContiLateByWithEarlyBy = (dataReader["IsContiLateByWithEarlyBy"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsContiLateByWithEarlyBy"]);
                category_model.IsDeductBreakDuInOTWOHP = (dataReader["IsDeductBreakDuInOTWOHP"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsDeductBreakDuInOTWOHP"]);
                category_model.IsCalLateEarlyForAbsent = (dataReader["IsCalLateEarlyForAbsent"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsCalLateEarlyForAbsent"]);
                category_model.IsMarkWOPHOP = (dataReader["IsMarkWOPHOP"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsMarkWOPHOP"]);
                // IsMarkWOAHOAforLDur and IsUseHHmmss both fall back to 1 when NULL.
                category_model.IsMarkWOAHOAforLDur = (dataReader["IsMarkWOAHOAforLDur"] == DBNull.Value) ? 1 : Convert.ToInt32(dataReader["IsMarkWOAHOAforLDur"]);
                category_model.IsUseHHmmss = (dataReader["IsUseHHmmss"] == DBNull.Value) ? 1 : Convert.ToInt32(dataReader["IsUseHHmmss"]);
                category_model.IsLateEarlyInStatus = (dataReader["IsLateEarlyInStatus"] == DBNull.Value) ? 0 : Convert.ToInt32(dataReader["IsLateEarlyInStatus"]);
                // The two leave lists fall back to empty strings. Convert.ToString is used here
                // instead of calling ToString on the value.
                category_model.ApplicableLeaves = (dataReader["ApplicableLeaves"] == DBNull.Value) ? "" : Convert.ToString(dataReader["ApplicableLeaves"]);
                category_model.ApplicableLeavesforEncash = (dataReader["ApplicableLeavesforEncash"] == DBNull.Value) ? "" : Convert.ToString(dataReader["ApplicableLeavesforEncash"]);

            }
            catch (Exception)
            {
            }
            finally
            {
                // The reader is closed in finally, so it is released whether or not the mapping
                // threw.
                dataReader.Close();
            }
            // The model is returned even when the mapping stopped early. Any properties not yet
            // assigned keep the values new Category() gave them.
            return category_model;
        }

        
    }
}
