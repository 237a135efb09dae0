// The command bars of the 2D transform commands: buttons that act like held arrow keys on the selection.
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATO.Harness.Common.Events;

namespace QUADATO.Harness.Primitives.ActuatorControls.Transform2D
{
    /// <summary>
    /// A bar of step buttons. Pressing a button raises <see cref="TransformationPerform"/> with its key, again every
    /// <see cref="RepeatInterval"/> ms while it is held (like a held key), and <see cref="TransformationFinish"/> with
    /// the same key when it is let go. The arrow keys do the same while the bar has the focus.
    /// </summary>
    public class ManTransformCmdBar : UserControl
    {
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoSize = true };
        private readonly Timer _repeat = new Timer();
        private Keys _held = Keys.None;

        public ManTransformCmdBar()
        {
            Controls.Add(_panel);
            Height = 30;
            _repeat.Tick += (s, e) => { _repeat.Interval = RepeatInterval; Perform(_held); };
        }

        public event EventHandler<EventArgs<Keys>> TransformationPerform;
        public event EventHandler<EventArgs<Keys>> TransformationFinish;

        /// <summary>Time between the repeated steps of a held button, in ms.</summary>
        public int RepeatInterval { get; set; } = 80;

        /// <summary>Delay before a held button starts repeating, in ms.</summary>
        public int RepeatDelay { get; set; } = 400;

        /// <summary>Adds a step button standing for <paramref name="key"/>.</summary>
        protected Button AddStepButton(string text, Keys key, string tooltip)
        {
            var b = new Button { Text = text, Width = 28, Height = 24, Tag = key, Margin = new Padding(1) };
            new ToolTip().SetToolTip(b, tooltip);
            b.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) Press(key); };
            b.MouseUp += (s, e) => { if (e.Button == MouseButtons.Left) Release(key); };
            _panel.Controls.Add(b);
            return b;
        }

        private void Press(Keys key)
        {
            if (_held != Keys.None) return;
            _held = key;
            Perform(key);
            _repeat.Interval = RepeatDelay;
            _repeat.Start();
        }

        private void Release(Keys key)
        {
            if (_held != key) return;
            _repeat.Stop();
            _held = Keys.None;
            TransformationFinish?.Invoke(this, new EventArgs<Keys>(key));
        }

        private void Perform(Keys key)
        {
            if (key != Keys.None) TransformationPerform?.Invoke(this, new EventArgs<Keys>(key));
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            foreach (Control c in _panel.Controls)
                if (c.Tag is Keys k && k == keyData)
                {
                    Perform(k);
                    return true;
                }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            foreach (Control c in _panel.Controls)
                if (c.Tag is Keys k && k == e.KeyCode) TransformationFinish?.Invoke(this, new EventArgs<Keys>(k));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _repeat.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Moves the selection up, down, left and right.</summary>
    public class ManTranslateCmdBar : ManTransformCmdBar
    {
        public ManTranslateCmdBar()
        {
            AddStepButton("\u2190", Keys.Left, "Left");
            AddStepButton("\u2191", Keys.Up, "Up");
            AddStepButton("\u2193", Keys.Down, "Down");
            AddStepButton("\u2192", Keys.Right, "Right");
        }
    }

    /// <summary>Turns the selection to the left (counter-clockwise) and to the right.</summary>
    public class ManRotateCmdBar : ManTransformCmdBar
    {
        public ManRotateCmdBar()
        {
            AddStepButton("\u21BA", Keys.Left, "Rotate left");
            AddStepButton("\u21BB", Keys.Right, "Rotate right");
        }
    }

    /// <summary>Makes the selection larger (up) or smaller (down).</summary>
    public class ManScaleCmdBar : ManTransformCmdBar
    {
        public ManScaleCmdBar()
        {
            AddStepButton("+", Keys.Up, "Larger");
            AddStepButton("\u2212", Keys.Down, "Smaller");
        }
    }
}
