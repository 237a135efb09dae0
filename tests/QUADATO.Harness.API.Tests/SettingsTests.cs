using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Settings.Common;
using QUADATO.Harness.Core.DataStructures;
using Xunit;

namespace QUADATO.Harness.API.Tests
{
    // The program's settings read through the API inside the program (HStudio's settings set).
    public class SettingsTests
    {
        // A setting built without a unit (new ValueHolder(1.5)) is in its class's base unit: the key point time in seconds.
        [Fact]
        public void KeyPointVisibleTimeIsReadInSeconds()
        {
            var time = HpdApiInitTests.ProgramApi().StudioSettings.General.KeyPointVisibleTime;

            Assert.Equal(Unit.Second, time.Unit);
            Assert.Equal(1.5, (double)time.Value, 6);
        }

        // The languages list is built at the program's start for the program's settings set.
        [Fact]
        public void LanguagesAreListed()
        {
            Assert.NotNull(HpdApiInitTests.ProgramApi().StudioSettings.General.Languages.Items);
        }

        // The 3D graphics wrapper is written back to the program from its change handler.
        [Fact]
        public void AHandlerOfAPresetChangeReadsThePresetsValues()
        {
            var settings = new ApiGraphicsSettings3D(new GraphicsSettings3D());
            var seen = ApiAntialiasingType.None;
            settings.PropertyChanged += (s, e) => seen = settings.Antialiasing;

            settings.Preset = ApiGraphicsPreset.BestQuality;

            Assert.Equal(ApiAntialiasingType.AA8, seen);
        }
    }
}
