/*
 * Chooses between two unique-name methods: AppendCopy 0 and AppendIndex 1.
 */
namespace QUADATO.Harness.Core.Library
{
	public enum UniquePartNameMethod
	{
		AppendCopy = 0,
		AppendIndex = 1
	}
}
