/*
 * Builds a 3D grid over several stages. Input comes either as points or as a typed length, as
 * chosen by the mode switch. Execute creates an Op3DConstructGrid after the base command starts
 * and hooks its creation, stage and lock events. Stage changes enable the length input and, from
 * stage 2, give the grid the cell sizes from the settings and expose cell width and height boxes.
 * Those boxes then write parsed lengths straight onto the live R3DGrid.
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
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Actuator.Operators.Lib3D.Construction;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Core.Settings;
using static QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers;
using Action = QUADATO.Harness.Common.Actions.Action;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DConstructGrid : Base3DConstructCommand
    {
        #region action methods control members
        /// <summary>
        /// Cell width and height inputs and their labels, exposed only at stage 2.
        /// </summary>
        protected Action actPntDistX;
        protected Action actPntDistY;
        protected Action actPntLblX;
        protected Action actPntLblY;
        #endregion

        public Cmd3DConstructGrid(IGraphicsControl graphicsControl, IRenderable ParentNode, HelperTypes helperType)
            : base(graphicsControl, ParentNode, helperType)
        {
        }        

        /// <summary>
        /// The operator is created after base.Execute, and EnableLock is hooked in addition to the
        /// creation and stage events.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            _opConstruct = new Op3DConstructGrid(_graphicsControl, _parentNode, HelperType);
            _opConstruct.ObjectCreated += CmdConstruct_ObjectCreated;
            _opConstruct.StageFinished += _opConstruct_StepFinished;
            _opConstruct.EnableLock += _opConstruct_EnableLock;
        }

        public override object Clone()
        {
            return new Cmd3DConstructGrid(_graphicsControl, _parentNode, HelperType);
        }

        protected override void SetUpActions()
        {
            SetUpActions_ModePoint(true);
            SetUpActions_ModeLength(false);
            SetUpActions_InputPoint();
            SetUpActions_Locks();
            SetUpActions_InputLength();

            actPntLblX = new Action();
            actPntLblX.Name = "GridCellWidth";
            actPntLblX.Text = "Cell Width:";
            this._actionListProvider.AddAction(actPntLblX);

            actPntLblY = new Action();
            actPntLblY.Name = "GridCellHeight";
            actPntLblY.Text = "Cell Height:";
            this._actionListProvider.AddAction(actPntLblY);

            actPntDistX = new Action();
            actPntDistX.Name = "PntDistX";
            // Both boxes start from the settings' cell sizes, formatted as lengths. These are the
            // same values StepFinished gives the grid.
            actPntDistX.Text = ConvertProp.ValueToString(LibrarySettings.Instance.GridCellWidth3D, UNIT_CLASS.LENGTH);
            actPntDistX.Execute += actPntDistX_Execute;
            actPntDistX.LRSable = false;
            this._actionListProvider.AddAction(actPntDistX);

            actPntDistY = new Action();
            actPntDistY.Name = "PntDistY";
            actPntDistY.Text = ConvertProp.ValueToString(LibrarySettings.Instance.GridCellHeight3D, UNIT_CLASS.LENGTH);
            actPntDistY.Execute += actPntDistY_Execute;
            actPntDistY.LRSable = false;
            this._actionListProvider.AddAction(actPntDistY);

            base.SetUpActionsStandardSet();
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> acl = base.CreateExposedActionList();
            acl.AddRange(CreateExposedActions_ModeSwitch());

            // Only the inputs for the current mode are exposed, while the mode switch is always
            // shown.
            switch(_actMod)
            {
                case InputMode.ByPoint:
                    acl.AddRange(CreateExposedActions_InputPoint());
                    break;

                case InputMode.ByDistance:
                    acl.AddRange(CreateExposedActions_InputLength());
                    break;
            }            

            // The cell size boxes appear only when Stage is exactly 2, even though StepFinished
            // acts on any stage from 2 upward.
            if (Stage == 2)
            {
                acl.Add(new ActionControlLabel(actPntLblX, "aLen", "PntLblX"));
                acl.Add(ActHelper.CreateTBox(actPntDistX, "aLen", "PntDistX", QUADATO.Harness.Primitives.ActionControls.TextBoxEvents.All, 64));
                acl.Add(new ActionControlLabel(actPntLblY, "aLen", "PntLblY"));
                acl.Add(ActHelper.CreateTBox(actPntDistY, "aLen", "PntDistY", QUADATO.Harness.Primitives.ActionControls.TextBoxEvents.All, 64));
            }

            return acl;
        }

        protected override string LrsKeyBase => "csdGrid";

        #region action methods control mehotds

        private void _opConstruct_StepFinished(object sender, OpStageEventArgs e)
        {
            Stage = e.StageID;
            // The first stage event enables the length input. The rebuild here runs only on that
            // first event, while actLen is still disabled.
            if (!actLen.Enabled)
            {
                actLen.Enabled = true;
                ReloadActions();
            }
            // From stage 2, the controls are rebuilt and the grid takes the settings' cell sizes.
            // The grid is read from CreatedObject at this point.
            if (e.StageID >= 2)
            {
                ReloadActions();
                R3DGrid grid = _opConstruct.CreatedObject as R3DGrid;
                grid.DistanceX = (float)LibrarySettings.Instance.GridCellWidth3D.NumVal;
                grid.DistanceY = (float)LibrarySettings.Instance.GridCellHeight3D.NumVal;
            }            
        }

        private void actPntDistX_Execute(object sender, EventArgs e)
        {
            // Edits apply only when the created object is an R3DGrid. The parsed length goes
            // straight to its X spacing, and the view is re-rendered.
            if (_opConstruct != null && _opConstruct.CreatedObject is R3DGrid)
            {
                (_opConstruct.CreatedObject as R3DGrid).DistanceX = ActHelper.ParseUpdateLength(actPntDistX, true);
                _graphicsControl.Render();
            }
        }

        /// <summary>
        /// Same as the X handler, for the Y spacing.
        /// </summary>
        private void actPntDistY_Execute(object sender, EventArgs e)
        {
            if (_opConstruct != null && _opConstruct.CreatedObject is R3DGrid)
            {
                (_opConstruct.CreatedObject as R3DGrid).DistanceY = ActHelper.ParseUpdateLength(actPntDistY, true);
                _graphicsControl.Render();
            }
        }

        /// <summary>
        /// Points are handed to the operator's Point property whenever an operator exists.
        /// </summary>
        protected override void HandlePointInput(Point3 point)
        {
            if (_opConstruct != null)
            {
                (_opConstruct as Op3DConstructGrid).Point = point;
            }
        }

        /// <summary>
        /// A typed length goes to the operator's LineLength whenever an operator exists.
        /// </summary>
        protected override void HandleLengthInput(float len)
        {
            if (_opConstruct != null)
            {
                (_opConstruct as Op3DConstructGrid).LineLength = len;
            }
        }
        #endregion
    }
}
