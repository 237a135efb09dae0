using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for translatable control points in drawing.
    /// </summary>
    public interface ICdTranslatableControlPoint : ICdControlPoint, I2DTranslatable
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets position.
        /// </summary>
        Transform2DProperty<LengthProperty> Position { get; set; }
    }
}
