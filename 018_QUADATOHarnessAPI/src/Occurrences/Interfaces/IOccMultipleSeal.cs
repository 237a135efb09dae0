/*
 * Declares an empty interface combining five bases, including IOccSubPart and ILibraryOccurrence.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccMultipleSeal : ICableUnitAddable, IElectricalOptionsMember, ILibraryOccurrence, IOccSubPart, IWireHarnessAddable
    {
    }
}
