/*
 * Generic mapping of any source object onto a GenericPart, returning a bool.
 */
namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping.Impl
{
	public interface IHdzMapping
	{
		bool Map<T>(T source, GenericPart part);
	}
}
