using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an image occurrence.
  /// </summary>
  public interface IOccImage : IGraphicalOccurrence, ITransformable, IElectricalOptionsMember, IComplexEntityAddable, IOccSubPart
  {
    /// <summary>
    /// Gets or sets a value indicating whether the aspect ratio of the picture should be applied.
    /// </summary>
    /// 
    /// <value>
    /// True if the aspect ratio of the picture should be applied, false if not.
    /// </value>
    BooleanProperty AspectRatio { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the image should have the border displayed.
    /// </summary>
    /// 
    /// <value>
    /// True if the image should have the border displayed, false if not.
    /// </value>
    BooleanProperty Border { get; set; }

    /// <summary>
    /// Gets or sets the color of the border.
    /// </summary>
    /// 
    /// <value>
    /// The color of the border.
    /// </value>
    ColorProperty BorderColor { get; set; }

    /// <summary>
    /// Gets or sets the height.
    /// </summary>
    /// 
    /// <value>
    /// The height.
    /// </value>
    LengthProperty Height { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the instance of image is selectable.
    /// </summary>
    /// 
    /// <value>
    /// True if the instance of image is selectable, false if not.
    /// </value>
    BooleanProperty Selectable { get; set; }

    /// <summary>
    /// Gets or sets the width.
    /// </summary>
    /// 
    /// <value>
    /// The width.
    /// </value>
    LengthProperty Width { get; set; }
  }
}
