using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>
    /// A renderable drawn through a scene node of its own: the node's transform is the
    /// renderable's, its geometries are what is drawn, and the nodes of child renderables hang
    /// below it.
    /// </summary>
    public class BaseRenderable_New : ITransformRenderable
    {
        private List<IRenderable> _children = new List<IRenderable>();
        private int _editDepth;

        /// <summary>A plain renderable (a node to hang others below, e.g. a clipboard's temporary root).</summary>
        /// <remarks>
        /// Made with a view's parameters, it is found by id at once (an occurrence holds its renderables by id and
        /// attaches one not yet in a tree through that, 025 <c>BaseGraphOcc.AttachGraphics</c>); one made without them
        /// is registered by its maker (<see cref="Register"/>) or when it is hung in a tree.
        /// </remarks>
        public BaseRenderable_New(IRenderableParams prms) : this(prms?.LoadingContext)
        {
            if (prms != null)
                Register();
        }

        protected BaseRenderable_New(LoadingContext context)
        {
            Node = SceneNode.CreateNewNode(GetType().Name, context);
            Node.Renderable = this;
            ID = GuidUtils.GUIDtoString(Node.ID);
        }

        public SceneNode Node { get; private set; }

        /// <summary>The scene node the renderable draws through (as <see cref="Node"/>).</summary>
        public SceneNode GetNode() => Node;

        /// <summary>While false, changes of renderables do not mark their documents modified (batch edits switch it off).</summary>
        public static bool RaiseOnDataModified { get; set; } = true;

        /// <summary>The renderable class of that name (full or short) in the loaded assemblies, or null.</summary>
        public static Type GetTypeByName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            return AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => typeof(BaseRenderable_New).IsAssignableFrom(t) && (t.FullName == name || t.Name == name));
        }

        /// <summary>Draws through <paramref name="node"/> (a node made before its renderable) from now on, under its id.</summary>
        internal void BindNode(SceneNode node)
        {
            Node.Renderable = null;
            Node = node;
            node.Renderable = this;
            ID = GuidUtils.GUIDtoString(node.ID);
        }

        public string ID { get; private set; }

        public void CreateNewID(bool withNode, bool updateCache, string newId)
        {
            Guid g;
            if (newId == null)
            {
                g = Guid.NewGuid();
                newId = GuidUtils.GUIDtoString(g);
            }
            else if (!Guid.TryParse(newId, out g))
                g = Guid.Empty;
            ID = newId;
            if (!withNode || g == Guid.Empty)
                return;
            var cache = Node.LoadingContext?.NodeCache;
            if (updateCache && cache != null && cache.Find(Node.ID) == Node)
                cache.Remove(Node.ID);
            Node.ID = g;
            if (updateCache && cache != null)
                cache[g] = Node;
        }

        public void CreateNewIDOnly() => CreateNewID(false, false, null);

        /// <summary>A new id (see <see cref="CreateNewID(bool, bool, string)"/>).</summary>
        public void CreateNewID(bool withNode, bool updateCache) => CreateNewID(withNode, updateCache, null);

        /// <summary>The id the renderable had in the file it was loaded from (before renumbering), when known.</summary>
        public string OriginalGUIDForLoad { get; set; }

        #region delete, move, naming

        /// <summary>Called before the renderable is deleted from its scene.</summary>
        public virtual void BeforeDelete() { }

        /// <summary>Called after the renderable was deleted: it can no longer be found by id.</summary>
        public virtual void AfterDelete() => RenderableConfig.Unregister(this);

        /// <summary>Called before a delete of the renderable is undone.</summary>
        public virtual void BeforeDeleteUndo() { }

        /// <summary>Called after a delete of the renderable was undone: it can be found by id again.</summary>
        public virtual void AfterDeleteUndo() => Register();

        /// <summary>Moving or cutting the renderable moves its parent instead.</summary>
        public bool TransferManeuvre { get; set; }

        /// <summary>Id of the exact (STEP) shape data the renderable's imported geometry comes with, kept in its part's storage under that id.</summary>
        public string StepGUID { get; set; }

        /// <summary>The exact shape data once loaded (<see cref="LoadStepData"/>), so it travels with the renderable.</summary>
        public byte[] StepData { get; set; }

        /// <summary>Reads the shape data <see cref="StepGUID"/> names from the part open as <paramref name="fid"/>.</summary>
        public void LoadStepData(int fid, QUADATO.Harness.Core.Library.Interfaces.ILibraryProviderRead provider)
        {
            if (StepGUID != null && fid > 0)
                StepData = provider?.StorageRead?.StorageGetDataBuffer(fid, StepGUID) ?? StepData;
        }

        /// <summary>What the renderable goes to the clipboard as (a piece of scene structure).</summary>
        public virtual QUADATO.Harness.Core.Utils.FlexClipboard.Type ClipBoardObjectType => QUADATO.Harness.Core.Utils.FlexClipboard.Type.SelectedStructure;

        /// <summary>Hangs the renderable below <paramref name="parent"/> (taking it from its parent).</summary>
        public void SetParent(IRenderable parent) => parent?.Add(this);

        /// <summary>Moves the child <paramref name="child"/> of this renderable below <paramref name="target"/>.</summary>
        public void MoveRenderable(IRenderable target, IRenderable child)
        {
            if (target == null || child == null || !Contains(child))
                return;
            Remove(child);
            target.Add(child);
        }

        /// <summary>Takes the renderable out of its scene and disposes it (its children that are still below it too).</summary>
        public void Destroy()
        {
            (Parent as BaseRenderable_New)?.Remove(this);
            Dispose();
        }

        /// <summary>Runs <paramref name="action"/> on every renderable below this one (not on itself).</summary>
        public void ForEachExcl(Action<IRenderable> action)
        {
            foreach (var c in ChildrenFlat().ToList())
                action(c);
        }

        /// <summary>Names the renderable after its kind and id when it has no name yet.</summary>
        public void GenerateName()
        {
            if (string.IsNullOrEmpty(Name))
                Name = GetType().Name + "_" + ID.Substring(0, Math.Min(8, ID.Length));
        }

        #endregion

        /// <summary>The renderable's kind and id ("R2DText/id"), a key for its entries in undo records.</summary>
        public string FullPath => GetType().Name + "/" + ID;

        public string Name
        {
            get => Node.Name;
            set
            {
                Node.Name = value;
                NameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler NameChanged;

        public ISceneLoader Loader
        {
            get => Node.Loader;
            set => Node.Loader = value;
        }

        public Style Style
        {
            get => Node.Style;
            set => Node.Style = value;
        }

        public IList<Geometry1> Geometries => Node.Geometries;

        /// <summary>
        /// A copy of the renderable with a deep copy of its node (geometries, transform, style) and
        /// clones of its children, under new ids, not attached, registered or selected. Data a
        /// derived class holds in fields of its own is shared with the original.
        /// </summary>
        public virtual IRenderable Clone()
        {
            var c = (BaseRenderable_New)MemberwiseClone();
            c.Node = Node.Copy();
            c.Node.Renderable = c;
            c.ID = GuidUtils.GUIDtoString(c.Node.ID);
            c.Parent = null;
            c.IsSelected = false;
            c._editDepth = 0;
            c.NameChanged = null;
            c.VisibleChanged = null;
            c.Updated = null;
            // The node copy holds copies of the children's nodes too: drop them for the children's own clones.
            var childNodes = _children.OfType<BaseRenderable_New>().Select(b => Node.SubNodes.IndexOf(b.Node)).Where(i => i >= 0).OrderByDescending(i => i).ToList();
            foreach (var i in childNodes)
                c.Node.Remove(c.Node.SubNodes[i]);
            c._children = new List<IRenderable>();
            foreach (var child in _children.OfType<BaseRenderable_New>())
                c.Add(child.Clone());
            return c;
        }

        /// <summary>
        /// A <see cref="Clone()"/>; the ids of this renderable and those below it are added to
        /// <paramref name="renumbered"/> (made when null) with the ids of their copies, so one map
        /// can gather the renumbering of several clones.
        /// </summary>
        /// <summary>A <see cref="Clone()"/> with a new map of the ids of the originals to those of their copies.</summary>
        IRenderable IRenderable.Clone(out Dictionary<string, string> renumbered)
        {
            renumbered = null;
            return Clone(ref renumbered);
        }

        public IRenderable Clone(ref Dictionary<string, string> renumbered)
        {
            var c = Clone();
            if (renumbered == null)
                renumbered = new Dictionary<string, string>();
            foreach (var pair in ChildrenFlat().Prepend(this).Zip(c.ChildrenFlat().Prepend(c), (o, n) => new { o, n }))
                if (pair.o.ID != null)
                    renumbered[pair.o.ID] = pair.n.ID;
            return c;
        }

        public QUADATO.Harness.Core.Interfaces.ILibPool LibPool { get; set; }

        public bool HasBrep() => HasBrep(Node);

        private static bool HasBrep(SceneNode node)
            => node.Geometries.OfType<Geometrics.Geometries.Volumetric.ImportedShellGeometry>().Any() || node.SubNodes.Any(HasBrep);

        /// <summary>Puts the renderable in <see cref="RenderableConfig"/> so it can be found by id.</summary>
        public void Register() => RenderableConfig.Register(this);

        #region tree

        public IRenderable Parent { get; private set; }

        /// <summary>
        /// The children as they are now (a copy): the program moves a loaded root's children into a view's scene
        /// while it walks them (019 BaseStudioControl.AddToScene, 025 FlexBaseDesigner.InitOffscreenGfxAndScene).
        /// </summary>
        public IEnumerable<IRenderable> Children => _children.ToArray();

        public int ChildCount => _children.Count;

        public int Count => _children.Count;

        /// <summary>Makes <paramref name="child"/> the last child (taking it from its parent); false for none or the renderable itself.</summary>
        public bool Add(IRenderable child)
        {
            if (child == null || ReferenceEquals(child, this))
                return false;
            if (child.Parent is BaseRenderable_New old)
                old.Remove(child);
            _children.Add(child);
            if (child is BaseRenderable_New b)
            {
                b.Parent = this;
                Node.Add(b.Node);
            }
            RegisterInTree(child);
            return true;
        }

        /// <summary>
        /// A renderable hung in a tree is found by its id (occurrences keep only their renderables' ids), unless
        /// another live renderable is filed under that id already.
        /// </summary>
        private static void RegisterInTree(IRenderable child)
        {
            if (child.ID != null && RenderableConfig.Find(child.ID) == null)
                RenderableConfig.Register(child);
        }

        /// <summary>Adds a child whose node already hangs below this renderable's node (a tree built over existing nodes).</summary>
        internal void AddBound(BaseRenderable_New child)
        {
            _children.Add(child);
            child.Parent = this;
            if (child.Node.Parent != Node)
                Node.Add(child.Node);
            RegisterInTree(child);
        }

        /// <summary>The children, with each group (<see cref="Renderables.Lib2D.R2DGroup"/>, <see cref="Renderables.Lib3D.R3DGroup"/>) replaced by its own ungrouped children.</summary>
        public IEnumerable<IRenderable> GetUngroupedChildren()
        {
            foreach (var c in _children)
            {
                if (c is Graphics.Renderables.Lib2D.R2DGroup || c is Graphics.Renderables.Lib3D.R3DGroup)
                {
                    foreach (var g in ((BaseRenderable_New)c).GetUngroupedChildren())
                        yield return g;
                }
                else
                    yield return c;
            }
        }

        /// <summary>How see-through the renderable is (0 opaque .. 1 invisible): the complement of its style's alpha.</summary>
        public float Transparency
        {
            get => Style?.Alpha == null ? 0f : 1f - Style.Alpha.Value;
            set
            {
                if (Style == null && value == 0f)
                    return;
                if (Style == null)
                    Style = new Style(ID);
                Style.Alpha = 1f - value;
            }
        }

        public bool Remove(IRenderable child)
        {
            if (!_children.Remove(child))
                return false;
            if (child is BaseRenderable_New b)
            {
                b.Parent = null;
                Node.Remove(b.Node);
            }
            return true;
        }

        /// <summary>Moves a child to another place among the children (drawing order).</summary>
        public void MoveChild(IRenderable child, int index)
        {
            if (!_children.Remove(child))
                return;
            index = Math.Max(0, Math.Min(index, _children.Count));
            _children.Insert(index, child);
            if (child is BaseRenderable_New b)
                Node.MoveSubNode(b.Node, index);
        }

        public void ClearChildren()
        {
            foreach (var c in _children.ToList())
                Remove(c);
        }

        public IEnumerable<IRenderable> ChildrenFlat()
        {
            foreach (var c in _children)
            {
                yield return c;
                foreach (var d in c.ChildrenFlat())
                    yield return d;
            }
        }

        public IEnumerable<T> ChildrenFlat<T>() => ChildrenFlat().OfType<T>();

        public void AddRange(IEnumerable<IRenderable> children)
        {
            foreach (var c in children.ToList())
                Add(c);
        }

        /// <summary>Takes each of <paramref name="children"/> out of this renderable; true when all were below it.</summary>
        public bool Remove(IEnumerable<IRenderable> children)
        {
            bool all = true;
            foreach (var c in children.ToList())
                all &= Remove(c);
            return all;
        }

        public void ForEach(Action<IRenderable> action)
        {
            foreach (var c in _children.ToList())
                action(c);
        }

        public virtual bool Attached => Parent != null && (Parent is RenderableRoot || Parent.Attached);

        #endregion

        public bool Visible
        {
            get => Node.IsVisible;
            set => SetVisibility(value, null);
        }

        public event EventHandler VisibleChanged;

        /// <summary>Shows or hides the renderable; <paramref name="caller"/> is passed on as the sender of <see cref="VisibleChanged"/>.</summary>
        public void SetVisibility(bool visible, object caller)
        {
            if (Node.IsVisible == visible)
                return;
            Node.IsVisible = visible;
            VisibleChanged?.Invoke(caller ?? this, EventArgs.Empty);
        }

        /// <summary>Whether the renderable shows in the renderable tree of the view.</summary>
        public bool TreeNodeVisible { get; set; } = true;

        public bool Selectable { get; set; } = true;

        public bool Highlightable { get; set; } = true;

        public bool IsHighlighted { get; private set; }

        /// <summary>Raised when the renderable is highlighted.</summary>
        public event EventHandler Highlighted;

        /// <summary>Whether the renderable is in a view's selection (set by the selection set).</summary>
        public bool IsSelected { get; private set; }

        public virtual void OnSelect() => IsSelected = true;

        public virtual void OnDeselect() => IsSelected = false;

        public virtual void OnHighlight()
        {
            IsHighlighted = true;
            Highlighted?.Invoke(this, EventArgs.Empty);
        }

        public virtual void OnDeHighlight()
        {
            IsHighlighted = false;
            DeHighlighted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised when the renderable loses its highlight.</summary>
        public event EventHandler DeHighlighted;

        /// <summary>Whether the renderable may be moved (Translate is not among its disabled actions).</summary>
        public bool TranslateEnabled => (DisabledActions & RenderableActionType.Translate) == 0;

        /// <summary>Whether the renderable may be turned (Rotate is not among its disabled actions).</summary>
        public bool RotateEnabled => (DisabledActions & RenderableActionType.Rotate) == 0;

        /// <summary>Key points are taken from the vertices of the picked face (not from the renderable's own points).</summary>
        public virtual bool VertexKeyPoints { get; set; }

        /// <summary>The material (appearance) the renderable is shown with; empty: its own style.</summary>
        public Guid Material
        {
            get => _material;
            set
            {
                if (_material == value)
                    return;
                _material = value;
                Update();
            }
        }

        private Guid _material;

        /// <summary>The renderable meta geometries (planes, axes) are taken from: the renderable itself.</summary>
        public virtual IRenderable GetMetageometryRenderable() => this;

        /// <summary>The renderable's origin in world space (through its parents' transforms).</summary>
        public Point3 NetOrigin => Parent is BaseRenderable_New p ? p.GetNetTransform().TransformPoint(Origin) : Origin;

        public bool TransferSelection { get; set; }

        public object Tag { get; set; }

        public RenderableActionType DisabledActions { get; set; }

        public long GS_ID => Node.InternalId;

        public GRAPH_TYPE CurrentContent { get; set; } = GRAPH_TYPE.All;

        /// <summary>What kind of content the renderable is (how the plug-in styles it).</summary>
        public GRAPH_TYPE ContentType { get; set; }

        /// <summary>Drawing order among siblings: higher is drawn over lower.</summary>
        public int RenderPriority { get; set; }

        /// <summary>The colour of the renderable's style (<see cref="FlexColor.Invalid"/> when it has none).</summary>
        public FlexColor Color
        {
            get => Style?.Color ?? FlexColor.Invalid;
            set
            {
                if (Style == null)
                    Style = new Style(ID);
                Style.Color = value;
            }
        }

        #region transform

        public Matrix4Transform Transform
        {
            get => new Matrix4Transform(Node.Matrix, Translation, Rotation, Scale);
            set
            {
                Translation = value.Translation;
                Rotation = value.Rotation;
                Scale = value.Scale;
            }
        }

        /// <summary>The renderable's own properties, kept with its scene node.</summary>
        public QUADATO.Harness.Core.Props.Collections.PropertyList Properties
        {
            get => Node.UserProperties;
            set
            {
                if (ReferenceEquals(value, Node.UserProperties))
                    return;
                Node.UserProperties.Clear();
                if (value != null)
                    Node.UserProperties.AddRange(value);
            }
        }

        /// <summary>The renderable's own placement (relative to its parent), as a matrix.</summary>
        public NodeTransform Position => new NodeTransform(Node);

        public Vector3 Translation
        {
            get => Node.Translation;
            set => Node.Translation = value;
        }

        public Vector3 Rotation
        {
            get => Node.Orientation;
            set => Node.Orientation = value;
        }

        public Vector3 Orientation
        {
            get => Node.Orientation;
            set => Node.Orientation = value;
        }

        public Vector3 Scale
        {
            get => Node.Scale;
            set => Node.Scale = value;
        }

        public Matrix4 GetNetTransform() => Node.NetMatrix;

        /// <summary>The transform to the scene root, with or without the scalings on the way.</summary>
        public Matrix4 GetNetTransform(bool withScale) => withScale ? Node.NetMatrix : Node.GetNetMatrixWithoutScale();

        public void TranslateBy(Vector3 delta) => Node.TranslateBy(delta);

        public void RotateBy(Vector3 angles) => Node.RotateBy(angles);

        /// <summary>Runs <paramref name="action"/> on every renderable below this one (as <see cref="ForEachExcl"/>).</summary>
        public void ForEach_Ex(Action<IRenderable> action) => ForEachExcl(action);

        /// <summary>
        /// Runs <paramref name="action"/> on the renderables below this one, top down; the children of a
        /// renderable are visited only when the action returned true for it (false: leave its branch as it is).
        /// </summary>
        public void ForEach_Ex(Func<IRenderable, bool> action)
        {
            foreach (var c in _children.ToList())
                if (action(c) && c is BaseRenderable_New b)
                    b.ForEach_Ex(action);
        }

        /// <summary>Turns the renderable by <paramref name="angles"/> about <paramref name="center"/> (in the parent's space).</summary>
        public void RotateBy(Vector3 angles, Point3 center) => TransformAbout(Matrix4.FromRotation(angles), center);

        /// <summary>Scales the renderable by <paramref name="scale"/> about <paramref name="center"/> (in the parent's space).</summary>
        public void ScaleBy(Vector3 scale, Point3 center) => TransformAbout(Matrix4.FromScale(scale), center);

        /// <summary>Applies <paramref name="delta"/> after the renderable's own transform.</summary>
        public void TransformBy(Matrix4 delta) => Node.SetMatrix(delta * Node.Matrix);

        private void TransformAbout(Matrix4 m, Point3 center)
        {
            var c = center.IsValid() ? center.ToVector3() : Vector3.Zero;
            TransformBy(Matrix4.FromTranslation(c) * m * Matrix4.FromTranslation(-c));
        }

        /// <summary>
        /// The renderable's rotation about its origin; setting turns it about the given centre, to
        /// the rotation given when it is absolute, else by it.
        /// </summary>
        public RotationAroundCenter RotationAroundCenter
        {
            get => new RotationAroundCenter(Rotation, Translation.ToPoint3(), true);
            set => RotateBy(value.Absolut ? value.Rotation - Rotation : value.Rotation, value.Center);
        }

        /// <summary>Scales the renderable by the given factors about the given centre.</summary>
        public ScaleAroundCenter ScaleAroundCenter
        {
            get => new ScaleAroundCenter(Scale, Translation.ToPoint3());
            set => ScaleBy(value.Scale, value.Center);
        }

        /// <summary>The point the renderable is placed at (its translation).</summary>
        public Point3 Origin
        {
            get => Translation.ToPoint3();
            set => Translation = value.ToVector3();
        }

        #endregion

        /// <summary>Bounds of the renderable in its own space.</summary>
        public virtual Box BoundingBox => ComputeBoundingBox();

        public Box BoundingBoxLocal => ComputeBoundingBox();

        /// <summary>The sphere round the renderable's bounds in its own space.</summary>
        public Sphere BoundingSphereLocal
        {
            get
            {
                var b = BoundingBoxLocal;
                return b.IsValid() ? new Sphere(Point3.GetMidpoint(b.Min, b.Max), b.Min.DistanceTo(b.Max) / 2f) : Sphere.Invalid;
            }
        }

        public Sphere BoundingSphere
        {
            get
            {
                var b = BoundingBox;
                if (!b.IsValid())
                    return Sphere.Invalid;
                var m = GetNetTransform();
                var min = m.TransformPoint(b.Min);
                var max = m.TransformPoint(b.Max);
                return new Sphere(Point3.GetMidpoint(min, max), min.DistanceTo(max) / 2f);
            }
        }

        public bool Contains(IRenderable child) => _children.Contains(child);

        public RenderableSubEntity SubEntity { get; set; }

        public void ClearChildrenOnly() => ClearChildren();

        public bool Dirty
        {
            get => (_needUpdate & RenderableUpdateType.Drawing) != 0;
            set => _needUpdate = value ? _needUpdate | RenderableUpdateType.Drawing : _needUpdate & ~RenderableUpdateType.Drawing;
        }

        public event EventHandler Updated;

        public virtual Box ComputeBoundingBox()
        {
            var pts = GetKeyPointsForBounds().ToList();
            return pts.Count == 0 ? Box.Invalid : new Box(pts);
        }

        /// <summary>
        /// The bounds of the renderable and its children: with <paramref name="isLocal"/> in its parent's space
        /// (through its own transform), else in world space; without <paramref name="withChildren"/> of the
        /// renderable alone.
        /// </summary>
        public Box ComputeBoundingBox(bool isLocal, bool withChildren = true)
        {
            var box = withChildren ? ComputeBoundingBox(true) : ComputeBoundingBox().Transform(GetNetTransform());
            if (!isLocal || !box.IsValid() || !(Parent is BaseRenderable_New p))
                return box;
            return box.Transform(p.GetNetTransform().Inverse());
        }

        /// <summary>
        /// The bounds of the renderable; with <paramref name="global"/> those of it and all its
        /// children, in world space (through their net transforms), else <see cref="ComputeBoundingBox()"/>.
        /// </summary>
        public Box ComputeBoundingBox(bool global)
        {
            if (!global)
                return ComputeBoundingBox();
            var box = ComputeBoundingBox().Transform(GetNetTransform());
            foreach (var c in Children.OfType<BaseRenderable_New>())
                box.Add(c.ComputeBoundingBox(true));
            return box;
        }

        #region key points

        public virtual bool OwnCalculateKeyPoints { get; set; }

        public virtual bool DelayedKeyPoints { get; set; }

        /// <summary>The renderable's defining points, in its own space.</summary>
        public virtual List<Point3> PrepareKeyPoints(Operators.FMouseEventArgs e) => GetKeyPointsForBounds().ToList();

        /// <summary>Index of each key point (0, 1, ...).</summary>
        public virtual List<int> PrepareKeyPointsOffsets(Operators.FMouseEventArgs e) => Enumerable.Range(0, PrepareKeyPoints(e).Count).ToList();

        public virtual Point3 GetKeyPointPosition(int index)
        {
            var pts = PrepareKeyPoints(null);
            return index >= 0 && index < pts.Count ? pts[index] : Point3.Invalid;
        }

        public virtual List<Point3> GetKeyPointsPositions(Operators.FMouseEventArgs e) => PrepareKeyPoints(e);

        /// <summary>Takes key points from the renderable's space into the view's.</summary>
        public virtual Matrix4 GetKeyPointsTransform() => GetNetTransform();

        /// <summary>A marker for a key point of <paramref name="parent"/>.</summary>
        public virtual Operators.IKeyPoint GetNewKeyPointInstance(Point3 position, IRenderable parent, int index)
            => new Graphics.Renderables.Lib2D.R2DKeyPoint(position, parent) { LinkIndex = index };

        #endregion

        /// <summary>Points that bound the renderable (its geometry's defining points).</summary>
        protected virtual IEnumerable<Point3> GetKeyPointsForBounds() => Enumerable.Empty<Point3>();

        /// <summary>Holds back <see cref="Update"/> until the matching <see cref="EndEdit"/>.</summary>
        public bool BeginEdit()
        {
            _editDepth++;
            return true;
        }

        public void EndEdit()
        {
            if (_editDepth > 0 && --_editDepth == 0)
                Update();
        }

        public bool IsEditing => _editDepth > 0;

        /// <summary>Rebuilds the node's geometries from the renderable's data.</summary>
        public virtual void Update() { }

        public RenderableUpdateType _needUpdate { get; set; }

        /// <summary>
        /// Brings the renderable up to date: its contents (or whatever is marked in
        /// <see cref="_needUpdate"/>), and with <paramref name="children"/> its children too. The
        /// transform lives in the node, so there is nothing more to do for it.
        /// </summary>
        public void Update(bool contents, bool transform, bool children)
        {
            if (contents || (_needUpdate & (RenderableUpdateType.Drawing | RenderableUpdateType.ConentsAll)) != 0)
                Update();
            _needUpdate = RenderableUpdateType.None;
            Updated?.Invoke(this, EventArgs.Empty);
            if (children)
                foreach (var c in _children.OfType<BaseRenderable_New>().ToList())
                    c.Update(contents || c._needUpdate != RenderableUpdateType.None, transform, true);
        }

        /// <summary>Updates what <paramref name="type"/> names at once.</summary>
        public void ForceUpdate(RenderableUpdateType type)
        {
            _needUpdate |= type;
            Update(false, (type & (RenderableUpdateType.Transformation | RenderableUpdateType.Translation)) != 0,
                (type & RenderableUpdateType.ConentsAll) != 0);
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            (Parent as BaseRenderable_New)?.Remove(this);
            foreach (var c in _children.ToList())
                c.Dispose();
            RenderableConfig.Unregister(this);
            Node.Dispose();
        }

        public override string ToString() => Name ?? ID;
    }

    /// <summary>Top of a view's renderable tree; everything under it is attached.</summary>
    public class RenderableRoot : NonInclude.BaseRenderable_NI
    {
        public RenderableRoot(LoadingContext context) : base(context) { }

        public override bool Attached => true;

        /// <summary>The root open for drawing into (what is inserted now goes below it); null when none is.</summary>
        public static RenderableRoot OpenRoot { get; private set; }

        private RenderableRoot _previouslyOpen;

        public bool IsOpen => ReferenceEquals(OpenRoot, this);

        /// <summary>Opens the root for drawing into (until <see cref="Close"/>; opens nest).</summary>
        public void Open()
        {
            if (IsOpen)
                return;
            _previouslyOpen = OpenRoot;
            OpenRoot = this;
        }

        /// <summary>Closes the root; the one open before it is open again.</summary>
        public void Close()
        {
            if (!IsOpen)
                return;
            OpenRoot = _previouslyOpen;
            _previouslyOpen = null;
        }

        /// <summary>Removes what the root holds: its own geometries and its children (disposed when <paramref name="dispose"/>).</summary>
        public void DeleteContent(bool dispose)
        {
            Node.ClearGeometries();
            foreach (var c in Children.ToList())
            {
                Remove(c);
                if (dispose)
                    c.Dispose();
            }
        }
    }
}
