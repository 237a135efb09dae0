using System.Collections.Generic;
using System.IO;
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

        public R2DWire(List<WSegmentInfo> segments, float obesity, ValueHolder coreSize, LPattern pattern, FlexColor color, bool register) : base(null)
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

        /// <summary>
        /// The segments as the scene stores them (a node keeps plain property values only), so a
        /// wire read back has the segments whose visibility, stripping and coating the nailboard
        /// update carries over: their count, then per segment whether it is placed and its values.
        /// </summary>
        public byte[] SegmentData
        {
            get
            {
                var ms = new MemoryStream();
                using (var w = new BinaryWriter(ms))
                {
                    w.Write(_segments.Count);
                    foreach (var s in _segments)
                    {
                        w.Write(s != null);
                        if (s == null)
                            continue;
                        w.Write(s.VisibleFan);
                        foreach (var v in new[] { s.Start.ToVector3(), s.End.ToVector3(), s.StartPointAngle, s.EndPointAngle })
                        {
                            w.Write(v.X); w.Write(v.Y); w.Write(v.Z);
                        }
                        foreach (var f in new[] { s.Length, s.Obesity, s.StartPointObesity, s.EndPointObesity, s.StartStrippingLength, s.EndStrippingLength, s.StartCoatingLength, s.EndCoatingLength })
                            w.Write(f);
                    }
                }
                return ms.ToArray();
            }
            set
            {
                var segments = new List<WSegmentInfo>();
                using (var r = new BinaryReader(new MemoryStream(value)))
                {
                    for (int i = r.ReadInt32(); i > 0; i--)
                    {
                        if (!r.ReadBoolean())
                        {
                            segments.Add(null);
                            continue;
                        }
                        bool visible = r.ReadBoolean();
                        var v = Enumerable.Range(0, 4).Select(_ => new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle())).ToList();
                        var f = Enumerable.Range(0, 8).Select(_ => r.ReadSingle()).ToList();
                        segments.Add(new WSegmentInfo(visible, v[0].ToPoint3(), v[1].ToPoint3(), f[0], f[1])
                        {
                            StartPointAngle = v[2], EndPointAngle = v[3], StartPointObesity = f[2], EndPointObesity = f[3],
                            StartStrippingLength = f[4], EndStrippingLength = f[5], StartCoatingLength = f[6], EndCoatingLength = f[7]
                        });
                    }
                }
                UpdateSegments(segments);
            }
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
        protected R2DWirePart(bool register) : base(null)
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
