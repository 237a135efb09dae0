using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>
    /// The path of a flat (ribbon) cable: branches (by id) of control points, each with its
    /// position, orientation in and out, fold kind and the cable's section there. Drawn through
    /// a <see cref="FlatPathGeometryInterpolated"/> of its branches (the plug-in draws that).
    /// </summary>
    public class R3DFlatPath : R3DBaseTransformRenderable
    {
        private readonly Dictionary<string, List<FlatControlPoint>> _ownBranches = new Dictionary<string, List<FlatControlPoint>>();

        /// <summary>
        /// The branches. A path read back from a file takes those of the geometry it was stored with (its
        /// points and their sections; each branch's size is that of its last point).
        /// </summary>
        private Dictionary<string, List<FlatControlPoint>> _branches
        {
            get
            {
                if (_ownBranches.Count == 0 && Node.Geometries.OfType<FlatPathGeometry>().FirstOrDefault() is FlatPathGeometry stored)
                    foreach (var id in stored.GetBranches())
                    {
                        var pts = _ownBranches[id] = stored.GetBranchPoints(id).ToList();
                        if (pts.Count > 0)
                            _branchSizes[id] = (pts[pts.Count - 1].Width, pts[pts.Count - 1].Height);
                    }
                return _ownBranches;
            }
        }
        private readonly Dictionary<string, BranchInfo> _ownBranchInfos = new Dictionary<string, BranchInfo>();

        /// <summary>Which wires each branch carries; a path read back from a file takes those stored with its geometry.</summary>
        private Dictionary<string, BranchInfo> _branchInfos
        {
            get
            {
                if (_ownBranchInfos.Count == 0 && _branches.Count > 0 && Node.Geometries.OfType<FlatPathGeometry>().FirstOrDefault() is FlatPathGeometry stored)
                    foreach (var info in stored.GetBranchInfos())
                        _ownBranchInfos[info.ID] = info;
                return _ownBranchInfos;
            }
        }
        private readonly Dictionary<string, (float Width, float Height)> _branchSizes = new Dictionary<string, (float, float)>();

        public R3DFlatPath(FlexColor color, FlexColor stripeColor, IRenderableParams prms) : base(prms)
        {
            Color = color;
            StripeColor = stripeColor;
        }

        /// <summary>Colour of the stripe that marks the cable's first wire.</summary>
        public FlexColor StripeColor { get; set; }

        /// <summary>
        /// The orientation turned into the XY plane: the direction flattened onto the plane and
        /// the normal along Z (machine placement lays the cable flat).
        /// </summary>
        public static Vector3Pair TransformToXYplane(Vector3Pair orientation)
        {
            var dir = new Vector3(orientation.Direction.X, orientation.Direction.Y, 0f);
            if (dir.Length <= 0f)
                dir = Vector3.UnitX;
            return new Vector3Pair(dir.Normalized(), Vector3.UnitZ);
        }

        /// <summary>Number of control points of all branches.</summary>
        public int CPCount => _branches.Values.Sum(b => b.Count);

        /// <summary>
        /// Where <paramref name="point"/> projects onto the segment from <paramref name="from"/> to <paramref name="to"/>:
        /// 0 at the first point, 1 at the second (clamped to the segment).
        /// </summary>
        public float ComputeProjectionCoeficient(OrientedPoint from, OrientedPoint to, Point3 point)
        {
            Vector3 d = to.Coordinates - from.Coordinates;
            float len2 = Vector3.Dot(d, d);
            if (len2 <= 0f || !point.IsValid())
                return 0f;
            float t = Vector3.Dot(point - from.Coordinates, d) / len2;
            return Math.Max(0f, Math.Min(1f, t));
        }

        /// <summary>Length of all branches' centre lines.</summary>
        public float Length => _branches.Values.Sum(BranchLength);

        private static float BranchLength(List<FlatControlPoint> points)
        {
            float len = 0f;
            for (int i = 0; i + 1 < points.Count; i++)
                len += points[i].PathPoint.DistanceTo(points[i + 1].PathPoint);
            return len;
        }

        /// <summary>
        /// The segment between control points nearest to <paramref name="point"/> (world space) over all branches:
        /// returns the index of the segment's end point (-1 when the path has no segment); <paramref name="position"/>
        /// gets the nearest point of it with the orientation leaving the segment's start, <paramref name="branchID"/> its branch.
        /// </summary>
        public int GetNearestSegment(Point3 point, out OrientedPoint position, out string branchID)
        {
            position = OrientedPoint.Invalid;
            branchID = null;
            int best = -1;
            float bestDist = float.MaxValue;
            var net = GetNetTransform();
            foreach (var kv in _branches)
            {
                var pts = kv.Value;
                for (int i = 0; i + 1 < pts.Count; i++)
                {
                    Point3 a = net.TransformPoint(pts[i].PathPoint), b = net.TransformPoint(pts[i + 1].PathPoint);
                    Vector3 d = b - a;
                    float len2 = Vector3.Dot(d, d);
                    float t = len2 <= 0f ? 0f : Math.Max(0f, Math.Min(1f, Vector3.Dot(point - a, d) / len2));
                    var p = a + d * t;
                    float dist = p.DistanceTo(point);
                    if (dist < bestDist)
                    {
                        bestDist = dist;
                        best = i + 1;
                        branchID = kv.Key;
                        position = new OrientedPoint(p, net * pts[i].OrientationOut);
                    }
                }
            }
            return best;
        }

        /// <summary>The number of control points of a branch.</summary>
        public int GetPointCount(string branchID) => Points(branchID).Count;

        /// <summary>The branch's points in path order (none for an unknown branch).</summary>
        public IEnumerable<FlatControlPoint> GetBranchPoints(string branchID) => Points(branchID);

        private List<FlatControlPoint> Points(string branchID) => _branches.TryGetValue(branchID, out var pts) ? pts : new List<FlatControlPoint>();

        public void RemoveBranch(string branchID)
        {
            _branches.Remove(branchID);
            _branchInfos.Remove(branchID);
            _branchSizes.Remove(branchID);
            Update();
        }

        public void GetBranchSize(string branchID, out float width, out float height)
        {
            if (_branchSizes.TryGetValue(branchID, out var size))
            {
                width = size.Width;
                height = size.Height;
            }
            else
                width = height = 0f;
        }

        /// <summary>Sets a branch's width (the height stays) and gives its points that width.</summary>
        public void SetBranchSize(BranchInfo branch, float width)
        {
            GetBranchSize(branch.ID, out _, out float height);
            _branchSizes[branch.ID] = (width, height);
            _branchInfos[branch.ID] = branch;
            foreach (var p in GetBranchPoints(branch.ID))
                p.Width = width;
            Update();
        }

        /// <summary>Gives every branch the part of <paramref name="width"/> its wires take of <paramref name="wireCount"/>.</summary>
        public void FillBranchInfo(float width, int wireCount)
        {
            foreach (var info in _branchInfos.Values)
            {
                info.WireCount = wireCount;
                float w = wireCount > 0 ? width * info.Count / wireCount : width;
                GetBranchSize(info.ID, out _, out float height);
                _branchSizes[info.ID] = (w, height);
                foreach (var p in GetBranchPoints(info.ID))
                    p.Width = w;
            }
            Update();
        }

        private List<FlatControlPoint> Branch(string branchID)
        {
            if (!_branches.TryGetValue(branchID, out var pts))
                _branches[branchID] = pts = new List<FlatControlPoint>();
            return pts;
        }

        /// <summary>Appends a point to a branch (the branch is made with that section when new).</summary>
        public void AddControlPoint(BranchInfo branch, Point3 pathPoint, FoldType type, Vector3Pair orientationIn, Vector3Pair orientationOut, float width, float height, FlatControlPoint precedingPoint)
        {
            _branchInfos[branch.ID] = branch;
            if (!_branchSizes.ContainsKey(branch.ID))
                _branchSizes[branch.ID] = (width, height);
            var pts = Branch(branch.ID);
            // A new branch leaving another one starts at the point it leaves from; the branch that
            // runs to that point (not one starting there) arrives there, recorded once in its split info.
            if (pts.Count == 0 && precedingPoint != null)
            {
                pts.Add(precedingPoint);
                var arriving = _branches.FirstOrDefault(kv => kv.Key != branch.ID && kv.Value.IndexOf(precedingPoint) > 0).Key;
                if (arriving != null && !precedingPoint.SplitInfo.InBranches.Any(t => t.Item2 == arriving))
                {
                    GetBranchSize(arriving, out float arrivingWidth, out _);
                    precedingPoint.SplitInfo.InBranches.Add(Tuple.Create(new FlatControlPoint.SplitPointInfo.BranchInfo(arrivingWidth, 0f, false), arriving));
                }
            }
            pts.Add(new FlatControlPoint(type, pathPoint, orientationIn, width, height) { OrientationOut = orientationOut });
            Update();
        }

        public void InsertControlPoint(string branchID, int index, Point3 pathPoint, FoldType type, Vector3Pair orientationIn, Vector3Pair orientationOut)
        {
            GetBranchSize(branchID, out float width, out float height);
            var pts = Branch(branchID);
            pts.Insert(Math.Max(0, Math.Min(index, pts.Count)), new FlatControlPoint(type, pathPoint, orientationIn, width, height) { OrientationOut = orientationOut });
            Update();
        }

        public void RemoveControlPointAt(string branchID, int index)
        {
            var pts = Points(branchID);
            if (index >= 0 && index < pts.Count)
            {
                pts.RemoveAt(index);
                Update();
            }
        }

        /// <summary>The control point, or null when there is none at that place.</summary>
        public FlatControlPoint GetPoint(string branchID, int index)
        {
            var pts = Points(branchID);
            return index >= 0 && index < pts.Count ? pts[index] : null;
        }

        /// <summary>
        /// The previous point's position, the position, and the next point's position (invalid where
        /// there is no such neighbour): the directions in and out run from the first to the second
        /// and from the second to the third (025 <c>OccFlatCable.GetOrientationVecsOnPoint</c>, <c>CanFold</c>).
        /// </summary>
        public Point3List GetPointPos(string branchID, int index)
        {
            var pts = Points(branchID);
            var list = new Point3List { Point3.Invalid, Point3.Invalid, Point3.Invalid };
            if (index < 0 || index >= pts.Count)
                return list;
            var p = pts[index].PathPoint;
            list[1] = p;
            if (index > 0)
                list[0] = pts[index - 1].PathPoint;
            if (index + 1 < pts.Count)
                list[2] = pts[index + 1].PathPoint;
            return list;
        }

        public void SetPointPosition(string branchID, int index, Point3 position)
        {
            var p = GetPoint(branchID, index);
            if (p == null)
                return;
            p.PathPoint = position;
            Update();
        }

        public void SetPointOrientationIn(string branchID, int index, Vector3Pair orientation)
        {
            var p = GetPoint(branchID, index);
            if (p == null)
                return;
            p.OrientationIn = orientation;
            Update();
        }

        public void SetPointOrientationOut(string branchID, int index, Vector3Pair orientation)
        {
            var p = GetPoint(branchID, index);
            if (p == null)
                return;
            p.OrientationOut = orientation;
            Update();
        }

        /// <summary>Changes the kind of a point; a protected fold changes only when <paramref name="force"/> is set.</summary>
        public void ChangeFoldType(string branchID, int index, FoldType type, bool force)
        {
            var p = GetPoint(branchID, index);
            if (p == null || (!force && p.Type == FoldType.SimpleValidProtected))
                return;
            p.Type = type;
            Update();
        }

        /// <summary>The angle (radians) the path turns by at a point; 0 at the ends of a branch.</summary>
        public float GetAngleOnPoint(string branchID, int index)
        {
            var pts = Points(branchID);
            if (index <= 0 || index + 1 >= pts.Count)
                return 0f;
            var a = (pts[index].PathPoint - pts[index - 1].PathPoint).Normalized();
            var b = (pts[index + 1].PathPoint - pts[index].PathPoint).Normalized();
            return (float)Math.Acos(Math.Max(-1f, Math.Min(1f, a.DotProduct(b))));
        }

        /// <summary>The cross sections the path is interpolated with around a point.</summary>
        public IEnumerable<IPoint3> GetInterpolatedIPoints(string branchID, int index)
        {
            var p = GetPoint(branchID, index);
            return p == null ? Enumerable.Empty<IPoint3>() : p.Interpolated.Cast<IPoint3>();
        }

        /// <summary>The path is drawn through its flat path geometry (which holds the branches).</summary>
        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new FlatPathGeometryInterpolated(_branches, _branchInfos));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _branches.Values.SelectMany(b => b.Select(p => p.PathPoint));
    }
}
