/*
 * Revolves the geometry's cross-section between its start and end angles into a shell. The side
 * count comes from the quality, and triangulation is done by the graphics library's Triangulate
 * routine.
 */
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
	internal class RevProtrusionHandler : ShellHandler
	{
        protected override void ComputeShell(Geometry1 geometry, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals, out TCoord[] textureCoords, Quality quality)
		{
			var protGeom = (RevProtrusionGeometry) geometry;
			textureCoords = null;
			normals = null;
			vertices = null;
			faceIndices = null;
			var sides = GetNumSides(quality);

			// More than two cross-section points and valid start and end angles are required;
			// otherwise all four outputs stay null.
			if ((protGeom.CrossSection != null)
				&& (protGeom.CrossSection.Count > 2)
				&& protGeom.StartAngle.IsValid()
				&& protGeom.EndAngle.IsValid())
			{
				Primitives.CreateRevolvedProtrusion(protGeom.CrossSection, protGeom.StartAngle, protGeom.EndAngle, sides, out vertices, out faceIndices, GraphicsLibrary.Instance.Triangulate);
			}
		}
	}
}
