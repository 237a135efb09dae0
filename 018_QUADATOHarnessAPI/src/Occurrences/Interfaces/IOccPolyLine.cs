using QUADATO.Harness.API.ApiProperties;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a polyline.
  /// </summary>
  public interface IOccPolyLine : I2DGeometricObjectWithLine
  {
    /// <summary>
    /// Gets or sets a positions of points that define a shape of a polyline.
    /// </summary>
    /// 
    /// <value>
    /// The positions of points that define a shape of a polyline.
    /// </value>

    List<Transform2DProperty<LengthProperty>> PointsPositions { get; set; }
  }
}
