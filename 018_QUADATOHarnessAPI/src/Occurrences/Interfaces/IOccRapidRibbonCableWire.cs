/*
 * Declares an empty interface that only extends IWireElectricalOptions and adds nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidRibbonCableWire : IWireElectricalOptions
    {
    }
}
