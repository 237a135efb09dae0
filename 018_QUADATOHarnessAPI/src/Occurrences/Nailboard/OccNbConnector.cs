/*
 * A concrete nailboard connector wrapper that adds no members and hands its ID to
 * BaseNbConnectableObject.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbConnector : BaseNbConnectableObject
    {
        internal OccNbConnector(string id) : base(id)
        {
        }
    }
}
