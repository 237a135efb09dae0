using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of flexible tubing accessory.
  /// </summary>
  public interface IOccFlexibleTubingAccessory : IAccessoryBase, IReplaceable<BaseLibraryPart>
  {
    /// <summary>
    /// Gets the color.
    /// </summary>
    /// 
    /// <value>
    /// The color.
    /// </value>

    ColorProperty Color { get; }

    /// <summary>
    /// Gets or sets the length.
    /// </summary>
    /// 
    /// <value>
    /// The length.
    /// </value>

    LengthProperty Length { get; set; }

    /// <summary>
    /// Gets the outside diameter.
    /// </summary>
    /// 
    /// <value>
    /// The outside diameter.
    /// </value>

    LengthProperty OutsideDiameter { get; }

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
    /// Gets the fill ratio.
    /// </summary>
    /// 
    /// <value>
    /// The fill ratio.
    /// </value>

    PercentProperty FillRatio { get; }
  }
}
