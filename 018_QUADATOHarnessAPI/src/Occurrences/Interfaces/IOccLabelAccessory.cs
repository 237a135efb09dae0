using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
/// <summary>
/// Represents an occurrence of label accessory.
/// </summary>
public interface IOccLabelAccessory : IAccessoryBase, IReplaceable<BaseLibraryPart>
{
  /// <summary>
  /// Gets or sets the text.
  /// </summary>
  /// 
  /// <value>
  /// The text.
  /// </value>

  TextProperty Text { get; set; }

  /// <summary>
  /// Gets or sets a value indicating whether text is customized.
  /// </summary>
  /// 
  /// <value>
  /// True if text is customized, false if not.
  /// </value>

  BooleanProperty Customized { get; set; }

  /// <summary>
  /// Gets the color.
  /// </summary>
  /// 
  /// <value>
  /// The color.
  /// </value>

  ColorProperty Color { get; }
}
}
