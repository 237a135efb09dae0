using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Global settings for automatically attach parts.
    /// </summary>
    public class AutoAttachPartsSettings
    {
        /// <summary>
        /// Attach wire terminals to the attachment placement where is enough space for that. Parts with higher priority are attached firstly.
        /// </summary>
        public bool AutoPlaceWireTerminals { get; set; }
        /// <summary>
        /// Attach wire terminals to the attachment placement where is enough space for that. Parts with higher priority are attached firstly.
        /// </summary>
        public bool AutoPlaceWireTerminalsOnPins { get; set; }

        /// <summary>
        /// Attach cavity plugs to the attachment placement where is enough space for that. Parts with higher priority are attached firstly.
        /// </summary>
        public bool AutoPlaceCavityPlugs { get; set; }

        /// <summary>
        /// Attach cavity seals to the attachment placement where is enough space for that. Parts with higher priority are attached firstly.
        /// </summary>
        public bool AutoPlaceCavitySeals { get; set; }

        /// <summary>
        /// Actions with current attached parts (leave them or detach them).
        /// </summary>
        public ApiAutoPlaceAttachedPartsAction AutoPlaceAttachedPartsAction { get; set; }

        /// <summary>
        /// Place required wire terminals if there is no enough space in global process.
        /// </summary>
        public bool PlaceWireTerminalIfRequired { get; set; }

        /// <summary>
        /// Place required cavity seals if there is no enough space in global process.
        /// </summary>
        public bool PlaceCavitySealIfRequired { get; set; }

        /// <summary>
        /// Place required cavity plugs if there is no enough space in global process.
        /// </summary>
        public bool PlaceCavityPlugIfRequired { get; set; }

        /// <summary>
        /// If key wire terminal allows more than one wire, try to attach cavity seals to the point even if a cavity can already attach the wire terminal.
        /// </summary>
        public bool EnforceOneWireTerminalForMultipleWires { get; set; }

        /// <summary>
        /// Detach wire terminals which position location overlaps with the attachment placement. Try to attach them again with the new part placements.
        /// </summary>
        public bool ReplaceAllWireTerminalsWhilePlacing { get; set; }

        /// <summary>
        /// Detach cavity plugs which position location overlaps with the attachment placement. Try to attach them again with the new part placements.
        /// </summary>
        public bool ReplaceAllCavityPlugsWhilePlacing { get; set; }

        /// <summary>
        /// Detach cavity seals which position location overlaps with the attachment placement. Try to attach them again with the new part placements.
        /// </summary>
        public bool ReplaceAllCavitySealsWhilePlacing { get; set; }

        /// <summary>
        /// Only constructor of the class. Initializes settings for automatically attach parts.
        /// </summary>
        /// <param name="autoPlaceAttachedPartsAction">Set actions with current attached parts (leave them or detach them).</param>
        public AutoAttachPartsSettings(ApiAutoPlaceAttachedPartsAction autoPlaceAttachedPartsAction)
        {
            // All boolean options start false, so every automatic placement is off until a caller
            // enables it. Only the action for already attached parts has to be chosen when the
            // object is created.
            this.AutoPlaceAttachedPartsAction = autoPlaceAttachedPartsAction;
        }

    }
}
