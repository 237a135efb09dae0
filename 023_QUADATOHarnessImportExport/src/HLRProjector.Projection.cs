using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.SymbolDerivation;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ImportExport
{
    /// <summary>
    /// Loading a STEP model into the kernel and projecting it along a camera's view into 2D
    /// renderables (the kernel calls SymbolDerivation makes on the projector).
    /// </summary>
    public partial class HLRProjector
    {
        /// <summary>
        /// Reads the STEP file into the kernel, replacing the shape loaded before. False when the
        /// kernel cannot read it; no shape is loaded then.
        /// </summary>
        public unsafe bool LoadSTEP(string path)
        {
            this.ReleaseShape();
            TopoDS_Shape* shape = (TopoDS_Shape*)NativeMethods.New(24UL);
            if (!NativeMethods.ReadSTEP(path, shape))
            {
                NativeMethods.Delete(shape);
                return false;
            }
            this._loadedShape = shape;
            return true;
        }

        /// <summary>
        /// Projects the loaded shape onto the plane normal to the camera's view (X to the camera's
        /// right, Y up), keeps the edges the settings' visibility asks for and returns them styled
        /// as a group. Kernel units (millimetres) become metres.
        /// </summary>
        public unsafe R2DGroup ComputeProjection(CameraBase camera, SymbolDerivationSettings settings)
        {
            double[] direction = { camera.Target.X - camera.Position.X, camera.Target.Y - camera.Position.Y, camera.Target.Z - camera.Position.Z };
            double[] up = { camera.Up.X, camera.Up.Y, camera.Up.Z };
            double[] right = { direction[1] * up[2] - direction[2] * up[1], direction[2] * up[0] - direction[0] * up[2], direction[0] * up[1] - direction[1] * up[0] };
            HLREdge[] edges = NativeMethods.ProjectHLR(this._loadedShape, new double[3], direction, right);
            foreach (HLREdge edge in edges)
            {
                bool wanted = settings.visibility == HLRVisibility.All
                    || (settings.visibility == HLRVisibility.OnlyVisible && edge.Visible)
                    || (settings.visibility == HLRVisibility.OnlyInvisible && !edge.Visible);
                if (wanted)
                {
                    Point3 first = new Point3((float)(edge.X1 * this.ToMilimeter), (float)(edge.Y1 * this.ToMilimeter), 0f);
                    Point3 second = new Point3((float)(edge.X2 * this.ToMilimeter), (float)(edge.Y2 * this.ToMilimeter), 0f);
                    this.AddLineSegment(new LineSegment(first, second, edge.Visible));
                }
            }
            return this.CreateRenderables(settings);
        }
    }
}
