/*
 * Highlights one path segment with a sleeve shape, and sizes flat graphics by a dragged diagonal.
 * The sleeve operator builds two hidden renderables when the base asks for highlighting objects.
 * It shows the tube for a cylinder segment or the magnified flat outline for a flat-path branch,
 * colours both from the occurrence, and hides or destroys them together with the base's own
 * objects. The callback variant asks a delegate before each show and skips the show when the
 * delegate returns true. The placement operator takes a start click and a second click, and while
 * the mouse moves it resizes an image or symbol along the drag, keeping its width-to-height ratio.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib.Extensions;

using HelperTypes = QUADATO.Harness.Actuator.Operators.Lib3D.Base3DConstructWithHelpers.HelperTypes;
namespace QUADATO.Harness.Actuator.Operators.Designer
{
    /// <summary>
    /// Reuses the point-highlighting operator's segment picking but draws a sleeve around the whole
    /// segment. The sleeve objects exist only between CreateHighlightingObjects and
    /// DestroyHighlightingObjects.
    /// </summary>
    public class OpD3DHighlightPathSegmentSleeve : OpD3DHighlightPathSegmentPoint
    {
        protected R3DPolycylinderHighlight _hlcyl;
        protected R3DFlatPathHighlightSleeve _hlfpath;
        private const string FLAT_BRANCH = "hlBranch";

        public OpD3DHighlightPathSegmentSleeve(FlexDesigner wsp, HighlightOcc showPointOnOcc, bool acceptFlat = false)
            : base(wsp, showPointOnOcc, acceptFlat)
        {
            // These flags are set once here. The callback subclass sets HighlightControlPoints
            // again after this constructor has run.
            _View.HighLightSet.ColoredSelect = false;
            HighlightControlPoints = true;
        }

        /// <summary>
        /// Overridden with an empty body, so the base's per-mouse highlighting does nothing for
        /// this operator.
        /// </summary>
        protected override void HighlightOnMouse(FMouseEventArgs E)
        {
        }

        protected override void ShowHighlight4Cylinder()
        {
            _hlcyl.Visible = true;
            // The tube radius scales the cylinder's own radius by the base ratio, so a ratio of
            // 1.2 on a radius of 5 gives 6.
            _hlcyl.Radius = GetCPRadiusRatio() * Cylinder.Radius;
            // Only the interpolated points of segment PointIndex - 1 are passed, as a single
            // polyline, so the tube covers that one segment rather than the whole cylinder.
            _hlcyl.ControlPoints = new Point3ListList { Cylinder.GetInterpolatedPoints(PointIndex - 1).ToPoint3List() };
        }

        protected override void ShowHighlight4Flatpath()
        {
            _hlfpath.Visible = true;
            // The sleeve points are recomputed on every show, so they follow the current
            // PointIndex and branch.
            UpdateSleevePos();
        }

        protected override void HideHighlightingObjects()
        {
            // The null checks let this run before CreateHighlightingObjects has built the objects,
            // and only visible ones are switched off.
            if (_hlcyl != null && _hlcyl.Visible) _hlcyl.Visible = false;
            if (_hlfpath != null && _hlfpath.Visible) _hlfpath.Visible = false;
            base.HideHighlightingObjects();
        }

        protected override IEnumerable<IRenderable> CreateHighlightingObjects()
        {
            _hlcyl = CreateHighlightCylinder();
            _hlfpath = CreateHighlightFlatSleeve();
            // The sleeve objects are appended after the base's objects, and the fields keep
            // references to them so later calls can toggle them.
            return base.CreateHighlightingObjects().Append(_hlcyl, _hlfpath);
        }

        protected override void DestroyHighlightingObjects()
        {
            // The base objects are destroyed first, then the two sleeve objects.
            base.DestroyHighlightingObjects();
            DestroyRend(_hlcyl);
            DestroyRend(_hlfpath);
        }

        protected override void SyncColorOfHighlight(BaseOccurrence path)
        {
            // Both sleeve objects take the same colour from the occurrence before the base syncs
            // its own objects.
            _hlfpath.TrueColor = _hlcyl.TrueColor = GetHLColorFromOcc(path);
            base.SyncColorOfHighlight(path);
        }

        private R3DPolycylinderHighlight CreateHighlightCylinder()
        {
            // Created hidden and excluded from highlighting, selection and the tree view. The tiny
            // starting radius is replaced in ShowHighlight4Cylinder.
            return new R3DPolycylinderHighlight(0.00001f, _View) { Highlightable = false, Selectable = false, Visible = false, TransferSelection = false, TreeNodeVisible = false };
        }

        private R3DFlatPathHighlightSleeve CreateHighlightFlatSleeve()
        {
            // Starts dark red and hidden, and SyncColorOfHighlight later overwrites TrueColor.
            return new R3DFlatPathHighlightSleeve(FlexColor.DarkRed, _View) { Highlightable = false, Selectable = false, Visible = false, TreeNodeVisible = false};
        }

        private void UpdateSleevePos()
        {
            FlatControlPoint fp = FlatPath.GetPoint(FlatBranch, PointIndex - 1);
            // Each interpolated point of that control point is magnified by
            // PointSizeRatioAdditional, so the sleeve outline is an enlarged copy of the segment's
            // flat points.
            _hlfpath.PathPoints = new List<FlatPoint>(fp.Interpolated.Select(fpt => fpt.GetMagnifiedPoint(PointSizeRatioAdditional))).Enumerate();
        }
    }

    /// <summary>
    /// Adds a veto callback: the delegate sees the renderable, branch and index of the segment
    /// about to be shown, and returning true cancels the show.
    /// </summary>
    public class OpD3DHighlightPathSegmentSleeveWithCallback : OpD3DHighlightPathSegmentSleeve
    {
        public delegate bool CancelSegmentHighlight(SegmentHLArgs args);

        public class SegmentHLArgs
        {
            public IRenderable SelectedRnd;
            public int Index;
            public string BranchID;

            public SegmentHLArgs(IRenderable rnd, string branchID, int index)
            {
                SelectedRnd = rnd;
                BranchID = branchID;
                Index = index;
            }
        }

        private readonly CancelSegmentHighlight _cancelSegmentHL;

        public OpD3DHighlightPathSegmentSleeveWithCallback(FlexDesigner wsp, HighlightOcc showPointOnOcc,
            CancelSegmentHighlight canHighlightSegment) : base(wsp, showPointOnOcc, true)
        {
            HighlightControlPoints = false;
            _cancelSegmentHL = canHighlightSegment;
        }

        protected override void ShowHighlight4Cylinder()
        {
            //check callback
            if (_cancelSegmentHL != null && _cancelSegmentHL(new SegmentHLArgs(Cylinder, Cylinder.ID, PointIndex)))
            {
                return;
            }

            base.ShowHighlight4Cylinder();
        }

        protected override void ShowHighlight4Flatpath()
        {
            // The same check runs for flat paths, passing the current flat branch.
            if (_cancelSegmentHL != null && _cancelSegmentHL(new SegmentHLArgs(FlatPath, FlatBranch, PointIndex)))
            {
                return;
            }

            base.ShowHighlight4Flatpath();
        }
    }

    /// <summary>
    /// Sizes a flat image or vector symbol by dragging: the first click fixes a corner, mouse moves
    /// resize the shape, and a second click at a different point finishes.
    /// </summary>
    public class OpD3DPlaceFlatGraphics : OpD3DConstructWithHelpers
    {
        private OccImage _img;
        private OccVectorSymbol _vSmbl;
        private QUADATO.Harness.Graphics.Interfaces.IFlatGeometryIn3D _flatRend;
        private Point3 _startPoint = Point3.Invalid;
        private Point3 _lastMousePos;
        private Vector3 _clipXaxis;

        /// <summary>
        /// Setting Image or VectorSymbol replaces the renderable that gets resized, so whichever
        /// was set last is the one placed.
        /// </summary>
        public OccImage Image { get { return _img; } set { _img = value; _flatRend = (_img != null) ? _img.ToTypedRenderable() : null; } }
        public OccVectorSymbol VectorSymbol { get { return _vSmbl; } set { _vSmbl = value; _flatRend = (_vSmbl != null) ? _vSmbl.ToTypedRenderable() : null; } }

        public OpD3DPlaceFlatGraphics(FlexDesigner designer) : base(designer)
        {
            if (Workdesk != null)
            {
                // When a workdesk is present, the drawing plane is fixed to XY with normal +Z and
                // x-axis +X. Otherwise the plane is chosen on the first click if it is not yet
                // valid.
                _clipPlane = Plane.PlaneXY; //drawing happens here for now!
                _clipNormal = Vector3.UnitZ;
                _clipXaxis = Vector3.UnitX;
            }
        }

        public bool UseNegativeY { get; set; }
        public bool AllowFlipping { get; set; }

        public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
        {
            // The last mouse point is kept even before the start click, so SetStartPoint can size
            // the shape at once.
            _lastMousePos = ComputePoint(E);
            if (_startPoint.IsValid())
            {
                UpdateFlatGeom(_startPoint, _lastMousePos);
            }

            return EventResult.OK;
        }

        public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
        {
            if (!_startPoint.IsValid())
            {
                // Without a clip plane, one is built through the clicked world point with its
                // normal facing the camera, and the x-axis is taken from the camera.
                if(!ClipPlane.IsValid())
                {
                    ClipPlane = new Plane(E.WorldLoc, -1f * GetCameraVector());
                    _clipXaxis = GetCameraXaxis().ToNormalized();
                    HelperType = HelperTypes.Plane;
                }

                _startPoint = ComputePoint(E);
                // With a valid normal, a zero-length diagonal gives dx = dy = 0, so UpdateFlatGeom
                // returns false without touching the shape. Stage 0 is raised regardless.
                UpdateFlatGeom(_startPoint, _startPoint);
                RaiseStageFinished(0);
            }
            else
            {
                // A second click on the start point is ignored, and stage 1 is raised only when
                // the shape could be updated.
                if (!Math3D.PointEqual(_startPoint, ComputePoint(E)))
                {
                    if (UpdateFlatGeom(_startPoint, ComputePoint(E)))
                    {
                        RaiseStageFinished(1);
                    }
                }
            }

            return EventResult.OK;
        }

        protected override Point3 ComputePoint(FMouseEventArgs E)
        {
            Point3 p = base.ComputePoint(E);
            if (Designer.IsRuntimeEnvironment(CmdRunEnv.Workdesk))
            {
                // In the workdesk environment, points are flattened onto z = 0.
                p.z = 0.0f;
            }

            return p;
        }

        public void SetStartPoint(Point3 pos)
        {
            if (pos.IsValid())
            {
                _startPoint = pos;
                // Sets the start point from code, and the shape is sized at once from the last
                // tracked mouse point.
                UpdateFlatGeom(_startPoint, _lastMousePos);
                RaiseStageFinished(0);
            }
        }

        private bool UpdateFlatGeom(Point3 origin, Point3 mousePoint)
        {
            bool ok = UpdateFlatGeom(_flatRend, _clipNormal, _clipXaxis, origin, mousePoint, UseNegativeY, AllowFlipping);
            if (_View != null)
            {
                _View.Render();
            }

            return ok;
        }

        /// <summary>
        /// Resizes flatRend along the diagonal from origin to mousePoint inside the plane given by
        /// normal and clipXaxis, keeping Width2HeightRatio. Returns false for a null renderable, an
        /// invalid point, or when dx or dy is zero.
        /// </summary>
        public static bool UpdateFlatGeom(QUADATO.Harness.Graphics.Interfaces.IFlatGeometryIn3D flatRend, Vector3 normal, Vector3 clipXaxis, Point3 origin, Point3 mousePoint, bool useNegativeY = true, bool allowFlipping = true)
        {
            if (flatRend == null || !origin.IsValid() || !mousePoint.IsValid()) { return false; }

            Matrix4 rot = Matrix4.Identity;

            if(normal.IsValid())
            {
                // The rotation built from the Z/X pair and the normal/clipXaxis pair gives the
                // plane's in-plane axes. useNegativeY flips the y-axis used both for measuring the
                // drag and for building the diagonal.
                rot = Matrix4.FromRotation(Vector3.UnitZ, Vector3.UnitX, normal, clipXaxis);

                Vector3 unitX = rot * Vector3.UnitX;
                Vector3 unitY = rot * (useNegativeY ? Vector3.NegativeUnitY : Vector3.UnitY);

                Vector3 normalizedDirVector = new Vector3(origin, mousePoint);
                // dx and dy are the drag's components along those two in-plane axes.
                float dx = normalizedDirVector.DotProduct(unitX);
                float dy = normalizedDirVector.DotProduct(unitY);

                float signx = Math.Sign(dx);
                float signy = Math.Sign(dy);

                if (RealExtension.IsCloseToZero(signx) || RealExtension.IsCloseToZero(signy))
                {
                    //prevent division by zero
                    return false;
                }

                // The larger ratio-adjusted extent wins, and the other axis is derived from it
                // while both signs are kept. With ratio 2: dx 4, dy 1 compares 2 < 4 and gives 4
                // along x and 2 along y. dx 1, dy 3 compares 6 < 1, which is false, and gives 6
                // along x and 3 along y. dx -4, dy 1 gives -4 and 2.
                if (flatRend.Width2HeightRatio * dy * signy < dx * signx)
                {
                    mousePoint = origin + unitX * signx * signx * dx + unitY * signx * signy * dx / flatRend.Width2HeightRatio;
                }
                else
                {
                    mousePoint = origin + unitY * signy * signy * dy + unitX * signx * signy * dy * flatRend.Width2HeightRatio;
                }
                if(!allowFlipping)
                {
                    // Without flipping, a drag into any quadrant other than +x,+y puts the far
                    // corner at the renderable's current Width and Height instead.
                    if (signx <= 0 || signy <= 0)
                    {
                        mousePoint = origin + (unitX * flatRend.Width) + (unitY * flatRend.Height);
                    }
                }
            }

            // With an invalid normal, the rotation stays identity and the raw mouse point is used
            // as the diagonal end.
            flatRend.UpdateShapeFromDiagonal(origin, mousePoint, rot);
            return true;
        }
    }
}
