using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>
    /// A leading path of a library part (the route wires take through a grommet, channel ...):
    /// a bend-checking polycylinder between two library end points, with the range of bundle
    /// diameters it takes.
    /// </summary>
    public class R3DLeadingPath : R3DPolycylinderBendChecking
    {
        /// <summary>How a leading path leaves one of its end points.</summary>
        public class ControlPathInfo
        {
            public string ControlPathID { get; set; }

            public Vector3 Orientation { get; set; }

            public float MinimalBendRadius { get; set; }
        }

        public R3DLeadingPath(float radius, IRenderableParams prms) : base(radius, prms) { }

        /// <summary>The path is still being drawn by the user.</summary>
        public bool Constructing { get; set; }

        public List<Point3> ControlPoints => Enumerable.Range(0, Count).Select(i => this[i]).ToList();

        public string StartPointID { get; set; }

        public string EndPointID { get; set; }

        public ValueHolder MinDiameter_VH { get; set; } = new ValueHolder();

        public ValueHolder MaxDiameter_VH { get; set; } = new ValueHolder();
    }

    /// <summary>
    /// An end point of leading paths in a library part; it keeps, per leading path, how the path
    /// leaves it.
    /// </summary>
    public class R3DEndPointLib : R3DEndPoint
    {
        public R3DEndPointLib() { }

        public R3DEndPointLib(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }

        /// <summary>Per leading path id: how that path leaves this point.</summary>
        public Dictionary<string, R3DLeadingPath.ControlPathInfo> OrientedPaths { get; } = new Dictionary<string, R3DLeadingPath.ControlPathInfo>();

        /// <summary>Id of a leading path both end points lead (null when they share none).</summary>
        public static string FindCommonLeadingPath(R3DEndPointLib ep1, R3DEndPointLib ep2) =>
            ep1?.OrientedPaths.Keys.FirstOrDefault(id => ep2 != null && ep2.OrientedPaths.ContainsKey(id));

        /// <summary>The entries of <see cref="OrientedPaths"/> whose leading path still exists.</summary>
        public IEnumerable<KeyValuePair<string, R3DLeadingPath.ControlPathInfo>> OrientedPathsValid =>
            OrientedPaths.Where(kv => RenderableConfig.Find(kv.Key) is R3DLeadingPath).ToList();
    }

    /// <summary>A middle control point of a leading path in a library part.</summary>
    public class R3DNonOrientedControlPointLib : R3DNonOrientedControlPoint
    {
        public R3DNonOrientedControlPointLib() { }

        public R3DNonOrientedControlPointLib(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }
    }
}
