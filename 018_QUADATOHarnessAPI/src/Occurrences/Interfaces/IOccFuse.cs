using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of fuse.
  /// </summary>
  public interface IOccFuse : ILibrarySpecialComponent
  {
    /// <summary>
    /// Gets the rated current.
    /// </summary>
    /// 
    /// <value>
    /// The rated current.
    /// </value>

    CurrentProperty RatedCurrent { get; }

    /// <summary>
    /// Gets the TimeToRespond property
    /// </summary>
    TimeProperty TimeToRespond { get; }
  }
}
