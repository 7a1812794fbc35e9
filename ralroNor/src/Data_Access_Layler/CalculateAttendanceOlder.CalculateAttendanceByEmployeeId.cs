/*
 * Builds one employee's attendance record for one date from the device punch logs held in the
 * instance's DataTables. It first resets the shared App_Shift_ fields to midnight and zero values.
 * Then it does one of two things: for an employee that is disabled, past the DOR date or before
 * the DOJ date, it deletes any stored AttendanceLogs row for that date; otherwise it passes the
 * day's punches through a chain of filters into an AttendanceLogs object. That chain removes
 * device ids 1 and 3, repeated punches, and punches outside the begin and end windows, clamps
 * early and late punches, numbers alternate-device punches as in and out, and can reduce the list
 * to the first and last punch. The punch view, the flexi-shift table and the App_ fields are
 * instance state rather than parameters, so the order of the helper calls decides what each helper
 * finds in them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using eTimeMate;
using System.Web;


namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// AttendanceDate must be a date string that Convert.ToDateTime accepts once " 00:00" is
        /// appended, and that DataView filters can compare with LogDate. EmployeeId must parse as
        /// Int32.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, string AttendanceDate)
        {
            // These assignments reset per-call shift state on the instance, so values set for an
            // earlier employee or date cannot carry into this calculation; helpers called below
            // may overwrite them.
            IsShiftCalculatedFromAutoShift = false;

            App_Shift_ShiftId = 3;

            // Every time field starts at midnight of AttendanceDate, so begin, end and break times
            // are zero-length until a helper sets a shift.
            App_Shift_BeginTime = System.Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_EndTime = System.Convert.ToDateTime(AttendanceDate + " 00:00");

            App_Shift_Break1 = false;
            App_Shift_Break2 = false;

            App_Shift_Break1BeginTime = System.Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break1EndTime = System.Convert.ToDateTime(AttendanceDate + " 00:00");

            App_Shift_Break2BeginTime = System.Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break2EndTime = System.Convert.ToDateTime(AttendanceDate + " 00:00");

            App_Shift_FlexiShiftNextDayEndTime = System.Convert.ToDateTime(AttendanceDate + " 00:00");

            App_Shift_PunchEndDuration = 0;
            App_Global_IsMarkedAsLOP = false;

            App_Shift_PunchBeginDuration = 0;
            App_Shift_ShiftDuration = 0;
            App_Shift_Break1Duration = 0;
            App_Shift_FlexiShiftBreakDuration = 0;
            App_Shift_Break2Duration = 0;

            App_Shift_IsPunchBeginDuration = false;
            App_Shift_IsPunchEndDuration = false;

            App_Shift_IsGraceTimeApplicable = false;
            App_Shift_GraceTime = 0;

            App_Shift_IsPartialDay = false;
            App_Shift_IsPartialDayApplicable = false;
            App_Shift_PartialDay = "";
            App_Shift_HalfDayDays = "";
            App_Shift_IsPartialDay2Applicable = false;
            App_Shift_PartialDay2 = "";
            App_Shift_HalfDay2Days = "";

            App_Shift_PartialDayBeginTime = System.Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_PartialDayEndTime = System.Convert.ToDateTime(AttendanceDate + " 00:00");


            App_Shift_IsEndOnNextDay = false;

            App_Shift_IsMarkHalfDayTime = false;
            App_Shift_MarkHalfDayTime = System.Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_HalfDayStartFrom = System.Convert.ToDateTime(AttendanceDate + " 00:00");

            App_Shift_HalfDayGraceTime = 0;

            // "Static" is the default schedule type for a shift that no helper changes.
            App_Shift_ShiftScheduleType = "Static";

            App_Shift_IsFlexiShiftEndNextDay = false;

            // This object collects every result of the calculation and is the only argument passed
            // to the helpers below.
            ralroNor.ClassObj.AttendanceLogs objAttendanceLogs = new ralroNor.ClassObj.AttendanceLogs();
            objAttendanceLogs.AttendanceDate = AttendanceDate;
            objAttendanceLogs.EmployeeId = Convert.ToInt32(EmployeeId);
            // Shift id 3 is the starting value; the absent branch near the end resets to the same
            // value when the shift came from auto-shift.
            objAttendanceLogs.ShiftId = 3;

            objAttendanceLogs.LateByAdjustment = 0;
            objAttendanceLogs.EarlyByAdjustment = 0;
            objAttendanceLogs.LateComEarlygoingAdjustment = 0;

            // If no employee row matches, objEmpRow is null and the else branch runs, so an
            // unknown employee is still calculated rather than cleared.
            DataRow objEmpRow = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
            // An employee is skipped when RecordStatus is 0, when DOR is before the date, or when
            // DOJ is after it. For example, DOJ 2 days after AttendanceDate puts the date before
            // joining.
            if (objEmpRow != null && (Convert.ToInt16(objEmpRow["RecordStatus"]) == 0
                || Convert.ToDateTime(objEmpRow["DOR"]) < Convert.ToDateTime(AttendanceDate)
                || Convert.ToDateTime(objEmpRow["DOJ"]) > Convert.ToDateTime(AttendanceDate))
                )
            {
                // Only the first stored row matching the date is looked up, and its database row
                // is deleted. When there is no match, nothing is deleted and nothing is
                // calculated.
                DataRow drAttendanceLogs = Local_AttendanceLogsDetails.Select("AttendanceDate='" + objAttendanceLogs.AttendanceDate + "'").FirstOrDefault();
                Int64 LngAttendanceLogId = 0;

                if (drAttendanceLogs != null)
                {
                    LngAttendanceLogId = Convert.ToInt64(drAttendanceLogs["AttendanceLogId"]);
                    string query = "Delete from AttendanceLogs where AttendanceLogId=" + LngAttendanceLogId;
                    eTime_ExecuteNonQuery(query);
                }
            }
            else
            {
                // The first window covers the whole calendar day, 00:00 to 23:59, in ascending
                // LogDate order. It still includes device ids 1 and 3 at this point.
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + AttendanceDate + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);
                // Deletes are enabled because rows are later removed from views by index.
                objAttCalculationPunchDataView.AllowDelete = true;
                // The holiday, weekly-off and special-off checks run before device ids 1 and 3 are
                // filtered out, so they see the unfiltered day view.
                IsHoliday(objAttendanceLogs);
                IsWeeklyOff(objAttendanceLogs);
                IsOnSpecialOff(objAttendanceLogs);
                // Remove Updation Attandance
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                //End

                GetEmployeeShiftId(objAttendanceLogs);

                // Leave is checked after GetEmployeeShiftId, so it runs with whatever shift state
                // that call leaves.
                IsOnLeave(objAttendanceLogs);

                // For a fixed shift that ends on the next day, the window runs from 00:00 of
                // AttendanceDate to App_Shift_EndTime plus App_Shift_PunchEndDuration. This uses
                // the end duration as it stands now, before it is recomputed further down.
                if (App_Shift_IsFlexiShiftEndNextDay == false && App_Shift_IsEndOnNextDay == true)
                {
                    // This view is live over Employee_DeviceLogsDetails. The next line copies it
                    // with ToTable before rows are removed from that table, and without the copy
                    // the removal below would empty the view.
                    objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

                    // Remove Updation Attandance
                    objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);



                    // These are the same rows selected without the device filter, so rows from
                    // device ids 1 and 3 in the window are removed too.
                    DataRow[] objDataRowDuplicate = Employee_DeviceLogsDetails.Select("LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);

                    // Removing the rows from Employee_DeviceLogsDetails means any later filter on
                    // that table, including the flexi reload further down, no longer sees punches
                    // counted for this date.
                    foreach (DataRow drRemoveRows in objDataRowDuplicate)
                    {
                        DataRow objDataRow = drRemoveRows as DataRow;
                        Employee_DeviceLogsDetails.Rows.Remove(objDataRow);
                    }

                }

                // The partial-day check runs after the shift and the punch window are settled.
                isAttPartialDay(objAttendanceLogs);

                // PunchRecords is only filled later from the final punches, while the other three
                // strings record every punch of the day window.
                String PunchRecords = "";
                String PunchDirections = "";
                String PunchDevicesName = "";
                String ReportPushRecords = "";
                // An empty table makes the flexi calculation at the end skip unless one of the
                // reloads below fills it.
                objAttCalculationPunchForFlexishift = new DataTable();


                // Everything up to the absent check runs only when the window has at least one
                // punch; with none, the flow goes straight to the flexi and status steps.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    foreach (DataRowView objDataRow in objAttCalculationPunchDataView)
                    {
                        
                        PunchDirections = PunchDirections + objDataRow["AttDirection"].ToString().Trim() + ",";
                        PunchDevicesName = PunchDevicesName + objDataRow["DeviceSName"].ToString() + ",";
                        // Each entry reads time(direction) plus a device suffix, "ME" for device
                        // id 5 and "OD" for device id 2. For example, an "in" punch at 09:02:15
                        // from device 5 gives "09:02:15(in)ME,".
                        ReportPushRecords = ReportPushRecords + Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm:ss") + "(" + (objDataRow["AttDirection"].ToString().Trim()) + ")" + (objDataRow["DeviceId"].ToString() == "5" ? "ME" : objDataRow["DeviceId"].ToString() == "2" ? "OD" : "") + ",";

                    }

                    objAttendanceLogs.PunchDirections = PunchDirections;
                    objAttendanceLogs.PunchDevicesName = PunchDevicesName;
                    objAttendanceLogs.ReportPunchRecords = ReportPushRecords;


                    // The flexi table starts as a copy of all punches in the window, taken before
                    // deduplication and the window filters change the view.
                    objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchDataView.ToTable()).ToTable();

                    // For a flexi shift ending on the next day, the table is reloaded to cover up
                    // to App_Shift_FlexiShiftNextDayEndTime plus one day, still without device ids
                    // 1 and 3.
                    if (App_Shift_IsFlexiShiftEndNextDay == true)
                    {
                        objAttCalculationPunchForFlexishift = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();

                        // Remove Updation Attandance
                        objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                    }

                    // To delete repeated punch within the minimum difference between two punches
                    for (int i = 1; i < objAttCalculationPunchDataView.Count; i++)
                    {
                        // Each punch is compared with the punch kept before it, using the minute
                        // difference that CommonFunction.DateDiff returns for their LogDate
                        // strings.
                        double timediff = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objAttCalculationPunchDataView[i - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(objAttCalculationPunchDataView[i]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));

                        // Suppose the setting is 5 and the punches are 09:00, 09:03 and 09:07.
                        // Then 09:03 is dropped, and 09:07 is compared with 09:00 (7 minutes) and
                        // kept.
                        if (App_MasterSettings_MinDiffBetweenTwoPunch >= timediff)
                        {
                            string fortime = Convert.ToDateTime(objAttCalculationPunchDataView[i]["LogDate"]).ToString("HH:mm:ss");
                            // The dropped punch stays in the report text but loses its direction
                            // marker. Replace changes every occurrence of that time, not only the
                            // first.
                            ReportPushRecords = ReportPushRecords.Replace(fortime + "(in)", fortime);
                            ReportPushRecords = ReportPushRecords.Replace(fortime + "(out)", fortime);
                            ReportPushRecords = ReportPushRecords.Replace(fortime + "()", fortime);
                            objAttCalculationPunchDataView.Delete(i);
                            // Stepping i back after Delete makes the next row, which has shifted
                            // into index i, be compared with the same kept predecessor.
                            i = i - 1;
                        }
                    }





                    // This stores the report string with the direction markers of the repeated
                    // punches removed.
                    objAttendanceLogs.ReportPunchRecords = ReportPushRecords;


                    // Start Updation Attandance
                    // To delete punch oldar than shiftBegin time
                    if (App_Shift_IsPunchBeginDuration == true)
                    {
                        // Keeps punches no more than App_Shift_PunchBeginDuration minutes before
                        // App_Shift_BeginTime, taking DateDiff as the second time minus the first.
                        // With a begin time of 09:00 and a duration of 60, 07:30 (90) is dropped,
                        // while 08:15 (45) and 10:00 (-60) stay.
                        var rowPunch = from objDataRow in objAttCalculationPunchDataView.ToTable().AsEnumerable()
                                       where CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objDataRow["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(App_Shift_BeginTime).ToString("yyyy-MM-dd HH:mm:ss")) <= App_Shift_PunchBeginDuration
                                       select objDataRow;

                        // CopyToDataTable throws on an empty sequence, so an empty result is
                        // replaced with an empty DataView.
                        if (rowPunch.Count() > 0)
                            objAttCalculationPunchDataView = rowPunch.CopyToDataTable().DefaultView;
                        else
                            objAttCalculationPunchDataView = new DataView();
                    }
                    else
                    {
                        //If master setting  for punch begin duration > -1 (24 hours , else no need delete punch when late comming)

                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        {
                            // Same begin-window filter using the master setting; a negative master
                            // value skips this filter entirely.
                            var rowPunch = from objDataRow in objAttCalculationPunchDataView.ToTable().AsEnumerable()
                                           where CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objDataRow["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(App_Shift_BeginTime).ToString("yyyy-MM-dd HH:mm:ss")) <= App_MasterSettings_PunchBeginDuration
                                           select objDataRow;


                            if (rowPunch.Count() > 0)
                                objAttCalculationPunchDataView = rowPunch.CopyToDataTable().DefaultView;
                            else
                                objAttCalculationPunchDataView = new DataView();
                        }
                    }




                    // To delete punch after shiftEnd time
                    if (App_Shift_IsPunchEndDuration != true)
                    {
                        // When the shift has no end duration of its own, it is derived as the gap
                        // from the shift end to the next day's shift begin, minus the begin
                        // duration.
                        string Shift_EndTime = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
                        string Shift_NextdayBeginTime = App_Shift_BeginTime.AddDays(1).ToString("yyyy-MM-dd HH:mm");
                        double diffTime = CommonFunction.DateDiff(DateInterval.Minute, Shift_EndTime, Shift_NextdayBeginTime);

                        int xPunchBeginDuration = 0;
                        // The shift's begin duration wins when it is nonzero; otherwise the master
                        // value is used.
                        if (App_Shift_PunchBeginDuration != 0) xPunchBeginDuration = App_Shift_PunchBeginDuration; else xPunchBeginDuration = App_MasterSettings_PunchBeginDuration;

                        // For a 09:00–18:00 shift with a begin duration of 60, the gap is 900
                        // minutes, giving 840. The end window then closes at 08:00 the next day,
                        // where the next day's begin window opens.
                        App_Shift_PunchEndDuration =  Convert.ToInt16(diffTime) - xPunchBeginDuration;
                    }

                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // Keeps punches at most App_Shift_PunchEndDuration minutes after
                        // App_Shift_EndTime; earlier punches give negative differences and stay.
                        var rowPunch = from objDataRow in objAttCalculationPunchDataView.ToTable().AsEnumerable()
                                       where CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(objDataRow["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss")) <= App_Shift_PunchEndDuration
                                       select objDataRow;

                        if (rowPunch.Count() > 0)
                            objAttCalculationPunchDataView = rowPunch.CopyToDataTable().DefaultView;
                        else
                            objAttCalculationPunchDataView = new DataView();
                    }



                    // When early punches are not counted, every punch before the shift begin is
                    // replaced by one synthetic "in" at App_Shift_BeginTime.
                    if (App_Category_IsConsiderEarlyComingPunch == false)
                    {
                        if (objAttCalculationPunchDataView.Count > 0)
                        {

                            bool Status = false;
                            int DeviceId = 0;
                            string DeviceSName = "";

                            var rowPunchEarly = from objDataRow in objAttCalculationPunchDataView.ToTable().AsEnumerable()
                                                where Convert.ToDateTime(objDataRow["LogDate"]) < App_Shift_BeginTime
                                                select objDataRow;
                            if (rowPunchEarly.Count() > 0)
                            {
                                Status = true;
                                // The synthetic punch takes its device from the last early punch,
                                // since the rows are in ascending time order.
                                DeviceId = Convert.ToInt16(rowPunchEarly.Last()["DeviceId"]);
                                DeviceSName = Convert.ToString(rowPunchEarly.Last()["DeviceSName"]);
                            }


                            // For a 09:00 begin with punches at 08:40, 08:55 and 13:00, only 13:00
                            // is kept here. A 09:00 "in" carrying the 08:55 device is added below.
                            var rowPunch = from objDataRow in objAttCalculationPunchDataView.ToTable().AsEnumerable()
                                           where Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_BeginTime
                                           select objDataRow;
                            if (rowPunch.Count() > 0)
                                objAttCalculationPunchDataView = rowPunch.CopyToDataTable().DefaultView;
                            else
                                objAttCalculationPunchDataView = new DataView();




                            if (Status == true)
                            {
                                if (objAttCalculationPunchDataView.Count == 0)
                                {
                                    // When no punch remains, a new table is built with the nine
                                    // columns in the same order that the index writes in the other
                                    // branch use.
                                    DataTable dt = new DataTable();
                                    dt.Columns.Add("EmployeeId", typeof(int));
                                    dt.Columns.Add("LogDate", typeof(DateTime));
                                    dt.Columns.Add("DeviceId", typeof(short));
                                    dt.Columns.Add("Duration", typeof(short));
                                    dt.Columns.Add("Remarks", typeof(string));
                                    dt.Columns.Add("AttDirection", typeof(string));
                                    dt.Columns.Add("StatusCode", typeof(string));

                                    dt.Columns.Add("WorkCode", typeof(string));
                                    dt.Columns.Add("DeviceSName", typeof(string));
                                    dt.Rows.Add(objAttendanceLogs.EmployeeId, (App_Shift_BeginTime), DeviceId, 0, "", "in", "0", "0", DeviceSName);
                                    objAttCalculationPunchDataView = new DataView(dt);
                                }
                                else
                                {
                                    // The positional writes assume the view's table has the column
                                    // order EmployeeId, LogDate, DeviceId, Duration, Remarks,
                                    // AttDirection, StatusCode, WorkCode, DeviceSName.
                                    DataRowView objDataRow = objAttCalculationPunchDataView.AddNew();
                                    objDataRow[0] = objAttendanceLogs.EmployeeId;
                                    objDataRow[1] = App_Shift_BeginTime;
                                    objDataRow[2] = DeviceId;
                                    objDataRow[3] = 0;
                                    objDataRow[4] = "";
                                    objDataRow[5] = "in";
                                    objDataRow[6] = "0";
                                    objDataRow[7] = "0";
                                    objDataRow[8] = DeviceSName;
                                    // EndEdit commits the row from AddNew; until then it is not
                                    // part of the table, so ToTable and later reads would miss it.
                                    objDataRow.EndEdit();
                                    // This list holds only the synthetic time for now; it is
                                    // rebuilt from the view further down whenever the view has
                                    // rows.
                                    objAttendanceLogs.AttCalculationPunch = new List<DateTime>();

                                    objAttendanceLogs.AttCalculationPunch.Add(App_Shift_BeginTime);
                                }
                            }
                        }
                    }




                    // This mirrors the early-punch step: when late punches are not counted, the
                    // ones after App_Shift_EndTime become one synthetic "out" at the shift end.
                    if (App_Category_IsConsiderLateGoingPunch == false)
                    {
                        if (objAttCalculationPunchDataView.Count > 0)
                        {
                            bool Status = false;
                            int DeviceId = 0;
                            string DeviceSName = "";

                            // The synthetic "out" takes its device from the last punch after the
                            // shift end.
                            var rowPunchLate = from objDataRow in objAttCalculationPunchDataView.ToTable().AsEnumerable()
                                               where Convert.ToDateTime(objDataRow["LogDate"]) > App_Shift_EndTime
                                               select objDataRow;
                            if (rowPunchLate.Count() > 0)
                            {
                                Status = true;
                                DeviceId = Convert.ToInt16(rowPunchLate.Last()["DeviceId"]);
                                DeviceSName = Convert.ToString(rowPunchLate.Last()["DeviceSName"]);
                            }




                            // Only punches at or before App_Shift_EndTime are kept; a punch
                            // exactly at the end time is not counted as late.
                            var rowPunch = from objDataRow in objAttCalculationPunchDataView.ToTable().AsEnumerable()
                                           where Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_EndTime
                                           select objDataRow;
                            if (rowPunch.Count() > 0)
                            {

                                objAttCalculationPunchDataView = new DataView();
                                objAttCalculationPunchDataView = rowPunch.CopyToDataTable().DefaultView;
                            }
                            else
                                objAttCalculationPunchDataView = new DataView();





                            if (Status == true)
                            {
                                if (objAttCalculationPunchDataView.Count == 0)
                                {
                                    // A fresh nine-column table is built when no punch is left, in
                                    // the same column order as the early-punch case.
                                    DataTable dt = new DataTable();
                                    dt.Columns.Add("EmployeeId", typeof(int));
                                    dt.Columns.Add("LogDate", typeof(DateTime));
                                    dt.Columns.Add("DeviceId", typeof(short));
                                    dt.Columns.Add("Duration", typeof(short));
                                    dt.Columns.Add("Remarks", typeof(string));
                                    dt.Columns.Add("AttDirection", typeof(string));
                                    dt.Columns.Add("StatusCode", typeof(string));

                                    dt.Columns.Add("WorkCode", typeof(string));
                                    dt.Columns.Add("DeviceSName", typeof(string));
                                    dt.Rows.Add(objAttendanceLogs.EmployeeId, (App_Shift_EndTime), DeviceId, 0, "", "out", "0", "0", DeviceSName);
                                    objAttCalculationPunchDataView = new DataView(dt);
                                }
                                else
                                {
                                    // The row added here is committed by EndEdit, and the sort
                                    // below moves it into time order.
                                    DataRowView objDataRow = objAttCalculationPunchDataView.AddNew();
                                    objDataRow.BeginEdit();
                                    objDataRow[0] = objAttendanceLogs.EmployeeId;
                                    objDataRow[1] = (App_Shift_EndTime);
                                    objDataRow[2] = DeviceId;
                                    objDataRow[3] = 0;
                                    objDataRow[4] = "";
                                    objDataRow[5] = "out";
                                    objDataRow[6] = "0";
                                    objDataRow[7] = "0";
                                    objDataRow[8] = DeviceSName;
                                    objDataRow.EndEdit();
                                    objAttendanceLogs.AttCalculationPunch = new List<DateTime>();

                                    objAttendanceLogs.AttCalculationPunch.Add(App_Shift_EndTime);
                                }
                            }
                        }
                    }

                    // The synthetic rows were appended at the end, so sorting by LogDate puts them
                    // in time order before the in/out numbering and the first/last logic.
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        //sort filter punch
                        objAttCalculationPunchDataView.Sort = "LogDate";
                    }
                    // End Updation Attendance



                    //In and out mark if device type alternate
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // ToTable copies the rows in the current sort order, so this table lists
                        // punches by time.
                        Local_DeviceLogsDetails = objAttCalculationPunchDataView.ToTable();
                        // Alternet In out Start

                        DataRow[] drAlInOUtType = Global_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
                        // The trailing "0" keeps the in(...) list valid when no device has the
                        // alternate direction type. For example, devices 4 and 7 give "4,7,0".
                        string Alterdevices = "";
                        foreach (DataRow drAltdevices in drAlInOUtType)
                        {
                            Alterdevices = Alterdevices + drAltdevices["DeviceId"].ToString() + ",";
                        }
                        Alterdevices = Alterdevices + "0";


                        // Only punches from alternate devices are numbered; punches from other
                        // devices keep their stored direction and do not shift the count.
                        DataRow[] keyRows = Local_DeviceLogsDetails.Select("DeviceId in(" + Alterdevices + ")", "LogDate asc", DataViewRowState.CurrentRows);

                        for (int i = 0; i < keyRows.Length; i++)
                        {
                            DataRow drUpdate = keyRows[i]; drUpdate.BeginEdit();

                            // Alternate punches alternate in, out, in, out by ascending time. The
                            // report text is updated only where the punch had an empty direction
                            // "()".
                            if ((i % 2) == 0)
                            {
                                drUpdate["AttDirection"] = "in";
                                objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(drUpdate["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(drUpdate["LogDate"]).ToString("HH:mm:ss") + "(in)");
                            }
                            else
                            {
                                drUpdate["AttDirection"] = "out";
                                objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(drUpdate["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(drUpdate["LogDate"]).ToString("HH:mm:ss") + "(out)");
                            }


                            drUpdate.EndEdit();
                        }

                        // The rows were edited in place in Local_DeviceLogsDetails, so the view
                        // built from it carries the assigned directions.
                        objAttCalculationPunchDataView = Local_DeviceLogsDetails.AsDataView();


                    }

                    // Alternet In out End


                    //Re-insert Punch Directions
                    PunchDirections = "";
                    // The directions are rebuilt from the final punch list, replacing the list
                    // recorded before filtering.
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        foreach (DataRowView objDataRow in objAttCalculationPunchDataView)
                        {
                            PunchDirections = PunchDirections + objDataRow["AttDirection"].ToString().Trim() + ",";
                        }
                        objAttendanceLogs.PunchDirections = PunchDirections;
                    }

                    //Missed out punch
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // A day whose last remaining punch is "in", such as in, out, in, is
                        // flagged as a missed out punch.
                        int LastIndex = objAttCalculationPunchDataView.Count - 1;
                        if (Convert.ToString(objAttCalculationPunchDataView[LastIndex]["AttDirection"]).Equals("in"))
                        {

                            objAttendanceLogs.MissedOutPunch = 1;
                        }

                    }




                    // The missed-out flag is set before this step, so it stays set even when the
                    // trailing "in" is removed here.
                    if (App_Category_IsNeglectLastInPunch)
                    {

                        if (objAttCalculationPunchDataView.Count > 0)
                        {
                            int LastIndex = objAttCalculationPunchDataView.Count - 1;
                            if (Convert.ToString(objAttCalculationPunchDataView[LastIndex]["AttDirection"]).Equals("in"))
                            {
                                objAttCalculationPunchDataView.Delete(LastIndex);
                            }

                        }



                    }
                    
                    //Add punch with device sname
                    
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // PunchRecords uses HH:mm with the direction, for example
                        // "09:00(in),18:05(out),". It is filled only when punches remain.
                        foreach (DataRowView objDataRow in objAttCalculationPunchDataView)
                        {
                            PunchRecords = PunchRecords + Convert.ToDateTime(objDataRow["LogDate"]).ToString("HH:mm") + "(" + (objDataRow["AttDirection"].ToString().Trim()) + "),";
                        }
                        objAttendanceLogs.PunchRecords = PunchRecords;
                    }

                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // The calculation list is rebuilt from the final view, replacing any
                        // synthetic-only list set above.
                        objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                        foreach (DataRowView objDataRow in objAttCalculationPunchDataView)
                        {
                            objAttendanceLogs.AttCalculationPunch.Add(Convert.ToDateTime(objDataRow["LogDate"]));
                        }
                    }

                    //first last logic set punch 1 and punch max - 1
                    if (App_Category_IsConsiderFirstAndLastPunch && objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count > 1)
                    {

                        // With first and last punch enabled and at least two punches, only the
                        // first and last times are kept.
                        List<DateTime> CalPunch = new List<DateTime>();
                        CalPunch.Add(objAttendanceLogs.AttCalculationPunch[0]);
                        CalPunch.Add(objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);

                        objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                        objAttendanceLogs.AttCalculationPunch = CalPunch;

                        // Deleting from the second-to-last index down to 1 keeps indexes stable.
                        // With 4 rows, 2 and then 1 are deleted, leaving rows 0 and 3.
                        for (int i = objAttCalculationPunchDataView.Count - 2; i >= 1; i--)
                        {
                            objAttCalculationPunchDataView.Delete(i);
                        }
                    }


                    // In and out times come from the final view, so they reflect every filter
                    // above.
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(objAttendanceLogs);
                    }

                    // Work duration needs at least two punch times in the list.
                    if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count > 1)
                    {
                        GetEmployeeWorkDuration(objAttendanceLogs);
                    }

                    //If no punch marked as absent
                    if (objAttendanceLogs.PunchRecords.Contains("in") == false)
                    {
                        // A day with no "in" left in PunchRecords is zeroed as absent. An
                        // auto-shift day also has its shift reset to the starting id.
                        if (IsShiftCalculatedFromAutoShift == true)
                        {
                            objAttendanceLogs.ShiftId = 3;
                        }

                        objAttendanceLogs.InDeviceId = 3;
                        objAttendanceLogs.InTime = "00:00";
                        objAttendanceLogs.Duration = 0;
                        objAttendanceLogs.OverTime = 0;
                        objAttendanceLogs.OverTimeE = 0;
                        objAttendanceLogs.LateBy = 0;
                        objAttendanceLogs.EarlyBy = 0;
                    }
                }

                //Flexi Shift Calculation


                if (App_Category_FlexiShiftId > 0)
                {
                    // The flexi check reads the category's flexi shift; when that shift ends on
                    // the next day, the flexi table is reloaded from Employee_DeviceLogsDetails.
                    // This also runs when the day had no punches.
                    DataRow drFlexi = Global_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                    if (drFlexi != null)
                    {
                        // Rows removed in the next-day fixed-shift step above are no longer in the
                        // table this reload reads.
                        if (Convert.ToBoolean(drFlexi["IsFlexiShiftEndNextDay"]) == true)
                        {
                            objAttCalculationPunchForFlexishift = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();

                            // Remove Updation Attendance
                            objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                        }

                    }

                }


                // The flexi calculation runs only when the flexi table holds at least one punch.
                if (objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    CalculationforFlexiShift(objAttendanceLogs);
                }

                // The status step runs for every employee that reaches this branch, including days
                // with no punches. P1/P2/P3 status needs remaining punches.
                SetStatusAccordingEmployeeWorkDuration(objAttendanceLogs);
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    SetP1P2P3Status(objAttendanceLogs);
                }

            }
            

        }

        private void Message(string message)
        {
            // Appends one line to Log.txt in the application base directory; File.AppendAllText
            // creates the file when it does not exist.
            string path = AppDomain.CurrentDomain.BaseDirectory + "Log.txt";
            File.AppendAllText(path, message + Environment.NewLine);

        }

        #region Replace fisrt occurance
        /// <summary>
        /// Replaces only the first match of search in text, for example ("a,b,a", "a", "x") gives
        /// "x,b,a".
        /// </summary>
        public string ReplaceFirst(string text, string search, string replace)
        {
            int pos = text.IndexOf(search);
            // When search does not occur, the text is returned unchanged.
            if (pos < 0)
            {
                return text;
            }
            // The result joins the part before the match, the replacement, and everything after
            // the matched length.
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }
        #endregion
    }
}
