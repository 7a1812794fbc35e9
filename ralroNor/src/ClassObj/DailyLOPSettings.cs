/*
 * Groups the daily late and early settings into public fields: four late bands and four early
 * bands, each with an int min, an int max and a double DeductionPer value. It also holds an int
 * flag and a string of salary head ids, and does no calculation itself.
 */
namespace ralroNor.ClassObj
{
    public class DailyLOPSettings
    {
        /// <summary>
        /// This flag is an int, not a bool, and a new instance leaves it and every band value at 0.
        /// </summary>
        public int IsDailyLateEarlySettings;
        public int LateDuration1Min;
        public int LateDuration1Max;
        public double LateDuration1DeductionPer;
        public int LateDuration2Min; 
        public int LateDuration2Max; 
        public double LateDuration2DeductionPer;
        public int LateDuration3Min; 
        public int LateDuration3Max; 
        public double LateDuration3DeductionPer;
        public int LateDuration4Min; 
        public int LateDuration4Max; 
        public double LateDuration4DeductionPer;

        public int EarlyDuration1Min; 
        public int EarlyDuration1Max; 
        public double EarlyDuration1DeductionPer;
        public int EarlyDuration2Min; 
        public int EarlyDuration2Max; 
        public double EarlyDuration2DeductionPer;
        public int EarlyDuration3Min; 
        public int EarlyDuration3Max; 
        public double EarlyDuration3DeductionPer;
        public int EarlyDuration4Min; 
        public int EarlyDuration4Max; 
        public double EarlyDuration4DeductionPer;

        public string SalaryHeadIds; 

        public DailyLOPSettings()
        {

        }
    }
}
