/*
 * A library-connectable, graphical and cable-unit-addable occurrence with a read-only preferred
 * coating and cavity size, the same members that IOccRelayContactor declares.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccSignalDevice : ILibraryConnectableObjectBase, IGraphicalOccurrence, ICableUnitAddable
    {
        ApiProperties.TextProperty PreferredCoating { get; }
        ApiProperties.LengthProperty CavitySize { get; }
    }
}
