using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a label element.
    /// </summary>
    public interface ILabelBase : ITranslatable, ILibraryOccurrence, IQuadatoExportable, IWireHarnessAddable, IExportable3D, IGraphicalOccurrence, IControlPoint, IElectricalOptionsMember
    {
        //GETTER SETTER PROPERTIES

        /// <summary>
        /// Gets or sets value which indicates anchored state.
        /// </summary>
        BooleanProperty Anchored { get; set; }

        /// <summary>
        /// Gets or sets translatable text.
        /// </summary>
        TextProperty Text { get; set; }

        /// <summary>
        /// Gets or sets value which indicates customized state.
        /// </summary>
        BooleanProperty Customized { get; set; }

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets label width.
        /// </summary>
        LengthProperty Width { get; }

        /// <summary>
        /// Gets Color as a <see cref="ColorProperty"/>.
        /// </summary>
        ColorProperty Color { get; }
    }
}
