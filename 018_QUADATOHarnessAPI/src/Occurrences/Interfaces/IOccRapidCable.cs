using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of rapid cable.
  /// </summary>
  public interface IOccRapidCable : ICable, IControlPathWithBendingRadiusFactor, IRPAddWire
  {
    /// <summary>
    /// Gets or sets the minimum bending radius factor.
    /// </summary>
    /// 
    /// <value>
    /// The minimum bending radius factor.
    /// </value>

    DecimalProperty MinBendingRadiusFactor { get; set; }

    /// <summary>
    /// Gets or sets the temperature.
    /// </summary>
    /// 
    /// <value>
    /// The temperature.
    /// </value>

    TemperatureProperty Temperature { get; set; }

    /// <summary>
    /// Gets or sets the lead time.
    /// </summary>
    /// 
    /// <value>
    /// The lead time.
    /// </value>

    TimeProperty LeadTime { get; set; }

    /// <summary>
    /// Gets or sets the product color.
    /// </summary>
    /// 
    /// <value>
    /// The product color.
    /// </value>

    TextProperty ProductColor { get; set; }

    /// <summary>
    /// Gets or sets the quantity per pack.
    /// </summary>
    /// 
    /// <value>
    /// The quantity per pack.
    /// </value>

    DecimalProperty QuantityPerPack { get; set; }
    
    /// <summary>
    /// Gets or sets the weight per unit.
    /// </summary>
    /// 
    /// <value>
    /// The weight per unit.
    /// </value>

    LengthDensityProperty WeightPerUnit { get; set; }

    /// <summary>
    /// Gets or sets the cost per unit.
    /// </summary>
    /// 
    /// <value>
    /// The cost per unit.
    /// </value>

    CurrencyProperty CostPerUnit { get; set; }
  }
}
