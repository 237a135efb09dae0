/*
 * Places a part accessory table at a control point and position given to the constructor, not
 * picked interactively. Execute runs the base command and then breaks it off if the control point
 * cannot take an accessory or the dynamic placement fails.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class CmdC2DPlacePartAccessoryTableDynamic : CmdN2DPlacePartAccessoryTable
    {
        public CmdC2DPlacePartAccessoryTableDynamic(Flex2DDrawing drawing, OccCGraphBase controlPoint, Point3 position)
            : base(drawing,drawing.CurrentView.Scene)
        {
		this._occSelected = controlPoint;
            _position = position;
        }
        
        public override void Execute()
        {
            base.Execute();
            if (!CanPlaceToControlPoint(_occSelected) || !PlaceCableDrawingTableDynamically())
            {
                Break();
            }
        }

        /// <summary>
        /// No placing operator is created; the point and position come from the constructor.
        /// </summary>
        protected override OpN2DPlaceToPoint GetNewOp()
        {
            return null;
        }

        public override object Clone()
        {
            return new CmdC2DPlacePartAccessoryTableDynamic(Drawing, _occSelected, _position);
        }

        /// <summary>
        /// The check is left to OpN2DPlaceAccessoryToPoint.GetCDPointForAccessory.
        /// </summary>
        private bool CanPlaceToControlPoint(OccCGraphBase controlPoint)
        {
            return OpN2DPlaceAccessoryToPoint.GetCDPointForAccessory(controlPoint);
        }

    }
}
