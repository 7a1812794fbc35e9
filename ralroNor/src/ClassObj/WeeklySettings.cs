/*
 * Holds weekly settings for five weeks as public fields. Each week has an int min and max
 * duration, decimal LOP days and a bool for weekly off and holiday work, and an int IsWeekly flag
 * sits alongside them; the class does no calculation.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ralroNor.ClassObj
{
    public class WeeklySettings
    {
        /// <summary>
        /// A new instance leaves IsWeekly and every duration at 0, every LOPDays at 0m and every
        /// bool false.
        /// </summary>
        public int IsWeekly;

        public int FirstWeekMinDuration;
        public int FirstWeekMaxDuration;
        public decimal FirstWeekLOPDays;
        public bool FirstWeekConsiderWeeklyOffHolidayWork;


        public int SecondWeekMinDuration;
        public int SecondWeekMaxDuration;
        public decimal SecondWeekLOPDays;
        public bool SecondWeekConsiderWeeklyOffHolidayWork;

        public int ThirdWeekMinDuration;
        public int ThirdWeekMaxDuration;
        public decimal ThirdWeekLOPDays;
        public bool ThirdWeekConsiderWeeklyOffHolidayWork;

        public int FourthWeekMinDuration;
        public int FourthWeekMaxDuration;
        public decimal FourthWeekLOPDays;
        public bool FourthWeekConsiderWeeklyOffHolidayWork;

        public int FifthWeekMinDuration;
        public int FifthWeekMaxDuration;
        public decimal FifthWeekLOPDays;
        public bool FifthWeekConsiderWeeklyOffHolidayWork;

        
        public WeeklySettings()
        {

        }
    }
}
