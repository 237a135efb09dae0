using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a part.
    /// </summary>
    public interface ICableTieBase : ITranslatable, ILibraryOccurrence, IWireHarnessAddable, IQuadatoExportable, IExportable3D, IGraphicalOccurrence, IControlPoint, IElectricalOptionsMember
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets anchored.
        /// </summary>
        BooleanProperty Anchored { get; set; }

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets width.
        /// </summary>
        LengthProperty Width { get; }

        /// <summary>
        /// Gets color.
        /// </summary>
        ColorProperty Color { get; }

        /// <summary>
        /// Gets MaximalDiameter.
        /// </summary>
        LengthProperty MaximalDiameter { get; }
    }
}
