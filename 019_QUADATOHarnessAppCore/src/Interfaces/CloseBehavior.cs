/*
 * Four ways a close request can be handled; Default is 0, the default value.
 */
namespace QUADATO.Harness.AppCore.Interfaces
{
	public enum CloseBehavior
	{
		Default,
		NoSaving,
		AllDocuments,
		Force
	}
}
