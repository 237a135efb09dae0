using System;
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
            public ControlPathInfo() { }

            /// <summary>The way <paramref name="path"/> leaves an end point whose other end is <paramref name="otherEndPointId"/>.</summary>
            public ControlPathInfo(R3DLeadingPath path, string otherEndPointId)
            {
                ControlPathID = path?.ID;
                OtherEndPointID = otherEndPointId;
                MinimalBendRadius = path?.MinBendRadiusPhysical ?? 0f;
            }

            /// <summary>The end point at the path's other end.</summary>
            public string OtherEndPointID { get; set; }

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

        private readonly List<R3DControlPoint> _points = new List<R3DControlPoint>();

        /// <summary>The end point at the path's start (its first control point).</summary>
        public R3DEndPointLib StartPoint => _points.FirstOrDefault(p => p.ID == StartPointID) as R3DEndPointLib;

        /// <summary>The end point at the path's end (its last control point).</summary>
        public R3DEndPointLib EndPoint => _points.FirstOrDefault(p => p.ID == EndPointID) as R3DEndPointLib;

        /// <summary>
        /// Puts the control point of that id (a renderable of the path's scene) into the path at <paramref name="index"/>:
        /// the path runs through its centre (<paramref name="intersect"/>) or bends round it with <paramref name="radius"/>.
        /// The first and last control points are the path's end points.
        /// </summary>
        public void InsertControlPoint(int index, string controlPointId, float radius = 0f, bool intersect = true)
        {
            var cp = FindControlPoint(controlPointId);
            if (cp == null)
                return;
            index = Math.Max(0, Math.Min(index, _points.Count));
            InsertControlPoint(index, cp.Center, radius, intersect);
            _points.Insert(index, cp);
            UpdateEndIds();
            Update();
        }

        /// <summary>Takes the control point of that id out of the path.</summary>
        public void RemoveControlPoint(string controlPointId)
        {
            int index = _points.FindIndex(p => p.ID == controlPointId);
            if (index < 0)
                return;
            RemoveControlPointAt(index);
            _points.RemoveAt(index);
            UpdateEndIds();
            Update();
        }

        /// <summary>The nearest segment as <see cref="R3DPolycylinderInterpolated.GetNearestSegment"/>; <paramref name="position"/> is invalid when none is near.</summary>
        public int GetNearestSegment(Point3 pixelLoc, out Point3 position, Func<Point3, Point3> windowToPixel, Func<Point3, Point3> windowToWorld,
            Func<Point3, Point3> worldToPixel, Func<Point3, Point3> pixelToWorld)
        {
            Point3 p = Point3.Invalid;
            int index = base.GetNearestSegment(pixelLoc, ref p, windowToPixel, windowToWorld, worldToPixel, pixelToWorld);
            position = p;
            return index;
        }

        /// <summary>A control point of the path was deleted: the path no longer runs through it.</summary>
        public void OnCPDelete(string controlPointId) => RemoveControlPoint(controlPointId);

        /// <summary>Writes into both end points how the path leaves them (direction into the path, bend radius).</summary>
        public void UpdateEndPointCPInfo()
        {
            if (_points.Count < 2)
                return;
            SetLeaving(StartPoint, _points[0].Center, _points[1].Center);
            SetLeaving(EndPoint, _points[_points.Count - 1].Center, _points[_points.Count - 2].Center);
        }

        private void SetLeaving(R3DEndPointLib end, Point3 at, Point3 next)
        {
            if (end == null || !end.OrientedPaths.TryGetValue(ID, out var info))
                return;
            var d = next - at;
            d.Normalize();
            info.Orientation = d;
            info.MinimalBendRadius = MinBendRadiusPhysical;
        }

        private void UpdateEndIds()
        {
            StartPointID = _points.Count > 0 && _points[0] is R3DEndPointLib ? _points[0].ID : null;
            EndPointID = _points.Count > 1 && _points[_points.Count - 1] is R3DEndPointLib ? _points[_points.Count - 1].ID : null;
        }

        /// <summary>A control point by id: a registered renderable, else one of the renderables beside the path.</summary>
        private R3DControlPoint FindControlPoint(string id)
        {
            if (RenderableConfig.Find(id) is R3DControlPoint registered)
                return registered;
            return (Parent as BaseRenderable_New)?.ChildrenFlat().OfType<R3DControlPoint>().FirstOrDefault(p => p.ID == id);
        }

        public ValueHolder MinDiameter_VH { get; set; } = new ValueHolder();

        public ValueHolder MaxDiameter_VH { get; set; } = new ValueHolder();
    }

    /// <summary>
    /// An end point of leading paths in a library part; it keeps, per leading path, how the path
    /// leaves it.
    /// </summary>
    public class R3DEndPointLib : R3DEndPoint, ILibControlPoint
    {
        public R3DEndPointLib() { }

        public R3DEndPointLib(Point3 center, float radius, IRenderableParams prms) : base(center, radius, prms) { }

        /// <summary>Per leading path id: how that path leaves this point.</summary>
        public Dictionary<string, R3DLeadingPath.ControlPathInfo> OrientedPaths { get; } = new Dictionary<string, R3DLeadingPath.ControlPathInfo>();

        /// <summary>The leading paths the point is an end of (by id; true while the path is led from here).</summary>
        public Dictionary<string, bool> ParentPaths => OrientedPaths.Keys.ToDictionary(id => id, id => true);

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

    /// <summary>A control point of a library part that leading paths run through.</summary>
    public interface ILibControlPoint : IRenderable
    {
        /// <summary>The leading paths the point belongs to (by id; true while the path is led from here).</summary>
        Dictionary<string, bool> ParentPaths { get; }
    }
}
