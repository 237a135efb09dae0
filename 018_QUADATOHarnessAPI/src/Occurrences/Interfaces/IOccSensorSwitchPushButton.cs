/*
 * Has the same shape as the relay and signal device contracts: library-connectable, graphical and
 * cable-unit-addable, with a read-only preferred coating and cavity size.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccSensorSwitchPushButton : ILibraryConnectableObjectBase, IGraphicalOccurrence, ICableUnitAddable
    {
        ApiProperties.TextProperty PreferredCoating { get; }
        ApiProperties.LengthProperty CavitySize { get; }
    }
}
