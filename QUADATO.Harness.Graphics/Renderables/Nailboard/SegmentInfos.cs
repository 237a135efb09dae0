using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>Vertical alignment of notes at fan-out pins and wire nodes.</summary>
    public enum VAlignEnum
    {
        Unknown,
        /// <summary>No alignment.</summary>
        None,
        Top,
        Block,
        bottomFixed,
        NoPush,
        UserDefined,
        /// <summary>Placeholder item of editors' enum lists.</summary>
        Dummy
    }

    /// <summary>
    /// One straight segment of a nailboard channel (bundle) between two points, with the bend
    /// radii at its ends, the relations of its end points and the channel width (obesity).
    /// </summary>
    /// <summary>A straight segment of a drawn path (channel or wire): its ends and width.</summary>
    public interface ISegmentInfo
    {
        Point3 StartPoint { get; }

        Point3 EndPoint { get; }

        float Obesity { get; }
    }

    public class HSegmentInfo : ISegmentInfo
    {
        public HSegmentInfo(Point3 start, Point3 end, float startBendRadius, float endBendRadius, object startRelations, object endRelations, float obesity)
        {
            Start = start;
            End = end;
            StartBendRadius = startBendRadius;
            EndBendRadius = endBendRadius;
            StartRelations = startRelations;
            EndRelations = endRelations;
            Obesity = obesity;
            ValidBendR = true;
        }

        public Point3 Start { get; set; }

        public Point3 End { get; set; }

        public Point3 StartPoint => Start;

        public Point3 EndPoint => End;

        public float StartBendRadius { get; set; }

        public float EndBendRadius { get; set; }

        public object StartRelations { get; set; }

        public object EndRelations { get; set; }

        public float Obesity { get; set; }

        /// <summary>Whether the bend radii at the segment's ends keep the minimum bend radius.</summary>
        public bool ValidBendR { get; set; }

        public float Length => Start.DistanceTo(End);
    }

    /// <summary>
    /// One segment of a nailboard wire between two points: its drawn and real length, whether
    /// the fan is shown, and the stripping and coating lengths at its ends.
    /// </summary>
    public class WSegmentInfo : ISegmentInfo
    {
        public WSegmentInfo(bool visibleFan, Point3 start, Point3 end, float length, float obesity)
        {
            VisibleFan = visibleFan;
            Start = start;
            End = end;
            Length = length;
            Obesity = obesity;
        }

        public bool VisibleFan { get; set; }

        public Point3 Start { get; set; }

        public Point3 End { get; set; }

        public Point3 StartPoint => Start;

        public Point3 EndPoint => End;

        /// <summary>The wire's length along this segment (may differ from the drawn distance).</summary>
        public float Length { get; set; }

        public float Obesity { get; set; }

        public Vector3 StartPointAngle { get; set; }

        public Vector3 EndPointAngle { get; set; }

        public float StartPointObesity { get; set; }

        public float EndPointObesity { get; set; }

        public float StartStrippingLength { get; set; }

        public float EndStrippingLength { get; set; }

        public float StartCoatingLength { get; set; }

        public float EndCoatingLength { get; set; }
    }
}
