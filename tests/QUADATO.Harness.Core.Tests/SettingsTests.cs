using System;
using System.IO;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Settings;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>Studio, library and project settings are written as XML and read back.</summary>
    public class SettingsTests
    {
        [Fact]
        public void StudioSettingsSaveAndLoad()
        {
            var studio = StudioSettings.Instance;
            bool expected = !studio.PreserveOriginalModel;
            studio.PreserveOriginalModel = expected;

            studio.SaveSingleton(true);
            var loaded = (StudioSettings)studio.LoadFromFile();

            Assert.NotNull(loaded);
            Assert.Equal(expected, loaded.PreserveOriginalModel);
        }

        /// <summary>A machine-wide setting is saved into its own store beside the user's settings and read back at the next load.</summary>
        [Fact]
        public void MachineWideSettingIsKeptInItsOwnStore()
        {
            bool expected = !LibrarySettings.Instance.InvertMouseZoom;
            LibrarySettings.Instance.InvertMouseZoom = expected;
            LibrarySettings.Instance.SaveSingleton(true);

            LibrarySettings.Instance.InvertMouseZoom = !expected;
            LibrarySettings.Instance.LoadSingleton();

            Assert.Equal(expected, LibrarySettings.Instance.InvertMouseZoom);
        }

        [Fact]
        public void ProjectSettingsRoundTripAsXml()
        {
            var project = new ProjectSettings { NextRoundWireLength = WireRounding.WR_5 };
            string file = Path.Combine(Path.GetTempPath(), "QHCoreProjectSettings_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                Serializer.SerializeXML(file, project);
                var loaded = (ProjectSettings)Serializer.Deserialize(typeof(ProjectSettings), file);

                Assert.Equal(WireRounding.WR_5, loaded.NextRoundWireLength);
                Assert.Equal(5.0, loaded.GetNextRoundWireLength());
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
