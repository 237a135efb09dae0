/*
 * Comparison operators with implicit values, from C_EQUAL at 0 to C_IN at 13.
 */
namespace QUADATO.Harness.Core.Logic
{
	public enum Comparation
	{
		C_EQUAL,
		C_FIRST_LESS,
		C_FIRST_LESS_OR_EQUAL,
		C_LESS,
		C_LESS_OR_EQUAL,
		C_FIRST_GREATER,
		C_FIRST_GREATER_OR_EQUAL,
		C_GREATER,
		C_GREATER_OR_EQUAL,
		C_UNEQUAL,
		C_LIKE,
		C_EMPTY,
		C_EQUAL_CASESENSITIVE,
		C_IN
	}
}
