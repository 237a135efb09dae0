using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// A point of a flat cable on a nailboard: where it is, how the cable runs through it, and the
    /// width of the segment that reaches it from point <see cref="Prev"/> (-1: the first point).
    /// </summary>
    public class HFlatInfo
    {
        public HFlatInfo(Point3 center, FoldType foldType, float width, int prev)
        {
            Center = center;
            FoldType = foldType;
            Width = width;
            Prev = prev;
        }

        public Point3 Center { get; set; }

        public FoldType FoldType { get; set; }

        public float Width { get; set; }

        public int Prev { get; set; }
    }

    /// <summary>
    /// A flat (ribbon) cable on a nailboard: a band of its segments' widths between its points,
    /// filled with the cable's pattern; wires start <see cref="WireOffset"/> in from its edge
    /// (-1: no wires).
    /// </summary>
    public class R2DFlatCable : BaseTransform2DVHSyncRenderable
    {
        private List<HFlatInfo> _infos;

        public R2DFlatCable(List<HFlatInfo> infos, SegHatchConfig hatchConfig, Pattern fillPattern, float wireOffset, bool register) : base(null)
        {
            _infos = infos ?? new List<HFlatInfo>();
            SegmentHatchConfig = hatchConfig;
            FillPattern = fillPattern;
            WireOffset = wireOffset;
            if (register)
                Register();
            Update();
        }

        public List<HFlatInfo> FlatInfos
        {
            get => _infos;
            set
            {
                _infos = value ?? new List<HFlatInfo>();
                Update();
            }
        }

        public SegHatchConfig SegmentHatchConfig { get; set; }

        public Pattern FillPattern { get; set; }

        public float WireOffset { get; set; }

        /// <summary>The band's outline of each segment (four corners).</summary>
        public IEnumerable<Point3[]> GetSegmentOutlines()
        {
            foreach (var info in _infos)
            {
                if (info.Prev < 0 || info.Prev >= _infos.Count)
                    continue;
                var a = _infos[info.Prev].Center;
                var b = info.Center;
                var dir = b - a;
                if (dir.Length <= 0f)
                    continue;
                var across = new Vector3(-dir.Y, dir.X, 0f).Normalized() * (info.Width / 2);
                yield return new[] { a + across, b + across, b - across, a - across };
            }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            foreach (var c in GetSegmentOutlines())
                for (int i = 0; i < 4; i++)
                    Node.Add(new Line3DGeometry(c[i], c[(i + 1) % 4]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => GetSegmentOutlines().SelectMany(c => c).DefaultIfEmpty(Point3.Zero).Where(p => p.IsValid());
    }
}
