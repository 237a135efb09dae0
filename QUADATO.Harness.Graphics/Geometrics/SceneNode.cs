using QUADATO.Harness.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Geometrics
{
    /// <summary>
    /// One node of the scene tree: a name, a transform (translation, orientation as rotation
    /// angles, scale) relative to its parent, a style, the geometries it draws and its sub-nodes.
    /// The change flags tell the graphics plug-in what to redraw; the serializers write the tree
    /// and read it back.
    /// </summary>
    public class SceneNode : BaseIdentifiable, IDisposable, QUADATO.Harness.Common.Interfaces.INameable, QUADATO.Harness.Core.Interfaces.IParentOf<SceneNode>
    {
        // Callers change SubNodes and Geometries directly (Add, AddRange, Remove, Clear) as well as
        // through Add/Remove: both collections keep the parent and the change flags as those do,
        // and the graphics plug-in walks the geometries as a Collection (022 NodeHandler).
        private readonly SubNodeCollection _subNodes;
        private readonly GeometryCollection _geometries;
        private readonly List<Geometry1> _deletedGeometries = new List<Geometry1>();
        private readonly List<SceneNode> _deletedNodes = new List<SceneNode>();
        private readonly Dictionary<SceneNodeDataType, object> _data = new Dictionary<SceneNodeDataType, object>();
        private Vector3 _translation = Vector3.Zero;
        private Vector3 _orientation = Vector3.Zero;
        private Vector3 _scale = Vector3.Ones;
        private Style _style;
        private bool _isVisible = true;

        public SceneNode() : this(null, null) { }

        public SceneNode(string name, LoadingContext context)
        {
            _subNodes = new SubNodeCollection(this);
            _geometries = new GeometryCollection(this);
            Name = name;
            LoadingContext = context;
        }

        public static SceneNode CreateNewNode(LoadingContext context) => new SceneNode(null, context);

        public static SceneNode CreateNewNode(string name, LoadingContext context) => new SceneNode(name, context);

        /// <summary>A node outside any document (construction helpers of a view).</summary>
        public static SceneNode CreateNewNode(string name, bool isHelper) => new SceneNode(name, null) { IsHelper = isHelper };

        public Guid ID { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        /// <summary>The node's direct sub-nodes (as a tree of nodes).</summary>
        System.Collections.Generic.IEnumerable<SceneNode> QUADATO.Harness.Core.Interfaces.IParentOf<SceneNode>.Children => SubNodes;

        public bool IsHelper { get; internal set; }

        public LoadingContext LoadingContext { get; set; }

        public ISceneLoader Loader { get; set; }

        private Renderables.Common.BaseRenderable_New _renderable;

        /// <summary>
        /// The renderable this node draws; a node made without one gets an empty renderable
        /// (<see cref="Renderables.Lib3D.R3DEmpty"/>; for a point node an assembly member, for an assembly node a
        /// <see cref="Renderables.Lib3D.R3DBaseTransformRenderableImpl"/>) bound to it when first asked.
        /// </summary>
        public Renderables.Common.BaseRenderable_New Renderable
        {
            get
            {
                if (_renderable == null && !IsDisposed)
                {
                    // A point node stands for a part placed in an assembly.
                    // An assembly node (a holder of duplicated parts) is turned about its manipulator origin.
                    var r = RenderableType == RENDERABLE_TYPE.rtPOINT3D ? new Renderables.Lib3D.R3DAssemblyMember(false, null)
                        : RenderableType == RENDERABLE_TYPE.RENDERABLE_TYPE_ASSEMBLY ? new Renderables.Lib3D.R3DBaseTransformRenderableImpl(null)
                        : (Renderables.Common.BaseRenderable_New)new Renderables.Lib3D.R3DEmpty(false, null);
                    r.BindNode(this);
                }
                return _renderable;
            }
            set => _renderable = value;
        }

        /// <summary>The renderable bound to the node, without making one.</summary>
        internal Renderables.Common.BaseRenderable_New RenderableOrNull => _renderable;

        public RENDERABLE_TYPE RenderableType { get; set; }

        /// <summary>Class of the renderable a loaded node was stored with (null: none).</summary>
        internal string StoredRenderableType { get; set; }

        /// <summary>Property values of the renderable a loaded node was stored with.</summary>
        internal Dictionary<string, object> StoredRenderableState { get; } = new Dictionary<string, object>();

        public SceneNodeFlags Flags { get; set; }

        public bool HasFlag(ID_FLAG flag) => ((int)Flags).TestFlag((int)flag);

        public bool HasFlag(SceneNodeFlags flag) => (Flags & flag) == flag;


        public SceneNode Parent { get; private set; }

        /// <summary>The node's parent, its parent's parent ... up to the root.</summary>
        public IEnumerable<SceneNode> Parents
        {
            get
            {
                for (var p = Parent; p != null; p = p.Parent)
                    yield return p;
            }
        }

        /// <summary>Whether the node has a loader its parent does not share (it was loaded on its own).</summary>
        public bool HasOwnLoader => Loader != null && (Parent == null || !ReferenceEquals(Parent.Loader, Loader));

        /// <summary>Drops the node's own loader, so another loading context can give it one.</summary>
        public void ReleaseOwnLoader()
        {
            if (HasOwnLoader)
                Loader = null;
        }

        public IList<SceneNode> SubNodes => _subNodes;

        public IList<Geometry1> Geometries => _geometries;

        public IEnumerable<Geometry1> DeletedGeometries => _deletedGeometries;

        public IEnumerable<SceneNode> DeletedNodes => _deletedNodes;

        public bool HasDeletedGeometries => _deletedGeometries.Count > 0;

        public bool HasDeletedSubNodes => _deletedNodes.Count > 0;

        /// <summary>Properties the node carries for its owner (a library part's per-node data).</summary>
        public QUADATO.Harness.Core.Props.Collections.PropertyList UserProperties { get; } = new QUADATO.Harness.Core.Props.Collections.PropertyList();

        /// <summary>Which kinds of content are drawn below this node whatever the sub-nodes say (NONE: no override).</summary>
        public GRAPH_TYPE ContentVisibilityOverride { get; set; } = GRAPH_TYPE.NONE;

        public bool LightsOff { get; set; }

        #region change flags

        public bool IsGeometryChanged { get; private set; }
        public bool IsGeometryCountChanged { get; private set; }
        public bool IsStyleChanged { get; private set; }
        public bool IsMatrixChanged { get; private set; }
        public bool IsSubnodesChanged { get; private set; }
        public bool IsVisibilityChanged { get; private set; }
        public bool IsDeleted { get; set; }

        /// <summary>The node was hung below another parent since it was last drawn.</summary>
        public bool IsMoved { get; private set; }

        /// <summary>Anything of the node changed since it was last drawn.</summary>
        public bool IsModified => IsGeometryChanged || IsGeometryCountChanged || IsStyleChanged || IsMatrixChanged || IsSubnodesChanged || IsVisibilityChanged || IsMoved;

        /// <summary>Raised when the plug-in finds the node not drawn yet (it is to be drawn).</summary>
        public event EventHandler ModifyChanged;

        public void RaiseOnModifyChanged() => ModifyChanged?.Invoke(this, EventArgs.Empty);
        public bool IsDisposed { get; private set; }

        public void ClearGeometryChanges()
        {
            IsGeometryChanged = IsGeometryCountChanged = false;
            _deletedGeometries.Clear();
        }

        public void ClearChanges()
        {
            ClearGeometryChanges();
            IsStyleChanged = IsMatrixChanged = IsSubnodesChanged = IsVisibilityChanged = IsMoved = false;
            _deletedNodes.Clear();
        }

        public event EventHandler AfterUpdate;

        public void RaiseAfterUpdate()
        {
            AfterUpdate?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region transform

        public Vector3 Translation
        {
            get => _translation;
            set { _translation = value; IsMatrixChanged = true; }
        }

        /// <summary>Rotation angles about X, Y and Z (radians).</summary>
        public Vector3 Orientation
        {
            get => _orientation;
            set { _orientation = value; IsMatrixChanged = true; }
        }

        public Vector3 Scale
        {
            get => _scale;
            set { _scale = value; IsMatrixChanged = true; }
        }

        /// <summary>The node's own transform (relative to its parent).</summary>
        public Matrix4 Matrix
        {
            get => Matrix4.FromTransform(_translation, _orientation, _scale);
            set => SetMatrix(value);
        }

        public void SetMatrix(Matrix4 m)
        {
            Translation = m.Translation;
            Orientation = m.Rotation;
            Scale = m.Scale;
        }

        /// <summary>The transform from this node to the scene root.</summary>
        public Matrix4 NetMatrix => Parent == null ? Matrix : Parent.NetMatrix * Matrix;

        public Matrix4 GetNetMatrixWithoutScale()
        {
            var own = Matrix4.FromTransform(_translation, _orientation, Vector3.Ones);
            return Parent == null ? own : Parent.GetNetMatrixWithoutScale() * own;
        }

        public void TranslateBy(Vector3 delta) => Translation = _translation + delta;

        public void RotateBy(Vector3 angles) => Orientation = _orientation + angles;

        /// <summary>Turns the node by angles about a point given in the parent's space.</summary>
        public void RotateBy(Vector3 angles, Point3 about)
        {
            var c = about.ToVector3();
            SetMatrix(Matrix4.FromTranslation(c) * Matrix4.FromRotation(angles) * Matrix4.FromTranslation(-c) * Matrix);
        }

        public void SetMatrix(Vector3 translation, Vector3 rotation, Vector3 scale)
        {
            Translation = translation;
            Orientation = rotation;
            Scale = scale;
        }

        /// <summary>Scales the node by a factor per axis about a point given in the parent's space.</summary>
        public void ScaleBy(Vector3 factors, Point3 about)
        {
            Scale = new Vector3(_scale.X * factors.X, _scale.Y * factors.Y, _scale.Z * factors.Z);
            var t = new Point3(_translation);
            var d = t - about;
            Translation = (about + new Vector3(d.X * factors.X, d.Y * factors.Y, d.Z * factors.Z)).ToVector3();
        }

        /// <summary>Scales the node by a factor about a point given in the parent's space.</summary>
        public void ScaleBy(float factor, Point3 about)
        {
            Scale = _scale * factor;
            var t = new Point3(_translation);
            Translation = (about + (t - about) * factor).ToVector3();
        }

        /// <summary>Puts <paramref name="correction"/> (a transform in the parent's space) before the node's own transform.</summary>
        public void ApplyParentTransform(Matrix4 correction) => SetMatrix(correction * Matrix);

        /// <summary>Takes the parent's transform into this node and detaches it from the parent's frame.</summary>
        public void ApplyParentTransform()
        {
            if (Parent == null)
                return;
            SetMatrix(NetMatrix);
        }

        #endregion

        public Style Style
        {
            get => _style;
            set { _style = value; IsStyleChanged = true; }
        }

        public bool IsUsingSharedStyle => _style != null && LoadingContext != null && LoadingContext.StyleCache.ContainsKey(_style.ID);

        public void SetStyleId(Guid id)
        {
            if (LoadingContext != null && LoadingContext.StyleCache.TryGetValue(id, out var s))
                Style = s;
        }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if (_isVisible == value)
                    return;
                _isVisible = value;
                IsVisibilityChanged = true;
            }
        }

        #region tree

        /// <summary>Hangs <paramref name="node"/> below this node, taking it from its former parent.</summary>
        public void Add(SceneNode node)
        {
            if (node.Parent != null && node.Parent != this)
                node.IsMoved = true;
            node.Parent?.Remove(node);
            _subNodes.Add(node);
        }

        public void Add(Geometry1 geometry) => _geometries.Add(geometry);

        public bool Remove(SceneNode node) => _subNodes.Remove(node);

        public bool Remove(Geometry1 geometry) => _geometries.Remove(geometry);

        /// <summary>Moves a sub-node to another place among its siblings (drawing order).</summary>
        public void MoveSubNode(SceneNode node, int index)
        {
            if (!_subNodes.Items.Remove(node))
                return;
            _subNodes.Items.Insert(Math.Max(0, Math.Min(index, _subNodes.Count)), node);
            IsSubnodesChanged = true;
        }

        /// <summary>
        /// A node's sub-nodes: a node put in gets this node as parent (a node that had another parent counts
        /// as moved; it is not taken out of the former parent's list, callers move a parent's nodes while
        /// walking them); one taken out counts as deleted.
        /// </summary>
        private sealed class SubNodeCollection : System.Collections.ObjectModel.Collection<SceneNode>
        {
            private readonly SceneNode _owner;

            public SubNodeCollection(SceneNode owner)
            {
                _owner = owner;
            }

            public new IList<SceneNode> Items => base.Items;

            protected override void InsertItem(int index, SceneNode node)
            {
                if (node.Parent != null && node.Parent != _owner)
                    node.IsMoved = true;
                node.Parent = _owner;
                base.InsertItem(index, node);
                _owner.IsSubnodesChanged = true;
            }

            protected override void RemoveItem(int index)
            {
                var node = this[index];
                base.RemoveItem(index);
                if (node.Parent == _owner)
                    node.Parent = null;
                _owner._deletedNodes.Add(node);
                _owner.IsSubnodesChanged = true;
            }

            protected override void SetItem(int index, SceneNode node)
            {
                RemoveItem(index);
                InsertItem(index, node);
            }

            protected override void ClearItems()
            {
                while (Count > 0)
                    RemoveItem(Count - 1);
            }
        }

        /// <summary>A node's geometries: one put in or taken out marks the node's geometry changed; one taken out counts as deleted.</summary>
        private sealed class GeometryCollection : System.Collections.ObjectModel.Collection<Geometry1>
        {
            private readonly SceneNode _owner;

            public GeometryCollection(SceneNode owner)
            {
                _owner = owner;
            }

            public new IList<Geometry1> Items => base.Items;

            protected override void InsertItem(int index, Geometry1 geometry)
            {
                base.InsertItem(index, geometry);
                _owner.IsGeometryChanged = _owner.IsGeometryCountChanged = true;
            }

            protected override void RemoveItem(int index)
            {
                var geometry = this[index];
                base.RemoveItem(index);
                _owner._deletedGeometries.Add(geometry);
                _owner.IsGeometryChanged = _owner.IsGeometryCountChanged = true;
            }

            protected override void SetItem(int index, Geometry1 geometry)
            {
                RemoveItem(index);
                InsertItem(index, geometry);
            }

            protected override void ClearItems()
            {
                while (Count > 0)
                    RemoveItem(Count - 1);
            }
        }

        /// <summary>Removes all geometries (a renderable rebuilding its shape).</summary>
        public void ClearGeometries()
        {
            foreach (var g in _geometries.ToList())
                Remove(g);
        }

        /// <summary>Moves a geometry from one node to another.</summary>
        public static void MoveGeometry(Geometry1 geometry, SceneNode from, SceneNode to)
        {
            from._geometries.Items.Remove(geometry);
            from.IsGeometryCountChanged = true;
            geometry.IsMoved = true;
            to.Add(geometry);
        }

        /// <summary>All nodes below this one, depth first (without this node).</summary>
        public IEnumerable<SceneNode> AllSubNodes()
        {
            foreach (var n in _subNodes)
            {
                yield return n;
                foreach (var d in n.AllSubNodes())
                    yield return d;
            }
        }

        public IEnumerable<SceneNode> AllSubNodesWithThis()
        {
            yield return this;
            foreach (var n in AllSubNodes())
                yield return n;
        }

        public IEnumerable<SceneNode> SubNodesFlat => AllSubNodes();

        public IEnumerable<SceneNode> ChildrenFlat() => AllSubNodes();

        #endregion

        #region data

        public void SetData(object value, SceneNodeDataType type) => _data[type] = value;

        public bool HasData(SceneNodeDataType type) => _data.ContainsKey(type);

        /// <summary>Drops the data attached to the node (it is made again on demand).</summary>
        public void ClearData() => _data.Clear();

        public T GetData<T>(SceneNodeDataType type) => _data.TryGetValue(type, out var v) && v is T t ? t : default(T);

        internal IEnumerable<KeyValuePair<SceneNodeDataType, object>> AllData => _data;

        #endregion

        /// <summary>
        /// A deep copy of the node, its geometries and sub-nodes, with new ids; styles are shared.
        /// </summary>
        public SceneNode Copy() => Copy(null);

        /// <summary>
        /// A deep copy as <see cref="Copy()"/>; the old id of every copied node is mapped to its
        /// copy's id in <paramref name="renumber"/> (when given).
        /// </summary>
        public SceneNode Copy(Dictionary<Guid, Guid> renumber)
        {
            var c = new SceneNode(Name, LoadingContext)
            {
                Loader = Loader,
                RenderableType = RenderableType,
                Flags = Flags,
                _translation = _translation,
                _orientation = _orientation,
                _scale = _scale,
                _style = _style,
                _isVisible = _isVisible,
                ContentVisibilityOverride = ContentVisibilityOverride
            };
            c.UserProperties.AddRange(UserProperties.Clone());
            foreach (var kv in _data)
                c._data[kv.Key] = kv.Value;
            foreach (var g in _geometries)
                c.Add(g.CloneGeometry());
            foreach (var n in _subNodes)
                c.Add(n.Copy(renumber));
            if (renumber != null)
                renumber[ID] = c.ID;
            return c;
        }

        /// <summary>Readies this node and those below it (see the full overload), keeping their context and styles.</summary>
        public void InitRecursive(bool clearChanges) => InitRecursive(clearChanges, null, null);

        /// <summary>Sets the context on this node and all below it.</summary>
        public void InitRecursive(LoadingContext context)
        {
            foreach (var n in AllSubNodesWithThis())
                n.LoadingContext = context;
        }

        /// <summary>
        /// Readies this node and those below it after loading: their styles are replaced by the ones
        /// <paramref name="styles"/> maps their ids to (merged into a style cache), the context is
        /// set when given, and with <paramref name="clearChanges"/> they count as unchanged.
        /// </summary>
        public void InitRecursive(bool clearChanges, LoadingContext context, Dictionary<Guid, Style> styles)
        {
            foreach (var n in AllSubNodesWithThis())
            {
                if (context != null)
                    n.LoadingContext = context;
                if (n.Style != null && styles != null && styles.TryGetValue(n.Style.ID, out var s))
                    n.Style = s;
                if (clearChanges)
                    n.ClearChanges();
            }
        }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            DisposeNode();
        }

        protected virtual void DisposeNode()
        {
            foreach (var n in _subNodes.ToList())
                n.Dispose();
            foreach (var g in _geometries)
                g.Dispose();
            _geometries.Items.Clear();
            _subNodes.Items.Clear();
            Parent?._subNodes.Items.Remove(this);
            Parent = null;
            IsDeleted = IsDisposed = true;
            ReleaseInternal();
        }

        public override string ToString() => Name ?? ID.ToString("N");
    }

    /// <summary>A node that draws another node's content again (an include of <see cref="DuplicatedNode"/>) under its own transform.</summary>
    public class SceneNodeDuplicate : SceneNode
    {
        public SceneNodeDuplicate(SceneNode duplicatedNode, LoadingContext context) : base(duplicatedNode?.Name, context)
        {
            DuplicatedNode = duplicatedNode;
        }

        /// <summary>A duplicate whose node is set afterwards (<see cref="DuplicatedNode"/>).</summary>
        public SceneNodeDuplicate(LoadingContext context) : this(null, context) { }

        /// <summary>The node drawn again at this node's place.</summary>
        public SceneNode DuplicatedNode { get; set; }
    }
}
