using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Nailboard;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of connector point in the nailboard.
  /// </summary>
  public interface IOccNbConnectorPoint : I2DStyleableOccurrence, I2DPositionReadOnly
  {
    /// <summary>
    /// Gets or sets the layer.
    /// </summary>
    /// 
    /// <value>
    /// The layer.
    /// </value>

    LayerInfo Layer { get; set; }

    /// <summary>
    /// Gets or sets the line pattern.
    /// </summary>
    /// 
    /// <value>
    /// The line pattern.
    /// </value>

    ApiLinePattern LinePattern { get; set; }
    
    /// <summary>
    /// Gets or sets the thickness of the line.
    /// </summary>
    /// 
    /// <value>
    /// The thickness of the line.
    /// </value>

    LengthProperty LineThickness { get; set; }

    /// <summary>
    /// Gets or sets the color.
    /// </summary>
    /// 
    /// <value>
    /// The color.
    /// </value>

    ColorProperty Color { get; set; }

    /// <summary>
    /// Gets or sets value for the size of the cross to be drawn (horizontal and vertical lines intersecting in the center).
    /// </summary>
    /// 
    /// <value>
    /// The size of the cross to be drawn.
    /// </value>

    LengthProperty Size { get; set; }

    /// <summary>
    /// Gets the parent wire harness.
    /// </summary>
    /// 
    /// <value>
    /// The parent wire harness.
    /// </value>

    OccNbWireHarness ParentWireHarness { get; }

    /// <summary>
    /// Gets the original occurrence identifier.
    /// </summary>
    /// 
    /// <value>
    /// The original occurrence identifier.
    /// </value>

    string OriginalOccId { get; }

    /// <summary>
    /// Gets the z-order.
    /// </summary>
    /// 
    /// <value>
    /// The z-order.
    /// </value>

    int ZOrder { get; }
  }
}
