using QUADATO.Harness.API.ApiProperties;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // A wire gauge in AWG, converted by an API user.
    public class AreaPropertyTests
    {
        [Fact]
        public void GaugeConvertedToAwgKeepsItsValue()
        {
            HpdApiInitTests.ProgramApi();
            var gauge = new AreaProperty(12d, Unit.Awg);

            gauge.Convert(Unit.Awg);

            Assert.Equal(Unit.Awg, gauge.Unit);
            Assert.Equal(12, (double)gauge.Value, 6);
        }
    }
}
