// The platform function definitions that the master data give the pins of a part
// (017 PinConverter, PinCarrierConverter): which pins make up one platform function, and the default
// definition of such a function when the part's pins carry none.
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;

namespace QUADATO.Harness.StdProviders.Storage
{
    public static class MasterDataStorage
    {
        /// <summary>
        /// The pins that make up one platform function each: pins with the same assigned definition row
        /// go together; of the pins without a definition, a connector's make one function (a connector
        /// with that many poles), any other part's are a function each.
        /// </summary>
        public static IEnumerable<List<PinInfo>> GetGroupedPins(IEnumerable<PinInfo> pins, CategoryType category, ProductGroups productGroup)
        {
            var list = pins.Where(p => p != null).ToList();
            foreach (var row in list.Where(p => p.HasAssignedFunctionDefinition())
                         .GroupBy(p => (p.FunctionDefinitionCategory, p.FunctionDefinitionGroup, p.FunctionDefinitionId, p.FunctionDefinitionRowOrder)))
                yield return row.OrderBy(p => p.FunctionDefinitionPinOrder).ToList();

            var unassigned = list.Where(p => !p.HasAssignedFunctionDefinition()).ToList();
            if (unassigned.Count == 0)
                yield break;
            if (category == CategoryType.Connector)
                yield return unassigned;
            else
                foreach (var pin in unassigned)
                    yield return new List<PinInfo> { pin };
        }

        /// <summary>
        /// The definition a function of the part gets when its pins carry none: for connectors by the
        /// housing's gender (plug, jack, or both sides), otherwise the definition of the part's kind
        /// for that many pins in the product group.
        /// </summary>
        public static FunctionDefinition GetDefaultFunctionDefinition(CategoryType category, int pinsCount, Gender gender, ProductGroups productGroup)
        {
            var functionCategory = GetFunctionCategory(category);
            if (functionCategory == FuncDefCategory.Connector)
            {
                switch (gender)
                {
                    case Gender.Male:
                        return StandardFunctionDefinitions.ConnectorPlug;
                    case Gender.Female:
                        return StandardFunctionDefinitions.ConnectorJack;
                    default:
                        return StandardFunctionDefinitions.ConnectorBothSides;
                }
            }
            return FunctionDefinitionFactory.GetFunctionDefinition((int)functionCategory, (int)productGroup, Math.Max(1, pinsCount));
        }

        /// <summary>
        /// Gives every pin without a definition the default definition of its function (see
        /// GetGroupedPins), with its row (the function) and its place in the row.
        /// </summary>
        public static void AssignDefaultFunctionDefinitions(PinInfoList pins, CategoryType category, Gender gender, ProductGroups productGroup)
        {
            var unassigned = pins.Where(p => p != null && !p.HasAssignedFunctionDefinition()).ToList();
            int row = pins.Where(p => p != null && p.HasAssignedFunctionDefinition()).Select(p => p.FunctionDefinitionRowOrder).DefaultIfEmpty(-1).Max() + 1;
            foreach (var group in GetGroupedPins(unassigned, category, productGroup))
            {
                var definition = GetDefaultFunctionDefinition(category, group.Count, gender, productGroup);
                for (int i = 0; i < group.Count; i++)
                {
                    group[i].FunctionDefinitionCategory = definition.Category;
                    group[i].FunctionDefinitionGroup = definition.Group;
                    group[i].FunctionDefinitionId = definition.Id;
                    group[i].FunctionDefinitionRowOrder = row;
                    group[i].FunctionDefinitionPinOrder = i;
                }
                row++;
            }
        }

        private static FuncDefCategory GetFunctionCategory(CategoryType category)
        {
            switch (category)
            {
                case CategoryType.Terminal:
                    return FuncDefCategory.Terminal;
                case CategoryType.Splice:
                    return FuncDefCategory.Splice;
                case CategoryType.Fuse:
                    return FuncDefCategory.UndifPowerProtection;
                case CategoryType.Light:
                    return FuncDefCategory.Light;
                case CategoryType.Resistor:
                    return FuncDefCategory.Resistor;
                case CategoryType.Capacitor:
                    return FuncDefCategory.Capacitor;
                case CategoryType.SensorSwitchPushbutton:
                    return FuncDefCategory.SensorSwitchPushbutton;
                case CategoryType.RelayContactor:
                    return FuncDefCategory.RelayContactor;
                case CategoryType.Device:
                    return FuncDefCategory.Plc;
                default:
                    return FuncDefCategory.Connector;
            }
        }
    }
}
