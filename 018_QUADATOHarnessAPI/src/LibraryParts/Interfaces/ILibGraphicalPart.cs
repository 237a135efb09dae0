/*
 * Declares an empty interface that adds no members for implementers.
 */
namespace QUADATO.Harness.API.LibraryParts.Interfaces
{
    public interface ILibGraphicalPart
    {
    }
}
