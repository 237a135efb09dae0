/*
 * Adapts the HOOPS-based control to 3D scenes. Values from the common 3D graphics settings are
 * turned into driver and rendering-option strings on the view and scene segments. Scene work such
 * as center planes, manipulators, clipboard types and saved settings is forwarded to the
 * GraphicsControl3D held in _Gc3d. Subclasses must create _Gc3d in
 * CreateVirtualEnvironmentInherits, because most members here read through it. SetUpControl
 * applies the settings at startup and OnSettingsChanged applies them again later. Both end in
 * _SetRenderMode, which combines the requested render mode with the global shading model into
 * segment options and the shared default style.
 */
using static QUADATO.Harness.Hoops.Hoops3d;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using System;
using System.Linq;
using Style = QUADATO.Harness.Graphics.Geometrics.Style; // the kernel stand-in also holds a Style; the scene's style is meant

namespace QUADATO.Harness.Graphics.Hoops
{
    public abstract class HoopsControl3D : HoopsControl, IGraphicsControl3D
    {
        #region Fields
        /// <summary>
        /// Scene-side 3D control that most properties below delegate to; it is set to null by
        /// Dispose, so those members cannot be used once the control is disposed.
        /// </summary>
        protected GraphicsControl3D _Gc3d;
        /// <summary>
        /// Backing values for the Enable* properties; the driver state itself is set only through
        /// the property setters.
        /// </summary>
        protected bool _enableSilhouette;
        protected bool _enableAmbientOcclusion;
        protected bool _enableBloom;

        /// <summary>
        /// Render modes that draw both faces and edges; _SetRenderMode checks membership here to
        /// keep edges on together with faces.
        /// </summary>
        private static readonly RenderMode[] wiredFaces = new RenderMode[] { RenderMode.FlatWithEdges, RenderMode.PhongWithEdges, RenderMode.GouraudWithEdges, RenderMode.GoochWithEdges };
        /// <summary>
        /// Saved visibility of the four 3D manipulators, indexed 0 rotation, 1 translate, 2 scale,
        /// 3 simple fold. It holds one level only, so a second push before a pop overwrites the
        /// first.
        /// </summary>
        private bool[] _ManipVisibility = new bool[4];
        #endregion

        #region Constructors
        public HoopsControl3D(DriverType driver, AntialiasingType antialias) : base(driver, antialias) { }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (_Gc3d != null)
            {
                // Planes reads through _Gc3d, so the node id has to be zeroed here, before _Gc3d
                // is disposed and cleared.
                if ((Planes != null) && (Planes.Node != null))
                    Planes.Node.InternalId = 0;
                _Gc3d.Dispose();
            }
            // Cleared whether or not it was set, so a repeated Dispose skips the block above.
            _Gc3d = null;
            base.Dispose(disposing);
        }
        #endregion

        #region Silhouette, Ambient Occlusion, ...
        public virtual bool EnableSilhouette
        {
            get => _enableSilhouette;
            set
            {
                _enableSilhouette = value;
                // The string carries only the silhouette option; the other Enable* setters send
                // their own options separately.
                _hoops3d.View.DriverOptions = value ? "fast silhouette edges=on" : "fast silhouette edges=off";
            }
        }

        public virtual bool EnableAmbientOcclusion
        {
            get => _enableAmbientOcclusion;
            set
            {
                _enableAmbientOcclusion = value;
                _hoops3d.View.DriverOptions = value ? "ambient occlusion=(on, quality=fast)" : "ambient occlusion=off";
            }
        }

        public virtual bool EnableBloom
        {
            get => _enableBloom;
            set
            {
                _enableBloom = value;
                // Bloom is not touched by SetUpControl or OnSettingsChanged, so it stays as last
                // set through this property.
                _hoops3d.View.DriverOptions = value ? "bloom=(on, strength=2)" : "bloom=off";
            }
        }
        #endregion


        #region HoopsControl Implementation
        /// <summary>
        /// Turns the requested _renderMode into rendering options on the scene and selection-root
        /// segments, then refreshes the shared default style; it does nothing inside the designer.
        /// </summary>
        protected override void _SetRenderMode()
        {
            if (_isInVSDesigner)
                return;
            // wire means edges are drawn and face means faces are drawn; plain Wireframe ends with
            // wire true and face false.
            bool wire = _renderMode == RenderMode.Wireframe;
            bool face = false;
            if (!wire)
            {
                face = true;
                wire = wiredFaces.Contains(_renderMode);
            }
            // Any mode without edges is replaced by the global shading model when that model is
            // one of the four below. For example, Shaded with ShadingModel.Phong becomes Phong and
            // ends with "lighting interpolation = phong". Any other shading model value leaves
            // _renderMode as requested.
            if (!wire)
            {
                switch (Core.Settings.Settings.Common.GraphicsSettings3D.ShadingModel)
                {
                    case ShadingModel.Flat:
                        _renderMode = RenderMode.Flat;
                        break;
                    case ShadingModel.Gouraud:
                        _renderMode = RenderMode.Gouraud;
                        break;
                    case ShadingModel.Phong:
                        _renderMode = RenderMode.Phong;
                        break;
                    case ShadingModel.Gooch:
                        _renderMode = RenderMode.Gooch;
                        break;
                }
            }


            string hlr = "";
            // Modes absent from this switch, such as Wireframe, leave hlr empty.
            switch (RenderMode)
            {
                case RenderMode.Shaded:
                    hlr = "hsra=hidden line";
                    break;
                case RenderMode.HiddenLine:
                    hlr = "hsra=zhlr";
                    break;
                case RenderMode.Flat:
                case RenderMode.FlatWithEdges:
                case RenderMode.Raytraced:
                    hlr = "no lighting interpolation";
                    break;
                case RenderMode.Gouraud:
                case RenderMode.GouraudWithEdges:
                    hlr = "lighting interpolation = gouraud";
                    break;
                case RenderMode.Phong:
                case RenderMode.PhongWithEdges:
                    hlr = "lighting interpolation = phong";
                    break;
                case RenderMode.GoochWithEdges:
                case RenderMode.Gooch:
                    hlr = "lighting interpolation = gooch, gooch options=(diffuse weight=0.85, color range=(0,1))";
                    break;
            }


            _sceneSeg.RenderingOptions = _SelectionRootSegment.RenderingOptions = hlr;
            UpdateDefaultStyle(wire, face);
        }

        /// <summary>
        /// Builds the visibility string for the shared default style from the two flags. Wire only
        /// gives edges without faces, wire and face give faces plus interior silhouette and
        /// perimeter edges, and face only gives faces. Lights are on in all three cases. It needs
        /// DefaultGeometryStyle, which SetUpControl creates before its first call.
        /// </summary>
        private void UpdateDefaultStyle(bool wire, bool face)
        {

            string det = "";
            if (wire && !face)
            {
                det = "off, faces=off, edges=on, lights=on";
            }
            else if (wire && face)
            {
                det = "off, faces=on, edges=( interior silhouettes, perimeters), lights=on";
            }
            else //face
            {
                det = "off, faces=on, lights=on";
            }

            Singleton<GeometryHandlerFactory>.Instance.NodeHandler.UpdateSharedStyle(this, _hoops3d, null, DefaultGeometryStyle, det, "", true);
        }

        /// <summary>
        /// Applies startup options to the kernel segments and takes the initial values from the
        /// common settings; the shown subclasses call this first and then set the background and
        /// navigation elements.
        /// </summary>
        protected override void SetUpControl()
        {
            _origSceneSeg.RenderingOptions = "hsra=hardware z-buffer";

            // Keypoints and meta geometries get the depth range (0, 0.1), the near part of the
            // depth buffer.
            _keypointSeg.RenderingOptions = "depth range = (0, 0.1)";
            // Worked example: a KeyPointRadius that ToManScaleRatio maps to 10 gives a marker size
            // of 4 for both keypoints and highlight markers.
            _hlMarkerSegment.MarkerSize = _keypointSeg.MarkerSize = 0.4 * ToManScaleRatio(Core.Settings.Settings.Common.KeyPointRadius);
            _metaGeometriesSeg.RenderingOptions = "depth range = (0, 0.1)";

            _hoops3d.Projection = ProjectionType.Perspective;
            PlanesVisible = Core.Settings.Settings.Common.CenterPlane3DVisible;

            _envObjSeg.Visibility = "edges = off, faces = on, lines = on";
            _envObjSeg.RenderingOptions = "frame buffer effects = off";
            var settings = Core.Settings.Settings.Common.GraphicsSettings3D;
            // OnSettingsChanged repeats this same block of assignments, so a change to one belongs
            // in the other as well.
            CFR = new CFR(settings.CFREnabled, settings.CFRThreshold);
            CullingThreshold = settings.PixelCullingThreshold;
            BackplaneCulling = settings.BackfaceCulling;
            EnableSilhouette = settings.ContourEdges;
            EnableAmbientOcclusion = settings.LocalSoftShadows;
            _origSceneSeg.Color = "face=" + Core.Settings.Settings.Common.DefaultColor.ColorToString();

            _sceneSeg.Color = "faces = (specular=dark gray, gloss=10)";
            _sceneSeg.RenderingOptions = Core.Settings.Settings.Common.GraphicsSettings3D.FastTransparency ? "transparency options=style=screen door" : "transparency options=style=blended";
            _manipulatorsSeg.RenderingOptions = "transparency=(hsra=depth peeling), frame buffer effects=off";


            SDL = Core.Settings.Settings.Common.SDL;
            // A new GUID gives each control a distinct style name; the style must exist before
            // UpdateDefaultStyle runs on the next line.
            DefaultGeometryStyle = new Style("Control" + Guid.NewGuid().ToString());
            UpdateDefaultStyle(false, true);
        }

        protected override void OnResize(EventArgs e)
        {
            // Resize can fire while _hoops3d is still null, so the check guards the cube window
            // update, which follows the control's pixel size.
            if (_hoops3d != null)
                _hoops3d.UpdateCubeWindow(this.Size.Width, this.Size.Height);

            base.OnResize(e);
        }

        /// <summary>
        /// Reapplies the 3D settings after a settings change. The base class and _Gc3d react first,
        /// then the values from SetUpControl are pushed again. The render mode is then rebuilt from
        /// the possibly new shading model, and the view is redrawn.
        /// </summary>
        protected override void OnSettingsChanged(object sender, EPEventArg e)
        {
            base.OnSettingsChanged(sender, e);
            _Gc3d.OnSettingsChanged();
            var settings = Core.Settings.Settings.Common.GraphicsSettings3D;
            CFR = new CFR(settings.CFREnabled, settings.CFRThreshold);
            CullingThreshold = settings.PixelCullingThreshold;
            BackplaneCulling = settings.BackfaceCulling;
            EnableSilhouette = settings.ContourEdges;
            EnableAmbientOcclusion = settings.LocalSoftShadows;
            _origSceneSeg.Color = "face=" + Core.Settings.Settings.Common.DefaultColor.ColorToString();
            _hlMarkerSegment.MarkerSize = _keypointSeg.MarkerSize = 0.4 * ToManScaleRatio(Core.Settings.Settings.Common.KeyPointRadius);
            var confPath = new Segment(_constructionVolWYSIWYG.InternalId);
            var rend = settings.FastTransparency ? "transparency options=style=screen door" : "transparency options=style=blended";
            _sceneSeg.RenderingOptions = rend;
            // Runs after the transparency options, so its lighting string is the last
            // RenderingOptions write to _sceneSeg in this method.
            _SetRenderMode();
            Render();
        }

        protected override void OnFastTransparencyChanged()
        {
            base.OnFastTransparencyChanged();
            _sceneSeg.RenderingOptions = _SelectionRootSegment.RenderingOptions = FastTransparency ? "transparency options=style=screen door" : "transparency options=style=blended";
            // Silhouettes are on only when screen-door transparency is not in use and ContourEdges
            // is set; FastTransparency true turns them off whatever ContourEdges says.
            EnableSilhouette = !FastTransparency && Core.Settings.Settings.Common.GraphicsSettings3D.ContourEdges;
        }

        /// <summary>
        /// Resets to an isometric view fitted to the environment objects. UpdateCamera runs on both
        /// sides of the view change, and the fit, camera setup and change notification come before
        /// the kernel update.
        /// </summary>
        protected override void SetDefaultCameraView()
        {
            UpdateCamera(false, false, true);
            Camera.SetUpSTDView(ViewMode.Iso);
            UpdateCamera(false, false, true);
            DoFit(_environmentObjectsNode);
            SetUpCamera();
            OnCameraChanged();
            _hoops3d.Update();
        }

        protected override void DoFit(SceneNode node)
        {
            // Fits to the kernel segment addressed by the node's InternalId.
            _hoops3d.Fit(new Segment(node.InternalId));
        }

        protected override void DoFit(Graphics.Renderables.Common.IRenderable br)
        {
            _hoops3d.Fit(new Segment(br.GS_ID));
        }

        protected override void DoFit(Box bb)
        {
            // A box is fitted through its bounding sphere.
            _hoops3d.Fit(bb.ToSphere());
        }

        protected override void DoFit(Rect win)
        {
            _hoops3d.Fit(win);
        }

        /// <summary>
        /// Fits cam to the segment behind rnd.GS_ID and returns the camera produced by the kernel.
        /// </summary>
        public override CameraBase GetFittedCamera(Graphics.Renderables.Common.IRenderable rnd, CameraBase cam)
        {
            return _hoops3d.GetFittedCamera(rnd.GS_ID, cam);
        }
        #endregion



        #region Manipulators

        /// <summary>
        /// Saves the four manipulator visibilities into _ManipVisibility and, when hideall is set,
        /// hides all four. PopManipulatorsVisibility restores the saved values, so calls must come
        /// in push/pop pairs.
        /// </summary>
        protected override void PushManipulatorsVisibility(bool hideall)
        {
            _ManipVisibility[0] = Rotation3DManipulator.Visible;
            _ManipVisibility[1] = Translate3DManipulator.Visible;
            _ManipVisibility[2] = Scale3DManipulator.Visible;
            _ManipVisibility[3] = SimpleFold3DManipulator.Visible;
            if (hideall)
            {
                ShowManipulator(Rotation3DManipulator, null, false);
                ShowManipulator(Translate3DManipulator, null, false);
                ShowManipulator(Scale3DManipulator, null, false);
                ShowManipulator(SimpleFold3DManipulator, null, false);
            }
        }

        /// <summary>
        /// Restores what the last push saved; without a prior push all four are hidden, because the
        /// array starts out all false.
        /// </summary>
        protected override void PopManipulatorsVisibility()
        {
            ShowManipulator(Rotation3DManipulator, null, _ManipVisibility[0]);
            ShowManipulator(Translate3DManipulator, null, _ManipVisibility[1]);
            ShowManipulator(Scale3DManipulator, null, _ManipVisibility[2]);
            ShowManipulator(SimpleFold3DManipulator, null, _ManipVisibility[3]);
        }


        /// <summary>
        /// Manipulators are created only while Rotation3DManipulator is null; they are then added
        /// to the manipulators node and their segment is hidden. The scale block below runs on
        /// every call, so a changed ManipulatorSize takes effect when this is called again.
        /// </summary>
        protected override void CreateManipulatorObjects()
        {
            if (Rotation3DManipulator == null)
            {
                _manipulatorsNode.Renderable.AddRange(new Graphics.Renderables.Common.IRenderable[] {
                    Translate3DManipulator = new R3DTranslateManipulator(this),
                    Rotation3DManipulator = new R3DRotateManipulator(this),
                    Scale3DManipulator = new R3DScaleManipulator(this),
                    SimpleFold3DManipulator = new R3DSimpleFoldManipulator(this),
                });
                _manipulatorsSeg.RenderingOptions = "depth range=(0,0.1)";
                _manipulatorsSeg.Visibility = "off";
            }

            var modelScale = new Vector3(ToManScaleRatio(Core.Settings.Settings.Common.ManipulatorSize));
            // The scale goes on the first subnode of each manipulator node, so each of them must
            // have at least one subnode.
            Translate3DManipulator.Node.SubNodes[0].Scale = modelScale;
            Rotation3DManipulator.Node.SubNodes[0].Scale = modelScale;
            Scale3DManipulator.Node.SubNodes[0].Scale = modelScale;
            SimpleFold3DManipulator.Node.SubNodes[0].Scale = modelScale;
        }

        #endregion

        #region IGraphicsControl3D Implementation

        /// <summary>
        /// Settings persistence belongs to _Gc3d; the dictionary holds whatever it writes and reads
        /// back.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, object> SaveSettings()
        {
            return _Gc3d.onSaveCtrlSettings();
        }

        public override void LoadSettings(System.Collections.Generic.Dictionary<string, object> data)
        {
            _Gc3d.onLoadCtrlSettings(data);
        }

        public override Graphics.Renderables.Common.IRenderableGroup GetGroupRenderable()
        {
            return _Gc3d.GetGroupRenderable();
        }

        /// <summary>
        /// Clipboard formats in both directions are decided by _Gc3d.
        /// </summary>
        public override FlexClipboard.Type SupportedClipBoardTypeIn
        {
            get
            {
                return _Gc3d.SupportedClipBoardTypeIn;
            }
        }

        public override FlexClipboard.Type SupportedClipBoardTypeOut
        {
            get
            {
                return _Gc3d.SupportedClipBoardTypeOut;
            }
        }
        #region Center Planes

        /// <summary>
        /// Center plane members forward to _Gc3d; Dispose reads Planes before it drops _Gc3d.
        /// </summary>
        public R3DCenterPlanes Planes
        {
            get => _Gc3d.Planes;
            set => _Gc3d.Planes = value;
        }

        public bool PlanesVisible
        {
            get => _Gc3d.PlanesVisible;
            set => _Gc3d.PlanesVisible = value;
        }

        public float PlaneSize
        {
            get => _Gc3d.PlaneSize;
            set => _Gc3d.PlaneSize = value;
        }

        public void SetUpCenterPlanes()
        {
            _Gc3d.SetUpCenterPlanes();
        }

        #endregion

        #region Manipulators

        /// <summary>
        /// Manipulator properties are stored in _Gc3d, and CreateManipulatorObjects fills them
        /// through these setters.
        /// </summary>
        public R3DRotateManipulator Rotation3DManipulator
        {
            get => _Gc3d.Rotation3DManipulator;
            set => _Gc3d.Rotation3DManipulator = value;
        }

        public R3DTranslateManipulator Translate3DManipulator
        {
            get => _Gc3d.Translate3DManipulator;
            set => _Gc3d.Translate3DManipulator = value;
        }

        public R3DScaleManipulator Scale3DManipulator
        {
            get => _Gc3d.Scale3DManipulator;
            set => _Gc3d.Scale3DManipulator = value;
        }

        public R3DSimpleFoldManipulator SimpleFold3DManipulator
        {
            get => _Gc3d.SimpleFold3DManipulator;
            set => _Gc3d.SimpleFold3DManipulator = value;
        }
        #endregion

        /// <summary>
        /// Axis triad and navigation cube state live on the kernel view rather than on _Gc3d.
        /// </summary>
        public bool AxisVisible
        {
            get => _hoops3d.AxisVisible;
            set => _hoops3d.AxisVisible = value;
        }

        public bool CubeVisible
        {
            get => _hoops3d.CubeVisible;
            set => _hoops3d.CubeVisible = value;
        }
        #endregion

    }
}
