namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccInsulator : IElectricalOptionsMember, IControlPath, IWireHarnessAddable, ICableUnitAddable, ICableSublayer
    {
    }
}
