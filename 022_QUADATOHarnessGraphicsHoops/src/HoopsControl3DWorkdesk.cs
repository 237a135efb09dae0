/*
 * Workdesk 3D control. It fills _Gc3d with a GraphicsControl3DWorkdesk and exposes that control's
 * dimensional helper and two grids, which it creates after the base manipulators. At startup it
 * uses the studio workdesk background and shows the axis triad as the settings say. The navigation
 * cube stays hidden, and the default camera looks from the left.
 */
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Graphics.Hoops
{
    public class HoopsControl3DWorkdesk : HoopsControl3DDesign, IGraphicsControl3DWorkdesk
    {
        public HoopsControl3DWorkdesk(DriverType driver, AntialiasingType antialias) : base(driver, antialias) { }

        /// <summary>
        /// Null when _Gc3d is not a GraphicsControl3DWorkdesk, so the properties below rely on
        /// CreateVirtualEnvironmentInherits having run first.
        /// </summary>
        GraphicsControl3DWorkdesk GCWorkdesk { get => _Gc3d as GraphicsControl3DWorkdesk; }

        public R3DDimensionalHelper DimensionalHelper
        {
            get => GCWorkdesk.DimensionalHelper;
            set => GCWorkdesk.DimensionalHelper = value;
        }

        /// <summary>
        /// Backed by the workdesk control's MovePathSegment.
        /// </summary>
        public R3DGridRadial LocalRadialGrid
        {
            get => GCWorkdesk.MovePathSegment;
            set => GCWorkdesk.MovePathSegment = value;
        }

        public R3DGridGlobal GlobalGrid
        {
            get => GCWorkdesk.GlobalGrid;
            set => GCWorkdesk.GlobalGrid = value;
        }

        protected override void CreateVirtualEnvironmentInherits()
        {
            _Gc3d = new GraphicsControl3DWorkdesk(this);
        }

        /// <summary>
        /// The helper goes among the top-most objects and starts hidden. The radial grid starts
        /// hidden too, while the global grid keeps the visibility it is created with.
        /// </summary>
        protected override void CreateManipulatorObjects()
        {
            base.CreateManipulatorObjects();
            DimensionalHelper = new R3DDimensionalHelper(this) { Name = "R3DDimensionalHelper" };
            TopMostObjects.Add(DimensionalHelper);
            DimensionalHelper.Style = Style.WorkdeskDimensionHelper;
            DimensionalHelper.Visible = false;

            LocalRadialGrid = new R3DGridRadial(this);
            EnvironmentObjects.Add(LocalRadialGrid);
            LocalRadialGrid.Visible = false;

            GlobalGrid = new R3DGridGlobal(this);
            EnvironmentObjects.Add(GlobalGrid);
        }

        protected override void SetDefaultCameraView()
        {
            // Unlike the base default view, this uses the two-argument UpdateCamera.
            UpdateCamera(false, false);
            Camera.SetUpSTDView(ViewMode.Left);
            UpdateCamera(false, false);

            DoFit(_environmentObjectsNode);
            SetUpCamera();
            OnCameraChanged();
            _hoops3d.Update();
        }

        protected override void SetUpControl()
        {
            base.SetUpControl();
            SetBackGroundColor(StudioSettings.Instance.BackgroundDSKColor1, StudioSettings.Instance.BackgroundDSKColor2);
            // The navigation cube is kept off here whatever the studio settings say.
            AdjustNavigationElements(StudioSettings.Instance.AxisTriadVisible, false);
        }
    }
}
