using System.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard.Helpers
{
    /// <summary>Where the straight part of a channel segment meets the bend arc at one of its ends.</summary>
    public struct CurvePts
    {
        /// <summary>Where the straight part of a channel segment meets the bend arc.</summary>
        public Point3 LimitPoint;

        /// <summary>The segment's corner (control point) on this side.</summary>
        public Point3 CornerPoint;

        /// <summary>Length of the bend arc between the corner's side and <see cref="LimitPoint"/>.</summary>
        public float ArcLength;

        /// <summary>Set by <see cref="R2DChannel.GetStreightLimitPoints"/>.</summary>
        public bool Computed;

        public bool IsValid() => Computed && LimitPoint.IsValid();

        /// <summary>The point of the straight part's line nearest the corner: the corner itself.</summary>
        public Point3 GetNearestPoint() => CornerPoint;

        /// <summary>Length along the channel from the corner over the bend arc and the straight part to <paramref name="pt"/>.</summary>
        public float GetCurveLength(Point3 pt) => ArcLength + LimitPoint.DistanceTo(pt);
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// A channel of a nailboard (bundle, cable, twist, shield ...): straight segments of a width
    /// (obesity) joined by bend arcs, with shrink segments laid over runs of them.
    /// </summary>
    public abstract class R2DChannel : BaseTransform2DVHSyncRenderable
    {
        private List<HSegmentInfo> _normal;
        private List<HSegmentInfo> _shrink = new List<HSegmentInfo>();

        protected R2DChannel(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Pattern fillPattern, bool register) : base(null)
        {
            _normal = segmentInfos ?? new List<HSegmentInfo>();
            SegmentHatchConfig = segHatchCfg;
            FillPattern = fillPattern;
            if (_normal.Count > 0)
                Obesity = _normal[0].Obesity;
            if (register)
                Register();
            Update();
        }

        /// <summary>Width of the channel.</summary>
        public float Obesity { get; set; }

        public SegHatchConfig SegmentHatchConfig { get; set; }

        /// <summary>
        /// The hatch setting as the scene stores it (a node keeps plain property values only), in
        /// the project's own serialized form, so a channel read back has the setting the nailboard
        /// update carries over from it.
        /// </summary>
        public byte[] SegmentHatchData
        {
            get
            {
                if (SegmentHatchConfig == null)
                    return null;
                var ms = new MemoryStream();
                Serializer.Serialize(ms, SegmentHatchConfig, SerializeFormat.Binary);
                return ms.ToArray();
            }
            set => SegmentHatchConfig = (SegHatchConfig)Serializer.Deserialize(new MemoryStream(value));
        }

        public Pattern FillPattern { get; set; }

        public List<HSegmentInfo> NormalSegmentInfos
        {
            get => _normal;
            set
            {
                _normal = value ?? new List<HSegmentInfo>();
                Update();
            }
        }

        public List<HSegmentInfo> ShrinkSegmentInfos
        {
            get => _shrink;
            set
            {
                _shrink = value ?? new List<HSegmentInfo>();
                Update();
            }
        }

        /// <summary>Makes room for a new normal segment at <paramref name="index"/> (filled by the next update of the infos).</summary>
        public void InsertNewNormalHSegment(int index)
        {
            var at = Math.Max(0, Math.Min(index, _normal.Count));
            var copy = at < _normal.Count ? _normal[at] : (_normal.Count > 0 ? _normal[_normal.Count - 1] : null);
            _normal.Insert(at, copy == null ? new HSegmentInfo(Point3.Zero, Point3.Zero, 0f, 0f, null, null, Obesity)
                : new HSegmentInfo(copy.Start, copy.End, copy.StartBendRadius, copy.EndBendRadius, copy.StartRelations, copy.EndRelations, copy.Obesity));
        }

        public void RemoveNormalHSegment(int index)
        {
            if (index >= 0 && index < _normal.Count)
                _normal.RemoveAt(index);
        }

        /// <summary>Adds a shrink laid over the normal segments <paramref name="startSegInd"/>..<paramref name="endSegInd"/>.</summary>
        public void InsertNewShrinkHSegment(int shrinkIndex, int startSegInd, int endSegInd)
        {
            var at = Math.Max(0, Math.Min(shrinkIndex, _shrink.Count));
            Point3 start = startSegInd >= 0 && startSegInd < _normal.Count ? _normal[startSegInd].Start : Point3.Zero;
            Point3 end = endSegInd >= 0 && endSegInd < _normal.Count ? _normal[endSegInd].End : start;
            _shrink.Insert(at, new HSegmentInfo(start, end, 0f, 0f, null, null, Obesity));
        }

        public void RemoveShrinkHSegment(int shrinkIndex, int startSegInd, int endSegInd)
        {
            if (shrinkIndex >= 0 && shrinkIndex < _shrink.Count)
                _shrink.RemoveAt(shrinkIndex);
        }

        /// <summary>
        /// The points where the straight part of normal segment <paramref name="index"/> ends: at
        /// each end the bend arc of that point's radius takes r·tan(θ/2) of the segment, θ being the
        /// turn to the neighbouring segment (none at the channel's ends); at most half the segment.
        /// </summary>
        public void GetStreightLimitPoints(int index, ref CurvePts limitsStart, ref CurvePts limitsEnd)
        {
            // A null entry is a segment laid under a shrink (or not placed): it has no straight part.
            if (index < 0 || index >= _normal.Count || _normal[index] == null)
                return;
            var seg = _normal[index];
            Vector3 dir = seg.End - seg.Start;
            float len = dir.Length;
            limitsStart = new CurvePts { CornerPoint = seg.Start, LimitPoint = seg.Start, Computed = true };
            limitsEnd = new CurvePts { CornerPoint = seg.End, LimitPoint = seg.End, Computed = true };
            if (len <= 0f)
                return;
            dir = dir * (1f / len);
            var prev = index > 0 ? _normal[index - 1] : null;
            var next = index + 1 < _normal.Count ? _normal[index + 1] : null;
            float ts = prev != null ? TangentLength(prev, seg, seg.StartBendRadius) : 0f;
            float te = next != null ? TangentLength(seg, next, seg.EndBendRadius) : 0f;
            limitsStart.LimitPoint = seg.Start + dir * Math.Min(ts, len / 2f);
            limitsEnd.LimitPoint = seg.End - dir * Math.Min(te, len / 2f);
            limitsStart.ArcLength = prev != null ? HalfArcLength(prev, seg, seg.StartBendRadius) : 0f;
            limitsEnd.ArcLength = next != null ? HalfArcLength(seg, next, seg.EndBendRadius) : 0f;
        }

        /// <summary>Half the length of the bend arc between two segments (the part on one segment's side).</summary>
        private static float HalfArcLength(HSegmentInfo a, HSegmentInfo b, float radius)
        {
            Vector3 da = a.End - a.Start, db = b.End - b.Start;
            if (radius <= 0f || da.Length <= 0f || db.Length <= 0f)
                return 0f;
            double cos = Math.Max(-1.0, Math.Min(1.0, da.DotProduct(db) / (da.Length * db.Length)));
            return (float)(radius * Math.Acos(cos) / 2);
        }

        private static float TangentLength(HSegmentInfo a, HSegmentInfo b, float radius)
        {
            Vector3 da = a.End - a.Start, db = b.End - b.Start;
            if (radius <= 0f || da.Length <= 0f || db.Length <= 0f)
                return 0f;
            double cos = Math.Max(-1.0, Math.Min(1.0, da.DotProduct(db) / (da.Length * db.Length)));
            double turn = Math.Acos(cos);
            return (float)(radius * Math.Tan(turn / 2));
        }

        /// <summary>
        /// The channel drawn as one child per segment: the normal segments in order
        /// (<see cref="R2DHSegment"/>), then the shrinks laid over them (<see cref="R2DShrinkHSegment"/>).
        /// </summary>
        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            foreach (var c in Children.OfType<R2DHSegmentBase>().ToList())
            {
                Remove(c);
                c.Dispose();
            }
            for (int i = 0; i < _normal.Count; i++)
                Add(new R2DHSegment(this, i));
            for (int i = 0; i < _shrink.Count; i++)
                Add(new R2DShrinkHSegment(_shrink[i]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            foreach (var s in _normal.Where(s => s != null))
            {
                yield return s.Start;
                yield return s.End;
            }
        }
    }

    public class R2DBundle : R2DChannel
    {
        public R2DBundle(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Pattern fillPattern, bool register) : base(segmentInfos, segHatchCfg, fillPattern, register) { }
    }

    public class R2DTwist : R2DChannel
    {
        public R2DTwist(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Pattern fillPattern, bool register) : base(segmentInfos, segHatchCfg, fillPattern, register) { }
    }

    public class R2DCable : R2DChannel
    {
        public R2DCable(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, bool register) : base(segmentInfos, segHatchCfg, null, register) { }
    }

    public class R2DCableForkInsulator : R2DChannel
    {
        public R2DCableForkInsulator(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Pattern fillPattern, bool register) : base(segmentInfos, segHatchCfg, fillPattern, register) { }
    }

    public class R2DCableForkTwist : R2DChannel
    {
        public R2DCableForkTwist(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, Pattern fillPattern, bool register) : base(segmentInfos, segHatchCfg, fillPattern, register) { }
    }

    public class R2DCableForkShield : R2DChannel
    {
        public R2DCableForkShield(List<HSegmentInfo> segmentInfos, SegHatchConfig segHatchCfg, bool register) : base(segmentInfos, segHatchCfg, null, register) { }
    }

    /// <summary>A drawn piece of a channel.</summary>
    public abstract class R2DHSegmentBase : BaseTransform2DVHSyncRenderable
    {
        protected R2DHSegmentBase() : base(null) { }

        /// <summary>Length of the piece as drawn (after <see cref="Update2DLength"/>).</summary>
        public float Drawn2DLength { get; protected set; }

        public abstract void Update2DLength();
    }

    /// <summary>
    /// A normal segment of a channel: its straight part between the bend limits, drawn as a line;
    /// its drawn length also takes the halves of the bend arcs at its ends.
    /// </summary>
    public class R2DHSegment : R2DHSegmentBase
    {
        private readonly R2DChannel _channel;

        public R2DHSegment(R2DChannel channel, int index)
        {
            _channel = channel;
            Index = index;
            Update();
        }

        /// <summary>Index of the segment among the channel's normal segments.</summary>
        public int Index { get; }

        private bool Limits(out CurvePts start, out CurvePts end)
        {
            start = default(CurvePts);
            end = default(CurvePts);
            if (_channel == null)
                return false;
            _channel.GetStreightLimitPoints(Index, ref start, ref end);
            return start.IsValid() && end.IsValid();
        }

        public override void Update2DLength()
        {
            Drawn2DLength = Limits(out var start, out var end)
                ? start.ArcLength + start.LimitPoint.DistanceTo(end.LimitPoint) + end.ArcLength
                : 0f;
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            if (Limits(out var start, out var end))
                Node.Add(new Line3DGeometry(start.LimitPoint, end.LimitPoint));
            Update2DLength();
        }
    }

    /// <summary>A shrink (tube) laid over a run of a channel's segments, drawn from its start to its end.</summary>
    public class R2DShrinkHSegment : R2DHSegmentBase
    {
        public R2DShrinkHSegment(HSegmentInfo info)
        {
            Info = info;
            Update();
        }

        public HSegmentInfo Info { get; }

        public override void Update2DLength() => Drawn2DLength = Info == null ? 0f : Info.Start.DistanceTo(Info.End);

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            if (Info != null)
                Node.Add(new Line3DGeometry(Info.Start, Info.End));
            Update2DLength();
        }
    }
}
