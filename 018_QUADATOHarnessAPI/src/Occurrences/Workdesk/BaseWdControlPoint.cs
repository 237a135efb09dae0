/*
 * Declares the abstract control point base for workdesk occurrences: it adds the
 * bundle-connectable contract to BaseWdOccurrence and passes the occurrence ID to the base
 * constructor.
 */
#region Initialization

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;

using HPD = QUADATO.Harness.ProjectCore;

#endregion // Initialization

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Abstract, so only subclasses such as OccWdContinuousControlPoint are ever created.
    /// </summary>
    public abstract class BaseWdControlPoint : BaseWdOccurrence, IOccConnectableWithBundle
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseWdControlPoint"/> class.
        /// </summary>
        internal BaseWdControlPoint(string id)
            : base(id)
        {
        }

        #endregion
    }
}
