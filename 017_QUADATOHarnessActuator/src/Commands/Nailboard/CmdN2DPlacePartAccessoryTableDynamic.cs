using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    /// <summary>
    /// Place a PartAccessoryTable to start point.
    /// </summary>
    public class CmdN2DPlacePartAccessoryTableDynamic : CmdN2DPlacePartAccessoryTable
    {
        #region Constructors
        /// <summary>
        /// Constructs a new instance of the <see cref="CmdN2DPlacePartAccessoryTableDynamic" /> class.
        /// </summary>
        /// <param name="drawing">
        /// The drawing.
        /// </param>
        /// <param name="controlPoint">
        /// The control Point.
        /// </param>
        /// <param name="position">
        /// Place position.
        /// </param>
        public CmdN2DPlacePartAccessoryTableDynamic(Flex2DDrawing drawing, OccNBasePoint controlPoint, Point3 position)
            : base(drawing, drawing.CurrentView.Scene)
        {
            // The control point and position are stored before Execute so the placement runs
            // without user picking; Clone passes the same pair on.
            _occParentPt = controlPoint;
            _position = position;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Determines the actions to carry out a dynamic placement of the PartAccessoryTable.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            // A failed placement breaks the command so nothing is recorded for undo.
            if (!PlaceNailboardTableDynamically())
            {
                Break();
            }
        }

        /// <summary>
        /// No interactive operator is created, since the position is already known.
        /// </summary>
        protected override OpN2DPlaceToPoint GetNewOp()
        {
            return null;
        }

        /// <summary>
        /// Duplicates the model data for the command.
        /// </summary>
        /// <returns>The duplicate command.</returns>
        public override object Clone()
        {
            // The clone reuses the same control point and position, so repeating places the table
            // at the same spot.
            return new CmdN2DPlacePartAccessoryTableDynamic(Drawing, _occParentPt, _position);
        }
        #endregion
    }
}
