/*
 * Runs an interactive show/hide session on an organizer's occurrences. Execute snapshots
 * visibility and selectability, temporarily shows every hidden occurrence, and marks the formerly
 * hidden ones with half transparency in a designer or a blue-gray color otherwise. It makes those
 * selectable and the others not, then attaches an operator for the user's picks. When the operator
 * raises OperatorFinished, Finish calls Break, which undoes the marking, rehides initially hidden
 * occurrences the operator does not contain, aligns VisibleByUser with Visible, restores
 * selectability and tears down the operator. Suspend and Awake only detach and reattach the
 * operator, so they rely on Execute having created it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Common
{
    public class CmdInteractiveShowHideOcc : CmdD3DBase<BaseOccurrence>
    {
        #region Fields

        /// <summary>
        /// Maps occurrence ID to its visibility at session start; false entries are occurrences
        /// that are shown marked during the session and hidden again afterwards unless the operator
        /// contains their ID.
        /// </summary>
        protected Dictionary<string, bool> _visibility = new Dictionary<string, bool>();

        #endregion

        #region Constructor

        public CmdInteractiveShowHideOcc(FlexBaseOrganizer organizer, BaseOccurrence occurrence)
            : base(organizer, occurrence)
        {
        }

        protected override string LrsKeyBase => "CmdInteractiveShowHideOcc_desc";

        #endregion

        #region ICommand3DView Implementation

        public override void Execute()
        {
            base.Execute();

            // Init must run before CreateOperator, because the operator receives the transparency
            // and color dictionaries that Init creates and fills.
            Init();

            _xOper = CreateOperator();
            if (_xOper != null)
            {
                _xOper.OperatorFinished += OperatorFinished;
            }
        }

        private void Init()
        {
            // Fast transparency stays on for the whole session and is switched off again in
            // ActionFinished.
            _graphicsControl.FastTransparency = true;

            // Both snapshots are taken before CmdShowAllHiddenOcc runs, so they record the state
            // the user left, not the all-visible state.
            _visibility = _organizer.CreateVisibilitySnapshot();
            _selectableDict = _organizer.CreateSelectabilitySnapshot();
            _transparentOccsColors = new Dictionary<string, FlexColor>();
            _transparentOccsTransps = new Dictionary<string, float>();
            // Shows everything without rendering or raising events; a single render happens at the
            // end of Init.
            var showCmd = new CmdShowAllHiddenOcc(_organizer) { AllowRender = false, RaiseEvents = false };
            showCmd.Execute();

            var renderables = new List<IRenderable>();

            // Occurrences that are not BaseGraphOcc become null in the Select and are skipped by
            // the null check; rigid group masters are left untouched as well.
            foreach (BaseGraphOcc gOcc in _organizer.GetOrganizerOccurrencesFilteredByConfig()
                .Select(occ => occ as BaseGraphOcc).ToList())
            {
                if ((gOcc != null)
                    && !(gOcc is IRigidOccGroupMaster))
                {
                    // An ID missing from the snapshot is treated as visible here, so that
                    // occurrence is made unselectable.
                    if (_visibility.ContainsKey(gOcc.ID)
                        && !_visibility[gOcc.ID])
                    {
                        renderables.AddRange(gOcc.GetAllResponsibleRenderables());
                        gOcc.SetSelectableWithoutChildren(true);
                        // Original color and transparency are stored per ID for the operator; an
                        // occurrence without a renderable still becomes selectable but gets no
                        // entry.
                        var renderable = gOcc.GetRenderable();

                        if (renderable != null)
                        {
                            _transparentOccsColors[gOcc.ID] = renderable.Color;
                            _transparentOccsTransps[gOcc.ID] = renderable.Transparency;
                        }
                    }
                    else
                    {
                        gOcc.SetSelectableWithoutChildren(false);
                    }
                }
            }

            // The renderables list may be empty when nothing was hidden at start.
            if (_organizer is FlexBaseDesigner)
            {
                _cmdTransparent = new CmdSetColorTransparency(renderables, 0.5f, _organizer.CurrentView, false);
            }
            else
            {
                _cmdTransparent = new CmdSetColor(renderables, FlexColor.BlueGray, _organizer.CurrentView, true);
            }
            _cmdTransparent.AllowRender = false;
            _cmdTransparent.Execute();
            _organizer.CurrentView.Render();
        }

        /// <summary>
        /// ActionFinished runs first because it still queries the operator with ContainsId;
        /// CancelOps then detaches and disposes it and clears the field.
        /// </summary>
        public override void Break()
        {
            ActionFinished();
            CancelOps();
            DestroyOperator();
            base.Break();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Detaches and disposes the operator without unsubscribing OperatorFinished; a null
        /// operator is ignored.
        /// </summary>
        protected void CancelOps()
        {
            if (_xOper != null)
            {
                _xOper.Detach();
                _xOper.Dispose();
                _xOper = null;
            }
        }

        /// <summary>
        /// Suspends the command.
        /// </summary>
        /// <remarks>Detach Operator from Active View can be overwritten</remarks>
        public override void Suspend()
        {
            _xOper.Detach();
            base.Suspend();
        }

        /// <summary>
        /// Awakes the command.
        /// </summary>
        public override void Awake()
        {
            _xOper.Attach();
            base.Awake();
        }

        private void ActionFinished()
        {
            // Undoing the color command first restores the original appearance of the formerly
            // hidden occurrences before their visibility is reset.
            _cmdTransparent.Undo();

            // Propagation is off while flags are set one occurrence at a time, and is switched
            // back on after both loops.
            BaseOccurrence.AutoPropagateVisibility = false;

            foreach (var occId in _visibility.Where(kv => !kv.Value).Select(kv => kv.Key)) // reset visibility of previously hidden occurrences to hidden first
            {
                // Occurrences the operator contains stay visible; every other initially hidden
                // occurrence whose visibility is editable is hidden again in both Visible and
                // VisibleByUser.
                if (!_xOper.ContainsId(occId))
                {
                    var occ = SelfControler<BaseOccurrence>.FindInstance(occId);
                    if ((occ != null)
                        && occ.VisibilityEditable())
                    {
                        occ.Visible = occ.VisibleByUser = false;
                    }
                }
            }

            // Aligns VisibleByUser with Visible for selectable graph occurrences, so the
            // user-level flag matches the state the session left.
            foreach (BaseOccurrence occurrence in _organizer.GetOrganizerOccurrencesFilteredByConfig())
            {
                if ((occurrence is BaseGraphOcc)
                    && occurrence.Selectable
                    && (occurrence.VisibleByUser != occurrence.Visible))
                {
                    occurrence.VisibleByUser = occurrence.Visible;
                }
            }
            BaseOccurrence.AutoPropagateVisibility = true;

            // Restoring selectability comes after the loop because the loop tests Selectable,
            // which Init changed for the session.
            _organizer.RestoreSelectabilitySnapshot(_selectableDict);

            _graphicsControl.FastTransparency = false;
            _organizer.CurrentView.Render();
        }

        /// <summary>
        /// Finishing and breaking share one path, so all cleanup lives in Break.
        /// </summary>
        public override void Finish()
        {
            this.Break();
        }

        public override void Undo()
        {
            base.Undo();
        }

        #endregion

        #region Operator Handling

        /// <summary>
        /// Designer organizers get a 3D operator with the transparency values; any other organizer
        /// is cast to Flex2DDrawing and gets a 2D operator with the original colors, and the cast
        /// yields null if it is not a drawing.
        /// </summary>
        protected CommonOcc.IInteractiveShowHideOparator CreateOperator()
        {
            if (_organizer is FlexBaseDesigner)
            {
                return new Operators.Designer.OpD3DInteractiveShowHide3D(_organizer, TestOcc, true, _transparentOccsTransps);
            }
            else
            {
                return new Operators.Nailboard.OpN2DInteractiveShowHide2D(_organizer as Flex2DDrawing, TestOcc, true, _transparentOccsColors);
            }  
        }

        /// <summary>
        /// Default filter accepting every occurrence; subclasses can override it to restrict what
        /// the operator handles.
        /// </summary>
        protected virtual bool TestOcc(BaseOccurrence occ)
        {
            return true;
        }

        /// <summary>
        /// Unsubscribes before disposing so the released operator can no longer trigger Finish.
        /// </summary>
        protected void DestroyOperator()
        {
            if (_xOper == null)
            {
                return;
            }

            _xOper.OperatorFinished -= OperatorFinished;
            _xOper.Detach();
            _xOper.Dispose();
            _xOper = null;
        }

        /// <summary>
        /// Only drops references; detaching and disposing the operator happens in Break.
        /// </summary>
        public override void Dispose()
        {
            _visibility = null;
            _cmdTransparent = null;
            _selectableDict = null;
            _transparentOccsColors = null;
            _transparentOccsTransps = null;
            _xOper = null;
            base.Dispose();
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Any completion of the operator ends the command through Finish and therefore Break.
        /// </summary>
        protected void OperatorFinished(object sender, EventArgs e)
        {
            Finish();
        }

        protected BasePointCommand _cmdTransparent;
        protected Dictionary<string, bool> _selectableDict;
        protected Dictionary<string, FlexColor> _transparentOccsColors;
        protected Dictionary<string, float> _transparentOccsTransps;

        private CommonOcc.IInteractiveShowHideOparator _xOper;
        #endregion
    }
}
