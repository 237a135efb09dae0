/*
 * Base command for moving HSegments on a FlexNailboard: Execute stops other commands, takes an
 * operator from the subclass through GetOperator, subscribes to its PointSelected event and its
 * three HSegments move events, connects it to a control point and then shows the action toolbar.
 * Subclasses handle the move events and build storage commands. The move-mode and anchor actions
 * stay disabled until the operator reports a selected point, which sets _centerExist. Picking the
 * anchor action clears that flag and disables them again. CancelOps detaches every handler and is
 * reached from both Dispose and Break, and Break then wakes the commands that were suspended.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.StdProviders;
using DevComponents.DotNetBar;
using QUADATO.Harness.Actuator.Properties;

using QUADATO.Harness.Graphics;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public abstract class BaseN2DMoveHSegmentsCmd : BaseActionCmdSimplePlus
    {
        #region Fields
        /// <summary>
        /// Supplies the view and scene to the base constructor, and its tree view is refreshed when
        /// a point is first selected and on Break.
        /// </summary>
        protected FlexNailboard _nailboard;
        protected Action _actAbort;
        protected Action _actMoveFree, _actMoveHiddenGrid, _actMoveVisibleGrid, _actMoveFreeGrid;
        protected Action _actDefineAnchor, _actDefineAnchorLbl;
        /// <summary>
        /// False until the operator raises PointSelected and reset by the anchor action;
        /// EnableActions copies it onto the move-mode and anchor actions.
        /// </summary>
        protected bool _centerExist;
        protected bool _gripExist;
        #endregion 

        #region Contructors
        /// <summary>
        /// Reads nailboard.CurrentView for both the view and its Scene, so the nailboard and its
        /// current view must be set before construction.
        /// </summary>
        public BaseN2DMoveHSegmentsCmd(FlexNailboard nailboard)
            : base(nailboard.CurrentView, nailboard.CurrentView.Scene)
        {
            _repeatable = false;
            _nailboard = nailboard;
        } 
        #endregion
        #region Call backs
        /// <summary>
        /// These three handlers are attached to the operator in Execute and detached in CancelOps,
        /// so a subclass implementation only receives events between those two calls.
        /// </summary>
        protected abstract void BaseN2DMoveHSegmentsCmd_HSegmentsMove(object sender, EventArgs<BaseN2DMoveHSegmentsOp.SegmentMoveArgs> e);
        protected abstract void BaseN2DMoveHSegmentsCmd_HSegmentsMoving(object sender, EventArgs<BaseN2DMoveHSegmentsOp.SegmentMoveArgs> e);
        protected abstract void BaseN2DMoveHSegmentsCmd_HSegmentsMoved(object sender, EventArgs<BaseN2DMoveHSegmentsOp.SegmentMoveArgs> e); 
        #endregion


        #region Abstract
        /// <summary>
        /// Called once per Execute; the result is cast to BaseN2DMoveHSegmentsOp everywhere, so it
        /// must be that type or a subclass of it.
        /// </summary>
        protected abstract BaseN2DMoveHSegmentsOp GetOperator();
        protected abstract BaseN2DSegmentStorageCmd GetStorageCmd(BaseN2DMoveHSegmentsOp.SegmentMoveArgs args); 
        #endregion


        #region Cmd2DCommand Overrides

        #region Destruction

        /// <summary>
        /// CancelOps runs only while the command is not yet disposed, so the operator's handlers
        /// are detached before base disposal, and a second Dispose skips that step.
        /// </summary>
        public override void Dispose()
        {
            if (!_disposed)
            {
                CancelOps();
            }
            base.Dispose();
        }

        #endregion

        public override void Execute()
        {
            base.Execute();

            // This command is passed to the invoker so the other running and suspended commands
            // are cleared first; Break later calls AwakeSuspendCommands with this command.
            _invoker.KillAllRunningAndSuspendedCommands(this);

            // The operator must be assigned here before the action list is built, because
            // CreateExposedActionList reads its LocalGrid.HelperType to pick the checked radio.
            _OpWorker = GetOperator();
            ((BaseN2DMoveHSegmentsOp)_OpWorker).PointSelected += CmdN2DMoveHSegments_PointSelected;
            ((BaseN2DMoveHSegmentsOp)_OpWorker).HSegmentsMove += BaseN2DMoveHSegmentsCmd_HSegmentsMove;
            ((BaseN2DMoveHSegmentsOp)_OpWorker).HSegmentsMoving += BaseN2DMoveHSegmentsCmd_HSegmentsMoving;
            ((BaseN2DMoveHSegmentsOp)_OpWorker).HSegmentsMoved += BaseN2DMoveHSegmentsCmd_HSegmentsMoved;

            ((BaseN2DMoveHSegmentsOp)_OpWorker).ConnectToControlPoint();

            DoShowActions();
        }

        /// <summary>
        /// Order: detach the operator handlers, refresh the tree view, let the base break the
        /// command, then wake suspended commands if an invoker is set.
        /// </summary>
        public override void Break()
        {
            CancelOps();
            _nailboard.RefreshTreeView();

            base.Break();

            if (_invoker != null)
            {
                _invoker.AwakeSuspendCommands(this);
            }
        }

        #endregion

        #region Creating CmdActionListProvider

        /// <summary>
        /// Builds seven actions and registers each with the provider before the base adds its own:
        /// four move-mode actions that only set the operator's HelperType, a text-only label with
        /// no handler, the anchor button and the abort action.
        /// </summary>
        protected override void SetUpActions()
        {
            _actMoveFree = new Action();
            _actMoveFree.Name = "MoveFree";
            _actMoveFree.Text = "MoveFree";
            _actMoveFree.Image = Resources._16_Free.ToBitmap();
            _actMoveFree.Execute += ActMoveFree_Execute;
            _ActionListProvider.AddAction(_actMoveFree);

            _actMoveHiddenGrid = new Action();
            _actMoveHiddenGrid.Name = "MoveHiddenGrid";
            _actMoveHiddenGrid.Text = "MoveHiddenGrid";
            _actMoveHiddenGrid.Image = Resources._16_RoundGridInvisible.ToBitmap();
            _actMoveHiddenGrid.Execute += ActMoveHiddenGrid_Execute;
            _ActionListProvider.AddAction(_actMoveHiddenGrid);

            _actMoveFreeGrid = new Action();
            _actMoveFreeGrid.Name = "MoveFreeGrid";
            _actMoveFreeGrid.Text = "MoveFreeGrid";
            _actMoveFreeGrid.Image = Resources._16_RoundGridStitchOff.ToBitmap();
            _actMoveFreeGrid.Execute += ActMoveFreeGrid_Execute;
            _ActionListProvider.AddAction(_actMoveFreeGrid);

            _actMoveVisibleGrid = new Action();
            _actMoveVisibleGrid.Name = "MoveVisibleGrid";
            _actMoveVisibleGrid.Text = "MoveVisibleGrid";
            _actMoveVisibleGrid.Image = Resources._16_RoundGrid.ToBitmap();
            _actMoveVisibleGrid.Execute += ActMoveVisibleGrid_Execute;
            _ActionListProvider.AddAction(_actMoveVisibleGrid);

            _actDefineAnchorLbl = new Action();
            _actDefineAnchorLbl.Name = "lblDefineAnchor";
            _actDefineAnchorLbl.Text = "Redefine anchor: ";
            _ActionListProvider.AddAction(_actDefineAnchorLbl);

            _actDefineAnchor = new Action();
            _actDefineAnchor.Name = "DefineAnchor";
            _actDefineAnchor.ToolTipText = "a";
            _actDefineAnchor.Image = Resources._16_RedefineAnchor.ToBitmap();
            // The anchor button carries the RedefineAnchor_Nail enum name as its mapped action
            // string.
            _actDefineAnchor.MappedAction = MappableAction.RedefineAnchor_Nail.ToString();
            _actDefineAnchor.Execute += ActDefineAnchor_Execute;
            _ActionListProvider.AddAction(_actDefineAnchor);

            // The shared abort action is created by BaseActionCmd; its handler here simply calls
            // Break.
            _actAbort = BaseActionCmd.CreateAbortAction();
            _actAbort.Execute += ActAbort_Execute;
            _ActionListProvider.AddAction(_actAbort);

            base.SetUpActions();
        }

        /// <summary>
        /// The four radios share the group "aRadGrid" and the checked one follows the operator's
        /// current HelperType. With four radios Count is 4, so Free checks index 0 (MoveFree),
        /// Hidden_Grid index 1, Free_Grid index 2 and Grid index 3 (MoveVisibleGrid). Subclass
        /// controls come next, then the anchor label and button.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> _actionList = new List<ActionControlBase>();
            int ind = _actionList.Count - 1;

            _actionList.Add(new ActionControlRadio(_actMoveFree, "aRadGrid", "MoveFree"));
            _actionList.Add(new ActionControlRadio(_actMoveHiddenGrid, "aRadGrid", "MoveHiddenGrid"));
            _actionList.Add(new ActionControlRadio(_actMoveFreeGrid, "aRadGrid", "MoveFreeGrid"));
            _actionList.Add(new ActionControlRadio(_actMoveVisibleGrid, "aRadGrid", "MoveVisibleGrid"));

            switch (((BaseN2DMoveHSegmentsOp)_OpWorker).LocalGrid.HelperType)
            {
                case HELPER_TYPE.Free:
                    ind = _actionList.Count - 4;
                    break;
                case HELPER_TYPE.Hidden_Grid:
                    ind = _actionList.Count - 3;
                    break;
                case HELPER_TYPE.Free_Grid:
                    ind = _actionList.Count - 2;
                    break;
                case HELPER_TYPE.Grid:
                    ind = _actionList.Count - 1;
                    break;
            }
            ((ActionControlRadio)_actionList[ind]).Checked = true;

            // Subclass-specific controls go between the move-mode radios and the anchor controls.
            _actionList.AddRange(CreateExposedActionListAt());

            _actionList.Add(new ActionControlLabel(_actDefineAnchorLbl, "aAnchor", "lblDefineAnchor"));
            _actionList.Add(new ActionControlButton(_actDefineAnchor, "aAnchor", "DefineAnchor"));

            // Applies the current _centerExist state to the actions before the list is handed
            // back.
            EnableActions();

            return _actionList;
        }

        /// <summary>
        /// Hook for subclasses to add controls to the exposed list; the base adds none.
        /// </summary>
        protected virtual List<ActionControlBase> CreateExposedActionListAt()
        {
            return new List<ActionControlBase>();
        }

        #endregion

        #region Cancelling Operator & Command

        /// <summary>
        /// The null check covers a command that is disposed or broken before Execute has created an
        /// operator.
        /// </summary>
        protected override void CancelOps()
        {
            if (_OpWorker != null)
            {
                ((BaseN2DMoveHSegmentsOp)_OpWorker).HSegmentsMove -= BaseN2DMoveHSegmentsCmd_HSegmentsMove;
                ((BaseN2DMoveHSegmentsOp)_OpWorker).HSegmentsMoving -= BaseN2DMoveHSegmentsCmd_HSegmentsMoving;
                ((BaseN2DMoveHSegmentsOp)_OpWorker).HSegmentsMoved -= BaseN2DMoveHSegmentsCmd_HSegmentsMoved;
                ((BaseN2DMoveHSegmentsOp)_OpWorker).PointSelected -= CmdN2DMoveHSegments_PointSelected;
            }

            base.CancelOps();
        }

        #endregion

        #region CallBack API Function

        /// <summary>
        /// Logs the selection with "NULL" for a missing occurrence. Only the first selection after
        /// Execute or an anchor redefinition sets _centerExist, rebuilds the action list so
        /// EnableActions turns the move and anchor actions on, and refreshes the tree view. Every
        /// selection updates the description.
        /// </summary>
        protected virtual void CmdN2DMoveHSegments_PointSelected(object sender, OpSelectOccEventArgs<IDrawingOccurrence> e)
        {
            Log.WriteVerbose("CmdPtSelected: {0}, PtName: {1}, PtID: {2}", this.ToString(), e.SelectedOcc != null ? ((INameable)e.SelectedOcc).Name : "NULL", e.SelectedOcc != null ? e.SelectedOcc.ID : "NULL");

            if (!_centerExist)
            {
                _centerExist = true;

                DoHideActions();

                ExposedMainActions = null;     // Ensure the list is regenerated with the right items active

                DoShowActions();

                _nailboard.RefreshTreeView();
            }

            UpdateDescription();
        }
        

        #endregion

        #region Actions

        /// <summary>
        /// Clears both flags before the operator restarts anchor selection, then rebuilds the
        /// action list so the move and anchor actions are disabled until the next PointSelected.
        /// </summary>
        private void ActDefineAnchor_Execute(object sender, EventArgs e)
        {
            //new Point selection
            _centerExist = _gripExist = false;
            ((BaseN2DMoveHSegmentsOp)_OpWorker).RedefineAnchor();

            DoHideActions();

            ExposedMainActions = null;     // Ensure the list is regenerated with the right items active

            DoShowActions();

            UpdateDescription();
        }

        /// <summary>
        /// Each move-mode handler only changes the operator's HelperType and does nothing when no
        /// operator exists yet.
        /// </summary>
        private void ActMoveFree_Execute(object sender, EventArgs e)
        {
            if (_OpWorker != null)
            {
                ((BaseN2DMoveHSegmentsOp)_OpWorker).HelperType = HELPER_TYPE.Free;
            }
        }

        private void ActMoveVisibleGrid_Execute(object sender, EventArgs e)
        {
            if (_OpWorker != null)
            {
                ((BaseN2DMoveHSegmentsOp)_OpWorker).HelperType = HELPER_TYPE.Grid;
            }
        }

        private void ActMoveFreeGrid_Execute(object sender, EventArgs e)
        {
            if (_OpWorker != null)
            {
                ((BaseN2DMoveHSegmentsOp)_OpWorker).HelperType = HELPER_TYPE.Free_Grid;
            }
        }

        private void ActMoveHiddenGrid_Execute(object sender, EventArgs e)
        {
            if (_OpWorker != null)
            {
                ((BaseN2DMoveHSegmentsOp)_OpWorker).HelperType = HELPER_TYPE.Hidden_Grid;
            }
        }

        private void ActAbort_Execute(object sender, EventArgs e)
        {
            Break();
        }

        #endregion

        /// <summary>
        /// The four move-mode actions and the anchor button are switched together; the label and
        /// the abort action are left as they are.
        /// </summary>
        protected virtual void EnableActions()
        {
            _actDefineAnchor.Enabled = _actMoveFree.Enabled = _actMoveHiddenGrid.Enabled = _actMoveVisibleGrid.Enabled = _actMoveFreeGrid.Enabled = _centerExist;
        }
        
        /// <summary>
        /// Parses text as a LENGTH property. Null or empty text returns false with distance 0 and
        /// no message. Text that fails to parse shows a "CannotParse" warning and returns false. On
        /// success the double NumVal is narrowed to float, so a NumVal of 12.5 gives 12.5f.
        /// </summary>
        protected bool TryConvertToDistance(string text, out float distance)
        {
            distance = 0;
            var prop = new Property(QUADATO.Harness.Common.UNIT_CLASS.LENGTH, "ToLength", QUADATO.Harness.Common.PROP_TYPE.DOUBLE);
            if (!string.IsNullOrEmpty(text))
            {
                if (prop.Parse(text))  // Convert to distance
                {
                    distance = (float)prop.ValueHolder.NumVal;
                    return true;
                }
                else
                {
                    FlexMessageBox.Warning(FlexMessageBox.Buttons.OK, "CannotParse");
                }
            }

            return false;
        }
    }
}
