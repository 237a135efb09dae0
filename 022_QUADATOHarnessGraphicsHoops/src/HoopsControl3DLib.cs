/*
 * Hosts a 3D library view and also renders preview images for imports. The control fills _Gc3d
 * with a GraphicsControl3DLib and takes its background, navigation elements and selection colors
 * from the library settings. GetPreviewImage borrows the control for a moment. It switches the 3D
 * display driver to GDI, points the loading contexts at the node's, initializes once, and replaces
 * the scene contents with the given node on a white background. It then renders and captures an
 * image through a cloned camera set to the library's preview layout and fitted to the scene.
 */
using static QUADATO.Harness.Hoops.Hoops3d;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Image = System.Drawing.Image; // Renderables.Common also holds an Image; the preview is a bitmap

namespace QUADATO.Harness.Graphics.Hoops
{
    public class HoopsControl3DLib : HoopsControl3D, IGraphicsControl3DLib, IGraphicsControlForImport3DPreview
    {
        public HoopsControl3DLib(DriverType driver, AntialiasingType antialias) : base(driver, antialias) { }

        protected override void CreateVirtualEnvironmentInherits()
        {
            this._Gc3d = new GraphicsControl3DLib(this);
        }

        protected override void SetUpControl()
        {
            base.SetUpControl();
            SetBackGroundColor(LibrarySettings.Instance.Background3DColor1, LibrarySettings.Instance.Background3DColor2);
            AdjustNavigationElements(LibrarySettings.Instance.AxisTriadVisible, LibrarySettings.Instance.NavigationCubeVisible);
        }

        public LibEntity Entity { get; set; }
        /// <summary>
        /// Set by Init, so GetPreviewImage runs ForceInit only for the first preview.
        /// </summary>
        private bool InitCalled { get; set; }

        protected override void Dispose(bool disposing)
        {
            // Cleared before the base dispose so the control no longer refers to the entity.
            Entity = null;
            base.Dispose(disposing);
        }

        #region Highlight & selection

        protected override void SetSelSetHighlightSetColors()
        {
            _ssColor = LibrarySettings.Instance.SelectSet3DColor;
            _hlColor = LibrarySettings.Instance.HighlightSet3DColor;
        }

        #endregion



        #region IGraphicsControlForPreviewImage Implementation
        public void SetLoadingContext(LoadingContext loadingContext)
        {
            // The construction WYSIWYG objects may not exist yet, so each one is updated only when
            // present.
            this.LoadingContext = loadingContext;
            if (_constructionVolWYSIWYG != null)
                this._constructionVolWYSIWYG.LoadingContext = loadingContext;
            if (_constructionControlPathWYSIWYG != null)
                this._constructionControlPathWYSIWYG.LoadingContext = loadingContext;
        }

        public void Init()
        {
            ForceInit();
            InitCalled = true;
        }

        public Image GetPreviewImage(SceneNode node, int width, int height)
        {
            var previousDriver = Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver;
            try
            {
                // The previous driver is restored in finally, even when rendering throws.
                Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver = DriverType.GDI;

                SetLoadingContext(node.LoadingContext);

                if (!InitCalled) Init();

                // Every earlier preview node is removed, so the scene holds only the new node.
                foreach (var item in SceneNode.SubNodes.ToList()) // prevent changing collection
                    SceneNode.Remove(item);

                SceneNode.Add(node);

                SetBackGroundColor(FlexColor.White, FlexColor.White);
                Render();
                return GetPreviewImage(new System.Drawing.Size(192, 192), CreatePreviewCamera(this, true));
            }
            finally
            {
                Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver = previousDriver;
            }
        }

        /// <summary>
        /// Works on a clone, so the control's own camera keeps its view; a camera is created first
        /// if the control has none. A Preview3DMode value not listed below leaves the clone's view
        /// as it was.
        /// </summary>
        CameraBase CreatePreviewCamera(IGraphicsControl grControl, bool fit)
        {
            if (grControl.Camera == null)
                grControl.Camera = new Camera(grControl);
            CameraBase cam = grControl.Camera.Clone();

            switch (LibrarySettings.Instance.Preview3DLayout)
            {
                case CommonSettings.Preview3DMode.Iso:
                    cam.SetUpSTDView(ViewMode.Iso);
                    break;
                case CommonSettings.Preview3DMode.Top:
                    cam.SetUpSTDView(ViewMode.Top);
                    break;
                case CommonSettings.Preview3DMode.Front:
                    cam.SetUpSTDView(ViewMode.Front);
                    break;
                case CommonSettings.Preview3DMode.Bottom:
                    cam.SetUpSTDView(ViewMode.Bottom);
                    break;
                case CommonSettings.Preview3DMode.Back:
                    cam.SetUpSTDView(ViewMode.Back);
                    break;
                case CommonSettings.Preview3DMode.Left:
                    cam.SetUpSTDView(ViewMode.Left);
                    break;
                case CommonSettings.Preview3DMode.Right:
                    cam.SetUpSTDView(ViewMode.Right);
                    break;
            }
            if (fit)
            {
                // With fit, the clone is replaced by the kernel's camera fitted to the whole
                // scene.
                cam = grControl.GetFittedCamera(grControl.Scene, cam);
            }
            return cam;
        }

        SceneNode IGraphicsControlForImport3DPreview.SceneNode { get { return this.SceneNode; } }
        #endregion
    }
}
