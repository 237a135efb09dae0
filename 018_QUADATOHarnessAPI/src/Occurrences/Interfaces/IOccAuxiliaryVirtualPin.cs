/*
 * Declares an empty interface that only extends IOccurrence and adds nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccAuxiliaryVirtualPin : IOccurrence
    {
    }
}
