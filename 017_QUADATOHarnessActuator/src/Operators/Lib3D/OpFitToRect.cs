/*
 * Two drag-rectangle operators that act on release, after the base class has cleared the drawn
 * rectangle. OpFitToRect3D fits the view to a rectangle that is not empty, renders and raises
 * Finished, while OpSelectByRect3D selects by area with whatever rectangle was dragged, empty or
 * not.
 */
namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
	using System;
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Graphics.GraphicsControls;
	using QUADATO.Harness.Graphics.Operators;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.Graphics.Selection;

	public class OpFitToRect3D : Op3DDrawRect
	{
		public OpFitToRect3D(IGraphicsControl view)
			: base(view)
		{
		}

		public override string GetName()
		{
			return "OpFitToRect3";
		}

		public event EventHandler Finished;

		public override EventResult OnLMouseUp(object sender, FMouseEventArgs e)
		{
			base.OnLMouseUp(sender, e);

			if (!this.WinRect.IsEmpty())
			{
				this._View.Fit(this.WinRect);
				this._View.Render();
				// Finished is raised only when a fit happened.
				if (this.Finished != null)
				{
					this.Finished(this, EventArgs.Empty);
				}
			}

			return EventResult.OK;
		}
	}

	public class OpSelectByRect3D : Op3DDrawRect
	{
		public OpSelectByRect3D(IGraphicsControl view)
			: base(view)
		{
		}

		public override string GetName()
		{
			return "OpSelectByRect";
		}

		public override EventResult OnLMouseUp(object sender, FMouseEventArgs e)
		{
			base.OnLMouseUp(sender, e);

			this._View.SelectByArea(this.WinRect);

			return EventResult.OK;
		}
	}
}
