using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Tools.DocComparer
{
    /* Changetypes have a 1 to 1 mapping to resource strings.
       If a new Changetype is added, its corresponding resource string
       must also be added to the Resources_DocComparer.resx resource file.
       For easier debugging, resource string "key name" can be determined
       from the tooltip of the Changetype in the Null comparison log file.
    */
    public enum ChangeTypeEnum
    {
        // Presence
        Added,                      // Occurrence added - SAFE
        /// <summary>
        /// The comparison log shows each name as a tooltip, so every value needs a matching
        /// resource string.
        /// </summary>
        Removed,                    // Occurrence removed - SAFE
        // Routing
        RoutingChange,        // External cable/wire added/removed from the control path - SAFE
        // P8 ID
        P8Change,                   // P8 ID of a modelled part changed - NOT in Structured BOM - SAFE
        // Connection
        HarnessChange,              // The harness that the bundle or the wire/cable belongs to gets changed. - SAFE
        // Should not really happen since another parent harness would mean that the bundle and the cable loop
        // in which the wire occurrences are, wouldn't even connect to the same nailboard.

        ConnectionChange,           // Wire connections changed (only number of them, WireEnds themself
        // are in Change category) - SAFE

        // Properties
        AddOnLength,                // Additional length - SAFE
        /// <summary>
        /// Each of these values also needs a resource string.
        /// </summary>
        CavitySize,                 // Cavity Size - SAFE
        Color,                      // Color - SAFE
        CostPerItem,                // Cost per item - SAFE
        ElectricClass,              // Elctroclass - SAFE
        HarnessSeparator,           // Harness Separator for connector - SAFE
        Imprint,                    // Imprint - SAFE
        Length,                     // Length - SAFE
        LengthCorrection,           // Is length correction injected/present? - SAFE
        ManufacturingColor,         // Manufacturing color - SAFE
        MultipleSeal,               // Multiple seal - SAFE
        OrderQuantity,              // Order quantity - SAFE
        OutsideDiameter,            // Outside dimater - SAFE
        PlugRequied,                // Plug requiered - SAFE
        SealRequied,                // Seal requied - SAFE
        SeparationCode,             // Separation code - SAFE
        Supplier,                   // Supplier - SAFE
        Temperature,                // Temparature - SAFE
        WireTerminalRequied,        // Wire terminal requiered - SAFE

        // CustomProperty (User defined)
        Text,                       // Text - SAFE
        /// <summary>
        /// These also need resource strings. Keep the order, because the values depend on position.
        /// </summary>
        WeightPerItem,              // Valid for HarnessPart
        Replaced,                   // Replacement of one occurrence with another (not in Structured BOM) - SAFE
        TwistFactor,                // Valid for HarnessPart
    }
}
