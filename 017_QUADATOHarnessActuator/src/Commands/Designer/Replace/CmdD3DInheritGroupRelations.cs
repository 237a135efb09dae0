/*
 * Copies the virtual group memberships of one occurrence onto another as a recordable command. It
 * requests two occurrences in order, the source first and then the destination. Choosing the
 * destination works out the groups the source belongs to that the destination lacks, applies them
 * through Redo and finishes at once. Undo removes the relations between those groups and the
 * destination, and on success the destination is exposed as the chain output for a following
 * command.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;
using static QUADATO.Harness.ImportExport.Modeller;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Common;

using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;


namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    [CommandRecord("InheritGroupRelations")]
    public class CmdD3DInheritGroupRelations : BaseRecordableOccCommand, ICommandChainDataOutput
    {
        private BaseOccurrence _sourceOcc;
        private BaseOccurrence _destOcc;
        private List<IVirtualOccGroupMaster> _virtualGroups;
        private TypeSwitch _addRelationSwitch;
        
        public CmdD3DInheritGroupRelations()
        {
            Init();
        }

        public CmdD3DInheritGroupRelations(IGraphicsControl ctrl) : base(ctrl)
        {
            Init();
        }

        public CmdD3DInheritGroupRelations(FlexBaseOrganizer org) : base (org)
        {
            Init();
        }

        private void Init()
        {
            // Each group master type is mapped to the constructor that links it with the
            // destination. The lambdas read _destOcc when they are evaluated, not when they are
            // built, so it must be set before Redo runs. Any other group type triggers a failure
            // report.
            _addRelationSwitch = new TypeSwitch()
                .Case<OccHarness>(harness => RelationsContructor.CreateHarnessRelation(_destOcc, harness))
                .Case<OccCableUnit>(cu => RelationsContructor.CreateCableUnitRelation(cu, _destOcc))
                .Case<OccComplexEntity>(ce => RelationsContructor.CreateComplexEntityRelation(ce, _destOcc))
                .Default(grp => RedPillMod.FailByPET("CmdD3DInheritGroupRelations: Unknown group {0}".FormatMe(grp)));
        }

        public BaseOccurrence SourceOcc { get { return _sourceOcc; } }
        public BaseOccurrence DestOcc { get { return _destOcc; } }

        public object OutputObject
        {
            get
            {
                // The output is null unless the command finished successfully, so a chained
                // command receives no occurrence after a break.
                if (_cmdStatus == Core.Commands.CommandStatus.FINISHED_SUCCESSFUL)
                {
                    return DestOcc;
                }
                return null;
            }
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // Only the first selected occurrence is kept, and an empty selection leaves the source
            // null.
            yield return new OccurrenceRequest(this, "SourceOccurrence", (occ) => { _sourceOcc = occ.FirstOrDefault(); }, _org, OccurrenceRequest.CreateArgs(_org));
            yield return new OccurrenceRequest(this, "Occurrence", HandleDestinationOccSelected, _org, OccurrenceRequest.CreateArgs(_org));
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DInheritGroupRelations();
        }

        public override void Redo()
        {
            _virtualGroups.ForEach(_addRelationSwitch.Evaluate);
            base.Redo();
        }

        public override void Undo()
        {
            // Only groups that are BaseOccurrence instances are unlinked from the destination;
            // groups of other types are skipped.
            _virtualGroups.OfType<BaseOccurrence>().ForEach((m) => Organizer.RemoveOccRelations(m, _destOcc));
            base.Undo();
        }

        private void HandleDestinationOccSelected(BaseOccurrence[] occ)
        {
            _destOcc = occ.FirstOrDefault();
            // This is a set difference. For example, if the source is in harness H and cable unit
            // C and the destination is already in H, the result is just C, so existing relations
            // are not added twice. It relies on the source request having already set _sourceOcc.
            _virtualGroups = GetGroupMasters(_sourceOcc).Except(GetGroupMasters(_destOcc)).ToList();
            Redo();
            Finish();
        }

        private IEnumerable<IVirtualOccGroupMaster> GetGroupMasters(BaseOccurrence occ)
        {
            return Organizer.GetMasterOccsIs<IVirtualOccGroupMaster>(occ);
        }
    }
}
