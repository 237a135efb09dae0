using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for an occurrence with a control path and two ends.
    /// </summary>
    public interface IControlPathWithEnds : IControlPath, IReconnectable
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets outside diameter of the cable.
        /// </summary>
        LengthProperty OutsideDiameter { get; }
    }
}
