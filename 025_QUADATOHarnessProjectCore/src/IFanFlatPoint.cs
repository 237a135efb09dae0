/*
 * A fan flat point that extends IFanPointBase with read-only access to its FanFlatSupport through
 * the property Obsolete_FanFlatSupp.
 */
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore
{
	public interface IFanFlatPoint : IFanPointBase
	{
		FanFlatSupport Obsolete_FanFlatSupp { get; }
	}
}
