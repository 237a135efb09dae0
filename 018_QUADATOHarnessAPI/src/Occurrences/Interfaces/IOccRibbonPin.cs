/*
 * Declares an interface that adds GetConnectedWires, which lists IReconnectable items, to three
 * base interfaces.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRibbonPin : IOccurrence, IElectricalOptionsMember, IVirtualPinsWrapper
    {
        IEnumerable<IReconnectable> GetConnectedWires();
    }
}
