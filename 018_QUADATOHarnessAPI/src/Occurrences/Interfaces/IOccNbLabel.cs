using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a nailboard label occurrence.
  /// </summary>
  public interface IOccNbLabel : IOcc2DLabel
  {
    /// <summary>
    /// Gets or sets the label font.
    /// </summary>
    /// 
    /// <value>
    /// The label font.
    /// </value>
    /// 
    /// <exception cref="ApiOperationFailedException">
    /// Failed to set label font.
    /// </exception>

    ApiFont LabelFont { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether index labels are shown in the nailboard.
    /// </summary>
    /// 
    /// <value>
    /// True if index labels are shown in the nailboard, false if not.
    /// </value>

    BooleanProperty ShowLabels { get; set; }

    /// <summary>
    /// Gets or sets the position of the label text relative to its anchor point (X, Y)
    /// </summary>
    /// 
    /// <value>
    /// The position of the label text.
    /// </value>

    Transform2DProperty<LengthProperty> LabelTextPosition { get; set; }

    /// <summary>
    /// Gets the parent wire harness.
    /// </summary>
    /// 
    /// <value>
    /// The parent wire harness.
    /// </value>

    OccNbWireHarness ParentWireHarness { get; }
  }
}
