namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    using ApiProperties;

    /// <summary>
    /// Occurrence of a connector accessory
    /// </summary>
    public interface IOccConnectorAccessory : IAccessoryBase
    {
        /// <inheritdoc cref="IOccConnector.RefDes" />
        TextProperty RefDes { get; set; }
    }
}
