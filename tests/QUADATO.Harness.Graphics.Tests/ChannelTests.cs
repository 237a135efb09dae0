using System.Collections.Generic;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class ChannelTests
    {
        [Fact]
        public void StraightPartOfASegmentEndsWhereTheBendArcsBegin()
        {
            // An L-shaped bundle: the right-angle bend of radius 2 at (10,0) takes 2·tan(45°) = 2 of each run.
            var segs = new List<HSegmentInfo>
            {
                new HSegmentInfo(new Point3(0, 0, 0), new Point3(10, 0, 0), 0f, 2f, null, null, 1f),
                new HSegmentInfo(new Point3(10, 0, 0), new Point3(10, 10, 0), 2f, 0f, null, null, 1f),
            };
            var channel = new R2DBundle(segs, null, null, false);
            CurvePts start = default, end = default;

            channel.GetStreightLimitPoints(0, ref start, ref end);
            Assert.Equal(0f, start.LimitPoint.DistanceTo(new Point3(0, 0, 0)), 4);
            Assert.Equal(0f, end.LimitPoint.DistanceTo(new Point3(8, 0, 0)), 4);

            channel.GetStreightLimitPoints(1, ref start, ref end);
            Assert.Equal(0f, start.LimitPoint.DistanceTo(new Point3(10, 2, 0)), 4);
            Assert.Equal(0f, end.LimitPoint.DistanceTo(new Point3(10, 10, 0)), 4);
        }
    }
}
