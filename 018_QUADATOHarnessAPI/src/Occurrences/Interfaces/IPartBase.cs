using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Placed part: can be moved, rotated, patterned, exported and replaced from the library.
    /// </summary>
    public interface IPartBase : IPartGeneral, IElectricalOptionsMember, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, ITransformable, ITranslatable, IRotateable, ILibraryOccurrence, IWireHarnessAddable, IPatternable, IComplexEntityAddable, IQuadatoExportable, IExportable3D, IGraphicalOccurrence
    {
        /// <summary>
        /// Anchored (Anchored)
        /// Indicates that the part will be fixed on the harness
        /// </summary>
        BooleanProperty Anchored { get; set; }
    }
}
