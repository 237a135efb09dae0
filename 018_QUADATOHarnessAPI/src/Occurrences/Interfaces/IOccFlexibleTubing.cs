using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a flexible tubing occurrence.
  /// </summary>
  public interface IOccFlexibleTubing : IOccSurfaceProtection
  {
    /// <summary>
    /// Gets or sets the fill ratio.
    /// </summary>
    /// 
    /// <value>
    /// The fill ratio.
    /// </value>

    PercentProperty FillRatio { get; set; }

    /// <summary>
    /// Gets the inside diameter.
    /// </summary>
    /// 
    /// <value>
    /// The inside diameter.
    /// </value>

    LengthProperty InsideDiameter { get; }

    /// <summary>
    /// Gets the minimum bending radius factor.
    /// </summary>
    /// 
    /// <value>
    /// The minimum bending radius factor.
    /// </value>

    DecimalProperty MinBendingRadiusFactor { get; }

    /// <summary>
    /// Gets the outside diameter.
    /// </summary>
    /// 
    /// <value>
    /// The outside diameter.
    /// </value>

    LengthProperty OutsideDiameter { get; }
  }
}
