/*
 * Works out which shift applies to one employee on one attendance date, loads that shift's
 * settings into the class's shared App_Shift_* fields, and writes the chosen id onto the
 * AttendanceLogs passed in. Sources are tried in a fixed order: the fixed-shift master setting,
 * the employee's rotation-master rows, employee shift rows, department shift rows, auto-shift by
 * the static shift whose begin time is nearest the first in punch, and finally the previous day's
 * shift. After that, a category flexi shift can override the flexi end fields and the log's
 * ShiftId. Begin and end times that cross midnight are moved to the next day. Days with no punches
 * that are weekly off or holiday get shift 1 or 4, and days already on 1 or 4 that have punches
 * are passed to GetEmployeeAutoShiftOnWeeklyOff_Holiday. The Local_/Global_ tables, the
 * App_Employee_*, App_MasterSettings_* and App_Category_* values and
 * objAttCalculationPunchDataView must all be loaded before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using eTimeMate;
using System.Data.SqlClient;
using ralroNor;


using System.Web;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : DatabaseGlobal
    {
        /// <summary>
        /// Results go into class fields rather than a return value. Each branch assigns only its
        /// own set of App_Shift_* fields, and any field a branch leaves out keeps the value it held
        /// from earlier use of the object. The fixed-shift branch, for example, sets only id,
        /// begin, end and duration.
        /// </summary>
        public void GetEmployeeShiftId(AttendanceLogs objAttendanceLogs)
        {
            // Employee shift rows whose ShiftDate..ToDate range covers the attendance date.
            // ShiftId>4 leaves out ids 1 to 4, and this method uses 1, 2 and 4 itself for weekly
            // off, fixed shift and holiday. All three lookups run before any branch is chosen,
            // even when the fixed-shift setting makes them unused.
            DataRow[] dr = Local_EmployeeShift.Select("ShiftDate<='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4");

            // Department shift rows are matched on the exact date only, with no date range.
            DataRow[] drDepShift = Local_DepartmentShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4");
            // App_Employee_ShiftRotationMasterId is pasted into the filter text, so it has to be
            // set before this call. The branch below also needs it to be greater than 0.
            DataRow[] EmployeeShiftRotationMaster = Global_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'  and ShiftId>4  and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId);
            // The fixed-shift master setting takes priority over every assigned shift, including
            // rotation, employee and department rows.
            if (App_MasterSettings_IsFixedShift == true)
            {
                // Id 2 marks the fixed shift. Begin and end come from the master setting times,
                // appended as text to the attendance date, and the combined string must parse with
                // Convert.ToDateTime.
                App_Shift_ShiftId = 2;
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftBeginTime);
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftEndTime);
                // Minutes between begin and end, counting an end earlier than the begin as next day.
                // For example, 09:00 to 18:00 gives 540.
                App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_BeginTime > App_Shift_EndTime ? App_Shift_EndTime.AddDays(1) : App_Shift_EndTime));
            }
            else if (App_Employee_ShiftRotationMasterId > 0 && EmployeeShiftRotationMaster.Length > 0)
            {
                // Rotation-master shift for the date; when several rows match, only the first is
                // used.
                App_Shift_ShiftId = Convert.ToInt16(EmployeeShiftRotationMaster[0]["ShiftId"]);
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["EndTime"].ToString());
                // Break times are built on the attendance date. A break that runs past midnight
                // gets its end moved forward a day near the end of the method.
                App_Shift_Break1 = Convert.ToBoolean(EmployeeShiftRotationMaster[0]["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(EmployeeShiftRotationMaster[0]["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["Break2EndTime"].ToString());

                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(EmployeeShiftRotationMaster[0]["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt16(EmployeeShiftRotationMaster[0]["GraceTime"]);

                // Here the duration is read from the row instead of being computed as in the
                // fixed-shift branch. A DBNull in any duration column makes Convert.ToInt16 throw,
                // whereas the employee-shift branch maps null durations to 0.
                App_Shift_ShiftDuration = Convert.ToInt16(EmployeeShiftRotationMaster[0]["ShiftDuration"]);
                App_Shift_Break1Duration = Convert.ToInt16(EmployeeShiftRotationMaster[0]["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt16(EmployeeShiftRotationMaster[0]["Break2Duration"]);
                App_Shift_PunchBeginDuration = Convert.ToInt16(EmployeeShiftRotationMaster[0]["PunchBeginDuration"]);
                App_Shift_PunchEndDuration = Convert.ToInt16(EmployeeShiftRotationMaster[0]["PunchEndDuration"]);
                // A null punch-window flag counts as false.
                App_Shift_IsPunchBeginDuration = EmployeeShiftRotationMaster[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(EmployeeShiftRotationMaster[0]["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = EmployeeShiftRotationMaster[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(EmployeeShiftRotationMaster[0]["IsPunchEndDuration"]);

                App_Shift_IsPartialDayApplicable = Convert.ToBoolean(EmployeeShiftRotationMaster[0]["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(EmployeeShiftRotationMaster[0]["PartialDay"]);
                App_Shift_HalfDayDays = Convert.ToString(EmployeeShiftRotationMaster[0]["HalfDayDays"]);
                App_Shift_IsPartialDay2Applicable = Convert.ToBoolean(EmployeeShiftRotationMaster[0]["IsPartialDay2Applicable"]);
                App_Shift_PartialDay2 = Convert.ToString(EmployeeShiftRotationMaster[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(EmployeeShiftRotationMaster[0]["HalfDay2Days"]);
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["PartialDayEndTime"]);
                App_Shift_IsPartialDay2Applicable = Convert.ToBoolean(EmployeeShiftRotationMaster[0]["IsPartialDay2Applicable"]);
                App_Shift_PartialDay2 = Convert.ToString(EmployeeShiftRotationMaster[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(EmployeeShiftRotationMaster[0]["HalfDay2Days"]);
                App_Shift_IsMarkHalfDayTime = EmployeeShiftRotationMaster[0]["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(EmployeeShiftRotationMaster[0]["IsMarkHalfDayTime"]);
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["MarkHalfDayTime"].ToString());
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["HalfDayStartFrom"].ToString());
                App_Shift_HalfDayGraceTime = EmployeeShiftRotationMaster[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(EmployeeShiftRotationMaster[0]["HalfDayGraceTime"]) : 0;
                // A null schedule type defaults to "Static", which is the type the auto-shift
                // branch searches.
                App_Shift_ShiftScheduleType = EmployeeShiftRotationMaster[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(EmployeeShiftRotationMaster[0]["ShiftScheduleType"]);

                App_Shift_IsFlexiShiftEndNextDay = EmployeeShiftRotationMaster[0]["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(EmployeeShiftRotationMaster[0]["IsFlexiShiftEndNextDay"]);
                // The category flexi-shift block below can overwrite this value and
                // IsFlexiShiftEndNextDay.
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EmployeeShiftRotationMaster[0]["FlexiShiftNextDayEndTime"].ToString());

            }
            else if (dr.Length > 0)
            {
                // Employee shift row for the date, used only when no rotation-master shift
                // applies. When ranges overlap, the first matching row wins.
                App_Shift_ShiftId = Convert.ToInt16(dr[0]["ShiftId"]);
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(dr[0]["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(dr[0]["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["Break2EndTime"].ToString());

                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(dr[0]["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt16(dr[0]["GraceTime"]);
                // Unlike the rotation branch, null durations and punch windows become 0 here
                // instead of throwing.
                App_Shift_ShiftDuration = (dr[0]["ShiftDuration"] != DBNull.Value) ? Convert.ToInt16(dr[0]["ShiftDuration"]) : 0;
                App_Shift_Break1Duration = (dr[0]["Break1Duration"] != DBNull.Value) ? Convert.ToInt16(dr[0]["Break1Duration"]) : 0;
                App_Shift_Break2Duration = (dr[0]["Break2Duration"] != DBNull.Value) ? Convert.ToInt16(dr[0]["Break2Duration"]) : 0;
                App_Shift_PunchBeginDuration = (dr[0]["PunchBeginDuration"] != DBNull.Value) ? Convert.ToInt16(dr[0]["PunchBeginDuration"]) : 0;
                App_Shift_PunchEndDuration = (dr[0]["PunchEndDuration"] != DBNull.Value) ? Convert.ToInt16(dr[0]["PunchEndDuration"]) : 0;
                App_Shift_IsPunchBeginDuration = dr[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(dr[0]["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = dr[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(dr[0]["IsPunchEndDuration"]);
                App_Shift_IsPartialDayApplicable = dr[0]["IsPartialDayApplicable"] != DBNull.Value && Convert.ToBoolean(dr[0]["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(dr[0]["PartialDay"]);
                App_Shift_HalfDayDays = Convert.ToString(dr[0]["HalfDayDays"]);
                App_Shift_IsPartialDay2Applicable = dr[0]["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(dr[0]["IsPartialDay2Applicable"]);
                App_Shift_PartialDay2 = Convert.ToString(dr[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(dr[0]["HalfDay2Days"]);
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["PartialDayEndTime"]);
                App_Shift_IsMarkHalfDayTime = dr[0]["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(dr[0]["IsMarkHalfDayTime"]);
                // This branch defaults a null MarkHalfDayTime to 23:59 on the attendance
                // date.
                App_Shift_MarkHalfDayTime = dr[0]["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + "23:59") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["MarkHalfDayTime"].ToString());
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["HalfDayStartFrom"].ToString());
                App_Shift_HalfDayGraceTime = dr[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(dr[0]["HalfDayGraceTime"]) : 0;
                App_Shift_ShiftScheduleType = dr[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(dr[0]["ShiftScheduleType"]);
                App_Shift_IsFlexiShiftEndNextDay = dr[0]["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(dr[0]["IsFlexiShiftEndNextDay"]);
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr[0]["FlexiShiftNextDayEndTime"].ToString());


            }
            else if (drDepShift.Length > 0)
            {
                // Department shift, used only when neither a rotation-master shift nor an employee
                // shift row covers the date.
                App_Shift_ShiftId = Convert.ToInt16(drDepShift[0]["ShiftId"]);
                App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["BeginTime"].ToString());
                App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["EndTime"].ToString());
                App_Shift_Break1 = Convert.ToBoolean(drDepShift[0]["Break1"]);
                App_Shift_Break2 = Convert.ToBoolean(drDepShift[0]["Break2"]);
                App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["Break1BeginTime"].ToString());
                App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["Break1EndTime"].ToString());
                App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["Break2BeginTime"].ToString());
                App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["Break2EndTime"].ToString());
                App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(drDepShift[0]["IsGraceTimeApplicable"]);
                App_Shift_GraceTime = Convert.ToInt16(drDepShift[0]["GraceTime"]);
                // These duration columns have no null check in this branch, so a DBNull value
                // throws.
                App_Shift_ShiftDuration = Convert.ToInt16(drDepShift[0]["ShiftDuration"]);
                App_Shift_Break1Duration = Convert.ToInt16(drDepShift[0]["Break1Duration"]);
                App_Shift_Break2Duration = Convert.ToInt16(drDepShift[0]["Break2Duration"]);
                App_Shift_PunchBeginDuration = (drDepShift[0]["PunchBeginDuration"] != DBNull.Value) ? Convert.ToInt16(drDepShift[0]["PunchBeginDuration"]) : 0;
                App_Shift_PunchEndDuration = (drDepShift[0]["PunchEndDuration"] != DBNull.Value) ? Convert.ToInt16(drDepShift[0]["PunchEndDuration"]) : 0;
                App_Shift_IsPunchBeginDuration = drDepShift[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(drDepShift[0]["IsPunchBeginDuration"]);
                App_Shift_IsPunchEndDuration = drDepShift[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(drDepShift[0]["IsPunchEndDuration"]);
                App_Shift_IsPartialDayApplicable = drDepShift[0]["IsPartialDayApplicable"] != DBNull.Value && Convert.ToBoolean(drDepShift[0]["IsPartialDayApplicable"]);
                App_Shift_PartialDay = Convert.ToString(drDepShift[0]["PartialDay"]);
                App_Shift_HalfDayDays = Convert.ToString(drDepShift[0]["HalfDayDays"]);
                App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["PartialDayBeginTime"]);
                App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["PartialDayEndTime"]);
                App_Shift_IsPartialDay2Applicable = drDepShift[0]["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(drDepShift[0]["IsPartialDay2Applicable"]);
                App_Shift_PartialDay2 = Convert.ToString(drDepShift[0]["PartialDay2"]);
                App_Shift_HalfDay2Days = Convert.ToString(drDepShift[0]["HalfDay2Days"]);
                App_Shift_IsMarkHalfDayTime = drDepShift[0]["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(drDepShift[0]["IsMarkHalfDayTime"]);
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["MarkHalfDayTime"].ToString());
                App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["HalfDayStartFrom"].ToString());
                App_Shift_HalfDayGraceTime = drDepShift[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(drDepShift[0]["HalfDayGraceTime"]) : 0;
                App_Shift_ShiftScheduleType = drDepShift[0]["ShiftScheduleType"] == DBNull.Value ? "Static" : Convert.ToString(drDepShift[0]["ShiftScheduleType"]);
                App_Shift_IsFlexiShiftEndNextDay = drDepShift[0]["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(drDepShift[0]["IsFlexiShiftEndNextDay"]);
                App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drDepShift[0]["FlexiShiftNextDayEndTime"].ToString());

            }
            else if (App_MasterSettings_IsAutoShift)
            {
                // With no punches this branch assigns nothing, so App_Shift_ShiftId keeps its
                // earlier value.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // The flag is set as soon as punches exist, even when no static shift is found
                    // below.
                    IsShiftCalculatedFromAutoShift = true;
                    List<double> DifferenceTime = new List<double>();
                    double MinDifferenceTime = 0;
                    // This is the fallback when no row counts as an in punch: the first punch
                    // row's LogDate.
                    string PunchTime = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                    foreach (DataRowView drv in objAttCalculationPunchDataView)
                    {
                        // A direction of "in", or one that is empty or only whitespace, counts as
                        // an in punch. The loop stops at the first such row in view order.
                        if (drv["AttDirection"].ToString() == "in" || drv["AttDirection"].ToString() == " " || drv["AttDirection"].ToString().Trim() == "")
                        {
                            PunchTime = drv["LogDate"].ToString();
                            break;
                        }
                    }

                    // Every static shift is a candidate. DifferenceTime is kept parallel to
                    // drShift, one entry per row, so an index into the list maps straight back to
                    // its row.
                    DataRow[] drShift = Global_ShiftDetails.Select("ShiftScheduleType='Static'");
                    foreach (DataRow dr1 in drShift)
                    {
                        // When the employee has a shift group that exists in
                        // Global_ShiftGroupDetails, only shifts listed in that group compete.
                        if (App_Employee_ShiftGroupId > 0 && Global_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId).Count() > 0)
                        {
                            // A comma is prepended so each id can be matched as ",id,". For
                            // example, ShiftIds "5,7," becomes ",5,7,", which contains ",7," but
                            // not ",75,". The last id in the stored list matches only if the
                            // stored text itself ends with a comma.
                            string ShfitIdGroup = "," + Global_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId)[0]["ShiftIds"].ToString();
                            if (!ShfitIdGroup.Contains("," + dr1["ShiftId"] + ","))
                            {
                                // A shift outside the group still gets an entry, 50000 minutes, so
                                // the list stays aligned with drShift and that shift loses to any
                                // in-group shift.
                                DifferenceTime.Add(50000);
                                continue;
                            }
                        }
                        // The shift's begin time is placed on the attendance date and compared
                        // with the punch. CommonFunction.DateDiff's minute result is made
                        // absolute, so punching early or late counts the same. For example, a
                        // punch at 08:50 gives 10 for a 09:00 shift and 310 for a 14:00 shift, so
                        // the 09:00 shift is chosen.
                        string ShiftTime = objAttendanceLogs.AttendanceDate + " " + dr1["BeginTime"];
                        double DateDiff = CommonFunction.DateDiff(DateInterval.Minute, PunchTime, ShiftTime);
                        DifferenceTime.Add(Math.Abs(DateDiff));
                    }
                    // The list is empty only when there are no static shifts, and then no shift
                    // field is assigned.
                    if (DifferenceTime.Count > 0)
                    {
                        MinDifferenceTime = DifferenceTime.Min();
                        // IndexOf returns the first occurrence, so on a tie the earlier row in
                        // drShift wins.
                        int Index = DifferenceTime.IndexOf(MinDifferenceTime);
                        DataRow dr1 = drShift[Index];

                        App_Shift_ShiftId = Convert.ToInt16(dr1["ShiftId"]);
                        App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["BeginTime"].ToString());
                        App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["EndTime"].ToString());
                        App_Shift_Break1 = Convert.ToBoolean(dr1["Break1"]);
                        App_Shift_Break2 = Convert.ToBoolean(dr1["Break2"]);
                        App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["Break1BeginTime"].ToString());
                        App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["Break1EndTime"].ToString());
                        App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["Break2BeginTime"].ToString());
                        App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["Break2EndTime"].ToString());

                        App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(dr1["IsGraceTimeApplicable"]);
                        // A null GraceTime turns into "" through ToString and becomes 0.
                        App_Shift_GraceTime = dr1["GraceTime"].ToString() != "" ? Convert.ToInt16(dr1["GraceTime"]) : 0;

                        App_Shift_ShiftDuration = Convert.ToInt16(dr1["ShiftDuration"]);
                        App_Shift_Break1Duration = Convert.ToInt16(dr1["Break1Duration"]);
                        App_Shift_Break2Duration = Convert.ToInt16(dr1["Break2Duration"]);
                        App_Shift_PunchBeginDuration = Convert.ToInt16(dr1["PunchBeginDuration"]);
                        App_Shift_PunchEndDuration = Convert.ToInt16(dr1["PunchEndDuration"]);
                        App_Shift_IsPunchBeginDuration = dr1["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(dr1["IsPunchBeginDuration"]);
                        App_Shift_IsPunchEndDuration = dr1["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(dr1["IsPunchEndDuration"]);
                        App_Shift_IsPartialDayApplicable = dr1["IsPartialDayApplicable"] != DBNull.Value && Convert.ToBoolean(dr1["IsPartialDayApplicable"]);
                        App_Shift_PartialDay = dr1["PartialDay"] == DBNull.Value ? "" : Convert.ToString(dr1["PartialDay"]);
                        App_Shift_HalfDayDays = dr1["HalfDayDays"] == DBNull.Value ? "" : Convert.ToString(dr1["HalfDayDays"]);
                        // For null partial-day times, Convert.ToDateTime("00:00") gives midnight
                        // of the current system date, not of the attendance date.
                        App_Shift_PartialDayBeginTime = dr1["PartialDayBeginTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["PartialDayBeginTime"]);
                        App_Shift_PartialDayEndTime = dr1["PartialDayEndTime"] == DBNull.Value ? Convert.ToDateTime("00:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["PartialDayEndTime"]);
                        App_Shift_IsMarkHalfDayTime = dr1["IsMarkHalfDayTime"] != DBNull.Value && Convert.ToBoolean(dr1["IsMarkHalfDayTime"]);
                        App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["MarkHalfDayTime"].ToString());
                        // This replaces the value set on the line above. The 11:00 default is
                        // used when MarkHalfDayTime is null.
                        App_Shift_MarkHalfDayTime = dr1["MarkHalfDayTime"] == DBNull.Value ? Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + "11:00") : Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr1["MarkHalfDayTime"].ToString());
                        App_Shift_IsPartialDay2Applicable = dr1["IsPartialDay2Applicable"] != DBNull.Value && Convert.ToBoolean(dr1["IsPartialDay2Applicable"]);
                        App_Shift_PartialDay2 = dr1["PartialDay2"] == DBNull.Value ? "" : Convert.ToString(dr1["PartialDay2"]);
                        App_Shift_HalfDay2Days = dr1["HalfDay2Days"] == DBNull.Value ? "" : Convert.ToString(dr1["HalfDay2Days"]);
                    }
                }

            }
            else
            {
                // Last fallback: reuse the shift from GetEmployeePreviousDayShift. Settings are
                // loaded only for ids above 4. For any other id, only App_Shift_ShiftId changes
                // and the rest of the shift fields keep their previous values.
                App_Shift_ShiftId = GetEmployeePreviousDayShift(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);
                if (App_Shift_ShiftId > 4)
                {
                    #region Assignment to Shift Varaibles
                    // Newdr[0] needs Global_ShiftDetails to contain the id; if it does not, the
                    // indexing throws. This branch does not set ShiftScheduleType or the flexi end
                    // fields.
                    DataRow[] Newdr = Global_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId);
                    string BeginTime = Newdr[0]["BeginTime"].ToString();
                    string EndTime = Newdr[0]["EndTime"].ToString();
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + BeginTime);
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + EndTime);
                    App_Shift_Break1 = Convert.ToBoolean(Newdr[0]["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(Newdr[0]["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Newdr[0]["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Newdr[0]["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Newdr[0]["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Newdr[0]["Break2EndTime"].ToString());

                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(Newdr[0]["IsGraceTimeApplicable"]);
                    App_Shift_GraceTime = Convert.ToInt16(Newdr[0]["GraceTime"]);

                    App_Shift_ShiftDuration = Convert.ToInt16(Newdr[0]["ShiftDuration"]);
                    App_Shift_Break1Duration = Convert.ToInt16(Newdr[0]["Break1Duration"]);
                    App_Shift_Break2Duration = Convert.ToInt16(Newdr[0]["Break2Duration"]);
                    App_Shift_PunchBeginDuration = Convert.ToInt16(Newdr[0]["PunchBeginDuration"]);
                    App_Shift_PunchEndDuration = Convert.ToInt16(Newdr[0]["PunchEndDuration"]);
                    App_Shift_IsPunchBeginDuration = Newdr[0]["IsPunchBeginDuration"] != DBNull.Value && Convert.ToBoolean(Newdr[0]["IsPunchBeginDuration"]);
                    App_Shift_IsPunchEndDuration = Newdr[0]["IsPunchEndDuration"] != DBNull.Value && Convert.ToBoolean(Newdr[0]["IsPunchEndDuration"]);
                    App_Shift_IsPartialDayApplicable = Convert.ToBoolean(Newdr[0]["IsPartialDayApplicable"]);
                    App_Shift_PartialDay = Convert.ToString(Newdr[0]["PartialDay"]);
                    App_Shift_HalfDayDays = Convert.ToString(Newdr[0]["HalfDayDays"]);
                    App_Shift_IsPartialDay2Applicable = Convert.ToBoolean(Newdr[0]["IsPartialDay2Applicable"]);
                    App_Shift_PartialDay2 = Convert.ToString(Newdr[0]["PartialDay2"]);
                    App_Shift_HalfDay2Days = Convert.ToString(Newdr[0]["HalfDay2Days"]);
                    App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Newdr[0]["PartialDayBeginTime"]);
                    App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Newdr[0]["PartialDayEndTime"]);
                    App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(Newdr[0]["IsMarkHalfDayTime"]);
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Newdr[0]["MarkHalfDayTime"].ToString());
                    App_Shift_HalfDayStartFrom = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + Newdr[0]["HalfDayStartFrom"].ToString());
                    App_Shift_HalfDayGraceTime = Newdr[0]["HalfDayGraceTime"] != DBNull.Value ? Convert.ToInt16(Newdr[0]["HalfDayGraceTime"]) : 0;
                    #endregion
                }
            }


            // A category flexi shift overrides only the flexi next-day fields, whichever branch
            // chose the shift above. An id with no row in Global_ShiftDetails is ignored here.
            if (App_Category_FlexiShiftId > 0)
            {
                DataRow drFlexiShiftInforamtion = Global_ShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                if (drFlexiShiftInforamtion != null)
                {
                    App_Shift_IsFlexiShiftEndNextDay = drFlexiShiftInforamtion["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(drFlexiShiftInforamtion["IsFlexiShiftEndNextDay"]);
                    App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drFlexiShiftInforamtion["FlexiShiftNextDayEndTime"].ToString());
                }
            }

            // The log gets the category flexi id when one is set, while App_Shift_ShiftId keeps
            // the shift resolved above for the time calculations.
            objAttendanceLogs.ShiftId = App_Shift_ShiftId;
            if (App_Category_FlexiShiftId > 0)
            {
                objAttendanceLogs.ShiftId = App_Category_FlexiShiftId;
            }


            // An end earlier than the begin means an overnight shift. For example, 22:00 to 06:00
            // moves the end to 06:00 on the following day. This method only ever sets
            // IsEndOnNextDay to true and never clears it.
            if (App_Shift_BeginTime > App_Shift_EndTime)
            {
                App_Shift_IsEndOnNextDay = true;
                App_Shift_EndTime = App_Shift_EndTime.AddDays(1);
            }

            // Breaks are handled the same way; for example, 23:30 to 00:15 moves the break end to
            // the next day.
            if (App_Shift_Break1BeginTime > App_Shift_Break1EndTime)
                App_Shift_Break1EndTime = App_Shift_Break1EndTime.AddDays(1);
            if (App_Shift_Break2BeginTime > App_Shift_Break2EndTime)
                App_Shift_Break2EndTime = App_Shift_Break2EndTime.AddDays(1);

            // This takes the shift end plus the punch-end window as a clock time on the attendance
            // date. With a 15:00 begin, a 23:30 end and 60 minutes, the result is 00:30 on the
            // attendance date, which is before the begin. That sets the flag even though the shift
            // itself ends the same day, and App_Shift_EndTime is left unchanged here.
            DateTime Shifttime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("HH:mm"));
            if (App_Shift_BeginTime > Shifttime)
            {
                App_Shift_IsEndOnNextDay = true;
            }

            // A weekly off with no punches gets shift 1. This test comes before the holiday test,
            // so a day that is both weekly off and holiday with no punches gets 1.
            if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttCalculationPunchDataView.Count == 0)
            {
                objAttendanceLogs.ShiftId = 1;
            }
            else if (objAttendanceLogs.ShiftId == 1 && objAttCalculationPunchDataView.Count > 0)
            {
                // The log's ShiftId was set just above, so this runs only when the resolved shift,
                // or the category flexi id, is 1 and there are punches. The helper then assigns a
                // working shift.
                GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);

            }
            else if ((Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)) && objAttCalculationPunchDataView.Count == 0)
                objAttendanceLogs.ShiftId = 4;
            else if (objAttendanceLogs.ShiftId == 4 && objAttCalculationPunchDataView.Count > 0)
            {
                // As with shift 1, shift 4 with punches is passed to the same helper to assign a
                // working shift.
                GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);
            }


        }
    }
}
