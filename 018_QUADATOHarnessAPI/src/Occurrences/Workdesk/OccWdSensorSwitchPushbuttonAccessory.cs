/*
 * Exposes a connector accessory occurrence as IOccSensorSwitchPushbuttonAccessory, adding no
 * members beyond those inherited from OccWdConnectorAccessory.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// OccWdSensorSwitchPushbuttonAccessory class.
    /// </summary>
    public class OccWdSensorSwitchPushbuttonAccessory : 
        OccWdConnectorAccessory, 
        IOccSensorSwitchPushbuttonAccessory
    {
        #region Constructors

        /// <summary>
        /// Internal: only this assembly can create instances, and the id passes unchanged to the
        /// base constructor.
        /// </summary>
        internal OccWdSensorSwitchPushbuttonAccessory(string id) : base(id) { }

        #endregion
    }
}
