/*
 * Abstract base for placing a control path table at a position fixed when the command is built.
 * Execute runs the base setup, then calls the subclass's PlaceControlPathTable and breaks the
 * command when that returns false. CreateOperator supplies no placement operator, and
 * UpdateOccContent refreshes the occurrence's content when it is decorable.
 */
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Common2D
{
    public abstract class Cmd2DPlaceControlPathTableDynamic : CmdN2DPlaceControlPathTable
    {
        protected Point3 _position;

        protected abstract bool PlaceControlPathTable();

        public Cmd2DPlaceControlPathTableDynamic(Flex2DDrawing drawing, Point3 position)
            : base(drawing, drawing.CurrentView.Scene)
        {
            this._position = position;
        }

        public override void Execute()
        {
            base.Execute();

            // A false result breaks and leaves; on success this method calls neither Finish nor
            // anything else.
            if (!PlaceControlPathTable())
            {
                Break();
                return;
            }
        }

        /// <summary>
        /// Returning null means no interactive placement operator is created for this command.
        /// </summary>
        protected override OpN2DPlaceToPoint CreateOperator()
        {
            return null;
        }

        protected void UpdateOccContent()
        {
            if (_occ is IDecorableOccurrence occ)
            {
                occ.UpdateContent(true);
            }
        }
    }
}
