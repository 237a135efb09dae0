using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an end point occurrence.
  /// </summary>
  public interface IOccEndControlPoint : IEndPointBase, IOccConnectableWithBundle, IExportable3D, ITranslatable
  {
    /// <summary>
    /// Gets or sets a value indicating whether the end point is anchored.
    /// </summary>
    /// 
    /// <value>
    /// True if the end point is anchored, false if not.
    /// </value>

    BooleanProperty Anchored { get; set; }
  }
}
