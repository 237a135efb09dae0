/*
 * A 3D-exportable wire with selectability, cable and raw lengths, a bending radius, a bending
 * radii check flag and path interpolation, plus a link to its conductive shield.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccShieldWire : IWire, IExportable3D
    {
        BooleanProperty Selectable { get; set; }
        LengthProperty CableLength { get; }
        LengthProperty RawLength { get; }
        LengthProperty BendingRadius { get; set; }
        BooleanProperty BendingRadiiCheck { get; set; }
        ApiPathInterpolationAlgorithm Interpolation { get; set; }

        /// <summary>
        /// This is a read-only link to the conductive shield; the interface offers no setter to
        /// replace it.
        /// </summary>
        IOccConductiveShield ConductiveShield { get; }
    }
}
