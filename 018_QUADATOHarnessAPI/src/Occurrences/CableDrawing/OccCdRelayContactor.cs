/*
 * Declares a connectable occurrence type that only forwards its ID to its base.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdRelayContactor : BaseCdConnectableObject
    {
        internal OccCdRelayContactor(string id) : base(id) { }
    }
}
