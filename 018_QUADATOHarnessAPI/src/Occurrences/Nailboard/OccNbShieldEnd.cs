/*
 * Nailboard shield end wrapper that adds nothing beyond its node-end base class.
 */
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    public class OccNbShieldEnd : BaseNbNodeEnd
    {
	    internal OccNbShieldEnd(string id) : base(id)
	    {
	    }
    }
}
