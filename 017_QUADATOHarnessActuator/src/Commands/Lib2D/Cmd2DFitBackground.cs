/*
 * Fits the view of a graphics control to the first R2DBackground found among its environment
 * objects, then ends at once through Break. If no background exists, nothing is fitted. It cannot
 * be repeated, its undo and redo do nothing, and Clone returns null.
 */
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.Commands.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.Lib2D
{
    public class Cmd2DFitBackground : BasePointCommand
	{
        public Cmd2DFitBackground(IGraphicsControl GraphicsControl)
            : base(GraphicsControl, null) { _repeatable = false; }

		public override void Execute()
		{
			base.Execute();
			R2DBackground bkg;
			// Stops at the first background found.
			foreach (var renderable in _graphicsControl.EnvironmentObjects.Children)
			{
				bkg = renderable as R2DBackground;
				if (bkg != null)
				{
					_graphicsControl.Fit(bkg);
					break;
				}
			}
			base.Break();
		}

		#region Overrides

		public override void Undo()
		{
		}

		public override void Redo()
		{
		}

		public override object Clone()
		{
			return null;
		}
		#endregion
	}
}
