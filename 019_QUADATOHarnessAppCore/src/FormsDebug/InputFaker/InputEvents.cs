using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.AppCore.FormsDebug.InputFaker
{
    // Written for this build from the input faker (a debug form) that uses them; no file declares
    // them: the device input it fakes (a 3D joystick and a mouse wheel), and the listener that
    // takes faked input as if it came from the devices (whatever registers IFakeInputListener in
    // the IoC container).

    /// <summary>One faked input event.</summary>
    public abstract class InputEventArgs : EventArgs
    {
    }

    /// <summary>A 3D joystick event: the stick's shift and turn, and the time the event stands for (seconds).</summary>
    public class JoystickEventArgs : InputEventArgs
    {
        public JoystickEventArgs(Vector3 position, Vector3 rotation, float period)
        {
            Position = position;
            Rotation = rotation;
            Period = period;
        }

        public Vector3 Position { get; }

        public Vector3 Rotation { get; }

        public float Period { get; }
    }

    /// <summary>A mouse event (location, wheel delta, buttons).</summary>
    public class MickeyMouseEventArgs : InputEventArgs
    {
        public MickeyMouseEventArgs(Point location, int delta, MouseButtons buttons)
        {
            Location = location;
            Delta = delta;
            Buttons = buttons;
        }

        public Point Location { get; }

        public int Delta { get; }

        public MouseButtons Buttons { get; }
    }

    /// <summary>Takes faked input as if it came from the devices.</summary>
    public interface IFakeInputListener
    {
        void EmitJoystickEvent(object sender, JoystickEventArgs e);

        void EmitMouseEvent(object sender, MickeyMouseEventArgs e);
    }
}
