/*
 * Maps one metadata property: its name, its type as a string and the user-facing property name.
 * Each value is read by key through GetProperty on every access, and the class is registered as a
 * transient IHpDMetadata.
 */
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.EPIS.Base;
using QUADATO.Harness.Common.IoC;

namespace QUADATO.Harness.Core.EPIS.Config
{
    [IoCRegister(typeof(IHpDMetadata), LifeDefinition.Transient)]
    public class HpDMetadata : BaseEpisConfig, IHpDMetadata
    {
        #region Constructors

        public HpDMetadata(EPISInfo episInfo, object cfgObject)
           : base(episInfo, cfgObject)
        {
        }

        #endregion

        #region IHpDMetadata

        public string PropertyName => GetProperty("PropertyName");

        public string PropertyType => GetProperty("PropertyType");

        public string UserPropertyName => GetProperty("UserPropertyName");

        #endregion
    }
}
