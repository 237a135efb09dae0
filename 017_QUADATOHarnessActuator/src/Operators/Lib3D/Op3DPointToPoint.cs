/*
 * Picks two key points that define a move. The first click chooses a key point and, through its
 * parents, the object directly under the scene; the second chooses the target point. Translation
 * builds the matrix for the offset from the first point to the second. _step counts accepted
 * clicks, and RaiseStageFinished reports its new value after each one.
 */
namespace QUADATO.Harness.Actuator.Operators.Lib3D
{
	using QUADATO.Harness.Core;
	using QUADATO.Harness.Graphics.GraphicsControls;
	using QUADATO.Harness.Graphics.Operators;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.MathLib;

	// Stands twice: the built copy is Operators/Lib3D/OpObjectSelectingEventHandler.cs.
	// public delegate bool OpObjectSelectingEventHandler(object sender, IRenderable renderable);

	public class Op3DPointToPoint : Base3DConstructWithHelpers
	{
		private int _step;
		private Point3 _from = Point3.Invalid;
		private Point3 _to = Point3.Invalid;
		private IRenderable _object;

		public Op3DPointToPoint(IGraphicsControl view) : base(view, view.Scene, HelperTypes.KeyPoint)
		{
			this._rawSelect = true;
		}

		public event OpObjectSelectingEventHandler ObjectSelecting;

		public IRenderable Object
		{
			get
			{
				return this._object;
			}
		}
		
		public Matrix4 Translation
		{
			get
			{
				return Matrix4.FromTranslation(this._to - this._from);
			}
		}

		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			this.HighLightKeyPoint(E.WindowLoc);
			this._helperSelected = false;

			IGraphicsControl3D view3D = (IGraphicsControl3D)this._View;
			bool isHighlightable = view3D.Planes.Highlightable;
			// Plane highlighting is off during the base handler's run while the first point is
			// still to be picked, then restored to the view's own setting.
			view3D.Planes.Highlightable = this._step != 0;
			base.On_MouseMove(sender, E);
			view3D.Planes.Highlightable = isHighlightable;

			return EventResult.OK;
		}

		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			this.SelectKeyPoint(E.WindowLoc);

			if (!this._helperSelected)
				return base.OnLMouseUp(sender, E);

			IRenderable parent = this._keyPointParent;

			if (parent == null)
				return EventResult.OK;

			switch (this._step)
			{
				case 0:
					// A handler returning false rejects the object; the step is not advanced and
					// the next click tries again.
					if (this.ObjectSelecting != null && !this.ObjectSelecting(this, parent))
						return EventResult.OK;

					// Climbs to the ancestor whose parent is the scene, so Object is the top-level
					// item rather than the part owning the key point.
					while (parent.Parent != this._View.Scene)
					{
						parent = parent.Parent;
					}

					this._object = parent;
					this._from = this._SelectedPoint;
					break;
				case 1:
					this._to = this._SelectedPoint;
					break;
			}

			// Clicks after the second still advance the step and raise the event without changing
			// either point.
			int step = ++this._step;
			this.RaiseStageFinished(step);
			this._helperSelected = false;

			return base.OnLMouseUp(sender, E);
		}
	}
}
