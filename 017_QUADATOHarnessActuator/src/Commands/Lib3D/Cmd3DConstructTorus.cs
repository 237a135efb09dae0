/*
 * Runs torus construction: stage 0 takes the center point, and stages 1 and 2 both take radius
 * input. Execute creates an Op3DConstructTorus and attaches the shared created-object and lock
 * handlers plus a stage handler that stores the stage and rebuilds the actions. Point and length
 * input are passed to the operator's Center and Radius unchanged. The command does not tell the
 * two radius stages apart; both write the same Radius property.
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
    /// Construct torus.
    /// </summary>
    public class Cmd3DConstructTorus : Base3DConstructCommand
    {
        #region construction
        public Cmd3DConstructTorus(IGraphicsControl graphicsControl, IRenderable ParentNode,
           Base3DConstructWithHelpers.HelperTypes helperType)
           : base(graphicsControl, ParentNode, helperType)
        {

        }

        /// <summary>
        /// Create Op3DConstructTorus and subscribe to its events.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // A new operator is built on each Execute, and the handlers are attached to that
            // instance.
            _opConstruct = new Op3DConstructTorus(_graphicsControl, _parentNode, HelperType);
            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            _opConstruct.StageFinished += _opConstruct_StepFinished;
            _opConstruct.EnableLock += _opConstruct_EnableLock;
        }
        #endregion

        #region actions

        /// <summary>
        /// Return a new Cmd3DConstructTorus for nesting operators
        /// </summary>
        /// <returns> A new Cmd3DConstructTorus</returns>
        public override object Clone()
        {
            // The copy gets the same graphics control, parent and helper type but no operator
            // until its own Execute.
            return new Cmd3DConstructTorus(_graphicsControl, _parentNode, HelperType);
        }

        /// <summary>
        /// Register all EditorActions created by the operator to the operator
        /// </summary>
        protected override void SetUpActions()
        {
            SetUpActions_InputPoint();
            SetUpActions_InputRadius();

            SetUpActionsStandardSet();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var list = base.CreateExposedActionList();

            // Stage 0 shows point input, stages 1 and 2 show radius input, and any other stage
            // only the base list.
            switch (Stage)
            {
                case 0:
                    list.AddRange(CreateExposedActions_InputPoint());
                    break;
                case 1:
                case 2:
                    list.AddRange(CreateExposedActions_InputRadius());
                    break;
            }

            return list;
        }

        protected override string LrsKeyBase => "csdTorus";
        #endregion

        #region event handlers

        protected override void HandlePointInput(Point3 point)
        {
            // The center is stored as given, with no clip-plane projection.
            if (_opConstruct != null)
                ((Op3DConstructTorus)_opConstruct).Center = point;
        }

        protected override void HandleLengthInput(float len)
        {
            // Every length goes to Radius, so a value typed at stage 1 or stage 2 reaches the same
            // property.
            if (_opConstruct != null)
                ((Op3DConstructTorus)_opConstruct).Radius = len;
        }

        void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            // The stored stage is what CreateExposedActionList and the other handlers read.
            Stage = e.StageID;
            ReloadActions();
        }
        #endregion
    }
}
