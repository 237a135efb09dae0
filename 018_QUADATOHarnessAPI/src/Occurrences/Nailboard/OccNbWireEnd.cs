/*
 * A concrete nailboard wire-end wrapper that adds no members and passes its ID to BaseNbNodeEnd.
 */
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implements class OccNbWireEnd
    /// </summary>
    public class OccNbWireEnd : BaseNbNodeEnd
    {
        internal OccNbWireEnd(string id) : base(id)
        {
        }
    }
}
