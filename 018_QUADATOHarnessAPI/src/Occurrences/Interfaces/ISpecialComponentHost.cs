/*
 * Declares an empty interface that only extends IControlPath and adds nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface ISpecialComponentHost : IControlPath
    {
    }
}
