/*
 * Base for operators that follow a left-button drag as a rectangle in window coordinates. The
 * press sets both corners at the cursor, each drag move sets the right-bottom corner and asks the
 * subclass to draw, and the release asks it to clear. WinRect keeps the last rectangle after
 * release, which subclasses read in their own OnLMouseUp.
 */
namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Graphics.GraphicsControls;
	using QUADATO.Harness.Graphics.Operators;
	using QUADATO.Harness.MathLib;
	using QUADATO.Harness.MathLib.Geometries;
	using QUADATO.Harness.MathLib.Lists;

	public abstract class OpDrawRectBase : BaseOperator
	{
		private Rect _winRect;

		public OpDrawRectBase(IGraphicsControl view)
			: base(view)
		{
		}

		public Rect WinRect
		{
			get
			{
				return this._winRect;
			}
		}

		public override string GetName()
		{
			return "OpDrawRect";
		}

		public override EventResult OnLMouseDown(object sender, FMouseEventArgs e)
		{
			base.OnLMouseDown(sender, e);

			this._winRect.LeftTop = this._winRect.RightBottom = e.WindowLoc.ToPoint2();

			return EventResult.OK;
		}

		public override EventResult OnLMouseMove(object sender, FMouseEventArgs e)
		{
			base.OnLMouseMove(sender, e);

			this._winRect.RightBottom = e.WindowLoc.ToPoint2();
			this.DrawRect();

			return EventResult.OK;
		}

		public override EventResult OnLMouseUp(object sender, FMouseEventArgs e)
		{
			base.OnLMouseUp(sender, e);
			
			this.ClearRect();

			return EventResult.OK;
		}

		protected Point3List GetWorldPoints()
		{
			Point3List worldPoints = new Point3List();
			// Corners go left-top, left-bottom, right-bottom, right-top at zero depth, and each is
			// then mapped through WindowToWorld, giving the outline in order around the rectangle.
			worldPoints.Add(new Point3(this._winRect.left, this._winRect.top, 0));
			worldPoints.Add(new Point3(this._winRect.left, this._winRect.bottom, 0));
			worldPoints.Add(new Point3(this._winRect.right, this._winRect.bottom, 0));
			worldPoints.Add(new Point3(this._winRect.right, this._winRect.top, 0));

			for (int i = 0; i < worldPoints.Count; i++)
			{
				worldPoints[i] = this._View.WindowToWorld(worldPoints[i]);
			}

			return worldPoints;
		}

		public override void Dispose()
		{
			// Disposing mid-drag still removes whatever the subclass drew.
			this.ClearRect();
			base.Dispose();
		}

		protected abstract void DrawRect();

		protected abstract void ClearRect();
	}
}
