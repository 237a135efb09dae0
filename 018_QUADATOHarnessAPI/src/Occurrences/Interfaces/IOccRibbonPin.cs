using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRibbonPin : IOccurrence
    {
        IEnumerable<IReconnectable> GetConnectedWires();
    }
}
