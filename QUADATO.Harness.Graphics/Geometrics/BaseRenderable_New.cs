using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Geometrics
{
    /// <summary>
    /// A renderable drawn through a scene node of its own: the node's transform is the
    /// renderable's, its geometries are what is drawn, and the nodes of child renderables hang
    /// below it.
    /// </summary>
    public abstract class BaseRenderable_New : ITransformRenderable
    {
        private readonly List<IRenderable> _children = new List<IRenderable>();
        private int _editDepth;

        protected BaseRenderable_New(IRenderableParams prms) : this(prms?.LoadingContext) { }

        protected BaseRenderable_New(LoadingContext context)
        {
            Node = SceneNode.CreateNewNode(GetType().Name, context);
            Node.Renderable = this;
            ID = Node.ID.ToString();
        }

        public SceneNode Node { get; }

        public string ID { get; }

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

        /// <summary>Puts the renderable in <see cref="RenderableConfig"/> so it can be found by id.</summary>
        public void Register() => RenderableConfig.Register(this);

        #region tree

        public IRenderable Parent { get; private set; }

        public IEnumerable<IRenderable> Children => _children;

        public int ChildCount => _children.Count;

        public int Count => _children.Count;

        public void Add(IRenderable child)
        {
            if (child.Parent is BaseRenderable_New old)
                old.Remove(child);
            _children.Add(child);
            if (child is BaseRenderable_New b)
            {
                b.Parent = this;
                Node.Add(b.Node);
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
            set => Node.IsVisible = value;
        }

        /// <summary>Whether the renderable shows in the renderable tree of the view.</summary>
        public bool TreeNodeVisible { get; set; } = true;

        public bool Selectable { get; set; } = true;

        public bool Highlightable { get; set; } = true;

        public bool Highlighted { get; set; }

        public bool TransferSelection { get; set; }

        public object Tag { get; set; }

        public RenderableActionType DisabledActions { get; set; }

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

        /// <summary>The renderable's own properties (name - value), kept with its scene node.</summary>
        public Dictionary<string, string> Properties
        {
            get => Node.UserProperties;
            set
            {
                if (ReferenceEquals(value, Node.UserProperties))
                    return;
                Node.UserProperties.Clear();
                if (value != null)
                    foreach (var kv in value)
                        Node.UserProperties[kv.Key] = kv.Value;
            }
        }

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

        public void TranslateBy(Vector3 delta) => Node.TranslateBy(delta);

        public void RotateBy(Vector3 angles) => Node.RotateBy(angles);

        #endregion

        /// <summary>Bounds of the renderable in its own space.</summary>
        public virtual Box BoundingBox => ComputeBoundingBox();

        public virtual Box ComputeBoundingBox()
        {
            var pts = GetKeyPointsForBounds().ToList();
            return pts.Count == 0 ? Box.Invalid : new Box(pts);
        }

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
    }
}
