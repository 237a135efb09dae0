/*
 * Loads the local HpD config file from the EPIS config folder and wraps its global definition and
 * local export actions in typed objects; HpDConfig reads EpisInfo.LocalConfig.HpDGlobalDef to find
 * its own file, so this config is loaded first.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.EPIS.Config {
    [IoCRegister(typeof(IHpDLocalConfig), LifeDefinition.Singleton)]
    public class HpDLocalConfig : BaseFileEpisConfig, IHpDLocalConfig {
        public HpDLocalConfig(EPISInfo episInfo) :
            base(episInfo) {
        }

        public IHpDGlobalDefinition HpDGlobalDef { get; private set; }
        public List<IHpDExportActionLocal> ExportActions { get; private set; }

        protected override string ConfigAsmName => "Quadato.Communication.XML.dll";
        protected override string ConfigClassName => "Quadato.Communication.XML.Configuration.HpDLocalConfig";
        protected override string ConfigPathFileName => FlexIOBase.CombinePath(EpisInfo.InstalConfig.EpisConfigFolder,
            "HpD_Local_Config.xml");

        /// <summary>
        /// Unlike HpDConfig, a null action list is tolerated and leaves ExportActions empty instead
        /// of throwing.
        /// </summary>
        public override void LoadConfig() {
            base.LoadConfig();
            // GetObject throws if the loaded object has no HpDGlobalDef property.
            var s = GetObject("HpDGlobalDef");
            HpDGlobalDef = new HpDGlobalDefinition(EpisInfo, s);

            var tmpSetting = new HpDExportActions(EpisInfo, GetObject("HpDExportActions"));
            ExportActions = new List<IHpDExportActionLocal>() { };
            if (tmpSetting.Actions == null) return;
            foreach (var act in tmpSetting.Actions) {
                var localAct = new HpdExportActionLocal(EpisInfo, act);
                ExportActions.Add(localAct);
            }
        }
    }
}
