/*
 * Read-only view of a filter section: each of the three string properties fetches the key of the
 * same name from the wrapped configuration object through GetProperty. HpDStructuredBom builds one
 * from its "Filter" sub-object.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    [IoCRegister(typeof(IFilterConfig), LifeDefinition.Transient)]
    public class FilterConfig : BaseEpisConfig, IFilterConfig
    {
        public FilterConfig(EPISInfo episInfo, object cfgObject)
            : base(episInfo, cfgObject)
        {
        }

        public string ErpPropertyDescriptor { get { return GetProperty("ErpPropertyDescriptor"); } }
        public string SpecificPropertyDescriptor { get { return GetProperty("SpecificPropertyDescriptor"); } }
        public string SpecificPropertyValue { get { return GetProperty("SpecificPropertyValue"); } }
    }
}
