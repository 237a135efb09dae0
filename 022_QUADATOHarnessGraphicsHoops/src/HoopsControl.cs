/*
 * Hosts a Hoops3d rendering kernel inside a Windows Forms control and keeps the harness scene-node
 * tree, camera, selection and highlight state in step with the kernel's segment tree. The
 * constructor only records the driver and antialiasing choice. Init later runs InitMe under a lock
 * on the Hoops3d type. InitMe builds the segment hierarchy, binds scene nodes to segment keys
 * through InternalId and applies the shared selection styles. After that, UpdateNodeManager pushes
 * changed nodes to the kernel through the node handler and replays selection requests queued for
 * nodes that were not yet created. Selection and highlighting work by including a node's segment
 * under dedicated overlay segments, with one include per node tracked in two dictionaries, and in
 * the Visual Studio designer no kernel is created and many properties fall back to fixed defaults.
 */
using static QUADATO.Harness.Core.Settings.CommonSettings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUADATO.Harness;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Hoops.Diagnostics;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Animation;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using MathNetMatrix4x4 = QUADATO.Harness.MathLib.Matrix4;
using MathNetPoint3 = QUADATO.Harness.MathLib.Point3;
using MathNetVector3 = QUADATO.Harness.MathLib.Vector3;
using Segment = QUADATO.Harness.Hoops.Segment;
using Style = QUADATO.Harness.Graphics.Geometrics.Style;

namespace QUADATO.Harness.Graphics.Hoops
{
    public abstract class HoopsControl : GraphicsControl_New, IHoopsControl, IIdentifiableG
    {
        #region Identifiable Id
        /// <summary>
        /// Created in the constructor before the designer check, so every instance, even one placed
        /// in the designer, gets its own ID.
        /// </summary>
        internal readonly Guid Id;

        public Guid ID => Id;
        #endregion

        /// <summary>
        /// Given to the two WYSIWYG construction nodes in InitMe and disposed together with the
        /// kernel in Dispose.
        /// </summary>
        internal Style DefaultGeometryStyle;

        /// <summary>
        /// Called from the constructor before InitNodeManager, and only outside the designer.
        /// </summary>
        protected abstract void CreateVirtualEnvironmentInherits();
        /// <summary>
        /// Called near the end of InitMe, after the first UpdateScene(true) and before
        /// UpdateScene(false) and the first full render, so the default view is applied to a scene
        /// the kernel already holds.
        /// </summary>
        protected abstract void SetDefaultCameraView();
        /// <summary>
        /// Called in InitMe once the segment tree and the construction nodes exist, before the
        /// render mode is set and the kernel camera is read back.
        /// </summary>
        protected abstract void SetUpControl();

        /// <summary>
        /// The value is always stored, but the kernel changes only once it exists. A value outside
        /// the three mapped modes leaves the kernel projection as it was, yet SetUpCamera still
        /// copies the kernel camera back into the managed camera.
        /// </summary>
        public override ProjectionMode Projection
        {
            get => _Projection;
            set
            {
                _Projection = value;
                if (_hoops3d != null)
                {
                    if (_Projection == ProjectionMode.Perspective)
                        _hoops3d.Projection = Hoops3d.ProjectionType.Perspective;
                    else if (_Projection == ProjectionMode.Orthographic)
                        _hoops3d.Projection = Hoops3d.ProjectionType.Orthographic;
                    else if (_Projection == ProjectionMode.Stretched)
                        _hoops3d.Projection = Hoops3d.ProjectionType.Stretched;

                    SetUpCamera();
                }
            }
        }

        public override IRenderable CameraNode => NodeManager.Renderable;

        /// <summary>
        /// Area selection without an explicit root starts from the node manager's renderable, the
        /// same one CameraNode returns.
        /// </summary>
        private IRenderable SelectionRoot => NodeManager.Renderable;

        /// <summary>
        /// Holds the constant-frame-rate settings. Assigning a new value does not reach the kernel
        /// until ActivateCFR is called.
        /// </summary>
        private CFR _cfr = new CFR();
public override CFR CFR
{
    
    get => _cfr;
    set
    {
        _cfr = value;
    }
}
public override void ActivateCFR()
{
    // Pushes the stored enabled flag and threshold to the kernel, so the kernel must already
    // exist.
    _hoops3d.EnableConstantFrameRate(_cfr.Enabled, _cfr.Threshold);
}
public override void DeactivateCFR()
{
    // Turns the mode off with a zero threshold but keeps the stored settings, so a later
    // ActivateCFR restores them.
    _hoops3d.EnableConstantFrameRate(false, 0);
}

public override LOD LevelOfDetail
        {
            get
            {
                // Each read builds a fresh LOD from the kernel. In the designer a
                // default-constructed LOD is returned and assignments are ignored.
                var lod = new LOD();

                if (!_isInVSDesigner)
                {
                    lod.enabled = _hoops3d.GetLodMode();
                    lod.threshold = _hoops3d.GetLodThreshold();
                }

                return lod;
            }
            set 
            { 
                if (!_isInVSDesigner)
                {
                    _hoops3d.SetLodMode(value.enabled);
                    _hoops3d.SetLodThreshold(value.threshold);
                }
            }
        }

        /// <summary>
        /// The scene root segment. UpdateCamera reads and writes the live kernel camera through it,
        /// while the managed camera lives in _camera.
        /// </summary>
        internal Segment CameraSegment => _origSceneSeg;

        public override int CullingThreshold
        {
            get
            {
                // Reports zero in the designer, where there is no kernel to ask.
                return _isInVSDesigner ? 0 : _hoops3d.GetCullingThreshold();
            }
            set
            {
                if (!_isInVSDesigner)
                    _hoops3d.SetCullingThreshold(value);
            }
        }

        public override bool BackplaneCulling
        {
            get
            {
                // Outside the designer the cached flag is refreshed from the scene segment's
                // heuristics on every read, so the kernel's value wins over the last one set. In
                // the designer the last value set is returned.
                if (!_isInVSDesigner)
                    _backplaneCulling = _sceneSeg.get_HeuristicsOption("backplane cull") == "on";
                return _backplaneCulling;
            }
            set
            {
                _backplaneCulling = value;
                if (!_isInVSDesigner)
                    _sceneSeg.Heuristics = _backplaneCulling ? "backplane cull = on" : "backplane cull = off";
            }
        }

        private bool _occlusionCulling;
        public override bool OcclusionCulling
        {
            get => _occlusionCulling;
            set
            {
                _occlusionCulling = value;
                if (!_isInVSDesigner)
                {
                    // Occlusion culling is enabled only when it is requested and the kernel driver
                    // is not "direct3d". The requested flag is kept in either case, so the getter
                    // reports the request rather than the kernel state.
                    _hoops3d.EnableOcclusionCulling(_occlusionCulling && _hoops3d.Driver != "direct3d");
                }
            }
        }

        /// <summary>
        /// Defaults to true, selecting segment-level display lists. The kernel option is written
        /// only when the setter runs; false selects geometry-level lists.
        /// </summary>
        private bool _sdl = true;
        public override bool SDL
        {
            get => _sdl;
            set
            {
                _sdl = value;
                if (!_isInVSDesigner)
                {
                    if (_sdl)
                        _sceneSeg.RenderingOptions = "display lists=segment";
                    else
                        _sceneSeg.RenderingOptions = "display lists=geometry";
                }
            }
        }

        private bool _backplaneCulling;
        private bool _displayStatistics;
        
        public override bool DisplayStatistics
        {
            get
            {
                // Outside the designer the cached flag is re-read on every get from the view
                // segment's "display statistics" driver option.
                if (!_isInVSDesigner)
                    _displayStatistics = _viewSeg.get_DriverOption("display statistics") == "on";
                return _displayStatistics;
            }
            set
            {
                _displayStatistics = value;
                if (!_isInVSDesigner)
                    _viewSeg.DriverOptions = _displayStatistics ? "display statistics" : "no display statistics";
            }

        }

        public override bool AntialiasCapable
        {
            get
            {
                bool b;
                if (_isInVSDesigner)
                    b = false;
                else
                    b = _hoops3d.IsAntialiasCapable;
                return b;
            }
        }

        public override string DriverVersion
        {
            get
            {
                string b;
                if (_isInVSDesigner)
                    b = string.Empty;
                else
                    b = _hoops3d.DriverVersion;
                return b;
            }
        }

        public override int ZBufferDepth
        {
            get
            {
                int b;
                if (_isInVSDesigner)
                    b = 0;
                else
                    b = _hoops3d.ZBufferDepth;
                return b;
            }
        }

        /// <summary>
        /// Reports zero in the designer, before the kernel is created, and after Dispose has
        /// cleared it.
        /// </summary>
        public override float FPS
        {
            get
            {
                if (_isInVSDesigner)
                    return 0f;
                if (_hoops3d != null)
                    return _hoops3d.FPS;
                return 0f;
            }
        }

        public override long MemAlloc => SystemManager.MemAllocated;

        public override long MemUsed => SystemManager.MemUsed;

        /// <summary>
        /// Read once from the 2D graphics settings when the instance is created. Later settings
        /// changes do not alter the threshold this control reports.
        /// </summary>
        private int _textGreeking =
            Core.Settings.Settings.Common.GraphicsSettings2D.TextGreekingLimit;

        public override int TextGreekingThreshold => _textGreeking;

        /// <summary>
        /// Created by InitMe through HoopsLoader and set to null in Dispose. Several members check
        /// it for null, but others, such as AnimateCamera, IsCubeActive and the selection methods,
        /// call it directly and so need Init to have completed.
        /// </summary>
        protected Hoops3d _hoops3d;

        /// <summary>
        /// The kernel needs the window handle, so it is not created here; Init builds it later from
        /// the two values stored below. In the designer the constructor stops right after enabling
        /// resize redraw and all-painting-in-WM_PAINT, so no node manager or mouse handlers are set
        /// up.
        /// </summary>
        protected HoopsControl(DriverType driver, AntialiasingType antialias)
        {
            Id = Guid.NewGuid ();
            

            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);

            if (_isInVSDesigner == true)
                return;

            CreateVirtualEnvironmentInherits();
            _init_antialias = antialias;
            _init_driver = driver;

            InitNodeManager();

            this.LogConstructor();
            // Both handlers drive the navigation cube and return NOT_HANDLED, so other handlers
            // still receive the same mouse events.
            on_MouseMove += HoopsControl_on_MouseMove;
            on_MouseDown += HoopsControl_on_MouseDown;
        }

        /// <summary>
        /// All cleanup, base.Dispose included, runs only while a kernel exists. A second call, or a
        /// call on a control that never finished Init, logs and skips the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.LogDispose(disposing);

            if (_hoops3d != null)
            {
                _hoops3d.Dispose();
                _hoops3d = null;

                _edgeHighlightStyle.Dispose();
                _highlightStyle.Dispose();
                _selectionStyle.Dispose();
                _markerHighlightStyle.Dispose();
                // The metageometry style is removed from the loading context's style cache by its
                // ID before it is disposed, so the cache no longer holds it.
                LoadingContext.StyleCache.Remove(_metageomStyle.ID);
                _metageomStyle.Dispose();
                DefaultGeometryStyle.Dispose();

                _selectionStyle = _highlightStyle = _edgeHighlightStyle = _markerHighlightStyle = _metageomStyle = DefaultGeometryStyle = null;

                _SphereModelSegment = _hemiSphereModelSegment = null;

                // Every node and geometry gets InternalId 0, dropping its link to a kernel key
                // that no longer exists once the kernel is disposed.
                NodeManager.AllSubNodesWithThis().ForEach(n =>
                {
                    n.InternalId = 0;
                    foreach (Geometry1 g in n.Geometries)
                        g.InternalId = 0;
                });

                base.Dispose(disposing);
                _delayedSelection.Clear();
                _selectionStyleKeys.Clear();

                // Undoes the two event registrations made at the end of InitMe.
                EventProvider.Instance.DeRegister(NamedEvents.UI_RefreshNeeded, ForceRefresh);
                EventProvider.Instance.DeRegister(NamedEvents.GD_RefreshNeeded, ForceHoopsRefresh);
            }
            
        }

        /// <summary>
        /// Set once Init has finished. Together with _initializing it lets InitMe complete only
        /// once per control, and OnPaint draws the kernel only after it is set.
        /// </summary>
        private bool _ctrLoaded = false;
        /// <summary>
        /// World-space length of the window diagonal, measured by _GetScreenVectorLen during kernel
        /// setup.
        /// </summary>
        private float _screen;

        /// <summary>
        /// Camera read-out label, created only when RedPillMod is active during InitMe.
        /// ToggleCamera and OnCameraChanged do nothing while it is null.
        /// </summary>
        private Label _lblCamera = null;

        /// <summary>
        /// True while Init is inside InitMe. It is guarded by lock(this), so a concurrent Init
        /// returns instead of building a second kernel.
        /// </summary>
        private bool _initializing = false;

        /// <summary>
        /// Left-button state from the previous cube update. Cube hit-testing runs only while it is
        /// false.
        /// </summary>
        private bool _lastButtonDown;

        /// <summary>
        /// Builds the kernel's segment tree while holding a lock on the Hoops3d type, so kernel
        /// setup for different controls never interleaves; OnResize, UpdateCamera and
        /// OnQualityChanged take the same lock. Segments created by name between an Open and its
        /// Close are placed under the open segment. That is why the Open/Close pairs below must
        /// stay balanced and in this order.
        /// </summary>
        private void InitMe(DriverType driver, AntialiasingType antialias)
        {
            #region Hoops initialization

            lock (typeof(Hoops3d))
            {
                if (!_isInVSDesigner)
                {
                    Log.WriteSuperVerbose("Starting of HoopsControl.InitMe() ID: {0}".FormatMe(Id.ToString("N")));
                    Log.WriteSuperVerbose("HoopsControl.InitMe(): Driver - {0}, Antialias - {1}".FormatMe(driver.ToString(), antialias.ToString()));
                }

                if (RedPillMod.IsActive)
                {
                    _lblCamera = new Label { AutoSize = true, Visible = false };
                    Controls.Add(_lblCamera);
                }

                try
                {
                    // When kernel creation fails, the exception is logged, the initializing flag is
                    // cleared and the exception is passed on to the caller.
                    _hoops3d = HoopsLoader.InitializeHoopsKernel(this.Handle, driver, antialias);
                }
                catch (Exception ex)
                {
                    Log.WriteException(ex, true);
                    lock (this)
                    {
                        _initializing = false;
                    }
                    throw;
                }

                // Init segments

                _origSceneKey = _hoops3d.Scene.KeyId;
                // The scene key later becomes the node manager's InternalId and the model key the
                // scene node's, which ties both managed nodes to these kernel segments.
                _modelKey = _hoops3d.Model.KeyId;
                _viewKey = _hoops3d.View.KeyId;

                //segment scene, model, view
                _origSceneSeg = _hoops3d.Scene;
                _viewSeg = _hoops3d.View;

                _origSceneSeg.Heuristics = "polygon handedness=left";
                _origSceneSeg.SetColorMap("yellow, blue");

                // Stays open until after the two WYSIWYG construction segments are created, so
                // every segment created before the matching Close sits under the scene.
                _origSceneSeg.Open();

                _sceneSeg = _hoops3d.IncludeScene; // scene to be included

                // Face colour interpolation and dark gray edges are set on the included scene
                // segment, so content placed under it inherits them.
                _sceneSeg.RenderingOptions = "color interpolation=faces";
                _sceneSeg.Color = "edges = dark gray";
                _sceneKey = _sceneSeg.KeyId;

                // Here and below, a new segment is bound to its scene node by copying the
                // segment's key into the node's InternalId.
                _envObjSeg = new Segment("EnviromentObjects");

                _environmentObjectsNode.InternalId = _envObjSeg.KeyId;
 
                Segment ZHelpers = new Segment("ZHelpers");
                ZHelpers.RenderingOptions = "no lighting interpolation";
                // ZHelpers stays open while the key point segment, the subclass environment
                // segments and the metageometry segment are created, which places all of them
                // under it.
                ZHelpers.Open();

                _keypointSeg = new Segment("3_KeyPoints");
                _keyPointsNode.InternalId = _keypointSeg.KeyId;
                // Everything under key points starts hidden except faces, markers and lines.
                _keypointSeg.Visibility = "off, faces = on, markers = on, lines = on";

                // Creation of hoops segments
                CreateEnvironmentSegments(ZHelpers);

                _metaGeometriesSeg = new Segment("4_MetaGeometries");
                _metaGeometriesNode.InternalId = _metaGeometriesSeg.KeyId;
                // Metageometry shows only lines. Init later gives this segment the metageometry
                // style, whose own visibility adds markers.
                _metaGeometriesSeg.Visibility = "off, lines = on";

                ZHelpers.Close();

                // Manipulators segment
                this._manipulatorsSeg = new Segment("ZManipulators");
                _manipulatorsNode.InternalId = _manipulatorsSeg.KeyId;

                // Selection shadow segment
                _SelectionRootSegment = new Segment("SelectionHighlight");
                // The four overlay segments are created under SelectionHighlight. Init later
                // assigns each its shared style, and AddStyleDirect creates one include segment
                // per selected or highlighted node under them. Selection uses displacement -1 and
                // the three highlight segments -2; the marker segment also fixes the depth range
                // at (0,0).
                _SelectionRootSegment.Open();
                _selectSegment = new Segment("ZZSS")
                {
                    RenderingOptions = "general displacement = -1"
                };
                _hlSegment = new Segment("ZZHL")
                {
                    RenderingOptions = "general displacement = -2"
                };
                _hlEdgeSegment =  new Segment("ZZHL_Edges")
                {
                    RenderingOptions = "general displacement = -2, no frame buffer effects"
                };
                _hlMarkerSegment = new Segment("ZZHL_Markers") { RenderingOptions = "general displacement = -2, depth range=(0,0)"};
                _SelectionRootSegment.Close();
                

                // Construction segment

                Segment consbodyW = new Segment("VolumesWYSIWYG")
                {
                    RenderingOptions =
                        "transparency=(style=screen door, hsra=none), attribute lock=(visibility,color), hlr options = render faces, no lighting interpolation, no frame buffer effects",
                    Color =
                        "faces = ( diffuse = (r=.9 g=.9 b=.9), transmission = (r=.5 g=.5 b=.5)), edges = gray, lines = gray, text = gray",
                    Visibility = "edges=(perimeters only), faces=on, lines=on, lights=off"
                };
                Segment consBodyN = new Segment("ControlPathWYSIWYG")
                {
                    RenderingOptions = "transparency=(style=screen door, hsra=none), no frame buffer effects",
                    Color = "faces = ( diffuse = (r=.9 g=.9 b=.9), transmission = (r=.5 g=.5 b=.5))",
                    Visibility = "edges=off, faces=on, lines=off, lights=on"
                };

                _origSceneSeg.Close(); // Needed for current main segment

                //Add our new scene to SceneGraph
                NodeManager.InternalId = _origSceneKey;
                // When the manager disposes a node, the node handler's KillNode removes it from
                // the kernel.
                NodeManager.DisposeImplementation = GeometryHandlerFactory.Instance.NodeHandler.KillNode;

                // The two WYSIWYG nodes are attached by InternalId to the segments built above and
                // added to the node manager's sub-nodes. Each gets its own
                // ContentVisibilityOverride, and only the volumes node switches lights off.
                _constructionVolWYSIWYG = RootSceneNode.CreateNewNode("VolumesWYSIWYG", true);
                _constructionVolWYSIWYG.InternalId = consbodyW.KeyId;
                _constructionVolWYSIWYG.Style = DefaultGeometryStyle;
                _constructionVolWYSIWYG.ContentVisibilityOverride = GRAPH_TYPE.HDB_RENDER_PHYSICAL;
                _constructionVolWYSIWYG.LightsOff = true;
                this.NodeManager.SubNodes.Add(_constructionVolWYSIWYG);

                _constructionControlPathWYSIWYG = RootSceneNode.CreateNewNode("ControlPathWYSIWYG", true);
                _constructionControlPathWYSIWYG.InternalId = consBodyN.KeyId;
                _constructionControlPathWYSIWYG.Style = DefaultGeometryStyle;
                _constructionControlPathWYSIWYG.ContentVisibilityOverride = GRAPH_TYPE.HDB_RENDER_HIDDEN;
                this.NodeManager.SubNodes.Add(_constructionControlPathWYSIWYG);

                _constructionSeg = _hoops3d.Construction;
                // init visibility
                _constructionSeg.Visibility = "faces = on";
                // Culling, hidden surfaces, no quick moves and exclusion from bounding are set as
                // heuristics for the whole construction branch.
                _constructionSeg.Heuristics = "backplane culls,hidden surfaces,no quick moves,exclude bounding";

                _constructionNode.InternalId = _constructionSeg.KeyId;
                // Opened so that the Lines, Markers, Volumes and TopMost segments below are
                // created under the construction segment. Their nodes are then added as sub-nodes
                // of _constructionNode, so the node tree mirrors the segment tree.
                _constructionSeg.Open();

                Segment lines = new Segment("Lines")
                {
                    Visibility = "lines = on",
                    Color = "lines=red",
                    RenderingOptions = "general displacement = -2"
                };
                Segment markers = new Segment("Markers")
                {
                    Visibility = "markers=on",
                    Color = "marker=red"
                };
                Segment volumes = new Segment("Volumes")
                {
                    Visibility = "faces=on, edges=off, lines=off, markers=off"
                };
                // TopMost switches off backplane culls and hidden surfaces, so its text uses the
                // bold underlined 14-point font regardless of depth.
                Segment topmost = new Segment("TopMost")
                {
                    Heuristics = "no backplane culls,no hidden surfaces,quick moves",
                    Color = "text = black",
                    TextFont = "size=14 points, underline, bold"
                };

                _constructionLines = SceneNodeContextless.CreateNewNode("Lines");
                _constructionLines.InternalId = lines.KeyId;
                _constructionMarkers = SceneNodeContextless.CreateNewNode("Markers");
                _constructionMarkers.InternalId = markers.KeyId;
                _constructionVolumes = SceneNodeContextless.CreateNewNode("Volumes");
                _constructionVolumes.InternalId = volumes.KeyId;
                _topMostNode = SceneNodeContextless.CreateNewNode("Topmost");
                _topMostNode.InternalId = topmost.KeyId;
                _constructionNode.SubNodes.AddRange(new SceneNode[] 
                {
                    _constructionLines, 
                    _constructionMarkers,
                    _constructionVolumes,
                    _topMostNode
                });

                _constructionSeg.Close();

                // window space 
                _windowSpaceNode = SceneNode.CreateNewNode("WindowSpace", LoadingContext);
                // The two window-space segments come from the kernel rather than being created
                // here. Their nodes join the construction node, and markers are hidden in the
                // uniform one.
                _windowSpaceNode.InternalId = _hoops3d.WindowSpace.KeyId;
                _windowSpaceUniformNode = SceneNode.CreateNewNode("WindowSpaceUniform", LoadingContext);
                _windowSpaceUniformNode.InternalId = _hoops3d.WindowSpaceUniform.KeyId;
                _hoops3d.WindowSpaceUniform.Visibility = "markers=off";
                _constructionNode.SubNodes.AddRange(new SceneNode[] { _windowSpaceNode, _windowSpaceUniformNode});

                // The scene node wraps the kernel's model segment. Its renderable is made neither
                // selectable nor highlightable before it becomes the scene manager's root
                // renderable.
                _sceneNode.InternalId = _modelKey;
                var rnd = _sceneNode.Renderable;
                rnd.Selectable = false;
                rnd.Highlightable = false;
                SceneManager.RootRenderable = rnd;


                SetUpControl();

                // Render mode first, then SetUpCamera copies the kernel camera into _camera. The
                // diagonal measured next depends on that view.
                this._SetRenderMode();

                this.SetUpCamera();

                this._screen = this._GetScreenVectorLen();

                // Error dialogs are shown only when RedPillMod is active and error notification is
                // enabled in the common settings.
                SystemManager.ShowErrorDialog = RedPillMod.IsActive &&
                                                Core.Settings.Settings.Common.ErrorNotification;


                // The triad's yz-plane and xy-plane sub-segments are reached by path under the
                // kernel's axis segment and coloured red and blue.
                var ax = _hoops3d.Axis;
                var yzplane = new Segment(ax.Path + "/yzplane/x");
                var xyplane = new Segment(ax.Path + "/xyplane/z");
                yzplane.Color = "polygon=marker=line=red,text=red";
                xyplane.Color = "polygon=marker=line=blue,text=blue";

             CreateManipulatorObjects();

             // The watermark text is inserted into the window-space segment at (0.95, -0.95),
             // inside the -1..1 window range, only when both the control setting and Lamparna
             // allow it.
             if (DisplayWatermark && Lamparna.Instance.DisplayWatermark())
             {
                 Segment watermark = _hoops3d.WindowSpace;
                 watermark.Color = "text=white";
                 watermark.Visibility = "lines, edges";
                 var text = WaterMark.GetText();
                 watermark.InsertText(new MathNetPoint3(0.95f, -0.95f, 0), text);
                 watermark.TextFont = "size=20pt";
                 watermark.TextAlignment = ">v|";
             }
             // The scene is pushed with a full update before the subclass sets its default view,
             // then again with UpdateScene(false). The full render and the refresh-event
             // registrations come last, when the kernel is ready to draw.
             this.UpdateScene(true);

             this.SetDefaultCameraView();

             this.UpdateScene(false);
             this.DoRender(true);
             EventProvider.Instance.Register(NamedEvents.UI_RefreshNeeded, ForceRefresh);
             EventProvider.Instance.Register(NamedEvents.GD_RefreshNeeded, ForceHoopsRefresh);
                if (!_isInVSDesigner)
                {
                    Log.WriteSuperVerbose("Ending of HoopsControl.InitMe() ID: {0}".FormatMe(Id));
                }
            }
            #endregion // END Hoops Initialization
        }


        /// <summary>
        /// Returns at once if loading has finished or another call is initializing. If InitMe
        /// throws, it clears _initializing and rethrows, so a later Init can try again. Once the
        /// segments exist, each overlay segment and the metageometry segment receives its shared
        /// style by internal ID, and the ACAD line styles are registered on the scene segment.
        /// </summary>
        protected override void Init(bool nowindow)
        {
            base.Init(nowindow);

            lock (this)
            {
                if (this._ctrLoaded || this._initializing) return;
                _initializing = true;

            } // lock (this)


            InitMe(_init_driver, _init_antialias);

            // Must follow InitMe. The shared styles are refreshed against the new kernel before
            // their internal IDs are set on the segments below.
            UpdateSelectionStyles();

            var handler = GeometryHandlerFactory.Instance.NodeHandlerImpl;
            handler.Open(_selectSegment.KeyId);
            handler.SetStyle(_selectionStyle.InternalId);
            handler.Close();

            handler.Open(_hlSegment.KeyId);
            handler.SetStyle(_highlightStyle.InternalId);
            handler.Close();

            handler.Open(_hlEdgeSegment.KeyId);
            handler.SetStyle(_edgeHighlightStyle.InternalId);
            handler.Close();

            handler.Open(_hlMarkerSegment.KeyId);
            handler.SetStyle(_markerHighlightStyle.InternalId);
            handler.Close();

            handler.Open(_metaGeometriesSeg.KeyId);
            handler.SetStyle(_metageomStyle.InternalId);
            handler.Close();

            DefineACADLines();

            lock (this)
            {
                this._ctrLoaded = true;
                _initializing = false;

            } // lock (this)
            // A control initialized with nowindow stops redrawing. If redrawing was already off,
            // it stays off.
            if (this.AllowRedraw)
            {
                this.AllowRedraw = !nowindow;

            }
        }

        /// <summary>
        /// Re-applies visibility and rendering options to the five shared styles. Init calls it
        /// after InitMe, and OnSettingsChanged calls it again whenever the scene is attached.
        /// </summary>
        private void UpdateSelectionStyles()
        {
            var handler = GeometryHandlerFactory.Instance.NodeHandler;
            handler.UpdateSharedStyle(this, _hoops3d, null, _selectionStyle, string.Empty, "attribute lock = color = (faces = diffuse, lines= diffuse, markers=diffuse, text = diffuse)", false);
            handler.UpdateSharedStyle(this, _hoops3d, null, _highlightStyle, "edges=perimeters only", "attribute lock = (visibility = (edges), color = (faces = (diffuse,emission), lines = diffuse, text = diffuse)), no frame buffer effects", false);
            handler.UpdateSharedStyle(this, _hoops3d, null, _edgeHighlightStyle, "edges=on", "attribute lock = (visibility = (edge, line), color = (edge = diffuse, lines=diffuse)), no frame buffer effects", false);
            handler.UpdateSharedStyle(this, _hoops3d, null, _markerHighlightStyle, "off, markers=on", "attribute lock = (visibility = (marker), color = (marker = diffuse))", false);
            handler.UpdateSharedStyle(this, _hoops3d, null, _metageomStyle, "off, markers=on, lines = on", "", false);
        }


        private void ForceRefresh(object sender, EPEventArg e)
        {
        }

        private void ForceHoopsRefresh(object sender, EPEventArg e)
        {
            // Handler for GD_RefreshNeeded. It does nothing once Dispose has cleared the kernel.
            _hoops3d?.FullUpdate();
        }

        /// <summary>
        /// Called in InitMe and again by OnSettingsChanged. The base version creates nothing.
        /// </summary>
        protected virtual void CreateManipulatorObjects()
        {
        }

        /// <summary>
        /// Called in InitMe while the ZHelpers segment is open, with that segment passed as the
        /// parent. The base version creates nothing.
        /// </summary>
        protected virtual void CreateEnvironmentSegments(Segment parentSegment)
        {
        }

        /// <summary>
        /// In the designer, only a placeholder frame and text are drawn. Once loaded with redrawing
        /// allowed, a BackgroundImage replaces kernel drawing entirely, and a minimized form skips
        /// drawing.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_isInVSDesigner == true)
            {
                using (var brush = new SolidBrush(Color.Black))
                {
                    var rect = new Rectangle(2, 2, Width - 4, Height - 4);
                    e.Graphics.DrawRectangle(Pens.Black, rect);
                    e.Graphics.DrawString("HoopsControl v Dizajneru", new Font("Tahoma", 11), brush, 10, 40);
                }
                return;
            }

            if ((this._ctrLoaded) & this.AllowRedraw)
            {
                if (BackgroundImage != null)
                {
                    e.Graphics.DrawImage(BackgroundImage, new Rectangle(0, 0, Width, Height));
                    return;
                }

                if ((_hoops3d!=null) && (IsMinimized() == false))
                {
                    // With focus, Aero composition on and no forced full update, an incremental
                    // kernel update is enough. Every other case redraws fully.
                    if ((Focused) && Core.Utils.Utils.AeroEnabled && (ForceFullUpdate == false))
                    {
                        _hoops3d.Update();
                    }
                    else
                    {
                        _hoops3d.FullUpdate();
                    } // endIf aero
                } // endIf _ctrLoaded

                return;
            }
            // Until initialization completes, or while redrawing is off, the client area is filled
            // gray inside a 2-pixel margin.
            using (var brush = new SolidBrush(Color.Gray))
            {
                var rect = new Rectangle(2, 2, Width - 4, Height - 4);
                e.Graphics.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// Outside the designer the background is never erased, which leaves the whole surface to
        /// OnPaint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (_isInVSDesigner == true)
            {
                base.OnPaintBackground(pevent);
            }
        }

        protected override void OnSettingsChanged(object sender, EPEventArg e)
        {
            base.OnSettingsChanged(sender, e);
            if (Scene.Attached)
            {
                CreateManipulatorObjects();
                UpdateSelectionStyles();
            }
        }

        /// <summary>
        /// After the base resize, every node in the manager's tree is told the window size changed,
        /// then a full render follows. This happens under the Hoops3d lock and only while a kernel
        /// exists.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            lock (typeof(Hoops3d))
            {
                if (_hoops3d != null)
                {
                    var handler = GeometryHandlerFactory.Instance.NodeHandler;
                    foreach (var node in NodeManager.AllSubNodes())
                        handler.OnWindowSizeChanged(node);
                    Render(true);
                }
            }
        }

        public override void UpdateCamera(bool smooth, bool camonly, bool blockRender)
        {
            // The requested camera is _camera; the camera currently shown is CameraSegment.Camera.
            // A smooth update animates from the second to the first, and a direct one copies the
            // values across.
            var camera = (CameraBase)_camera;
            lock (typeof(Hoops3d))
            {
                // A camera whose position equals its target has no view direction. The method
                // returns here, skipping the debug message and the base update.
                if (camera.Position == camera.Target)
                    return;

            // Manipulator visibility is pushed before a smooth move and popped after it, so the
            // pair must stay balanced.
            if (smooth && !camonly)
                PushManipulatorsVisibility(true);

            if (smooth && !camonly)
                {
                    var target = new Vector3Animator();
                    var dir = new QuaternionAnimator();
                    var fieldH = new FloatAnimator();
                    var fieldV = new FloatAnimator();

                    // Decompose extracts the rotation of the old look-at matrix times the inverse
                    // of the new one. The inverse of that quaternion is the end value of a
                    // rotation animation that starts at identity.
                    var oldOrientation = MathNetMatrix4x4.LookAtLH(
                        (MathNetVector3)CameraSegment.Camera.Target, (MathNetVector3)CameraSegment.Camera.Position, CameraSegment.Camera.Up);
                    var newOrientation = MathNetMatrix4x4.LookAtLH((MathNetVector3)camera.Target, (MathNetVector3)camera.Position, camera.Up);
                    var upVector = CameraSegment.Camera.Up;
                    // Offset from the old target to the old position. Each frame it is rotated by
                    // the animated quaternion and added to the animated target, so the camera
                    // keeps its starting distance from the target while it turns.
                    var toTarget = (CameraSegment.Camera.Position - CameraSegment.Camera.Target).ToVector3();

                    var m = oldOrientation * newOrientation.Inverse();
                    MathNetVector3 unusedS = default(MathNetVector3), unusedP = default(MathNetVector3);
                    var unusedQ = default(Quaternion);
                    m.Decompose(ref unusedS, ref unusedQ, ref unusedP);
                    unusedQ = unusedQ.Inverse();

                    // All four animators share this smoothness. The loop stops when the rotation
                    // animator finishes, whatever the state of the other three.
                    const float smoothness = 0.35f;

                    target.Start((MathNetVector3)CameraSegment.Camera.Target, (MathNetVector3)camera.Target, smoothness);
                    dir.Start(Quaternion.Identity, unusedQ, smoothness);
                    fieldH.Start(CameraSegment.Camera.Width, camera.Width, smoothness);
                    fieldV.Start(CameraSegment.Camera.Height, camera.Height, smoothness);

                    var time = new Stopwatch();
                    time.Start();
                    double elapsed = time.Elapsed.TotalMilliseconds;

                    // The loop runs on the calling thread and renders each frame incrementally, so
                    // the call returns only when the animation ends.
                    while (dir.IsAnimating)
                    {
                        // Frame time in seconds, measured with the stopwatch. For example, 16 ms
                        // between two passes gives 0.016.
                        var timeDelta = (float) (((time.Elapsed.TotalMilliseconds) - elapsed)/1000);
                        elapsed = time.Elapsed.TotalMilliseconds;

                        target.Update(timeDelta);
                        dir.Update(timeDelta);
                        fieldH.Update(timeDelta);
                        fieldV.Update(timeDelta);

                        CameraSegment.Camera.Position = (MathNetPoint3)(target.ResultValue + MathNetVector3.Transform(toTarget, dir.ResultValue));
                        CameraSegment.Camera.Target = (MathNetPoint3)target.ResultValue;
                        CameraSegment.Camera.Up = MathNetVector3.Transform(upVector, dir.ResultValue);
                        CameraSegment.Camera.Width = fieldH.ResultValue;
                        CameraSegment.Camera.Height = fieldV.ResultValue;

                        UpdateCubeCamera();

                        DoRender(false);
                    }

                    // The animated result is copied back into the managed camera. After a smooth
                    // move, _camera therefore holds what the kernel shows rather than the exact
                    // values requested.
                    camera.Position = CameraSegment.Camera.Position;
                    camera.Target = CameraSegment.Camera.Target;
                    camera.Up = CameraSegment.Camera.Up;
                    camera.Width = CameraSegment.Camera.Width;
                    camera.Height = CameraSegment.Camera.Height;

                    PopManipulatorsVisibility();
                }
                else
                {
                    // Nonsmooth update, simply set camera
                    CameraSegment.Camera.Position = camera.Position;
                    CameraSegment.Camera.Target = camera.Target;
                    CameraSegment.Camera.Up = camera.Up;
                    CameraSegment.Camera.Width = camera.Width;
                    CameraSegment.Camera.Height = camera.Height;

                    UpdateCubeCamera();
                }

                // Parsed as (!smooth | camonly) && !blockRender. A full smooth move has already
                // rendered every frame, so only direct or camera-only updates render here, and
                // never when blockRender is set.
                if (!smooth | camonly && !blockRender)
                {
                    DoRender(false);
                }
            }

            OnDebugMessage(_camera.ToString());

            BaseUpdateCamera(smooth, camonly, blockRender);
        }

        /// <summary>
        /// Places the cube camera 30 units from the origin along the view direction, using the same
        /// up vector. For example, a position of (0,0,10) and a target of (0,0,0) give a cube
        /// camera at (0,0,30).
        /// </summary>
        private void UpdateCubeCamera()
        {
            if (IsCubeActive())
            {
                var cameraDir = CameraSegment.Camera.Position - CameraSegment.Camera.Target;
                cameraDir.Normalize();
                cameraDir *= 30;
                _hoops3d.UpdateCubeCamera((MathNetPoint3)cameraDir, (MathNetPoint3)MathNetVector3.Zero, CameraSegment.Camera.Up);
            }
        }

        protected override bool IsCubeActive()
        {
            return _hoops3d.CubeVisible;
        }

        protected override int GetCubeWindowSize()
        {
            return _hoops3d.CubePixelSize;
        }

        /// <summary>
        /// Gives subclasses access to GraphicsControl_New.UpdateCamera without this class's
        /// kernel-side steps.
        /// </summary>
        protected void BaseUpdateCamera(bool smooth, bool camonly, bool blockRender)
        {
            base.UpdateCamera(smooth, camonly, blockRender);
        }

        /// <summary>
        /// After notifying the kernel, refreshes the camera read-out label from the kernel camera
        /// when that label exists and is visible.
        /// </summary>
        public override void OnCameraChanged()
        {
            _hoops3d.OnCameraChanged();

            if (_lblCamera != null && _lblCamera.Visible)
            {
                MathNetPoint3 position = new MathNetPoint3();
                MathNetPoint3 target = new MathNetPoint3();
                MathNetVector3 up = new MathNetVector3();
                float field_h = 0;
                float field_v = 0;
                _hoops3d.GetCamera(ref position, ref target, ref up, ref field_h, ref field_v);

                _lblCamera.Text = "pos={0} tar={1} up={2} field={3}x{4}".FormatMe(position, target, up, field_h, field_v);
            }
        }

        /// <summary>
        /// Draws only when redrawing is allowed, the form is not minimized and a kernel exists. A
        /// full render forces FullUpdate; otherwise the kernel updates incrementally.
        /// </summary>
        protected override void DoRender(bool fullRender)
        {
            if (this.AllowRedraw && IsMinimized() == false && _hoops3d != null)
            {
                if (fullRender)
                {
                    _hoops3d.FullUpdate();
                }
                else
                {
                    _hoops3d.Update();
                }
            }
        }

        private void InnerRender(object full)
        {
        }

        /// <summary>
        /// Does nothing unless the label was created during InitMe. Otherwise it flips the label's
        /// visibility and redraws fully so the change shows.
        /// </summary>
        public override void ToggleCamera()
        {
            if (_lblCamera != null)
            {
                 _lblCamera.Visible = !_lblCamera.Visible;
                DoRender(true);
            }
        }

        /// <summary>
        /// Copies the kernel camera into the managed camera's fields by reference, then runs the
        /// base setup. SynchronizeCamera performs the opposite copy.
        /// </summary>
        public override void SetUpCamera()
        {
            if (_hoops3d != null)
            {
                var camera = (CameraBase)_camera;
                _hoops3d.GetCamera(
                    ref camera.Position, 
                    ref camera.Target, 
                    ref camera.Up,
                    ref camera.Width, 
                    ref camera.Height);

                OnDebugMessage(_camera.ToString());
            }

            base.SetUpCamera();
        }

        /// <summary>
        /// Writes the managed camera's position, target, up and field into the kernel. Without a
        /// kernel, nothing happens.
        /// </summary>
        public override void SynchronizeCamera()
        {
            var camera = (CameraBase)_camera;
            if (_hoops3d != null)
                _hoops3d.SetCamera(
                    camera.Position, 
                    camera.Target, 
                    camera.Up,
                    camera.Width, 
                    camera.Height);      
        }

        /// <summary>
        /// Creates the camera only once; later calls keep the existing instance.
        /// </summary>
        protected override void CreateCamera()
        {

            if (_camera == null)
                _camera = new HoopsCamera(this);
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

        public override void SetBackGroundColor(FlexColor main, FlexColor minor)
        {
            _hoops3d.SetBackgroundColor(main, minor);
        }

        public override void AdjustNavigationElements(bool axisTriadVisible, bool navigationCubeVisible)
        {
            // The axis triad size is always reset to 125 pixels before the two visibility flags
            // are applied.
            _hoops3d.AxisPixelSize = 125;
            _hoops3d.AxisVisible = axisTriadVisible;
            _hoops3d.CubeVisible = navigationCubeVisible;
        }


        /// <summary>
        /// Synthesizes a button-less mouse-wheel event at the given point with the given delta and
        /// lets the kernel zoom, then raises OnZoom.
        /// </summary>
        protected override void DoZoomToPoint(int delta, Point point)
        {
            var args = new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, delta);
            _hoops3d.OnMouseWheel(args);
            this.OnZoom();
        }

        public override void ShowRenderableTreeForm(bool sceneonly)
        {
            // Opens a non-modal tree window for this control and returns at once.
            var hoopsTree = new HoopsTree(this, false);
            hoopsTree.Show();
        }


        #region Selecting

        /// <summary>
        /// The raw list from the private overload is discarded. Callers get the deduplicated list,
        /// with transfer selection resolved.
        /// </summary>
        public override IEnumerable<IRenderable> SelectByMouse(IRenderable ir, MathNetPoint3 WindowPos)
        {
            RenderableList rawResult, result;
            SelectByMouse(ir, WindowPos, out rawResult, out result);
            return result;
        }

        public override IEnumerable<IRenderable> SelectByRay(IRenderable ir, Ray ray)
        {
            RenderableList rawResult, result;
            SelectByRay(ir, ray, out rawResult, out result);
            return result;
        }

        /// <summary>
        /// A null root falls back to the node manager's renderable. A detached root gives null, and
        /// a rectangle that is empty within 1e-05 gives an empty list without asking the kernel.
        /// </summary>
        public override RenderableList SelectByArea(IRenderable ir, Rect winRect)
        {
            if (ir == null)
                ir = SelectionRoot;

            if (!ir.Attached)
                return null;

            if (winRect.IsEmpty(1e-05f))
                return new RenderableList();

                Segment inSeg = new Segment(ir.GS_ID);

            var ret = new RenderableList();
            // Each selected segment is resolved upward to its owning renderable, following
            // TransferSelection. Results are not deduplicated, so one renderable can appear more
            // than once.
            foreach (var s in _hoops3d.ComputeSelection(inSeg, winRect))
            {
                IRenderable sir = RecurseGetSelection(inSeg, s, true);
                if (sir != null)
                    ret.Add(sir);
            }

            return ret;

        }

        /// <summary>
        /// The pick is computed against the view segment from the window position's x and y.
        /// </summary>
        private void SelectByMouse(IRenderable ir, MathNetPoint3 winPos, out RenderableList rawResult, out RenderableList result)
        {
            var selectionList = _hoops3d.ComputeSelection(_viewSeg, winPos.ToPoint2());
            ProcessSelection(selectionList, out rawResult, out result);
        }

        private void SelectByRay(IRenderable ir, Ray ray, out RenderableList rawResult, out RenderableList result)
        {
            var selectionList = _hoops3d.ComputeSelection(_viewSeg, ray);
            ProcessSelection(selectionList, out rawResult, out result);
        }

        /// <summary>
        /// Handles selection update and returns suitable renderables at the same time
        /// </summary>
        /// <param name="selectionList">list of included segments for lower nodes</param>
        /// <param name="rawResult">first selection list</param>
        /// <param name="result">second selection list</param>
        private void ProcessSelection(List<QUADATO.Harness.Hoops.Selection> selectionList, out RenderableList rawResult, out RenderableList result)
        {
            rawResult = new RenderableList();
            result = new RenderableList();
            // An empty kernel selection leaves both lists empty.
            if (selectionList.Count <= 0)
                return;

 

            IRenderable sr;

        var seg = _viewSeg;

            // There can be more parts of one renderable geometry - e.g. ContentLine geometry construct 
            // from more HOOPS3D polylines - meaning many selection events. We need to sort these
            // before processing
            //
            // per one segment keep only the first selection
            var selSegments = new List<QUADATO.Harness.Hoops.Selection>();
            var selSegmentsPath = new List<string>();
            // Keeps the first hit for each segment path, in kernel order. For example, hits on
            // paths A, B, A keep A and B.
            for (int m = 0; m < selectionList.Count; m++)
            {
                if (!selSegmentsPath.Contains(selectionList[m].segment.Path))
                {
                    selSegmentsPath.Add(selectionList[m].segment.Path);
                    selSegments.Add(selectionList[m]);
                }
            }

            // result follows TransferSelection upward and holds each renderable at most once, with
            // the subentity details of its first hit.
            foreach (var s in selSegments)
            {
                sr = RecurseGetSelection(seg, s.segment, true);
                if ((sr != null) && ((result.Contains(sr)) == false))
                {
                    // Set additional information about subentity
                    sr.SubEntity = new RenderableSubEntity(
                        s.plane, 
                        s.position, 
                        s.points, 
                        s.offsets);

                    sr.SubEntity.Edge = s.edge;
                    // Null when none of the node's geometries carries the hit geometry's key. The
                    // cast requires every resolved renderable to be a BaseRenderable_New.
                    sr.SubEntity.Geometry = ((BaseRenderable_New)sr).Node.Geometries.FirstOrDefault(g => g.InternalId == s.geometry.KeyId);

                 result.Add(sr);
                }
            }


            // rawResult keeps the renderable owning each hit segment without following
            // TransferSelection, so it holds one entry per segment, duplicates included. SubEntity
            // is set on the same objects as in the first loop, so a renderable reached in both
            // ends up with this loop's values.
            foreach (var s in selSegments)
            {
                sr = RecurseGetSelection(seg, s.segment, false);
                if (sr != null)
                {
                    // Set additional information about subentity
                    sr.SubEntity = new RenderableSubEntity(
                        s.plane, s.position, s.points, s.offsets);

                    sr.SubEntity.Edge = s.edge;
                    sr.SubEntity.Geometry = ((BaseRenderable_New)sr).Node.Geometries.FirstOrDefault(g => g.InternalId == s.geometry.KeyId);

                    rawResult.Add(sr);
                }
            }

        }

        /// <summary>
        /// Walks from s up through its parent segments. It returns null on reaching the root's key
        /// or running out of parents; otherwise it returns the renderable of the first segment
        /// whose key is in the node cache.
        /// </summary>
        private IRenderable RecurseGetSelection(Segment root, Segment s, bool resolveTransferSel)
        {
            while (true)
            {
                if (s == null)
                    return null;

                var key = s.KeyId;
                if (key == root.KeyId)
                    return null;

                var node = LoadingContext.NodeCache.FindByKey(key);
                if (node != null)
                {
                    IRenderable ir = node.Renderable;

                    // The walk stops here unless both the renderable's TransferSelection and
                    // resolveTransferSel are true, in which case it continues to the parent
                    // segment.
                    if (!(ir.TransferSelection & resolveTransferSel))
                        return ir;
                }

                s = s.Parent;
            }
        }

        protected override void innerSelectByMouse(MathNetPoint3 winPos, out RenderableList rawResult, out RenderableList result)
        {
            SelectByMouse(SelectionRoot, winPos, out rawResult, out result);
        }

        /// <summary>
        /// Hit-tests the navigation cube only when the previous event had no button down and the
        /// cube is visible.
        /// </summary>
        private void UpdateCubeControl(MathNetPoint3 winPos, bool buttonDown)
        {
            // process mouse 
            
            if (!_lastButtonDown && IsCubeActive())
            {
                var resultString = _hoops3d.UpdateCubeHighlight(winPos.ToPoint2(), Size.Width, Size.Height);
                var segment = ParseCubeSegment(resultString);
                // A press over a cube face switches to the standard view whose ViewMode value
                // equals the cube segment number and animates to it. It then clears the highlight
                // and resets the button state, so the next event is processed again.
                if (buttonDown && segment != NavigationCubeSegment.None)
                {
                    Camera.SetUpSTDView((ViewMode)segment);
                    Camera.Update(true, true);
                    _hoops3d.ClearCubeHighlight();
                    _lastButtonDown = false;
                    return;
                }
                else
                {
                    // Hovering, or pressing outside the cube faces, only refreshes the camera,
                    // without smoothing and camera-only.
                    Camera.Update(false, true);
                }
            }

            // After a press that did not hit a cube face, later events skip cube hit-testing until
            // one arrives with the button released.
            _lastButtonDown = buttonDown;
        }

        /// <summary>
        /// Reads the third underscore-separated part of the kernel's highlight result as the
        /// segment number. A result with fewer than three parts, or a non-numeric third part, gives
        /// None.
        /// </summary>
        private NavigationCubeSegment ParseCubeSegment(string highLightResult)
        {
            var parts = highLightResult.Split('_');
            int segmentIndex;
            
            if (parts.Length > 2 && int.TryParse(parts[2], out segmentIndex))
            {
                return (NavigationCubeSegment)segmentIndex;
            }

            return NavigationCubeSegment.None;
        }

        private EventResult HoopsControl_on_MouseMove(object sender, FMouseEventArgs E)
        {
            UpdateCubeControl(E.WindowLoc, E.LButton);
            return EventResult.NOT_HANDLED;
        }

        private EventResult HoopsControl_on_MouseDown(object sender, FMouseEventArgs E)
        {
            UpdateCubeControl(E.WindowLoc, E.LButton);
            return EventResult.NOT_HANDLED;
        }

        protected override RenderableList innerSelectByArea(Rect winRect)
        {
            return SelectByArea(SelectionRoot, winRect);
        }

        #endregion

        public override void BeginShellSelection()
        {
            // Begin and end are forwarded to the kernel unchanged and are meant to be called as a
            // pair.
            _hoops3d.BeginShellSelection();
        }

        public override void EndShellSelection()
        {
            _hoops3d.EndShellSelection();
        }

        #region Manipulator Scaling

        /// <summary>
        /// Maps the window corners (-1,-1) and (1,1) to world space through the included scene
        /// segment and returns their distance, which is the world length of the window diagonal for
        /// the current view.
        /// </summary>
        private float _GetScreenVectorLen()
        {
            var pIn = new MathNetPoint3(-1f, -1f, 0);
            var pIn2 = new MathNetPoint3(1, 1f, 0);

            var pos1 = _sceneSeg.WindowToWorld(pIn);
            var pos2 = _sceneSeg.WindowToWorld(pIn2);

            var vect = new MathNetVector3(pos1, pos2);
            return vect.Length;
        }

        /// <summary>
        /// Maps a manipulator size to a uniform scale factor, from 0.25 for Tiny to 2.0 for XXL.
        /// Any unlisted value gives 1.0.
        /// </summary>
        protected virtual float ToManScaleRatio(ManipSize manSize)
        {
            switch (manSize)
            {
                case ManipSize.Tiny:
                    return 0.25f;
                case ManipSize.Small:
                    return 0.5f;
                case ManipSize.Medium:
                    return 1.0f;
                case ManipSize.Large:
                    return 1.5f;
                case ManipSize.XXL:
                    return 2.0f;
            }
            return 1.0f;
        }
        #endregion
        #region Workaround for old manipulators

        /// <summary>
        /// Returns early only when the visibility already matches and the given translation equals
        /// the current one, so a call without a translation always reapplies the segment options.
        /// The cast to R3DManipulator is used only when showing with a translation.
        /// </summary>
        [Obfuscation(Exclude = true)]
        protected override void ShowManipulator(IManipulator m, MathNetVector3? transl, bool on)
        {
            if ((m.Visible == on) && transl.HasValue && (transl.Value == m.Translation))
                return;

            var mh = m as R3DManipulator;
            m.Visible = on;
            if (on)
            { 
                if (transl.HasValue) mh.Node.Translation = transl.Value; // Reset manipulator transformation
            }

            Segment ms = new Segment(m.GS_ID);

            if (on)
            {
                ms.EdgeWeight = 2;
                ms.RenderingOptions = "no attribute lock";
                ms.Visibility = "faces=on, lights=on, lighting=(edges = off,faces = on)";
                return;
            }

            // A hidden manipulator turns everything off and locks visibility. Showing it sets "no
            // attribute lock" again and turns faces and lights back on.
            ms.Visibility = "everything=off";
            ms.RenderingOptions = "attribute lock=visibility";
        }

        #endregion

        private bool IsMinimized()
        {
            // A control not yet placed on a form counts as not minimized.
            return FindForm() != null && FindForm().WindowState == FormWindowState.Minimized;
        }

        #region Line styles

        /// <summary>
        /// Registers every LPattern whose name starts with "ACAD" as a line style on the scene
        /// segment, under the enum name and with its definition from GraphUtil.LineDefinitionHOOPS.
        /// Each such pattern must have an entry there, and _sceneSeg must already exist.
        /// </summary>
        private void DefineACADLines()
        {
            foreach (LPattern lp in Enum.GetValues(typeof (LPattern)))
                if (lp.ToString().StartsWith("ACAD"))
                {
                    _sceneSeg.InsertLineStyle(lp.ToString(), GraphUtil.LineDefinitionHOOPS[lp]);
                }
        }

        #endregion

        /// <summary>
        /// Gives reference to hoops engine
        /// </summary>
        /// <returns>Reference to Hoops Engine instance</returns>
        public Hoops3d GetHoops()
        {
            return _hoops3d;
        }

        #region Scene saving and preview

        /// <summary>
        /// Screenshot parameters render the whole scene at the requested size and camera and save
        /// the image, creating the target folder first. Any other parameters write the scene
        /// segment to the file and report success or failure in a message box.
        /// </summary>
        public override void SaveScene(SaveSceneParams saveParams)
        {
            var screenshotParams = saveParams as SaveScreenshotParams;
            if (screenshotParams != null)
            {
                using (var data = GetPreviewImageInternal(screenshotParams.Size, screenshotParams.Camera, Scene))
                using (var bitmap = data.GetBitmap())
                {
                    FlexIOBase.EnsureFilepathExists(saveParams.FileName);
                    data.SwapMyBytes();
                    bitmap.Save(saveParams.FileName);
                    return;
                }
            }

            if (_sceneSeg.Write(saveParams.FileName))
            {
                FlexMessageBox.Info("Model saved.");
                return;
            }

            FlexMessageBox.Error("Model saving failed.");
        }

        /// <summary>
        /// Renders at four times the requested size and resamples with bicubic interpolation. For
        /// example, a 100x80 request renders 400x320 and returns a 100x80 image.
        /// </summary>
        public override System.Drawing.Image GetPreviewImage(Size size, CameraBase cam, IRenderable rnd)
        {
            using (var data = GetPreviewImageInternal(new Size(size.Width * 4, size.Height * 4), cam, rnd))
            using (var bitmap = data.GetBitmap())
            {
                data.SwapMyBytes();
                return GraphUtil.ResampleBitmap(bitmap, size.Width, size.Height, InterpolationMode.HighQualityBicubic);
            }
        }

        /// <summary>
        /// Renders the given renderable offscreen twice through a temporary driver segment: once in
        /// colour and once as a silhouette mask. It then merges the mask into the colour data's
        /// alpha byte, and restores quality, render mode and scene visibility before returning.
        /// </summary>
        private BitmapData GetPreviewImageInternal(Size size, CameraBase cam, IRenderable rnd)
        {
            var previewSeg = new Segment("/preview");
            var image = previewSeg.InsertImage("preview", new MathNetPoint3(0f, 0f, 0f), size.Width, size.Height);

            Segment driverSeg = null;
            string driver = HoopsLoader.CheckDriver(Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver);
            // Falls back to the image driver when no display driver is available, when running
            // over Remote Desktop, or when GDI is configured; otherwise it renders through the
            // named display driver.
            if (driver == string.Empty || Core.Utils.Utils.IsRuninngOnRemoteDesktop() ||
                Core.Settings.Settings.Common.GraphicsSettings3D.DisplayDriver == DriverType.GDI)
            {
                driverSeg = new Segment("?driver/image/preview");
            }
            else
            {
                driverSeg = new Segment("?driver/" + driver + "/preview");
            }

            // The driver segment renders into the image inserted above, addressed by its key
            // written in hexadecimal, with no subscreen, border or control area.
            driverSeg.DriverOptions = string.Format("isolated, use window id = (image key = 0x{0:X}), no subscreen, no border, no control area", image.KeyId);
            driverSeg.Visibility = "geometry=off, faces=on, edges=(perimeters only), lights=(faces=on, edges=off)";
            driverSeg.RenderingOptions = "hidden surface removal algorithm=hardware z-buffer, lighting interpolation=phong, no frame buffer effects";
            driverSeg.Heuristics = "polygon handedness = left, backplane cull = off";
            driverSeg.Handedness = "right";
            driverSeg.WindowFrame = false;
            driverSeg.WindowPattern = "solid";
            driverSeg.Color = "window=(r=1 g=1 b=1)";

            // Quality is raised to Best and the mode set to shaded with edges for the capture.
            // Both are restored after the two passes.
            var oldQuality = Quality;
            Quality = Quality.Best;
            var oldRenderMode = RenderMode;
            RenderMode = RenderMode.ShadedWithEdges;

            // The preview always uses an orthographic camera built from the given camera's
            // position, target, up and field.
            driverSeg.Camera.Set(cam.Position, cam.Target, cam.Up, cam.Width, cam.Height, "orthographic");

            // Without a renderable, the whole kernel model is rendered. The processor hides
            // content before the include, and processor.Show undoes this after the capture.
            var includedSeg = rnd != null ? new Segment(rnd.GS_ID) : _hoops3d.Model;
            var processor = new PreviewSceneProcessor(includedSeg);
            processor.Hide();
            driverSeg.InsertInclude(includedSeg);

            var viewDir = new MathNetVector3(cam.Target, cam.Position).ToNormalized();
            var sideDir = viewDir.CrossProduct(cam.Up);
            // One distant light is placed from the normalized view vector, weighted 1.5, plus its
            // cross product with the up vector, so the light is offset to one side of the view
            // direction.
            driverSeg.InsertDistantLight(1.5f * viewDir + sideDir);

            UpdateScene(true);
            _hoops3d.Update(driverSeg);
            var colorData = image.GetBitmapData();

            // second pass renders a mask used as alpha channel
            driverSeg.Color = "window=(r=0 g=0 b=0), geometry=diffuse=white";
            driverSeg.Visibility = "lights=off";
            driverSeg.RenderingOptions = "attribute lock=color=geometry";
            UpdateScene(true);
            _hoops3d.Update(driverSeg);
            Render(true);
            var maskData = image.GetBitmapData();

            byte[] colors = colorData.Data;
            byte[] mask = maskData.Data;
            // Copies the first byte of each 4-byte mask pixel into the fourth byte of the matching
            // colour pixel. Both captures come from the same image, so the indices line up.
            for (int i = 0, len = colors.Length; i < len; i += 4)
                colors[i + 3] = mask[i];

            // Both temporary segments are deleted before the settings are restored. The colour
            // data returned was read before the deletion.
            driverSeg.Delete();
            previewSeg.Delete();

            Quality = oldQuality;
            RenderMode = oldRenderMode;
            processor.Show();
            UpdateScene(true);

            return colorData;
        }

        #endregion

        #region Coordinate conversions

        /// <summary>
        /// All world, window, pixel and viewpoint conversions go through the scene root segment, so
        /// they follow the main camera. Window coordinates span -1..1, as _GetScreenVectorLen
        /// assumes.
        /// </summary>
        public override MathNetPoint3 PixelToWorld(MathNetPoint3 point)
        {
            return _origSceneSeg.PixelToWorld(point);
        }

        public override MathNetPoint3 PixelToWorld(MathNetPoint3 point, Plane clipPlane)
        {
            return _origSceneSeg.PixelToWorld(point, clipPlane);
        }

        public override MathNetPoint3 PixelToWorld(MathNetPoint3 point, Ray clipRay)
        {
            return _origSceneSeg.PixelToWorld(point, clipRay);
        }

        public override MathNetPoint3 PixelToWindow(MathNetPoint3 point)
        {
            return _origSceneSeg.PixelToWindow(point);
        }

        public override MathNetPoint3 WindowToPixel(MathNetPoint3 point)
        {
            return _origSceneSeg.WindowToPixel(point);
        }

        public override MathNetPoint3 WindowToViewpoint(MathNetPoint3 point)
        {
            return _origSceneSeg.WindowToViewpoint(point);
        }

        public override MathNetPoint3 WorldToPixel(MathNetPoint3 point)
        {
            return _origSceneSeg.WorldToPixel(point);
        }

        public override MathNetPoint3 WorldToViewpoint(MathNetPoint3 point)
        {
            return _origSceneSeg.WorldToViewpoint(point);
        }

        public override MathNetPoint3 WorldToWindow(MathNetPoint3 point)
        {
            return _origSceneSeg.WorldToWindow(point);
        }

        public override MathNetPoint3 WindowToWorld(MathNetPoint3 point)
        {
            return _origSceneSeg.WindowToWorld(point);
        }

        public override double GetWindowAspectRatio()
        {
            // The aspect ratio comes from the view segment, not from the scene root used by the
            // conversions above.
            return _hoops3d.View.GetWindowAspectRatio();
        }

        #endregion

        /// <summary>
        /// Processes changes in rounds until the manager reports none. Changed nodes that are not
        /// yet created are only notified, while created nodes first get their missing sub-nodes
        /// created and are then updated through the node handler. Selection and highlight
        /// transforms are refreshed at the start of each round, and selection requests queued for
        /// uncreated nodes are replayed at the end.
        /// </summary>
        protected override void UpdateNodeManager()
        {
            var manager = NodeManager;
            NodeHandler nodeHandler = GeometryHandlerFactory.Instance.NodeHandler;
            // Only the first round drops disposed nodes. The change set is cleared right after
            // each copy, so changes raised while processing land in the next round.
            var changed = new HashSet<SceneNode>(manager.ChangedNodes.Where(n => !n.IsDisposed));
            var skipped = new HashSet<SceneNode>();
            manager.ClearChangeSetEx();

            while (changed.Any())
            {
                UpdateSelections(changed);
                var notCreated = new HashSet<SceneNode>();
                foreach (var node in changed)
                {
                    if (!node.IsCreated)
                    {
                        // A node that re-marks itself while being notified comes back in the next
                        // round and is skipped there, so it cannot keep the loop running.
                        if (!skipped.Contains(node))
                        {
                            node.RaiseOnModifyChanged();
                            notCreated.Add(node);
                        }
                    }
                    else
                    {
                        if (node.IsSubnodesChanged)
                        {
                            // Sub-nodes that are neither created nor disposed are created before
                            // their parent is updated, each told whether that parent lies under
                            // the scene.
                            node.SubNodes
                                .Where(n => !n.IsCreated && !n.IsDisposed)
                                .ForEach(n => nodeHandler.Create(this, _hoops3d, n, SceneNodeTreeManager.IsUnderScene(node)));
                        }

                        nodeHandler.Update(this, _hoops3d, node);
                    }
                }

                changed = new HashSet<SceneNode>(manager.ChangedNodes);
                manager.ClearChangeSetEx();
                skipped = notCreated;
            }

            // Queued requests are taken out before replay, so an add or remove for a node that is
            // still not created queues itself again for a later update. Replayed adds always pass
            // isMasked as false.
            if (_delayedSelection.Count > 0)
            {
                var delayed = _delayedSelection.ToList();
                _delayedSelection.Clear();
                foreach (var item in delayed)
                {
                    if (item.Item4)
                        AddStyle(item.Item1, item.Item2, item.Item3, false);
                    else
                        RemoveStyle(item.Item1, item.Item2);
                }

                SelectSet.OnSelectionChanged();
                HighLightSet.OnSelectionChanged();
            }

            // Change records are cleared only after the delayed styles are applied and both
            // selection sets have been notified.
            manager.ClearChanges();
            manager.ClearChangeSetEx();
        }

        /// <summary>
        /// Key is the kernel key of the per-node include segment created by AddStyleDirect.
        /// IsMasked records which ancestor's transform that segment copies: the grandparent when
        /// masked, the parent otherwise.
        /// </summary>
        private class SelectInfo
        {
            public long Key;
            public bool IsMasked;

            public SelectInfo(long key, bool isMasked)
            {
                this.Key = key;
                this.IsMasked = isMasked;
            }
        }
        /// <summary>
        /// One include per node for selection and one for highlighting. AddStyle ignores a node
        /// that is already present, and RemoveStyle deletes the include and drops the entry.
        /// </summary>
        private readonly Dictionary<SceneNode, SelectInfo> _selectionStyleKeys = new Dictionary<SceneNode, SelectInfo>();
        private readonly Dictionary<SceneNode, SelectInfo> _highlightStyleKeys = new Dictionary<SceneNode, SelectInfo>();
        /// <summary>
        /// Each entry holds the node, the dictionary to update, the overlay segment (null for
        /// removals) and true for an add or false for a remove.
        /// </summary>
        private readonly List<Tuple<SceneNode, Dictionary<SceneNode, SelectInfo>, Segment, bool>> _delayedSelection =
            new List<Tuple<SceneNode, Dictionary<SceneNode, SelectInfo>, Segment, bool>>();
        
        /// <summary>
        /// Copies fresh transforms into the include segments of selected or highlighted nodes
        /// affected by this round. Unmasked entries follow the parent's matrix when the node, or
        /// its ancestor directly under SceneNode, changed; masked entries follow the grandparent's
        /// matrix when that grandparent changed.
        /// </summary>
        private void UpdateSelections(HashSet<SceneNode> nodes)
        {
            NodeHandlerImpl handlerImpl = GeometryHandlerFactory.Instance.NodeHandlerImpl;
            var kvs = _highlightStyleKeys.Union(_selectionStyleKeys).Where(kv => kv.Value.IsMasked).ToArray();
            var unmasked = _highlightStyleKeys.Union(_selectionStyleKeys).Where(kv => !kv.Value.IsMasked).ToArray();
            foreach (var kv in unmasked)
            {
                bool found = nodes.Contains(kv.Key);
                if (!found)
                {
                    // The first entry of Parents whose own parent is SceneNode. A change to that
                    // top-level ancestor also refreshes the include.
                    var top = kv.Key.Parents.FirstOrDefault(x => { return x.Parent == SceneNode; });
                    if (top != null)
                        found = nodes.Contains(top);
                }

                if (found)
                {
                    using (handlerImpl.OpenD(kv.Value.Key))
                        handlerImpl.SetTransform(kv.Key.Parent.NetMatrix);
                }
            }

            var kvs2 = kvs.Where(kv => nodes.Contains(kv.Key.Parent.Parent));
            kvs2.ForEach(kv =>
            {
                using (handlerImpl.OpenD(kv.Value.Key))
                    handlerImpl.SetTransform(kv.Key.Parent.Parent.NetMatrix);
            });
        }

        /// <summary>
        /// Each model-library primitive segment is created lazily under the kernel's
        /// ModelObjectLibrary on first access. The include keys below track what it currently
        /// includes.
        /// </summary>
        Segment _SphereModelSegment = null;

        internal Segment SphereModelSegment
        {
            get
            {
                if (_SphereModelSegment == null)
                {
                    _SphereModelSegment = new Segment(_hoops3d.ModelObjectLibrary.Path + "/sphere");
                    // Spheres, hemispheres, cylinders, cones and barrels include the variant
                    // matching the current quality and are refreshed when quality changes.
                    UpdateIncludePrimitive(_SphereModelSegment, Hoops3d.primitives.spheres, ref _sphereIncludeKey);
                }

                return _SphereModelSegment;
            }
        }

        Segment _hemiSphereModelSegment = null;

        internal Segment HemisphereModelSegment
        {
            get
            {
                if (_hemiSphereModelSegment == null)
                {
                    _hemiSphereModelSegment = new Segment(_hoops3d.ModelObjectLibrary.Path + "/hemisphere");
                    UpdateIncludePrimitive(_hemiSphereModelSegment, Hoops3d.primitives.hemispheres, ref _hemisphereIncludeKey);
                }

                return _hemiSphereModelSegment;
            }
        }

        Segment _cylinderModelSegment = null;

        internal Segment CylinderModelSegment
        {
            get
            {
                if (_cylinderModelSegment == null)
                {
                    _cylinderModelSegment = new Segment(_hoops3d.ModelObjectLibrary.Path + "/cylinder");
                    UpdateIncludePrimitive(_cylinderModelSegment, Hoops3d.primitives.cylinders, ref _cylinderIncludeKey);
                }

                return _cylinderModelSegment;
            }
        }

        Segment _coneModelSegment = null;

        internal Segment ConeModelSegment
        {
            get
            {
                if (_coneModelSegment == null)
                {
                    _coneModelSegment = new Segment(_hoops3d.ModelObjectLibrary.Path + "/cone");
                    UpdateIncludePrimitive(_coneModelSegment, Hoops3d.primitives.cones, ref _coneIncludeKey);
                }

                return _coneModelSegment;
            }
        }

        Segment _barrelModelSegment = null;

        internal Segment BarrelModelSegment
        {
            get
            {
                if (_barrelModelSegment == null)
                {
                    _barrelModelSegment = new Segment(_hoops3d.ModelObjectLibrary.Path + "/barrel");
                    UpdateIncludePrimitive(_barrelModelSegment, Hoops3d.primitives.barrels, ref _barrelIncludeKey);
                }
                return _barrelModelSegment;
            }
        }

        Segment _boxModelSegment = null;

        internal Segment BoxModelSegment
        {
            get
            {
                if (_boxModelSegment == null)
                {
                    _boxModelSegment = new Segment(_hoops3d.ModelObjectLibrary.Path + "/box");
                    // Box, box-C, plane and flat pin include one fixed primitive segment, which
                    // OnQualityChanged leaves alone.
                    UpdatePrimitive(_boxModelSegment, Hoops3d.primitives.box, ref _boxIncludeKey);
                }
                return _boxModelSegment;
            }
        }

        Segment _boxCModelSegment = null;

        internal Segment BoxCModelSegment
        {
            get
            {
                if (_boxCModelSegment == null)
                {
                    _boxCModelSegment = new Segment(_hoops3d.ModelObjectLibrary.Path + "/boxc");
                    UpdatePrimitive(_boxCModelSegment, Hoops3d.primitives.boxC, ref _boxCIncludeKey);
                }
                return _boxCModelSegment;
            }
        }

        Segment _planeModelSegment = null;

        internal Segment PlaneModelSegment
        {
            get
            {
                if (_planeModelSegment == null)
                {
                    _planeModelSegment = new Segment(_hoops3d.ModelObjectLibrary.Path + "/plane");
                    UpdatePrimitive(_planeModelSegment, Hoops3d.primitives.plane, ref _planeIclude);
                }
                return _planeModelSegment;
            }
        }

        Segment _flatPinModelSegment = null;

        internal Segment FlatPinModelSegment
        {
            get
            {
                if (_flatPinModelSegment == null)
                {
                    _flatPinModelSegment = new Segment(_hoops3d.ModelObjectLibrary.Path + "/flat");
                    UpdatePrimitive(_flatPinModelSegment, Hoops3d.primitives.flatpin, ref _flatPinIncludeKey);
                }
                return _flatPinModelSegment;
            }
        }

        /// <summary>
        /// A key of 0 means nothing is included yet, so the update helpers delete a previous
        /// include only when the key is non-zero.
        /// </summary>
        long _sphereIncludeKey = 0;
        long _hemisphereIncludeKey = 0;
        long _cylinderIncludeKey = 0;
        long _coneIncludeKey = 0;
        long _barrelIncludeKey = 0;
        long _boxIncludeKey = 0;
        long _flatPinIncludeKey = 0;
        long _boxCIncludeKey = 0;
        long _planeIclude = 0;

        /// <summary>
        /// Re-includes the quality variant for the five quality-dependent primitives already
        /// created, resets cylinder tessellation, then lets the node handler react for every node,
        /// all under the Hoops3d lock.
        /// </summary>
        protected override void OnQualityChanged()
        {
            lock (typeof(Hoops3d))
            {
                if (_barrelModelSegment != null)
                    UpdateIncludePrimitive(_barrelModelSegment, Hoops3d.primitives.barrels, ref _barrelIncludeKey);
                if (_coneModelSegment != null)
                    UpdateIncludePrimitive(_coneModelSegment, Hoops3d.primitives.cones, ref _coneIncludeKey);
                if (_cylinderModelSegment != null)
                    UpdateIncludePrimitive(_cylinderModelSegment, Hoops3d.primitives.cylinders, ref _cylinderIncludeKey);
                if (_hemiSphereModelSegment != null)
                    UpdateIncludePrimitive(_hemiSphereModelSegment, Hoops3d.primitives.hemispheres, ref _hemisphereIncludeKey);
                if (_SphereModelSegment != null)
                    UpdateIncludePrimitive(_SphereModelSegment, Hoops3d.primitives.spheres, ref _sphereIncludeKey);

                ChangePolycylinderQuality(Quality);

                NodeHandler handler = GeometryHandlerFactory.Instance.NodeHandler;
                foreach (SceneNode node in this.NodeManager.AllSubNodes())
                {
                    handler.OnQualityChanged(node);
                }
            }
        }

        // create segment with model object
        private void UpdateIncludePrimitive(Segment incl, List<Segment> from, ref long prevInclude)
        {
            // Quality is used as an index into the primitive's variant list, so the list needs an
            // entry for every non-negative quality value. For example, a quality value of 1
            // includes from[1].
            var quality = (int)Quality;

            // A negative quality, such as a special value below the graded ones, falls back to
            // index 2.
            if (quality < 0)
                quality = 2;

            var handlerImpl = GeometryHandlerFactory.Instance.GeometryHandlerImpl;
            var nodeHandler = GeometryHandlerFactory.Instance.NodeHandlerImpl;

            // The previous include is deleted before the new one is created in the same segment,
            // so the segment never holds two variants.
            if (prevInclude != 0)
                nodeHandler.Delete(prevInclude);

            nodeHandler.Open(incl.KeyId);
            prevInclude = handlerImpl.IncludeGeomPrimitive(from[quality].KeyId);
            nodeHandler.Close();
        }

        /// <summary>
        /// Swaps the include for a primitive with a single variant, deleting the previous include
        /// first when its key is non-zero.
        /// </summary>
        private void UpdatePrimitive(Segment incl, Segment from, ref long prevInclude)
        {
            var handlerImpl = GeometryHandlerFactory.Instance.GeometryHandlerImpl;
            var nodeHandler = GeometryHandlerFactory.Instance.NodeHandlerImpl;

            if (prevInclude != 0)
                nodeHandler.Delete(prevInclude);

            nodeHandler.Open(incl.KeyId);
            prevInclude = handlerImpl.IncludeGeomPrimitive(from.KeyId);
            nodeHandler.Close();
        }

        /// <summary>
        /// Sets the cylinder tessellation side count for the quality on both the scene and the
        /// selection root. It is skipped before InitMe has created the scene segment.
        /// </summary>
        private void ChangePolycylinderQuality(Quality q)
        {
            if (_sceneSeg == null)
                return;
            _sceneSeg.RenderingOptions = string.Format("tessellation = (cylinder = ({0}))", BaseHandler.GetNumSides(q));
            _SelectionRootSegment.RenderingOptions = string.Format("tessellation = (cylinder = ({0}))", BaseHandler.GetNumSides(q));
        }

        /// <summary>
        /// Kernel segments built by InitMe. Most of them are bound to scene nodes through
        /// InternalId, and Dispose leaves them in place.
        /// </summary>
        protected Segment _envObjSeg;
        protected Segment _viewSeg;

        protected Segment _origSceneSeg;
        protected Segment _sceneSeg;
        protected Segment _constructionSeg;
        protected Segment _keypointSeg;
        protected Segment _metaGeometriesSeg;
        protected Segment _manipulatorsSeg;

        /// <summary>
        /// Kernel keys captured in InitMe. The original scene key identifies the node manager and
        /// the model key the scene node.
        /// </summary>
        protected long _sceneKey;
        protected long _modelKey;
        protected long _viewKey;
        protected long _origSceneKey;

        /// <summary>
        /// The selection overlay root and its four children. Init assigns their styles, and
        /// AddStyleDirect creates per-node includes under the children.
        /// </summary>
        protected Segment _SelectionRootSegment;
        protected Segment _selectSegment;
        protected Segment _hlSegment;
        protected Segment _hlEdgeSegment;
        protected Segment _hlMarkerSegment;

        /// <summary>
        /// Stored by the constructor and used by Init for the deferred InitMe call.
        /// </summary>
        private DriverType _init_driver;
        private AntialiasingType _init_antialias;

        [Conditional("DEBUG")]
        private void CreateTestScene()
        {
        }

        private Style _edgeHighlightStyle = null;
        private Style _markerHighlightStyle = null;

        /// <summary>
        /// The first call creates the edge style as a copy of the highlight style and the marker
        /// style from _hlColor. Later calls update the colours in place, so the style objects Init
        /// already assigned to the overlay segments stay the same.
        /// </summary>
        protected override void InitStyles()
        {
            base.InitStyles();

            if (_edgeHighlightStyle == null)
            {
                _edgeHighlightStyle = _highlightStyle.CopyStyle(false);
                _markerHighlightStyle = new Style("hl_marker_style")
                {
                    Diffuse = (Color3)_hlColor
                };
            }
            else
            {
                _edgeHighlightStyle.Diffuse = _highlightStyle.Diffuse;
                _edgeHighlightStyle.Emissive = _highlightStyle.Emissive;
                _edgeHighlightStyle.OutlineColor = (Color3)_hlColor;
                _markerHighlightStyle.Diffuse = (Color3)_hlColor;
            }
        }
        
        protected override void SelectNode(SceneNode n)
        {
            // A node is masked when it or its parent has DefineHsr. The node must have a parent.
            var isMasked = n.HasFlag(SceneNodeFlags.DefineHsr) || n.Parent.HasFlag(SceneNodeFlags.DefineHsr);
            AddStyle(n, _selectionStyleKeys, _selectSegment, isMasked);
        }

        protected override void DeSelectNode(SceneNode n)
        {
            RemoveStyle(n, _selectionStyleKeys);
        }

        /// <summary>
        /// Edge and line geometries, or the OutlineBlackEdges render mode, use the edge overlay.
        /// Otherwise any marker geometry uses the marker overlay and is never masked, and
        /// everything else uses the plain highlight overlay.
        /// </summary>
        protected override void HighlightNode(SceneNode n)
        {
            bool isMasked = n.HasFlag(SceneNodeFlags.DefineHsr) || n.Parent.HasFlag(SceneNodeFlags.DefineHsr);
            var inclSeg = _hlSegment;
            if (
                _renderMode == RenderMode.OutlineBlackEdges ||
                n.Geometries.OfTypes<Geometry1, IWindowFixedEdgeGeometry, IZoomableEdgeGeometry>().Any() ||
                n.Geometries.OfTypes<Geometry1, IWindowFixedLineGeometry, IZoomableLineGeometry>().Any())
            {
                inclSeg = _hlEdgeSegment;
            }
            else if (n.Geometries.Any(gm => gm is MarkerGeometry))
            {
                inclSeg = _hlMarkerSegment;
                isMasked = false;
            }

            AddStyle(n, _highlightStyleKeys, inclSeg, isMasked);
        }

        protected override void DeHighlightNode(SceneNode n)
        {
            RemoveStyle(n, _highlightStyleKeys);
        }

        /// <summary>
        /// A node already in the dictionary is left untouched, so repeated selects or highlights
        /// create only one include.
        /// </summary>
        private void AddStyle(SceneNode n, Dictionary<SceneNode, SelectInfo> dict, Segment inclSegment, bool isMasked)
        {
            if (!n.IsCreated)
            {
                // Could be rendered initially with _disabledStyle
                _delayedSelection.Add(new Tuple<SceneNode, Dictionary<SceneNode, SelectInfo>, Segment, bool>(n, dict, inclSegment, true));
                return;
            }

            if (dict.ContainsKey(n))
                return;

            AddStyleDirect(n, dict, inclSegment, isMasked);
        }

        /// <summary>
        /// Creates an include segment named after the node's ID under the overlay segment and
        /// includes the node's segment there. Unmasked nodes copy the parent's matrix; masked nodes
        /// copy the grandparent's, and their include sits in a "scaleholder" scaled by the
        /// manipulator size, with scale masking and a (0,0) depth range. For example, Large scales
        /// by 1.5.
        /// </summary>
        private void AddStyleDirect(SceneNode n, Dictionary<SceneNode, SelectInfo> dict, Segment inclSegment, bool isMasked)
        {
            NodeHandlerImpl handlerImpl = GeometryHandlerFactory.Instance.NodeHandlerImpl;
            var handler = GeometryHandlerFactory.Instance.GeometryHandlerImpl;
            var key = handlerImpl.Create(inclSegment.KeyId, n.ID.ToString());
            using (handlerImpl.OpenD(key))
            {
                if (isMasked)
                {
                    handlerImpl.SetTransform(n.Parent.Parent.NetMatrix);
                    var holder = handlerImpl.CreateInOpenSegment("scaleholder");
                    using (handlerImpl.OpenD(holder))
                    {
                        handlerImpl.SetTransform(MathNetMatrix4x4.FromScale(new MathNetVector3(ToManScaleRatio(Core.Settings.Settings.Common.ManipulatorSize))));
                        handlerImpl.SetRenderingOptions("mask transform = (camera = scale, model = scale), depth range=(0,0)");
                        handler.IncludeGeomPrimitive(n.InternalId);
                    }
                }
                else
                {
                    handlerImpl.SetTransform(n.Parent.NetMatrix);
                    handler.IncludeGeomPrimitive(n.InternalId);
                }
            }
            dict[n] = new SelectInfo(key, isMasked);
        }


        /// <summary>
        /// A null node is ignored, and a node not yet created queues the removal for the next
        /// UpdateNodeManager. A node without an entry is left alone; otherwise its include segment
        /// is deleted by key and the entry removed.
        /// </summary>
        private void RemoveStyle(SceneNode n, Dictionary<SceneNode, SelectInfo> dict)
        {
            if (n == null)
                return;

            if (!n.IsCreated)
            {
                _delayedSelection.Add(new Tuple<SceneNode, Dictionary<SceneNode, SelectInfo>, Segment, bool>(n, dict, null, false));
                return;
            }

            SelectInfo key;
            if (!dict.TryGetValue(n, out key))
                return;

            NodeHandlerImpl handlerImpl = GeometryHandlerFactory.Instance.NodeHandlerImpl;

            handlerImpl.Delete(key.Key);
            dict.Remove(n);
        }
    }
}
