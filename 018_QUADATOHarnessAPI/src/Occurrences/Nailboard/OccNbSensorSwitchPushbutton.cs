/*
 * A concrete nailboard sensor, switch or pushbutton wrapper that adds no members and passes its ID
 * to BaseNbConnectableObject.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using static QUADATO.Harness.API.Exceptions.ExceptionResolver;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Implements OccNbSensorSwitchPushbutton class
    /// </summary>
    public class OccNbSensorSwitchPushbutton : BaseNbConnectableObject
    {
        internal OccNbSensorSwitchPushbutton(string id) : base(id)
        {
        }
    }
}
