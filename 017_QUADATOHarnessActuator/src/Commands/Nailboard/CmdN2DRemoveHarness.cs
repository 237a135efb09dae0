/*
 * Removes nailboard free objects from their harness. Each object loses every relation to the
 * drawing points that master it and its link to its derivation root, and its tree view entry is
 * reloaded. The objects come either from a list given to the constructor or, without one, from a
 * selection operator that raises an event once the user has picked them. Both routes end in the
 * same removal routine, which records what it took away. Undo uses that record to add the
 * relations and the derivation link back, and Redo repeats the removal against the drawing's
 * current state.
 */
using QUADATO.Harness.ProjectCore;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DRemoveHarness : BaseN2DActionCmd
    {
        #region Fields
        /// <summary>
        /// Keyed by free object id. Each value holds two ids: the first position that had relations
        /// to the object, and the derivation root the object left. Either id is null when there was
        /// none.
        /// </summary>
        protected Dictionary<string, string[]> _changedObjIDs; //collect changedid so that undo can find the occurrence based on the same harness
        /// <summary>
        /// When this is null, ChangeHarness lets the user pick the objects through the selection
        /// operator instead.
        /// </summary>
        protected List<IDrawingFreeObject> _occFreeObjects;
        /// <summary>
        /// Maps each free object id to the relations removed between it and its positions, each
        /// with the id of its position, so that undo adds the same relations back.
        /// </summary>
        private Dictionary<string, List<KeyValuePair<string, IRelation>>> _removedRelations;
        #endregion
        #region Constructor
        public CmdN2DRemoveHarness(Flex2DDrawing drawing) : base(drawing)
		{
			_repeatable = false;
        }

        public CmdN2DRemoveHarness(Flex2DDrawing drawing, List<IDrawingFreeObject> freeObjectsToRemove)
            : this(drawing)
        {
            this._occFreeObjects = freeObjectsToRemove;
        }

        #endregion

        #region Public Properties
        public override void Dispose()
        {
            // Releases the selection operator and unhooks its handler before the base dispose, but
            // only while the command is not yet disposed.
            if (!_disposed)
            {
                CancelOps();
            }

            base.Dispose();
        }
        #endregion

        #region Base wrap methods
        public override void Execute()
        {
            // Other running and suspended commands are stopped before this one starts. A null
            // invoker skips that step.
            _invoker?.KillAllRunningAndSuspendedCommands(this);

            base.Execute();
            // Only after the base execution does the removal begin, either at once from the given
            // list or by waiting for a selection.
            ChangeHarness(); 
        }

        #endregion
        #region ICommand methods

        #region NamedCommand methods

        public override string UndoName { get => "RemoveObjectHarness"; set { } }

        public override string UndoDescription
        {
            get
            {
                // Appends every changed object id after the prefix. For example, ids A and B give
                // "Objects: A B". Before any removal the text is the prefix alone.
                string ss = "Objects:";

                if (_changedObjIDs != null)
                {
                    foreach(var id in _changedObjIDs.Keys)
                    {
                        ss += " " + id;
                    }
                }
                return ss;
            }

            set
            {
                
            }
        }
        #endregion

        public override void Undo()
        {
            //restores the harness relations of the framed occurrences
            foreach (KeyValuePair<string, string[]> pair in _changedObjIDs)
            {
                // Objects that no longer resolve by id are skipped.
                IDrawingFreeObject freeObject = SelfControler<BaseOccurrence>.FindInstance(pair.Key) as IDrawingFreeObject;
                if (freeObject != null)
                {
                    //after drawing/harness are initialized, need two items to update:
                    //1. drawing nodes
                    //2. treeview
                    if (pair.Value.GetLength(0) == 2 && pair.Value[0] != null)
                    {
                        // Restoring needs a recorded position that still exists. An object that
                        // had no position relations is left as it is, even if it had a derivation
                        // root.
                        IDrawingPoint position = SelfControler<BaseOccurrence>.FindInstance(pair.Value[0]) as IDrawingPoint;
                        IDrawingDerivationRoot derivation = pair.Value[1] != null ? SelfControler<BaseOccurrence>.FindInstance(pair.Value[1]) as IDrawingDerivationRoot : null;

                        if (position != null)
                        {
                            // Every relation removed between the object and its positions is
                            // added back as it was.
                            foreach (KeyValuePair<string, IRelation> removed in _removedRelations[pair.Key])
                            {
                                // Each saved relation is added back from the position it was
                                // recorded against, with its original type, order, supported
                                // actions and tree view visibility. Positions that no longer
                                // resolve are skipped.
                                if (SelfControler<BaseOccurrence>.FindInstance(removed.Key) is BaseOccurrence master)
                                    _drawing.AddOccOccRelation(master, (BaseOccurrence)freeObject, removed.Value.Type, removed.Value.Order, removed.Value.RelationSupportedActions, removed.Value.TreeViewVisible);
                            }
                            if (derivation != null)
                            {
                                // The derivation link is restored with the first recorded position
                                // as its point.
                                _drawing.AddDrawingDerivationRootRelation(derivation, freeObject, position, false);
                            }
                            UpdateTreeview((BaseOccurrence)freeObject);
                        }
                    }
                }
            }
        }

        public override void Redo()
        {
            //removes the harness of the framed occurrences again
            foreach (string idFreeObject in _changedObjIDs.Keys)
            {
                // Positions are found again from the current drawing rather than from the recorded
                // ids, so Redo removes relations to whatever positions master the object now.
                IDrawingFreeObject freeObject = SelfControler<BaseOccurrence>.FindInstance(idFreeObject) as IDrawingFreeObject;
                if (freeObject != null)
                {
                    //harness connections to position
                    foreach (IDrawingPoint position in _drawing.GetMasterOccsIs<IDrawingPoint>((BaseOccurrence)freeObject).ToList())
                    {
                        _drawing.RemoveOccRelations((BaseOccurrence)position, (BaseOccurrence)freeObject);
                    }

                    IDrawingDerivationRoot derivation = freeObject.GetDerivationRootOccurrence();
                    if (derivation != null)
                    {
                        _drawing.RemoveDrawingDerivationRootRelation(derivation, freeObject);
                        // The tree view is reloaded only when a derivation link was removed.
                        UpdateTreeview((BaseOccurrence)freeObject);
                    }
                }
            }
        }

        #endregion

        #region Protected

        /// <summary>
        /// The copy gets only the drawing, so it has no preset objects and will let the user
        /// select.
        /// </summary>
        public override object Clone()
        {
            //Commands are reusable and should have the full state of the corresponding operator (at least all state 
            //that can be changed by the user and changes the outcome of the operator)
            return new CmdN2DRemoveHarness(this._drawing);
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            return "csdRemoveHrns";
        }

        /// <summary>
        /// Virtual factory for the selection operator that is used when no objects were passed in.
        /// </summary>
        protected virtual OpN2DRemoveFromDerivationRoot GetOperator()
        {
            return new OpN2DRemoveFromDerivationRoot(_drawing);
        }

        protected void UpdateTreeview(BaseOccurrence occ)
		{
            _drawing.ReloadOccInTreeview(occ, HandleTreeviewUpdate);

        }

        protected override void CancelOps()
        {
            // Unhooks the selection handler before detaching and disposing the operator, then
            // clears the field so that a second call does nothing.
            if (_OpAction != null)
            {
                (_OpAction as OpN2DRemoveFromDerivationRoot).OccSelected -= new OpN2DRemoveFromDerivationRoot.OpSelectOccEventHandler(OpMan_OccSelected);
                _OpAction.Detach();
                _OpAction.Dispose();
                _OpAction = null;
            }
        }
        
        /// <summary>
        /// Method according to Remove() in 3D
        /// </summary>
        protected virtual void ChangeHarness()
        {
            if (_occFreeObjects == null)
            {
                // The operator reports the user's pick through OccSelected and starts from
                // whatever is already preselected.
                _OpAction = GetOperator();
                (_OpAction as OpN2DRemoveFromDerivationRoot).OccSelected += new OpN2DRemoveFromDerivationRoot.OpSelectOccEventHandler(OpMan_OccSelected);
                (_OpAction as OpN2DRemoveFromDerivationRoot).ConnectToPreselectedObject();
            }
            else
            {
                RemoveFreeObjectsFromHarness(_occFreeObjects);
            }
        }
        private void RemoveFreeObjectsFromHarness(List<IDrawingFreeObject> freeObjects)
        {
            // Each call starts fresh records, so Undo and Redo cover only the last removal.
            _changedObjIDs = new Dictionary<string, string[]>();
            _removedRelations = new Dictionary<string, List<KeyValuePair<string, IRelation>>>();

            //removing harness
            foreach (IDrawingFreeObject freeObject in freeObjects)
            {
                // Both slots start null and stay null when the object has no position or no
                // derivation root.
                string[] changedHarnessIDs = new string[2];
                changedHarnessIDs[0] = null;
                changedHarnessIDs[1] = null;
                List<KeyValuePair<string, IRelation>> removedRelations = new List<KeyValuePair<string, IRelation>>();

                // The masters are copied into a list before the loop removes the relations they
                // were found through.
                foreach (IDrawingPoint position in _drawing.GetMasterOccsIs<IDrawingPoint>((BaseOccurrence)freeObject).ToList())
                {
                    // All relations are removed here, as in Redo, and kept for Undo.
                    removedRelations.AddRange(_drawing.GetRelations((BaseOccurrence)position, (BaseOccurrence)freeObject, true).Select(relation => new KeyValuePair<string, IRelation>(position.ID, relation)));
                    _drawing.RemoveOccRelations((BaseOccurrence)position, (BaseOccurrence)freeObject);
                    // Only the first position is recorded in the id pair. For example, positions
                    // P1 and P2 store P1, while the saved relations cover both.
                    if (changedHarnessIDs[0] == null)
                    {
                        changedHarnessIDs[0] = position.ID;
                    }
                }

                IDrawingDerivationRoot derivation = freeObject.GetDerivationRootOccurrence();
                if (derivation != null)
                {
                    _drawing.RemoveDrawingDerivationRootRelation(derivation, freeObject);
                    changedHarnessIDs[1] = derivation.ID;
                    UpdateTreeview((BaseOccurrence)freeObject);
                }
                // Dictionary.Add throws on a repeated key, so a list that holds the same object
                // twice stops here.
                _changedObjIDs.Add(freeObject.ID, changedHarnessIDs);
                _removedRelations.Add(freeObject.ID, removedRelations);
            }

            // Finish is called only after both records for every object are stored.
            Finish();
        
        }
        #endregion

        #region Event Operator Handler

        /// <summary>
        /// Called by the remove operator when the objects to remove from the harness have been selected
        /// </summary>
        protected virtual void OpMan_OccSelected(object sender, OpSelectOccEventArgs<IDrawingOccurrence> e)
        {
            // Logs the stage and the selected occurrence's name and id, writing "NULL" when there
            // is none.
            Log.WriteVerbose("CmdPtSelected: {0}, SelPtName: {1}, SelPtID: {2}", _stage.ToString(), 
                e.SelectedOcc != null ? e.SelectedOcc.Name : "NULL", 
                e.SelectedOcc != null ? e.SelectedOcc.ID : "NULL");
            // The removal works on the operator's whole list of free objects, not only on the
            // occurrence named in the event.
            List<IDrawingFreeObject> freeObjects = (_OpAction as OpN2DRemoveFromDerivationRoot).Free2DObjects;
            RemoveFreeObjectsFromHarness(freeObjects);
            
        }
        #endregion
	}
}
