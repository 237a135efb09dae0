/*
 * Splice settings add no members. The base class receives the core definition, and ToHpdSpecial
 * builds the RPSpliceDefinition that ToHpd returns.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiRPSpliceDefinition : ApiRPSpecialComponentDefinition
    {
        internal ApiRPSpliceDefinition(RPSpliceDefinition def) : base(def) { }
        internal RPSpliceDefinition ToHpd()
        {
            return ToHpdSpecial<RPSpliceDefinition>();
        }
    }   
}
