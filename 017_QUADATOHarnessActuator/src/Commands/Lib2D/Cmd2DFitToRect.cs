/*
 * Fit-to-rectangle command for 2D views: it takes all behavior from CmdFitToRect and supplies an
 * Op2DFitToRect as the worker operator.
 */
using QUADATO.Harness.Actuator.Commands.Common;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Actuator.Operators.Lib2D;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    public class Cmd2DFitToRect : CmdFitToRect
	{
        public Cmd2DFitToRect(IGraphicsControl view)
            : base(view) { }

		protected override void OnCreateOperator()
		{
			_OpWorker = new Op2DFitToRect(_graphicsControl);
		}

		#region Overrides

		public override object Clone()
		{
			return new Cmd2DFitToRect(_graphicsControl);
		}
		#endregion
	}
}
