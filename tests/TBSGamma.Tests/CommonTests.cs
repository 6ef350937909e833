/*
 * Checks the two helpers that run without native calls: the gray-scale band lookup and the array
 * formatter.
 */
using System;
using TBSGamma;
using Xunit;

namespace TBSGamma.Tests
{
    /// <summary>
    /// The jobs that need no native library.
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void GrayScaleFollowsPowerOfTwoBands()
        {
            // 2047 gives 11 and 2048 gives 12, so a new band starts at a power of two. 65537 is
            // expected to give 12.
            Assert.Equal(11, GammaCommon.Instance.GetGrayScaleByGclkNumPerRef(2047));
            Assert.Equal(12, GammaCommon.Instance.GetGrayScaleByGclkNumPerRef(2048));
            Assert.Equal(16, GammaCommon.Instance.GetGrayScaleByGclkNumPerRef(65536));
            Assert.Equal(12, GammaCommon.Instance.GetGrayScaleByGclkNumPerRef(65537));
        }

        [Fact]
        public void IntArrayToStringBreaksLinesAfterLength()
        {
            // Values are joined by spaces, with a newline after every second one. An empty array
            // must throw.
            Assert.Equal("1 2\n3 4\n5", GainGammaTable.IntArrayToString(new[] { 1, 2, 3, 4, 5 }, 2));
            Assert.ThrowsAny<Exception>(() => GainGammaTable.IntArrayToString(new int[0], 2));
        }
    }
}
