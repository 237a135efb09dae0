using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Electrical data of a wire, all read-only.
    /// </summary>
    public interface IWireElectricalOptions : IWire, IReconnectable, IControlPath, IGraphicalOccurrence, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IUserDefinedProperties, IApiObject, IWireCommon, IControlPathWithEnds
    {
        /// <summary>
        /// Maximum current (MaxCurrent)
        /// Maximum current resistance.
        /// </summary>
        CurrentProperty MaxCurrent { get; }

        /// <summary>
        /// Maximum voltage (MaxVoltage)
        /// Maximum unshielded voltage.
        /// </summary>
        VoltageProperty MaxVoltage { get; }

        /// <summary>
        /// Minimum bending radius factor (MinBendingRadiusFactor)
        /// Minimum bending radius factor. Multiplied by the cross-sectional diameter this determines the minimal bending radius.
        /// </summary>
        DecimalProperty MinBendingRadiusFactor { get; }

        /// <summary>
        /// Resistivity (Resistivity)
        /// Resistivity of the conductive element in Ohm/Meter.
        /// </summary>
        ResistivityProperty Resistivity { get; }

        /// <summary>
        /// Strands (Strands)
        /// Specifies the wire strands. Format: Wires per cable x wire diameter x amount of strain relief circuits, e.g.: 7 x 0.3 x 19+G
        /// </summary>
        TextProperty Strands { get; }

        /// <summary>
        /// Stripe color (StripeColor)
        /// Color for stripe of ColorStripe wire, e.g.: Black, Red, Blue, Green, Yellow or white
        /// </summary>
        ColorProperty StripeColor { get; }
    }
}
