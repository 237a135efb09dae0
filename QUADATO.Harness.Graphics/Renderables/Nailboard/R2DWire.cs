using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>Which end of a nailboard wire an end mark stands at.</summary>
    public enum WireEndType
    {
        StartEnd,
        EndEnd
    }

    /// <summary>
    /// A wire on a nailboard: its segments between points (each with its own length, visibility
    /// and stripping), a width (obesity) and core size. Its parts (contour, stripe, filled
    /// segments, end marks) hang below it in a fixed drawing order.
    /// </summary>
    public class R2DWire : BaseTransform2DVHSyncRenderable
    {
        private List<WSegmentInfo> _segments;

        public R2DWire(List<WSegmentInfo> segments, float obesity, ValueHolder coreSize, LPattern pattern, FlexColor color, bool register) : base((IRenderableParams)null)
        {
            _segments = segments ?? new List<WSegmentInfo>();
            Obesity = obesity;
            CoreSize_VH = coreSize;
            Style = new Style(ID) { Color = color, LineColor = color, LinePattern = pattern };
            if (register)
                Register();
            Update();
        }

        public float Obesity { get; set; }

        public ValueHolder CoreSize_VH { get; set; }

        public List<WSegmentInfo> GetSegmentInfos() => _segments;

        public void UpdateSegments(List<WSegmentInfo> segments)
        {
            _segments = segments ?? new List<WSegmentInfo>();
            Update();
        }

        public void SetSegmentVisibility(int index, bool visible)
        {
            if (index >= 0 && index < _segments.Count && _segments[index] != null)
            {
                _segments[index].VisibleFan = visible;
                Update();
            }
        }

        /// <summary>The wire's length: the sum of its segments' lengths (a null entry is a segment not placed yet).</summary>
        public float Length => _segments.Where(s => s != null).Sum(s => s.Length);

        /// <summary>Drawing order of a wire's parts: contour, filled segments, stripe, end marks.</summary>
        public static int GetRenderablePriorityByType(IRenderable part)
        {
            switch (part)
            {
                case R2DWireContour _: return 0;
                case R2DWirePolygonSegment _: return 1;
                case R2DWireStrip _: return 2;
                case R2DWireEnd _: return 3;
                default: return 0;
            }
        }

        /// <summary>The visible segments drawn as lines.</summary>
        /// <summary>While false, wires are not redrawn (their points are being moved one by one).</summary>
        public static bool CanUpdate { get; set; } = true;

        public override void Update()
        {
            if (IsEditing || !CanUpdate)
                return;
            Node.ClearGeometries();
            // A null entry is a segment whose end points are not placed (or not valid): nothing to draw.
            foreach (var s in _segments.Where(s => s != null && s.VisibleFan))
                Node.Add(new Line3DGeometry(s.Start, s.End));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _segments.Where(s => s != null).SelectMany(s => new[] { s.Start, s.End });
    }

    /// <summary>A part of a nailboard wire drawn over the wire's segments (its parent).</summary>
    public abstract class R2DWirePart : BaseTransform2DLayerRenderable
    {
        protected R2DWirePart(bool register) : base((IRenderableParams)null)
        {
            TransferSelection = true;
            if (register)
                Register();
        }
    }

    public class R2DWireContour : R2DWirePart
    {
        public R2DWireContour(bool register) : base(register) { }
    }

    /// <summary>The stripe of a two-coloured wire (its colour is the minor colour).</summary>
    public class R2DWireStrip : R2DWirePart
    {
        public R2DWireStrip(bool register) : base(register) { }
    }

    public class R2DWirePolygonSegment : R2DWirePart
    {
        public R2DWirePolygonSegment(bool register) : base(register) { }
    }

    public class R2DWireEnd : R2DWirePart
    {
        public R2DWireEnd(WireEndType type, bool register) : base(register)
        {
            EndType = type;
        }

        public WireEndType EndType { get; }
    }
}
