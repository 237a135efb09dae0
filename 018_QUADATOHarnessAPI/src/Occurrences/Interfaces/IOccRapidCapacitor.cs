/*
 * Declares a capacitor contract on top of IRapidSpecialComponent, with a voltage limit and a
 * capacitance that can both be read and set.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidCapacitor : IRapidSpecialComponent
    {
        ApiProperties.VoltageProperty MaxVoltage { get; set; }
        ApiProperties.CapacitanceProperty Capacity { get; set; }
    }
}
