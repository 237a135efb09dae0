/*
 * Builds a box in stages through an Op3DConstructBox operator, which Execute creates and whose
 * object-created, lock and stage events it subscribes to. Input can come from points or from typed
 * distances. Stage events move Stage forward, enable length input after the first stage, drop the
 * face and plane helpers, and force distance mode after the third stage. CreateExposedActionList
 * rebuilds the visible controls from the current mode and stage. HandlePointInput and
 * HandleLengthInput forward typed values to the operator.
 */
using System.Collections.Generic;

using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;

using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;

using QUADATO.Harness.Graphics.GraphicsControls;

using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DConstructBox : Base3DConstructCommand
    {
        public Cmd3DConstructBox(IGraphicsControl graphicsControl, 
                                        IRenderable parent, 
                                        QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes helperType)
            : base(graphicsControl, parent, helperType)
        {
        }

        /// <summary>
        /// The operator is created after base.Execute and is given the current HelperType, so a
        /// helper chosen before execution carries over.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            _opConstruct = new Op3DConstructBox(_graphicsControl, _parentNode, HelperType);
            _opConstruct.ObjectCreated += new OpCreateObjectEventHandler(CmdConstruct_ObjectCreated);
            _opConstruct.EnableLock += new OpEnableCoordinateLockHandler(_opConstruct_EnableLock);
            _opConstruct.StageFinished += new OpStageFinishedEventHandler(_opConstruct_StepFinished);

        }

        /// <summary>
        /// Starts a fresh box command with the same view, parent and helper choice. Stage and mode
        /// are not carried over.
        /// </summary>
        public override object Clone()
        {
            return new Cmd3DConstructBox(_graphicsControl, _parentNode, HelperType);
        }


        /// <summary>
        /// The point mode action is set up with true and the length mode action with false. actLen
        /// is switched on later, in the stage handler after stage 0. The helper set is added last.
        /// </summary>
        protected override void SetUpActions()
        {
            SetUpActions_ModePoint(true);
            SetUpActions_ModeLength(false);
            SetUpActions_InputPoint();
            SetUpActions_InputLength();
            SetUpActions_InputHeight();
            SetUpActions_Locks();
            base.SetUpActionsStandardSet();
        }
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> list = base.CreateExposedActionList();

            list.AddRange(CreateExposedActions_ModeSwitch());
            // Example: in distance mode with Stage 2, the length inputs are shown. Once Stage
            // reaches 3, the height input replaces them.
            switch (_actMod)
            {
                case InputMode.ByPoint:
                    list.AddRange(CreateExposedActions_InputPoint());
                    break;
                case InputMode.ByDistance:
                    if (Stage < 3)
                        list.AddRange(CreateExposedActions_InputLength());
                    else
                        list.AddRange(CreateExposedActions_InputHeight());
                    break;
            }

            return list;
        }

        protected override string LrsKeyBase
        {
            get { return "csdBox"; }
        }


        /// <summary>
        /// Stage is set one past the finished stage ID. Finishing stage 2 gives Stage 3, which
        /// CreateExposedActionList and HandleLengthInput treat as the height step.
        /// </summary>
        private void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            Stage = e.StageID + 1;
            switch (e.StageID)
            {
                // From here on, length input is available and the Face and Plane radios are no
                // longer exposed.
                case 0:
                    actLen.Enabled = true;
                    _showPlaneFace = false;
                    break;
                // Point input is disabled and distance mode is forced, so the exposed list
                // switches to the distance controls.
                case 2:
                    _actMod = InputMode.ByDistance;
                    actPoint.Enabled = false;
                    break;
            }

            // Rebuilds the exposed controls so that the new Stage, mode and flags take effect.
            ReloadActions();
        }

        /// <summary>
        /// Turns off locking along the axis the normal points to (DisableLockAlongNormal); locks that
        /// an earlier normal turned off are turned on again first.
        /// </summary>
        protected override void _opConstruct_EnableLock(object sender, Vector3 Normal)
        {
            // Runs before the base handler, with _enableLock already set, so the base handler sees
            // the adjusted locks.
            DisableLockAlongNormal(Normal);
            _enableLock = true;
            base._opConstruct_EnableLock(sender, Normal);
        }

        /// <summary>
        /// Points typed before the operator exists are ignored.
        /// </summary>
        protected override void HandlePointInput(Point3 point)
        {
            if (_opConstruct != null)
            {
                ((Op3DConstructBox)_opConstruct).Point = point;
            }
        }

        /// <summary>
        /// The length always goes to the operator as LineLength. After rendering, Stage 3 shows the
        /// height balloon, and earlier stages in distance mode show the direction balloon for
        /// actBoxRealLength.
        /// </summary>
        protected override void HandleLengthInput(float len)
        {
            if (_opConstruct != null)
            {
                ((Op3DConstructBox)_opConstruct).LineLength = len;
            }
            _graphicsControl.Render();
            if (Stage == 3)
            {
                ShowHeightBalloon();
            }
            else if (_actMod == InputMode.ByDistance)
            {
                ShowDirectionBalloon(actBoxRealLength);
            }

        }
    }
}
