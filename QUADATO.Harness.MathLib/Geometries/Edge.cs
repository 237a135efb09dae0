// The edge of a shape that 017's edge operators pick (OpInputPositionEdge,
// Op3DEdgeToEdge, Base3DConstructWithHelpers): from a line's two end points or a picked sub-entity's edge.
using System;

namespace QUADATO.Harness.MathLib.Geometries
{
    /// <summary>A straight edge between two points.</summary>
    [Serializable]
    public struct Edge
    {
        public static readonly Edge Invalid = new Edge(Point3.Invalid, Point3.Invalid);

        public Point3 Start;
        public Point3 End;

        public Edge(Point3 start, Point3 end)
        {
            Start = start;
            End = end;
        }

        /// <summary>True when both end points are valid and apart.</summary>
        public bool IsValid() => Start.IsValid() && End.IsValid() && !Start.EqualsWithEps(End);

        /// <summary>Unit vector from <see cref="Start"/> to <see cref="End"/>.</summary>
        public Vector3 Direction => new Vector3(Start, End).Normalized();

        /// <summary>The ray from <see cref="Start"/> along the edge.</summary>
        public Ray ToRay() => new Ray(Start, Direction);

        /// <summary>The two end points.</summary>
        public Point3[] ToArray() => new[] {Start, End};

        public override string ToString() => Start + " - " + End;
    }
}
