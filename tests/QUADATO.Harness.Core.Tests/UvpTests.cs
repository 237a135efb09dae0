/*
 * Registers small attribute-marked classes with UvpClassInfo, then parses formula strings with
 * Uvp.Deserialize and evaluates them on instances. A formula names a class and one of its
 * UvpProperty members, optionally followed by a bracketed aggregate.
 */
using QUADATO.Harness.Common.Uvp;
using Xunit;
using CoreUvp = QUADATO.Harness.Core.Uvp.Uvp;

namespace QUADATO.Harness.Core.Tests
{
    [UvpClass("UvpTestWire", "UvpTestWire", "UvpTestWire", "Test")]
    public class UvpTestWire
    {
        [UvpProperty("Length", "Length", "Length", "Test")]
        public double Length { get; set; }
    }

    [UvpClass("UvpTestBundle", "UvpTestBundle", "UvpTestBundle", "Test")]
    public class UvpTestBundle
    {
        [UvpProperty("WireCounts", "WireCounts", "WireCounts", "Test")]
        public int[] WireCounts { get; set; }
    }

    /// <summary>A computed property (UVP formula) reads its value from the object it is given.</summary>
    public class UvpTests
    {
        [Fact]
        public void FormulaReadsThePropertyOfItsSource()
        {
            // The class is registered before the formula that names it is parsed.
            UvpClassInfo.AddUvpClass(typeof(UvpTestWire));

            var uvp = CoreUvp.Deserialize("UvpTestWire.Length", false);

            Assert.NotNull(uvp);
            Assert.Equal(2.5, uvp.GetValue(new UvpTestWire { Length = 2.5 }));
            // Serialize gives back the same text the formula was read from.
            Assert.Equal("UvpTestWire.Length", uvp.Serialize());
        }

        /// <summary>A formula averaging a list of whole numbers gives their mean.</summary>
        [Fact]
        public void FormulaAveragesWholeNumbers()
        {
            UvpClassInfo.AddUvpClass(typeof(UvpTestBundle));

            var uvp = CoreUvp.Deserialize("UvpTestBundle.WireCounts[avg]", false);

            Assert.NotNull(uvp);
            // The int array averages to a double: (2 + 4 + 9) / 3 = 5.0.
            Assert.Equal(5.0, uvp.GetValue(new UvpTestBundle { WireCounts = new[] { 2, 4, 9 } }));
        }

        [Fact]
        public void FormulaOfAnUnknownPropertyIsRefused()
        {
            UvpClassInfo.AddUvpClass(typeof(UvpTestWire));

            // A property the class does not declare makes Deserialize return null rather than
            // throw.
            Assert.Null(CoreUvp.Deserialize("UvpTestWire.Weight", false));
        }
    }
}
