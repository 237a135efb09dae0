using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for path elements in drawing.
    /// </summary>
    public interface IOcc2DControlPath : IOccurrence
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets selectable.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        LengthProperty LineThickness { get; set; }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        ColorProperty Color { get; set; }

        /// <summary>
        /// Gets or sets graphical layer attributes.
        /// </summary>
        LayerInfo Layer { get; set; }

        /// <summary>
        /// Gets the original occurrence Id.
        /// </summary>
        string OriginalOccId { get; }

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets length.
        /// </summary>
        LengthProperty Length { get; }

        /// <summary>
        /// Gets outside diameter.
        /// </summary>
        LengthProperty OutsideDiameter { get; }

        /// <summary>
        /// Gets the z-order.
        /// </summary>
        int ZOrder { get; }
    }
}
