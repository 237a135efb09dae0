/*
 * Declares an empty interface combining IOccurrence and ICableUnitAddable, adding nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccCableTie : IOccurrence, ICableUnitAddable
    {
    }
}
