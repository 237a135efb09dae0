/*
 * Two interactive operators build a circle from left clicks or from calls to their public setters,
 * each of which feeds one point to NextStep. NextStep raises a private stage counter and acts on
 * the new stage, while mouse moves go to InnerStep, which reshapes the preview for the current
 * stage. Helper key points and a dashed guide line sit in _ConstructNode and are removed as the
 * construction moves on or when Dispose runs. The circle is added to _ParentNode as soon as it
 * first exists and is then kept as _CreatedObject; if the parent refuses it, the operator raises a
 * break instead.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	/// <summary>
	/// Builds a circle from a center and then a second point, whose distance from the center
	/// becomes the radius.
	/// </summary>
	public class Op2DDrawCircleByR : Base2DDrawWithHelpers
	{
		/// <summary>
		/// Counts accepted points, starting at 0. NextStep raises it before its switch, so stage 1
		/// means the center is set and the radius is being previewed. Any call past stage 2 still
		/// raises it but matches no case.
		/// </summary>
		private int _stage;
		private R2DKeyPoint _kpcenter;
		private R2DCircle _circle;
		
		public Op2DDrawCircleByR(IGraphicsControl View, IRenderable ParentNode): base(View, ParentNode)
		{
		}
		
		public override string GetName()
		{
			return "Op2DDrawCircleByR";
		}
		
		/// <summary>
		/// Removes the center key point if it was made, but leaves the circle in the parent node
		/// and only drops the reference to it.
		/// </summary>
		public override void Dispose()
		{
			// << terminating operation
			// clean extra components
			if (_kpcenter != null)
				_ConstructNode.Remove(_kpcenter);
			
			_View.Render();
			
			_circle = null;
			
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
		
		/// <summary>
		/// A right click is consumed here and neither advances nor cancels the construction.
		/// </summary>
		public override EventResult OnRMouseDown(object sender, FMouseEventArgs E)
		{
			return EventResult.OK;
		}
		
		public void NextStepDynamic(Point3 lp)
		{
			NextStep(lp);
		}
		
		public void SetCenter(Point3 CenterPoint)
		{
			NextStep(CenterPoint);
		}
		
		/// <summary>
		/// Turns a radius into a point on the +X side of the center, so the distance taken in stage
		/// 2 equals Radius exactly. For example, center (2,3) and radius 5 give (7,3). Before a
		/// center exists, _circle is null and the call does nothing.
		/// </summary>
		public void SetRadius(float Radius)
		{
			if (_circle != null)
			{
				Point3 p = new Point3(_circle.Center.X + Radius, _circle.Center.Y, 0);
				NextStep(p);
			}
		}
		
		private void NextStep(Point3 lp)
		{
			switch (++_stage)
			{
				case 1:
					_kpcenter = new R2DKeyPoint(lp);
					// The circle starts with a radius of 0.001 until mouse moves or the second
					// point set the real value.
					_circle = new R2DCircle(lp, 0.001f, true);
					_circle.Color = Color;
					_circle.TreeNodeVisible = true;
					_ConstructNode.Add(_kpcenter);
					// If the parent rejects the circle, the key point stays in _ConstructNode
					// until Dispose removes it, and _CreatedObject stays unset.
					if (_ParentNode.Add(_circle))
					{
						_CreatedObject = _circle;
						_View.Render();
						RaiseStageFinished(_stage, lp);
					}
					else
					{
						RaiseOperatorBreak();
					}
					break;
				case 2:
					// The radius is the Euclidean distance from the center to the point, so center
					// (0,0) and point (3,4) give 5.
					_circle.Radius = (lp - _circle.Center).ToVector3().Length;
					_ConstructNode.Remove(_kpcenter);
					_View.Render();
					RaiseObjectCreated(_circle);
					break;
			}
		}
		private void InnerStep(Point3 lp)
		{
			// Only stage 1 has a live preview; before the center and after the radius is set,
			// mouse moves change nothing.
			switch (_stage)
			{
				case 1:
					_circle.Radius = (lp - _circle.Center).ToVector3().Length;
					_View.Render();
					break;
			}
		}
	}
	
	/// <summary>
	/// Builds a circle from three points taken in order, with a dashed guide line from the first
	/// point while the second is chosen.
	/// </summary>
	public class Op2DDrawCircleBy3 : Base2DDrawWithHelpers
	{
		private int _stage;
		private R2DKeyPoint _kp1;
		private R2DKeyPoint _kp2;
		private R2DLine _hline;
		private R2DCircle _circle;
		
		public Op2DDrawCircleBy3(IGraphicsControl View, IRenderable ParentNode): base(View, ParentNode)
		{
		}
		
		public override string GetName()
		{
			return "Op2DDrawCircleBy3";
		}
		
		/// <summary>
		/// Helper removals are bracketed by BeginEdit and EndEdit, the same way NextStep groups its
		/// changes to _ConstructNode.
		/// </summary>
		public override void Dispose()
		{
			// << terminating operation
			// clean extra components
			_ConstructNode.BeginEdit();
			if (_hline != null)
				_ConstructNode.Remove(_hline);
			if (_kp1 != null)
				_ConstructNode.Remove(_kp1);
			if (_kp2 != null)
				_ConstructNode.Remove(_kp2);
			_ConstructNode.EndEdit();
			
			_View.Render();
			
			_kp1 = null;
			_kp2 = null;
			_hline = null;
			_circle = null;
			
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
		
		/// <summary>
		/// This setter, SetEndPoint and SetMiddlePoint all just call NextStep, so the order of the
		/// calls, not the method name, decides which point each one becomes.
		/// </summary>
		public void SetStartPoint(Point3 StartPoint)
		{
			NextStep(StartPoint);
		}
		
		public void SetEndPoint(Point3 EndPoint)
		{
			NextStep(EndPoint);
		}
		
		public void SetMiddlePoint(Point3 MiddlePoint)
		{
			NextStep(MiddlePoint);
		}
		
		private void NextStep(Point3 lp)
		{
			switch (++_stage)
			{
				case 1:
					_kp1 = new R2DKeyPoint(lp);
					// The guide line starts with zero length at the first point, and InnerStep
					// stage 1 stretches it to the cursor.
					_hline = new R2DLine(lp, lp, CONSTRUCT_WIDTH, LPattern.Dashes, FlexColor.Gray40, false);
					_hline.MortifyRenderable();
					_ConstructNode.BeginEdit();
					_ConstructNode.Add(_kp1);
					_ConstructNode.Add(_hline);
					_ConstructNode.EndEdit();
					_View.Render();
					RaiseStageFinished(_stage, lp);
					break;
				case 2:
					_kp2 = new R2DKeyPoint(lp);
					// The second point is passed twice, so the circle starts from two distinct
					// points until PointC is moved by mouse moves and fixed by the third point.
					_circle = new R2DCircle(_kp1.Center, lp, lp, true);
					_circle.Color = Color;
					_circle.TreeNodeVisible = true;
					_ConstructNode.BeginEdit();
					// The guide line is dropped here because the circle preview now follows the
					// cursor instead.
					_ConstructNode.Remove(_hline);
					_ConstructNode.Add(_kp2);
					_ConstructNode.EndEdit();
					if (_ParentNode.Add(_circle))
					{
						_CreatedObject = _circle;
						_View.Render();
						RaiseStageFinished(_stage, lp);
					}
					else
					{
						RaiseOperatorBreak();
					}
					break;
				case 3:
					// The third point becomes the final PointC, and both key points are cleared
					// from _ConstructNode.
					_circle.PointC = lp;
					_ConstructNode.BeginEdit();
					_ConstructNode.Remove(_kp1);
					_ConstructNode.Remove(_kp2);
					_ConstructNode.EndEdit();
					_View.Render();
					RaiseObjectCreated(_circle);
					break;
			}
		}
		private void InnerStep(Point3 lp)
		{
			switch (_stage)
			{
				case 1:
					_hline.EndPoint = lp;
					_View.Render();
					break;
				case 2:
					_circle.PointC = lp;
					_View.Render();
					break;
			}
		}
	}
}
