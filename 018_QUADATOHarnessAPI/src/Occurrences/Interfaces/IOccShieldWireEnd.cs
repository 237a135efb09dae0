/*
 * An end that is both a shield end and a wire end, with a read-only related shield end.
 */
namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccShieldWireEnd : IOccShieldEnd, IOccWireEnd
    {
        IOccShieldEnd RelatedShieldEnd { get; }
    }
}
