/*
 * Groups a layer's old and new values with a dirty flag.
 */
namespace QUADATO.Harness.ProjectCore
{
    public class LayerValueChanged
    {
        public Layer OldLayer;
        public Layer NewLayer;
        public bool Dirty;
    }
}
