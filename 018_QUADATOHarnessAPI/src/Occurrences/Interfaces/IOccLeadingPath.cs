using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents leading path occurrence.
  /// </summary>
  public interface IOccLeadingPath : IBundle
  {
    /// <summary>
    /// Gets the parent leading part.
    /// </summary>
    /// 
    /// <returns>
    /// The parent leading part.
    /// </returns>

    IOccLeadingPartBase GetParentLeadingPart();

    /// <summary>
    /// Gets the currently occupied cross-section.
    /// </summary>
    /// 
    /// <value>
    /// The currently occupied cross-section.
    /// </value>

    PercentProperty CurrentlyFilled { get; }

    /// <summary>
    /// Gets the maximal outer diameter.
    /// </summary>
    /// 
    /// <value>
    /// The maximal outer diameter.
    /// </value>

    LengthProperty MaxDiameter { get; }

    /// <summary>
    /// Gets the minimal outer diameter.
    /// </summary>
    /// 
    /// <value>
    /// The minimal outer diameter.
    /// </value>

    LengthProperty MinDiameter { get; }
  }
}
