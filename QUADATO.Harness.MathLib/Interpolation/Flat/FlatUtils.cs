// New file (not in the first commit): helpers of the flat-cable geometry that 022's graphics plug-in calls
// (TriangleStripHandler).
using System.Collections.Generic;

namespace QUADATO.Harness.MathLib.Interpolation.Flat
{
    public static class FlatUtils
    {
        /// <summary>
        /// The kernel face list of a triangle strip over vertexCount points: for each i from 0 to n-3 a face
        /// [3, i, i+1, i+2], every second one wound [3, i+1, i, i+2] so that all face the same way.
        /// </summary>
        public static int[] GetTriangleStipeFaces(int vertexCount)
        {
            var faces = new List<int>();
            for (int i = 0; i + 2 < vertexCount; i++)
            {
                faces.Add(3);
                if (i % 2 == 0) { faces.Add(i); faces.Add(i + 1); }
                else { faces.Add(i + 1); faces.Add(i); }
                faces.Add(i + 2);
            }
            return faces.ToArray();
        }
    }
}
