/*
 * Converts a connector occurrence into a PXF device. Its default function definition is picked
 * from the standard jack, plug and both-sides definitions by matching an id derived from the
 * connector's gender and Rapid Prototype flag.
 */
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.LibEntities.Enums;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    class ConnectorConverter : PinCarrierConverter<OccConnector>
    {
        public ConnectorConverter(BaseOccurrence occ)
            : base(occ)
        {
            FunctionDefinitionCategory = FuncDefCategory.Connector;
        }

        protected override FunctionDefinition GetDefaultFunctionDefinition()
        {
            // Only Connector-category candidates are kept. The first whose Id equals the derived
            // id is returned, or null if none matches.
            return new[]
                {
                    StandardFunctionDefinitions.ConnectorJack,
                    StandardFunctionDefinitions.ConnectorPlug,
                    StandardFunctionDefinitions.ConnectorBothSides
                }
                .Where(d => d.Category == (int) FuncDefCategory.Connector)
                .FirstOrDefault(c => c.Id == GetConnectorFunctionId());
        }

        private int GetConnectorFunctionId()
        {
            FuncDefId functionId;
            // A gender with no mapping falls back to the Male mapping.
            if (!GenderConversion.TryGetByFirst(Occurrence.GenderType, out functionId))
            {
                GenderConversion.TryGetByFirst(Gender.Male, out functionId);
            }

            // This check runs last, so Female replaces the result of either branch above.
            if (Occurrence.RapidPrototype)
            {
                // Write 'female' gender into the PXF when the connector has the Rapid Prototype option checked
                GenderConversion.TryGetByFirst(Gender.Female, out functionId);
            }

            return (int) functionId;
        }

    }
}
