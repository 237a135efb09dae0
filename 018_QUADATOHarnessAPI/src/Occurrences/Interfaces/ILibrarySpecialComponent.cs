/*
 * Declares an empty interface combining ILibraryOccurrence and IQuadatoExportable, adding nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface ILibrarySpecialComponent : ILibraryOccurrence, IQuadatoExportable
    {
    }
}
