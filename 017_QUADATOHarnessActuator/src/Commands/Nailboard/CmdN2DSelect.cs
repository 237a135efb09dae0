/*
 * Adapts the generic 2D select command to a nailboard. It uses an OpN2DSelect operator and listens
 * to its transform, modify and selection events. After a drag, those handlers collect the commands
 * of related objects and attach them to the property-storage command that goes through the
 * invoker. Deleting is blocked between the start and the end of a drag. Cut and copy are always
 * disabled. After every undo and redo the operator refreshes its link relations.
 */
using System;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Selection;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DSelect : Cmd2DSelect
    {
        /// <summary>
        /// Nailboard that supplies the selection set, the occurrence lookup by renderable and the
        /// related-object commands.
        /// </summary>
        private FlexNailboard _nailboard;

        /// <summary>
        /// Points the clipboard, delete, undo, redo and highlight actions at help pages; the
        /// clipboard actions may not exist, so they are null-checked, while the others are assumed
        /// to be set by the base constructor.
        /// </summary>
        public CmdN2DSelect(FlexNailboard nailboard, IPropertyReflectionEditor propEditor)
            : base(nailboard.CurrentView, propEditor)
        {
            _nailboard = nailboard;

            if (acCopy != null)
            {
                acCopy.HelpTopic = "common_commands.htm";
            }

            if (acCut != null)
            {
                acCut.HelpTopic = "common_commands.htm";
            }

            if (acPaste != null)
            {
                acPaste.HelpTopic = "common_commands.htm";
            }

            actDelete.HelpTopic = "common_commands.htm";

            actUndo.HelpTopic = "common_commands.htm";

            actRedo.HelpTopic = "common_commands.htm";

            _ActHighlight.HelpTopic = "nlb_object_control_commands.htm";
        }

        /// <summary>
        /// The event handlers below cast _OpWorker to OpN2DSelect, so they depend on this operator
        /// type.
        /// </summary>
        protected override Op2DSelect GetOperator()
        {
            return new OpN2DSelect(_nailboard, _propeditor);
        }

        /// <summary>
        /// Overridden with an empty body, so this command sets up no clipboard actions.
        /// </summary>
        protected override void SetUpClipboardActions()
        {
        }

        /// <summary>
        /// Subscribes when on is true and unsubscribes the same handlers when it is false, so
        /// repeated on/off pairs do not stack handlers; the base events are handled last in both
        /// cases.
        /// </summary>
        protected override void AttachEvents(bool on)
        {
            if (_OpWorker != null)
            {
                if (on)
                {
                    if (_invoker != null)
                    {
                        _invoker.AfterCmdUndo += Invoker_AfterCmdUndo;
                        _invoker.AfterCmdRedo += Invoker_AfterCmdRedo;
                    }
                    ((Op2DSelect) _OpWorker).ObjectTransform += CmdN2DBasic_ObjectTransform;
                    ((Op2DSelect) _OpWorker).ObjectModify += CmdN2DBasic_ObjectModify;
                    ((OpN2DSelect) _OpWorker).ObjectSelectionChanged += CmdN2DSelect_ObjectSelectionChanged;
                }
                else
                {
                    if (_invoker != null)
                    {
                        _invoker.AfterCmdUndo -= Invoker_AfterCmdUndo;
                        _invoker.AfterCmdRedo -= Invoker_AfterCmdRedo;
                    }

                    ((Op2DSelect) _OpWorker).ObjectModify -= CmdN2DBasic_ObjectModify;
                    ((Op2DSelect) _OpWorker).ObjectTransform -= CmdN2DBasic_ObjectTransform;
                    ((OpN2DSelect) _OpWorker).ObjectSelectionChanged -= CmdN2DSelect_ObjectSelectionChanged;
                }
            }

            base.AttachEvents(on);
        }

        /// <summary>
        /// Deletes the whole current selection as one CmdN2DDeleteOcc run through the invoker; an
        /// empty selection does nothing.
        /// </summary>
        protected override void actDelete_Execute(object sender, EventArgs e)
        {
            if (_nailboard.SelectSet.Count > 0)
            {
                _invoker.ExecuteCommand(new CmdN2DDeleteOcc(_nailboard, _graphicsControl, _nailboard.SelectSet, true));
            }
        }

        /// <summary>
        /// The incoming flag counts only when the selection set is null; otherwise delete is
        /// enabled when the selection is not empty, no selected item has Delete among its disabled
        /// actions, and delete is not blocked by a drag. Example: if the second of three items
        /// disables Delete, the loop stops there and delete is disabled.
        /// </summary>
        protected override void TestDeleteCutCopy(bool en)
        {
            bool deleteActionTest = true;
            if (_nailboard.SelectSet != null)
            {
                en = _nailboard.SelectSet.Count > 0;
                // odstraneni se glaguje jenom v pripade ze vsechny OBJEKTY dovoluji vykonani akce
                foreach (var item in _nailboard.SelectSet)
                {
                    bool actDeleteTest = ((item.DisabledActions & OccurrenceActionType.Delete) !=
                                          OccurrenceActionType.Delete);
                    deleteActionTest &= actDeleteTest && !_blockDelete;
                    if (!deleteActionTest)
                        break;
                }
            }

            deleteActionTest &= en;

            // Enabled is written only when it changes, which avoids needless updates to the
            // action.
            if (actDelete.Enabled != deleteActionTest)
                actDelete.Enabled = deleteActionTest;

            //copy a cut nelze na nailboardu pouzit a proto je vzdy docasne disablovan
            en = false;

            if (acCut != null)
            {
                if (acCut.Enabled != en)
                    acCut.Enabled = en;
            }

            if (acCopy != null)
            {
                if (acCopy.Enabled != en)
                    acCopy.Enabled = en;
            }
        }

        /// <summary>
        /// Each selection change re-runs the enable test on the new selection.
        /// </summary>
        protected void CmdN2DSelect_ObjectSelectionChanged(object sender, EventArgs e)
        {
            TestDeleteCutCopy(true);
        }

        /// <summary>
        /// Runs at the start of a grip drag: it records an EndModify snapshot of the grabbed
        /// occurrence before anything moves.
        /// </summary>
        protected void CmdN2DBasic_ObjectModify(object sender, EventArgs<R2DGripPoint> e)
        {
            Log.WriteVerbose("CmdObjModify: " + ToString());

            if (e.Object != null && e.Object.Renderable != null)
            {
                var occ =  _nailboard.GetOccurrenceByRndr(e.Object.Renderable) as OccBaseNailboard;

                if (occ != null)
                {
                    _nailboard.ForceInternalSnapshotBuilding(occ, occ.ID, RelationAction.EndModify,
                        occ.GetModifySignalData(true, null));
                }

            }
        }

        /// <summary>
        /// Runs during a grip drag: delete is blocked, and the related objects' commands are
        /// executed straight away, without the invoker, so linked items follow live; the handler is
        /// disposed after it runs.
        /// </summary>
        protected override void CmdN2DBasic_ObjectModifying(object sender, EventArgs<R2DGripPoint> e)
        {
            if (e.Object != null && e.Object.Renderable != null)
            {
                BlockDelete(true);
                var occ = _nailboard.GetOccurrenceByRndr(e.Object.Renderable) as OccBaseNailboard;

                if (occ != null)
                {
                    var cmdMulti = new CmdOccMultiCmdHandler(_nailboard, false, false, false);
                    cmdMulti.CreateCommandsFromRelActionItem(_nailboard.InvokeRelatedObjectsOcc(occ, occ.ID,
                        RelationAction.EndModify, occ.GetModifySignalData(false, null), false));
                    cmdMulti.Execute();
                    cmdMulti.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs at the end of a grip drag and sends one undoable command through the invoker; a
        /// drag without a grip renderable is left to the base class.
        /// </summary>
        protected override void Cmd2DBasic_ObjectModified(object sender, OpChangeItemGripEventArgs e)
        {
            Log.WriteVerbose("CmdObjModified: " + ToString());

            CmdPropertyStorage cmdGenericProperties = null;

            if (e.Grip != null && e.Grip.Renderable != null)
            {
                var occ = _nailboard.GetOccurrenceByRndr(e.Grip.Renderable) as OccBaseNailboard;

                if (occ != null && occ is IClippableObject)
                {
                    // A negative index means the grip can't clip, so a plain property-storage
                    // command is used instead.
                    int gripIndex = ((IClippableObject)occ).ClippableGripIndex(e.Grip.Options);

                    if (gripIndex >= 0)
                    {
                        int clipIndex = -1;
                        OccBaseNailboard clipLink = null;

                        // Without a clip target, clipLink stays null and clipIndex stays -1.
                        if (e.Clip != null && e.Clip.RndrLink != null )
                        {
                            clipLink = _nailboard.GetOccurrenceByRndr(e.Clip.RndrLink) as OccBaseNailboard;
                            clipIndex = e.Clip.Index;
                        }

                        cmdGenericProperties = new CmdN2DClipOccurrence(_nailboard, clipLink, (IClippableObject)occ, clipIndex, gripIndex);
                        cmdGenericProperties.UndoName = "Modification_Mouse+Clipping";
                    }
                }

                if (cmdGenericProperties == null)
                {
                    cmdGenericProperties = new CmdPropertyStorage(_graphicsControl);
                    cmdGenericProperties.UndoName = "Modification_Mouse";
                }

                string description = "";
                // Builds one label per changed property, e.g. "Wire1(X): Wire1(Y): ".
                foreach (var chgObj in e.ChangedObjects)
                {
                    description += ((BaseTransform2DVHSyncRenderable) chgObj.ParentObject).Name +
                                   "(" + chgObj.PropertyName + "): ";
                }

                cmdGenericProperties.UndoDescription = description;
                cmdGenericProperties.AddChangedItems(e.ChangedObjects);


                // The same related-object call as in the modifying handler, but with the last
                // argument true; the result is attached to the command instead of run at once, so
                // it is undone together with the property change.
                if (occ != null)
                {
                    var rel = _nailboard.InvokeRelatedObjectsOcc(occ, occ.ID, RelationAction.EndModify,
                            occ.GetModifySignalData(false, null), true);
                    var cmdMulti = new CmdOccMultiCmdHandler(_nailboard, false, false, false);
                    cmdMulti.CreateCommandsFromRelActionItem(rel);
                
                    cmdGenericProperties.SetMultiCommand(cmdMulti);
                }

                _invoker.ExecuteCommand(cmdGenericProperties);

                // Lifts the delete block set when the drag started.
                BlockDelete(false);

                return;
            }

            base.Cmd2DBasic_ObjectModified(sender, e);
        }

        /// <summary>
        /// Before a move starts, it takes a StartMove snapshot of every selected nailboard
        /// occurrence.
        /// </summary>
        protected void CmdN2DBasic_ObjectTransform(object sender, EventArgs e)
        {
            Log.WriteVerbose("CmdNObjTransform: " + ToString());

            foreach (OccBaseNailboard nailboard in ((OpN2DSelect)_OpWorker).SelNailOccs)
            {
                _nailboard.ForceInternalSnapshotBuilding(nailboard, nailboard.ID,
                                                            RelationAction.StartMove, nailboard.GetModifySignalData(true, null));
            }
        }

        /// <summary>
        /// Runs during a move: it collects the related-object commands of all selected occurrences
        /// and executes them directly for live feedback, while delete stays blocked.
        /// </summary>
        protected override void Cmd2DBasic_ObjectTransforming(object sender, EventArgs<System.Collections.Generic.List<BaseTransform2DVHSyncRenderable>> e)
        {
            BlockDelete(true);

            var cmdGenericProperties = new CmdPropertyStorage(_graphicsControl);

            var rellist = new System.Collections.Generic.List<DynamicCommandItem>();

            foreach (OccBaseNailboard nailboard in ((OpN2DSelect)_OpWorker).SelNailOccs)
            {
                rellist.AddRange(_nailboard.InvokeRelatedObjectsOcc(nailboard, nailboard.ID,
                                                        RelationAction.StartMove, nailboard.GetModifySignalData(false, null), false));
            }

            var cmdMulti = new CmdOccMultiCmdHandler(_nailboard, false, false, false);
            cmdMulti.CreateCommandsFromRelActionItem(rellist);
            cmdGenericProperties.SetMultiCommand(cmdMulti);

            cmdGenericProperties.Execute();
        }

        protected override void Cmd2DBasic_ObjectTransformed(object sender, OpChangeItemEventArgs e)
        {
            Log.WriteVerbose("CmdNObjTransformed: " + ToString());

            // Builds the command for the moved objects; the related commands from the loop below
            // are attached so the invoker records the move and its effects as one step.
            CmdPropertyStorage cmdGenericProperties = GetCompleteCmdPropStorage(e.ChangedObjects);

            var rellist = new System.Collections.Generic.List<DynamicCommandItem>();

            foreach (OccBaseNailboard nailboard in ((OpN2DSelect)_OpWorker).SelNailOccs)
            {
                rellist.AddRange(_nailboard.InvokeRelatedObjectsOcc(nailboard, nailboard.ID, RelationAction.StartMove, null, true));
            }

            var cmdMulti = new CmdOccMultiCmdHandler(_nailboard, false, false, false);
            cmdMulti.CreateCommandsFromRelActionItem(rellist);
            cmdGenericProperties.SetMultiCommand(cmdMulti);

            _invoker.ExecuteCommand(cmdGenericProperties);

            BlockDelete(false);
        }

        /// <summary>
        /// Undo can change links between objects, so the operator's link relations are rebuilt.
        /// </summary>
        private void Invoker_AfterCmdUndo(object sender, CommandStatusChanges e)
        {
            ((OpN2DSelect)_OpWorker).RefreshLinkRelations();
        }

        /// <summary>
        /// Same rebuild after redo.
        /// </summary>
        private void Invoker_AfterCmdRedo(object sender, CommandStatusChanges e)
        {
            ((OpN2DSelect)_OpWorker).RefreshLinkRelations();
        }
    }
}
