namespace QUADATO.Harness.Core.Library.Interfaces
{
	/// <summary>
	/// Prototype of an interface for libraries, that are a wrapper/copy of another one, and that can be compressed (defragmenting removing unused or unnecessary data)
	/// This is basically used for external exports (merges and upgrades) in the FlexLibrary2
	/// </summary>
	public interface ILibraryCompressable
	{
		/// <summary>
		/// Takes no arguments and returns nothing, so failure can surface only as an exception.
		/// </summary>
		void RepairAndCompress();
	}
}
