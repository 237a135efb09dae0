/*
 * Subtype of the delete-support base that only forwards its constructor.
 */
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
	public abstract class CmdDeleteOccSupportRunFirst : CmdDeleteOccSupportBase
	{
		public CmdDeleteOccSupportRunFirst(FlexBaseOrganizer org, BaseOccurrence occ)
			: base(org, occ)
		{
		}
	}
}
