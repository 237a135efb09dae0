/*
 * Capacitor settings add no members of their own, so both construction and conversion back to
 * RPCapacitorDefinition are handed to the special component base.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiRPCapacitorDefinition : ApiRPSpecialComponentDefinition
    {
        internal ApiRPCapacitorDefinition(RPCapacitorDefinition def) : base(def) { }
        internal RPCapacitorDefinition ToHpd()
        {
            return ToHpdSpecial<RPCapacitorDefinition>();
        }
    }   
}
