/*
 * Outcome of a save; NoAction is 0 and therefore the default value.
 */
namespace QUADATO.Harness.AppCore.Documents
{
	public enum SaveResult
	{
		NoAction,
		NoLicense,
		Success,
		Failure
	}
}
