/*
 * Creates a new empty cable unit in one step: a request that needs no input calls back, which
 * establishes the occurrence and finishes the command. The unit is built for the organizer taken
 * as a FlexDesigner (null if it is not one) and added with AddAndAttach. Both graphics hooks do
 * nothing, so no graphics are loaded or attached for it.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.CableUnit
{
    [CommandRecord("CreateCableUnit")]
    public class CmdD3DCableUnitCreateR : CmdD3DCreateOccRecordable
    {
        public CmdD3DCableUnitCreateR(FlexBaseOrganizer organizer) : base(organizer) { }
        public CmdD3DCableUnitCreateR() : base() { }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new EmptyRequest(this, FirstPhaseCallback);
        }
        protected override SortedOccurrences CreateOccurrences()
        {
            return new SortedOccurrences()
            {
                Occurrence = new OccCableUnit(Organizer as FlexDesigner)
            };
        }

        protected override void SetupOccurrences()
        {
            AddAndAttach(CreatedOccurrences);
        }

        protected override void LoadGraphics() {  }
        protected override void AttachGraphics() {  }

        /// <summary>
        /// The clone uses the parameterless constructor, so it is created without an organizer.
        /// </summary>
        protected override BaseRecordableCommand CreateClone() => new CmdD3DCableUnitCreateR();

        private void FirstPhaseCallback()
        {
            // The occurrence has to be established before Finish completes the command.
            EstablishOccurrence();
            Finish();
        }
    }
}
