using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a part
    /// </summary>
    public interface IQuadatoExportable : I3DOccurrence
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets quadatoExport.
        /// </summary>
        BooleanProperty QuadatoExport { get; set; }
    }
}
