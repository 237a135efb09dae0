/*
 * Builds a hollow cylinder shell from inner and outer radii and a height, with the side count
 * taken from the quality.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class TubeHandler : ShellHandler
	{
        protected override void ComputeShell(Geometry1 geometry, out Point3[] vertices, out int[] faceIndices, out Vector3[] normals, out TCoord[] textureCoords, Quality quality)
		{
			var tubeGeom = (TubeGeometry)geometry;
			textureCoords = null;
			normals = null;
			vertices = null;
			faceIndices = null;
			var sides = GetNumSides(quality);

            // The inner radius must exceed 1e-05, the outer radius must exceed the inner one by
            // more than 1e-05, and the height must be valid and non-zero; radii 1 and 1.000001
            // fail and leave null outputs.
            if (tubeGeom.InnerRadius > 1e-05f
                && tubeGeom.OuterRadius > tubeGeom.InnerRadius + 1e-05f
				&& tubeGeom.Height.IsValid() && !tubeGeom.Height.IsCloseToZero())
            {
				Primitives.CreateTube(tubeGeom.InnerRadius, tubeGeom.OuterRadius, tubeGeom.Height, sides, out vertices, out faceIndices);
            }
		}
	}
}
