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
    public interface IGraphicsControl : IRenderableParams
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

        void UpdateCamera(bool animate, bool render = false, bool raiseEvent = false);

        void Fit();

        void Fit(IEnumerable<IRenderable> renderables);

        Camera GetFittedCamera();

        Camera GetFittedCamera(IEnumerable<IRenderable> renderables);

        void ZoomToPoint(int delta, Point pixel);

        float GetWindowAspectRatio();

        Point3 WindowToWorld(Point3 window);

        Point3 WorldToWindow(Point3 world);

        /// <summary>Highlights what lies under the mouse and returns it (null where nothing is hit).</summary>
        IRenderable HighLightByMouse(Point3 windowLoc, bool raw = false, bool add = false);

        /// <summary>Selects what lies in a window area; returns the renderables found.</summary>
        IList<IRenderable> SelectByArea(IRenderable clip, RectangleF windowArea);

        Image GetPreviewImage();

        void on_KeyDown(object sender, KeyEventArgs e);

        void on_KeyUp(object sender, KeyEventArgs e);
    }
}
