using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an insulator end occurrence.
  /// </summary>
  public interface IOccInsulatorEnd : INode
  {
    /// <summary>
    /// Gets the insulator.
    /// </summary>
    /// 
    /// <returns>
    /// The insulator.
    /// </returns>

    IInsulator GetInsulator();

    /// <summary>
    /// Gets the cross-section.
    /// </summary>
    /// 
    /// <value>
    /// The cross-section.
    /// </value>

    AreaProperty CrossSection { get; }

    /// <summary>
    /// Gets the length of the stripping.
    /// </summary>
    /// 
    /// <value>
    /// The length of the stripping.
    /// </value>

    LengthProperty StrippingLength { get; }
  }
}
