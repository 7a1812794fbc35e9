/*
 * Works out one employee's attendance for one day on a flexible shift. It reads the day's punches
 * from the class-level table objAttCalculationPunchForFlexishift and writes the results into the
 * AttendanceLogs passed in. It first drops punches that belong to the previous day's shift when
 * that shift ends the next morning. It then labels punches from alternate-direction devices as in
 * and out, builds the punch text and counts the minutes worked. After that it handles a lone in
 * punch according to the category setting, and uses the flexible shift's master row to set
 * early-going, overtime, break deductions and the in and out times. Last, it sets the total
 * duration and any comp-off earned on off days.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using ralroNor;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// The body runs only when fixed shifts are off and either the category names a flexi shift
        /// or the shift schedule type is "Flexible"; in any other case the log is left untouched.
        /// The punch table and objEmployeeDataRow must already be filled for this employee and
        /// date, and the App_* settings must already be loaded.
        /// </summary>
        private void CalculationforFlexiShift(AttendanceLogs objAttendanceLogs)
        {
            //Flexible Shift Calculation
            if (App_MasterSettings_IsFixedShift == false && (App_Category_FlexiShiftId > 0 || App_Shift_ShiftScheduleType == "Flexible"))
            {
                #region Declaration

                // Cleared here so that punch text from an earlier employee or day never carries
                // over; it is rebuilt further down from the punch rows.
                objAttendanceLogs.ReportPunchRecords = "";
                // Minutes worked; it stays 0 when no usable in/out punches are found and feeds
                // early-going, overtime and duration later.
                double TotalPunchDuration = 0;
                App_Shift_IsMarkHalfDayTime = false; App_Shift_IsMarkHalfEarlyBy = false;
                // Midnight of the attendance date; AttendanceDate must be a string that parses as
                // a date, because " 00:00" is appended to it.
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 00:00");
                // Default in values, kept when no in punch is found: a zero time, the 1900-01-01
                // placeholder date and device id 3.
                objAttendanceLogs.InTime = "00:00"; objAttendanceLogs.InTimeDateTime = "1900-01-01 00:00"; objAttendanceLogs.InDeviceId = 3;
                // Default out values, mirroring the in defaults; they are kept if the later steps
                // never find an out punch.
                objAttendanceLogs.OutTime = "00:00"; objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00"; objAttendanceLogs.OutDeviceId = 3;
                DataRow drAttArePreviousDayForEmp;
                #endregion Declaration

                #region If Previous Employee Flexi Shift end next day exists include attendance of time +FlexiShiftNextDayEndTime show in today statistics

                // Skipped when there are no punches, since there is then nothing to trim.
                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    // Looks up yesterday's log for the same employee, using the date in yyyy-MM-dd
                    // form as the filter needs.
                    drAttArePreviousDayForEmp = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();
                    if (drAttArePreviousDayForEmp != null)
                    {
                        // Finds yesterday's shift among the flexible shifts; if that shift is not
                        // in the flexible master, today's punches are left as they are.
                        DataRow FlexiShiftEvenDayDetails = Master_FlexibleShiftDetails.Select("ShiftId=" + drAttArePreviousDayForEmp["ShiftId"]).FirstOrDefault();
                        // The trim applies only when the flag is present and true; a DBNull flag
                        // counts as false.
                        if (FlexiShiftEvenDayDetails != null && FlexiShiftEvenDayDetails["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(FlexiShiftEvenDayDetails["IsFlexiShiftEndNextDay"]))
                        {
                            // Keeps only punches strictly later than yesterday's next-day end time
                            // plus one minute, sorted by time. For example, with an end time of
                            // 06:00 a punch at 06:01:00 is dropped and one at 06:01:30 is kept.
                            DataRow[] dr = objAttCalculationPunchForFlexishift.Select("LogDate > '" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + FlexiShiftEvenDayDetails["FlexiShiftNextDayEndTime"]).AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + "'", "LogDate asc", DataViewRowState.CurrentRows);
                            if (dr.Length > 0)
                                objAttCalculationPunchForFlexishift = dr.CopyToDataTable();
                            else
                            {
                                // Every punch today belonged to yesterday's shift, so the table is
                                // emptied and the method returns with the default in/out values
                                // set above.
                                objAttCalculationPunchForFlexishift = new DataTable();
                                return;
                            }
                        }
                    }
                }

                #endregion If Previous Employee Flexi Shift end next day exists include attendance of time +FlexiShiftNextDayEndTime show in today statistics

                #region Alernate In Out Direction

                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    // The new table is discarded at once; dt points to the same punch table, so
                    // the edits below change the shared rows directly.
                    DataTable dt = new DataTable();
                    dt = objAttCalculationPunchForFlexishift;

                    // Devices marked as alternate in/out give no direction of their own, so their
                    // punches get one from their order in time. The doubled backslash is the C#
                    // escape for a single backslash in the stored text.
                    DataRow[] drAltDevices = Master_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
                    String DevicesList = "";
                    foreach (DataRow dr in drAltDevices)
                    {
                        DevicesList += dr["DeviceId"].ToString() + ",";
                    }
                    // The trailing "0" keeps the IN list from ever being empty; devices 5 and 7
                    // give "5,7,0".
                    DevicesList += "0";
                    // Only punches from those devices, oldest first; punches from other devices
                    // keep whatever AttDirection they already had.
                    DataRow[] drPunch = dt.Select("DeviceId in(" + DevicesList + ")", "LogDate asc", DataViewRowState.CurrentRows);
                    for (int i = 0; i < drPunch.Length; i++)
                    {
                        DataRow dataRow = drPunch[i];
                        dataRow.BeginEdit();
                        // Even positions become in and odd positions become out, so 09:00, 13:00,
                        // 14:00 and 18:00 become in, out, in, out.
                        if (i % 2 == 0)
                        {
                            dataRow["AttDirection"] = "in";
                            // Changes the "()" mark in the report text for this punch's time to
                            // "(in)" when that text is present.
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(dataRow["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(dataRow["LogDate"]).ToString("HH:mm:ss") + "(in)");
                        }
                        else
                        {
                            dataRow["AttDirection"] = "out";
                            // The same change for out punches, turning "()" into "(out)".
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(dataRow["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(dataRow["LogDate"]).ToString("HH:mm:ss") + "(out)");
                        }
                        dataRow.EndEdit();
                    }
                    objAttCalculationPunchForFlexishift = dt;
                }

                #endregion Alternate In Out Direction

                #region Create List Of Punch Of Report for e.g 11:42(in),12:41:(out)
                // Rebuilds the punch text from the rows in table order, so it reflects the
                // directions just assigned.
                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    string PUNCHRECORECORDS = "";
                    foreach (DataRow drow in objAttCalculationPunchForFlexishift.Rows)
                    {
                        // Each entry is HH:mm plus the direction in brackets, followed by a comma,
                        // giving for example "09:00(in),13:00(out),". The trailing comma leaves an
                        // empty last item when the text is split.
                        PUNCHRECORECORDS += Convert.ToDateTime(drow["LogDate"]).ToString("HH:mm") + "(" + drow["AttDirection"].ToString().Trim() + "),";
                    }

                    objAttendanceLogs.ReportPunchRecords = PUNCHRECORECORDS;
                    // PunchRecords is also parsed back below to pair ins with outs, so its format
                    // must stay as built here.
                    objAttendanceLogs.PunchRecords = PUNCHRECORECORDS;
                }
                #endregion 

                #region Determine In Out Time from Flexible Shift

                // MinValue marks "not found" for both times; the checks below depend on that.
                DateTime FirstInPunchTime = DateTime.MinValue; DateTime LastOutPunchTime = DateTime.MinValue;
                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    // The first guess at minutes worked is the span from the first row to the last
                    // row, whatever their directions; 09:00 to 18:00 gives 540.
                    TotalPunchDuration = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[0]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));

                    // FirstInPunchTime is the earliest row marked "in", found by scanning in table
                    // order and stopping at the first match.
                    foreach (DataRow dr in objAttCalculationPunchForFlexishift.Rows)
                    {
                        if (dr["AttDirection"].ToString() == "in")
                        {
                            FirstInPunchTime = Convert.ToDateTime(dr["LogDate"]);
                            break;
                        }
                    }
                }

                // With only one punch, the last out stays MinValue, so the check below sets the
                // duration to 0.
                if (objAttCalculationPunchForFlexishift.Rows.Count > 1)
                {
                    // The last row counts as the out punch whatever its direction.
                    LastOutPunchTime = Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]);
                }
                // No in punch, or an in punch later than the last punch, means no work span, so
                // the duration becomes 0.
                if (FirstInPunchTime.Equals(DateTime.MinValue)) TotalPunchDuration = 0;
                else if (FirstInPunchTime.Equals(DateTime.MinValue)) TotalPunchDuration = 0;
                else if (FirstInPunchTime > LastOutPunchTime) TotalPunchDuration = 0;

                //check Consider For Multi In Out Device else
                if (App_Category_IsConsiderFirstAndLastPunch == false)
                {
                    // When first and last punches are not used, the duration is rebuilt as the sum
                    // of matched in/out pairs, which leaves out the gaps between pairs.
                    TotalPunchDuration = 0;
                    // Holds matched times in pairs: the in at each even index and its out at the
                    // next odd index.
                    List<DateTime> InOutpunch = new List<DateTime>();

                    // A working copy of the punch text; matched entries are cut from its front as
                    // pairs are found.
                    String PUNCHINFORMATION = objAttendanceLogs.PunchRecords;
                    // For each out entry the code looks back to the nearest earlier in entry. An
                    // out with no in before it is passed over.
                    for (int count = 0; count < PUNCHINFORMATION.Split(',').Length; count++)
                    {
                        if (PUNCHINFORMATION.Split(',')[count].ToString().Contains("out"))
                        {
                            for (int countin = count; countin >= 0; countin--)
                            {
                                // Only the "(in)" text of the entry holds the letters "in", so
                                // "(out)" entries never match here.
                                if (PUNCHINFORMATION.Split(',')[countin].ToString().Contains("in"))
                                {
                                    String INnWithINOUTTime = PUNCHINFORMATION.Split(',')[countin].ToString().Replace("(in)", "").Replace("(out)", "");
                                    String OUTnWithINOUTTime = PUNCHINFORMATION.Split(',')[count].ToString().Replace("(in)", "").Replace("(out)", "");

                                    // Times in the punch text carry no date, so both are put on
                                    // the attendance date before they are compared.
                                    DateTime INDateTime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + INnWithINOUTTime);
                                    DateTime OUTDateTime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + OUTnWithINOUTTime);
                                    // An out earlier in the day than its in is taken as being
                                    // after midnight. For example, in at 22:00 and out at 02:00
                                    // gives out on the next day, a span of 240 minutes.
                                    if (INDateTime > OUTDateTime)
                                    {
                                        OUTDateTime = OUTDateTime.AddDays(1);
                                    }

                                    // Cuts the text up to and including the matched in entry, then
                                    // up to and including the matched out entry, so that neither
                                    // entry is used again.
                                    PUNCHINFORMATION = PUNCHINFORMATION.Remove(0, PUNCHINFORMATION.IndexOf(INnWithINOUTTime + "(in)") + (INnWithINOUTTime + "(in)").Length);
                                    PUNCHINFORMATION = PUNCHINFORMATION.Remove(0, PUNCHINFORMATION.IndexOf(OUTnWithINOUTTime + "(out)") + (OUTnWithINOUTTime + "(out)").Length);
                                    InOutpunch.Add(INDateTime);
                                    InOutpunch.Add(OUTDateTime);
                                    // Setting count to -1 restarts the outer scan from the start
                                    // of the shortened text once the loop adds one.
                                    count = -1;
                                    break;
                                }
                            }
                        }
                    }

                    // Adds up each in-to-out pair. For
                    // "09:00(in),13:00(out),14:00(in),18:00(out)," that is 240 + 240 = 480
                    // minutes, where first-to-last would give 540.
                    for (int count = 1; count < InOutpunch.Count; count += 2)
                    {
                        TotalPunchDuration += CommonFunction.DateDiff(DateInterval.Minute, InOutpunch[count - 1], InOutpunch[count]);
                    }

                }
                #endregion

                DataView dvFAttCalculationPunch = new DataView();
                // Left as an empty view when there are no punches, so the single-punch check below
                // is false.
                if (objAttCalculationPunchForFlexishift.Rows.Count > 0) dvFAttCalculationPunch = objAttCalculationPunchForFlexishift.DefaultView;

                #region Case Single In Punch

                // A lone punch that is marked in, or has no direction, is handled by the
                // category's single-punch rule.
                if (dvFAttCalculationPunch.Count == 1 && (dvFAttCalculationPunch[0]["AttDirection"].ToString() == "in" || dvFAttCalculationPunch[0]["AttDirection"].ToString().Trim() == ""))
                {
                    DateTime OTOUTTIME = new DateTime();

                    #region Case Single In Punch + 1 mins
                    if (App_Category_ForSinglePunch == "In punch + 1 mins")
                    {
                        // The system out punch is placed one minute after the lone in punch.
                        OTOUTTIME = Convert.ToDateTime(dvFAttCalculationPunch[0]["LogDate"]).AddMinutes(1);

                        // The row is added through the view, so after EndEdit it becomes part of
                        // the punch table. Fields are set by column position, which assumes the
                        // table's column order. TotalPunchDuration was worked out earlier and does
                        // not include this row.
                        DataRowView drow = dvFAttCalculationPunch.AddNew();
                        drow.BeginEdit();
                        drow[0] = 1; drow[1] = DateTime.Now; drow[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                        drow[3] = OTOUTTIME; drow[4] = "out"; drow[5] = "out"; drow[6] = "out";
                        drow[7] = "0"; drow[8] = "0"; drow[9] = "System Entry";
                        drow[10] = 4; drow[11] = "";
                        drow.EndEdit();

                        if (objAttendanceLogs.AttCalculationPunch == null) objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                        objAttendanceLogs.AttCalculationPunch.Add(OTOUTTIME);

                        // If a flexible shift row is found below, the in/out step reads this added
                        // row as well and sets OutTime again without the "(SE)" mark.
                        objAttendanceLogs.OutTime = OTOUTTIME.ToString("HH:mm:ss") + "(SE)"; objAttendanceLogs.OutDeviceId = 4;
                        objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + OTOUTTIME.ToString("HH:mm:ss") + "(out)";
                    }
                    #endregion Case Single In Punch + 1 mins

                    #region No System Entry (S.E) +Absent
                    else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                    {
                        // No system entry is made, so the out time stays at zero.
                        objAttendanceLogs.OutTime = "00:00";
                    }
                    #endregion No System Entry (S.E) +Absent

                    #region Case No System Entry (S.E) +Present
                    else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                    {
                        // Late minutes are counted only on normal working days, not on leave,
                        // weekly off, comp-off, restricted holiday or holiday.
                        if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false &&
                                   Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false &&
                                   Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false &&
                                   Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false &&
                                    Convert.ToBoolean(objAttendanceLogs.Holiday) == false)
                        {
                            if (Convert.ToDateTime(dvFAttCalculationPunch[0]["LogDate"]) > App_Shift_BeginTime)
                            {
                                // Minutes after shift start, dropped to 0 when under the grace
                                // time. With a 09:00 start and 15 minutes of grace, 09:12 gives 0
                                // and 09:20 gives 20. The late-minute step further down sets
                                // LateBy to 0 when a flexible shift row is found, so this value
                                // remains only when none is found.
                                double LateBy = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, Convert.ToDateTime(dvFAttCalculationPunch[0]["LogDate"]));
                                if (LateBy < App_Category_GraceTimeForLateComing)
                                {
                                    LateBy = 0;
                                }
                                objAttendanceLogs.LateBy = Convert.ToInt32(LateBy);
                            }
                        }
                        objAttendanceLogs.OutTime = "00:00"; objAttendanceLogs.OutTimeDateTime = "1900-01-01";
                    }
                    #endregion Case No System Entry (S.E) +Present

                    #region Case No Shift Assigned Means +Absent
                    else if (App_Category_ForSinglePunch == "No Shift +Absent")
                    {
                        if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false &&
                            Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false &&
                            Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false &&
                            Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false &&
                            Convert.ToBoolean(objAttendanceLogs.Holiday) == false)
                        {
                            // On a working day the lone punch is thrown away: in and out are
                            // cleared, shift id 3 and device id 3 are set, and the counted punches
                            // are emptied.
                            objAttendanceLogs.OutTime = "00:00"; objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00";
                            objAttendanceLogs.InTime = "00:00"; objAttendanceLogs.InTimeDateTime = "1900-01-01 00:00";
                            objAttendanceLogs.ShiftId = 3; objAttendanceLogs.InDeviceId = 3; objAttendanceLogs.OutDeviceId = 3;
                            objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                        }
                    }
                    #endregion Case No Shift Assigned Means +Absent
                }

                #endregion

                #region If Flexi Shift

                #region SetFlexiShiftAccordingToAttCategoryFlexiShiftId
                //Set Shift As per Category
                DataRow drFlexible;
                if (App_Category_FlexiShiftId > 0)
                {
                    // The category's flexi shift takes priority and is also written onto the log
                    // as its shift.
                    drFlexible = Master_FlexibleShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId).FirstOrDefault();
                    objAttendanceLogs.ShiftId = App_Category_FlexiShiftId;
                }
                else
                {
                    // With no category flexi shift, the log's own shift is looked up; if it is not
                    // a flexible shift, drFlexible is null and the whole block below is skipped.
                    drFlexible = Master_FlexibleShiftDetails.Select("ShiftId=" + objAttendanceLogs.ShiftId).FirstOrDefault();
                }
                #endregion

                #region Overide Flexi Shift Values

                if (drFlexible != null)
                {
                    // Early-going is the shift's required minutes minus the minutes worked. It is
                    // set to 0 when negative or under the early-going grace. With 480 required and
                    // 15 minutes of grace, 450 worked gives 30 and 470 worked gives 0.
                    double EarlyBy = Convert.ToInt16(drFlexible["FlexiShiftDuration"]) - TotalPunchDuration;
                    if (EarlyBy < 0 || EarlyBy < App_Category_GracetimeForEarlyGoing) EarlyBy = 0;
                    double OTTime = 0;
                    // Overtime is counted only under the flexi-shift formula, as minutes worked
                    // beyond the shift length; 530 worked against 480 gives 50.
                    if (TotalPunchDuration > 0 && App_Category_OTFormula == "TotalDuration-ShiftDuration(Flexi Shift Only)")
                    {
                        OTTime = TotalPunchDuration - Convert.ToInt16(drFlexible["FlexiShiftDuration"]);
                        if (OTTime < 0) OTTime = 0;
                    }

                    // A positive duration under one minute is raised to 1 so that it does not
                    // round to zero below.
                    if (TotalPunchDuration > 0 && TotalPunchDuration < 1) TotalPunchDuration = 1;
                    // When there is overtime, Duration is capped at the shift length and the extra
                    // minutes go into overtime; otherwise it is the minutes worked.
                    objAttendanceLogs.Duration = OTTime > 0 ? Convert.ToInt16(drFlexible["FlexiShiftDuration"]) : Convert.ToInt16(TotalPunchDuration);
                    // OverTimeE keeps the raw overtime, while OverTime is adjusted below for the
                    // minimum, the maximum and rounding.
                    objAttendanceLogs.OverTimeE = Convert.ToInt16(OTTime);
                    objAttendanceLogs.OverTime = Convert.ToInt16(OTTime);

                    // Overtime under the category minimum is dropped completely, not cut down.
                    if (objAttendanceLogs.OverTime < App_Category_MinOT)
                        objAttendanceLogs.OverTime = 0;

                    //OTMax

                    if (App_Category_IsMaxOT && (objAttendanceLogs.OverTime > App_Category_MaxOT))
                        objAttendanceLogs.OverTime = App_Category_MaxOT;

                    //CalculationOTCategory
                    if (App_Category_IsRoundOTtoNearestHour && objAttendanceLogs.OverTime > 0)
                    {
                        // Rounds overtime to the nearest hour, with 30 minutes rounding up: 80
                        // becomes 60 and 95 becomes 120.
                        int hours = objAttendanceLogs.OverTime / 60;
                        int minutes = objAttendanceLogs.OverTime % 60;

                        if (minutes > 0)
                        {
                            if (minutes < 30)
                                objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - minutes;
                            else
                            {
                                objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - minutes);
                            }
                        }
                    }

                    // A flexible shift has no fixed start time, so the late-coming fields are
                    // cleared and only early-going is kept.
                    objAttendanceLogs.LateBy = 0;
                    objAttendanceLogs.LateByAdjustment = 0;
                    objAttendanceLogs.LateComEarlygoingAdjustment = 0;
                    objAttendanceLogs.EarlyBy = Convert.ToInt16(EarlyBy);

                    //Consider WP HP IN OT
                    if (App_Category_ConsiderWP_HPInOT && objAttendanceLogs.Duration > 0)
                    {
                        // On a holiday, restricted holiday or weekly off, every minute worked
                        // counts as overtime and the normal duration is set to 0. Because Duration
                        // becomes 0, the comp-off step at the end is skipped for that day.
                        if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) || Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.WeeklyOff))
                        {
                            objAttendanceLogs.OverTime = Convert.ToInt32(TotalPunchDuration);
                            objAttendanceLogs.OverTimeE = Convert.ToInt32(TotalPunchDuration);
                            objAttendanceLogs.TotalDuration = 0;
                            objAttendanceLogs.Duration = 0;
                        }
                    }

                    //Set InOut Time
                    foreach (DataRow drDataRow in objAttCalculationPunchForFlexishift.Rows)
                    {
                        // The in time comes from the first row marked in or with no direction,
                        // including its full date and device.
                        if (drDataRow["AttDirection"].ToString() == "in" || drDataRow["AttDirection"].ToString().Trim() == "")
                        {
                            objAttendanceLogs.InTime = Convert.ToDateTime(drDataRow["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.InTimeDateTime = Convert.ToDateTime(drDataRow["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            objAttendanceLogs.InDeviceId = Convert.ToInt16(drDataRow["DeviceId"]);
                            break;
                        }
                    }

                    if (App_Category_IsConsiderFirstAndLastPunch == false)
                    {
                        // The loop does not stop early, so the last row marked "out" sets the out
                        // time.
                        foreach (DataRow drDataRow in objAttCalculationPunchForFlexishift.Rows)
                        {
                            if (drDataRow["AttDirection"].ToString() == "out")
                            {
                                objAttendanceLogs.OutTime = Convert.ToDateTime(drDataRow["LogDate"]).ToString("HH:mm:ss");
                                objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(drDataRow["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                                objAttendanceLogs.OutDeviceId = Convert.ToInt16(drDataRow["DeviceId"]);
                            }
                        }
                    }
                    else
                    {
                        // In first-and-last mode the last row is the out punch, but only when
                        // there are at least two rows.
                        if (objAttCalculationPunchForFlexishift.Rows.Count > 1)
                        {
                            objAttendanceLogs.OutTime = Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            objAttendanceLogs.OutDeviceId = Convert.ToInt16(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["DeviceId"]);
                        }
                    }

                    // The configured break length is the starting value; the steps below may
                    // replace it with a break measured from the punches.
                    int BreakDuration = Convert.ToInt16(drFlexible["FlexiShiftBreakDuration"]);

                    // A break window is used only when both the before and after tolerances are
                    // set; the shift's break times are widened by them.
                    if (App_Shift_Break1PunchBeginBefore > 0 && App_Shift_Break1PunchEndAfter > 0)
                    {
                        DateTime AdjustedStartTime = App_Shift_Break1BeginTime.AddMinutes(-App_Shift_Break1PunchBeginBefore);
                        DateTime AdjustedEndTime = App_Shift_Break1EndTime.AddMinutes(App_Shift_Break1PunchEndAfter);
                        // For example, a 13:00 to 14:00 break with 15 minutes on each side looks
                        // for punches from 12:45 to 14:15. Punches at 13:05 and 13:50 give a
                        // 45-minute break, from the first to the last punch found in the window.
                        DataRow[] drB = objAttCalculationPunchForFlexishift.Select("LogDate>='" + AdjustedStartTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate<='" + AdjustedEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                        if (drB.Length > 1)
                        {
                            DateTime ConvertedStartTime = Convert.ToDateTime(drB[0]["LogDate"]);
                            DateTime ConvertedEndTime = Convert.ToDateTime(drB[drB.Length - 1]["LogDate"]);

                            BreakDuration = CommonFunction.DateDiff_int(DateInterval.Minute, ConvertedStartTime.ToString("yyyy-MM-dd HH:mm:ss"), ConvertedEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                    }

                    // With interruption punches counted as break, the break is rebuilt from the
                    // punches strictly between the first in and the last out.
                    if (App_Category_IsConIntrPunchInBreak)
                    {
                        BreakDuration = 0;
                        DataRow[] drB = objAttCalculationPunchForFlexishift.Select("LogDate>'" + FirstInPunchTime.ToString("yyyy-MM-dd HH:mm:ss") + "' and LogDate<'" + LastOutPunchTime.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                        if (drB.Length > 0)
                        {
                            // The inner punches are paired in order, each pair being one break.
                            // For 09:00, 13:00, 13:40 and 18:00 the inner pair 13:00 to 13:40
                            // gives 40. An odd last punch has no partner; the catch skips it.
                            for (int i = 0; i < drB.Length; i += 2)
                            {
                                try
                                {
                                    int dif = CommonFunction.DateDiff_int(DateInterval.Minute, Convert.ToDateTime(drB[i]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(drB[i + 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    BreakDuration += dif;
                                }
                                catch (Exception) { }
                            }
                        }
                    }

                    // The minimum break is a floor: with a 30-minute minimum, a measured 20
                    // becomes 30. A zero or lower minimum leaves the value as it is.
                    if (App_Shift_MinBreak1Duration > 0 && BreakDuration <= App_Shift_MinBreak1Duration) BreakDuration = App_Shift_MinBreak1Duration;

                    // The break is taken off Duration only when it is not a partial day, the
                    // category asks for it, and some duration was recorded.
                    if (!App_Shift_IsPartialDay && App_Category_IsDeductBreakHourFromWorkDuration && objAttendanceLogs.Duration > 0)
                    {
                        objAttendanceLogs.Duration = objAttendanceLogs.Duration - BreakDuration;
                        objAttendanceLogs.TotalDuration = objAttendanceLogs.Duration;
                    }

                }
                #endregion Overide Flexi Shift Values

                #endregion If Flexi Shift

                #region Common Total Duration CompOff Calculation

                // TotalDuration is always reset to the minutes worked here, replacing any value
                // set inside the flexible shift block.
                objAttendanceLogs.TotalDuration = Convert.ToInt32(TotalPunchDuration);

                #region CompOffCalculationForWPHPMarkCO
                // Comp-off applies only on a weekly off, holiday or restricted holiday with time
                // worked, and only when one of the comp-off options is on.
                if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1)
                    if (objAttendanceLogs.Duration > 0)
                        if (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff)
                        {
                            //No CompOff
                            if (App_Category_IsCalculateNoCompOff && objAttendanceLogs.Duration <= App_Category_CalculateNoCompOffMins)
                            {
                                // The checks run in order. With 120 as the no-comp-off limit and
                                // 240 as the half limit, 100 minutes gives 0, 200 gives 0.5 and
                                // 300 gives 1.
                                objAttendanceLogs.CompOff = 0;
                            }
                            //Half CompOff
                            else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration < App_Category_CalculateHalfCompOffMins)
                            {
                                objAttendanceLogs.CompOff = 0.5;
                            }
                            //Full CompOff
                            else if (App_Category_IsCalculateHalfCompOff && objAttendanceLogs.Duration >= App_Category_CalculateHalfCompOffMins)
                            {
                                // A full day is given only when the half-day option is on; with
                                // only the no-comp-off option set, a longer duration leaves
                                // CompOff unchanged.
                                objAttendanceLogs.CompOff = 1;
                            }
                        }
                #endregion
                #endregion

            }
        }

    }
}
