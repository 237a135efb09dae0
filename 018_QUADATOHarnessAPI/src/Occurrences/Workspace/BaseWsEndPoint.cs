/*
 * Abstract workspace end point that extends the control-point base with the IEndPointBase contract
 * and adds no members, so construction simply forwards the id through BaseWsControlPoint to
 * BaseWsOccurrence.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public abstract class BaseWsEndPoint : BaseWsControlPoint, IEndPointBase
    {
        #region Constructor

        internal BaseWsEndPoint(string id) : base(id)
        {
        }
        #endregion
    }
}
