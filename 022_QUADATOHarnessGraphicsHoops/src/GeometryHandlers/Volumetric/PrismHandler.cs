/*
 * Builds a prism shell from the geometry's points and plane through Primitives.CreateFacePrism,
 * which supplies only the vertices and face list. Normals and texture coordinates stay null. All
 * outputs are cleared first so every one is assigned, and Visibility shows faces together with
 * edges.
 */
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class PrismHandler : ShellHandler
	{
        protected override void ComputeShell(Geometry1 geometry, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals, out TCoord[] textureCoords, Core.Quality quality)
        {
            var prismGeom = (PrismGeometry)geometry;
            textureCoords = null;
            normals = null;
            vertices = null;
            faceIndices = null;
            Primitives.CreateFacePrism(prismGeom.Points, prismGeom.Plane, out vertices, out faceIndices);
        }

        public override string Visibility => "faces=on, edges = on";
    }
}
