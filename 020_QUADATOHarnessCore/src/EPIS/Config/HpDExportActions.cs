/*
 * Holds the list of export actions. Actions fetches the "Actions" object and casts it with as, so
 * a value that is not enumerable comes back as null instead of throwing.
 */
using System.Collections;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.EPIS.Base;

namespace QUADATO.Harness.Core.EPIS.Config
{
    public class HpDExportActions : BaseEpisConfig
    {
        public HpDExportActions(EPISInfo episInfo, object cfgObject)
               : base(episInfo, cfgObject)
        {
        }

        #region Public Properties

        public IEnumerable Actions
        {
            get
            {
                var obj = GetObject("Actions");
                return (obj as IEnumerable);
            }
        }

        #endregion
    }
}
