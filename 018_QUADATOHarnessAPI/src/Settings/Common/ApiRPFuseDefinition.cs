/*
 * Fuse settings declare no members of their own. The constructor passes the core definition to the
 * special component base, and ToHpd asks ToHpdSpecial for the RPFuseDefinition.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiRPFuseDefinition : ApiRPSpecialComponentDefinition
    {
        internal ApiRPFuseDefinition(RPFuseDefinition def):base(def) { }
        internal RPFuseDefinition ToHpd()
        {
            return ToHpdSpecial<RPFuseDefinition>();
        }
    }
}
