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
    internal class OpD3DFaceToFace : Op3DFaceToFace
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="org"></param>
        public OpD3DFaceToFace(FlexBaseOrganizer org) : base(org.CurrentView)
        {
        }

        /// <summary>
        /// Sets up the hilite and selection filter of the design time view
        /// </summary>
        /// <param name="view"></param>
        /// <param name="helperType"></param>
        /// <param name="filterInstanceList"></param>
        /// <param name="enablePlaneAsFace"></param>
        protected override void SetupHLSSFilter(IGraphicsControl view, HelperTypes helperType,
                                IEnumerable<IRenderable> filterInstanceList, bool enablePlaneAsFace)
        {
            // As with edge-to-edge, only the view and the helper type are used; the other
            // parameters have no effect here.
            OpD3DSimpleWithHelpers.SetupHLSSFilterS(view, helperType, out bool _);
        }
    }
}
