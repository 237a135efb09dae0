using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.BaseCommands {
    /// <summary>
    /// Creates _count occurrences under a parent along with their sub-entity commands, and supports
    /// undo and redo.
    /// </summary>
    public abstract class CmdD3DCreateOccurrence<T> : CmdD3DBase<T>, ICreateOccCommand where T : BaseOccurrence {
        private bool _firstRun = true;
        protected BaseOccurrence _parentOcc;
        protected Dictionary<BaseOccurrence, int> _relOrder;
        private readonly RelationType _relType;
        private readonly RelationAction[] _relActions;
        private readonly bool _addToTreeview;
        private readonly CmdOccMultiCmdHandler _subCmds;
        private readonly int _count;

        /// <summary>
        /// Constructor of CmdD3DCreateOccurrence.
        /// This command create new occurrence and append it to occurrences in organizer.
        /// </summary>
        /// <param name="designer">Organizer</param>
        /// <param name="parent">Parent for command, so called treeview node</param>
        /// <param name="relation">Type of relation from parent</param>
        /// <param name="actions">Actions to be always executed when command executed.</param>
        /// <param name="addToTreeview">Add occurrence to treeview structure</param>
        /// <param name="count">Coun of copies to be added</param>
        public CmdD3DCreateOccurrence(FlexDesigner designer, BaseOccurrence parent, 
            RelationType relation, RelationAction[] actions, bool addToTreeview, int count)
            : base(designer) {
            _parentOcc = parent;
            _relType = relation;
            _relActions = actions;
            _addToTreeview = addToTreeview;
            _relOrder = new Dictionary<BaseOccurrence, int>();
            _count = count;
            // Sub-commands are collected across all copies and executed together once every copy
            // has been created.
            _subCmds = new CmdOccMultiCmdHandler(_organizer, false, true, false);
        }

        /// <summary>
        /// First execute command by parent methods and check conditions for run.
        /// Then create new occurrence and append it to occurrences in organizer.
        /// Create commands for create subentities occurrences.
        /// </summary>
        public override void Execute() {
            base.Execute();
            // When the conditions fail the command breaks without creating anything.
            if(!TestConditions()) {
                Break();
                return;
            }
            
            for(int i = 0; i < _count; i++) {
                T occ = CreateOccurrence();
                _occurrences.Add(occ);
                _organizer.AddOccurrence(occ);
                occ.AttachGraphics();
                // Occurrences without an entry in _relOrder get relation order 0.
                int order = _relOrder.ContainsKey(occ) ? _relOrder[occ] : 0;
                _organizer.AddOccOccRelation(_parentOcc, occ, _relType, order, _relActions.ToList(), _addToTreeview);

                //Adding Harness relation
                RelationsContructor.CreateHarnessRelation(occ,_parentOcc.GetParentHarness());

                _subCmds.AddCommands(CreateSubCommands(occ));
            }
            _subCmds.Execute();
            _firstRun = false;
            Finish();
        }

        /// <summary>
        /// Undo all command by parent methods and then remove (undo) create subentities occurrences.
        /// At end remove occurrences from organizer and reverse undone register.
        /// </summary>
        public override void Undo() {
            // Sub-entities are undone before their parent occurrences are removed, so nothing
            // refers to an occurrence that is already gone.
            _subCmds.Undo();
            foreach (T o in _occurrences) {
                var occ = ((BaseOccurrence) o);
                occ.DetachGraphics();
                _organizer.RemoveOccurrence(occ);
            }
            base.Undo();
        }

        /// <summary>
        /// Redo all command by parent methods and then redo (not execute first time)
        /// create subentities occurrences.
        /// </summary>
        public override void Redo() {
            foreach (T o in _occurrences) {
                var occ = (BaseOccurrence) o;
                _organizer.AddOccurrence(occ);
                occ.AttachGraphics();
                int order = _relOrder.ContainsKey(occ) ? _relOrder[occ] : 0;
                _organizer.AddOccOccRelation(_parentOcc, occ, _relType, order, _relActions.ToList(), _addToTreeview);
            }
            // Sub-commands that have never run must Execute first; Redo is used only after that.
            if(_firstRun) {
                _subCmds.Execute();
                _firstRun = false;
            }
            else {
                _subCmds.Redo();
            }
            base.Redo();
        }

        /// <summary>
        /// Releases all associated resources.
        /// </summary>
        public override void Dispose() {
            // The created occurrence is disposed only if the command was left undone, because
            // otherwise the organizer still holds it.
            if(_unDone && Occurrence != null) {
                Occurrence.Dispose();
            }
            _subCmds?.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Create sub commands with default list of creation occurrences (EmptyEnumerable)
        /// </summary>
        /// <param name="occ">Parent sub entities</param>
        /// <returns>Commands for call</returns>
        protected virtual IEnumerable<BaseOccCommand<BaseOccurrence>> CreateSubCommands(T occ) {
            return Enumerable.Empty<BaseOccCommand<BaseOccurrence>>();
        }

        #region Command Interface

        protected abstract T CreateOccurrence();

        protected abstract bool TestConditions();

        #endregion

        /// <summary>
        /// Property Occurrence for one copy
        /// </summary>
        public BaseOccurrence CreatedOccurrence {
            get {
                // Falls back to the sorted occurrence only when _occurrences is null, and returns
                // null when both are null.
                return _occurrences != null ? _occurrences.FirstOrDefault() : (_sortedOccs != null ? _sortedOccs.Occurrence : null);
            }
        }
    }
}
