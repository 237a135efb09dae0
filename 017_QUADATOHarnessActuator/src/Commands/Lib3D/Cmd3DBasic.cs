/*
 * Default 3D selection command that runs an Op3DSelectBase worker and adds a highlight toggle to
 * the inherited copy, cut, paste, delete, undo and redo actions. The static constructor loads the
 * highlight label and tooltip texts from the LRS singleton once for the type. Execute ends the
 * other running and suspended commands, shows the actions and creates the worker. The highlight
 * action flips the worker's HighLight flag, and setHL then swaps the label between the highlight
 * and no-highlight texts. Break cancels the work and asks the invoker to wake suspended commands.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;


using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;

using QUADATO.Harness.Graphics.GraphicsControls;

using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives.ActionControls;

using QUADATO.Harness.Actuator.Commands.BaseCommands;

using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    public class Cmd3DBasic : BaseActionCmdSimplePlus
    {
        protected Action actHighlight;
        /// <summary>
        /// Label texts for the toggle. HL_NO and HL_NO_TOOL are shown while HighLight is true, and
        /// HL and HL_TOOL while it is false.
        /// </summary>
        private static string HL_NO;
        private static string HL;
        private static string HL_NO_TOOL;
        private static string HL_TOOL;

        static Cmd3DBasic()
        {


            HL = Singleton<LRS>.Instance["Commands", "Highlight", "Highlight"];
            HL_NO = Singleton<LRS>.Instance["Commands", "No_Highlight", "No_Highlight"];
            HL_TOOL = Singleton<LRS>.Instance["Commands", "Highlight_Tool", "Highlight_Tool"];
            HL_NO_TOOL = Singleton<LRS>.Instance["Commands", "No_Highlight_Tool", "No_Highlight_Tool"];

        }

        /// <summary>
        /// Copy, cut and paste are null-checked, but delete, undo, redo and actHighlight are not.
        /// actHighlight is only created in SetUpActions, so this line relies on SetUpActions having
        /// already run.
        /// </summary>
        public Cmd3DBasic(IGraphicsControl GraphicsControl)
            : base(GraphicsControl)
        {
            _repeatable = false;

            if (acCopy != null)
                acCopy.HelpTopic = "common_commands.htm";
            if (acCut != null)
                acCut.HelpTopic = "common_commands.htm";
            if (acPaste != null)
                acPaste.HelpTopic = "common_commands.htm";
            actDelete.HelpTopic = "common_commands.htm";
            actUndo.HelpTopic = "common_commands.htm";
            actRedo.HelpTopic = "common_commands.htm";

            actHighlight.HelpTopic = "3D_Object_Control_Commands.htm";
        }

        /// <summary>
        /// Toggles the flag, clears the stale highlight set, re-renders and then updates the label.
        /// The cast assumes _OpWorker is a non-null Op3DSelectBase.
        /// </summary>
        private void actHighlight_Execute(object sender, EventArgs e)
        {
            ((Op3DSelectBase)_OpWorker).HighLight = !((Op3DSelectBase)_OpWorker).HighLight;
            _graphicsControl.HighLightSet.Clear();
            _graphicsControl.Render();
            setHL();
        }

        /// <summary>
        /// Example: if HighLight is true after a toggle, the action shows HL_NO and HL_NO_TOOL; if
        /// it is false, it shows HL and HL_TOOL. With no worker, the label is left as it is.
        /// </summary>
        private void setHL()
        {
            if (_OpWorker == null)
                return;

            if (((Op3DSelectBase)_OpWorker).HighLight)
            {
                actHighlight.Text = HL_NO;
                actHighlight.ToolTipText = HL_NO_TOOL;
            }
            else
            {
                actHighlight.Text = HL;
                actHighlight.ToolTipText = HL_TOOL;
            }
        }

        /// <summary>
        /// The getter reads the worker without a null check, while the setter ignores writes made
        /// before a worker exists.
        /// </summary>
        public bool HighLight
        {
            get { return ((Op3DSelectBase)_OpWorker).HighLight; }
            set
            {
                if (_OpWorker != null)
                    ((Op3DSelectBase)_OpWorker).HighLight = value;
            }
        }

        /// <summary>
        /// The worker is created last, after the other commands are ended and the actions are
        /// shown. RMBSelect is switched off on each new worker.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            _invoker.KillAllRunningAndSuspendedCommands(this);
            AttachEvents(true);
            DoShowActions();
            _OpWorker = CreateOperator();
            (_OpWorker as Op3DSelectBase).RMBSelect = false;
        }

        /// <summary>
        /// Override point for subclasses that need a different selection operator.
        /// </summary>
        protected virtual Op3DSelectBase CreateOperator()
        {
            return new Op3DSelectLib(_graphicsControl);
        }

        /// <summary>
        /// Returns null, so this command yields no copy through Clone. This matches _repeatable
        /// being false.
        /// </summary>
        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// Cancels the operators and wakes suspended commands before the base break runs.
        /// </summary>
        public override void Break()
        {
            CancelOps();
            _invoker.AwakeSuspendCommands(this);
            base.Break();
        }

        /// <summary>
        /// This command passes on no history.
        /// </summary>
        public override HistoryList PropagatedHistory
        {
            get { return null; }
        }

        /// <summary>
        /// The action starts with the no-highlight texts. LRSable is off, and setHL replaces these
        /// texts with the statically loaded strings.
        /// </summary>
        protected override void SetUpActions()
        {
            actHighlight = new Action();
            actHighlight.Name = "Highlight";
            actHighlight.Text = HL_NO;
            actHighlight.ToolTipText = HL_NO_TOOL;
            actHighlight.LRSable = false;
            actHighlight.MappedAction = MappableAction.ToggleHLOcc_Wsp.ToString();
            actHighlight.Execute += new EventHandler(actHighlight_Execute);

            _ActionListProvider.AddAction(actHighlight);
            base.SetUpActions();
        }
        /// <summary>
        /// The highlight check control is appended after the inherited controls.
        /// </summary>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> list = base.CreateExposedActionList();

            list.Add(new ActionControlCheck(actHighlight, "Highlight", "Highlight", true));
            return list;
        }
    }
}
