/*
 * Declares a cable-drawing assembly that adds only an internal ID constructor.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdAssembly : BaseCdAssembly
    {
        internal OccCdAssembly(string id) : base(id) { }
    }
}
