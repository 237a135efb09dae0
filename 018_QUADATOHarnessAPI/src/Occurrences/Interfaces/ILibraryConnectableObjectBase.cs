/*
 * Declares an empty interface that only extends ILibraryOccurrence and adds nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface ILibraryConnectableObjectBase : ILibraryOccurrence
    {
    }
}
