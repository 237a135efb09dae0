using System;
using System.IO;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Config;
using Xunit;

namespace QUADATO.Harness.Core.Tests
{
    /// <summary>
    /// EPIS configuration loading: the local config names the HpD config folder, the HpD config is read through the
    /// suite's XML library (stubs/Quadato.Communication.XML, loaded by reflection from the suite's bin folder); an
    /// export action answers per document type whether it is output and mandatory.
    /// </summary>
    public class EpisConfigTests
    {
        private class Install : IInstallConfiguration
        {
            public string ConfigPath => null;
            public string EpisBinFolder => AppDomain.CurrentDomain.BaseDirectory;
            public string EpisConfigFolder { get; set; }
            public bool IsLoaded => true;
            public void LoadConfig() { }
        }

        [Fact]
        public void ExportActionOutputNeedsItsFlagWhileMandatoryIsReadAsGiven()
        {
            var dir = Path.Combine(Path.GetTempPath(), "epis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "HpD"));
            try
            {
                File.WriteAllText(Path.Combine(dir, "HpD_Local_Config.xml"),
                    "<HpDLocalConfig><HpDGlobalDef><ConfigFolder>" + Path.Combine(dir, "HpD") + "</ConfigFolder></HpDGlobalDef></HpDLocalConfig>");
                File.WriteAllText(Path.Combine(dir, "HpD", "HpD_Config.xml"),
                    "<HpDConfig><HpDDefinition><TransferpathHpd2PdmBom>bom</TransferpathHpd2PdmBom></HpDDefinition>" +
                    "<HpDMenuItems><MenuItem><ActionName>SaveProject</ActionName><ActionFilePath>save.exe</ActionFilePath></MenuItem></HpDMenuItems>" +
                    "<HpDExportActions><Actions><Action><Name>SaveProject</Name><PdfSchemas><Schema><SchemaName>Multipage</SchemaName>" +
                    "<Output>true</Output></Schema></PdfSchemas><ExportMetadata><Mandatory>true</Mandatory></ExportMetadata></Action></Actions></HpDExportActions>" +
                    "<HpDStructuredBom><Dialog /><Separator>;</Separator></HpDStructuredBom></HpDConfig>");

                var info = new EPISInfo();
                typeof(EPISInfo).GetProperty(nameof(EPISInfo.InstalConfig)).SetValue(info, new Install { EpisConfigFolder = dir });
                info.LocalConfig.LoadConfig();
                var config = (HpDConfig)info.Config;
                config.LoadConfig();

                var action = Assert.Single(config.ExportActions);
                Assert.Equal(EpisCommandEnum.SaveProject, action.Action);
                Assert.True(action.Output(OutputDocumentTypes.Pdf));
                // An Output the file does not hold counts as false; Mandatory is read as given.
                Assert.False(action.Output(OutputDocumentTypes.Metadata));
                Assert.True(action.Mandatory(OutputDocumentTypes.Metadata));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
