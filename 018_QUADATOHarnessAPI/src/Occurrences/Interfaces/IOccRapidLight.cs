/*
 * Extends IRapidSpecialComponent with a settable power consumption and rated current, using the
 * same current wrapper type as IOccRapidFuse.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidLight : IRapidSpecialComponent
    {
        ApiProperties.PowerProperty PowerConsumption { get; set; }
        ApiProperties.CurrentProperty RatedCurrent { get; set; }
    }
}
