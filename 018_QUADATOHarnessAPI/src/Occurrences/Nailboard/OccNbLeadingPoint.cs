/*
 * Nail board leading point with no members of its own beyond an internal constructor taking the
 * ID.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbLeadingPoint : BaseNbControlPoint
    {
        #region Internal-visible Constructor

        internal OccNbLeadingPoint(string id) : base(id)
        {
        }

        #endregion
    }
}
