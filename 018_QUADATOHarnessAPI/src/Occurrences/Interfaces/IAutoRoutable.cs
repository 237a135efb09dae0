/*
 * Declares an empty interface that only extends I3DOccurrence and adds nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IAutoRoutable : I3DOccurrence
    {
    }
}
