/*
 * Computes a day's attendance figures for an employee on a flexible shift, working from the punch
 * rows in objAttCalculationPunchForFlexishift and writing the results into the AttendanceLogs
 * object passed in. It first drops punches that belong to the previous day's shift when that shift
 * ends the next day. It then labels punches from alternate in/out devices by position, builds the
 * punch-record string, and measures worked minutes either from first to last punch or by pairing
 * each out with an earlier in. Those minutes are compared with the flexible shift's duration from
 * Global_FlexibleShiftDetails to set early going, overtime, duration and in/out times, with break
 * time optionally deducted. The method reads and replaces the shared punch table and other
 * class-level App_ fields, so these must be loaded for the employee and date before the call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlTypes;
using System.Windows.Forms;
using ralroNor.ClassObj;
namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Does nothing unless a category flexi shift id is set or the shift schedule type is
        /// "Flexible". When no flexible shift detail row matches, the duration, time and device
        /// fields of objAttendanceLogs are left unchanged.
        /// </summary>
        private void CalculationforFlexiShift(AttendanceLogs objAttendanceLogs)
        {
            if (App_Category_FlexiShiftId > 0 || App_Shift_ShiftScheduleType == "Flexible")
            {

                objAttendanceLogs.ReportPunchRecords = "";

                double objDuration = 0;

                //If IsMarkHalfDayTime true then Partial day will not work in flexishift also
                App_Shift_IsMarkHalfDayTime = false;
                // Midnight of the attendance date, set together with the flag above, so no
                // half-day cut-off time applies.
                App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 00:00");

                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    // Looks up the same employee's attendance row for the previous day, whose
                    // shift decides whether early punches today belong to that shift.
                    DataRow dr = Local_AttendanceLogsDetails.Select("AttendanceDate='" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendanceLogs.EmployeeId).FirstOrDefault();

                    if (dr != null)
                    {
                        DataRow rd = Global_FlexibleShiftDetails.Select("ShiftId=" + dr["ShiftId"]).FirstOrDefault();

                        // When the previous shift runs past midnight, punches up to one minute
                        // after its FlexiShiftNextDayEndTime on this date belong to it and are
                        // removed. For an end time of 06:00, only punches after 06:01:00 are kept,
                        // sorted by LogDate.
                        if (rd != null && rd["IsFlexiShiftEndNextDay"] != DBNull.Value && Convert.ToBoolean(rd["IsFlexiShiftEndNextDay"]) == true)
                        {
                            DataRow[] rws = objAttCalculationPunchForFlexishift.Select("LogDate > '" + (Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + rd["FlexiShiftNextDayEndTime"]).AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss") + "'"), "LogDate asc", DataViewRowState.CurrentRows);
                            if (rws.Length > 0)
                                objAttCalculationPunchForFlexishift = rws.CopyToDataTable();
                            else
                            {
                                objAttCalculationPunchForFlexishift = new DataTable();
                                // If the previous day's shift consumed every punch, the method
                                // stops here, and none of the attendance figures below are written
                                // for this date.
                                return;
                            }

                        }

                    }
                }

                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    DataTable tempDt = new DataTable();
                    // tempDt refers to the same table, and Select returns that table's own rows,
                    // so the direction edits below change the shared punch table in place.
                    tempDt = objAttCalculationPunchForFlexishift;

                    DataRow[] rws27 = Global_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
                    string alternateInDeviceIds = "";
                    foreach (DataRow rw in rws27)
                    {
                        alternateInDeviceIds += rw["DeviceId"].ToString() + ",";
                    }
                    // The trailing 0 closes the comma list, so the IN filter stays valid even when
                    // no alternate device exists.
                    alternateInDeviceIds += "0";
                    DataRow[] rws2 = tempDt.Select("DeviceId in(" + alternateInDeviceIds + ")", "LogDate asc", DataViewRowState.CurrentRows);
                    for (int i = 0; i < rws2.Length; i++)
                    {
                        DataRow row = rws2[i];
                        row.BeginEdit();

                        // On alternate devices, direction comes only from position in time order:
                        // punches at 09:00, 13:00, 14:00 and 18:00 become in, out, in, out.
                        if (i % 2 == 0)
                        {
                            row["AttDirection"] = "in";
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss") + "(in)");

                        }
                        else
                        {
                            row["AttDirection"] = "out";
                            objAttendanceLogs.ReportPunchRecords = objAttendanceLogs.ReportPunchRecords.Replace(Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss") + "()", Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss") + "(out)");
                        }

                        row.EndEdit();

                    }

                    objAttCalculationPunchForFlexishift = tempDt;
                }

                if (objAttCalculationPunchForFlexishift.Rows.Count > 0)
                {
                    string punchRecordsValues = "";
                    foreach (DataRow rw in objAttCalculationPunchForFlexishift.Rows)
                    {
                        // Each punch becomes HH:mm(direction) followed by a comma, for example
                        // 09:00(in),18:00(out), with seconds dropped. The pairing further down
                        // parses this string.
                        punchRecordsValues += Convert.ToDateTime(rw["LogDate"]).ToString("HH:mm") + "(" + rw["AttDirection"].ToString().Trim() + "),";
                    }
                    objAttendanceLogs.ReportPunchRecords = punchRecordsValues;
                    objAttendanceLogs.PunchRecords = punchRecordsValues;
                }
                if (objAttCalculationPunchForFlexishift.Rows.Count > 1)
                {
                    // With two or more punches, the starting figure is the span in minutes from
                    // the first row's LogDate to the last row's, for example 540 for 09:00 to
                    // 18:00.
                    objDuration = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[0]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(objAttCalculationPunchForFlexishift.Rows[objAttCalculationPunchForFlexishift.Rows.Count - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));
                    DateTime minIn = DateTime.MinValue;
                    DateTime maxOut = DateTime.MinValue;
                    // minIn is the first punch marked in, and maxOut is the last punch marked out,
                    // in row order.
                    foreach (DataRow rw in objAttCalculationPunchForFlexishift.Rows)
                    {
                        if (rw["AttDirection"].ToString() == "in")
                        {
                            minIn = Convert.ToDateTime(rw["LogDate"]);
                            break;
                        }
                    }
                    foreach (DataRow rw in objAttCalculationPunchForFlexishift.Rows)
                    {
                        if (rw["AttDirection"].ToString() == "out")
                        {

                            maxOut = Convert.ToDateTime(rw["LogDate"]);
                        }
                    }
                    // The span becomes zero when there is no in punch or when the first in comes
                    // after the last out. This also covers the case of no out punch, since maxOut
                    // then stays at DateTime.MinValue.
                    if (minIn.Equals(DateTime.MinValue))
                        objDuration = 0;
                    else if (minIn.Equals(DateTime.MinValue))
                        objDuration = 0;
                    else if (minIn > maxOut)
                        objDuration = 0;

                }

                if (!App_Category_IsConsiderFirstAndLastPunch)
                {


                    // Instead of the first-to-last span, worked minutes are summed over in/out
                    // pairs parsed from PunchRecords.
                    objDuration = 0;
                    List<DateTime> finalShiftDates = new List<DateTime>();
                    string splitinout = objAttendanceLogs.PunchRecords;

                    for (int j = 0; j < splitinout.Split(',').Length; j++)
                    {
                        // For each out token, the scan goes back to the nearest earlier in token
                        // and takes that pair. The string is then cut after the out, and j = -1
                        // restarts the scan on the remainder. With 09:00(in),09:05(in),13:00(out),
                        // the pair is 09:05 to 13:00 and the 09:00 in is dropped. An out with no
                        // earlier in is skipped.
                        if (splitinout.Split(',')[j].ToString().Contains("out"))
                        {
                            for (int index = j; index >= 0; index--)
                            {
                                if (splitinout.Split(',')[index].ToString().Contains("in"))
                                {
                                    string inTime = splitinout.Split(',')[index].ToString().Replace("(in)", "").Replace("(out)", "");
                                    string outTime = splitinout.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");

                                    DateTime dtIn = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + inTime);
                                    DateTime dtOut = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + outTime);

                                    // Both times are placed on the attendance date, so an out
                                    // earlier than its in is taken as past midnight: an in at
                                    // 22:00 and an out at 06:00 give 480 minutes.
                                    if (dtIn > dtOut)
                                    {
                                        dtOut = dtOut.AddDays(1);
                                    }


                                    // Removes the text through the matched in and then through the
                                    // following matched out, so tokens already passed are not
                                    // revisited.
                                    splitinout = splitinout.Remove(0, splitinout.IndexOf(inTime + "(in)") + (inTime + "(in)").Length);
                                    splitinout = splitinout.Remove(0, splitinout.IndexOf(outTime + "(out)") + (outTime + "(out)").Length);


                                    finalShiftDates.Add(dtIn);
                                    finalShiftDates.Add(dtOut);
                                    j = -1;
                                    break;
                                }
                            }
                        }
                    }


                    // Entries are stored as in/out couples, so each odd index pairs with the even
                    // index before it: 09:00–13:00 and 14:00–18:00 give 240 + 240 = 480.
                    for (int j = 1; j < finalShiftDates.Count; j += 2)
                    {
                        objDuration += CommonFunction.DateDiff(DateInterval.Minute, finalShiftDates[j - 1], finalShiftDates[j]);
                    }




                }

                DataRow dr12;
                // A category-level flexi shift takes precedence and also overwrites the attendance
                // ShiftId. Otherwise, the attendance's own ShiftId selects the flexible shift
                // details.
                if (App_Category_FlexiShiftId > 0)
                {
                    dr12 = Global_FlexibleShiftDetails.Select("ShiftId=" + (App_Category_FlexiShiftId)).FirstOrDefault();
                    objAttendanceLogs.ShiftId = App_Category_FlexiShiftId;
                }
                else                {
                    dr12 = Global_FlexibleShiftDetails.Select("ShiftId=" + (objAttendanceLogs.ShiftId)).FirstOrDefault();
                }
                if (dr12 != null)
                {

                    // A shortfall against FlexiShiftDuration counts as early going only when it
                    // reaches the grace time. A 540-minute shift with 500 minutes worked gives 40,
                    // which is kept with a grace of 15 but zeroed with a grace of 60.
                    double EarlyBy = Convert.ToInt16(dr12["FlexiShiftDuration"]) - objDuration;

                    if (EarlyBy < 0 || EarlyBy < App_Category_GracetimeForEarlyGoing)
                        EarlyBy = 0;

                    double overtimeDuration = 0;

                    // Overtime is computed only under this OT formula and only when worked minutes
                    // are positive: 600 worked against 540 gives 60, and a shortfall is floored at
                    // 0.
                    if (objDuration > 0 && App_Category_OTFormula == "TotalDuration-ShiftDuration(Flexi Shift Only)")
                    {
                        overtimeDuration = objDuration - Convert.ToInt16(dr12["FlexiShiftDuration"]);

                        if (overtimeDuration < 0)
                            overtimeDuration = 0;
                    }

                    // With overtime, Duration is capped at the shift length and the excess goes
                    // into OverTime. Without overtime, Duration is the full worked minutes,
                    // rounded by Convert.ToInt16, which throws above 32767.
                    objAttendanceLogs.Duration = overtimeDuration > 0 ? Convert.ToInt16(dr12["FlexiShiftDuration"]) : Convert.ToInt16(objDuration);

                    objAttendanceLogs.OverTimeE = Convert.ToInt16(overtimeDuration);
                    objAttendanceLogs.OverTime = Convert.ToInt16(overtimeDuration);
                    // A flexible shift has no fixed start, so lateness and its adjustments are set
                    // to zero.
                    objAttendanceLogs.LateBy = Convert.ToInt16(0);
                    objAttendanceLogs.LateByAdjustment = Convert.ToInt16(0);
                    objAttendanceLogs.LateComEarlygoingAdjustment = Convert.ToInt16(0);
                    objAttendanceLogs.EarlyBy = Convert.ToInt16(EarlyBy);


                    // InTime takes the first punch marked in or with a blank direction. If no row
                    // qualifies, it ends as "00:00" with device 3; if the table is empty, InTime
                    // and InDeviceId keep their earlier values.
                    foreach (DataRow row in objAttCalculationPunchForFlexishift.Rows)
                    {
                        objAttendanceLogs.InTime = "00:00";
                        objAttendanceLogs.InDeviceId = 3;
                        if (row["AttDirection"].ToString() == "in" || row["AttDirection"].ToString().Trim() == "")
                        {
                            objAttendanceLogs.InTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.InDeviceId = Convert.ToInt16(row["DeviceId"]);
                            break;
                        }

                    }
                    // The last punch marked "out" sets OutTime. With none, OutTime is "00:00"
                    // and the device id is 3.
                    objAttendanceLogs.OutTime = "00:00";
                    objAttendanceLogs.OutDeviceId = 3;
                    foreach (DataRow row in objAttCalculationPunchForFlexishift.Rows)
                    {


                        if (row["AttDirection"].ToString() == "out")
                        {
                          objAttendanceLogs.OutTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                          objAttendanceLogs.OutDeviceId = Convert.ToInt16(row["DeviceId"]);
                        }

                    }

                    // Break minutes are subtracted only for a full day and only when the category
                    // asks for it, floored at zero: 540 minus 60 gives 480.
                    int extendedBreakHour = Convert.ToInt16(dr12["FlexiShiftBreakDuration"]);
                    if (!App_Shift_IsPartialDay && App_Category_IsDeductBreakHourFromWorkDuration)
                    {
                        objAttendanceLogs.Duration = Math.Max(0, objAttendanceLogs.Duration - extendedBreakHour);
                    }
                }
            }
        }
    }
}
