using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents a loop occurrence.
  /// </summary>
  public interface IOccLoop : IGraphicalOccurrence, IWireHarnessAddable, ICableUnitAddable, ITransformable, IElectricalOptionsMember, IComplexEntityAddable, IExportable3D, IOccSubPart
  {
    /// <summary>
    /// Gets or sets a value indicating whether the instance of occurrence is selectable.
    /// </summary>
    /// 
    /// <value>
    /// True if the instance of occurrence is selectable, false if not.
    /// </value>

    BooleanProperty Selectable { get; set; }

    /// <summary>
    /// Gets or sets the diameter.
    /// </summary>
    /// 
    /// <value>
    /// The diameter.
    /// </value>

    LengthProperty Diameter { get; set; }

    /// <summary>
    /// Gets the length of the bar (circumference).
    /// </summary>
    /// 
    /// <value>
    /// The length of the bar (circumference).
    /// </value>

    LengthProperty Length { get; }

    /// <summary>
    /// Gets or sets the number of loops.
    /// </summary>
    /// 
    /// <value>
    /// The number of loops.
    /// </value>

    UnsignedIntegerProperty NumberOfLoops { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a loop is anchored to the wiring diagram.
    /// </summary>
    /// 
    /// <value>
    /// True if the loop is anchored to the wiring diagram, false if not.
    /// </value>

    BooleanProperty Anchored { get; set; }
  }
}
