/*
 * Adds a maximum voltage and a capacitance value to a special component. Both can be read and
 * written through unit-typed properties.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces.OccurrenceInterfaces
{
    public interface IOccRapidCapacitor : IRapidSpecialComponent
    {
        ApiProperties.VoltageProperty MaxVoltage { get; set; }

        ApiProperties.CapacitanceProperty Capacity { get; set; }
    }
}
