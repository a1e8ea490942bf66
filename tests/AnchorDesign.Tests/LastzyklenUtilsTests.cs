/*
 * Checks that LastzyklenUtils.getLastzyklenID turns a load cycle count into the expected fatigue
 * class ID.
 */
using AnchorDesign.Utils;
using Xunit;

namespace AnchorDesign.Tests
{
    public class LastzyklenUtilsTests
    {
        /// <summary>
        /// 1000 and 1001, like 1000000 and 1000001, fall in neighbouring classes, so each of these
        /// rows tests a class bound.
        /// </summary>
        [Theory]
        [InlineData(1, 0)]
        [InlineData(1000, 1)]
        [InlineData(1001, 2)]
        [InlineData(10000, 3)]
        [InlineData(30000, 4)]
        [InlineData(100000, 5)]
        [InlineData(300000, 6)]
        [InlineData(1000000, 7)]
        [InlineData(1000001, 8)]
        public void LoadCycleCountMapsToItsFatigueClass(int anzahl, int id)
        {
            Assert.Equal(id, LastzyklenUtils.getLastzyklenID(anzahl));
        }
    }
}
