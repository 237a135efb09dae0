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

        /// <summary>Project settings are written as XML and read back; a grid size saved under its older name is read into the grid size.</summary>
        [Fact]
        public void ProjectSettingsRoundTripAsXmlAndReadTheOldGridSizeName()
        {
            var project = new ProjectSettings { NextRoundWireLength = WireRounding.WR_5, GlobalGridSize = new Core.Props.ValueHolder(0.007, QUADATO.Harness.Common.UNIT.METER) };
            string file = Path.Combine(Path.GetTempPath(), "QHCoreProjectSettings_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                Serializer.SerializeXML(file, project);
                File.WriteAllText(file, File.ReadAllText(file).Replace("\"gridSize\"", "\"globalGrid\""));
                var loaded = (ProjectSettings)Serializer.Deserialize(typeof(ProjectSettings), file);

                Assert.Equal(WireRounding.WR_5, loaded.NextRoundWireLength);
                Assert.Equal(5.0, loaded.GetNextRoundWireLength());
                Assert.Equal(0.007, loaded.GlobalGridSize.NumVal, 6);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
