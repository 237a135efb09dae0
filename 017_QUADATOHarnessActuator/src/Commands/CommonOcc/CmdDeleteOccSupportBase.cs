/*
 * Base for commands bound to one occurrence of an organizer. Execute runs Redo once and then
 * finishes, so subclasses do their work in Redo. Clone returns null.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
	public abstract class CmdDeleteOccSupportBase : BasePointCommand
	{
		protected FlexBaseOrganizer _org;

		protected BaseOccurrence _occ;

		public CmdDeleteOccSupportBase(FlexBaseOrganizer org, BaseOccurrence occ)
			: base(org.CurrentView, null)
		{
			_org = org;
			_occ = occ;
		}

		public override void Dispose()
		{
			_org = null;
			_occ = null;
			base.Dispose();
		}

		public override void Execute()
		{
			base.Execute();
			Redo();
			Finish();
		}

		public override object Clone()
		{
			return null;
		}
	}
}
