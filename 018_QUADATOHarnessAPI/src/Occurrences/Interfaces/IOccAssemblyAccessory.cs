namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of an assembly accessory
    /// </summary>
    public interface IOccAssemblyAccessory : IAccessoryBase
    {
        /// <summary>
        /// Gets the break up into BOM switching parameter
        /// </summary>
        BooleanProperty BreakUpInBillOfMaterials { get; }
    }
}
