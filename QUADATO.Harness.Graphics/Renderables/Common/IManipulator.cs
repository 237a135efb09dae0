// Written by helper GH (with the Graphics owner's leave) from its users in parts 017 and 022.
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>
    /// A handle a view shows on the selection to move, turn or scale it: a renderable with its
    /// place (<see cref="IRenderable.Translation"/>, <see cref="IRenderable.Position"/>) and origin,
    /// shown or hidden by the view (GraphicsControl_New.ShowManipulator).
    /// </summary>
    public interface IManipulator : IRenderable
    {
        bool Visible { get; set; }

        /// <summary>The manipulator's placement (reset when a view hides it).</summary>
        NodeTransform Position { get; }

        /// <summary>The point the manipulator stands on (its translation).</summary>
        Point3 Origin { get; }
    }
}
