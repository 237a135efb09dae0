/*
 * Declares an empty interface combining IElectricalOptionsMember, ILibraryOccurrence and
 * IRibbonCable, adding nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRibbonCable : IElectricalOptionsMember, ILibraryOccurrence, IRibbonCable
    {
    }
}
