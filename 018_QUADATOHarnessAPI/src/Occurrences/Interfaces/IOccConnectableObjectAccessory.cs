namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a connectable object accessory
    /// </summary>
    public interface IOccConnectableObjectAccessory : IAccessoryBase
    {
        /// <inheritdoc cref="IOccConnectableObject.RefDes" />
        TextProperty RefDes { get; set; }
    }
}
