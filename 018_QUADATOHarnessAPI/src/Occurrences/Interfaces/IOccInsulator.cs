/*
 * Declares an empty interface combining six base interfaces, from IInsulator to ICableSublayer.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccInsulator : IInsulator, IElectricalOptionsMember, IControlPath, IWireHarnessAddable, ICableUnitAddable, ICableSublayer
    {
    }
}
