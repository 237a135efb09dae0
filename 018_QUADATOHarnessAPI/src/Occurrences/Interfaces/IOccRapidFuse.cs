/*
 * Extends IRapidSpecialComponent with a settable rated current and a settable response time, both
 * held as typed property wrappers.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidFuse : IRapidSpecialComponent
    {
        ApiProperties.CurrentProperty RatedCurrent { get; set; }
        ApiProperties.TimeProperty TimeToRespond { get; set; }
    }
}
