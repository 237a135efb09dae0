using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for annotations in 2D projects.
    /// </summary>
    public interface IOcc2DAnnotation : IBase2DAnnotation, I2DTranslatable, I2DFreeDrawing
    {
        /// <summary>
        /// Gets or sets the scale property.
        /// </summary>
        DecimalProperty Scale { get;  set; }
    }
}
