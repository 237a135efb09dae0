/*
 * Declares an interface with no members and no base interfaces.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOcc2DHousing
    {
    }
}
