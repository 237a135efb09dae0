namespace QUADATO.Harness.Actuator.Operators
{
   using System;
   using QUADATO.Harness.Graphics.GraphicsControls;
   using QUADATO.Harness.Graphics.Operators;
   using QUADATO.Harness.Core;
   using QUADATO.Harness.Core.Settings;
   using QUADATO.Harness.MathLib;
   using System.Windows.Forms;

   public class OpJoystickHandler
   {
      /// <summary>
      /// Связанное окно чертежа
      /// </summary>
      private readonly IGraphicsControl _gc;

      /// <summary>
      /// Скорость приближения, единичного вращения и изменения сдвига
      /// </summary>
      private const float _zoomPerSecond = 2.5f;

      /// <summary>
      /// Rates per second are multiplied by the event period, so the speed does not depend on how
      /// often events arrive. At a period of 0.02 the angle step is 6 degrees.
      /// </summary>
      private const float _anglePerSecond = 300.0f, _shiftPerSecond = 2.0f;

      /// <summary>
      /// Флаг включения режима 2D, режим с приближением записи и плоским сдвигом
      /// </summary>
      public bool Is2D { get; set; }
      /// <summary>
      /// Обработчик изменения положения курсора мыши, результатом вызова должно быть 
      /// отображение информации в статус-строке
      /// </summary>
      private readonly BasicMouseDelegate _mouseMove;

      /// <summary>
      /// Конструктор
      /// </summary>
      /// <param name="gc">Связанное окно чертежа</param>
      /// <param name="mouseMove">Обработчик мыши</param>
      public OpJoystickHandler(IGraphicsControl gc, BasicMouseDelegate mouseMove)
      {
         _gc = gc;
         _mouseMove = mouseMove;
      }

      /// <summary>
      /// Обработчик действий пользователя с Joystick-ом или WheelMouse
      /// </summary>
      /// <param name="sender">Отправитель события</param>
      /// <param name="e">Аргументы описывающие изменение позиции и вектора взгляда 
      ///   от нуля до единицы.</param>
      /// <returns></returns>
      public EventResult OnJoystick(object sender, FJoystickEventArgs e)
      {
         // Camera work runs only for non-zero input, while mouse pumping below always runs.
         if (!e.Position.IsZero() || !e.Rotation.IsZero())
         {
            var camera = _gc.Camera;

            var zoomDelta = _zoomPerSecond * e.Period;
            var angleDelta = _anglePerSecond * e.Period;
            // The shift scales with the larger camera extent, so panning covers the same share of
            // the view at any zoom. A width of 10 at a period of 0.1 gives 2.0 units per full
            // deflection.
            var shiftDelta = _shiftPerSecond * e.Period * Math.Max(camera.Width, camera.Height);
            
            if (Is2D)
            {
               // 2D pans at twice the 3D rate. Y is negated because screen Y grows downward.
               camera.Dolly(new Vector3(e.Position.X * shiftDelta * 2, -e.Position.Y * shiftDelta * 2 , 0));
               // The sign of Z picks the zoom direction and its magnitude sets the factor. Z of
               // 0.5 at a period of 0.1 gives a factor of 1.125.
               camera.Zoom(Math.Sign(e.Position.Z), 1 + Math.Abs(e.Position.Z * zoomDelta));
            }
            else
            {
               camera.Roll(-e.Rotation.Z * angleDelta);
               camera.Orbit(e.Rotation.Y * angleDelta, e.Rotation.X * angleDelta);
               camera.Dolly(new Vector3(e.Position.X * shiftDelta, -e.Position.Y * shiftDelta, 0));
               camera.Zoom(Math.Sign(e.Position.Z), 1 + Math.Abs(e.Position.Z * zoomDelta));
            }
            // Camera changes are applied once, after all moves for this event.
            camera.Update(false, true);
         }

         //Send mouse message to Clipper
         var mouseArgs = PumpMouseMessages(null);
         if (mouseArgs != null)
         {
            _mouseMove(sender, mouseArgs);
         }
         
         return EventResult.OK;
      }

      /// <summary>
      /// Просмотреть и протранслировать сообщения MouseMove
      /// </summary>
      /// <param name="e">Предыдущий аргумент мышиного сообщения</param>
      /// <returns>Последний аргумент мышиного сообщения или предыдущий <paramref name="e"/></returns>
      protected FMouseEventArgs PumpMouseMessages(FMouseEventArgs e)
      {
         API.MSG msg = new API.MSG();
         bool peeked = false;
         // Every queued WM_MOUSEMOVE for this window is removed, and only the last one survives in
         // msg. The queue is drained, so a later PeekMessage would find nothing.
         while (API.PeekMessage(ref msg, _gc.Handle, (uint)WM_CODES.WM_MOUSEMOVE, (uint)WM_CODES.WM_MOUSEMOVE, (uint)PeekMessageFlag.PM_REMOVE))
         {
            peeked = true;
         }
         if (peeked)
         {
            return new FMouseEventArgs(
               new MouseEventArgs(Control.MouseButtons, 0, API.SignedLOWORD(msg.lParam), API.SignedHIWORD(msg.lParam), 0),
               _gc);
         }
         // When no message was queued, the argument passed in comes back unchanged, so this
         // handler gets null and skips the callback.
         return e;
      }
   }
}
