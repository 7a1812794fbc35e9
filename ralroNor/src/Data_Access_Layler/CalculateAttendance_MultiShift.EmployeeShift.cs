/*
 * Works out which of up to nine multi-shifts apply to one employee on one attendance date, and
 * loads each shift's timing settings into shared slot fields numbered 1 to 9. GetEmployeeShiftId
 * tries three sources in order. First it looks for an employee-level assignment covering the date,
 * then a department-level assignment for that exact date. Otherwise it takes every shift
 * definition whose punch window holds at least one punch, limited to the employee's shift group
 * when there is one. The chosen ids are copied onto the passed log object, and a next-day flag is
 * raised for each slot whose shift ends after midnight. Local_EmployeeMultiShiftDetails,
 * Global_DepartmentMultiShiftDetails, Global_MultiShiftDetails, Global_ShiftGroupDetails, the
 * employee fields and the punch view must be loaded before the call, and slots the method does not
 * fill keep their earlier values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using eTimeMate;
using ralroNor;
using ralroNor.ClassObj;
namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Summary description for CalculateAttendance_MultiShift.
    /// </summary>
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Get Emplyee MultiShift ID 
        /// </summary>
        /// <param name="objMultiShiftAttendanceLogs">Object References</param>
        /// <returns>
        /// Void 
        /// </returns>
        public void GetEmployeeShiftId(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {

            // Finds employee-level assignment rows whose range contains the attendance date
            // (ShiftDate on or before it, ToDate on or after it). The parsed date is turned back
            // into text by string concatenation, so the filter literal uses the current culture's
            // date format. Only the first matching row is used later, so overlapping ranges
            // resolve to whichever row the table returns first.
            DataRow[] myDataRow = (Local_EmployeeMultiShiftDetails.Select("ShiftDate<='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "' and ToDate>='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "'"));
            // Finds department-level assignment rows for exactly this date and the employee's
            // department. Unlike the employee lookup, this matches a single ShiftDate rather than
            // a range. The result is used only when no employee-level row exists, so an employee
            // assignment always overrides the department one.
            DataRow[] myDataRow1 = (Global_DepartmentMultiShiftDetails.Select("ShiftDate='" + Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate) + "'  and DepartmentId=" + App_Employee_DepartmentId));

            // The employee assignment takes priority. Its row carries nine columns, MultiShiftId1
            // to MultiShiftId9, each naming one shift definition in Global_MultiShiftDetails.
            if (myDataRow.Length > 0)
            {
                // Resolves each of the nine ids to its shift definition. The arrays are named
                // myDataRow0 and myDataRow2 to myDataRow9 because myDataRow1 already holds the
                // department rows, so myDataRow0 feeds slot 1. An id with no matching definition
                // gives an empty array, and that slot is skipped below.
                DataRow[] myDataRow0 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow[0]["MultiShiftId1"].ToString());
                DataRow[] myDataRow2 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow[0]["MultiShiftId2"].ToString());
                DataRow[] myDataRow3 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow[0]["MultiShiftId3"].ToString());
                DataRow[] myDataRow4 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow[0]["MultiShiftId4"].ToString());
                DataRow[] myDataRow5 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow[0]["MultiShiftId5"].ToString());
                DataRow[] myDataRow6 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow[0]["MultiShiftId6"].ToString());
                DataRow[] myDataRow7 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow[0]["MultiShiftId7"].ToString());
                DataRow[] myDataRow8 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow[0]["MultiShiftId8"].ToString());
                DataRow[] myDataRow9 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow[0]["MultiShiftId9"].ToString());





                // Each slot is filled only when its definition exists. An empty array leaves that
                // slot's fields as they were before this call, because nothing here resets them.
                if (myDataRow0.Length > 0)
                {
                    // The slot id comes from the assignment row, while all timing values come from
                    // the resolved definition row myDataRow0.
                    App_Shift_MultiShiftId1 = Convert.ToInt32(myDataRow[0]["MultiShiftId1"]);
                    // Begin and end times are built by joining the attendance date text, a space
                    // and the stored time text, then parsing the result. For example, a date with
                    // begin "22:00" and end "06:00" gives both values on the same calendar day.
                    // The end is not moved to the next day here; the IsEndOnNextDay flags at the
                    // bottom of the method record that case instead.
                    App_Shift_MultiShiftBeginTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow0[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow0[0]["MultiShiftEndTime"].ToString());
                    // Duration, punch-begin and punch-end durations and grace time are parsed as
                    // whole numbers. A non-numeric or DBNull value makes Convert throw, which
                    // stops the whole method.
                    App_MultiShift_Duration1 = Convert.ToInt32(myDataRow0[0]["MultiShiftDuration"]);
                    // PunchBeginDuration and PunchEndDuration are treated as minutes elsewhere in
                    // this method: they widen the shift's punch window in the detection branch and
                    // extend the end time in the next-day test.
                    App_MultiShift_PunchBeginDuration1 = Convert.ToInt32(myDataRow0[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration1 = Convert.ToInt32(myDataRow0[0]["PunchEndDuration"]);
                    // The three flags are converted with Convert.ToBoolean, so the columns must
                    // hold booleans, numbers, or the text "True"/"False".
                    App_MultiShift_IsPunchBeginDuration1 = Convert.ToBoolean(myDataRow0[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration1 = Convert.ToBoolean(myDataRow0[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable1 = Convert.ToBoolean(myDataRow0[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime1 = Convert.ToInt32(myDataRow0[0]["GraceTime"]);
                }
                // Slot 2 follows exactly the same pattern as slot 1, using the MultiShiftId2
                // column and myDataRow2.
                if (myDataRow2.Length > 0)
                {
                    App_Shift_MultiShiftId2 = Convert.ToInt32(myDataRow[0]["MultiShiftId2"]);
                    App_Shift_MultiShiftBeginTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow2[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow2[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration2 = Convert.ToInt32(myDataRow2[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration2 = Convert.ToInt32(myDataRow2[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration2 = Convert.ToInt32(myDataRow2[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration2 = Convert.ToBoolean(myDataRow2[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration2 = Convert.ToBoolean(myDataRow2[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable2 = Convert.ToBoolean(myDataRow2[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime2 = Convert.ToInt32(myDataRow2[0]["GraceTime"]);
                }
                // Slots 3 to 9 repeat the same per-slot copy. Each slot is independent, so a
                // missing definition in one slot does not stop later slots from being filled.
                if (myDataRow3.Length > 0)
                {
                    App_Shift_MultiShiftId3 = Convert.ToInt32(myDataRow[0]["MultiShiftId3"]);
                    App_Shift_MultiShiftBeginTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow3[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow3[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration3 = Convert.ToInt32(myDataRow3[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration3 = Convert.ToInt32(myDataRow3[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration3 = Convert.ToInt32(myDataRow3[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration3 = Convert.ToBoolean(myDataRow3[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration3 = Convert.ToBoolean(myDataRow3[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable3 = Convert.ToBoolean(myDataRow3[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime3 = Convert.ToInt32(myDataRow3[0]["GraceTime"]);

                }
                if (myDataRow4.Length > 0)
                {
                    App_Shift_MultiShiftId4 = Convert.ToInt32(myDataRow[0]["MultiShiftId4"]);
                    App_Shift_MultiShiftBeginTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow4[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow4[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration4 = Convert.ToInt32(myDataRow4[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration4 = Convert.ToInt32(myDataRow4[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration4 = Convert.ToInt32(myDataRow4[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration4 = Convert.ToBoolean(myDataRow4[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration4 = Convert.ToBoolean(myDataRow4[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable4 = Convert.ToBoolean(myDataRow4[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime4 = Convert.ToInt32(myDataRow4[0]["GraceTime"]);
                }
                if (myDataRow5.Length > 0)
                {
                    App_Shift_MultiShiftId5 = Convert.ToInt32(myDataRow[0]["MultiShiftId5"]);
                    App_Shift_MultiShiftBeginTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow5[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow5[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration5 = Convert.ToInt32(myDataRow5[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration5 = Convert.ToInt32(myDataRow5[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration5 = Convert.ToInt32(myDataRow5[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration5 = Convert.ToBoolean(myDataRow5[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration5 = Convert.ToBoolean(myDataRow5[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable5 = Convert.ToBoolean(myDataRow5[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime5 = Convert.ToInt32(myDataRow5[0]["GraceTime"]);
                }
                if (myDataRow6.Length > 0)
                {
                    App_Shift_MultiShiftId6 = Convert.ToInt32(myDataRow[0]["MultiShiftId6"]);
                    App_Shift_MultiShiftBeginTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow6[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow6[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration6 = Convert.ToInt32(myDataRow6[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration6 = Convert.ToInt32(myDataRow6[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration6 = Convert.ToInt32(myDataRow6[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration6 = Convert.ToBoolean(myDataRow6[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration6 = Convert.ToBoolean(myDataRow6[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable6 = Convert.ToBoolean(myDataRow6[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime6 = Convert.ToInt32(myDataRow6[0]["GraceTime"]);
                }
                if (myDataRow7.Length > 0)
                {
                    App_Shift_MultiShiftId7 = Convert.ToInt32(myDataRow[0]["MultiShiftId7"]);
                    App_Shift_MultiShiftBeginTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow7[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow7[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration7 = Convert.ToInt32(myDataRow7[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration7 = Convert.ToInt32(myDataRow7[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration7 = Convert.ToInt32(myDataRow7[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration7 = Convert.ToBoolean(myDataRow7[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration7 = Convert.ToBoolean(myDataRow7[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable7 = Convert.ToBoolean(myDataRow7[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime7 = Convert.ToInt32(myDataRow7[0]["GraceTime"]);
                }
                if (myDataRow8.Length > 0)
                {
                    App_Shift_MultiShiftId8 = Convert.ToInt32(myDataRow[0]["MultiShiftId8"]);
                    App_Shift_MultiShiftBeginTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow8[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow8[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration8 = Convert.ToInt32(myDataRow8[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration8 = Convert.ToInt32(myDataRow8[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration8 = Convert.ToInt32(myDataRow8[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration8 = Convert.ToBoolean(myDataRow8[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration8 = Convert.ToBoolean(myDataRow8[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable8 = Convert.ToBoolean(myDataRow8[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime8 = Convert.ToInt32(myDataRow8[0]["GraceTime"]);
                }
                // Slot 9 is the last one. The assignment row has no tenth column, so no source can
                // supply more than nine shifts.
                if (myDataRow9.Length > 0)
                {
                    App_Shift_MultiShiftId9 = Convert.ToInt32(myDataRow[0]["MultiShiftId9"]);
                    App_Shift_MultiShiftBeginTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow9[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow9[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration9 = Convert.ToInt32(myDataRow9[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration9 = Convert.ToInt32(myDataRow9[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration9 = Convert.ToInt32(myDataRow9[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration9 = Convert.ToBoolean(myDataRow9[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration9 = Convert.ToBoolean(myDataRow9[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable9 = Convert.ToBoolean(myDataRow9[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime9 = Convert.ToInt32(myDataRow9[0]["GraceTime"]);
                }
            }
            else if (myDataRow1.Length > 0)
            {
                // Department fallback: the same nine-column lookup as the employee branch, but
                // read from the first department row for this date.
                DataRow[] myDataRow0 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow1[0]["MultiShiftId1"].ToString());
                DataRow[] myDataRow2 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow1[0]["MultiShiftId2"].ToString());
                DataRow[] myDataRow3 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow1[0]["MultiShiftId3"].ToString());
                DataRow[] myDataRow4 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow1[0]["MultiShiftId4"].ToString());
                DataRow[] myDataRow5 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow1[0]["MultiShiftId5"].ToString());
                DataRow[] myDataRow6 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow1[0]["MultiShiftId6"].ToString());
                DataRow[] myDataRow7 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow1[0]["MultiShiftId7"].ToString());
                DataRow[] myDataRow8 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow1[0]["MultiShiftId8"].ToString());
                DataRow[] myDataRow9 = Global_MultiShiftDetails.Select("MultiShiftId=" + myDataRow1[0]["MultiShiftId9"].ToString());





                // The slot blocks below mirror the employee branch. The only difference is that
                // ids come from myDataRow1, the department row, instead of myDataRow.
                if (myDataRow0.Length > 0)
                {
                    // As in the employee branch, the id comes from the assignment row and the
                    // timings come from the definition row.
                    App_Shift_MultiShiftId1 = Convert.ToInt32(myDataRow1[0]["MultiShiftId1"]);
                    // The date-plus-time parsing is the same as in the employee branch, so
                    // overnight end times also land on the attendance date here.
                    App_Shift_MultiShiftBeginTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow0[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow0[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration1 = Convert.ToInt32(myDataRow0[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration1 = Convert.ToInt32(myDataRow0[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration1 = Convert.ToInt32(myDataRow0[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration1 = Convert.ToBoolean(myDataRow0[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration1 = Convert.ToBoolean(myDataRow0[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable1 = Convert.ToBoolean(myDataRow0[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime1 = Convert.ToInt32(myDataRow0[0]["GraceTime"]);
                }
                if (myDataRow2.Length > 0)
                {
                    App_Shift_MultiShiftId2 = Convert.ToInt32(myDataRow1[0]["MultiShiftId2"]);
                    App_Shift_MultiShiftBeginTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow2[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow2[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration2 = Convert.ToInt32(myDataRow2[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration2 = Convert.ToInt32(myDataRow2[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration2 = Convert.ToInt32(myDataRow2[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration2 = Convert.ToBoolean(myDataRow2[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration2 = Convert.ToBoolean(myDataRow2[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable2 = Convert.ToBoolean(myDataRow2[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime2 = Convert.ToInt32(myDataRow2[0]["GraceTime"]);
                }
                if (myDataRow3.Length > 0)
                {
                    App_Shift_MultiShiftId3 = Convert.ToInt32(myDataRow1[0]["MultiShiftId3"]);
                    App_Shift_MultiShiftBeginTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow3[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow3[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration3 = Convert.ToInt32(myDataRow3[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration3 = Convert.ToInt32(myDataRow3[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration3 = Convert.ToInt32(myDataRow3[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration3 = Convert.ToBoolean(myDataRow3[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration3 = Convert.ToBoolean(myDataRow3[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable3 = Convert.ToBoolean(myDataRow3[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime3 = Convert.ToInt32(myDataRow3[0]["GraceTime"]);

                }
                // Slot 4 comes from the department assignment; a missing definition leaves slot
                // 4's earlier values untouched.
                if (myDataRow4.Length > 0)
                {
                    App_Shift_MultiShiftId4 = Convert.ToInt32(myDataRow1[0]["MultiShiftId4"]);
                    App_Shift_MultiShiftBeginTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow4[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow4[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration4 = Convert.ToInt32(myDataRow4[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration4 = Convert.ToInt32(myDataRow4[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration4 = Convert.ToInt32(myDataRow4[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration4 = Convert.ToBoolean(myDataRow4[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration4 = Convert.ToBoolean(myDataRow4[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable4 = Convert.ToBoolean(myDataRow4[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime4 = Convert.ToInt32(myDataRow4[0]["GraceTime"]);
                }
                if (myDataRow5.Length > 0)
                {
                    App_Shift_MultiShiftId5 = Convert.ToInt32(myDataRow1[0]["MultiShiftId5"]);
                    App_Shift_MultiShiftBeginTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow5[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow5[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration5 = Convert.ToInt32(myDataRow5[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration5 = Convert.ToInt32(myDataRow5[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration5 = Convert.ToInt32(myDataRow5[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration5 = Convert.ToBoolean(myDataRow5[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration5 = Convert.ToBoolean(myDataRow5[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable5 = Convert.ToBoolean(myDataRow5[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime5 = Convert.ToInt32(myDataRow5[0]["GraceTime"]);
                }
                if (myDataRow6.Length > 0)
                {
                    App_Shift_MultiShiftId6 = Convert.ToInt32(myDataRow1[0]["MultiShiftId6"]);
                    App_Shift_MultiShiftBeginTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow6[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow6[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration6 = Convert.ToInt32(myDataRow6[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration6 = Convert.ToInt32(myDataRow6[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration6 = Convert.ToInt32(myDataRow6[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration6 = Convert.ToBoolean(myDataRow6[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration6 = Convert.ToBoolean(myDataRow6[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable6 = Convert.ToBoolean(myDataRow6[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime6 = Convert.ToInt32(myDataRow6[0]["GraceTime"]);
                }
                if (myDataRow7.Length > 0)
                {
                    App_Shift_MultiShiftId7 = Convert.ToInt32(myDataRow1[0]["MultiShiftId7"]);
                    App_Shift_MultiShiftBeginTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow7[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow7[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration7 = Convert.ToInt32(myDataRow7[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration7 = Convert.ToInt32(myDataRow7[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration7 = Convert.ToInt32(myDataRow7[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration7 = Convert.ToBoolean(myDataRow7[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration7 = Convert.ToBoolean(myDataRow7[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable7 = Convert.ToBoolean(myDataRow7[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime7 = Convert.ToInt32(myDataRow7[0]["GraceTime"]);
                }
                if (myDataRow8.Length > 0)
                {
                    App_Shift_MultiShiftId8 = Convert.ToInt32(myDataRow1[0]["MultiShiftId8"]);
                    App_Shift_MultiShiftBeginTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow8[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow8[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration8 = Convert.ToInt32(myDataRow8[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration8 = Convert.ToInt32(myDataRow8[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration8 = Convert.ToInt32(myDataRow8[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration8 = Convert.ToBoolean(myDataRow8[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration8 = Convert.ToBoolean(myDataRow8[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable8 = Convert.ToBoolean(myDataRow8[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime8 = Convert.ToInt32(myDataRow8[0]["GraceTime"]);
                }
                // Final department slot. After this the code goes straight to copying ids onto the
                // log object; the punch-based branch is not tried.
                if (myDataRow9.Length > 0)
                {
                    App_Shift_MultiShiftId9 = Convert.ToInt32(myDataRow1[0]["MultiShiftId9"]);
                    App_Shift_MultiShiftBeginTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow9[0]["MultiShiftBeginTime"].ToString());
                    App_Shift_MultiShiftEndTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + myDataRow9[0]["MultiShiftEndTime"].ToString());
                    App_MultiShift_Duration9 = Convert.ToInt32(myDataRow9[0]["MultiShiftDuration"]);
                    App_MultiShift_PunchBeginDuration9 = Convert.ToInt32(myDataRow9[0]["PunchBeginDuration"]);
                    App_MultiShift_PunchEndDuration9 = Convert.ToInt32(myDataRow9[0]["PunchEndDuration"]);
                    App_MultiShift_IsPunchBeginDuration9 = Convert.ToBoolean(myDataRow9[0]["IsPunchBeginDuration"]);
                    App_MultiShift_IsPunchEndDuration9 = Convert.ToBoolean(myDataRow9[0]["IsPunchEndDuration"]);
                    App_MultiShift_IsGraceTimeApplicable9 = Convert.ToBoolean(myDataRow9[0]["IsGraceTimeApplicable"]);
                    App_MultiShift_GraceTime9 = Convert.ToInt32(myDataRow9[0]["GraceTime"]);
                }
            }
            else
            {
                // Replaces the shared punch view with a fresh copy that excludes DeviceId 1 and 3
                // and is sorted by LogDate ascending. This reassigns the field itself, so any
                // later code reading objAttCalculationPunchDataView sees the filtered view. That
                // only happens when neither assignment table matched, because this runs only in
                // this branch.
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                // No employee or department multi shift found: detect the shifts from the punches
                if (objAttCalculationPunchDataView.Count > 0)
                {

                    // The counter picks the next free slot. It advances only when a shift's window
                    // actually holds punches, so matched shifts fill slots 1, 2, 3 and onward
                    // without gaps, in the row order of dt.
                    Int32 MulitpleShiftCounter = 1;
                    // Starts as an empty table, so if the group path below finds no shift
                    // definitions at all, the loop simply runs zero times.
                    DataTable dt = new DataTable();
                    // A non-zero shift group narrows detection to the shifts listed in that group.
                    // Zero means no group, and every defined shift is tried.
                    if (App_Employee_ShiftGroupId != 0)
                    {
                        // Takes the ShiftIds text of the first group row. If no row has this group
                        // id, indexing [0] throws IndexOutOfRangeException.
                        string ShiftIds = Global_ShiftGroupDetails.Select("MultiShiftGroupId=" + App_Employee_ShiftGroupId)[0]["ShiftIds"].ToString();
                        // The stored list is expected to have a leading and a trailing comma. For
                        // example, ",2,5," loses its first character here to become "2,5,", and
                        // the next line removes the last comma to give "2,5". That result can be
                        // placed inside an IN (...) filter.
                        ShiftIds = ShiftIds.Remove(0, 1);
                        // LastIndexOf returns -1 when no comma is left, and Remove then throws, so
                        // a list must carry the trailing comma described above.
                        ShiftIds = ShiftIds.Remove(ShiftIds.LastIndexOf(','), 1);
                        // With no shift definitions loaded at all, dt stays empty and detection
                        // finds nothing.
                        if (Global_MultiShiftDetails.Rows.Count > 0)
                        {
                            // CopyToDataTable throws InvalidOperationException when the filter
                            // matches no rows, so every group must list at least one existing
                            // shift id.
                            dt = Global_MultiShiftDetails.Select("MultiShiftId in (" + ShiftIds + ")").CopyToDataTable();
                        }
                    }
                    else
                    {
                        // Without a group, dt refers to the global definitions table itself rather
                        // than a copy. The loop below only reads from it.
                        dt = Global_MultiShiftDetails;
                    }
                    // Each candidate shift is tested on its own. Several shifts can match the same
                    // punches when their windows overlap, and each match takes a slot.
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The window opens PunchBeginDuration minutes before the shift begins; the
                        // minus sign is prefixed as text before parsing. For example, begin 09:00
                        // with PunchBeginDuration 30 gives 08:30.
                        DateTime BeginTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"]).AddMinutes(Convert.ToDouble("-" + dr["PunchBeginDuration"]));
                        // The window closes PunchEndDuration minutes after the shift ends. For
                        // example, end 17:00 with PunchEndDuration 30 gives 17:30. Both ends are
                        // still on the attendance date at this point.
                        DateTime EndTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"]).AddMinutes(Convert.ToDouble(dr["PunchEndDuration"]));
                        DataView cleanData;
                        // A window whose start is later than its end crosses midnight. For
                        // example, begin 22:00 minus 30 gives 21:30 and end 06:00 plus 30 gives
                        // 06:30 on the same date, so 21:30 > 06:30.
                        if (BeginTime > EndTime)
                        {
                            // For a midnight-crossing window, the end moves one day forward, so
                            // the search runs from 21:30 on the attendance date to 06:30 the next
                            // day. LogDate is compared against literals in yyyy-MM-dd HH:mm:ss
                            // form, and both bounds are inclusive.
                            cleanData = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + EndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                        }
                        else
                        {
                            // Same-day window: punches between the widened begin and end on the
                            // attendance date, bounds included.
                            cleanData = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + EndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                        }

                        // At least one punch inside the window counts as working that shift. The
                        // number of punches does not matter.
                        if (cleanData.Count > 0)
                        {
                            // The counter value chooses which numbered slot receives this shift.
                            // The fields written match those the assignment branches fill, so
                            // later code reads slots the same way whichever source chose them.
                            if (MulitpleShiftCounter == 1)
                            {
                                // Unlike the assignment branches, the id and all settings come
                                // from the same definition row dr.
                                App_Shift_MultiShiftId1 = Convert.ToInt32(dr["MultiShiftId"]);
                                // Begin and end are stored unwidened, on the attendance date, just
                                // as in the assignment branches. The widened BeginTime and EndTime
                                // above are used only to search for punches.
                                App_Shift_MultiShiftBeginTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration1 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration1 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration1 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration1 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration1 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable1 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime1 = Convert.ToInt32(dr["GraceTime"]);

                            }
                            else if (MulitpleShiftCounter == 2)
                            {
                                // Second matching shift, in the order the candidate rows appear in
                                // dt.
                                App_Shift_MultiShiftId2 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime2 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration2 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration2 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration2 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration2 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration2 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable2 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime2 = Convert.ToInt32(dr["GraceTime"]);
                            }
                            else if (MulitpleShiftCounter == 3)
                            {
                                // Third matching shift.
                                App_Shift_MultiShiftId3 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime3 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration3 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration3 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration3 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration3 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration3 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable3 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime3 = Convert.ToInt32(dr["GraceTime"]);
                            }

                            else if (MulitpleShiftCounter == 4)
                            {
                                // Fourth matching shift.
                                App_Shift_MultiShiftId4 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime4 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration4 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration4 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration4 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration4 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration4 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable4 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime4 = Convert.ToInt32(dr["GraceTime"]);
                            }

                            else if (MulitpleShiftCounter == 5)
                            {
                                // Fifth matching shift.
                                App_Shift_MultiShiftId5 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime5 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration5 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration5 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration5 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration5 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration5 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable5 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime5 = Convert.ToInt32(dr["GraceTime"]);
                            }
                            else if (MulitpleShiftCounter == 6)
                            {
                                // Sixth matching shift.
                                App_Shift_MultiShiftId6 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime6 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration6 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration6 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration6 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration6 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration6 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable6 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime6 = Convert.ToInt32(dr["GraceTime"]);

                            }
                            else if (MulitpleShiftCounter == 7)
                            {
                                // Seventh matching shift.
                                App_Shift_MultiShiftId7 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime7 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration7 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration7 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration7 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration7 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration7 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable7 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime7 = Convert.ToInt32(dr["GraceTime"]);

                            }
                            else if (MulitpleShiftCounter == 8)
                            {
                                // Eighth matching shift.
                                App_Shift_MultiShiftId8 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime8 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration8 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration8 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration8 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration8 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration8 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable8 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime8 = Convert.ToInt32(dr["GraceTime"]);

                            }
                            else if (MulitpleShiftCounter == 9)
                            {
                                // Ninth matching shift. A tenth or later match still advances the
                                // counter, but no branch takes it, so such shifts are dropped.
                                App_Shift_MultiShiftId9 = Convert.ToInt32(dr["MultiShiftId"]);
                                App_Shift_MultiShiftBeginTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftBeginTime"].ToString());
                                App_Shift_MultiShiftEndTime9 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + dr["MultiShiftEndTime"].ToString());
                                App_MultiShift_Duration9 = Convert.ToInt32(dr["MultiShiftDuration"]);
                                App_MultiShift_PunchBeginDuration9 = Convert.ToInt32(dr["PunchBeginDuration"]);
                                App_MultiShift_PunchEndDuration9 = Convert.ToInt32(dr["PunchEndDuration"]);
                                App_MultiShift_IsPunchBeginDuration9 = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                                App_MultiShift_IsPunchEndDuration9 = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                                App_MultiShift_IsGraceTimeApplicable9 = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                                App_MultiShift_GraceTime9 = Convert.ToInt32(dr["GraceTime"]);

                            }
                            // Counting only matched shifts is what keeps the slots contiguous.
                            // Shifts with no punches in their window take no slot.
                            MulitpleShiftCounter++;
                        }
                    }
                }
            }


            // Publishes the nine slot ids onto the log object for the caller. A slot not filled in
            // this call passes on whatever id the field already held, so callers may see ids left
            // from an earlier call.
            objMultiShiftAttendanceLogs.MultiShiftId1 = App_Shift_MultiShiftId1;
            objMultiShiftAttendanceLogs.MultiShiftId2 = App_Shift_MultiShiftId2;
            objMultiShiftAttendanceLogs.MultiShiftId3 = App_Shift_MultiShiftId3;
            objMultiShiftAttendanceLogs.MultiShiftId4 = App_Shift_MultiShiftId4;
            objMultiShiftAttendanceLogs.MultiShiftId5 = App_Shift_MultiShiftId5;
            objMultiShiftAttendanceLogs.MultiShiftId6 = App_Shift_MultiShiftId6;
            objMultiShiftAttendanceLogs.MultiShiftId7 = App_Shift_MultiShiftId7;
            objMultiShiftAttendanceLogs.MultiShiftId8 = App_Shift_MultiShiftId8;
            objMultiShiftAttendanceLogs.MultiShiftId9 = App_Shift_MultiShiftId9;

            // For  Multishift count 1
            if (App_Shift_MultiShiftBeginTime1 > App_Shift_MultiShiftEndTime1.AddMinutes(Convert.ToDouble(App_MultiShift_PunchEndDuration1)))
            {
                // The flag is only ever set to true here and never cleared. A value that was true
                // before this call stays true even if this slot's shift does not cross midnight.
                APP_MultiShift_IsEndOnNextDay1 = true;
            }
            // For Multishift count 2
            if (App_Shift_MultiShiftBeginTime2 > App_Shift_MultiShiftEndTime2.AddMinutes(Convert.ToDouble(App_MultiShift_PunchEndDuration2)))
            {
                APP_MultiShift_IsEndOnNextDay2 = true;
            }
            // Slot 3 next-day test. Adding PunchEndDuration to the end means a late-punch margin
            // that reaches past the begin time does not count as crossing midnight.
            if (App_Shift_MultiShiftBeginTime3 > App_Shift_MultiShiftEndTime3.AddMinutes(Convert.ToDouble(App_MultiShift_PunchEndDuration3)))
            {
                APP_MultiShift_IsEndOnNextDay3 = true;
            }
            // Slot 4 next-day test, using the unwidened begin time and the end time extended by
            // PunchEndDuration minutes.
            if (App_Shift_MultiShiftBeginTime4 > App_Shift_MultiShiftEndTime4.AddMinutes(Convert.ToDouble(App_MultiShift_PunchEndDuration4)))
            {
                APP_MultiShift_IsEndOnNextDay4 = true;
            }
            // Slot 5 next-day test. Because this method stores begin and end on the same date,
            // begin being later than the extended end is the only sign that the shift crosses
            // midnight.
            if (App_Shift_MultiShiftBeginTime5 > App_Shift_MultiShiftEndTime5.AddMinutes(Convert.ToDouble(App_MultiShift_PunchEndDuration5)))
            {
                APP_MultiShift_IsEndOnNextDay5 = true;
            }
            // Slot 6 next-day test; the rule is the same as for slot 1.
            if (App_Shift_MultiShiftBeginTime6 > App_Shift_MultiShiftEndTime6.AddMinutes(Convert.ToDouble(App_MultiShift_PunchEndDuration6)))
            {
                APP_MultiShift_IsEndOnNextDay6 = true;
            }
            // Slot 7 next-day test; the rule is the same as for slot 1.
            if (App_Shift_MultiShiftBeginTime7 > App_Shift_MultiShiftEndTime7.AddMinutes(Convert.ToDouble(App_MultiShift_PunchEndDuration7)))
            {
                APP_MultiShift_IsEndOnNextDay7 = true;
            }
            // Slot 8 next-day test; the rule is the same as for slot 1.
            if (App_Shift_MultiShiftBeginTime8 > App_Shift_MultiShiftEndTime8.AddMinutes(Convert.ToDouble(App_MultiShift_PunchEndDuration8)))
            {
                APP_MultiShift_IsEndOnNextDay8 = true;
            }
            // Slot 9 next-day test. This is the last step of the method; code that reads these
            // flags relies on them to know which end times belong to the following day.
            if (App_Shift_MultiShiftBeginTime9 > App_Shift_MultiShiftEndTime9.AddMinutes(Convert.ToDouble(App_MultiShift_PunchEndDuration9)))
            {
                APP_MultiShift_IsEndOnNextDay9 = true;
            }
        }
    }
}
