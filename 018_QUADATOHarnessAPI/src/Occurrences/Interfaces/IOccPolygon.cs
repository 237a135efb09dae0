using QUADATO.Harness.API.ApiProperties;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a polygon.
  /// </summary>
  public interface IOccPolygon : I2DGeometricObjectWithClosedLine
  {
    /// <summary>
    /// Gets or sets a positions of points that define a shape of a polygon.
    /// </summary>
    /// 
    /// <value>
    /// The positions of points that define a shape of a polygon.
    /// </value>

    List<Transform2DProperty<LengthProperty>> PointsPositions { get; set; }
  }
}
