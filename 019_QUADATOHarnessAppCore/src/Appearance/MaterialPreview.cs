/*
 * Shows a live 3D preview of a material on a fixed cylinder and renders it to a bitmap.
 * CreateGraphicsControl builds the control, camera and scene node. After that, assigning
 * DataContext subscribes to the view model, registers its style with the control's loading context
 * and renders. Every later property change except Name re-applies the view model's style to the
 * root node and redraws.
 */
using static QUADATO.Harness.Core.Settings.Settings;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using QUADATO.Harness.Core;
using QUADATO.Harness.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Interpolation;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;


namespace QUADATO.Harness.AppCore.Appearance
{
    public class MaterialPreview : AppearancePreview
    {
        #region Fields

        private MaterialViewModel _vm;

        // Graphics Control
        private GraphicsControl_New _gc;
        private IGraphicsControl3D _gc3d;

        #endregion


        #region Properties

        /// <summary>
        /// The setter reads _gc.LoadingContext, so CreateGraphicsControl must already have run when
        /// a view model is assigned.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MaterialViewModel DataContext
        {
            get
            {
                return _vm;
            }
            set
            {
                _vm = value;
                _vm.PropertyChanged += MaterialViewModel_OnPropertyChanged;

                // Registers the style with this control's loading context before the first Render
                // assigns it to the scene node.
                _gc.LoadingContext.StyleCache.Add(_vm.Style);

                Render();
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// A Name change does not alter how the material looks, so it skips the redraw. A null
        /// property name, as raised by SetDefaults and Reset, does not match and does trigger a
        /// render.
        /// </summary>
        private void MaterialViewModel_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
                return;

            Render();
        }

        public void Render()
        {
            // Re-reads _vm.Style on every call. After the view model's Reset swaps in a new style
            // object, the next render picks that object up.
            _root.Style = _vm.Style;

            // Update the control
            _gc.UpdateScene(true);
            _gc.Render();
        }

        protected override IGraphicsControl CreateGraphicsControl()
        {
            // Builds a generic 3D control with the configured display driver and 8x antialiasing,
            // then casts it to the concrete and 3D interfaces used below.
            _gc = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_GENERIC, QUADATO.Harness.Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver, AntialiasingType.AA8) as GraphicsControl_New;

            _gc3d = _gc as IGraphicsControl3D;

            _gc.LoadingContext = new LoadingContext("pattern_preview");

            // Anchoring to all four sides keeps the control filling the preview as the preview
            // resizes, starting from its current size.
            _gc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _gc.Top = 0;
            _gc.Left = 0;
            _gc.Width = this.Width;
            _gc.Height = this.Height;
            _gc.ForceInit();

            // The camera sits at (3,-5,0) and looks toward (-3,5,0), a line through the origin.
            // The cylinder is therefore centred in a 2.5 by 2.5 view, with Z as up.
            Camera cam = new Camera();
            cam.Position = new Point3(3.0f, -5.0f, 0.0f);
            cam.Target = new Point3(-3.0f, 5.0f, 0.0f);
            cam.Up = Point3.UnitZ;
            cam.Width = 2.5f;
            cam.Height = 2.5f;
            _gc.Camera = cam;

            // Plane, axis and cube helpers are hidden so that only the material sample shows.
            _gc3d.PlanesVisible = false;

            _gc3d.AxisVisible = false;

            _gc3d.CubeVisible = false;

            _gc.Quality = Quality.Best;

            _gc.UpdateCamera(false, true, true);

            // Create graphics data
            _root = SceneNode.CreateNewNode(_gc.LoadingContext);

            // The sample shape is a cylinder of radius 0.6 running from x=-1 to x=1 along the X
            // axis, built from two control points.
            PolycylinderGeometryInterpolated geom = new PolycylinderGeometryInterpolated();
            geom.ControlPoints = new System.Collections.Generic.List<PolycylinderPoint>()
            {
                new PolycylinderControlPoint(new Point3(-1.0f, 0.0f, 0.0f), true, 0.0f),
                new PolycylinderControlPoint(new Point3( 1.0f, 0.0f, 0.0f), true, 0.0f)
            };
            geom.Radius = 0.6f;
            geom.Algorithm = PathInterpolationAlg.CatmullRomEnh;

            _root.Geometries.Add(geom);

            _gc.SceneNode.SubNodes.Add(_root);

            // Allow redraws
            _gc.AllowRedraw = true;

            return _gc;
        }

        public override Bitmap GetPreviewImage()
        {
            // Renders at 194x194 and crops a 1-pixel border, which yields a 192x192 image. For
            // example, the rectangle (1,1,192,192) drops row and column 0 and row and column 193.
            Bitmap image = _gc.GetPreviewImage(new Size(194, 194), _gc.Camera, _gc.Scene) as Bitmap;

            // Workaround for edge pollution
            return image.Clone(new Rectangle(1, 1, 192, 192), image.PixelFormat);
        }

        protected override void Dispose(bool disposing)
        {
            if (_vm != null)
            {
                // Unsubscribes so the view model no longer holds a reference to this disposed
                // preview.
                _vm.PropertyChanged -= MaterialViewModel_OnPropertyChanged;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
