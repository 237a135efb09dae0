/*
 * Wraps an OpFitToRectLegacy built on the same graphics control and disposes it after the base
 * operator's own cleanup.
 */
using QUADATO.Harness.Graphics.GraphicsControls;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Op2DFitToRect : Base2DOper
	{
		OpFitToRectLegacy _fitToRect;
		public Op2DFitToRect(IGraphicsControl graphicsControl) : base(graphicsControl)
		{
			_fitToRect = new OpFitToRectLegacy(graphicsControl);
		}

		public override void Dispose()
		{
			base.Dispose();
			_fitToRect.Dispose();
		}
	}
}
