/*
 * A single callback taking one flag, graphicsLoaded, after loading completes.
 */
namespace QUADATO.Harness.Core.Interfaces
{
    public interface IManagedByObjectLoader
    {
        void AfterFullLoaded(bool graphicsLoaded);
    }
}
