/*
 * Adds a resistance and a power dissipation value to a special component. Both can be read and
 * written.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces.OccurrenceInterfaces
{
    public interface IOccRapidResistor : IRapidSpecialComponent
    {
        ApiProperties.ResistanceProperty Resistance { get; set; }

        ApiProperties.PowerProperty PowerDissipation { get; set; }
    }
}
