/*
 * Lets a subclass veto execution, breaking the command instead of running the base Execute when
 * BeforeBaseExecute returns false.
 */
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
	public abstract class BaseRecordableIOCommand : BaseRecordableOccMulticommand
	{
		protected BaseRecordableIOCommand(FlexBaseOrganizer org) : base(org)
		{ }
		protected BaseRecordableIOCommand(IGraphicsControl grControl) : base(grControl)
		{ }
		protected BaseRecordableIOCommand(): base()
		{ }

		/// <summary>
		/// The default always allows execution.
		/// </summary>
		protected virtual bool BeforeBaseExecute()
		{
			return true;
		}
		public override void Execute()
		{
			if (!BeforeBaseExecute())
			{
				Break();
				return;
			}
			base.Execute();
		}
	}
}
