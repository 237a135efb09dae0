using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Represents an individual pin of <see cref="IOccGroupedPins">grouped pin</see> occurrence.
    /// </summary>
  public interface IOccGroupedPin : IVirtualPinsWrapper, IElectricalOptionsMember
  {
    /// <summary>
    /// Gets or sets a value indicating whether the instance of occurrence came from special component is selectable.
    /// </summary>
    /// 
    /// <value>
    /// True if the instance of occurrence is selectable, false if not.
    /// </value>

    BooleanProperty Selectable { get; set; }
  }
}
