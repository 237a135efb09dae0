using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of light.
  /// </summary>
  public interface IOccLight : ILibrarySpecialComponent
  {
    /// <summary>
    /// Gets the power consumption.
    /// </summary>
    /// 
    /// <value>
    /// The power consumption.
    /// </value>

    PowerProperty PowerConsumption { get; }

    /// <summary>
    /// Gets the rated current.
    /// </summary>
    /// 
    /// <value>
    /// The rated current.
    /// </value>

    CurrentProperty RatedCurrent { get; }
  }
}
