namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a capacitor accessory
    /// </summary>
    public interface IOccCapacitorAccessory : IAccessoryBase
    {        
        /// <inheritdoc cref="IConnectableObjectBase.RefDes"/>
        TextProperty RefDes { get; set; }
        /// <inheritdoc cref="ISpecialComponentBase.Size"/>
        LengthProperty Size { get; }
        /// <inheritdoc cref="ISpecialComponentBase.FixedExtraLength"/>
        LengthProperty FixedExtraLength { get; }
        /// <inheritdoc cref="ISpecialComponentBase.PreferredCoating"/>
        TextProperty PreferredCoating { get; }
        /// <inheritdoc cref="ISpecialComponentBase.StrippingLength"/>
        LengthProperty StrippingLength { get; }
        /// <inheritdoc cref="ISpecialComponentBase.CavitySize"/>
        LengthProperty CavitySize { get; }
        /// <inheritdoc cref="IOccCapacitor.MaxVoltage"/>
        VoltageProperty MaxVoltage { get; }
        /// <inheritdoc cref="IOccCapacitor.Capacity"/>
        CapacitanceProperty Capacity { get; }
    }
}
