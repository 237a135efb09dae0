// The part of the graphics control base that a graphics plug-in overrides (its kernel's settings,
// picking, fitting, render passes). The base answers as the empty view does: settings are kept,
// picks find nothing, fitting uses the scene's bounds, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>Level of detail of a view: whether the kernel draws simpler shapes when the scene is big, and from how many.</summary>
    public struct LOD
    {
        public bool enabled;
        public float threshold;
    }

    /// <summary>Renderables found by a pick.</summary>
    public class RenderableList : List<IRenderable>
    {
        public RenderableList() { }

        public RenderableList(IEnumerable<IRenderable> items) : base(items) { }
    }

    public partial class GraphicsControl_New
    {
        private readonly Stack<bool> _manipulatorsVisibility = new Stack<bool>();

        #region kernel settings (kept; the empty view draws with none)

        public virtual LOD LevelOfDetail { get; set; }

        public virtual int CullingThreshold { get; set; }

        public virtual bool BackplaneCulling { get; set; }

        public virtual bool OcclusionCulling { get; set; }

        /// <summary>Whether the view draws silhouette edges.</summary>
        public virtual bool SDL { get; set; }

        public virtual bool DisplayStatistics { get; set; }

        public virtual int TextGreekingThreshold { get; set; }

        /// <summary>The projection (kept in <see cref="_Projection"/>, which plug-in views read).</summary>
        public virtual ProjectionMode Projection
        {
            get => _Projection;
            set => _Projection = value;
        }

        /// <summary>The renderable the camera is attached to (null: the scene's own camera).</summary>
        public virtual IRenderable CameraNode { get; set; }

        /// <summary>Constant frame rate: whether the kernel drops detail to keep the frame rate.</summary>
        public virtual CFR CFR { get; set; } = new CFR();

        public virtual FlexClipboard.Type SupportedClipBoardTypeIn { get; set; }

        public virtual FlexClipboard.Type SupportedClipBoardTypeOut { get; set; }

        public virtual bool AntialiasCapable => false;

        public virtual string DriverVersion => string.Empty;

        public virtual int ZBufferDepth => 0;

        public virtual float FPS => 0f;

        public virtual long MemAlloc => 0;

        public virtual long MemUsed => 0;

        public bool AxisTriadVisible { get; private set; }

        public bool NavigationCubeVisible { get; private set; }

        public bool ShellSelection { get; private set; }

        public virtual void ActivateCFR() => CFR = new CFR(true, CFR?.Threshold ?? 0);

        public virtual void DeactivateCFR() => CFR = new CFR(false, CFR?.Threshold ?? 0);

        public virtual void SetBackGroundColor(MathLib.Styling.FlexColor main, MathLib.Styling.FlexColor minor) => BackColor = (Color)main;

        public virtual void AdjustNavigationElements(bool axisTriadVisible, bool navigationCubeVisible)
        {
            AxisTriadVisible = axisTriadVisible;
            NavigationCubeVisible = navigationCubeVisible;
        }

        /// <summary>Every setting above by name, to be restored with <see cref="LoadSettings"/>.</summary>
        public virtual Dictionary<string, object> SaveSettings() => new Dictionary<string, object>
        {
            { nameof(LevelOfDetail), LevelOfDetail },
            { nameof(CullingThreshold), CullingThreshold },
            { nameof(BackplaneCulling), BackplaneCulling },
            { nameof(OcclusionCulling), OcclusionCulling },
            { nameof(SDL), SDL },
            { nameof(DisplayStatistics), DisplayStatistics },
            { nameof(Projection), Projection },
            { nameof(CFR), CFR }
        };

        public virtual void LoadSettings(Dictionary<string, object> data)
        {
            if (data == null)
                return;
            if (data.TryGetValue(nameof(LevelOfDetail), out var v) && v is LOD lod) LevelOfDetail = lod;
            if (data.TryGetValue(nameof(CullingThreshold), out v) && v is int ct) CullingThreshold = ct;
            if (data.TryGetValue(nameof(BackplaneCulling), out v) && v is bool bc) BackplaneCulling = bc;
            if (data.TryGetValue(nameof(OcclusionCulling), out v) && v is bool oc) OcclusionCulling = oc;
            if (data.TryGetValue(nameof(SDL), out v) && v is bool sdl) SDL = sdl;
            if (data.TryGetValue(nameof(DisplayStatistics), out v) && v is bool ds) DisplayStatistics = ds;
            if (data.TryGetValue(nameof(Projection), out v) && v is ProjectionMode pm) Projection = pm;
            if (data.TryGetValue(nameof(CFR), out v) && v is CFR cfr) CFR = cfr;
        }

        protected virtual void OnSettingsChanged(object sender, EPEventArg e) { }

        protected virtual void OnQualityChanged() { }

        protected virtual void OnFastTransparencyChanged() { }

        /// <summary>
        /// Makes (once) and colours the styles the view draws selected, highlighted and meta
        /// geometries with: selection in the selection colour, highlight and meta geometries in the
        /// highlight colour. The meta geometry style is kept in the view's style cache.
        /// </summary>
        protected virtual void InitStyles()
        {
            if (_selectionStyle == null)
            {
                _selectionStyle = new Style("selection_style");
                _highlightStyle = new Style("highlight_style");
                _metageomStyle = new Style("metageom_style");
                LoadingContext.StyleCache[_metageomStyle.ID] = _metageomStyle;
            }
            _selectionStyle.Diffuse = (MathLib.Styling.Color3)_ssColor;
            _highlightStyle.Diffuse = (MathLib.Styling.Color3)_hlColor;
            _highlightStyle.Emissive = (MathLib.Styling.Color3)_hlColor;
            _metageomStyle.Diffuse = (MathLib.Styling.Color3)_hlColor;
        }

        /// <summary>The style meta geometries are drawn with (in the highlight colour).</summary>
        public Style GetMetaGeometryStyle()
        {
            InitStyles();
            return _metageomStyle;
        }

        private Style _defaultStyle;

        /// <summary>The style geometry without one of its own is drawn with (imports get it); kept in the view's style cache.</summary>
        public Style GetDefaultStyle()
        {
            if (_defaultStyle == null)
            {
                _defaultStyle = new Style("default_style");
                LoadingContext.StyleCache[_defaultStyle.ID] = _defaultStyle;
            }
            return _defaultStyle;
        }

        protected virtual void _SetRenderMode() { }

        protected virtual void SetSelSetHighlightSetColors() { }

        /// <summary>Takes the changed nodes to the view's kernel; the empty view has none, so it takes the changes as drawn.</summary>
        protected virtual void UpdateNodeManager()
        {
            foreach (var n in SceneNode.AllSubNodesWithThis())
                n.ClearChanges();
        }

        #endregion

        #region picking (an empty view hits nothing)

        public virtual IEnumerable<IRenderable> SelectByMouse(IRenderable ir, Point3 windowPos) => Enumerable.Empty<IRenderable>();

        public virtual IEnumerable<IRenderable> SelectByRay(IRenderable ir, Ray ray) => Enumerable.Empty<IRenderable>();

        public virtual RenderableList SelectByArea(IRenderable ir, Rect winRect) => new RenderableList();

        protected virtual RenderableList innerSelectByArea(Rect winRect) => SelectByArea(Scene, winRect);

        /// <summary>The renderables under a window point, as hit and as selectable (the stand-in view picks nothing).</summary>
        protected virtual void innerSelectByMouse(Point3 winPos, out RenderableList rawResult, out RenderableList result)
        {
            rawResult = new RenderableList();
            result = new RenderableList();
        }

        public virtual void BeginShellSelection() => ShellSelection = true;

        public virtual void EndShellSelection() => ShellSelection = false;

        /// <summary>The kernel marks a selected or highlighted node; the empty view marks nothing.</summary>
        protected virtual void SelectNode(SceneNode n) { }

        protected virtual void DeSelectNode(SceneNode n) { }

        protected virtual void HighlightNode(SceneNode n) { }

        protected virtual void DeHighlightNode(SceneNode n) { }

        public virtual IRenderableGroup GetGroupRenderable() => null;

        #endregion

        #region mapping

        public virtual Point3 PixelToWindow(Point3 pixel) => PixelToWindow(new Point((int)pixel.X, (int)pixel.Y));

        public virtual Point3 PixelToWorld(Point3 pixel) => WindowToWorld(PixelToWindow(pixel));

        /// <summary>The world point under a pixel, on the clip plane.</summary>
        public virtual Point3 PixelToWorld(Point3 pixel, Plane clipPlane) => PixelToWorld(pixel).ProjectPointToPlane(clipPlane);

        /// <summary>The world point under a pixel, on the clip ray.</summary>
        public virtual Point3 PixelToWorld(Point3 pixel, Ray clipRay) => PixelToWorld(pixel).ProjectPointToRay(clipRay);

        /// <summary>Camera space of a world point: right, up and distance along the view from the camera.</summary>
        public virtual Point3 WorldToViewpoint(Point3 world)
        {
            var cam = Camera;
            Vector3 fwd = cam.Target - cam.Position;
            fwd.Normalize();
            Vector3 up = cam.Up;
            up.Normalize();
            Vector3 right = fwd.Cross(up);
            right.Normalize();
            var d = world - cam.Position;
            return new Point3(d.DotProduct(right), d.DotProduct(up), d.DotProduct(fwd));
        }

        public virtual Point3 WindowToViewpoint(Point3 window) => WorldToViewpoint(WindowToWorld(window));

        #endregion

        #region camera and render passes

        protected virtual void CreateCamera() => _camera = new Camera(this);

        /// <summary>Initialises the view (<paramref name="nowindow"/>: without a window); a plug-in's view starts its kernel here.</summary>
        protected virtual void Init(bool nowindow)
        {
            IsInitialized = true;
            SetSelSetHighlightSetColors();
            InitStyles();
        }

        public virtual void OnCameraChanged() => UpdateCamera(false);

        public virtual void SetUpCamera() { }

        public virtual void SynchronizeCamera() => Camera.Synchronize(Camera);

        /// <summary>Switches between perspective and orthographic projection.</summary>
        public virtual void ToggleCamera() => Projection = Projection == ProjectionMode.Perspective ? ProjectionMode.Orthographic : ProjectionMode.Perspective;

        /// <summary>Draws the view (all of it when <paramref name="fullRender"/>); the empty view repaints its background.</summary>
        protected virtual void DoRender(bool fullRender) => Invalidate();

        protected virtual bool IsCubeActive() => false;

        protected virtual int GetCubeWindowSize() => 0;

        protected virtual void DoFit(SceneNode node) => DoFit(node?.Renderable);

        protected virtual void DoFit(IRenderable br)
        {
            if (br != null)
                Fit(new[] { br });
        }

        protected virtual void DoFit(Box bb)
        {
            if (!bb.IsValid())
                return;
            var cam = (Camera)Camera.Clone();
            Vector3 dir = cam.Target - cam.Position;
            dir.Normalize();
            float size = Math.Max(bb.Max.DistanceTo(bb.Min), 1e-3f);
            cam.Target = bb.Center;
            cam.Position = bb.Center - dir * (size * 2);
            cam.Width = cam.Height = size;
            Camera = cam;
        }

        /// <summary>Fits the camera to a window area (-1..1 both ways).</summary>
        protected virtual void DoFit(Rect win) => DoFit(new Box(new[] { WindowToWorld(new Point3(win.left, win.top, 0f)), WindowToWorld(new Point3(win.right, win.bottom, 0f)) }));

        /// <summary>The camera fitted to one renderable, from the direction of <paramref name="cam"/>.</summary>
        public virtual CameraBase GetFittedCamera(IRenderable rnd, CameraBase cam)
        {
            var prev = _camera;
            var from = (Camera)_camera.Clone();
            if (cam != null)
                from.Set(cam);
            _camera = from;
            try
            {
                return GetFittedCamera(new[] { rnd });
            }
            finally
            {
                _camera = prev;
            }
        }

        /// <summary>An image of the whole scene of the given size seen through <paramref name="cam"/>.</summary>
        public System.Drawing.Image GetPreviewImage(Size size, CameraBase cam) => GetPreviewImage(size, cam, Scene);

        public virtual System.Drawing.Image GetPreviewImage(Size size, CameraBase cam, IRenderable rnd)
        {
            var bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (var g = System.Drawing.Graphics.FromImage(bmp))
                g.Clear(BackColor);
            return bmp;
        }

        /// <summary>Hides the transform manipulators (all when <paramref name="hideall"/>), to be shown again by <see cref="PopManipulatorsVisibility"/>.</summary>
        protected virtual void PushManipulatorsVisibility(bool hideall) => _manipulatorsVisibility.Push(hideall);

        protected virtual void PopManipulatorsVisibility()
        {
            if (_manipulatorsVisibility.Count > 0)
                _manipulatorsVisibility.Pop();
        }

        public virtual void ShowRenderableTreeForm(bool sceneonly) { }

        /// <summary>
        /// Saves the view: a screenshot request as the preview image of the scene; the empty view
        /// has no model file format, so a model request writes nothing.
        /// </summary>
        public virtual void SaveScene(SaveSceneParams saveParams)
        {
            if (saveParams is SaveScreenshotParams p)
            {
                using (var img = GetPreviewImage(p.Size, p.Camera, Scene))
                {
                    var dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(p.FileName));
                    System.IO.Directory.CreateDirectory(dir);
                    img.Save(p.FileName);
                }
            }
        }

        /// <summary>Fills a grip layer with a grip at each key point of the renderables (placed by their net transforms).</summary>
        protected static void ShowGrips(RenderableRoot gripLayer, IEnumerable<Renderables.Lib2D.IGrippable> rndrs)
        {
            foreach (var g in gripLayer.Children.ToList())
                g.Dispose();
            foreach (var b in rndrs.OfType<BaseRenderable_New>())
            {
                var m = b.GetNetTransform();
                int i = 0;
                foreach (var p in b.PrepareKeyPoints(null))
                    gripLayer.Add(new Renderables.Lib2D.R2DGripPoint(m.TransformPoint(p), b) { LinkIndex = i++ });
            }
        }

        #endregion
    }
}
