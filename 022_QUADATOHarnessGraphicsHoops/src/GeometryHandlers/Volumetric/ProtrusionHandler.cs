/*
 * Extrudes the geometry's cross-section by its height into vertices and face indices for the shell
 * base class. Normals and texture coordinates are left null.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using Quality = QUADATO.Harness.Core.Quality;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class ProtrusionHandler : ShellHandler
	{
		public ProtrusionHandler() : base(false) { }

		protected override void ComputeShell(Geometry1 geometry, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals, out TCoord[] textureCoords, Quality quality)
		{
			var protGeom = (ProtrusionGeometry)geometry;
			textureCoords = null;
			normals = null;
			vertices = null;
			faceIndices = null;

			// Needs at least three cross-section points and a valid, non-zero height; for example,
			// a triangle with height 0 leaves both arrays null, so no shell data is produced.
			if (protGeom.CrossSection != null && protGeom.CrossSection.CountAtLeast(3) && protGeom.Height.IsValid() && !protGeom.Height.IsCloseToZero())
			{
				Primitives.CreateProtrusion(protGeom.CrossSection.ToArray(), protGeom.Height, out vertices, out faceIndices);
			}
		}
	}
}
