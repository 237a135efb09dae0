/*
 * Places a special components table for a given special component at a fixed position, with no
 * interactive operator: CreateOperator returns null, and the component and position come from the
 * constructor. Execute runs the base command and breaks it off when
 * PlaceOccCSpecialComponentObject fails. Clone copies the component and position into a new
 * command.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Nailboard.Commands;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Commands;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class CmdC2DPlaceSpecialComponentsTableDynamic: CmdN2DPlaceSpecialComponentsTable
    {
        public override void Execute()
        {
            base.Execute();
            if (!PlaceOccCSpecialComponentObject())
            {
                Break();
            }
        }
        public CmdC2DPlaceSpecialComponentsTableDynamic(Flex2DDrawing drawing, OccCSpecialComponentBase specialComponent, Point3 position)
            : base(drawing, drawing.CurrentView.Scene)
        {
            _occCSpecialComponent = specialComponent;
            _position = position;
        }
        
        public override OpN2DPlaceToSpecialComponent CreateOperator()
        {
            return null;
        }

        public override object Clone()
        {
            return new CmdC2DPlaceSpecialComponentsTableDynamic(Drawing, _occCSpecialComponent, _position);
        }
        
    }
}
