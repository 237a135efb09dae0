using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a leading part end point's occurrence.
  /// </summary>
  public interface IOccLeadingPartEndPoint : IEndPointBase, IOccConnectableWithBundle, IExportable3D
  {
    /// <summary>
    /// Gets or sets a value indicating anchored flag of the end control point.
    /// </summary>
    /// 
    /// <value>
    /// True if the end point is anchored, false if not.
    /// </value>

    BooleanProperty Anchored { get; set; }
  }
}
