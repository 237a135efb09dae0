using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;

namespace QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric
{
    /// <summary>
    /// The geometry of a flat (ribbon) cable path: its branches (by id) of control points. A
    /// branch leaving another one starts with the very point it leaves from, so the branches form
    /// one graph.
    /// </summary>
    /// <summary>What the graphics plug-in reads of a flat path: it is redrawn whole when marked dirty.</summary>
    public abstract class FlatPathBase : Geometry1
    {
        /// <summary>Whether the path changed since the plug-in last drew it.</summary>
        public bool PointsDirty { get; protected set; } = true;

        /// <summary>Marks the whole path to be drawn again.</summary>
        public void SetAllPointsDirty()
        {
            PointsDirty = true;
            RaisePropertyChanged("Points");
        }

        /// <summary>The plug-in has drawn the path.</summary>
        public void ClearPointsDirty() => PointsDirty = false;
    }

    public class FlatPathGeometry : FlatPathBase
    {
        protected Dictionary<string, List<FlatControlPoint>> _branches = new Dictionary<string, List<FlatControlPoint>>();
        protected Dictionary<string, BranchInfo> _branchInfos = new Dictionary<string, BranchInfo>();

        public FlatPathGeometry() { }

        public FlatPathGeometry(Dictionary<string, List<FlatControlPoint>> branches, Dictionary<string, BranchInfo> branchInfos = null)
        {
            _branches = branches ?? new Dictionary<string, List<FlatControlPoint>>();
            _branchInfos = branchInfos ?? new Dictionary<string, BranchInfo>();
        }

        /// <summary>Which wires each branch carries (stored with the path, so a reopened path keeps them).</summary>
        public IEnumerable<BranchInfo> GetBranchInfos() => _branchInfos.Values.ToList();

        public IEnumerable<string> GetBranches() => _branches.Keys.ToList();

        public IEnumerable<FlatControlPoint> GetBranchPoints(string branchID) => _branches.TryGetValue(branchID, out var pts) ? pts : Enumerable.Empty<FlatControlPoint>();

        /// <summary>Branches in order; a point shared by branches is written once and referred to by its index.</summary>
        public override void Write(BinaryWriter w)
        {
            var all = _branches.Values.SelectMany(p => p).Distinct().ToList();
            w.Write(all.Count);
            foreach (var p in all)
            {
                w.Write((int)p.Type);
                w.Write(p.PathPoint);
                WritePair(w, p.OrientationIn);
                WritePair(w, p.OrientationOut);
                w.Write(p.Width);
                w.Write(p.Height);
            }
            w.Write(_branches.Count);
            foreach (var kv in _branches)
            {
                w.Write(kv.Key ?? string.Empty);
                w.Write(kv.Value.Count);
                foreach (var p in kv.Value)
                    w.Write(all.IndexOf(p));
            }
            w.Write(_branchInfos.Count);
            foreach (var info in _branchInfos.Values)
            {
                w.Write(info.ID ?? string.Empty);
                w.Write(info.StartIndex);
                w.Write(info.Count);
                w.Write(info.WireCount);
            }
        }

        public override void Read(BinaryReader r)
        {
            int n = r.ReadInt32();
            var all = new List<FlatControlPoint>(n);
            for (int i = 0; i < n; i++)
            {
                var type = (FoldType)r.ReadInt32();
                var pos = r.ReadPoint3();
                var orIn = ReadPair(r);
                var orOut = ReadPair(r);
                float width = r.ReadSingle(), height = r.ReadSingle();
                all.Add(new FlatControlPoint(type, pos, orIn, width, height) { OrientationOut = orOut });
            }
            _branches = new Dictionary<string, List<FlatControlPoint>>();
            int b = r.ReadInt32();
            for (int i = 0; i < b; i++)
            {
                string id = r.ReadString();
                int c = r.ReadInt32();
                var pts = new List<FlatControlPoint>(c);
                for (int j = 0; j < c; j++)
                    pts.Add(all[r.ReadInt32()]);
                _branches[id] = pts;
            }
            _branchInfos = new Dictionary<string, BranchInfo>();
            int bi = r.ReadInt32();
            for (int i = 0; i < bi; i++)
            {
                var info = new BranchInfo(r.ReadString(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32());
                _branchInfos[info.ID] = info;
            }
        }

        private static void WritePair(BinaryWriter w, Vector3Pair p)
        {
            w.Write(new Point3(p.Direction));
            w.Write(new Point3(p.Normal));
        }

        private static Vector3Pair ReadPair(BinaryReader r) => new Vector3Pair(r.ReadPoint3().ToVector3(), r.ReadPoint3().ToVector3());
    }

    /// <summary>A flat path geometry whose bends are interpolated by the plug-in when drawn.</summary>
    public class FlatPathGeometryInterpolated : FlatPathGeometry
    {
        public FlatPathGeometryInterpolated() { }

        public FlatPathGeometryInterpolated(Dictionary<string, List<FlatControlPoint>> branches, Dictionary<string, BranchInfo> branchInfos = null) : base(branches, branchInfos) { }
    }

    /// <summary>
    /// The graph of a flat path's control points (an edge between neighbours of a branch): lengths
    /// along it, the longest run, and the tree of points as reached from the path's first point.
    /// </summary>
    public class FlatPathCartographer<T> where T : FlatControlPoint
    {
        private readonly FlatPathGeometry _geometry;
        private readonly Dictionary<T, List<KeyValuePair<T, double>>> _edges = new Dictionary<T, List<KeyValuePair<T, double>>>();
        private T _root;

        public FlatPathCartographer(FlatPathGeometry geometry)
        {
            _geometry = geometry;
        }

        /// <summary>
        /// Builds the graph. With <paramref name="interpolated"/> an edge is as long as the run
        /// through the cross sections the path is interpolated with between the two points;
        /// otherwise as the straight distance of the points.
        /// </summary>
        public void LoadGraph(bool interpolated)
        {
            _edges.Clear();
            _root = null;
            if (_geometry == null)
                return;
            foreach (var branch in _geometry.GetBranches())
            {
                var pts = _geometry.GetBranchPoints(branch).OfType<T>().ToList();
                if (_root == null && pts.Count > 0)
                    _root = pts[0];
                foreach (var p in pts)
                    Node(p);
                for (int i = 0; i + 1 < pts.Count; i++)
                {
                    double len = interpolated ? InterpolatedLength(pts[i], pts[i + 1]) : pts[i].PathPoint.DistanceTo(pts[i + 1].PathPoint);
                    Node(pts[i]).Add(new KeyValuePair<T, double>(pts[i + 1], len));
                    Node(pts[i + 1]).Add(new KeyValuePair<T, double>(pts[i], len));
                }
            }
        }

        private List<KeyValuePair<T, double>> Node(T p)
        {
            if (!_edges.TryGetValue(p, out var list))
                _edges[p] = list = new List<KeyValuePair<T, double>>();
            return list;
        }

        /// <summary>From the last cross section of <paramref name="a"/> through those of <paramref name="b"/> to its point.</summary>
        private static double InterpolatedLength(T a, T b)
        {
            var run = new List<Point3> { a.PathPoint };
            run.AddRange(a.Interpolated.Skip(1).Select(f => f.Coordinates));
            run.AddRange(b.Interpolated.Take(System.Math.Max(0, b.Interpolated.Count - 1)).Select(f => f.Coordinates));
            run.Add(b.PathPoint);
            double len = 0;
            for (int i = 0; i + 1 < run.Count; i++)
                len += run[i].DistanceTo(run[i + 1]);
            return len;
        }

        /// <summary>Distances from <paramref name="from"/> to every point it reaches, with each point's predecessor.</summary>
        private Dictionary<T, KeyValuePair<T, double>> Walk(T from)
        {
            var result = new Dictionary<T, KeyValuePair<T, double>> { [from] = new KeyValuePair<T, double>(null, 0) };
            var queue = new Queue<T>();
            queue.Enqueue(from);
            while (queue.Count > 0)
            {
                var p = queue.Dequeue();
                double d = result[p].Value;
                if (!_edges.TryGetValue(p, out var next))
                    continue;
                foreach (var e in next)
                    if (!result.ContainsKey(e.Key))
                    {
                        result[e.Key] = new KeyValuePair<T, double>(p, d + e.Value);
                        queue.Enqueue(e.Key);
                    }
            }
            return result;
        }

        /// <summary>The longest run between two ends of the path.</summary>
        public double GetMaximalLength()
        {
            double max = 0;
            foreach (var end in _edges.Where(kv => kv.Value.Count <= 1).Select(kv => kv.Key))
                foreach (var d in Walk(end).Values)
                    max = System.Math.Max(max, d.Value);
            return max;
        }

        /// <summary>
        /// The length from <paramref name="a"/> to <paramref name="b"/> when <paramref name="b"/>
        /// lies after <paramref name="a"/> as seen from the path's first point; -1 otherwise (ask
        /// the other way round then).
        /// </summary>
        public double GetLength(T a, T b)
        {
            if (a == null || b == null || !_edges.ContainsKey(a) || !_edges.ContainsKey(b))
                return -1;
            var fromRoot = Walk(_root ?? a);
            for (var p = b; p != null; p = fromRoot.TryGetValue(p, out var prev) ? prev.Key : null)
                if (ReferenceEquals(p, a))
                    return Walk(a).TryGetValue(b, out var d) ? d.Value : -1;
            return -1;
        }

        /// <summary>Each point's following points as reached from the path's first point.</summary>
        public Dictionary<T, List<T>> GetHierarchy()
        {
            var result = new Dictionary<T, List<T>>();
            if (_root == null)
                return result;
            foreach (var kv in Walk(_root))
            {
                if (!result.ContainsKey(kv.Key))
                    result[kv.Key] = new List<T>();
                if (kv.Value.Key != null)
                {
                    if (!result.ContainsKey(kv.Value.Key))
                        result[kv.Value.Key] = new List<T>();
                    result[kv.Value.Key].Add(kv.Key);
                }
            }
            return result;
        }
    }
}
