/*
 * Two interactive operators draw circular arcs from points given by left clicks or by public
 * setters, and each point advances a private stage counter through NextStep. Mouse moves go to
 * InnerStep, which updates guide lines and the arc preview for the current stage. The first
 * operator takes a center and a radius point, which fixes one end angle, and then a third point or
 * an angle for the other end. Its direction of sweep is tracked from how the cursor crosses the
 * fixed angle. The second operator takes two points and then a middle point. Helpers live in
 * _ConstructNode until the arc is finished or Dispose runs.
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

using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	/// <summary>
	/// Draws an arc around a center. The radius point sets both the radius and a fixed angle, and
	/// the final point or SetAngle sets the other end.
	/// </summary>
	public class Op2DDrawCircularArcByR : Base2DDrawWithHelpers
	{
		/// <summary>
		/// Forward_Left runs the arc from the fixed angle to the latest angle, and Back_Right swaps
		/// the two ends.
		/// </summary>
		enum DirectionType
		{
			Forward_Left,
			Back_Right
		}
		
		private int _stage;
		/// <summary>
		/// Set only by SetAngle, when the requested sweep is a nonzero whole number of full turns
		/// within a tolerance of 1e-5 turns.
		/// </summary>
		private bool _fullArc;
		
		/// <summary>
		/// Angle of the radius point seen from the center; it stays as one end of the arc for the
		/// rest of the construction.
		/// </summary>
		private float _fixangle;
		/// <summary>
		/// Angle of the cursor at the previous mouse move, compared with the current one to see
		/// whether the fixed angle was crossed.
		/// </summary>
		private float _previousangle;
		private float _lastangle;
		private R2DKeyPoint _kpcenter;
		private R2DKeyPoint _kp;
		private R2DLine _hline1;
		private R2DLine _hline2;
		private R2DCircularArc _circulararc;
		
		/// <summary>
		/// Starts as Forward_Left, the enum's first value, until a crossing or SetAngle changes it.
		/// </summary>
		private DirectionType _direction;
		
		public Op2DDrawCircularArcByR(IGraphicsControl View, IRenderable ParentNode): base(View, ParentNode)
		{
		}
		
		public override string GetName()
		{
			return "Op2DDrawCircularArcByR";
		}
		
		/// <summary>
		/// Clears every helper still held; the arc itself stays in the parent node.
		/// </summary>
		public override void Dispose()
		{
			// << terminating operation
			// clean extra components
			_ConstructNode.BeginEdit();
			if (_kpcenter != null)
				_ConstructNode.Remove(_kpcenter);
			if (_kp != null)
				_ConstructNode.Remove(_kp);
			if (_hline1 != null)
				_ConstructNode.Remove(_hline1);
			if (_hline2 != null)
				_ConstructNode.Remove(_hline2);
			_ConstructNode.EndEdit();
			
			_View.Render();
			
			_kpcenter = null;
			_kp = null;
			_hline1 = null;
			_hline2 = null;
			_circulararc = null;
			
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
		
		public void SetCenter(Point3 centerPoint)
		{
			NextStep(centerPoint);
		}
		
		public void SetDefRadius(Point3 defRadiusPoint)
		{
			NextStep(defRadiusPoint);
		}
		
		/// <summary>
		/// Takes a sweep in radians measured from the fixed angle and turns it into the point on
		/// the circle at _fixangle + angle. It then sets _lastangle, direction and _fullArc before
		/// finishing. _circulararc is dereferenced, so the radius point must already be set.
		/// </summary>
		public void SetAngle(float angle)
		{
			Point3 lp;
			float tx = _circulararc.Center.X + _circulararc.Radius * MathUtils.Cos(_fixangle + angle);
			float ty = _circulararc.Center.Y + _circulararc.Radius * MathUtils.Sin(_fixangle + angle);
			lp = new Point3(tx, ty, 0);
			
			_lastangle = Math2D.GetAngleFromXAxis(_circulararc.Center, lp);
			// A negative sweep selects Back_Right; zero or a positive sweep selects Forward_Left.
			_direction = angle >= 0 ? DirectionType.Forward_Left : DirectionType.Back_Right;
			// The sweep is divided by one full turn. A sweep of 2π gives a = 1, so _fullArc is
			// true. A sweep of π gives 0.5 and a sweep of 0 gives 0, so both leave it false.
			var a = angle / 6.2831855f;
			_fullArc = (MathUtils.Abs(a) > 1e-05f)
				&& (MathUtils.Abs(a - MathUtils.Round(a)) < 1e-05f);
			
			NextStep(lp);
		}
		
		private void NextStep(Point3 lp)
		{
			switch (++_stage)
			{
				case 1:
					_kpcenter = new R2DKeyPoint(lp);
					_hline1 = new R2DLine(lp, lp, CONSTRUCT_WIDTH, LPattern.Dashes, FlexColor.Gray40, false);
					_hline1.MortifyRenderable();
					_ConstructNode.BeginEdit();
					_ConstructNode.Add(_kpcenter);
					_ConstructNode.Add(_hline1);
					_ConstructNode.EndEdit();
					_View.Render();
					RaiseStageFinished(_stage, lp);
					break;
				case 2:
					_kp = new R2DKeyPoint(lp);
					_hline2 = new R2DLine(_kpcenter.Center, lp, CONSTRUCT_WIDTH, LPattern.Dashes, FlexColor.Gray40, false);
					_hline2.MortifyRenderable();
					// The arc starts degenerate, with all three angle arguments equal to ag and a
					// radius equal to the distance from the center to the radius point.
					float ag = Math2D.GetAngleFromXAxis(_kpcenter.Center, lp);
					_fixangle = ag;
					_previousangle = ag;
					_circulararc = new R2DCircularArc(_kpcenter.Center,
					                                   (lp - _kpcenter.Center).ToVector3().Length,
					                                   ag,
					                                   ag,
					                                   ag);
					_circulararc.Color = Color;
					_circulararc.TreeNodeVisible = true;
					// The first guide line is frozen at the radius point, and the second one then
					// follows the cursor.
					_hline1.EndPoint = lp;
					_ConstructNode.BeginEdit();
					_ConstructNode.Add(_kp);
					_ConstructNode.Add(_hline2);
					_ConstructNode.EndEdit();
					if (_ParentNode.Add(_circulararc))
					{
						_CreatedObject = _circulararc;
						_View.Render();
						RaiseStageFinished(_stage, lp);
					}
					else
					{
						RaiseOperatorBreak();
					}
					break;
				case 3:
					// For a click, _lastangle and _direction are the values the last mouse move
					// left; for SetAngle they come from that call.
					_circulararc.BeginEdit();
					switch (_direction)
					{
						case DirectionType.Forward_Left:
							_circulararc.StartAngle = _fixangle;
							_circulararc.EndAngle = _lastangle;
							if(!_fullArc)
								_circulararc.MiddleAngle = (_fixangle + _lastangle) / 2 + (_fixangle > _lastangle ? MathUtils.PI : 0);
							else
								//middle angle is arbitrary
								_circulararc.MiddleAngle = _lastangle + MathUtils.PI;
							break;
						case DirectionType.Back_Right:
							_circulararc.StartAngle = _lastangle;
							_circulararc.EndAngle = _fixangle;
							if(!_fullArc)
								_circulararc.MiddleAngle = (_lastangle + _fixangle) / 2 + (_lastangle > _fixangle ? MathUtils.PI : 0);
							else
								//middle angle is arbitrary
								_circulararc.MiddleAngle = _lastangle + MathUtils.PI;
							break;
					}
					_circulararc.EndEdit();
					_ConstructNode.BeginEdit();
					_ConstructNode.Remove(_kpcenter);
					_ConstructNode.Remove(_kp);
					_ConstructNode.Remove(_hline1);
					_ConstructNode.Remove(_hline2);
					_ConstructNode.EndEdit();
					_View.Render();
					RaiseObjectCreated(_circulararc);
					break;
			}
		}
		private void InnerStep(Point3 lp)
		{
			switch (_stage)
			{
				case 1:
					_hline1.EndPoint = lp;
					_View.Render();
					break;
				case 2:
					_hline2.EndPoint = Math2D.GetRelativePoint(_circulararc.Center, lp, _circulararc.Radius);
					
					var angle = Math2D.GetAngleFromXAxis(_circulararc.Center, lp);
					// Both angles are measured as sectors from the fixed angle, so the comparisons
					// below work against the fixed ray and not the X axis.
					var angleBack = AngleUtils.AngleOfSectorIn2PI(_fixangle, _previousangle);
					var angleNow = AngleUtils.AngleOfSectorIn2PI(_fixangle, angle);
					
					// Moving from +x towards -xy
					if (angleBack > AngleUtils.AnglePITimesThreeHalves && angleNow < AngleUtils.AnglePIHalves)
						_direction = DirectionType.Forward_Left;
					// Moving from x towards x+y
					if (angleBack < AngleUtils.AnglePIHalves && angleNow > AngleUtils.AnglePITimesThreeHalves)
						_direction = DirectionType.Back_Right;
					_circulararc.BeginEdit();
					
					_lastangle = angle;

					switch (_direction)
					{
						case DirectionType.Forward_Left:
							_circulararc.StartAngle = _fixangle;
							_circulararc.EndAngle = _lastangle;
							break;
						case DirectionType.Back_Right:
							_circulararc.StartAngle = _lastangle;
							_circulararc.EndAngle = _fixangle;
							break;
					}
					
					_circulararc.EndEdit();
					// Stored after use, so the next move compares against this position.
					_previousangle = angle;
					_View.Render();
					break;
			}
		}
	}
	
	/// <summary>
	/// Draws an arc from two points and then a middle point that bends it, with a dashed guide line
	/// from the first point while the second is chosen.
	/// </summary>
	public class Op2DDrawCircularArcBy3 : Base2DDrawWithHelpers
	{
		private int _stage;
		
		private R2DKeyPoint _kp1;
		private R2DKeyPoint _kp2;
		private R2DLine _hline;
		private R2DCircularArc _circulararc;
		
		public Op2DDrawCircularArcBy3(IGraphicsControl View, IRenderable ParentNode): base(View, ParentNode)
		{
		}
		
		public override string GetName()
		{
			return "Op2DDrawCircularArcBy3";
		}
		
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
			
			_hline = null;
			_kp1 = null;
			_kp2 = null;
			_circulararc = null;
			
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
		
		/// <summary>
		/// This method and the three setters below all call NextStep, so the calling order alone
		/// decides the role of each point.
		/// </summary>
		public void NextStepDynamic(Point3 lp)
		{
			NextStep(lp);
		}
		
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
					// The second point is passed twice, so the arc starts with its second and
					// third arguments equal until MiddlePoint is moved by the cursor.
					_circulararc = new R2DCircularArc(_kp1.Center, lp, lp);
					_circulararc.Color = Color;
					_circulararc.TreeNodeVisible = true;
					_ConstructNode.BeginEdit();
					_ConstructNode.Remove(_hline);
					_ConstructNode.Add(_kp2);
					_ConstructNode.EndEdit();
					if (_ParentNode.Add(_circulararc))
					{
						_CreatedObject = _circulararc;
						_View.Render();
						RaiseStageFinished(_stage, lp);
					}
					else
					{
						RaiseOperatorBreak();
					}
					break;
				case 3:
					// The third point fixes MiddlePoint, and only the two key points are still
					// left to clear, since the guide line was removed in stage 2.
					_circulararc.MiddlePoint = lp;
					_ConstructNode.BeginEdit();
					_ConstructNode.Remove(_kp1);
					_ConstructNode.Remove(_kp2);
					_ConstructNode.EndEdit();
					_View.Render();
					RaiseObjectCreated(_circulararc);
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
					// During stage 2 the cursor drives MiddlePoint, so the preview bends through
					// the pointer.
					_circulararc.MiddlePoint = lp;
					_View.Render();
					break;
			}
		}
	}
}
