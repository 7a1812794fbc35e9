/*
 * Enumerates time units, Second through Year, for measuring date intervals.
 */
namespace ralroNor
{
    public enum DateInterval
    {
        Second,
        Minute,
        Hour,
        Day,
        PreciseDay,
        Month,
        Year
    }
   
}
