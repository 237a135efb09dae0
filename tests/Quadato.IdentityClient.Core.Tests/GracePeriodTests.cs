/*
 * Both tests set a grace-period start time and read it back through GetStartTime. A start in the
 * future reads back so that the period already counts as longer than MaxGracePeriod, and a start
 * already past that maximum is returned unchanged.
 */
using System;
using Xunit;

namespace Quadato.IdentityClient.Core.Tests
{
    public class GracePeriodTests
    {
        [Fact]
        public void StartTimeInTheFuture_CountsAsUsedUp()
        {
            // The start is set one day ahead, yet the time read back must lie more than
            // MaxGracePeriod before now.
            GracePeriod.SetGracePeriodStartTime(DateTimeOffset.Now.AddDays(1));

            DateTimeOffset start = GracePeriod.GetStartTime();

            Assert.True(DateTimeOffset.Now - start > Defines.MaxGracePeriod);
        }

        [Fact]
        public void StartTimePastTheMaximum_IsKept_SoThePeriodStaysOver()
        {
            // The start is MaxGracePeriod plus one hour ago, so it is already expired when stored,
            // and it must come back as exactly that value.
            DateTimeOffset expired = DateTimeOffset.Now - Defines.MaxGracePeriod - TimeSpan.FromHours(1);
            GracePeriod.SetGracePeriodStartTime(expired);

            DateTimeOffset start = GracePeriod.GetStartTime();

            Assert.Equal(expired, start);
            Assert.True(DateTimeOffset.Now - start > Defines.MaxGracePeriod);
        }
    }
}
