using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>Transform actions a renderable may forbid (<see cref="IRenderable.DisabledActions"/>).</summary>
    [Flags]
    public enum RenderableActionType
    {
        None = 0,
        Translate = 1,
        Rotate = 2,
        Scale = 4,
        Flip = 8,
        Delete = 16,
        ChangeThickness = 32,
        ChangeColor = 64,
        /// <summary>Following the renderable's link to its source.</summary>
        HyperLink = 128,
        /// <summary>Being picked into the selection.</summary>
        CanBeSelected = 256,
        /// <summary>Being put into a group.</summary>
        Group = 512,
        /// <summary>Being cut or copied to the clipboard.</summary>
        Clipboard = 1024
    }

    /// <summary>What of a renderable is to be brought up to date at the next update.</summary>
    [Flags]
    public enum RenderableUpdateType
    {
        None = 0,
        /// <summary>The transform (callers also spell it URT_Transform).</summary>
        Transformation = 1,
        Translation = 2,
        /// <summary>The drawn geometry (callers also spell it URT_Draw3D).</summary>
        Drawing = 4,
        /// <summary>A redraw of the view (callers also spell it URT_Invalidate).</summary>
        Refresh = 8,
        /// <summary>The contents of the renderable and of all its children.</summary>
        ConentsAll = 16,
        ViewTransformation = 32,
        /// <summary>Values converted to display units (annotations).</summary>
        Converter = 64,
        /// <summary>Everything (callers also spell it ALL, RUT_FULL_UPDATE).</summary>
        All = Transformation | Translation | Drawing | Refresh | ConentsAll
    }

    /// <summary>
    /// Something drawn in a graphics view: a node of the renderable tree with an id, a transform,
    /// a look and children. Occurrences of the model own their renderables.
    /// </summary>
    public interface IRenderable : IBoundable, IDisposable, QUADATO.Harness.Core.Interfaces.IBatchEditable, QUADATO.Harness.Core.Interfaces.ITreeEntityDescriptor<IRenderable>, QUADATO.Harness.Core.Interfaces.ISelectableHl<IRenderable>
    {
        new string Name { get; set; }

        bool Add(IRenderable child);

        /// <summary>The children, groups replaced by their own ungrouped children.</summary>
        IEnumerable<IRenderable> GetUngroupedChildren();

        /// <summary>How see-through the renderable is (0 opaque .. 1 invisible).</summary>
        float Transparency { get; set; }

        void BeforeDelete();

        void AfterDelete();

        void BeforeDeleteUndo();

        void AfterDeleteUndo();

        /// <summary>Moving or cutting the renderable moves its parent instead.</summary>
        bool TransferManeuvre { get; set; }

        /// <summary>Id of the exact (STEP) shape data of the renderable's imported geometry (null: none).</summary>
        string StepGUID { get; set; }

        void LoadStepData(int fid, QUADATO.Harness.Core.Library.Interfaces.ILibraryProviderRead provider);

        /// <summary>What the renderable goes to the clipboard as.</summary>
        QUADATO.Harness.Core.Utils.FlexClipboard.Type ClipBoardObjectType { get; }

        void SetParent(IRenderable parent);

        /// <summary>Moves the child <paramref name="child"/> below <paramref name="target"/>.</summary>
        void MoveRenderable(IRenderable target, IRenderable child);

        /// <summary>Runs the action on every renderable below this one (not on itself).</summary>
        void ForEachExcl(Action<IRenderable> action);

        void GenerateName();

        bool Remove(IRenderable child);

        void ClearChildren();

        IEnumerable<IRenderable> ChildrenFlat();

        void ForEach(Action<IRenderable> action);

        /// <summary>Whether the renderable hangs in a scene (has a parent chain up to a root).</summary>
        bool Attached { get; }

        new bool Selectable { get; set; }

        new bool Highlightable { get; set; }

        /// <summary>Raised when the renderable is highlighted.</summary>
        event EventHandler Highlighted;

        /// <summary>A pick on this renderable selects its parent instead.</summary>
        bool TransferSelection { get; set; }

        object Tag { get; set; }

        FlexColor Color { get; set; }

        RenderableActionType DisabledActions { get; set; }

        Matrix4Transform Transform { get; set; }

        Vector3 Translation { get; set; }

        Vector3 Rotation { get; set; }

        Vector3 Scale { get; set; }

        Matrix4 GetNetTransform();

        /// <summary>The transform to the scene root, with or without the scalings on the way.</summary>
        Matrix4 GetNetTransform(bool withScale);

        void TranslateBy(Vector3 delta);

        /// <summary>Applies <paramref name="delta"/> after the renderable's own transform.</summary>
        void TransformBy(Matrix4 delta);

        void RotateBy(Vector3 angles);

        Box BoundingBox { get; }

        /// <summary>Bounds in the renderable's own space.</summary>
        Box BoundingBoxLocal { get; }

        /// <summary>The sphere round the renderable's bounds, placed by its net transform.</summary>
        Sphere BoundingSphere { get; }

        Box ComputeBoundingBox();

        /// <summary>Bounds with the children, in world space (global) or the renderable's own bounds.</summary>
        Box ComputeBoundingBox(bool global);

        /// <summary>Whether <paramref name="child"/> is one of the renderable's direct children.</summary>
        bool Contains(IRenderable child);

        /// <summary>Unlinks all children without disposing them.</summary>
        void ClearChildrenOnly();

        /// <summary>Puts the renderable where it can be found by id.</summary>
        void Register();

        /// <summary>Drawing order among siblings: higher is drawn over lower.</summary>
        int RenderPriority { get; set; }

        /// <summary>Whether the renderable shows as a node of the renderable tree (user objects do, helpers do not).</summary>
        bool TreeNodeVisible { get; set; }

        /// <summary>The library pool the renderable loads shared graphics (imported files, shells) from.</summary>
        QUADATO.Harness.Core.Interfaces.ILibPool LibPool { get; set; }

        /// <summary>Whether the renderable (or one below it) holds the boundary shell of an imported solid.</summary>
        bool HasBrep();

        /// <summary>What of the renderable the last pick hit (null: the whole).</summary>
        RenderableSubEntity SubEntity { get; set; }

        /// <summary>Marks the renderable to be redrawn at the next update.</summary>
        bool Dirty { get; set; }

        /// <summary>Raised after the renderable has been brought up to date.</summary>
        event EventHandler Updated;

        /// <summary>Key of the renderable's segment in the graphics kernel (0 while it has none).</summary>
        long GS_ID { get; }

        /// <summary>
        /// Gives the renderable the id <paramref name="newId"/> (a new one when null); with
        /// <paramref name="withNode"/> its scene node takes the id too, with <paramref name="updateCache"/>
        /// the node is filed under it in its loading context.
        /// </summary>
        void CreateNewID(bool withNode, bool updateCache, string newId);

        /// <summary>Gives the renderable a new id of its own; its scene node keeps its id.</summary>
        void CreateNewIDOnly();

        /// <summary>A copy of the renderable and those below it, under new ids, not attached.</summary>
        IRenderable Clone();

        /// <summary>A clone with the map of the ids of the originals (this and below) to their copies'.</summary>
        IRenderable Clone(out Dictionary<string, string> renumbered);

        /// <summary>The scene node the renderable draws through.</summary>
        Geometrics.SceneNode Node { get; }

        Geometrics.SceneNode GetNode();

        bool TranslateEnabled { get; }

        bool RotateEnabled { get; }

        event EventHandler DeHighlighted;

        /// <summary>Which kinds of its content the renderable shows now.</summary>
        GRAPH_TYPE CurrentContent { get; set; }

        bool BeginEdit();

        void EndEdit();

        void Update();

        /// <summary>Parts of the renderable marked out of date (see <see cref="RenderableUpdateType"/>).</summary>
        RenderableUpdateType _needUpdate { get; set; }
    }

    /// <summary>
    /// Something that offers key points (snap points) to operators: which points, the index
    /// offsets they carry, the transform that takes them into the view, and the marker to show
    /// for each.
    /// </summary>
    public interface IWithKeypoints
    {
        /// <summary>The owner computes the key points itself (the renderable does not update them).</summary>
        bool OwnCalculateKeyPoints { get; set; }

        /// <summary>Key points are computed only when asked (after a delay), as they cost some work.</summary>
        bool DelayedKeyPoints { get; set; }

        List<Point3> PrepareKeyPoints(Operators.FMouseEventArgs e);

        List<int> PrepareKeyPointsOffsets(Operators.FMouseEventArgs e);

        /// <summary>Where key point <paramref name="index"/> is now (in the owner's space).</summary>
        Point3 GetKeyPointPosition(int index);

        List<Point3> GetKeyPointsPositions(Operators.FMouseEventArgs e);

        Matrix4 GetKeyPointsTransform();

        Operators.IKeyPoint GetNewKeyPointInstance(Point3 position, IRenderable parent, int index);
    }

    /// <summary>A helper renderable that stands for (is linked to) another renderable, e.g. a key point or meta geometry of it.</summary>
    public interface IRenderableLink : IRenderable
    {
        IRenderable Link { get; set; }
    }

    /// <summary>Something with bounds (a renderable's box in its own space).</summary>
    public interface IBoundable
    {
        Box BoundingBox { get; }

        /// <summary>The sphere round the bounds.</summary>
        Sphere BoundingSphere { get; }
    }

    /// <summary>A renderable placed by a transform of its own.</summary>
    public interface ITransformRenderable : IRenderable, IWithKeypoints
    {
        /// <summary>The renderable's own placement (relative to its parent).</summary>
        NodeTransform Position { get; }

        void RotateBy(Vector3 angles, Point3 center);

        void ScaleBy(Vector3 scale, Point3 center);

        QUADATO.Harness.Core.Common.RotationAroundCenter RotationAroundCenter { get; set; }

        /// <summary>Takes the renderable out of its scene and disposes it.</summary>
        void Destroy();

        Point3 Origin { get; }

        /// <summary>The origin in world space.</summary>
        Point3 NetOrigin { get; }

        IRenderable GetMetageometryRenderable();

        bool VertexKeyPoints { get; }
    }

    /// <summary>
    /// A renderable's placement seen as a <see cref="Transform"/> that stays bound to the
    /// renderable's scene node: changing it (<see cref="Init()"/>, <see cref="TransformBy"/> ...)
    /// moves the renderable.
    /// </summary>
    public class NodeTransform : Transform
    {
        private readonly Geometrics.SceneNode _node;

        public NodeTransform(Geometrics.SceneNode node) : base(node.Matrix)
        {
            _node = node;
        }

        public new Matrix4 Matrix
        {
            get => _node.Matrix;
            set
            {
                base.Matrix = value;
                _node.SetMatrix(value);
            }
        }

        public new void Init() => Matrix = Matrix4.Identity;

        /// <summary>Takes the placement again from the scene node (after the node was changed directly).</summary>
        public void Sync() => base.Matrix = _node.Matrix;

        public new void Init(Matrix4 matrix) => Matrix = matrix;

        /// <summary>Back to no transformation (as <see cref="Init()"/>).</summary>
        public void Reset() => Init();

        public new void TransformBy(Matrix4 delta) => Matrix = delta * Matrix;

        public new void TranslateBy(Vector3 offset) => Matrix = Matrix4.FromTranslation(offset) * Matrix;
    }

    /// <summary>A renderable that holds ids of other renderables and remaps them after renumbering.</summary>
    public interface IRenumerable
    {
        /// <summary>Replaces each held id found in <paramref name="oldNewIds"/> (old id to new id).</summary>
        void Renumber(Dictionary<string, string> oldNewIds);
    }
}
