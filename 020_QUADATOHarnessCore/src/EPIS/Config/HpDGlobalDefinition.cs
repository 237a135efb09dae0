/*
 * Wraps an already-deserialized global definition and exposes its config folder and install folder
 * as strings, with EPIS system variables substituted on each read.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config {
    [IoCRegister(typeof(IHpDGlobalDefinition), LifeDefinition.Singleton)]
    public class HpDGlobalDefinition : BaseEpisConfig, IHpDGlobalDefinition {
        public HpDGlobalDefinition(EPISInfo episInfo, object cfgObject) : base(episInfo, cfgObject) {
        }

        public string ConfigFolder => GetProperty("ConfigFolder");

        public string HpDInstallFolder => GetProperty("HpDInstallFolder");
    }
}
