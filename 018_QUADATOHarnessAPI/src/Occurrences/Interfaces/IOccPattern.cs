using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
	/// <summary>
	/// Represents pattern object.
	/// </summary>
  public interface IOccPattern : I3DOccurrence
  {
    /// <summary>
    /// Gets or sets the distance of the mounting points in the axis of the X-coordinate.
    /// </summary>
    /// 
    /// <value>
    /// The distance of the mounting points in the axis of the X-coordinate.
    /// </value>

    LengthProperty DistanceX { get; set; }

    /// <summary>
    /// Gets or sets the distance of the mounting points in the axis of the Y-coordinate.
    /// </summary>
    /// 
    /// <value>
    /// The distance of the mounting points in the axis of the Y-coordinate.
    /// </value>

    LengthProperty DistanceY { get; set; }

    /// <summary>
    /// Gets or sets the distance of the mounting points in the axis of the Z-coordinate.
    /// </summary>
    /// 
    /// <value>
    /// The distance of the mounting points in the axis of the Z-coordinate.
    /// </value>

    LengthProperty DistanceZ { get; set; }

    /// <summary>
    /// Gets or sets the offset of each consecutive row of odd values.
    /// </summary>
    /// 
    /// <value>
    /// The offset of each consecutive row of odd values.
    /// </value>

    LengthProperty OddRowOffset { get; set; }

    /// <summary>
    /// Gets or sets the number of mounting points in the axis of the X-coordinate.
    /// </summary>
    /// 
    /// <value>
    /// The number of mounting points in the axis of the X-coordinate.
    /// </value>

    DecimalProperty NumberOfItemsX { get; set; }

    /// <summary>
    /// Gets or sets the number of mounting points in the axis of the Y-coordinate.
    /// </summary>
    /// 
    /// <value>
    /// The number of mounting points in the axis of the Y-coordinate.
    /// </value>

    DecimalProperty NumberOfItemsY { get; set; }

    /// <summary>
    /// Gets or sets the number of mounting points in the axis of the Z-coordinate.
    /// </summary>
    /// 
    /// <value>
    /// The number of mounting points in the axis of the Z-coordinate.
    /// </value>

    DecimalProperty NumberOfItemsZ { get; set; }

    /// <summary>
    /// Gets or sets the starting index.
    /// </summary>
    /// 
    /// <value>
    /// The starting index.
    /// </value>

    DecimalProperty StartingIndex { get; set; }

    /// <summary>
    /// Gets or sets the prefix.
    /// </summary>
    /// 
    /// <value>
    /// The prefix.
    /// </value>

    TextProperty Prefix { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the instance of occurrence is selectable.
    /// </summary>
    /// 
    /// <value>
    /// True if the instance of occurrence is selectable, false if not.
    /// </value>

    BooleanProperty Selectable { get; set; }

    /// <summary>
    /// Gets or sets the separator.
    /// </summary>
    /// 
    /// <value>
    /// The separator.
    /// </value>

    TextProperty Separator { get; set; }
  }
}
