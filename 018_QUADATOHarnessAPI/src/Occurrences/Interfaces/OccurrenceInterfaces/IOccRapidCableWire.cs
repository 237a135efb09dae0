using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces.OccurrenceInterfaces
{
    /// <summary>
    /// Represents a cable wire.
    /// </summary>
    public interface IOccRapidCableWire : ICableWire, IRapidWire
    {
        /// <summary>
        /// The minimum bending radius a wire must subscribe.
        /// </summary>
        ApiProperties.DecimalProperty MinBendingRadiusFactor { get; set; }

        /// <summary>
        /// Color of wire.
        /// </summary>
        ApiProperties.TextProperty ProductColor { get; set; }

        /// <summary>
        /// Material code.
        /// </summary>
        ApiProperties.TextProperty MaterialCode { get; set; }

        /// <summary>
        /// The max voltage.
        /// </summary>
        ApiProperties.VoltageProperty MaxVoltage { get; set; }

        /// <summary>
        /// The max current.
        /// </summary>
        ApiProperties.CurrentProperty MaxCurrent { get; set; }

        /// <summary>
        /// The resistivity.
        /// </summary>
        ApiProperties.ResistivityProperty Resistivity { get; set; }

        /// <summary>
        /// The strands.
        /// </summary>
        ApiProperties.TextProperty Strands { get; set; }

        /// <summary>
        /// Deactivates the cable wire.
        /// </summary>
        IOccRapidLatentWire DeactivateCableWire();
    }
}
