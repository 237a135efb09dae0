/*
 * Adds a rated current and a response time to a special component. Both are settable.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces.OccurrenceInterfaces
{
    public interface IOccRapidFuse : IRapidSpecialComponent
    {
        ApiProperties.CurrentProperty RatedCurrent { get; set; }

        ApiProperties.TimeProperty TimeToRespond { get; set; }
    }
}
