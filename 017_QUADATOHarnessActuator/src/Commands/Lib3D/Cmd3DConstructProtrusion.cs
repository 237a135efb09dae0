/*
 * Runs a protrusion construction by creating an Op3DConstructProtrusion in Execute and reacting to
 * the stage, lock and object-created events it raises. Each stage report stores the stage and
 * switches the Finish, length and point actions on or off. CreateExposedActionList reads those
 * flags, together with the input mode and the stage, to choose which controls to show. Point and
 * length input are cast to the protrusion operator and passed on; a point goes through ToClipPlane
 * first. Both input handlers do nothing until Execute has created the operator.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;
using Action = QUADATO.Harness.Common.Actions.Action;

#pragma warning disable 1591

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Construct Protrusion.
    /// </summary>
    public class Cmd3DConstructProtrusion : Base3DConstructCommand
    {
        /// <summary>
        /// Starts disabled in SetUpActions. It is enabled when the operator reports stage 1 and
        /// disabled again at stage 2. While enabled, the exposed list shows it as the Finish
        /// button.
        /// </summary>
        protected Action actFinish;

        #region construction

        public Cmd3DConstructProtrusion(IGraphicsControl graphicsControl, IRenderable parent,
           Base3DConstructWithHelpers.HelperTypes helperType)
           : base(graphicsControl, parent, helperType)
        {
        }

        /// <summary>
        /// Create Op3DConstructProtrusion and subscribe to its events.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // A new operator is built on each Execute, and the three handlers are attached to that
            // instance.
            _opConstruct = new Op3DConstructProtrusion(_graphicsControl, _parentNode, HelperType);
            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            _opConstruct.StageFinished += _opConstruct_StepFinished;
            _opConstruct.EnableLock += _opConstruct_EnableLock;
        }


        /// <summary>
        /// Return a new Cmd3DConstructProtrusion for nesting operators
        /// </summary>
        /// <returns> A new Cmd3DConstructProtrusion</returns>
        public override object Clone()
        {
            // The copy gets the same graphics control, parent and helper type but no operator; it
            // has one only after its own Execute.
            return new Cmd3DConstructProtrusion(_graphicsControl, _parentNode, HelperType);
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
            actFinish.GlobalShortCut = false;
            actFinish.Execute += actFinish_Execute;
            // Disabled so that the profile cannot be finished before the operator has reported
            // stage 1.
            actFinish.Enabled = false;
            _actionListProvider.AddAction(actFinish);

            SetUpActions_ModeLength(false);
            SetUpActions_ModePoint(true);

            SetUpActions_InputPoint();
            SetUpActions_InputLength();
            SetUpActions_InputHeight();

            SetUpActions_Locks();
            SetUpActionsStandardSet();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            var list = base.CreateExposedActionList();
            list.AddRange(CreateExposedActions_ModeSwitch());
            // Example: in distance mode, stages 0 and 1 show the length inputs and stage 2 shows
            // the height inputs. In point mode the point inputs show at every stage.
            switch (_actMod)
            {
                case InputMode.ByPoint:
                    list.AddRange(CreateExposedActions_InputPoint());
                    break;
                case InputMode.ByDistance:
                    if (Stage < 2)
                        list.AddRange(CreateExposedActions_InputLength());
                    else
                        list.AddRange(CreateExposedActions_InputHeight());
                    break;
            }
            // The button appears only between the stage 1 report and the stage 2 report, the
            // window in which actFinish is enabled.
            if (actFinish.Enabled)
            {
                list.Add(new ActionControl_OK_Button(actFinish, ACTION_GROUP_COMMAND, "Finish"));
            }
            return list;
        }

        protected override string GetLrsKeyForDesc(int stage)
        {
            // Stage 2 has its own description key; every other stage shares the base key.
            if (stage == 2)
                return "csdProtrusion2";

            return "csdProtrusion";
        }
        #endregion

        #region event handlers

        void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            // Stage is stored before the flags change, so the list built afterwards reads the new
            // stage. Stage 2 forces distance mode and disables Finish and point input, so the
            // height controls are what remains.
            Stage = e.StageID;
            switch (e.StageID)
            {
                case 0:
                    actLen.Enabled = true;
                    break;
                case 1:
                    actFinish.Enabled = true;
                    break;
                case 2:
                    _actMod = InputMode.ByDistance;
                    actFinish.Enabled = false;
                    actPoint.Enabled = false;
                    break;
            }
            ReloadActions();
        }

        protected override void _opConstruct_EnableLock(object sender, Vector3 Normal)
        {
            // The lock for the axis matching the plane normal is disabled; the axis is the one with
            // the largest absolute normal component, so negative or tilted normals pick their axis.
            // Locks that an earlier normal turned off are turned on again first.
            DisableLockAlongNormal(Normal);
            // The flag is set before the base handler runs, so that handler sees locking as on.
            _enableLock = true;
            base._opConstruct_EnableLock(sender, Normal);
        }

        void actFinish_Execute(object sender, EventArgs e)
        {
            ((Op3DConstructProtrusion)_opConstruct).FinishProfile();
        }

        protected override void HandlePointInput(Point3 point)
        {
            if (_opConstruct == null)
                return;

            ((Op3DConstructProtrusion)_opConstruct).Point = ToClipPlane(point);
            // The point is moved onto the clip plane before the operator gets it.
            ReloadActions();
        }

        protected override void HandleLengthInput(float len)
        {
            if (_opConstruct != null)
            {
                ((Op3DConstructProtrusion)_opConstruct).UserInputLength = len;
                // At stage 2 the value is a height, so the view is re-rendered and the height
                // balloon shown. Before stage 2 in distance mode the direction balloon for the
                // real-length box is shown. In point mode the value is only stored.
                if (Stage == 2)
                {
                    _graphicsControl.Render();
                    ShowHeightBalloon();
                }
                else if (_actMod == InputMode.ByDistance)
                {
                    _graphicsControl.Render();
                    ShowDirectionBalloon(actBoxRealLength);
                }
            }
        }

        #endregion
    }
}
