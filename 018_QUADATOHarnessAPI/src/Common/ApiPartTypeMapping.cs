/*
 * Converts API part types to library categories and back through one hand-written table. The
 * reverse table is built from it once, when the class is first used. Both conversions are
 * extension methods: an unknown API type throws, and an unknown category becomes None.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// The API's part types as the program's library categories and back. The program keeps its own
    /// numbering of <see cref="CategoryType"/>, so each member is mapped by name (RibbonCable is the
    /// program's FlatCable), not cast by value.
    /// </summary>
    internal static class ApiPartTypeMapping
    {
        /// <summary>
        /// Keys must be unique: a duplicate throws ArgumentException while the type initializes,
        /// and every later use then fails with TypeInitializationException. An ApiPartType member
        /// without a row makes ToCategoryType throw.
        /// </summary>
        private static readonly Dictionary<ApiPartType, CategoryType> ToCategory = new Dictionary<ApiPartType, CategoryType>
        {
            { ApiPartType.None, CategoryType.None },
            { ApiPartType.Part, CategoryType.Part },
            { ApiPartType.Connector, CategoryType.Connector },
            { ApiPartType.Wire, CategoryType.Wire },
            { ApiPartType.Splice, CategoryType.Splice },
            { ApiPartType.Cable, CategoryType.Cable },
            { ApiPartType.LeadingPart, CategoryType.LeadingPart },
            { ApiPartType.Tie, CategoryType.Tie },
            { ApiPartType.SurfaceProtection, CategoryType.SurfaceProtection },
            { ApiPartType.FlexTube, CategoryType.FlexTube },
            { ApiPartType.WrapTape, CategoryType.WrapTape },
            { ApiPartType.Loom, CategoryType.Loom },
            { ApiPartType.WireTerminal, CategoryType.WireTerminal },
            { ApiPartType.Label, CategoryType.Label },
            { ApiPartType.CavityPlug, CategoryType.CavityPlug },
            { ApiPartType.CavitySeal, CategoryType.CavitySeal },
            { ApiPartType.CustomAttached, CategoryType.CustomAttached },
            { ApiPartType.Symbol2D, CategoryType.Symbol2D },
            { ApiPartType.DrawingHeader, CategoryType.DrawingHeader },
            { ApiPartType.Border, CategoryType.Border },
            { ApiPartType.Assembly, CategoryType.Assembly },
            { ApiPartType.BraidedSleeve, CategoryType.BraidedSleeve },
            { ApiPartType.ShrinkTube, CategoryType.ShrinkTube },
            { ApiPartType.Nail, CategoryType.Nail },
            { ApiPartType.Device, CategoryType.Device },
            { ApiPartType.Housing, CategoryType.Housing },
            { ApiPartType.Grommet, CategoryType.Grommet },
            { ApiPartType.Loop, CategoryType.Loop },
            { ApiPartType.Clip, CategoryType.Clip },
            { ApiPartType.Backshell, CategoryType.Backshell },
            { ApiPartType.Applicator, CategoryType.Applicator },
            { ApiPartType.RibbonCable, CategoryType.FlatCable },
            { ApiPartType.Image, CategoryType.Image },
            { ApiPartType.MultiplePinSeal, CategoryType.MultiplePinSeal },
            { ApiPartType.Uncategorized, CategoryType.Uncategorized },
            { ApiPartType.WireSymbol, CategoryType.WireSymbol },
            { ApiPartType.Material, CategoryType.Material },
            { ApiPartType.Pattern, CategoryType.Pattern },
            { ApiPartType.Terminal, CategoryType.Terminal },
            { ApiPartType.ConnectableObject, CategoryType.ConnectableObject },
            { ApiPartType.Fuse, CategoryType.Fuse },
            { ApiPartType.Light, CategoryType.Light },
            { ApiPartType.Capacitor, CategoryType.Capacitor },
            { ApiPartType.Resistor, CategoryType.Resistor },
            { ApiPartType.AccessoryList, CategoryType.AccessoryList },
            { ApiPartType.SensorSwitchPushButton, CategoryType.SensorSwitchPushbutton },
            { ApiPartType.RelayContactor, CategoryType.RelayContactor },
            { ApiPartType.SignalDevice, CategoryType.SignalDevice },
        };

        /// <summary>
        /// Empty until the static constructor fills it from ToCategory.
        /// </summary>
        private static readonly Dictionary<CategoryType, ApiPartType> ToApi = new Dictionary<CategoryType, ApiPartType>();

        /// <summary>
        /// Field initializers run before this body, so ToCategory is complete here. If two API
        /// types shared a category, the pair the loop reaches last would win; each category appears
        /// once now.
        /// </summary>
        static ApiPartTypeMapping()
        {
            foreach (var pair in ToCategory)
            {
                ToApi[pair.Value] = pair.Key;
            }
        }

        internal static CategoryType ToCategoryType(this ApiPartType partType)
        {
            // For example, RibbonCable gives FlatCable. A value with no row, such as an integer
            // cast to ApiPartType, throws ArgumentOutOfRangeException carrying that value.
            if (!ToCategory.TryGetValue(partType, out var category))
            {
                throw new ArgumentOutOfRangeException(nameof(partType), partType, null);
            }

            return category;
        }

        /// <summary>A category the API has no part type for is <see cref="ApiPartType.None"/>.</summary>
        internal static ApiPartType ToApiPartType(this CategoryType category)
        {
            // For example, FlatCable gives RibbonCable. Because CategoryType.None also gives None,
            // a None result does not tell a missing category from None.
            return ToApi.TryGetValue(category, out var partType) ? partType : ApiPartType.None;
        }
    }
}
