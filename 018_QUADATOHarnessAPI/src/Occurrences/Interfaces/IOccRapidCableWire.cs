using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
  /// <summary>
  /// Represents an occurrence of a rapid cable wire.
  /// </summary>
  public interface IOccRapidCableWire : ICableWire, IWire, IControlPath, IControlPathWithBendingRadiusFactor, IRapidWire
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
    /// Gets or sets the product color.
    /// </summary>
    /// 
    /// <value>
    /// The product color.
    /// </value>

    TextProperty ProductColor { get; set; }

    /// <summary>
    /// Gets or sets the material code.
    /// </summary>
    /// 
    /// <value>
    /// The material code.
    /// </value>

    TextProperty MaterialCode { get; set; }

    /// <summary>
    /// Gets or sets the maximum voltage.
    /// </summary>
    /// 
    /// <value>
    /// The maximum voltage.
    /// </value>

    VoltageProperty MaxVoltage { get; set; }

    /// <summary>
    /// Gets or sets the maximum current.
    /// </summary>
    /// 
    /// <value>
    /// The maximum current.
    /// </value>

    CurrentProperty MaxCurrent { get; set; }

    /// <summary>
    /// Gets or sets the resistivity.
    /// </summary>
    /// 
    /// <value>
    /// The resistivity.
    /// </value>

    ResistivityProperty Resistivity { get; set; }

    /// <summary>
    /// Gets or sets the strands.
    /// </summary>
    /// 
    /// <value>
    /// The strands.
    /// </value>

    TextProperty Strands { get; set; }

    /// <summary>
    /// Deactivates a rapid cable wire by converting it into latent rapid cable wire.
    /// </summary>
    /// 
    /// <returns>
    /// The occurrence of latent rapid cable wire.
    /// </returns>
    /// 
    /// <exception cref="ApiOperationFailedException">
    ///   Object is already latent.
    /// </exception>

    IOccRapidLatentWire DeactivateCableWire();
  }
}
