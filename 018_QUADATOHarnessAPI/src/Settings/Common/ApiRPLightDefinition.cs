/*
 * Light settings add no members. The base class receives the core definition, and ToHpdSpecial
 * builds the RPLightDefinition that ToHpd returns.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiRPLightDefinition : ApiRPSpecialComponentDefinition
    {
        internal ApiRPLightDefinition(RPLightDefinition def) : base(def) { }
        internal RPLightDefinition ToHpd()
        {
            return ToHpdSpecial<RPLightDefinition>();
        }
    }   
}
