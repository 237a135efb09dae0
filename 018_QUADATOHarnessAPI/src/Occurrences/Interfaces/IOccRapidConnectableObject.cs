/*
 * Declares an empty interface that only extends ICableUnitAddable and adds nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidConnectableObject : ICableUnitAddable
    {
    }
}
