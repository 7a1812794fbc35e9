/*
 * Fills the punch details of one employee's multi-shift attendance record for up to nine shift
 * slots. For each slot it sets the in and out times, the devices that recorded them, a text list
 * of the punches, and the worked, late and early minutes. A loop makes nine passes, and each pass
 * runs only the region whose number equals the pass, and only when that slot's id is above 3. Each
 * region cuts the shared punch view down to a time window around the slot, lists and labels the
 * punches, drops early or late punches as the category settings ask, picks in and out, applies the
 * single-punch policy, then derives minutes with the next-day and grace rules. Inputs are the
 * inherited App_ settings and objAttCalculationPunchDataView, which must already hold this
 * employee's shift settings and punches. Results are written only onto the passed
 * MultiShiftAttendanceLogs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Writes slot results into objMultiShiftAttendanceLogs in place and returns nothing. It
        /// reads AttendanceDate, EmployeeId and the leave, weekly-off, comp-off, restricted-holiday
        /// and holiday flags from that same object, so those must be set before the call. A slot
        /// whose region does not run keeps whatever in, out and minute values the object already
        /// held for it.
        /// </summary>
        public void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Working view for the current slot. After the early and late filters it can be
            // replaced by a view over a different copied table, or by an empty DataView, so the
            // later steps never assume which table it wraps.
            DataView dvMultiShiftPunch;
            // Result of the early and late filters. The LINQ query is deferred, so each Count()
            // and CopyToDataTable() call walks the rows again.
            IEnumerable<DataRow> resultDataRowsMultiShift;

            // Window bounds, assigned fresh in each region before they are used, so no slot
            // inherits another slot's window.
            DateTime fromDate;
            DateTime toDate;
            // Comma-terminated text list of one slot's punches, reset to empty at the start of
            // each region.
            string strMultiShiftPunchRecords;
            // Position counter for the alternating in/out labels. Only regions 1 to 4 use it.
            int i;

            // One pass per slot. Because of the iCount == N test in each region, at most one
            // region runs per pass. Slots are therefore handled strictly in order 1 to 9, and no
            // slot sees another slot's working view.
            for (int iCount = 1; iCount <= 9; iCount++)
            {
                #region "ShiftId-1"

                // Slot 1 runs only on the first pass and only when its id is above 3. Otherwise
                // nothing for slot 1 is touched on the record.
                if (iCount == 1 && App_Shift_MultiShiftId1 > 3)
                {
                    // The slot's own begin duration takes priority. For example, a begin time of
                    // 09:00 with a 30-minute slot-1 begin duration opens the window at 08:30.
                    if (App_MultiShift_IsPunchBeginDuration1)
                    {
                        fromDate = App_Shift_MultiShiftBeginTime1.AddMinutes(-App_MultiShift_PunchBeginDuration1);
                    }
                    else
                    {
                        // Without a slot-specific value, the master begin duration applies when it
                        // is zero or more. A master value of 0 gives the same start as the shift
                        // begin, and a value of 20 with a 09:00 begin gives 08:40.
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        { fromDate = App_Shift_MultiShiftBeginTime1.AddMinutes(-App_MasterSettings_PunchBeginDuration); }
                        else
                        {
                            // A negative master value also opens the window exactly at the begin
                            // time. Punches before it are then outside the window, even when the
                            // category counts early punches.
                            fromDate = App_Shift_MultiShiftBeginTime1;
                        }
                    }

                    // The window end is widened only by a slot-specific end duration; there is no
                    // master fallback. For example, an end of 17:00 plus 60 minutes closes the
                    // window at 18:00, and without the flag it closes at 17:00, inclusive.
                    if (App_MultiShift_IsPunchEndDuration1)
                    {
                        toDate = App_Shift_MultiShiftEndTime1.AddMinutes(App_MultiShift_PunchEndDuration1);
                    }
                    else
                    {
                        toDate = App_Shift_MultiShiftEndTime1;
                    }

                    // Builds the slot's view over a fresh table copied from the shared punch view.
                    // It keeps this employee's punches inside the inclusive window, oldest first.
                    // Both bounds enter the filter text through DateTime's default string form, so
                    // the filter must read them back in the same culture. Because ToTable copies
                    // the rows, labels written below never reach objAttCalculationPunchDataView.
                    dvMultiShiftPunch = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + fromDate + "' and LogDate <='" + toDate + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId.ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                    dvMultiShiftPunch.AllowDelete = true;
                    dvMultiShiftPunch.AllowEdit = true;
                    strMultiShiftPunchRecords = "";
                    // With no punches in the window, no labels are written and the record list
                    // stays empty.
                    if (dvMultiShiftPunch.Count > 0)
                    {
                        i = 0;
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            string AttDirection = "";
                            // Labels are set by position in time order, not by device or by any
                            // stored value: positions 0, 2, 4 get "in" and positions 1, 3, 5 get
                            // "out". For example, three punches at 09:02, 12:58 and 13:30 become
                            // in, out, in.
                            if (i % 2 == 0)
                                AttDirection = "in";
                            else AttDirection = "out";
                            dr["AttDirection"] = AttDirection;
                            // Each entry is the HH:mm time, the label in brackets, then "ME" for
                            // device 5 or "OD" for device 2, then a comma. For example, 09:02 on
                            // device 5 followed by 12:58 on device 1 gives
                            // "09:02(in)ME,12:58(out),".
                            strMultiShiftPunchRecords = strMultiShiftPunchRecords + Convert.ToDateTime( dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString()=="5"?"ME":(dr["DeviceId"].ToString()=="2"?"OD":"")) + ",";
                            i++;
                        }
                    }
                    // The list is stored before the early and late filters. It therefore shows
                    // every punch in the window, including punches that are later dropped from the
                    // in/out choice.
                    objMultiShiftAttendanceLogs.MultiShift1PunchRecords = strMultiShiftPunchRecords;
                    // When early punches are not counted, only punches at or after the shift begin
                    // stay. CopyToDataTable throws on an empty sequence, which is why Count() is
                    // tested first. An empty result becomes a new DataView, which the later Count
                    // checks see as having no rows.
                    if (App_Category_IsConsiderEarlyComingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime1 select objDataRow;
                        // The copied table's DefaultView has no sort, but its rows keep the
                        // oldest-first order in which they were copied. The later "first" and
                        // "last" row picks rely on that order.
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    // On the late side, when late-going punches are not counted, only punches at
                    // or before the shift end remain. This filter runs on the early filter's
                    // output. For a 09:00–17:00 shift with both settings off, punches at 08:45,
                    // 09:05 and 17:20 leave only 09:05.
                    if (App_Category_IsConsiderLateGoingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime1 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    // The in time comes from the first remaining row, in time order, that
                    // qualifies. If no row qualifies, the slot-1 in time and device keep their
                    // earlier values.
                    if (dvMultiShiftPunch.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            // A blank label counts as "in", the same as an explicit "in". A row
                            // labelled "out" is passed over even when it is the earliest one left.
                            if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                            {
                                objMultiShiftAttendanceLogs.MultiShiftId1InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm");
                                objMultiShiftAttendanceLogs.MultiShiftId1InDeviceId = Convert.ToInt32(dr["DeviceId"]);
                                break;
                            }
                        }
                    }
                    // An out time needs at least two punches. It is the last row, which is the
                    // latest punch because ToTable and CopyToDataTable keep the view's
                    // oldest-first order. With one punch, the single-punch policy below decides
                    // the out time, and with none the out fields are left unchanged.
                    if (dvMultiShiftPunch.Count > 1)
                    {
                        // k counts the rows of a fresh copy. ToTable is called again for each
                        // field read, and each call yields the same rows in the same order.
                        int k = dvMultiShiftPunch.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId1OutTime = Convert.ToDateTime(dvMultiShiftPunch.ToTable().Rows[k - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = Convert.ToInt32(dvMultiShiftPunch.ToTable().Rows[k - 1]["DeviceId"]);
                    }
                    // Holds the late minutes set by the "+Present" policy and stays 0 in every
                    // other case. It survives the zero-duration reset below. That is how that
                    // policy's late figure, based on the category grace, replaces the slot-grace
                    // figure computed in between.
                    int SinglePunchLateBy = 0;
                    // With exactly one punch left after filtering, the category policy, matched as
                    // an exact string, supplies the out time. A policy value that matches none of
                    // the four branches leaves the out fields untouched.
                    if (dvMultiShiftPunch.Count == 1)
                    {

                        DateTime OutTime = new DateTime();
                        // Builds a synthetic out one minute after the punch, tagged with device 4,
                        // so the slot gets a short duration rather than zero. For example, a
                        // single 09:10 punch gives an out of 09:11 and 1 minute worked.
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            // The value at column index 1 of the view is read as the punch time.
                            // This depends on the copied table's column order matching the shared
                            // punch table.
                            OutTime = Convert.ToDateTime(dvMultiShiftPunch[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId1OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            // The out time becomes the shift end, also tagged with device 4. The
                            // duration then runs from the single punch to the end, so an in at
                            // 09:10 with a 17:00 end gives 470 minutes and no early minutes.
                            OutTime = App_Shift_MultiShiftEndTime1;
                            objMultiShiftAttendanceLogs.MultiShiftId1OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId1OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            // The out time copies the in time, so the duration computes to 0 and
                            // the reset below clears late and early minutes. No status is set on
                            // this branch.
                            objMultiShiftAttendanceLogs.MultiShiftId1OutTime = objMultiShiftAttendanceLogs.MultiShiftId1InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            // Late minutes are charged only on a plain working day; if any of the
                            // five day flags is true, they stay at 0. Each flag passes through
                            // Convert.ToBoolean, so it must hold a value that method accepts.
                            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false)
                            {
                                // Only a punch strictly after the shift begin can be late. A punch
                                // at exactly 09:00 against a 09:00 begin leaves the late figure
                                // unset here.
                                if (Convert.ToDateTime(dvMultiShiftPunch[0][1]) > App_Shift_MultiShiftBeginTime1)
                                {
                                    double timeDiff = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime1, Convert.ToDateTime(dvMultiShiftPunch[0][1]));
                                    // Below the category grace, the lateness is waived entirely;
                                    // at or above it, the full span counts. With a 09:00 begin and
                                    // a grace of 15, a 09:12 punch gives 0, a 09:15 punch gives
                                    // 15, and a 09:40 punch gives 40.
                                    if (timeDiff < App_Category_GraceTimeForLateComing)
                                    {
                                        timeDiff = 0;
                                    }
                                    objMultiShiftAttendanceLogs.MultiShiftId1LateBy = SinglePunchLateBy = Convert.ToInt32(timeDiff);
                                }
                            }
                            // This policy marks the slot present with code "P" whatever the day
                            // flags say. The flags only decide whether late minutes are charged.
                            objMultiShiftAttendanceLogs.MultiShift1Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P";
                            // Copying the in time to the out time drives the later duration to 0.
                            // That in turn lets the reset below keep SinglePunchLateBy as the
                            // slot's late figure.
                            objMultiShiftAttendanceLogs.MultiShiftId1OutTime = objMultiShiftAttendanceLogs.MultiShiftId1InTime;
                        }
                    }

                    // The in and out times are rebuilt as full DateTimes by joining the attendance
                    // date with the "HH:mm" strings on the object, so they carry no seconds. If
                    // this run never set a slot-1 time, whatever string the object already held is
                    // parsed instead.
                    var InTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId1InTime);
                    var OutTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId1OutTime);

                    // For a slot flagged as ending on the next day, the out time moves forward one
                    // day. An out of exactly "00:00" is the one exception and stays on the
                    // attendance date. For a 22:00–06:00 shift with an in at 21:55 and an out at
                    // 06:05, the out becomes the following day and the duration is 490 minutes.
                    if (APP_MultiShift_IsEndOnNextDay1 && objMultiShiftAttendanceLogs.MultiShiftId1OutTime != "00:00")
                    {
                        OutTime1 = OutTime1.AddDays(1);
                    }

                    // All three spans come from CommonFunction.DateDiff in minutes and count as
                    // positive when the second argument is later. Here the span runs from in to
                    // out.
                    double dDuration = CommonFunction.DateDiff(DateInterval.Minute, InTime, OutTime1);
                    // Lateness runs from the shift begin to the in time. It is a same-day offset
                    // only when the begin DateTime sits on the attendance date used to build
                    // InTime.
                    double LateTime = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime1, InTime);
                    // Earliness runs from the out time to the shift end. An out after the end
                    // gives a negative value, which the clamp below turns into 0.
                    double EarlyTime = CommonFunction.DateDiff(DateInterval.Minute, OutTime1, App_Shift_MultiShiftEndTime1);

                    // Grace is applied in three steps: subtract it, clamp at zero, then add it
                    // back if anything is left. So lateness within the grace disappears, while
                    // lateness beyond it counts in full.
                    if (App_MultiShift_IsGraceTimeApplicable1)
                    {
                        LateTime = LateTime - App_MultiShift_GraceTime1;
                        EarlyTime = EarlyTime - App_MultiShift_GraceTime1;
                    }

                    // The clamps keep all three figures non-negative. An out before the in, an
                    // arrival before the begin, or a departure after the end each ends at 0 rather
                    // than a negative count.
                    if (dDuration < 0) dDuration = 0;
                    if (LateTime < 0) LateTime = 0;
                    if (EarlyTime < 0) EarlyTime = 0;

                    // This is the add-back step. With a grace of 10, 7 late minutes end at 0,
                    // exactly 10 also end at 0, and 25 end at 25 rather than 15. Earliness follows
                    // the same pattern.
                    if (LateTime > 0 && App_MultiShift_IsGraceTimeApplicable1)
                        LateTime += App_MultiShift_GraceTime1;
                    if (EarlyTime > 0 && App_MultiShift_IsGraceTimeApplicable1)
                        EarlyTime += App_MultiShift_GraceTime1;

                    // The figures are stored as whole minutes. Convert.ToInt32 on a double rounds
                    // to the nearest integer, with halves going to the even number.
                    objMultiShiftAttendanceLogs.MultiShiftId1Duration = Convert.ToInt32(dDuration);
                    objMultiShiftAttendanceLogs.MultiShiftId1LateBy = Convert.ToInt32(LateTime);
                    objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy = Convert.ToInt32(EarlyTime);



                    // A zero duration zeroes early minutes, and late minutes other than those set
                    // by the single-punch present policy. That covers no punches, an out copied
                    // from the in, and a negative span clamped above. So a slot with no worked
                    // minutes never carries early departure.
                    if (objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId1Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId1LateBy = SinglePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy = 0;
                    }
                }

                #endregion
                #region "ShiftId-2"

                // Slot 2 repeats slot 1's steps with the slot-2 settings and fields, on the second
                // pass. The notes here cover what differs and give further numbers.
                if (iCount == 2 && App_Shift_MultiShiftId2 > 3)
                {
                    if (App_MultiShift_IsPunchBeginDuration2)
                    {
                        // For example, a 14:00 begin with a 15-minute slot-2 begin duration opens
                        // the window at 13:45. A master value of 20 gives 13:40, but only when the
                        // slot flag is off.
                        fromDate = App_Shift_MultiShiftBeginTime2.AddMinutes(-App_MultiShift_PunchBeginDuration2);
                    }
                    else
                    {
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        { fromDate = App_Shift_MultiShiftBeginTime2.AddMinutes(-App_MasterSettings_PunchBeginDuration); }
                        else
                        {
                            fromDate = App_Shift_MultiShiftBeginTime2;
                        }
                    }

                    // For example, an 18:00 end with a 30-minute end duration closes the window at
                    // 18:30. Without the flag, the window closes at 18:00 exactly.
                    if (App_MultiShift_IsPunchEndDuration2)
                    {
                        toDate = App_Shift_MultiShiftEndTime2.AddMinutes(App_MultiShift_PunchEndDuration2);
                    }
                    else
                    {
                        toDate = App_Shift_MultiShiftEndTime2;
                    }

                    // Every slot copies the shared punches on its own. A punch inside two
                    // overlapping windows is therefore listed, and can be chosen, by both slots.
                    dvMultiShiftPunch = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + fromDate + "' and LogDate <='" + toDate + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId.ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                    dvMultiShiftPunch.AllowDelete = true;
                    dvMultiShiftPunch.AllowEdit = true;
                    strMultiShiftPunchRecords = "";
                    // Emptiness is tested on a copied table's row count here rather than on the
                    // view's Count. Both give the same number.
                    if (dvMultiShiftPunch.ToTable().Rows.Count > 0)
                    {
                        i = 0;
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            string AttDirection = "";
                            // The same position-based alternation as slot 1. Four punches at
                            // 13:58, 15:30, 15:45 and 18:05 are labelled in, out, in, out.
                            if (i % 2 == 0)
                                AttDirection = "in";
                            else AttDirection = "out";
                            dr.BeginEdit();
                            dr["AttDirection"] = AttDirection;
                            dr.BeginEdit();
                            strMultiShiftPunchRecords = strMultiShiftPunchRecords + Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString() == "5" ? "ME" : (dr["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                            i++;
                        }
                    }
                    // Stored before filtering, so the example above is recorded as
                    // "13:58(in),15:30(out),15:45(in),18:05(out),".
                    objMultiShiftAttendanceLogs.MultiShift2PunchRecords = strMultiShiftPunchRecords;

                    // If early punches are ignored and the begin is 14:00, the 13:58 punch is
                    // dropped and 15:30 becomes the first remaining row.
                    if (App_Category_IsConsiderEarlyComingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime2 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    // If late punches are also ignored and the end is 18:00, 18:05 is dropped as
                    // well, leaving 15:30 and 15:45.
                    if (App_Category_IsConsiderLateGoingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime2 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }

                    // The in choice reads the label each filtered row carries. A row labelled
                    // "out" cannot become the in time, even when it is the earliest row left.
                    if (dvMultiShiftPunch.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                            {
                                objMultiShiftAttendanceLogs.MultiShiftId2InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm");
                                objMultiShiftAttendanceLogs.MultiShiftId2InDeviceId = Convert.ToInt32(dr["DeviceId"]);
                                break;
                            }
                        }
                    }
                    // The out time is the latest remaining punch whatever its label. With two or
                    // more rows, the out can therefore be a punch labelled "in".
                    if (dvMultiShiftPunch.Count > 1)
                    {
                        int k = dvMultiShiftPunch.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId2OutTime = Convert.ToDateTime(dvMultiShiftPunch.ToTable().Rows[k - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = Convert.ToInt32(dvMultiShiftPunch.ToTable().Rows[k - 1]["DeviceId"]);
                    }

                    // Each region declares its own SinglePunchLateBy, so one slot's single-punch
                    // lateness never carries into another slot.
                    int SinglePunchLateBy = 0;
                    // The four policies work as in slot 1 but are measured against the slot-2
                    // begin and end times.
                    if (dvMultiShiftPunch.Count == 1)
                    {
                        DateTime OutTime = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            OutTime = Convert.ToDateTime(dvMultiShiftPunch[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId2OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            // For example, a single 14:20 punch with an 18:00 end gives 220
                            // minutes of duration and no early minutes.
                            OutTime = App_Shift_MultiShiftEndTime2;
                            objMultiShiftAttendanceLogs.MultiShiftId2OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId2OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId2OutTime = objMultiShiftAttendanceLogs.MultiShiftId2InTime;

                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false)
                            {
                                if (Convert.ToDateTime(dvMultiShiftPunch[0][1]) > App_Shift_MultiShiftBeginTime2)
                                {

                                    // For example, a 14:00 begin, a 14:25 punch and a category
                                    // grace of 10 give 25 late minutes. A 14:09 punch gives 0.
                                    double timeDiff = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime2, Convert.ToDateTime(dvMultiShiftPunch[0][1]));
                                    if (timeDiff < App_Category_GraceTimeForLateComing)
                                    {
                                        timeDiff = 0;
                                    }
                                    objMultiShiftAttendanceLogs.MultiShiftId2LateBy = SinglePunchLateBy = Convert.ToInt32(timeDiff);
                                }
                            }
                            // The status fields are written even when the in time was never set by
                            // this run. The duration then depends on the strings already on the
                            // object.
                            objMultiShiftAttendanceLogs.MultiShift2Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId2OutTime = objMultiShiftAttendanceLogs.MultiShiftId2InTime;
                        }
                    }

                    // HH:mm drops seconds, so a punch logged at 14:00:59 counts as 14:00 in every
                    // span below.
                    var InTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId2InTime);
                    var OutTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId2OutTime);
                    
                    // For example, with slot 2 flagged next-day, an in at 23:00 and an out at
                    // 01:30 put the out on the following day, giving 150 minutes. Without the
                    // flag, the same times give a negative span that is clamped to 0.
                    if(APP_MultiShift_IsEndOnNextDay2 && objMultiShiftAttendanceLogs.MultiShiftId2OutTime!="00:00")
                    {
                        OutTime1 = OutTime1.AddDays(1);
                    }

                    double dDuration = CommonFunction.DateDiff(DateInterval.Minute, InTime, OutTime1);
                    double LateTime = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime2, InTime);
                    double EarlyTime = CommonFunction.DateDiff(DateInterval.Minute, OutTime1, App_Shift_MultiShiftEndTime2);

                    // For example, a slot-2 grace of 5 with an out at 17:52 against an 18:00 end
                    // gives early 8 − 5 = 3 minutes, then back to 8.
                    if (App_MultiShift_IsGraceTimeApplicable2)
                    {
                        LateTime = LateTime - App_MultiShift_GraceTime2;
                        EarlyTime = EarlyTime - App_MultiShift_GraceTime2;
                    }

                    if (dDuration < 0) dDuration = 0;
                    if (LateTime < 0) LateTime = 0;
                    if (EarlyTime < 0) EarlyTime = 0;

                    if (LateTime > 0 && App_MultiShift_IsGraceTimeApplicable2)
                        LateTime += App_MultiShift_GraceTime2;
                    if (EarlyTime > 0 && App_MultiShift_IsGraceTimeApplicable2)
                        EarlyTime += App_MultiShift_GraceTime2;

                    // The stored duration is what the reset below tests, so a 1-minute synthetic
                    // out escapes the reset while a copied out does not.
                    objMultiShiftAttendanceLogs.MultiShiftId2Duration = Convert.ToInt32(dDuration);
                    objMultiShiftAttendanceLogs.MultiShiftId2LateBy = Convert.ToInt32(LateTime);
                    objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy = Convert.ToInt32(EarlyTime);


                    // Zero duration clears early minutes for slot 2, and late minutes unless a single
                    // punch set them.
                    if (objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId2Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId2LateBy = SinglePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy = 0;
                    }


                }
                #endregion
                #region "ShiftId-3"

                // Slot 3 runs on the third pass under the same rule: its id must be above 3.
                if (iCount == 3 && App_Shift_MultiShiftId3 > 3)
                {
                    if (App_MultiShift_IsPunchBeginDuration3)
                    {
                        fromDate = App_Shift_MultiShiftBeginTime3.AddMinutes(-App_MultiShift_PunchBeginDuration3);
                    }
                    else
                    {
                        // The same fallback order applies: the slot-3 value first, then a master
                        // value of zero or more, then the bare begin time.
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        { fromDate = App_Shift_MultiShiftBeginTime3.AddMinutes(-App_MasterSettings_PunchBeginDuration); }
                        else
                        {
                            fromDate = App_Shift_MultiShiftBeginTime3;
                        }
                    }

                    if (App_MultiShift_IsPunchEndDuration3)
                    {
                        toDate = App_Shift_MultiShiftEndTime3.AddMinutes(App_MultiShift_PunchEndDuration3);
                    }
                    else
                    {
                        toDate = App_Shift_MultiShiftEndTime3;
                    }

                    // This is another fresh copy. Labels written in slots 1 and 2 do not appear
                    // here, and slot 3 relabels its own rows starting from position 0.
                    dvMultiShiftPunch = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + fromDate + "' and LogDate <='" + toDate + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId.ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                    dvMultiShiftPunch.AllowDelete = true;
                    dvMultiShiftPunch.AllowEdit = true;
                    strMultiShiftPunchRecords = "";
                    if (dvMultiShiftPunch.ToTable().Rows.Count > 0)
                    {
                        i = 0;
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            string AttDirection = "";
                            if (i % 2 == 0)
                                AttDirection = "in";
                            else AttDirection = "out";
                            dr["AttDirection"] = AttDirection;
                            // The counter is advanced before the list entry is built. The label
                            // was already set, so the list reads the same as in slots 1 and 2.
                            i++;
                            strMultiShiftPunchRecords = strMultiShiftPunchRecords + Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString() == "5" ? "ME" : (dr["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }
                    // For example, a single 19:04 punch on device 2 is stored as "19:04(in)OD,".
                    objMultiShiftAttendanceLogs.MultiShift3PunchRecords = strMultiShiftPunchRecords;

                    // If the filters remove every punch, the slot-3 in and out fields keep their
                    // prior values and the computation below uses them.
                    if (App_Category_IsConsiderEarlyComingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime3 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    if (App_Category_IsConsiderLateGoingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime3 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    if (dvMultiShiftPunch.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                            {
                                objMultiShiftAttendanceLogs.MultiShiftId3InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm");
                                objMultiShiftAttendanceLogs.MultiShiftId3InDeviceId = Convert.ToInt32(dr["DeviceId"]);
                                break;
                            }
                        }
                    }
                    // With two or more rows, the out time and device come from the last row, which
                    // is the latest punch.
                    if (dvMultiShiftPunch.Count > 1)
                    {
                        int k = dvMultiShiftPunch.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId3OutTime = Convert.ToDateTime(dvMultiShiftPunch.ToTable().Rows[k - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = Convert.ToInt32(dvMultiShiftPunch.ToTable().Rows[k - 1]["DeviceId"]);
                    }
                    int SinglePunchLateBy = 0;
                    // For example, under "In punch + 1 mins" a single 19:04 punch stores an out of
                    // "19:05" and device 4, giving a duration of 1 minute.
                    if (dvMultiShiftPunch.Count == 1)
                    {

                        DateTime OutTime = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            OutTime = Convert.ToDateTime(dvMultiShiftPunch[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId3OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            OutTime = App_Shift_MultiShiftEndTime3;
                            objMultiShiftAttendanceLogs.MultiShiftId3OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId3OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId3OutTime = objMultiShiftAttendanceLogs.MultiShiftId3InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false)
                            {
                                if (Convert.ToDateTime(dvMultiShiftPunch[0][1]) > App_Shift_MultiShiftBeginTime3)
                                {
                                    // The category grace is used here, not
                                    // App_MultiShift_GraceTime3. The two graces can differ for the
                                    // same slot.
                                    double timeDiff = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime3, Convert.ToDateTime(dvMultiShiftPunch[0][1]));
                                    if (timeDiff < App_Category_GraceTimeForLateComing)
                                    {
                                        timeDiff = 0;
                                    }
                                    objMultiShiftAttendanceLogs.MultiShiftId3LateBy = SinglePunchLateBy = Convert.ToInt32(timeDiff);
                                }
                            }
                            objMultiShiftAttendanceLogs.MultiShift3Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId3OutTime = objMultiShiftAttendanceLogs.MultiShiftId3InTime;
                        }
                    }

                    // For example, a 20:00–02:00 shift flagged next-day, with an in at 19:58 and
                    // an out at 02:10, moves the out a day ahead and gives 372 minutes.
                    var InTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId3InTime);
                    var OutTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId3OutTime);
                    if (APP_MultiShift_IsEndOnNextDay3 && objMultiShiftAttendanceLogs.MultiShiftId3OutTime != "00:00")
                    {
                        OutTime1 = OutTime1.AddDays(1);
                    }

                    double dDuration = CommonFunction.DateDiff(DateInterval.Minute, InTime, OutTime1);
                    double LateTime = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime3, InTime);
                    double EarlyTime = CommonFunction.DateDiff(DateInterval.Minute, OutTime1, App_Shift_MultiShiftEndTime3);

                    // A grace of 0 with the flag on behaves like no grace, because subtracting and
                    // adding back 0 changes nothing.
                    if (App_MultiShift_IsGraceTimeApplicable3)
                    {
                        LateTime = LateTime - App_MultiShift_GraceTime3;
                        EarlyTime = EarlyTime - App_MultiShift_GraceTime3;
                    }

                    if (dDuration < 0) dDuration = 0;
                    if (LateTime < 0) LateTime = 0;
                    if (EarlyTime < 0) EarlyTime = 0;

                    if (LateTime > 0 && App_MultiShift_IsGraceTimeApplicable3)
                        LateTime += App_MultiShift_GraceTime3;
                    if (EarlyTime > 0 && App_MultiShift_IsGraceTimeApplicable3)
                        EarlyTime += App_MultiShift_GraceTime3;

                    objMultiShiftAttendanceLogs.MultiShiftId3Duration = Convert.ToInt32(dDuration);
                    objMultiShiftAttendanceLogs.MultiShiftId3LateBy = Convert.ToInt32(LateTime);
                    objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy = Convert.ToInt32(EarlyTime);

                    // Zero duration clears early minutes for slot 3, and late minutes unless a single
                    // punch set them.
                    if (objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId3Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId3LateBy = SinglePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy = 0;
                    }

                }
                #endregion
                #region "ShiftId-4"

                // Slot 4 runs on the fourth pass. Its time arithmetic below adds a second rollover
                // that no other slot has.
                if (iCount == 4 && App_Shift_MultiShiftId4 > 3)
                {
                    if (App_MultiShift_IsPunchBeginDuration4)
                    {
                        fromDate = App_Shift_MultiShiftBeginTime4.AddMinutes(-App_MultiShift_PunchBeginDuration4);
                    }
                    else
                    {
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        { fromDate = App_Shift_MultiShiftBeginTime4.AddMinutes(-App_MasterSettings_PunchBeginDuration); }
                        else
                        {
                            fromDate = App_Shift_MultiShiftBeginTime4;
                        }
                    }
                    if (App_MultiShift_IsPunchEndDuration4)
                    {
                        toDate = App_Shift_MultiShiftEndTime4.AddMinutes(App_MultiShift_PunchEndDuration4);
                    }
                    else
                    {
                        toDate = App_Shift_MultiShiftEndTime4;
                    }

                    // Slot 4 filters a fresh copy of the shared punches for its own window in the
                    // same way.
                    dvMultiShiftPunch = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + fromDate + "' and LogDate <='" + toDate + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId.ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                    dvMultiShiftPunch.AllowDelete = true;
                    dvMultiShiftPunch.AllowEdit = true;
                    strMultiShiftPunchRecords = "";
                    if (dvMultiShiftPunch.ToTable().Rows.Count > 0)
                    {
                        i = 0;
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            string AttDirection = "";
                            if (i % 2 == 0)
                                AttDirection = "in";
                            else AttDirection = "out";
                            dr["AttDirection"] = AttDirection;
                            i++;
                            strMultiShiftPunchRecords = strMultiShiftPunchRecords + Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString() == "5" ? "ME" : (dr["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }
                    objMultiShiftAttendanceLogs.MultiShift4PunchRecords = strMultiShiftPunchRecords;

                    if (App_Category_IsConsiderEarlyComingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime4 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    if (App_Category_IsConsiderLateGoingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime4 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    // The in selection is the same first "in"-or-blank rule, so its result depends
                    // on the labels the filtered rows carry.
                    if (dvMultiShiftPunch.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                            {
                                objMultiShiftAttendanceLogs.MultiShiftId4InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm");
                                objMultiShiftAttendanceLogs.MultiShiftId4InDeviceId = Convert.ToInt32(dr["DeviceId"]);
                                break;
                            }
                        }
                    }
                    if (dvMultiShiftPunch.Count > 1)
                    {
                        int k = dvMultiShiftPunch.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId4OutTime = Convert.ToDateTime(dvMultiShiftPunch.ToTable().Rows[k - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = Convert.ToInt32(dvMultiShiftPunch.ToTable().Rows[k - 1]["DeviceId"]);
                    }
                    int SinglePunchLateBy = 0;
                    // For example, with "Shift End Time", a 23:30 end and a single 16:05 punch
                    // give an out of 23:30 and device 4.
                    if (dvMultiShiftPunch.Count == 1)
                    {

                        DateTime OutTime = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            OutTime = Convert.ToDateTime(dvMultiShiftPunch[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId4OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            OutTime = App_Shift_MultiShiftEndTime4;
                            objMultiShiftAttendanceLogs.MultiShiftId4OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId4OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId4OutTime = objMultiShiftAttendanceLogs.MultiShiftId4InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false)
                            {
                                if (Convert.ToDateTime(dvMultiShiftPunch[0][1]) > App_Shift_MultiShiftBeginTime4)
                                {
                                    // For example, a 16:00 begin, a 16:04 punch and a category
                                    // grace of 5 give 0 late minutes, because 4 is below 5.
                                    double timeDiff = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime4, Convert.ToDateTime(dvMultiShiftPunch[0][1]));
                                    if (timeDiff < App_Category_GraceTimeForLateComing)
                                    {
                                        timeDiff = 0;
                                    }

                                    objMultiShiftAttendanceLogs.MultiShiftId4LateBy = SinglePunchLateBy = Convert.ToInt32(timeDiff);
                                }
                            }
                            objMultiShiftAttendanceLogs.MultiShift4Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift4StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId4OutTime = objMultiShiftAttendanceLogs.MultiShiftId4InTime;
                        }
                    }
                    var InTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId4InTime);
                    var OutTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId4OutTime);
                    // The next-day flag is applied first, as in the other slots.
                    if (APP_MultiShift_IsEndOnNextDay4 && objMultiShiftAttendanceLogs.MultiShiftId4OutTime != "00:00")
                    {
                        OutTime1 = OutTime1.AddDays(1);
                    }
                    // Unlike the other slots, an in that is still after the out moves the out one
                    // more day, whether or not the slot is flagged. An unflagged in at 23:50 with
                    // an out at 00:20 gives 30 minutes. A flagged in at 22:00 with an out of
                    // "00:00" skips the flag step, and this step then gives 120 minutes.
                    if(InTime>OutTime1)
                    {
                        OutTime1=OutTime1.AddDays(1);
                    }

                    double dDuration = CommonFunction.DateDiff(DateInterval.Minute, InTime, OutTime1);
                    double LateTime = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime4, InTime);
                    double EarlyTime = CommonFunction.DateDiff(DateInterval.Minute, OutTime1, App_Shift_MultiShiftEndTime4);

                    // For example, a grace of 15 with a 16:00 begin and an in at 16:14 gives late
                    // 14 − 15 = −1. That is clamped to 0, so nothing is added back.
                    if (App_MultiShift_IsGraceTimeApplicable4)
                    {
                        LateTime = LateTime - App_MultiShift_GraceTime4;
                        EarlyTime = EarlyTime - App_MultiShift_GraceTime4;
                    }

                    if (dDuration < 0) dDuration = 0;
                    if (LateTime < 0) LateTime = 0;
                    if (EarlyTime < 0) EarlyTime = 0;

                    if (LateTime > 0 && App_MultiShift_IsGraceTimeApplicable4)
                        LateTime += App_MultiShift_GraceTime4;
                    if (EarlyTime > 0 && App_MultiShift_IsGraceTimeApplicable4)
                        EarlyTime += App_MultiShift_GraceTime4;

                    objMultiShiftAttendanceLogs.MultiShiftId4Duration = Convert.ToInt32(dDuration);
                    objMultiShiftAttendanceLogs.MultiShiftId4LateBy = Convert.ToInt32(LateTime);
                    objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy = Convert.ToInt32(EarlyTime);

                    // Zero duration clears early minutes for slot 4, and late minutes unless a single
                    // punch set them.
                    if (objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId4Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId4LateBy = SinglePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy = 0;
                    }

                }
                #endregion
                #region "ShiftId-5"

                // From slot 5 onward, one step differs from slots 1–4: punches are not labelled by
                // position.
                if (iCount == 5 && App_Shift_MultiShiftId5 > 3)
                {
                    if (App_MultiShift_IsPunchBeginDuration5)
                    {
                        fromDate = App_Shift_MultiShiftBeginTime5.AddMinutes(-App_MultiShift_PunchBeginDuration5);
                    }
                    else
                    {
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        { fromDate = App_Shift_MultiShiftBeginTime5.AddMinutes(-App_MasterSettings_PunchBeginDuration); }
                        else
                        {
                            fromDate = App_Shift_MultiShiftBeginTime5;
                        }
                    }
                    if (App_MultiShift_IsPunchEndDuration5)
                    {
                        toDate = App_Shift_MultiShiftEndTime5.AddMinutes(App_MultiShift_PunchEndDuration5);
                    }
                    else
                    {
                        toDate = App_Shift_MultiShiftEndTime5;
                    }
                    // The rows come from a fresh copy of the shared punches. The AttDirection read
                    // below is therefore the value already in the shared data, not one assigned by
                    // an earlier slot.
                    dvMultiShiftPunch = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + fromDate + "' and LogDate <='" + toDate + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId.ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                    strMultiShiftPunchRecords = "";
                    // Without positional labels, the list shows each row's stored AttDirection as
                    // it is. A blank value gives entries such as "09:02()".
                    if (dvMultiShiftPunch.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            strMultiShiftPunchRecords = strMultiShiftPunchRecords + Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString() == "5" ? "ME" : (dr["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }
                    objMultiShiftAttendanceLogs.MultiShift5PunchRecords = strMultiShiftPunchRecords;

                    if (App_Category_IsConsiderEarlyComingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime5 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    if (App_Category_IsConsiderLateGoingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime5 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    // A blank AttDirection counts as "in", so when the stored labels are all
                    // blank, the earliest remaining punch becomes the in time. A stored "out" at
                    // the start is skipped.
                    if (dvMultiShiftPunch.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                            {
                                objMultiShiftAttendanceLogs.MultiShiftId5InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm");
                                objMultiShiftAttendanceLogs.MultiShiftId5InDeviceId = Convert.ToInt32(dr["DeviceId"]);
                                break;
                            }
                        }
                    }
                    // For example, remaining rows at 10:00, 12:00 and 12:30 give an out of 12:30
                    // whatever their stored labels.
                    if (dvMultiShiftPunch.Count > 1)
                    {
                        int k = dvMultiShiftPunch.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId5OutTime = Convert.ToDateTime(dvMultiShiftPunch.ToTable().Rows[k - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = Convert.ToInt32(dvMultiShiftPunch.ToTable().Rows[k - 1]["DeviceId"]);
                    }
                    int SinglePunchLateBy = 0;
                    // With one punch, the same four policies apply against the slot-5 begin and
                    // end times.
                    if (dvMultiShiftPunch.Count == 1)
                    {

                        DateTime OutTime = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            OutTime = Convert.ToDateTime(dvMultiShiftPunch[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId5OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            OutTime = App_Shift_MultiShiftEndTime5;
                            objMultiShiftAttendanceLogs.MultiShiftId5OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId5OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId5OutTime = objMultiShiftAttendanceLogs.MultiShiftId5InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false)
                            {
                                if (Convert.ToDateTime(dvMultiShiftPunch[0][1]) > App_Shift_MultiShiftBeginTime5)
                                {
                                    // For example, a 10:00 begin, a 10:45 punch and a category
                                    // grace of 30 keep 45 late minutes, because 45 is not below
                                    // 30.
                                    double timeDiff = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime5, Convert.ToDateTime(dvMultiShiftPunch[0][1]));
                                    if (timeDiff < App_Category_GraceTimeForLateComing)
                                    {
                                        timeDiff = 0;
                                    }

                                    objMultiShiftAttendanceLogs.MultiShiftId5LateBy = SinglePunchLateBy = Convert.ToInt32(timeDiff);
                                }
                            }
                            objMultiShiftAttendanceLogs.MultiShift5Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId5OutTime = objMultiShiftAttendanceLogs.MultiShiftId5InTime;
                        }
                    }
                    var InTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId5InTime);
                    var OutTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId5OutTime);
                    
                    // Without the next-day flag, an out that is earlier on the clock than the in
                    // leaves the span negative, and it clamps to 0. Only slot 4 adds its own
                    // rollover.
                    if (APP_MultiShift_IsEndOnNextDay5 && objMultiShiftAttendanceLogs.MultiShiftId5OutTime != "00:00")
                    {
                        OutTime1 = OutTime1.AddDays(1);
                    }

                    double dDuration = CommonFunction.DateDiff(DateInterval.Minute, InTime, OutTime1);
                    double LateTime = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime5, InTime);
                    double EarlyTime = CommonFunction.DateDiff(DateInterval.Minute, OutTime1, App_Shift_MultiShiftEndTime5);

                    // For example, a slot-5 grace of 10 with a 10:00 begin and an in at 10:10
                    // gives late 10 − 10 = 0, so nothing is added back.
                    if (App_MultiShift_IsGraceTimeApplicable5)
                    {
                        LateTime = LateTime - App_MultiShift_GraceTime5;
                        EarlyTime = EarlyTime - App_MultiShift_GraceTime5;
                    }

                    if (dDuration < 0) dDuration = 0;
                    if (LateTime < 0) LateTime = 0;
                    if (EarlyTime < 0) EarlyTime = 0;

                    if (LateTime > 0 && App_MultiShift_IsGraceTimeApplicable5)
                        LateTime += App_MultiShift_GraceTime5;
                    if (EarlyTime > 0 && App_MultiShift_IsGraceTimeApplicable5)
                        EarlyTime += App_MultiShift_GraceTime5;

                    objMultiShiftAttendanceLogs.MultiShiftId5Duration = Convert.ToInt32(dDuration);
                    objMultiShiftAttendanceLogs.MultiShiftId5LateBy = Convert.ToInt32(LateTime);
                    objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy = Convert.ToInt32(EarlyTime);


                    // Zero duration clears early minutes for slot 5, and late minutes unless a single
                    // punch set them.
                    if (objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId5Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId5LateBy = SinglePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy = 0;
                    }


                }
                #endregion
                #region "ShiftId-6"

                // Slot 6 works like slot 5: punch labels are read, never written.
                if (iCount == 6 && App_Shift_MultiShiftId6 > 3)
                {
                    if (App_MultiShift_IsPunchBeginDuration6)
                    {
                        fromDate = App_Shift_MultiShiftBeginTime6.AddMinutes(-App_MultiShift_PunchBeginDuration6);
                    }
                    else
                    {
                        // A master begin duration of 0 opens the slot-6 window at the begin time,
                        // just as a negative master value does.
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        { fromDate = App_Shift_MultiShiftBeginTime6.AddMinutes(-App_MasterSettings_PunchBeginDuration); }
                        else
                        {
                            fromDate = App_Shift_MultiShiftBeginTime6;
                        }
                    }
                    if (App_MultiShift_IsPunchEndDuration6)
                    {
                        toDate = App_Shift_MultiShiftEndTime6.AddMinutes(App_MultiShift_PunchEndDuration6);
                    }
                    else
                    {
                        toDate = App_Shift_MultiShiftEndTime6;
                    }
                    // The window still covers only this employee's punches between fromDate and
                    // toDate, inclusive at both ends.
                    dvMultiShiftPunch = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + fromDate + "' and LogDate <='" + toDate + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId.ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                    strMultiShiftPunchRecords = "";
                    if (dvMultiShiftPunch.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            // The record list uses the stored labels and device markers in the
                            // same format as the other slots.
                            strMultiShiftPunchRecords = strMultiShiftPunchRecords + Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString() == "5" ? "ME" : (dr["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }
                    objMultiShiftAttendanceLogs.MultiShift6PunchRecords = strMultiShiftPunchRecords;

                    if (App_Category_IsConsiderEarlyComingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime6 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    if (App_Category_IsConsiderLateGoingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime6 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    // If the early or late filter left no rows, this step is skipped and the
                    // slot-6 in time keeps its earlier value.
                    if (dvMultiShiftPunch.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                            {
                                objMultiShiftAttendanceLogs.MultiShiftId6InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm");
                                objMultiShiftAttendanceLogs.MultiShiftId6InDeviceId = Convert.ToInt32(dr["DeviceId"]);
                                break;
                            }
                        }
                    }
                    if (dvMultiShiftPunch.Count > 1)
                    {
                        int k = dvMultiShiftPunch.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId6OutTime = Convert.ToDateTime(dvMultiShiftPunch.ToTable().Rows[k - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = Convert.ToInt32(dvMultiShiftPunch.ToTable().Rows[k - 1]["DeviceId"]);
                    }
                    int SinglePunchLateBy = 0;
                    if (dvMultiShiftPunch.Count == 1)
                    {

                        DateTime OutTime = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            OutTime = Convert.ToDateTime(dvMultiShiftPunch[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId6OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            OutTime = App_Shift_MultiShiftEndTime6;
                            objMultiShiftAttendanceLogs.MultiShiftId6OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId6OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId6OutTime = objMultiShiftAttendanceLogs.MultiShiftId6InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            // If any of the five day flags is true, a single punch still yields
                            // Present with 0 late minutes.
                            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false)
                            {
                                if (Convert.ToDateTime(dvMultiShiftPunch[0][1]) > App_Shift_MultiShiftBeginTime6)
                                {
                                    double timeDiff = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime6, Convert.ToDateTime(dvMultiShiftPunch[0][1]));
                                    if (timeDiff < App_Category_GraceTimeForLateComing)
                                    {
                                        timeDiff = 0;
                                    }
                                    objMultiShiftAttendanceLogs.MultiShiftId6LateBy = SinglePunchLateBy = Convert.ToInt32(timeDiff);
                                }
                            }
                            objMultiShiftAttendanceLogs.MultiShift6Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift6StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId6OutTime = objMultiShiftAttendanceLogs.MultiShiftId6InTime;
                        }
                    }
                    var InTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId6InTime);
                    var OutTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId6OutTime);

                    // For example, with slot 6 flagged next-day, an in at 18:00 and an out of
                    // "00:00" stay on the same day, so the span is negative and clamps to 0.
                    if (APP_MultiShift_IsEndOnNextDay6 && objMultiShiftAttendanceLogs.MultiShiftId6OutTime != "00:00")
                    {
                        OutTime1 = OutTime1.AddDays(1);
                    }

                    double dDuration = CommonFunction.DateDiff(DateInterval.Minute, InTime, OutTime1);
                    double LateTime = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime6, InTime);
                    double EarlyTime = CommonFunction.DateDiff(DateInterval.Minute, OutTime1, App_Shift_MultiShiftEndTime6);

                    // For example, a slot-6 grace of 10 with an out at 20:48 against a 21:00 end
                    // gives early 12 − 10 = 2, then back to 12.
                    if (App_MultiShift_IsGraceTimeApplicable6)
                    {
                        LateTime = LateTime - App_MultiShift_GraceTime6;
                        EarlyTime = EarlyTime - App_MultiShift_GraceTime6;
                    }

                    if (dDuration < 0) dDuration = 0;
                    if (LateTime < 0) LateTime = 0;
                    if (EarlyTime < 0) EarlyTime = 0;

                    if (LateTime > 0 && App_MultiShift_IsGraceTimeApplicable6)
                        LateTime += App_MultiShift_GraceTime6;
                    if (EarlyTime > 0 && App_MultiShift_IsGraceTimeApplicable6)
                        EarlyTime += App_MultiShift_GraceTime6;

                    objMultiShiftAttendanceLogs.MultiShiftId6Duration = Convert.ToInt32(dDuration);
                    objMultiShiftAttendanceLogs.MultiShiftId6LateBy = Convert.ToInt32(LateTime);
                    objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy = Convert.ToInt32(EarlyTime);

                    // Zero duration clears early minutes for slot 6, and late minutes unless a single
                    // punch set them.
                    if (objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId6Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId6LateBy = SinglePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy = 0;
                    }

                }
                #endregion
                #region "ShiftId-7"

                // Slot 7 runs on the seventh pass under the same rule for its id.
                if (iCount == 7 && App_Shift_MultiShiftId7 > 3)
                {
                    if (App_MultiShift_IsPunchBeginDuration7)
                    {
                        fromDate = App_Shift_MultiShiftBeginTime7.AddMinutes(-App_MultiShift_PunchBeginDuration7);
                    }
                    else
                    {
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        { fromDate = App_Shift_MultiShiftBeginTime7.AddMinutes(-App_MasterSettings_PunchBeginDuration); }
                        else
                        {
                            fromDate = App_Shift_MultiShiftBeginTime7;
                        }
                    }

                    if (App_MultiShift_IsPunchEndDuration7)
                    {
                        toDate = App_Shift_MultiShiftEndTime7.AddMinutes(App_MultiShift_PunchEndDuration7);
                    }
                    else
                    {
                        toDate = App_Shift_MultiShiftEndTime7;
                    }

                    // Slot 7 takes its own fresh copy and filter, so its rows are independent of
                    // the slot-6 view.
                    dvMultiShiftPunch = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + fromDate + "' and LogDate <='" + toDate + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId.ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                    strMultiShiftPunchRecords = "";
                    if (dvMultiShiftPunch.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            // For example, stored labels "in" and "out" on punches at 07:00 and
                            // 11:00 on device 1 give "07:00(in),11:00(out),".
                            strMultiShiftPunchRecords = strMultiShiftPunchRecords + Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString() == "5" ? "ME" : (dr["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }
                    objMultiShiftAttendanceLogs.MultiShift7PunchRecords = strMultiShiftPunchRecords;

                    if (App_Category_IsConsiderEarlyComingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime7 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    if (App_Category_IsConsiderLateGoingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime7 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    // In selection follows the stored labels, so a stored "in" or blank on the
                    // earliest remaining row makes that row the in time.
                    if (dvMultiShiftPunch.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                            {
                                objMultiShiftAttendanceLogs.MultiShiftId7InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm");
                                objMultiShiftAttendanceLogs.MultiShiftId7InDeviceId = Convert.ToInt32(dr["DeviceId"]);
                                break;
                            }
                        }
                    }
                    if (dvMultiShiftPunch.Count > 1)
                    {
                        int k = dvMultiShiftPunch.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId7OutTime = Convert.ToDateTime(dvMultiShiftPunch.ToTable().Rows[k - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = Convert.ToInt32(dvMultiShiftPunch.ToTable().Rows[k - 1]["DeviceId"]);
                    }
                    int SinglePunchLateBy = 0;
                    // With a single punch, the policy decides the out time. With no rows at all,
                    // none of the branches runs.
                    if (dvMultiShiftPunch.Count == 1)
                    {

                        DateTime OutTime = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            OutTime = Convert.ToDateTime(dvMultiShiftPunch[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId7OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            // For example, "Shift End Time" with a 15:00 end and a single 07:10
                            // punch gives 470 minutes.
                            OutTime = App_Shift_MultiShiftEndTime7;
                            objMultiShiftAttendanceLogs.MultiShiftId7OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId7OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId7OutTime = objMultiShiftAttendanceLogs.MultiShiftId7InTime;

                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false)
                            {
                                if (Convert.ToDateTime(dvMultiShiftPunch[0][1]) > App_Shift_MultiShiftBeginTime7)
                                {

                                    // For example, a 07:00 begin with a 07:20 punch and a category
                                    // grace of 20 gives 20 late minutes, because 20 is not below
                                    // 20.
                                    double timeDiff = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime7, Convert.ToDateTime(dvMultiShiftPunch[0][1]));
                                    if (timeDiff < App_Category_GraceTimeForLateComing)
                                    {
                                        timeDiff = 0;
                                    }

                                    objMultiShiftAttendanceLogs.MultiShiftId7LateBy = SinglePunchLateBy = Convert.ToInt32(timeDiff);
                                }
                            }
                            objMultiShiftAttendanceLogs.MultiShift7Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId7OutTime = objMultiShiftAttendanceLogs.MultiShiftId7InTime;
                        }
                    }

                    var InTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId7InTime);
                    var OutTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId7OutTime);

                    // For example, a flagged slot with an in at 23:30 and an out at 07:30 gives
                    // 480 minutes after the day is added.
                    if (APP_MultiShift_IsEndOnNextDay7 && objMultiShiftAttendanceLogs.MultiShiftId7OutTime != "00:00")
                    {
                        OutTime1 = OutTime1.AddDays(1);
                    }

                    double dDuration = CommonFunction.DateDiff(DateInterval.Minute, InTime, OutTime1);
                    double LateTime = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime7, InTime);
                    double EarlyTime = CommonFunction.DateDiff(DateInterval.Minute, OutTime1, App_Shift_MultiShiftEndTime7);

                    // For example, a slot-7 grace of 5 with a 07:00 begin and an in at 07:06 gives
                    // late 1, then back to 6.
                    if (App_MultiShift_IsGraceTimeApplicable7)
                    {
                        LateTime = LateTime - App_MultiShift_GraceTime7;
                        EarlyTime = EarlyTime - App_MultiShift_GraceTime7;
                    }

                    if (dDuration < 0) dDuration = 0;
                    if (LateTime < 0) LateTime = 0;
                    if (EarlyTime < 0) EarlyTime = 0;

                    if (LateTime > 0 && App_MultiShift_IsGraceTimeApplicable7)
                        LateTime += App_MultiShift_GraceTime7;
                    if (EarlyTime > 0 && App_MultiShift_IsGraceTimeApplicable7)
                        EarlyTime += App_MultiShift_GraceTime7;

                    objMultiShiftAttendanceLogs.MultiShiftId7Duration = Convert.ToInt32(dDuration);
                    objMultiShiftAttendanceLogs.MultiShiftId7LateBy = Convert.ToInt32(LateTime);
                    objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy = Convert.ToInt32(EarlyTime);

                    // Zero duration clears early minutes for slot 7, and late minutes unless a single
                    // punch set them.
                    if (objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId7Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId7LateBy = SinglePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy = 0;
                    }


                }
                #endregion
                #region "ShiftId-8"

                // Slot 8 runs on the eighth pass, only when its id is above 3.
                if (iCount == 8 && App_Shift_MultiShiftId8 > 3)
                {
                    if (App_MultiShift_IsPunchBeginDuration8)
                    {
                        fromDate = App_Shift_MultiShiftBeginTime8.AddMinutes(-App_MultiShift_PunchBeginDuration8);
                    }
                    else
                    {
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        { fromDate = App_Shift_MultiShiftBeginTime8.AddMinutes(-App_MasterSettings_PunchBeginDuration); }
                        else
                        {
                            fromDate = App_Shift_MultiShiftBeginTime8;
                        }
                    }

                    if (App_MultiShift_IsPunchEndDuration8)
                    {
                        toDate = App_Shift_MultiShiftEndTime8.AddMinutes(App_MultiShift_PunchEndDuration8);
                    }
                    else
                    {
                        toDate = App_Shift_MultiShiftEndTime8;
                    }

                    // The same per-slot copy and filter apply to the slot-8 window.
                    dvMultiShiftPunch = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + fromDate + "' and LogDate <='" + toDate + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId.ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                    strMultiShiftPunchRecords = "";
                    if (dvMultiShiftPunch.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            strMultiShiftPunchRecords = strMultiShiftPunchRecords + Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString() == "5" ? "ME" : (dr["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }
                    objMultiShiftAttendanceLogs.MultiShift8PunchRecords = strMultiShiftPunchRecords;

                    if (App_Category_IsConsiderEarlyComingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime8 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    if (App_Category_IsConsiderLateGoingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime8 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    // The in time is chosen from the stored labels, as in slots 5 to 7.
                    if (dvMultiShiftPunch.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                            {
                                objMultiShiftAttendanceLogs.MultiShiftId8InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm");
                                objMultiShiftAttendanceLogs.MultiShiftId8InDeviceId = Convert.ToInt32(dr["DeviceId"]);
                                break;
                            }
                        }
                    }
                    if (dvMultiShiftPunch.Count > 1)
                    {
                        int k = dvMultiShiftPunch.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId8OutTime = Convert.ToDateTime(dvMultiShiftPunch.ToTable().Rows[k - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = Convert.ToInt32(dvMultiShiftPunch.ToTable().Rows[k - 1]["DeviceId"]);
                    }
                    int SinglePunchLateBy = 0;
                    // A single punch is handled by the category policy against the slot-8 times.
                    if (dvMultiShiftPunch.Count == 1)
                    {

                        DateTime OutTime = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            OutTime = Convert.ToDateTime(dvMultiShiftPunch[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId8OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            OutTime = App_Shift_MultiShiftEndTime8;
                            objMultiShiftAttendanceLogs.MultiShiftId8OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId8OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId8OutTime = objMultiShiftAttendanceLogs.MultiShiftId8InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false)
                            {
                                if (Convert.ToDateTime(dvMultiShiftPunch[0][1]) > App_Shift_MultiShiftBeginTime8)
                                {
                                    // For example, a 12:00 begin with a 12:31 punch and a category
                                    // grace of 15 gives 31 late minutes.
                                    double timeDiff = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime8, Convert.ToDateTime(dvMultiShiftPunch[0][1]));
                                    if (timeDiff < App_Category_GraceTimeForLateComing)
                                    {
                                        timeDiff = 0;
                                    }
                                    objMultiShiftAttendanceLogs.MultiShiftId8LateBy = SinglePunchLateBy = Convert.ToInt32(timeDiff);
                                }
                            }
                            objMultiShiftAttendanceLogs.MultiShift8Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId8OutTime = objMultiShiftAttendanceLogs.MultiShiftId8InTime;
                        }
                    }
                    var InTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId8InTime);
                    var OutTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId8OutTime);

                    // The next-day rule and its "00:00" exception are the same as in the other
                    // slots.
                    if (APP_MultiShift_IsEndOnNextDay8 && objMultiShiftAttendanceLogs.MultiShiftId8OutTime != "00:00")
                    {
                        OutTime1 = OutTime1.AddDays(1);
                    }

                    double dDuration = CommonFunction.DateDiff(DateInterval.Minute, InTime, OutTime1);
                    double LateTime = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime8, InTime);
                    double EarlyTime = CommonFunction.DateDiff(DateInterval.Minute, OutTime1, App_Shift_MultiShiftEndTime8);

                    // For example, a slot-8 grace of 3 with an out at 19:57 against a 20:00 end
                    // gives early 3 − 3 = 0, so no early minutes are recorded.
                    if (App_MultiShift_IsGraceTimeApplicable8)
                    {
                        LateTime = LateTime - App_MultiShift_GraceTime8;
                        EarlyTime = EarlyTime - App_MultiShift_GraceTime8;
                    }

                    if (dDuration < 0) dDuration = 0;
                    if (LateTime < 0) LateTime = 0;
                    if (EarlyTime < 0) EarlyTime = 0;

                    if (LateTime > 0 && App_MultiShift_IsGraceTimeApplicable8)
                        LateTime += App_MultiShift_GraceTime8;
                    if (EarlyTime > 0 && App_MultiShift_IsGraceTimeApplicable8)
                        EarlyTime += App_MultiShift_GraceTime8;

                    objMultiShiftAttendanceLogs.MultiShiftId8Duration = Convert.ToInt32(dDuration);
                    objMultiShiftAttendanceLogs.MultiShiftId8LateBy = Convert.ToInt32(LateTime);
                    objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy = Convert.ToInt32(EarlyTime);

                    // Zero duration clears early minutes for slot 8, and late minutes unless a single
                    // punch set them.
                    if (objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId8Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId8LateBy = SinglePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy = 0;
                    }


                }
                #endregion
                #region "ShiftId-9"

                // Slot 9 runs on the last pass, only when its id is above 3.
                if (iCount == 9 && App_Shift_MultiShiftId9 > 3)
                {
                    if (App_MultiShift_IsPunchBeginDuration9)
                    {
                        fromDate = App_Shift_MultiShiftBeginTime9.AddMinutes(-App_MultiShift_PunchBeginDuration9);
                    }
                    else
                    {
                        if (App_MasterSettings_PunchBeginDuration >= 0)
                        { fromDate = App_Shift_MultiShiftBeginTime9.AddMinutes(-App_MasterSettings_PunchBeginDuration); }
                        else
                        {
                            fromDate = App_Shift_MultiShiftBeginTime9;
                        }
                    }
                    if (App_MultiShift_IsPunchEndDuration9)
                    {
                        toDate = App_Shift_MultiShiftEndTime9.AddMinutes(App_MultiShift_PunchEndDuration9);
                    }
                    else
                    {
                        toDate = App_Shift_MultiShiftEndTime9;
                    }
                    // Slot 9's window is filtered from its own copy of the shared punches.
                    dvMultiShiftPunch = new DataView(objAttCalculationPunchDataView.ToTable(), "LogDate >= '" + fromDate + "' and LogDate <='" + toDate + "' and EmployeeId=" + objMultiShiftAttendanceLogs.EmployeeId.ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                    strMultiShiftPunchRecords = "";
                    if (dvMultiShiftPunch.ToTable().Rows.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            strMultiShiftPunchRecords = strMultiShiftPunchRecords + Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm") + "(" + dr["AttDirection"].ToString() + ")" + (dr["DeviceId"].ToString() == "5" ? "ME" : (dr["DeviceId"].ToString() == "2" ? "OD" : "")) + ",";
                        }
                    }
                    objMultiShiftAttendanceLogs.MultiShift9PunchRecords = strMultiShiftPunchRecords;

                    if (App_Category_IsConsiderEarlyComingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) >= App_Shift_MultiShiftBeginTime9 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    if (App_Category_IsConsiderLateGoingPunch == false && dvMultiShiftPunch.Count > 0)
                    {
                        resultDataRowsMultiShift = from objDataRow in dvMultiShiftPunch.ToTable().Rows.OfType<DataRow>() where Convert.ToDateTime(objDataRow["LogDate"]) <= App_Shift_MultiShiftEndTime9 select objDataRow;
                        if (resultDataRowsMultiShift.Count() > 0)
                            dvMultiShiftPunch = resultDataRowsMultiShift.CopyToDataTable().DefaultView;
                        else dvMultiShiftPunch = new DataView();
                    }
                    if (dvMultiShiftPunch.Count > 0)
                    {
                        foreach (DataRowView dr in dvMultiShiftPunch)
                        {
                            // The in time is the first remaining row whose stored label is "in" or
                            // blank.
                            if (dr["AttDirection"].ToString() == "in" || dr["AttDirection"].ToString().Trim() == "")
                            {
                                objMultiShiftAttendanceLogs.MultiShiftId9InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm");
                                objMultiShiftAttendanceLogs.MultiShiftId9InDeviceId = Convert.ToInt32(dr["DeviceId"]);
                                break;
                            }
                        }
                    }
                    if (dvMultiShiftPunch.Count > 1)
                    {
                        int k = dvMultiShiftPunch.ToTable().Rows.Count;
                        objMultiShiftAttendanceLogs.MultiShiftId9OutTime = Convert.ToDateTime(dvMultiShiftPunch.ToTable().Rows[k - 1]["LogDate"]).ToString("HH:mm");
                        objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = Convert.ToInt32(dvMultiShiftPunch.ToTable().Rows[k - 1]["DeviceId"]);
                    }
                    int SinglePunchLateBy = 0;
                    // A single remaining punch is handled by the same four policies against the
                    // slot-9 times.
                    if (dvMultiShiftPunch.Count == 1)
                    {

                        DateTime OutTime = new DateTime();
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            OutTime = Convert.ToDateTime(dvMultiShiftPunch[0][1]).AddMinutes(1);
                            objMultiShiftAttendanceLogs.MultiShiftId9OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            OutTime = App_Shift_MultiShiftEndTime9;
                            objMultiShiftAttendanceLogs.MultiShiftId9OutTime = OutTime.ToString("HH:mm");
                            objMultiShiftAttendanceLogs.MultiShiftId9OutDeviceId = 4;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            objMultiShiftAttendanceLogs.MultiShiftId9OutTime = objMultiShiftAttendanceLogs.MultiShiftId9InTime;
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false)
                            {
                                if (Convert.ToDateTime(dvMultiShiftPunch[0][1]) > App_Shift_MultiShiftBeginTime9)
                                {
                                    // For example, a 17:00 begin with a 17:02 punch and a category
                                    // grace of 5 gives 0 late minutes.
                                    double timeDiff = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime9, Convert.ToDateTime(dvMultiShiftPunch[0][1]));
                                    if (timeDiff < App_Category_GraceTimeForLateComing)
                                    {
                                        timeDiff = 0;
                                    }

                                    objMultiShiftAttendanceLogs.MultiShiftId9LateBy = SinglePunchLateBy = Convert.ToInt32(timeDiff);
                                }
                            }
                            objMultiShiftAttendanceLogs.MultiShift9Status = "Present";
                            objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present";
                            objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P";
                            objMultiShiftAttendanceLogs.MultiShiftId9OutTime = objMultiShiftAttendanceLogs.MultiShiftId9InTime;
                        }
                    }
                    var InTime = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId9InTime);
                    var OutTime1 = Convert.ToDateTime(objMultiShiftAttendanceLogs.AttendanceDate + " " + objMultiShiftAttendanceLogs.MultiShiftId9OutTime);
                    // For example, a flagged slot with an in at 21:00 and an out at 05:00 gives
                    // 480 minutes after the day is added.
                    if (APP_MultiShift_IsEndOnNextDay9 && objMultiShiftAttendanceLogs.MultiShiftId9OutTime != "00:00")
                    {
                        OutTime1 = OutTime1.AddDays(1);
                    }
                   
                    double dDuration = CommonFunction.DateDiff(DateInterval.Minute, InTime, OutTime1);
                    double LateTime = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_MultiShiftBeginTime9, InTime);
                    double EarlyTime = CommonFunction.DateDiff(DateInterval.Minute, OutTime1, App_Shift_MultiShiftEndTime9);

                    // For example, a slot-9 grace of 15 with a 17:00 begin and an in at 17:30
                    // gives late 15, then back to 30.
                    if (App_MultiShift_IsGraceTimeApplicable9)
                    {
                        LateTime = LateTime - App_MultiShift_GraceTime9;
                        EarlyTime = EarlyTime - App_MultiShift_GraceTime9;
                    }

                    if (dDuration < 0) dDuration = 0;
                    if (LateTime < 0) LateTime = 0;
                    if (EarlyTime < 0) EarlyTime = 0;

                    if (LateTime > 0 && App_MultiShift_IsGraceTimeApplicable9)
                        LateTime += App_MultiShift_GraceTime9;
                    if (EarlyTime > 0 && App_MultiShift_IsGraceTimeApplicable9)
                        EarlyTime += App_MultiShift_GraceTime9;

                    objMultiShiftAttendanceLogs.MultiShiftId9Duration = Convert.ToInt32(dDuration);
                    objMultiShiftAttendanceLogs.MultiShiftId9LateBy = Convert.ToInt32(LateTime);
                    objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy = Convert.ToInt32(EarlyTime);

                    // Zero duration clears early minutes for slot 9, and late minutes unless a single
                    // punch set them.
                    if (objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
                    {
                        objMultiShiftAttendanceLogs.MultiShiftId9Duration = 0;
                        objMultiShiftAttendanceLogs.MultiShiftId9LateBy = SinglePunchLateBy;
                        objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy = 0;
                    }

                }
                #endregion

            }
        }
    }
}
