/*
 * Exposes a connector accessory occurrence as IOccConnectableObjectAccessory, taking all behaviour
 * from OccWdConnectorAccessory.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// OccWdConnectableObjectAccessory class.
    /// </summary>
    public class OccWdConnectableObjectAccessory : 
        OccWdConnectorAccessory, 
        IOccConnectableObjectAccessory
    {
        #region Constructors

        /// <summary>
        /// Internal: only this assembly can create instances, and the id passes unchanged to the
        /// base.
        /// </summary>
        internal OccWdConnectableObjectAccessory(string id) : base(id) { }

        #endregion
    }
}
