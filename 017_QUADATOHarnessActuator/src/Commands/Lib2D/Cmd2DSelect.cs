/*
 * Runs the interactive 2D selection and editing mode: Execute ends other commands, creates an
 * Op2DSelect operator and subscribes to its transform and grip-modification events. When the
 * operator reports that a drag begins, Delete is blocked; when it ends, the changed properties are
 * packed into a CmdPropertyStorage and run through the invoker so the edit becomes undoable, and
 * Delete is unblocked. Suspend, Awake and Break detach and reattach those subscriptions, and Break
 * also wakes the suspended commands. A Highlight action toggles the operator's highlighting and
 * its own label, and Delete hands the selection to Cmd2DDeleteRndr.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Primitives.ActionControls;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
  
    public class Cmd2DSelect : BaseActionCmdSimplePlus
    {

        #region Propery  Section

        /// <summary>
        /// Reads and writes through the operator, which exists only after Execute; the setter
        /// ignores values until then.
        /// </summary>
        public bool HighLight
        {
            get { return ((Op2DSelect)this._OpWorker).HighLight; }
            set
            {
                if (_OpWorker != null)
                {
                    ((Op2DSelect)this._OpWorker).HighLight = value;
                }
            }
        }
        #endregion

        #region Member Variables


        /// <summary>
        /// Created in SetUpActions; its text and tooltip are swapped on each toggle.
        /// </summary>
        protected Action _ActHighlight;

        #endregion Member Variables

        #region Constructor

         /// <summary>
         /// Passed on to each Op2DSelect built by GetOperator.
         /// </summary>
         protected IPropertyReflectionEditor _propeditor;

        /// <summary>
        /// Creates the 2D select command
        /// </summary>
        /// <param name="GraphicsControl">the graphics control the command works in</param>
        /// <param name="PropEditor">the property editor used by the select operator</param>
        public Cmd2DSelect(IGraphicsControl GraphicsControl,IPropertyReflectionEditor PropEditor)
            : base(GraphicsControl)
        {
            _repeatable = false;

            _propeditor = PropEditor;

            #region //-- Specific command editors --

            // All six actions share one help topic; copy, cut and paste may be null here.
            if (acCopy != null)
                acCopy.HelpTopic = "common_commands.htm";

            if (acCut != null)
                acCut.HelpTopic = "common_commands.htm";

            if (acPaste != null)
                acPaste.HelpTopic = "common_commands.htm";

            actDelete.HelpTopic = "common_commands.htm";
            actUndo.HelpTopic = "common_commands.htm";
            actRedo.HelpTopic = "common_commands.htm";
            #endregion //-- Specific command editors --

        }


        #endregion Constructor

        #region Actions & Events


        /// <summary>
        /// Static readonly, so these labels are looked up once and shared by all instances.
        /// </summary>
        private static readonly string HL_NO = Singleton<LRS>.Instance["Commands", "No_Highlight", "No_Highlight"];
        private static readonly string HL = Singleton<LRS>.Instance["Commands", "Highlight", "Highlight"];

        private static readonly string HL_NO_TOOL = Singleton<LRS>.Instance["Commands", "No_Highlight_Tool", "No_Highlight_Tool"];
        private static readonly string HL_TOOL = Singleton<LRS>.Instance["Commands", "Highlight_Tool", "Highlight_Tool"];

        #region BaseActionCmdSimplePlusAct
        void actHighlight_Execute(object sender, EventArgs e)
        {

            Op2DSelect op = _OpWorker as Op2DSelect;

            // Toggling also clears current highlights and redraws, so none remain on screen after
            // the switch.
            op.HighLight = !op.HighLight;

            this._graphicsControl.HighLightSet.Clear();
            this._graphicsControl.Render();

            // The label names what the next click does: with highlighting on it offers
            // No_Highlight, with it off it offers Highlight.
            if (op.HighLight)
            {
                _ActHighlight.Text = HL_NO;
                _ActHighlight.ToolTipText = HL_NO_TOOL;
            }
            else
            {
                _ActHighlight.Text = HL;
                _ActHighlight.ToolTipText = HL_TOOL;
            }
        }

        #endregion actions_and_events_act

        #region BaseActionCmdSimplePlusEventH



        /// <summary>
        /// Delete stays blocked while a grip drag on a renderable is in progress, until
        /// Cmd2DBasic_ObjectModified releases it.
        /// </summary>
        protected virtual void CmdN2DBasic_ObjectModifying(object sender, EventArgs<R2DGripPoint> e)
        {
            if (e.Object != null && e.Object.Renderable != null)
            {
                this.BlockDelete(true);
            }
        }


        protected virtual void Cmd2DBasic_ObjectModified(object sender, OpChangeItemGripEventArgs e)
        {
            Log.WriteVerbose("CmdObjModified: " + ToString());
            string Obj="";
            // The storage command carries the changed values into the undo history; the
            // description lists each as Name(Property), e.g. two changes give "A(Width):
            // B(Height): ".
            CmdPropertyStorage ps = new CmdPropertyStorage(_graphicsControl);
            ps.AddChangedItems(e.ChangedObjects);
            foreach (ChangedItem ChOPr in e.ChangedObjects)
            {
                // Each changed item's parent is cast to BaseTransform2DVHSyncRenderable here,
                // unlike the IRenderable cast used for transforms.
                Obj += ((BaseTransform2DVHSyncRenderable)ChOPr.ParentObject).Name + "(" + ChOPr.PropertyName + "): ";
            }
            ps.UndoName = "Modification_Mouse";
            ps.UndoDescription = Obj;        
            ps.SelectCommandPanelOnStart = false;

            this._invoker.ExecuteCommand(ps);

            // Delete is unblocked only after the edit has been recorded.
            this.BlockDelete(false);
        }

        protected virtual void Cmd2DBasic_ObjectTransforming(object sender, EventArgs<List<BaseTransform2DVHSyncRenderable>> e)
        {
            // Delete is blocked during a move or other transform until ObjectTransformed arrives.
            this.BlockDelete(true);
        }

        protected virtual void Cmd2DBasic_ObjectTransformed(object sender, OpChangeItemEventArgs e)
        {
            Log.WriteVerbose("CmdObjTransformed: " + ToString());
            CmdPropertyStorage ps = GetCompleteCmdPropStorage(e.ChangedObjects);          
            ps.SelectCommandPanelOnStart = false;

            this._invoker.ExecuteCommand(ps);

            this.BlockDelete(false);
        }

        /// <summary>
        /// Builds the undoable property record for a transform, labelled Translation_Mouse and
        /// described in the same Name(Property) form as modifications.
        /// </summary>
        protected CmdPropertyStorage GetCompleteCmdPropStorage(List<ChangedItem> changedObjs)
        {
            string Obj = "";
            CmdPropertyStorage ps = new CmdPropertyStorage(_graphicsControl);
            ps.AddChangedItems(changedObjs);
            
            foreach (ChangedItem ChOPr in changedObjs)
            {
                Obj += ((IRenderable)ChOPr.ParentObject).Name + "(" + ChOPr.PropertyName + "): ";
            }
            ps.UndoName = ps.UndoName = "Translation_Mouse";
            ps.UndoDescription = Obj;
            return ps;
        }
        #endregion eventh

        #region BaseActionCmdSimplePlusMethodes

        protected virtual Op2DSelect GetOperator()
        {
            return new Op2DSelect(this._graphicsControl,this._propeditor);
        }
        #endregion Methodes

        #region BaseActionCmdSimplePlusCe
        /// <summary>
        /// Executes the editing
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // Other running and suspended commands are ended before the operator is created.
            this._invoker.KillAllRunningAndSuspendedCommands(this);

            // A fresh operator is created on each Execute; subclasses can supply their own through
            // GetOperator.
            this._OpWorker = this.GetOperator(); // -- create the OpWorker

            ((Op2DSelect)this._OpWorker).CurrentManipulator = null;

            // Subscriptions need the operator, so they come after it is created.
            this.AttachEvents(true);

            this.DoShowActions();
        }


        public override object Clone()
        {
            return null;
        }

        public override void Break()
        {
            // Handlers come off first, then pending operations are cancelled and suspended
            // commands woken before the base break.
            this.AttachEvents(false);

            this.CancelOps();
            this._invoker.AwakeSuspendCommands(this);

            base.Break();
        }

        /// <summary>
        /// Each detach here must be matched by exactly one attach in Awake, since attaching twice
        /// would deliver every event twice.
        /// </summary>
        public override void Suspend()
        {
            this.AttachEvents(false);
            base.Suspend();
        }

        public override void Awake()
        {
            base.Awake();
            this.AttachEvents(true);
        }

        protected override void AttachEvents(bool on)
        {
            // Before Execute there is no operator, so only the base subscriptions change.
            if (_OpWorker != null)
            {
                if (on)
                {
                    ((Op2DSelect)this._OpWorker).ObjectTransforming += this.Cmd2DBasic_ObjectTransforming;
                    ((Op2DSelect)this._OpWorker).ObjectTransformed += this.Cmd2DBasic_ObjectTransformed;

                    ((Op2DSelect)this._OpWorker).ObjectModifying += this.CmdN2DBasic_ObjectModifying;
                    ((Op2DSelect)this._OpWorker).ObjectModified += this.Cmd2DBasic_ObjectModified; 

                }
                else
                {
                    ((Op2DSelect)this._OpWorker).ObjectModifying -= this.CmdN2DBasic_ObjectModifying;
                    ((Op2DSelect)this._OpWorker).ObjectModified -= this.Cmd2DBasic_ObjectModified;
                    
                    ((Op2DSelect)this._OpWorker).ObjectTransforming -= this.Cmd2DBasic_ObjectTransforming;
                    ((Op2DSelect)this._OpWorker).ObjectTransformed -= this.Cmd2DBasic_ObjectTransformed;
                }

            }

            base.AttachEvents(on);
        }
        #endregion CE

        /// <summary>
        /// Returns null, so no history list is propagated from this command.
        /// </summary>
        public override HistoryList PropagatedHistory
        {
            get
            {
                return null;
            }
        }
        #endregion Action Events

        /// <summary>
        /// The highlight action starts labelled No_Highlight and is registered with the action list
        /// before the base actions are set up.
        /// </summary>
        protected override void SetUpActions()
        {
            _ActHighlight = new Action();
            _ActHighlight.Name = "Highlight";
            _ActHighlight.Text = HL_NO;
            _ActHighlight.ToolTipText = HL_NO_TOOL;
            _ActHighlight.LRSable = false;
            _ActHighlight.Execute += this.actHighlight_Execute;
            this._ActionListProvider.AddAction(_ActHighlight);

            _ActHighlight.HelpTopic = "2D_Object_Control_Commands.htm";
            base.SetUpActions();
        }


        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> l = base.CreateExposedActionList();
            // Exposes the highlight action as a check control alongside the base actions.
            l.Add(new ActionControlCheck(_ActHighlight, "Highlight", "Highlight", true));
            return l;
        }

        /// <summary>
        /// An empty selection does nothing; otherwise the delete runs through the invoker as
        /// Cmd2DDeleteRndr so it can be undone with z-order restored.
        /// </summary>
        protected override void actDelete_Execute(object sender, EventArgs e)
        {

            // If there are Selected items in the selection list then proceed normally
            if (this._graphicsControl.SelectSet.Count > 0)
            {
                this._invoker.ExecuteCommand(
                    new Cmd2DDeleteRndr(this._graphicsControl, this._graphicsControl.SelectSet
                    ));
            }
        }

    }

}
