using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.ProjectCore
{
    public abstract partial class FlexDesigner
    {
        /// <summary>
        /// Scene data handed to the view-ray intersection: the bounding sphere of the scene.
        /// </summary>
        private struct eb
        {
            public Sphere sceneBounds;
        }
    }
}
