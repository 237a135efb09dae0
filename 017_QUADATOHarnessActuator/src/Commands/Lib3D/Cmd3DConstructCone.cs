/*
 * Builds a cone in three stages through an Op3DConstructCone operator, which Execute creates with
 * the current helper type, listening for its created-object, stage and lock events. Stage is 0 for
 * the center point, 1 for the radius and 2 for the height. Each stage event stores the new Stage
 * and rebuilds the exposed controls to match it. Typed lengths go to Radius in stage 1 and to
 * Height in any other stage.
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
    public class Cmd3DConstructCone : Base3DConstructCommand
    {
        public Cmd3DConstructCone(IGraphicsControl graphicsControl, 
                                        IRenderable parent, 
                                        QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes helperType)
            : base(graphicsControl, parent, helperType)
        {
        }

        public override void Execute()
        {
            base.Execute();
            _opConstruct = new Op3DConstructCone(_graphicsControl, _parentNode, HelperType);
            ((Op3DConstructCone)_opConstruct).ObjectCreated += new OpCreateObjectEventHandler(CmdConstruct_ObjectCreated);
            _opConstruct.StageFinished += new OpStageFinishedEventHandler(_opConstruct_StepFinished);
            _opConstruct.EnableLock += new OpEnableCoordinateLockHandler(_opConstruct_EnableLock);

        }

        /// <summary>
        /// Starts a fresh cone command with the same view, parent and helper choice.
        /// </summary>
        public override object Clone()
        {
            return new Cmd3DConstructCone(_graphicsControl, _parentNode, HelperType);
        }

        /// <summary>
        /// Unlike the box command, there is no mode switch and no lock setup: only point, radius
        /// and height inputs, followed by the helper set.
        /// </summary>
        protected override void SetUpActions()
        {
            SetUpActions_InputPoint();
            SetUpActions_InputRadius();
            SetUpActions_InputHeight();
            base.SetUpActionsStandardSet();
        }
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> list = base.CreateExposedActionList();

            // Any Stage outside 0 to 2 exposes only the helper radios from the base list.
            switch (Stage)
            {
                case 0:
                    list.AddRange(CreateExposedActions_InputPoint());
                    break;
                case 1:
                    list.AddRange(CreateExposedActions_InputRadius());
                    break;
                case 2:
                    // Clears the shared length box, so the radius typed in stage 1 does not appear
                    // as the starting height.
                    actBoxRealLength.Text = "";
                    list.AddRange(CreateExposedActions_InputHeight());
                    break;
            }
            return list;
        }

        protected override string LrsKeyBase
        {
            get { return "csdCone"; }
        }

        protected override void HandlePointInput(Point3 point)
        {
            if (_opConstruct != null)
            {
                ((Op3DConstructCone)_opConstruct).Center = point;
            }
        }

        /// <summary>
        /// Example: at Stage 1, typing 5 sets Radius to 5 with no re-render. At any other Stage,
        /// including 0, it sets Height, re-renders and shows the height balloon. Nothing happens
        /// while no operator exists.
        /// </summary>
        protected override void HandleLengthInput(float len)
        {
            if (_opConstruct != null)
            {
                if (Stage == 1)
                {
                    ((Op3DConstructCone)_opConstruct).Radius = len;
                }
                else
                {
                    ((Op3DConstructCone)_opConstruct).Height = len;
                    _graphicsControl.Render();
                    ShowHeightBalloon();
                }
            }
        }

        /// <summary>
        /// Stage takes the operator's stage ID as is. The box command adds one instead.
        /// </summary>
        private void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            Stage = e.StageID;
            ReloadActions();
        }
    }
}
