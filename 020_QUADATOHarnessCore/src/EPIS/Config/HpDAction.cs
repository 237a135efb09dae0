using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    /// <summary>
    /// Represents the HpD element in the EPIS configuration file.
    /// </summary>
    public class HpDAction : BaseEpisConfig
    {
        public HpDAction(EPISInfo episInfo, object cfgObject) : base(episInfo, cfgObject)
        { }

        /// <summary>
        /// Read by name from the configuration object through GetProperty.
        /// </summary>
        public bool Output => GetProperty<bool>(nameof(Output));

        public bool Mandatory => GetProperty<bool>(nameof(Mandatory));
    }
}
