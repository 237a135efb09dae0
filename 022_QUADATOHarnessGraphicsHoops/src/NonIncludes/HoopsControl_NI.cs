/*
 * Hosts a HOOPS 3D kernel inside a Windows Forms graphics control and maps the generic
 * graphics-control API onto kernel segments. Setup waits until a window handle exists.
 * OnHandleCreated or ForceInit runs it once: it loads the kernel against the handle, builds the
 * segment tree, wraps the key segments as renderables, and then registers line styles and an arrow
 * glyph on the ModelScene segment. Most rendering properties read or write options on the
 * ModelScene or view segment, and return neutral values in designer mode. Selection asks the
 * kernel for hits and climbs from each hit segment to the nearest registered renderable, while
 * every coordinate conversion goes through the original scene segment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Hoops;
using QUADATO.Harness.Graphics.Hoops.Diagnostics;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Controls;
using System.Drawing;
using Image = System.Drawing.Image;
using hImage = QUADATO.Harness.Hoops.Image;

namespace QUADATO.Harness.Graphics.Hoops.NonIncludes
{
    using Selection = QUADATO.Harness.Hoops.Selection;

    /// <summary>
    /// Subclasses supply the three abstract hooks. The constructor calls
    /// CreateVirtualEnvironmentInherits before the driver fields are set. SetUpControl and
    /// SetDefaultCameraView run later inside InitMe, once the kernel and its segments exist.
    /// </summary>
    public abstract class HoopsControl_NI : GraphicsControl_NI, IHoopsControl
    {
        /// <summary>
        /// Holds the settings that ActivateCFR passes to the kernel; assigning a new value through
        /// the CFR setter changes nothing in the kernel until ActivateCFR runs again.
        /// </summary>
        private CFR _cfr = new CFR();

        /// <summary>
        /// Cached state returned by the SDL getter; only the setter writes the display-list option,
        /// so this initial true is not pushed to the kernel by itself.
        /// </summary>
        private bool _sdl = true;
        protected Hoops3d _hoops3d;
        protected IRenderable _viewSegment;

        /// <summary>
        /// Wraps the kernel's own Scene segment; it serves as the camera node and as the default
        /// root for mouse and area selection.
        /// </summary>
        protected IRenderable _origScene;
        /// <summary>
        /// Keys captured in InitMe; _sceneKey belongs to the ModelScene subsegment, while
        /// _origSceneKey is the kernel's Scene segment that contains it.
        /// </summary>
        protected long _sceneKey;
        protected long _modelKey;
        protected long _viewKey;
        protected long _envObjKey;
        protected long _origSceneKey;
        /// <summary>
        /// Segment handles built in InitMe: _sceneSeg carries culling, display-list and line-style
        /// settings, _viewSeg carries driver options such as statistics, and _origSceneSeg drives
        /// coordinate conversion and the hide/restore loops.
        /// </summary>
        protected Segment _envObjSeg;
        protected Segment _topMostSeg;
        protected Segment _sceneSeg;
        protected Segment _viewSeg;
        protected Segment _origSceneSeg;
        protected Segment _bgSeg;
        /// <summary>
        /// Set by OnCreateControl; until then OnPaint draws nothing.
        /// </summary>
        private bool _ctrLoaded;
        /// <summary>
        /// World-space length of the window diagonal, measured by _GetScreenVectorLen during
        /// InitMe.
        /// </summary>
        private float _screen;
        /// <summary>
        /// The constructor stores the driver and antialias choices; InitMe uses them once the
        /// window handle exists.
        /// </summary>
        protected readonly DriverType _init_driver;
        protected readonly AntialiasingType _init_antialias;
        /// <summary>
        /// Keeps the requested value even when the kernel was told otherwise, for example when the
        /// driver is direct3d.
        /// </summary>
        private bool _occlusionCulling;

        /// <summary>
        /// Returned as-is only in designer mode; otherwise the getter refreshes it from the segment
        /// heuristics first.
        /// </summary>
        private bool _backplaneCulling;

        /// <summary>
        /// PrepareScene saves the culling threshold here and RestoreScene writes it back.
        /// </summary>
        private int _cullThr;

        private bool _displayStatistics;

        /// <summary>
        /// PrepareScene saves the kernel background colors and axis visibility here before
        /// overriding them, and RestoreScene puts them back.
        /// </summary>
        private FlexColor _topColor, _bottomColor;
        private bool _axisVisible;

        protected abstract void CreateVirtualEnvironmentInherits();
        protected abstract void SetDefaultCameraView();
        protected abstract void SetUpControl();

        /// <summary>
        /// Always stores the mode. With a kernel present it maps Orthographic to Orthogonal,
        /// Stretched to Neutral and Perspective to Perspective, and leaves the kernel projection
        /// unchanged for any other value.
        /// </summary>
        public override ProjectionMode Projection
        {
            get { return _Projection; }
            set
            {
                _Projection = value;
                if (_hoops3d != null)
                {
                    if (_Projection == ProjectionMode.Orthographic)
                        _hoops3d.Projection = Hoops3d.ProjectionType.Orthogonal;
                    else if (_Projection == ProjectionMode.Stretched)
                        _hoops3d.Projection = Hoops3d.ProjectionType.Neutral;
                    else if (_Projection == ProjectionMode.Perspective)
                        _hoops3d.Projection = Hoops3d.ProjectionType.Perspective;

                    // SetUpCamera copies the kernel's current camera back into _Camera, so the two
                    // agree after the projection change.
                    SetUpCamera();
                }
            }
        }

        /// <summary>
        /// UpdateCamera writes the camera onto this node's segment, so the original scene segment
        /// carries the view camera used by the coordinate conversions.
        /// </summary>
        public override IRenderable CameraNode
        {
            get
            {
                return _origScene;
            }
        }

        public override CFR CFR
        {
            get
            {
                return _cfr;
            }
            set
            {
                _cfr = value;
            }
        }

        /// <summary>
        /// Sends the enabled flag and threshold stored in _cfr. DeactivateCFR sends false and 0
        /// without touching _cfr, so a later ActivateCFR brings back the stored settings.
        /// </summary>
        public override void ActivateCFR()
        {
            _hoops3d.EnableConstantFrameRate(_cfr.Enabled, _cfr.Threshold);
        }

        public override void DeactivateCFR()
        {
            _hoops3d.EnableConstantFrameRate(false, 0);
        }

        /// <summary>
        /// In designer mode the getter returns a default-constructed LOD and the setter does
        /// nothing; otherwise mode and threshold are read and written on the kernel as two separate
        /// calls.
        /// </summary>
        public override LOD LevelOfDetail
        {
            get
            {
                LOD l = new LOD();
                if (!__designer)
                {
                    l.enabled = _hoops3d.GetLodMode();
                    l.threshold = _hoops3d.GetLodThreshold();
                }
                return l;
            }
            set
            {
                if (!__designer)
                {
                    _hoops3d.SetLodMode(value.enabled);
                    _hoops3d.SetLodThreshold(value.threshold);
                }
            }
        }

        /// <summary>
        /// Returns 0 and ignores writes in designer mode; PrepareScene uses this property to save
        /// the threshold and then set it to zero.
        /// </summary>
        public override int CullingThreshold
        {
            get
            {
                if (__designer)
                    return 0;
                else
                    return _hoops3d.GetCullingThreshold();
            }
            set
            {
                if (!__designer)
                {
                    _hoops3d.SetCullingThreshold(value);
                }
            }
        }

        /// <summary>
        /// Outside designer mode the getter re-reads the "backplane cull" heuristic from the
        /// ModelScene segment, so a value set on the segment elsewhere is reported; only the exact
        /// string "on" counts as true.
        /// </summary>
        public override bool BackplaneCulling
        {
            get
            {
                if (!__designer)
                {
                    _backplaneCulling = _sceneSeg.get_HeuristicsOption("backplane cull") == "on";
                }
                return _backplaneCulling;
            }
            set
            {
                _backplaneCulling = value;
                if (!__designer)
                {
                    _sceneSeg.Heuristics = value ? "backplane cull = on" : "backplane cull = off";
                }
            }
        }

        /// <summary>
        /// The kernel gets occlusion culling only when the value is true and the driver is not
        /// "direct3d". Example: setting true under direct3d sends false to the kernel, yet the
        /// getter still returns true.
        /// </summary>
        public override bool OcclusionCulling
        {
            get
            {
                return _occlusionCulling;
            }
            set
            {
                _occlusionCulling = value;
                if (!__designer)
                {
                    _hoops3d.EnableOcclusionCulling(value && (_hoops3d.Driver != "direct3d"));
                }
            }
        }

        /// <summary>
        /// true selects segment-level display lists and false selects geometry-level ones, both on
        /// the ModelScene segment.
        /// </summary>
        public override bool SDL
        {
            get
            {
                return _sdl;
            }
            set
            {
                _sdl = value;
                if (!__designer)
                {
                    _sceneSeg.RenderingOptions = value ? "display lists=segment" : "display lists=geometry";
                }
            }
        }

        /// <summary>
        /// The getter reads the "display statistics" driver option from the view segment; the
        /// setter writes either that option or its "no" form.
        /// </summary>
        public override bool DisplayStatistics
        {
            get
            {
                if (!__designer)
                    _displayStatistics = _viewSeg.get_DriverOption("display statistics") == "on";

                return _displayStatistics;
            }
            set
            {
                _displayStatistics = value;
                if (!__designer)
                {
                    _viewSeg.DriverOptions = value ? "display statistics" : "no display statistics";
                }
            }
        }

        /// <summary>
        /// These three read-only properties return false, an empty string or 0 in designer mode,
        /// where no kernel is created.
        /// </summary>
        public override bool AntialiasCapable
        {
            get
            {
                return __designer ? false : _hoops3d.IsAntialiasCapable;
            }
        }

        public override string DriverVersion
        {
            get
            {
                return __designer ? string.Empty : _hoops3d.DriverVersion;
            }
        }

        public override int ZBufferDepth
        {
            get
            {
                return __designer ? 0 : _hoops3d.ZBufferDepth;
            }
        }

        /// <summary>
        /// In designer mode this returns before the abstract hook runs and before the readonly
        /// fields are set, so they keep their default values. The kernel itself is created later,
        /// in InitMe.
        /// </summary>
        protected HoopsControl_NI(DriverType driver, AntialiasingType antialias)
        {
            if (__designer)
                return;

            CreateVirtualEnvironmentInherits();
            _init_driver = driver;
            _init_antialias = antialias;
        }

        /// <summary>
        /// The base is disposed first; the kernel is released once and its references are set to
        /// null, so later null checks such as ForceHoopsRefresh skip it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_hoops3d != null)
            {
                _origScene = null;
                _viewSegment = null;
                _hoops3d.Dispose();
                _hoops3d = null;
            }
            // Both flush handlers are removed whether or not a kernel existed.
            EventProvider.Instance.DeRegister(NamedEvents.FlushTransactionEvent, ForceRefresh);
            EventProvider.Instance.DeRegister(NamedEvents.FlushTransactionFullRefreshEvent, ForceHoopsRefresh);
        }

        /// <summary>
        /// Lets callers initialize before OnHandleCreated; once _initialized is set,
        /// OnHandleCreated skips its own call.
        /// </summary>
        public override void ForceInit()
        {
            InitializeHControl();
        }

        /// <summary>
        /// Order matters: InitMe creates _sceneSeg, which the two line-style methods write into.
        /// </summary>
        private void InitializeHControl()
        {
            InitMe(_init_driver, _init_antialias);
            DefineACADLines();
            DefineArrowLineStyle();
        }

        private bool _initialized;

        private void InitMe(DriverType driver, AntialiasingType antialias)
        {

            if (_initialized)
                return;

            // The flag is set before Handle is read below, because reading Handle can create the
            // window and raise OnHandleCreated from inside this method; that nested call then
            // returns instead of initializing a second time.
            _initialized = true;
            // ResizeRedraw repaints the whole control on resize, and AllPaintingInWmPaint routes
            // background painting through the paint message that OnPaintBackground suppresses.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);

            try
            {
                // The kernel is bound to this control's native window handle.
                _hoops3d = HoopsLoader.InitializeHoopsKernel(Handle, driver, antialias);
            }
            catch (Exception ex)
            {
                Log.WriteException(ex, true);
            }

            // Keys of the kernel's Scene, Model and View segments, used to build the wrappers
            // below.
            _origSceneKey = _hoops3d.Scene.KeyId;
            _modelKey = _hoops3d.Model.KeyId;
            _viewKey = _hoops3d.View.KeyId;

            _origSceneSeg = new Segment(_origSceneKey);
            _viewSeg = new Segment(_viewKey);
            _viewSeg.RenderingOptions = "hsra = priority";
            // Segments named while the view segment is open are created under it, so
            // backgroundspace becomes a child of the view.
            _viewSeg.Open();
            // Background space takes no part in hidden-surface removal, bounds, display lists or
            // selection, so the watermark in it neither hides nor gets picked with model geometry.
            _bgSeg = new Segment("backgroundspace")
            {
                Heuristics = "no hidden surfaces,exclude bounding",
                RenderingOptions = "no frame buffer effects,no display lists",
                Selectability = "everything=off",
            };
            _viewSeg.Close();

            // Defaults inherited by everything beneath the original scene: green geometry,
            // detailed selection, left-handed polygons, concave polygon handling and a two-entry
            // color map.
            _origSceneSeg.Visibility = "geometry=on";
            _origSceneSeg.Color = "geometry=green, faces=green, lines=green, edges=green";
            _origSceneSeg.Heuristics = "no related selection limit";
            _origSceneSeg.Heuristics = "detail selection=on";
            _origSceneSeg.Heuristics = "polygon handedness=left";
            _origSceneSeg.Heuristics = "concave polygon";
            _origSceneSeg.SetColorMap("yellow, blue");
            // While the original scene is open, the segments named below are created under it.
            _origSceneSeg.Open();

            // At the ModelScene level geometry is off and lights are on; faces use per-face color
            // interpolation.
            _sceneSeg = new Segment("overwrite/ModelScene");
            _sceneSeg.Visibility = "geometry=off, lights=on";
            _sceneSeg.RenderingOptions = "color interpolation=faces";
            _sceneKey = _sceneSeg.KeyId;
            // The braces that follow only scope zHelper and keyPointsSeg; EnviromentObjects itself
            // is not opened.
            _envObjSeg = new Segment("EnviromentObjects");
            {
                //low level objects
                Segment zHelper = new Segment("ZHelpers");
                zHelper.RenderingOptions = "no lighting interpolation";
                // Opening zHelper places the key points segment, and whatever
                // CreateEnvironmentSegments creates, beneath it; the subclass also receives
                // zHelper as its parent.
                zHelper.Open();

                //key points segment
                Segment keyPointsSeg = new Segment("3_KeyPoints");
                _KeyPoints = new BaseRenderable_NI(keyPointsSeg.KeyId);
                _KeyPoints.Name = "KeyPoints";

                CreateEnvironmentSegments(zHelper);

                zHelper.Close();

                // Priority 0 is set on the segment that backs _TopMostObjects.
                _topMostSeg = new Segment("TopMostObjects");
                _topMostSeg.Priority = 0;
                _TopMostObjects = new BaseRenderable_NI(_topMostSeg.KeyId);
            }
            _origSceneSeg.Close();

            // Construction geometry gets gray edges, black geometry and faces with 0.3
            // transmission on each channel, and its faces are made visible.
            _hoops3d.Construction.Color = "edges = gray, geometry = black, faces=(transmission=(r=0.3 g=0.3 b=0.3))";
            _hoops3d.Construction.Visibility = "faces = on";
            _Construction = new BaseRenderable_NI(_hoops3d.Construction.KeyId);
            _Construction.Name = "Constructions";

            // The ModelScene renderable is neither selectable nor highlightable.
            IRenderable scene = new BaseRenderable_NI(_sceneKey)
            {
                Selectable = false,
                Highlightable = false
            };
            ((BaseRenderable_NI)scene).CreateNewID(true, true);
            scene.Name = "Scene";

            // The root renderable is the ModelScene segment, not the original scene. Selection and
            // coordinate conversion use the original scene instead. The kernel stand-in shares no
            // segments, so the ModelScene is the view's Scene itself (a second wrapper of its key is
            // an empty node).
            SceneManager.RootRenderable = Scene;

            // Not selectable, so a hit can climb up to this node without it being chosen; it is
            // the default selection root.
            _origScene = new BaseRenderable_NI(_origSceneKey)
            {
                Selectable = false,
                Highlightable = false
            };
            _origScene.Name = "Orig Scene";

            _EnvironmentObjects = new BaseRenderable_NI(_envObjSeg.KeyId);
            _EnvironmentObjects.Name = "Environment Objects";

            _WindowSpace = new BaseRenderable_NI(_hoops3d.WindowSpace.KeyId);
            _WindowSpaceUniform = new BaseRenderable_NI(_hoops3d.WindowSpaceUniform.KeyId);

            // ProcessSelection stops climbing at this view segment.
            _viewSegment = new BaseRenderable_NI(_viewKey)
            {
                Selectable = false
            };
            _viewSegment.Name = "View";

            // Startup order: an incremental render, then subclass setup, manipulators, render
            // mode, a camera read-back, the screen-diagonal measure from that camera, and finally
            // the subclass default view.
            DoRender(false);
            SetUpControl();
            CreateManipulatorObjects();
            _SetRenderMode();
            SetUpCamera();
            _screen = _GetScreenVectorLen();
            SetDefaultCameraView();
            // Error dialogs are shown only when RedPillMod is active and error notification is
            // enabled in settings.
            SystemManager.ShowErrorDialog = RedPillMod.IsActive && Settings.Common.ErrorNotification;

            // The watermark is drawn only when the DisplayWatermark property is true and
            // Lamparna.Instance.DisplayWatermark() also returns true.
            if (DisplayWatermark && Lamparna.Instance.DisplayWatermark())
            {
                // Opening the background space creates segment "w" inside it, so the watermark
                // inherits the background's no-selection and no-hidden-surface settings.
                _bgSeg.Open();

                Segment watermark = new Segment("w");
                watermark.Color = "text=(diffuse=black, transmission=(r=0.9 g=0.9 b=0.9))";
                watermark.Visibility = "text";

                string text = WaterMark.GetText();

                // Five copies of the text: one at the origin and one at each diagonal corner at
                // ±1, tiling the background.
                watermark.InsertText(new Point3(0, 0, 0), text);
                watermark.InsertText(new Point3(1, 1, 0), text);
                watermark.InsertText(new Point3(1, -1, 0), text);
                watermark.InsertText(new Point3(-1, -1, 0), text);
                watermark.InsertText(new Point3(-1, 1, 0), text);

                watermark.TextFont = "size=0.1oru";
                watermark.TextAlignment = "**";

                watermark.TextFont = "transforms=on";
                // The watermark has its own orthographic camera, placed at -5 on Z looking at the
                // origin with Y up and a 1×1 field, so it stays put however the model camera
                // moves.
                watermark.Camera.Set(-5 * Point3.UnitZ, Point3.Zero, Vector3.UnitY, 1, 1, "orthographic");
                // Rotates the whole watermark pattern by π/4 radians (45°) about Z.
                watermark.Matrix = Matrix4.FromRotation((float)Math.PI / 4, new Vector3(0, 0, 1));

                _bgSeg.Close();
            }
        }



        /// <summary>
        /// The base handler runs first; initialization then happens only once.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_initialized)
                return;

            InitializeHControl();
        }


        /// <summary>
        /// Full render through DoRender, which still respects AllowRedraw and the minimized check.
        /// </summary>
        private void ForceRefresh(object sender, EPEventArg e)
        {
            DoRender(true);
        }

        /// <summary>
        /// Unlike ForceRefresh, this skips the AllowRedraw and minimized checks and needs only a
        /// live kernel.
        /// </summary>
        private void ForceHoopsRefresh(object sender, EPEventArg e)
        {
            if (_hoops3d != null)
            {
                _hoops3d.FullUpdate();
            }
        }

        /// <summary>
        /// Empty hook; besides InitMe, OnSettingsChanged calls it again when the scene is attached.
        /// </summary>
        protected virtual void CreateManipulatorObjects()
        {
        }

        protected virtual void CreateEnvironmentSegments(Segment parentSegment)
        {
        }

        /// <summary>
        /// Draws nothing until the control has been created and AllowRedraw is true. A
        /// BackgroundImage, such as the screen snapshot from PrepareScene, takes precedence over
        /// kernel output.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!__designer)
            {
                if (_ctrLoaded && AllowRedraw)
                {
                    if (BackgroundImage != null)
                    {
                        e.Graphics.DrawImage(BackgroundImage, new Rectangle(0, 0, Width, Height));
                    }
                    else if (_hoops3d != null)
                    {
                        // The cheaper incremental update is used only when the control is focused,
                        // Aero is on and ForceFullUpdate is false; every other case asks for a
                        // full update, and a minimized form skips both.
                        if (Focused && Core.Utils.Utils.AeroEnabled && !ForceFullUpdate)
                        {
                            if (!IsMinimized())
                                _hoops3d.Update();
                            return;
                        }
                        else
                        {
                            if (!IsMinimized())
                                _hoops3d.FullUpdate();
                            return;
                        }


                    }

                }
            }
            else
            {
                // The designer shows a black outline inset 2 pixels plus a label at (10, 40) in
                // place of kernel output.
                using (var brush = new SolidBrush(System.Drawing.Color.Black))
                {
                    Rectangle rect = new Rectangle(2, 2, this.Width - 4, this.Height - 4);
                    e.Graphics.DrawRectangle(System.Drawing.Pens.Black, rect);
                    e.Graphics.DrawString("HoopsControl v Dizajneru", new System.Drawing.Font("Tahoma", 11), brush, 10, 40);
                }
            }
        }

        /// <summary>
        /// Outside designer mode the background is not erased, so no fill is painted over the area
        /// the kernel draws into.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (__designer)
                base.OnPaintBackground(pevent);
        }


        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            _ctrLoaded = true;
        }

        /// <summary>
        /// Manipulators are rebuilt only while the scene is attached.
        /// </summary>
        protected override void OnSettingsChanged(object sender, EPEventArg e)
        {
            base.OnSettingsChanged(sender, e);
            if (Scene.Attached)
                CreateManipulatorObjects();
        }

        /// <summary>
        /// A full kernel update is requested before the base resize handling runs.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (_hoops3d != null)
            {
                _hoops3d.FullUpdate();
            }

            base.OnResize(e);
        }

        /// <summary>
        /// Copies _Camera's position, target, up vector and size onto the camera of the CameraNode
        /// segment. When smooth is true and camonly is false, the writes sit between StartCamera
        /// and StopCamera with the manipulator visibility pushed and then popped, and no Render
        /// happens here. Example: smooth=false, camonly=false, blockRender=false renders at once.
        /// </summary>
        public override void UpdateCamera(bool smooth, bool camonly, bool blockRender)
        {
            Camera currFlexCamera = _Camera;
            if (smooth && !camonly)
            {
                PushManipulatorsVisibility(true);
                _hoops3d.StartCamera();
            }

            var seg = new Segment(this.CameraNode.GS_ID);
            var cam = seg.Camera;

            cam.Position = currFlexCamera.Position;
            cam.Target = currFlexCamera.Target;
            cam.Up = currFlexCamera.Up;
            cam.Width = currFlexCamera.Width;
            cam.Height = currFlexCamera.Height;

            if (smooth && !camonly)
            {
                _hoops3d.StopCamera();
                PopManipulatorsVisibility();
            }

            if ((!smooth || camonly) && !blockRender)
            {
                Render();
            }

            OnDebugMessage(_Camera.ToString());

            BaseUpdateCamera(smooth, camonly, blockRender);
        }

        public override void OnCameraChanged()
        {
            _hoops3d.OnCameraChanged();
        }

        /// <summary>
        /// Does nothing while redraw is disallowed or the form is minimized; otherwise it chooses a
        /// full or an incremental kernel update.
        /// </summary>
        protected override void DoRender(bool fullRender)
        {
            if (AllowRedraw && !IsMinimized())
            {
                if (fullRender)
                    _hoops3d.FullUpdate();
                else
                    _hoops3d.Update();
            }

        }

        public override void ToggleCamera()
        {
        }

        


        /// <summary>
        /// Reads the kernel camera into _Camera's fields by reference, the opposite direction to
        /// SynchronizeCamera, then runs the base setup.
        /// </summary>
        public override void SetUpCamera()
        {
            _hoops3d.GetCamera(ref _Camera.Position, ref _Camera.Target, ref _Camera.Up, ref _Camera.Width, ref _Camera.Height);
            OnDebugMessage(_Camera.ToString());

            BaseSetUpCamera();
        }

        public override void SynchronizeCamera()
        {
            _hoops3d.SetCamera(_Camera.Position, _Camera.Target, _Camera.Up, _Camera.Width, _Camera.Height);
        }

        /// <summary>
        /// The camera object is bound to this control.
        /// </summary>
        protected override void CreateCamera()
        {
            _Camera = new HoopsCamera(this);
        }

        public override bool AnimateCamera
        {
            get
            {
                return _hoops3d.AnimateCamera;
            }
            set
            {
                _hoops3d.AnimateCamera = value;
            }
        }

        protected override void _SetRenderMode()
        {
        }

        public override void SetBackGroundColor(FlexColor main, FlexColor minor)
        {
            _hoops3d.SetBackgroundColor(main, minor);
        }

        public override void AdjustNavigationElements(bool axisTriadVisible, bool navigationCubeVisible)
        {
            _hoops3d.AxisVisible = axisTriadVisible;
            _hoops3d.CubeVisible = navigationCubeVisible;
        }

        /// <summary>
        /// Builds a wheel event with no buttons, zero clicks, the given point and the given delta,
        /// lets the kernel's wheel handling zoom, then raises OnZoom.
        /// </summary>
        protected override void DoZoomToPoint(int delta, Point point)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, delta);
            _hoops3d.OnMouseWheel(e);
            OnZoom();
        }

        /// <summary>
        /// Opens the diagnostic renderable tree without blocking, passing false as its second
        /// argument.
        /// </summary>
        public override void ShowRenderableTreeForm(bool sceneonly)
        {
            HoopsTree tf = new QUADATO.Harness.Graphics.Hoops.Diagnostics.HoopsTree(this, false);
            tf.Show();
        }

        /// <summary>
        /// Only the assembly-level list, where transfer selection is resolved, is returned; the raw
        /// list is discarded. SelectByRay does the same.
        /// </summary>
        public override IEnumerable<IRenderable> SelectByMouse(IRenderable ir, Point3 WindowPos)
        {
            RenderableList ignores, assemblies;
            SelectByMouse(ir, WindowPos, out ignores, out assemblies);
            return assemblies;
        }

        public override IEnumerable<IRenderable> SelectByRay(IRenderable ir, Ray ray)
        {
            RenderableList ignores, assemblies;
            SelectByRay(ir, ray, out ignores, out assemblies);
            return assemblies;
        }

        /// <summary>
        /// A null root defaults to the original scene, a detached root returns null, and a
        /// rectangle that is empty within 0.00001 returns an empty list. Hits climb only up to the
        /// root's own segment, and hits that reach it are skipped.
        /// </summary>
        public override RenderableList SelectByArea(IRenderable ir, Rect winRect)
        {
            if (ir == null)
                ir = _origScene;
            if (!ir.Attached)
                return null;
            // The tolerance catches a click with no drag, where the rectangle has no area.
            if (winRect.IsEmpty(0.00001f))
                return new RenderableList();

            var sg = new Segment(ir.GS_ID);

            var selectionResults = _hoops3d.ComputeSelection(sg, winRect);
            
            RenderableList re = new RenderableList();
            foreach (Segment el in selectionResults)
            {
                IRenderable ren = RecurseGetSelection(sg, el, true);
                if (ren != null)
                    re.Add(ren);
            }
            return re;
        }



        /// <summary>
        /// Only the X and Y of the window position reach the kernel.
        /// </summary>
        private void SelectByMouse(IRenderable ir, Point3 winPos, out RenderableList rawResult, out RenderableList result)
        {
            List<Selection> selectionResults = _hoops3d.ComputeSelection(new Segment(ir.GS_ID), winPos.ToPoint2());
            ProcessSelection(selectionResults, out rawResult, out result);
        }

        private void SelectByRay(IRenderable ir, Ray ray, out RenderableList rawResult, out RenderableList result)
        {
            List<Selection> selectionResults = _hoops3d.ComputeSelection(new Segment(ir.GS_ID), ray);
            ProcessSelection(selectionResults, out rawResult, out result);
        }

        /// <summary>
        /// Removes duplicate segment paths, keeping the first hit for each; for example, hits on
        /// paths A, B, A leave A (first) and B. It then resolves each kept hit twice: once climbing
        /// past transfer-selection renderables, once stopping at the first registered one. Each
        /// resolved renderable gets the hit's plane, position, points, offsets and edge.
        /// </summary>
        private void ProcessSelection(List<Selection> selectionList, out RenderableList rawResult, out RenderableList result)
        {
            rawResult = new RenderableList();
            result = new RenderableList();
            if (selectionList.Count == 0)
                return;
            // The view segment is the stop point for climbing; a hit that climbs all the way to it
            // resolves to null.
            Segment viewSegment = new Segment(_viewSegment.GS_ID);

            IRenderable ren;
            List<Selection> prunedSelection = new List<Selection>();
            List<String> lnames = new List<String>();

            for (int i = 0; i < selectionList.Count; i++)
            {
                if (!lnames.Contains(selectionList[i].segment.Path))
                {
                    lnames.Add(selectionList[i].segment.Path);
                    prunedSelection.Add(selectionList[i]);
                }
            }

            //first assembly renderables selection
            foreach (var el in prunedSelection)
            {
                //Additional hit data
                ren = RecurseGetSelection(viewSegment, el.segment, true);

                // When several hits resolve to the same assembly renderable, its SubEntity keeps
                // the data of the first one.
                if (!result.Contains(ren))
                {
                    ren.SubEntity = new RenderableSubEntity(el.plane, el.position, el.points, el.offsets);
                    ren.SubEntity.Edge = el.edge;
                }
                result.Add(ren);
            }

            //now raw selection
            foreach (var el in prunedSelection)
            {
                //Additional hit data
                ren = RecurseGetSelection(viewSegment, el.segment, false);
                // GraphicsLibrary returns shared instances, so when a raw renderable is also in
                // the assembly list, this pass overwrites that object's SubEntity with the raw
                // hit's data.
                ren.SubEntity = new RenderableSubEntity(el.plane, el.position, el.points, el.offsets);
                ren.SubEntity.Edge = el.edge;
                rawResult.Add(ren);
            }
        }

        /// <summary>
        /// Walks up through parent segments until it reaches the root, which gives null, or a key
        /// registered in GraphicsLibrary. Example: face segment (unregistered), then part
        /// (registered, TransferSelection), then assembly (registered). With resolution on it
        /// returns the assembly; with it off it returns the part.
        /// </summary>
        private IRenderable RecurseGetSelection(Segment root, Segment s, bool resolveTransferSel)
        {
            long key = s.KeyId;

            if (key == root.KeyId) { return null; }
            if (GraphicsLibrary.Instance.Contains(key))
            {
                IRenderable ir = GraphicsLibrary.Instance[key];
                if (ir.TransferSelection && resolveTransferSel)
                    return RecurseGetSelection(root, s.Parent, resolveTransferSel);
                return ir;
            }
            return RecurseGetSelection(root, s.Parent, resolveTransferSel);
        }

        /// <summary>
        /// Control-level mouse and area selection both start from the original scene.
        /// </summary>
        protected override void innerSelectByMouse(Point3 winPos, out RenderableList rawResult, out RenderableList result)
        {
            SelectByMouse(_origScene, winPos, out rawResult, out result);
        }

        protected override RenderableList innerSelectByArea(Rect winRect)
        {
            return SelectByArea(_origScene, winRect);
        }


        public override void BeginShellSelection()
        {
            _hoops3d.BeginShellSelection();
        }
        public override void EndShellSelection()
        {
            _hoops3d.EndShellSelection();
        }


        /// <summary>
        /// When ChangeMatrix is true, hiding resets the manipulator's position, while showing
        /// applies the translation and calls OnZoom.
        /// </summary>
        protected override void ShowManipulator(IManipulator m, Vector3 transl, bool on, bool ChangeMatrix)
        {
            // Exit early if there's no state change to make
            if (m.Visible == on)
                return;

            m.Visible = on;

            // Reset matrix.
            if (ChangeMatrix)
            {
                if (!on)
                {
                    m.Position.Reset();
                }
                else
                {
                    m.Translation = transl;
                    OnZoom();
                }
            }

            //manipulators segment
            Segment s = new Segment(m.GS_ID);
            // Showing releases the visibility attribute lock; hiding turns everything off with the
            // lock on, so the off setting holds over the manipulator's subsegments.
            if (on)
            {
                s.Visibility = "everything=on";
                s.RenderingOptions = "attribute lock=visibility=off";
            }
            else
            {
                s.Visibility = "everything=off";
                s.RenderingOptions = "attribute lock=visibility=on";
            }
        }


        /// <summary>
        /// Maps the window corners (-1,-1) and (1,1) to world space on the ModelScene segment and
        /// returns their distance; for example, corners mapped to (0,0,0) and (3,4,0) give 5.
        /// </summary>
        private float _GetScreenVectorLen()
        {
            Point3 mp = _sceneSeg.WindowToWorld(new Point3(-1, -1, 0));
            Point3 pp = _sceneSeg.WindowToWorld(new Point3(1, 1, 0));
            var edge = new Vector3(mp, pp);

            return edge.Length;
        }

        /// <summary>
        /// A control with no parent form is never treated as minimized.
        /// </summary>
        private bool IsMinimized()
        {
            return FindForm() != null &&
                FindForm().WindowState == FormWindowState.Minimized;
        }

        /// <summary>
        /// Returns null before initialization and after Dispose.
        /// </summary>
        public Hoops3d GetHoops()
        {
            return _hoops3d;
        }
        /// <summary>
        /// Definuji výčtové typy v HOOPS 3DF.
        /// </summary>
        private void DefineACADLines()
        {
            // Each LPattern member whose name starts with "ACAD" becomes a line style of the same
            // name on the ModelScene segment, with its definition taken from
            // GraphUtil.LineDefinitionHOOPS.
            foreach (LPattern lp in Enum.GetValues(typeof(LPattern)))
            {
                if (lp.ToString().StartsWith("ACAD"))
                {
                    _sceneSeg.InsertLineStyle(lp.ToString(), GraphUtil.LineDefinitionHOOPS[lp]);
                }
            }
        }
        /// <summary>
        /// definuji šipky pro hoops
        /// </summary>
        private void DefineArrowLineStyle()
        {
            // The glyph must be inserted first, because the three line styles below refer to it by
            // the name g_arrow.
            _sceneSeg.InsertGlyph("g_arrow", new sbyte[] { 40, 0, 0, -1, 4, 0, 0, -8, -32, 8, -32, 0, 0, -3, 0 });
            // Each style starts with this width: "arrowhead" puts the arrow at the start,
            // "arrowtail" at the end and "arrowboth" on both ends, all dashed.
            string width = "0.008 oru ";
            _sceneSeg.InsertLineStyle("arrowhead", width + "start arrow = g_arrow, dash");
            _sceneSeg.InsertLineStyle("arrowtail", width + "end arrow = g_arrow, dash");
            _sceneSeg.InsertLineStyle("arrowboth", width + "arrow = g_arrow, dash");
        }


        /// <summary>
        /// Returns 0 in designer mode or when there is no kernel.
        /// </summary>
        public override float FPS
        {
            get
            {
                return __designer ? 0 : _hoops3d?.FPS ?? 0;
            }
        }

        public override long MemAlloc
        {
            get { return SystemManager.MemAllocated; }
        }
        public override long MemUsed
        {
            get { return SystemManager.MemUsed; }
        }


        /// <summary>
        /// Screenshot parameters render Scene through GetPreviewImage at the given size and camera,
        /// create the file's directory if needed and save the image. Any other parameters write the
        /// ModelScene segment to the file and show a success or failure message box.
        /// </summary>
        public override void SaveScene(SaveSceneParams saveParams)
        {
            SaveScreenshotParams p = saveParams as SaveScreenshotParams;
            if (p != null)
            {
                using (Image img = GetPreviewImage(p.Size, p.Camera, Scene))
                {

                    FlexIOBase.EnsureFilepathExists(saveParams.FileName);
                    img.Save(saveParams.FileName);
                }
            }
            else if (_sceneSeg.Write(saveParams.FileName))
                FlexMessageBox.Info("Zasejvováno.");
            else
                FlexMessageBox.Error("Nelze zasejvovat.");
        }

        /// <summary>
        /// Creates an image from specified renderable structure
        /// </summary>
        /// <param name="size">required size of the resulting image</param>
        /// <param name="cam">Camera</param>
        /// <param name="rnd">Renderable</param>
        /// <returns></returns>
        public override Image GetPreviewImage(Size size, CameraBase cam, IRenderable rnd)
        {
            // initialize variables and scene
            Segment root = new Segment("/preview");
            // The offscreen image is twice the requested size in each direction and is scaled down
            // at the end; for example, a request of 200×100 renders at 400×200.
            hImage image = root.InsertImage("preview", new Point3(), size.Width * 2, size.Height * 2);
            Segment preview_segment;

            // The image driver is used when the configured driver check gives an empty string,
            // when running over remote desktop, or when the configured driver is Empty; otherwise
            // the named driver is used.
            string driverType = HoopsLoader.CheckDriver(Settings.Common.GraphicsSettings2D.DisplayDriver);

            if (driverType == string.Empty || Core.Utils.Utils.IsRuninngOnRemoteDesktop() || Settings.Common.GraphicsSettings2D.DisplayDriver == DriverType.Empty)
            {
                preview_segment = new Segment("?driver/image/preview");
            }
            else
            {
                preview_segment = new Segment("?driver/" + driverType + "/preview");
            }

            // Directs the driver to draw into the image segment, whose key is written in
            // hexadecimal (key 255 becomes 0xFF), without border or control area.
            preview_segment.DriverOptions = string.Format("isolated, use window id = (image key = 0x{0:X}), no subscreen, no border, no control area", image.KeyId);
            preview_segment.Visibility = "geometry=off, faces=on, edges=(perimeters only), lights=(faces=on, edges=off)";
            preview_segment.RenderingOptions = "hidden surface removal algorithm=hardware z-buffer, lighting interpolation=phong, no frame buffer effects";
            preview_segment.Heuristics = "polygon handedness = left, backplane cull = off";
            preview_segment.Handedness = "right";
            preview_segment.WindowFrame = false;
            preview_segment.WindowPattern = "solid";
            preview_segment.Color = "window=(r=1 g=1 b=1)";

            // set camera
            preview_segment.Camera.Set(cam.Position, cam.Target, cam.Up, cam.Width, cam.Height, "orthographic");

            // insert scene
            Segment target = !(rnd is null) ? new Segment(rnd.GS_ID) : _hoops3d.Model;
            // A null renderable falls back to the whole model segment. The camera above is always
            // orthographic, whatever projection cam uses.
            preview_segment.InsertInclude(target);

            // calculate light direction
            var ld = new Vector3(cam.Target, cam.Position).ToNormalized();
            ld.CrossProduct(cam.Up);

            // render the main image
            _hoops3d.Update(preview_segment);

            // The first render, with a white window and lit faces, gives the color pixels.
            using (var cbmp = image.GetBitmapData())
            {
                cbmp.SwapMyBytes();

                // The mask pass uses a black window and white, unlit geometry, with the color
                // locked so subsegments cannot override it; covered pixels come out white and
                // empty ones black.
                preview_segment.Color = "window=(r=0 g=0 b=0), geometry=diffuse=white";
                preview_segment.Visibility = "lights=off";
                preview_segment.RenderingOptions = "attribute lock=color=geometry";

                // render mask
                _hoops3d.Update(preview_segment);
                using (var mask = image.GetBitmapData())
                {
                    // set alpha channel
                    byte[] map0 = cbmp.Data;
                    byte[] map1 = mask.Data;
                    // For each 4-byte pixel, the mask's first byte becomes the alpha byte of the
                    // color pixel; for example, a background pixel with mask 0 becomes fully
                    // transparent and a geometry pixel with mask 255 fully opaque.
                    for (int i = 0, len = map0.Length; i < len; i += 4)
                    {
                        map0[i + 3] = map1[i];
                    }
                }

                using (Bitmap img = cbmp.GetBitmap())
                {
                    // scale image
                    Bitmap toret = GraphUtil.ResampleBitmap(img, size.Width, size.Height, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);

                    // clean up temporary scene segments
                    preview_segment.Delete();
                    // The temporary preview segments are deleted before returning; the caller owns
                    // the resampled bitmap, while the intermediate one is disposed by the using
                    // block.
                    root.Delete();
                    return toret;
                }
            }
        }

        /// <summary>
        /// Captures the control's on-screen pixels into BackgroundImage, so OnPaint shows that
        /// still image while the kernel state changes. It then pushes and clears the selection,
        /// zeroes culling, whites out the background, hides the axis triad and every original-scene
        /// child except the three skipped names, and forces a view update. RestoreScene undoes
        /// these steps in the same order; both swallow any exception.
        /// </summary>
        private void PrepareScene()
        {
            try
            {
                Bitmap bmp = new Bitmap(Width, Height, CreateGraphics());
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                {
                    Point loc = PointToScreen(Point.Empty);
                    // Copies whatever is on screen over the control at that moment, including
                    // windows that overlap it.
                    g.CopyFromScreen(loc.X, loc.Y, 0, 0, new Size(bmp.Width, bmp.Height));
                }
                BackgroundImage = bmp;

                _Selectset.PushSettings();
                _Selectset.Clear();

                _cullThr = CullingThreshold;
                CullingThreshold = 0;

                _hoops3d.GetBackgroundColor(ref _topColor, ref _bottomColor);
                _hoops3d.SetBackgroundColor(FlexColor.White, FlexColor.White);

                // Skipping "overwrite" keeps the ModelScene branch visible; the same three names
                // must be skipped in RestoreScene.
                foreach (Segment child in _origSceneSeg.Children)
                {
                    if (child.Name == "axis" || child.Name == "habsolutewindows" || child.Name == "overwrite")
                        continue;

                    child.Visibility = "off";
                    child.RenderingOptions = "attribute lock=visibility";
                }

                _axisVisible = _hoops3d.AxisVisible;
                _hoops3d.AxisVisible = false;

                ForceUpdate(RenderableUpdateType.ViewTransformation);
            }
            catch(Exception) { }
        }

        private void RestoreScene()
        {
            try
            {
                BackgroundImage = null;

                _Selectset.PopSettings();

                CullingThreshold = _cullThr;


                _hoops3d.SetBackgroundColor(_topColor, _bottomColor);

                foreach (Segment child in _origSceneSeg.Children)
                {
                    if (child.Name == "axis" || child.Name == "habsolutewindows" || child.Name == "overwrite")
                        continue;

                    // Visibility and the attribute lock are cleared rather than set back to
                    // earlier values, so these children return to inherited visibility.
                    child.Visibility = null;
                    child.set_RenderingOption("attribute lock", null);
                }

                _hoops3d.AxisVisible = _axisVisible;

                ForceUpdate(RenderableUpdateType.ViewTransformation);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// All conversions use the original scene segment, whose camera is the one UpdateCamera
        /// writes.
        /// </summary>
        public override Point3 PixelToWorld(Point3 point)
        {
            return _origSceneSeg.PixelToWorld(point);
        }

        public override Point3 PixelToWorld(Point3 point, Plane clipPlane)
        {
            return _origSceneSeg.PixelToWorld(point, clipPlane);
        }

        public override Point3 PixelToWorld(Point3 point, Ray clipRay)
        {
            return _origSceneSeg.PixelToWorld(point, clipRay);
        }

        public override Point3 PixelToWindow(Point3 point)
        {
            return _origSceneSeg.PixelToWindow(point);
        }

        public override Point3 WindowToViewpoint(Point3 point)
        {
            return _origSceneSeg.WindowToViewpoint(point);
        }

        public override Point3 WindowToPixel(Point3 point)
        {
            return _origSceneSeg.WindowToPixel(point);
        }

        public override Point3 WorldToViewpoint(Point3 point)
        {
            return _origSceneSeg.WorldToViewpoint(point);
        }

        public override Point3 WorldToWindow(Point3 point)
        {
            return _origSceneSeg.WorldToWindow(point);
        }

        public override Point3 WindowToWorld(Point3 point)
        {
            return _origSceneSeg.WindowToWorld(point);
        }

        public override Point3 WorldToPixel(Point3 point)
        {
            return _origSceneSeg.WorldToPixel(point);
        }

        public override double GetWindowAspectRatio()
        {
            return _hoops3d.View.GetWindowAspectRatio();
        }

        /// <summary>
        /// Gives subclasses a way to reach GraphicsControl_NI's own camera setup and update, past
        /// this class's overrides that talk to the kernel.
        /// </summary>
        protected void BaseSetUpCamera()
        {
            base.SetUpCamera();
        }

        protected void BaseUpdateCamera(bool smooth, bool camonly, bool blockRender)
        {
            base.UpdateCamera(smooth, camonly, blockRender);
        }
    }
}
