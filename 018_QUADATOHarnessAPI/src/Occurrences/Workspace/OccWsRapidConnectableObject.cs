using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Occurrence class represents interface for creation and editing of rapid connectable object occurrence.
    /// </summary>
    public class OccWsRapidConnectableObject : BaseWsRapidConnectableObject, IOccRapidConnectableObject
    {
        /// <summary>
        /// Initializes an instance of <see cref="OccWsRapidConnectableObject"/> with the passed id.
        /// </summary>
        /// <param name="id">Fully qualified id of a rapid connectable object occurrence (for instance "ConnectableObject_1_2").
        /// ID must match the ID of an existing occurrence in the project file if it is to be opened. If there is a need to add a
        /// new rapid connectable object occurrence, the ID must contain only child index number (such as "#2"). New connectable object will be added inside a new parent instance.
        /// If the ID does not match the requirements, an exception will be thrown.</param>
        internal OccWsRapidConnectableObject(string id)
            : base(id)
        {

        }

        /// <summary>
        /// ICableUnitAddable implementation
        /// </summary>
        public IOccCableUnit CableUnit => this.GetCableUnit();
    }
}
