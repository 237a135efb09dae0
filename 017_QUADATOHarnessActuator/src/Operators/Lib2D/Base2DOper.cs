using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Renderables.Common;
using System.Windows.Forms;
using QUADATO.Harness.Core.Graphicals;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.Actuator.Operators.Lib2D
{
	public class Base2DOper : BaseOrbitableOperator
	{
		#region === Data =====================================================
		private Core.Graphicals.CameraBase _orbitCam; // начальное положение камеры
		protected OpJoystickHandler _joystickHandler;

		private Point3 _oldPos;
		private Point3 _newPos;

		#endregion

		#region === Constructor/Destructor ===================================
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="View">Вьюха 3D</param>
		/// <param name="TrackAlways">Всегда следить за положением мушки. Если FALSE, то положение мушки может отследиться, если была нажата клавиша мыши и двигается с нажатой клавишей</param>
		/// <param name="PropEditor">Контрол где будут свойства</param>
		public Base2DOper(IGraphicsControl View, bool TrackAlways = false, IPropertyReflectionEditor PropEditor = null) : base(View, TrackAlways, PropEditor)
		{
			_joystickHandler = new OpJoystickHandler(View, On_MouseMove);
			_joystickHandler.Is2D = true;
		}

		public override string GetName()
		{
			return "Base2DOper";
		}

        /// <param name="sender">Кто вызвал ивент</param>
        /// <param name="E">Аргументы ивента</param>
		public override EventResult OnMMouseDown(object sender, FMouseEventArgs E)
		{
			if(!Running)
				return base.OnMMouseDown(sender, E);

			// Ctrl+Shift orbits only when RedPillMod is active. The camera is cloned first, so the
			// view can be restored on release.
			if(RedPillMod.IsActive && E.SHIFT && E.CTRL)
			{
				_orbitCam = View.Camera.Clone();
				_ptFirst = E.WindowLoc;
				BeginOrbit(E);
			}
			else if(!E.CTRL)
			{
				_ptNew = E.WorldLoc;
				_ptFirst = new Point3(_ptNew);
			}
			else
			{
				_oldPos = E.WindowLoc;
			}

			return Core.EventResult.OK;
		}

		public override EventResult OnMMouseMove(object sender, FMouseEventArgs E)
		{
			if(!Running)
				return base.OnMMouseMove(sender, E);

			if(RedPillMod.IsActive && E.SHIFT && E.CTRL)
			{
				_ptNew = E.WindowLoc;
				Orbit(E);
			}
			else if(!E.CTRL) // pan
			{
				Pan(E);
			}
			else // zoom
			{
				Zoom(E);
			}

			return Core.EventResult.OK;
		}

		public override EventResult OnMMouseUp(object sender, FMouseEventArgs E)
		{
			Point3 newWorldPoint = E.WorldLoc;

			// Если просто было нажатие
			if(!Running || newWorldPoint == _ptRealFirst)
				return base.OnMMouseUp(sender, E);

			if(RedPillMod.IsActive && _orbitCam != null)
			{
				var nFwd = View.Camera.AsVector();
				nFwd = nFwd.ToNormalized();

				// восстановление вращения во время колесика с нажатием на цнтрал. mouse key
				if(!RealExtension.EqualsWithEps(nFwd.DotProduct(_orbitCam.AsVector().ToNormalized()), 1.0f))
				{
					View.Camera.Set(_orbitCam);
				}
			}
			// если голова повернулась то нужно ее поставить на место
			if(View.Camera.Up.y != 1.0f) View.Camera.Up = new Vector3(0f, 1.0f, 0f);

			View.Camera.Update(false, true);
			return Core.EventResult.OK;
		}

		protected void Pan(FMouseEventArgs E)
		{
			_ptNew = E.WorldLoc;
			var vMove = _ptNew - _ptFirst;
			var cam = View.Camera;
			// Position and target move by the same vector, so the view slides without turning.
			cam.Position -= vMove;
			cam.Target -= vMove;
			cam.Update(false, true);
		}

		protected void Zoom(FMouseEventArgs E)
		{
			int angle = 1;
			_newPos = E.WindowLoc;
			// Each move zooms one step with factor 1.05. The direction depends only on whether the
			// window Y grew since the last event, not on how far the mouse moved.
			if(_newPos.y > _oldPos.y)
			{
				angle = 1;
			}
			else
			{
				angle = -1;
			}
			_oldPos = _newPos;

			var cam = View.Camera;
			cam.Zoom(angle, 1.05f);
			cam.Update(false, true);
		}

		/// <summary>
		/// Обработка колесика
		/// </summary>
		/// <param name="sender">Кто вызвал ивент</param>
		/// <param name="E">Аргументы ивента</param>
		public override EventResult OnMouseWheel(object sender, FMouseEventArgs E)
		{
			// The wheel delta is multiplied by a setting to choose the zoom direction. The zoom
			// centers on the cursor pixel.
			View.ZoomToPoint(E.Delta * Settings.Common.MouseZoomDirection, new System.Drawing.Point((int)E.PixelLoc.X, (int)E.PixelLoc.Y));

			if(View.Camera.Up.y != 1.0f) // Выравнивание головы после кручения вокруг z
			{
				View.Camera.Up = new Vector3(0f, 1.0f, 0f);
				View.Camera.UpdateOnly();
			}

			View.Render(false);
			return EventResult.OK;
		}

		public override EventResult OnJoystick(object sender, FJoystickEventArgs e)
		{
			return _joystickHandler.OnJoystick(sender, e);
		}
		#endregion
	}
}
