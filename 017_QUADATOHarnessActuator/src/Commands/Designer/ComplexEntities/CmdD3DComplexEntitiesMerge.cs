/*
 * Declares a command class that has only a parameterless constructor and holds no state or
 * behaviour of its own.
 */
using QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Designer.ComplexEntities
{
	public class CmdD3DComplexEntitiesMerge
	{
		public CmdD3DComplexEntitiesMerge()
		{
		}
	}
}
