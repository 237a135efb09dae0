/*
 * Runs sphere construction in two stages: stage 0 takes the center point and stage 1 the radius.
 * CreateOp is virtual, so a subclass can put in another operator while Execute still attaches the
 * same three event handlers. Stage reports only store the stage and rebuild the actions, and
 * CreateExposedActionList picks point or radius controls from it. Input is passed to the operator
 * unchanged, with no clip-plane projection.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

#pragma warning disable 1591

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Construct sphere.
    /// </summary>
    public class Cmd3DConstructSphere : Base3DConstructCommand
    {
        #region construction

        public Cmd3DConstructSphere(IGraphicsControl graphicsControl, IRenderable parent,
           Base3DConstructWithHelpers.HelperTypes helperType)
           : base(graphicsControl, parent, helperType)
        {
        }

        /// <summary>
        /// Instantiate and setup Op3DConstructSphere
        /// </summary>
        protected virtual void CreateOp()
        {
            // An override must assign _opConstruct, because Execute subscribes to it straight
            // after this call.
            _opConstruct = new Op3DConstructSphere(_graphicsControl, _parentNode, HelperType);
        }

        /// <summary>
        /// Create the construction operator and subscribe to its events.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            CreateOp();
            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            _opConstruct.StageFinished += CmdConstructSphere_StepFinished;
            _opConstruct.EnableLock += _opConstruct_EnableLock;
        }

        /// <summary>
        /// Return a new Cmd3DConstructSphere for nesting operators
        /// </summary>
        /// <returns> A new Cmd3DConstructSphere</returns>
        public override object Clone()
        {
            // The copy is always a plain Cmd3DConstructSphere, even when called on a subclass, and
            // has no operator until its own Execute.
            return new Cmd3DConstructSphere(_graphicsControl, _parentNode, HelperType);
        }
        #endregion

        #region actions

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var list = base.CreateExposedActionList();
            // Stage 0 shows point input and stage 1 radius input; any other stage shows only the
            // base list.
            switch (Stage)
            {
                case 0:
                    list.AddRange(CreateExposedActions_InputPoint());
                    break;
                case 1:
                    list.AddRange(CreateExposedActions_InputRadius());
                    break;
            }
            return list;
        }


        /// <summary>
        /// Setup all the SetUpEditorActionAttribute.
        /// </summary>
        protected override void SetUpActions()
        {
            SetUpActions_InputPoint();
            SetUpActions_InputRadius();

            SetUpActionsStandardSet();
        }

        protected override string LrsKeyBase => "csdSphere";
        #endregion

        #region event handlers

        void CmdConstructSphere_StepFinished(object sender, OpStageEventArgs e)
        {
            // The stored stage is what CreateExposedActionList switches on.
            Stage = e.StageID;
            ReloadActions();
        }

        protected override void HandlePointInput(Point3 point)
        {
            // The point is stored as given, not projected onto the clip plane.
            if (_opConstruct != null)
                ((Op3DConstructSphere)_opConstruct).Center = point;
        }

        protected override void HandleLengthInput(float len)
        {
            // Every length goes to Radius, whatever the stage.
            if (_opConstruct != null)
                ((Op3DConstructSphere)_opConstruct).Radius = len;
        }

        #endregion
    }
}
