/*
 * Maps each part category to the resource key that names its plural in the localized resources.
 * GetTranslatablePathName returns that key untranslated, falling back to the enum name when the
 * category has no entry. GetTranslatedPlural resolves the key through LRS in the "Core" section. A
 * category that is missing from the map is not looked up at all: it is returned as its enum name
 * behind a "#" marker, so gaps in the map show up in the UI instead of failing. Both methods read
 * the same static dictionary and never change it.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities.Enums;
using System.Collections.Generic;

namespace QUADATO.Harness.Core.LibEntities
{
    public static class CategoryTypeHelper
    {
        /// <summary>
        /// The collection initializer calls Add for every entry, so listing the same CategoryType
        /// twice would throw while the type initializes and break every member of this class.
        /// Adding a new category only needs one entry here.
        /// </summary>
        private static readonly Dictionary<CategoryType, string> lrsKeys = new Dictionary<CategoryType, string>
        {
            {CategoryType.Connector, "catConnectors"},
            {CategoryType.Wire, "catWires"},
            {CategoryType.Cable, "catCables"},
            {CategoryType.Part, "catParts"},
            {CategoryType.Applicator, "catApplicators"},
            {CategoryType.Assembly, "catAssembly"},
            {CategoryType.Backshell, "catBackshells"},
            {CategoryType.Border, "catBorders"},
            {CategoryType.BraidedSleeve, "catBraidedSleeves"},
            {CategoryType.CavityPlug, "catCavityPlugs"},
            {CategoryType.CavitySeal, "catCavitySeals"},
            {CategoryType.Clip, "catClips"},
            {CategoryType.CustomAttached, "catCustomAttached"},
            {CategoryType.Device, "catDevices"},
            {CategoryType.DrawingHeader, "catDrawingHeaders"},
            {CategoryType.FlatCable, "catFlatCables"},
            {CategoryType.FlexTube, "catFlexTubes"},
            {CategoryType.Grommet, "catGrommets"},
            {CategoryType.Housing, "catHousings"},
            {CategoryType.Label, "catLabels"},
            {CategoryType.LeadingPart, "catLeadingParts"},
            {CategoryType.Loom, "catLooms"},
            {CategoryType.MultiplePinSeal, "catMultiplePinSeals"},
            {CategoryType.Nail, "catNails"},
            {CategoryType.ShrinkTube, "catShrinkTubes"},
            {CategoryType.Splice, "catSplices"},
            {CategoryType.Fuse, "catFuses"},
            {CategoryType.Light, "catLights"},
            {CategoryType.Capacitor, "catCapacitors"},
            {CategoryType.Resistor, "catResistors"},
            {CategoryType.SurfaceProtection, "catSurfaceProtection"},
            {CategoryType.Symbol2D, "catSymbol2D"},
            {CategoryType.WireTerminal, "catWireTerminals"},
            {CategoryType.Tie, "catTies"},
            {CategoryType.WireSymbol, "catWireSymbols"},
            {CategoryType.WrapTape, "catWrapTapes"},
            {CategoryType.Terminal, "catTerminals"},
            {CategoryType.ConnectableObject, "catConnectableObjects"},
            {CategoryType.SensorSwitchPushbutton, "catSensorsSwitchesPushbuttons"},
            {CategoryType.RelayContactor, "catRelaysContactors"},
            {CategoryType.SignalDevice, "catSignalDevices"},
            {CategoryType.Image, "catImages"},
            {CategoryType.Material, "catMaterials"},
            {CategoryType.Pattern, "catPatterns"},
            {CategoryType.Uncategorized, "catUncategorized"},
            {CategoryType.AccessoryList, "catAccessoryLists"},
        };

        /// <summary>
        /// For example, CategoryType.Wire returns "catWires". A category that is absent from the
        /// map returns categoryType.ToString(), which is never a resource key.
        /// </summary>
        public static string GetTranslatablePathName(CategoryType categoryType)
        {
            if (lrsKeys.TryGetValue(categoryType, out var key) is false)
            {
                return categoryType.ToString();
            }

            return key;
        }

        public static string GetTranslatedPlural(CategoryType type)
        {
            if (lrsKeys.TryGetValue(type, out var resKey) is false)
            {
                // The enum name is formatted into "#{0}", so an unmapped type yields "#" followed
                // by its name and is never passed to LRS.
                return "#{0}".FormatMe(type.ToString());
            }
            // The lookup uses the "Core" section and passes the same key as both the second and
            // the third argument.
            return LRS.Instance["Core", resKey, resKey];
        }
    }
}
