/*
 * Moves the relations that tie an occurrence to one master over to another master, as an undoable
 * command. Execute reads the relations between the old master and the occurrence once, then
 * applies them through Redo. Redo copies each relation to the new master, keeping its type, order,
 * supported actions and tree-view visibility, and then removes the old master's relations. Undo
 * does the reverse and rebuilds the old relations from the same record.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    public class CmdD3DSwitchOccurrenceMasterRelations : CmdBasePointOcc
    {
        #region Constructors

        public CmdD3DSwitchOccurrenceMasterRelations(FlexDesigner designer,
            BaseOccurrence occurrence,
            BaseOccurrence oldMaster,
            BaseOccurrence newMaster) : base(designer) {
            _oldMaster = oldMaster;
            _newMaster = newMaster;
            _occurrence = occurrence;
        }

        #endregion Constructors

        #region Fields

        private BaseOccurrence _oldMaster;
        private BaseOccurrence _newMaster;
        private BaseOccurrence _occurrence;
        /// <summary>
        /// Recorded once in Execute and reused by every later Undo and Redo.
        /// </summary>
        private IEnumerable<IRelation> _masterRelations;

        #endregion Fields

        #region Methods

        public override void Execute() {
            base.Execute();
            // Read before Redo runs, because Redo removes these relations from the old master.
            _masterRelations = Designer.GetRelations(_oldMaster, _occurrence, true);
            Redo();
            Finish();
        }

        public override void Dispose() {
            base.Dispose();
            _oldMaster = null;
            _newMaster = null;
            _occurrence = null;
            _masterRelations = null;
        }

        public override void Undo() {
            base.Undo();
            // The guard comes after base.Undo, so the base still runs when the fields are null,
            // for example after Dispose.
            if (_masterRelations == null || _oldMaster == null || _newMaster == null || _occurrence == null) return;

            // Only the master and occurrence pair is passed to RemoveOccRelations, not the
            // recorded relations.
            Designer.RemoveOccRelations(_newMaster, _occurrence);
            _masterRelations?.ForEach(r =>
                Designer.AddOccOccRelation(_oldMaster, _occurrence, r.Type, r.Order, r.RelationSupportedActions,
                    r.TreeViewVisible));
        }

        public override void Redo() {
            base.Redo();
            if (_masterRelations == null || _oldMaster == null || _newMaster == null || _occurrence == null) return;

            // The new master's relations are added before the old master's are removed, the
            // reverse of the order in Undo.
            _masterRelations?.ForEach(r =>
                Designer.AddOccOccRelation(_newMaster, _occurrence, r.Type, r.Order, r.RelationSupportedActions,
                    r.TreeViewVisible));
            Designer.RemoveOccRelations(_oldMaster, _occurrence);
        }

        #endregion Methods
    }
}
