/*
 * Declares an empty interface combining IOccurrence and IElectricalOptionsMember, adding nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccSubPart : IOccurrence, IElectricalOptionsMember
    {
    }
}
