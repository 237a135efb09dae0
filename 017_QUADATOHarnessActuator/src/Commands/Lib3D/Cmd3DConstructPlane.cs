/*
 * Runs interactive construction of a support plane. Execute creates the plane operator and
 * subscribes to its creation, stage and lock events, and point and length input from the action
 * panel are forwarded to that operator. Each finished stage stores the stage number, enables the
 * length action and reloads the actions. Reloading rebuilds the exposed list so that only the
 * inputs for the current mode, by point or by distance, are shown. The plane made last is read
 * back through CreatedPlane.
 */
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using System.Collections.Generic;

using static QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Class Cmd3DConstructPlane
    /// </summary>
    public class Cmd3DConstructPlane : Base3DConstructCommand
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="graphicsControl">The target graphics control</param>
        /// <param name="ParentNode">The parent node of the plane to be constructed.</param>
        /// <param name="helperType">Type of helper objects that shall be used in the construction.</param>
        public Cmd3DConstructPlane(IGraphicsControl graphicsControl, IRenderable ParentNode, HelperTypes helperType) : base(graphicsControl, ParentNode, helperType) { }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Get the last created element.
        /// </summary>
        public R3DSupportPlane CreatedPlane { get { return (R3DSupportPlane)_CreatedEntity; } }

        #endregion Properties

        #region Methods

        #region Construction & Execution

        /// <summary>
        /// Execute the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            // A new operator is made on every Execute, so a repeated run starts without the
            // previous operator's state.
            _opConstruct = new Op3DConstructPlane(_graphicsControl, _parentNode, HelperType);
            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            // Stage events drive the panel switch between point and distance input in
            // _opConstruct_StepFinished.
            _opConstruct.StageFinished += _opConstruct_StepFinished;
            _opConstruct.EnableLock += _opConstruct_EnableLock;
        }


        public override object Clone()
        {
            // Clones carry no point or length, only the target control, parent node and helper
            // type.
            return new Cmd3DConstructPlane(_graphicsControl, _parentNode, HelperType);
        }
        #endregion Construction & Execution

        #region Actions & Ui
        #region Actions
        protected override void SetUpActions()
        {
            // Both mode switches are registered here and exposed together by
            // CreateExposedActions_ModeSwitch, while only one input group is shown at a time.
            SetUpActions_ModeLength(false);
            SetUpActions_ModePoint(true);
            SetUpActions_InputPoint();
            SetUpActions_InputLength();
            SetUpActionsStandardSet();
        }
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> retList = base.CreateExposedActionList();
            retList.AddRange(CreateExposedActions_ModeSwitch());
            // Only the input group of the current mode is added; any other mode value adds just
            // the base and mode-switch actions.
            switch (_actMod)
            {
                case Base3DConstructCommand.InputMode.ByPoint:
                    retList.AddRange(CreateExposedActions_InputPoint());
                    break;
                case Base3DConstructCommand.InputMode.ByDistance:
                    retList.AddRange(CreateExposedActions_InputLength());
                    break;
                default:
                    break;
            }
            return retList;
        }
        protected override string LrsKeyBase { get { return "csdPlane"; } }


        #endregion Actions

        private void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            // Length input is enabled from the first finished stage on; nothing in this class
            // disables it again.
            actLen.Enabled = true;
            Stage = e.StageID;
            // Reloading rebuilds the exposed list, so the new stage and mode take effect on the
            // panel.
            ReloadActions();
        }

        protected override void HandlePointInput(Point3 point)
        {
            if (_opConstruct != null)
            {
                ((Op3DConstructPlane)_opConstruct).Point = point;
            }
        }

        protected override void HandleLengthInput(float len)
        {
            if (_opConstruct != null)
            {
                ((Op3DConstructPlane)_opConstruct).LineLength = len;
            }
            // Redraws after every length change, even when no operator exists yet.
            _graphicsControl.Render();
        }
        #endregion Actions & Ui

        #endregion Methods
    }
}
