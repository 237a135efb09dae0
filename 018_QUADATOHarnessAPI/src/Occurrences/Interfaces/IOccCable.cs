/*
 * Declares an empty interface combining ICable, ILibraryOccurrence and IQuadatoExportable, adding
 * nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccCable : ICable, ILibraryOccurrence, IQuadatoExportable
    {
    }
}
