using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for connectors in drawing.
    /// </summary>
    public interface IOcc2DCableTie : I2DDecorableOccurrence, I2DStyleableOccurrence, I2DPositionReadOnly, IReadOnlyElectricalOptionsMember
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
        /// Gets tieWidth.
        /// </summary>
        LengthProperty TieWidth { get; }

        /// <summary>
        /// Gets maximal diameter.
        /// </summary>
        LengthProperty MaxDiameter { get; }

        /// <summary>
        /// Gets or sets the <see cref="ApiLinePattern"/> of the line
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
        /// Gets or sets Size.
        /// </summary>
        LengthProperty Size { get; set; }

        /// <summary>
        /// Gets <see cref="BaseLibraryPart"/>.
        /// </summary>
        BaseLibraryPart LibraryPart { get; }

        /// <summary>
        /// Gets Manufacturer Part Number.
        /// </summary>
        LibraryPartNumber Manufacturer { get; }

        /// <summary>
        /// Gets Supplier Part Number.
        /// </summary>
        LibraryPartNumber Supplier { get; }

        /// <summary>
        /// Gets the z-order.
        /// </summary>
        int ZOrder { get; }

    }
}
