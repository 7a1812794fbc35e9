/*
 * Normalises the nine in/out time pairs of a multi-shift attendance log, and supplies helpers that
 * collapse log rows to one per employee and log date. filterRecords edits the log object in place.
 * The fillterrecord pairs are shaped as a key selector and a group result selector for LINQ
 * grouping over DataRows. They come in two variants, for an EmployeeId column held as decimal or
 * as int.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Data;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// For each slot from 1 to 9, an out time equal to its in time is replaced with "00:00".
        /// The comparison is ordinal string equality, so "08:00" and "8:00" count as different and
        /// are left alone.
        /// </summary>
        private void filterRecords(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            if (objMultiShiftAttendanceLogs.MultiShiftId1InTime == objMultiShiftAttendanceLogs.MultiShiftId1OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId1OutTime = "00:00";
            if (objMultiShiftAttendanceLogs.MultiShiftId2InTime == objMultiShiftAttendanceLogs.MultiShiftId2OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId2OutTime = "00:00";
            if (objMultiShiftAttendanceLogs.MultiShiftId3InTime == objMultiShiftAttendanceLogs.MultiShiftId3OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId3OutTime = "00:00";
            if (objMultiShiftAttendanceLogs.MultiShiftId4InTime == objMultiShiftAttendanceLogs.MultiShiftId4OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId4OutTime = "00:00";
            if (objMultiShiftAttendanceLogs.MultiShiftId5InTime == objMultiShiftAttendanceLogs.MultiShiftId5OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId5OutTime = "00:00";
            if (objMultiShiftAttendanceLogs.MultiShiftId6InTime == objMultiShiftAttendanceLogs.MultiShiftId6OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId6OutTime = "00:00";
            if (objMultiShiftAttendanceLogs.MultiShiftId7InTime == objMultiShiftAttendanceLogs.MultiShiftId7OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId7OutTime = "00:00";
            if (objMultiShiftAttendanceLogs.MultiShiftId8InTime == objMultiShiftAttendanceLogs.MultiShiftId8OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId8OutTime = "00:00";
            if (objMultiShiftAttendanceLogs.MultiShiftId9InTime == objMultiShiftAttendanceLogs.MultiShiftId9OutTime)
                objMultiShiftAttendanceLogs.MultiShiftId9OutTime = "00:00";
        }
        
        /// <summary>
        /// Keys a row by (EmployeeId, LogDate). Tuple compares its items by value, so rows with the
        /// same pair land in one group. LogDate is compared as a full DateTime, so two rows on the
        /// same day with different time parts form separate groups. Field&lt;decimal&gt; throws if
        /// the column holds another type; the int variant below covers an int column.
        /// </summary>
        static Tuple<decimal, DateTime> fillterrecord(DataRow row) =>new Tuple<decimal, DateTime>(row.Field<decimal>("EmployeeId"), row.Field<DateTime>("LogDate"));
        /// <summary>
        /// Keeps the first row of each group in the order the grouping met them and drops the rest.
        /// </summary>
        static DataRow fillterrecord(System.Linq.IGrouping<Tuple<decimal, DateTime>, DataRow> g) => g.First();

        /// <summary>
        /// The same pair of helpers, for tables whose EmployeeId column is int.
        /// </summary>
        static Tuple<int, DateTime> fillterrecord1(DataRow row) => new Tuple<int, DateTime>(row.Field<int>("EmployeeId"), row.Field<DateTime>("LogDate"));
        static DataRow fillterrecord1(System.Linq.IGrouping<Tuple<int, DateTime>, DataRow> g) => g.First();
    }
}
