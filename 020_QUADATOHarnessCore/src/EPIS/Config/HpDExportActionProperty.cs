/*
 * Wraps one export action group's settings: output, mandatory and visibility flags plus pre- and
 * post-process commands, each paired with a Specified flag read from its own key. Every value is
 * read on each access through GetProperty, keyed by property name via nameof.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    [IoCRegister(typeof(IHpDExportActionProperty), LifeDefinition.Transient)]
    public class HpdExportActionProperty : BaseEpisConfig, IHpDExportActionProperty
    {
        public HpdExportActionProperty(EPISInfo episInfo, object cfgObject)
            : base(episInfo, cfgObject)
        {            
        }

        #region Existing Code

        public bool Mandatory
        {
            get { return GetProperty<bool>(nameof(Mandatory)); }
        }

        public bool MandatorySpecified
        {
            get { return GetProperty<bool>(nameof(MandatorySpecified)); }
        }

        public bool Output
        {
            get { return GetProperty<bool>(nameof(Output)); }
        }

        public bool OutputSpecified
        {
            get{ return GetProperty<bool>(nameof(OutputSpecified)); }
        }

        public bool Visible
        {
            // Visible defaults to true, and when VisibleSpecified is false the stored Visible is
            // not read at all. For example, VisibleSpecified false with Visible false gives true,
            // while VisibleSpecified true with Visible false gives false.
            get { return !VisibleSpecified || GetProperty<bool>(nameof(Visible)); }
        }

        public bool VisibleSpecified
        {
            get { return GetProperty<bool>(nameof(VisibleSpecified)); }
        }

        /// <summary>
        /// Command strings are read with GetProperty&lt;string&gt;, not the untyped overload used
        /// by most other configs here.
        /// </summary>
        public string PreProcessAction
        {
            get { return GetProperty<string>(nameof(PreProcessAction)); }
        }

        public bool PreProcessActionSpecified
        {
            get { return GetProperty<bool>(nameof(PreProcessActionSpecified)); }
        }

        public string PostProcessAction
        {
            get { return GetProperty<string>(nameof(PostProcessAction)); }
        }

        public bool PostProcessActionSpecified
        {
            get { return GetProperty<bool>(nameof(PostProcessActionSpecified)); }
        }

        #endregion
    }
}
