using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for 2D parts.
    /// </summary>
    public interface IOcc2DPart : I2DDecorableOccurrence, I2DStyleableOccurrence, I2DTransformable, I2DTranslatable, I2DRotateable, I2DFreeDrawing
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets selectable.
        /// </summary>
        BooleanProperty Selectable { get; set; }

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets <see cref="BaseLibraryPart"/>.
        /// </summary>
        BaseLibraryPart LibraryPart { get; }

        /// <summary>
        /// Gets the original occurrence Id.
        /// </summary>
        string OriginalOccId { get; }
    }
}
