/*
 * Plain mutable holder of three string properties, with no logic.
 */
namespace QUADATO.Harness.Core.DataStructures
{
    public class BomNoLibName
    {
        public string BomNo { get; set; }
        public string LibraryName { get; set; }
        public string LibKey { get; set; }
    }
}
