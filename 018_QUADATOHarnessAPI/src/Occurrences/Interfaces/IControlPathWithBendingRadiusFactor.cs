using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a harness occurrence with a control path and a bending radius.
    /// </summary>
    public interface IControlPathWithBendingRadiusFactor : IControlPath
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets min factor for bending radius.
        /// </summary>
        DecimalProperty MinBendingRadiusFactor { get; }

        /// <summary>
        /// Gets or sets Selectable.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        /// <summary>
        /// Gets or sets BendingRadiiCheck.
        /// </summary>
        BooleanProperty BendingRadiiCheck { get; set; }

        /// <summary>
        /// Gets outside diameter of the cable.
        /// </summary>
        LengthProperty OutsideDiameter { get; }

        /// <summary>
        /// Gets Color as a <see cref="ColorProperty"/>.
        /// </summary>
        ColorProperty Color { get; }

        /// <summary>
        /// Gets MaxVoltage.
        /// </summary>
        VoltageProperty MaxVoltage { get; }
    }
}
