/*
 * Workspace handle for a shield occurrence, bound to an occurrence ID passed to the base class; it
 * adds no members and is constructed only inside this assembly.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;

using ProjOccInt = QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsShield : BaseWsShield
    {
        #region Constructors


        internal OccWsShield(string id)
            : base(id)
        {
        }

        #endregion
    }
}
