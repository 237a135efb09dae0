using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>A group of an imported 3D file's structure (a node without geometry of its own).</summary>
    public class R3DFileGroup : R3DBaseTransformRenderable
    {
        public R3DFileGroup(IRenderableParams prms) : base(prms) { }

        /// <summary>The group was imported from the electrical design (P8) rather than from a 3D file.</summary>
        public bool ImportedFromP8 { get; set; }
    }

    /// <summary>A renderable of an imported 3D file that carries geometry (entities, shells).</summary>
    public abstract class R3DFileRenderable : R3DBaseTransformRenderable
    {
        protected R3DFileRenderable(IRenderableParams prms) : base(prms) { }
    }

    /// <summary>An entity of an imported 3D file (a node with geometry).</summary>
    public class R3DFileEntity : R3DFileRenderable
    {
        public R3DFileEntity(IRenderableParams prms) : base(prms) { }
    }

    /// <summary>An entity of an imported 3D file whose geometry is a shell.</summary>
    public class R3DFileShell : R3DFileEntity
    {
        public R3DFileShell(IRenderableParams prms) : base(prms) { }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>A group of 3D renderables moved as one (its members are its children).</summary>
    public class R3DGroup : R3DBaseTransformRenderable
    {
        public R3DGroup() : base(null) { }

        public R3DGroup(IRenderableParams prms) : base(prms) { }

        /// <summary>
        /// Moves the group's origin (its pivot) to <paramref name="center"/> (world space) while
        /// its members stay where they are.
        /// </summary>
        public void ActualizeCenter(Point3 center)
        {
            if (!center.IsValid())
                return;
            var offset = GetNetTransform().Inverse().TransformPoint(center).ToVector3();
            foreach (var c in Children.OfType<BaseRenderable_New>())
                c.Translation -= offset;
            Translation += Node.Matrix.TransformVector(offset);
        }

        /// <summary>Moves the group's origin to the centre of its members' bounds.</summary>
        public void ActualizeCenter()
        {
            var b = ComputeBoundingBox(true);
            if (b.IsValid())
                ActualizeCenter(Point3.GetMidpoint(b.Min, b.Max));
        }
    }

    /// <summary>A shell (boundary surface) of an imported solid placed in a design.</summary>
    public class R3DShell : R3DFileEntity
    {
        public R3DShell(IRenderableParams prms) : base(prms) { }
    }

    /// <summary>
    /// A part placed in a library 3D assembly (the placement point of a part, later filled with
    /// the part's graphics); shown greyed in the scene tree until it is composed.
    /// </summary>
    public class R3DAssemblyMember : R3DEmpty, Common.IAssemblyMember
    {
        public R3DAssemblyMember(bool register, IRenderableParams prms) : base(register, prms) { }

        public bool CompositionVisible { get; set; }

        /// <summary>The library part the member shows.</summary>
        public QUADATO.Harness.Core.Library.GenericPart Part { get; set; }

        /// <summary>The renderables of the member that the part keeps hidden.</summary>
        public List<IRenderable> InvisibleRenderables { get; } = new List<IRenderable>();

        /// <summary>Records renderables of the member that stay hidden (as the part has them).</summary>
        public void AddInvisible(IEnumerable<IRenderable> renderables)
        {
            foreach (var r in renderables)
                if (r != null && !InvisibleRenderables.Contains(r))
                    InvisibleRenderables.Add(r);
        }
    }

    /// <summary>An assembly member showing a library part (the new assembly placement).</summary>
    public class R3DAssemblyMemberNG : R3DAssemblyMember
    {
        public R3DAssemblyMemberNG(QUADATO.Harness.Core.Library.GenericPart part, bool register, IRenderableParams prms) : base(register, prms)
        {
            Part = part;
            Name = part?.Name;
        }
    }
}
