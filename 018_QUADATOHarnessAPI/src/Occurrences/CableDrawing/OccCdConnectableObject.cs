/*
 * A cable drawing connectable object identified by an occurrence ID string, with no members beyond
 * those of BaseCdConnectableObject.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Connectable Object.
    /// </summary>
    public class OccCdConnectableObject : BaseCdConnectableObject
    {
        /// <summary>
        /// Because this constructor is internal, only this assembly can create instances.
        /// </summary>
        internal OccCdConnectableObject(string id) 
            : base(id)
        {
        }
    }
}
