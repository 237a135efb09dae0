/*
 * Size and layout statistics of a flex file: data length, chunk counts, unused chunks,
 * fragmentation, padding and windows.
 */
namespace QUADATO.Harness.Core.Serialization.Interfaces
{
	public interface IFlexStats : IFlexFile
	{
		long DataLength { get; }
		int DataChunks { get; }
		int DataWindows { get; }
		int UnusedChunks { get; }
		long SizeOfUnusedChunks { get; }
		float Fragmentation { get; }
		long Padding { get; }
		int Windows { get; }
		int MaxWindows { get; }
	}
}
