/*
 * Declares an empty interface combining ICableUnitAddable, ILibraryOccurrence and
 * IQuadatoExportable, adding nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccWireTerminalGraphical : ICableUnitAddable, ILibraryOccurrence, IQuadatoExportable
    {
    }
}
