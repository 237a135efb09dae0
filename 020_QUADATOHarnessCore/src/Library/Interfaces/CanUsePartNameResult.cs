/*
 * Outcome of a part name check: 0 allows the name, and 1 or 2 says which thing clashes.
 */
namespace QUADATO.Harness.Core.Library.Interfaces
{
	public enum CanUsePartNameResult
	{
		CanUse = 0,
		CannotUsePartNameAlreadyExists = 1,
		CannotUseVariantAlreadyExists = 2
	}
}
