/*
 * Passes a triangle strip's vertices straight to the shell base and derives the face indices from
 * the vertex count alone. The last face list is cached, so an equal count reuses the same array.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Interpolation.Flat;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class TriangleStripHandler : ShellHandler
	{
        public TriangleStripHandler() : base(false) { }

		/// <summary>
		/// Most recent vertex count and its face list; the cache is shared by every geometry this
		/// handler instance computes.
		/// </summary>
		int __lastCnt;
		int[] __lastFaces = null;

        protected override void ComputeShell(Geometry1 geometry, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals, out TCoord[] textureCoords, Quality quality)
		{
			TriangleStripGeometry triangeStrip = (TriangleStripGeometry)geometry;
			textureCoords = null;
			normals = null;
			vertices = triangeStrip.Vertices;
			faceIndices = GenerateFaceIndices(vertices.Length);
		}

		private int[] GenerateFaceIndices(int vertexCount)
		{
			// Fewer than three vertices cannot form a triangle, so null faces are returned and the
			// cache is left as it was.
			if (vertexCount < 3)
			{
				return null;
			}

			if (__lastCnt == vertexCount)
			{
				return __lastFaces;
			}

            __lastFaces = FlatUtils.GetTriangleStipeFaces(vertexCount);
            __lastCnt = vertexCount;

			return __lastFaces;
		}
	}
}
