/*
 * Base for handlers whose geometry is a triangulated shell. A subclass computes vertices, face
 * indices, normals and texture coordinates at the control's current quality. Create inserts the
 * shell and returns ComputeForcedTransform, which is null by default. Quality changes are
 * reflected by default, and the inherited Update deletes the shell and builds it again.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base
{
    internal abstract class ShellHandler : BaseNoUpdateHandler
    {
        protected abstract void ComputeShell(
            Geometry1 geometry, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals,
            out TCoord[] textureCoords,
            Quality quality);
        
        /// <summary>
        /// The parameterless constructor turns quality reflection on, so OnQualityChanged raises a
        /// Quality notification for these shells.
        /// </summary>
        protected ShellHandler() : base(true){}
        protected ShellHandler(bool reflectQuality) : base(reflectQuality){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, Geometrics.SceneNode node, Geometry1 geometry)
        {
            ComputeShell(geometry, out var vertices, out var faceIndices, out var normals, out var textureCoords,
                ctr.Quality);
            // A shell is inserted only when it has both vertices and face indices. Otherwise
            // InternalId is left unchanged and nothing is inserted. Normals and texture
            // coordinates are passed on without a check.
            if (vertices != null && vertices.Length > 0 && faceIndices != null && faceIndices.Length > 0)
                geometry.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertShellGeometry(
                    vertices, faceIndices, normals, textureCoords);

            return ComputeForcedTransform(node, geometry);
        }

        protected virtual Matrix4? ComputeForcedTransform(Geometrics.SceneNode node, Geometry1 geometry)
        {
            return null;
        }
    }
}
