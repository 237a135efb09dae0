using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a base occurrence of leading part.
  /// </summary>
  public interface IOccLeadingPartBase : IGraphicalOccurrence, ILibraryOccurrence, IWireHarnessAddable, ICableUnitAddable, ITransformable, IQuadatoExportable, IElectricalOptionsMember, IComplexEntityAddable, IPatternable, IExportable3D, IOccSubPart
  {
    /// <summary>
    /// Gets or sets a value indicating whether the leading part is anchored to the wiring diagram.
    /// </summary>
    /// 
    /// <value>
    /// True if the leading part is anchored to the wiring diagram, false if not.
    /// </value>

    BooleanProperty Anchored { get; set; }
    
    /// <summary>
    /// Gets the occurrences of end control points.
    /// </summary>
    /// 
    /// <returns>
    /// The occurrences of end control points.
    /// </returns>

    IEnumerable<IControlPoint> GetControlPoints();

    /// <summary>
    /// Gets or sets a value indicating whether a leading part is selectable.
    /// </summary>
    /// 
    /// <value>
    /// True if the leading part is selectable, false if not.
    /// </value>

    BooleanProperty Selectable { get; set; }
  }
}
