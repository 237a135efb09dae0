/*
 * Converts an occurrence to a renderable of the constrained type T.
 */
namespace QUADATO.Harness.ProjectCore {
    using QUADATO.Harness.Graphics.Renderables.Common;

    public interface ITypedGraphOcc<T> where T : IRenderable {
        T ToTypedRenderable();
    }
}
