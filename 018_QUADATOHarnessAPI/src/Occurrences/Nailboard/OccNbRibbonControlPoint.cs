/*
 * Gives API access to a nailboard ribbon control point, identified by its occurrence ID, using
 * only what BaseNbRibbonPoint provides.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents an occurrence in nailboard.
    /// </summary>
    public class OccNbRibbonControlPoint : BaseNbRibbonPoint
    {
        /// <summary>
        /// The id is passed unchanged to the base constructor, and this class adds no state of its
        /// own.
        /// </summary>
        internal OccNbRibbonControlPoint(string id) : base(id) { }
    }
}
