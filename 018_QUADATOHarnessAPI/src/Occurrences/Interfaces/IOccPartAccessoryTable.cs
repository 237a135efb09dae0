using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Settings.Common;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of part accessory table.
  /// </summary>
  public interface IOccPartAccessoryTable : IOccCommonTable, I2DTranslatable
  {
    /// <summary>
    /// Gets the linked occurrence from which the instance of part accessory table was created from.
    /// </summary>
    /// 
    /// <value>
    /// The linked occurrence.
    /// </value>

	  Base2DOccurrence LinkedOccurrence { get; }
  }
}
