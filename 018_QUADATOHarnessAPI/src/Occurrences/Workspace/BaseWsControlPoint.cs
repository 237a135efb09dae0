/*
 * Abstract base for workspace occurrences that act as control points, adding only the
 * IControlPoint contract to BaseWsOccurrence and passing the id straight through.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public abstract class BaseWsControlPoint : BaseWsOccurrence, IControlPoint
    {
        #region Constructor

        internal BaseWsControlPoint(string id) : base(id)
        {
        }
        #endregion

    }
}
