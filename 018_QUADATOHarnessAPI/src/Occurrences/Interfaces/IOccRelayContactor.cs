/*
 * A library-connectable, graphical occurrence that can be added to a cable unit, with a read-only
 * preferred coating and cavity size.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRelayContactor : ILibraryConnectableObjectBase, IGraphicalOccurrence, ICableUnitAddable
    {
        ApiProperties.TextProperty PreferredCoating { get; }
        ApiProperties.LengthProperty CavitySize { get; }
    }
}
