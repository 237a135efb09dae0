// The view logic a graphics plug-in's controls hand their 2D/3D work to: helper layers, centre
// planes, manipulators, view settings and clipboard kinds. Written from its users in part 022
// (HoopsControl3D/HoopsControl2D_NI and their subclasses hold one and forward to it).
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Workdesk;

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>
    /// The 3D view logic of a control: centre planes, the transform manipulators, the settings the
    /// view saves, and what it copies to and takes from the clipboard.
    /// </summary>
    public class GraphicsControl3D : IDisposable
    {
        private const string PlanesVisibleKey = "PlanesVisible";
        private const string PlaneSizeKey = "PlaneSize";

        protected readonly IGraphicsControl3D _control;
        private bool _planesVisible;
        private float _planeSize = 0.1f;

        public GraphicsControl3D(IGraphicsControl3D control)
        {
            _control = control;
        }

        public R3DCenterPlanes Planes { get; set; }

        public bool PlanesVisible
        {
            get => _planesVisible;
            set
            {
                _planesVisible = value;
                // The view's set-up says first whether it shows them: the planes are made then.
                if (Planes == null)
                    SetUpCenterPlanes();
                else
                    Planes.Visible = value;
            }
        }

        /// <summary>Edge length of the centre planes (model units).</summary>
        public float PlaneSize
        {
            get => _planeSize;
            set
            {
                _planeSize = value;
                if (Planes != null)
                    Planes.Size = value;
            }
        }

        public R3DRotateManipulator Rotation3DManipulator { get; set; }

        public R3DTranslateManipulator Translate3DManipulator { get; set; }

        public R3DScaleManipulator Scale3DManipulator { get; set; }

        public R3DSimpleFoldManipulator SimpleFold3DManipulator { get; set; }

        /// <summary>Creates the centre planes among the view's surroundings (once) with the current size and visibility.</summary>
        public void SetUpCenterPlanes()
        {
            if (Planes == null)
            {
                Planes = new R3DCenterPlanes(_planeSize, _control) { Name = "CenterPlanes" };
                _control.EnvironmentObjects.Add(Planes);
            }
            Planes.Size = _planeSize;
            Planes.Visible = _planesVisible;
        }

        /// <summary>The view's own settings, to be given back to <see cref="onLoadCtrlSettings"/>.</summary>
        public virtual Dictionary<string, object> onSaveCtrlSettings() => new Dictionary<string, object>
        {
            { PlanesVisibleKey, PlanesVisible },
            { PlaneSizeKey, PlaneSize }
        };

        public virtual void onLoadCtrlSettings(Dictionary<string, object> data)
        {
            if (data == null)
                return;
            if (data.TryGetValue(PlanesVisibleKey, out var v) && v is bool visible)
                PlanesVisible = visible;
            if (data.TryGetValue(PlaneSizeKey, out v) && v is float size)
                PlaneSize = size;
        }

        public virtual FlexClipboard.Type SupportedClipBoardTypeIn => FlexClipboard.Type.SelectedStructure;

        public virtual FlexClipboard.Type SupportedClipBoardTypeOut => FlexClipboard.Type.SelectedStructure;

        /// <summary>Takes the centre planes' visibility from the changed settings.</summary>
        public virtual void OnSettingsChanged()
        {
            PlanesVisible = Core.Settings.Settings.Common.CenterPlane3DVisible;
        }

        /// <summary>The renderable the view's groups are made in (none: groups hang in the scene).</summary>
        public virtual IRenderableGroup GetGroupRenderable() => null;

        public virtual void Dispose()
        {
            Planes = null;
            Rotation3DManipulator = null;
            Translate3DManipulator = null;
            Scale3DManipulator = null;
            SimpleFold3DManipulator = null;
        }
    }

    /// <summary>The 3D view of a library part.</summary>
    public class GraphicsControl3DLib : GraphicsControl3D
    {
        public GraphicsControl3DLib(IGraphicsControl3D control) : base(control) { }
    }

    /// <summary>The 3D view of a workspace (designer) document.</summary>
    public class GraphicsControl3DWorkspace : GraphicsControl3D
    {
        public GraphicsControl3DWorkspace(IGraphicsControl3D control) : base(control) { }
    }

    /// <summary>The 3D view of a workdesk: adds the dimensional helper and the global and local grids.</summary>
    public class GraphicsControl3DWorkdesk : GraphicsControl3D
    {
        public GraphicsControl3DWorkdesk(IGraphicsControl3D control) : base(control) { }

        public R3DDimensionalHelper DimensionalHelper { get; set; }

        /// <summary>The radial grid drawn about the path segment being moved.</summary>
        public R3DGridRadial MovePathSegment { get; set; }

        public R3DGridGlobal GlobalGrid { get; set; }

        public override void Dispose()
        {
            DimensionalHelper = null;
            MovePathSegment = null;
            GlobalGrid = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// The 2D view logic of a control: helper layers (clip, grip and link lines), manipulators,
    /// the active drawing helper, drawing order, grids and background.
    /// </summary>
    public class GraphicsControl2D : IDisposable
    {
        protected readonly IGraphicsControl2D _control;
        private HELPER_TYPE _helperType = HELPER_TYPE.Free;

        public GraphicsControl2D(IGraphicsControl2D control)
        {
            _control = control;
            ZOrderMng = new ZOrderManager(control.Scene);
        }

        public event GrphCtrl2DHelperChanged HelperChanged;

        /// <summary>The drawing helper in use; a change is reported through <see cref="HelperChanged"/>.</summary>
        public HELPER_TYPE HelperType
        {
            get => _helperType;
            set
            {
                if (_helperType == value)
                    return;
                var old = _helperType;
                _helperType = value;
                HelperChanged?.Invoke(old, value);
            }
        }

        public IRenderable ClipPoints { get; set; }

        public IRenderable GripPoints { get; set; }

        public IRenderable LinkLines { get; set; }

        public ZOrderManager ZOrderMng { get; }

        public R2DRotateManipulator Rotation2DManipulator { get; set; }

        public R2DTranslateManipulator Translate2DManipulator { get; set; }

        public R2DScaleManipulator Scale2DManipulator { get; set; }

        public R2DAnchorRotate AnchorRotate2DManipulator { get; set; }

        public R2DAnchorShrink AnchorShrink2DManipulator { get; set; }

        public R2DBackground Background { get; private set; }

        public R2DGlobalGrid GlobalGrid { get; private set; }

        public R2DLocalRotateGrid LocalRotateGrid { get; private set; }

        public R2DLocalShrinkGrid LocalShrinkGrid { get; private set; }

        /// <summary>Creates the background and the grids of the view (once) among its surroundings.</summary>
        public virtual void SetUpSupportsObjects()
        {
            if (Background != null)
                return;
            Background = new R2DBackground { Name = "Background" };
            GlobalGrid = new R2DGlobalGrid { Name = "GlobalGrid" };
            LocalRotateGrid = new R2DLocalRotateGrid { Name = "LocalRotateGrid" };
            LocalShrinkGrid = new R2DLocalShrinkGrid { Name = "LocalShrinkGrid" };
            _control.EnvironmentObjects.Add(Background);
            _control.EnvironmentObjects.Add(GlobalGrid);
            _control.EnvironmentObjects.Add(LocalRotateGrid);
            _control.EnvironmentObjects.Add(LocalShrinkGrid);
        }

        /// <summary>Shows grips for <paramref name="rndrs"/> (only for them) in the grip layer.</summary>
        public void RefreshGrips(List<IGrippable> rndrs)
        {
            if (GripPoints == null)
                return;
            GripPoints.ClearChildren();
            foreach (var b in rndrs.OfType<BaseRenderable_New>())
            {
                var m = b.GetNetTransform();
                int i = 0;
                foreach (var p in b.PrepareKeyPoints(null))
                    GripPoints.Add(new R2DGripPoint(m.TransformPoint(p), b) { LinkIndex = i++ });
            }
        }

        public virtual FlexClipboard.Type SupportedClipBoardTypeIn => FlexClipboard.Type.SelectedStructure;

        public virtual FlexClipboard.Type SupportedClipBoardTypeOut => FlexClipboard.Type.SelectedStructure;

        /// <summary>The renderable the view's groups are made in (none: groups hang in the scene).</summary>
        public virtual IRenderableGroup GetGroupRenderable() => null;

        /// <summary>2D views keep no settings of their own.</summary>
        public virtual void onSaveCtrlSettings() { }

        public virtual void onLoadCtrlSettings() { }

        public virtual void Dispose()
        {
            ZOrderMng.Dispose();
            HelperChanged = null;
        }
    }

    /// <summary>The 2D view of a library symbol.</summary>
    public class GraphicsControl2DLib : GraphicsControl2D
    {
        public GraphicsControl2DLib(IGraphicsControl2D control) : base(control) { }
    }

    /// <summary>
    /// The 2D view of a nailboard. Its content is drawn from the project's harness, so nothing is
    /// pasted into it; its selection is copied out.
    /// </summary>
    public class GraphicsControl2DNailboard : GraphicsControl2D
    {
        public GraphicsControl2DNailboard(IGraphicsControl2D control) : base(control) { }

        public override FlexClipboard.Type SupportedClipBoardTypeIn => FlexClipboard.Type.None;
    }

    /// <summary>
    /// The 2D view of a cable drawing. Like the nailboard, it is drawn from the project, so
    /// nothing is pasted into it; its selection is copied out.
    /// </summary>
    public class GraphicsControl2DCableDrawing : GraphicsControl2D
    {
        public GraphicsControl2DCableDrawing(IGraphicsControl2D control) : base(control) { }

        public override FlexClipboard.Type SupportedClipBoardTypeIn => FlexClipboard.Type.None;
    }
}
