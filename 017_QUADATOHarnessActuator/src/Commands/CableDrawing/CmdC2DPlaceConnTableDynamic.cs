/*
 * Places a connector table on a cable drawing without user interaction, for a control path end
 * symbol given in advance. The constructor fills the inherited selection and position fields with
 * that symbol and point, so Execute can run the base setup and then place the table at once. If
 * that placement reports failure, the command breaks.
 */
using QUADATO.Harness.Actuator.Commands.Common2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using LRS = QUADATO.Harness.Common.LrsSystem.LRS;


namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class CmdC2DPlaceConnTableDynamic : CmdN2DPlaceConnTable
    {
        private readonly OccCControlPathEndSymbol _controlPoint;
        public CmdC2DPlaceConnTableDynamic(Flex2DDrawing drawing, OccCControlPathEndSymbol controlPathEndSymbol, Point3 position) : base(drawing, drawing.CurrentView.Scene)
        {
            _controlPoint = controlPathEndSymbol;
            _occSelected = _controlPoint;
            _position = position;
        }
        public override void Execute()
        {
            base.Execute();
            if (!PlaceCableDrawingTableDynamically()) Break();
        }
        /// <summary>
        /// No placement operator is created here; placement comes from the stored symbol and
        /// position instead.
        /// </summary>
        protected override OpN2DPlaceToPoint GetNewOp() => null;
        /// <summary>
        /// The clone gets the same drawing, control symbol and position, so it places the table at
        /// the same point.
        /// </summary>
        public override object Clone() => new CmdC2DPlaceConnTableDynamic(Drawing, _controlPoint, _position);
    }
}
