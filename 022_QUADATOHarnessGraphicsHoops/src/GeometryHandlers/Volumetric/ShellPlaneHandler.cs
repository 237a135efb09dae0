/*
 * Makes a four-cornered plane shell from points A, B, C and D. Its texture coordinates span the
 * unit square, faces and edges are visible, and back-plane culling is off so both sides are drawn.
 */
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using Quality = QUADATO.Harness.Core.Quality;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class ShellPlaneHandler : ShellHandler
	{
        protected override void ComputeShell(Geometry1 geometry, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals, out TCoord[] textureCoords, Quality quality)
		{
			PlanePointGeometry g = (PlanePointGeometry)geometry;

			List<Point3> ptList = new List<Point3>();
			ptList.Add(g.A);
			ptList.Add(g.B);
			ptList.Add(g.C);
			ptList.Add(g.D);

			vertices = ptList.ToArray();
			// The face list begins with the vertex count, so 4, 0, 1, 2, 3 is one quadrilateral
			// through A, B, C and D in that order.
			faceIndices = new int[] { 4, 0, 1, 2, 3 };
			// A maps to (0,0), B to (1,0), C to (1,1) and D to (0,1).
			textureCoords = new[]{new TCoord(0f, 0f), new TCoord(1f, 0f), new TCoord(1f, 1f), new TCoord(0f, 1f)};
			normals = null;
		}

		public override string Visibility => HoopsParamComposer.Compose("faces=on", "edges=on");
        public override string RenderingOptions =>"no frame buffer effects";
        public override string Heuristics => "backplane cull=off";
    }
}
