/*
 * Exposes a signal device occurrence purely through its connectable-object base class and adds no
 * members of its own; only code in the same assembly can construct it from an ID.
 */
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Represents signal device.
    /// </summary>
    public class OccNbSignalDevice : BaseNbConnectableObject
    {
        internal OccNbSignalDevice(string id) : base(id)
        {
        }
    }
}
