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
        Delete = 16
    }

    /// <summary>
    /// Something drawn in a graphics view: a node of the renderable tree with an id, a transform,
    /// a look and children. Occurrences of the model own their renderables.
    /// </summary>
    public interface IRenderable : IDisposable, QUADATO.Harness.Core.Interfaces.IBatchEditable
    {
        string ID { get; }

        string Name { get; set; }

        IRenderable Parent { get; }

        IEnumerable<IRenderable> Children { get; }

        int ChildCount { get; }

        void Add(IRenderable child);

        bool Remove(IRenderable child);

        void ClearChildren();

        IEnumerable<IRenderable> ChildrenFlat();

        void ForEach(Action<IRenderable> action);

        /// <summary>Whether the renderable hangs in a scene (has a parent chain up to a root).</summary>
        bool Attached { get; }

        bool Visible { get; set; }

        bool Selectable { get; set; }

        bool Highlightable { get; set; }

        bool Highlighted { get; set; }

        /// <summary>A pick on this renderable selects its parent instead.</summary>
        bool TransferSelection { get; set; }

        object Tag { get; set; }

        FlexColor? Color { get; set; }

        RenderableActionType DisabledActions { get; set; }

        Transform Transform { get; }

        Vector3 Translation { get; set; }

        Vector3 Rotation { get; set; }

        Vector3 Scale { get; set; }

        Matrix4 GetNetTransform();

        void TranslateBy(Vector3 delta);

        void RotateBy(Vector3 angles);

        Box BoundingBox { get; }

        bool BeginEdit();

        void EndEdit();

        void Update();
    }

    /// <summary>A renderable placed by a transform of its own.</summary>
    public interface ITransformRenderable : IRenderable
    {
    }
}
