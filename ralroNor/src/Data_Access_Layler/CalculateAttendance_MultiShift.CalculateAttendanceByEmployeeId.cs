/*
 * Computes one employee's multi-shift attendance for a single date from device punch logs held in
 * class-level tables, then passes the result to AddEditEmployeeMultiAttendanceLogs. Control runs
 * through a fixed order: reset the per-shift fields, build the result object, stop for an inactive
 * or relieved employee, select the day's punches and run the holiday, weekly-off, leave and
 * special-off checks on them, then resolve shifts. For a shift ending on the next day, the punch
 * window is widened and those punches are removed from the shared log table. The selected punches
 * are then labelled, joined into display strings, thinned by the minimum punch gap and fed to the
 * in/out, per-shift status and save steps. The class fields it mutates (shift end times,
 * Employee_DeviceLogsDetails, Local_DeviceLogsDetails, objAttCalculationPunchDataView) are shared
 * with the helper methods it calls.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using ralroNor.ClassObj;
#endregion

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        #region Methods
        /// <summary>
        /// Works on one employee and one date per call. EmployeeId must parse as an integer.
        /// AttendanceDate is pasted into filter strings as text, followed by " 00:00" or " 23:59",
        /// so it must be a date string those filters and Convert.ToDateTime accept.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, string AttendanceDate)
        {
            // These are class-level fields, so they persist across calls on the same instance.
            // They are reset here so that a value left by an earlier employee or date is not seen
            // by the shift logic below.
            App_Shift_MultiShiftId1 = 1;
            App_Shift_MultiShiftId2 = 1;
            App_Shift_MultiShiftId3 = 1;
            App_Shift_MultiShiftId4 = 1;
            App_Shift_MultiShiftId5 = 1;
            App_Shift_MultiShiftId6 = 1;
            App_Shift_MultiShiftId7 = 1;
            App_Shift_MultiShiftId8 = 1;
            App_Shift_MultiShiftId9 = 1;

            // The nine next-day flags are read after GetEmployeeShiftId. Without this reset, a
            // true flag from an earlier call would widen this call's punch window.
            APP_MultiShift_IsEndOnNextDay1 = false;
            APP_MultiShift_IsEndOnNextDay2 = false;
            APP_MultiShift_IsEndOnNextDay3 = false;
            APP_MultiShift_IsEndOnNextDay4 = false;
            APP_MultiShift_IsEndOnNextDay5 = false;
            APP_MultiShift_IsEndOnNextDay6 = false;
            APP_MultiShift_IsEndOnNextDay7 = false;
            APP_MultiShift_IsEndOnNextDay8 = false;
            APP_MultiShift_IsEndOnNextDay9 = false;
            // This object collects every result of the calculation and is what gets saved at the
            // end.
            MultiShiftAttendanceLogs EmployeeAttandanceCalculation = new MultiShiftAttendanceLogs();
            EmployeeAttandanceCalculation.AttendanceDate = AttendanceDate;
            EmployeeAttandanceCalculation.EmployeeId = Convert.ToInt32(EmployeeId);
            // Initialisation runs before the status check. An employee who is skipped by that
            // check still gets this call but never reaches the save step.
            IntializeAttendancelogs(EmployeeAttandanceCalculation);
            // The employee must have a row in Global_EmployeeDetails, because indexing [0] on an
            // empty Select result throws. The calculation stops when RecordStatus is 0 or DOR is
            // earlier than the attendance date. For example, a DOR of the 10th skips the 11th
            // onwards but still calculates the 10th itself.
            if (Convert.ToInt32(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["RecordStatus"]) == 0 || Convert.ToDateTime(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["DOR"]) < Convert.ToDateTime(AttendanceDate))
            {
                // Returning here skips AddEditEmployeeMultiAttendanceLogs, so this method writes
                // nothing for that date.
                return;
            }

            #region The calculation of multi shift attendance
            // The first window runs from 00:00 to 23:59 on the attendance date.
            objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate
                                                + " 00:00' and LogDate <='" + AttendanceDate + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);
            // The day checks below receive this view. Deletion is enabled so they can act on its
            // rows.
            objAttCalculationPunchDataView.AllowDelete = true;
            // These four checks run on the full-day view before device filtering, so punches from
            // devices 1 and 3 are still present while they run.
            IsHoliday(EmployeeAttandanceCalculation);
            IsWeeklyOff(EmployeeAttandanceCalculation);
            IsOnLeave(EmployeeAttandanceCalculation);
            IsOnSpecialOff(EmployeeAttandanceCalculation);
            // ToTable makes a detached copy, so this view no longer tracks
            // Employee_DeviceLogsDetails. Devices 1 and 3 are dropped from it, and it stays sorted
            // by LogDate.
            objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
            // Shift resolution comes after the punch view is built, and the next-day flags tested
            // below depend on it.
            GetEmployeeShiftId(EmployeeAttandanceCalculation);
            // This is an else-if chain, so only the lowest-numbered shift whose end falls on the
            // next day is handled. If no flag is set, the same-day view from above is kept.
            if (APP_MultiShift_IsEndOnNextDay1 == true)
            {
                // This moves the stored end time itself forward a day, and the field keeps the new
                // value after this method returns. For example, an end of 06:00 on the attendance
                // date becomes 06:00 on the following day.
                App_Shift_MultiShiftEndTime1 = App_Shift_MultiShiftEndTime1.AddDays(1);
                // The window now runs from midnight of the attendance date to the shifted end time
                // plus PunchEndDuration1 minutes. With the 06:00 end above and a duration of 60,
                // it closes at 07:00 the next day.
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails
                    , "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime1.AddMinutes(App_MultiShift_PunchEndDuration1) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);

                // The same device filter as the same-day case is applied to the widened window,
                // again on a detached copy.
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

                // This selects the same rows straight from the shared table so that they can be
                // removed from it.
                DataRow[] dr1 = Employee_DeviceLogsDetails.Select(
                    "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime1.AddMinutes(App_MultiShift_PunchEndDuration1) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                // Removing the rows from Employee_DeviceLogsDetails means any later select on that
                // table, such as the next date's run, will not see these punches again. The view
                // built above is a detached copy, so it keeps them.
                foreach (DataRow dr in dr1)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(dr);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay2 == true)
            {
                // Shifts 2 to 9 repeat the shift 1 steps with their own end time and
                // PunchEndDuration. The excluded device ids in each pair are the shift number and
                // 3.
                App_Shift_MultiShiftEndTime2 = App_Shift_MultiShiftEndTime2.AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails
                    , "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime2.AddMinutes(App_MultiShift_PunchEndDuration2) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(2,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dr1 = Employee_DeviceLogsDetails.Select(
                    "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime2.AddMinutes(App_MultiShift_PunchEndDuration2) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow dr in dr1)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(dr);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay3 == true)
            {
                App_Shift_MultiShiftEndTime3 = App_Shift_MultiShiftEndTime3.AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails
                    , "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime3.AddMinutes(App_MultiShift_PunchEndDuration3) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(3,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dr1 = Employee_DeviceLogsDetails.Select(
                    "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime3.AddMinutes(App_MultiShift_PunchEndDuration3) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow dr in dr1)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(dr);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay4 == true)
            {
                App_Shift_MultiShiftEndTime4 = App_Shift_MultiShiftEndTime4.AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails
                    , "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime4.AddMinutes(App_MultiShift_PunchEndDuration4) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(4,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dr1 = Employee_DeviceLogsDetails.Select(
                    "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime4.AddMinutes(App_MultiShift_PunchEndDuration4) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow dr in dr1)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(dr);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay5 == true)
            {
                App_Shift_MultiShiftEndTime5 = App_Shift_MultiShiftEndTime5.AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails
                    , "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime5.AddMinutes(App_MultiShift_PunchEndDuration5) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(5,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dr1 = Employee_DeviceLogsDetails.Select(
                    "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime5.AddMinutes(App_MultiShift_PunchEndDuration5) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow dr in dr1)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(dr);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay6 == true)
            {
                App_Shift_MultiShiftEndTime6 = App_Shift_MultiShiftEndTime6.AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails
                    , "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime6.AddMinutes(App_MultiShift_PunchEndDuration6) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(6,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dr1 = Employee_DeviceLogsDetails.Select(
                    "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime6.AddMinutes(App_MultiShift_PunchEndDuration6) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow dr in dr1)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(dr);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay7 == true)
            {
                App_Shift_MultiShiftEndTime7 = App_Shift_MultiShiftEndTime7.AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails
                    , "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime7.AddMinutes(App_MultiShift_PunchEndDuration7) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(7,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dr1 = Employee_DeviceLogsDetails.Select(
                    "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime7.AddMinutes(App_MultiShift_PunchEndDuration7) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow dr in dr1)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(dr);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay8 == true)
            {
                App_Shift_MultiShiftEndTime8 = App_Shift_MultiShiftEndTime8.AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails
                    , "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime8.AddMinutes(App_MultiShift_PunchEndDuration8) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(8,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dr1 = Employee_DeviceLogsDetails.Select(
                    "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime8.AddMinutes(App_MultiShift_PunchEndDuration8) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow dr in dr1)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(dr);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay9 == true)
            {
                App_Shift_MultiShiftEndTime9 = App_Shift_MultiShiftEndTime9.AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails
                    , "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime9.AddMinutes(App_MultiShift_PunchEndDuration9) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(9,3)", "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] dr1 = Employee_DeviceLogsDetails.Select(
                    "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime9.AddMinutes(App_MultiShift_PunchEndDuration9) + "'"
                    , "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow dr in dr1)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(dr);
                }
            }
            // This takes a standalone copy of the chosen punches. The direction labels and the gap
            // deletions below change only this copy, not Employee_DeviceLogsDetails.
            Local_DeviceLogsDetails = objAttCalculationPunchDataView.ToTable();

            //check if the device type is direction then update the attDirection field
            DataRow[] drDevice = Global_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
            // For each alternate-direction device, that device's punches in this copy are labelled
            // by position, whatever direction they were logged with.
            foreach (DataRow objRow in drDevice)
            {
                // The ascending LogDate sort makes the position count follow time order within the
                // one device.
                DataRow[] drEmpDevice = Local_DeviceLogsDetails.Select("DeviceId=" + objRow["DeviceId"].ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                for (int i = 0; i < drEmpDevice.Length; i++)
                {
                    DataRow dr = drEmpDevice[i];
                    dr.BeginEdit();
                    // Even positions become "in" and odd positions "out". For example, punches at
                    // 08:00, 12:00 and 13:00 are labelled in, out and in.
                    if (i % 2 == 0)
                    {
                        dr["AttDirection"] = "in";
                    }
                    else
                    {
                        dr["AttDirection"] = "out";
                    }
                    dr.EndEdit();
                }
            }


            #region Builiding Punch record string
            // No sort is given, so the view keeps the copy's row order, which is ascending LogDate
            // from the sorted view it came from.
            objAttCalculationPunchDataView = new DataView(Local_DeviceLogsDetails);
            // The four strings are left empty when there are no punches. In that case they are not
            // copied to the result, which keeps whatever initialisation set.
            string sPunchRecords = "";
            string sPunchDirections = "";
            string sPunchDevicesName = "";
            string sReportPunchRecord = "";
            if (objAttCalculationPunchDataView.ToTable().Rows.Count > 0)
            {
                // Each entry ends with a comma, so the strings carry a trailing comma. These
                // strings are built before the minimum-gap pass, so they list punches that the
                // pass later deletes.
                foreach (DataRow rw in objAttCalculationPunchDataView.ToTable().Rows)
                {
                    sPunchDirections += rw["AttDirection"].ToString() + ",";
                    sPunchRecords += Convert.ToDateTime(rw["LogDate"]).ToString("HH:mm") + "(" + rw["AttDirection"].ToString() + "),";
                    sPunchDevicesName += rw["DeviceSName"].ToString() + ",";
                    // Only device ids 5 and 2 add a suffix. For example, 08:05 "in" on device 5
                    // becomes "08:05(in)ME,", while other devices add nothing after the direction.
                    sReportPunchRecord += Convert.ToDateTime(rw["LogDate"]).ToString("HH:mm") + "(" + rw["AttDirection"].ToString() + ")" + (
                                             rw["DeviceId"].ToString() == "5" ? "ME" :
                                             rw["DeviceId"].ToString() == "2" ? "OD" : "") + ",";
                }
                EmployeeAttandanceCalculation.PunchRecords = sPunchRecords;
                EmployeeAttandanceCalculation.PunchDirections = sPunchDirections;
                EmployeeAttandanceCalculation.PunchDevicesName = sPunchDevicesName;
                EmployeeAttandanceCalculation.ReportPunchRecords = sReportPunchRecord;
                // Each loop test and row read calls ToTable again. Rows deleted through the view
                // drop out of that table, so the indexes always refer to the surviving punches.
                for (int i = 1; i < objAttCalculationPunchDataView.ToTable().Rows.Count; i++)
                {
                    // The gap is measured in whole minutes between each punch and the one kept
                    // before it.
                    double iMinute = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView.ToTable().Rows[i - 1]["LogDate"].ToString(), objAttCalculationPunchDataView.ToTable().Rows[i]["LogDate"].ToString());
                    // A gap equal to the setting also counts as too close, and so does a gap of
                    // zero from duplicate timestamps.
                    if (App_MasterSettings_MinDiffBetweenTwoPunch >= iMinute)
                    {
                        // Deleting through the view marks the row deleted in
                        // Local_DeviceLogsDetails. Stepping i back compares the next punch with
                        // the same earlier one. With a setting of 5 and punches at 08:00, 08:03
                        // and 08:06, the 08:03 punch is removed and 08:06 is kept because it is 6
                        // minutes after 08:00.
                        objAttCalculationPunchDataView.Delete(i);
                        i--;
                    }
                }
                // This runs only when at least one punch was selected, and it sees the thinned
                // set.
                GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(EmployeeAttandanceCalculation);
            }
            #endregion

            // The nine duration-based status steps run whether or not any punches were found. Each
            // is skipped only when its shift is already marked "P".
            if (EmployeeAttandanceCalculation.MultiShift1StatusCode != "P")
            {
                SetStatusAccordingEmployeeWorkDurationForShift1(EmployeeAttandanceCalculation);
            }

            if (EmployeeAttandanceCalculation.MultiShift2StatusCode != "P")
            {
                SetStatusAccordingEmployeeWorkDurationForShift2(EmployeeAttandanceCalculation);
            }

            if (EmployeeAttandanceCalculation.MultiShift3StatusCode != "P")
            {
                SetStatusAccordingEmployeeWorkDurationForShift3(EmployeeAttandanceCalculation);
            }

            if (EmployeeAttandanceCalculation.MultiShift4StatusCode != "P")
            {
                SetStatusAccordingEmployeeWorkDurationForShift4(EmployeeAttandanceCalculation);
            }

            if (EmployeeAttandanceCalculation.MultiShift5StatusCode != "P")
            {
                SetStatusAccordingEmployeeWorkDurationForShift5(EmployeeAttandanceCalculation);
            }

            if (EmployeeAttandanceCalculation.MultiShift6StatusCode != "P")
            {
                SetStatusAccordingEmployeeWorkDurationForShift6(EmployeeAttandanceCalculation);
            }

            if (EmployeeAttandanceCalculation.MultiShift7StatusCode != "P")
            {
                SetStatusAccordingEmployeeWorkDurationForShift7(EmployeeAttandanceCalculation);
            }

            if (EmployeeAttandanceCalculation.MultiShift8StatusCode != "P")
            {
                SetStatusAccordingEmployeeWorkDurationForShift8(EmployeeAttandanceCalculation);
            }

            if (EmployeeAttandanceCalculation.MultiShift9StatusCode != "P")
            {
                SetStatusAccordingEmployeeWorkDurationForShift9(EmployeeAttandanceCalculation);
            }
            
            
            // The object is saved with whatever the steps above filled in, including the case
            // where no punches were found.
            AddEditEmployeeMultiAttendanceLogs(EmployeeAttandanceCalculation);
            #endregion
        }
        #endregion


    }
}
