using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// A symbol read from a vector drawing file into a 2D drawing: the drawing's shapes are its children
    /// and move, turn and scale with it as one; exploding it (<see cref="R2DCreator"/>) makes them a group
    /// of shapes of their own.
    /// </summary>
    public class R2DImportedSymbol : BaseTransform2DFixedGripRenderable, IImportedVectorSymbol
    {
        public R2DImportedSymbol() : base(null) { }

        public R2DImportedSymbol(IRenderableParams prms) : base(prms) { }

        /// <summary>The symbol's bounds are those of its shapes.</summary>
        public override MathLib.Geometries.Box ComputeBoundingBox()
        {
            var boxes = Children.Select(c => c.BoundingBox).Where(b => b.IsValid()).ToList();
            return boxes.Count == 0 ? MathLib.Geometries.Box.Invalid : new MathLib.Geometries.Box(boxes.SelectMany(b => new[] { b.Min, b.Max }));
        }
    }

    /// <summary>Progress of a long work: how far (0..1) with a caption; the receiver answers whether to stop.</summary>
    public delegate void R2DCreatorProgress(float value, string caption, out bool canceled, int progressId);

    /// <summary>Makes plain 2D shapes of composed renderables (explodes imported symbols).</summary>
    public class R2DCreator
    {
        /// <summary>Text key (and default text) of the progress of exploding symbols.</summary>
        public const string LrsExploding = "Exploding symbols";

        /// <summary>
        /// A group of copies of the shapes of <paramref name="symbol"/>, placed where the symbol shows them
        /// (the group takes the symbol's transform); null when <paramref name="progress"/> asks to stop.
        /// The symbol is left as it is.
        /// </summary>
        public R2DGroup R2DGroupFromR2DImportedSymbol(R2DImportedSymbol symbol, ControlSceneManager sceneManager, R2DCreatorProgress progress)
        {
            if (symbol == null)
                return null;
            var group = new R2DGroup { Transform = symbol.Transform };
            var shapes = symbol.Children.ToList();
            for (int i = 0; i < shapes.Count; i++)
            {
                bool canceled = false;
                progress?.Invoke(shapes.Count == 0 ? 1f : (float)i / shapes.Count, LrsExploding, out canceled, 0);
                if (canceled)
                {
                    group.Dispose();
                    return null;
                }
                group.Add(shapes[i].Clone());
            }
            return group;
        }
    }
}
