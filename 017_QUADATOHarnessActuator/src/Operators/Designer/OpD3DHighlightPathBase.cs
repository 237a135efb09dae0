/*
 * Abstract mouse operator that, as the pointer moves over the 3D view, finds the nearest segment
 * point on a highlighted polycylinder path or, when flat paths are accepted, a flat path. It
 * records that point's location, index, branch and orientation in shared fields, which the public
 * properties expose. Attach adds the subclass's marker renderables to the view's construction
 * volumes and clears the location. Each mouse move re-runs view highlighting, walks from the
 * highlighted renderable up its parent chain to the path renderable, stores the hit, and lets the
 * subclass show and color its markers. A left mouse up copies the subclass's GetPointPosition into
 * the location before the base handler runs.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.Operators.Designer
{
    public abstract class OpD3DHighlightPathBase : OpD3DSimple
    {
        /// <summary>
        /// Lets the caller swap the occurrence under the mouse for another one before it is tested;
        /// the implicit conversions below let a plain BaseOccurrence be passed in and returned.
        /// </summary>
        public delegate BaseOccurrence HighlightOcc(HighlightOccEventArgs occ);
        /// <summary>
        /// Thin wrapper around one occurrence; the two implicit operators make it interchangeable
        /// with BaseOccurrence in both directions.
        /// </summary>
        public class HighlightOccEventArgs
        {
            private BaseOccurrence _occ;

            public HighlightOccEventArgs(BaseOccurrence occ)
            {
                this._occ = occ;
            }

            public BaseOccurrence Occurrence
            {
                get
                {
                    return this._occ;
                }
            }

            public static implicit operator BaseOccurrence(HighlightOccEventArgs ea)
            {
                return ea.Occurrence;
            }

            public static implicit operator HighlightOccEventArgs(BaseOccurrence occ)
            {
                return new HighlightOccEventArgs(occ);
            }
        }

        /// <summary>
        /// Path renderable of the last hit; it and the fields below are cleared together by
        /// ResetHLinfo.
        /// </summary>
        protected R3DPolycylinderBendChecking _cyl;
        private R3DFlatPath _fpath;
        private bool _acceptFlat;

        /// <summary>
        /// Point3.Invalid means no current hit, which is what IsAnyObjectSelected tests.
        /// </summary>
        protected Point3 _loc;
        protected int _cpidx;
        private string _branch;
        private Vector3Pair _orient;

        /// <summary>
        /// Optional; when null, the highlighted occurrence is used as it is.
        /// </summary>
        protected HighlightOcc _getFeasibleOcc;

        /// <summary>
        /// Extra enlargement factor folded into GetCPRadiusRatio so markers are drawn slightly
        /// larger than the configured control point size.
        /// </summary>
        protected const float PointSizeRatioAdditional = 1.2f;

        protected abstract void SyncColorOfHighlight(BaseOccurrence path);

        protected abstract IEnumerable<IRenderable> CreateHighlightingObjects();

        protected abstract void DestroyHighlightingObjects();

        protected abstract void HideHighlightingObjects();

        protected abstract void ShowHighlight4Cylinder();

        protected abstract void ShowHighlight4Flatpath();

        protected abstract void HandleIndependentOccHighlight(BaseOccurrence occ);

        public OpD3DHighlightPathBase(FlexDesigner wsp, HighlightOcc showPointOnOcc, bool acceptFlatPath) : base(wsp)
        {
            this._hlOnEvent = false;
            this._getFeasibleOcc = showPointOnOcc;
            this._acceptFlat = acceptFlatPath;
            // The filter is set on the current view's highlight set once, at construction, so it
            // applies to every later HighLightByMouse call.
            this.Designer.CurrentView.HighLightSet.FilterType = (SelectionFilterType)1026;
        }

        public Point3 PointPosition
        {
            get
            {
                return this._loc;
            }
        }

        public bool IsAnyObjectSelected
        {
            get
            {
                return this._loc.IsValid();
            }
        }

        public int PointIndex
        {
            get
            {
                return this._cpidx;
            }
        }

        public string FlatBranch
        {
            get
            {
                return this._branch;
            }
        }

        public Vector3Pair FlatPointOrientation
        {
            get
            {
                return this._orient;
            }
        }

        public R3DPolycylinderBendChecking Cylinder
        {
            get
            {
                return this._cyl;
            }
        }

        public R3DFlatPath FlatPath
        {
            get
            {
                return this._fpath;
            }
        }

        public bool HighlightControlPoints { get; set; }

        /// <summary>
        /// Markers are created and added before base.Attach, and the location is reset so
        /// IsAnyObjectSelected stays false until a hit is found.
        /// </summary>
        public override void Attach()
        {
            this._View.ConstructionVolumes.AddRange(this.CreateHighlightingObjects());
            this._loc = Point3.Invalid;
            base.Attach();
        }

        public override void Detach()
        {
            // In this state, Detach returns early: the markers are kept and base.Detach is not
            // called.
            if (this._State == (OperatorState)1)
            {
                return;
            }
            this.DestroyHighlightingObjects();
            base.Detach();
        }

        /// <summary>
        /// Every move is routed through RaiseMouseMove, and the result is always OK.
        /// </summary>
        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            this.RaiseMouseMove(sender, E);
            return EventResult.OK;
        }

        protected override void RaiseLMouseUp(object sender, FMouseEventArgs E)
        {
            // The subclass's marker position becomes the committed location; with the base
            // GetPointPosition this is Point3.Invalid, so a click would clear the location.
            this._loc = GetPointPosition();
            base.RaiseLMouseUp(sender, E);
        }

        protected override void RaiseMouseMove(object sender, FMouseEventArgs E)
        {
            // The subclass may pre-highlight first; the search below runs only if that left
            // nothing highlighted or left a renderable that CanHighlightRend accepts.
            this.Designer.CurrentView.HighLightSet.Clear();
            HighlightOnMouse(E);
            if (this.Designer.CurrentView.HighLightSet.Count == 0 || CanHighlightRend(this.Designer.CurrentView.HighLightSet.SelectedItem))
            {
                this.Designer.CurrentView.HighLightSet.Clear();
                this.Designer.CurrentView.HighLightSet.SelectionType = (SelectionType)1;
                this.Designer.CurrentView.HighLightByMouse(E.WindowLoc, true, true);

                if (this.Designer.HighlightSet.SelectedItem == null && this.Designer.CurrentView.HighLightSet.SelectedItem != null) // element itself has not highlight role (but subelement can have)
                {
                    // Returning here also skips Render and base.RaiseMouseMove for this move.
                    return;
                }

                // Markers are hidden before each search so no stale marker remains when no nearest
                // segment is found.
                HideHighlightingObjects();

                BaseOccurrence occInHide = this.Designer.HighlightSet.SelectedItem;
                if(_getFeasibleOcc != null) //if needed change the occurrence to another one
                {
                    // The delegate may return null or a different occurrence; with the base
                    // CanHighlightOcc a null result goes to HandleIndependentOccHighlight.
                    occInHide = _getFeasibleOcc.Invoke(occInHide);
                }
                if (CanHighlightOcc(occInHide))
                {
                    // Cleared before the search so that, if GetNearestSegment returns a negative
                    // index, the fields stay invalid.
                    this.ResetHLinfo();
                    R3DPolycylinderBendChecking cyl = null;
                    R3DFlatPath fpath = null;
                    if (occInHide is OccControlPath)
                    {
                        // The view's highlighted item may be a child renderable, so the parent
                        // chain is walked up to the path renderable itself.
                        cyl = this.TraverseTo<R3DPolycylinderBendChecking>(this.Designer.CurrentView.HighLightSet.SelectedItem);
                    }
                    else if (occInHide is OccFlatCable)
                    {
                        fpath = this.TraverseTo<R3DFlatPath>(this.Designer.CurrentView.HighLightSet.SelectedItem);
                    }

                    {
                        Point3 cpCoords = Point3.Invalid;
                        if (cyl != null)
                        {
                            // Uses the mouse pixel position plus the view's coordinate
                            // conversions; a negative result means no segment was found and
                            // nothing is stored.
                            int pointi = cyl.GetNearestSegment(E.PixelLoc, ref cpCoords, WindowToPixel, WindowToWorld, WorldToPixel, PixelToWorld);

                            if (pointi >= 0)
                            {
                                this._loc = cpCoords;
                                this._cpidx = pointi;
                                this._cyl = cyl;
                                ShowHighlight4Cylinder();
                            }
                        }
                    }
                    if (fpath != null)
                    {
                        string branch;
                        OrientedPoint outOp;
                        // The flat path is searched from the world-space center of the highlighted
                        // sub-entity, not from the mouse position.
                        Point3 pt = this.Designer.CurrentView.HighLightSet.SelectedItem.SubEntity.Center;
                        int pointi =  fpath.GetNearestSegment(pt, out outOp, out branch);
                        if (pointi >= 0)
                        {
                            this._loc = outOp.Coordinates;
                            this._cpidx = pointi;
                            this._fpath = fpath;
                            this._branch = branch;
                            this._orient = outOp.Orientation;
                            ShowHighlight4Flatpath();
                        }
                    }

                }
                else
                {
                    HandleIndependentOccHighlight(occInHide);
                }

                // Runs for path and non-path occurrences alike, including null.
                SyncColorOfHighlight(occInHide);
            }
            else
            {
                // Something not accepted by CanHighlightRend is under the mouse, so markers and
                // stored hit data are dropped.
                this.HideHighlightingObjects();
                this.ResetHLinfo();
            }

            this.Designer.CurrentView.Render();
            base.RaiseMouseMove(sender, E);
        }

        private Point3 GetShellPointFP(RenderableSubEntity rse, Point3 mousePixelCoords)
        {
            Point3List ps = rse.Points;
            Plane pwanted = new Plane(ps[0], ps[1], ps[2]);
            Point3 struct3D = rse.Center;
            Point3 structProj = QUADATO.Harness.MathLib.Utils.Math3D.ProjectPointToPlane(rse.Center, pwanted);
            Point3 pointHit = PixelToWorld(mousePixelCoords);

            if (System.Diagnostics.Debugger.IsAttached)
            {
                QUADATO.Harness.MathLib.Utils.Math3D.IsPointInTriangle(ps[0], ps[1], ps[2], struct3D, 1e-5f, 1e-3f);
                QUADATO.Harness.MathLib.Utils.Math3D.IsPointInTriangle(ps[0], ps[1], ps[2], structProj, 1e-5f, 1e-3f);
                QUADATO.Harness.MathLib.Utils.Math3D.IsPointInTriangle(ps[0], ps[1], ps[2], pointHit, 1e-5f, 1e-3f);
            }
            return pointHit;
        }

        /// <summary>
        /// Subclasses return the center of the visible marker; the base has none to report.
        /// </summary>
        protected virtual Point3 GetPointPosition()
        {
            return Point3.Invalid;
        }

        protected FlexColor GetHLColorFromOcc(BaseOccurrence path)
        {
            // Starts from the generic highlight color; path-specific colors replace it, and a 0.5
            // alpha is applied to whichever color is chosen.
            FlexColor highlightColor = R3DPolycylinderHighlight.GetHighlightColor(FlexColor.Invalid);
            if (path is OccControlPath)
            {
                highlightColor = (path as OccControlPath).GetColorBroken();
            }
            else if (path is OccFlatCable)
            {
                highlightColor = (path as OccFlatCable).StripeColor;
            }
            else if (Utils.ObjectIs<OccControlPoint>(path))
            {
                highlightColor = R3DPolycylinderHighlight.GetHighlightColor((path as OccControlPoint).Color);
            }
            return new FlexColor(highlightColor, 0.5f);
        }

        protected bool CanHighlightRend(IRenderable br)
        {
            // Flat path renderables qualify only when flat paths are accepted, and control points
            // only while HighlightControlPoints is set.
            return Utils.IsTypeof<R3DPolycylinderBendChecking>(br) || (br is R3DPolycylinderHighlight)
                || ((this._acceptFlat && (br is R3DFlatPath)) || (this.HighlightControlPoints && Utils.ObjectIs<R3DControlPoint>(br)));
        }

        protected virtual bool CanHighlightOcc(BaseOccurrence occ)
        {
            // Decides whether the occurrence gets a nearest-segment search; anything else,
            // including null, goes to HandleIndependentOccHighlight.
            return occ is OccControlPath || (this._acceptFlat && (occ is OccFlatCable));
        }

        protected float GetCPRadiusRatio()
        {
            // Example: a ControlPointSizeRatio of 10 gives 0.01 * 10 * 1.2 = 0.12, the factor
            // applied to a path radius or flat point size.
            return 0.01f * this.Designer.Settings.ControlPointSizeRatio * PointSizeRatioAdditional;
        }

        protected void DestroyRend(IRenderable sl)
        {
            // A null renderable is ignored.
            if (sl == null)
            {
                return;
            }
            sl.Dispose();
        }

        protected R3DNonOrientedControlPoint CreateHighlightPoint()
        {
            R3DNonOrientedControlPoint r3DNonOrientedControlPoint = new R3DNonOrientedControlPoint();
            // Created at the origin with a tiny radius, hidden, and unable to be highlighted or
            // selected; the show methods later set the real center and radius.
            r3DNonOrientedControlPoint.InitControlPoint(Point3.Zero, 0.001f, this._View);
            r3DNonOrientedControlPoint.Highlightable = false;
            r3DNonOrientedControlPoint.Selectable = false;
            r3DNonOrientedControlPoint.Visible = false;
            r3DNonOrientedControlPoint.TreeNodeVisible = false;
            return r3DNonOrientedControlPoint;
        }

        protected R3DFlatPoint CreateHighlightFlatPoint()
        {
            return new R3DFlatPoint(Point3.Zero, 0.1f, 0.1f, Vector3Pair.UnitXZ, this._View)
            {
                Highlightable = false,
                Selectable = false,
                Visible = false,
                TreeNodeVisible = false
            };
        }

        /// <summary>
        /// Index 0 and an empty branch are the reset values; _loc being invalid is what marks the
        /// absence of a hit.
        /// </summary>
        protected void ResetHLinfo()
        {
            this._cyl = null;
            this._fpath = null;
            this._cpidx = 0;
            this._loc = Point3.Invalid;
            this._branch = string.Empty;
            this._orient = Vector3Pair.Invalid;
        }

        /// <summary>
        /// Returns the first renderable of type T in the chain, starting with start itself and
        /// moving through Parent, or null if the chain ends without one.
        /// </summary>
        protected T TraverseTo<T>(IRenderable start) where T : class, IRenderable
        {
            while (start != null)
            {
                T t;
                if ((t = (start as T)) != null)
                {
                    return t;
                }
                start = start.Parent;
            }
            return null;
        }
    }
}
