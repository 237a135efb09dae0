using QUADATO.Harness.Core.Props;
using Property = QUADATO.Harness.Core.Props.Property;
using QUADATO.Harness.ProjectCore.Reports.WireCuttingReport;
using Xunit;

namespace QUADATO.Harness.ProjectCore.Tests
{
    /// <summary>
    /// Wire-cutting export: the rows are sorted by the chosen properties through PropertyComparer
    /// (WireCuttingListReporter). Lengths compare by value, not as text.
    /// </summary>
    public class WireCuttingSortTests
    {
        private static Property Length(string text)
        {
            var p = new Property(FLEX_PROPERTY.STRIP_LENGTH, true);
            Assert.True(p.Parse(text));
            return p;
        }

        [Fact]
        public void LengthsSortByValueNotByText()
        {
            // As text "10 mm" sorts before "9 mm"; by value it is the longer one.
            Assert.Equal(1, PropertyComparer.Compare(Length("10 mm"), Length("9 mm")));
            Assert.Equal(-1, PropertyComparer.Compare(Length("9 mm"), Length("10 mm")));
            // A difference below one unit is not lost.
            Assert.Equal(1, PropertyComparer.Compare(Length("10.4 mm"), Length("10 mm")));
            Assert.Equal(0, PropertyComparer.Compare(Length("10 mm"), Length("10 mm")));
        }
    }
}
