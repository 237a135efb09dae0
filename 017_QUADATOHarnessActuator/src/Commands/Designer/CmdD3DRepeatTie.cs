/*
 * Repeats an existing tie along the bundle it sits on, at a spacing the user gives either as a
 * distance or as a count of ties. Execute takes the tie from the current selection and its first
 * master bundle, and breaks the command when either is missing. The tie and bundle stay in _tie
 * and _bundle for the action handlers. The count and distance boxes write the shared _count and
 * _dist fields. The OK handler reads those fields, falls back to the box texts, rejects any
 * spacing not wider than the tie, then creates the ties, calls Redo and finishes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Common.LrsSystem;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
    /// <summary>
    /// 绎合线 阵列,,
    /// </summary>
    public class CmdD3DRepeatTie : CmdD3DRepeatTieBase
    {
        /// <summary>
        /// Defines the actLblCount
        /// </summary>
        private Action actLblCount;

        /// <summary>
        /// Defines the actLblDist
        /// </summary>
        private Action actLblDist;

        /// <summary>
        /// Defines the actBoxCount
        /// </summary>
        private Action actBoxCount;

        /// <summary>
        /// Defines the actBoxDist
        /// </summary>
        private Action actBoxDist;

        /// <summary>
        /// Defines the actOK
        /// </summary>
        private Action actOK;


        /// <summary>
        /// The CmdD3DRepeatTie
        /// </summary>
        /// <param name="workspace">The workspace<see cref="FlexDesigner"/></param>
        public CmdD3DRepeatTie(FlexDesigner workspace) :
            base(workspace)
        {
        }

        /// <summary>
        /// The Execute
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            _repeatable = false;   //不允许重复创建

         
            // Only a tie that is already selected when the command starts is used; any other
            // selection, or none, ends the command at once through Break.
            _tie = _organizer.SelectSet.SelectedItem as OccTie;
            if (_tie == null)
            {
                Break();
                return;
            }

        
            // A tie may have several master bundles, but only the first is kept, and both the
            // spacing and the new ties are measured along that one bundle.
            var bundles = _organizer.GetMasterOccsIs<OccBundle, OccBundle>(_tie);
            if (bundles.IsEmpty())     //线束 Bundle 空
            {
                Break();
                return;
            }
            _bundle = bundles.FirstOrDefault();

            // The description is refreshed only after both the tie and the bundle are known, since
            // the broken paths above return before this.
            UpdateDescription();
        }

        /// <summary>
        /// The CreateOperator
        /// </summary>
        /// <returns>The <see cref="Base3DOper"/></returns>
        protected override Base3DOper CreateOperator()
        {
            // Orbiting on Shift is on only when the command runs in the operator-changed
            // environment, and joystick tracking is on exactly when orbiting on Shift is off.
            var op = new Base3DOper(Designer.CurrentView) { OrbitOnShift = IsInEnvironment(CmdRunEnv.OperatorChanged) };
            op.TrackJoystick = !op.OrbitOnShift;

            return op;
        }

        /// <summary>
        /// The SetUpActions
        /// </summary>
        protected override void SetUpActions()
        {
            actLblCount = new Action();
            actLblCount.Name = "tieCount";
            actLblCount.Text = "Tie count";
            _actionListProvider.AddAction(actLblCount);

            actLblDist = new Action();
            actLblDist.Name = "tieDistt";
            actLblDist.Text = "Tie distance";
            _actionListProvider.AddAction(actLblDist);

            actOK = new Action();
            actOK.Name = "EnterVals";
            actOK.Text = "OK";
            actOK.Execute += new EventHandler(actBtnOK_Execute);
            _actionListProvider.AddAction(actOK);

            actBoxCount = new Action();
            actBoxCount.Name = "CountVal";
            actBoxCount.LRSable = false;
            // Entering a count derives the spacing from it and writes that spacing into the
            // distance box, so both boxes stay in step.
            actBoxCount.Execute += new EventHandler(actBoxCount_Execute);
            _actionListProvider.AddAction(actBoxCount);

            actBoxDist = new Action();
            actBoxDist.Name = "DistVal";
            actBoxDist.LRSable = false;
            actBoxDist.Execute += new EventHandler(actBoxDist_Execute);
            _actionListProvider.AddAction(actBoxDist);

            base.SetUpActions();
        }

        /// <summary>
        /// The CreateExposedActionList
        /// </summary>
        /// <returns>The <see cref="List{ActionControlBase}"/></returns>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // The distance label, the distance box and the OK button are appended after the base
            // controls. The distance box raises its action on Enter only, not on each text change.
            List<ActionControlBase> retVal = base.CreateExposedActionList();
            retVal.Add(new Primitives.ActionControls.ActionControlLabel(actLblDist, "aCat", "Dist"));
            retVal.Add(ActHelper.CreateTBox(actBoxDist, "aCat", "DistVal", Primitives.ActionControls.TextBoxEvents.Enter, 64));
            retVal.Add(new Primitives.ActionControls.ActionControl_OK_Button(actOK, "aCat", "OK"));
            return retVal;
        }

        /// <summary>
        /// The actBtnOK_Execute
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void actBtnOK_Execute(object sender, EventArgs e)
        {
            // The spacing is chosen in this order: the stored _dist if it is wider than the tie,
            // otherwise the distance box text, otherwise the spacing derived from the count box.
            float realDist = 0;
            if (_dist > _tie.Width)
                realDist = _dist;
            else
            {
                realDist = ActHelper.ParseUpdateLength(actBoxDist, true);
                if (realDist < _tie.Width)
                {
                    realDist = GetDistFromCount(ActHelper.ParseUpdateInt(actBoxCount));
                }
            }

            // The small margin also rejects a spacing equal to the width. Example: with width 2, a
            // typed 1.5 is clamped to 2, so _dist is not greater than 2. The box then re-parses as
            // 2, which is not below 2, so realDist is 2. Since 2 is below 2.00001, the balloon is
            // shown and nothing is created.
            if (realDist < 1e-5f + _tie.Width)
            {
                ActHelper.ShowTboxBallon(actBoxDist, 
                    QUADATO.Harness.Common.Singleton<LRS>.Instance["Commands", "cmdRepeatTieWidthBallon", "cmdRepeatTieWidthBallon"]);   //距离不能小于绎合线 宽度
                
                return;
            }

            // The bundle's active dimensions are recorded before the new ties are created, so they
            // are captured in their state before this change.
            ADimHolder.AddOldAD(_bundle.GetActiveDimensions(), true);
            _createdTies = CreateTies(_tie, _bundle, realDist);
            Redo();

            Finish();
        }

        /// <summary>
        /// The actBoxCount_Execute
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void actBoxCount_Execute(object sender, EventArgs e)
        {
            _count = ActHelper.ParseUpdateInt(actBoxCount);
            // Example: after a count is typed, _dist holds the bundle's spacing for that count,
            // and OK uses it directly whenever it exceeds the tie width.
            _dist = GetDistFromCount(_count);
            ActHelper.UpdateText(actBoxDist, _dist, UNIT_CLASS.LENGTH);
        }

        /// <summary>
        /// The actBoxDist_Execute
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void actBoxDist_Execute(object sender, EventArgs e)
        {
            _dist = ActHelper.ParseUpdateLength(actBoxDist, true);
            // A distance below the tie width is raised to the width, written back into the box,
            // and the user is warned.
            if (_dist < _tie.Width)
            {
                _dist = _tie.Width;
                ActHelper.UpdateText(actBoxDist, _dist, UNIT_CLASS.LENGTH);
                ActHelper.ShowTboxBallon(actBoxDist,
                    QUADATO.Harness.Common.Singleton<LRS>.Instance["Commands", "cmdRepeatTieWidthBallon", "cmdRepeatTieWidthBallon"]);   //不能小于 绎合线 宽度
            }
            // Setting the count to -1 and clearing its box lets a typed distance supersede any
            // count entered earlier.
            _count = -1;
            ActHelper.UpdateText(actBoxCount, string.Empty);
        }


        /// <summary>
        /// The GetDistFromCount
        /// </summary>
        /// <param name="count">The count<see cref="int"/></param>
        /// <returns>The <see cref="float"/></returns>
        private float GetDistFromCount(int count)
        {
            // The spacing comes from the bundle, given the tie, the count and the tie width; this
            // command does no spacing arithmetic of its own.
            return _bundle.GetEqidistancedPointsDist(_tie, count, _tie.Width);
        }
    }
}
