/*
 * Aligns two edges: Execute creates an Op3DEdgeToEdge operator and then hands control to the
 * shared alignment flow in Cmd3DAlignBase. "Edge2Edge" is its key base.
 */
using QUADATO.Harness.Actuator.Operators.Lib3D;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;

namespace QUADATO.Harness.Actuator.Commands.Lib3D
{
    /// <summary>
    /// Aligns two edges in a specified point and along the direction of one edge.
    /// </summary>
    public class Cmd3DEdgeToEdge : Cmd3DAlignBase
    {
        public Cmd3DEdgeToEdge(IGraphicsControl graphicsControl)
            : base(graphicsControl, Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes.Edge)
        {
        }

        public override void Execute()
        {
            _opConstruct = new Op3DEdgeToEdge(_graphicsControl);
            base.Execute();
        }

        public override object Clone()
        {
            // The clone is built from the graphics control only, so it has no operator until its
            // own Execute creates one.
            return new Cmd3DEdgeToEdge(_graphicsControl);
        }

        /// <summary>
        /// The key base that this command supplies to Cmd3DAlignBase.
        /// </summary>
        protected override string LrsKeyBase => "Edge2Edge";

    }
}
