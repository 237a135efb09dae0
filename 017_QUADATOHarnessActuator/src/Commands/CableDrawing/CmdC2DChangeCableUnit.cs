/*
 * Adapts the harness-change command to cable drawings: it supplies OpC2DChangeCableUnit as the
 * operator, wires its stage-finished event to the inherited handler, and gives its own undo text
 * and resource key.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Actuator.Operators.CableDrawing;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Commands.Nailboard;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Commands.CableDrawing
{
    public class CmdC2DChangeCableUnit : CmdN2DChangeHarness
    {
        public CmdC2DChangeCableUnit(FlexCableDrawing drawing)
            : base(drawing)
        { }
        public CmdC2DChangeCableUnit(FlexCableDrawing cableDrawing, List<IDrawingFreeObject> freeObjectsToAdd, IDrawingPoint controlPoint)
            : base(cableDrawing, freeObjectsToAdd, controlPoint)
        { }

        /// <summary>
        /// The setter ignores assignments, so the undo name stays fixed.
        /// </summary>
        public override string UndoName { get => "ChangeCableUnit"; set { } }

        /// <summary>
        /// Appends the new derivation root ID, or nothing when it is null, to the inherited
        /// description.
        /// </summary>
        public override string UndoDescription { get => base.UndoDescription + $"; New Cable unit: {((_newDerivationRootID) ?? "")}"; set {	}												  }
        public override object Clone()
        {
            // Builds from the drawing only, so a clone does not carry the free objects or control
            // point passed to the second constructor.
            return new CmdC2DChangeCableUnit(_drawing as FlexCableDrawing);
        }

        protected override OpN2DRemoveFromDerivationRoot GetOperator()
        {
            OpC2DChangeCableUnit op = new OpC2DChangeCableUnit(_drawing as FlexCableDrawing);
            op.StageFinished += new Graphics.Operators.OpStageFinishedEventHandler(Op_StageFinished);
            return op;
        }

		protected override string LrsKeyBase { get => "csdChangeCableDrawing"; }
    }
}
