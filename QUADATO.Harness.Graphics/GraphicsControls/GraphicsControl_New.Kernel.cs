// The state of the graphics control base that a graphics plug-in's controls build their kernel
// scene on: the scene nodes of the view's layers (the plug-in binds each to a kernel segment),
// the render mode, the selection and highlight styles and colours, projection, designer flag,
// mouse events in view terms. Written from the plug-in's controls (part 022).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.GraphicsControls
{
    /// <summary>A mouse event of a graphics view; operators answer whether they handled it.</summary>
    public delegate EventResult FMouseEventHandler(object sender, FMouseEventArgs e);

    /// <summary>Scene nodes a view makes for its own layers, outside any loading context.</summary>
    public static class SceneNodeContextless
    {
        public static SceneNode CreateNewNode(string name) => SceneNode.CreateNewNode(name, null);
    }

    /// <summary>Scene nodes a view hangs directly under its root (helper nodes when <c>isHelper</c>).</summary>
    public static class RootSceneNode
    {
        public static SceneNode CreateNewNode(string name, bool isHelper) => SceneNode.CreateNewNode(name, isHelper);
    }

    public partial class GraphicsControl_New
    {
        /// <summary>True while a forms designer hosts the control: no kernel is started then.</summary>
        protected readonly bool _isInVSDesigner = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        /// <summary>The designer flag under the name the older (kernel-bound) 2D views use.</summary>
        protected bool __designer => _isInVSDesigner;

        protected ProjectionMode _Projection = ProjectionMode.Perspective;

        protected RenderMode _renderMode = RenderMode.Shaded;

        /// <summary>How the view draws its faces and edges; a change is applied by <see cref="_SetRenderMode"/>.</summary>
        public RenderMode RenderMode
        {
            get => _renderMode;
            set
            {
                _renderMode = value;
                _SetRenderMode();
            }
        }

        private bool _fastTransparency;

        /// <summary>Whether transparent faces are drawn the fast way (screen door); a change goes to <see cref="OnFastTransparencyChanged"/>.</summary>
        public bool FastTransparency
        {
            get => _fastTransparency;
            set
            {
                if (_fastTransparency == value)
                    return;
                _fastTransparency = value;
                OnFastTransparencyChanged();
            }
        }

        /// <summary>Whether the view may write the licence's watermark (when the licence asks for one).</summary>
        public bool DisplayWatermark { get; set; } = true;

        /// <summary>Colour of the selection set and of the highlight set (each view kind sets its own in <see cref="SetSelSetHighlightSetColors"/>).</summary>
        protected FlexColor _ssColor = FlexColor.Red;

        protected FlexColor _hlColor = FlexColor.Yellow;

        /// <summary>The styles selected, highlighted and meta (helper) geometries are drawn with, made by <see cref="InitStyles"/>.</summary>
        protected Style _selectionStyle;

        protected Style _highlightStyle;

        protected Style _metageomStyle;

        /// <summary>The camera under the name the older (kernel-bound) 2D views use.</summary>
        protected Camera _Camera
        {
            get => _camera;
            set => _camera = value;
        }

        protected SelectionSet _Selectset => SelectSet;

        #region scene nodes of the view's layers (a plug-in binds each to a kernel segment)

        protected SceneNode _sceneNode;
        protected SceneNode _environmentObjectsNode;
        protected SceneNode _keyPointsNode;
        protected SceneNode _metaGeometriesNode;
        protected SceneNode _manipulatorsNode;
        protected SceneNode _constructionNode;
        protected SceneNode _constructionLines;
        protected SceneNode _constructionMarkers;
        protected SceneNode _constructionVolumes;
        protected SceneNode _topMostNode;
        protected SceneNode _windowSpaceNode;
        protected SceneNode _windowSpaceUniformNode;
        protected SceneNode _constructionVolWYSIWYG;
        protected SceneNode _constructionControlPathWYSIWYG;

        /// <summary>The layers as renderables, as the older (kernel-bound) 2D views make them.</summary>
        protected IRenderable _KeyPoints;
        protected IRenderable _Construction;
        protected IRenderable _EnvironmentObjects;
        protected IRenderable _TopMostObjects;
        protected IRenderable _WindowSpace;
        protected IRenderable _WindowSpaceUniform;
        protected IRenderable _Manipulators;

        /// <summary>Renderables of meta geometries (construction helpers drawn over the model).</summary>
        public RenderableRoot MetaGeometries { get; private set; }

        /// <summary>The view's manipulators (move, turn, scale handles).</summary>
        public RenderableRoot Manipulators { get; private set; }

        /// <summary>
        /// Binds the layer nodes to the view's layers: the scene, surroundings, key points,
        /// construction helpers and top-most objects, plus the meta geometry and manipulator
        /// layers. A plug-in calls it once before it makes its kernel segments.
        /// </summary>
        protected virtual void InitNodeManager()
        {
            MetaGeometries = new RenderableRoot(LoadingContext);
            Manipulators = new RenderableRoot(LoadingContext);
            _sceneNode = Scene.Node;
            _environmentObjectsNode = EnvironmentObjects.Node;
            _keyPointsNode = KeyPoints.Node;
            _metaGeometriesNode = MetaGeometries.Node;
            _manipulatorsNode = Manipulators.Node;
            _constructionNode = Construction.Node;
            _constructionLines = ConstructionLines.Node;
            _constructionMarkers = ConstructionMarkers.Node;
            _constructionVolumes = ConstructionVolWYSIWYG.Node;
            _topMostNode = TopMostObjects.Node;
            _constructionVolWYSIWYG = ConstructionVolWYSIWYG.Node;
            _KeyPoints = KeyPoints;
            _Construction = Construction;
            _EnvironmentObjects = EnvironmentObjects;
            _TopMostObjects = TopMostObjects;
            _Manipulators = Manipulators;
        }

        #endregion

        /// <summary>Writes a debug line of the view (camera values and the like) to the log.</summary>
        protected void OnDebugMessage(string message) => Log.WriteSuperVerbose("{0}: {1}", GetType().Name, message);

        /// <summary>Lines the view logs when it is made and disposed.</summary>
        protected void LogConstructor() => Log.WriteSuperVerbose("{0} created", GetType().Name);

        protected void LogDispose(bool disposing) => Log.WriteSuperVerbose("{0} disposed ({1})", GetType().Name, disposing);

        /// <summary>Called when the view zooms (a view may rescale what keeps its size on screen).</summary>
        public virtual void OnZoom() { }

        /// <summary>Updates the camera and redraws.</summary>
        public void UpdateCamera(bool smooth, bool camonly) => UpdateCamera(smooth, camonly, false);

        /// <summary>
        /// Updates the camera at once and redraws; 2D views move their grids with it unless
        /// <paramref name="ignoregrid"/> (the base has no grid).
        /// </summary>
        public void UpdateCamera(bool ignoregrid) => UpdateCamera(false, false, false);

        #region manipulators

        /// <summary>Shows a manipulator placed at <paramref name="transl"/>.</summary>
        public void ShowManipulator(IManipulator m, MathLib.Vector3 transl) => ShowManipulator(m, (MathLib.Vector3?)transl, true);

        /// <summary>Shows a manipulator standing on <paramref name="origin"/>.</summary>
        public void ShowManipulator(IManipulator m, MathLib.Point3 origin) => ShowManipulator(m, origin.ToVector3());

        public void HideManipulator(IManipulator m) => ShowManipulator(m, null, false);

        /// <summary>Shows or hides a manipulator, moving it to <paramref name="transl"/> when one is given.</summary>
        protected virtual void ShowManipulator(IManipulator m, MathLib.Vector3? transl, bool on) => ShowManipulator(m, transl ?? m.Translation, on, transl.HasValue);

        /// <summary>Shows or hides a manipulator; with <paramref name="ChangeMatrix"/> a shown one moves to <paramref name="transl"/>.</summary>
        protected virtual void ShowManipulator(IManipulator m, MathLib.Vector3 transl, bool on, bool ChangeMatrix)
        {
            m.Visible = on;
            if (on && ChangeMatrix)
                m.Translation = transl;
        }

        #endregion

        #region mouse events in view terms (operators listen to them)

        public event FMouseEventHandler on_MouseDown;

        public event FMouseEventHandler on_MouseMove;

        public event FMouseEventHandler on_MouseUp;

        public event FMouseEventHandler on_MouseWheel;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            on_MouseDown?.Invoke(this, new FMouseEventArgs(e, this));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            on_MouseMove?.Invoke(this, new FMouseEventArgs(e, this));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            on_MouseUp?.Invoke(this, new FMouseEventArgs(e, this));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            on_MouseWheel?.Invoke(this, new FMouseEventArgs(e, this));
        }

        #endregion
    }
}
