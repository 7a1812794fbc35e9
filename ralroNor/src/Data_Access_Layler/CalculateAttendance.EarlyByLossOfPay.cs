/*
 * Works out what fraction of a day's pay is lost when an employee leaves early, using the first
 * row of the class's shared Employee_DailyLOPSettings table, which must be filled before this
 * runs. Up to four inclusive ranges are tried in order, and the matching range's percentage
 * becomes the result.
 */
using System;
using System.Data;
using ralroNor.ClassObj;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// Returns a fraction rather than a percent, so 0.25 means a quarter of the day.
        /// </summary>
        private double GetDailyLOPSettings_EarlyBy(AttendanceLogs objAttendanceLogs)
        {
            // Without a settings row there is nothing to apply, so no deduction.
            if (Employee_DailyLOPSettings.Rows.Count == 0) return 0;
            DataRow DrDailyLOP = Employee_DailyLOPSettings.Rows[0];
            double EarlyByPermissProcess = 0;
            // The flag is stored as a number, and any nonzero value turns the rule on.
            int IsDailyLateEarlySettings = Convert.ToInt16(DrDailyLOP["IsDailyLateEarlySettings"]);
            if (Convert.ToBoolean(IsDailyLateEarlySettings) && objAttendanceLogs.EarlyBy > 0)
            {
                int EarlyDuration1Min = Convert.ToInt32(DrDailyLOP["EarlyDuration1Min"]);
                int EarlyDuration1Max = Convert.ToInt32(DrDailyLOP["EarlyDuration1Max"]);
                double EarlyDuration1DeductionPer = Convert.ToDouble(DrDailyLOP["EarlyDuration1DeductionPer"]);
                int EarlyDuration2Min = Convert.ToInt32(DrDailyLOP["EarlyDuration2Min"]);
                int EarlyDuration2Max = Convert.ToInt32(DrDailyLOP["EarlyDuration2Max"]);
                double EarlyDuration2DeductionPer = Convert.ToDouble(DrDailyLOP["EarlyDuration2DeductionPer"]);
                int EarlyDuration3Min = Convert.ToInt32(DrDailyLOP["EarlyDuration3Min"]);
                int EarlyDuration3Max = Convert.ToInt32(DrDailyLOP["EarlyDuration3Max"]);
                double EarlyDuration3DeductionPer = Convert.ToDouble(DrDailyLOP["EarlyDuration3DeductionPer"]);
                int EarlyDuration4Min = Convert.ToInt32(DrDailyLOP["EarlyDuration4Min"]);
                int EarlyDuration4Max = Convert.ToInt32(DrDailyLOP["EarlyDuration4Max"]);
                double EarlyDuration4DeductionPer = Convert.ToDouble(DrDailyLOP["EarlyDuration4DeductionPer"]);
                if (objAttendanceLogs.EarlyBy > 0)
                {
                    // The first range that contains EarlyBy wins, and both ends are inclusive, so
                    // overlapping ranges resolve to the lower-numbered one. For example, with
                    // range 1 set to 10–30 at 50 and EarlyBy equal to 20, the result is 0.5.
                    if (objAttendanceLogs.EarlyBy >= EarlyDuration1Min && objAttendanceLogs.EarlyBy <= EarlyDuration1Max)
                    {
                        EarlyByPermissProcess = EarlyDuration1DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.EarlyBy >= EarlyDuration2Min && objAttendanceLogs.EarlyBy <= EarlyDuration2Max)
                    {
                        EarlyByPermissProcess = EarlyDuration2DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.EarlyBy >= EarlyDuration3Min && objAttendanceLogs.EarlyBy <= EarlyDuration3Max)
                    {
                        EarlyByPermissProcess = EarlyDuration3DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.EarlyBy >= EarlyDuration4Min && objAttendanceLogs.EarlyBy <= EarlyDuration4Max)
                    {
                        EarlyByPermissProcess = EarlyDuration4DeductionPer / 100;
                    }
                }
            }
            // Stays 0 when the rule is off or when EarlyBy falls outside all four ranges.
            return EarlyByPermissProcess;
        }
    }
}
