using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a line occurrence.
  /// </summary>
  public interface IOccLine : I2DGeometricObjectWithLine
  {
    /// <summary>
    /// Gets or sets a position of the starting point of the line.
    /// </summary>
    /// 
    /// <value>
    /// The position of the starting point of the line.
    /// </value>

    Transform2DProperty<LengthProperty> StartingPointPosition { get; set; }

    /// <summary>
    /// Gets or sets a position of the end point of the line.
    /// </summary>
    /// 
    /// <value>
    /// The position of the end point of the line.
    /// </value>

    Transform2DProperty<LengthProperty> EndPointPosition { get; set; }
  }
}
