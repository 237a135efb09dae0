using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a wire
    /// </summary>
    public interface ICableWire : IWireElectricalOptions, ISegmentRoutable
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets raw length
        /// </summary>
        LengthProperty RawLength { get; }

        /// <summary>
        /// Gets a value indicating whether the wire has insulation or not.
        /// </summary>
        BooleanProperty Insulation { get; }

        /// <summary>
        /// Gets or sets the wire Interpolation.
        /// </summary>
        ApiPathInterpolationAlgorithm Interpolation { get; set; }

        /// <summary>
        /// Gets or sets the wire BendingRadius.
        /// </summary>
        LengthProperty BendingRadius { get; set; }
    }
}
