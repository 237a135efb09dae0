using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a drawing header.
  /// </summary>
  /// 
  /// <seealso cref="QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence">
  /// </seealso>

  public interface IOccDrawingHeader : I2DTransformable, IOccurrence
  {
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// 
    /// <value>
    /// The name.
    /// </value>

    TextProperty Name { get; set; }

    /// <summary>
    /// Gets <see cref="LibraryPart"/> instance of type <see cref="BaseLibraryPart"/> associated with the Drawing Header.
    /// </summary>
    /// 
    /// <value>
    /// The library part associated with the drawing header.
    /// </value>

    BaseLibraryPart LibraryPart { get; }

    /// <summary>
    /// Gets or sets a value indicating whether the instance of drawing header is selectable.
    /// </summary>
    /// 
    /// <value>
    /// True if the instance of drawing header is selectable, false if not.
    /// </value>

    BooleanProperty Selectable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether Drawing Header should contain last edit date and time.
    /// </summary>
    /// 
    /// <value>
    /// True if drawing header should contain last edit date and time, false if not.
    /// </value>

    BooleanProperty EnterDateTime { get; set; }
  }
}
