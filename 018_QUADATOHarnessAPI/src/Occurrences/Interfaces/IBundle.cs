using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a sub layer occurrence
    /// </summary>
    public interface IBundle : IGraphicalOccurrence, I3DOccurrence
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets length.
        /// </summary>
        LengthProperty Length { get; }
    }
}
