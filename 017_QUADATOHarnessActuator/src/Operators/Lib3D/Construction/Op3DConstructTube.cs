/*
 * Builds a tube in four clicks tracked by _step: a center, a first radius, a second radius and a
 * signed height along the axis. The center click fixes the clip plane and the axis ray, creates
 * the tube and adds it under the parent. Each mouse move previews the current step on that same
 * tube. The last click reports the tube as created and sets _step back to 0 for a new tube. The
 * Center, Radius and Height setters feed given values into the same handlers; Height fixes the
 * length, so the cursor picks only the direction.
 */
using System;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Actuator.Operators.Lib3D.Construction
{
	public class Op3DConstructTube : Op3DConstructLibBase
	{
		private R3DTube _tube;
		/// <summary>
		/// Steps done: 0 center, 1 first radius, 2 second radius, 3 height.
		/// </summary>
		private int _step;
		/// <summary>
		/// Given height. Above zero it fixes the length, and the cursor supplies only the sign.
		/// </summary>
		private float _height;
		/// <summary>
		/// Radius from step 1, kept as the second radius while step 2 sets the first.
		/// </summary>
		private float _rad;

		public Op3DConstructTube(IGraphicsControl view, IRenderable parentNode, HelperTypes HelperType)
			: base(view, parentNode, HelperType)
		{ }

		public Point3 Center
		{
			set { HandleClick_Stage0(value); }
		}

		public float Radius
		{
			set
			{
				// Applies only to the radius step in progress; at other steps the value is
				// ignored. Negative input is made positive.
				switch (_step)
				{
					case 1:
						HandleClick_Stage1(MathUtils.Abs(value));
						break;
					case 2:
						HandleClick_Stage2(MathUtils.Abs(value));
						break;
				}
			}
		}

		public float Height
		{
			set
			{
				// The absolute value is stored before the check, so a value below 1e-5, which
				// includes every negative value, updates _height without changing the tube.
				_height = MathUtils.Abs(value);
                if (value < 1e-05f)
                {
                    return;
                }
				// Keeps the tube's current direction, e.g. a height of -3 with value 5 gives -5.
				_tube.Height = Math.Sign(_tube.Height) * value;
			}
		}

		public override string GetName()
		{
			return "OpConstructTube";
		}

		public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
		{
			if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
			{
				HighLightKeyPoint(E.WindowLoc);
			}

			switch (_step)
			{
				case 0:
					if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
					{
						HighLightPlane(E.WindowLoc);
					}
					break;
				case 1:
					_rad = Math3D.Distance(_center, ComputePoint(E));

					// The preview draws a ring 2 pixels wide at the cursor's distance from the
					// center.
					_tube.SetRadii(_rad + PixelsToWorld(2), _rad);
					_View.Render();
					break;
				case 2:
					_tube.SetRadii(Math3D.Distance(_center, ComputePoint(E)), _rad);
					_View.Render();
					break;
				case 3:
					// When the check fails, the move returns OK without updating the tube.
					if (!ComputeAndCheckLineLength(sender, E))
					{
						return EventResult.OK;
					}
					if (_height > 0)
					{
						// e.g. _height 4 with lanvatec -1.7 gives a height of -4.
						_tube.Height = Math.Sign(lanvatec) * _height;
					}
					else
					{
						_tube.Height = lanvatec;
					}
					View.Render();
					break;
			}

			if (HelperType == HelperTypes.KeyPoint)
			{
				_helperSelected = false;
			}

			return base.On_MouseMove(sender, E);
		}

		public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
		{
			if (HelperType == HelperTypes.KeyPoint && !_helperSelected)
			{
				SelectKeyPoint(E.WindowLoc);
			}

			// Until a plane is selected, a click with a plane or face helper only selects it; the
			// step handlers run on a later click.
			if (HelperType == HelperTypes.Plane && !_bPlaneSelected)
			{
				SelectPlane(E.WindowLoc);
			}
			else if (HelperType == HelperTypes.Face && !_bPlaneSelected)
			{
				SelectPlaneByFace(E.WindowLoc);
			}
			else
			{
				switch (_step)
				{
					case 0:
						HandleClick_Stage0(ComputePoint(E));
						break;
					case 1:
						HandleClick_Stage1(Math3D.Distance(_center, ComputePoint(E)));
						break;
					case 2:
						HandleClick_Stage2(Math3D.Distance(_center, ComputePoint(E)));
						break;
					case 3:
						if (!ComputeAndCheckLineLength(sender, E))
						{
							return EventResult.OK;
						}
						if (_height > 0)
						{
							HandleClick_Stage3(Math.Sign(lanvatec) * _height);
						}
						else
						{
							HandleClick_Stage3(lanvatec);
						}
						break;
				}
			}

			return base.OnLMouseUp(sender, E);
		}

		private void HandleClick_Stage0(Point3 Point2Add)
		{
			if (!Point2Add.IsValid())
			{
				return;
			}
			_center = Point2Add;

			if (!_bPlaneSelected)
			{
				// Without a chosen plane, the plane through the center faces the camera, with its
				// normal running from the camera position to the target.
				_clipPlane = new Plane(_center, new Vector3(_View.Camera.Position, _View.Camera.Target));
			}

			_bPlaneSelected = true;
			// The axis ray runs through the center along the plane normal.
			ClipRay = new Ray(_center, _clipPlane.Normal);

			_tube = new R3DTube(_center, 0.0f, 0, 2e-05f, R3DBaseTransformRenderable.GetRotation(_clipPlane.Normal), _View);
			SetRendDefColor(_tube);
			_parentNode.Add(_tube);
			CreatedObject = _tube;
			_View.Render();
			RaiseStageFinished(++_step);
		}

		private bool HandleClick_Stage1(float radius)
		{
			// 10e-6 is 1e-5. Shorter radii, and radii that SetRadii rejects, leave the step
			// unchanged.
			if (radius < 10e-6F)
			{
				return false;
			}

			if (!_tube.SetRadii(radius + PixelsToWorld(2), radius))
			{
				return false;
			}
			_rad = radius;
			_View.Render();
			RaiseStageFinished(++_step);
			return true;
		}

		private bool HandleClick_Stage2(float radius)
		{
			if (radius < 10e-6F)
			{
				return false;
			}

			if (!_tube.SetRadii(radius, _rad))
			{
				return false;
			}
			_View.Render();

			// When the view looks along the tube axis, switches to the construction camera before
			// the height step.
			if (Math3D.VectorsColinear(_View.Camera.AsVector(), ClipRay.Direction))
			{
				SetConstructionCamera();
			}

			RaiseStageFinished(++_step);
			return true;
		}

		private bool HandleClick_Stage3(float height)
		{
			if (MathUtils.Abs(height) < 1e-05f)
			{
				return false;
			}

			_tube.Height = height;
			// Returns to step 0, so the next click starts a new tube.
			_step = 0;
			RaiseObjectCreated(_tube);

			return true;
		}
	}
}
