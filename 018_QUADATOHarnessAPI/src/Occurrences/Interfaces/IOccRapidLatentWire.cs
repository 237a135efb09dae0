/*
 * Declares an empty interface that only extends ILatentWire and adds nothing.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccRapidLatentWire : ILatentWire
    {
    }
}
