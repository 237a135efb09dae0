/*
 * Places a coordinate system or a handle in two stages: first a position, then a rotation. Execute
 * picks Op3DConstructCS for CoordSysRenderableType.CoordinationSystem and Op3DConstructHandle for
 * any other type. The stage event clears the X, Y and Z boxes and rebuilds the controls. Typed
 * values reach only the coordinate-system operator, where stage 0 sets its point and a later stage
 * sets its rotation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using static QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DConstructCS : Base3DConstructCommand
    {
        /// <summary>
        /// Fixed at construction. It chooses the operator and, for MainHandle, limits cloning.
        /// </summary>
        private CoordSysRenderableType _renderableType;

        public Cmd3DConstructCS(IGraphicsControl graphicsControl, IRenderable parent, HelperTypes helperType, CoordSysRenderableType renderableType)
            : base(graphicsControl, parent, helperType)
        {
            _renderableType = renderableType;
        }

        public override void Execute()
        {
            base.Execute();
            _opConstruct = (_renderableType == CoordSysRenderableType.CoordinationSystem) ?
                new Op3DConstructCS(_graphicsControl, _parentNode, HelperType, _renderableType) :
                new Op3DConstructHandle(_graphicsControl, _parentNode, HelperType, _renderableType);
            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            _opConstruct.StageFinished += _opConstruct_StepFinished;
        }

        public override object Clone()
        {
            // Cloning a MainHandle command returns null when the scene's direct children already
            // include an R3DMainHandle, so a repeat does not start a second main handle.
            if ((_renderableType == CoordSysRenderableType.MainHandle) && _graphicsControl.Scene.Children.Any(ch => ch.GetType() == typeof(Graphics.Renderables.Lib3D.R3DMainHandle))) return null;
            return new Cmd3DConstructCS(_graphicsControl, _parentNode, HelperType, _renderableType);
        }

        public override void Redo()
        {
            // After the base redo restores the entity, its position is synced and the view is
            // re-rendered.
            base.Redo();
            (_CreatedEntity as ITransformRenderable).Position?.Sync();
            _graphicsControl.Render();
        }

        protected override void SetUpActions()
        {
            SetUpActions_InputPoint();
            SetUpActions_InputRotation();
            base.SetUpActionsStandardSet();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> acl = base.CreateExposedActionList();

            // Stage 0 shows point input; any later stage shows rotation input.
            if (Stage == 0)
            {
                acl.AddRange(CreateExposedActions_InputPoint());
            }
            else
            {
                acl.AddRange(CreateExposedActions_InputRotation());
            }

            return acl;
        }

        protected override string LrsKeyBase => "csdCS";

        #region action methods control mehotds

        private void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            // Clears the coordinate boxes so the next stage starts empty.
            actBoxX.Text = "";
            actBoxY.Text = "";
            actBoxZ.Text = "";
            Stage = e.StageID;
            ReloadActions();
        }

        protected override void actOK_Execute(object sender, EventArgs e)
        {
            // At stage 0, OK goes through the base point handling. After that, the rotation boxes
            // are parsed and routed through HandlePointInput as a point.
            if (Stage == 0)
            {
                base.actOK_Execute(sender, e);
            }
            else
            {
                HandlePointInput(ActHelper.ParseUpdate3Rots(actBoxRX, actBoxRY, actBoxRZ, false));
            }
        }

        protected override void HandlePointInput(Point3 point)
        {
            // Handle operators ignore typed input. Stage is compared before it is incremented: at
            // 0 the value becomes the origin and Stage moves to 1, and later values become the
            // rotation vector.
            if (!(Operator is Op3DConstructCS)) return;
            if (Stage++ == 0)
            {
                (_opConstruct as Op3DConstructCS).Point = point;
            }
            else
            {
                (_opConstruct as Op3DConstructCS).Rotation = (Vector3)point;
            }
        }

        #endregion
    }
}
