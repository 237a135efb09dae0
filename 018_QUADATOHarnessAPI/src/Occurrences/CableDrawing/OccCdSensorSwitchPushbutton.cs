/*
 * A cable drawing sensor switch pushbutton type with no members of its own. Its internal
 * constructor passes the occurrence ID to BaseCdConnectableObject, so only code in this assembly
 * can create instances.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Sensor switch pushbutton.
    /// </summary>
    public class OccCdSensorSwitchPushbutton : BaseCdConnectableObject
    {
        internal OccCdSensorSwitchPushbutton(string id) : base(id)
        {
        }
    }
}
