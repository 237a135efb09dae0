using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for part which are exportable as 3D objects
    /// </summary>
    public interface IExportable3D : IGraphicalOccurrence
    {
        //GETTER SETTER PROPERTIES
        /// <summary>
        /// Gets or sets Exportable3D.
        /// </summary>
        BooleanProperty Exportable3D { get; set; }
    }
}
