/*
 * Measures distances between picked points or face planes in a 3D graphics control by driving an
 * Op3DMeasureDistance operator. Execute creates the operator and subscribes to its StageFinished
 * event so the command's Stage follows the operator's stage. It also sets the orbit and joystick
 * behaviour from the run environment. SetUpActions registers the helper-selection actions (face,
 * free point, keypoint), the single/chain mode actions and a clear action. Mode switches and Clear
 * reset Stage to 0. RenderableConfig.Process_Dirty is turned off in Execute and turned back on in
 * Break and Finish.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness;
using QUADATO.Harness.Common.Actions;
using Action = QUADATO.Harness.Common.Actions.Action;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Process Description:
    /// - Pick 1. Point (or Face Plane) - Shift: orbit 
    /// - Move mouse, on first mouse move exit autorotation mode (if it shall be activated after first mouse click
    /// - Pick 2. Point (or Face Plane) - Shift: orbit
    /// - Message with 1D distance based on 2 points
    /// - If in Chain mode ready for 2. point of 2. lin segment ... 
    /// Functional Description
    /// - Modes for: Normal, Neutral Plane
    /// - TransformManipulator symbol decides between State 0- normal or State1- block
    /// </summary>
    public class Cmd3DMeasureDistance : BaseActionCmd3D
    {
        public Cmd3DMeasureDistance(IGraphicsControl graphicsControl, CmdRunEnv runtimeEnvironment, Base3DConstructWithHelpers.HelperTypes helper)
            : base(graphicsControl, graphicsControl.TopMostObjects, runtimeEnvironment, helper)
        {
            UndoName = "Cmd3DMeasureDistance";
        }

        public override Base3DConstructWithHelpers Operator
        {
            get
            {
                return _measureOp;
            }
            set
            {
                // The `as` cast turns a value of any other type into null instead of throwing, so
                // assigning a foreign operator clears _measureOp.
                _measureOp = value as Op3DMeasureDistance;
            }
        }
        /// <summary>
        /// executes the command method 
        /// -> Op3DMesuaredDistance
        /// </summary>
        public override void Execute()
        {
            // Process_Dirty stays false while the measurement runs and is set back to true only by
            // Break or Finish below.
            RenderableConfig.Process_Dirty = false;
            base.Execute();

            // A new operator is built on every Execute with the current _chainMeasure, so a mode
            // chosen before a re-run carries over into the new operator.
            _measureOp = new Op3DMeasureDistance(_graphicsControl, _parentNode, HelperType, _chainMeasure);
            _measureOp.StageFinished += new OpStageFinishedEventHandler(_measureOp_StageFinished);
            // The two flags are always opposite: in the LRSExecute environment Shift orbits and
            // joystick tracking is off, and in any other environment joystick tracking is on.
            _measureOp.OrbitOnShift = IsInEnvironment(CmdRunEnv.LRSExecute); 
            _measureOp.TrackJoystick = !_measureOp.OrbitOnShift;
        }

        /// <summary>
        /// Clone an Actuator command
        /// </summary>
        /// <returns>Returns new instance created from the new command</returns>
        public override Object Clone()
        {
            // Only the graphics control, environment and helper type are passed on, so the clone's
            // _chainMeasure starts at false and it has no operator until its own Execute runs.
            return new Cmd3DMeasureDistance(_graphicsControl, RuntimeEnvironment, HelperType);
        }

        public override void Break()
        {
            base.Break();
            RenderableConfig.Process_Dirty = true;
        }
        public override void Finish()
        {
            base.Finish();
            RenderableConfig.Process_Dirty = true;
        }

        #region BaseActionCmd3D
        /// <summary>
        /// Action list with actions enabled/disables depending .. 
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> actrl = new List<ActionControlBase>();

            actrl.AddRange(CreateRadio_Helpers(true, false, true, true, HelperType));
            // Both radios share the group "aMode", and their checked states are derived from the
            // same flag, so exactly one of single or chain is selected.
            actrl.Add(new ActionControlRadio(actSnglMes, "aMode", "SingleMes", !_chainMeasure));
            actrl.Add(new ActionControlRadio(actChainMes, "aMode", "ChainMes", _chainMeasure));

            actrl.Add(new ActionControlButton(actClear, ACTION_GROUP_COMMAND, "ClearScene"));

            return actrl;
        }
        /// <summary>
        /// Sets up actions (and short cuts)
        /// </summary>
        protected override void SetUpActions()
        {
            actFace = new Action() { Name = "Face", Text = "Face", ShowShortcut = true, Image = Properties.Resources._16_Face.ToBitmap(), GlobalShortCut = true };
            actNothing = new Action() { Name = "Free", Text = "Free", ShowShortcut = true, Image = Properties.Resources._16_Free1.ToBitmap(), GlobalShortCut = true };
            actKeyPoint = new Action() { Name = "KeyPoint", Text = "KeyPoint", ShowShortcut = true, Image = Properties.Resources._16_Keypoint.ToBitmap(), GlobalShortCut = true };
            // For an environment other than Actuator or Designer, the three helper actions keep no
            // MappedAction.
            switch (RuntimeEnvironment)
            {
                case CmdRunEnv.Actuator:
                    actFace.MappedAction = MappableAction.SelectHelperFace_Lib3D.ToString();
                    actNothing.MappedAction = MappableAction.SelectHelperFreepoint_Lib3D.ToString();
                    actKeyPoint.MappedAction = MappableAction.SelectHelperKeypoint_Lib3D.ToString();
                    break;
                case CmdRunEnv.Designer:
                    actFace.MappedAction = MappableAction.SelectHelperFace_Wsp.ToString();
                    actNothing.MappedAction = MappableAction.SelectHelperFreepoint_Wsp.ToString();
                    actKeyPoint.MappedAction = MappableAction.SelectHelperKeypoint_Wsp.ToString();
                    break;
            }
            actFace.Execute += new EventHandler(actFace_Execute);
            actNothing.Execute += new EventHandler(actNothing_Execute);
            actKeyPoint.Execute += new EventHandler(actKeyPoint_Execute);

            _actionListProvider.AddAction(actFace);
            _actionListProvider.AddAction(actNothing);
            _actionListProvider.AddAction(actKeyPoint);

            actSnglMes = new Action();
            actSnglMes.Name = "SingleMes";
            actSnglMes.Text = "Single Measure";
            actSnglMes.Execute += new System.EventHandler(actSnglMes_Execute);
            _actionListProvider.AddAction(actSnglMes);

            actChainMes = new Action();
            actChainMes.Name = "ChainMes";
            actChainMes.Text = "Chain Measure";
            actChainMes.Execute += new System.EventHandler(actChainMes_Execute);
            _actionListProvider.AddAction(actChainMes);

            actClear = new Action();
            actClear.Name = "Clear";
            actClear.Text = "Clear";
            actClear.Execute += new System.EventHandler(actClear_Execute);
            _actionListProvider.AddAction(actClear);

            // The base setup runs only after this command's own actions are added to
            // _actionListProvider.
            base.SetUpActions();
        }

        protected override string LrsKeyBase => "csdMeasure";

        #endregion

        #region Action handlers

        /// <summary>
        /// _measureOp is assigned only in Execute or through the Operator setter, so these handlers
        /// need one of those to have run first.
        /// </summary>
        private void actChainMes_Execute(object sender, EventArgs e)
        {
            _chainMeasure = true;
            // The operator is told the new mode directly. Stage is reset to 0 so a half-picked
            // segment starts over. ReloadActions rebuilds the exposed list so the radios match
            // _chainMeasure.
            _measureOp.SetMeasureMode(_chainMeasure);
            Stage = 0;
            ReloadActions();
        }
        private void actSnglMes_Execute(object sender, EventArgs e)
        {
            _chainMeasure = false;
            _measureOp.SetMeasureMode(_chainMeasure);
            Stage = 0;
            ReloadActions();
        }
        /// <summary>
        /// Clears the scene -> delete all distance measures
        /// </summary>
        void actClear_Execute(object sender, EventArgs e)
        {
            // Stage goes back to 0 before the operator removes its measures, so picking restarts
            // from the first point.
            Stage = 0;
            _measureOp.ClearScene();
        }

        #endregion

        protected QUADATO.Harness.Common.Actions.Action actSnglMes;
        protected QUADATO.Harness.Common.Actions.Action actChainMes;
        protected QUADATO.Harness.Common.Actions.Action actClear;

        protected QUADATO.Harness.Actuator.Operators.Lib3D.Op3DMeasureDistance _measureOp;
        /// <summary>
        /// False means single-measure mode, which is also the mode used by Clone and a fresh
        /// instance.
        /// </summary>
        protected bool _chainMeasure = false;
        private void _measureOp_StageFinished(object sender, OpStageEventArgs e)
        {
            // Copies the operator's finished stage ID into Stage, keeping the command's stage in
            // step with the operator after each pick.
            Stage = e.StageID;
        }
    }
}
