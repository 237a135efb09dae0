using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for connectors in drawing.
    /// </summary>
    public interface IOcc2DLabel : I2DDecorableOccurrence, I2DStyleableOccurrence, IReadOnlyElectricalOptionsMember, I2DPositionReadOnly
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets graphical layer attributes.
        /// </summary>
        LayerInfo Layer { get; set; }

        /// <summary>
        /// Gets or sets selectable.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets text width.
        /// </summary>
        LengthProperty LabelWidth { get; }

        /// <summary>
        /// Gets customized text.
        /// </summary>
        BooleanProperty CustomizedText { get; }

        /// <summary>
        /// Gets text.
        /// </summary>
        TextProperty LabelText { get; }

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
        /// Gets <see cref="BaseLibraryPart"/>.
        /// </summary>
        BaseLibraryPart LibraryPart { get; }

        /// <summary>
        /// Gets manufacturer part number.
        /// </summary>
        LibraryPartNumber Manufacturer { get; }

        /// <summary>
        /// Gets supplier part number.
        /// </summary>
        LibraryPartNumber Supplier { get; }

        /// <summary>
        /// Gets the z-order.
        /// </summary>
        int ZOrder { get; }
    }
}
