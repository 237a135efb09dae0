/*
 * Provides the base for one-shot commands. Execute kills other commands, lets the subclass work in
 * OnExecute, and then finishes on true or breaks on false. Both endings call the status hook with
 * the outcome, run the base ending, and wake suspended commands.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.GraphicsControls;


namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    public abstract class BaseIOCommand : BasePointCommand
    {
        protected abstract bool OnExecute();
        
        /// <summary>
        /// graphicsControl must not be null, because its Scene is read here to serve as the parent
        /// node.
        /// </summary>
        public BaseIOCommand(IGraphicsControl graphicsControl):base(graphicsControl,graphicsControl.Scene)
        {
            _repeatable = false;
        }

        public sealed override void Execute()
        {
            if (_invoker != null) _invoker.KillAllRunningAndSuspendedCommands(this);
            base.Execute();

            if (OnExecute())
            {
                Finish();
            }
            else
                Break();
        }

        public sealed override void Break()
        {
            Finish(CommandStatus.FINISHED_UNSUCCESSFUL);
            base.Break();
            if (_invoker != null) _invoker.AwakeSuspendCommands(this);
        }

        /// <summary>
        /// The Finish(CommandStatus) declared in this class is a new virtual method, not an
        /// override. The first call therefore reaches the subclass hook, while base.Finish sets the
        /// successful status and raises the after-execute event through BasePointCommand's own
        /// overload.
        /// </summary>
        public sealed override void Finish()
        {
            Finish(CommandStatus.FINISHED_SUCCESSFUL);
            base.Finish();
            if (_invoker != null) _invoker.AwakeSuspendCommands(this);
        }

        /// <summary>
        /// Called once when the command ends, successfully or not (FinishType says which), before
        /// the base finish; the exchange commands save their dialog settings here.
        /// </summary>
        protected virtual void Finish(CommandStatus FinishType)
        {
        }

        public sealed override object Clone()
        {
            return null;
        }
    }
}
