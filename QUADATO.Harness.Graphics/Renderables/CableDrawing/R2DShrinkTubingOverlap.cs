using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;

namespace QUADATO.Harness.Graphics.Renderables.CableDrawing
{
    /// <summary>
    /// A shrink tube drawn over a part of a cable drawing: an outline round the part's box,
    /// <see cref="OuterOffset"/> outside it, and (when <see cref="ShowInner"/>) an inner line
    /// <see cref="InnerOffset"/> outside it.
    /// </summary>
    public class R2DShrinkTubingOverlap : BaseTransform2DVHSyncRenderable
    {
        private Box _box;
        private float _outerOffset;
        private float _innerOffset;
        private bool _showInner;
        private float _lineWidth;

        public R2DShrinkTubingOverlap(Box box, float lineWidth) : base(null)
        {
            _box = box;
            _lineWidth = lineWidth;
            Update();
        }

        public float OuterOffset
        {
            get => _outerOffset;
            set { _outerOffset = value; Update(); }
        }

        public float InnerOffset
        {
            get => _innerOffset;
            set { _innerOffset = value; Update(); }
        }

        public bool ShowInner
        {
            get => _showInner;
            set { _showInner = value; Update(); }
        }

        public float LineWidth
        {
            get => _lineWidth;
            set { _lineWidth = value; Update(); }
        }

        /// <summary>The outline was resized by the user (not only fitted to its part).</summary>
        public bool ModifiedByUser { get; set; }

        /// <summary>Fits the outline to the part's box.</summary>
        public void SetSizeAndPosition(Box box)
        {
            _box = box;
            Update();
        }

        private Point3[] Outline(float offset) => new[]
        {
            new Point3(_box.Min.X - offset, _box.Min.Y - offset, 0f),
            new Point3(_box.Max.X + offset, _box.Min.Y - offset, 0f),
            new Point3(_box.Max.X + offset, _box.Max.Y + offset, 0f),
            new Point3(_box.Min.X - offset, _box.Max.Y + offset, 0f)
        };

        /// <summary>The corners of the outer outline in drawing coordinates.</summary>
        public List<Point2> PointsGlobal
        {
            get
            {
                var m = GetNetTransform();
                return Outline(_outerOffset).Select(p => (Point2)m.TransformPoint(p)).ToList();
            }
        }

        /// <summary>The grips of the outline: its outer corners in drawing coordinates.</summary>
        public List<Point2> GetGripPoints() => PointsGlobal;

        public override void Update()
        {
            if (IsEditing || !_box.IsValid())
                return;
            Node.ClearGeometries();
            AddOutline(Outline(_outerOffset));
            if (_showInner)
                AddOutline(Outline(_innerOffset));
        }

        private void AddOutline(Point3[] c)
        {
            for (int i = 0; i < c.Length; i++)
                Node.Add(new Line3DGeometry(c[i], c[(i + 1) % c.Length]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            if (!_box.IsValid())
                yield break;
            var c = Outline(System.Math.Max(_outerOffset, _showInner ? _innerOffset : _outerOffset));
            yield return c[0];
            yield return c[2];
        }
    }
}
