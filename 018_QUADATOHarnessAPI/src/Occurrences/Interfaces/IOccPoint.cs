using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a point.
  /// </summary>
  public interface IOccPoint : I2DGeometricObjectBase
  {
    /// <summary>
    /// Gets or sets a size of the current point.
    /// </summary>
    /// 
    /// <value>
    /// The size of the current point.
    /// </value>

    DecimalProperty Size { get; set; }
  }
}
