using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for control points in drawing.
    /// </summary>
    public interface IOcc2DControlPoint : I2DPositionReadOnly, I2DStyleableOccurrence
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets the <see cref="ApiLinePattern"/> of the line.
        /// </summary>
        ApiLinePattern LinePattern { get; set; }

        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        LengthProperty LineThickness { get; set; }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        ColorProperty Color { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        LengthProperty Size { get; set; }

        /// <summary>
        /// Gets or sets graphical layer attributes.
        /// </summary>
        LayerInfo Layer { get; set; }

        /// <summary>
        /// Gets the z-order.
        /// </summary>
        int ZOrder { get; }
    }
}
