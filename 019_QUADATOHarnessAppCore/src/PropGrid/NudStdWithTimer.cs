using System;
using System.Windows.Forms;
using QUADATO.Harness.Primitives.StdControls;

namespace QUADATO.Harness.AppCore.PropGrid
{
    /// <summary>
    /// A numeric spinner of the property grid that raises ValueChanged only once the value has
    /// stayed still for the given delay, so a run of spinner clicks gives one change. Its
    /// caller is 021 PatternIntEditor: while _initialInit is set (the editor
    /// loads a stored value) no change is raised.
    /// </summary>
    public class NudStdWithTimer : NudStd
    {
        private readonly Timer _timer;
        protected bool _initialInit;

        public NudStdWithTimer(int delayMs)
        {
            _timer = new Timer { Interval = Math.Max(1, delayMs) };
            _timer.Tick += (s, e) =>
            {
                _timer.Stop();
                base.OnValueChanged(EventArgs.Empty);
            };
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (_initialInit) return;
            _timer.Stop();
            _timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
