/*
 * Lets the user draw a rectangle in three clicks: the first corner, a second corner that fixes one
 * edge, and a point that sets the width of the side at right angles to it. Mouse clicks,
 * NextStepDynamic and the SetApex methods all go through NextStep, which advances the shared
 * _stage counter. Mouse moves go to InnerStep, which reshapes the same _rectangle as a live
 * preview for the current stage. Key points mark the clicked corners in the construction node
 * until the rectangle is finished or the operator is disposed.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Op2DDrawRectangle : Base2DDrawWithHelpers
	{
		/// <summary>
		/// Number of accepted clicks, 0 before the first one; NextStep increments it before
		/// branching, so the first click runs case 1.
		/// </summary>
		private int _stage;
		private R2DKeyPoint _kp1;
		private R2DKeyPoint _kp2;
		private R2DRectangle _rectangle;

		public Op2DDrawRectangle(IGraphicsControl View, IRenderable ParentNode) : base(View, ParentNode)
		{
		}

		public override string GetName()
		{
			return "Op2DDrawRectangle";
		}

		public override void Dispose()
		{
			_ConstructNode.BeginEdit();
			if (_kp1 != null)
				_ConstructNode.Remove(_kp1);
			if (_kp2 != null)
				_ConstructNode.Remove(_kp2);
			_ConstructNode.EndEdit();
			_View.Render();
			_kp1 = null;
			_kp2 = null;
			_rectangle = null;
			base.Dispose();
		}

		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			base.OnLMouseDown(sender, E);
			NextStep(E.ComputedWorldLoc);
			return EventResult.OK;
		}

		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			base.On_MouseMove(sender, E);
			InnerStep(E.ComputedWorldLoc);
			return EventResult.OK;
		}

		public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
		{
			return EventResult.OK;
		}

		public void NextStepDynamic(Point3 lp)
		{
			NextStep(lp);
		}

		public void SetApex1(Point3 ApexPoint1)
		{
			NextStep(ApexPoint1);
		}

		public void SetApex2(Point3 ApexPoint2)
		{
			NextStep(ApexPoint2);
		}

		/// <summary>
		/// Builds the third point from a width value instead of a click. For ApexPoint1 (0,0) and
		/// ApexPoint2 (10,0), dy is 0 and dx is 10; GetRelativePoint applies Apex3 from ApexPoint2
		/// with these values. The result goes through NextStep, so it faces the same validity check
		/// as a click, and it needs _rectangle from the first point.
		/// </summary>
		public void SetApex3(float Apex3)
		{
			Point3 p3;
			float dy = _rectangle.ApexPoint1.Y - _rectangle.ApexPoint2.Y;
			float dx = _rectangle.ApexPoint2.X - _rectangle.ApexPoint1.X;
			p3 = Math2D.GetRelativePoint(_rectangle.ApexPoint2, dy, dx, Apex3);
			NextStep(p3);
		}

		private void NextStep(Point3 lp)
		{
			switch (++_stage)
			{
				case 1:
					_kp1 = new R2DKeyPoint(lp);
					// All four corners start at the click; later stages move ApexPoint2/3 and then
					// ApexPoint3/4 away from it.
					_rectangle = new R2DRectangle(lp, lp, lp, lp, true);
					_rectangle.Color = Color;
					_rectangle.TreeNodeVisible = true;
					_ConstructNode.Add(_kp1);
					if (!_ParentNode.Add(_rectangle))
					{
						RaiseOperatorBreak();
						break;
					}
					_CreatedObject = _rectangle;
					_View.Render();
					RaiseStageFinished(1, lp);
					break;
				case 2:
					_kp2 = new R2DKeyPoint(lp);
					_ConstructNode.Add(_kp2);
					_rectangle.BeginEdit();
					_rectangle.ApexPoint2 = lp;
					_rectangle.ApexPoint3 = lp;
					_rectangle.EndEdit();
					_View.Render();
					RaiseStageFinished(2, lp);
					break;
				case 3:
					Point3 p3 = Math2D.Get3rdSquarePoint(_rectangle.ApexPoint2, _rectangle.ApexPoint1, lp);
					Point3 p4 = Math2D.Get3rdSquarePoint(_rectangle.ApexPoint1, _rectangle.ApexPoint2, lp);
					// If either corner is invalid, the counter is stepped back, so the next click
					// retries stage 3 on the same first edge.
					if (p3.IsValid() && p4.IsValid())
					{
						_rectangle.BeginEdit();
						_rectangle.ApexPoint3 = p3;
						_rectangle.ApexPoint4 = p4;
						_rectangle.EndEdit();
						_ConstructNode.BeginEdit();
						_ConstructNode.Remove(_kp1);
						_ConstructNode.Remove(_kp2);
						_ConstructNode.EndEdit();
						_View.Render();
						RaiseObjectCreated(_rectangle);
					}
					else
						_stage = _stage - 1;
					break;
			}
		}

		private void InnerStep(Point3 lp)
		{
			switch (_stage)
			{
				// In stage 1, ApexPoint2 and ApexPoint3 follow the cursor, which collapses the
				// preview to the segment from the first corner.
				case 1:
					_rectangle.BeginEdit();
					_rectangle.ApexPoint2 = lp;
					_rectangle.ApexPoint3 = lp;
					_rectangle.EndEdit();
					_View.Render();
					break;
				case 2:
					Point3 p3 = Math2D.Get3rdSquarePoint(_rectangle.ApexPoint2, _rectangle.ApexPoint1, lp);
					Point3 p4 = Math2D.Get3rdSquarePoint(_rectangle.ApexPoint1, _rectangle.ApexPoint2, lp);
					_rectangle.BeginEdit();
					if (p3.IsValid() && p4.IsValid())
					{
						_rectangle.ApexPoint3 = p3;
						_rectangle.ApexPoint4 = p4;
					}
					_rectangle.EndEdit();
					_View.Render();
					break;
			}
		}
	}
}
