using QUADATO.Harness.API.ApiProperties;
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Fixed length path
    /// </summary>
    public interface IFixedLengthPath : IControlPath
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets a value indicating whether fixed length is checked or not.
        /// </summary>
        BooleanProperty FixedLength { get; set; }

        /// <summary>
        /// Gets or sets required length.
        /// </summary>
        LengthProperty RequiredLength { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether snaps to required length or not.
        /// </summary>
        BooleanProperty SnapToRequiredLength { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether customized tolerance is checked or not.
        /// </summary>
        BooleanProperty CustomizedTolerance { get; set; }

        /// <summary>
        /// Gets or sets required length tolerance.
        /// </summary>
        Property RequiredLengthTolerance { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether length annotation is visible or not.
        /// </summary>
        BooleanProperty LengthAnnotationVisibility { get; set; }
    }
}
