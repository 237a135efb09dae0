/*
 * Builds shell data for flat paths by tessellating them at the given quality into vertices, face
 * indices, normals and texture coordinates, which the ShellHandler base then uses.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class FlatPathHandler : ShellHandler
    {
        /// <summary>
        /// All path points are marked dirty before the base handles the quality change, so the
        /// points are recomputed together with the shell.
        /// </summary>
        public override void OnQualityChanged(Geometry1 geometry)
        {
            ((FlatPathBase)geometry).SetAllPointsDirty();
            base.OnQualityChanged(geometry);
        }

        protected override void ComputeShell(Geometry1 geometry, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals, out TCoord[] textureCoords, Quality quality)
        {
            GeometryTesselator.Tesselate((FlatPathBase)geometry, quality, out vertices,
                                         out faceIndices, out normals, out textureCoords);
        }
    }
}
