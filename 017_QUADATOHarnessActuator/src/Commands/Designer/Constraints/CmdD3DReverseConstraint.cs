/*
 * Reverses the direction of a simple constraint by swapping its master and slave. The constraint
 * is chosen through a single occurrence request filtered to simple constraints, and the third
 * constructor prepares one occurrence input for it. The selection callback applies the change via
 * Redo and finishes the command, or breaks it when nothing suitable was selected. Redo and Undo
 * both call the same swap, with tree view updates suspended around the work.
 */
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Commands.Designer.Constraints
{
    [CommandRecord("D3DReverseConstraint")]
    public class CmdD3DReverseConstraint : BaseRecordableOccCommand
    {
        #region Constructors

        public CmdD3DReverseConstraint()
        {
        }

        public CmdD3DReverseConstraint(FlexBaseOrganizer org)
            : base(org)
        {

        }

        public CmdD3DReverseConstraint(FlexBaseOrganizer org, OccConstraintSimple occ):this(org)
        {
            PreparedInputs = new List<Input> { RecordableCommandsUtil.GetOccInput(occ) };
        }

        #endregion //Constructors

        public override void Redo()
        {
            // Updates are re-enabled only after the swap, so the tree view is not refreshed
            // between base.Redo and the relation change.
            DisableTreeViewUpdate();
            base.Redo();
            ReverseConstraint(_cstr);
            EnableTreeViewUpdate();
        }

        public override void Undo()
        {
            DisableTreeViewUpdate();
            // The swap runs before base.Undo, mirroring Redo where it runs after base.Redo;
            // swapping the ends a second time restores the original direction.
            ReverseConstraint(_cstr);
            base.Undo();
            EnableTreeViewUpdate();
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new OccurrenceRequest(this, "Occurrence", ss =>
                                                                   {
                                                                       // Only the first simple constraint in the selection
                                                                       // is used.
                                                                       _cstr = ss.OfType<OccConstraintSimple>().FirstOrDefault();
                                                                       if (_cstr != null)
                                                                       {
                                                                           Redo();
                                                                           Finish();
                                                                       }
                                                                       else
                                                                       {
                                                                           Break();
                                                                       }
                                                                   }, _org,
                                               OccurrenceRequest.CreateArgs(_org, false, false, CanSelect));
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DReverseConstraint(_org);
        }

        #region Implementation

        private bool CanSelect(BaseOccurrence obj)
        {
            return obj is OccConstraintSimple;
        }

        /// <summary>
        /// Master and slave are read before the relations are removed. Both of the constraint's
        /// relations are dropped, and one relation is re-added with the two ends passed in reverse
        /// order.
        /// </summary>
        private void ReverseConstraint(OccConstraintSimple cstr)
        {
            var master = cstr.ConstraintMaster;
            var slave = cstr.ConstraintSlave;

            _org.RemoveOccRelations(master, cstr);
            _org.RemoveOccRelations(slave, cstr);

            RelationsContructor.AddConstraintRelation(_org, cstr, slave, master, true);
        }

        #endregion

        #region Private fields
        /// <summary>
        /// Set by the selection callback and reused by every later Redo and Undo.
        /// </summary>
        private OccConstraintSimple _cstr;
        #endregion
    }
}
