/*
 * Abstract base for IHdzMapping; subclasses implement Map and report whether they applied the
 * source.
 */
namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping.Impl
{
    public abstract class MappingBase : IHdzMapping
    {
        public abstract bool Map<T>(T source, GenericPart part);
    }
}
