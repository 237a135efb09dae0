/*
 * Declares an empty interface with the same five bases as IOccMultipleSeal.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccWireTerminal : ICableUnitAddable, IElectricalOptionsMember, ILibraryOccurrence, IOccSubPart, IWireHarnessAddable
    {
    }
}
