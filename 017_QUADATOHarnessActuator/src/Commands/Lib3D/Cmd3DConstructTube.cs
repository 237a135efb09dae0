/*
 * Runs tube construction in four stages: stage 0 takes the center, stages 1 and 2 take radius
 * input, and stage 3 takes the height. The stored stage chooses both the exposed controls and
 * where a typed length goes. At stage 3 a length becomes the height, followed by a re-render and
 * the height balloon. Execute creates an Op3DConstructTube and attaches the stage, created-object
 * and lock handlers.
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
    /// Construct tube.
    /// </summary>
    public class Cmd3DConstructTube : Base3DConstructCommand
    {
        #region construction
        public Cmd3DConstructTube(IGraphicsControl graphicsControl, IRenderable ParentNode,
           Base3DConstructWithHelpers.HelperTypes helperType)
           : base(graphicsControl, ParentNode, helperType)
        {
        }

        /// <summary>
        /// Create Op3DConstructTube and subscribe to its events.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // A new operator is built on each Execute, and the handlers are attached to that
            // instance.
            _opConstruct = new Op3DConstructTube(_graphicsControl, _parentNode, HelperType);
            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            _opConstruct.StageFinished += _opConstruct_StepFinished;
            _opConstruct.EnableLock += _opConstruct_EnableLock;
        }

        /// <summary>
        /// Return a new Cmd3DConstructTube for nesting operators
        /// </summary>
        /// <returns> A new Cmd3DConstructTube</returns>
        public override object Clone()
        {
            // The copy gets the same graphics control, parent and helper type but no operator
            // until its own Execute.
            return new Cmd3DConstructTube(_graphicsControl, _parentNode, HelperType);
        }
        #endregion

        #region actions

        /// <summary>
        /// Setup all the SetUpEditorActionAttribute.
        /// </summary>
        protected override void SetUpActions()
        {
            SetUpActions_InputPoint();
            SetUpActions_InputRadius();
            SetUpActions_InputHeight();
            SetUpActionsStandardSet();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var list = base.CreateExposedActionList();

            // Stage 0 shows point input, stages 1–2 radius input and stage 3 height input; other
            // stages show only the base list.
            switch (Stage)
            {
                case 0:
                    list.AddRange(CreateExposedActions_InputPoint());
                    break;
                case 1:
                case 2:
                    list.AddRange(CreateExposedActions_InputRadius());
                    break;
                case 3:
                    // Clears the real-length box text each time the stage 3 list is built, before
                    // the height controls are added.
                    actBoxRealLength.Text = "";
                    list.AddRange(CreateExposedActions_InputHeight());
                    break;
            }

            return list;
        }

        protected override string LrsKeyBase => "csdTube";
        #endregion

        #region event handlers

        protected override void HandlePointInput(Point3 point)
        {
            // The center is stored as given, with no clip-plane projection.
            if (_opConstruct != null)
                ((Op3DConstructTube)_opConstruct).Center = point;
        }

        protected override void HandleLengthInput(float len)
        {
            if (_opConstruct != null)
            {
                // At stages 1 and 2 a length is a radius, and at stage 3 it is the height. Stage 0
                // and stages above 3 ignore it.
                switch (Stage)
                {
                    case 1:
                    case 2:
                        ((Op3DConstructTube)_opConstruct).Radius = len;
                        break;
                    case 3:
                        ((Op3DConstructTube)_opConstruct).Height = len;
                        // The view is rendered after the height is set, then the height balloon is
                        // shown.
                        _graphicsControl.Render();
                        ShowHeightBalloon();
                        break;
                }
            }
        }

        void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            // The stored stage is what both the exposed list and HandleLengthInput switch on.
            Stage = e.StageID;
            ReloadActions();
        }
        #endregion
    }
}
