using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a 3D Occurrence.
    /// </summary>
    public interface I3DOccurrence : IOccurrence
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets the name of the part.
        /// </summary>
        TextProperty Name { get; set;}
    }
}
