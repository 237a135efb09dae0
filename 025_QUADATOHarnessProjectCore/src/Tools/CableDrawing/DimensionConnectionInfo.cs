/*
 * Bundles the point a dimension attaches to with its role, its 2D position and a length
 * correction, and offers a validity check. The two-argument constructor takes the position from
 * the point's translation and sets the correction to zero.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;


namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public class DimensionConnectionInfo
    {
        public OccCPoint Point;

        public DimensionPointType PointType;

        public Point2 Position;

        public float LengthAdjustment;

        public DimensionConnectionInfo()
        {  }

        public DimensionConnectionInfo( OccCPoint point, DimensionPointType pointType, Point2 position, float lengthAdjustment )
        {
            this.Point = point;
            this.PointType = pointType;
            this.Position = position;
            this.LengthAdjustment = lengthAdjustment;
        }

        public DimensionConnectionInfo(OccCPoint point, DimensionPointType pointType) : this(point, pointType, point.Translation.ToPoint2(), 0)
        { }

        /// <summary>
        /// Valid only when a point is set and both the position and the length correction pass
        /// their IsValid checks.
        /// </summary>
        public bool IsValid => Point != null && Position.IsValid() && LengthAdjustment.IsValid();
    }
}
