using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics.Operators;

namespace QUADATO.Harness.AppCore.FormsDebug.InputFaker
{
    // What the input faker (a debug form) uses:
    // the device input it fakes (a 3D joystick and a mouse wheel), and the listener that
    // takes faked input as if it came from the devices (whatever registers IFakeInputListener in
    // the IoC container).

    /// <summary>One faked input event (what the generators make).</summary>
    public interface InputEventArgs
    {
    }

    /// <summary>
    /// A faked 3D joystick event: Graphics' joystick event (<see cref="FJoystickEventArgs"/>, what the
    /// operators get: the stick's shift and turn and the seconds it stands for) made by the faker.
    /// </summary>
    public class JoystickEventArgs : FJoystickEventArgs, InputEventArgs
    {
        public JoystickEventArgs(Vector3 position, Vector3 rotation, float period)
            : base(position, rotation, period)
        {
        }
    }

    /// <summary>A mouse event (location, wheel delta, buttons).</summary>
    public class MickeyMouseEventArgs : EventArgs, InputEventArgs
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
