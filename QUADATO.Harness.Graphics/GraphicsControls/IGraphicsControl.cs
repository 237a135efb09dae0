using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>
    /// A graphics view: its renderable scene, camera, selection and highlight, and the calls that
    /// redraw it and map between window and world.
    /// </summary>
    public interface IGraphicsControl : IRenderableParams, IDisposable
    {
        GRAPHIC_CONTROL_TYPE ControlType { get; }

        RenderableRoot Scene { get; }

        /// <summary>Saves and loads the scene's graphics and tells of unsaved changes.</summary>
        ControlSceneManager SceneManager { get; }

        SceneNode SceneNode { get; }

        Camera Camera { get; set; }

        event EventHandler CameraUpdated;

        SelectionSet SelectSet { get; }

        HighLightSet HighLightSet { get; }

        /// <summary>Renderables drawn above the scene (handles, rubber bands).</summary>
        RenderableRoot TopMostObjects { get; }

        /// <summary>Renderables of the surroundings (grid, planes).</summary>
        RenderableRoot EnvironmentObjects { get; }

        /// <summary>Key point markers shown to snap to.</summary>
        RenderableRoot KeyPoints { get; }

        /// <summary>Grips of the selected renderables.</summary>
        RenderableRoot GripPoints { get; }

        /// <summary>Helper renderables of a construction in progress.</summary>
        RenderableRoot Construction { get; }

        RenderableRoot ConstructionLines { get; }

        RenderableRoot ConstructionMarkers { get; }

        /// <summary>Construction renderables drawn as they will look (solid volumes).</summary>
        RenderableRoot ConstructionVolWYSIWYG { get; }

        SceneNode ConstructionVolWYSIWYGNode { get; }

        QUADATO.Harness.Core.Utils.FlexClipboard.Type SupportedClipBoardTypeIn { get; }

        QUADATO.Harness.Core.Utils.FlexClipboard.Type SupportedClipBoardTypeOut { get; }

        Cursor Cursor { get; set; }

        Form FindForm();

        bool AllowRedraw { get; set; }

        bool AnimateCamera { get; set; }

        bool ForceFullUpdate { get; set; }

        IntPtr Handle { get; }

        int Height { get; }

        int Width { get; }

        bool Focus();

        void ForceInit();

        void Render();

        void Render(bool update);

        void ForceUpdate();

        void ForceUpdate(QUADATO.Harness.Graphics.Renderables.Common.RenderableUpdateType type);

        void UpdateScene();

        void UpdateScene(bool full);

        void UpdateCamera();

        void UpdateCamera(bool smooth, bool camonly = false, bool blockRender = false);

        void Fit();

        void Fit(IEnumerable<IRenderable> renderables);

        Camera GetFittedCamera();

        Camera GetFittedCamera(IEnumerable<IRenderable> renderables);

        void ZoomToPoint(int delta, Point pixel);

        double GetWindowAspectRatio();

        Point3 WindowToWorld(Point3 window);

        Point3 WorldToWindow(Point3 world);

        Point3 WorldToPixel(Point3 world);

        /// <summary>A window point (-1..1, Y up) as a pixel of the view (Y down).</summary>
        Point3 WindowToPixel(Point3 window);

        Point3 PixelToWorld(Point3 pixel);

        Point3 PixelToWorld(Point3 pixel, Plane clipPlane);

        Point3 PixelToWorld(Point3 pixel, Ray clipRay);

        /// <summary>The renderables under a window point, below <paramref name="ir"/> (none in an empty view).</summary>
        IEnumerable<IRenderable> SelectByMouse(IRenderable ir, Point3 windowPos);

        /// <summary>Picks at a window point into the selection; returns the world point picked (invalid: no hit).</summary>
        Point3 SelectByMouse(Point3 windowLoc, bool add = false, bool toggle = true, bool runTransferSeleciton = true);

        RenderableList SelectByArea(MathLib.Geometries.Rect windowArea);

        void Fit(IRenderable renderable);

        void Fit(MathLib.Geometries.Rect windowArea);

        Point3 WorldToViewpoint(Point3 world);

        Point3 WindowToViewpoint(Point3 window);

        event FMouseEventHandler on_MouseDown;

        event FMouseEventHandler on_MouseMove;

        event FMouseEventHandler on_MouseUp;

        event FMouseEventHandler on_MouseWheel;

        event FJoystickEventHandler on_JoystickMove;

        event EventHandler MouseHover;

        RenderableRoot LinkLines { get; }

        RenderableRoot ConstructionVolumes { get; }

        RenderableRoot ConstructionControlPathWYSIWYG { get; }

        RenderableRoot WindowSpaceUniform { get; }

        RenderableRoot MetaGeometries { get; }

        Renderables.Nailboard.R2DLocalRotateGrid LocalRotateGrid { get; }

        Renderables.Nailboard.R2DAnchorRotate AnchorRotate2DManipulator { get; }

        bool FastTransparency { get; set; }

        QUADATO.Harness.Core.Graphicals.RenderMode RenderMode { get; set; }

        bool DisplayStatistics { get; set; }

        float FPS { get; }

        void ToggleCamera();

        IRenderableGroup GetGroupRenderable();

        void Refresh();

        bool HasFocusWithChildren();

        event EventHandler<QUADATO.Harness.Common.Events.CancelableEventArgs<IRenderable>> SelectChanging;

        event EventHandler<QUADATO.Harness.Common.Events.CancelableEventArgs<IRenderable>> HighlightChanging;

        /// <summary>Highlights what lies under the mouse and returns it (null where nothing is hit).</summary>
        IRenderable HighLightByMouse(Point3 windowLoc, bool raw = false, bool add = false);

        /// <summary>Selects what lies in a window area; returns the renderables found.</summary>
        RenderableList SelectByArea(IRenderable clip, MathLib.Geometries.Rect windowArea);

        System.Drawing.Image GetPreviewImage();

        /// <summary>An image of <paramref name="rnd"/> of the given size seen through <paramref name="cam"/>.</summary>
        System.Drawing.Image GetPreviewImage(Size size, QUADATO.Harness.Core.Graphicals.CameraBase cam, IRenderable rnd);

        /// <summary>The camera fitted to one renderable, from the direction of <paramref name="cam"/>.</summary>
        QUADATO.Harness.Core.Graphicals.CameraBase GetFittedCamera(IRenderable rnd, QUADATO.Harness.Core.Graphicals.CameraBase cam);

        /// <summary>Shows the renderable tree of the view (of the scene only, or with the helper layers).</summary>
        void ShowRenderableTreeForm(bool sceneonly);

        /// <summary>Shows a manipulator at a place (a 3D view moves it by the vector, a 2D view to the point).</summary>
        void ShowManipulator(IManipulator m, Vector3 transl);

        void ShowManipulator(IManipulator m, Point3 origin);

        void HideManipulator(IManipulator m);

        /// <summary>Saves the scene as a model file, or an image of it (<see cref="SaveScreenshotParams"/>).</summary>
        void SaveScene(SaveSceneParams saveParams);

        /// <summary>The renderable the camera hangs on (the view's root).</summary>
        IRenderable CameraNode { get; }

        /// <summary>Reads the camera back from the view (after the view moved it).</summary>
        void SetUpCamera();

        /// <summary>Tells the view its camera changed (it updates what depends on the camera).</summary>
        void OnCameraChanged();

        /// <summary>Key presses in the view (the keyboard operators listen to them).</summary>
        event KeyEventHandler on_KeyDown;

        event KeyEventHandler on_KeyUp;

        /// <summary>Sets the factory the view makes its user controls (editors, panels) with.</summary>
        void SetUserControlFactory(QUADATO.Harness.Core.UIFactory.UserControlFactory factory);

        /// <summary>A user control of the requested kind from the view's factory (null without one).</summary>
        T UserControlFactory_Create<T>(QUADATO.Harness.Core.UIFactory.UIObject requestedType, params object[] ctorParams) where T : class;
    }
}
