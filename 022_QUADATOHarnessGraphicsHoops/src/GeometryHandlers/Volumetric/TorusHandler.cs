/*
 * Builds a torus mesh with vertices, faces, normals and texture coordinates from the major and
 * minor radii. The side count comes from GetSidesCount, which derived handlers can override.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Geometries;
using Quality = QUADATO.Harness.Core.Quality;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class TorusHandler : ShellHandler
	{
		protected override void ComputeShell(Geometry1 geometry, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals, out TCoord[] textureCoords, Quality quality)
		{
			var torusGeom = (TorusGeometry)geometry;
			textureCoords = null;
			normals = null;
			vertices = null;
			faceIndices = null;
			var sides = GetSidesCount(quality);

            // The minor radius must be at least 1e-05 and no larger than the major radius; radii 2
            // and 0.5 build a torus, while 0.5 and 2 leave every output null.
            if (torusGeom.MinorRadius >= 1e-05f && torusGeom.MajorRadius >= torusGeom.MinorRadius)
            {
		        Primitives.CreateTorus(torusGeom.MajorRadius, torusGeom.MinorRadius, sides, out vertices, out faceIndices, out normals, out textureCoords);
            }
		}

        protected virtual int GetSidesCount(Quality q)
        {
			return GetNumSides(q);
        }
    }
}
