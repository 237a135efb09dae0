/*
 * Extends IRapidSpecialComponent with resistance and power dissipation; unlike IOccResistor, both
 * members here have setters.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidResistor : IRapidSpecialComponent
    {
        ApiProperties.ResistanceProperty Resistance { get; set; }
        ApiProperties.PowerProperty PowerDissipation { get; set; }
    }
}
