/*
 * Resistor settings add no members. The base class receives the core definition, and ToHpdSpecial
 * builds the RPResistorDefinition that ToHpd returns.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Core.DataStructures;

namespace QUADATO.Harness.API.Settings.Common
{
    public class ApiRPResistorDefinition : ApiRPSpecialComponentDefinition
    {
        internal ApiRPResistorDefinition(RPResistorDefinition def) : base(def) { }
        internal RPResistorDefinition ToHpd()
        {
            return ToHpdSpecial<RPResistorDefinition>();
        }
    }   
}
