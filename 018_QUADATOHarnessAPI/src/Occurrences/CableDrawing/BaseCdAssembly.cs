/*
 * Abstract connectable cable-drawing base whose internal constructor only forwards the ID.
 */
namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public abstract class BaseCdAssembly : BaseCdConnectableObject
    {
        internal BaseCdAssembly(string id) : base(id)
        {
        }
    }
}
