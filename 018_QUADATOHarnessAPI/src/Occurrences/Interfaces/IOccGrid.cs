using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a grid occurrence.
  /// </summary>
  public interface IOccGrid : I2DGeometricObjectWithLine
  {
    /// <summary>
    /// Gets or sets the position of the point 1.
    /// </summary>
    /// 
    /// <value>
    /// The position of the point 1.
    /// </value>

    Transform2DProperty<LengthProperty> Point1Position { get; set; }

    /// <summary>
    /// Gets or sets the position of the point 2.
    /// </summary>
    /// 
    /// <value>
    /// The position of the point 2.
    /// </value>

    Transform2DProperty<LengthProperty> Point2Position { get; set; }

    /// <summary>
    /// Gets or sets the position of the point 3.
    /// </summary>
    /// 
    /// <value>
    /// The position of the point 3.
    /// </value>

    Transform2DProperty<LengthProperty> Point3Position { get; set; }

    /// <summary>
    /// Gets or sets the position of the point 4.
    /// </summary>
    /// 
    /// <value>
    /// The position of the point 4.
    /// </value>

    Transform2DProperty<LengthProperty> Point4Position { get; set; }

    /// <summary>
    /// Gets or sets the number of grid columns.
    /// </summary>
    /// 
    /// <value>
    /// The number of grid columns.
    /// </value>

    UnsignedIntegerProperty Columns { get; set; }

    /// <summary>
    /// Gets or sets the number of grid rows.
    /// </summary>
    /// 
    /// <value>
    /// The number of grid rows.
    /// </value>

    UnsignedIntegerProperty Rows { get; set; }
  }
}
