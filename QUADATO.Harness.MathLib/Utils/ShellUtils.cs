// Joins shells (a point list and a HOOPS-style face list: a count, then that
// many point indices, repeated) into one, for 022's intersection of two parts (HoopsLibrary_New).
using System.Collections.Generic;
using QUADATO.Harness.MathLib.DataHolders;

namespace QUADATO.Harness.MathLib.Utils
{
    public class ShellMerger
    {
        private readonly bool _joinEqualPoints;
        private readonly Dictionary<Point3, int> _index = new Dictionary<Point3, int>();

        /// <summary>joinEqualPoints: a point equal to one already merged is used once (its index is shared).</summary>
        public ShellMerger(bool joinEqualPoints)
        {
            _joinEqualPoints = joinEqualPoints;
        }

        public List<Point3> Vertices { get; } = new List<Point3>();

        public List<int> Faces { get; } = new List<int>();

        /// <summary>Adds a shell; its face indices are moved to the merged point list (texture coordinates are not kept).</summary>
        public void MergeShell(Point3[] vertices, int[] faceList, TCoord[] textureCoordinates)
        {
            var map = new int[vertices.Length];
            for (int i = 0; i < vertices.Length; i++)
            {
                if (_joinEqualPoints && _index.TryGetValue(vertices[i], out int existing))
                {
                    map[i] = existing;
                    continue;
                }
                map[i] = Vertices.Count;
                Vertices.Add(vertices[i]);
                if (_joinEqualPoints)
                    _index[vertices[i]] = map[i];
            }
            for (int f = 0; f < faceList.Length;)
            {
                int n = faceList[f++];
                Faces.Add(n);
                int count = n < 0 ? -n : n;
                for (int k = 0; k < count && f < faceList.Length; k++)
                    Faces.Add(map[faceList[f++]]);
            }
        }
    }
}
