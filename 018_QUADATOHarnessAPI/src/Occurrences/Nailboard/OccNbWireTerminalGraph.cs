/*
 * A concrete nailboard wire terminal graph wrapper that adds no members and passes its ID to
 * BaseNbConnectableObject.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implements OccNbWireTerminalGraph class
    /// </summary>
    public class OccNbWireTerminalGraph : BaseNbConnectableObject
    {
        internal OccNbWireTerminalGraph(string id) : base(id)
        {
        }

    }
}
