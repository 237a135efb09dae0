/*
 * Places a splice spider diagram for a given special component at a position fixed by the
 * constructor and not chosen interactively, so CreateOperator returns null. Execute runs the base
 * command and breaks it off when PlaceOccCSpecialComponentObject fails. Clone builds a new command
 * from CableDrawing with the same component and position.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Nailboard.Commands;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class CmdC2DPlaceSpiderDiagramDynamic: CmdN2DPlaceSpliceSpider
    {
        public override void Execute()
        {
            base.Execute();
            if (!PlaceOccCSpecialComponentObject())
            {
                Break();
            }
        }
        public CmdC2DPlaceSpiderDiagramDynamic(Flex2DDrawing drawing, OccCSpecialComponentBase specialComponent, Point3 position)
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
            return new CmdC2DPlaceSpiderDiagramDynamic(CableDrawing, _occCSpecialComponent, _position);
        }
    }
}
