/*
 * Checks two rules of LengthProperty that API users rely on: equality compares both bounds of an
 * interval, not just the lower one, and a property built with no value hashes and compares
 * consistently, so a set keeps it apart from a valued property and finds it again.
 */
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // Unit properties an API user builds and compares, in the program's unit classes.
    public class UnitClassPropertyTests
    {
        [Fact]
        public void IntervalsAreComparedByBothBounds()
        {
            HpdApiInitTests.ProgramApi();

            Assert.False(new LengthProperty(1, 2, Unit.Millimeter) == new LengthProperty(1, 3, Unit.Millimeter));
        }

        [Fact]
        public void EmptyPropertyIsKeptInASet()
        {
            HpdApiInitTests.ProgramApi();

            var set = new HashSet<LengthProperty> { new LengthProperty(), new LengthProperty(2d, Unit.Millimeter) };

            Assert.Equal(2, set.Count);
            Assert.Contains(new LengthProperty(), set);
        }
    }
}
