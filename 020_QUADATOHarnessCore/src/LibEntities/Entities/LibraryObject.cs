// What 025's cable drawing asks of library objects in general - the LRS
// namespace the library's texts (e.g. enum names of library values) stand in; the parts use "Library" for it.
namespace QUADATO.Harness.Core.LibEntities.Entities
{
    public static class LibraryObject
    {
        public const string LibRessourceName = "Library";
    }
}
