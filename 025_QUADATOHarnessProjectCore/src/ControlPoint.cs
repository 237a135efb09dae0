/*
 * Holds plain data for building wire branches. TemporaryBranchInfo groups a run of wires, given by
 * a first index and a count, with its start and end control points and the positions between them.
 * ControlPointPositionInfo gives each such position either as a ribbon pin or as a point in space.
 */
namespace QUADATO.Harness.ProjectCore
{
    #region Usings

    using System.Collections.Generic;

    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    #endregion

    /// <summary>
    ///     Temporary data describing a branch of wires between two control points.
    /// </summary>
    public class TemporaryBranchInfo
    {
        #region Constructors

        /// <summary>
        /// The middle-point list is stored by reference, not copied, so later changes the caller
        /// makes to it show through MiddleControlPoints.
        /// </summary>
        public TemporaryBranchInfo(
            int firstWireIndex,
            int wire,
            OccControlPoint startPoint,
            OccControlPoint endPoint,
            List<ControlPointPositionInfo> middlePoints)
        {
            this.FirstWireIndex = firstWireIndex;
            this.WireCount = wire;
            this.StartPoint = startPoint;
            this.EndPoint = endPoint;
            this.MiddleControlPoints = middlePoints;
        }

        #endregion

        #region Properties

        public int FirstWireIndex { get; set; }

        public int WireCount { get; set; }

        public OccControlPoint StartPoint { get; set; }

        public OccControlPoint EndPoint { get; set; }

        /// <summary>
        /// Having only a getter fixes which list is held after construction, but items can still be
        /// added to or removed from it.
        /// </summary>
        public List<ControlPointPositionInfo> MiddleControlPoints { get; }

        #endregion
    }

    /// <summary>
    ///     Position of a control point, given either by a ribbon pin or by a point in space.
    /// </summary>
    public class ControlPointPositionInfo
    {
        #region Constructors

        /// <summary>
        /// With a pin, Position is set to Point3.Invalid, and with a point, RibbonPin is null, so
        /// the unset member tells which form was used.
        /// </summary>
        public ControlPointPositionInfo(OccPin pin)
        {
            this.RibbonPin = pin;
            this.Position = Point3.Invalid;
        }

        public ControlPointPositionInfo(Point3 position)
        {
            this.RibbonPin = null;
            this.Position = position;
        }

        #endregion

        #region Properties

        public OccPin RibbonPin { get; }

        public Point3 Position { get; }

        #endregion
    }
}
