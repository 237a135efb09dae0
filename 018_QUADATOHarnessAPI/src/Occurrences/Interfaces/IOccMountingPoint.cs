using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a mounting point occurrence.
  /// </summary>
  public interface IOccMountingPoint : IExportable3D, IGraphicalOccurrence
  {
    /// <summary>
    /// Gets or sets a value indicating whether the instance of <see cref="IOccMountingPoint"/> is selectable.
    /// </summary>
    /// 
    /// <value>
    /// True if the instance of <see cref="IOccMountingPoint"/> is selectable, false if not.
    /// </value>

    BooleanProperty Selectable { get; set; }

    /// <summary>
    /// Gets position of an occurrence.
    /// </summary>
    /// 
    /// <value>
    /// Position of an occurrence.
    /// </value>
    /// 
    /// <seealso cref="Base2DOccurrence"/>

    TransformProperty<LengthProperty> Position { get; }

    /// <summary>
    /// Gets rotation of an occurrence.
    /// </summary>
    /// 
    /// <value>
    /// Rotation of an occurrence.
    /// </value>
    /// 
    /// <seealso cref="Base2DOccurrence"/>

    TransformProperty<AngleProperty> Rotation { get; }
  }
}
