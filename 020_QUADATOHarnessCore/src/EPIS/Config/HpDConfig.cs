/*
 * EPIS configuration types for HpD. PropertyConf wraps one property entry that is handed in
 * already loaded. HpDConfig loads the main HpD config file, whose folder comes from the local
 * config's global definition, then wraps each section (definition, metadata, menu items, export
 * actions, structured BOM) in its own typed object. Command lookups compare ActionName without
 * regard to case. LoadOutputDocumentSettings turns an export action's per-document flags into
 * visible, mandatory and output settings on an export config.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS.Config {
    [IoCRegister(typeof(IPropertyConf), LifeDefinition.Singleton)]
    public class PropertyConf : BaseEpisConfig, IPropertyConf {
        /// <summary>
        /// Built around an object that is already deserialized, so it counts as initialized at
        /// once; each property reads through GetProperty with EPIS variable substitution.
        /// </summary>
        public PropertyConf(EPISInfo episInfo, object cfgObject) : base(episInfo, cfgObject) {
        }

        public string PropertyName => GetProperty("PropertyName");

        public string UserPropertyName => GetProperty("UserPropertyName");

        public string PropertyType => GetProperty("PropertyType");
    }

    [IoCRegister(typeof(IHpDConfig), LifeDefinition.Singleton)]
    public class HpDConfig : BaseFileEpisConfig, IHpDConfig {
        public HpDConfig(EPISInfo episInfo) :
            base(episInfo) {
        }

        protected override string ConfigAsmName => "Quadato.Communication.XML.dll";
        protected override string ConfigClassName => "Quadato.Communication.XML.Configuration.HpDConfig";
        /// <summary>
        /// Needs EpisInfo.LocalConfig to be loaded first, since its global definition supplies the
        /// folder.
        /// </summary>
        protected override string ConfigPathFileName => FlexIOBase.CombinePath(EpisInfo.LocalConfig.HpDGlobalDef.ConfigFolder,
            "HpD_Config.xml");
        public IHpDDefinition Definition { get; set; }
        public List<IHpDMetadata> Metadata { get; set; }
        public List<IHpDMenuItem> MenuItems { get; set; }
        public List<IHpDExportAction> ExportActions { get; set; }
        public IHpDStructuredBom StructuredBom { get; set; }

        /// <summary>
        /// base.LoadConfig must run first to fill CfgObj; GetObject then throws if a section
        /// property is absent, and a null metadata or menu-item list throws when enumerated.
        /// </summary>
        public override void LoadConfig() {
            base.LoadConfig();
            Definition = new HpDDefinition(EpisInfo, GetObject("HpDDefinition"));
            Metadata = new List<IHpDMetadata>() { };
            foreach (object metaObj in ((IList) GetObject("HpDMetadata")))
                Metadata.Add(new HpDMetadata(EpisInfo, metaObj));
            MenuItems = new List<IHpDMenuItem>() { };
            foreach (object mItmObj in ((IList) GetObject("HpDMenuItems")))
                MenuItems.Add(new HpDMenuItem(EpisInfo, mItmObj));

            // Export actions pass through HpDExportActions, and each of its Actions becomes an
            // HpDExportAction.
            var tmpSetting = new HpDExportActions(EpisInfo, GetObject("HpDExportActions"));
            ExportActions = new List<IHpDExportAction>() { };
            foreach (var act in tmpSetting.Actions) {
                var projAct = new HpDExportAction(EpisInfo, act);
                ExportActions.Add(projAct);
            }

            StructuredBom = new HpDStructuredBom(EpisInfo, GetObject("HpDStructuredBom"));
        }

        /// <summary>
        /// Compares ActionName to the enum member name without regard to case and returns the first
        /// match, or null.
        /// </summary>
        public IHpDMenuItem GetMenuItem(EpisCommandEnum cmd) {
            return MenuItems.FirstOrDefault(mi => mi.ActionName.ToLower().Equals(cmd.ToString().ToLower()));
        }

        /// <summary>
        /// Uses the same match as GetMenuItem but returns every hit, or an empty list.
        /// </summary>
        public List<IHpDMenuItem> GetMenuItems(EpisCommandEnum cmd) {
            return MenuItems.Where(mi => mi.ActionName.ToLower().Equals(cmd.ToString().ToLower()))
                            .ToList();
        }

        /// <summary>
        ///     Loads output documents settings. 
        /// </summary>
        /// <param name="firstLoad">
        ///     If true, the Output setting is also loaded from HpD config
        /// </param>
        public void LoadOutputDocumentSettings(EpisCommandEnum episCommand, ExportDocumentsConfig exportConfig , bool firstLoad) {

            // Searches the export actions of EpisInfo.Config, not this instance's list, for the
            // first action whose Action equals the command.
            var projAct = EpisInfo.Config.ExportActions.Find(f => f.Action == episCommand);
            var enumValues = OutputDocumentTypesExtensions.GetStandardEPISDocumentTypes();

            if (projAct != null)                                                                    // try to retrieve command from input XML
            {

                // Hidden types are removed and skipped; visible types are added and their
                // Mandatory flag is refreshed on every call, while the Output flag is set only on
                // the first load, so later calls keep whatever Output value is already present.
                foreach (var odType in enumValues) {

                    if (projAct.Visible(odType))
                    {
                        exportConfig.OutputDocumentSettings.AddType(odType);                        // make it visible and fill settings
                        exportConfig.OutputDocumentSettings.AddOrUpdateFlag(odType, OutputDocumentSetting.Mandatory, projAct.Mandatory(odType));
                    }
                    else
                    {
                        exportConfig.OutputDocumentSettings.RemoveType(odType);                     // or remove from visible types
                        continue;
                    }

                    if (firstLoad)
                    {
                        exportConfig.OutputDocumentSettings.AddOrUpdateFlag(odType, OutputDocumentSetting.Output, projAct.Output(odType));
                    }                    
                }

                // Runs after the loop, so the CSV type is dropped only when both CSV and product
                // list end up flagged for output.
                if (exportConfig.OutputDocumentSettings.Contains(OutputDocumentTypes.ESB_CSV, OutputDocumentSetting.Output) &&
                    exportConfig.OutputDocumentSettings.Contains(OutputDocumentTypes.ESB_ProductList, OutputDocumentSetting.Output))  
                {
                    // GDE BOM and BIL BOM are identical (only one file is generated)
                    exportConfig.OutputDocumentSettings.RemoveType(OutputDocumentTypes.ESB_CSV);    
                }
                
            }
            else                                                                                    // set default mandatory documents when not found
            {
                // With no matching action, an assertion is raised, then BOM and wire harness
                // drawings are added as mandatory and every other type is left as it was.
                RedPillMod.Assert(false, "alex.smith", string.Format("Failed to parse export action mandatory configuration for {0}.", episCommand)
                    , true, false, false);

                exportConfig.AddMandatoryType(OutputDocumentTypes.BOM);                          
                exportConfig.AddMandatoryType(OutputDocumentTypes.WireHarnessDrawings);
            }

        }

    }
}
