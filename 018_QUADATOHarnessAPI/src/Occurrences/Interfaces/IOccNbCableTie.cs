using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a nailboard cable tie occurrence.
  /// </summary>
  public interface IOccNbCableTie : IOcc2DCableTie
  {
    /// <summary>
    /// Gets or sets a value indicating whether cable ties should be displayed.
    /// </summary>
    /// 
    /// <value>
    /// True if cable ties should be displayed, false if not.
    /// </value>

    BooleanProperty ShowCableTies { get; set; }

    /// <summary>
    /// Gets the parent nailboard wire harness.
    /// </summary>
    /// 
    /// <value>
    /// The parent nailboard wire harness.
    /// </value>

    OccNbWireHarness ParentWireHarness { get; }
  }
}
