using QUADATO.Harness.Common;
// Graphics control base written from its callers. The renderer is not rebuilt: this control (and
// EmptyGraphicsControl) shows an empty view; scene, camera, selection and view arithmetic are real.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>
    /// Base of the graphics views. It keeps the scene (renderable tree over a scene node tree),
    /// camera, selection and highlight and does the view arithmetic (window/world mapping, fitting
    /// the camera to the scene's bounds). Drawing belongs to the graphics plug-in's controls; this
    /// base paints an empty view, and picking finds nothing.
    /// </summary>
    public partial class GraphicsControl_New : UserControl, IGraphicsControl
    {
        protected Camera _camera;
        private LoadingContext _loadingContext;

        public GraphicsControl_New() : this(GRAPHIC_CONTROL_TYPE.Silent) { }

        public GraphicsControl_New(GRAPHIC_CONTROL_TYPE type)
        {
            ControlType = type;
            _loadingContext = new LoadingContext();
            Scene = new RenderableRoot(_loadingContext);
            SceneManager = new ControlSceneManager(Scene);
            TopMostObjects = new RenderableRoot(_loadingContext);
            EnvironmentObjects = new RenderableRoot(_loadingContext);
            KeyPoints = new RenderableRoot(_loadingContext);
            GripPoints = new RenderableRoot(_loadingContext);
            Construction = new RenderableRoot(_loadingContext);
            ConstructionLines = new RenderableRoot(_loadingContext);
            ConstructionMarkers = new RenderableRoot(_loadingContext);
            ConstructionVolWYSIWYG = new RenderableRoot(_loadingContext);
            NodeManager = new SceneNodeTreeManager(SceneManager, _loadingContext) { SceneRoot = Scene.Node };
            foreach (var layer in new[] { Scene, EnvironmentObjects, KeyPoints, GripPoints, Construction, ConstructionLines, ConstructionMarkers, ConstructionVolWYSIWYG, TopMostObjects })
                NodeManager.Add(layer.Node);
            CreateHelperLayers();
            CreateCamera();
            if (_camera == null)
                _camera = new Camera(this);
            BackColor = System.Drawing.Color.White;
        }

        public GRAPHIC_CONTROL_TYPE ControlType { get; }

        public RenderableRoot Scene { get; }

        public ControlSceneManager SceneManager { get; }

        public SceneNode SceneNode => Scene.Node;

        public RenderableRoot TopMostObjects { get; }

        public RenderableRoot EnvironmentObjects { get; }

        public RenderableRoot KeyPoints { get; }

        /// <summary>Grips of the selected renderables, to be dragged.</summary>
        public RenderableRoot GripPoints { get; }

        /// <summary>
        /// The root node of the view: its layers (scene, surroundings, key points, grips,
        /// construction, top-most objects) hang under it; it collects the changed nodes and tells
        /// of unsaved changes (through <see cref="SceneManager"/>).
        /// </summary>
        public SceneNodeTreeManager NodeManager { get; }

        public RenderableRoot Construction { get; }

        public RenderableRoot ConstructionLines { get; }

        public RenderableRoot ConstructionMarkers { get; }

        public RenderableRoot ConstructionVolWYSIWYG { get; }

        public SceneNode ConstructionVolWYSIWYGNode => _constructionVolWYSIWYG ?? ConstructionVolWYSIWYG.Node;

        public SelectionSet SelectSet { get; } = new SelectionSet();

        public HighLightSet HighLightSet { get; } = new HighLightSet();

        public LoadingContext LoadingContext
        {
            get => _loadingContext;
            set
            {
                _loadingContext = value;
                SceneNode.InitRecursive(value);
            }
        }

        private QUADATO.Harness.Core.Quality _quality = QUADATO.Harness.Core.Quality.Standard;

        /// <summary>
        /// Render quality of the view; geometries are drawn with it (as 0..1 from worst to best).
        /// A change is passed on to <see cref="OnQualityChanged"/>.
        /// </summary>
        public QUADATO.Harness.Core.Quality Quality
        {
            get => _quality;
            set
            {
                _quality = value;
                var levels = Enum.GetValues(typeof(QUADATO.Harness.Core.Quality)).Length;
                Geometrics.Geometries.Base.Geometry.Quality = (float)(int)value / Math.Max(1, levels - 1);
                OnQualityChanged();
            }
        }

        public Camera Camera
        {
            get => _camera;
            set
            {
                _camera = value ?? new Camera(this);
                _camera.GraphicControl = this;
                // A view not yet initialised has no kernel camera to update: it takes the camera when it starts.
                if (IsInitialized)
                    UpdateCamera();
            }
        }

        public event EventHandler CameraUpdated;

        public bool AllowRedraw { get; set; } = true;

        public virtual bool AnimateCamera { get; set; }

        public bool ForceFullUpdate { get; set; }

        public bool IsInitialized { get; protected set; }

        /// <summary>Number of renders done (an empty view only counts them).</summary>
        public int RenderCount { get; private set; }

        public new bool Focus() => base.Focus();

        /// <summary>Initialises the view without a window (for work off screen, e.g. export).</summary>
        public virtual void ForceInit()
        {
            if (!IsInitialized)
                Init(true);
        }

        /// <summary>A view is initialised when its window is made (a plug-in's view starts its kernel then).</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!IsInitialized)
                Init(false);
        }

        public void Render() => Render(false);

        public virtual void Render(bool update)
        {
            if (update)
                UpdateScene(false);
            if (!AllowRedraw)
                return;
            RenderCount++;
            DoRender(update);
        }

        public void ForceUpdate() => Render(true);

        /// <summary>The view is drawn whole whatever part is named.</summary>
        public void ForceUpdate(QUADATO.Harness.Graphics.Renderables.Common.RenderableUpdateType type) => Render(true);

        public void UpdateScene() => UpdateScene(ForceFullUpdate);

        /// <summary>Pushes the scene's changes to the view (<see cref="UpdateNodeManager"/>).</summary>
        public virtual void UpdateScene(bool full)
        {
            UpdateNodeManager();
            ForceFullUpdate = false;
        }

        public void UpdateCamera() => UpdateCamera(false);

        /// <summary>
        /// Takes the camera's values into the view (a plug-in's view may move there smoothly, or
        /// the camera only) and redraws unless <paramref name="blockRender"/>.
        /// </summary>
        public virtual void UpdateCamera(bool smooth, bool camonly = false, bool blockRender = false)
        {
            CameraUpdated?.Invoke(this, EventArgs.Empty);
            if (!blockRender)
                Render();
        }

        public void Fit() => Fit(Scene.Children);

        public void Fit(IEnumerable<IRenderable> renderables)
        {
            Camera = GetFittedCamera(renderables);
            Render();
        }

        public Camera GetFittedCamera() => GetFittedCamera(Scene.Children);

        /// <summary>
        /// The current camera moved to look at the centre of the renderables' bounds from the same
        /// direction, with a field that holds them (kept in the window's aspect ratio).
        /// </summary>
        public Camera GetFittedCamera(IEnumerable<IRenderable> renderables)
        {
            var cam = (Camera)_camera.Clone();
            var boxes = renderables.Select(r => Transformed(r)).Where(b => b.IsValid()).ToList();
            if (boxes.Count == 0)
                return cam;
            var box = new Box(boxes.SelectMany(b => new[] { b.Min, b.Max }));
            var center = Point3.GetMidpoint(box.Min, box.Max);
            float size = Math.Max(box.Max.DistanceTo(box.Min), 1e-3f);
            Vector3 dir = cam.Target - cam.Position;
            if (dir.Length < 1e-6f)
                dir = new Vector3(0, 1, 0);
            dir.Normalize();
            cam.Target = center;
            cam.Position = center - dir * (size * 2);
            float aspect = (float)GetWindowAspectRatio();
            cam.Width = aspect >= 1 ? size * aspect : size;
            cam.Height = aspect >= 1 ? size : size / aspect;
            return cam;
        }

        private static Box Transformed(IRenderable r)
        {
            var b = r.BoundingBox;
            if (!b.IsValid())
                return b;
            var m = r.GetNetTransform();
            return new Box(new[] { m.TransformPoint(b.Min), m.TransformPoint(b.Max) });
        }

        public virtual double GetWindowAspectRatio() => Height <= 0 ? 1.0 : (double)Width / Height;

        /// <summary>Zooms by mouse wheel steps about a pixel of the window.</summary>
        public void ZoomToPoint(int delta, Point pixel) => DoZoomToPoint(delta, pixel);

        protected virtual void DoZoomToPoint(int delta, Point pixel)
        {
            var before = WindowToWorld(PixelToWindow(pixel));
            _camera.Zoom(delta > 0 ? 1.1f : 1 / 1.1f);
            var after = WindowToWorld(PixelToWindow(pixel));
            _camera.Target = _camera.Target + (before - after);
            _camera.Position = _camera.Position + (before - after);
            UpdateCamera(false, true);
        }

        public Point3 PixelToWindow(Point pixel)
        {
            float w = Math.Max(1, Width), h = Math.Max(1, Height);
            return new Point3(2f * pixel.X / w - 1f, 1f - 2f * pixel.Y / h, 0f);
        }

        public virtual Point3 WindowToWorld(Point3 window) => _camera.WindowToWorld(window);

        /// <summary>The pixel (x right, y down; z kept) of a window point (-1..1 both ways).</summary>
        public virtual Point3 WindowToPixel(Point3 window)
        {
            float w = Math.Max(1, Width), h = Math.Max(1, Height);
            return new Point3((window.X + 1f) * w / 2f, (1f - window.Y) * h / 2f, window.Z);
        }

        public virtual Point3 WorldToPixel(Point3 world) => WindowToPixel(WorldToWindow(world));

        /// <summary>Raised before a renderable enters the selection; a handler may cancel it.</summary>
        public event EventHandler<QUADATO.Harness.Common.Events.CancelableEventArgs<IRenderable>> SelectChanging;

        /// <summary>Raised before a renderable is highlighted; a handler may cancel it.</summary>
        public event EventHandler<QUADATO.Harness.Common.Events.CancelableEventArgs<IRenderable>> HighlightChanging;

        public virtual Point3 WorldToWindow(Point3 world) => _camera.WorldToWindow(world);

        /// <summary>An empty view hits nothing: the highlight is cleared and null returned.</summary>
        public virtual IRenderable HighLightByMouse(Point3 windowLoc, bool raw = false, bool add = false)
        {
            if (!add)
                HighLightSet.Clear();
            return null;
        }

        /// <summary>An empty view finds nothing in an area.</summary>

        /// <summary>The view as an image (the empty view's background).</summary>
        public virtual System.Drawing.Image GetPreviewImage()
        {
            var bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (var g = System.Drawing.Graphics.FromImage(bmp))
                g.Clear(BackColor);
            return bmp;
        }

        public event KeyEventHandler on_KeyDown;

        public event KeyEventHandler on_KeyUp;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            on_KeyDown?.Invoke(this, e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            on_KeyUp?.Invoke(this, e);
        }

        private QUADATO.Harness.Core.UIFactory.UserControlFactory _userControlFactory;

        public void SetUserControlFactory(QUADATO.Harness.Core.UIFactory.UserControlFactory factory) => _userControlFactory = factory;

        public T UserControlFactory_Create<T>(QUADATO.Harness.Core.UIFactory.UIObject requestedType, params object[] ctorParams) where T : class
            => _userControlFactory?.CreateUIControl(requestedType, ctorParams) as T;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Scene.Dispose();
                TopMostObjects.Dispose();
                EnvironmentObjects.Dispose();
                KeyPoints.Dispose();
                GripPoints.Dispose();
                Construction.Dispose();
                ConstructionLines.Dispose();
                ConstructionMarkers.Dispose();
                ConstructionVolWYSIWYG.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The view used when no graphics plug-in gives a control: shows nothing, and answers both
    /// as a 2D view (drawing order, helper layers) and as a 3D view (planes, switches).
    /// </summary>
    public class EmptyGraphicsControl : GraphicsControl_New, IGraphicsControl2D, IGraphicsControl3D
    {
        public EmptyGraphicsControl() : this(GRAPHIC_CONTROL_TYPE.Silent) { }

        public EmptyGraphicsControl(GRAPHIC_CONTROL_TYPE type) : base(type)
        {
            ZOrderMng = new ZOrderManager(Scene);
            ClipPoints = new RenderableRoot(LoadingContext);
            Planes = new Renderables.Lib3D.R3DCenterPlanes(0.1f, this);
        }

        public ZOrderManager ZOrderMng { get; }
        public RenderableRoot ClipPoints { get; }
        public Renderables.Lib3D.R3DCenterPlanes Planes { get; }
        public Renderables.Lib2D.R2DBackground Background { get; } = new Renderables.Lib2D.R2DBackground();
        public Renderables.Lib2D.R2DGlobalGrid GlobalGrid { get; } = new Renderables.Lib2D.R2DGlobalGrid();
        public Renderables.Nailboard.R2DLocalShrinkGrid LocalShrinkGrid { get; } = new Renderables.Nailboard.R2DLocalShrinkGrid();
        public void RefreshGrips(List<Renderables.Lib2D.IGrippable> rndrs) => ShowGrips(GripPoints, rndrs);
        public bool PlanesVisible { get; set; }
        public bool AxisVisible { get; set; }
        public bool CubeVisible { get; set; }
        public Renderables.Lib3D.R3DScaleManipulator Scale3DManipulator { get; set; }
        public Renderables.Lib3D.R3DRotateManipulator Rotation3DManipulator { get; set; }
        public Renderables.Lib3D.R3DTranslateManipulator Translate3DManipulator { get; set; }
        public Renderables.Lib3D.R3DSimpleFoldManipulator SimpleFold3DManipulator { get; set; }
    }
}
