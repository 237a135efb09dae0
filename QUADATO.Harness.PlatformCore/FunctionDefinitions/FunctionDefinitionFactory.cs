// Finding function definitions by their numbers or from a pin's assigned
// definition (017 converters, 019 DataUpgrade, 025 PinFinder), and the standard definitions the
// exporter falls back to (017 StandardFunctionDefinitions.X).
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions.Generated;

namespace QUADATO.Harness.PlatformCore.FunctionDefinitions
{
    public static class StandardFunctionDefinitions
    {
        public static readonly FunctionDefinition ConnectorPlug = new FunctionDefinition((int)FuncDefCategory.Connector, 1, (int)FuncDefId.Plug, "Plug");
        public static readonly FunctionDefinition ConnectorJack = new FunctionDefinition((int)FuncDefCategory.Connector, 1, (int)FuncDefId.Jack, "Jack");
        public static readonly FunctionDefinition ConnectorBothSides = new FunctionDefinition((int)FuncDefCategory.Connector, 1, (int)FuncDefId.BothSides, "Plug and jack");
        public static readonly FunctionDefinition TerminalStrip = new FunctionDefinition((int)FuncDefCategory.Terminal, 1, 1, "Terminal strip definition");
        public static readonly FunctionDefinition Cable = new FunctionDefinition((int)FuncDefCategory.Cable, 1, 1, "Cable definition");
        public static readonly FunctionDefinition ConnectionWire = new FunctionDefinition((int)FuncDefCategory.Wire, 1, 1, "Wire",
            false, new Pin(Pin.ConnPointType.Connector), new Pin(Pin.ConnPointType.Connector));
        public static readonly FunctionDefinition HarnessDefinitionPoint = new FunctionDefinition((int)FuncDefCategory.Harness, 1, 1, "Harness definition point");

        internal static IEnumerable<FunctionDefinition> All => new[] { ConnectorPlug, ConnectorJack, ConnectorBothSides, TerminalStrip, Cable, ConnectionWire, HarnessDefinitionPoint };
    }

    public static class FunctionDefinitionFactory
    {
        private static readonly Dictionary<(int, int, int), FunctionDefinition> Known =
            StandardFunctionDefinitions.All.ToDictionary(d => (d.Category, d.Group, d.Id));

        /// <summary>
        /// The definition of those numbers: a standard one, else a variable definition of the
        /// numbers' category. Null for numbers below zero (no definition).
        /// </summary>
        public static FunctionDefinition GetFunctionDefinition(int category, int group, int id)
        {
            if (category < 0 || group < 0 || id < 0)
                return null;
            lock (Known)
            {
                if (!Known.TryGetValue((category, group, id), out var definition))
                    Known[(category, group, id)] = definition = new FunctionDefinition(category, group, id);
                return definition;
            }
        }

        /// <summary>
        /// The definition assigned to the pin; null when it has none. With
        /// <paramref name="onlyAssigned"/> false a pin without one gets its category's default.
        /// </summary>
        public static FunctionDefinition GetFunctionDefinition(PinInfo pinInfo, bool onlyAssigned)
        {
            if (pinInfo == null)
                return null;
            if (pinInfo.HasAssignedFunctionDefinition())
                return GetFunctionDefinition(pinInfo.FunctionDefinitionCategory, pinInfo.FunctionDefinitionGroup, pinInfo.FunctionDefinitionId);
            return onlyAssigned ? null : StandardFunctionDefinitions.ConnectorPlug;
        }
    }
}
