using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Config;
using QUADATO.Harness.Core.EPIS.StructuredBOM;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Common.IoC;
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

        /// <summary>A new folder in the temp folder, with its HpD config folder.</summary>
        private static string NewConfigDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "epis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "HpD"));
            return dir;
        }

        /// <summary>
        /// Writes into dir a local config naming its HpD folder and there the HpD config hpdConfig, then loads both
        /// into a new EPISInfo installed with dir as its config folder.
        /// </summary>
        private static EPISInfo LoadConfigs(string dir, string hpdConfig)
        {
            File.WriteAllText(Path.Combine(dir, "HpD_Local_Config.xml"),
                "<HpDLocalConfig><HpDGlobalDef><ConfigFolder>" + Path.Combine(dir, "HpD") + "</ConfigFolder></HpDGlobalDef></HpDLocalConfig>");
            File.WriteAllText(Path.Combine(dir, "HpD", "HpD_Config.xml"), hpdConfig);
            var info = new EPISInfo();
            typeof(EPISInfo).GetProperty(nameof(EPISInfo.InstalConfig)).SetValue(info, new Install { EpisConfigFolder = dir });
            info.LocalConfig.LoadConfig();
            info.Config.LoadConfig();
            return info;
        }

        [Fact]
        public void ExportActionOutputNeedsItsFlagWhileMandatoryIsReadAsGiven()
        {
            var dir = NewConfigDir();
            try
            {
                var info = LoadConfigs(dir,
                    "<HpDConfig><HpDDefinition><TransferpathHpd2PdmBom>bom</TransferpathHpd2PdmBom></HpDDefinition>" +
                    "<HpDMenuItems><MenuItem><ActionName>SaveProject</ActionName><ActionFilePath>save.exe</ActionFilePath></MenuItem></HpDMenuItems>" +
                    "<HpDExportActions><Actions><Action><Name>SaveProject</Name><PdfSchemas><Schema><SchemaName>Multipage</SchemaName>" +
                    "<Output>true</Output></Schema></PdfSchemas><ExportMetadata><Mandatory>true</Mandatory></ExportMetadata></Action></Actions></HpDExportActions>" +
                    "<HpDStructuredBom><Dialog /><Separator>;</Separator></HpDStructuredBom></HpDConfig>");
                var config = (HpDConfig)info.Config;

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

        /// <summary>A document type made mandatory is exported: the export keeps it when it drops the types not output.</summary>
        [Fact]
        public void MandatoryDocumentTypeIsExported()
        {
            var config = new ExportDocumentsConfig();
            config.AddMandatoryType(OutputDocumentTypes.BOM);

            config.OutputDocumentSettings.RemoveFalseOutputs();

            Assert.Contains(OutputDocumentTypes.BOM, config.OutputDocumentSettings.Output);
        }

        /// <summary>The BOM properties the PDM asks for (part 025 reads them); none here.</summary>
        private class NoBomProperties : IStructuredBOMProperties
        {
            public IEnumerable<IEpisBOMProperty> MandatoryProperties => new IEpisBOMProperty[0];
            public IEnumerable<IEpisBOMProperty> UserRequiredProperties => new IEpisBOMProperty[0];
            public IEnumerable<IEpisBOMProperty> GroupUserRequiredProperties => new IEpisBOMProperty[0];
            public void Load(IEPISInfo episInfo) { }
        }

        /// <summary>The structured BOM settings saved in the project folder bring SendAllGroups back when they are read again.</summary>
        [Fact]
        public void StructuredBomSettingsKeepSendAllGroups()
        {
            var dir = NewConfigDir();
            try
            {
                var info = LoadConfigs(dir,
                    "<HpDConfig><HpDMenuItems /><HpDExportActions /><HpDStructuredBom><Dialog /><Filter /><Separator>;</Separator></HpDStructuredBom></HpDConfig>");
                typeof(EPISInfo).GetProperty(nameof(EPISInfo.StructuredBOMProperties)).SetValue(info, new NoBomProperties());
                SimpleIoCContainer.RegisterConstant<IEPISInfo>(info);

                var file = Path.Combine(dir, StructuredBOMConfig.EISFileName);
                new StructuredBOMConfig("P", dir, new List<Property>(), new Dictionary<string, string>()) { SendAllGroups = true }.SaveToEisFile(file);
                var loaded = new StructuredBOMConfig("P", dir, new List<Property>(), new Dictionary<string, string>());

                Assert.True(loaded.LoadFromEisFile(file, false));
                Assert.True(loaded.SendAllGroups);
            }
            finally
            {
                SimpleIoCContainer.TryRegisterType(typeof(EPISInfo));
                Directory.Delete(dir, true);
            }
        }
    }
}
