using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a loom occurrence.
  /// </summary>
  public interface IOccLoom : IOccSurfaceProtection
  {
    /// <summary>
    /// Gets the maximum outside diameter.
    /// </summary>
    /// 
    /// <value>
    /// The maximum outside diameter.
    /// </value>

    LengthProperty MaximalDiameter { get; }

    /// <summary>
    /// Gets the thickness.
    /// </summary>
    /// 
    /// <value>
    /// The thickness.
    /// </value>

    LengthProperty Thickness { get; }
  }
}
