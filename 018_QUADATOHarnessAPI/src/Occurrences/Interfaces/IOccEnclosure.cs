using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an enclosure occurrence.
  /// </summary>
  public interface IOccEnclosure : IOccComposedUnit, IExportable3D
  {
    /// <summary>
    /// Gets or sets a value indicating whether the effective geometry of the enclosure should be visible in 3D scene.
    /// </summary>
    /// 
    /// <value>
    /// True if the effective geometry should be visible in 3D scene, false if not.
    /// </value>
    BooleanProperty EnclosureVisible { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the effective geometry of the mounting panels should be visible in 3D scene.
    /// </summary>
    /// 
    /// <value>
    /// True if the effective geometry should be visible in 3D scene, false if not.
    /// </value>
    BooleanProperty MountingPanelsVisible { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the effective geometry of the mounting rails should be visible in 3D scene.
    /// </summary>
    /// 
    /// <value>
    /// True if the effective geometry should be visible in 3D scene, false if not.
    /// </value>
    BooleanProperty MountingRailsVisible { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the effective geometry of the wire ducts should be visible in 3D scene.
    /// </summary>
    /// 
    /// <value>
    /// True if the effective geometry should be visible in 3D scene, false if not.
    /// </value>
    BooleanProperty WireDuctsVisible { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the effective geometry of the busbars should be visible in 3D scene.
    /// </summary>
    /// 
    /// <value>
    /// True if the effective geometry should be visible in 3D scene, false if not.
    /// </value>
    BooleanProperty BusbarsVisible { get; set; }
  }
}
