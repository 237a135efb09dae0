using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands
{
    // try not to make any conclusions as to whether the occurrence is on schema or not - occurrence actions can be designer or schema opened and can call on schema occurrences
    // this class will do for every occurrence object model stuff - e.g. create occurrence, make connections, etc
    public abstract class CmdD3DCreatePlaceOccRecordable : CmdD3DCreateOccRecordable
    {
        protected CmdD3DCreatePlaceOccRecordable()
        {
            // for serialization only
        }

        protected CmdD3DCreatePlaceOccRecordable(FlexBaseOrganizer org) : base(org)
        {
        }

        /// <summary>
        /// Placing happens before the base call, so the tree view stays frozen and the wait cursor
        /// stays on until placing is done.
        /// </summary>
        protected override void AfterLoadAttach()
        {
            PlaceOccurrence();
            base.AfterLoadAttach();
        }

        protected abstract void PlaceOccurrence();  // implemented at the descendants

        /// <summary>
        /// Descendants call this once placing is complete; Finish reattaches graphics and snapshots
        /// relations for redo.
        /// </summary>
        protected void OnOccPlaced()
        {
            Finish();
        }

        // description key of the user input request for the part
        protected virtual string CsdGuidVer
        {
            get { return "csdGuidSelectLibPart"; }  // request for a guid that resolves a part from library
        }

        // csd used for occurrence selection
        protected virtual string CsdOccSel
        {
            // Null means the occurrence selection request gets no description key.
            get { return null; }  // occurrence selection request
        }
    }
}
