namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a cable accessory
    /// </summary>
    public interface IOccCableAccessory : IAccessoryBase
    {
        /// <inheritdoc cref="IOccLatentWire.OutsideDiameter"/>
        LengthProperty OutsideDiameter { get; }
    
        /// <inheritdoc cref="IOccWire.ManufacturedLength"/>
        LengthProperty ManufacturedLength { get; }
        
        /// <inheritdoc cref="IOccLatentWire.Color"/>
        ColorProperty Color { get; }
        
        /// <inheritdoc cref="IOccWire.Length"/>
        LengthProperty Length { get; set; }

        /// <inheritdoc cref="IOccLatentWire.MinBendingRadiusFactor"/>
        DecimalProperty MinBendingRadiusFactor { get; }

        /// <inheritdoc cref="IOccLatentWire.MaxVoltage"/>
        VoltageProperty MaxVoltage { get; }
    }
}
