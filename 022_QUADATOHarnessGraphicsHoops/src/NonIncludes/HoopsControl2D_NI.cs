/*
 * Abstract Hoops-backed 2D control that hands almost all 2D behaviour to the GraphicsControl2D in
 * _Gc2D, which each subclass creates. Setup forces an orthographic, axis-free, unlit scene with
 * priority-based hidden surfaces, and the default camera looks from the front and fits. Fitting a
 * box projects its corners to window coordinates and widens the window by about a tenth per side
 * before handing it to Hoops. Manipulators are rebuilt inside a freshly emptied ZManipulators
 * segment under the scene segment and announced through EventProvider. The helper's HelperChanged
 * event is re-raised here, and the grid, grip and manipulator properties read and write straight
 * through to _Gc2D.
 */
using static QUADATO.Harness.Hoops.Hoops3d;
using System;
using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Hoops.NonIncludes
{
    public abstract class HoopsControl2D_NI : HoopsControl_NI, IGraphicsControl2D
    {
        /// <summary>
        /// Subclasses assign this in CreateVirtualEnvironmentInherits; it must be set before this
        /// constructor's body runs, because the body subscribes to its HelperChanged event.
        /// </summary>
        protected GraphicsControl2D _Gc2D;
        /// <summary>
        /// Segments that hold the translate, rotate and scale manipulators; they are created anew
        /// on each CreateManipulatorsSegments call.
        /// </summary>
        protected Segment _translate2Dman;
        protected Segment _rotate2Dman;
        protected Segment _scale2Dman;

        public HoopsControl2D_NI(DriverType driverType, AntialiasingType aaLevel)
            : base(driverType, aaLevel)
        {
            this._Gc2D.HelperChanged += new GrphCtrl2DHelperChanged(_gc2D_HelperChanged);
        }
        #region Dispose methods
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Unsubscribing with a new delegate instance works because C# delegates compare
                // equal when target and method match. The helper is disposed only on the disposing
                // path.
                this._Gc2D.HelperChanged -= new GrphCtrl2DHelperChanged(_gc2D_HelperChanged);
                this._Gc2D.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region OpenGL2 overrides

        protected override void SetUpControl()
        {
            this._hoops3d.AxisVisible = false;
            this._hoops3d.Projection = ProjectionType.Orthographic;
            SetUpSupportsObjects();
            Segment modelseg = new Segment(this._origScene.GS_ID);
            // Hidden-surface handling in the model segment uses priority. Every driver except
            // OpenGL2 also gets hidden surfaces switched off through heuristics.
            modelseg.RenderingOptions = "hsra = priority";
            if (this._init_driver != DriverType.OpenGL2)
                modelseg.Heuristics = "no hidden surfaces";
            Segment seg = new Segment(Scene.GS_ID);
            // The Scene segment has lighting and light visibility switched off, which is the
            // setting the front view in SetDefaultCameraView relies on.
            seg.RenderingOptions = "no lighting";
            seg.Visibility = "lights=off";
            this._origSceneSeg.RenderingOptions = "face displacement = 0";
        }
        protected override void SetDefaultCameraView()
        {
            Camera.SetUpSTDView(ViewMode.Front);// Forward is convinient only if lighting is off
            // The grid is included in the camera update before Fit runs.
            UpdateCamera(ignoregrid: false);
            Fit();
        }
        protected override void DoFit(IRenderable br)
        {
            // Fits to the renderable's bounding box through the Box overload, so the same margin
            // is applied.
            this.DoFit(br.BoundingBox);
        }
        protected override void DoFit(Box bb)
        {
            // An invalid box returns early and leaves the camera unchanged.
            if (!bb.IsValid()) return;

            // bb.min supplies the left and bottom edges and bb.max supplies the right and top
            // edges, both taken in window coordinates.
            Point3 leftbottom = this.WorldToWindow(bb.min);
            Point3 righttop = this.WorldToWindow(bb.max);
            Rect win = new Rect();
            win.left = leftbottom.X;
            win.right = righttop.X;
            win.bottom = leftbottom.Y;
            win.top = righttop.Y;

            // Each far edge is widened from the already moved near edge. With left 0 and right
            // 100: left becomes -10, then right grows by 0.1 × 110 = 11 to 111. With bottom 0 and
            // top 50: bottom becomes -5, then top grows by 5.5 to 55.5.
            win.left -= MathUtils.Abs((win.right - win.left) * 0.1f);
            win.right += MathUtils.Abs((win.right - win.left) * 0.1f);
            win.bottom -= MathUtils.Abs((win.bottom - win.top) * 0.1f);
            win.top += MathUtils.Abs((win.bottom - win.top) * 0.1f);

            this._hoops3d.Fit(win);
        }
        protected override void DoFit(Rect win)
        {
            // A window passed in directly is used as given, with no margin.
            this._hoops3d.Fit(win);
        }
        public override CameraBase GetFittedCamera(IRenderable rnd, CameraBase cam)
        {
            return this._hoops3d.GetFittedCamera(rnd.GS_ID, cam);
        }
        #endregion OpenGL2

        protected override void CreateManipulatorObjects()
        {
            // Old manipulators and their group are disposed first, so repeated calls replace them;
            // the null checks cover the first call.
            if (Translate2DManipulator != null)
                Translate2DManipulator.Dispose();
            if (Rotation2DManipulator != null)
                Rotation2DManipulator.Dispose();
            if (Scale2DManipulator != null)
                Scale2DManipulator.Dispose();
            if (_Manipulators != null)
                _Manipulators.Dispose();

            this._origSceneSeg.Open();
            Segment segs = new Segment("ZManipulators");
            // With _origSceneSeg open, ZManipulators is deleted and recreated, so each call starts
            // from an empty segment.
            segs.Delete();
            segs = new Segment("ZManipulators");
            segs.Open();
            // The manipulator segments are created while segs is open. Segments are then closed in
            // reverse order of opening.
            this.CreateManipulatorsSegments();
            segs.Close();
            this._Manipulators = new BaseRenderable_NI(segs.KeyId);
            this._Manipulators.Name = "Manipulators";
            this._origSceneSeg.Close();

            // One Renderable_Added event is raised per base manipulator, each with the group as
            // source. The anchor manipulators that HoopsControl2Drawing_NI adds are not announced
            // here.
            EventProvider.Instance.Invoke(NamedEvents.Renderable_Added, this._Manipulators, new object[] { this.Translate2DManipulator });
            EventProvider.Instance.Invoke(NamedEvents.Renderable_Added, this._Manipulators, new object[] { this.Rotation2DManipulator });
            EventProvider.Instance.Invoke(NamedEvents.Renderable_Added, this._Manipulators, new object[] { this.Scale2DManipulator });
        }
        /// <summary>
        /// Overrides call this first and then add their own manipulators inside the same open
        /// segment. Each segment hides lines, edges, faces and markers and locks its visibility
        /// attribute before a manipulator is built on its key.
        /// </summary>
        protected virtual void CreateManipulatorsSegments()
        {
            this._translate2Dman = new Segment("_Translate2DManipulator");
            this._translate2Dman.Visibility = "lines = off, edges = off, faces = off, markers = off";
            this._translate2Dman.RenderingOptions = "attribute lock = visibility = on";
            this.Translate2DManipulator = new R2DTranslateManipulator(this._translate2Dman.KeyId);

            this._rotate2Dman = new Segment("_Rotate2DManipulator");
            this._rotate2Dman.Visibility = "lines = off, edges = off, faces = off, markers = off";
            this._rotate2Dman.RenderingOptions = "attribute lock = visibility = on";
            this.Rotation2DManipulator = new R2DRotateManipulator(this._rotate2Dman.KeyId);

            this._scale2Dman = new Segment("_Scale2DManipulator");
            this._scale2Dman.Visibility = "lines = off, edges = off, faces = off, markers = off";
            this._scale2Dman.RenderingOptions = "attribute lock = visibility = on";
            this.Scale2DManipulator = new R2DScaleManipulator(this._scale2Dman.KeyId);
        }
        protected override void CreateEnvironmentSegments(Segment parentSegment)
        {
            // Clip and grip points get their own segments, which are wrapped as renderables and
            // stored on the helper.
            Segment seg = new Segment("2_ClipPoints");
            this._Gc2D.ClipPoints = new BaseRenderable_NI(seg.KeyId);
            this._Gc2D.ClipPoints.Name = "ClipPoints";

            Segment seg2 = new Segment("1_GripPoints");
            this._Gc2D.GripPoints = new BaseRenderable_NI(seg2.KeyId);
            this._Gc2D.GripPoints.Name = "GripPoints";
        }

        #region ControlBase<QUADATO.Harness.Hoops.Segment> methods
        public override Dictionary<string, object> SaveSettings()
        {
            // The helper saves its own settings, and null is returned instead of a dictionary.
            this._Gc2D.onSaveCtrlSettings();
            return null;
        }
        public override void LoadSettings(Dictionary<string, object> data)
        { this._Gc2D.onLoadCtrlSettings(); }
        public override FlexClipboard.Type SupportedClipBoardTypeIn { get { return this._Gc2D.SupportedClipBoardTypeIn; } }
        public override FlexClipboard.Type SupportedClipBoardTypeOut { get { return this._Gc2D.SupportedClipBoardTypeOut; } }
        public override IRenderableGroup GetGroupRenderable() { return this._Gc2D.GetGroupRenderable(); }
        public override int TextGreekingThreshold
        {
            // The value comes from the shared 2D graphics settings, so it is the same for every 2D
            // control.
            get { return QUADATO.Harness.Core.Settings.Settings.Common.GraphicsSettings2D.TextGreekingLimit; }
        }
        #endregion ControlBase<QUADATO.Harness.Hoops.Segment> methods
        #region HELPER
        public event GrphCtrl2DHelperChanged HelperChanged;
        public void _gc2D_HelperChanged(HELPER_TYPE OldHelper, HELPER_TYPE NewHelper)
        {
            // The helper's old and new helper types are re-raised unchanged. The null check skips
            // the call when nothing is subscribed.
            if (HelperChanged != null)
                HelperChanged(OldHelper, NewHelper);
        }

        public HELPER_TYPE HelperType
        {
            // This property and the others in this region store nothing here; the values live in
            // _Gc2D.
            get { return this._Gc2D.HelperType; }
            set { this._Gc2D.HelperType = value; }
        }
        public IRenderable ClipPoints
        {
            get { return this._Gc2D.ClipPoints; }
            set { this._Gc2D.ClipPoints = value; }
        }
        public IRenderable GripPoints
        {
            get { return this._Gc2D.GripPoints; }
            set { this._Gc2D.GripPoints = value; }
        }
        public IRenderable LinkLines
        {
            get { return this._Gc2D.LinkLines; }
            set { this._Gc2D.LinkLines = value; }
        }
        public QUADATO.Harness.Graphics.Operators.ZOrderManager ZOrderMng
        { get { return this._Gc2D.ZOrderMng; } }

        public R2DRotateManipulator Rotation2DManipulator
        {
            get { return this._Gc2D.Rotation2DManipulator; }
            set { this._Gc2D.Rotation2DManipulator = value; }
        }
        public R2DTranslateManipulator Translate2DManipulator
        {
            get { return this._Gc2D.Translate2DManipulator; }
            set { this._Gc2D.Translate2DManipulator = value; }
        }
        public R2DScaleManipulator Scale2DManipulator
        {
            get { return this._Gc2D.Scale2DManipulator; }
            set { this._Gc2D.Scale2DManipulator = value; }
        }
        public R2DAnchorRotate AnchorRotate2DManipulator
        {
            get { return this._Gc2D.AnchorRotate2DManipulator; }
            set { this._Gc2D.AnchorRotate2DManipulator = value; }
        }
        public R2DAnchorShrink AnchorShrink2DManipulator
        {
            get { return this._Gc2D.AnchorShrink2DManipulator; }
            set { this._Gc2D.AnchorShrink2DManipulator = value; }
        }
        public void SetUpSupportsObjects()
        { this._Gc2D.SetUpSupportsObjects(); }
        public R2DBackground Background { get { return this._Gc2D.Background; } }
        public R2DGlobalGrid GlobalGrid { get { return this._Gc2D.GlobalGrid; } }
        public R2DLocalRotateGrid LocalRotateGrid { get { return this._Gc2D.LocalRotateGrid; } }
        public R2DLocalShrinkGrid LocalShrinkGrid { get { return this._Gc2D.LocalShrinkGrid; } }
        public void RefreshGrips(List<Renderables.Lib2D.IGrippable> rndrs)
        { this._Gc2D.RefreshGrips(rndrs); }
        #endregion /HELPER
        /// <summary>
        /// Zoom changes trigger no extra work in 2D controls.
        /// </summary>
        public override void OnZoom() { }
    }
}
