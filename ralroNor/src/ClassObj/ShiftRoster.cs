/*
 * Describes a shift rotation. It holds an id and a name, begin and end days, a rotation type, one
 * shift id per weekday, 31 numbered shift slots, and two weekly-off settings. All members are
 * public fields: the ints start at 0 explicitly, and the strings start null.
 */
namespace ralroNor.ClassObj
{
    public class ShiftRoster
    {
        public int ShiftRotationMasterId = 0;
        public string ShiftRotationMasterName;
        public string BeginDay;
        public string EndDay;
        public string SHIFTROTATIONTYPE;

        /// <summary>
        /// A weekday shift id of 0 is also the default, so an unassigned day looks the same as one
        /// set to 0.
        /// </summary>
        public int MondayShiftId = 0;
        public int TuesdayShiftId = 0;
        public int WednesdayShiftId = 0;
        public int ThursdayShiftId = 0;
        public int FridayShiftId = 0;
        public int SaturdayShiftId = 0;
        public int SundayShiftId = 0;

        public int ShiftId1 = 0;
        public int ShiftId2 = 0;
        public int ShiftId3 = 0;
        public int ShiftId4 = 0;
        public int ShiftId5 = 0;
        public int ShiftId6 = 0;
        public int ShiftId7 = 0;
        public int ShiftId8 = 0;
        public int ShiftId9 = 0;
        public int ShiftId10 = 0;
        /// <summary>
        /// The numbered slots are declared out of order, from 20 down to 11 and from 30 down to 21,
        /// but declaration order does not affect their values, which are reached only by name.
        /// </summary>
        public int ShiftId20 = 0;
        public int ShiftId19 = 0;
        public int ShiftId18 = 0;
        public int ShiftId17 = 0;
        public int ShiftId16 = 0;
        public int ShiftId15 = 0;
        public int ShiftId14 = 0;
        public int ShiftId13 = 0;
        public int ShiftId12 = 0;
        public int ShiftId11 = 0;
        public int ShiftId30 = 0;
        public int ShiftId29 = 0;
        public int ShiftId28 = 0;
        public int ShiftId27 = 0;
        public int ShiftId26 = 0;
        public int ShiftId25 = 0;
        public int ShiftId24 = 0;
        public int ShiftId23 = 0;
        public int ShiftId22 = 0;
        public int ShiftId21 = 0;
        public int ShiftId31 = 0;

        /// <summary>
        /// WeeklyOff1 and WeeklyOff2 are ints paired with day-name strings, and
        /// WeeklyOff2Occurrence is text, so no format is enforced for it here.
        /// </summary>
        public int WeeklyOff1 = 0;
        public int WeeklyOff2 = 0;
        public string WeeklyOff1Day;
        public string WeeklyOff2Day;
        public string WeeklyOff2Occurrence;
    }
}
