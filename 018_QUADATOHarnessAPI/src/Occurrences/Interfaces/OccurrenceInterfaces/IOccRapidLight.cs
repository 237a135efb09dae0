/*
 * Adds a power consumption and a rated current to a special component. Both are settable.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces.OccurrenceInterfaces
{
    public interface IOccRapidLight : IRapidSpecialComponent
    {
        ApiProperties.PowerProperty PowerConsumption { get; set; }

        ApiProperties.CurrentProperty RatedCurrent { get; set; }
    }
}
