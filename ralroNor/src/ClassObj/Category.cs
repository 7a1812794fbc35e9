/*
 * Holds one category's attendance rules as plain get/set properties with no logic. On/off switches
 * are int; amounts, day names and formulas are text; ids are int. Unlike AttendanceLogs, nothing
 * is initialized, so every string starts null and every int starts at 0, and readers of the text
 * settings must allow for null. Many settings come as a switch plus one or more values, but the
 * class does not link them: setting a switch leaves its values untouched, and the reverse.
 */
namespace ralroNor.ClassObj
{
    public class Category
    {
        /// <summary>
        /// AbsentType and AbsentTypeConEarly are text with no fixed list of values here; any
        /// string, or null, is accepted.
        /// </summary>
        private string _AbsentType;

        public string AbsentType
        {
            get { return _AbsentType; }
            set { _AbsentType = value; }
        }
        private string _AbsentTypeConEarly;

        public string AbsentTypeConEarly
        {
            get { return _AbsentTypeConEarly; }
            set { _AbsentTypeConEarly = value; }
        }
        /// <summary>
        /// AdjustLateComWithEarlyDays is an int held apart from the IsAdjustLateComWithEarly
        /// switch, so a nonzero day count with the switch at 0 is stored as it is.
        /// </summary>
        private int _AdjustLateComWithEarlyDays;

        public int AdjustLateComWithEarlyDays
        {
            get { return _AdjustLateComWithEarlyDays; }
            set { _AdjustLateComWithEarlyDays = value; }
        }
        /// <summary>
        /// ApplicableLeaves and ApplicableLeavesforEncash are single strings whose format this
        /// class neither sets nor checks.
        /// </summary>
        private string _ApplicableLeaves;

        public string ApplicableLeaves
        {
            get { return _ApplicableLeaves; }
            set { _ApplicableLeaves = value; }
        }
        private string _ApplicableLeavesforEncash;

        public string ApplicableLeavesforEncash
        {
            get { return _ApplicableLeavesforEncash; }
            set { _ApplicableLeavesforEncash = value; }
        }
        /// <summary>
        /// CAbsentDisLessThanMins and its _P twin are text although their names end in Mins. A
        /// reader that needs a number must parse them, and int.Parse throws on the null they start
        /// with.
        /// </summary>
        private string _CAbsentDisLessThanMins;

        public string CAbsentDisLessThanMins
        {
            get { return _CAbsentDisLessThanMins; }
            set { _CAbsentDisLessThanMins = value; }
        }
        /// <summary>
        /// The _P fields (CAbsentDisLessThanMins_P, CHalfForLessDMins_P, IsCAbsentDisLessThan_P,
        /// ISCHALFFORLESSD_P) are separate from their plain-named twins, and writing one never
        /// changes the other.
        /// </summary>
        private string _CAbsentDisLessThanMins_P;

        public string CAbsentDisLessThanMins_P
        {
            get { return _CAbsentDisLessThanMins_P; }
            set { _CAbsentDisLessThanMins_P = value; }
        }
        /// <summary>
        /// CalculateHalfCompOffMins and CalculateNoCompOffMins are text, paired by name with the
        /// int switches IsCalculateHalfCompOff and IsCalculateNoCompOff. Nothing orders the two
        /// values or checks that one is below the other.
        /// </summary>
        private string _CalculateHalfCompOffMins;

        public string CalculateHalfCompOffMins
        {
            get { return _CalculateHalfCompOffMins; }
            set { _CalculateHalfCompOffMins = value; }
        }
        private string _CalculateNoCompOffMins;

        public string CalculateNoCompOffMins
        {
            get { return _CalculateNoCompOffMins; }
            set { _CalculateNoCompOffMins = value; }
        }
        /// <summary>
        /// A fresh object already has CategoryId 0, so 0 on its own does not show that the id was
        /// ever set.
        /// </summary>
        private int _CategoryId;

        public int CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }
        /// <summary>
        /// CategoryName and CategorySName are independent strings: neither is derived from the
        /// other, and no length limit applies here.
        /// </summary>
        private string _CategoryName;

        public string CategoryName
        {
            get { return _CategoryName; }
            set { _CategoryName = value; }
        }
        private string _CategorySName;

        public string CategorySName
        {
            get { return _CategorySName; }
            set { _CategorySName = value; }
        }
        /// <summary>
        /// CHalfForLessDMins is text like CAbsentDisLessThanMins, so the same parsing and null
        /// rules apply when it is read.
        /// </summary>
        private string _CHalfForLessDMins;

        public string CHalfForLessDMins
        {
            get { return _CHalfForLessDMins; }
            set { _CHalfForLessDMins = value; }
        }
        private string _CHalfForLessDMins_P;

        public string CHalfForLessDMins_P
        {
            get { return _CHalfForLessDMins_P; }
            set { _CHalfForLessDMins_P = value; }
        }
        /// <summary>
        /// ConEarlyDay is an int count held apart from IsMarkConEarly and AbsentTypeConEarly, its
        /// name-matched switch and text.
        /// </summary>
        private int _ConEarlyDay;

        public int ConEarlyDay
        {
            get { return _ConEarlyDay; }
            set { _ConEarlyDay = value; }
        }
        /// <summary>
        /// ConsiderWP_HPInOT is an int switch; like the other switches, it accepts values other
        /// than 0 and 1.
        /// </summary>
        private int _ConsiderWP_HPInOT;

        public int ConsiderWP_HPInOT
        {
            get { return _ConsiderWP_HPInOT; }
            set { _ConsiderWP_HPInOT = value; }
        }
        /// <summary>
        /// The four deduction groups (ContiEarlyLeave, ContiLateLeave, EarlyByLeave, LateByLeave)
        /// share one shape: a text Day value, an int EarlyFor or LateFor value, three int Type
        /// slots and an int IsDeduct switch. Each group has exactly three Type slots, so a fourth
        /// cannot be stored.
        /// </summary>
        private string _DeductContiEarlyLeaveDay;

        public string DeductContiEarlyLeaveDay
        {
            get { return _DeductContiEarlyLeaveDay; }
            set { _DeductContiEarlyLeaveDay = value; }
        }
        private int _DeductContiEarlyLeaveEarlyFor;

        public int DeductContiEarlyLeaveEarlyFor
        {
            get { return _DeductContiEarlyLeaveEarlyFor; }
            set { _DeductContiEarlyLeaveEarlyFor = value; }
        }
        /// <summary>
        /// DeductContiEarlyLeaveType1 to Type3 start at 0. Nothing here tells an unset slot from a
        /// slot set to 0, and nothing prevents the same value in two slots.
        /// </summary>
        private int _DeductContiEarlyLeaveType1;

        public int DeductContiEarlyLeaveType1
        {
            get { return _DeductContiEarlyLeaveType1; }
            set { _DeductContiEarlyLeaveType1 = value; }
        }
        private int _DeductContiEarlyLeaveType2;

        public int DeductContiEarlyLeaveType2
        {
            get { return _DeductContiEarlyLeaveType2; }
            set { _DeductContiEarlyLeaveType2 = value; }
        }
        private int _DeductContiEarlyLeaveType3;

        public int DeductContiEarlyLeaveType3
        {
            get { return _DeductContiEarlyLeaveType3; }
            set { _DeductContiEarlyLeaveType3 = value; }
        }
        /// <summary>
        /// DeductContiLateLeaveDay is text while its LateFor partner is an int, so the two are read
        /// differently; the text may be null.
        /// </summary>
        private string _DeductContiLateLeaveDay;

        public string DeductContiLateLeaveDay
        {
            get { return _DeductContiLateLeaveDay; }
            set { _DeductContiLateLeaveDay = value; }
        }
        private int _DeductContiLateLeaveLateFor;

        public int DeductContiLateLeaveLateFor
        {
            get { return _DeductContiLateLeaveLateFor; }
            set { _DeductContiLateLeaveLateFor = value; }
        }
        private int _DeductContiLateLeaveType1;

        public int DeductContiLateLeaveType1
        {
            get { return _DeductContiLateLeaveType1; }
            set { _DeductContiLateLeaveType1 = value; }
        }
        private int _DeductContiLateLeaveType2;

        public int DeductContiLateLeaveType2
        {
            get { return _DeductContiLateLeaveType2; }
            set { _DeductContiLateLeaveType2 = value; }
        }
        private int _DeductContiLateLeaveType3;

        public int DeductContiLateLeaveType3
        {
            get { return _DeductContiLateLeaveType3; }
            set { _DeductContiLateLeaveType3 = value; }
        }
        /// <summary>
        /// DeductEarlyByLeaveDay, like the other Day fields, is text that starts null.
        /// </summary>
        private string _DeductEarlyByLeaveDay;

        public string DeductEarlyByLeaveDay
        {
            get { return _DeductEarlyByLeaveDay; }
            set { _DeductEarlyByLeaveDay = value; }
        }
        private int _DeductEarlyByLeaveEarlyFor;

        public int DeductEarlyByLeaveEarlyFor
        {
            get { return _DeductEarlyByLeaveEarlyFor; }
            set { _DeductEarlyByLeaveEarlyFor = value; }
        }
        private int _DeductEarlyByLeaveType1;

        public int DeductEarlyByLeaveType1
        {
            get { return _DeductEarlyByLeaveType1; }
            set { _DeductEarlyByLeaveType1 = value; }
        }
        private int _DeductEarlyByLeaveType2;

        public int DeductEarlyByLeaveType2
        {
            get { return _DeductEarlyByLeaveType2; }
            set { _DeductEarlyByLeaveType2 = value; }
        }
        private int _DeductEarlyByLeaveType3;

        public int DeductEarlyByLeaveType3
        {
            get { return _DeductEarlyByLeaveType3; }
            set { _DeductEarlyByLeaveType3 = value; }
        }
        private string _DeductLateByLeaveDay;

        public string DeductLateByLeaveDay
        {
            get { return _DeductLateByLeaveDay; }
            set { _DeductLateByLeaveDay = value; }
        }
        /// <summary>
        /// DeductLateByLeaveLateFor is an int that starts at 0 and is independent of the
        /// IsDeductLateByLeave switch.
        /// </summary>
        private int _DeductLateByLeaveLateFor;

        public int DeductLateByLeaveLateFor
        {
            get { return _DeductLateByLeaveLateFor; }
            set { _DeductLateByLeaveLateFor = value; }
        }
        private int _DeductLateByLeaveType1;

        public int DeductLateByLeaveType1
        {
            get { return _DeductLateByLeaveType1; }
            set { _DeductLateByLeaveType1 = value; }
        }
        private int _DeductLateByLeaveType2;

        public int DeductLateByLeaveType2
        {
            get { return _DeductLateByLeaveType2; }
            set { _DeductLateByLeaveType2 = value; }
        }
        private int _DeductLateByLeaveType3;

        public int DeductLateByLeaveType3
        {
            get { return _DeductLateByLeaveType3; }
            set { _DeductLateByLeaveType3 = value; }
        }
        /// <summary>
        /// FlexiShiftId is an int that starts at 0; nothing here checks it against any shift.
        /// </summary>
        private int _FlexiShiftId;

        public int FlexiShiftId
        {
            get { return _FlexiShiftId; }
            set { _FlexiShiftId = value; }
        }
        /// <summary>
        /// ForSinglePunch is text, not a switch, so it can carry any string.
        /// </summary>
        private string _ForSinglePunch;

        public string ForSinglePunch
        {
            get { return _ForSinglePunch; }
            set { _ForSinglePunch = value; }
        }
        /// <summary>
        /// GracetimeForEarlyGoing and GraceTimeForLateComing are text, and their names differ in
        /// the casing of "time". A lookup by property name is case-sensitive by default, so each
        /// must be spelled as it stands.
        /// </summary>
        private string _GracetimeForEarlyGoing;

        public string GracetimeForEarlyGoing
        {
            get { return _GracetimeForEarlyGoing; }
            set { _GracetimeForEarlyGoing = value; }
        }
        private string _GraceTimeForLateComing;

        public string GraceTimeForLateComing
        {
            get { return _GraceTimeForLateComing; }
            set { _GraceTimeForLateComing = value; }
        }
        private int _IsAdjustLateComWithEarly;

        public int IsAdjustLateComWithEarly
        {
            get { return _IsAdjustLateComWithEarly; }
            set { _IsAdjustLateComWithEarly = value; }
        }
        /// <summary>
        /// IsBothMarkWOAndHAbsent, IsPrefixMarkWOAndHAbsent and IsSuffixMarkWOAndHAbsent are three
        /// independent switches, and the class allows all three to be on at once.
        /// </summary>
        private int _IsBothMarkWOAndHAbsent;

        public int IsBothMarkWOAndHAbsent
        {
            get { return _IsBothMarkWOAndHAbsent; }
            set { _IsBothMarkWOAndHAbsent = value; }
        }
        private int _IsCAbsentDisLessThan;

        public int IsCAbsentDisLessThan
        {
            get { return _IsCAbsentDisLessThan; }
            set { _IsCAbsentDisLessThan = value; }
        }
        private int _IsCAbsentDisLessThan_P;

        public int IsCAbsentDisLessThan_P
        {
            get { return _IsCAbsentDisLessThan_P; }
            set { _IsCAbsentDisLessThan_P = value; }
        }
        private int _IsCalculateHalfCompOff;

        public int IsCalculateHalfCompOff
        {
            get { return _IsCalculateHalfCompOff; }
            set { _IsCalculateHalfCompOff = value; }
        }
        private int _IsCalculateNoCompOff;

        public int IsCalculateNoCompOff
        {
            get { return _IsCalculateNoCompOff; }
            set { _IsCalculateNoCompOff = value; }
        }
        /// <summary>
        /// IsCalLateEarlyForAbsent is set on its own; no other field changes with it.
        /// </summary>
        private int _IsCalLateEarlyForAbsent;

        public int IsCalLateEarlyForAbsent
        {
            get { return _IsCalLateEarlyForAbsent; }
            set { _IsCalLateEarlyForAbsent = value; }
        }
        private int _IsCHalfForLessD;

        public int IsCHalfForLessD
        {
            get { return _IsCHalfForLessD; }
            set { _IsCHalfForLessD = value; }
        }
        /// <summary>
        /// ISCHALFFORLESSD_P is the only all-capitals name, so reflection or binding by name, which
        /// is case-sensitive by default, must use it exactly.
        /// </summary>
        private int _ISCHALFFORLESSD_P;

        public int ISCHALFFORLESSD_P
        {
            get { return _ISCHALFFORLESSD_P; }
            set { _ISCHALFFORLESSD_P = value; }
        }
        /// <summary>
        /// IsCheckMissPunchForAll, IsConMissPunchInPrAb and IsSetMissedPunchStatus are separate
        /// switches, and any combination of them can be stored.
        /// </summary>
        private int _IsCheckMissPunchForAll;

        public int IsCheckMissPunchForAll
        {
            get { return _IsCheckMissPunchForAll; }
            set { _IsCheckMissPunchForAll = value; }
        }
        private int _IsConIntrPunchInBreak;

        public int IsConIntrPunchInBreak
        {
            get { return _IsConIntrPunchInBreak; }
            set { _IsConIntrPunchInBreak = value; }
        }
        private int _IsConLeaveInSandwitch;

        public int IsConLeaveInSandwitch
        {
            get { return _IsConLeaveInSandwitch; }
            set { _IsConLeaveInSandwitch = value; }
        }
        private int _IsConMissPunchInPrAb;

        public int IsConMissPunchInPrAb
        {
            get { return _IsConMissPunchInPrAb; }
            set { _IsConMissPunchInPrAb = value; }
        }
        /// <summary>
        /// IsConsiderEarlyComingPunch, IsConsiderFirstAndLastPunch, IsConsiderLateGoingPunch and
        /// IsNeglectLastInPunch are independent switches; the class does not restrict which of them
        /// can be on together.
        /// </summary>
        private int _IsConsiderEarlyComingPunch;

        public int IsConsiderEarlyComingPunch
        {
            get { return _IsConsiderEarlyComingPunch; }
            set { _IsConsiderEarlyComingPunch = value; }
        }
        private int _IsConsiderFirstAndLastPunch;

        public int IsConsiderFirstAndLastPunch
        {
            get { return _IsConsiderFirstAndLastPunch; }
            set { _IsConsiderFirstAndLastPunch = value; }
        }
        private int _IsConsiderLateGoingPunch;

        public int IsConsiderLateGoingPunch
        {
            get { return _IsConsiderLateGoingPunch; }
            set { _IsConsiderLateGoingPunch = value; }
        }
        /// <summary>
        /// IsContiLateByWithEarlyBy is a plain int switch, set independently of the Deduct groups.
        /// </summary>
        private int _IsContiLateByWithEarlyBy;

        public int IsContiLateByWithEarlyBy
        {
            get { return _IsContiLateByWithEarlyBy; }
            set { _IsContiLateByWithEarlyBy = value; }
        }
        /// <summary>
        /// IsDeduct_Le_Ab_EarlByMins and IsDeduct_Le_Ab_LateByMins are set independently of
        /// IsDeductCon_Le_Ab_EarlyByDays and IsDeductCon_Le_Ab_LateByDays, and all four can be on
        /// together.
        /// </summary>
        private int _IsDeduct_Le_Ab_EarlByMins;

        public int IsDeduct_Le_Ab_EarlByMins
        {
            get { return _IsDeduct_Le_Ab_EarlByMins; }
            set { _IsDeduct_Le_Ab_EarlByMins = value; }
        }
        private int _IsDeduct_Le_Ab_LateByMins;

        public int IsDeduct_Le_Ab_LateByMins
        {
            get { return _IsDeduct_Le_Ab_LateByMins; }
            set { _IsDeduct_Le_Ab_LateByMins = value; }
        }
        /// <summary>
        /// IsDeductBreakDuInOTWOHP and IsDeductBreakHourFromD are separate switches; turning one on
        /// does not turn on the other.
        /// </summary>
        private int _IsDeductBreakDuInOTWOHP;

        public int IsDeductBreakDuInOTWOHP
        {
            get { return _IsDeductBreakDuInOTWOHP; }
            set { _IsDeductBreakDuInOTWOHP = value; }
        }
        private int _IsDeductBreakHourFromD;

        public int IsDeductBreakHourFromD
        {
            get { return _IsDeductBreakHourFromD; }
            set { _IsDeductBreakHourFromD = value; }
        }
        private int _IsDeductCon_Le_Ab_EarlyByDays;

        public int IsDeductCon_Le_Ab_EarlyByDays
        {
            get { return _IsDeductCon_Le_Ab_EarlyByDays; }
            set { _IsDeductCon_Le_Ab_EarlyByDays = value; }
        }
        private int _IsDeductCon_Le_Ab_LateByDays;

        public int IsDeductCon_Le_Ab_LateByDays
        {
            get { return _IsDeductCon_Le_Ab_LateByDays; }
            set { _IsDeductCon_Le_Ab_LateByDays = value; }
        }
        private int _IsDeductContiEarlyLeave;

        public int IsDeductContiEarlyLeave
        {
            get { return _IsDeductContiEarlyLeave; }
            set { _IsDeductContiEarlyLeave = value; }
        }
        private int _IsDeductContiLateLeave;

        public int IsDeductContiLateLeave
        {
            get { return _IsDeductContiLateLeave; }
            set { _IsDeductContiLateLeave = value; }
        }
        private int _IsDeductEarlyByLeave;

        public int IsDeductEarlyByLeave
        {
            get { return _IsDeductEarlyByLeave; }
            set { _IsDeductEarlyByLeave = value; }
        }
        private int _IsDeductLateByLeave;

        public int IsDeductLateByLeave
        {
            get { return _IsDeductLateByLeave; }
            set { _IsDeductLateByLeave = value; }
        }
        private int _IsLateEarlyInStatus;

        public int IsLateEarlyInStatus
        {
            get { return _IsLateEarlyInStatus; }
            set { _IsLateEarlyInStatus = value; }
        }
        private int _IsMark;

        public int IsMark
        {
            get { return _IsMark; }
            set { _IsMark = value; }
        }
        private int _IsMarkConEarly;

        public int IsMarkConEarly
        {
            get { return _IsMarkConEarly; }
            set { _IsMarkConEarly = value; }
        }
        private int _IsMarkHalfDay_EarlyGoing;

        public int IsMarkHalfDay_EarlyGoing
        {
            get { return _IsMarkHalfDay_EarlyGoing; }
            set { _IsMarkHalfDay_EarlyGoing = value; }
        }
        private int _IsMarkHalfDay_LateBy;

        public int IsMarkHalfDay_LateBy
        {
            get { return _IsMarkHalfDay_LateBy; }
            set { _IsMarkHalfDay_LateBy = value; }
        }
        /// <summary>
        /// IsMarkWOAHOAforLDur and IsMarkWOPHOP are int switches that start at 0 and accept any
        /// int.
        /// </summary>
        private int _IsMarkWOAHOAforLDur;

        public int IsMarkWOAHOAforLDur
        {
            get { return _IsMarkWOAHOAforLDur; }
            set { _IsMarkWOAHOAforLDur = value; }
        }
        private int _IsMarkWOPHOP;

        public int IsMarkWOPHOP
        {
            get { return _IsMarkWOPHOP; }
            set { _IsMarkWOPHOP = value; }
        }
        /// <summary>
        /// IsMaxOT is the int switch and MaxOT its text value; with the switch at 0, MaxOT keeps
        /// whatever was set. MinOT stands alone as text that starts null.
        /// </summary>
        private int _IsMaxOT;

        public int IsMaxOT
        {
            get { return _IsMaxOT; }
            set { _IsMaxOT = value; }
        }
        private int _IsNeglectLastInPunch;

        public int IsNeglectLastInPunch
        {
            get { return _IsNeglectLastInPunch; }
            set { _IsNeglectLastInPunch = value; }
        }
        /// <summary>
        /// IsPerformSameConsecutiveEarly and IsPerformSameConsecutiveLate are separate switches
        /// that can differ.
        /// </summary>
        private int _IsPerformSameConsecutiveEarly;

        public int IsPerformSameConsecutiveEarly
        {
            get { return _IsPerformSameConsecutiveEarly; }
            set { _IsPerformSameConsecutiveEarly = value; }
        }
        private int _IsPerformSameConsecutiveLate;

        public int IsPerformSameConsecutiveLate
        {
            get { return _IsPerformSameConsecutiveLate; }
            set { _IsPerformSameConsecutiveLate = value; }
        }
        private int _IsPrefixMarkWOAndHAbsent;

        public int IsPrefixMarkWOAndHAbsent
        {
            get { return _IsPrefixMarkWOAndHAbsent; }
            set { _IsPrefixMarkWOAndHAbsent = value; }
        }
        /// <summary>
        /// IsRoundOTtoNearestHour is a plain int switch, and this class does no rounding itself.
        /// </summary>
        private int _IsRoundOTtoNearestHour;

        public int IsRoundOTtoNearestHour
        {
            get { return _IsRoundOTtoNearestHour; }
            set { _IsRoundOTtoNearestHour = value; }
        }
        private int _IsSetMEStatus;

        public int IsSetMEStatus
        {
            get { return _IsSetMEStatus; }
            set { _IsSetMEStatus = value; }
        }
        private int _IsSetMissedPunchStatus;

        public int IsSetMissedPunchStatus
        {
            get { return _IsSetMissedPunchStatus; }
            set { _IsSetMissedPunchStatus = value; }
        }
        private int _IsSuffixMarkWOAndHAbsent;

        public int IsSuffixMarkWOAndHAbsent
        {
            get { return _IsSuffixMarkWOAndHAbsent; }
            set { _IsSuffixMarkWOAndHAbsent = value; }
        }
        /// <summary>
        /// IsUseHHmmss is an int switch, and nothing in this class formats times.
        /// </summary>
        private int _IsUseHHmmss;

        public int IsUseHHmmss
        {
            get { return _IsUseHHmmss; }
            set { _IsUseHHmmss = value; }
        }
        /// <summary>
        /// Each of the two weekly-off pairs has an int switch (IsWeeklyOff1, IsWeeklyOff2) and a
        /// text day (WeeklyOff1Day, WeeklyOff2Day). WeeklyOff2days is a third, separate string
        /// whose name differs from WeeklyOff2Day only by a final "s" and the case of "d", so
        /// writing one leaves the other unchanged.
        /// </summary>
        private int _IsWeeklyOff1;

        public int IsWeeklyOff1
        {
            get { return _IsWeeklyOff1; }
            set { _IsWeeklyOff1 = value; }
        }
        private int _IsWeeklyOff2;

        public int IsWeeklyOff2
        {
            get { return _IsWeeklyOff2; }
            set { _IsWeeklyOff2 = value; }
        }
        /// <summary>
        /// LateDay and LateEarlyRecurringType are text with no fixed set of values here.
        /// </summary>
        private string _LateDay;

        public string LateDay
        {
            get { return _LateDay; }
            set { _LateDay = value; }
        }
        private string _LateEarlyRecurringType;

        public string LateEarlyRecurringType
        {
            get { return _LateEarlyRecurringType; }
            set { _LateEarlyRecurringType = value; }
        }
        /// <summary>
        /// MarkHalfDay_EarlyGoing and MarkHalfDay_LateByMins are text, paired by name with the int
        /// switches IsMarkHalfDay_EarlyGoing and IsMarkHalfDay_LateBy.
        /// </summary>
        private string _MarkHalfDay_EarlyGoing;

        public string MarkHalfDay_EarlyGoing
        {
            get { return _MarkHalfDay_EarlyGoing; }
            set { _MarkHalfDay_EarlyGoing = value; }
        }
        private string _MarkHalfDay_LateByMins;

        public string MarkHalfDay_LateByMins
        {
            get { return _MarkHalfDay_LateByMins; }
            set { _MarkHalfDay_LateByMins = value; }
        }
        private string _MaxOT;

        public string MaxOT
        {
            get { return _MaxOT; }
            set { _MaxOT = value; }
        }
        private string _MinOT;

        public string MinOT
        {
            get { return _MinOT; }
            set { _MinOT = value; }
        }
        /// <summary>
        /// OTFormula, TotalDurationFormula and WorkDurationFormula are stored as plain strings.
        /// This class neither parses nor evaluates them, so an invalid formula only shows up in
        /// whatever reads it.
        /// </summary>
        private string _OTFormula;

        public string OTFormula
        {
            get { return _OTFormula; }
            set { _OTFormula = value; }
        }
        private string _TotalDurationFormula;

        public string TotalDurationFormula
        {
            get { return _TotalDurationFormula; }
            set { _TotalDurationFormula = value; }
        }
        private string _WeeklyOff1Day;

        public string WeeklyOff1Day
        {
            get { return _WeeklyOff1Day; }
            set { _WeeklyOff1Day = value; }
        }
        private string _WeeklyOff2Day;

        public string WeeklyOff2Day
        {
            get { return _WeeklyOff2Day; }
            set { _WeeklyOff2Day = value; }
        }
        private string _WeeklyOff2days;

        public string WeeklyOff2days
        {
            get { return _WeeklyOff2days; }
            set { _WeeklyOff2days = value; }
        }
        private string _WorkDurationFormula;

        public string WorkDurationFormula
        {
            get { return _WorkDurationFormula; }
            set { _WorkDurationFormula = value; }
        }
    }
}
