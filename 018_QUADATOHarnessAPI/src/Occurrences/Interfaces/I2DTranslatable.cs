using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a translatable object. <br/>
    /// This interface provides all necessary properties and methods for a translatable <see cref="BaseOccurrence"/> in the API.
    /// </summary>
    public interface I2DTranslatable : IOccurrence
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets the position of the 2D-Part.
        /// </summary>
        Transform2DProperty<LengthProperty> Position { get; set; }
    }
}
