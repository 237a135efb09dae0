using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.CableDrawing
{
    /// <summary>
    /// A control path of a cable drawing: holds its segments as children and keeps the key points
    /// of the whole path (the segments' start, bend and end points) for snapping and hook-ups.
    /// </summary>
    public class R2DCControlPath : BaseTransform2DVHSyncRenderable
    {
        private List<Point3> _keyPoints = new List<Point3>();

        public R2DCControlPath(FlexColor color) : base(null)
        {
            Color = color;
        }

        public LPattern LinePattern { get; set; }

        public float LineWidth { get; set; }

        public IEnumerable<R2DCControlPathSegment> Segments => Children.OfType<R2DCControlPathSegment>();

        /// <summary>The key points as last gathered by <see cref="RefreshKeyPoints"/>.</summary>
        public override List<Point3> KeyPoints => _keyPoints;

        /// <summary>Gathers the key points from the segments, each point once, in path order.</summary>
        public void RefreshKeyPoints()
        {
            var pts = new List<Point3>();
            foreach (var seg in Segments)
                foreach (Point3 p in new[] { seg.StartPoint }.Concat(seg.BendPoints).Concat(new[] { seg.EndPoint }))
                    if (!pts.Contains(p))
                        pts.Add(p);
            _keyPoints = pts;
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _keyPoints;
    }

    /// <summary>Hatch lines drawn over a hatched segment (its parent).</summary>
    public class R2DCHatchLines : BaseTransform2DLayerRenderable
    {
        public enum Content
        {
            MainHatchLines,
            SecondaryHatchLines
        }

        public R2DCHatchLines(Content content) : base(null)
        {
            Lines = content;
            TransferSelection = true;
        }

        public Content Lines { get; }
    }

    /// <summary>The outline of a hatched segment (its parent).</summary>
    public class R2DCHatchOutline : BaseTransform2DLayerRenderable
    {
        public R2DCHatchOutline() : base(null)
        {
            TransferSelection = true;
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>A library symbol of a cable drawing (connector, end symbol ...), its graphics below it.</summary>
    public class R2DCSymbol : Nailboard.R2DRootSymbol
    {
        public R2DCSymbol() { }

        /// <summary>The points a leader may hook onto (the symbol's key points).</summary>
        public List<Point3> HookUpKeyPoints => KeyPoints;
    }
}

namespace QUADATO.Harness.Graphics.Renderables.CableDrawing
{
    /// <summary>
    /// The root of a point on a control path of a cable drawing that has both a drawn point
    /// (<see cref="DrawingRndr"/>) and a library symbol (<see cref="SymbolRndr"/>) below it.
    /// </summary>
    public class R2DCLinePointSymbolRoot : Nailboard.R2DRootSymbol
    {
        public R2DCLinePointSymbolRoot(FlexColor color)
        {
            Color = color;
        }

        public R2DCBaseLinePoint DrawingRndr => Children.OfType<R2DCBaseLinePoint>().FirstOrDefault();

        public Common.R2DCSymbol SymbolRndr => Children.OfType<Common.R2DCSymbol>().FirstOrDefault();

        public Point3 Center
        {
            get => Translation.ToPoint3();
            set => Translation = value.ToVector3();
        }
    }
}
