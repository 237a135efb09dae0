/*
 * Shows temporary meta-geometry helpers for whatever the pointer selects. ShowHelpers finds the
 * owning IMetaGeometryProvider and picks the provider's geometry planes that match a reference
 * plane. It keeps the meta-geometries near the pointer on those planes and draws them through
 * MetaGeometryRenderable instances. Renderables are recycled: active ones are pooled by net
 * transform, and released ones wait on a stack, since OnHelperRemoved moves them there while
 * RemoveFromParent leaves them attached to the parent. HelperPlane and MetaGeometryProvider carry
 * over between calls, PlaneLocked makes their setters keep a set value, and CanClear subscribers
 * can veto the timed clearing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.Actuator;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;


namespace QUADATO.Harness.Actuator.Operators
{
    public class MetaGeometryVisualizer : TempHelperVisualiser
    {
        /// <summary>
        /// Raised before helpers are cleared; setting Cancel on the args keeps the current helpers,
        /// plane, provider and selection.
        /// </summary>
        public event CancelEventHandler CanClear;

        /// <summary>
        /// Active renderables keyed by the net transform they draw under; every meta-geometry shown
        /// with the same transform is added to one renderable.
        /// </summary>
        readonly Dictionary<Matrix4, MetaGeometryRenderable> _rendPool;
        /// <summary>
        /// Renderables released by OnHelperRemoved, still attached to the parent, which are reused
        /// before any new one is built.
        /// </summary>
        readonly Stack<MetaGeometryRenderable> _unusedRends;

        /// <summary>
        /// Maps each meta-geometry shown by the last ShowHelpers call to its renderable; it is
        /// replaced whole on each call and read by GetRenderable(IMetaGeometry) and MetaGeometries.
        /// </summary>
        Dictionary<IMetaGeometry, MetaGeometryRenderable> _mgRend;

        /// <summary>
        /// Takes the keep-alive time from the common KeyPointVisibleTime setting.
        /// </summary>
        public MetaGeometryVisualizer(IGraphicsControl view)
            : this(view, (float)QUADATO.Harness.Core.Settings.Settings.Common.KeyPointVisibleTime.NumVal)
        { }

        /// <summary> Initializes a new instance of the <see cref="MetaGeometryVisualizer"/> class.</summary>
        /// <param name="view"></param>
        /// <param name="visibleTime"> Time to keep alive the helper in miliseconds. </param>
        public MetaGeometryVisualizer(IGraphicsControl view, float visibleTime)
            : base(view, view.MetaGeometries, visibleTime)
        {
            _mgRend = new Dictionary<IMetaGeometry, MetaGeometryRenderable>();
            _rendPool = new Dictionary<Matrix4, MetaGeometryRenderable>();
            _unusedRends = new Stack<MetaGeometryRenderable>();
        }

        /// <summary>
        /// Finalizer path: the renderables are still disposed, but the collections are not cleared.
        /// </summary>
        ~MetaGeometryVisualizer()
        {
            Dispose(false);
        }

        Plane _helperPlane;
        public Plane HelperPlane
        {
            get { return _helperPlane; }
            private set
            {
                // While locked, a valid plane is kept and writes are ignored, including the reset
                // in OnTimeTick; an invalid plane can still be replaced, so the first valid plane
                // set after locking becomes the frozen one.
                if (!PlaneLocked || !_helperPlane.IsValid())
                {
                    _helperPlane = value;
                }
            }
        }

        public IEnumerable<IMetaGeometry> MetaGeometries { get { return _mgRend.Keys; } }

        IMetaGeometryProvider _metaGeometryProvider;
        public IMetaGeometryProvider MetaGeometryProvider
        {
            get { return _metaGeometryProvider; }
            private set
            {
                // Same locking rule as HelperPlane: a non-null provider is kept while PlaneLocked
                // is set.
                if (!PlaneLocked || _metaGeometryProvider == null)
                {
                    _metaGeometryProvider = value;
                }
            }
        }

        /// <summary>Keeps the current helper plane and provider, so that the closest metageometry is selected on a single given plane.</summary>
        /// <value> true if the plane is frozen.</value>
        public bool PlaneLocked { get; set; }

        #region Event Handlers

        protected override void ShowHelpers(ITransformRenderable selectedRnd, FMouseEventArgs e)
        {
            // A special scene node is first mapped to its first non-special parent, then the
            // parent chain is climbed until a provider with a meta-geometry is found.
            MetaGeometryProvider = GetMGProvider(GetMetageometryRenderable(selectedRnd));

            if (MetaGeometryProvider == null)
            {
                return;
            }

            var renderable = MetaGeometryProvider as ITransformRenderable;

            // get "transform" 
            var helpTrans = renderable;

            // get "metageom" ::
            var mg = MetaGeometryProvider.MetaGeometry;
            // Existing helpers are hidden first, so their renderables reach the reuse stack before
            // GetRenderable asks for one.
            HideAllHelpers();

            var metaGeometries = mg.Geometries;
            // The provider's geometry planes are in its local space; trans carries them to world
            // space.
            var trans = helpTrans.GetNetTransform(true);
            var planes = metaGeometries.Keys;

            var customMGPlane = mg as IMetaCustomPlaneData;

            IEnumerable<IMetaGeometry> helpMetas;

            if (customMGPlane == null)
            {

                List<IMetaGeometry> dplanes;

                // Meta-geometries stored under Plane.Invalid belong to no plane and are appended
                // to the result without the distance test.
                if (!metaGeometries.TryGetValue(Plane.Invalid, out dplanes))
                {
                    dplanes = new List<IMetaGeometry>(0);
                }

                // The reference plane is the held HelperPlane when locked or when the selection
                // has no sub-entity, otherwise the selected sub-entity's plane.
                var nearestPlanes = GetNearestPlanes(planes, trans, PlaneLocked || selectedRnd.SubEntity == null ? HelperPlane : selectedRnd.SubEntity.Plane).ToList();
                // The first matching plane in the provider's order, not necessarily the closest,
                // becomes the world-space helper plane.
                HelperPlane = nearestPlanes.Count > 0 ? trans * nearestPlanes[0] : Plane.Invalid;

                Point3 planePt;

                // The pointer is projected onto the helper plane; without one the sub-entity
                // centre is used, and with neither nothing is shown, as helpers are already
                // hidden.
                if (HelperPlane.IsValid())
                {
                    planePt = _view.PixelToWorld(e.PixelLoc, HelperPlane);
                }
                else if (selectedRnd.SubEntity != null)
                {
                    planePt = selectedRnd.SubEntity.Center;
                    HelperPlane = selectedRnd.SubEntity.Plane;
                }
                else
                {
                    return;
                }

                // The pick tolerance is the world length of half a window unit along x, so it
                // follows the view's current window-to-world mapping.
                var tolerance = Math3D.Distance(_view.WindowToWorld(Point3.Zero), _view.WindowToWorld(new Point3(0.5f, 0, 0)));

                helpMetas = nearestPlanes
                    .SelectMany(hp => metaGeometries[hp])
                    .Distinct()
                    .Where(mgx => mgx.GetDistanceFrom(trans, planePt) < tolerance)
                    .Concat(dplanes);
            }
            else
            {
                // Custom-plane meta-geometries supply their own plane from the pointer and camera,
                // and all of their meta-geometries are shown without filtering.
                HelperPlane = customMGPlane.GetCustomPlane(trans, e.WorldLoc, _view.Camera);
                helpMetas = metaGeometries.SelectMany(p => p.Value).Distinct();
            }
            var control = View as GraphicsControl_New;
            var mgStyle = control.GetMetaGeometryStyle();

            // Every meta-geometry here shares trans, so all of them are added to the same pooled
            // renderable inside one BeginEdit/EndEdit pair.
            ParentRenderable.BeginEdit();
            _mgRend = helpMetas.ToDictionary(mg2 => mg2, mgx => GetRenderable(selectedRnd, trans, mgx, mgStyle));
            ParentRenderable.EndEdit();

            SetUpEvents(selectedRnd);
        }

        #endregion Event Handlers

        public MetaGeometryRenderable GetRenderable(IMetaGeometry fromMG)
        {
            MetaGeometryRenderable rend;
            if (fromMG == null || !_mgRend.TryGetValue(fromMG, out rend))
            {
                return null;
            }
            return rend;
        }

        /// <summary>
        /// Returns the renderable unchanged unless it is a BaseRenderable_New on a special node;
        /// then it returns the first non-special parent's renderable, or null if every parent is
        /// special.
        /// </summary>
        public static ITransformRenderable GetMetageometryRenderable(ITransformRenderable rnd)
        {
            var baseRnd = rnd as BaseRenderable_New;
            if (baseRnd == null)
            {
                return rnd;
            }

            var node = baseRnd.Node;
            if (!node.HasFlag(SceneNodeFlags.IsSpecial))
            {
                return rnd;
            }

            SceneNode par = node.Parents.FirstOrDefault(p => !p.HasFlag(SceneNodeFlags.IsSpecial));
            return par?.Renderable;
        }

        /// <summary>
        /// Walks up Parent links until a provider has a non-null MetaGeometry; returns null when a
        /// parent is not a provider or the top is reached without one.
        /// </summary>
        static IMetaGeometryProvider GetMGProvider(IRenderable rnd)
        {
            var provider = rnd as IMetaGeometryProvider;
            var mg = provider?.MetaGeometry;
            while (mg == null && rnd != null && rnd.Parent != null)
            {
                rnd = rnd.Parent as ITransformRenderable;
                provider = rnd as IMetaGeometryProvider;
                if (provider == null)
                {
                    break;
                }
                mg = provider.MetaGeometry;
            }

            return mg == null ? null : provider;
        }

        protected override bool IsHelperRenderable(IRenderable rnd)
        {
            return rnd is MetaGeometryRenderable;
        }

        protected override bool ForceProcessHelpers(ITransformRenderable selectedRnd)
        {
            return true;
        }

        /// <summary>
        /// Left empty so released renderables stay attached to the parent, where OnHelperRemoved
        /// keeps them for reuse.
        /// </summary>
        protected override void RemoveFromParent(IRenderableLink hlp)
        {
        }

        /// <summary>
        /// Empties the node and its first sub-node of geometries, pushes the renderable once onto
        /// the reuse stack and drops its pool entry, looked up by its current net transform.
        /// </summary>
        protected override void OnHelperRemoved(IRenderableLink hlp)
        {
            if (hlp is MetaGeometryRenderable pr)
            {
                if (pr.Node != null)
                {
                    pr.Node.Geometries.Clear();
                    var sub = pr.Node.SubNodes.FirstOrDefault();
                    sub?.Geometries.Clear();
                }

                if (!_unusedRends.Contains(pr))
                {
                    _unusedRends.Push(pr);
                }


                var trans = hlp.GetNetTransform(true);


                if (_rendPool.ContainsKey(trans))
                {
                    _rendPool.Remove(trans);
                }
            }
        }

        protected override void OnTimeTick()
        {
            // If a CanClear subscriber cancels, the base tick is skipped and nothing is cleared on
            // this tick.
            if (!CanClearMG())
            {
                return;
            }

            base.OnTimeTick();

            // These resets are ignored while PlaneLocked holds a valid plane and a provider.
            HelperPlane = Plane.Invalid;
            MetaGeometryProvider = null;
            _selectedRnd = null;
        }

        private bool CanClearMG()
        {
            var e = new CancelEventArgs();
            CanClear?.Invoke(this, e);
            return !e.Cancel;
        }

        /// <summary>
        /// When the base finds no selection and a CanClear subscriber vetoes clearing, the previous
        /// selection stays in use.
        /// </summary>
        protected override ITransformRenderable GetSelectedRnd(IRenderable highlightedRnd)
        {
            var b = base.GetSelectedRnd(highlightedRnd);

            if (b == null)
            {
                if (!CanClearMG())
                {
                    b = _selectedRnd;
                }
            }
            return b;
        }

        internal void HideAllHelpers()
        {
            HideAllHelpers(null);
        }

        /// <summary>
        /// Groups planes by the smaller of the transformed plane's and its flipped form's distance
        /// from toPlane, and returns every plane under 0.003 in the lookup's first-seen order.
        /// Example: a transformed plane (0,0,1,0) against toPlane (0,0,1,-0.002) scores 0.002 and
        /// is kept.
        /// </summary>
        static IEnumerable<Plane> GetNearestPlanes(IEnumerable<Plane> planes, Matrix4 transform, Plane toPlane)
        {
            var ps = planes.ToLookup(
                p =>
                {
                    var p1 = transform * p;
                    return MathUtils.Min(
                        GetPlaneDifference(p1, toPlane),
                        GetPlaneDifference(p1.ToFlipped(), toPlane));
                },
                p => p);
            return (from d in ps where d.Key < 0.003f select ps[d.Key]).SelectMany(planePts => planePts);
        }

        /// <summary>
        /// Euclidean distance over the raw A, B, C, D coefficients, so planes count as near only
        /// when both normal and offset agree; (0,0,1,0) and (0,0,1,0.01) differ by 0.01.
        /// </summary>
        static float GetPlaneDifference(Plane p1, Plane p2)
        {
            return MathUtils.Sqrt((p1.A - p2.A) * (p1.A - p2.A) + (p1.B - p2.B) * (p1.B - p2.B)
                + (p1.C - p2.C) * (p1.C - p2.C) + (p1.D - p2.D) * (p1.D - p2.D));
        }

        /// <summary>
        /// Uses the pooled renderable for trans if one exists, otherwise pops a released one or
        /// creates one and adds it to the parent, then registers it under trans. Link, transform
        /// and flags are refreshed on each call, the style is only filled when empty, and the
        /// meta-geometry is added to whatever the renderable already holds.
        /// </summary>
        MetaGeometryRenderable GetRenderable(ITransformRenderable selectedRnd, Matrix4 trans, IMetaGeometry mg, Style mgStyle)
        {
            MetaGeometryRenderable rend;
            if (_rendPool == null || !_rendPool.TryGetValue(trans, out rend))
            {
                if (_unusedRends.Count > 0)
                {
                    rend = _unusedRends.Pop();

                    _rendPool?.Add(trans, rend);
                }
                else
                {
                    rend = new MetaGeometryRenderable(_view, HelperPlane);
                    ParentRenderable.Add(rend);
                    _rendPool?.Add(trans, rend);
                }
            }

            rend.Link = selectedRnd;
            rend.Transform = new Matrix4Transform(trans);
            rend.Selectable = rend.Highlightable = false;
            if (rend.Style == null)
            {
                rend.Style = mgStyle;
            }

            rend.AddMetageometry(mg);
            return rend;
        }

        private bool disposed = false;
        /// <summary>
        /// Pooled and released renderables are disposed on both paths, the collections are cleared
        /// only on explicit disposal, and the flag turns repeat calls into no-ops.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed) return;
            _rendPool?.Values.ForEach(r => r.Dispose());
            _unusedRends?.ForEach(r => r.Dispose());

            if (disposing)
            {
                if (_rendPool != null) _rendPool.Clear();
                if (_unusedRends != null) _unusedRends.Clear();
                if (_mgRend != null) _mgRend.Clear();
            }
            _mgRend = null;
            disposed = true;
            base.Dispose(disposing);
        }
    }

}
