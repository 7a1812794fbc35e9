/*
 * Recalculates one employee's attendance record for one date and saves it. It resets the shared
 * App_Shift_* fields and builds a fresh AttendanceLogs object. If the employee row marks the
 * employee as inactive, or the date falls outside the DOJ/DOR range, it deletes any stored record
 * and stops. Otherwise it narrows the employee's device punches in the shared
 * objAttCalculationPunchDataView through a chain of window filters. It adds synthetic in/out
 * punches at shift boundaries where the category settings call for them, and fills in blank
 * directions. From the result it builds the punch strings and punch-time list that the helper
 * methods use to derive in/out times, work duration, flexible-shift results and statuses, then
 * hands the log to AddEditEmployeeAttendanceLogs. The holiday, off-day, shift and leave helpers
 * run before the shift-window filters, which read the App_Shift_* fields.
 */
using eTimeMate;
using ralroNor.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Management;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        #region Calculate Attendance

        /// <summary>
        /// AttendanceDate gets a time appended and is parsed with Convert.ToDateTime. It is also
        /// pasted into DataTable filter strings, so it must be date text that both accept.
        /// EmployeeId must convert with Convert.ToInt32.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, string AttendanceDate)
        {
            // The App_Shift_* values are instance fields shared with the helper methods, so each
            // call resets them first. This stops a shift, break or partial-day setting from an
            // earlier employee or date from carrying into this calculation. Every time value
            // defaults to midnight of the attendance date.
            IsShiftCalculatedFromAutoShift = false;
            App_Shift_ShiftId = 3;
            App_Shift_BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break1 = false;
            App_Shift_Break2 = false;
            App_Shift_Break1BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break1EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break2BeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_Break2EndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_FlexiShiftNextDayEndTime = Convert.ToDateTime(AttendanceDate + " 00:00");

            //----------------Default shift punch duration
            App_Shift_PunchEndDuration = 0;

            //----------------Default shift punch duration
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
            App_Shift_PartialDayBeginTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_PartialDayEndTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_IsEndOnNextDay = false;
            App_Shift_IsMarkHalfDayTime = false;
            App_Shift_IsMarkHalfEarlyBy = false;
            App_Shift_MarkHalfDayTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_MarkHalfEarlyTime = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_HalfDayStartFrom = Convert.ToDateTime(AttendanceDate + " 00:00");
            App_Shift_IsFoundFromAutoShift = false;
            App_Shift_HalfDayGraceTime = 0;
            // Stays Static unless the attendance category has a flexible shift id, in which case
            // it is switched to Flexible further down.
            App_Shift_ShiftScheduleType = "Static"; //Static or Flexible
            App_Shift_Break1PunchBeginBefore = 0;
            App_Shift_Break1PunchEndAfter = 0;
            App_Shift_MinBreak1Duration = 0;
            App_Shift_IsFlexiShiftEndNextDay = false;

            // The log object collects every result of this run and is passed by reference to each
            // helper. The 1900-01-01 text is the placeholder for an absent in or out time; the
            // previous-day check below treats a value containing 1900-01-01 as "no out punch".
            AttendanceLogs objAttLog = new AttendanceLogs();
            objAttLog.AttendanceDate = AttendanceDate;
            objAttLog.EmployeeId = Convert.ToInt32(EmployeeId);
            objAttLog.ShiftId = 3;
            objAttLog.LateByAdjustment = 0;
            objAttLog.EarlyByAdjustment = 0;
            objAttLog.LateComEarlygoingAdjustment = 0;
            objAttLog.InTimeDateTime = "1900-01-01 00:00:00";
            objAttLog.OutTimeDateTime = "1900-01-01 00:00:00";

            //--------Calculate framework---------
            //-->Get Emploee row from emploeeDataRow, if emplyee is inactive on attendance then Delete emploee attLogs and rerurn

            //-->Get punches accroding Shift time punch filter
            //	-->get Holiday based on Job Location Id
            //	-->get WeeklyOff   based on Job Location Id
            //-->Get EMploee Shift Id
            //-->if Employee is fullday or partial leave 
            //-->check partial day
            //--Check punches acccording to attendance category
            //-->Asign intime / out time / InDevice id / OutDevice id
            //-->if object LogDetails.Count Is graterthan 1 then Calculate Work duration
            //		Check mininum work duration for full day and half day as per shift
            //		-->Set attendance status
            //-->Add Edit AttendanceLogs data for perticular date or Time.	
            //----End Calculation framework---------

            //-->Get Emploee row from emploeedata, if emplyee is inactive on attendance then Delete emploee attLogs and rerurn
            DataRow objEmployeeRow = objEmployeeDataRow;
            // The inactive check only runs when DOR has a value. If DOR is null, the calculation
            // continues even when RecordStatus is 0.
            if (objEmployeeRow != null && objEmployeeRow["DOR"] != DBNull.Value)
            {
                // The employee counts as out of range when RecordStatus is 0, when the date is
                // after DOR, or when it is before DOJ. For example, with DOR at 17:00 on one day,
                // the following day's calculation deletes that day's record and returns.
                if (Convert.ToInt32(objEmployeeRow["RecordStatus"]) == 0 || (
                    Convert.ToDateTime(objEmployeeRow["DOR"]) < Convert.ToDateTime(AttendanceDate) || Convert.ToDateTime(objEmployeeRow["DOJ"]) > Convert.ToDateTime(AttendanceDate)
                ))
                {
                    // The existing record is looked up in the cached table by date. If none is
                    // found, the method returns without touching the database.
                    DataRow foundAttRow = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + objAttLog.AttendanceDate + "'").FirstOrDefault();
                    long AttendanceLogId = 0;
                    if (foundAttRow != null)
                    {
                        AttendanceLogId = Convert.ToInt64(foundAttRow["AttendanceLogId"]);

                        // The row is removed from the main AttendanceLogs table and then from the
                        // month table. M_yyyy gives the month without a leading zero, an
                        // underscore and the four-digit year, so a March date targets
                        // AttendanceLogs_3_ plus the year. Errors from the month-table delete are
                        // ignored, so a month table that does not exist does not stop the return.
                        string deleteQuery = "Delete from AttendanceLogs where AttendanceLogId=" + AttendanceLogId;
                        eTime_ExecuteNonQuery(deleteQuery);

                        try
                        {
                            string CreatedTableName = "AttendanceLogs_" + Convert.ToDateTime(objAttLog.AttendanceDate).ToString("M_yyyy");
                            deleteQuery = "Delete from " + CreatedTableName + " where AttendanceLogId=" + AttendanceLogId;
                            eTime_ExecuteNonQuery(deleteQuery);
                        }
                        catch (Exception) { }
                    }
                    return; //end of function
                }
            }

            //-->Get punches accroding Shift time punch filter
            if (App_Category_FlexiShiftId > 0) App_Shift_ShiftScheduleType = "Flexible";

            // The first punch window is the whole calendar day, 00:00 to 23:59, sorted by LogDate
            // ascending.
            objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + AttendanceDate + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);
            objAttCalculationPunchDataView.AllowDelete = true;

            //	-->get Holiday based on Job Location Id
            IsHoliday(objAttLog);
            //	-->get WeeklyOff   based on Job Location Id
            IsWeeklyOff(objAttLog);
            //	-->get Special Weeklyoff   
            IsOnSpecialOff(objAttLog);
            //Delete UCN & ME punches
            objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

            //-->Get EMploee Shift Id
            GetEmployeeShiftId(objAttLog);

            //-->if Employee is onleave 
            IsOnLeave(objAttLog);

            // The next-day end flag is honoured only for Flexible schedules; for Static shifts it
            // is cleared.
            if(App_Shift_ShiftScheduleType=="Static")
            {
                App_Shift_IsFlexiShiftEndNextDay = false; //applicable only for Flexible shift
            }

            // For a non-flexible shift that ends on the next day, the day window is replaced so
            // that it reaches past midnight.
            if (App_Shift_IsFlexiShiftEndNextDay == false && App_Shift_IsEndOnNextDay)
            {
                // The previous day's stored record is fetched from the cached table using the date
                // one day earlier in yyyy-MM-dd form.
                DataRow objAttPrev = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttLog.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttLog.EmployeeId).FirstOrDefault(); //get privous next day attendace
                // This branch applies only when the shift came from the auto-shift lookup and the
                // previous day's shift began later than it ended, meaning it crossed midnight.
                if (App_Shift_IsFoundFromAutoShift && objAttPrev != null
                    && objAttPrev["BeginTime"] != DBNull.Value && objAttPrev["EndTime"] != DBNull.Value && Convert.ToDateTime(objAttPrev["Begintime"]) > Convert.ToDateTime(objAttPrev["Endtime"])
                    )
                {
                    //here match with pervious day shift endtime,next day begintime
                    if (objAttPrev["OutTime"] != DBNull.Value)
                    {
                        string lastPunchOutTime = objAttPrev["OutTime"].ToString();
                        string lastPunchInTime = objAttPrev["InTime"].ToString();
                        int ShiftId = Convert.ToInt32(objAttPrev["ShiftId"]);
                        ShiftManagement obj = new ShiftManagement();
                        // The window starts after the previous shift's end plus that shift's own
                        // punch-end allowance and the minimum gap between punches. For example, an
                        // end of 06:00 with a 60-minute allowance and a 5-minute gap takes punches
                        // after 07:05 on the attendance date, up to 23:59 of the next day.
                        int ShiftPunchEndDuration = obj.GetPunchEndDurationByShiftId(ShiftId);
                        string PreviousShiftEndTime = Convert.ToDateTime(objAttPrev["EndTime"]).AddMinutes(ShiftPunchEndDuration).ToString("HH:mm");

                        // If the previous record has no OutTime, the view is left as it was before
                        // this branch.
                        objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate > '" + Convert.ToDateTime(objAttLog.AttendanceDate + " " + PreviousShiftEndTime).AddMinutes(App_MasterSettings_MinDiffBetweenTwoPunch).ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + Convert.ToDateTime(objAttLog.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59'", "LogDate asc", DataViewRowState.CurrentRows);
                    }
                }
                else
                {
                    // The window runs from 00:00 of the date to the shift end plus the punch-end
                    // allowance. For example, an end of 06:00 on the next day with a 120-minute
                    // allowance takes punches up to 08:00 that day.
                    objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
                }

                //Delete UCN & ME punches//
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);
            }

            // When the category checks till last out, this window replaces any set above. It runs
            // from the shift begin minus the punch-begin allowance to the shift end plus the
            // punch-end allowance.
            if (App_Category_IsCheckTillLastOut)
            {
                //check all employee punch record till last out found from that attendance date 
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration).ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows);

                // If the previous day recorded an out time, only punches strictly after it are
                // kept. A morning punch already used as yesterday's out therefore does not count
                // again today. For example, a previous out at 06:10 leaves only punches after
                // 06:10.
                DataRow objAttPrev = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttLog.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttLog.EmployeeId).FirstOrDefault(); //get privous attedance
                if (objAttPrev != null && objAttPrev["BeginTime"] != DBNull.Value && objAttPrev["EndTime"] != DBNull.Value) //if privous day shift begin-end time not null then check time is graterThan  or not 
                {
                    //check privous day attendace had outtime or not
                    string PrivousDayOutTime = (objAttPrev["OutTimeDateTime"] != DBNull.Value) ? Convert.ToDateTime(objAttPrev["OutTimeDateTime"]).ToString("yyyy-MM-dd HH:mm:ss") : "1900-01-01 00:00";
                    if (objAttCalculationPunchDataView.Count > 0 && PrivousDayOutTime.Contains("1900-01-01") == false)
                    {
                        objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate > '" + PrivousDayOutTime + "'", "LogDate asc", DataViewRowState.CurrentRows); //get only today records not repeat yesterday  Important
                    }
                }
            }

            // The partial-day check runs after the punch window is final, and before the punches
            // are read.
            isAttPartialDay(objAttLog);

            //------All Work time punch records ---
            string PunchRecords = "";
            string PunchDirections = "";
            string PunchDevicesName = "";
            string ReportPunchRecords = "";
            // Reset on every run so that an earlier run's flexible punches are never passed to
            // CalculationforFlexiShift.
            objAttCalculationPunchForFlexishift = new DataTable();
            //----------------if any punch found------------------
            if (objAttCalculationPunchDataView.Count > 0)
            {
                // These strings are built from the window before de-duplication and shift
                // filtering. Each report entry reads HH:mm:ss(direction) plus a tag: ME for device
                // 5, OD for device 2, otherwise nothing. For example: 09:01:12(in)ME,
                foreach (DataRowView objAttPunch in objAttCalculationPunchDataView)
                {
                    //All Work time punch records
                    PunchDirections = PunchDirections + objAttPunch["AttDirection"].ToString().Trim() + ",";
                    PunchDevicesName = PunchDevicesName + objAttPunch["DeviceSName"].ToString() + ",";
                    ReportPunchRecords = ReportPunchRecords + Convert.ToDateTime(objAttPunch["LogDate"]).ToString("HH:mm:ss") + "(" + objAttPunch["AttDirection"].ToString().Trim() + ")" + (objAttPunch["DeviceId"].ToString() == "5" ? "ME" : objAttPunch["DeviceId"].ToString() == "2" ? "OD" : "") + ",";
                }
                objAttLog.PunchDirections = PunchDirections;
                objAttLog.PunchDevicesName = PunchDevicesName;
                objAttLog.ReportPunchRecords = ReportPunchRecords;

                // The flexible-shift calculation works on a copy of the punches taken at this
                // point, before close duplicates and out-of-shift punches are removed.
                objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchDataView.ToTable()).ToTable();

                // A flexible shift that ends next day instead gets every punch from 00:00 of the
                // date up to the next-day end time plus one day, excluding devices 1 and 3.
                if (App_Shift_IsFlexiShiftEndNextDay)
                {
                    //modified 07-06-2018 for repeat flexi shift punches
                    objAttCalculationPunchForFlexishift = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();

                    objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                }

                //If delta time difference between two punches is not more than MinDiffBetweenTwoPunch minutes than delete delta Punch
                for (int i = 1; i < objAttCalculationPunchDataView.Count; i++)
                {
                    double DiffMinute = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[i - 1]["LogDate"].ToString(), objAttCalculationPunchDataView[i]["LogDate"].ToString());
                    if (App_MasterSettings_MinDiffBetweenTwoPunch >= DiffMinute)
                    {
                        //---Change in PunchRecords
                        int DeviceId = Convert.ToInt16(objAttCalculationPunchDataView[i]["DeviceId"]);
                        if (DeviceId == 5)
                        {
                            continue; //for me records continue punch records 28-03-2018
                        }

                        string DeviceSName = objAttCalculationPunchDataView[i]["DeviceSName"].ToString();
                        string LogTime = Convert.ToDateTime(objAttCalculationPunchDataView[i]["LogDate"]).ToString("HH:mm:ss");

                        // The deleted punch stays in the report text but loses its direction tag.
                        // Replace acts on every occurrence of that time text.
                        ReportPunchRecords = ReportPunchRecords.Replace(LogTime + "(in)", LogTime);
                        ReportPunchRecords = ReportPunchRecords.Replace(LogTime + "(out)", LogTime);
                        ReportPunchRecords = ReportPunchRecords.Replace(LogTime + "()", LogTime);

                        objAttCalculationPunchDataView.Delete(i);
                        i--;
                    }
                }

                objAttLog.ReportPunchRecords = ReportPunchRecords;

                //IF is check till out is true
                DateTime findTillOutTime = Convert.ToDateTime("1900-01-01");
                // These hold the cut-off time for the till-last-out rule; they stay at 1900-01-01
                // and false when the rule is off.
                bool todayFOuntout = false;
                int i0 = 0;

                if (App_Category_IsCheckTillLastOut && objAttCalculationPunchDataView.Count > 0)
                {
                    // The earliest device 5 punch with direction out sets the cut-off. It takes
                    // priority over any other out punch.
                    DataRow hasMEOut = objAttCalculationPunchDataView.ToTable().Select("DeviceId=5 and AttDirection='" + "out" + "'").FirstOrDefault(); //if ME out found then fix the inout with these time out punch

                    if (hasMEOut != null)
                    {
                        findTillOutTime = Convert.ToDateTime(hasMEOut["LogDate"]);
                        todayFOuntout = true;
                    }
                    else
                    {
                        // Otherwise the first punch marked out sets the cut-off. The second punch
                        // is also taken as out when its direction is blank, so two blank punches
                        // give in then out. If no out is found, the last punch in the window is
                        // the cut-off, and every later punch is dropped.
                        foreach (DataRowView objAttPunch in objAttCalculationPunchDataView)
                        {
                            int DeviceId = Convert.ToInt16(objAttPunch["DeviceId"]);
                            string PunchReord = objAttPunch["AttDirection"].ToString();
                            if (i0 == 1 && PunchReord == "") PunchReord = "out";
                            if (PunchReord == "out")
                            {
                                findTillOutTime = Convert.ToDateTime(objAttPunch["LogDate"]);
                                todayFOuntout = true;
                                break;
                            }
                            i0++;
                        }
                    }
                    
                    if (todayFOuntout == false) findTillOutTime = Convert.ToDateTime(objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"]);
                    objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate<='" + findTillOutTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows); //get only today records if already get till todays out punch  IMPORTANT
                }

                if (App_Shift_IsFlexiShiftEndNextDay == false && App_Shift_IsEndOnNextDay) //for shifts that end on next date
                {
                    //Important--check all employee punch record till last out found...
                    if (App_Category_IsCheckTillLastOut == false) findTillOutTime = App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration);

                    DataRow[] PunchRows = Employee_DeviceLogsDetails.Select("LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + findTillOutTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows); //check all employee punch record till last out found...
                }

                // Static shifts are further limited to punches near the shift begin and end.
                // Flexible shifts skip this filtering.
                if (App_Shift_ShiftScheduleType == "Static")
                {
                    if (App_Shift_IsPunchBeginDuration)
                    {
                        // The difference is taken as second minus first, as the late-by use below
                        // does. A punch is kept when it is no more than the allowance before the
                        // shift begin; later punches give a negative difference and are kept. For
                        // example, with a 09:00 begin and 60 minutes, 08:15 is kept and 07:30 is
                        // dropped.
                        var logs = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where((DataRow objDataRow) => CommonFunction.DateDiff(DateInterval.Minute, objDataRow["LogDate"].ToString(), App_Shift_BeginTime.ToString()) <= App_Shift_PunchBeginDuration);
                        // An empty result becomes an empty DataView, whose Count is 0, so the
                        // later Count checks skip it.
                        if (logs.Count() > 0) objAttCalculationPunchDataView = logs.CopyToDataTable().DefaultView; else objAttCalculationPunchDataView = new DataView();
                    }
                    else
                    {
                        // Without a shift-level begin allowance, the master setting is used. A
                        // negative master value turns this filter off.
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        {
                            var logs = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where((DataRow objDataRow) => CommonFunction.DateDiff(DateInterval.Minute, objDataRow["LogDate"].ToString(), App_Shift_BeginTime.ToString()) <= App_MasterSettings_PunchBeginDuration);
                            if (logs.Count() > 0) objAttCalculationPunchDataView = logs.CopyToDataTable().DefaultView; else objAttCalculationPunchDataView = new DataView();
                        }
                    }

                    // Without a shift-level end allowance, one is derived: the minutes from shift
                    // end to the next day's begin, less the begin allowance. For example, a 09:00
                    // to 18:00 shift gives 900 minutes; minus 60 gives 840, so punches up to 08:00
                    // next day are kept.
                    if (App_Shift_IsPunchEndDuration == false)
                    {
                        string ShiftEndTime = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
                        string Day2BeginTime = App_Shift_BeginTime.AddDays(1).ToString("yyyy-MM-dd HH:mm");
                        double FindPunchEndDuration = CommonFunction.DateDiff(DateInterval.Minute, ShiftEndTime, Day2BeginTime);

                        int PunchBeginDuration = 0;
                        if (App_Shift_PunchBeginDuration != 0) PunchBeginDuration = App_Shift_PunchBeginDuration;
                        else PunchBeginDuration = App_MasterSettings_PunchBeginDuration;

                        App_Shift_PunchEndDuration = Convert.ToInt32(FindPunchEndDuration) - PunchBeginDuration;
                    }

                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        // This keeps punches no more than the end allowance after the shift end,
                        // measured as punch minus shift end.
                        var logs = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where((DataRow objDataRow) => CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime.ToString(), objDataRow["LogDate"].ToString()) <= App_Shift_PunchEndDuration);
                        if (logs.Count() > 0) objAttCalculationPunchDataView = logs.CopyToDataTable().DefaultView; else objAttCalculationPunchDataView = new DataView();
                    }
                }

                //---------------Common part for all punch activity---------------
                ReportPunchRecords = "";
                PunchDevicesName = "";
                foreach (DataRowView objAttPunch in objAttCalculationPunchDataView)
                {
                    string DeviceId = objAttPunch["DeviceId"].ToString(); //Is SD Name Punchrecords

                    string DeviceSName = "";
                    if (App_MasterSettings_IsSDNameInPRecords)
                    {
                        DataRow objDeviceRow = Master_DeviceDetails.Select("DeviceId=" + DeviceId).FirstOrDefault();
                        if (objDeviceRow != null) DeviceSName = objDeviceRow["DeviceSName"].ToString();
                        PunchDevicesName = PunchDevicesName + DeviceSName + ",";
                    }

                    ReportPunchRecords = ReportPunchRecords + Convert.ToDateTime(objAttPunch["LogDate"]).ToString("HH:mm:ss") + "(" + objAttPunch["AttDirection"].ToString().Trim() + ")" + (objAttPunch["DeviceId"].ToString() == "5" ? "ME" : objAttPunch["DeviceId"].ToString() == "2" ? "OD" : DeviceSName) + ",";
                }

                objAttLog.PunchDevicesName = PunchDevicesName;
                objAttLog.ReportPunchRecords = ReportPunchRecords;

                //-------------------FirstPunch--------------------
                if (App_Category_IsConsiderEarlyComingPunch == false)
                {
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        bool isFirstPunchInPri = false;
                        int FirstPunchDeviceId = 0;
                        string FirstPunchDeviceSName = "";
                        var logs = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where((DataRow objDataRow) => Convert.ToDateTime(objDataRow["LogDate"]) < App_Shift_BeginTime);
                        if (logs.Count() > 0)
                        {
                            //if first punch is in privious day---then include last last privious day as first punch
                            isFirstPunchInPri = true;
                            FirstPunchDeviceId = Convert.ToInt32(logs.Last()["DeviceId"]);
                            FirstPunchDeviceSName = Convert.ToString(logs.Last()["DeviceSName"]);
                        }

                        logs = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where((DataRow objDataRow) => Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_BeginTime);
                        if (logs.Count() > 0) objAttCalculationPunchDataView = logs.CopyToDataTable().DefaultView; else objAttCalculationPunchDataView = new DataView();

                        if (isFirstPunchInPri)
                        {
                            //-----If first punch is in privious day--then calculate including punches from previous day.
                            if (objAttCalculationPunchDataView.Count == 0)
                            {
                                // If no punch remains at or after the begin, a one-row table
                                // holding only the synthetic in punch becomes the view.
                                DataTable tbl = new DataTable();
                                tbl.Columns.Add("DeviceLogId", typeof(Int16));
                                tbl.Columns.Add("DownloadDate", typeof(DateTime));
                                tbl.Columns.Add("UserId", typeof(string));
                                tbl.Columns.Add("LogDate", typeof(DateTime));
                                tbl.Columns.Add("Direction", typeof(string));
                                tbl.Columns.Add("AlternateAttDirection", typeof(string));
                                tbl.Columns.Add("AttDirection", typeof(string));
                                tbl.Columns.Add("StatusCode", typeof(string));
                                tbl.Columns.Add("WorkCode", typeof(string));
                                tbl.Columns.Add("DeviceSName", typeof(string));
                                tbl.Columns.Add("DeviceId", typeof(Int16));
                                tbl.Columns.Add("SerialNumber", typeof(string));
                                tbl.Rows.Add(1, DateTime.Now, objEmployeeDataRow["EmployeeCodeInDevice"].ToString(), App_Shift_BeginTime, "in", "in", "in", "0", "0", FirstPunchDeviceSName, FirstPunchDeviceId, "");
                                objAttCalculationPunchDataView = new DataView(tbl);
                            }
                            else
                            {
                                // The positional writes assume the punch table's first twelve
                                // columns are in the same order as the table built above.
                                DataRowView row = objAttCalculationPunchDataView.AddNew();
                                row[0] = 1; row[1] = DateTime.Now; row[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString(); row[3] = App_Shift_BeginTime; row[4] = "in"; row[5] = "in"; row[6] = "in"; row[7] = "0"; row[8] = "0"; row[9] = FirstPunchDeviceSName; row[10] = FirstPunchDeviceId; row[11] = "";
                                row.EndEdit();

                                objAttLog.AttCalculationPunch = new List<DateTime>();
                                objAttLog.AttCalculationPunch.Add(App_Shift_BeginTime);
                            }
                        }
                    }
                }

                //-------------------LastPunch--------------------
                if (App_Category_IsConsiderLateGoingPunch == false)
                {
                    if (objAttCalculationPunchDataView.Count > 0)
                    {
                        bool isLastPunchInNex = false;
                        int LastPunchDeviceId = 0;
                        string LastPunchDeviceSName = "";
                        var logs = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where((DataRow objDataRow) => Convert.ToDateTime(objDataRow["LogDate"]) > App_Shift_EndTime);
                        if (logs.Count() > 0)
                        {
                            isLastPunchInNex = true;
                            LastPunchDeviceId = Convert.ToInt32(logs.Last()["DeviceId"]);
                            LastPunchDeviceSName = Convert.ToString(logs.Last()["DeviceSName"]);
                        }

                        logs = objAttCalculationPunchDataView.ToTable().AsEnumerable().Where((DataRow objDataRow) => Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_EndTime);
                        if (logs.Count() > 0)
                        {
                            objAttCalculationPunchDataView = new DataView();
                            objAttCalculationPunchDataView = logs.CopyToDataTable().DefaultView;
                        }
                        else objAttCalculationPunchDataView = new DataView();

                        if (isLastPunchInNex)
                        {
                            //-----If last punch is in next day--then calculate including punches from next day.
                            if (objAttCalculationPunchDataView.Count == 0)
                            {
                                DataTable tbl = new DataTable();
                                tbl.Columns.Add("DeviceLogId", typeof(Int16));
                                tbl.Columns.Add("DownloadDate", typeof(DateTime));
                                tbl.Columns.Add("UserId", typeof(string));
                                tbl.Columns.Add("LogDate", typeof(DateTime));
                                tbl.Columns.Add("Direction", typeof(string));
                                tbl.Columns.Add("AlternateAttDirection", typeof(string));
                                tbl.Columns.Add("AttDirection", typeof(string));
                                tbl.Columns.Add("StatusCode", typeof(string));
                                tbl.Columns.Add("WorkCode", typeof(string));
                                tbl.Columns.Add("DeviceSName", typeof(string));
                                tbl.Columns.Add("DeviceId", typeof(Int16));
                                tbl.Columns.Add("SerialNumber", typeof(string));
                                tbl.Rows.Add(1, DateTime.Now, objEmployeeDataRow["EmployeeCodeInDevice"].ToString(), App_Shift_EndTime, "out", "out", "out", "0", "0", LastPunchDeviceSName, LastPunchDeviceId, "");
                                objAttCalculationPunchDataView = new DataView(tbl);
                            }
                            else
                            {
                                // AddNew appends the row to the end of the view, which is why the
                                // view is sorted by LogDate next.
                                DataRowView row = objAttCalculationPunchDataView.AddNew();
                                row.BeginEdit(); row[0] = 1; row[1] = DateTime.Now; row[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString(); row[3] = App_Shift_EndTime; row[4] = "out"; row[5] = "out"; row[6] = "out"; row[7] = "0"; row[8] = "0"; row[9] = LastPunchDeviceSName; row[10] = LastPunchDeviceId; row[11] = "";
                                row.EndEdit();

                                objAttLog.AttCalculationPunch = new List<DateTime>();
                                objAttLog.AttCalculationPunch.Add(App_Shift_EndTime);
                            }
                        }
                    }
                }
                //-------------------------------------------------------

                if (objAttCalculationPunchDataView.Count > 0)
                {
                    //Sort Punch by LogDate
                    objAttCalculationPunchDataView.Sort = "LogDate";
                }

                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // Blank directions are filled by position among the punches from the devices
                    // listed in DeviceIds: even positions become in and odd positions become out.
                    // Three blank punches become in, out, in. The matching time in the report text
                    // gets the same tag.
                    Local_DeviceLogsDetails = objAttCalculationPunchDataView.ToTable();
                    DataRow[] foundRows;
                    //-------------- For Fix mispunch -------------
                    foundRows = Local_DeviceLogsDetails.Select("DeviceId in(" + DeviceIds + ")", "LogDate asc", DataViewRowState.CurrentRows);
                    for (int i = 0; i < foundRows.Length; i++)
                    {
                        DataRow objRow = foundRows[i];
                        //uncertain In/out record
                        if (string.IsNullOrWhiteSpace(objRow["AttDirection"].ToString()))
                        {
                            objRow.BeginEdit();
                            if (i % 2 == 0)
                            {
                                objRow["AttDirection"] = "in";
                                objAttLog.ReportPunchRecords = objAttLog.ReportPunchRecords.Replace(Convert.ToDateTime(objRow["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(objRow["LogDate"]).ToString("HH:mm:ss") + "(in)");
                            }
                            else
                            {
                                objRow["AttDirection"] = "out";
                                objAttLog.ReportPunchRecords = objAttLog.ReportPunchRecords.Replace(Convert.ToDateTime(objRow["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(objRow["LogDate"]).ToString("HH:mm:ss") + "(out)");
                            }
                            objRow.EndEdit();
                        }
                    }
                    // The edits were made on the copied table, so the view is rebuilt from it; the
                    // copy keeps the sorted order.
                    objAttCalculationPunchDataView = new DataView(Local_DeviceLogsDetails);
                }

                // The directions string is rebuilt after the blanks are filled.
                PunchDirections = "";
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    foreach (DataRowView objAttPunch in objAttCalculationPunchDataView) { PunchDirections = PunchDirections + objAttPunch["AttDirection"].ToString().Trim() + ","; }
                    objAttLog.PunchDirections = PunchDirections;
                }

                // This flag is set before the neglect-last-in rule runs, so it stays set even if
                // that trailing in punch is then removed.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    int lastPunch = objAttCalculationPunchDataView.Count - 1;
                    if (Convert.ToString(objAttCalculationPunchDataView[lastPunch]["AttDirection"]).Equals("in"))
                    {
                        objAttLog.MissedOutPunch = 1;
                    }
                }

                //If last punch is in for given date (or Neglect last in)
                if (App_Category_IsNeglectLastInPunch && objAttCalculationPunchDataView.Count > 0)
                {
                    int lastPunch = objAttCalculationPunchDataView.Count - 1;
                    if (Convert.ToString(objAttCalculationPunchDataView[lastPunch]["AttDirection"]).Equals("in"))
                    {
                        objAttCalculationPunchDataView.Delete(lastPunch);
                    }
                }

                //Create Punch records
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    foreach (DataRowView objAttPunch in objAttCalculationPunchDataView)
                    {
                        PunchRecords = PunchRecords + Convert.ToDateTime(objAttPunch["LogDate"]).ToString("HH:mm:ss") + "(" + objAttPunch["AttDirection"].ToString().Trim() + "),";
                    }
                    objAttLog.PunchRecords = PunchRecords;
                }

                //---------------Get Employee workDuration---------------
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    // The time list follows the view's order. The helper methods use it for in/out
                    // times and work duration.
                    objAttLog.AttCalculationPunch = new List<DateTime>();
                    foreach (DataRowView objAttPunch in objAttCalculationPunchDataView)
                    {
                        objAttLog.AttCalculationPunch.Add(Convert.ToDateTime(objAttPunch["LogDate"]));
                    }
                }

                //If is take first and last punch Only
                if (App_Category_IsConsiderFirstAndLastPunch && objAttLog.AttCalculationPunch != null && objAttLog.AttCalculationPunch.Count > 1)
                {
                    List<DateTime> FirstLastPunch = new List<DateTime>();
                    FirstLastPunch.Add(objAttLog.AttCalculationPunch[0]);
                    FirstLastPunch.Add(objAttLog.AttCalculationPunch[objAttLog.AttCalculationPunch.Count - 1]);
                    objAttLog.AttCalculationPunch = new List<DateTime>();
                    objAttLog.AttCalculationPunch = FirstLastPunch;
                }

                if (objAttCalculationPunchDataView.Count > 0)
                {
                    GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(objAttLog);
                }

                // Two or more punches give a work duration. A single punch only sets LateBy, and
                // only when it falls after the shift begin on a half-leave day (".50") or on a day
                // with no leave, off day, comp off or holiday flag.
                if (objAttLog.AttCalculationPunch != null && objAttLog.AttCalculationPunch.Count > 1) //when more than 1 punch records found
                {
                    GetEmployeeWorkDuration(objAttLog);
                }
                else if (objAttLog.AttCalculationPunch != null && objAttLog.AttCalculationPunch.Count == 1) //When only 1 punch records found
                {
                    if ((objAttLog.LeaveStatus == ".50" && objAttLog.AttCalculationPunch[0] > App_Shift_BeginTime) || (Convert.ToBoolean(objAttLog.IsOnLeave) == false && Convert.ToBoolean(objAttLog.WeeklyOff) == false && Convert.ToBoolean(objAttLog.IsOnCompOff) == false && Convert.ToBoolean(objAttLog.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttLog.Holiday) == false)
                        && (objAttLog.AttCalculationPunch[0] > App_Shift_BeginTime))
                    {
                        // A lateness below the grace time counts as zero. With a 09:00 begin and a
                        // 10-minute grace, 09:07 gives 0 and 09:25 gives 25.
                        double DiffMinute = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttLog.AttCalculationPunch[0]);
                        if (DiffMinute < App_Category_GraceTimeForLateComing) DiffMinute = 0;
                        objAttLog.LateBy = Convert.ToInt16(DiffMinute);
                    }
                }

                //No Punch MArking as LOP---------------------
                //Mark as LOP When no punch found on attendance date
                if (objAttLog.PunchRecords.Contains("in") == false && App_Category_SetMissedPunchStatus == false)
                {
                    if (IsShiftCalculatedFromAutoShift)
                    {
                        //New shift set to office shift by default
                        objAttLog.ShiftId = 3;

                    }
                    objAttLog.InDeviceId = 3;
                    objAttLog.InTime = "00:00";
                    objAttLog.Duration = 0;
                    objAttLog.OverTime = 0;
                    objAttLog.OverTimeE = 0;
                    objAttLog.LateBy = 0;
                    objAttLog.EarlyBy = 0;
                }
                //No Punch MArking as LOP---------------------
            }

            // This runs whether or not punches were found. If the category's flexible shift ends
            // next day, the flexible punch table is reloaded across the date and the next day.
            if (App_Category_FlexiShiftId > 0)
            {
                DataRow objFlexiAttCat = Master_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                if (objFlexiAttCat != null)
                {
                    if (Convert.ToBoolean(objFlexiAttCat["IsFlexiShiftEndNextDay"]))
                    {
                        objAttCalculationPunchForFlexishift = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + App_Shift_FlexiShiftNextDayEndTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "' and DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();

                        objAttCalculationPunchForFlexishift = new DataView(objAttCalculationPunchForFlexishift, "DeviceId not in(1,3)", "LogDate asc", DataViewRowState.CurrentRows).ToTable();
                    }
                }
            }

            // The flexible calculation runs only when that table holds rows. The table holds
            // either the early snapshot or the reloaded window.
            if (objAttCalculationPunchForFlexishift != null && objAttCalculationPunchForFlexishift.Rows.Count > 0)
            {
                CalculationforFlexiShift(objAttLog);
            }

            // The status is set from the duration and flags on the log on every run that passed
            // the employee check. The P1P2P3 status is set only when punches remain.
            SetStatusAccordingEmployeeWorkDuration(objAttLog);

            if (objAttCalculationPunchDataView.Count > 0)
            {
                SetP1P2P3Status(objAttLog);
            }

            //-->Add Edit AttendanceLogs data for perticular date or Time.	
            AddEditEmployeeAttendanceLogs(objAttLog);
        }
        #endregion
    }
}
