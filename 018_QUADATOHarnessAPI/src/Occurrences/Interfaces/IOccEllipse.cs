using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an ellipse occurrence.
  /// </summary>
  public interface IOccEllipse : I2DGeometricObjectWithClosedLine
  {
    /// <summary>
    /// Gets or sets the position of the main vertex.
    /// </summary>
    /// 
    /// <value>
    /// The position of the main vertex.
    /// </value>

    Transform2DProperty<LengthProperty> MainVertexPosition { get; set; }

    /// <summary>
    /// Gets or sets the position of the auxiliary vertex.
    /// </summary>
    /// 
    /// <value>
    /// The position of the auxiliary vertex.
    /// </value>

    Transform2DProperty<LengthProperty> AuxiliaryVertexPosition { get; set; }
  }
}
