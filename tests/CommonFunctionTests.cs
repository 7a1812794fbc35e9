/*
 * Checks the static helpers in CommonFunction against fixed inputs: date differences, leave-day
 * counts, splitting a code into text and a trailing number, the Encrypt/Decrypt round trip, and
 * the validity checks. These tests use no database or fixture, so they share no state and can run
 * in any order.
 */
using System;
using ralroNor;
using Xunit;

namespace eTimeMate.Tests
{
    public class CommonFunctionTests
    {
        [Fact]
        public void DateDiffCountsBoundariesAcrossMidnightAndMonthEnd()
        {
            // The pair crosses both midnight and the end of January. Elapsed time is 44 min 30 s
            // (2670 s), yet Minute expects 45, because 23:30 to 00:15 crosses 45 minute marks; Day
            // expects 1 for the one midnight crossed.
            DateTime lateEvening = new DateTime(2026, 1, 31, 23, 30, 40);
            DateTime nextMorning = new DateTime(2026, 2, 1, 0, 15, 10);
            Assert.Equal(45, CommonFunction.DateDiff(DateInterval.Minute, lateEvening, nextMorning));
            Assert.Equal(1, CommonFunction.DateDiff(DateInterval.Day, lateEvening, nextMorning));
            Assert.Equal(2670, CommonFunction.DateDiff(DateInterval.Second, lateEvening, nextMorning));
            // Swapping the arguments flips the sign, so the result is the second instant minus the
            // first.
            Assert.Equal(-45, CommonFunction.DateDiff(DateInterval.Minute, nextMorning, lateEvening));
            // The string overload parses both values: 09:00 to 18:00 is 9 h × 60 = 540.
            Assert.Equal(540, CommonFunction.DateDiff(DateInterval.Minute, "2026-03-01 09:00", "2026-03-01 18:00"));
            // 2026 is not a leap year, so 27 Feb → 28 Feb → 1 Mar → 2 Mar crosses 3 day
            // boundaries.
            Assert.Equal(3, CommonFunction.DateDiff_int(DateInterval.Day, "2026-02-27", "2026-03-02"));
        }

        [Fact]
        public void GetLeaveDaysCountsBothEndsTimesTheLeaveStatus()
        {
            // Both end days count and the total is multiplied by the status: 8–10 March is 3 × 1,
            // one day at 0.5 is 0.5, and 28 Feb–1 Mar 2026 is 2 × 1.
            Assert.Equal(3, CommonFunction.GetLeaveDays("2026-03-08", "2026-03-10", "1"));
            Assert.Equal(0.5, CommonFunction.GetLeaveDays("2026-03-08", "2026-03-08", "0.5"));
            Assert.Equal(2, CommonFunction.GetLeaveDays("2026-02-28", "2026-03-01", "1"));
        }

        [Fact]
        public void BreakStringIntoStringandNumberSplitsTrailingDigits()
        {
            // Both ref outputs are overwritten on every call. Leading zeros of the number are kept
            // ("0042").
            string text = "", number = "0";
            CommonFunction.BreakStringIntoStringandNumber("EMP0042", ref text, ref number);
            Assert.Equal("EMP", text);
            Assert.Equal("0042", number);
            // "A1B" does not end in digits, so the whole input stays text and the number comes
            // back as "0"; a digit in the middle is not split off.
            CommonFunction.BreakStringIntoStringandNumber("A1B", ref text, ref number);
            Assert.Equal("A1B", text);
            Assert.Equal("0", number);
        }

        [Fact]
        public void EncryptIsReversedByDecryptAndHidesTheText()
        {
            string cipher = CommonFunction.Encrypt("s3cret-Pass");
            Assert.NotEqual("s3cret-Pass", cipher);
            Assert.Equal("s3cret-Pass", CommonFunction.Decrypt(cipher));
            // Empty text decrypts to empty text, while text that is not a cipher throws; any
            // exception type satisfies ThrowsAny.
            Assert.Equal("", CommonFunction.Decrypt(""));
            Assert.ThrowsAny<Exception>(() => CommonFunction.Decrypt("not a cipher"));
        }

        [Fact]
        public void ValidityChecksTellGoodTextFromBad()
        {
            Assert.True(CommonFunction.IsValidDateTime("2026-02-28"));
            Assert.False(CommonFunction.IsValidDateTime("2026-02-30"));
            Assert.True(CommonFunction.IsValidNumeric("12.5"));
            Assert.False(CommonFunction.IsValidNumeric("12a"));
            // A format passes only if it describes a date: yyyyMMdd passes, a plain word fails,
            // and the time-only HHmm fails too.
            Assert.True(CommonFunction.IsValidDateTimeFormat("yyyyMMdd"));
            Assert.False(CommonFunction.IsValidDateTimeFormat("AttLogs"));
            Assert.False(CommonFunction.IsValidDateTimeFormat("HHmm"));
        }
    }
}
