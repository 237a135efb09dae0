/*
 * Logical join of conditions: AND is 0 and OR is 1.
 */
namespace QUADATO.Harness.Core.Logic
{
	public enum Operator
	{
		AND,
		OR
	}
}
