using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Actuator.Commands.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// 3D Edge to edge command
    /// </summary>
    public class CmdD3DEdgeToEdge : CmdD3DBase<BaseOccurrence>
    {
        #region * - Protected fields

        /// <summary>
        /// E2E operator
        /// </summary>
        private Op3DEdgeToEdge _opWorker;

        /// <summary>
        /// Command handler
        /// </summary>
        private CmdOccMultiCmdHandler _multiCmd;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workspace">Workspace</param>
        public CmdD3DEdgeToEdge(FlexDesigner workspace) : base(workspace, null) { }

        #region * - Public methods

        #region * ICommand implementation

        /// <summary>
        /// Execute command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            // The field holds an OpD3DEdgeToEdge, the designer subclass, so picks are resolved
            // against this designer.
            _opWorker = new OpD3DEdgeToEdge(_organizer);
            _opWorker.ObjectSelecting += Op_ObjectSelecting;
            _opWorker.ObjectCreated += Op_ObjectSelected;
            _opWorker.StageFinished += Op_Finished;
            _opWorker.OrbitOnShift = IsInEnvironment(CmdRunEnv.ViewCoordSys);
            _opWorker.TrackJoystick = !_opWorker.OrbitOnShift;
            // The same predicate is used for both selection and highlight, so anything shown as
            // pickable can also be picked.
            RegisterSelectHighlight(CanSelectOcc, CanSelectOcc);
        }

        /// <summary>
        /// Undoing command - using command handler, if exists.
        /// </summary>
        public override void Undo()
        {
            base.Undo();
            // _multiCmd exists only after Op_Finished has run; undo and redo depend on that.
            _multiCmd.Undo();
            _graphicsControl.Render();
        }

        /// <summary>
        /// Redo command - using command handler, if exists.
        /// </summary>
        public override void Redo()
        {
            base.Redo();
            _multiCmd.Redo();
            _graphicsControl.Render();
        }

        /// <summary>
        /// Finish command - destroy command handler, if exists.
        /// </summary>
        public override void Dispose()
        {
            if (_multiCmd != null)
            {
                _multiCmd.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Break command - detach operator, disable highlight, and unselect occurrence, if some.
        /// </summary>
        public override void Break()
        {
            _opWorker.Detach();
            _opWorker.Dispose();
            _opWorker = null;
            // The highlight is unregistered on both Break and Finish, so no selection hook
            // outlives the command.
            UnregisterSelectHighlight();
            base.Break();
        }

        /// <summary>
        /// Return cloned object of command.
        /// </summary>
        /// <returns>Cloned object of command.</returns>
        public override object Clone()
        {
            return new CmdD3DEdgeToEdge(_organizer as FlexDesigner);
        }

        #endregion

        /// <summary>
        /// Gets the command base key
        /// </summary>
        protected override string LrsKeyBase => "Edge2Edge";

        /// <summary>
        /// Called on command finish
        /// </summary>
        public override void Finish()
        {
            UnregisterSelectHighlight();
            base.Finish();
        }

        #endregion

        #region * - Private methods
        
        #region * Event handlers

        /// <summary>
        /// event handler for operator - is object selecting possible.
        /// </summary>
        /// <param name="sender">who is notifying.</param>
        /// <param name="br">IRenderable which is checked - part, subpart, cable, occurrence, subOcc, connection point...</param>
        /// <returns>boolean - TRUE object can be selected.</returns>
        private bool Op_ObjectSelecting(object sender, IRenderable br)
        { //here operator is asking himself if he can select objest
            // Every renderable is accepted here; the actual filtering is done by CanSelectOcc
            // through the registered highlight.
            return true; //object selectable
        }

        /// <summary>
        /// Mouse clicked event catching
        /// </summary>
        /// <param name="sender">event caller - operator instance.</param>
        /// <param name="e">event arguments.</param>
        private void Op_ObjectSelected(object sender, OpCreateEventArgs<IRenderable> e) //here result of selection is in
        {
            Occurrence = _organizer.GetOccurrenceByRndr(e.CreatedObject);
            // Stage is set to 1 and not incremented, so picking again replaces the first pick.
            Stage = 1;
        }

        /// <summary>
        /// Operations finished - selecting "target" position and attach model.
        /// </summary>
        /// <param name="sender">operator instance.</param>
        /// <param name="e">event arguments.</param>
        private void Op_Finished(object sender, OpStageEventArgs e)
        {
            // A list with a single item lets the same loop handle more than one occurrence.
            var occs = new List<BaseOccurrence> { Occurrence };
            _multiCmd = new CmdOccMultiCmdHandler(_organizer);

            foreach (BaseOccurrence bo in occs)
            {
                IRenderable rend = bo is OccSubPart occSubPart ? (occSubPart.GetParentPart() as BaseGraphOccWsp).GetRenderable() : (bo as BaseGraphOccWsp).GetRenderable();
                // The rotation is added before the translation, and the order matters: rotating
                // after the move would turn the part around a different point.
                CmdD3DTransform ccm = new CmdD3DTransform(_organizer, bo as BaseGraphOccWsp, _opWorker.RotationNew, TransformTypeDesigner.Rotation);
                _multiCmd.AddCommand(ccm);
                ccm = new CmdD3DTransform(_organizer, bo as BaseGraphOccWsp, _opWorker.TranslationNew);
                _multiCmd.AddCommand(ccm);
            }
            _multiCmd.Execute();

            _opWorker.Detach();
            _opWorker.Dispose();

            _organizer.CurrentView.Render();

            Finish();
        }

        #endregion

        #region Other

        /// <summary>
        /// Can select occurrence
        /// </summary>
        /// <param name="occ">Occ</param>
        /// <returns>True - if can</returns>
        protected override bool CanSelectOcc(BaseOccurrence occ)
        {
            // Support control points can never be picked. A flat cable can be picked only after
            // the first pick, and only if the first pick is not one of its own flat points.
            return
                 (!occ.ObjectIs<OccSupportControlPoint>())
                 && ((Stage > 0) && !GetFlatPointsOf(occ).Contains(Occurrence) ||
                      !occ.ObjectIs<OccFlatCable>());
        }

        #endregion

        private List<BaseOccurrence> GetFlatPointsOf(BaseOccurrence flatCable)
        {
            // This returns the occurrences slaved to the cable that implement IFlatPoint.
            return Designer.GetSlavedOccsIs<IFlatPoint,BaseOccurrence>(flatCable);
        }

        #endregion
        
    }}
