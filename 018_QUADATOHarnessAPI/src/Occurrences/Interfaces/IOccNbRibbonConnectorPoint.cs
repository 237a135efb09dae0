using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of connector point in the nailboard.
  /// </summary>
  public interface IOccNbRibbonConnectorPoint : IOccNbConnectorPoint
  {
    /// <summary>
    /// Gets the type of the fold.
    /// </summary>
    /// 
    /// <value>
    /// The type of the fold.
    /// </value>

    ApiFoldType FoldType { get; }

    /// <summary>
    /// Gets or sets a value indicating whether ribbon grouped pin should be displayed.
    /// </summary>
    /// 
    /// <value>
    /// True if ribbon grouped pin should be displayed, false if not.
    /// </value>

    BooleanProperty ShowRibbonGroupedPins { get; set; }
  }
}
