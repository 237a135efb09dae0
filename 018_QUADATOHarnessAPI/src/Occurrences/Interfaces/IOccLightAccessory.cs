using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents <see cref="IOccLightAccessory">light's accessory</see> occurrence.
  /// </summary>
  public interface IOccLightAccessory : IAccessoryBase, IReplaceable<BaseLibraryPart>
  {
    // ReSharper disable once InconsistentNaming - We do not want to reverse camel case in case of RefDes value.
    /// <summary>
    /// Gets or sets the RefDes value.
    /// </summary>
    /// 
    /// <value>
    /// The RefDes value.
    /// </value>

    TextProperty RefDes { get; set; }

    /// <summary>
    /// Gets the size.
    /// </summary>
    /// 
    /// <value>
    /// The size.
    /// </value>

    LengthProperty Size { get; }

    /// <summary>
    /// Gets the fixed extra length.
    /// </summary>
    /// 
    /// <value>
    /// The fixed extra length.
    /// </value>

    LengthProperty FixedExtraLength { get; }

    /// <summary>
    /// Gets the preferred coating.
    /// </summary>
    /// 
    /// <value>
    /// The preferred coating.
    /// </value>

    TextProperty PreferredCoating { get; }
    
    /// <summary>
    /// Gets the stripping length.
    /// </summary>
    /// 
    /// <value>
    /// The stripping length.
    /// </value>

	  LengthProperty StrippingLength { get; }

    /// <summary>
    /// Gets the cavity size.
    /// </summary>
    /// 
    /// <value>
    /// The cavity size.
    /// </value>

	  LengthProperty CavitySize { get; }

    /// <summary>
    /// Gets the rated current.
    /// </summary>
    /// 
    /// <value>
    /// The rated current.
    /// </value>

    CurrentProperty RatedCurrent { get; }

    /// <summary>
    /// Gets the power consumption.
    /// </summary>
    /// 
    /// <value>
    /// The power consumption.
    /// </value>

    PowerProperty PowerConsumption { get; }
  }
}
