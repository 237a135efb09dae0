/*
 * Sorts CategoryType values into fixed groups, some of which overlap, and builds category lists, a
 * query filter and a pin type from them. Most group predicates hand their member list to
 * IsInCategoryGroup, a linear scan, and composite checks such as IsLinkedPartType combine those
 * predicates. The list builders enumerate every declared CategoryType value. They keep a value
 * that passes a fixed exclusion or inclusion list, or, in GetTypes, any of the caller's
 * predicates. Nothing here holds state, so calls can be made in any order.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common;
using CategoryType = QUADATO.Harness.Core.LibEntities.CategoryType;

namespace QUADATO.Harness.Core.Extensions
{
    /// <summary>
    /// Each group predicate accepts only the values written into it, so a value added to the enum
    /// joins no group until listed there. WireTerminal, CavityPlug and CavitySeal each belong to
    /// two groups.
    /// </summary>
    public static class CategoryTypeExtension
    {
        /// <summary>
        /// Every input category becomes one selected entry per occurrence, so duplicates repeat and
        /// an empty sequence leaves the selection empty. The input is enumerated once, when
        /// AddRange runs.
        /// </summary>
        public static QueryFilter ToQueryFilter(this IEnumerable<CategoryType> categoryTypes)
        {
            var filter = new QueryFilter(false, false);
            filter.CatTypeSelection.AddRange(categoryTypes.Select(ct => new BoolCatTypeEntry(ct, true)));
            return filter;
        }

        /// <summary>
        /// Returns true on the first match and false when no types are passed. Example: Fuse
        /// checked against (Splice, Fuse) returns true at the second element.
        /// </summary>
        public static bool IsInCategoryGroup(this CategoryType catType, params CategoryType[] types)
        {
            foreach (var c in types)
            {
                if (c == catType)
                    return true;
            }

            return false;
        }

        public static bool IsInPartGroup(this CategoryType catType) =>
            catType.IsInCategoryGroup(CategoryType.Part, CategoryType.Housing, CategoryType.Backshell);

        public static bool IsInLeadingPartGroup(this CategoryType catType) =>
            catType.IsInCategoryGroup(CategoryType.LeadingPart, CategoryType.Grommet, CategoryType.Clip);

        public static bool IsInConnectorGroup(this CategoryType catType) =>
            catType.IsInCategoryGroup(
                CategoryType.Connector, 
                CategoryType.ConnectableObject, 
                CategoryType.Terminal, 
                CategoryType.SensorSwitchPushbutton, 
                CategoryType.RelayContactor,
                CategoryType.SignalDevice);

        public static bool IsInSpecialComponentGroup(this CategoryType catType) =>
            catType.IsInCategoryGroup(CategoryType.Splice, CategoryType.Fuse, CategoryType.Light, CategoryType.Capacitor, CategoryType.Resistor);

        public static bool IsInCableGroup(this CategoryType catType) =>
            catType.IsInCategoryGroup(CategoryType.Cable, CategoryType.FlatCable);

        public static bool IsInAssemblyGroup(this CategoryType catType) =>
            catType.IsInCategoryGroup(CategoryType.Assembly, CategoryType.Device);

        public static bool IsInSurfaceProtectionGroup(this CategoryType catType) =>
            catType.IsInCategoryGroup(CategoryType.SurfaceProtection, CategoryType.FlexTube, CategoryType.Loom, CategoryType.BraidedSleeve, CategoryType.ShrinkTube, CategoryType.WrapTape);

        public static bool IsAttachedPartGroup(this CategoryType catType) =>
            catType.IsInCategoryGroup(CategoryType.CustomAttached, CategoryType.WireTerminal, CategoryType.CavityPlug, CategoryType.CavitySeal, CategoryType.MultiplePinSeal);
        
        /// <summary>
        /// Holds the same values as IsAttachedPartGroup minus CustomAttached and MultiplePinSeal.
        /// </summary>
        public static bool IsPinAttachedPart(this CategoryType catType) =>
            catType.IsInCategoryGroup(CategoryType.CavityPlug, CategoryType.CavitySeal, CategoryType.WireTerminal);

        /// <summary>
        /// Linked means not internal, not Uncategorized, not a 2D element and not Applicator.
        /// Connector passes; Border fails as a 2D element and Image fails as internal.
        /// </summary>
        public static bool IsLinkedPartType(this CategoryType catType) =>
            !IsInternalType(catType) && !IsUncategorized(catType) && !IsIn2DElementGroup(catType) && catType != CategoryType.Applicator;
        
        /// <summary>
        /// Looser than IsLinkedPartType: 2D element types and Applicator count as assignable, so
        /// Border is assignable but not linked.
        /// </summary>
        public static bool IsAssignablePartType(this CategoryType catType) => !IsInternalType(catType) && !IsUncategorized(catType);

        /// <summary>
        /// NonExistent is internal here and also a non-part type in IsNonpartCategoryType, while
        /// AccessoryList is only the latter.
        /// </summary>
        public static bool IsInternalType(this CategoryType catType) =>
            catType.IsInCategoryGroup(CategoryType.None, CategoryType.NonExistent, CategoryType.Image, CategoryType.Material, CategoryType.Pattern, CategoryType.Loop);

        public static bool IsNonpartCategoryType(this CategoryType type) => type == CategoryType.AccessoryList || type == CategoryType.NonExistent;

        public static bool IsUncategorized(this CategoryType catType) => catType == CategoryType.Uncategorized;

        public static bool IsIn2DElementGroup(this CategoryType catType) => catType.IsInCategoryGroup(CategoryType.Border, CategoryType.DrawingHeader, CategoryType.Nail, CategoryType.Symbol2D, CategoryType.WireSymbol);

        /// <summary>
        /// Keeps an enum value when any one filter accepts it, in the order Enum.GetValues returns,
        /// and yields nothing when no filters are passed. The query is lazy, so the filters run
        /// again on each enumeration. Example: GetTypes(IsInCableGroup, IsUncategorized) yields
        /// Cable, FlatCable and Uncategorized.
        /// </summary>
        public static IEnumerable<CategoryType> GetTypes(params System.Func<CategoryType, bool>[] filters)
        {
            return System.Enum.GetValues(typeof(CategoryType))
                .ToEnumerable<CategoryType>()
                .Where(ct => filters.Any(f => f(ct)));
        }

        /// <summary>
        /// WireTerminal maps with the connector and assembly categories to ConnectorPin. Sensors,
        /// signal devices and the special components map to SplicePin. A category with no case,
        /// such as Part or Cable, falls through to the failure report.
        /// </summary>
        public static PinType GetPinType(this CategoryType categoryType)
        {
            switch (categoryType)
            {
                case CategoryType.Connector:
                case CategoryType.WireTerminal:
                case CategoryType.Assembly:
                case CategoryType.Device:
                    return PinType.ConnectorPin;
                case CategoryType.Terminal:
                    return PinType.TerminalPin;
                case CategoryType.ConnectableObject:
                    return PinType.ConnectableObjectPin;
                case CategoryType.Splice:
                case CategoryType.Fuse:
                case CategoryType.Light:
                case CategoryType.Capacitor:
                case CategoryType.Resistor:
                case CategoryType.SensorSwitchPushbutton:
                case CategoryType.SignalDevice:
                    return PinType.SplicePin;
                case CategoryType.RelayContactor:
                    return PinType.ContactCoilPin;
            }

            // Reached only when no case matched; if the report returns, callers receive Undefined.
            RedPillMod.Fail("john.doe", "PinType not defined for this category type. Check the usage.", false);

            return PinType.Undefined;
        }

        /// <summary>
        /// Works by exclusion, so any value not named, including None and Loop, is kept. The 2D
        /// element types, Applicator, Uncategorized, AccessoryList, Image, Material, Pattern and
        /// NonExistent are dropped.
        /// </summary>
        public static IEnumerable<CategoryType> GetAllNonGraphicalTypes()
        {
            return System.Enum.GetValues(typeof(CategoryType)).Cast<CategoryType>().Where(cat => cat != CategoryType.Nail &&
                                                                          cat != CategoryType.Symbol2D &&
                                                                          cat != CategoryType.DrawingHeader &&
                                                                          cat != CategoryType.Uncategorized &&
                                                                          cat != CategoryType.Border &&
                                                                          cat != CategoryType.Applicator &&
                                                                          cat != CategoryType.WireSymbol &&
                                                                          cat != CategoryType.Image &&
                                                                          cat != CategoryType.Material &&
                                                                          cat != CategoryType.Pattern &&
                                                                          cat != CategoryType.AccessoryList &&
                                                                          cat != CategoryType.NonExistent);
        }

        /// <summary>
        /// Works by inclusion: the part, leading-part, connector, special-component and assembly
        /// groups plus WireTerminal, twenty values in all. Cable and surface-protection categories
        /// are left out.
        /// </summary>
        public static IEnumerable<CategoryType> GetAllGraphicalAccessoryTypes()
        {
            return System.Enum.GetValues(typeof(CategoryType)).Cast<CategoryType>().Where(cat => cat == CategoryType.Part ||
                                                                          cat == CategoryType.Connector ||
                                                                          cat == CategoryType.Terminal ||
                                                                          cat == CategoryType.ConnectableObject ||
                                                                          cat == CategoryType.SensorSwitchPushbutton ||
                                                                          cat == CategoryType.RelayContactor ||
                                                                          cat == CategoryType.SignalDevice ||
                                                                          cat == CategoryType.Splice ||
                                                                          cat == CategoryType.Fuse ||
                                                                          cat == CategoryType.Light ||
                                                                          cat == CategoryType.Capacitor ||
                                                                          cat == CategoryType.Resistor ||
                                                                          cat == CategoryType.LeadingPart ||
                                                                          cat == CategoryType.Assembly ||
                                                                          cat == CategoryType.Device ||
                                                                          cat == CategoryType.Grommet ||
                                                                          cat == CategoryType.Housing ||
                                                                          cat == CategoryType.Clip ||
                                                                          cat == CategoryType.Backshell ||
                                                                          cat == CategoryType.WireTerminal);
        }

        /// <summary>
        /// Drops AccessoryList and every internal value except Loop, so Uncategorized, Loop,
        /// Applicator and the 2D element types stay in.
        /// </summary>
        public static IEnumerable<CategoryType> GetAllLibraryPartCategoryTypes()
        {
            return System.Enum.GetValues(typeof(CategoryType)).Cast<CategoryType>().Where(cat => cat != CategoryType.None &&
                                                                          cat != CategoryType.Image &&
                                                                          cat != CategoryType.Material &&
                                                                          cat != CategoryType.Pattern &&
                                                                          cat != CategoryType.AccessoryList && 
                                                                          cat != CategoryType.NonExistent);
        }
        /// <summary>
        /// True for the connector group plus Cable and FlatCable, eight values in all.
        /// </summary>
        public static bool IsAlwaysInvalidDuringCsvImport(this CategoryType catType) =>
            catType.IsInCategoryGroup(CategoryType.Connector, CategoryType.ConnectableObject, CategoryType.SensorSwitchPushbutton, CategoryType.RelayContactor, CategoryType.SignalDevice, CategoryType.Terminal, CategoryType.Cable, CategoryType.FlatCable);

    }
}
