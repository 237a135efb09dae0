namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a device accessory
    /// </summary>
    public interface IOccDeviceAccessory : IAccessoryBase
    {
        /// <inheritdoc cref="IOccAssemblyBase.BreakUpInBillOfMaterials"/>
        BooleanProperty BreakUpInBillOfMaterials { get; }
    }
}
