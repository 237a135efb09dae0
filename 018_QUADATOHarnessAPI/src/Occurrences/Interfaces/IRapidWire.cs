using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Rapid wire; unlike the common wire contract, cross section, diameter and color are settable
    /// here.
    /// </summary>
    public interface IRapidWire : IWireCommon, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IUserDefinedProperties, IApiObject
    {
        /// <summary>
        /// Cross section (CrossSection)
        /// Total cross-section area (copper + isolation).
        /// </summary>
        AreaProperty CrossSection { get; set; }

        /// <summary>
        /// Outside diameter (OutsideDiameter)
        /// Diameter of the isolation.
        /// </summary>
        LengthProperty OutsideDiameter { get; set; }

        /// <summary>
        /// Color (Color)
        /// </summary>
        ColorProperty Color { get; set; }

        /// <summary>
        /// Strands (Strands)
        /// Specifies the wire strands. Format: Wires per cable x wire diameter x amount of strain relief circuits, e.g.: 7 x 0.3 x 19+G
        /// </summary>
        TextProperty Strands { get; }

        /// <summary>
        /// Isolation (Insulation)
        /// State if the conductor is isolated (Yes) or not (No)
        /// </summary>
        BooleanProperty Insulation { get; }
    }
}
