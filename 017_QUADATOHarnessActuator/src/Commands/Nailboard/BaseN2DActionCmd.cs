/*
 * Provides an abstract base for 2D drawing action commands that hold a drawing and a drawing
 * operator. Suspend and Awake hide or show the exposed actions, detach or attach _OpAction, and
 * set the command status. Finish and Break call the subclass's CancelOps before the base
 * behaviour, and Break then wakes suspended commands through the invoker when one is set.
 * Subclasses must assign _OpAction before Suspend or Awake runs, since both use it directly.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public abstract class BaseN2DActionCmd : BaseActionCmd
    {
        #region DATA members
        protected Flex2DDrawing _drawing;
        protected BaseDrawing2DOper _OpAction;
        #endregion

        #region ENG Constructors & Functions
        public BaseN2DActionCmd(Flex2DDrawing drawing) : base(drawing.CurrentView, drawing.CurrentView.Scene)
        {
            _drawing = drawing;
        }
        #endregion

        #region Exposed actions functions
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            return new List<ActionControlBase>();
        }
        #endregion

        public override void Suspend()
        {
            this.DoHideActions();
            _OpAction.Detach();
            _cmdStatus = CommandStatus.SUSPENDED;
        }
        public override void Awake()
        {
            this.DoShowActions();
            _OpAction.Attach();
            _cmdStatus = CommandStatus.WORKING;
        }
        public override void Finish()
        {
            this.CancelOps();
            base.Finish();
        }

        public override void Break()
        {
            this.CancelOps();
            base.Break();
            if (_invoker != null) { _invoker.AwakeSuspendCommands(this); }
        }

        /// <summary>
        /// Runs first in both Finish and Break, so a subclass can end its own operator work before
        /// the base command ends.
        /// </summary>
        protected abstract void CancelOps();
    }
}
