/*
 * Builds a cylinder in three stages through an Op3DConstructCylinder operator. Execute creates the
 * operator with the current helper type and hooks its created-object, stage and lock events. Stage
 * 0 takes the center point, stage 1 the radius and stage 2 the height. Each stage event copies the
 * stage ID into Stage and reloads the exposed controls. Typed lengths become the radius in stage 1
 * and the height in any other stage.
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
    public class Cmd3DConstructCylinder : Base3DConstructCommand
    {
        public Cmd3DConstructCylinder(IGraphicsControl graphicsControl, 
                                        IRenderable parent, 
                                        QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes helperType)
            : base(graphicsControl, parent, helperType)
        {
        }

        public override void Execute()
        {
            base.Execute();
            // HelperType is read here, so the helper selected before execution is the one the
            // operator starts with.
            _opConstruct = new Op3DConstructCylinder(_graphicsControl, _parentNode, HelperType);
            _opConstruct.ObjectCreated += new OpCreateObjectEventHandler(CmdConstruct_ObjectCreated);
            _opConstruct.StageFinished += new OpStageFinishedEventHandler(_opConstruct_StepFinished);
            _opConstruct.EnableLock += new OpEnableCoordinateLockHandler(_opConstruct_EnableLock);

        }

        /// <summary>
        /// Starts a fresh cylinder command with the same view, parent and helper choice. No stage
        /// state is copied.
        /// </summary>
        public override object Clone()
        {
            return new Cmd3DConstructCylinder(_graphicsControl, _parentNode, HelperType);
        }

        /// <summary>
        /// The input actions are set up first and the standard helper set last, with no mode or
        /// lock actions.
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

            // The helper radios from the base list always come first. A Stage outside 0 to 2 adds
            // nothing after them.
            switch (Stage)
            {
                case 0:
                    list.AddRange(CreateExposedActions_InputPoint());
                    break;
                case 1:
                    list.AddRange(CreateExposedActions_InputRadius());
                    break;
                case 2:
                    // Empties the shared length text before the height step, so the earlier radius
                    // value is not shown again.
                    actBoxRealLength.Text = "";
                    list.AddRange(CreateExposedActions_InputHeight());
                    break;
            }

            return list;
        }

        protected override string LrsKeyBase
        {
            get { return "csdCylinder"; }
        }

        protected override void HandlePointInput(Point3 point)
        {
            if (_opConstruct != null)
            {
                ((Op3DConstructCylinder)_opConstruct).Center = point;
            }
        }

        /// <summary>
        /// Example: at Stage 1, a typed 3 becomes Radius 3 without rendering. At Stage 2, or any
        /// stage other than 1, it becomes Height, the view re-renders and the height balloon
        /// appears.
        /// </summary>
        protected override void HandleLengthInput(float len)
        {
            if (_opConstruct != null)
            {
                if (Stage == 1)
                {
                    ((Op3DConstructCylinder)_opConstruct).Radius = len;
                }
                else
                {
                    ((Op3DConstructCylinder)_opConstruct).Height = len;
                    _graphicsControl.Render();
                    ShowHeightBalloon();
                }
            }
        }

        /// <summary>
        /// The stage ID is used directly as the new Stage, with no offset, and ReloadActions then
        /// rebuilds the controls for it.
        /// </summary>
        private void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            Stage = e.StageID;
            ReloadActions();
        }
    }
}
