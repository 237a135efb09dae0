/*
 * Runs an interactive command that builds a radial grid in 3D. Stage 0 collects a center point,
 * and later stages collect a radius together with a ray count and a circle distance. Execute
 * creates the construction operator, subscribes to its events and seeds it from library settings.
 * When the operator reports a finished stage, the command records the new stage and reloads its
 * actions, so CreateExposedActionList switches which controls appear. Text box edits, length input
 * and point input all push values into the operator and then redraw.
 */
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DConstructRadialGrid : Base3DConstructCommand
    {
        #region Stage 1

        #region actions

        /// <summary>
        /// Caption actions for the ray count and circle distance boxes, exposed only after stage 0.
        /// </summary>
        protected Action actLblRcnt, actLblCdist;
        /// <summary>
        /// Editable boxes whose Execute handlers parse the typed text and forward it to the
        /// operator.
        /// </summary>
        protected Action actBoxRcnt, actBoxCdist;

        #endregion

        #endregion

        #region ctor

        public Cmd3DConstructRadialGrid(IGraphicsControl graphicsControl, IRenderable ParentNode, Base3DConstructWithHelpers.HelperTypes helperType) :
            base(graphicsControl, ParentNode, helperType)
        {
        }

        public override void Execute()
        {
            base.Execute();

            _opConstruct = new Op3DConstructRadialGrid(_graphicsControl, _parentNode, HelperType);

            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            // Stage changes drive the control layout through the handler further down.
            _opConstruct.StageFinished += _opConstruct_StepFinished;

            (_opConstruct as Op3DConstructRadialGrid).CircleDistance = (float)LibrarySettings.Instance.RGridCircleDst3D.NumVal;
            (_opConstruct as Op3DConstructRadialGrid).RayCount = LibrarySettings.Instance.RGridRayCnt3D;
            _opConstruct.EnableLock += _opConstruct_EnableLock;
        }

        public override object Clone()
        {
            // Only the constructor arguments are carried over, because Execute builds a fresh
            // operator each time it runs.
            return new Cmd3DConstructRadialGrid(_graphicsControl, _parentNode, HelperType);
        }

        #endregion

        #region actions

        protected override void SetUpActions()
        {
            SetUpActions_InputPoint();
            SetUpActions_InputRadius();

            #region ctrls: circles

            actLblRcnt = new Action();

            actLblRcnt.Name = "RayCount";
            actLblRcnt.Text = " Ray Count:";

            _actionListProvider.AddAction(actLblRcnt);

            #endregion

            #region ctrls: radius

            actLblCdist = new Action();

            actLblCdist.Name = "CircleDistance";
            actLblCdist.Text = " Circle Distance:";

            _actionListProvider.AddAction(actLblCdist);

            #endregion

            #region ctrls: textboxes

            actBoxRcnt = new Action();
            actBoxRcnt.Name = "RayCntVal";
            // The box starts from the same setting that Execute gives the operator, so the box and
            // the operator agree until the user edits the box.
            actBoxRcnt.Text = LibrarySettings.Instance.RGridRayCnt3D.ToString();
            actBoxRcnt.LRSable = false;

            actBoxRcnt.Execute += actBoxRcnt_Execute;

            _actionListProvider.AddAction(actBoxRcnt);


            actBoxCdist = new Action();
            actBoxCdist.Name = "CircleDistVal";
            // The circle distance is shown as a formatted length string taken from the same
            // setting Execute uses.
            actBoxCdist.Text = ConvertProp.GetStringFromLength(LibrarySettings.Instance.RGridCircleDst3D);
            actBoxCdist.LRSable = false;

            actBoxCdist.Execute += actBoxCdist_Execute;

            _actionListProvider.AddAction(actBoxCdist);

            #endregion

            SetUpActionsStandardSet();
        }

        protected override System.Collections.Generic.List<Core.Common.ActionControlBase> CreateExposedActionList()
        {
            var l = base.CreateExposedActionList();

            // Stage 0 exposes only point input, and every later stage shows radius input plus both
            // caption and box pairs.
            if (Stage == 0)
            {
                l.AddRange(CreateExposedActions_InputPoint());
            }
            else
            {
                l.AddRange(CreateExposedActions_InputRadius());
                l.Add(new ActionControlLabel(actLblRcnt, "aLen", "RayCount"));
                l.Add(ActHelper.CreateTBox(actBoxRcnt, "aLen", "rc",
                    TextBoxEvents.All | TextBoxEvents.Leave, 64));
                l.Add(new ActionControlLabel(actLblCdist, "aLen", "CircleDistance"));
                l.Add(ActHelper.CreateTBox(actBoxCdist, "aLen", "cd",
                    TextBoxEvents.All | TextBoxEvents.Leave, 64));
            }

            return l;
        }

        protected override string LrsKeyBase { get { return "csdRadialGrid"; } }

        #endregion


        #region events

        void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            // The stage comes from the operator's event, and ReloadActions rebuilds the controls
            // so the layout matches that stage.
            Stage = e.StageID;
            ReloadActions();
        }

        #endregion

        #region GET/SET(s)

        public R3DSupportPlane CreatedPlane { get { return (R3DSupportPlane)_CreatedEntity; } }

        #endregion

        #region box events

        private void actBoxRcnt_Execute(object sender, System.EventArgs e)
        {
            // The scene is redrawn only when a value was accepted.
            if (!GetRayCount())
                return;

            _graphicsControl.Render();
        }

        private void actBoxCdist_Execute(object sender, System.EventArgs e)
        {
            if (!GetCircCount())
                return;

            _graphicsControl.Render();
        }

        #endregion

        #region handle input

        protected override void HandleLengthInput(float len)
        {
            // The radius goes onto the created grid, and only a length above 0.00001 marks it
            // fixed, so zero or a negative length leaves it unfixed; the scene is then redrawn.
            if (!(Operator is Op3DConstructRadialGrid))
                return;

            (_opConstruct.CreatedObject as R3DRadialGrid).Radius = len;
            (_opConstruct as Op3DConstructRadialGrid).RadiusFixed = len > 0.00001f;

            _graphicsControl.Render();
        }

        protected override void HandlePointInput(Point3 point)
        {
            // The center is forwarded only when the operator is a radial grid operator, and other
            // operators ignore it.
            if (Operator is Op3DConstructRadialGrid)
                (_opConstruct as Op3DConstructRadialGrid).Center = point;
        }

        #endregion

        #region private methods

        private bool GetRayCount()
        {
            // Before stage 1 no center exists yet, so edits are ignored and false suppresses the
            // redraw.
            if (Stage < 1)
                return false;

            var count = ActHelper.ParseUpdateInt(actBoxRcnt);

            // Counts below 4 are clamped and written back into the box, so typing 2 makes both the
            // box and the grid use 4 rays.
            if (count < 4)
            {
                count = 4;
                ActHelper.UpdateText(actBoxRcnt, count.ToString());
            }

            // The null check comes after the clamp, so the box text is corrected even when there
            // is no operator.
            if (_opConstruct is null)
                return false;

            (_opConstruct as Op3DConstructRadialGrid).RayCount = count;

            return true;
        }


        private bool GetCircCount()
        {
            // The same stage guard as for the ray count applies here.
            if (Stage < 1)
                return false;

            float count = 0;


            count = ActHelper.ParseUpdateLength(actBoxCdist, true);

            // Distances below 0.00001, including zero and negatives, are rejected and leave the
            // operator unchanged, whereas a low ray count is clamped instead.
            if (count < 0.00001f)
                return false;

            // A type check stands in for the null test used for the ray count, so a mismatched
            // operator is also refused.
            if (!(Operator is Op3DConstructRadialGrid))
                return false;

            (_opConstruct as Op3DConstructRadialGrid).CircleDistance = count;

            return true;
        }

        #endregion
    } // end class
} // end namespace
