using QUADATO.Harness.Core.Lampy;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>
    /// The licence check runs against the licence client stand-in, which refuses: the program must not start
    /// and no edition, option or language may be granted.
    /// </summary>
    public class LicenceTests
    {
        [Fact]
        public void RefusingLicenceClientStopsStartAndGrantsNothing()
        {
            var lamp = Lamparna.Instance;

            Assert.Equal(LAMPA_STATES.NotOk, lamp.ZapalApp());
            Assert.Equal(LAMPA_STATES.NotOk, lamp.ZapalApi());

            Assert.False(lamp.IsWorkspaceAvailable());
            Assert.False(lamp.IsWorkdeskAvailable());
            Assert.False(lamp.IsVariantAndOptionsAvailable());
            Assert.False(lamp.IsProfessional());
            Assert.False(lamp.IsApiLicAvailable());
            Assert.False(lamp.TakeApiLic());
            Assert.False(lamp.JeEPIS());
            Assert.False(lamp.HasWireProcessing());
            Assert.Empty(lamp.GetAvailableLanguages());
        }
    }
}
