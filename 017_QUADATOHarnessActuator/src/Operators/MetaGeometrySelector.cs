/*
 * Finds the meta-geometries of the visualizer's host renderable that lie near the mouse point on
 * the helper plane, and switches their highlighting. ProcessHelpers runs per mouse event: it
 * forwards the event to the visualizer, intersects a camera-direction ray from the mouse with the
 * helper plane, turns a pixel range into a world tolerance, and keeps the candidates within it
 * sorted by distance. UpdateActiveMetaGeometries then moves active geometries into a child
 * renderable with line width 4, and moves previously active ones back with width 2. While the
 * plane is locked or candidates exist, the selector cancels the visualizer's clearing.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.Actuator.Operators
{
    /// <summary>
    /// Selector prepared especcially for editing
    /// </summary>
    public class MetaGeometrySelector : IDisposable
    {
        /// <summary>
        /// Wraps <see cref="IMetaGeometry"/> together with its distance from mouse
        /// </summary>
        public class Info : IEquatable<Info>
        {
            /// <summary>
            /// Distance
            /// </summary>
            public float Distance { get; private set; }
            /// <summary>
            /// <see cref="IMetaGeometry"/>
            /// </summary>
            public IMetaGeometry MetaGeometry { get; private set; }
            public Matrix4 ParentMatrix { get; private set; }
            public Box ParentBBox { get; private set; }
            public Plane Plane { get; private set; }

            /// <summary>
            /// Only distance and meta-geometry are set here; ParentMatrix, ParentBBox and Plane
            /// keep their defaults unless the instance comes from FromMetaGeometry.
            /// </summary>
            public Info(IMetaGeometry mg, float dist)
            {
                MetaGeometry = mg;
                Distance = dist;
            }
            /// <summary>
            /// Distance is measured from the mouse point to the meta-geometry under the parent
            /// transform; the transform, box and plane are stored as given for later users.
            /// </summary>
            public static Info FromMetaGeometry(IMetaGeometry mg, Matrix4 parentTransform, Box parentBBox, Plane pl, Point3 mousePt)
            {
                return new Info(mg, MetaGeomUtil.GetDistanceFrom(mg, parentTransform, mousePt))
                { Plane = pl, ParentMatrix = parentTransform, ParentBBox = parentBBox };
            }
            /// <summary>
            /// Equality is by meta-geometry reference, so two infos that both hold null are never
            /// equal.
            /// </summary>
            public bool Equals(Info other)
            {
                return other != null && other.MetaGeometry != null && other.MetaGeometry == MetaGeometry;
            }
        }

        #region STATES
        /// <summary>
        /// Pick radius in screen pixels, converted to a world length in ProcessHelpers.
        /// </summary>
        private readonly int _pxRange;
        private MetaGeometryVisualizer _visualizer;
        #endregion

        #region MEMBERS
        /// <summary>
        /// Infos highlighted by the last UpdateActiveMetaGeometries call; null before the first
        /// call.
        /// </summary>
        private Info[] _actMGs;
        private bool disposed;
        #endregion

        #region CTORS
        public MetaGeometrySelector(IGraphicsControl view, int pxRange) : this(new MetaGeometryVisualizer(view), pxRange)
        {
        }
        /// <summary>
        /// The handler reads PlaneLocked and SortedMetaGeometries to decide whether the visualizer
        /// may clear its helpers.
        /// </summary>
        public MetaGeometrySelector(MetaGeometryVisualizer visualizer, int pxRange)
        {
            this._visualizer = visualizer;
            this._visualizer.CanClear += VisualizerCanClear;
            this._pxRange = pxRange;
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Null until ProcessHelpers first runs, then an empty list whenever that call finds
        /// nothing.
        /// </summary>
        public IEnumerable<Info> SortedMetaGeometries { get; private set; }
        public Point3 PlanePoint { get; private set; }
        /// <summary>
        /// Not reset on early returns, so it can hold the value from an earlier call.
        /// </summary>
        public float Tolerance { get; private set; }
        public IRenderable SelectedRenderable => _visualizer.SelectedRenderable;
        public Plane VisualizerPlane => _visualizer.HelperPlane;
        public bool PlaneLocked
        {
            get => _visualizer != null && _visualizer.PlaneLocked;
            set
            {
                if (_visualizer == null) return;
                _visualizer.PlaneLocked = value;
            }
        }
        #endregion

        #region METHODS
        public void ProcessHelpers(FMouseEventArgs e, bool highlightMetageometries)
        {
            _visualizer.ProcessHelpers(e, false, highlightMetageometries);
            // Results are reset before any early return so a failed pick never reports stale
            // candidates.
            PlanePoint = Point3.Invalid;
            SortedMetaGeometries = new List<Info>(0);

            var pl = _visualizer.HelperPlane;
            var v = _visualizer.View;
            var host = _visualizer.MetaGeometryProvider as IRenderable;
            if (_visualizer.MetaGeometries.IsNullOrEmpty() || host == null) return;
            // For a coordinate system the host's own scale is stripped, using the parent's net
            // transform times its own matrix without scale, so distances are not stretched by that
            // scale.
            var isCoord = host is R3DCoordinateSystemBase;
            var transform = host.GetNetTransform(true);
            if (isCoord) transform = host.Parent.GetNetTransform(true) * host.Transform.Matrix.WithoutScale();

            PlanePoint = GetPlanePoint(e, pl, v.Camera);
            // A ray that misses the plane gives an invalid point, leaving the candidate list
            // empty.
            if (!PlanePoint.IsValid()) return;

            // World length of _pxRange pixels, taken as the distance between the world images of
            // pixel (0,0) and (_pxRange,0); e.g. with 10 pixels at 0.5 units each, the tolerance
            // is 5.
            Tolerance = MathLib.Utils.Math3D.Distance(v.PixelToWorld(Point3.Zero), v.PixelToWorld(new Point3(_pxRange, 0, 0)));
            var rndBB = ((IBoundable)host).BoundingBox;
            // Invalid distances are dropped before the tolerance test, survivors are ordered
            // nearest first, and ToList stops later enumerations from recomputing distances.
            SortedMetaGeometries = _visualizer.MetaGeometries.
                Select(mg => Info.FromMetaGeometry(mg, transform, rndBB, pl, PlanePoint)).
                Where(mgi => mgi.Distance.IsValid()).
                Where(mgi => mgi.Distance <= Tolerance).
                OrderBy(mgi => mgi.Distance, MathLib.Utils.FloatComparer.Instance).
                ToList();

            // Helpers are hidden only when nothing is near although meta-geometries exist, the
            // plane is not locked and the view has no highlights.
            if (SortedMetaGeometries.IsEmpty() && _visualizer.MetaGeometries.Any() && !_visualizer.PlaneLocked && _visualizer.View.HighLightSet.Count == 0)
            {
                _visualizer.HideAllHelpers();
            }
        }

        /// <summary>
        /// Infos are matched by meta-geometry reference: previously active ones missing from the
        /// new set are dehighlighted, then every new one is highlighted and stored.
        /// </summary>
        public void UpdateActiveMetaGeometries(IEnumerable<Info> active)
        {
            var actMG = active.EmptyIfNull().ToArray();
            var actMgs = actMG.Select(a => a.MetaGeometry).ToHashSet();
            var oldA = _actMGs.EmptyIfNull().WhereNot(mgi => actMgs.Contains(mgi.MetaGeometry)).ToArray();
            DehighlightInactive(oldA);
            HighligthActive(actMG);
            _actMGs = actMG;
        }

        private void HighligthActive(Info[] activeMGs)
        {
            // Active geometries move from the meta-geometry's renderable into its child
            // renderable; DehighlightInactive reverses this.
            MoveGeometries(activeMGs, GetRenderableInactive, GetRenderableActive);
            SetLineWidth(activeMGs, 4);
        }
        private void DehighlightInactive(Info[] inactiveMGs)
        {
            MoveGeometries(inactiveMGs, GetRenderableActive, GetRenderableInactive);
            SetLineWidth(inactiveMGs, 2);
        }
        /// <summary>
        /// Only geometries implementing IWindowFixedLineGeometry receive the width; others are
        /// skipped.
        /// </summary>
        public void SetLineWidth(IEnumerable<Info> activeMetaGeometries, int lwidth)
        {
            activeMetaGeometries.EmptyIfNull()
                .Select(mg => mg.MetaGeometry.ToGeometry())
                .OfType<IWindowFixedLineGeometry>()
                .ForEach(mg => mg.LineWidth = lwidth);
        }
        public void MoveGeometries(IEnumerable<Info> mgs, Func<IMetaGeometry, BaseRenderable_New> funcFrom, Func<IMetaGeometry, BaseRenderable_New> funcTo)
        {
            // Pairs whose source or target renderable is null are skipped later in MoveGeometry.
            if (funcFrom == null || funcTo == null || mgs == null) return;
            mgs.Select(mg => mg.MetaGeometry).ForEach(mg =>
            {
                var from = funcFrom(mg);
                var to = funcTo(mg);
                var geom = mg.ToGeometry();
                MoveGeometry(from, to, geom);
            });
        }

        private static void MoveGeometry(BaseRenderable_New from, BaseRenderable_New to, Geometry1 g)
        {
            if (from == null || to == null || g == null) return;
            SceneNode.MoveGeometry(g, from.Node, to.Node);
        }
        /// <summary>
        /// Reuses the first child of the inactive renderable when it is a BaseRenderable_New;
        /// otherwise adds a new R3DEmpty child carrying the parent's style.
        /// </summary>
        private BaseRenderable_New GetRenderableActive(IMetaGeometry mg)
        {
            var r = GetRenderableInactive(mg);
            if (r == null) return null;
            var a = r.Children.FirstOrDefault() as BaseRenderable_New;
            if (a != null) return a;
            a = new R3DEmpty(false, _visualizer.View);
            r.Add(a);
            a.Style = r.Style;
            return a;

        }
        private BaseRenderable_New GetRenderableInactive(IMetaGeometry mg) => _visualizer.GetRenderable(mg);
        /// <summary>
        /// The ray starts at the mouse's world location and runs along the camera vector.
        /// </summary>
        private static Point3 GetPlanePoint(FMouseEventArgs me, Plane pl, Camera cam)
        {
            var mpos = GetMousePos(me);
            var cpos = cam.AsVector();
            var rot = new MathLib.Ray(mpos, cpos);
            return MathLib.Utils.Math3D.IntersectRayAndPlane(rot, pl, false);
        }
        private static Point3 GetMousePos(FMouseEventArgs me) => me.WorldLoc;
        #endregion


        #region CALLBACKS
        private void VisualizerCanClear(object sender, CancelEventArgs e)
        {
            // Clearing is cancelled while the plane is locked or the last pick found candidates.
            e.Cancel = PlaneLocked || SortedMetaGeometries != null && SortedMetaGeometries.Any();
        }
        public void HideAll()
        {
            if (_visualizer == null) return;
            _visualizer.HideAllHelpers();
        }
        #endregion

        #region IDISPOSABLE
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Repeat calls do nothing; after disposal _visualizer is null, so PlaneLocked reads false
        /// and HideAll does nothing.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposed) return;
            if (disposing && _visualizer != null)
            {
                _visualizer.Dispose();
                _visualizer = null;
            }
            disposed = true;
        }
        #endregion
    }
}
