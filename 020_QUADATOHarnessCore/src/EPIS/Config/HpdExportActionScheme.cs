/*
 * One schema entry inside an export action group, found by HpdExportActionBase.GetSchema through
 * its SchemaName. Besides the name and language, it carries the same output, mandatory, visibility
 * and pre- and post-process settings as a group-level action property. Each of these has a
 * Specified flag, and all are read by nameof key on every access.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    [IoCRegister(typeof(IHpdExportActionScheme), LifeDefinition.Transient)]
    public class HpdExportActionScheme : BaseEpisConfig, IHpdExportActionScheme
    {
        public HpdExportActionScheme(EPISInfo episInfo, object cfgObject)
            : base(episInfo, cfgObject)
        {
        }

        #region Existing Code

        /// <summary>
        /// GetSchema compares this value with == against the requested item, so the match is exact
        /// and case-sensitive.
        /// </summary>
        public string SchemaName
        {
            get { return GetProperty<string>(nameof(SchemaName)); }
        }

        public string Language
        {
            get { return GetProperty<string>(nameof(Language)); }
        }


        public bool Output
        {
            get { return GetProperty<bool>(nameof(Output)); }
        }

        public bool OutputSpecified
        {
            get { return GetProperty<bool>(nameof(OutputSpecified)); }
        }

        public bool Mandatory
        {
            get { return GetProperty<bool>(nameof(Mandatory)); }
        }

        public bool MandatorySpecified
        {
            get { return GetProperty<bool>(nameof(MandatorySpecified)); }
        }

        /// <summary>
        /// Returned as stored, without consulting VisibleSpecified, so when no Visible value exists
        /// the result is what GetProperty&lt;bool&gt; yields for a missing key.
        /// </summary>
        public bool Visible
        {
            get { return GetProperty<bool>(nameof(Visible)); }
        }

        public bool VisibleSpecified
        {
            get { return GetProperty<bool>(nameof(VisibleSpecified)); }
        }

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
