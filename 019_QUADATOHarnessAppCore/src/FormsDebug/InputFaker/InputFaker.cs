/*
 * A debug window that, once started, sends fake joystick and/or mouse-wheel events on each timer
 * tick to the IFakeInputListener taken from the IoC container. Start resets the counters, sets the
 * joystick period from the timer interval and starts the timer; Stop halts it and logs the total
 * sent. Pressing Enter in the text box changes the interval in milliseconds. Focus is handed back
 * to the form that owns the control passed to the constructor, if any.
 */
using System;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;

namespace QUADATO.Harness.AppCore.FormsDebug.InputFaker
{
    public partial class InputFaker : Form
    {
        private readonly IFakeInputListener _listener;
        private readonly JoystickGenerator _joyGen;
        private readonly MouseWheelGenerator _mouseWheelGen;
        private readonly Form _hpdForm;
        /// <summary>
        /// Ticks within the current block of Divider ticks; together with _cycleCount the total is
        /// _cycleCount * 1000 + _counter.
        /// </summary>
        private int _counter;
        private int _cycleCount;

        private const int Divider = 1000;

        public InputFaker()
        {
            InitializeComponent();
            _listener = SimpleIoCContainer.GetInstance<IFakeInputListener>();
            _joyGen = new JoystickGenerator();
            _mouseWheelGen = new MouseWheelGenerator();
        }

        /// <summary>
        /// The owning form is looked up once; a null parent leaves _hpdForm null, so FocusHpD then
        /// does nothing.
        /// </summary>
        public InputFaker
            (Control parentCtrl) : this()
        {
            if (parentCtrl != null)
                _hpdForm = parentCtrl.FindForm();
        }


        private void button1_Click
            (object sender, EventArgs e)
        {
            FocusHpD();
            // Interval is in milliseconds, so 10 ms gives a period of 0.01 seconds.
            _joyGen.Period = timer1.Interval * 0.001f;
            _counter = 0;
            _cycleCount = 0;
            timer1.Start();
        }

        private void FocusHpD()
        {
            if (_hpdForm != null)
                _hpdForm.Focus();
        }

        private void button2_Click
            (object sender, EventArgs e)
        {
            timer1.Stop();
            LogCounts();
        }

        private void timer1_Tick
            (object sender, EventArgs e)
        {
            _counter++;
            // Logs once every 1000 ticks, e.g. after 10 seconds at a 10 ms interval.
            if (_counter == Divider)
            {
                _cycleCount++;
                _counter = 0;
                LogCounts();
            }
            // Each checked box sends one event per tick; with both unchecked the tick still
            // counts.
            if (chbJoystick.Checked)
                _listener.EmitJoystickEvent(this, _joyGen.GetNext());
            if (chbMouseWheel.Checked)
                _listener.EmitMouseEvent(this, _mouseWheelGen.GetNext());
        }

        private void textBox1_KeyDown
            (object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            int i;
            if (!int.TryParse(textBox1.Text, out i)) return;

            // Text that does not parse is ignored; values below 1 become 1, since a WinForms Timer
            // rejects intervals below 1.
            if (i < 1) i = 1;

            timer1.Interval = i;
            _joyGen.Period = i * 0.001f ;
            FocusHpD();
        }


        private void LogCounts()
        {
            // The long cast keeps the product from overflowing int.
            Log.WriteSuperVerbose("FakeJoystick: Sent {0} events, so far.".FormatMe(_cycleCount * (long)Divider + _counter));
        }
    }
}
