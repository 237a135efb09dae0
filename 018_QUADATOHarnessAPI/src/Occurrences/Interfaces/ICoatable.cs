using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a part
    /// </summary>
    public interface ICoatable : INode
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets the coating.
        /// </summary>
        BooleanProperty Coating { get; set; }
        /// <summary>
        /// Gets or sets the coating material to be used in extrusion.
        /// </summary>
        TextProperty CoatingMaterial { get; set; }

        /// <summary>
        /// Gets or sets the coating length.
        /// </summary>
        LengthProperty CoatingLength { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this stripping length is in use.
        /// </summary>
        BooleanProperty UserDefinedStrippingLength { get; set; }

        /// <summary>
        /// Gets or sets the stripping length.
        /// </summary>
        LengthProperty StrippingLength { get; set; }

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets CrossSection.
        /// </summary>
        AreaProperty CrossSection { get; }
    }
}
