/*
 * Runs a revolved-protrusion construction through an Op3DConstructRevolvedProtrusion whose stage
 * reports drive the actions. Stages 0–1 take the profile in point or distance mode, stage 2
 * switches to point input, stage 3 forces the Edge helper, and stages 4–5 switch to distance mode
 * for angle entry. _prevHelper is shared by actEdge_Execute and UpdateActionbar, so a helper
 * replaced by Edge can be restored at a later stage. Angle input and the full-rotation button
 * write StartAngle and EndAngle on the created R3DRevolvedProtrusion directly.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.Primitives.ActionControls;
using Action = QUADATO.Harness.Common.Actions.Action;

#pragma warning disable 1591

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Construct revolved protrusion.
    /// </summary>
    public class Cmd3DConstructRevolvedProtrusion : Base3DConstructCommand
    {
        #region members

        protected Action actFinish;
        protected Action actEdge;
        protected Action actStartAngle;
        protected Action actEndAngle;
        /// <summary>
        /// Button whose label is a full turn formatted as an angle; pressing it sets the created
        /// object to a whole revolution.
        /// </summary>
        protected Action actA360;

        #endregion

        #region construction

        // We use this private member for the backup of helper type.

        Base3DConstructWithHelpers.HelperTypes _prevHelper;

        public Cmd3DConstructRevolvedProtrusion(IGraphicsControl graphicsControl, IRenderable parent,
           Base3DConstructWithHelpers.HelperTypes helperType)
           : base(graphicsControl, parent, helperType)
        {
            // Holds the helper to return to once a stage that forced Edge is over.
            _prevHelper = helperType;
            // The Edge radio starts checked only when the command was built with the Edge helper.
            ActHelper.CreateRadio(actEdge, "aCat", "Edge",
               HelperType == Base3DConstructWithHelpers.HelperTypes.Edge);
        }

        private int ProfileCount
        {
            get
            {
                // The count is 0 when there is no revolved operator yet or its cross-section is
                // null, so callers need no null checks.
                var points = (_opConstruct as Op3DConstructRevolvedProtrusion)?.CrossSection;
                return points?.Count ?? 0;
            }
        }
        /// <summary>
        /// Create Op3DConstructRevolvedProtrusion and subscribe to its events.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // A new operator is built on each Execute, and the handlers are attached to that
            // instance.
            _opConstruct = new Op3DConstructRevolvedProtrusion(_graphicsControl, _parentNode, HelperType);
            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            _opConstruct.StageFinished += _opConstruct_StepFinished;
            _opConstruct.EnableLock += _opConstruct_EnableLock;
        }

        /// <summary>
        /// Return a new Cmd3DConstructRevolvedProtrusion for nesting operators
        /// </summary>
        /// <returns> A new Cmd3DConstructRevolvedProtrusion</returns>
        public override object Clone()
        {
            // The copy gets the same graphics control, parent and helper type but no operator
            // until its own Execute.
            return new Cmd3DConstructRevolvedProtrusion(_graphicsControl, _parentNode, HelperType);
        }

        #endregion

        #region actions

        /// <summary>
        /// Setup all the SetUpEditorActionAttribute.
        /// </summary>
        protected override void SetUpActions()
        {
            actFinish = new Action();
            actFinish.Name = "Finish";
            actFinish.Text = "Finish";
            actFinish.Execute += actFinish_Execute;
            _actionListProvider.AddAction(actFinish);

            SetUpActions_ModeLength(false);
            SetUpActions_ModePoint(true);

            SetUpActions_InputPoint();
            SetUpActions_InputLength();
            SetUpActions_InputAngleTbox("");

            SetUpActions_Locks();

            actStartAngle = new Action();
            actStartAngle.Name = "StartAngle";
            actStartAngle.Text = "StartAngle:";
            _actionListProvider.AddAction(actStartAngle);

            actEndAngle = new Action();
            actEndAngle.Name = "EndAngle";
            actEndAngle.Text = "EndAngle:";
            _actionListProvider.AddAction(actEndAngle);

            actEdge = new Action();
            actEdge.Name = "EdgeHelper";
            actEdge.Text = "Edge";
            actEdge.Execute += actEdge_Execute;
            _actionListProvider.AddAction(actEdge);

            actA360 = new Action();
            actA360.Name = "MakeFull";
            // 2π is the internal value of a full rotation; ConvertProp turns it into text in the
            // angle unit class for the button label.
            var CONV_FACTOR = (float)(2 * Math.PI); // 360 deg. Revol angle A
                                                    // A_user = CONV_FACTOR * A_internal
            var FULL_ROT_USER = CONV_FACTOR;
            var FULL_ROT_TXT = ConvertProp.ValueToString(FULL_ROT_USER, UNIT_CLASS.ANGLE);
            actA360.Text = FULL_ROT_TXT;
            actA360.Execute += actA360_Execute;
            _actionListProvider.AddAction(actA360);

            SetUpActionsStandardSet();
        }
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var list = base.CreateExposedActionList();
            // Length input is usable only once the profile has at least one point.
            actLen.Enabled = this.ProfileCount > 0;
            if (Stage == 2)
            {
                list.Add(ActHelper.TryGetActionRadio(actEdge));
            }

            // The point/distance switch is offered only while the profile is being drawn.
            if (Stage < 2)
            {
                list.AddRange(CreateExposedActions_ModeSwitch());
            }
            switch (_actMod)
            {
                case InputMode.ByPoint:
                    list.AddRange(CreateExposedActions_InputPoint());
                    break;
                case InputMode.ByDistance:
                    // In distance mode, stages 0–1 show length input. Stages above 3 show the
                    // end-angle label, the angle box and the full-rotation button. Stages 2 and 3
                    // add nothing.
                    if (Stage < 2)
                        list.AddRange(CreateExposedActions_InputLength());
                    else if (Stage > 3)
                    {
                        list.Add(new ActionControlLabel(actEndAngle, "aLen", "Len"));
                        list.AddRange(CreateExposedActions_InputRealAngBox());
                        list.Add(new ActionControlButton(actA360, "aLen", "FullProt"));
                    }
                    break;
            }
            // && binds tighter than ||, so this reads (ProfileCount > 2 && Stage < 2) || Stage >
            // 3. Example: three profile points at stage 1 show the button, two points do not, and
            // stage 4 shows it whatever the count.
            if (this.ProfileCount > 2 && Stage < 2 || Stage > 3)
            {
                list.Add(new ActionControl_OK_Button(actFinish, ACTION_GROUP_COMMAND,
                   "FinishProfile"));
            }
            return list;
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            // Stages 0 and 1 share "csdRevolvedProtrusion1"; any other stage n gives
            // "csdRevolvedProtrusion" followed by n.
            if (stage == 0)
                stage = 1;
            return "csdRevolvedProtrusion" + stage;
        }
        #endregion

        #region event handlers

        void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            Stage = e.StageID;
            // Stage 2 forces point input, and stage 4 or higher forces distance input; stages 0, 1
            // and 3 keep the current mode.
            if (e.StageID == 2)
                _actMod = InputMode.ByPoint;
            if (e.StageID >= 4)
                _actMod = InputMode.ByDistance;

            UpdateActionbar(Stage);

            // Caches the operator's object as a revolved protrusion; it is null if the object is
            // of another type.
            _CreatedEntity = Operator.CreatedObject as R3DRevolvedProtrusion;
        }

        protected override void _opConstruct_EnableLock(object sender, Vector3 normal)
        {
            // Every axis lock and box that earlier normals disabled is re-enabled first; an invalid
            // normal turns locking off. Otherwise the lock along the largest absolute normal
            // component is disabled, so negative or tilted normals pick their axis.
            _enableLock = normal.IsValid();
            if (_enableLock)
            {
                DisableLockAlongNormal(normal);
            }
            else
            {
                // Without a valid normal, all three lock actions and coordinate boxes are turned
                // back on.
                actLockX.Enabled = actLockY.Enabled = actLockZ.Enabled = true;
                actBoxX.Enabled = actBoxY.Enabled = actBoxZ.Enabled = true;
            }

            base._opConstruct_EnableLock(sender, normal);
        }

        void actFinish_Execute(object sender, EventArgs e)
        {
            // Stages 0–1 close the profile. Stage 4 feeds the created object's StartAngle back to
            // the operator and stage 5 its EndAngle. Stages 2 and 3 do nothing.
            if (Stage < 2)
            {
                ((Op3DConstructRevolvedProtrusion)_opConstruct).FinishProfile();
            }
            else if (Stage == 4)
            {
                ((Op3DConstructRevolvedProtrusion)_opConstruct).Angle =
                   ((R3DRevolvedProtrusion)CreatedObject).StartAngle;
            }
            else if (Stage == 5)
            {
                ((Op3DConstructRevolvedProtrusion)_opConstruct).Angle = ((R3DRevolvedProtrusion)CreatedObject).EndAngle;
            }
        }

        protected override void HandlePointInput(Point3 point)
        {
            if (_opConstruct != null)
                ((Op3DConstructRevolvedProtrusion)_opConstruct).Point = ToClipPlane(point);
            // Runs even with no operator, so the exposed list is still rebuilt.
            ReloadActions();
        }

        protected override void HandleLengthInput(float len)
        {
            // Only stage 1 forwards the value. Stage 0 in distance mode still shows the direction
            // balloon, but nothing is stored.
            if (Stage == 1 && _opConstruct != null)
                ((Op3DConstructRevolvedProtrusion)_opConstruct).UserInputLength = (float)len;
            if (Stage < 2 && _actMod == InputMode.ByDistance)
                ShowDirectionBalloon(actBoxRealLength);
        }

        protected override void HandleAngleInput(float ang)
        {
            // Needs both the operator and its created object. The end angle is written to the
            // object at once, so the render that follows shows it.
            var op = (Op3DConstructRevolvedProtrusion)_opConstruct;
            op.UserAngle = ang;
            op.UserAngleEntered = true;
            ((R3DRevolvedProtrusion)_opConstruct.CreatedObject).EndAngle = ang;
            _graphicsControl.Render();
            ShowDirectionBalloon(actBoxRealAngle);
        }

        void actEdge_Execute(object sender, EventArgs e)
        {
            if (HelperType != Base3DConstructWithHelpers.HelperTypes.Edge)
            {
                // Only a helper other than Edge is remembered, so repeated presses keep the helper
                // that was active before Edge.
                _prevHelper = HelperType;
            }
            HelperType = Base3DConstructWithHelpers.HelperTypes.Edge;

            ActHelper.NotifyChecked(actEdge);
        }

        void actA360_Execute(object sender, EventArgs e)
        {
            var edit = _opConstruct?.CreatedObject as R3DRevolvedProtrusion;
            if (edit != null)
            {
                // A full turn, from 0 to 2π.
                edit.StartAngle = 0.0f;
                edit.EndAngle = (float)(Math.PI * 2);
            }

            // Re-raises ObjectCreated with the same object so subscribers such as
            // CmdConstruct_ObjectCreated see the changed angles.
            _opConstruct.RaiseObjectCreated(_opConstruct.CreatedObject);
        }

        /// <summary>
        /// Example: with KeyPoint active, stage 3 saves KeyPoint and switches to Edge, and stage 4
        /// or 5 restores KeyPoint. Stage 0 and stages above 5 leave the helper as it is.
        /// </summary>
        private void UpdateActionbar(int step)
        {
            switch (step)
            {
                case 1:
                case 2:
                    HelperType = _prevHelper;
                    break;
                case 3:
                    if (HelperType != Base3DConstructWithHelpers.HelperTypes.Edge)
                    {
                        _prevHelper = HelperType;
                    }
                    HelperType = Base3DConstructWithHelpers.HelperTypes.Edge;
                    break;
                case 4:
                case 5:
                    HelperType = _prevHelper;
                    break;
            }
            ReloadActions();
            // Checks the radio that matches the helper; helper types not listed check none.
            switch (HelperType)
            {
                case Base3DConstructWithHelpers.HelperTypes.Nothing:
                    ActHelper.NotifyChecked(actNothing);
                    break;
                case Base3DConstructWithHelpers.HelperTypes.Edge:
                    ActHelper.NotifyChecked(actEdge);
                    break;
                case Base3DConstructWithHelpers.HelperTypes.KeyPoint:
                    ActHelper.NotifyChecked(actKeyPoint);
                    break;
            }
        }
        #endregion
    }
}
