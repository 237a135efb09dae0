/*
 * Replaces one side of the relations between two occurrences with a third occurrence, as a
 * recordable, undoable command. Three occurrence requests run in order: first the master, then the
 * slave, whose relations to the master are captured into _relData, then the new occurrence, after
 * which Redo and Finish run. Redo removes the old master–slave relations and lets the subclass
 * rebuild each captured relation with the new occurrence. Undo removes what was built and re-adds
 * the captured relations. CmdOccSwapSlaveInRelation puts the new occurrence in the slave role, and
 * CmdOccSwapMasterInRelation puts it in the master role.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;


namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{

    public abstract class CmdOccSwapInRelationBase : BaseRecordableOccCommand
    {

        /// <summary>
        /// Filled by the data requests in order. Redo and Undo enumerate _relData without a null
        /// check, so it must be set before they run.
        /// </summary>
        protected BaseOccurrence _masterOcc = null;
        protected IEnumerable<IRelation> _relData = null;
        protected BaseOccurrence _newOccurrence = null;

        protected abstract void CreateRelation(BaseOccurrence masterOcc, IRelation rel, BaseOccurrence newOccurrence);
        protected abstract void RemoveCreatedRelations(BaseOccurrence oldMaster, BaseOccurrence oldSlave, BaseOccurrence newOcc);

        protected CmdOccSwapInRelationBase() {;}

        protected CmdOccSwapInRelationBase(FlexBaseOrganizer org) : base(org) { ;
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new OccurrenceRequest(this, "OccurrenceMaster",
                                                (BaseOccurrence[] m) => 
                                                            { _masterOcc = m.FirstOrDefault();},
                                                _org, OccurrenceRequest.CreateArgs(_org));

            // Uses _masterOcc from the first request, so the requests must answer in this order.
            // ToList snapshots the relations before Redo removes them.
            yield return new OccurrenceRequest(this, "OccurrenceSlave",
                                                (BaseOccurrence[] s) => {_relData = _org.GetRelations(_masterOcc, s.FirstOrDefault(), false).ToList();},
                                                _org, OccurrenceRequest.CreateArgs(_org));

            yield return new OccurrenceRequest(this, "Occurrence",
                                                (BaseOccurrence[] nr) => {_newOccurrence = nr.FirstOrDefault();
                                                                          // Redo runs here directly, so the swap takes effect
                                                                          // as soon as the third occurrence is picked.
                                                                          Redo(); Finish();},
                                                _org, OccurrenceRequest.CreateArgs(_org));
        }

        public override void Redo()
        {
            // Each relation's GetObject is treated as the slave. All relations between the master
            // and that slave are removed before new ones are made.
            _relData.Select(r => r.GetObject() as BaseOccurrence).ForEach(s => _org.RemoveOccRelations(_masterOcc, s));
            _relData.ForEach(rel => CreateRelation(_masterOcc, rel, _newOccurrence));
            base.Redo();
        }

        public override void Undo()
        {
            // Only the first non-null slave is passed, so the subclass removes relations for that
            // one slave.
            RemoveCreatedRelations(_masterOcc, _relData.Select(r => r.GetObject() as BaseOccurrence).WhereNotNull().FirstOrDefault(), _newOccurrence);
            // Re-adds each captured relation with its original type, order, supported actions and
            // tree visibility.
            _relData.ForEach(rel => AddRelation(_masterOcc, rel.GetObject() as BaseOccurrence, rel));
            base.Undo();
        }

        protected void AddRelation(BaseOccurrence master, BaseOccurrence slave, IRelation relData)
        {
            // A null master, slave or relation makes the call a no-op, for example when a
            // relation's object is not a BaseOccurrence.
            if (master == null || slave == null || relData == null)
                return;
            _org.AddOccOccRelation(master, slave, relData.Type, relData.Order, relData.RelationSupportedActions, relData.TreeViewVisible);
        }
    }

    [CommandRecord("SwapRelS")]
    public class CmdOccSwapSlaveInRelation : CmdOccSwapInRelationBase
    {
        public CmdOccSwapSlaveInRelation() { /* Needed for recorder*/}
        public CmdOccSwapSlaveInRelation(FlexBaseOrganizer org) : base(org) { }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdOccSwapSlaveInRelation(_org);
        }

        protected override void CreateRelation(BaseOccurrence masterOcc, IRelation rel, BaseOccurrence newOccurrence)
        {
            // masterOcc stays the master, and the new occurrence is made the slave.
            AddRelation(masterOcc, newOccurrence, rel);
        }


        protected override void RemoveCreatedRelations(BaseOccurrence oldMaster, BaseOccurrence oldSlave, BaseOccurrence newOcc)
        {
            _org.RemoveOccRelations(oldMaster, newOcc);
        }
    }

    [CommandRecord("SwapRelM")]
    public class CmdOccSwapMasterInRelation : CmdOccSwapInRelationBase
    {
        public CmdOccSwapMasterInRelation() { /* Needed for recorder*/}
        public CmdOccSwapMasterInRelation(FlexBaseOrganizer org) : base(org) { }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdOccSwapMasterInRelation(_org);
        }

        protected override void CreateRelation(BaseOccurrence masterOcc, IRelation rel, BaseOccurrence newOccurrence)
        {
            AddRelation(newOccurrence, rel.GetObject() as BaseOccurrence, rel);
        }



        protected override void RemoveCreatedRelations(BaseOccurrence oldMaster, BaseOccurrence oldSlave, BaseOccurrence newOcc)
        {
            _org.RemoveOccRelations(newOcc, oldSlave);
        }
    }
}
