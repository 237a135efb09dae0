/*
 * A concrete API wrapper for a nailboard connectable occurrence that adds no members and only
 * passes its ID to BaseNbConnectableObject.
 */
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implements OccNbConnectableObject class.
    /// </summary>
    public class OccNbConnectableObject : BaseNbConnectableObject
    {
        internal OccNbConnectableObject(string id) : base(id)
        {
        }
    }
}
