using System;
using System.Collections.Generic;
using System.Globalization;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>What the label of a shortened (shrunk) channel part shows.</summary>
    /// <remarks>
    /// The four kinds the gap label editor offers carry the numbers of the API's gap label type
    /// (the editor's None, Ratio, Length and Cut choices: 0-3).
    /// </remarks>
    public enum ShrinkLabelType
    {
        /// <summary>The label in full, not shortened with the part.</summary>
        Wholelabel = 0,
        /// <summary>The label shrunk to the drawn length.</summary>
        ShrinkLabelToLength = 1,
        /// <summary>The label shrunk by the ratio of drawn to real length.</summary>
        ShrinkLabelToRatio = 2,
        /// <summary>The label cut where the part is cut.</summary>
        CutLabel = 3,
        /// <summary>No label.</summary>
        EMPTY = 4,
        /// <summary>The real length of the segment.</summary>
        SegmentLength = 5
    }

    /// <summary>
    /// Marks a part of a nailboard channel drawn shorter than it is: drawn between
    /// <see cref="ShrinkPoint1"/> and <see cref="ShrinkPoint2"/>, labelled with its
    /// <see cref="RealLength"/> rounded up to the project's rounding step.
    /// </summary>
    public class R2DShrinkChannel : BaseTransform2DVHSyncRenderable
    {
        private Point3 _p1;
        private Point3 _p2;

        public R2DShrinkChannel(Point3 p1, Point3 p2, float realLength, float obesity, ShrinkLabelType labelType, FlexFont textFont, bool register)
            : base(null)
        {
            _p1 = p1;
            _p2 = p2;
            RealLength = realLength;
            Obesity = obesity;
            LabelType = labelType;
            TextFont = textFont;
            if (register)
                Register();
            Update();
        }

        public Point3 ShrinkPoint1
        {
            get => _p1;
            set { _p1 = value; Update(); }
        }

        public Point3 ShrinkPoint2
        {
            get => _p2;
            set { _p2 = value; Update(); }
        }

        public float RealLength { get; set; }

        public float Obesity { get; set; }

        public ShrinkLabelType LabelType { get; set; }

        public FlexFont TextFont { get; set; }

        /// <summary>Step the real length is rounded up to (0: no rounding).</summary>
        public double RoundWireLength { get; set; }

        /// <summary>Scale of the harness drawing (drawn length per real length).</summary>
        public float HarnessScale { get; set; } = 1f;

        public float DrawnLength => _p1.DistanceTo(_p2);

        /// <summary>The real length rounded up to <see cref="RoundWireLength"/>.</summary>
        public double RoundedLength => RoundWireLength > 0 ? Math.Ceiling(RealLength / RoundWireLength - 1e-9) * RoundWireLength : RealLength;

        /// <summary>The label's text (empty for <see cref="ShrinkLabelType.EMPTY"/>).</summary>
        public string Label => LabelType == ShrinkLabelType.EMPTY ? string.Empty : RoundedLength.ToString(CultureInfo.CurrentCulture);

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new Line3DGeometry(_p1, _p2));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return _p1;
            yield return _p2;
        }
    }
}
