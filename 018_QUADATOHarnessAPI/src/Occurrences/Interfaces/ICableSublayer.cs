using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a sub layer occurrence
    /// </summary>
    public interface ICableSublayer : IControlPathWithEnds, IReconnectable
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets selectable.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets raw length.
        /// </summary>
        LengthProperty RawLength { get; }

        /// <summary>
        /// Gets or sets BendingRadiiCheck.
        /// </summary>
        BooleanProperty BendingRadiiCheck { get; set; }

        /// <summary>
        /// Gets CableLength.
        /// </summary>
        LengthProperty CableLength { get; }

        /// <summary>
        /// Gets or sets the path Interpolation.
        /// </summary>
        ApiPathInterpolationAlgorithm Interpolation { get; set; }

        /// <summary>
        /// Gets or sets the path BendingRadius.
        /// </summary>
        LengthProperty BendingRadius { get; set; }

        /// <summary>
        /// Gets IsTopLayer.
        /// </summary>
        bool IsTopLayer { get; }
    }
}
