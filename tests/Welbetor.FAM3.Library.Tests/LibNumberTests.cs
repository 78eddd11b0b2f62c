/*
 * Checks the static helpers of LibNumber<T> with fixed numbers: comparing and clamping, rounding
 * to a number of digits, and splitting values into bits and 16-bit words. Several calls on
 * LibNumber<int> pass short, long or double values, so those helpers do not follow T.
 */
using Xunit;

namespace Welbetor.FAM3.Library.Tests
{
    /// <summary>
    /// LibNumber: compare, range and round numbers; bits and words
    /// </summary>
    public class LibNumberTests
    {
        [Fact]
        public void CompareRangeAndRound()
        {
            Assert.Equal(3, LibNumber<int>.GetSmall(5, 3));
            Assert.Equal(5, LibNumber<int>.GetLarge(3, 5));
            Assert.True(LibNumber<int>.IsWithin(10, 0, 10));
            Assert.False(LibNumber<double>.IsWithin(-0.5, 0, 10));
            // The abs forms compare by size but return the value with its sign: |-2| < |3| gives
            // -2.
            Assert.Equal(-2f, LibNumber<float>.GetAbsSmall(-2f, 3f));
            Assert.Equal(-5f, LibNumber<float>.GetAbsLarge(3f, -5f));
            // Text is parsed and checked against the range; 7 lies within 0 to 10 and comes back
            // as a short.
            Assert.Equal((short)7, LibNumber<int>.GetRangeValue("7", (short)0, (short)10, (short)5));
            Assert.Equal(8, LibNumber<int>.GetRangeValue(8L, 0, 10, 5));
            // Half-adjust rounds away from zero at the half, 1.25 to 1.3 and -1.25 to -1.3, where
            // Math.Round's default banker's rounding gives 1.2; the 10 is the precision of the
            // comparison.
            Assert.Equal(1.3, LibNumber<double>.ToHalfAdjust(1.25, 1), 10);
            Assert.Equal(-1.3, LibNumber<double>.ToHalfAdjust(-1.25, 1), 10);
            // Round-up moves away from zero and round-down toward zero, mirrored for negatives.
            Assert.Equal(1.3, LibNumber<double>.ToRoundUp(1.21, 1), 10);
            Assert.Equal(-1.3, LibNumber<double>.ToRoundUp(-1.21, 1), 10);
            Assert.Equal(1.2, LibNumber<double>.ToRoundDown(1.29, 1), 10);
            Assert.Equal(-1.2, LibNumber<double>.ToRoundDown(-1.29, 1), 10);
        }

        [Fact]
        public void RangeValueFallsBackToTheDefault()
        {
            // Text out of range, text that is no number, and null all give the default 5.
            Assert.Equal((short)5, LibNumber<int>.GetRangeValue("11", (short)0, (short)10, (short)5));
            Assert.Equal((short)5, LibNumber<int>.GetRangeValue("x", (short)0, (short)10, (short)5));
            Assert.Equal((short)5, LibNumber<int>.GetRangeValue(null, (short)0, (short)10, (short)5));
            Assert.Equal(5, LibNumber<int>.GetRangeValue(-1, 0, 10, 5));
            // 1e12 is far past the range.
            Assert.Equal(5, LibNumber<int>.GetRangeValue(1e12, 0, 10, 5));
            Assert.Equal(5, LibNumber<int>.GetRangeValue(null, 0, 10, 5));
        }

        [Fact]
        public void BitsAndWords()
        {
            // Bits come least significant first: 5 is binary 101, so indices 0 and 2 are set, and
            // a byte gives 8 entries.
            Assert.Equal(new[] { true, false, true, false, false, false, false, false }, LibNumber<int>.GetBits((object)(byte)5));
            Assert.Equal(new bool[16], LibNumber<int>.GetBits((object)(short)0));
            Assert.All(LibNumber<int>.GetBits((short)-1), b => Assert.True(b));
            // An int gives 32 entries; the sign bit of int.MinValue is at index 31, and that of
            // long.MinValue at 63.
            Assert.Equal(32, LibNumber<int>.GetBits((object)int.MinValue).Count);
            Assert.True(LibNumber<int>.GetBits(int.MinValue)[31]);
            Assert.True(LibNumber<int>.GetBits((object)long.MinValue)[63]);
            Assert.False(LibNumber<int>.GetBits(long.MinValue)[62]);
            // A value that is not a number gives null.
            Assert.Null(LibNumber<int>.GetBits((object)"5"));
            Assert.Equal(0x1234, LibNumber<int>.HiWord(0x12345678));
            // HiWord of 0x87654321 is 0x8765 as a positive value, so the upper half is not
            // sign-extended.
            Assert.Equal(0x8765, LibNumber<int>.HiWord(0x87654321));
            Assert.Equal(0x5678, LibNumber<int>.LoWord(0x12345678));
            // The low word comes first: 0x5678 and 0x1234 join into 0x12345678, and a high word of
            // 0xFFFF gives a negative int.
            Assert.Equal(0x12345678, LibNumber<int>.MakeInt32(0x5678, 0x1234));
            Assert.Equal(unchecked((int)0xFFFF0001), LibNumber<int>.MakeInt32(0x0001, 0xFFFF));
        }
    }
}
