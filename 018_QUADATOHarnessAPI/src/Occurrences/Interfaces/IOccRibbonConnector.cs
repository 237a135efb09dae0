/*
 * A graphical, library-connectable and exportable occurrence with a read-only preferred coating
 * and cavity size; ICableUnitAddable is not among its declared bases.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRibbonConnector : ILibraryConnectableObjectBase, IGraphicalOccurrence, IQuadatoExportable
    {
        ApiProperties.TextProperty PreferredCoating { get; }
        ApiProperties.LengthProperty CavitySize { get; }
    }
}
