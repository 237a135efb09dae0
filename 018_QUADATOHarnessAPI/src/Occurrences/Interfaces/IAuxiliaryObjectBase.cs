using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a part
    /// </summary>
    public interface IAuxiliaryObjectBase : IComplexEntityAddable, IExportable3D, IGraphicalOccurrence, I3DOccurrence
    {
        /// <summary>
        /// Gets or sets selectable.
        /// </summary>
        BooleanProperty Selectable { get; set; }
    }
}
