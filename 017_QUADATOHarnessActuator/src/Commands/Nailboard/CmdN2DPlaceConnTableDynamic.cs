/*
 * Places a connection table for a fan point at a fixed position, without an interactive operator.
 * The constructor keeps the point and also stores it as an OccNBasePoint, which is null if it is
 * not one. Execute runs the base Execute and then breaks when PlaceNailboardTableDynamically
 * reports failure.
 */
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
    public class CmdN2DPlaceConnTableDynamic : CmdN2DPlaceConnTable
    {
        readonly IFanPointBase _controlPoint;

        public CmdN2DPlaceConnTableDynamic(Flex2DDrawing drawing, IFanPointBase controlPoint, Point3 position) : base(drawing, drawing.CurrentView.Scene)
        {
            _controlPoint = controlPoint;
            _occParentPt = _controlPoint as OccNBasePoint;
            _position = position;
        }

        public override void Execute()
        {
            base.Execute();
            if (!PlaceNailboardTableDynamically())
                Break();
        }

        /// <summary>
        /// Returning null means no placement operator is created, because the position is already
        /// known.
        /// </summary>
        protected override OpN2DPlaceToPoint GetNewOp()
        {
            return null;
        }

        public override object Clone()
        {
            return new CmdN2DPlaceConnTableDynamic(Drawing, _controlPoint, _position);
        }
    }
}
