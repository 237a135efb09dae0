using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of loom accessory.
  /// </summary>
  public interface IOccLoomAccessory : IAccessoryBase, IReplaceable<BaseLibraryPart>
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
    /// Gets the thickness.
    /// </summary>
    /// 
    /// <value>
    /// The thickness.
    /// </value>

    LengthProperty Thickness { get; }

    /// <summary>
    /// Gets the maximum outside diameter.
    /// </summary>
    /// 
    /// <value>
    /// The maximum outside diameter.
    /// </value>

    LengthProperty MaximalDiameter { get; }
  }
}
