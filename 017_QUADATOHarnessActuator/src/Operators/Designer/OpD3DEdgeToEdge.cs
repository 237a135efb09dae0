/*
 * Adapts the edge-to-edge 3D operator for design time. It is built from the organizer's current
 * view, and its highlight/selection filter setup is replaced by the shared design-time helper.
 */
namespace QUADATO.Harness.Actuator.Operators.Designer
{
    using QUADATO.Harness.Actuator.Operators.Lib3D;
    using QUADATO.Harness.Graphics.GraphicsControls;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore;
    using System.Collections.Generic;

    /// <summary>
    /// design time specialization
    /// </summary>
    public class OpD3DEdgeToEdge : Op3DEdgeToEdge
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="org"></param>
        public OpD3DEdgeToEdge(FlexBaseOrganizer org) : base(org.CurrentView)
        {
        }

        protected override void SetupHLSSFilter(IGraphicsControl view, HelperTypes helperType, IEnumerable<IRenderable> filterInstanceList,
                                                                                            bool enablePlaneAsFace)
        {
            // The filter instance list and the plane-as-face flag are ignored, and the helper's
            // boolean out value is discarded.
            OpD3DSimpleWithHelpers.SetupHLSSFilterS(view, helperType, out bool _);
        }
    }
}
