using System;
using System.IO;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.Graphicals;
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

        /// <summary>
        /// The settings dialog (026's SettingsForm) edits a copy that replaces the settings on OK: the copy keeps the
        /// static-model flag, the project's PDM export configuration and the workspace's rendering quality and mode.
        /// </summary>
        [Fact]
        public void SettingsDialogCopyKeepsTheUsersSettings()
        {
            var studio = StudioSettings.Instance;
            // The program's start fills the language list (MyUtils); the copy rebuilds it.
            studio.InitializeLanguages();
            bool staticModel = studio.StaticModel;
            var project = studio.Project;
            var document = studio.ActualDocument;
            try
            {
                studio.StaticModel = true;
                studio.Project = new ProjectSettings { EpisExportDocConfig = new ExportDocumentsConfig() };
                studio.ActualDocument = new WorkspaceSettings { Quality = Quality.Best, RenderMode = RenderMode.Wireframe };

                var copy = (StudioSettings)studio.Clone();

                Assert.True(copy.StaticModel);
                Assert.NotNull(((ProjectSettings)copy.Project).EpisExportDocConfig);
                Assert.Equal(Quality.Best, ((WorkspaceSettings)copy.ActualDocument).Quality);
                Assert.Equal(RenderMode.Wireframe, ((WorkspaceSettings)copy.ActualDocument).RenderMode);
            }
            finally
            {
                studio.StaticModel = staticModel;
                studio.Project = project;
                studio.ActualDocument = document;
            }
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

        /// <summary>After another language was saved, a reset to the startup language writes it back and applies it.</summary>
        [Fact]
        public void ResetToTheStartupLanguageAfterSavingAnotherAppliesTheStartupLanguage()
        {
            var start = Lrs.Lrs.GetApplicationLanguage();
            Lrs.Lrs.WriteAppLangFile(start == Language.German ? Language.English : Language.German);

            Lrs.Lrs.ResetLanguageToDefault(start);

            Assert.Equal(start, Lrs.Lrs.GetApplicationLanguage());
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
