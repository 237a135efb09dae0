/*
 * Abstract 3D occurrence base whose instances each get a new WsOccsFactory.
 */
using QUADATO.Harness.API.Internal.Factories;

namespace QUADATO.Harness.API.Occurrences
{
    public abstract class BaseWsOccurrence : Base3DOccurrence
    {
        internal BaseWsOccurrence(string id) : base(id, new WsOccsFactory()) { }
    }
}
